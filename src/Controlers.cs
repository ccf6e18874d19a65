/*
 * Polls keyboard and joystick for two players once per frame and publishes the results as static
 * flags and axis values for other scripts to read. Update first clears every flag and then sets
 * the ones detected this frame, so a flag is true only during that frame. Keyboard keys come from
 * the CONTROL_P1 and CONTROL_P2 binding tables through infoSingleton.backKey, and each action also
 * accepts two fixed joystick buttons.
 */
using UnityEngine;

public class Controlers : MonoBehaviour {
	
	/// <summary>
	/// At most one of the held, up and down flags is set per action each frame; the press frame
	/// sets only the down flag and the release frame only the up flag, so held reads false on both.
	/// </summary>
	public static bool getkeyAction_P1;
	public static bool getkeyUpAction_P1;
    public static bool getkeyDownAction_P1;

    public static bool getkeyShield_P1;
    public static bool getkeyUpShield_P1;
    public static bool getkeyDownShield_P1;

    public static bool getkeyMagic_P1;
    public static bool getkeyUpMagic_P1;
    public static bool getkeyDownMagic_P1;

    /// <summary>
    /// Set on the press frame only; the map has no held or release state.
    /// </summary>
    public static bool mapButton_P1;
    
    /// <summary>
    /// Values of the Input Manager axes Horizontal and Vertical, in the range -1 to 1.
    /// </summary>
    public static float xPad_P1;
    public static float yPad_P1;

    /// <summary>
    /// Held state of the keyboard direction keys only; joystick direction arrives through the axes.
    /// </summary>
    public static bool up_P1;
    public static bool down_P1;
    public static bool left_P1;
    public static bool right_P1;

    public static bool getkeyAction_P2;
    public static bool getkeyUpAction_P2;
    public static bool getkeyDownAction_P2;

    public static bool getkeyShield_P2;
    public static bool getkeyUpShield_P2;
    public static bool getkeyDownShield_P2;

    public static bool getkeyMagic_P2;
    public static bool getkeyUpMagic_P2;
    public static bool getkeyDownMagic_P2;

    public static bool mapButton_P2;

    public static float xPad_P2;
    public static float yPad_P2;

    public static bool up_P2;
    public static bool down_P2;
    public static bool left_P2;
    public static bool right_P2;

    /// <summary>
    /// Pause press: player one through keyboard or joystick 1, player two through joystick 2 only.
    /// </summary>
    public static bool start_P1;
    public static bool start_P2;

    GameStaticScenes gameStaticScenes;
    // Use this for initialization
	void Start () {
        // Start runs before the first Update, so chargeControls is called before any binding
        // lookup below.
        gameStaticScenes = new GameStaticScenes();
        gameStaticScenes.chargeControls();
	}
	
	// Update is called once per frame
	void Update () {
        // Clearing everything first makes each flag last a single frame; without this a press
        // would stay true after the key is released.
        getkeyAction_P1 = false;
        getkeyUpAction_P1 = false;
        getkeyDownAction_P1 = false;

        getkeyShield_P1 = false;
        getkeyUpShield_P1 = false;
        getkeyDownShield_P1 = false;

        getkeyMagic_P1 = false;
        getkeyUpMagic_P1 = false;
        getkeyDownMagic_P1 = false;

        mapButton_P1 = false;

        up_P1 = false;
        down_P1 = false;
        left_P1 = false;
        right_P1 = false;

        getkeyAction_P2 = false;
        getkeyUpAction_P2 = false;
        getkeyDownAction_P2 = false;

        getkeyShield_P2 = false;
        getkeyUpShield_P2 = false;
        getkeyDownShield_P2 = false;

        getkeyMagic_P2 = false;
        getkeyUpMagic_P2 = false;
        getkeyDownMagic_P2 = false;

        mapButton_P2 = false;

        up_P2 = false;
        down_P2 = false;
        left_P2 = false;
        right_P2 = false;

        start_P1 = false;
        start_P2 = false;


        // Press, release and hold are tested in that order with else-if. A key pressed this frame
        // therefore never also reports held, and pressing one binding while releasing another of
        // the same action reports only the press.
        if (Input.GetKeyDown(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_ATTACK]))
            || Input.GetKeyDown(KeyCode.Joystick1Button2)
            || Input.GetKeyDown(KeyCode.Joystick1Button18))
        {
            getkeyDownAction_P1 = true;
        }
        else if (Input.GetKeyUp(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_ATTACK]))
            || Input.GetKeyUp(KeyCode.Joystick1Button2)
            || Input.GetKeyUp(KeyCode.Joystick1Button18))
        {
            getkeyUpAction_P1 = true;
        }
        else if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_ATTACK]))
            || Input.GetKey(KeyCode.Joystick1Button2)
            || Input.GetKey(KeyCode.Joystick1Button18))
        {
            getkeyAction_P1 = true;
        }

        if (Input.GetKeyDown(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_SHIELD]))
            || Input.GetKeyDown(KeyCode.Joystick1Button0)
            || Input.GetKeyDown(KeyCode.Joystick1Button16))
        {
            getkeyDownShield_P1 = true;
        }
        else if (Input.GetKeyUp(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_SHIELD]))
            || Input.GetKeyUp(KeyCode.Joystick1Button0)
            || Input.GetKeyUp(KeyCode.Joystick1Button16))
        {
            getkeyUpShield_P1 = true;
        }
        else if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_SHIELD]))
            || Input.GetKey(KeyCode.Joystick1Button0)
            || Input.GetKey(KeyCode.Joystick1Button16))
        {
            getkeyShield_P1 = true;
        }

        if (Input.GetKeyDown(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_MAGIC]))
            || Input.GetKeyDown(KeyCode.Joystick1Button3)
            || Input.GetKeyDown(KeyCode.Joystick1Button19))
        {
            getkeyDownMagic_P1 = true;
        }
        else if (Input.GetKeyUp(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_MAGIC]))
            || Input.GetKeyUp(KeyCode.Joystick1Button3)
            || Input.GetKeyUp(KeyCode.Joystick1Button19))
        {
            getkeyUpMagic_P1 = true;
        }
        else if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_MAGIC]))
            || Input.GetKey(KeyCode.Joystick1Button3)
            || Input.GetKey(KeyCode.Joystick1Button19))
        {
            getkeyMagic_P1 = true;
        }

        if (Input.GetKeyDown(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_MAP]))
            || Input.GetKeyDown(KeyCode.Joystick1Button1)
            || Input.GetKeyDown(KeyCode.Joystick1Button17))
        {
            mapButton_P1 = true;
        }

        // The axes are not cleared above because they are overwritten here every frame.
        xPad_P1 = Input.GetAxis("Horizontal");
        yPad_P1 = Input.GetAxis("Vertical");

        // These checks are independent, so opposite directions can both be true when both keys are
        // held.
        if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_UP])))
        {
            up_P1 = true;
        }
        if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_RIGHT])))
        {
            right_P1 = true;
        }
        if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_DOWN])))
        {
            down_P1 = true;
        }
        if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_LEFT])))
        {
            left_P1 = true;
        }

        // Player two repeats player one's mapping against CONTROL_P2, joystick 2 and the
        // Horizontal2 and Vertical2 axes.
        if (Input.GetKeyDown(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_ATTACK]))
            || Input.GetKeyDown(KeyCode.Joystick2Button2)
            || Input.GetKeyDown(KeyCode.Joystick2Button18))
        {
            getkeyDownAction_P2 = true;
        }
        else if (Input.GetKeyUp(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_ATTACK]))
            || Input.GetKeyUp(KeyCode.Joystick2Button2)
            || Input.GetKeyUp(KeyCode.Joystick2Button18))
        {
            getkeyUpAction_P2 = true;
        }
        else if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_ATTACK]))
            || Input.GetKey(KeyCode.Joystick2Button2)
            || Input.GetKey(KeyCode.Joystick2Button18))
        {
            getkeyAction_P2 = true;
        }

        if (Input.GetKeyDown(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_SHIELD]))
            || Input.GetKeyDown(KeyCode.Joystick2Button0)
            || Input.GetKeyDown(KeyCode.Joystick2Button16))
        {
            getkeyDownShield_P2 = true;
        }
        else if (Input.GetKeyUp(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_SHIELD]))
            || Input.GetKeyUp(KeyCode.Joystick2Button0)
            || Input.GetKeyUp(KeyCode.Joystick2Button16))
        {
            getkeyUpShield_P2 = true;
        }
        else if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_SHIELD]))
            || Input.GetKey(KeyCode.Joystick2Button0)
            || Input.GetKey(KeyCode.Joystick2Button16))
        {
            getkeyShield_P2 = true;
        }

        if (Input.GetKeyDown(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_MAGIC]))
            || Input.GetKeyDown(KeyCode.Joystick2Button3)
            || Input.GetKeyDown(KeyCode.Joystick2Button19))
        {
            getkeyDownMagic_P2 = true;
        }
        else if (Input.GetKeyUp(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_MAGIC]))
            || Input.GetKeyUp(KeyCode.Joystick2Button3)
            || Input.GetKeyUp(KeyCode.Joystick2Button19))
        {
            getkeyUpMagic_P2 = true;
        }
        else if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_MAGIC]))
            || Input.GetKey(KeyCode.Joystick2Button3)
            || Input.GetKey(KeyCode.Joystick2Button19))
        {
            getkeyMagic_P2 = true;
        }

        if (Input.GetKeyDown(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_MAP]))
            || Input.GetKeyDown(KeyCode.Joystick2Button1)
            || Input.GetKeyDown(KeyCode.Joystick2Button17))
        {
            mapButton_P2 = true;
        }

        xPad_P2 = Input.GetAxis("Horizontal2");
        yPad_P2 = Input.GetAxis("Vertical2");

        if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_UP])))
        {
            up_P2 = true;
        }
        if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_RIGHT])))
        {
            right_P2 = true;
        }
        if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_DOWN])))
        {
            down_P2 = true;
        }
        if (Input.GetKey(infoSingleton.backKey(infoSingleton.CONTROL_P2[infoSingleton.CONFIG_LEFT])))
        {
            left_P2 = true;
        }

        // Player one's pause comes from the CONFIG_PAUSE key or joystick 1 buttons 7 and 9, on the
        // press frame only.
        if (Input.GetKeyDown(infoSingleton.backKey(infoSingleton.CONTROL_P1[infoSingleton.CONFIG_PAUSE]))
            || Input.GetKeyDown(KeyCode.Joystick1Button7)
            || Input.GetKeyDown(KeyCode.Joystick1Button9))
        {
            start_P1 = true;
        }
        // Player two has no keyboard pause binding, only joystick 2 buttons 7 and 9.
        if (Input.GetKeyDown(KeyCode.Joystick2Button7)
            || Input.GetKeyDown(KeyCode.Joystick2Button9))
        {
            start_P2 = true;
        }
	}
}
