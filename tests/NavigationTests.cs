/*
 * Checks MenuNavigation on grids built in code. The grids stop or wrap at the edges, skip hidden
 * buttons listed as removable, follow their direction and their assigned player, repeat while a
 * stick is held, and ignore input when disabled. Grid names each button by its row and column, so
 * Highlighted reads a position directly. Several grids exist at once, and one input line moves
 * every grid that responds to it.
 */
using UnityEngine;
using Xunit;

public class NavigationTests : SceneTest
{
    /// <summary>
    /// A grid of buttons named by row and column ("01" is row 0, column 1).
    /// </summary>
    private static MenuNavigation Grid(int rowCount, int columnCount, MenuNavigation.NavDirection direction)
    {
        // The controls are set up before each grid, as the input tests do before any reading.
        ControlsManager.Instance.Awake();
        MenuNavigation nav = new GameObject("Grid").AddComponent<MenuNavigation>();
        nav.direction = direction;
        nav.buttonHighlight = new GameObject("GridHighlight").transform;
        nav.rows = new MenuNavigation.NavigationRow[rowCount];
        for (int r = 0; r < rowCount; r++)
        {
            nav.rows[r] = new MenuNavigation.NavigationRow();
            nav.rows[r].columns = new Transform[columnCount];
            for (int c = 0; c < columnCount; c++)
            {
                // The empty string forces text joining instead of integer addition, so row 2,
                // column 0 becomes "20" rather than 2.
                nav.rows[r].columns[c] = new GameObject(r + "" + c).AddComponent<UIButton>().transform;
            }
        }
        // No frame runs here; each test runs one before reading a highlight.
        return nav;
    }

    [Fact]
    public void NavigationStopsAtTheEdgesOrWrapsAroundThem()
    {
        // Up and down move along the columns of a Vertical grid but along the rows of a Both grid
        // with one column.
        MenuNavigation stop = Grid(1, 3, MenuNavigation.NavDirection.Vertical);
        MenuNavigation wrap = Grid(1, 3, MenuNavigation.NavDirection.Vertical);
        wrap.wrapHighlight = true;
        MenuNavigation rows = Grid(3, 1, MenuNavigation.NavDirection.Both);
        MenuNavigation wrapRows = Grid(3, 1, MenuNavigation.NavDirection.Both);
        wrapRows.wrapHighlight = true;
        Engine.Frame();

        // Up from the first button: the stopping grids stay put, and the wrapping grids jump to
        // the last button.
        Do("UpArrow");
        Assert.Equal("00", Highlighted(stop));
        Assert.Equal("02", Highlighted(wrap));
        Assert.Equal("00", Highlighted(rows));
        Assert.Equal("20", Highlighted(wrapRows));

        Do("DownArrow");
        Do("DownArrow");
        Do("DownArrow");
        Do("DownArrow");
        // Traced: stop goes 01, 02, 02, 02; wrap goes from 02 to 00, 01, 02, 00; wrapRows goes
        // from 20 to 00, 10, 20, 00.
        Assert.Equal("02", Highlighted(stop));
        Assert.Equal("00", Highlighted(wrap));
        Assert.Equal("20", Highlighted(rows));
        Assert.Equal("00", Highlighted(wrapRows));
    }

    [Fact]
    public void HiddenButtonsAreSkippedAndCanBeAddedAndRemovedAtRunTime()
    {
        MenuNavigation nav = Grid(1, 5, MenuNavigation.NavDirection.Vertical);
        // first keeps the default position (0, 0), so column 0 is hidden and the highlight starts
        // at 01. webOnly marks column 4, but that button stays shown here.
        MenuNavigation.RemoveableObjects first = new MenuNavigation.RemoveableObjects();
        MenuNavigation.RemoveableObjects webOnly = new MenuNavigation.RemoveableObjects();
        webOnly.btnToRemove = new Vector2(0, 4);
        webOnly.webplayerOnly = true;
        nav.removable.Add(first);
        nav.removable.Add(webOnly);
        Engine.Frame();
        Assert.Equal("01", Highlighted(nav));
        Assert.False(nav.rows[0].columns[0].gameObject.activeSelf);
        Assert.True(nav.rows[0].columns[4].gameObject.activeSelf);

        GameObject third = nav.rows[0].columns[2].gameObject;
        nav.AddRemovableObject(third, new Vector2(0, 2), false);
        nav.AddRemovableObject(third, new Vector2(0, 2), false);
        // The second add changes nothing visible, and after one removal the list is back to its
        // two entries.
        Assert.False(third.activeSelf);
        Do("DownArrow");
        // From 01, down skips the hidden 02 and lands on 03.
        Assert.Equal("03", Highlighted(nav));
        Do("DownArrow");
        Assert.Equal("04", Highlighted(nav));

        nav.RemoveRemovableObject(third, new Vector2(0, 2));
        Assert.True(third.activeSelf);
        Assert.Equal(2, nav.removable.Count);
        Do("UpArrow");
        Do("UpArrow");
        Assert.Equal("02", Highlighted(nav));
        Do("UpArrow");
        Do("UpArrow");
        // From 04, up reaches the shown-again 02 and then 01, and it stops there rather than
        // landing on the hidden 00.
        Assert.Equal("01", Highlighted(nav));
        Do("DownArrow");
        nav.Reset();
        // Reset returns the highlight to 01, the first shown button, even after a move.
        Assert.Equal("01", Highlighted(nav));
    }

    [Fact]
    public void NavigationFollowsItsDirectionAndItsPlayersInput()
    {
        MenuNavigation horizontal = Grid(1, 3, MenuNavigation.NavDirection.Horizontal);
        MenuNavigation player2 = Grid(1, 3, MenuNavigation.NavDirection.Vertical);
        player2.pInput = MenuNavigation.PlayerInput.Player2;
        MenuNavigation both = Grid(2, 2, MenuNavigation.NavDirection.Both);
        Engine.Frame();

        // RightArrow moves the horizontal and both grids but not the vertical one that belongs to
        // player 2.
        Do("RightArrow");
        Assert.Equal("01", Highlighted(horizontal));
        Assert.Equal("00", Highlighted(player2));
        Assert.Equal("01", Highlighted(both));

        // S is player 1's down and K is player 2's down; only K moves the player 2 grid.
        Do("S");
        Assert.Equal("00", Highlighted(player2));
        Assert.Equal("11", Highlighted(both));
        Do("K");
        Assert.Equal("01", Highlighted(player2));

        // The horizontal grid has no player set, yet it follows player 2's L; the vertical grid
        // ignores a horizontal key.
        Do("L");
        Assert.Equal("02", Highlighted(horizontal));
        Assert.Equal("01", Highlighted(player2));

        // A stick held for a second repeats at a steady rate, about ten steps a second.
        MenuNavigation held = Grid(1, 30, MenuNavigation.NavDirection.Vertical);
        MenuNavigation heldBoth = Grid(30, 1, MenuNavigation.NavDirection.Both);
        Engine.Frame();
        Input.PressKey(KeyCode.S);
        Engine.Run(1f);
        Assert.InRange(held.ColumnIndex, 8, 11);
        // S stays held through the second, and 8 to 11 steps pass at about ten steps a second.
        Assert.InRange(heldBoth.RowIndex, 8, 11);
    }

    [Fact]
    public void ADisabledNavigationHidesItsHighlightAndIgnoresInput()
    {
        MenuNavigation nav = Grid(1, 3, MenuNavigation.NavDirection.Vertical);
        Engine.Frame();
        nav.canUse = false;
        // The highlight is hidden as soon as canUse is cleared, without waiting for a frame.
        Assert.False(nav.buttonHighlight.gameObject.activeSelf);
        Do("DownArrow");
        Assert.Equal("00", Highlighted(nav));
    }
}
