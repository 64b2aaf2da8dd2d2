using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    #region Scene 3: Core
    /// <summary>Core: the shop level.</summary>
    public static void Core()
    {
        Add<Camera>("Main Camera").tag = "MainCamera";
    }
    #endregion
}
