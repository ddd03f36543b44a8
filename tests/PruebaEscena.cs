using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins with an empty scene and the example's scene built in it, with the console
/// captured; it drives frames and MainApp's messages as the example does.
/// </summary>
public abstract class PruebaEscena : IDisposable {
	protected MainApp app;
	protected StringWriter salida = new StringWriter();
	TextWriter consola = Console.Out;

	protected PruebaEscena(){
		Motor.VaciarEscena();
		Console.SetOut(salida);
		app = Ejemplo.ConstruirEscena();
	}

	public void Dispose(){
		Console.SetOut(consola);
	}

	protected GameObject[] Roster {
		get { return app.rosterDeJugadores.GetComponent<RosterJugadores>().roster; }
	}

	protected void Cuadros(int cuantos){
		for(int i = 0; i < cuantos; i++){
			Motor.EjecutarCuadro();
		}
	}

	protected void Enviar(string metodo, params object[] argumentos){
		if(argumentos.Length == 0){
			app.gameObject.SendMessage(metodo);
		}
		else{
			app.gameObject.SendMessage(metodo, argumentos[0]);
		}
	}

	/// <summary>
	/// Runs frames until MainApp is in the state, then five more in which it stays there.
	/// </summary>
	protected void Ir(MainApp.EstadosPosibles estado){
		for(int i = 0; i < 100 && app.estadoActual != estado; i++){
			Motor.EjecutarCuadro();
		}
		Cuadros(5);
		Assert.Equal(estado, app.estadoActual);
	}

	protected void AlMenu(int idioma = 1){
		Ir(MainApp.EstadosPosibles._03_SeleccionIdioma);
		Enviar("setIdioma", idioma);
		Ir(MainApp.EstadosPosibles._04_MenuPrincipal);
	}

	/// <summary>
	/// From start-up through the menu button, the fighter chosen, and the comic, to the fight.
	/// </summary>
	protected void IrAPelea(string botonMenu, int peleador, int idioma = 1){
		AlMenu(idioma);
		Enviar(botonMenu);
		Ir(MainApp.EstadosPosibles._11_SeleccionJugador);
		app.ElegirJugadorParaHistoria(Roster[peleador], peleador);
		Ir(MainApp.EstadosPosibles._12_Comic);
		Enviar("TerminoComic", true);
		Ir(MainApp.EstadosPosibles._14_Pelea);
	}
}

/// <summary>
/// Records the messages that a ComboSystem sends.
/// </summary>
public class Registro : MonoBehaviour {
	public List<string> mensajes = new List<string>();

	void OnButtonDown(string boton){ mensajes.Add("OnButtonDown " + boton); }
	void OnButton(string boton){ mensajes.Add("OnButton " + boton); }
	void OnButtonUp(string boton){ mensajes.Add("OnButtonUp " + boton); }
	void OnCombinedButtonsDown(string botones){ mensajes.Add("OnCombinedButtonsDown " + botones); }
	void OnDirectionChanged(int direccion){ mensajes.Add("OnDirectionChanged " + direccion); }
	void OnDirectionDoubleTap(int direccion){ mensajes.Add("OnDirectionDoubleTap " + direccion); }
}
