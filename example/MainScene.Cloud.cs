using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Main's cloud save: InternetStorageSpace with its panels.</summary>
    static void MainCloud(Transform canvas)
    {
    }
}
