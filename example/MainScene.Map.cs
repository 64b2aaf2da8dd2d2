using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Main's map: levels, lives, heart video, wheel, daily tasks and achievements, assistants.</summary>
    static void MainMap(Transform canvas)
    {
    }
}
