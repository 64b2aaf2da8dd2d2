using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a new world with the game's scenes registered by the example's builders.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        NotificationManager.scheduled.Clear();
        Scenes.Register();
    }

    /// <summary>Loads a scene as the player would find it and runs its first frame.</summary>
    protected static void Open(int buildIndex)
    {
        Host.LoadScene(buildIndex);
        Host.Frame();
    }
}
