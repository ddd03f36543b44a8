using UnityEngine;

/// <summary>
/// Plays the menu music and each fighter's background music through the AudioSource on this object.
/// </summary>
public class MusicManager : MonoBehaviour {
	public AudioClip audioMenu;
	public AudioClip[] audiosPeleadores;

	public void PlayMenu(){
		Reproducir(audioMenu);
	}
	public void StopAudio(){
		GetComponent<AudioSource>().Stop();
	}
	public void PlayFighterBG(int indice){
		Reproducir(audiosPeleadores[indice]);
	}

	void Reproducir(AudioClip audio){
		AudioSource fuente = GetComponent<AudioSource>();
		fuente.clip = audio;
		fuente.Play();
	}
}
