using UnityEngine;

/// <summary>
/// Made on first use, outside the menu scene; holds the settings and the current controllers.
/// </summary>
public class GameManager : GMBase
{
    public const string GAME = "Quiz Board";
    public const string LEVEL_GAME = "Game";

    private static GameManager instance;

    public bool canQuit = false;
    public bool skipMenuIntro = false;
    public bool autoThinkMusic = false;
    public bool autoDailyDouble = false;
    public string websiteURL = string.Empty;
    public string filenameWeb = string.Empty;

    public MenuController controller;
    public GameController gameController;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("GameManager").AddComponent<GameManager>();
            }
            return instance;
        }
    }

    public void Awake()
    {
        InstanceBase = this;
    }

    /// <summary>
    /// Loads the level named load beside the current one, then destroys the object named delete.
    /// </summary>
    public void LoadAndDelete(string load, string delete)
    {
        Application.LoadLevelAdditive(load);
        Destroy(GameObject.Find(delete));
    }

    public void SetMenuButtonState(UIButton button, bool state)
    {
        if (button != null)
        {
            button.controlIsEnabled = state;
        }
    }

    public void SetButtonMethod(UIButton button, MonoBehaviour script, string method)
    {
        if (button != null)
        {
            button.scriptWithMethodToInvoke = script;
            button.methodToInvoke = method;
        }
    }
}
