// Stand-in for the InControl input library, not the library itself: keyboard layouts
// (UnityInputDeviceProfile) and a device for each layout, read through the engine's Input.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace InControl
{
    public enum InputControlType
    {
        None,
        LeftStickX,
        LeftStickY,
        RightStickX,
        RightStickY,
        DPadX,
        DPadY,
        Action1,
        Action2,
        Action3,
        Action4,
        Button0,
        Button1,
    }

    /// <summary>
    /// One key (a button) or a pair of keys (an axis, the negative key first).
    /// </summary>
    public class InputControlSource
    {
        private readonly KeyCode negative;
        private readonly KeyCode positive;

        internal InputControlSource(KeyCode negative, KeyCode positive)
        {
            this.negative = negative;
            this.positive = positive;
        }

        internal float Value
        {
            get { return (Input.GetKey(positive) ? 1f : 0f) - (Input.GetKey(negative) ? 1f : 0f); }
        }

        internal bool WasPressed
        {
            get { return Input.GetKeyDown(positive) || Input.GetKeyDown(negative); }
        }
    }

    public class InputControlMapping
    {
        public string Handle;
        public InputControlType Target;
        public InputControlSource Source;
    }

    public class UnityInputDeviceProfile
    {
        public string Name;
        public string Meta;
        public string[] SupportedPlatforms = new string[0];
        public float Sensitivity = 1f;
        public float LowerDeadZone;
        public InputControlMapping[] ButtonMappings = new InputControlMapping[0];
        public InputControlMapping[] AnalogMappings = new InputControlMapping[0];

        protected static InputControlSource KeyCodeButton(KeyCode key)
        {
            return new InputControlSource(KeyCode.None, key);
        }

        protected static InputControlSource KeyCodeAxis(KeyCode negative, KeyCode positive)
        {
            return new InputControlSource(negative, positive);
        }
    }

    public class InputControl
    {
        public float Value;
        public bool WasPressed;
    }

    public class InputDevice
    {
        private readonly UnityInputDeviceProfile profile;

        internal InputDevice(UnityInputDeviceProfile profile)
        {
            this.profile = profile;
        }

        public string Name
        {
            get { return profile.Name; }
        }

        /// <summary>
        /// The strongest of the keys mapped to that control, past the dead zone and scaled by the
        /// sensitivity.
        /// </summary>
        public InputControl GetControl(InputControlType target)
        {
            // Builds a new control on every call from the keys' current state, with no value at
            // all for an unmapped control. InControl itself keeps one control object per device
            // and updates it each frame.
            InputControl control = new InputControl();
            List<InputControlMapping> mappings = new List<InputControlMapping>(profile.ButtonMappings);
            mappings.AddRange(profile.AnalogMappings);
            foreach (InputControlMapping mapping in mappings)
            {
                if (mapping.Target != target || mapping.Source == null)
                {
                    continue;
                }
                float raw = mapping.Source.Value;
                float value = Math.Abs(raw) <= profile.LowerDeadZone ? 0f : Math.Sign(raw) * (Math.Abs(raw) - profile.LowerDeadZone) / (1f - profile.LowerDeadZone) * profile.Sensitivity;
                if (Math.Abs(value) > Math.Abs(control.Value))
                {
                    control.Value = value;
                }
                control.WasPressed |= mapping.Source.WasPressed;
            }
            return control;
        }
    }

    public static class InputManager
    {
        private static List<InputDevice> devices;

        /// <summary>
        /// A device for each layout class in the program that supports this platform.
        /// </summary>
        public static List<InputDevice> Devices
        {
            get
            {
                if (devices == null)
                {
                    devices = new List<InputDevice>();
                    string platform = OperatingSystem.IsWindows() ? "Windows" : OperatingSystem.IsMacOS() ? "Mac" : "Linux";
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        Type[] types;
                        try
                        {
                            types = assembly.GetTypes();
                        }
                        catch (ReflectionTypeLoadException)
                        {
                            continue;
                        }
                        foreach (Type type in types)
                        {
                            if (type.IsSubclassOf(typeof(UnityInputDeviceProfile)) && !type.IsAbstract)
                            {
                                UnityInputDeviceProfile profile = (UnityInputDeviceProfile)Activator.CreateInstance(type);
                                if (Array.IndexOf(profile.SupportedPlatforms, platform) >= 0)
                                {
                                    devices.Add(new InputDevice(profile));
                                }
                            }
                        }
                    }
                }
                return devices;
            }
        }
    }
}
