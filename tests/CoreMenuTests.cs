using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CoreMenuTests : CoreTest
{
    [Fact]
    public void J9_PauseResumeThePanelsAndBackToTheMarket()
    {
        OpenLevel(2);
        var main = Find<MainClass>();
        // With the protein market open, resume restores the protein and tanagholat colliders but
        // leaves khoshkbar's off.
        Tap(Protein);
        main.pauseGame();
        Assert.Equal(0, Time.timeScale);
        Assert.False(main.protoeinColider.activeSelf);
        main.resumeGame();
        Assert.Equal(1, Time.timeScale);
        Assert.True(main.protoeinColider.activeSelf && main.tanagholatColider.activeSelf && !main.khoshkbarColider.activeSelf);

        var panel = Named("PanelPause");
        main.openPanel(panel);
        // 0.6 s lets the open animation play. Time stays stopped while the panel is up.
        Host.Run(0.6f);
        Assert.True(panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The close animation goes first, then closePanel. After 0.6 s the panel is hidden and
        // time runs again.
        main.closePanelanim(panel.GetComponent<Animator>());
        main.closePanel(panel);
        Host.Run(0.6f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(panel.activeSelf);

        main.backToMainMarket(0);
        Assert.False(main.porotoeinMarket.activeSelf);
        Assert.True(main.mainMarket.activeSelf);
        Assert.Equal(4, ObscuredPrefs.GetInt("categoryType"));
        Assert.Empty(Host.errors);
    }

    [Theory] // J9: the restart button and the reload of the life manager need a life, else the heart panel
    [InlineData(false, 2, true)]
    [InlineData(false, 0, false)]
    [InlineData(true, 1, true)]
    [InlineData(true, 0, false)]
    public void J9_RestartNeedsALife(bool reloadButton, int lives, bool restarts)
    {
        OpenLevel(2);
        var main = Find<MainClass>();
        ObscuredPrefs.SetInt("life", lives);
        if (reloadButton) Find<CoreLifeManager>().btnReload();
        else main.restartBtn();
        Host.Run(0.5f);
        // When out of lives, only the reload button shows a message panel first; its button leads
        // on to the heart panel.
        if (reloadButton && !restarts)
        {
            Assert.True(Find<CoreLifeManager>().panelMessage.activeSelf);
            Find<CoreLifeManager>().btnPanelMessage.onClick.Invoke();
        }
        // A restart reloads the scene, and a destroyed Unity object compares equal to null.
        Assert.Equal(restarts, main == null);
        // A restart costs one life, and a refusal costs none.
        Assert.Equal(restarts ? lives - 1 : lives, ObscuredPrefs.GetInt("life"));
        Assert.Equal(!restarts, Find<MainClass>().panelHeart.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact] // J11: out of lives in a level, the heart panel sells a heart though no refill timer has run in this scene
    public void J11_BuyAHeartFromTheLevelsHeartPanel()
    {
        OpenLevel(2);
        ObscuredPrefs.SetInt("life", 0);
        // The deadline passed two hours ago with no timer running, while life stays at 0 until the
        // purchase.
        ObscuredPrefs.SetString("timeLife", Stamp(DateTime.Now.AddHours(-2)));
        // With dailyAchvDay at 7, the purchase counts toward dayTask2.
        ObscuredPrefs.SetInt("dailyAchvDay", 7);
        ObscuredPrefs.SetInt("gem", 80);
        Find<CoreLifeManager>().btnReload();
        Find<CoreLifeManager>().btnPanelMessage.onClick.Invoke();
        Find<LifeController>().BuyHeart();
        // The heart costs 20 gems: 80 - 20 = 60.
        Assert.Equal(60, ObscuredPrefs.GetInt("gem"));
        Assert.Equal(1, ObscuredPrefs.GetInt("dayTask2"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J9_GoFromAPausedLevelBackToTheMap()
    {
        OpenLevel(2);
        var main = Find<MainClass>();
        main.pauseGame();
        main.go("Main");
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 1, 2));
        // Leaving from pause puts timeScale back to 1 and the map music plays.
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameObject.FindGameObjectWithTag("MainAudio").GetComponent<AudioSource>().isPlaying);
    }
}
