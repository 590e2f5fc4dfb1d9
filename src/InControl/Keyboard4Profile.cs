/*
 * Fourth keyboard profile, built the same way, using keys on the right edge of the main block:
 * Enter and Escape on Button0 and Button1, zero, equals, semicolon and quote on the four action
 * buttons, and P, the brackets and minus as the left stick.
 */
namespace InControl
{
	using System;
	using UnityEngine;


	public class Keyboard4Profile : UnityInputDeviceProfile
	{
		public Keyboard4Profile()
		{
			Name = "Keyboard4";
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
					Handle = "0 Key",
					Target = InputControlType.Action1,
					Source = KeyCodeButton( KeyCode.Alpha0 )
				},
				new InputControlMapping {
					Handle = "Equals Key",
					Target = InputControlType.Action2,
					Source = KeyCodeButton( KeyCode.Equals )
				},
				new InputControlMapping {
					Handle = "Semicolon Key",
					Target = InputControlType.Action3,
					Source = KeyCodeButton( KeyCode.Semicolon )
				},
				new InputControlMapping {
					Handle = "Quote Key",
					Target = InputControlType.Action4,
					Source = KeyCodeButton( KeyCode.Quote )
				}
			};

			// On a US layout, P and the right bracket lie left and right of each other for X, and
			// the left bracket sits below minus for Y; as in the other profiles, the left or down
			// key is listed first.
			AnalogMappings = new [] {
				new InputControlMapping {
					Handle = "Arrow Keys X",
					Target = InputControlType.LeftStickX,
					Source = KeyCodeAxis( KeyCode.P, KeyCode.RightBracket )
				},
				new InputControlMapping {
					Handle = "Arrow Keys Y",
					Target = InputControlType.LeftStickY,
					Source = KeyCodeAxis( KeyCode.LeftBracket, KeyCode.Minus )
				}
			};
		}
	}
}
