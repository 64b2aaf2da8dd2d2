using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Main's other panels: power-ups, shop, join rewards, share, settings, weather, tutorial, credits.</summary>
    static void MainPanels(Transform canvas)
    {
    }
}
