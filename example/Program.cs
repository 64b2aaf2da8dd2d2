using System;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: plays Unity's part. Starts the storage server stand-in in-process (the Main scene's cloud save
/// talks to it), registers the scenes, loads scene 0 (Splash) and runs frames until the map (scene 1) is
/// active, then prints what the player sees.
/// </summary>
public static class Program
{
    public static int Main()
    {
        using var server = StorageServer.Start();
        Scenes.storageUrl = server.Url;
        Host.Reset();
        Scenes.Register();
        Host.LoadScene(0);
        var tip = UnityEngine.Object.FindObjectOfType<GoToScene>().txtTip;
        if (!Host.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 1, 10))
        {
            Console.WriteLine("The map (scene 1) was not reached.");
            return 1;
        }
        Host.Run(1);
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().buildIndex + " (" + SceneManager.GetActiveScene().name + ") reached");
        Console.WriteLine("Tip shown: " + tip.text);
        Console.WriteLine("coin " + ObscuredPrefs.GetInt("coin") + ", gem " + ObscuredPrefs.GetInt("gem"));
        return 0;
    }
}
