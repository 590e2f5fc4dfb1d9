/*
 * A single cell of the quiz board shows the game title, a category heading or a dollar value. When
 * its value is clicked, it spawns a prefab that grows from the cell's position to the centre of
 * the cell's grandparent. SpawnSelection picks either the DailyDouble prefab or the ZoomPiece
 * prefab. Both paths register the spawned object on the game controller, and that registration
 * stops any other cell from spawning until it is cleared. ZoomToScreen and CenterPiece run side by
 * side as coroutines, sharing startPos, endPos, magX and magY, and CenterPiece sets IsZoomed on
 * the spawned object when it lands.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("UI/BoardPiece")]
public class BoardPiece : MonoBehaviour
{
    public SpriteText gameTitle;
    public SpriteText category;
    public SpriteText amountText;
    public SpriteText amountTextBG;
    public UIButton button;

    /// <summary>
    /// Held here until a spawn; SpawnScreenAnswer hands both to the ZoomPiece, which shows the
    /// answer first and appends the question on the next press.
    /// </summary>
    private string sAnswer = string.Empty;
    private string sQuestion = string.Empty;
    /// <summary>
    /// Set by SpawnScreenAnswer and read by CenterPiece to flag the zoom as finished; dailyDouble
    /// plays the same role on the other path.
    /// </summary>
    private ZoomPiece zoomPiece;

    /// <summary>
    /// Filled just before centering starts: startPos is where the spawned piece appears and endPos
    /// is the local origin with the piece's own z. StartCentering turns their difference into magX
    /// and magY.
    /// </summary>
    private Vector3 startPos = Vector3.zero;
    private Vector3 endPos = Vector3.zero;
    private float magX;
    private float magY;
    /// <summary>
    /// With the 0.5 factor in CenterPiece, each step covers one eighth of the offset, so a move
    /// takes about eight steps of 0.05 s.
    /// </summary>
    private float cSpeed = 0.25f;

    private DailyDouble dailyDouble;
    /// <summary>
    /// Chooses between the two spawn paths in SpawnSelection; it is set from outside through
    /// IsDailyDouble.
    /// </summary>
    private bool bIsDailyDouble = false;
    
    /// <summary>
    /// The first five members map to row values in GetAmount; Top and Blank have no case there.
    /// </summary>
    public enum BoardAmount
    {
        _200 = 0,
        _400 = 1,
        _600 = 2,
        _800 = 3,
        _1000 = 4,
        Top = 5,
        Blank = 6,
    };
    public BoardAmount amount = BoardAmount.Blank;
    
    void Start()
    {
        SetDefault();
    }

    public string Answer
    {
        get { return sAnswer; }
        set { sAnswer = value; }
    }

    public string Question
    {
        get { return sQuestion; }
        set { sQuestion = value; }
    }

    public bool IsDailyDouble
    {
        get { return bIsDailyDouble; }
        set { bIsDailyDouble = value; }
    }

    /// <summary>
    /// Runs from Start, so the cell shows only the game title, with its button disabled, until
    /// SetCategoryText or ShowAmount replaces it.
    /// </summary>
    public void SetDefault()
    {
        if (gameTitle != null) { gameTitle.Text = GameManager.GAME; }

        if (category != null) { category.Text = string.Empty; }
        
        if (amountText != null) { amountText.Text = string.Empty; }
        if (amountTextBG != null) { amountTextBG.Text = string.Empty; }
        
        if (button != null) { button.controlIsEnabled = false; }
    }

    public void SetCategoryText(string text)
    {
        if (gameTitle != null) { gameTitle.Text = string.Empty; }
        
        // A null text throws here, since ToUpper is called on it directly.
        if (category != null) { category.Text = text.ToUpper(); }
    }

    public void ShowAmount()
    {
        if (gameTitle != null) { gameTitle.Text = string.Empty; }

        if (category != null) { category.Text = string.Empty; }
        
        if (amountText != null) { amountText.Text = "$" + GetAmount().ToString(); }
        if (amountTextBG != null) { amountTextBG.Text = "$" + GetAmount().ToString(); }
        
        if (button != null)
        {
            // The button calls SpawnSelection by name, but it stays disabled, as SetDefault left
            // it, until EnableButton is called.
            button.scriptWithMethodToInvoke = this;
            button.methodToInvoke = "SpawnSelection";
        }
    }

    private void HideAllText()
    {
        if (gameTitle != null) { gameTitle.Text = string.Empty; }

        if (category != null) { category.Text = string.Empty; }

        if (amountText != null) { amountText.Text = string.Empty; }
        if (amountTextBG != null) { amountTextBG.Text = string.Empty; }
    }

    public void EnableButton()
    {
        button.controlIsEnabled = true;
    }
    
    public void SpawnSelection()
    {
        // Board navigation is switched off before the spawn; ZoomPiece turns it back on when
        // dismissed outside the final round.
        GameManager.Instance.gameController.nav.canUse = false;
        
        if (bIsDailyDouble)
        {
            SpawnDailyDouble();
        }
        else
        {
            SpawnScreenAnswer();
        }
    }

    public void SpawnScreenAnswer()
    {
        // Only one zoomed piece or daily double may exist at a time, and the controller's
        // references act as the lock. DailyDouble clears its own reference before calling back
        // here, so this check lets the answer through.
        if (GameManager.Instance.gameController.ZoomPiece != null || GameManager.Instance.gameController.DailyDouble != null)
        {
            return;
        }
        
        // Disabling the button keeps this cell from being chosen again.
        button.controlIsEnabled = false;
        GameObject clone = Instantiate(ObjectManager.LoadResource("Prefabs/", "ZoomPiece")) as GameObject;
        
        if (clone != null)
        {
            clone.transform.parent = transform.parent.parent;
            // The clone starts at this cell's world x and y, written as local coordinates under
            // the grandparent, and keeps the prefab's z. Zero x and y scale hides it until
            // ZoomToScreen grows it.
            clone.transform.localPosition = new Vector3(transform.position.x, transform.position.y, clone.transform.localPosition.z);
            clone.transform.localScale = new Vector3(0f, 0f, 1f);

            zoomPiece = clone.GetComponent<ZoomPiece>();
            
            if (zoomPiece != null)
            {
                // Registering here closes the lock checked at the top for every other cell.
                GameManager.Instance.gameController.ZoomPiece = zoomPiece;
                
                zoomPiece.SetAnswer(sAnswer);
                zoomPiece.SetQuestion(sQuestion);
                
                StartCoroutine(ZoomToScreen(zoomPiece.transform));
                
                // Read after the position above is set, so the offset to the centre is measured
                // from this cell.
                startPos = zoomPiece.transform.localPosition;
                endPos = new Vector3(0f, 0f, zoomPiece.transform.localPosition.z);
                
                StartCentering(zoomPiece.transform, false);
            }
            else
            {
                Debug.LogError("Why does the ZoomPiece prefab not have the ZoomPiece component?");
            }
        }
        else
        {
            Debug.LogError("What happened to the ZoomPiece prefab???");
        }
        
        // Runs on every path past the guard, including when the prefab or its component is
        // missing, so the cell goes blank once selected.
        HideAllText();
    }

    private void SpawnDailyDouble()
    {
        if (GameManager.Instance.gameController.ZoomPiece != null || GameManager.Instance.gameController.DailyDouble != null)
        {
            return;
        }
        
        // DailyDouble watches this sound's source and, with autoDailyDouble on, moves on when it
        // stops playing.
        SoundManager.Instance.Play("Daily_Double");
        button.controlIsEnabled = false;
        GameObject clone = Instantiate(ObjectManager.LoadResource("Prefabs/", "DailyDouble")) as GameObject;
        
        if (clone != null)
        {
            clone.transform.parent = transform.parent.parent;
            clone.transform.localPosition = new Vector3(transform.position.x, transform.position.y, clone.transform.localPosition.z);
            clone.transform.localScale = new Vector3(0f, 0f, 1f);

            dailyDouble = clone.GetComponent<DailyDouble>();
            
            if (dailyDouble != null)
            {
                GameManager.Instance.gameController.DailyDouble = dailyDouble;
                // Stored so DailyDouble can call SpawnScreenAnswer on this cell when it is
                // dismissed.
                GameManager.Instance.gameController.BoardPiece = this;

                StartCoroutine(ZoomToScreen(dailyDouble.transform));
                
                startPos = dailyDouble.transform.localPosition;
                endPos = new Vector3(0f, 0f, dailyDouble.transform.localPosition.z);
                
                StartCentering(dailyDouble.transform, true);
            }
            else
            {
                Debug.LogError("Why does the DailyDouble prefab not have the DailyDouble component?");
            }
        }
        else
        {
            Debug.LogError("What happened to the DailyDouble prefab???");
        }
        
        HideAllText();
    }

    /// <summary>
    /// Picks a sign for each axis from the direction to the centre. An offset of exactly zero
    /// counts as positive: that axis is already centred and stops at the first step.
    /// </summary>
    private void StartCentering(Transform piece, bool isDailyDouble)
    {
        magX = endPos.x - startPos.x;
        magY = endPos.y - startPos.y;
        
        if (magX >= 0f && magY >= 0f)
        {
            StartCoroutine(CenterPiece(piece, 1f, 1f, isDailyDouble));
        }
        else if (magX < 0f && magY >= 0f)
        {
            StartCoroutine(CenterPiece(piece, -1f, 1f, isDailyDouble));
        }
        else if (magX >= 0f && magY < 0f)
        {
            StartCoroutine(CenterPiece(piece, 1f, -1f, isDailyDouble));
        }
        else if (magX < 0f && magY < 0f)
        {
            StartCoroutine(CenterPiece(piece, -1f, -1f, isDailyDouble));
        }
    }

    private IEnumerator ZoomToScreen(Transform piece)
    {
        // Adds 0.1 to x and y every 0.05 s; from zero scale the tenth step passes 0.99, so growth
        // takes about half a second. The null check ends the loop if the piece is destroyed first.
        while (piece != null && piece.localScale.x < 0.99f)
        {
            piece.localScale += new Vector3(0.1f, 0.1f, 0f);
            
            yield return new WaitForSeconds(0.05f);
        }
    }

    private IEnumerator CenterPiece(Transform piece, float dirX, float dirY, bool isDailyDouble)
    {
        int cond = 0;

        float moveX = dirX;
        float moveY = dirY;
        
        // Example: a piece starting at x = -4 has magX 4 and moves 0.5 per step, reaching 0 after
        // eight steps. The next pass sees it at the target, zeroes moveX and moves nothing, and
        // the pass after that breaks once both axes are zero.
        while (cond < 1)
        {
            if (moveX == 0f && moveY == 0f)
            {
                cond = 1;
                break;
            }
            
            // Comparing against endPos in the direction of travel means an overshoot also counts
            // as arrival.
            if (dirX == 1f)
            {
                if (piece.localPosition.x >= endPos.x)
                {
                    moveX = 0f;
                }
            }
            else
            {
                if (piece.localPosition.x <= endPos.x)
                {
                    moveX = 0f;
                }
            }

            if (dirY == 1f)
            {
                if (piece.localPosition.y >= endPos.y)
                {
                    moveY = 0f;
                }
            }
            else
            {
                if (piece.localPosition.y <= endPos.y)
                {
                    moveY = 0f;
                }
            }
            
            // magX already carries the sign, and moveX is that same sign (dirX) until the axis
            // arrives, then 0. The product is |magX|/8 in the direction of magX, or zero once the
            // axis has arrived.
            piece.localPosition += new Vector3(
                cSpeed * (magX * 0.5f) * moveX * dirX, 
                cSpeed * (magY * 0.5f) * moveY * dirY, 
                0f);

            yield return new WaitForSeconds(0.05f);
        }
        
        if (moveX == 0f && moveY == 0f)
        {
            // Snapping to endPos removes any rounding left by the fixed steps. Setting IsZoomed is
            // what enables the spawned piece's button in its Update.
            piece.localPosition = endPos;

            if (isDailyDouble)
            {
                dailyDouble.IsZoomed = true;
            }
            else
            {
                zoomPiece.IsZoomed = true;
            }
        }
    }
    
    public int GetAmount()
    {
        // The double round doubles each row, so _600 gives 1200 instead of 600. Top and Blank
        // match no case and return -1.
        int amnt = -1;

        switch (amount)
        {
            case BoardAmount._200:
            {
                amnt = GameManager.Instance.gameController.IsDoubleJeopardy() ? 400 : 200;
                break;   
            }
            case BoardAmount._400:
            {
                amnt = GameManager.Instance.gameController.IsDoubleJeopardy() ? 800 : 400;
                break;
            }
            case BoardAmount._600:
            {
                amnt = GameManager.Instance.gameController.IsDoubleJeopardy() ? 1200 : 600;
                break;
            }
            case BoardAmount._800:
            {
                amnt = GameManager.Instance.gameController.IsDoubleJeopardy() ? 1600 : 800;
                break;
            }
            case BoardAmount._1000:
            {
                amnt = GameManager.Instance.gameController.IsDoubleJeopardy() ? 2000 : 1000;
                break;
            }
        }
        
        return amnt;
    }
}
