/*
 * Builds in code the menu hierarchy, the game level and two prefabs. Load registers the prefabs as
 * resources and the game level as a builder that runs when that level is loaded, then builds the
 * menu at once. Other code and console commands find objects by the names given here. The game
 * level copies round when built and fills its tiles a moment later through a coroutine.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Builds in code what the editor's scenes and prefabs hold: the menu scene, the game level and
/// the two prefabs that the board spawns.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set from the command line before Load and read only when the game level is built, so later
    /// changes do not reach a level already made.
    /// </summary>
    public static GameController.Round round = GameController.Round.First;

    /// <summary>
    /// One per board column; the index matches the first index of clues.
    /// </summary>
    private static readonly string[] categories = { "Planets", "Rivers", "Numbers" };

    /// <summary>
    /// Clue and response of each amount tile, by column.
    /// </summary>
    private static readonly string[,,] clues =
    {
        {
            { "Closest to the Sun", "What is Mercury?" },
            { "The largest planet", "What is Jupiter?" },
            { "Its rings are the best known", "What is Saturn?" },
        },
        {
            { "It flows through Cairo", "What is the Nile?" },
            { "It carries the most water", "What is the Amazon?" },
            { "It flows through Vienna and Budapest", "What is the Danube?" },
        },
        {
            { "The square root of 81", "What is 9?" },
            { "The sides of a hexagon", "What is 6?" },
            { "The first prime above 10", "What is 11?" },
        },
    };

    /// <summary>
    /// After the opening line, the entries alternate between a heading and a name; each becomes one
    /// text item of the credits list.
    /// </summary>
    private static readonly string[] credits =
    {
        "A quiz-board game", "Design", "The studio", "Programming", "The studio", "Art",
        "The studio", "Sound", "The studio", "Testing", "The studio", "Thanks for playing",
    };

    /// <summary>
    /// Registers the prefabs and the game level, then builds the menu scene.
    /// </summary>
    public static void Load()
    {
        // Registered under the full path, folder and name joined, the same form in which
        // ObjectManager.LoadResource builds its path.
        Resources.Register("Prefabs/ZoomPiece", ZoomPiecePrefab());
        Resources.Register("Prefabs/DailyDouble", DailyDoublePrefab());
        // Only the builder is registered here; BuildGame runs when the level is loaded, for
        // example through GameManager.LoadAndDelete.
        Engine.RegisterLevel(GameManager.LEVEL_GAME, BuildGame);
        BuildMenu();
    }

    private static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    private static T Add<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent, 0f, 0f).AddComponent<T>();
    }

    private static SpriteText Text(string name, Transform parent, string text)
    {
        SpriteText sprite = Add<SpriteText>(name, parent);
        sprite.Text = text;
        return sprite;
    }

    private static UIButton Button(string name, Transform parent, MonoBehaviour script, string method)
    {
        UIButton button = Add<UIButton>(name, parent);
        button.scriptWithMethodToInvoke = script;
        button.methodToInvoke = method;
        // The label repeats the button's name, so Print lists each button by it.
        button.gameObject.AddComponent<SpriteText>().Text = name;
        return button;
    }

    public static void BuildMenu()
    {
        // The root is named GMBase.MENU so that code looking objects up by name, such as
        // GameManager.LoadAndDelete, can find the whole menu.
        Transform root = Make(GMBase.MENU, null, 0f, 0f).transform;
        Add<Camera>("Camera", root);

        MenuController menu = Add<MenuController>("MenuController", root);
        menu.panelManager = Add<UIPanelManager>("Panels", root);

        Transform title = Make("TitleScreen", menu.panelManager.transform, 0f, 0f).transform;
        menu.logoText = Text("Logo", title, string.Empty);
        menu.nav = Add<MenuNavigation>("Navigation", title);
        menu.nav.buttonHighlight = Make("Highlight", title, 0f, 0f).transform;
        string[] entries = { "Play", "Options", "Credits", "Quit" };
        MenuNavigation.NavigationRow row = new MenuNavigation.NavigationRow();
        row.columns = new Transform[entries.Length];
        // Entry i sits at y = 1 - i, giving 1, 0, -1 and -2 from Play down to Quit; each button
        // calls the menu controller's method of the same name.
        for (int i = 0; i < entries.Length; i++)
        {
            row.columns[i] = Button(entries[i], title, menu, entries[i]).transform;
            row.columns[i].localPosition = new Vector3(0f, 1f - i, 0f);
        }
        // The four buttons form a single navigation row.
        menu.nav.rows = new MenuNavigation.NavigationRow[] { row };

        OptionsMenu options = Add<OptionsMenu>("Options_Panel", menu.panelManager.transform);
        // Panels start hidden. The panel manager shows a child by its object name, so these panel
        // names are what it matches, and showing one also hides TitleScreen, a sibling under the
        // same manager.
        options.gameObject.SetActive(false);
        options.mute = Add<UISlider>("Mute", options.transform);
        options.muteText = Text("MuteText", options.transform, string.Empty);
        options.autoThink = Add<UISlider>("AutoThink", options.transform);
        options.autoThinkText = Text("AutoThinkText", options.transform, string.Empty);
        // The slider for the automatic bonus setting is named AutoBonus, which is the name a set
        // command must use.
        options.autoDaily = Add<UISlider>("AutoBonus", options.transform);
        options.autoDailyText = Text("AutoBonusText", options.transform, string.Empty);
        options.website = Add<UITextField>("Website", options.transform);
        options.filename = Add<UITextField>("Filename", options.transform);

        CreditsPanel creditsPanel = Add<CreditsPanel>("Credits_Panel", menu.panelManager.transform);
        creditsPanel.gameObject.SetActive(false);
        creditsPanel.version = Text("Version", creditsPanel.transform, string.Empty);
        creditsPanel.gameTitle = Text("Title", creditsPanel.transform, string.Empty);
        creditsPanel.scroll = creditsPanel.gameObject.AddComponent<AutoScroll>();
        creditsPanel.scroll.list = Add<UIScrollList>("List", creditsPanel.transform);
        for (int i = 0; i < credits.Length; i++)
        {
            // Indices below 10 get a padded zero, so the names run Container00 to Container09,
            // then Container10 and Container11.
            Text((i < 10 ? "Container0" : "Container") + i, creditsPanel.scroll.list.transform, credits[i]);
        }

        menu.atc_Btns = Add<AnchorToCamera>("Buttons", root);
        // With no script and no method name, tapping A or B does nothing until a method is
        // assigned, as GameManager.SetButtonMethod can do.
        menu.aButton = Button("A", menu.atc_Btns.transform, null, string.Empty);
        menu.bButton = Button("B", menu.atc_Btns.transform, null, string.Empty);
        menu.bButton.transform.localPosition = new Vector3(-1f, 0f, 0f);
    }

    /// <summary>
    /// The game level: a board of three columns, a category tile over three amount tiles each, the
    /// middle column on the screen's vertical centre line. The board is filled once its tiles have
    /// started.
    /// </summary>
    public static void BuildGame()
    {
        Transform root = Make(GameManager.LEVEL_GAME, null, 0f, 0f).transform;
        GameController game = Add<GameController>("GameController", root);
        // Copies the round chosen before loading; the controller never sees later changes to
        // Scenes.round.
        game.round = round;
        game.cam_2d = Add<Camera>("Camera2D", root);
        game.nav = Add<MenuNavigation>("BoardNavigation", root);
        game.nav.direction = MenuNavigation.NavDirection.Both;
        game.nav.buttonHighlight = Make("BoardHighlight", root, 0f, 0f).transform;
        // Three navigation rows, one per amount row; the category tiles are not navigable.
        game.nav.rows = new MenuNavigation.NavigationRow[3];

        Transform board = Make("Board", root, 0f, 0f).transform;
        // Indexed [column, row], where row 0 is the category tile and rows 1 to 3 are the amount
        // tiles.
        BoardPiece[,] tiles = new BoardPiece[3, 4];
        for (int c = 0; c < 3; c++)
        {
            // Columns sit at x = -4, 0 and 4.
            Transform column = Make("Column" + c, board, -4f + 4f * c, 0f).transform;
            for (int r = 0; r < 4; r++)
            {
                // Column letter plus row digit: column 1, row 2 gives B2, and A0 is the first
                // category tile.
                string name = (char)('A' + c) + r.ToString();
                // Rows sit at y = 3, 1, -1 and -3 from the top down.
                BoardPiece tile = Make(name, column, 0f, 3f - 2f * r).AddComponent<BoardPiece>();
                // Row 0 gets the Top amount; rows 1 to 3 get the BoardAmount values 0, 1 and 2 by
                // cast.
                tile.amount = r == 0 ? BoardPiece.BoardAmount.Top : (BoardPiece.BoardAmount)(r - 1);
                tile.gameTitle = Text(name + ".Title", tile.transform, string.Empty);
                tile.category = Text(name + ".Category", tile.transform, string.Empty);
                tile.amountText = Text(name + ".Amount", tile.transform, string.Empty);
                tile.button = tile.gameObject.AddComponent<UIButton>();
                tiles[c, r] = tile;
            }
        }
        for (int r = 0; r < 3; r++)
        {
            game.nav.rows[r] = new MenuNavigation.NavigationRow();
            // Navigation row r holds the amount tiles of board row r + 1 from the three columns,
            // so moving along a row crosses the columns.
            game.nav.rows[r].columns = new Transform[] { tiles[0, r + 1].transform, tiles[1, r + 1].transform, tiles[2, r + 1].transform };
        }

        // The coroutine's first step only waits, so no tile is filled during the build itself.
        game.StartCoroutine(FillBoard(tiles));
    }

    /// <summary>
    /// Waits a moment, while the tiles show the title, then gives each its category or clue; A2
    /// is the bonus tile.
    /// </summary>
    private static IEnumerator FillBoard(BoardPiece[,] tiles)
    {
        // 0.1 seconds, well within the half second that Main runs after each command.
        yield return new WaitForSeconds(0.1f);

        for (int c = 0; c < 3; c++)
        {
            tiles[c, 0].SetCategoryText(categories[c]);
            for (int r = 1; r < 4; r++)
            {
                // Index 0 of each clue entry, the clue text, goes to Answer, and index 1, the
                // response, goes to Question.
                tiles[c, r].Answer = clues[c, r - 1, 0];
                tiles[c, r].Question = clues[c, r - 1, 1];
                // True only for column 0, row 2, the tile named A2.
                tiles[c, r].IsDailyDouble = c == 0 && r == 2;
                tiles[c, r].ShowAmount();
                // A tile's button is enabled only after its clue and amount are set.
                tiles[c, r].EnableButton();
            }
        }
    }

    private static GameObject ZoomPiecePrefab()
    {
        ZoomPiece zoom = new GameObject("ZoomPiece").AddComponent<ZoomPiece>();
        zoom.button = Add<UIButton>("ClueButton", zoom.transform);
        zoom.answerText = Text("Clue", zoom.transform, string.Empty);
        zoom.answerTextBG = Text("ClueShadow", zoom.transform, string.Empty);
        Add<ManualSprite>("ClueCard", zoom.transform);
        return zoom.gameObject;
    }

    private static GameObject DailyDoublePrefab()
    {
        DailyDouble bonus = new GameObject("DailyDouble").AddComponent<DailyDouble>();
        bonus.button = Add<UIButton>("BonusButton", bonus.transform);
        bonus.setToScreen = Add<SetToScreenResolution>("Backdrop", bonus.transform);
        Text("BonusText", bonus.transform, "BONUS");
        return bonus.gameObject;
    }
}
