using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    #region Scene 1: Main
    /// <summary>Main: the map and the panels a player uses between levels.</summary>
    public static void Main()
    {
        Add<Camera>("Main Camera").tag = "MainCamera";
        var canvas = Obj("Canvas").transform;
        Add<UIController>("UIController", canvas);
        Add<GetDateTime>("GetDateTime");
        var go = Add<GoToScene>("GoToScene", canvas);
        go.strTips = Strings("tip", 5);
        go.objScenePanel = Obj("ScenePanel", canvas, false);
        Add<EnterToScene>("EnterPanel", canvas);
        MainMap(canvas);
        MainPanels(canvas);
        MainCloud(canvas);
    }
    #endregion
}
