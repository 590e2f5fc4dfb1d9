/*
 * Small helpers for activating an object when one is given, counting children and loading a
 * resource by folder plus name.
 */
using UnityEngine;

public static class ObjectManager
{
    /// <summary>
    /// Ignores a missing object.
    /// </summary>
    public static void Set_Active(GameObject obj, bool state)
    {
        if (obj != null)
        {
            obj.SetActive(state);
        }
    }

    public static int GetChildCount(Transform t)
    {
        return t.childCount;
    }

    public static Object LoadResource(string folder, string name)
    {
        // The folder is joined as given, so it needs its trailing slash: "Sounds/" plus a name.
        return Resources.Load(folder + name);
    }
}
