using UnityEngine;

/// <summary>
/// Numeric values are explicit so casts to and from int stay stable if entries are reordered.
/// </summary>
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
