/*
 * A daily-double card spins about its x axis while flying to the centre, then stops upright and
 * becomes clickable once BoardPiece sets IsZoomed. Pressing it, or the daily-double sound
 * finishing while autoDailyDouble is on, hands control to the BoardPiece stored on the game
 * controller, which spawns the answer card. The card then destroys itself.
 */
using UnityEngine;

[AddComponentMenu("UI/DailyDouble")]
public class DailyDouble : MonoBehaviour
{
    public UIButton button;
    public SetToScreenResolution setToScreen;

    private float fRotX;
    private bool bIsZoomed = false;
    
    public bool IsZoomed
    {
        get { return bIsZoomed; }
        set { bIsZoomed = value; }
    }

    void Start()
    {
        if (setToScreen != null)
        {
            setToScreen.renderCam = GameManager.Instance.gameController.cam_2d;
        }
        
        if (button != null)
        {
            button.renderCamera = GameManager.Instance.gameController.cam_2d;
            button.controlIsEnabled = false;
            button.scriptWithMethodToInvoke = this;
            button.methodToInvoke = "DoDailyDouble";
        }
    }

    private void DoDailyDouble()
    {
        // Cleared first because SpawnScreenAnswer returns early while this reference is set.
        GameManager.Instance.gameController.DailyDouble = null;
        GameManager.Instance.gameController.BoardPiece.SpawnScreenAnswer();
        GameManager.Instance.gameController.BoardPiece = null;
        
        Destroy(gameObject);
    }
    
    private void DoRotate()
    {
        if (bIsZoomed)
        {
            transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            return;
        }
        
        // Decreases by 500 degrees per second of smoothed frame time.
        fRotX -= Time.smoothDeltaTime * 500f;
        
        transform.localEulerAngles = new Vector3(fRotX, 0f, 0f);
    }

    void Update()
    {
        // Re-evaluated every frame, so the button is enabled only after centering finishes.
        if (button != null && bIsZoomed)
        {
            button.controlIsEnabled = true;
        }
        else if (button != null)
        {
            button.controlIsEnabled = false;
        }
        
        DoRotate();
        
        // auto double
        if (GameManager.Instance.autoDailyDouble && SoundManager.Instance.GetSource("Daily_Double") != null)
        {
            if (!SoundManager.Instance.GetSource("Daily_Double").isPlaying)
            {
                DoDailyDouble();
            }
        }

        if (button != null && button.controlIsEnabled && ControlsManager.Instance.GetA_Select())
        {
            DoDailyDouble();
        }
    }
}
