// Stand-in for Unity's input (Input, Touch, TouchPhase), fed by the host: it holds or releases
// named buttons, sets named axes and gives the touches of the next frame. It is not Unity.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		static HashSet<string> pedidos = new HashSet<string>();
		static HashSet<string> actuales = new HashSet<string>();
		static HashSet<string> anteriores = new HashSet<string>();
		static Dictionary<string, float> ejes = new Dictionary<string, float>();
		static Touch[] toquesPedidos = new Touch[0];

		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetButton(string buttonName){
			return actuales.Contains(buttonName);
		}
		public static bool GetButtonDown(string buttonName){
			return actuales.Contains(buttonName) && !anteriores.Contains(buttonName);
		}
		public static bool GetButtonUp(string buttonName){
			return !actuales.Contains(buttonName) && anteriores.Contains(buttonName);
		}
		public static float GetAxis(string axisName){
			float valor;
			return ejes.TryGetValue(axisName, out valor) ? valor : 0f;
		}
		public static float GetAxisRaw(string axisName){
			return GetAxis(axisName);
		}

		/// <summary>
		/// Holds or releases a button from the next frame on.
		/// </summary>
		public static void PulsarBoton(string nombre, bool pulsado){
			if(pulsado)
				pedidos.Add(nombre);
			else
				pedidos.Remove(nombre);
		}
		public static void FijarEje(string nombre, float valor){
			ejes[nombre] = valor;
		}
		/// <summary>
		/// The touches of the next frame only.
		/// </summary>
		public static void FijarToques(params Touch[] toques){
			toquesPedidos = toques;
		}

		internal static void AvanzarCuadro(){
			anteriores = actuales;
			actuales = new HashSet<string>(pedidos);
			touches = toquesPedidos;
			toquesPedidos = new Touch[0];
		}
		internal static void Reiniciar(){
			pedidos.Clear();
			actuales.Clear();
			anteriores.Clear();
			ejes.Clear();
			touches = toquesPedidos = new Touch[0];
		}
	}
}
