using UnityEngine;

/// <summary>
/// Holds what MainApp wires into a fighter; indicePeleador counts from 1.
/// </summary>
public class Control_Player : MonoBehaviour {
	public enum player { Jugador1, Jugador2 }

	public int indicePeleador;
	public ComboSystem comboControl;
	public GameObject contrincante;
	public GameObject controlReferi;
	public player posicionJugador;
}
