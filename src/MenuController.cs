/*
 * The main menu becomes GameManager's controller, waits one frame, then shows the title screen,
 * starts the theme music and begins reading input. While navigation is usable, each frame it
 * rebinds the A button to whichever method name the navigation reports for the current entry,
 * invoked on this object. Options and Credits switch navigation off, which stops that rebinding,
 * so the opened panel's own bindings hold until TransitionToMainMenu turns it back on.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("UI/MenuController")]
public class MenuController : MonoBehaviour
{
    public MenuNavigation nav;
    public UIPanelManager panelManager;
    public SpriteText logoText;
    public UIButton aButton;
    public UIButton bButton;
    public AnchorToCamera atc_Btns;

    private bool waiting = true;
    
    void Awake()
    {
        GameManager.Instance.Awake();
        ControlsManager.Instance.Awake();
        
        // Quitting is blocked on the menu and allowed again in Play.
        GameManager.Instance.canQuit = false;
    }

    IEnumerator Start()
    {
        // Panels bind their buttons through this reference in OnEnable.
        GameManager.Instance.controller = this;
        
        logoText.Text = GameManager.GAME;
        
        yield return null; /// HACK: don't worry about initial positioning (because we're modifying the element's localPosition)
        
        IntroFinished();
        
        GameManager.Instance.skipMenuIntro = false;
        
        if (atc_Btns != null)
        {
            atc_Btns.SetAnchor();
        }
    }
    
    void Update()
    {
        // Input is ignored until IntroFinished clears waiting.
        if (!waiting)
        {
            CheckInput();
            UpdateButtons();
        }
    }

    private void CheckInput()
    {
        // Select button
        if (ControlsManager.Instance.GetA_Select() && nav.canUse)
        {
            nav.InvokeCurrentButton();
        }
    }
    
    private void UpdateButtons()
    {
        if (nav.canUse)
        {
            SetSelectButtonMethod(this, nav.GetCurrentButtonMethod());
            SetBackButtonMethod(null, string.Empty);
        }
    }

    public void IntroFinished()
    {
        waiting = false;
        nav.canUse = true;
        
        ScreenButtonState(true);
        SetState(aButton, true);
        SetState(bButton, false);
        
        panelManager.BringInImmediate("TitleScreen");
        
        SoundManager.Instance.Play("Theme_Music", true);
    }
    
    private void Play()
    {
        GameManager.Instance.canQuit = true;
        SoundManager.Instance.FadeOut("Theme_Music", 0.05f);
        // Loads the game level and unloads the menu; the theme music is faded rather than stopped.
        GameManager.Instance.LoadAndDelete(GameManager.LEVEL_GAME, GMBase.MENU);
    }

    private void Options()
    {
        nav.canUse = false;
        
        panelManager.BringIn("Options_Panel");
        
        SetState(aButton, false);
        SetState(bButton, true);
    }

    private void Credits()
    {
        nav.canUse = false;
        
        panelManager.BringIn("Credits_Panel");
        
        SetState(aButton, false);
        SetState(bButton, true);
    }

    private void Quit()
    {
        Application.Quit();
    }

    public void TransitionToMainMenu()
    {
        // Re-enabling navigation lets UpdateButtons rebind the A button again on the next frame.
        nav.canUse = true;

        SetState(aButton, true);
        SetState(bButton, false);
        
        panelManager.BringIn("TitleScreen");
    }

    public void ScreenButtonState(bool state)
    {
        if (aButton != null) { ObjectManager.Set_Active(aButton.gameObject, state); }
        if (bButton != null) { ObjectManager.Set_Active(bButton.gameObject, state); }
    }
    
    /// <summary>
    /// These helpers forward to GameManager; the method setters always target aButton for select
    /// and bButton for back.
    /// </summary>
    public void SetState(UIButton button, bool state)
    {
        GameManager.Instance.SetMenuButtonState(button, state);
    }
    
    public void SetSelectButtonMethod(MonoBehaviour script, string method)
    {
        GameManager.Instance.SetButtonMethod(aButton, script, method);
    }
    
    public void SetBackButtonMethod(MonoBehaviour script, string method)
    {
        GameManager.Instance.SetButtonMethod(bButton, script, method);
    }
    
    void OnDestroy()
    {
        StopAllCoroutines();
    }
}
