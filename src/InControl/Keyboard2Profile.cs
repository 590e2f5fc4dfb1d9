namespace InControl
{
	using UnityEngine;


	public class Keyboard2Profile : UnityInputDeviceProfile
	{
		public Keyboard2Profile()
		{
			Name = "Keyboard2";
			Meta = "A simple keyboard profile appropriate for platformers and such.";

			SupportedPlatforms = new [] {
				"Windows",
				"Mac",
				"Linux"
			};

			Sensitivity = 1.0f;
			LowerDeadZone = 0.0f;


			// Enter and Escape repeat the first profile's keys, so those two keys are shared by
			// all four keyboard profiles, while the remaining keys here belong to this profile
			// alone.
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
					Handle = "O Key",
					Target = InputControlType.Action1,
					Source = KeyCodeButton( KeyCode.O )
				},
				new InputControlMapping {
					Handle = "U Key",
					Target = InputControlType.Action2,
					Source = KeyCodeButton( KeyCode.U )
				},
				new InputControlMapping {
					Handle = ". Key",
					Target = InputControlType.Action3,
					Source = KeyCodeButton( KeyCode.Period )
				},
				new InputControlMapping {
					Handle = "M Key",
					Target = InputControlType.Action4,
					Source = KeyCodeButton( KeyCode.M )
				}
			};


			AnalogMappings = new [] {
				new InputControlMapping {
					Handle = "Arrow Keys X",
					Target = InputControlType.LeftStickX,
					Source = KeyCodeAxis( KeyCode.J, KeyCode.L )
				},
				new InputControlMapping {
					Handle = "Arrow Keys Y",
					Target = InputControlType.LeftStickY,
					Source = KeyCodeAxis( KeyCode.K, KeyCode.I )
				}
			};
		}
	}
}
