/*
 * Drives MainApp through its states by sending messages and waiting for a target state, and checks
 * what each state builds. Checked items include the active scenes and their parents, the music
 * clip, the banner count, how fighters and controls are wired, and what carries from one fight to
 * the next in story, survival and local versus modes. Because scenes are destroyed and rebuilt
 * between fights, tests read components again after each transition instead of keeping old
 * references. A few tests call MainApp helpers directly: menu index wrapping, random ordering and
 * life and fall counters. Pedidos counts interstitial requests in the captured output.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Estado = MainApp.EstadosPosibles;

public class PruebasFlujo : PruebaEscena {

	[Fact]
	public void ElArranqueLlegaALaSeleccionDeIdiomaConMusicaDeMenu(){
		// After start-up the menu scene sits under the app with only its language submenu shown,
		// and the menu music is already playing.
		Ir(Estado._03_SeleccionIdioma);
		MainMenuController menu = app.scene_MenuPrincipal.GetComponent<MainMenuController>();
		Assert.Same(app.transform, app.scene_MenuPrincipal.transform.parent);
		Assert.True(app.scene_MenuPrincipal.activeInHierarchy);
		Assert.True(menu.menuIdioma.activeSelf);
		Assert.False(menu.menuModosJuego.activeSelf);
		AudioSource fuente = app.audioManager.GetComponent<AudioSource>();
		Assert.True(fuente.isPlaying);
		Assert.Same(app.audioManager.audioMenu, fuente.clip);
	}

	[Fact]
	public void ElIdiomaLlevaAlMenuConSusModosYUnSoloBanner(){
		AlMenu();
		MainMenuController menu = app.scene_MenuPrincipal.GetComponent<MainMenuController>();
		Assert.True(menu.menuModosJuego.activeSelf);
		Assert.False(menu.menuIdioma.activeSelf);
		Assert.Same(app.transform, app.scene_Banner_MenuPrincipal.transform.parent);
		GameObject banner = app.scene_Banner_MenuPrincipal;
		// Loading again after the menu is up still leaves exactly one object tagged Banners, the
		// same banner as before.
		app.StartLoad(0);
		Cuadros(5);
		Assert.Equal(new[] { banner }, GameObject.FindGameObjectsWithTag("Banners"));
	}

	[Fact]
	public void LosCreditosSeMuestranYVuelvenAlMenu(){
		AlMenu();
		Enviar("SetBtnSelection_Creditos");
		Ir(Estado._05_Creditos);
		Assert.True(app.scene_Creditos.activeInHierarchy);
		// While credits run the menu is only deactivated. Stopping credits destroys their scene,
		// which Unity's overloaded == reports as null, and reactivates the menu.
		Assert.False(app.scene_MenuPrincipal.activeSelf);
		Enviar("SetStop_Creditos");
		Ir(Estado._04_MenuPrincipal);
		Assert.True(app.scene_Creditos == null);
		Assert.True(app.scene_MenuPrincipal.activeSelf);
	}

	[Fact]
	public void ElBotonDeVictoriasMuestraSuEscenaSinElMenuYSigueALosCreditos(){
		AlMenu();
		Enviar("SetBtnSelection_NumVictorias");
		Ir(Estado._18_NumVictorias);
		Assert.True(app.scene_NumVictorias.activeInHierarchy);
		Assert.False(app.scene_MenuPrincipal.activeSelf);
		// Stopping the victories screen goes on to the credits, not straight back to the menu.
		Enviar("SetStop_Victorias");
		Ir(Estado._05_Creditos);
		Enviar("SetStop_Creditos");
		Ir(Estado._04_MenuPrincipal);
		Assert.True(app.scene_MenuPrincipal.activeSelf);
	}

	[Fact]
	public void LaHistoriaArmaCadaPeleaYTerminaEnElComicFinalYLosCreditos(){
		IrAPelea("SetBtnSelection_Historia", 0);
		JuegoPrincipalController juego = app.scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>();
		ControlArenas arenas = app.arenasController.GetComponent<ControlArenas>();
		ControlCamaraPelea camara = app.cameraPeleaController.GetComponent<ControlCamaraPelea>();
		Control_Referi referi = juego.referiController.GetComponent<Control_Referi>();
		Control_Player jugador1 = app.control_Player1.GetComponent<Control_Player>();
		Control_Player jugador2 = app.control_Player2.GetComponent<Control_Player>();
		ComboSystem combo1 = app.comboSystemPlayer1.GetComponent<ComboSystem>();
		ComboSystem combo2 = app.comboSystemPlayer2.GetComponent<ComboSystem>();
		// Checks the wiring done when a fight is prepared: arena under the fight scene, camera and
		// referee references, player 1 as a human with the HUD buttons sending to its ComboSystem,
		// and player 2 driven only by AI.
		Assert.Same(app.scene_JuegoPrincipal.transform, app.arenasController.transform.parent);
		Assert.Same(app.control_Player1, camara.jugador1);
		Assert.Same(app.control_Player2, camara.jugador2);
		Assert.Same(arenas.centroArena, camara.centroEscenario);
		Assert.Equal(1, jugador1.indicePeleador);
		Assert.Same(combo1, jugador1.comboControl);
		Assert.Same(app.control_Player2, jugador1.contrincante);
		Assert.Equal(Control_Player.player.Jugador2, jugador2.posicionJugador);
		Assert.True(app.comboSystemPlayer1.GetComponent<Control_Player_IA>().humano);
		Assert.Same(app.comboSystemPlayer1, app.control_HUD_ControlesMovil.GetComponent<HUD_ControlesMovil>().messageListener);
		foreach(GUI_Button boton in app.control_HUD_ControlesMovil.GetComponentsInChildren<GUI_Button>()){
			Assert.Same(app.comboSystemPlayer1, boton.listener);
		}
		// Player 2's button names carry the _2 suffix, so both players can share one input map
		// without clashing.
		Assert.Equal("A", combo1.botonesArr[3]);
		Assert.Equal("A_2", combo2.botonesArr[3]);
		Assert.True(combo2.recibeInputsIA);
		Assert.False(combo2.recibeInputsHumanos);
		Assert.Same(jugador2, app.comboSystemPlayer2.GetComponent<Player_IA>().player_controller);
		Assert.Same(app.control_HUD_ControlesMovil, referi.controlesMovil);
		Assert.Same(camara, referi.camara_Pelea);
		Assert.Same(juego.referiController, jugador2.controlReferi);
		Assert.Equal(-3f, app.control_Player1.transform.position.x);
		Assert.Equal(3f, app.control_Player2.transform.position.x);

		List<int> rivales = new List<int>();
		int[] presentaciones = { 0, 1, 6 };
		// Each win rebuilds the fight, so components are fetched again. Enemy level grows by 0.6
		// per win (0, 0.6, 1.2), the presentation clips are indices 0, 1 and 6, and the music is
		// audiosPeleadores at the rival index minus one.
		for(int victoria = 0; victoria < 3; victoria++){
			if(victoria > 0){
				Enviar("ResultadoRound", 1);
				Ir(Estado._14_Pelea);
			}
			juego = app.scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>();
			jugador2 = app.control_Player2.GetComponent<Control_Player>();
			rivales.Add(jugador2.indicePeleador);
			Assert.Equal(0.6f * victoria, juego.nivelEnemigo, 4);
			Assert.Same(app.audiosPresentacionPelea_ES[presentaciones[victoria]], juego.comentarioPresentacion);
			Assert.Equal(juego.comentarioPresentacion.length, app.cameraPeleaController.GetComponent<ControlCamaraPelea>().duracionIntro);
			Assert.Same(app.audioManager.audiosPeleadores[jugador2.indicePeleador - 1], app.audioManager.GetComponent<AudioSource>().clip);
			Assert.True(app.scene_Banner_Pelea != null);
			Assert.Equal(new[] { app.scene_Banner_Pelea }, GameObject.FindGameObjectsWithTag("Banners"));
		}
		// Sorted, the three rivals are exactly fighters 2, 3 and 4, one each, whatever order the
		// story picks.
		rivales.Sort();
		Assert.Equal(new[] { 2, 3, 4 }, rivales);

		Enviar("ResultadoRound", 1);
		Ir(Estado._06_Final);
		Assert.True(app.scene_ComicFinal.activeInHierarchy);
		// A fourth win leads to the final comic, and ending it with false goes on to the credits.
		Enviar("TerminoComic", false);
		Ir(Estado._05_Creditos);
		Enviar("SetStop_Creditos");
		Ir(Estado._04_MenuPrincipal);
	}

	[Fact]
	public void UnaDerrotaEnLaHistoriaTraeAlMismoRival(){
		// With 1 as the second argument the presentation clip comes from the _IN array instead of
		// _ES. A loss rebuilds the fight with the same rival and keeps enemy level 0.
		IrAPelea("SetBtnSelection_Historia", 1, 2);
		Assert.Same(app.audiosPresentacionPelea_IN[0], app.scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().comentarioPresentacion);
		GameObject escena = app.scene_JuegoPrincipal;
		int rival = app.control_Player2.GetComponent<Control_Player>().indicePeleador;
		Enviar("ResultadoRound", 2);
		Ir(Estado._14_Pelea);
		Assert.True(escena == null);
		Assert.Equal(rival, app.control_Player2.GetComponent<Control_Player>().indicePeleador);
		Assert.Equal(0f, app.scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().nivelEnemigo);
	}

	[Fact]
	public void LaSupervivenciaCuentaVictoriasYLlevaVidaYCaidasHastaElMenu(){
		IrAPelea("SetBtnSelection_Supervivencia", 0);
		// In survival the life starts at 100 and values set during a fight carry through later
		// wins. After a loss, a new survival run resets life to 100 and falls to 0, and returns
		// those values whatever argument is passed.
		Assert.Equal(100f, app.GetVida(50f));
		app.SetVida(30f);
		app.SetCaidas(2);
		for(int victoria = 1; victoria <= 3; victoria++){
			Enviar("ResultadoRound", 1);
			Ir(Estado._14_Pelea);
			Assert.Equal(victoria, app.GetVictorias());
		}
		Assert.Equal(30f, app.GetVida(50f));
		Assert.Equal(2, app.GetCaidas(0));

		// A survival loss shows the victories screen and destroys the fight scene; the victory
		// count is back to 0 once the menu returns.
		Enviar("ResultadoRound", 2);
		Ir(Estado._18_NumVictorias);
		Assert.True(app.scene_NumVictorias.activeInHierarchy);
		Assert.True(app.scene_JuegoPrincipal == null);
		Enviar("SetStop_Victorias");
		Ir(Estado._05_Creditos);
		Enviar("SetStop_Creditos");
		Ir(Estado._04_MenuPrincipal);
		Assert.Equal(0, app.GetVictorias());
		Enviar("SetBtnSelection_Supervivencia");
		Cuadros(1);
		Assert.Equal(100f, app.GetVida(50f));
		Assert.Equal(0, app.GetCaidas(7));
	}

	[Fact]
	public void ElVersusLocalDaAlJugador2EntradaHumanaSinIA(){
		IrAPelea("SetBtnSelection_JuegoVS_Local", 0);
		// Versus adds no Player_IA, so A_2 reaches player 2 as a key press. Set calls are not kept
		// here: the getters just return their argument.
		Assert.True(app.comboSystemPlayer2.GetComponent<Player_IA>() == null);
		Assert.Same(app.audiosPresentacionPelea_ES[7], app.scene_JuegoPrincipal.GetComponent<JuegoPrincipalController>().comentarioPresentacion);
		Registro registro = app.comboSystemPlayer2.AddComponent<Registro>();
		Input.PulsarBoton("A_2", true);
		Cuadros(1);
		Assert.Equal(new[] { "OnButtonDown A_2" }, registro.mensajes);
		app.SetVida(30f);
		app.SetCaidas(2);
		Assert.Equal(50f, app.GetVida(50f));
		Assert.Equal(4, app.GetCaidas(4));
	}

	[Fact]
	public void SalirAlMenuDuranteLaPeleaQuitaLaEscenaYRestauraElTiempo(){
		IrAPelea("SetBtnSelection_Historia", 0);
		GameObject escena = app.scene_JuegoPrincipal;
		// Time scale is changed first so that the reset to 1 on leaving the fight can be seen.
		Time.timeScale = 0.5f;
		Enviar("SalirMenuPrincipal");
		Ir(Estado._04_MenuPrincipal);
		Assert.True(escena == null);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(app.scene_MenuPrincipal.activeSelf);
	}

	[Fact]
	public void ElIndiceDelMenuDaLaVueltaEnAmbosSentidos(){
		// Bounds 0 and 3 are inclusive: from 3 an increment wraps to 0, and from 0 a decrement
		// wraps to 3.
		app.setCombSys_IndiceMenu(2);
		app.setCombSys_IndiceMenu(true, 0, 3);
		Assert.Equal(3, app.getCombSys_IndiceMenu());
		app.setCombSys_IndiceMenu(true, 0, 3);
		Assert.Equal(0, app.getCombSys_IndiceMenu());
		app.setCombSys_IndiceMenu(false, 0, 3);
		Assert.Equal(3, app.getCombSys_IndiceMenu());
		app.setCombSys_IndiceMenu(1);
		app.setCombSys_IndiceMenu(false, 0, 3);
		Assert.Equal(0, app.getCombSys_IndiceMenu());
	}

	[Fact]
	public void OrdenaAleatorioDaCadaIndiceMenosElElegido(){
		// Run 20 times because the order is random. Sorted, the result is always every index below
		// 4 except 1, each exactly once.
		for(int i = 0; i < 20; i++){
			int[] orden = app.OrdenaAleatorio(1, 4);
			Array.Sort(orden);
			Assert.Equal(new[] { 0, 2, 3 }, orden);
		}
	}

	[Fact]
	public void SoloLasPreparacionesDespuesDeLaPrimeraPidenUnIntersticial(){
		IrAPelea("SetBtnSelection_Historia", 0);
		Assert.Equal(0, Pedidos());
		Enviar("ResultadoRound", 2);
		Ir(Estado._14_Pelea);
		Assert.Equal(1, Pedidos());
		Enviar("ResultadoRound", 1);
		Ir(Estado._14_Pelea);
		Assert.Equal(2, Pedidos());
	}

	int Pedidos(){
		// Splitting on the marker gives one more piece than there are occurrences, so one is
		// subtracted.
		return salida.ToString().Split("requestInterstital").Length - 1;
	}
}
