/*
 * Third keyboard profile, built the same way as the others: Enter and Escape on Button0 and
 * Button1, R, Y, V and N on the four action buttons, and the F, H, G and T cluster as the left
 * stick, with no right stick.
 */
namespace InControl
{
	using UnityEngine;


	public class Keyboard3Profile : UnityInputDeviceProfile
	{
		public Keyboard3Profile()
		{
			Name = "Keyboard3";
			Meta = "A simple keyboard profile appropriate for platformers and such.";

			SupportedPlatforms = new [] {
				"Windows",
				"Mac",
				"Linux"
			};

			Sensitivity = 1.0f;
			LowerDeadZone = 0.0f;

			// None of the other three profiles uses R, Y, V or N, so this profile can run beside
			// them without key clashes apart from Enter and Escape.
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
					Handle = "R Key",
					Target = InputControlType.Action1,
					Source = KeyCodeButton( KeyCode.R )
				},
				new InputControlMapping {
					Handle = "Y Key",
					Target = InputControlType.Action2,
					Source = KeyCodeButton( KeyCode.Y )
				},
				new InputControlMapping {
					Handle = "V Key",
					Target = InputControlType.Action3,
					Source = KeyCodeButton( KeyCode.V )
				},
				new InputControlMapping {
					Handle = "N Key",
					Target = InputControlType.Action4,
					Source = KeyCodeButton( KeyCode.N )
				}
			};

			// F and H give the X axis and G and T give the Y axis, with the left or down key
			// listed first.
			AnalogMappings = new [] {
				new InputControlMapping {
					Handle = "Arrow Keys X",
					Target = InputControlType.LeftStickX,
					Source = KeyCodeAxis( KeyCode.F, KeyCode.H )
				},
				new InputControlMapping {
					Handle = "Arrow Keys Y",
					Target = InputControlType.LeftStickY,
					Source = KeyCodeAxis( KeyCode.G, KeyCode.T )
				}
			};
		}
	}
}
