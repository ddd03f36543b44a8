// Stand-in for Unity's value types and static helpers (Vector2, Vector3, Quaternion, Rect, Mathf,
// Random, Time, Debug): only what the game's scripts call; it is not Unity.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Abs(float f){
			return System.Math.Abs(f);
		}
		public static int RoundToInt(float f){
			return (int)System.Math.Round(f);
		}
		/// <summary>
		/// Where value lies between a and b, clamped to 0..1.
		/// </summary>
		public static float InverseLerp(float a, float b, float value){
			if(a == b)
				return 0f;
			return System.Math.Clamp((value - a) / (b - a), 0f, 1f);
		}
	}

	public static class Random {
		static System.Random generador = new System.Random();

		/// <summary>
		/// max is left out; when max is not above min, min is given.
		/// </summary>
		public static int Range(int min, int max){
			return max > min ? generador.Next(min, max) : min;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get { return 1f / 60f; } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message){
			System.Console.WriteLine(message);
		}
	}
}
