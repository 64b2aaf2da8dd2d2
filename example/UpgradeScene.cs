using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    #region Scene 2: InteriorAndUpgrade1
    /// <summary>InteriorAndUpgrade1: upgrades and decoration.</summary>
    public static void InteriorAndUpgrade1()
    {
        Add<Camera>("Main Camera").tag = "MainCamera";
    }
    #endregion
}
