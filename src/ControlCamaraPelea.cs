/*
 * Only public fields: two fighter objects, two intro numbers and a centre transform.
 */
using UnityEngine;

public class ControlCamaraPelea : MonoBehaviour {
	public GameObject jugador1;
	public GameObject jugador2;
	public float duracionIntro;
	public float numeroVueltasIntro;
	public Transform centroEscenario;
}
