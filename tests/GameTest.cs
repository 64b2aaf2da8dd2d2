using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a new world with the game's scenes registered by the example's builders.</summary>
public abstract class GameTest
{
    /// <summary>The storage server stand-in of the whole test run.</summary>
    static readonly StorageServer server = StorageServer.Start();
    static int devices;

    protected GameTest()
    {
        Host.Reset();
        Scenes.storageUrl = server.Url;
        // A new device for each test, so that no test finds another's cloud save.
        SystemInfo.deviceUniqueIdentifier = "device-" + ++devices;
        NotificationManager.scheduled.Clear();
        Scenes.Register();
    }

    /// <summary>Loads a scene as the player would find it and runs its first frame.</summary>
    protected static void Open(int buildIndex)
    {
        Host.LoadScene(buildIndex);
        Host.Frame();
    }

    /// <summary>The object at a path of names ("Level 3/Stars"), active or not.</summary>
    protected static GameObject Named(string path)
    {
        string[] names = path.Split('/');
        return UnityEngine.Object.FindObjectsOfType<Transform>(true).First(t => At(t, names)).gameObject;
    }

    static bool At(Transform t, string[] names)
    {
        for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
            if (t == null || t.name != names[i]) return false;
        return true;
    }

    protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>(true).First(); }

    /// <summary>A time as the game stores it: "Y,M,D,h,m,s".</summary>
    protected static string Stamp(DateTime t) { return $"{t.Year},{t.Month},{t.Day},{t.Hour},{t.Minute},{t.Second}"; }

    protected static DateTime Parse(string stamp)
    {
        int[] v = stamp.Split(',').Select(int.Parse).ToArray();
        return new DateTime(v[0], v[1], v[2], v[3], v[4], v[5]);
    }

    /// <summary>Scene 2's upgrade shop of a player at maxLevel with coin and gem.</summary>
    protected static ProductManager Shop(int maxLevel, int coin = 800, int gem = 80)
    {
        ObscuredPrefs.SetInt("maxLevel", maxLevel);
        ObscuredPrefs.SetInt("coin", coin);
        ObscuredPrefs.SetInt("gem", gem);
        Open(2);
        return UnityEngine.Object.FindObjectOfType<ProductManager>();
    }

    /// <summary>The map (Main) as a player reaches it: from the splash, which keeps the music object the map plays.</summary>
    protected static void OpenMap()
    {
        Open(0);
        Host.Frame();
    }
}
