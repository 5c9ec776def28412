using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the game from a clean state (PlayerPrefs cleared, Random seeded) and plays it with
/// the start's own commands. Any exception the game throws inside a message fails the test.
/// </summary>
public abstract class Playing : IDisposable
{
    protected Scene S;
    protected readonly StringWriter Out = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Playing()
    {
        Console.SetOut(Out);
        PlayerPrefs.DeleteAll();
        AndroidJavaClass.InstalledPackages.Clear();
        Advertisement.result = ShowResult.Finished;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Launch();
    }

    protected GameControllerScript Game => S.Game;

    /// <summary>A launch with what PlayerPrefs holds now, through the intro clip.</summary>
    protected void Launch()
    {
        Host.Reset();
        UnityEngine.Random.InitState(1);
        typeof(IAPController).GetField("m_StoreController", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        S = Scene.Build();
        Host.StartScene();
        Do("wait 3.5");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(Host.Errors);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line.Split(' '));
    }

    protected static GameObject Find(string path) => Program.Find(path);

    protected static T Get<T>(string path) => Find(path).GetComponent<T>();

    protected static bool Active(string path) => Find(path).activeInHierarchy;

    /// <summary>A new game after the tutorial, through its intro.</summary>
    protected void StartRun()
    {
        PlayerPrefs.SetInt("TutorialWatched", 927);
        Do("click GameController NewGame", "wait 3.5");
    }

    /// <summary>Stops the lift the player rides and the one coming, that one at the player's height (or off it by miss).</summary>
    protected void Align(float miss = 0)
    {
        Get<ElevatorScript>("GameController/4/0").Speed = 0;
        Get<ElevatorScript>("GameController/3/0").Speed = 0;
        Transform next = Find("GameController/3/0").transform;
        next.position = new Vector3(next.position.x, S.Player.transform.position.y + miss, next.position.z);
    }

    /// <summary>Jumps onto the next lift, lined up first; returns when the tracks have stopped.</summary>
    protected void Land(int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Align();
            Do("key LeftArrow", "wait 0.6");
        }
    }

    protected void Touch(float seconds, float moveShare)
    {
        Host.Touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(540, 960) });
        Host.Frame(1f / 60);
        for (int i = 1; i <= Math.Round(seconds * 60); i++)
        {
            Host.Touches[0] = new Touch { phase = TouchPhase.Stationary, position = new Vector2(540 + Screen.width * moveShare, 960) };
            Host.Frame(1f / 60);
        }
        Host.Touches[0] = new Touch { phase = TouchPhase.Ended, position = Host.Touches[0].position };
        Host.Frame(1f / 60);
        Host.Touches.Clear();
    }

    protected string Clip(int source) => Game.GetComponents<AudioSource>()[source].clip?.name;

    protected bool Sticker(string id) => PlayerPrefs.GetString(id + "status") == "Unlocked" && Game.unlockedStickers.Count(s => s == id) == 1;
}
