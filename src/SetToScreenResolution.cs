/*
 * Scales its object to cover an orthographic camera's view, taking the camera from a ManualSprite,
 * else a UIButton, else renderCam, else the main camera.
 */
using UnityEngine;

[AddComponentMenu("UI/SetToScreenResolution")]
public class SetToScreenResolution : MonoBehaviour
{
    ManualSprite spr;
    UIButton ub;
    Camera cam;

    float screenWidth;
    float screenHeight;
    
    public float zScale = 1f;
    
    public Camera renderCam
    {
        get { return cam; }
        set { cam = value; }
    }

    void Start()
    {
        float width = Screen.width;
        float height = Screen.height;
        
        spr = this.gameObject.GetComponent<ManualSprite>();
        ub = this.gameObject.GetComponent<UIButton>();
        
        // A camera set through renderCam is used only when neither component is present.
        if (spr != null)
        {
            cam = spr.renderCamera;
        }
        else if (ub != null)
        {
            cam = ub.renderCamera;
        }
        else if (cam == null)
        {
            cam = Camera.main;
        }
        
        // Example: orthographic size 5 at 1920x1080 gives 10 units tall and about 17.8 wide.
        screenHeight = cam.orthographicSize * 2f;
        screenWidth = screenHeight * (width / height);
        
        transform.localScale = new Vector3(screenWidth, screenHeight, zScale);
    }
}
