/*
 * Checks scene transitions. The map button shows a loading panel with a tip and reaches build
 * index 2 within a second. The entering panel of the new scene hides one second after load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneChangeTests : GameTest
{
    [Fact]
    public void J29_LoadingPanelWithATipThenTheScene()
    {
        OpenMap();
        var go = Object.FindObjectOfType<GoToScene>();
        go.btnGoToScene("InteriorAndUpgrade1");
        Assert.True(go.objScenePanel.activeSelf);
        Assert.StartsWith("راهنما: tip", go.txtTip.text);
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 2, 1));
    }

    [Fact] // J29: the entering panel hides one second into the scene
    public void J29_EnterPanelHidesAfterOneSecond()
    {
        OpenMap();
        var enter = Object.FindObjectOfType<EnterToScene>().gameObject;
        // Runs of 0.9 s and then 0.2 s fall on either side of the one-second hide.
        Host.Run(0.9f);
        Assert.True(enter.activeSelf);
        Host.Run(0.2f);
        Assert.False(enter.activeSelf);
    }
}
