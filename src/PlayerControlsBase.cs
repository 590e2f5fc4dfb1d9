using UnityEngine;
using InControl;

/// <summary>
/// One player's input, read from the keyboard layout of the same number (player 1 reads
/// Keyboard1). A is Action1 or Enter (Button0), B is Action2 or Escape (Button1).
/// </summary>
public class PlayerControlsBase : MonoBehaviour
{
    public int playerNumber = 1;

    private InputDevice device;

    public float LS_X()
    {
        return Read(InputControlType.LeftStickX);
    }

    public float LS_Y()
    {
        return Read(InputControlType.LeftStickY);
    }

    public float DP_X()
    {
        return Read(InputControlType.DPadX);
    }

    public float DP_Y()
    {
        return Read(InputControlType.DPadY);
    }

    /// <summary>
    /// True in the frame of the press.
    /// </summary>
    public bool GetA_Select()
    {
        return Pressed(InputControlType.Action1) || Pressed(InputControlType.Button0);
    }

    public bool GetB_Select()
    {
        return Pressed(InputControlType.Action2) || Pressed(InputControlType.Button1);
    }

    private InputDevice Device
    {
        get
        {
            if (device == null)
            {
                device = InputManager.Devices.Find(d => d.Name == "Keyboard" + playerNumber);
            }
            return device;
        }
    }

    private float Read(InputControlType type)
    {
        return Device != null ? Device.GetControl(type).Value : 0f;
    }

    private bool Pressed(InputControlType type)
    {
        return Device != null && Device.GetControl(type).WasPressed;
    }
}
