using Assets.SimpleAndroidNotifications;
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

    /// <summary>The map (Main) as a player reaches it: from the splash, which keeps the music object the map plays.</summary>
    protected static void OpenMap()
    {
        Open(0);
        Host.Frame();
    }
}
