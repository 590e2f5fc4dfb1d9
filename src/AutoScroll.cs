using UnityEngine;

/// <summary>
/// While canScroll is set, moves its list up at a steady speed (units per second).
/// </summary>
[AddComponentMenu("UI/AutoScroll")]
public class AutoScroll : MonoBehaviour
{
    public UIScrollList list;
    public bool canScroll = false;
    public float speed = 0.5f;

    private Vector3 startPos;

    void Start()
    {
        startPos = list.transform.localPosition;
    }

    void Update()
    {
        if (canScroll)
        {
            list.transform.localPosition += new Vector3(0f, speed * Time.deltaTime, 0f);
        }
    }

    /// <summary>
    /// Puts the list back where it started.
    /// </summary>
    public void Reset()
    {
        list.transform.localPosition = startPos;
    }
}
