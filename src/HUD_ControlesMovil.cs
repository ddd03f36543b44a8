using UnityEngine;

public class HUD_ControlesMovil : MonoBehaviour {
	public GameObject messageListener;

	/// <summary>
	/// The empty tag makes each button's Start keep the listener given here.
	/// </summary>
	public void SetListeners(){
		foreach(GUI_Button boton in gameObject.GetComponentsInChildren<GUI_Button>()){
			boton.listener = messageListener;
			boton.listener_Tag = string.Empty;
		}
	}
}
