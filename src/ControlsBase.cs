/*
 * Declares input enums and a component that merges the stick and d-pad readings of four players
 * into one value per axis. Each reading method calls all four players, so player1 through player4
 * must be assigned before any is used.
 */
using UnityEngine;

public enum AxisTypes
{
	Horizontal	= 0,
	Vertical	= 1,
	DPadH		= 2,
	DPadV		= 3,
    none        = 4,
}

public enum AnalogTypes
{
	Left 	= 0,
	Right	= 1,
	DPad	= 2,
	LTRT	= 3,
    none    = 4,
}

public enum JoystickType
{
    ps3     = 0,
    ps2     = 1,
    xbox    = 2,
    ouya    = 3,
    usb     = 4,
    none    = 5,
}

/// <summary>
/// The four players' input; each combined reading is the strongest of the four players'.
/// </summary>
public class ControlsBase : MonoBehaviour
{
    public static ControlsBase InstanceBase;

    public PlayerControlsBase player1;
    public PlayerControlsBase player2;
    public PlayerControlsBase player3;
    public PlayerControlsBase player4;

    public float LS_X()
    {
        return Strongest(player1.LS_X(), player2.LS_X(), player3.LS_X(), player4.LS_X());
    }

    public float LS_Y()
    {
        return Strongest(player1.LS_Y(), player2.LS_Y(), player3.LS_Y(), player4.LS_Y());
    }

    public float DP_X()
    {
        return Strongest(player1.DP_X(), player2.DP_X(), player3.DP_X(), player4.DP_X());
    }

    public float DP_Y()
    {
        return Strongest(player1.DP_Y(), player2.DP_Y(), player3.DP_Y(), player4.DP_Y());
    }

    private float Strongest(params float[] values)
    {
        float value = 0f;
        foreach (float v in values)
        {
            // Keeps the reading with the largest absolute value, sign intact; starting from zero
            // means four zero readings give 0. The strict comparison lets the earlier player win a
            // tie: for 0.3, -0.8, 0.8, 0 the result is -0.8.
            if (System.Math.Abs(v) > System.Math.Abs(value))
            {
                value = v;
            }
        }
        return value;
    }
}
