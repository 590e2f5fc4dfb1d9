/*
 * An answer card spawned by BoardPiece shows the answer, and once centering sets IsZoomed its
 * button and the A input become live. The first press appends the question below the answer. The
 * second counts the cell as selected, clears the controller's reference, stops the think music
 * and, outside the final round, re-enables navigation, then destroys the card.
 */
using UnityEngine;

[AddComponentMenu("UI/ZoomPiece")]
public class ZoomPiece : MonoBehaviour
{
    public UIButton button;
    public SpriteText answerText;
    public SpriteText answerTextBG;

    private bool bAppendedQuestion = false;
    private bool bIsZoomed = false;
    private string sQuestion = string.Empty;
    
    public bool IsZoomed
    {
        get { return bIsZoomed; }
        set { bIsZoomed = value; }
    }

    void Start()
    {
        ManualSprite spr = gameObject.GetComponentInChildren<ManualSprite>();
        
        if (spr != null)
        {
            spr.renderCamera = GameManager.Instance.gameController.cam_2d;
        }
        
        if (button != null)
        {
            button.renderCamera = GameManager.Instance.gameController.cam_2d;
            // Disabled here; Update enables it each frame once IsZoomed is set.
            button.controlIsEnabled = false;
            button.scriptWithMethodToInvoke = this;
            button.methodToInvoke = "AppendQuestion";
        }
    }
    
    public void SetAnswer(string text)
    {
        if (answerText != null) { answerText.Text = text; }
        if (answerTextBG != null) { answerTextBG.Text = text; }
    }
    
    public void SetQuestion(string text)
    {
        sQuestion = text;
    }

    public void AppendQuestion()
    {
        // final jeopardy
        if (GameManager.Instance.gameController.IsFinalJeopardy())
        {
            // start the sound, but more needs to happen before it's destroyed
            if (SoundManager.Instance.GetSource("Think_Music") == null)
            {
                // With autoThinkMusic on, this branch plays nothing, so presses do nothing until a
                // Think_Music source exists.
                if ( ! GameManager.Instance.autoThinkMusic)
                {
                    SoundManager.Instance.Play("Think_Music");
                }
                return;
            }
            
            // if the think music plays in the background, can't proceed
            if (SoundManager.Instance.GetSource("Think_Music") != null)
            {
                // In the final round without auto music, the first press starts the music, presses
                // while it plays are ignored, and the first press after it ends appends the
                // question.
                if (SoundManager.Instance.GetSource("Think_Music").isPlaying)
                {
                    return;
                }
            }
        }

        // last stretch before destruction
        if (bAppendedQuestion)
        {
            // Counted on the press that dismisses the card, not when it was opened.
            GameManager.Instance.gameController.SelectedBoards++;
            GameManager.Instance.gameController.ZoomPiece = null;
            SoundManager.Instance.Stop("Think_Music");
            
            if ( ! GameManager.Instance.gameController.IsFinalJeopardy())
            {
                GameManager.Instance.gameController.nav.canUse = true;
            }
            
            Destroy(gameObject);
        }
        else
        {
            // append the question
            if (answerText != null)
            {
                // The answer and question are joined by a dash on its own line.
                answerText.Text += "\n-\n" + sQuestion;
            }
            
            if (answerTextBG != null)
            {
                answerTextBG.Text += "\n-\n" + sQuestion;
            }
            
            bAppendedQuestion = true;
        }
    }

    void Update()
    {
        if (button != null && bIsZoomed)
        {
            button.controlIsEnabled = true;
        }
        else if (button != null)
        {
            button.controlIsEnabled = false;
        }

        if (button != null && button.controlIsEnabled && ControlsManager.Instance.GetA_Select())
        {
            AppendQuestion();
        }
    }
}
