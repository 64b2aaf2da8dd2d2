/*
 * Builds scene 1: a camera, a canvas, the UIController with hidden message, shop and wait panels
 * and coin and gem flyers, the loading panel, then the map and cloud parts.
 */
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
        var ui = Add<UIController>("UIController", canvas);
        ui.panelMessage = Obj("PanelMessage", canvas, false);
        ui.panelGoToShop = Obj("PanelGoToShop", canvas, false);
        ui.panelWait = Obj("PanelWait", canvas, false);
        ui.moveCoin = Flyer("MoveCoin", canvas, false);
        ui.moveGem = Flyer("MoveGem", canvas, true);
        Add<PanelController>("PanelController", canvas);
        Add<GetDateTime>("GetDateTime");
        Loading(canvas);
        Add<EnterToScene>("EnterPanel", canvas);
        MainMap(canvas);
        // MainPanels runs first, as an argument, so its MainHelp exists before MainCloud gets it.
        MainCloud(canvas, MainPanels(canvas));
    }
    #endregion

    /// <summary>A coin or gem flying to its counter, hidden until a reward.</summary>
    static MoveCoinAndGem Flyer(string name, Transform canvas, bool gem)
    {
        var move = Add<MoveCoinAndGem>(name, canvas, false);
        // The GoUp animator is a separate hidden object under the canvas, not a child of the
        // flyer.
        move.goUpAnimator = Add<Animator>("GoUp", canvas, false);
        Set(move, "speed", 2000f);
        Set(move, "isGem", gem);
        return move;
    }
}
