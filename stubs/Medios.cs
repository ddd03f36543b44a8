// Stand-in for Unity's media and legacy GUI (Texture2D, AudioClip, AudioSource, GUITexture): no
// image is drawn and no sound is played; an AudioSource prints the clip that it starts.
namespace UnityEngine {
	public class Texture2D : Object {
		public Texture2D(int width, int height){
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name, float length){
			this.name = name;
			this.length = length;
		}
		public float length { get; private set; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public bool isPlaying { get; private set; }
		public void Play(){
			isPlaying = true;
			Debug.Log("[AudioSource] " + clip.name);
		}
		public void Stop(){
			isPlaying = false;
		}
	}

	public class GUITexture : Behaviour {
		public Texture2D texture;
		public Rect pixelInset;

		/// <summary>
		/// Whether a screen position lies inside pixelInset.
		/// </summary>
		public bool HitTest(Vector2 screenPosition){
			return screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width
				&& screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
		}
	}
}
