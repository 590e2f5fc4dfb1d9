/*
 * Checks the keyboard side of the controls: each of ControlsManager's four player readers answers
 * only to its own six-key layout, Return and Escape act as A and B for all players, and the
 * combined readers merge every player. Each test calls Awake before reading anything. It then
 * presses keys and runs a frame before it asserts.
 */
using UnityEngine;
using Xunit;

public class InputTests : SceneTest
{
    [Fact]
    public void EachLayoutDrivesOnlyItsOwnPlayerAndEnterAndEscapeReachAll()
    {
        ControlsManager controls = ControlsManager.Instance;
        controls.Awake();
        // The order matches the rows of keys below, so index p picks the same player in both
        // arrays.
        PlayerControlsBase[] players = { controls.player1, controls.player2, controls.player3, controls.player4 };
        // Left, right, down, up, A and B of each layout.
        KeyCode[,] keys =
        {
            { KeyCode.A, KeyCode.D, KeyCode.S, KeyCode.W, KeyCode.Q, KeyCode.E },
            { KeyCode.J, KeyCode.L, KeyCode.K, KeyCode.I, KeyCode.O, KeyCode.U },
            { KeyCode.F, KeyCode.H, KeyCode.G, KeyCode.T, KeyCode.R, KeyCode.Y },
            { KeyCode.P, KeyCode.RightBracket, KeyCode.LeftBracket, KeyCode.Minus, KeyCode.Alpha0, KeyCode.Equals },
        };

        for (int p = 0; p < 4; p++)
        {
            for (int k = 0; k < 6; k++)
            {
                Input.PressKey(keys[p, k]);
                Engine.Frame();
                for (int q = 0; q < 4; q++)
                {
                    bool own = q == p;
                    // Worked case: p = 1, k = 1 holds L, so player2 must read LS_X 1 and the other
                    // three 0. Keys 0 and 1 give -1 and 1 on X, keys 2 and 3 the same on Y.
                    Assert.Equal(own && k == 0 ? -1f : own && k == 1 ? 1f : 0f, players[q].LS_X());
                    Assert.Equal(own && k == 2 ? -1f : own && k == 3 ? 1f : 0f, players[q].LS_Y());
                    Assert.Equal(own && k == 4, players[q].GetA_Select());
                    Assert.Equal(own && k == 5, players[q].GetB_Select());
                }
                // Only one key is held at a time, so no earlier key can leak into the next
                // reading.
                Input.ReleaseKey(keys[p, k]);
            }
        }

        Press(KeyCode.Return);
        // Press has already released Return, yet A still reads true, so select reflects a press
        // seen on the last frame.
        Assert.All(players, player => Assert.True(player.GetA_Select() && !player.GetB_Select()));
        Press(KeyCode.Escape);
        Assert.All(players, player => Assert.True(player.GetB_Select() && !player.GetA_Select()));
        Engine.Frame();
        // One idle frame later B is false, so a press counts for a single frame.
        Assert.All(players, player => Assert.False(player.GetB_Select()));
    }

    [Fact]
    public void CombinedReadingsTakeTheStrongestPlayerAndAnyPress()
    {
        ControlsManager.Instance.Awake();
        // L is player 2's right, G player 3's down and Alpha0 player 4's A.
        Input.PressKey(KeyCode.L);
        Input.PressKey(KeyCode.G);
        Input.PressKey(KeyCode.Alpha0);
        Engine.Frame();
        Assert.Equal(1f, ControlsBase.InstanceBase.LS_X());
        Assert.Equal(-1f, ControlsBase.InstanceBase.LS_Y());
        // None of these keys touch the d-pad, so it stays 0.
        Assert.Equal(0f, ControlsBase.InstanceBase.DP_X());
        Assert.True(ControlsManager.Instance.GetA_Select());
        Assert.False(ControlsManager.Instance.GetB_Select());

        // The keys stay held: the stick still reads 1, but A drops, so A is true only on the frame
        // the press began.
        Engine.Frame();
        Assert.Equal(1f, ControlsBase.InstanceBase.LS_X());
        Assert.False(ControlsManager.Instance.GetA_Select());
    }
}
