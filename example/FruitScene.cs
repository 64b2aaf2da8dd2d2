using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    #region Scene 4: Fruit
    /// <summary>Fruit: the fruit market.</summary>
    public static void Fruit()
    {
        Add<Camera>("Main Camera").tag = "MainCamera";
    }
    #endregion
}
