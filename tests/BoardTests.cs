/*
 * Board tests that check how tiles show their amounts and categories, how a picked clue zooms to
 * the centre and closes, how the Final round waits on the think music, and how a Daily Double
 * intro gives way to its clue. Every test runs one round and drives it with key presses, clicks
 * and fixed-step frames.
 */
using UnityEngine;
using Xunit;

public class BoardTests : SceneTest
{
    [Fact]
    public void TilesShowTheTitleThenDoubledAmountsAndPickingZoomsTheClueToTheCentre()
    {
        Scenes.round = GameController.Round.Double;
        Start();
        Press(KeyCode.Return);
        Engine.Frame();
        // One frame after Return, the tiles still show the game title.
        Assert.Equal(GameManager.GAME, Find<SpriteText>("C3.Title").Text);
        // At the default step of 1/60 s this is 30 frames, enough for the titles to clear and the
        // amounts to appear. The expected Double round amounts are row × 400: row 1 gives $400 and
        // row 3 gives $1200.
        Engine.Run(0.5f);
        Assert.Equal(string.Empty, Find<SpriteText>("C3.Title").Text);
        Assert.Equal("$400", Find<SpriteText>("A1.Amount").Text);
        Assert.Equal("$1200", Find<SpriteText>("C3.Amount").Text);
        Assert.Equal("NUMBERS", Find<SpriteText>("C0.Category").Text);

        Press(KeyCode.Return);
        ZoomPiece clue = Game.ZoomPiece;
        // Straight after the pick, the clue still sits near its tile, left of the centre and
        // small, and board navigation is blocked while it zooms.
        Assert.True(clue.transform.localPosition.x < -3f && clue.transform.localScale.x < 0.5f);
        Assert.False(Game.nav.canUse);
        Engine.Run(0.5f);
        Assert.Equal(Vector3.zero, clue.transform.localPosition);
        Assert.True(clue.transform.localScale.x >= 0.99f);
        Assert.True(clue.IsZoomed && clue.button.controlIsEnabled);
        Assert.Equal("Closest to the Sun", clue.answerText.Text);
        // The amount of a picked tile is cleared so it cannot be picked twice.
        Assert.Equal(string.Empty, Find<SpriteText>("A1.Amount").Text);
    }

    [Fact]
    public void ConfirmingAClueAddsTheResponseThenClosesItAndGivesTheBoardBack()
    {
        StartGame(GameController.Round.First);
        Do("Return");
        ZoomPiece clue = Game.ZoomPiece;
        Do("Return");
        Assert.Equal("Closest to the Sun\n-\nWhat is Mercury?", clue.answerText.Text);

        Do("click ClueButton");
        // Uses the engine's == on purpose: a destroyed clue compares equal to null there, while
        // Assert.Null checks the plain reference and would fail.
        Assert.True(clue == null);
        Assert.Equal(1, Game.SelectedBoards);
        Assert.True(Game.nav.canUse);

        Do("Return");
        // Return on the board with no clue open must not open one.
        Assert.Null(Game.ZoomPiece);
    }

    [Fact]
    public void FinalClueWaitsForTheThinkMusicStartedByTheFirstConfirmWhenAutoIsOff()
    {
        StartGame(GameController.Round.Final);
        Do("Return");
        ZoomPiece clue = Game.ZoomPiece;
        Assert.Null(SoundManager.Instance.GetSource("Think_Music"));

        Do("Return");
        Assert.True(SoundManager.Instance.GetSource("Think_Music").isPlaying);
        // While the think music plays, Return does not reveal the response.
        Do("Return");
        Assert.Equal("Closest to the Sun", clue.answerText.Text);

        Engine.Run(3f);
        Do("Return");
        Assert.Equal("Closest to the Sun\n-\nWhat is Mercury?", clue.answerText.Text);
        Do("Return");
        Assert.True(clue == null);
        Assert.False(Game.nav.canUse);
    }

    [Fact]
    public void FinalClueStartsTheThinkMusicByItselfWhenAutoIsOn()
    {
        StartGame(GameController.Round.Final);
        GameManager.Instance.autoThinkMusic = true;
        Do("Return");
        ZoomPiece clue = Game.ZoomPiece;
        Assert.True(SoundManager.Instance.GetSource("Think_Music").isPlaying);
        Do("Return");
        Assert.Equal("Closest to the Sun", clue.answerText.Text);

        Engine.Run(3f);
        Do("Return");
        Assert.Equal("Closest to the Sun\n-\nWhat is Mercury?", clue.answerText.Text);
    }

    [Fact]
    public void BonusTileSpinsItsIntroToTheCentreAndConfirmSwapsItForTheClue()
    {
        StartGame(GameController.Round.First);
        Do("DownArrow");
        Do("Return");
        DailyDouble bonus = Game.DailyDouble;
        Assert.True(SoundManager.Instance.GetSource("Daily_Double").isPlaying);
        Assert.True(bonus.IsZoomed && bonus.button.controlIsEnabled);
        Assert.Equal(Vector3.zero, bonus.transform.localPosition);
        Assert.Equal(10f, Find<SetToScreenResolution>("Backdrop").transform.localScale.y);

        Do("Return");
        Assert.True(bonus == null);
        Assert.Null(Game.DailyDouble);
        Assert.Equal("The largest planet", Game.ZoomPiece.answerText.Text);
    }

    [Fact]
    public void BonusIntroGivesWayToTheClueWhenItsSoundEndsWithAutoBonusOn()
    {
        StartGame(GameController.Round.First);
        GameManager.Instance.autoDailyDouble = true;
        Do("DownArrow");
        Do("Return");
        Assert.NotNull(Game.DailyDouble);

        // With the auto bonus on, the intro should leave by itself once its sound ends, within 180
        // frames.
        Engine.Run(3f);
        Assert.Null(Game.DailyDouble);
        Assert.Equal("The largest planet", Game.ZoomPiece.answerText.Text);
    }

    [Fact]
    public void ATileOnTheCentreLineStillCentresItsClue()
    {
        StartGame(GameController.Round.First);
        Do("RightArrow");
        Do("Return");
        // B1 sits at world x 0, on the centre line, yet its clue must still end zoomed at the
        // origin.
        Assert.Equal(0f, Find<BoardPiece>("B1").transform.position.x);
        Assert.True(Game.ZoomPiece.IsZoomed && Game.ZoomPiece.button.controlIsEnabled);
        Assert.Equal(Vector3.zero, Game.ZoomPiece.transform.localPosition);
    }
}
