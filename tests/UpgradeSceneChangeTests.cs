/*
 * Checks ButtonManager in the upgrade scene. The first Next swaps the upgrade canvas for the
 * interior canvas. A second Next shows the loading panel and loads scene 3 when a life is left, or
 * else opens the heart panel. Back retraces the canvases and then returns to the map at index 1.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class UpgradeSceneChangeTests : GameTest
{
    [Fact]
    public void J29_NextGoesToTheInteriorThenToCore()
    {
        Open(2);
        var buttons = UnityEngine.Object.FindObjectOfType<ButtonManager>();
        buttons.BtnNext();
        Assert.Equal((false, true, true), (buttons.canvasUpgrade.activeSelf, buttons.canvasInterior.activeSelf, buttons.objBgBackInterior.activeSelf));

        buttons.BtnNext();

        Assert.True(buttons.goToScene.objScenePanel.activeSelf);
        Assert.Empty(Host.errors);
        // RunUntil allows up to 5 s for the load to reach build index 3.
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 3, 5));
    }

    [Fact] // J29: without a life left, Next opens the heart panel instead
    public void J29_NextWithoutALifeOpensTheHeartPanel()
    {
        DateTime next = DateTime.Now.AddMinutes(10);
        // timeLife is stored as comma-separated year, month, day, hour, minute and second, here
        // ten minutes ahead. With life at 0, no life is available.
        ObscuredPrefs.SetString("timeLife", next.Year + "," + next.Month + "," + next.Day + "," + next.Hour + "," + next.Minute + "," + next.Second);
        ObscuredPrefs.SetInt("life", 0);
        Open(2);
        var buttons = UnityEngine.Object.FindObjectOfType<ButtonManager>();
        buttons.BtnNext();
        buttons.BtnNext();
        Host.Run(1);
        Assert.True(buttons.lifeController.panelHeart.activeSelf);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact] // J29: Back goes back a canvas, then to the map
    public void J29_BackGoesToTheUpgradeCanvasThenToMain()
    {
        Open(2);
        var buttons = UnityEngine.Object.FindObjectOfType<ButtonManager>();
        buttons.BtnNext();
        buttons.BtnBack();
        Assert.Equal((true, false), (buttons.canvasUpgrade.activeSelf, buttons.canvasInterior.activeSelf));

        buttons.BtnBack();

        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 1, 5));
    }
}
