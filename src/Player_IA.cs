/*
 * Only a public reference to a Control_Player, with no methods.
 */
using UnityEngine;

public class Player_IA : MonoBehaviour {
	public Control_Player player_controller;
}
