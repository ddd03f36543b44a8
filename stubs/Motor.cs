// Stand-in for the Unity engine, which cannot run here: its object model (Object, GameObject,
// Component, Transform, MonoBehaviour, messages) and, in Motor, the frame that the engine runs.
// Only what the game's scripts call; it is not Unity.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

#pragma warning disable 660, 661
namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		internal bool destruido;
		internal static List<GameObject> porDestruir = new List<GameObject>();

		public string name { get; set; }

		static bool Vivo(Object o){
			return (object)o != null && !o.destruido;
		}
		public static bool operator ==(Object a, Object b){
			return Vivo(a) ? (object)a == (object)b : !Vivo(b);
		}
		public static bool operator !=(Object a, Object b){
			return !(a == b);
		}
		public static implicit operator bool(Object o){
			return Vivo(o);
		}

		/// <summary>
		/// Takes effect at the end of the frame, with the object's children.
		/// </summary>
		public static void Destroy(Object obj){
			// Only GameObjects are queued, so destroying a component does nothing here, unlike
			// Unity, which removes it.
			if(obj is GameObject go && Vivo(go))
				porDestruir.Add(go);
		}

		internal static void DestruirPendientes(){
			foreach(GameObject go in porDestruir){
				if(!go.destruido){
					go.transform.parent = null;
					GameObject.raices.Remove(go);
					go.Marcar();
				}
			}
			porDestruir.Clear();
		}

		/// <summary>
		/// Does nothing here, unlike Unity, which keeps the object when another scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target){
		}

		/// <summary>
		/// Copies a GameObject with its children and components as a new root object. Public fields
		/// and arrays are copied; references into the copied hierarchy point at the copies.
		/// </summary>
		public static Object Instantiate(Object original){
			Dictionary<object, object> copias = new Dictionary<object, object>();
			GameObject copia = CopiarArbol((GameObject)original, null, copias);
			foreach(KeyValuePair<object, object> par in copias){
				if(par.Key is Component c && !(c is Transform))
					CopiarCampos(c, (Component)par.Value, copias);
			}
			return copia;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject copia = (GameObject)Instantiate(original);
			Vector3 desplazamiento = position - copia.transform.position;
			foreach(GameObject go in copia.Recorrer(true))
				go.transform.position = go.transform.position + desplazamiento;
			// Only the root takes the rotation; children keep their rotations and positions,
			// unlike Unity, where they turn with the parent.
			copia.transform.rotation = rotation;
			return copia;
		}

		static GameObject CopiarArbol(GameObject original, Transform padre, Dictionary<object, object> copias){
			GameObject copia = new GameObject((object)padre == null ? original.name + "(Clone)" : original.name);
			copia.tag = original.tag;
			copia.SetActive(original.activeSelf);
			copia.transform.position = original.transform.position;
			copia.transform.rotation = original.transform.rotation;
			if((object)padre != null)
				copia.transform.parent = padre;
			copias[original] = copia;
			copias[original.transform] = copia.transform;
			foreach(Component c in original.componentes)
				copias[c] = copia.Agregar(c.GetType());
			foreach(Transform hijo in original.transform.hijos)
				CopiarArbol(hijo.gameObject, copia.transform, copias);
			return copia;
		}

		static void CopiarCampos(Component original, Component copia, Dictionary<object, object> copias){
			if(original is Behaviour b)
				((Behaviour)copia).enabled = b.enabled;
			// Only public instance fields are copied, unlike Unity, which also copies private
			// fields marked SerializeField.
			foreach(FieldInfo campo in original.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)){
				object valor = campo.GetValue(original);
				if(valor is Array arreglo){
					Array nuevo = (Array)arreglo.Clone();
					for(int i = 0; i < nuevo.Length; i++)
						nuevo.SetValue(Equivalente(nuevo.GetValue(i), copias), i);
					valor = nuevo;
				}
				campo.SetValue(copia, Equivalente(valor, copias));
			}
		}

		static object Equivalente(object valor, Dictionary<object, object> copias){
			object copia;
			return valor is Object && copias.TryGetValue(valor, out copia) ? copia : valor;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> raices = new List<GameObject>();
		internal List<Component> componentes = new List<Component>();
		bool activo = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name){
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			raices.Add(this);
		}

		public bool activeSelf { get { return activo; } }
		public bool activeInHierarchy {
			get { return activo && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// No OnEnable or OnDisable is called here, unlike Unity.
		/// </summary>
		public void SetActive(bool value){
			activo = value;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component c in componentes){
				if(c is T encontrado)
					return encontrado;
			}
			return null;
		}
		public T AddComponent<T>() where T : Component {
			return (T)Agregar(typeof(T));
		}
		internal Component Agregar(Type tipo){
			Component c = (Component)Activator.CreateInstance(tipo);
			c.gameObject = this;
			componentes.Add(c);
			return c;
		}
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> lista = new List<T>();
			foreach(GameObject go in Recorrer(false)){
				foreach(Component c in go.componentes){
					if(c is T encontrado)
						lista.Add(encontrado);
				}
			}
			return lista.ToArray();
		}

		/// <summary>
		/// This object and its children, depth first; without inactive ones unless todos is set.
		/// </summary>
		internal List<GameObject> Recorrer(bool todos){
			List<GameObject> lista = new List<GameObject>();
			if(todos || activo){
				lista.Add(this);
				foreach(Transform hijo in transform.hijos)
					lista.AddRange(hijo.gameObject.Recorrer(todos));
			}
			return lista;
		}
		internal static List<GameObject> Activos(){
			List<GameObject> lista = new List<GameObject>();
			foreach(GameObject raiz in raices)
				lista.AddRange(raiz.Recorrer(false));
			return lista;
		}
		internal void Marcar(){
			foreach(GameObject go in Recorrer(true)){
				go.destruido = true;
				go.transform.destruido = true;
				foreach(Component c in go.componentes)
					c.destruido = true;
			}
		}

		public static GameObject FindGameObjectWithTag(string tag){
			GameObject[] encontrados = FindGameObjectsWithTag(tag);
			return encontrados.Length > 0 ? encontrados[0] : null;
		}
		/// <summary>
		/// An undefined tag gives an empty array here, and null from FindGameObjectWithTag, unlike
		/// Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Activos().FindAll(go => go.tag == tag).ToArray();
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			Enviar(methodName, new object[0], false, options);
		}
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			Enviar(methodName, new object[] { value }, false, options);
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			Enviar(methodName, new object[0], true, options);
		}
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			Enviar(methodName, new object[] { value }, true, options);
		}

		void Enviar(string metodo, object[] args, bool hijos, SendMessageOptions options){
			bool recibido = false;
			if(activeInHierarchy){
				foreach(GameObject go in hijos ? Recorrer(false) : new List<GameObject> { this }){
					foreach(Component c in go.componentes.ToArray())
						recibido |= Llamar(c, metodo, args);
				}
			}
			if(!recibido && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + metodo + " has no receiver!");
		}

		/// <summary>
		/// Calls the method of that name, public or not, that takes these arguments.
		/// </summary>
		internal static bool Llamar(object destino, string metodo, object[] args){
			foreach(MethodInfo m in destino.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)){
				ParameterInfo[] p = m.GetParameters();
				if(m.Name == metodo && p.Length == args.Length
					&& (args.Length == 0 || args[0] == null || p[0].ParameterType.IsInstanceOfType(args[0]))){
					try {
						m.Invoke(destino, args);
					}
					catch(TargetInvocationException e){
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return true;
				}
			}
			return false;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			gameObject.BroadcastMessage(methodName, options);
		}
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			gameObject.BroadcastMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool iniciado;
	}

	public class Transform : Component {
		internal List<Transform> hijos = new List<Transform>();
		Transform padre;

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Transform parent {
			get { return padre; }
			set {
				if((object)padre == null)
					GameObject.raices.Remove(gameObject);
				else
					padre.hijos.Remove(this);
				padre = value;
				if((object)padre == null)
					GameObject.raices.Add(gameObject);
				else
					padre.hijos.Add(this);
			}
		}
	}

	/// <summary>
	/// The host's side of the engine: runs frames and empties the scene.
	/// </summary>
	public static class Motor {
		/// <summary>
		/// Start for behaviours not yet started, then Update, then LateUpdate, then the frame's
		/// destroys; then time advances.
		/// </summary>
		public static void EjecutarCuadro(){
			Input.AvanzarCuadro();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach(GameObject go in GameObject.Activos()){
				foreach(Component c in go.componentes){
					if(c is MonoBehaviour script)
						scripts.Add(script);
				}
			}
			// Awake and OnEnable are never called here, unlike Unity, which calls them before
			// Start.
			foreach(MonoBehaviour script in scripts){
				if(!script.iniciado && Corre(script)){
					script.iniciado = true;
					GameObject.Llamar(script, "Start", new object[0]);
				}
			}
			foreach(string metodo in new[] { "Update", "LateUpdate" }){
				foreach(MonoBehaviour script in scripts){
					if(script.iniciado && Corre(script))
						GameObject.Llamar(script, metodo, new object[0]);
				}
			}
			Object.DestruirPendientes();
			Time.time += Time.deltaTime * Time.timeScale;
			Time.frameCount++;
		}

		static bool Corre(MonoBehaviour script){
			return script.enabled && script.gameObject.activeInHierarchy;
		}

		public static void VaciarEscena(){
			GameObject.raices.Clear();
			Object.porDestruir.Clear();
			Input.Reiniciar();
			Time.time = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
		}
	}
}
