using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep their managers in static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with an empty scene and no saved settings; Start builds the scenes as the
/// example does and runs them, Do gives a line of the example's input and runs half a second.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "quiz-board-tests.prefs");
        File.Delete(PlayerPrefs.path);
        Scenes.round = GameController.Round.First;
    }

    protected static void Start()
    {
        Scenes.Load();
        Engine.Run(0.5f);
    }

    protected static void StartGame(GameController.Round round)
    {
        Scenes.round = round;
        Start();
        Do("Return");
    }

    protected static void Do(string line)
    {
        Assert.True(Program.Apply(line.Split(' ', 3)));
        Engine.Run(0.5f);
    }

    /// <summary>
    /// Presses the key for one frame and leaves the next frame to the test.
    /// </summary>
    protected static void Press(KeyCode key)
    {
        Input.PressKey(key);
        Engine.Frame();
        Input.ReleaseKey(key);
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Highlighted(MenuNavigation nav)
    {
        return nav.GetCurrentButton().gameObject.name;
    }

    protected static GameController Game
    {
        get { return GameManager.Instance.gameController; }
    }
}
