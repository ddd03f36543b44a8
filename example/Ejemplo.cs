/*
 * Builds the game's scene object by object and then drives it from text commands. ConstruirEscena
 * creates a root MainApp object with its own ComboSystem and eight LoaderControl roots, each
 * holding one scene object kept under the inactive Recursos root. It also fills MainApp's roster,
 * music, fight clips, arena, camera, combo and mobile-control prefabs. Main then reads one command
 * per line: frames runs engine frames, button, axis and touch feed Input, send and elegir call
 * into MainApp, and combo prints the current input. Button and touch commands reach Input only
 * when the next frame begins, so a frames command must follow them.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the scene as the Unity scene holds it, then runs frames and reads
/// commands from standard input until the input ends.
/// </summary>
public static class Ejemplo {
	/// <summary>
	/// Root of every prefab and loadable scene; ConstruirEscena sets it first because Recurso and
	/// the Hijo calls on it need it.
	/// </summary>
	static GameObject recursos;

	/// <summary>
	/// MainApp's object with its fields filled. The prefabs and loadable scenes sit under one
	/// inactive object, out of the running scene.
	/// </summary>
	public static MainApp ConstruirEscena(){
		recursos = new GameObject("Recursos");
		// Inactive, so the engine's frames and tag searches skip it and everything under it. The
		// scripts added to these prefabs get no Start or Update until a copy is instantiated as a
		// root.
		recursos.SetActive(false);

		GameObject objetoApp = new GameObject("MainApp");
		MainApp app = objetoApp.AddComponent<MainApp>();
		// MainApp's own ComboSystem takes human input, and ImprimirCombo reads this one whenever
		// no fight is running.
		objetoApp.AddComponent<ComboSystem>().recibeInputsHumanos = true;

		GameObject menu = Recurso("MenuPrincipal", "MenuPrincipal");
		MainMenuController controlMenu = menu.AddComponent<MainMenuController>();
		controlMenu.menuIdioma = Hijo(menu, "MenuIdioma");
		controlMenu.menuModosJuego = Hijo(menu, "MenuModosJuego");
		GameObject juego = Recurso("JuegoPrincipal", "JuegoPrincipal");
		JuegoPrincipalController controlJuego = juego.AddComponent<JuegoPrincipalController>();
		controlJuego.referiController = Hijo(juego, "Referi");
		controlJuego.referiController.AddComponent<Control_Referi>();
		// The position in this array is the loader index that LoaderControl passes to FinishLoad,
		// so the menu is loader 1 and the main game is loader 5.
		GameObject[] escenas = { Recurso("Banner", "Banners"), menu, Recurso("Creditos", "Creditos"),
			Recurso("SeleccionJugador", "SeleccionJugador"), Recurso("Comic", "Comic"), juego,
			Recurso("ComicFinal", "ComicFinal"), Recurso("Victorias", "Victorias") };
		app.loaderControl = new GameObject[escenas.Length];
		for(int i = 0; i < escenas.Length; i++){
			// Loaders are active roots, not under Recursos, so their Update runs each frame and
			// can instantiate their scene.
			app.loaderControl[i] = new GameObject("loaderControl" + i);
			LoaderControl cargador = app.loaderControl[i].AddComponent<LoaderControl>();
			cargador.mainApp = app;
			cargador.indice = i;
			cargador.escena = escenas[i];
		}

		GameObject musica = new GameObject("MusicManager");
		musica.AddComponent<AudioSource>();
		app.audioManager = musica.AddComponent<MusicManager>();
		app.audioManager.audioMenu = new AudioClip("MusicaMenu", 120f);
		app.audioManager.audiosPeleadores = new AudioClip[4];

		app.rosterDeJugadores = Hijo(recursos, "RosterJugadores");
		RosterJugadores roster = app.rosterDeJugadores.AddComponent<RosterJugadores>();
		roster.roster = new GameObject[4];
		for(int i = 0; i < roster.roster.Length; i++){
			// Slot i pairs card Ficha(i+1), fighter Peleador(i+1) with indicePeleador i+1, and
			// music audiosPeleadores[i]. For example, slot 0 gives Ficha1, Peleador1, index 1 and
			// MusicaPeleador1.
			GameObject peleador = Hijo(recursos, "Peleador" + (i + 1));
			peleador.AddComponent<Control_Player>().indicePeleador = i + 1;
			roster.roster[i] = Hijo(app.rosterDeJugadores, "Ficha" + (i + 1));
			roster.roster[i].AddComponent<PropiedadesPersonaje>().PersonajeJugable = peleador;
			app.audioManager.audiosPeleadores[i] = new AudioClip("MusicaPeleador" + (i + 1), 90f);
		}

		app.audiosPresentacionPelea_ES = new AudioClip[8];
		app.audiosPresentacionPelea_IN = new AudioClip[8];
		// Eight clips per array: clip i lasts 2 + i in the ES array and 3 + i in the IN one, so
		// clip 3 lasts 5 and 6.
		for(int i = 0; i < 8; i++){
			app.audiosPresentacionPelea_ES[i] = new AudioClip("PresentacionES" + i, 2f + i);
			app.audiosPresentacionPelea_IN[i] = new AudioClip("PresentacionIN" + i, 3f + i);
		}

		app.escenariosPrefab = Hijo(recursos, "Escenarios");
		ControlArenas arenas = app.escenariosPrefab.AddComponent<ControlArenas>();
		// All points lie on the x axis: corners at -8 and 8, starting points at -3 and 3, and the
		// centre at 0.
		arenas.spawnCornerPointPlayer1 = Punto(app.escenariosPrefab, "EsquinaJugador1", -8f);
		arenas.spawnCornerPointPlayer2 = Punto(app.escenariosPrefab, "EsquinaJugador2", 8f);
		arenas.spawnPointPlayer1 = Punto(app.escenariosPrefab, "InicioJugador1", -3f);
		arenas.spawnPointPlayer2 = Punto(app.escenariosPrefab, "InicioJugador2", 3f);
		arenas.centroArena = Punto(app.escenariosPrefab, "Centro", 0f);
		arenas.arenas = new GameObject[] { Hijo(recursos, "Arena1"), Hijo(recursos, "Arena2") };

		app.cameraPeleaPrefab = Hijo(recursos, "CamaraPelea");
		app.cameraPeleaPrefab.AddComponent<ControlCamaraPelea>();
		app.comboSystemPrefab = Hijo(recursos, "ComboSystem");
		app.comboSystemPrefab.AddComponent<ComboSystem>().recibeInputsHumanos = true;

		app.controlesMovilPrefab = Hijo(recursos, "ControlesMovil");
		app.controlesMovilPrefab.AddComponent<HUD_ControlesMovil>();
		string[] nombres = { "A", "B", "X", "Y" };
		for(int i = 0; i < nombres.Length; i++){
			GameObject objetoBoton = Hijo(app.controlesMovilPrefab, "Boton" + nombres[i]);
			GUI_Button boton = objetoBoton.AddComponent<GUI_Button>();
			boton.buttonName = nombres[i];
			boton.buttonUp = new Texture2D(64, 64);
			boton.buttonDown = new Texture2D(64, 64);
			// Lays the four 64-pixel buttons in a two-by-two grid, column i % 2 and row i / 2, 70
			// pixels apart. This puts A at (600, 20), B at (670, 20), X at (600, 90) and Y at
			// (670, 90).
			objetoBoton.AddComponent<GUITexture>().pixelInset = new Rect(600f + 70f * (i % 2), 20f + 70f * (i / 2), 64f, 64f);
		}
		return app;
	}

	static GameObject Hijo(GameObject padre, string nombre){
		GameObject hijo = new GameObject(nombre);
		// The constructor makes the object a root; setting the parent takes it off the root list
		// and adds it to the parent's children.
		hijo.transform.parent = padre.transform;
		return hijo;
	}

	static GameObject Recurso(string nombre, string etiqueta){
		GameObject escena = Hijo(recursos, nombre);
		// Instantiate copies the tag, so the loaded copy of the scene carries it too.
		escena.tag = etiqueta;
		return escena;
	}

	static Transform Punto(GameObject padre, string nombre, float x){
		Transform punto = Hijo(padre, nombre).transform;
		punto.position = new Vector3(x, 0f, 0f);
		return punto;
	}

	static void Main(){
		MainApp app = ConstruirEscena();
		string linea;
		// Runs until standard input ends, when ReadLine gives null.
		while((linea = Console.ReadLine()) != null){
			// Splitting drops repeated spaces, so blank lines are skipped. A command with too few
			// words throws and ends the program.
			string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(p.Length == 0){
				continue;
			}
			switch(p[0]){
				case "frames":
					// The count is read once, and zero or a negative count runs no frame.
					for(int i = int.Parse(p[1]); i > 0; i--){
						Motor.EjecutarCuadro();
					}
					break;
				case "button":
					// Any word but on releases the button, as in button A off.
					Input.PulsarBoton(p[1], p[2] == "on");
					break;
				case "axis":
					Input.FijarEje(p[1], Numero(p[2]));
					break;
				case "touch":
					// The phase name ignores case, so touch began 610 30 gives a Began touch
					// inside button A's rectangle, for the next frame only.
					Input.FijarToques(new Touch { phase = Enum.Parse<TouchPhase>(p[1], true), position = new Vector2(Numero(p[2]), Numero(p[3])) });
					break;
				case "send":
					if(p.Length > 2){
						// A third word is converted by Argumento, so send setIdioma 1 passes the
						// integer 1.
						app.gameObject.SendMessage(p[1], Argumento(p[2]));
					}
					else{
						app.gameObject.SendMessage(p[1]);
					}
					break;
				case "elegir":
					int indice = int.Parse(p[1]);
					// The index picks the card from the roster and is passed on unchanged, so
					// elegir 0 gives Ficha1.
					app.ElegirJugadorParaHistoria(app.rosterDeJugadores.GetComponent<RosterJugadores>().roster[indice], indice);
					break;
				case "combo":
					ImprimirCombo(app);
					break;
				default:
					Console.WriteLine("unknown command: " + linea);
					break;
			}
		}
	}

	static float Numero(string texto){
		return float.Parse(texto, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Tries int first, then bool, and otherwise keeps the text: 2 gives an int, True a bool and
	/// 1.5 a string.
	/// </summary>
	static object Argumento(string texto){
		int entero;
		bool logico;
		if(int.TryParse(texto, out entero)){
			return entero;
		}
		if(bool.TryParse(texto, out logico)){
			return logico;
		}
		return texto;
	}

	/// <summary>
	/// Player 1's combo system during a fight, else the menu's.
	/// </summary>
	static void ImprimirCombo(MainApp app){
		ComboSystem combo = app.estadoActual == MainApp.EstadosPosibles._14_Pelea
			? app.comboSystemPlayer1.GetComponent<ComboSystem>() : app.GetComponent<ComboSystem>();
		string texto = "combo: direction " + combo.GetJoystickDirection();
		// Each button of botonesArr adds its down, hold and up entries in that order, so the line
		// lists buttons in array order.
		foreach(string boton in combo.botonesArr){
			if(combo.GetButtonDown(boton)){
				texto += ", down " + boton;
			}
			if(combo.GetButton(boton)){
				texto += ", hold " + boton;
			}
			if(combo.GetButtonUp(boton)){
				texto += ", up " + boton;
			}
		}
		Console.WriteLine(texto);
	}
}
