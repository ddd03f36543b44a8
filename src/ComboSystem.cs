/*
 * Merges keyboard or gamepad input, a touch vector and an AI vector into one controller per
 * GameObject. It tracks a phase for each button and reduces the analog axes to one of nine stick
 * directions with fuzzy rules. Input comes either from Unity's Input polling in Update or from
 * outside callers through the SetButton*_Humano/_IA and PositionXY_* methods, gated by
 * recibeInputsHumanos and recibeInputsIA. Update records button states and computes the direction.
 * LateUpdate then broadcasts button-down or chord, direction-change and double-tap messages to
 * this object's hierarchy and clears the per-frame flags, so each event set during a frame is
 * reported once at its end.
 */
using UnityEngine;

public class ComboSystem : MonoBehaviour
{
	public bool IA;
	/// <summary>
	/// Source gates: SetButton* calls with humano true, the Input axis part and the touch vector
	/// act only when recibeInputsHumanos is on; calls with humano false and iaInput act only when
	/// recibeInputsIA is on.
	/// </summary>
	public bool recibeInputsHumanos;
	public bool recibeInputsIA;

	/// <summary>
	/// Time.time of the last direction change; it starts at 0, so the first recorded duration is
	/// the time since the game started.
	/// </summary>
	private float lastDirectionChange = 0;
	private JoystickDirection joystickDirection = JoystickDirection.Idle;
    private JoystickDirection joystickLastDirection = JoystickDirection.Idle;
    /// <summary>
    /// Newest-first list of recent directions, paired index by index with
    /// joystickDirectionHistory_Duration; the duration at an entry is how long the direction before
    /// it lasted.
    /// </summary>
    private JoystickDirection[] joysticDirectionHistory;
    private float[] joystickDirectionHistory_Duration;
    private bool joystickDirectionChanged = false;
    public float joystickDirectionIntensity;
	
    /// <summary>
    /// boton says whether each button is pressed (set on down, cleared on up); botonEstado holds
    /// its phase, which GetButton, GetButtonDown and GetButtonUp read. Both are indexed like
    /// botonesArr.
    /// </summary>
    private bool[] boton;
    private ButtonState[] botonEstado;
    /// <summary>
    /// buttonDownEvent and buttonUpEvent are set by SetButtonDown and SetButtonUp and cleared in
    /// LateUpdate; while either is set, SetButton will not move any button to Hold.
    /// </summary>
    private bool buttonDownEvent = false;
    private bool buttonEvent = false;
    private bool buttonUpEvent = false;
    private int combinedButtonsCount = 0;

    private Vector2 touchInput = Vector2.zero;
    private Vector2 iaInput = Vector2.zero;

    /// <summary>
    /// A button goes Off to Down on press, Down to Hold on a later held frame, to Up on release,
    /// and Up to Off at the start of the next Update that has no pending release.
    /// </summary>
    private enum ButtonState { Off, Down, Hold, Up }


    private enum JoystickDirection { Idle = 0, Up = 1, Right = 3, Down = 5, Left = 7, UpRight = 2, UpLeft = 4, DownRight = 6, DownLeft = 8 } // Le asigne un numero estatico
                                                                                                    // para que al convertir los datos                                                                                                    // a traves de estadisticas tenga una guia y lleve los resultados
                                                                                                    // a Int

    // ETIQUETAS DE BOTONES
	public string sufijo = string.Empty;
    public string axisHorizontal = "Horizontal";
    public string axisVertical = "Vertical";
    /// <summary>
    /// A button's index here is its slot in boton and botonEstado. Start appends sufijo to each
    /// name, so lookups by name must use the suffixed form.
    /// </summary>
    public string[] botonesArr = { "X", "Y", "B", "A", "LB", "RB", "SELECT", "START" };
    public int comboLenght = 10;
    public float joystickIdleTolerance = 0.1f; // Distancia en X y Y que debe recorrer la ficha para que deje de estar en modo Idle
    public float joystickDirectionTolerance = 0.55f;
    public float joystickDoubleTapTolerance = 0.5f; //Límites de tiempo para identificar un Double Tap (en realidad son Double Move porque es el joystick)
    /// <summary>
    /// Must be at least 3, because the double-tap check in LateUpdate reads history entries 0 to 2.
    /// Start sizes the arrays from it, and PushDirection and GetJoystickDirectionChangeSpeed also
    /// loop up to it, so it has to keep that value after Start.
    /// </summary>
    public int joystickDirectionHistory_Lenght = 3;
	
    /// <summary>
    /// Linear search for the button's index; a name not in botonesArr yields 0, so a SetButton*
    /// call with an unknown name acts on the first button.
    /// </summary>
    public int obtenOffset(string Button)
    {
        for (int i = 0; i < botonesArr.Length; i++)
        {
            if (Button == botonesArr[i])
            {
                return i;
            }
        }
        return 0;
    }

    void ResetBotonEstado()    {
        for (int i = 0; i < botonEstado.Length; i++)
        {
            botonEstado[i] = ButtonState.Off;
        }
    }

    void Start()
    {
        // The history arrays are sized here and filled with Idle; durations start at 0.
        joysticDirectionHistory = new JoystickDirection[joystickDirectionHistory_Lenght];
        joystickDirectionHistory_Duration = new float[joystickDirectionHistory_Lenght];

        joystickDirection = JoystickDirection.Idle;
        joystickLastDirection = JoystickDirection.Idle;
        for (int i = 0; i < joystickDirectionHistory_Lenght; i++)
        {
            joysticDirectionHistory[i] = JoystickDirection.Idle;
        }

        // Appends sufijo to every input name, e.g. "_2" turns "X" into "X_2" and "Horizontal" into
        // "Horizontal_2", so each instance polls its own Input Manager entries.
        axisHorizontal += sufijo;
        axisVertical += sufijo;
        for (int i = 0; i < botonesArr.Length; i++)
        {
            botonesArr[i] += sufijo;
        }

        BroadcastMessage("pedirInputs", SendMessageOptions.DontRequireReceiver);

        boton = new bool[botonesArr.Length];
        botonEstado = new ButtonState[botonesArr.Length];
        ResetBotonEstado();
    }

    void Update()
    {
        if ((recibeInputsHumanos) || (recibeInputsIA))
        {
            // Before new input is read, a button left in Up from an earlier frame returns to Off,
            // but only when no release is pending and it has not been pressed again. GetButtonUp
            // therefore stays true through the release frame and its LateUpdate.
            if (!buttonUpEvent)
            {
                for (int i = 0; i < botonEstado.Length; i++)
                {
                    if (botonEstado[i] == ButtonState.Up)
                    {
                        if (boton[i] == false)
                        {
                            botonEstado[i] = ButtonState.Off;
                        }
                    }
                }
            }
        }
        buttonEvent = false;
        // Polls Unity's Input for each suffixed name with humano true, so with only recibeInputsIA
        // on these polls change nothing. Down is checked before held, so on the press frame
        // SetButton sees buttonDownEvent and the state stays Down.
        for (int i = 0; i < botonesArr.Length; i++)
        {
            if ((recibeInputsHumanos) || (recibeInputsIA))
            {
                if (Input.GetButtonDown(botonesArr[i]))
                {
                    SetButtonDown(botonesArr[i], true);
                }
                if (Input.GetButton(botonesArr[i]))
                {
                    SetButton(botonesArr[i], true);
                }
                if (Input.GetButtonUp(botonesArr[i]))
                {
                    SetButtonUp(botonesArr[i], true);
                }
            }
        }
        if ((recibeInputsHumanos) || (recibeInputsIA))
        {
            // When a release happened this frame, buttons still held in Down are moved to Hold
            // here, because SetButton skipped them while buttonUpEvent was set.
            if (buttonUpEvent)
            {
                for (int i = 0; i < botonEstado.Length; i++)
                {
                    if (botonEstado[i] == ButtonState.Down)
                    {
                        if (boton[i] == true)
                        {
                            botonEstado[i] = ButtonState.Hold;
                        }
                    }
                }
            }
        }

        // The direction is recomputed every frame regardless of the input gates, and LateUpdate
        // compares it with the last one.
        LogicaDifusa_CalcularDireccionJoystick();
    }

    void LateUpdate()
    {
        if ((recibeInputsHumanos) || (recibeInputsIA))
        {
            // A press this frame is reported once; every button that is pressed and still in Down
            // counts as part of the same press.
            if (buttonDownEvent)
            {
                buttonDownEvent = false;
                combinedButtons = string.Empty;
                combinedButtonsCount = 0;
                for (int i = 0; i < boton.Length; i++)
                {
                    if (boton[i])
                    {
                        if (botonEstado[i] == ButtonState.Down)
                        {
                            combinedButtons += botonesArr[i];
                            combinedButtonsCount++;
                        }
                    }
                }
                // Two or more such buttons send their concatenated names, e.g. X and A in one
                // frame give "XA" with an empty suffix. Otherwise lastButton is sent, which also
                // covers a count of 0 when the button was pressed and released in the same frame.
                if (combinedButtonsCount > 1)
                {
                    BroadcastMessage("OnCombinedButtonsDown", combinedButtons, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    BroadcastMessage("OnButtonDown", lastButton, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        if (buttonUpEvent)
        {
            // Clearing the release flag here lets the next Update return Up buttons to Off.
            buttonUpEvent = false;
        }
        if (joystickLastDirection != joystickDirection)
        {
            // duration is how long the previous direction lasted, and it is stored with the new
            // one: Right held from 2.0 s and released at 2.2 s pushes Idle with 0.2.
            float duration = Time.time - lastDirectionChange;
            lastDirectionChange = Time.time;
            BroadcastMessage("OnDirectionChanged", DirectionToInt(joystickDirection), SendMessageOptions.DontRequireReceiver);
            joystickLastDirection = joystickDirection; 
            PushDirection(joystickDirection, duration);
            // A double tap needs a history of [new, Idle, same as new], and durations 0 and 1 sum
            // the first tap's hold and the idle gap: Right 0.2 s, Idle 0.15 s, then Right again
            // gives 0.35 < 0.5, so it fires. It never fires for Idle, because Idle is pushed only
            // after a non-Idle direction, so entry 1 would not be Idle.
            if (joysticDirectionHistory[0] == joysticDirectionHistory[2] &&  // Si la ultima accion y la anteanterior son la misma
                joysticDirectionHistory[1] == JoystickDirection.Idle && // y estuve en modo idle en medio
                GetJoystickDirectionChangeSpeed(2) < joystickDoubleTapTolerance) // y que el tiempo haya sido bastante corto
            {
                BroadcastMessage("OnDirectionDoubleTap", DirectionToInt(joystickDirection), SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Shifts every entry one slot toward the end, dropping the oldest, and puts the new direction
    /// and duration at index 0.
    /// </summary>
    void PushDirection(JoystickDirection nuevaDireccion, float duracion)
    {
        JoystickDirection tmpDir = nuevaDireccion;
        float tmpDuracion = duracion;
        for (int i = 0; i < joystickDirectionHistory_Lenght; i++)
        {
            JoystickDirection dirAnterior = joysticDirectionHistory[i];
            float duracionAnterior = joystickDirectionHistory_Duration[i];

            joysticDirectionHistory[i] = tmpDir;
            joystickDirectionHistory_Duration[i] = tmpDuracion;

            tmpDir = dirAnterior;
            tmpDuracion = duracionAnterior;

        }
    }
    /// <summary>
    /// Total of all stored durations.
    /// </summary>
    public float GetJoystickDirectionChangeSpeed()
    {
        float suma = 0;
        for (int i = 0; i < joystickDirectionHistory_Lenght; i++)
        {
            suma += joystickDirectionHistory_Duration[i];

        }
        return suma;
    }
    /// <summary>
    /// Sums the newest ultimosMovimientos durations; counts above the history length are clamped,
    /// and 0 or a negative count gives 0.
    /// </summary>
    public float GetJoystickDirectionChangeSpeed(int ultimosMovimientos)
    {
        float suma = 0;
        if (ultimosMovimientos > joystickDirectionHistory_Lenght)
        {
            ultimosMovimientos = joystickDirectionHistory_Lenght;
        }
        for (int i = 0; i < ultimosMovimientos; i++)
        {
            suma += joystickDirectionHistory_Duration[i];

        }
        return suma;
    }
    /// <summary>
    /// The _IA and _Humano wrappers take a single string, so SendMessage and BroadcastMessage,
    /// which pass one argument, can target them.
    /// </summary>
    public void SetButtonDown_IA(string Button)
    {
        SetButtonDown(Button, false);
    }
    public void SetButtonDown_Humano(string Button)
    {
        SetButtonDown(Button, true);
    }
    /// <summary>
    /// Accepted only when the call's source is enabled. It marks the button pressed and in Down,
    /// and records it as lastButton for LateUpdate's report.
    /// </summary>
    public void SetButtonDown(string Button, bool humano)
    {
        bool mandar = false;
        if ((humano) && (recibeInputsHumanos))
        {
            mandar = true;
        }
        if ((!humano) && (recibeInputsIA))
        {
            mandar = true;
        }
        if (mandar)
        {
            int numeroBoton = obtenOffset(Button);
            lastButton = Button;
            boton[numeroBoton] = true;
            botonEstado[numeroBoton] = ButtonState.Down;
            buttonDownEvent = true;
        }
    }
    public void SetButton_IA(string Button)
    {
        SetButton(Button, false);
    }
    public void SetButton_Humano(string Button)
    {
        SetButton(Button, true);
    }
    public void SetButton(string Button, bool humano)
    {
        bool mandar = false;
        if ((humano) && (recibeInputsHumanos))
        {
            mandar = true;
        }
        if ((!humano) && (recibeInputsIA))
        {
            mandar = true;
        }
        if (mandar)
        {
            int numeroBoton = obtenOffset(Button);
            // Moves the button to Hold and sends OnButton only on frames with no pending press or
            // release from any button, so the press frame keeps Down. boton is not changed here.
            if ((!buttonDownEvent) && (!buttonUpEvent))
            {
                botonEstado[numeroBoton] = ButtonState.Hold;
                BroadcastMessage("OnButton", Button, SendMessageOptions.DontRequireReceiver);
                buttonEvent = true;
            }
        }
    }
    public void SetButtonUp_IA(string Button)
    {
        SetButtonUp(Button, false);
    }
    public void SetButtonUp_Humano(string Button)
    {
        SetButtonUp(Button, true);
    }
    public void SetButtonUp(string Button, bool humano)
    {
        bool mandar = false;
        if ((humano) && (recibeInputsHumanos))
        {
            mandar = true;
        }
        if ((!humano) && (recibeInputsIA))
        {
            mandar = true;
        }
        if (mandar)
        {
            int numeroBoton = obtenOffset(Button);
            // OnButtonUp is broadcast before the state changes, and BroadcastMessage runs
            // receivers immediately, so they still see the button as pressed.
            BroadcastMessage("OnButtonUp", Button, SendMessageOptions.DontRequireReceiver);
            boton[numeroBoton] = false;
			botonEstado[numeroBoton] = ButtonState.Up;
			buttonUpEvent = true;
        }								
    }
    public float GetAxisVertical()
    {
        return GetAxisNotNormalized(axisVertical);
    }
    public float GetAxisHorizontal()
    {
        return GetAxisNotNormalized(axisHorizontal);
    }
    public float GetAxis(string axisName)
    {
        return GetAxisNotNormalized(axisName);
    }
	
    /// <summary>
    /// Adds three sources without clamping: Input.GetAxis when human input is on, plus the touch
    /// and AI vector parts for the two configured axis names. For example, a stick at 1.0 plus
    /// touch x 0.5 gives 1.5. Any other name gets only the Input part, which is 0 when human input
    /// is off.
    /// </summary>
    public float GetAxisNotNormalized(string axisName)
    {
        float touch1 = 0;
        float ia1 = 0;
        float valor = 0;
        if (axisName == axisHorizontal)
        {
            if (recibeInputsHumanos)
            {
                touch1 = touchInput.x;
            }
            if (recibeInputsIA)
            {
                ia1 = iaInput.x;
            }
        }
        if (axisName == axisVertical)
        {
            if (recibeInputsHumanos)
            {
                touch1 = touchInput.y;
            }
            if (recibeInputsIA)
            {
                ia1 = iaInput.y;
            }
        }
        if (recibeInputsHumanos)
        {
            valor = Input.GetAxis(axisName);
        }
        return valor+touch1+ia1;
    }


    public float GetAxisRaw(string axisName)
    {
        return GetAxisRawNotNormalized(axisName);
    }

    public float GetAxisRawNotNormalized(string axisName)
    {
        float touch1 = 0;
        float ia1 = 0;
        float valor = 0;
        if (axisName == axisHorizontal)
        {
            if (recibeInputsHumanos)
            {
                touch1 = touchInput.x;
            }
            if (recibeInputsIA)
            {
                ia1 = iaInput.x;
            }
        }
        if (axisName == axisVertical)
        {
            if (recibeInputsHumanos)
            {
                touch1 = touchInput.y;
            }
            if (recibeInputsIA)
            {
                ia1 = iaInput.y;
            }
        }
        if (recibeInputsHumanos)
        {
            // Only the Input part is rounded, so a raw 0.7 becomes 1, while the touch and AI parts
            // are added unrounded.
            valor = Mathf.RoundToInt(Input.GetAxisRaw(axisName));
        }
        return valor + touch1 + ia1;
    }
    /// <summary>
    /// combinedButtons is rebuilt in LateUpdate on each press frame; lastButton is the name from
    /// the latest accepted SetButtonDown.
    /// </summary>
    string combinedButtons = string.Empty;
	string lastButton = string.Empty;

    #region LogicaDifusa

    /// <summary>
    /// Degree of each direction rule, recomputed every frame by the fuzzy steps below.
    /// </summary>
    float joy_Dir_Up;
    float joy_Dir_Right;
    float joy_Dir_Down;
    float joy_Dir_Left;
    float joy_Dir_UpRight;
    float joy_Dir_UpLeft;
    float joy_Dir_DownRight;
    float joy_Dir_DownLeft;
    float joy_Dir_Idle;

    /// <summary>
    /// Membership degrees of the 0..1 horizontal position in each region.
    /// </summary>
    float joy_DifX_MuyNegativo;
    float joy_DifX_Negativo;
    float joy_DifX_PocoNegativo; // no lo he usado
    float joy_DifX_Centro;
    float joy_DifX_PocoPositivo; // no lo he usado
    float joy_DifX_Positivo;
    float joy_DifX_MuyPositivo;

    float joy_DifY_MuyNegativo;
    float joy_DifY_Negativo;
    float joy_DifY_PocoNegativo;// no lo he usado
    float joy_DifY_Centro;
    float joy_DifY_PocoPositivo; // no lo he usado
    float joy_DifY_Positivo;
    float joy_DifY_MuyPositivo;

    /// <summary>
    /// Summed axes before rescaling; the idle-tolerance fallback reads them.
    /// </summary>
    float tmp_Original_Axis_Horizontal;
    float tmp_Original_Axis_Vertical;

    /// <summary>
    /// Axes rescaled from -1..1 to 0..1, with 0.5 at rest.
    /// </summary>
    float joy_axis_Horizontal;
    float joy_axis_Vertical;

    /// <summary>
    /// The steps must run in this order, since each reads the fields the previous one filled.
    /// </summary>
    void LogicaDifusa_CalcularDireccionJoystick()
    {
        LogicaDifusa_JoyStick_01_Datos();
        LogicaDifusa_JoyStick_02_Fuzzificar();
        LogicaDifusa_JoyStick_03_ReglasDifusas();
        LogicaDifusa_JoyStick_04_Defuzzificar();
    }

    public int GetJoystickDirection()
    {
        return DirectionToInt(joystickDirection);
    }

    /// <summary>
    /// The numbers come from this switch, not from the enum values. They run clockwise from Up as 1
    /// to 8, so UpLeft gives 8 while its enum value is 4.
    /// </summary>
    private int DirectionToInt(JoystickDirection p_direction)
    {
        int tmpnum = 0;

        switch (p_direction)
        {
            case JoystickDirection.Idle:
                tmpnum = 0;
                break;
            case JoystickDirection.Up:
                tmpnum = 1;
                break;
            case JoystickDirection.UpRight:
                tmpnum = 2;
                break;
            case JoystickDirection.Right:
                tmpnum = 3;
                break;
            case JoystickDirection.DownRight:
                tmpnum = 4;
                break;
            case JoystickDirection.Down:
                tmpnum = 5;
                break;
            case JoystickDirection.DownLeft:
                tmpnum = 6;
                break;
            case JoystickDirection.Left:
                tmpnum = 7;
                break;
            case JoystickDirection.UpLeft:
                tmpnum = 8;
                break;
        }

        return tmpnum;
    }

    void LogicaDifusa_JoyStick_01_Datos()
    {
        tmp_Original_Axis_Horizontal = GetAxis(axisHorizontal);
        tmp_Original_Axis_Vertical = GetAxis(axisVertical);
        // InverseLerp clamps, so sums beyond ±1 saturate: -1 gives 0, 0 gives 0.5, 0.6 gives 0.8
        // and 1.5 gives 1.
        joy_axis_Horizontal = Mathf.InverseLerp(-1.0f, 1.0f, tmp_Original_Axis_Horizontal);
        joy_axis_Vertical = Mathf.InverseLerp(-1.0f, 1.0f, tmp_Original_Axis_Vertical);
    }

    void LogicaDifusa_JoyStick_02_Fuzzificar()
    {
        // Five overlapping regions per axis on the 0..1 scale, with the same breakpoints for both
        // axes. A raw axis of -0.5 maps to 0.25, a breakpoint of MuyNegativo, Negativo and Centro
        // alike.
        joy_DifX_MuyNegativo = LogicaDifusa.FuncionGradoInversa(joy_axis_Horizontal, 0f, 0.25f);
        joy_DifX_Negativo = LogicaDifusa.FuncionTriangulo(joy_axis_Horizontal, 0.05f, 0.25f, 0.5f);
        joy_DifX_Centro = LogicaDifusa.FuncionTrapezoide(joy_axis_Horizontal, 0.25f, 0.45f, 0.55f, 0.75f);
        joy_DifX_Positivo = LogicaDifusa.FuncionTriangulo(joy_axis_Horizontal, 0.5f, 0.75f, 0.95f);
        joy_DifX_MuyPositivo = LogicaDifusa.FuncionGrado(joy_axis_Horizontal, 0.75f, 1f);

        joy_DifY_MuyNegativo = LogicaDifusa.FuncionGradoInversa(joy_axis_Vertical, 0f, 0.25f);
        joy_DifY_Negativo = LogicaDifusa.FuncionTriangulo(joy_axis_Vertical, 0.05f, 0.25f, 0.5f);
        joy_DifY_Centro = LogicaDifusa.FuncionTrapezoide(joy_axis_Vertical, 0.25f, 0.45f, 0.55f, 0.75f);
        joy_DifY_Positivo = LogicaDifusa.FuncionTriangulo(joy_axis_Vertical, 0.5f, 0.75f, 0.95f);
        joy_DifY_MuyPositivo = LogicaDifusa.FuncionGrado(joy_axis_Vertical, 0.75f, 1f);
    }

    void LogicaDifusa_JoyStick_03_ReglasDifusas()
    {
        // Idle needs both axes centred. A cardinal direction needs one axis at its extreme, the
        // other centred and in neither leaning region, and the first not at its opposite extreme.
        // A diagonal needs both axes each in both their extreme and leaning regions.
        joy_Dir_Idle = LogicaDifusa.OperadorAND(joy_DifX_Centro, joy_DifY_Centro);

        joy_Dir_Left = LogicaDifusa.OperadorAND(
                            LogicaDifusa.OperadorAND(joy_DifX_MuyNegativo, joy_DifY_Centro),
                            LogicaDifusa.OperadorAND(
                                LogicaDifusa.OperadorNOT(LogicaDifusa.OperadorOR(joy_DifY_Positivo, joy_DifY_Negativo)),
                                LogicaDifusa.OperadorNOT(joy_DifX_MuyPositivo))
                        );

        joy_Dir_Right = LogicaDifusa.OperadorAND(
                            LogicaDifusa.OperadorAND(joy_DifX_MuyPositivo, joy_DifY_Centro),
                            LogicaDifusa.OperadorAND(
                                LogicaDifusa.OperadorNOT(LogicaDifusa.OperadorOR(joy_DifY_Positivo, joy_DifY_Negativo)),
                                LogicaDifusa.OperadorNOT(joy_DifX_MuyNegativo))
                            );


        joy_Dir_Down = LogicaDifusa.OperadorAND(
                            LogicaDifusa.OperadorAND(joy_DifY_MuyNegativo, joy_DifX_Centro),
                            LogicaDifusa.OperadorAND(
                                LogicaDifusa.OperadorNOT(LogicaDifusa.OperadorOR(joy_DifX_Positivo, joy_DifX_Negativo)),
                                LogicaDifusa.OperadorNOT(joy_DifY_MuyPositivo))
                            );

        joy_Dir_Up = LogicaDifusa.OperadorAND(
                            LogicaDifusa.OperadorAND(joy_DifY_MuyPositivo, joy_DifX_Centro),
                            LogicaDifusa.OperadorAND(
                                LogicaDifusa.OperadorNOT(LogicaDifusa.OperadorOR(joy_DifX_Negativo, joy_DifX_Positivo)),
                                LogicaDifusa.OperadorNOT(joy_DifY_MuyNegativo))
                            );

        joy_Dir_DownLeft = LogicaDifusa.OperadorAND(
                                LogicaDifusa.OperadorAND(joy_DifX_MuyNegativo,joy_DifY_Negativo),
                                LogicaDifusa.OperadorAND(joy_DifY_MuyNegativo,joy_DifX_Negativo)
                            );


        joy_Dir_UpLeft = LogicaDifusa.OperadorAND(
                                LogicaDifusa.OperadorAND(joy_DifX_MuyNegativo,joy_DifY_Positivo),
                                LogicaDifusa.OperadorAND(joy_DifY_MuyPositivo,joy_DifX_Negativo)
                            );

        joy_Dir_DownRight = LogicaDifusa.OperadorAND(
                                LogicaDifusa.OperadorAND(joy_DifX_MuyPositivo,joy_DifY_Negativo),
                                LogicaDifusa.OperadorAND(joy_DifY_MuyNegativo,joy_DifX_Positivo)
                                );

        joy_Dir_UpRight = LogicaDifusa.OperadorAND(
                                LogicaDifusa.OperadorAND(joy_DifX_MuyPositivo,joy_DifY_Positivo),
                                LogicaDifusa.OperadorAND(joy_DifY_MuyPositivo,joy_DifX_Positivo)
                                );
    }

    void LogicaDifusa_JoyStick_04_Defuzzificar()
    {
        // Picks the rule with the highest degree. Ties keep the earlier entry, in
        // Idle-then-clockwise order. If every degree is 0, intensity stays 0 and joystickDirection
        // keeps last frame's value.
        float[] valoresReglasDifusas = { joy_Dir_Idle, joy_Dir_Up, joy_Dir_UpRight, joy_Dir_Right,joy_Dir_DownRight, joy_Dir_Down, joy_Dir_DownLeft, joy_Dir_Left, joy_Dir_UpLeft};
        JoystickDirection[] direcciones = { JoystickDirection.Idle, JoystickDirection.Up, JoystickDirection.UpRight, JoystickDirection.Right, JoystickDirection.DownRight, JoystickDirection.Down, JoystickDirection.DownLeft ,JoystickDirection.Left, JoystickDirection.UpLeft };
        joystickDirectionIntensity = 0f;
        for (int i=0;i<valoresReglasDifusas.Length;i++)
        {
            if (valoresReglasDifusas[i] > joystickDirectionIntensity)
            {
                joystickDirectionIntensity = valoresReglasDifusas[i];
                joystickDirection = direcciones[i];
            }
        }
        // When the result is Idle but either summed axis lies outside ±joystickIdleTolerance, the
        // larger axis picks a cardinal direction, and vertical wins ties. With tolerance 0.1 and
        // axes 0.3 and -0.3, Right is taken first, then Down replaces it because 0.3 >= 0.3.
        if (joystickDirection == JoystickDirection.Idle)
        {
            bool dentroDelLimiteDeIdle = true;
            // Aqui va el ajuste de tolerancia de JoystickIdle
            if (tmp_Original_Axis_Horizontal > joystickIdleTolerance)
            {
                dentroDelLimiteDeIdle = false;
            }
            if (tmp_Original_Axis_Horizontal < joystickIdleTolerance*-1)
            {
                dentroDelLimiteDeIdle = false;
            }
            if (tmp_Original_Axis_Vertical > joystickIdleTolerance)
            {
                dentroDelLimiteDeIdle = false;
            }
            if (tmp_Original_Axis_Vertical < joystickIdleTolerance*-1)
            {
                dentroDelLimiteDeIdle = false;
            }

            if (!dentroDelLimiteDeIdle)
            {
                float valorDir = 0;
                JoystickDirection nuevaDir = JoystickDirection.Idle;

                if (tmp_Original_Axis_Horizontal > 0)
                {
                    if (tmp_Original_Axis_Horizontal > valorDir)
                    {
                        nuevaDir = JoystickDirection.Right;
                        valorDir = tmp_Original_Axis_Horizontal;
                    }
                }
                else
                {
                    if (Mathf.Abs(tmp_Original_Axis_Horizontal) > valorDir)
                    {
                        nuevaDir = JoystickDirection.Left;
                        valorDir = Mathf.Abs(tmp_Original_Axis_Horizontal);
                    }
                }

                if (tmp_Original_Axis_Vertical > 0)
                {
                    if (tmp_Original_Axis_Vertical >= valorDir)
                    {
                        nuevaDir = JoystickDirection.Up;
                        valorDir = tmp_Original_Axis_Vertical;
                    }
                }
                else
                {
                    if (Mathf.Abs(tmp_Original_Axis_Vertical) >= valorDir)
                    {
                        nuevaDir = JoystickDirection.Down;
                        valorDir = Mathf.Abs(tmp_Original_Axis_Vertical);
                    }
                }
                joystickDirection = nuevaDir;
            }
        }
    }

    /// <summary>
    /// Lookup by suffixed name; an unknown name returns false. Hold is reached only after the press
    /// frame, so this is false on the frame of the press.
    /// </summary>
    public bool GetButton(string buttonName)
    {
        bool estadoBoton = false;
        for (int i = 0; i < botonesArr.Length; i++)
        {
            if (buttonName == botonesArr[i])
            {
                estadoBoton = (botonEstado[i] == ButtonState.Hold);
                break;
            }
        }
        return estadoBoton;
    }

    public bool GetButtonDown(string buttonName)
    {
        bool estadoBoton = false;
        for (int i = 0; i < botonesArr.Length; i++)
        {
            if (buttonName == botonesArr[i])
            {
                estadoBoton = (botonEstado[i] == ButtonState.Down);
                break;
            }
        }
        return estadoBoton;
    }

    /// <summary>
    /// True from the release until the next Update with no pending release returns the button to
    /// Off.
    /// </summary>
    public bool GetButtonUp(string buttonName)
    {
        bool estadoBoton = false;
        for (int i = 0; i < botonesArr.Length; i++)
        {
            if (buttonName == botonesArr[i])
            {
                estadoBoton = (botonEstado[i] == ButtonState.Up);
                break;
            }
        }
        return estadoBoton;
    }

    #endregion
    #region GUI

    /// <summary>
    /// The stored vector is added to the axes every frame until it is replaced, so releasing needs
    /// a call with Vector2.zero.
    /// </summary>
    public void PositionXY_Touch(Vector2 posicion)
    {
        touchInput = posicion;
    }
    public void PositionXY_IA(Vector2 posicion)
    {
        iaInput = posicion;
    }
    #endregion
}
