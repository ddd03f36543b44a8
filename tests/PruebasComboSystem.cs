/*
 * Checks how ComboSystem turns keys, axes, HUD touches and AI calls into per-frame button states,
 * direction numbers and messages, using a Registro component to record the messages each
 * ComboSystem object receives. Each test sets input through the test Input helpers, advances with
 * Cuadros and then asserts on queries such as GetButtonDown, or on the recorded message list, so
 * the order of set, step and assert matters.
 */
using UnityEngine;
using Xunit;

public class PruebasComboSystem : PruebaEscena {

	/// <summary>
	/// Sets both axes in one call, so each call replaces the whole stick position rather than
	/// leaving the other axis at its old value.
	/// </summary>
	void Eje(float x, float y){
		Input.FijarEje("Horizontal", x);
		Input.FijarEje("Vertical", y);
	}

	[Fact]
	public void ElTecladoPulsaMantieneSueltaYCombinaSoloSiLaEntradaHumanaEstaActiva(){
		IrAPelea("SetBtnSelection_Historia", 0);
		ComboSystem combo1 = app.comboSystemPlayer1.GetComponent<ComboSystem>();
		ComboSystem combo2 = app.comboSystemPlayer2.GetComponent<ComboSystem>();
		Registro registro1 = app.comboSystemPlayer1.AddComponent<Registro>();
		Registro registro2 = app.comboSystemPlayer2.AddComponent<Registro>();
		// The down state lasts one step; on the next step the same held key reads as GetButton,
		// and after release GetButtonUp is true for exactly one step.
		Input.PulsarBoton("A", true);
		Cuadros(1);
		Assert.True(combo1.GetButtonDown("A"));
		Cuadros(1);
		Assert.True(combo1.GetButton("A"));
		Input.PulsarBoton("A", false);
		Cuadros(1);
		Assert.True(combo1.GetButtonUp("A"));
		Cuadros(1);
		Assert.False(combo1.GetButtonUp("A"));
		Assert.Equal(new[] { "OnButtonDown A", "OnButton A", "OnButtonUp A" }, registro1.mensajes);

		registro1.mensajes.Clear();
		// A and X pressed in the same step produce only the combined message, with X first, and no
		// separate OnButtonDown for either key.
		Input.PulsarBoton("A", true);
		Input.PulsarBoton("X", true);
		Cuadros(1);
		Assert.Equal(new[] { "OnCombinedButtonsDown XA" }, registro1.mensajes);

		// Both keys are released before the list is cleared, so their up messages do not reach the
		// later Assert.Empty checks.
		Input.PulsarBoton("A", false);
		Input.PulsarBoton("X", false);
		Cuadros(1);
		registro1.mensajes.Clear();
		// Player 1 takes human input, so an AI press on it is ignored. Player 2 takes only AI
		// input, so the physical B_2 key is ignored too, and only the AI call on combo2 reaches
		// its Registro.
		combo1.SetButtonDown_IA("B");
		Input.PulsarBoton("B_2", true);
		Cuadros(1);
		Assert.Empty(registro1.mensajes);
		Assert.Empty(registro2.mensajes);
		combo2.SetButtonDown_IA("B_2");
		Cuadros(1);
		Assert.Equal(new[] { "OnButtonDown B_2" }, registro2.mensajes);
	}

	[Fact]
	public void LaDireccionDifusaSusNumerosYElDobleToque(){
		Ir(MainApp.EstadosPosibles._03_SeleccionIdioma);
		// Outside a fight the ComboSystem on the app object itself reads the plain Horizontal and
		// Vertical axes.
		ComboSystem combo = app.GetComponent<ComboSystem>();
		Registro registro = app.gameObject.AddComponent<Registro>();
		Eje(1f, 0f);
		Cuadros(1);
		Assert.Equal(3, combo.GetJoystickDirection());
		Eje(-0.707f, 0.707f);
		Cuadros(1);
		// A short diagonal of about 0.42 still gives a direction, 5, instead of neutral, and every
		// change of direction sends one OnDirectionChanged.
		Eje(0.3f, -0.3f);
		Cuadros(1);
		Eje(0f, 0f);
		Cuadros(1);
		Assert.Equal(new[] { "OnDirectionChanged 3", "OnDirectionChanged 8", "OnDirectionChanged 5", "OnDirectionChanged 0" }, registro.mensajes);

		// A neutral gap of 6 steps between two presses of the same direction counts as a double
		// tap; the gap of 40 steps below does not, and gives only a plain direction change.
		Eje(1f, 0f);
		Cuadros(6);
		Eje(0f, 0f);
		Cuadros(6);
		Eje(1f, 0f);
		Cuadros(1);
		Assert.Equal("OnDirectionDoubleTap 3", registro.mensajes[registro.mensajes.Count - 1]);

		Eje(0f, 0f);
		Cuadros(6);
		Eje(1f, 0f);
		Cuadros(6);
		Eje(0f, 0f);
		Cuadros(40);
		Eje(1f, 0f);
		Cuadros(1);
		Assert.Equal("OnDirectionChanged 3", registro.mensajes[registro.mensajes.Count - 1]);
	}

	[Fact]
	public void UnToqueEnElBotonADelHudPulsaMantieneYSueltaAEnElJugador1(){
		IrAPelea("SetBtnSelection_Historia", 0);
		Registro registro = app.comboSystemPlayer1.AddComponent<Registro>();
		GUI_Button botonA = System.Array.Find(app.control_HUD_ControlesMovil.GetComponentsInChildren<GUI_Button>(), b => b.buttonName == "A");
		Rect zona = botonA.guiTexture.pixelInset;
		// Touches at the centre of the button's pixelInset, so the hit falls inside the button
		// whatever its size.
		Vector2 centro = new Vector2(zona.x + zona.width / 2, zona.y + zona.height / 2);
		Input.FijarToques(new Touch { phase = TouchPhase.Began, position = centro });
		Cuadros(1);
		// The texture swap shows the touch reached the button; the messages at the end show it
		// followed the same down, held, up path as a key.
		Assert.Same(botonA.buttonDown, botonA.guiTexture.texture);
		Input.FijarToques(new Touch { phase = TouchPhase.Stationary, position = centro });
		Cuadros(1);
		Input.FijarToques(new Touch { phase = TouchPhase.Ended, position = centro });
		Cuadros(1);
		Assert.Same(botonA.buttonUp, botonA.guiTexture.texture);
		ComboSystem combo = app.comboSystemPlayer1.GetComponent<ComboSystem>();
		Assert.True(combo.GetButtonUp("A"));
		Cuadros(1);
		Assert.False(combo.GetButtonUp("A"));
		Assert.Equal(new[] { "OnButtonDown A", "OnButton A", "OnButtonUp A" }, registro.mensajes);
	}

	[Fact]
	public void ElToqueYLaIASeSumanAlJoystick(){
		IrAPelea("SetBtnSelection_Historia", 0);
		ComboSystem combo1 = app.comboSystemPlayer1.GetComponent<ComboSystem>();
		ComboSystem combo2 = app.comboSystemPlayer2.GetComponent<ComboSystem>();
		Input.FijarEje("Horizontal", -0.707f);
		// The touch vector is added to the key axis, so -0.707 plus 0.707 gives the same diagonal
		// 8 as in the stick test.
		combo1.PositionXY_Touch(new Vector2(0f, 0.707f));
		// Player 2 ignores human input, so Vertical_2 is dropped and the AI vector (0, -1) alone
		// sets direction 5.
		Input.FijarEje("Vertical_2", 1f);
		combo2.PositionXY_IA(new Vector2(0f, -1f));
		Cuadros(1);
		Assert.Equal(8, combo1.GetJoystickDirection());
		Assert.Equal(5, combo2.GetJoystickDirection());
		Assert.Equal(-1f, combo1.GetAxisRaw("Horizontal"));
		// There is no Cuadros step before this read, so GetAxisRaw reads the current axis, snapped
		// to -1 here and to 0 for 0.3.
		Input.FijarEje("Horizontal", 0.3f);
		Assert.Equal(0f, combo1.GetAxisRaw("Horizontal"));
	}
}
