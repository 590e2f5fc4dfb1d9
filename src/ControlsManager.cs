using UnityEngine;

/// <summary>
/// Made on first use, outside the menu scene, so that the players outlive the menu.
/// </summary>
public class ControlsManager : ControlsBase
{
    private static ControlsManager instance;

    public static ControlsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("ControlsManager").AddComponent<ControlsManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Makes the four players once and registers itself as the base instance.
    /// </summary>
    public void Awake()
    {
        InstanceBase = this;

        if (player1 == null)
        {
            player1 = MakePlayer(1);
            player2 = MakePlayer(2);
            player3 = MakePlayer(3);
            player4 = MakePlayer(4);
        }
    }

    private PlayerControlsBase MakePlayer(int number)
    {
        PlayerControls player = new GameObject("Player" + number).AddComponent<PlayerControls>();
        player.transform.parent = transform;
        player.playerNumber = number;
        return player;
    }

    /// <summary>
    /// True in the frame that any player pressed A.
    /// </summary>
    public bool GetA_Select()
    {
        return player1.GetA_Select() || player2.GetA_Select() || player3.GetA_Select() || player4.GetA_Select();
    }

    public bool GetB_Select()
    {
        return player1.GetB_Select() || player2.GetB_Select() || player3.GetB_Select() || player4.GetB_Select();
    }
}
