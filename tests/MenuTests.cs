/*
 * Drives the title menu with Program.Apply lines through Do, which runs half a second after each
 * line. It checks that the highlight moves, that the Options panel saves settings into PlayerPrefs
 * and GameManager, that the Credits list scrolls, that Play hands over to the game, and that the
 * on-screen A and B buttons work. Each test first calls Start to load the scenes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void TitleMenuMovesWithArrowsAndStickAndQuitEndsTheProgram()
    {
        Start();
        MenuNavigation nav = Find<MenuNavigation>("Navigation");
        Assert.Equal("Play", Highlighted(nav));
        Assert.Equal(GameManager.GAME, Find<SpriteText>("Logo").Text);

        // DownArrow, player 2's K and player 1's W all move the highlight, so arrows and any
        // player's stick drive this menu.
        Do("DownArrow");
        Assert.Equal("Options", Highlighted(nav));
        Do("K");
        Assert.Equal("Credits", Highlighted(nav));
        Do("W");
        Assert.Equal("Options", Highlighted(nav));

        Do("DownArrow");
        // Two steps below Options passes Credits to the next entry, and Return there ends the
        // program.
        Do("DownArrow");
        Do("Return");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void OptionsBackSavesEachSettingAndTheMuteIsReadAtTheNextStart()
    {
        Start();
        Do("DownArrow");
        // Q is player 1's A, which opens the highlighted Options entry.
        Do("Q");
        Do("set Mute 1");
        Do("set AutoThink 1");
        Do("set AutoBonus 1");
        Do("set Website http://example.org/board");
        Do("set Filename board.txt");
        Assert.Equal("ON", Find<SpriteText>("MuteText").Text);
        Assert.Equal("ON", Find<SpriteText>("AutoThinkText").Text);
        Assert.Equal("ON", Find<SpriteText>("AutoBonusText").Text);
        // Mute acts at once: the theme is silent before the panel closes.
        Assert.Equal(0f, SoundManager.Instance.GetSource("Theme_Music").volume);

        // E, player 1's B, closes the panel; the saved values are checked only after this. A muted
        // theme is stored as 0f, unmuted as 1f.
        Do("E");
        Assert.Equal(0f, PlayerPrefs.GetFloat(GameManager.GAME + "mute"));
        Assert.True(GameManager.Instance.autoThinkMusic);
        Assert.True(GameManager.Instance.autoDailyDouble);
        Assert.Equal("http://example.org/board", GameManager.Instance.websiteURL);
        Assert.Equal("board.txt", GameManager.Instance.filenameWeb);
        Assert.True(Find<MenuNavigation>("Navigation").canUse);

        Engine.Reset();
        Start();
        // The theme starts at full volume and drops to 0 only once the panel opens and reads the
        // saved mute; AutoThink shows OFF, so only the mute came back.
        Assert.Equal(1f, SoundManager.Instance.GetSource("Theme_Music").volume);
        Do("DownArrow");
        Do("Return");
        Assert.Equal("ON", Find<SpriteText>("MuteText").Text);
        Assert.Equal("OFF", Find<SpriteText>("AutoThinkText").Text);
        Assert.Equal(0f, SoundManager.Instance.GetSource("Theme_Music").volume);

        Do("set Mute 0");
        Assert.Equal(1f, SoundManager.Instance.GetSource("Theme_Music").volume);
        Do("set Website http://example.org/other");
        // A set with no value leaves the address empty, and Escape saves the same way E does.
        Do("set Website");
        Do("Escape");
        Assert.Equal(1f, PlayerPrefs.GetFloat(GameManager.GAME + "mute"));
        Assert.Equal(string.Empty, GameManager.Instance.websiteURL);
    }

    [Fact]
    public void CreditsFillTheListFromTheContainersScrollAndBackResetsTheScroll()
    {
        Start();
        Do("DownArrow");
        Do("DownArrow");
        Do("Return");
        UIScrollList list = Find<UIScrollList>("List");
        Assert.Equal(12, list.sceneItems.Length);
        Assert.Equal("Container11", list.sceneItems[11].name);
        // Twelve containers are laid out one unit apart downward, so Container11 sits at y -11.
        Assert.Equal(-11f, list.sceneItems[11].transform.localPosition.y);
        Assert.Equal("v" + GMBase.InstanceBase.Version, Find<SpriteText>("Version").Text);
        Assert.Equal(GameManager.GAME, Find<SpriteText>("Title").Text);

        float scrolled = list.transform.localPosition.y;
        Engine.Run(1f);
        // The list moves upward on its own while the panel is open.
        Assert.True(scrolled > 0f && list.transform.localPosition.y > scrolled);

        Do("Escape");
        // Closing puts the list back at y 0, removes the panel and returns the highlight to
        // Credits.
        Assert.Equal(0f, list.transform.localPosition.y);
        Assert.Null(GameObject.Find("Credits_Panel"));
        Assert.Equal("Credits", Highlighted(Find<MenuNavigation>("Navigation")));

        Do("Return");
        Engine.Run(1f);
        Assert.True(list.transform.localPosition.y > scrolled);
        // The on-screen B closes the credits just as Escape does.
        Do("click B");
        Assert.Null(GameObject.Find("Credits_Panel"));
    }

    [Fact]
    public void PlayFadesTheThemeLoadsTheGameAndDeletesTheMenu()
    {
        Start();
        AudioSource theme = SoundManager.Instance.GetSource("Theme_Music");
        Assert.True(theme.isPlaying);

        Press(KeyCode.Return);
        // Right after Return the theme is still playing but already quieter, which shows the fade
        // has begun.
        Assert.True(theme.isPlaying && theme.volume < 1f);
        Engine.Run(0.5f);
        Assert.False(theme.isPlaying);
        Assert.Null(GameObject.Find(GMBase.MENU));
        Assert.NotNull(Game);
        Assert.Equal("PLANETS", Find<SpriteText>("A0.Category").Text);
        Assert.Equal("A1", Highlighted(Game.nav));
    }

    [Fact]
    public void OnScreenButtonsCallTheMethodsOfTheShownPanelWhenEnabled()
    {
        Start();
        Do("DownArrow");
        Do("click B");
        // B on the title screen changes nothing.
        Assert.NotNull(GameObject.Find("TitleScreen"));

        Do("click A");
        Assert.NotNull(GameObject.Find("Options_Panel"));
        Do("click A");
        // A second A while the options panel is open keeps it open.
        Assert.NotNull(GameObject.Find("Options_Panel"));

        Do("click B");
        Assert.Null(GameObject.Find("Options_Panel"));
        Assert.NotNull(GameObject.Find("TitleScreen"));
        Assert.True(Find<UIButton>("A").controlIsEnabled);
        // Back on the title, only A is enabled; A then reopens the options and B closes them
        // again.
        Assert.False(Find<UIButton>("B").controlIsEnabled);

        Do("click A");
        Do("click B");
        Assert.Null(GameObject.Find("Options_Panel"));
    }
}
