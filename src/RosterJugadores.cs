/*
 * Only an array of cards; Ejemplo fills four, each with PropiedadesPersonaje.
 */
using UnityEngine;

public class RosterJugadores : MonoBehaviour {
	public GameObject[] roster;
}
