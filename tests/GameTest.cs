using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the scene that example/ builds and drives it with the start's own commands; statics are reset first.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests"));
        PlayerPrefs.DeleteAll();
        Vungle.noFill = Vungle.skipVideo = InterstitialAd.noFill = Chartboost.noFill = false;
        Vungle.onAdFinishedEvent = null;
        Input.mouseHeld = false;
        Engine.frameTime = 0.02f;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>A start of the game: PlayerPrefs are kept from the starts before it.</summary>
    protected void Start(string specialSkinConfigURL = "")
    {
        Engine.Clear();
        AdNetworksManager.instance = null;
        Scene.Load(specialSkinConfigURL);
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            Commands.Run(command);
        }
    }

    protected static bool IsOpen<T>() where T : Popup
    {
        return Globals.instance.popupManager.GetPopup<T>().IsOpening;
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T), true);
    }

    protected static string Score { get { return Find<ScoreGameView>().GetComponent<Text>().text; } }
    protected static string Level { get { return Find<LevelGameView>().GetComponent<Text>().text; } }

    protected static Transform Map { get { return Globals.instance.mapStore.transform; } }

    /// <summary>Spawns a copy of the named obstacle prefab on the map, as MapManager does.</summary>
    protected static Obstacle Spawn(string name, float x, float y)
    {
        var prefab = Globals.instance.dataResource.data.SelectMany(level => level.data).First(data => data.obj.name == name).obj;
        var obstacle = GameObject.Instantiate(prefab.gameObject, Map).GetComponent<Obstacle>();
        obstacle.transform.position = new Vector3(x, y, 0);
        obstacle.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        obstacle.OnSpaw();
        return obstacle;
    }

    /// <summary>Plays a normal run until a game over, with no video ready, so the game-over popup opens.</summary>
    protected static void PlayToGameOver(int frames)
    {
        Vungle.noFill = true;
        Run("press PopupMenu.Play", "frames " + frames, "hit");
        Vungle.noFill = false;
    }
}
