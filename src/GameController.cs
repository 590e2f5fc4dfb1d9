using UnityEngine;

/// <summary>
/// The game level's controller: it holds the open clue or bonus intro, counts the tiles used, and
/// picks the highlighted tile on A.
/// </summary>
[AddComponentMenu("Game/GameController")]
public class GameController : MonoBehaviour
{
    public enum Round
    {
        First,
        Double,
        Final,
    }

    /// <summary>
    /// Set by the level.
    /// </summary>
    public Round round = Round.First;

    public Camera cam_2d;
    public MenuNavigation nav;

    public ZoomPiece ZoomPiece;
    public DailyDouble DailyDouble;
    public BoardPiece BoardPiece;
    public int SelectedBoards = 0;

    void Awake()
    {
        GameManager.Instance.gameController = this;
    }

    void Update()
    {
        if (ControlsManager.Instance.GetA_Select() && nav.canUse)
        {
            nav.InvokeCurrentButton();
        }

        // With auto think music on, the final clue waits for the music, which starts once the clue
        // has centred.
        if (IsFinalJeopardy() && GameManager.Instance.autoThinkMusic && ZoomPiece != null && ZoomPiece.IsZoomed
            && SoundManager.Instance.GetSource("Think_Music") == null)
        {
            SoundManager.Instance.Play("Think_Music");
        }
    }

    public bool IsDoubleJeopardy()
    {
        return round == Round.Double;
    }

    public bool IsFinalJeopardy()
    {
        return round == Round.Final;
    }
}
