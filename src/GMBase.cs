using UnityEngine;

/// <summary>
/// The game manager as the shared scripts see it: its instance, the version and the name of the
/// menu scene's root object.
/// </summary>
public class GMBase : MonoBehaviour
{
    public const string MENU = "Menu";

    public static GMBase InstanceBase;

    public string Version = "1.0";
}
