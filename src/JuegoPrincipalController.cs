using UnityEngine;

public class JuegoPrincipalController : MonoBehaviour {
	public GameObject referiController;
	public GameObject jugador1;
	public GameObject jugador2;
	public Transform spawnPoint_P1;
	public Transform spawnPoint_P2;
	public AudioClip comentarioPresentacion;
	public float nivelEnemigo;

	public void obtenernivel(float nivel){
		nivelEnemigo = nivel;
	}

	/// <summary>
	/// Moves both fighters from the arena's corner points, where the intro showed them, to their
	/// fighting spawn points.
	/// </summary>
	public void IniciaJuego(){
		jugador1.transform.position = spawnPoint_P1.position;
		jugador1.transform.rotation = spawnPoint_P1.rotation;
		jugador2.transform.position = spawnPoint_P2.position;
		jugador2.transform.rotation = spawnPoint_P2.rotation;
	}
}
