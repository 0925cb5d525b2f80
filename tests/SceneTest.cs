using System;
using System.IO;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state and the one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on new game state and a fresh level 1, and keeps what the console is told.
public abstract class SceneTest
{
    readonly StringWriter log = new StringWriter();
    protected readonly Level1 scene;

    protected SceneTest()
    {
        SceneManager.LoadScene(0);
        GameManager.Instance = new GameManager();
        Preferences.Instance = new Preferences();
        Purchaser.onPurchasedComplete = null;
        Console.SetOut(log);
        scene = new Level1();
    }

    protected string Status
    {
        get { return GameManager.Instance.GameStatus; }
    }

    protected int Logged(string text)
    {
        return log.ToString().Split(text).Length - 1;
    }
}
