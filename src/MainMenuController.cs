using UnityEngine;

/// <summary>
/// Shows one panel of the menu scene at a time: the language panel or the game-modes panel.
/// </summary>
public class MainMenuController : MonoBehaviour {
	public GameObject menuIdioma;
	public GameObject menuModosJuego;

	public void EnableMenuIdioma(){
		menuIdioma.SetActive(true);
		menuModosJuego.SetActive(false);
	}
	public void EnableMenuModosJuego(){
		menuIdioma.SetActive(false);
		menuModosJuego.SetActive(true);
	}
}
