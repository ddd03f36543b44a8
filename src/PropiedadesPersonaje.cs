/*
 * Only a fighter reference, which Ejemplo fills for each roster card.
 */
using UnityEngine;

public class PropiedadesPersonaje : MonoBehaviour {
	public GameObject PersonajeJugable;
}
