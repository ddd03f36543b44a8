/*
 * Only a public flag, humano, with no methods.
 */
using UnityEngine;

public class Control_Player_IA : MonoBehaviour {
	public bool humano;
}
