/*
 * Only public references: the main game object, the mobile controls and a camera component.
 */
using UnityEngine;

public class Control_Referi : MonoBehaviour {
	public GameObject JuegoPrincipal;
	public GameObject controlesMovil;
	public ControlCamaraPelea camara_Pelea;
}
