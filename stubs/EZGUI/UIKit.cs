// Stand-in for the EZ GUI kit, not the kit itself: buttons, texts, panels, a scroll list, a
// slider, a text field and sprites, with only the members that the scripts call.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls the named method on its script, private ones too, when invoked.
/// </summary>
public class UIButton : MonoBehaviour
{
    public Camera renderCamera;
    public bool controlIsEnabled = true;
    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = string.Empty;

    public void InvokeMethod()
    {
        if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
        {
            Engine.Call(scriptWithMethodToInvoke, methodToInvoke);
        }
    }
}

public class SpriteText : MonoBehaviour
{
    public string Text = string.Empty;
}

/// <summary>
/// Its children are the panels: bringing one in shows it and hides the others.
/// </summary>
public class UIPanelManager : MonoBehaviour
{
    public void BringIn(string panelName)
    {
        BringInImmediate(panelName);
    }

    public void BringInImmediate(string panelName)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject panel = transform.GetChild(i).gameObject;
            panel.SetActive(panel.name == panelName);
        }
    }
}

/// <summary>
/// Lays out the items added, one under another, when enabled.
/// </summary>
public class UIScrollList : MonoBehaviour
{
    public GameObject[] sceneItems;
    public float itemSpacing = 1f;

    private List<GameObject> items = new List<GameObject>();

    public void AddItem(GameObject item)
    {
        if (item != null)
        {
            items.Add(item);
        }
    }

    public void OnEnable()
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].transform.localPosition = new Vector3(0f, -i * itemSpacing, 0f);
        }
    }
}

public class UISlider : MonoBehaviour
{
    private float mValue;

    public float Value
    {
        get { return mValue; }
        set { mValue = System.Math.Clamp(value, 0f, 1f); }
    }
}

public class UITextField : MonoBehaviour
{
    public string Text = string.Empty;
}

/// <summary>
/// Keeps the pixel rectangle that it is given.
/// </summary>
public class SpriteRoot : MonoBehaviour
{
    public Camera renderCamera;
    public Rect pixelCoords;

    public void SetUVsFromPixelCoords(Rect pxCoords)
    {
        pixelCoords = pxCoords;
    }
}

public class ManualSprite : SpriteRoot
{
    public Vector2 lowerLeftPixel;
    public Vector2 pixelDimensions;

    public void SetLowerLeftPixel(Vector2 lowerLeft)
    {
        lowerLeftPixel = lowerLeft;
    }

    public void SetPixelDimensions(Vector2 size)
    {
        pixelDimensions = size;
    }
}
