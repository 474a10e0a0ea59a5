using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share statics (GameControl.instance, Spawn's pool, PurchaseManager's event).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as host/ does, on PlayerPrefs in a file of the test's own, and plays it by typed
/// commands; what the stand-ins print is kept in output.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    protected readonly StringWriter output = new StringWriter();

    protected void Start(params string[] stored)
    {
        File.WriteAllLines(prefs, stored);
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        Console.SetOut(output);
        Engine.Start(Scenes.BuildOrder);
    }

    /// <summary>
    /// Plays from the menu into "main", past the first launch so that no tutorial shows.
    /// </summary>
    protected void StartMain(params string[] stored)
    {
        Start(stored.Append("NumGames=5").ToArray());
        Run("click PlayButton", "wait 30");
        Assert.Equal("main", SceneManager.GetActiveScene().name);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Commands.Run(command);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static GameControl Control => GameControl.instance;
    protected static GameObject Golub => Find("Golub");
    protected static GameObject Active<T>() => Engine.objects.LastOrDefault(o => o.activeInHierarchy && o.GetComponent<T>() != null);

    /// <summary>
    /// Flies for that many frames, flapping whenever the bird sinks below y 2.5, above every throw.
    /// </summary>
    protected static void Fly(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            if (Golub != null && Golub.transform.position.y < 2.5f)
                Run("touch 900");
            Run("wait 1");
        }
    }

    /// <summary>
    /// Takes a passer-by with T out of the pool, at that place.
    /// </summary>
    protected static GameObject Place<T>(Vector2 at)
    {
        GameObject o = Engine.objects.Last(o => !o.activeSelf && o.GetComponent<T>() != null);
        o.transform.position = at;
        o.SetActive(true);
        return o;
    }

    /// <summary>
    /// Drops a bomb and puts a passer-by with T just under it.
    /// </summary>
    protected static void Bomb<T>()
    {
        Fly(20);
        Run("touch 100", "wait 1");
        Place<T>(Active<Bomb>().transform.position - new Vector3(0, 0.2f, 0));
        Run("wait 2");
    }

    public void Dispose() => File.Delete(prefs);
}
