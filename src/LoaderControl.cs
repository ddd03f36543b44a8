using UnityEngine;

/// <summary>
/// Loads one scene for MainApp. The scene arrives on a later frame, never inside the StartLoading
/// message, since MainApp marks the slot Loading only after it broadcasts.
/// </summary>
public class LoaderControl : MonoBehaviour {
	public MainApp mainApp;
	public int indice;
	public GameObject escena;
	int cuadroPedido = -1;

	void StartLoading(){
		cuadroPedido = Time.frameCount;
	}

	void Update(){
		if(cuadroPedido >= 0 && Time.frameCount > cuadroPedido){
			cuadroPedido = -1;
			Instantiate(escena);
			mainApp.FinishLoad(indice);
		}
	}
}
