using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>
/// Core scene tests: the level opened as the player reaches it (the music object that Splash keeps,
/// the helps of earlier levels seen), and taps at the places the Core builder puts its colliders.
/// </summary>
public abstract class CoreTest : GameTest
{
    protected static readonly Vector2 Protein = new Vector2(-6, 6), Labaniyat = new Vector2(-2, 6), Khoshkbar = new Vector2(2, 6), Tanagholat = new Vector2(6, 6);
    protected static readonly Vector2 Board = new Vector2(-8, -2), Pack = new Vector2(-6, -2), Press = new Vector2(-4, -2), Deliver = new Vector2(-2, -2), HelpOverlay = new Vector2(-15, -15);
    protected static Vector2 Shelf(int i) { return new Vector2(i - 8, 2); }

    /// <summary>Opens level <paramref name="level"/> of a player whose highest level is maxLevel; a level help is seen below maxLevel, and on it when levelHelpSeen.</summary>
    protected static void OpenLevel(int level, int maxLevel = 0, bool levelHelpSeen = true, bool otherHelpsSeen = true)
    {
        maxLevel = Math.Max(maxLevel, level);
        var music = Scenes.Add<MainAudio>("MainAudio");
        music.tag = "MainAudio";
        music.gameObject.AddComponent<AudioSource>().loop = true;
        UnityEngine.Object.DontDestroyOnLoad(music);
        ObscuredPrefs.SetInt("nowLevel", level);
        ObscuredPrefs.SetInt("maxLevel", maxLevel);
        foreach (var (helpLevel, key) in new[] { (1, "isSeenCoreHelp"), (3, "isSeenCoreHelpLvl3"), (8, "isSeenCoreHelpLvl8"), (20, "isSeenCoreHelpLvl20") })
            ObscuredPrefs.SetInt(key, maxLevel > helpLevel || maxLevel == helpLevel && levelHelpSeen ? 1 : 0);
        foreach (var key in new[] { "isSeenCleanHelp", "isSeenTrashHelp", "isSeenFullShelfHelp" })
            ObscuredPrefs.SetInt(key, otherHelpsSeen ? 1 : 0);
        Open(3);
    }

    protected static void Tap(Vector2 point, float thenRun = 0.3f)
    {
        Host.Tap(point);
        Host.Run(thenRun);
    }

    /// <summary>The protein customer at the counter is served: a cut good at the knife zone of its weight (1 right, 2 center, 3 left), or a good chopped.</summary>
    protected static void ServeProtein(int item, int weight)
    {
        Tap(Shelf(item));
        if (item < 4)
        {
            var knife = Find<DetectEnter>();
            Host.RunUntil(() => weight == 1 ? knife.isInRight : weight == 2 ? knife.isInCenter : knife.isInLeft, 10);
            Tap(Board);
        }
        else
            for (int i = 0; i < 6; i++) Tap(Board, 0.35f);
        PackPressAndDeliver();
    }

    protected static void ServeTanagholat(params int[] items)
    {
        foreach (int i in items) Tap(Shelf(i));
        PackPressAndDeliver();
    }

    static void PackPressAndDeliver()
    {
        Tap(Pack, 1.2f);
        Tap(Press, 6.5f);
        Tap(Deliver, 2.5f);
    }
}
