using UnityEngine;

public class ControlArenas : MonoBehaviour {
	public Transform spawnCornerPointPlayer1;
	public Transform spawnCornerPointPlayer2;
	public Transform spawnPointPlayer1;
	public Transform spawnPointPlayer2;
	public Transform centroArena;
	public GameObject[] arenas;

	/// <summary>
	/// Puts one of the arena prefabs, chosen at random, under this object.
	/// </summary>
	public void InstanciarEscenario(){
		GameObject arena = (GameObject)Instantiate(arenas[Random.Range(0, arenas.Length)], transform.position, transform.rotation);
		arena.transform.parent = transform;
	}
}
