/*
 * After one frame, the options panel copies the manager's settings into three on/off sliders and
 * two text fields. From then on, each frame it keeps the ON/OFF labels in step with the sliders,
 * applies mute when its slider changes, and copies the text fields to the manager. The auto
 * daily-double and auto think-music flags are written back only on Back, along with the volume,
 * which is stored in PlayerPrefs under the game name plus "mute".
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("UI/OptionsMenu")]
public class OptionsMenu : MonoBehaviour
{
    public GameObject backButton;
    public UISlider mute;
    public SpriteText muteText;
    public UISlider autoThink;
    public SpriteText autoThinkText;
    public UISlider autoDaily;
    public SpriteText autoDailyText;
    public UITextField website;
    public UITextField filename;
    
    private bool canUpdate = false;
    
    private float fMute;
    
    private string sWebsite = string.Empty;
    private string sFilename = string.Empty;
    
    void OnEnable()
    {
        if (GameManager.Instance.controller != null)
        {
            GameManager.Instance.controller.SetSelectButtonMethod(null, string.Empty);
            GameManager.Instance.controller.SetBackButtonMethod(this, "Back");
        }
    }
    
    IEnumerator Start()
    {
        ObjectManager.Set_Active(backButton, false);

        // Waiting a frame lets other Start methods run first; canUpdate stays false until the
        // reads below finish, so Update handles only the back input meanwhile.
        yield return null;
        
        if (autoThink != null)
        {
            autoThink.Value = GameManager.Instance.autoThinkMusic ? 1f : 0f;
            autoThinkText.Text = GameManager.Instance.autoThinkMusic ? "ON" : "OFF";
        }
        
        if (autoDaily != null)
        {
            autoDaily.Value = GameManager.Instance.autoDailyDouble ? 1f : 0f;
            autoDailyText.Text = GameManager.Instance.autoDailyDouble ? "ON" : "OFF";
        }
        
        if (mute != null)
        {
            if (PlayerPrefs.HasKey(GameManager.GAME + "mute"))
            {
                SoundManager.Instance.globalVolume = PlayerPrefs.GetFloat(GameManager.GAME + "mute");
            }

            // Volume below 0.5 counts as muted, and a muted slider reads 1, so a saved volume of 0
            // shows ON.
            bool bMute = SoundManager.Instance.globalVolume < 0.5;
            mute.Value = bMute ? 1f : 0f;
            muteText.Text = bMute ? "ON" : "OFF";
        }
        
        if (website != null)
        {
            if (GameManager.Instance.websiteURL != string.Empty)
            {
                sWebsite = GameManager.Instance.websiteURL;
                website.Text = sWebsite;
            }
            else
            {
                // With no stored value, the field's own text becomes the starting value that
                // SaveWeb compares against.
                sWebsite = website.Text;
            }
        }
        
        if (filename != null)
        {
            if (GameManager.Instance.filenameWeb != string.Empty)
            {
                sFilename = GameManager.Instance.filenameWeb;
                filename.Text = sFilename;
            }
            else
            {
                sFilename = filename.Text;
            }
        }

        canUpdate = true;
    }
    
    void Update()
    {
        if (ControlsManager.Instance.GetB_Select())
        {
            Back();
        }
        
        if (!canUpdate) { return; }

        if (mute != null && muteText != null)
        {
            // Mute acts only on a change from the previous frame's value, and only at exactly 0 or
            // 1. fMute starts at 0, so a slider that Start set to 1 calls MuteAll on the first
            // update pass.
            if (mute.Value != fMute)
            {
                if (mute.Value == 0f)
                {
                    muteText.Text = "OFF";
                    SoundManager.Instance.UnMuteAll();
                }
                else if (mute.Value == 1f)
                {
                    muteText.Text = "ON";
                    SoundManager.Instance.MuteAll();
                }
            }
        }
        
        if (autoDaily != null && autoDailyText != null)
        {
            // These labels follow the slider every frame, but the manager's flags are written only
            // in Back.
            if (autoDaily.Value == 0f)
            {
                autoDailyText.Text = "OFF";
            }
            else if (autoDaily.Value == 1f)
            {
                autoDailyText.Text = "ON";
            }
        }

        if (autoThink != null && autoThinkText != null)
        {
            if (autoThink.Value == 0f)
            {
                autoThinkText.Text = "OFF";
            }
            else if (autoThink.Value == 1f)
            {
                autoThinkText.Text = "ON";
            }
        }
        
        if (website != null && filename != null)
        {
            // Runs every frame, so the manager sees edits as they are typed.
            SaveWeb();
        }
        
        // Recorded after the checks so the next frame compares against this one.
        if (mute != null) { fMute = mute.Value; }
    }
    
    private void Back()
    {
        GameManager.Instance.controller.TransitionToMainMenu();
        
        // Before Start has read the settings into the sliders there is nothing to save.
        if (!canUpdate) { return; }
        SaveMute();
        SaveDailyChange();
        SaveThinkChange();
    }

    private void SaveMute()
    {
        // Stores whatever globalVolume holds at this point; Start reads it back under the same
        // key.
        PlayerPrefs.SetFloat(GameManager.GAME + "mute", SoundManager.Instance.globalVolume);
    }

    private void SaveDailyChange()
    {
        // Only an exact 1 counts as on; SaveThinkChange follows the same rule.
        GameManager.Instance.autoDailyDouble = autoDaily.Value == 1f;
    }

    private void SaveThinkChange()
    {
        GameManager.Instance.autoThinkMusic = autoThink.Value == 1f;
    }
    
    /// <summary>
    /// A field is copied to the manager when it differs from its starting value, or once the
    /// manager holds a value, so that typing the starting value back is saved too.
    /// </summary>
    private void SaveWeb()
    {
        if (website.Text != sWebsite || GameManager.Instance.websiteURL != string.Empty)
        {
            GameManager.Instance.websiteURL = website.Text;
        }
        
        if (filename.Text != sFilename || GameManager.Instance.filenameWeb != string.Empty)
        {
            GameManager.Instance.filenameWeb = filename.Text;
        }
    }
}
