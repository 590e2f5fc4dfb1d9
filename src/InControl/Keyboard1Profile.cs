/*
 * Defines a keyboard profile that the Unity device profile base turns into a virtual controller.
 * Enter and Escape drive Button0 and Button1, Q, E, Z and C drive the four action buttons, WASD
 * drives the left stick and the arrow keys drive the right stick. Apart from Enter and Escape,
 * which all four keyboard profiles share, none of its keys is used by the other three profiles.
 */
namespace InControl
{
	using UnityEngine;


	public class Keyboard1Profile : UnityInputDeviceProfile
	{
		public Keyboard1Profile()
		{
			Name = "Keyboard1";
			Meta = "A simple keyboard profile appropriate for platformers and such.";

			SupportedPlatforms = new [] {
				"Windows",
				"Mac",
				"Linux"
			};

			Sensitivity = 1.0f;
			LowerDeadZone = 0.0f;


			ButtonMappings = new [] {
				new InputControlMapping {
					Handle = "Enter",
					Target = InputControlType.Button0,
					Source = KeyCodeButton( KeyCode.Return )
				},
				new InputControlMapping {
					Handle = "Escape",
					Target = InputControlType.Button1,
					Source = KeyCodeButton( KeyCode.Escape )
				},
				new InputControlMapping {
					Handle = "Q Key",
					Target = InputControlType.Action1,
					Source = KeyCodeButton( KeyCode.Q )
				},
				new InputControlMapping {
					Handle = "E Key",
					Target = InputControlType.Action2,
					Source = KeyCodeButton( KeyCode.E )
				},
				new InputControlMapping {
					Handle = "Z Key",
					Target = InputControlType.Action3,
					Source = KeyCodeButton( KeyCode.Z )
				},
				new InputControlMapping {
					Handle = "C Key",
					Target = InputControlType.Action4,
					Source = KeyCodeButton( KeyCode.C )
				}
			};


			// In each axis pair the key for the left or down direction comes first and the key for
			// right or up comes second, as with A then D for the X axis.
			AnalogMappings = new [] {
				new InputControlMapping {
					Handle = "Arrow Keys X",
					Target = InputControlType.LeftStickX,
					Source = KeyCodeAxis( KeyCode.A, KeyCode.D )
				},
				new InputControlMapping {
					Handle = "Arrow Keys Y",
					Target = InputControlType.LeftStickY,
					Source = KeyCodeAxis( KeyCode.S, KeyCode.W )
				},
				new InputControlMapping {
					Handle = "Arrow Right Stick X",
					Target = InputControlType.RightStickX,
					Source = KeyCodeAxis( KeyCode.LeftArrow, KeyCode.RightArrow )
				},
				new InputControlMapping {
					Handle = "Arrow Right Stick Y",
					Target = InputControlType.RightStickY,
					Source = KeyCodeAxis( KeyCode.DownArrow, KeyCode.UpArrow )
				},
			};
		}
	}
}
