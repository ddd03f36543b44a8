/*
 * Drives the game flow as one persistent MonoBehaviour state machine: Start enters _01_Inicio and
 * Update calls MaquinaEstados every frame, which runs the case for estadoActual. Each state runs
 * an entry block once while entrada is true, then polls flags that menu, comic, fight and loader
 * scripts set through the public setters, and on leaving records estadoAnterior and raises entrada
 * for the next state. Scenes are brought in by broadcasting StartLoading to a loaderControl slot;
 * FinishLoad marks that slot DonwLoading, then the waiting state finds the loaded root by tag,
 * parents it under this object and marks the slot Active. A story or survival run goes menu,
 * player select, comic, fight setup, fight, result and back, with opponent order, progress, enemy
 * level and survival health kept in shared fields between fights.
 */
using UnityEngine;

/// <summary>
/// Kept alive across scene loads by the DontDestroyOnLoad call in the start state, so its fields
/// persist between menus and fights, and every scene root it adopts as a child persists with it
/// until destroyed.
/// </summary>
public class MainApp : MonoBehaviour {

	//***************Survival************************
	 float vidaP1Survival=100f;
	 /// <summary>
	 /// Survival wins in the current run: incremented in the victory state only when modoJuego is
	 /// 2, reset to 0 on each main-menu entry and read back through GetVictorias.
	 /// </summary>
	 int victoriasSurvival;
	 /// <summary>
	 /// Player 1 fall count carried from one survival fight to the next through GetCaidas and
	 /// SetCaidas; reset to 0 on each main-menu entry.
	 /// </summary>
	 int caidasP1Survival;
	/// <summary>
	/// False until the first fight setup, so the interstitial request is skipped on the first entry
	/// into _10_ConfiguracionPelea and made on every later one; nothing sets it back to false.
	/// </summary>
	bool banderaadds=false;
	 /// <summary>
	 /// States of MaquinaEstados; each value maps to one case of its switch, and the numeric
	 /// prefixes only order the names.
	 /// </summary>
	 public enum EstadosPosibles{
		_01_Inicio,
		_02_Configuracion,
		_03_SeleccionIdioma,
		_04_MenuPrincipal,
		_05_Creditos,
		_06_Final,
		_07_MenuPersonalizacion,
		_08_MenuTienda,
		_09_Historia,
		_10_ConfiguracionPelea,
		_11_SeleccionJugador,
		_12_Comic,
		_13_Intro,
		_14_Pelea,
		_15_FinPelea,
		_16_Victoria,
		_17_Derrota,
		_18_NumVictorias
	}

	/// <summary>
	/// Public, so other scripts and the setters below can change it between frames; MaquinaEstados
	/// acts on a new value on its next call.
	/// </summary>
	public EstadosPosibles estadoActual;
	/// <summary>
	/// Set in each exit block to the state being left; entry blocks read it to decide whether to
	/// hide the main menu or reset the story selection.
	/// </summary>
	public EstadosPosibles estadoAnterior;

	//MenuComboSystem
	 ComboSystem menuComboSystem;
	/// <summary>
	/// Menu cursor moved by the menu combo input; reset to 0 when the language menu opens.
	/// </summary>
	int menuComboSys_IndiceSeleccionado;
	//GeneralPurpose
	bool entrada;

	/// <summary>
	/// Slots used by the states: 0 banners, 1 start and main menu, 2 credits, 3 player select, 4
	/// intro comic, 5 fight scene, 6 ending comic, 7 victories screen, so the array needs at least
	/// 8 entries.
	/// </summary>
	public GameObject[] loaderControl;
	public MusicManager audioManager;
	/// <summary>
	/// One EstadosLoader value per loaderControl slot, created in the start state; a slot goes
	/// Loading when its load starts, DonwLoading when FinishLoad reports it, and Active once the
	/// owning state has adopted the loaded root.
	/// </summary>
	int[] loadersStatus;

	/// <summary>
	/// 0 means no language chosen yet and sends the main menu to language selection; 1 picks the
	/// _ES presentation clips and any other nonzero value the _IN clips.
	/// </summary>
	public int idiomaSeleccionado;

	//EscenaMenuPrincipal
	bool Salir_A_MenuPrincipal = false;
	public GameObject scene_MenuPrincipal;
	public GameObject scene_Banner_MenuPrincipal;
	bool btn_Creditos;
	bool btn_MenuPersonalizacion;
	bool btn_MenuTienda;
	bool btn_Historia;
	bool btn_Supervivencia;
	bool btn_JuegoVS_Local;
	bool btn_JuegoVS_Online;
	bool btn_NumVictorias;

	/// <summary>
	/// Copied to the fight camera as its intro turn count during fight setup.
	/// </summary>
	public float numeroVueltasIntroPelea=1f;

	//Escena Creditos
	public GameObject scene_Creditos;
	bool mostrandoCreditos;
	//Escena Final
	bool terminoComicFinal;
	public GameObject scene_ComicFinal;

	//Escena Modo juego
	int modoJuego;
	bool nuevaHistoria;

	public AudioClip[] audiosPresentacionPelea_ES;
	public AudioClip[] audiosPresentacionPelea_IN;

	//EscenaPelea
	public GameObject escenariosPrefab;
	public GameObject arenasController;
	public GameObject scene_Banner_Pelea;

	public GameObject siguientePeleador;
	AudioClip siguienteAudio;
	public GameObject scene_SeleccionJugador;
	public GameObject rosterDeJugadores;
	bool Historia_haySeleccion;
	/// <summary>
	/// Index into rosterCompleto of the character picked for player 1; passed to OrdenaAleatorio so
	/// that character is left out of the opponent order.
	/// </summary>
	int Historia_IndiceSeleccionado;
	/// <summary>
	/// Position in rosterParaJugar of the next opponent; raised by one per victory and left
	/// unchanged on a defeat, so the same opponent is fought again.
	/// </summary>
	int Historia_IndiceProgreso;
	public GameObject Historia_PersonajeSeleccionado;
	//Lista de peleadores
	public GameObject[] rosterCompleto;
	/// <summary>
	/// Opponent order built by OrdenaAleatorio when player selection ends: every rosterCompleto
	/// index except the selected one, so its length is totalJugadores minus 1.
	/// </summary>
	int[] rosterParaJugar; //Jugadores aleatorios
	int totalJugadores;

	//Escena Comic
	public GameObject scene_Comic;
	bool terminoComic=false;

	//EscenaPelea
	public GameObject controlesMovilPrefab;
	public GameObject gui_hud_controlVida;
	public GameObject comboSystemPrefab;
	public GameObject comboSystemPlayer1;
	public GameObject comboSystemPlayer2;
	public GameObject scene_JuegoPrincipal;
	public GameObject cameraPeleaPrefab;
	public GameObject cameraPeleaController;
	public GameObject control_Player1;
	public GameObject control_Player2;
	public GameObject control_HUD_ControlesMovil;
	//desplazamiento	
	 float nivel_enemigo =0f;
	 /// <summary>
	 /// Added to nivel_enemigo per victory and passed to the fight controller; after three wins the
	 /// level is 0 + 3 × 0.6 = 1.8, and it returns to 0 on the next main-menu entry.
	 /// </summary>
	 float incremento_enemigo = 0.6f;

	public WindowsScript windowsScript;
	 /// <summary>
	 /// Alternates 0, 1, 0, 1 on each victory.
	 /// </summary>
	 int contadorReview;
	bool ganoJugador = false;


	//Escena Victorias
	public GameObject scene_NumVictorias;
	bool mostrandoVictorias;



	/// <summary>
	/// 0 in menus, 1 story, 2 survival, 3 local versus, as set by the main menu buttons; the
	/// survival getters and setters below branch on 2.
	/// </summary>
	public int GetModoJuego()
	{
		return modoJuego;
	}
	/// <summary>
	/// entrada starts true so the first MaquinaEstados call runs the start state's entry block; the
	/// menu combo input stays off until a state that needs it turns it on.
	/// </summary>
	void Start () {
		entrada = true;
		estadoActual = EstadosPosibles._01_Inicio;

		//Combo System
		menuComboSystem = transform.gameObject.GetComponent<ComboSystem>();
		SetMenuComboSystem(false);

		MaquinaEstados();
	}
	


	 /// <summary>
	 /// Advances the state machine once per frame; one state case runs per call, so the next
	 /// state's entry block runs on the following frame.
	 /// </summary>
	 void Update () {
		MaquinaEstados();
	}

	/// <summary>
	/// index must be a valid loaderControl slot, and loadersStatus exists only after the start
	/// state's entry block has run.
	/// </summary>
	public void StartLoad(int index){
		loadersStatus[index] = (int)EstadosLoader.Loading;
		loaderControl[index].BroadcastMessage("StartLoading",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Loaders report completion here; the waiting state sees DonwLoading on its next frame, adopts
	/// the scene and moves the slot to Active. Release is sent to the loader object itself, while
	/// StartLoading is broadcast to its children too.
	/// </summary>
	public void FinishLoad(int index){
		loadersStatus[index] = (int)EstadosLoader.DonwLoading;
		loaderControl[index].SendMessage("Release",SendMessageOptions.DontRequireReceiver);
	}

	public void setIdioma(int p_Seleccion){
		idiomaSeleccionado = p_Seleccion;
	}
	public int getIdioma(){
		return idiomaSeleccionado;
	}

	public void setCombSys_IndiceMenu(int p_indice){
		menuComboSys_IndiceSeleccionado = p_indice;
	}
	/// <summary>
	/// Moves the cursor with wrap-around inside min and max: with min 0 and max 3, incrementing
	/// from 3 gives 0 and decrementing from 0 gives 3; true increments, false decrements.
	/// </summary>
	public void setCombSys_IndiceMenu(bool p_IncrementarReducir, int min, int max){
		if(p_IncrementarReducir){
			if(menuComboSys_IndiceSeleccionado+1 > max){
				menuComboSys_IndiceSeleccionado = min;
			}
			else{
				menuComboSys_IndiceSeleccionado++;
			}
		}
		else{
			if(menuComboSys_IndiceSeleccionado-1 < min){
				menuComboSys_IndiceSeleccionado = max;
			}
			else{
				menuComboSys_IndiceSeleccionado--;
			}
		}
	}
	public int getCombSys_IndiceMenu(){
		return menuComboSys_IndiceSeleccionado;
	}


	/// <summary>
	/// Each case follows one pattern: an entry block guarded by entrada, per-frame polling that may
	/// change estadoActual, and an exit block that runs in the same call once estadoActual differs,
	/// setting estadoAnterior and entrada = true so the next state's entry block runs next frame.
	/// </summary>
	public void MaquinaEstados(){
		switch (estadoActual) {
			#region Inicio
			case EstadosPosibles._01_Inicio:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 01 - Inicio </color> \n");
					entrada = false;
					// Obtiene la lista de jugadores (debe de ser publico)
					rosterCompleto = rosterDeJugadores.GetComponent<RosterJugadores>().roster;
					// totalJugadores fixes the size of the opponent order and the story's
					// last-fight threshold.
					totalJugadores = rosterCompleto.Length;
					loaderControl[1].BroadcastMessage("StartLoading",SendMessageOptions.DontRequireReceiver);
					// Sized to loaderControl so every slot index has a status; the start slot is
					// marked Loading right after.
					loadersStatus = new int[loaderControl.Length];
					loadersStatus[1] = (int)EstadosLoader.Loading;

					// Keeps this object, and every scene root later parented under it, across
					// scene loads.
					DontDestroyOnLoad(transform.gameObject);
				}
				// Waits for FinishLoad(1); the main menu root is then found by its tag, parented
				// here and hidden until the main menu state shows it.
				if(loadersStatus[1] == (int)EstadosLoader.DonwLoading){
					estadoActual = EstadosPosibles._02_Configuracion;
					loadersStatus[1] = (int)EstadosLoader.Active;
				}
				if(estadoActual != EstadosPosibles._01_Inicio){
					estadoAnterior = EstadosPosibles._01_Inicio;
					scene_MenuPrincipal = GameObject.FindGameObjectWithTag("MenuPrincipal");
					scene_MenuPrincipal.transform.parent = transform.gameObject.transform;
					scene_MenuPrincipal.SetActive(false);
					entrada = true;
				}
				break;
			#endregion

			#region Configuración
			case EstadosPosibles._02_Configuracion:
				if(entrada){
					audioManager.PlayMenu();
					Debug.Log("<color=\"#006666\"> [ MainApp ] 02 - Configuracion </color> \n");
					SetMenuComboSystem(true);
					entrada = false;
				}
				// Leaves in the same call it enters, so the combo input enabled above is disabled
				// again by the exit block before any frame uses it.
				estadoActual = EstadosPosibles._04_MenuPrincipal;

				if(estadoActual != EstadosPosibles._02_Configuracion){
					SetMenuComboSystem(false);
					estadoAnterior = EstadosPosibles._02_Configuracion;
					entrada = true;
				}
				break;
			#endregion

			#region Selección Idioma
			case EstadosPosibles._03_SeleccionIdioma:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 03 - Seleccion Idioma </color> \n");
					entrada = false;
					//Reinicia selección a idioma
					menuComboSys_IndiceSeleccionado = 0;

					//Activa seleccion con el movil
					SetMenuComboSystem(true);

					//Carga el menú de idioma
					scene_MenuPrincipal.GetComponent<MainMenuController>().EnableMenuIdioma();
				}

				//Si ya seleccionó idioma ve al menú general
				if(idiomaSeleccionado != 0){
					// setIdioma from the language menu ends this state; the main menu entry then
					// sees a nonzero language and shows the game modes.
					estadoActual = EstadosPosibles._04_MenuPrincipal;
				}

				if(estadoActual != EstadosPosibles._03_SeleccionIdioma){
					SetMenuComboSystem(false);
					estadoAnterior = EstadosPosibles._03_SeleccionIdioma;
					entrada = true;
				}
				break;
			#endregion

			#region Menu Principal
			case EstadosPosibles._04_MenuPrincipal:
				if(entrada){
					audioManager.PlayMenu();
					//Iniciamos los datos personales en la survival;
					nivel_enemigo = 0;
					victoriasSurvival = 0;
					Debug.Log("<color=\"#006666\"> [ MainApp ] 04 - Menu Principal </color> \n");

					//Destruimos la escena pasada -->> Exceptuando el inicio!
					if(estadoAnterior == EstadosPosibles._14_Pelea)
						Destroy (scene_JuegoPrincipal);

					// Every return to the main menu resets the run: exit flag, game mode, story
					// start flag, enemy level, survival wins, health and falls, so the next chosen
					// mode starts clean.
					Salir_A_MenuPrincipal = false;
					scene_MenuPrincipal.SetActive(true);
					modoJuego = 0;
					//primera vez que inicia una historia (es por escena no modo de juego)
					nuevaHistoria = false;
					vidaP1Survival = 100f;
					caidasP1Survival = 0;
					// Without a language the state switches to _03 in this same call, and the exit
					// block below runs at once.
					if(idiomaSeleccionado == 0){
						estadoActual = EstadosPosibles._03_SeleccionIdioma;
					}
					else{
						scene_MenuPrincipal.GetComponent<MainMenuController>().EnableMenuModosJuego();

						// A banner is requested only when none is held; the exit block destroys
						// the held banner, so each new main-menu visit loads one again.
						if(scene_Banner_MenuPrincipal ==null){
							loaderControl[0].BroadcastMessage("StartLoading",SendMessageOptions.DontRequireReceiver);
							loadersStatus[0] = (int)EstadosLoader.Loading;
						}
					}
					SetMenuComboSystem(true);
					entrada = false;
				}


				// When loader 0 finishes, the first object tagged Banners is kept and parented
				// here and any extra copies are destroyed; if none is found yet the slot stays
				// DonwLoading and the search repeats next frame.
				if(loadersStatus[0] == (int)EstadosLoader.DonwLoading){
					GameObject[] bannerTemp = GameObject.FindGameObjectsWithTag("Banners");
					if(bannerTemp.Length >0){
						scene_Banner_MenuPrincipal = bannerTemp[0];
						scene_Banner_MenuPrincipal.transform.parent = transform.gameObject.transform;
						if(bannerTemp.Length > 1){
							for (int i = 1; i < bannerTemp.Length; i++) {
								Destroy(bannerTemp[i]);
							}
						}
						loadersStatus[0] = (int)EstadosLoader.Active;
					}
				}


				// Flags come from the SetBtnSelection methods, each of which raises exactly one,
				// so at most one branch applies; story, survival and local versus all go to
				// _09_Historia and differ only in modoJuego.
				if(btn_Creditos){
					estadoActual = EstadosPosibles._05_Creditos;
				}
				if(btn_NumVictorias){
					estadoActual = EstadosPosibles._18_NumVictorias;
				}
				if(btn_MenuPersonalizacion){
					estadoActual = EstadosPosibles._07_MenuPersonalizacion;
				}
				if(btn_MenuTienda){
					estadoActual = EstadosPosibles._08_MenuTienda;
				}
				if(btn_Historia){
					estadoActual = EstadosPosibles._09_Historia;
					modoJuego = 1;
				}
				if(btn_Supervivencia){
					estadoActual = EstadosPosibles._09_Historia;
					modoJuego = 2;
				}
				if(btn_JuegoVS_Local){
					estadoActual = EstadosPosibles._09_Historia;
					modoJuego = 3;
				}
				if(btn_JuegoVS_Online){

				}
				// Clears every button flag so a stale press cannot fire on the next main-menu
				// visit.
				if(estadoActual != EstadosPosibles._04_MenuPrincipal){
					Destroy(scene_Banner_MenuPrincipal);
					estadoAnterior = EstadosPosibles._04_MenuPrincipal;
					btn_Creditos = false;
					btn_MenuPersonalizacion = false;
					btn_MenuTienda = false;
					btn_Historia = false;
					btn_Supervivencia = false;
					btn_JuegoVS_Local = false;
					btn_JuegoVS_Online = false;
					btn_NumVictorias = false;
					SetMenuComboSystem(false);
					entrada = true;
				}
				break;
			#endregion

			#region Creditos
			case EstadosPosibles._05_Creditos:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 05 - Creditos </color> \n");

					//Deshabilitamos el que ya existe
					if(estadoAnterior == EstadosPosibles._04_MenuPrincipal)
						scene_MenuPrincipal.SetActive(false);

					// The credits scene is loaded on every entry, since the exit block destroys
					// it.
					loaderControl[2].BroadcastMessage("StartLoading",SendMessageOptions.DontRequireReceiver);
					loadersStatus[2] = (int)EstadosLoader.Loading; 
				
					entrada = false;
				}
				// Once loader 2 finishes, the Creditos-tagged root is adopted and
				// mostrandoCreditos is raised; SetStop_Creditos lowers it, which returns to the
				// main menu.
				if(loadersStatus[2] != (int)EstadosLoader.Active){
					if(loadersStatus[2] == (int)EstadosLoader.DonwLoading){
						scene_Creditos = GameObject.FindGameObjectWithTag("Creditos");
						scene_Creditos.transform.parent = transform.gameObject.transform;
						if(scene_Creditos){
							scene_Creditos.SetActive(true);
							mostrandoCreditos = true;
							loadersStatus[2] = (int)EstadosLoader.Active;
						}
					}
				}
				else{
					if(!mostrandoCreditos){
						estadoActual = EstadosPosibles._04_MenuPrincipal;
					}
				}
				if(estadoActual != EstadosPosibles._05_Creditos){
					Destroy(scene_Creditos); 	//Destruimos antes de que entre el nuevo menu principal
					scene_Creditos.SetActive(false);
					estadoAnterior = EstadosPosibles._05_Creditos;
					entrada = true;
				}
				break;
			#endregion

			#region Final
			case EstadosPosibles._06_Final:
				if(entrada){
					audioManager.StopAudio();
					Debug.Log("<color=\"#006666\"> [ MainApp ] 06 - Final </color> \n");
					terminoComicFinal = false;
					entrada = false;
					// Reuses an ending comic still held from before instead of loading slot 6;
					// after the exit block's Destroy the reference tests false, so the next entry
					// loads it again.
					if(scene_ComicFinal){
						loadersStatus[6] = (int)EstadosLoader.Active;
						scene_ComicFinal.SetActive(true);
					}
					else{
						loaderControl[6].BroadcastMessage("StartLoading",SendMessageOptions.DontRequireReceiver);//escena Comic final
						loadersStatus[6] = (int)EstadosLoader.Loading;
					}
				}
				if(loadersStatus[6] != (int)EstadosLoader.Active){
					if(loadersStatus[6] == (int)EstadosLoader.DonwLoading){//inicio comic final
						scene_ComicFinal = GameObject.FindGameObjectWithTag("ComicFinal");
						scene_ComicFinal.transform.parent = transform.gameObject.transform;
						if(scene_ComicFinal){
							scene_ComicFinal.SetActive(true);
						}
						loadersStatus[6] = (int)EstadosLoader.Active;
					}
				}
				else{
					// TerminoComic(false) ends the ending comic, which leads to the credits and
					// from there to the main menu.
					if(terminoComicFinal){
						estadoActual = EstadosPosibles._05_Creditos;

					}
				}
				if(estadoActual != EstadosPosibles._06_Final){
					estadoAnterior = EstadosPosibles._06_Final;
					Destroy(scene_ComicFinal);
					entrada = true;
				}
				break;
			#endregion

			#region Menu Personalizacion
			case EstadosPosibles._07_MenuPersonalizacion:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 07 - Menu Personalizacion </color> \n");
					entrada = false;
				}

				// No case in this method leaves _07; only an outside write to the public
				// estadoActual does, and the same holds for _08 and _13.
				if(estadoActual != EstadosPosibles._07_MenuPersonalizacion){
					estadoAnterior = EstadosPosibles._07_MenuPersonalizacion;
					entrada = true;
				}
				break;
			#endregion

			#region Menu Tienda
			case EstadosPosibles._08_MenuTienda:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 08 - Menu Tienda </color> \n");
					entrada = false;
				}

				if(estadoActual != EstadosPosibles._08_MenuTienda){
					estadoAnterior = EstadosPosibles._08_MenuTienda;
					entrada = true;
				}
				break;
			#endregion

			#region Historia
			case EstadosPosibles._09_Historia:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 09 - Historia </color> \n");
					//Deshabilitamos el que ya existe
						if(estadoAnterior == EstadosPosibles._04_MenuPrincipal){
						// Only a fresh start from the main menu clears the story selection and
						// progress; returns from a victory or the comic keep them.
						scene_MenuPrincipal.SetActive(false);
						//reinicializa variables de seleccion
						Historia_haySeleccion = false;
						Historia_IndiceSeleccionado = 0;
						Historia_IndiceProgreso = 0;
						Historia_PersonajeSeleccionado = null;
						terminoComic = false;
					}
					entrada = false;
				}

				// Hub between story steps: with no character chosen yet (nuevaHistoria false) it
				// goes to player select; after selection and the intro comic it goes to fight
				// setup while opponents remain.
				if(nuevaHistoria){
					if(terminoComic){
						// With 5 fighters rosterParaJugar holds 4 opponents at positions 0 to 3;
						// progress 0 to 3 leads to a fight, and after the fourth victory progress
						// is 4, no longer below 4, so the run ends.
						if(Historia_IndiceProgreso < (totalJugadores-1)){
							estadoActual = EstadosPosibles._10_ConfiguracionPelea;
						}
						else{
							// Survival restarts from the first opponent of the same order and
							// keeps looping; story mode goes to the ending comic.
							if(modoJuego == 2)
							{
								Historia_IndiceProgreso=0;
								estadoActual = EstadosPosibles._10_ConfiguracionPelea;
							}
							else{
								estadoActual = EstadosPosibles._06_Final;
							}
						}
						
					}
					else{
						// The intro comic plays only before the first fight; once terminoComic is
						// set it stays set for the rest of the run.
						if(Historia_IndiceProgreso == 0){//comic del argumento
							estadoActual = EstadosPosibles._12_Comic;
						}
					}
				}
				else{
					estadoActual = EstadosPosibles._11_SeleccionJugador;
				}

				if(estadoActual != EstadosPosibles._09_Historia){
					estadoAnterior = EstadosPosibles._09_Historia;
					entrada = true;
				}
				break;
			#endregion

			#region Configuracion Pelea
			case EstadosPosibles._10_ConfiguracionPelea:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 10 - Configuracion Pelea </color> \n");
					// The interstitial is requested only from the second fight setup on; the
					// victory and defeat states display it.
					if(banderaadds){
						AdMobAndroid.requestInterstital("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
					}
					banderaadds = true;
					if(scene_Banner_Pelea)
					{
						Destroy(scene_Banner_Pelea);
						scene_Banner_Pelea = null;
					}
					// The previous fight banner is destroyed first, so a new banner load starts on
					// every entry.
					if(scene_Banner_Pelea ==null){
						loaderControl[0].BroadcastMessage("StartLoading",SendMessageOptions.DontRequireReceiver);
						loadersStatus[0] = (int)EstadosLoader.Loading;
					}
					//Selecciona el siguiente personaje en progreso
					if(modoJuego == 1) //historia
					{
						// Story mode takes the next opponent from the shuffled order and derives a
						// presentation clip index from the progress.
						siguientePeleador = rosterCompleto[rosterParaJugar[Historia_IndiceProgreso]];
						int indicadorDeBatalla = 0;
						// The last opponent gets clip 6, positions above 5 get 7, and positions 0
						// to 5 use their own number. With 10 fighters, progress 3 uses clip 3,
						// progress 7 uses 7, and progress 8, the last, uses 6, so both clip arrays
						// need at least 8 entries.
						if(Historia_IndiceProgreso != rosterParaJugar.Length - 1){
							if (Historia_IndiceProgreso>5) {
								indicadorDeBatalla = 7; //Batalla aleatorea
							}
							else
							{
								indicadorDeBatalla = Historia_IndiceProgreso;
							}
						}
						else{
							indicadorDeBatalla = 6; //batalla final
						}
						if(idiomaSeleccionado == 1){
							siguienteAudio = audiosPresentacionPelea_ES[indicadorDeBatalla];
						}else{
							siguienteAudio = audiosPresentacionPelea_IN[indicadorDeBatalla];
						}
					}
					else if(modoJuego == 2) //supervivencia
					{
						/*tomar una aleatoreo que no sea el mismo que el del jugador*/
						int indiceOponente = 0;
						do
						{
							indiceOponente = Random.Range(0, rosterCompleto.Length);
						}while(indiceOponente == Historia_IndiceSeleccionado);
						// Survival and versus take the opponent as story mode does, from
						// rosterParaJugar at the current progress, and always use presentation
						// clip 7.
						siguientePeleador = rosterCompleto[rosterParaJugar[Historia_IndiceProgreso]];

						if(idiomaSeleccionado == 1){
							siguienteAudio = audiosPresentacionPelea_ES[7];
						}else{
							siguienteAudio = audiosPresentacionPelea_IN[7];
						}
					}
					else if(modoJuego == 3) //multijugador
					{
						/*tomar una aleatoreo que no sea el mismo que el del jugador*/
						int indiceOponente = 0;
						do
						{
							indiceOponente = Random.Range(0, rosterCompleto.Length);
						}while(indiceOponente == Historia_IndiceSeleccionado);
						siguientePeleador = rosterCompleto[rosterParaJugar[Historia_IndiceProgreso]];

						if(idiomaSeleccionado == 1){
							siguienteAudio = audiosPresentacionPelea_ES[7];
						}else{
							siguienteAudio = audiosPresentacionPelea_IN[7];
						}
					}
					//Destruye antes de cargar nuevo
					if(scene_JuegoPrincipal)
						Destroy(scene_JuegoPrincipal);
					
					// Any previous fight scene is destroyed before slot 5 loads again; a retry
					// after a defeat gets a fresh scene this way.
					loaderControl[5].BroadcastMessage("StartLoading",SendMessageOptions.DontRequireReceiver);
					loadersStatus[5] = (int)EstadosLoader.Loading;
					entrada = false;
				}
				// Same banner adoption as in the main menu, this time into scene_Banner_Pelea.
				if(loadersStatus[0] == (int)EstadosLoader.DonwLoading){
					GameObject[] bannerTemp = GameObject.FindGameObjectsWithTag("Banners");
					if(bannerTemp.Length >0){
						scene_Banner_Pelea = bannerTemp[0];
						scene_Banner_Pelea.transform.parent = transform.gameObject.transform;
						if(bannerTemp.Length > 1){
							for (int i = 1; i < bannerTemp.Length; i++) {
								Destroy(bannerTemp[i]);
							}
						}
						loadersStatus[0] = (int)EstadosLoader.Active;
					}
				}

				// The fight starts only when both the fight scene (slot 5) and the banner (slot 0)
				// are Active; until a banner is found the setup keeps waiting.
				if(loadersStatus[5] != (int)EstadosLoader.Active){
					if(loadersStatus[5] == (int)EstadosLoader.DonwLoading){
						scene_JuegoPrincipal = GameObject.FindGameObjectWithTag("JuegoPrincipal");
						scene_JuegoPrincipal.transform.parent = transform.gameObject.transform;
						if(scene_JuegoPrincipal){
							scene_JuegoPrincipal.SetActive(true);
							loadersStatus[5] = (int)EstadosLoader.Active;
						}
					}
				}
				else{ 
					if(loadersStatus[0] == (int)EstadosLoader.Active){
						estadoActual = EstadosPosibles._14_Pelea;
					}
				}
				if(estadoActual != EstadosPosibles._10_ConfiguracionPelea){
					estadoAnterior = EstadosPosibles._10_ConfiguracionPelea;

					// Fight assembly runs once, in this exit block, after the fight scene is
					// Active: it passes the enemy level and presentation clip, then builds arena,
					// camera, both fighters, their input systems, referee links and mobile
					// controls.
					JuegoPrincipalController JuegoPrincipalController = scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>();
					JuegoPrincipalController.obtenernivel(nivel_enemigo);
					//Avisa al JugadoraPrincipal para obtener el comentario del audio
					scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().comentarioPresentacion = siguienteAudio;

					// The arena controller is reused while it exists; it is parented under the
					// fight scene, so destroying that scene takes it along and a later setup
					// instantiates a new one.
					if(!arenasController)
						arenasController = (GameObject)Instantiate(escenariosPrefab,new Vector3(0,0,0),Quaternion.identity);
					arenasController.GetComponent<ControlArenas>().InstanciarEscenario();
					
					arenasController.transform.parent = scene_JuegoPrincipal.transform;
					
					cameraPeleaController = (GameObject)Instantiate(cameraPeleaPrefab,new Vector3(0,0,0),Quaternion.identity);
					cameraPeleaController.transform.parent = scene_JuegoPrincipal.transform;
					
					//Instancia el Jugador1
					control_Player1 = (GameObject)Instantiate(Historia_PersonajeSeleccionado.GetComponent<PropiedadesPersonaje>().PersonajeJugable
					                                          ,arenasController.GetComponent<ControlArenas>().spawnCornerPointPlayer1.position
					                                          ,arenasController.GetComponent<ControlArenas>().spawnCornerPointPlayer1.rotation);
					// Each fighter gets its own combo system object; the fighter becomes its child
					// and reads input from it, and player 1's Control_Player_IA is marked human.
					comboSystemPlayer1 = (GameObject)Instantiate(comboSystemPrefab, control_Player1.transform.position, Quaternion.identity);
					comboSystemPlayer1.transform.parent = scene_JuegoPrincipal.transform;
					comboSystemPlayer1.AddComponent<Control_Player_IA>();
					comboSystemPlayer1.GetComponent<Control_Player_IA>().humano = true;
					control_Player1.transform.parent = comboSystemPlayer1.transform;
					control_Player1.GetComponent<Control_Player>().comboControl = comboSystemPlayer1.GetComponent<ComboSystem>();
					cameraPeleaController.GetComponent<ControlCamaraPelea>().jugador1 = control_Player1;
					//Instancia el Jugador2
					control_Player2 = (GameObject)Instantiate(siguientePeleador.GetComponent<PropiedadesPersonaje>().PersonajeJugable
					                                          ,arenasController.GetComponent<ControlArenas>().spawnCornerPointPlayer2.position
					                                          ,arenasController.GetComponent<ControlArenas>().spawnCornerPointPlayer2.rotation);
					cameraPeleaController.GetComponent<ControlCamaraPelea>().jugador2 = control_Player2;
					entrada = true;
					comboSystemPlayer2 = (GameObject)Instantiate(comboSystemPrefab, control_Player2.transform.position, Quaternion.identity);
					comboSystemPlayer2.transform.parent = scene_JuegoPrincipal.transform;
					comboSystemPlayer2.AddComponent<Control_Player_IA>();
					control_Player2.transform.parent = comboSystemPlayer2.transform;
					control_Player2.GetComponent<Control_Player>().comboControl = comboSystemPlayer2.GetComponent<ComboSystem>();
					comboSystemPlayer2.GetComponent<ComboSystem>().sufijo = "_2";//Actualiza el sufijo del control de entrada
					// Story and survival drive player 2 by a Player_IA on AI inputs only; local
					// versus turns IA off and accepts both human and AI inputs.
					if(modoJuego == 1 || modoJuego == 2) /*Historia o Supervivencia*/
					{
						Debug.Log("<color=\"#6666FF\"> VS IA </color> \n");
						comboSystemPlayer2.GetComponent<ComboSystem>().IA = true;
						comboSystemPlayer2.GetComponent<Control_Player_IA>().humano = false;
						comboSystemPlayer2.GetComponent<ComboSystem>().recibeInputsIA = true;
						comboSystemPlayer2.GetComponent<ComboSystem>().recibeInputsHumanos = false;
						comboSystemPlayer2.AddComponent<Player_IA>();
						comboSystemPlayer2.GetComponent<Player_IA>().player_controller = control_Player2.GetComponent<Control_Player>();
					}
					else if(modoJuego == 3) /*Versus*/
					{
						Debug.Log("<color=\"#6666FF\"> VS Humano </color> \n");
						comboSystemPlayer2.GetComponent<ComboSystem>().IA = false;
						comboSystemPlayer2.GetComponent<ComboSystem>().recibeInputsIA = true;
						comboSystemPlayer2.GetComponent<ComboSystem>().recibeInputsHumanos = true;
					}
					//*****************************************************
					//asssing
					control_Player1.GetComponent<Control_Player>().contrincante = control_Player2;
					// Each fighter is linked to the other as contrincante and told its side.
					control_Player1.GetComponent<Control_Player>().posicionJugador = Control_Player.player.Jugador1;
					control_Player2.GetComponent<Control_Player>().contrincante = control_Player1;
					control_Player2.GetComponent<Control_Player>().posicionJugador = Control_Player.player.Jugador2;
					
					//Recibe la duracion del audio el cual se decido anteriormente y se envia a la camara
					cameraPeleaController.GetComponent<ControlCamaraPelea>().duracionIntro = siguienteAudio.length;
					// The camera intro lasts as long as the chosen presentation clip, so
					// siguienteAudio must be set by one of the mode branches above; the turn count
					// and pivot come from the field and the arena.
					cameraPeleaController.GetComponent<ControlCamaraPelea>().numeroVueltasIntro = numeroVueltasIntroPelea;
					cameraPeleaController.GetComponent<ControlCamaraPelea>().centroEscenario = arenasController.GetComponent<ControlArenas>().centroArena;
					
					scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().spawnPoint_P1 = arenasController.GetComponent<ControlArenas>().spawnPointPlayer1;
					scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().spawnPoint_P2 = arenasController.GetComponent<ControlArenas>().spawnPointPlayer2;
					scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().jugador1 = control_Player1;
					scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().jugador2 = control_Player2;
					
					scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().referiController.GetComponent<Control_Referi>().JuegoPrincipal = scene_JuegoPrincipal;
					control_Player1.GetComponent<Control_Player>().controlReferi = scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().referiController;
					control_Player2.GetComponent<Control_Player>().controlReferi = scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().referiController;
					
					
					//Asigna el control Movil
					control_HUD_ControlesMovil = (GameObject)Instantiate(controlesMovilPrefab, Vector3.zero, Quaternion.identity);
					control_HUD_ControlesMovil.transform.parent = scene_JuegoPrincipal.transform;
					
					// Mobile control messages go to player 1's combo system; the referee gets the
					// controls and the camera to hide and show them around the fight.
					control_HUD_ControlesMovil.GetComponent<HUD_ControlesMovil>().messageListener = comboSystemPlayer1;
					control_HUD_ControlesMovil.GetComponent<HUD_ControlesMovil>().SetListeners();
					//Asigna el control movil al referi para desaparacerlo al inico de la pelea asi como habilitarlo al finalizar la misma
					scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().referiController.GetComponent<Control_Referi>().controlesMovil = control_HUD_ControlesMovil;
					scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().referiController.GetComponent<Control_Referi>().camara_Pelea = cameraPeleaController.GetComponent<ControlCamaraPelea>();
					//Inicia musica de pelea
					audioManager.StopAudio();
					// Fight music is chosen by the opponent's indicePeleador minus 1.
					audioManager.PlayFighterBG(siguientePeleador.GetComponent<PropiedadesPersonaje>().PersonajeJugable.GetComponent<Control_Player>().indicePeleador-1);
				}
				break;
			#endregion

			#region Seleccion Jugador
				case EstadosPosibles._11_SeleccionJugador:
					if (entrada) {
						Debug.Log ("<color=\"#006666\"> [ MainApp ] 11 - Seleccion Jugador </color> \n");
						//Deshabilitamos el que ya existe
						if (estadoAnterior == EstadosPosibles._04_MenuPrincipal) {
							scene_MenuPrincipal.SetActive (false);
						}
						// The selection scene is only deactivated on exit, so later visits reuse
						// it and skip slot 3's load.
						if (scene_SeleccionJugador) {
							loadersStatus [3] = (int)EstadosLoader.Active;
							scene_SeleccionJugador.SetActive (true);
						} else {
							loaderControl[3].BroadcastMessage("StartLoading",SendMessageOptions.DontRequireReceiver);//ecena SeleccionJugador
							loadersStatus[3] = (int)EstadosLoader.Loading; 
						}
						SetMenuComboSystem(true);
						entrada = false;
					}
					if(loadersStatus[3] != (int)EstadosLoader.Active){
						if(loadersStatus[3] == (int)EstadosLoader.DonwLoading){
							scene_SeleccionJugador = GameObject.FindGameObjectWithTag("SeleccionJugador");
							scene_SeleccionJugador.transform.parent = transform.gameObject.transform;
							if(scene_SeleccionJugador){
								scene_SeleccionJugador.SetActive(true);
							}
							loadersStatus[3] = (int)EstadosLoader.Active;
						}
					}
					else{
						// ElegirJugadorParaHistoria raises Historia_haySeleccion, which returns to
						// the hub.
						if(Historia_haySeleccion){
							estadoActual = EstadosPosibles._09_Historia;
						}
					}
					if(estadoActual != EstadosPosibles._11_SeleccionJugador){
						estadoAnterior = EstadosPosibles._11_SeleccionJugador;
						//Se le habilita nuevaHistoria
						nuevaHistoria = true;
						//Se le asigna el orden aleatoreo de a quien se enfrentará en la historia
						rosterParaJugar = new int[totalJugadores-1];
						// Leaving selection starts the run: nuevaHistoria lets the hub go on to
						// the comic and fights, and the opponent order is shuffled once for the
						// whole run.
						rosterParaJugar = OrdenaAleatorio(Historia_IndiceSeleccionado, totalJugadores);

						scene_SeleccionJugador.SetActive(false); 	//Destruimos antes de que entre el nuevo menu principal
						SetMenuComboSystem(false);
						entrada = true;
					}
					break;
			#endregion

			#region Escena 0 - Comic
			case EstadosPosibles._12_Comic:
				if(entrada){
					audioManager.StopAudio();
					Debug.Log("<color=\"#006666\"> [ MainApp ] 12 - Comic </color> \n");
					terminoComic = false;
					SetMenuComboSystem(true);
					entrada = false;
					// Reuses a held comic scene; after the exit block's Destroy the next entry
					// loads slot 4 again.
					if(scene_Comic){
						loadersStatus[4] = (int)EstadosLoader.Active;
						scene_Comic.SetActive(true);
					}
					else{
						loaderControl[4].BroadcastMessage("StartLoading",SendMessageOptions.DontRequireReceiver);//escena Comic
						loadersStatus[4] = (int)EstadosLoader.Loading;
					}
				}
				if(loadersStatus[4] != (int)EstadosLoader.Active){
					if(loadersStatus[4] == (int)EstadosLoader.DonwLoading){//inicio comic
						scene_Comic = GameObject.FindGameObjectWithTag("Comic");
						if(scene_Comic){
							scene_Comic.transform.parent = transform.gameObject.transform;
							scene_Comic.SetActive(true);
						}
						loadersStatus[4] = (int)EstadosLoader.Active;
					}
				}
				else{
					// TerminoComic(true) ends the intro comic and returns to the hub, which now
					// sees terminoComic and goes to fight setup.
					if(terminoComic){
						estadoActual = EstadosPosibles._09_Historia;
					}
				}
				if(estadoActual != EstadosPosibles._12_Comic){
					estadoAnterior = EstadosPosibles._12_Comic;
					Destroy(scene_Comic); 	//Destruimos antes de que entre el nuevo menu principal
					entrada = true;
					SetMenuComboSystem(false);
				}
				break;
			#endregion

			#region Intro
			case EstadosPosibles._13_Intro:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 13 - Intro </color> \n");
					entrada = false;
				}
				if(estadoActual != EstadosPosibles._13_Intro){
					estadoAnterior = EstadosPosibles._13_Intro;
					entrada = true;
				}
				break;
			#endregion

			#region Escena 3 - Pelea
			case EstadosPosibles._14_Pelea:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 14 - Pelea </color> \n");
					// The fight scene and fighters were built in the setup exit block, so the
					// controller can start at once.
					scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().IniciaJuego();
					//En este punto el escenario de la pelea ya está instanciado
					entrada = false;
				}
				// SalirMenuPrincipal raises this flag; the main menu entry then destroys the fight
				// scene because estadoAnterior is _14.
				if(Salir_A_MenuPrincipal){
					estadoActual = EstadosPosibles._04_MenuPrincipal;
				}
				if(estadoActual != EstadosPosibles._14_Pelea){
					// Restores normal game speed in case the fight left time scaled.
					Time.timeScale = 1;
					estadoAnterior = EstadosPosibles._14_Pelea;
					entrada = true;
				}
				break;
			#endregion

			#region Escena 4 - Fin Pelea
			case EstadosPosibles._15_FinPelea:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 15 - Fin Pelea </color> \n");
					entrada = false;
				}
				// ganoJugador comes from ResultadoRound; this state lasts one frame before routing
				// to victory or defeat.
				if(ganoJugador){
					estadoActual = EstadosPosibles._16_Victoria;
				}
				else{
					estadoActual = EstadosPosibles._17_Derrota;
				}
				if(estadoActual != EstadosPosibles._15_FinPelea){
					estadoAnterior = EstadosPosibles._15_FinPelea;
					entrada = true;
				}
				break;
			#endregion 

			#region Escena 5 - Victoria
			case EstadosPosibles._16_Victoria:
				if(entrada){

					// Only survival counts wins here; in every mode progress moves to the next
					// opponent and the enemy level rises.
					if(modoJuego == 2)
					{
						victoriasSurvival ++;
					}

					AdMobAndroid.displayInterstital();

					if(contadorReview == 1){
						contadorReview = 0;
					}
					else{
						contadorReview ++;
					}
					Debug.Log("<color=\"#006666\"> [ MainApp ] 16 - Victoria </color> \n");
					Debug.Log("Gano Jugador!!!  Siguiente Pelea");
					// The hub compares this with totalJugadores − 1 to choose between another
					// fight and the end.
					Historia_IndiceProgreso ++;
					entrada = false;
					nivel_enemigo+=incremento_enemigo;
				}

				// The fight scene is destroyed and the state returns to the hub in the same call,
				// so this runs once per victory.
				Destroy(scene_JuegoPrincipal);
				estadoActual = EstadosPosibles._09_Historia;
				
				if(estadoActual != EstadosPosibles._16_Victoria){
					estadoAnterior = EstadosPosibles._16_Victoria;
					entrada = true;
				}
				break;
			#endregion 

			#region Escena 5 - Derrota
			case EstadosPosibles._17_Derrota:
				if(entrada){
					AdMobAndroid.displayInterstital();
					Debug.Log("<color=\"#006666\"> [ MainApp ] 17 - Derrota </color> \n");
					Debug.Log("Perdio Jugador - Intentar de nuevo");
					entrada = false;
				}

				// A survival defeat ends the run at the victories screen; in story and versus the
				// same opponent is set up again, since progress is unchanged.
				if(modoJuego == 2)
				{
					estadoActual = EstadosPosibles._18_NumVictorias;
					Destroy(scene_JuegoPrincipal);
				}
				else
				{
					estadoActual = EstadosPosibles._10_ConfiguracionPelea;
				}

				if(estadoActual != EstadosPosibles._17_Derrota){
					estadoAnterior = EstadosPosibles._17_Derrota;
					entrada = true;
				}
				break;
			#endregion 

			case EstadosPosibles._18_NumVictorias:
				if(entrada){
					Debug.Log("<color=\"#006666\"> [ MainApp ] 18 - NumVictorias </color> \n");
					//Deshabilitamos el que ya existe
					if(estadoAnterior == EstadosPosibles._04_MenuPrincipal)
						scene_MenuPrincipal.SetActive(false);
					
					// Loads the victories screen through slot 7 on each entry; it is reached from
					// the main menu button or a survival defeat.
					loaderControl[7].BroadcastMessage("StartLoading",SendMessageOptions.DontRequireReceiver);
					loadersStatus[7] = (int)EstadosLoader.Loading; 
					
					entrada = false;
				}
				if(loadersStatus[7] != (int)EstadosLoader.Active){
					if(loadersStatus[7] == (int)EstadosLoader.DonwLoading){
						scene_NumVictorias = GameObject.FindGameObjectWithTag("Victorias");
						scene_NumVictorias.transform.parent = transform.gameObject.transform;
						if(scene_NumVictorias){
							scene_NumVictorias.SetActive(true);
							mostrandoVictorias = true;
							loadersStatus[7] = (int)EstadosLoader.Active;
						}
					}
				}
				else{
					// SetStop_Victorias lowers mostrandoVictorias and sends the flow to the
					// credits, which then return to the main menu.
					if(!mostrandoVictorias){
						estadoActual = EstadosPosibles._05_Creditos;
					}
				}
				if(estadoActual != EstadosPosibles._18_NumVictorias){
					Destroy(scene_NumVictorias); 	//Destruimos antes de que entre el nuevo menu principal
					scene_NumVictorias.SetActive(false);
					estadoAnterior = EstadosPosibles._18_NumVictorias ;
					entrada = true;
				}
				break;
		}
	}

	/// <summary>
	/// Called by the main menu; each SetBtnSelection method raises its own flag and lowers the
	/// rest, and the main menu state acts on it next frame.
	/// </summary>
	public void SetBtnSelection_Creditos(){
		btn_Creditos = true;
		btn_MenuPersonalizacion = false;
		btn_MenuTienda = false;
		btn_Historia = false;
		btn_Supervivencia = false;
		btn_JuegoVS_Local = false;
		btn_JuegoVS_Online = false;
		btn_NumVictorias = false;
	}

	public void SetBtnSelection_Personalizacion(){
		btn_Creditos = false;
		btn_MenuPersonalizacion = true;
		btn_MenuTienda = false;
		btn_Historia = false;
		btn_Supervivencia = false;
		btn_JuegoVS_Local = false;
		btn_JuegoVS_Online = false;
		btn_NumVictorias = false;
	}
	public void SetBtnSelection_Tienda(){
		btn_Creditos = false;
		btn_MenuPersonalizacion = false;
		btn_MenuTienda = true;
		btn_Historia = false;
		btn_Supervivencia = false;
		btn_JuegoVS_Local = false;
		btn_JuegoVS_Online = false;
		btn_NumVictorias = false;
	}
	public void SetBtnSelection_Historia(){
		btn_Creditos = false;
		btn_MenuPersonalizacion = false;
		btn_MenuTienda = false;
		btn_Historia = true;
		btn_Supervivencia = false;
		btn_JuegoVS_Local = false;
		btn_JuegoVS_Online = false;
		btn_NumVictorias = false;
	}
	public void SetBtnSelection_Supervivencia(){
		btn_Creditos = false;
		btn_MenuPersonalizacion = false;
		btn_MenuTienda = false;
		btn_Historia = false;
		btn_Supervivencia = true;
		btn_JuegoVS_Local = false;
		btn_JuegoVS_Online = false;
		btn_NumVictorias = false;
	}
	public void SetBtnSelection_JuegoVS_Local(){
		btn_Creditos = false;
		btn_MenuPersonalizacion = false;
		btn_MenuTienda = false;
		btn_Historia = false;
		btn_Supervivencia = false;
		btn_JuegoVS_Local = true;
		btn_JuegoVS_Online = false;
		btn_NumVictorias = false;
	}
	public void SetBtnSelection_JuegoVS_Online(){
		btn_Creditos = false;
		btn_MenuPersonalizacion = false;
		btn_MenuTienda = false;
		btn_Historia = false;
		btn_Supervivencia = false;
		btn_JuegoVS_Local = false;
		btn_JuegoVS_Online = true;
		btn_NumVictorias = false;
	}
	public void SetBtnSelection_NumVictorias(){
		btn_Creditos = false;
		btn_MenuPersonalizacion = false;
		btn_MenuTienda = false;
		btn_Historia = false;
		btn_Supervivencia = false;
		btn_JuegoVS_Local = false;
		btn_JuegoVS_Online = false;
		btn_NumVictorias = true;
	}

	/// <summary>
	/// Lets the credits scene end itself; a call before the credits finish loading has no effect,
	/// since loading raises the flag again.
	/// </summary>
	public void SetStop_Creditos(){
		mostrandoCreditos = false;
	}

	/// <summary>
	/// Same for the victories screen and mostrandoVictorias.
	/// </summary>
	public void SetStop_Victorias(){
		mostrandoVictorias = false;
	}
	
	/// <summary>
	/// Stores the picked character and its rosterCompleto index; the player select state reads the
	/// flag on its next frame.
	/// </summary>
	public void ElegirJugadorParaHistoria(GameObject Personaje, int indice){
		Historia_haySeleccion = true;
		Historia_IndiceSeleccionado = indice;
		Historia_PersonajeSeleccionado = Personaje;
	}
	/// <summary>
	/// true ends the intro comic, false the ending comic; each flag is read only by its own state.
	/// </summary>
	public void TerminoComic(bool isComicIntro){
		if(isComicIntro){
			terminoComic = true;
		}
		else{
			terminoComicFinal = true;
		}
	}
	
	/// <summary>
	/// Returns every index from 0 to miNumeroPeleadores − 1 except miSeleccionado, in random order.
	/// With miSeleccionado 1 and 4 fighters the result is some order of 0, 2, 3; if miSeleccionado
	/// is outside that range nothing is skipped and the result has miNumeroPeleadores entries.
	/// </summary>
	public int[] OrdenaAleatorio(int miSeleccionado, int miNumeroPeleadores)
	{
		/*creo la lista que me elemina los elementos tomados, osea los 
		elementos excepto el seleccionado en la pelea*/
		System.Collections.Generic.List<int> lisPeleadores = new System.Collections.Generic.List<int>();
		
		for(int i=0; i<miNumeroPeleadores;i++)
		{
			// Indices are added in ascending order, skipping the chosen one, and each is shuffled
			// in as it arrives, so after every pass the list built so far is in random order.
			if(i!=miSeleccionado)//el elemento que SI entra a la lista 
				//debe ser igual al elemento del personaje sellecionado
			{
				lisPeleadores.Add (i);//lleno la lista con los elementos no tomados
				
				// Each newly added index sits at the last position and is swapped with a random
				// slot, itself included: the int overload of Random.Range excludes its maximum.
				int cuantosMeQuedan = lisPeleadores.Count-1;//el tamaño actual de la lista
				//reitero que el numero de elementos de la lista varia por cada elemento elejido
				
				int mezclar = Random.Range(0,cuantosMeQuedan+1);//tomo el valor aleatorio de la lista actual
				//para ser mezclado luego
				
				int temp = lisPeleadores[cuantosMeQuedan];//mezcla de valores en la lista
				lisPeleadores[cuantosMeQuedan] = lisPeleadores[mezclar];
				lisPeleadores[mezclar] = temp;
			}
		}
		// Length is miNumeroPeleadores − 1 when miSeleccionado is in range, and 0 when there is
		// one fighter.
		return lisPeleadores.ToArray();//retorno el arreglo orden aleatorio
	}

	/// <summary>
	/// Called when a round ends; only ID 1 counts as the player's win. It writes estadoActual
	/// directly, so the fight state's exit block does not run: entrada stays false into _15, which
	/// skips its entry block, and estadoAnterior is not set to _14.
	/// </summary>
	public void ResultadoRound(int ID_Ganador){
		ganoJugador = false;
		if(ID_Ganador == 1){
			ganoJugador = true;
		}
		estadoActual = EstadosPosibles._15_FinPelea;
	}

	/// <summary>
	/// Read by the fight state on its next frame; cleared on the next main-menu entry.
	/// </summary>
	public void SalirMenuPrincipal(){
		Salir_A_MenuPrincipal = true;
	}

	//*********************************************************DESPLAZAINETO
	public void SetMenuComboSystem(bool enable){
		// Toggles the ComboSystem found on this object in Start; states turn it on while a menu
		// needs it and off on exit.
		menuComboSystem.enabled = enable;
	}

	//************************Survival***********************
	public int GetCaidas(int caidasPorDefecto){
		// In survival player 1's falls carry over between fights; other modes use the caller's
		// default.
		if(modoJuego == 2)
		{
			return caidasP1Survival;
		}
		else
		{
			return caidasPorDefecto;
		}
	}
	/// <summary>
	/// Same for health, which starts each survival run at 100.
	/// </summary>
	public float GetVida(float vidaPorDefecto){
		if(modoJuego == 2){
			return vidaP1Survival;
		}
		else
		{
			return vidaPorDefecto;
		}
	}
	
	/// <summary>
	/// Stores the value only during survival; in other modes the call has no effect.
	/// </summary>
	public void SetCaidas(int caidasP1Temp){
		if(modoJuego == 2){
			caidasP1Survival = caidasP1Temp;
		}
	}
	public void SetVida(float vidaP1Temp){
		if(modoJuego == 2){
			vidaP1Survival = vidaP1Temp;
		}
	}

	//******************NumVictorias***************************
	public int GetVictorias(){
		// Wins of the current or last survival run; reset on main-menu entry.
		return victoriasSurvival;
	}


}
