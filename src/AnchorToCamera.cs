using UnityEngine;

/// <summary>
/// Places this object at a point of the camera's view, in view units: (0, 0) is the lower-left
/// corner and (1, 1) the upper-right. The view's size comes from the orthographic size and the
/// screen's aspect, as in SetToScreenResolution.
/// </summary>
[AddComponentMenu("UI/AnchorToCamera")]
public class AnchorToCamera : MonoBehaviour
{
    public Camera cam;
    public Vector2 anchor = new Vector2(1f, 0f);

    public void SetAnchor()
    {
        Camera view = cam != null ? cam : Camera.main;

        float height = view.orthographicSize * 2f;
        float width = height * ((float)Screen.width / Screen.height);
        Vector3 centre = view.transform.position;

        transform.position = new Vector3(centre.x + (anchor.x - 0.5f) * width, centre.y + (anchor.y - 0.5f) * height, transform.position.z);
    }
}
