/*
 * Exercises the map UI: balances read from saved prefs, the timed hiding of the message panel,
 * closing panels through their animator, quitting, and the reward that flies to its counter. Each
 * test opens the map and finds components with FindObjectOfType. It advances time with Host.Run so
 * it can compare state before and after a timer.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MainUiTests : GameTest
{
    [Fact]
    public void J30_CreditsScrollWhileOpen()
    {
        OpenMap();
        var credits = Object.FindObjectOfType<AutoScrollCreator>();
        var scroll = credits.GetComponentInChildren<UnityEngine.UI.ScrollRect>();
        credits.openPanelCreator();
        Host.Run(1.4f);
        // After 1.4 s the credits are still at the top, where verticalNormalizedPosition is 1, so
        // scrolling starts only after a delay.
        Assert.Equal(1, scroll.verticalNormalizedPosition);
        Host.Run(1);
        float at = scroll.verticalNormalizedPosition;
        Assert.True(at < 1);
        credits.closePanelCreator();
        Host.Run(1);
        // Closing the panel stops the scroll, so one more second leaves the position where it was.
        Assert.Equal(at, scroll.verticalNormalizedPosition);
    }

    [Fact] // J30: balances, "coming soon", hiding after 2.5 s, closing a panel, exit
    public void J30_BalancesMessagesAndClosing()
    {
        ObscuredPrefs.SetInt("coin", 900);
        OpenMap();
        var ui = Object.FindObjectOfType<UIController>();
        Assert.Equal("900", ui.txtCoin.text);
        // Gem is never set in this test, yet 80 is shown, the same as the first-run gem balance.
        Assert.Equal("80", ui.txtGem.text);
        ui.nextStoreMessage();
        Assert.True(ui.panelMessage.activeSelf);
        Assert.Equal("به زودي", ui.txtTitlePanelMessage.text);
        ui.DisableObj(ui.panelMessage);
        // Runs of 2.4 s and then 0.2 s fall on either side of the 2.5 s delay: the panel is still
        // active at 2.4 s and gone at 2.6 s.
        Host.Run(2.4f);
        Assert.True(ui.panelMessage.activeSelf);
        Host.Run(0.2f);
        Assert.False(ui.panelMessage.activeSelf);
        ui.GoToCoinStore();
        var shopAnimator = ui.iapPanel.GetComponent<Animator>();
        Object.FindObjectOfType<PanelController>().ClosePanel(shopAnimator);
        Assert.Equal("closePanel", shopAnimator.state);
        // Within 0.6 s of entering the closePanel state, the shop's gameObject is switched off.
        Host.Run(0.6f);
        Assert.False(ui.iapPanel.gameObject.activeSelf);
        ui.ExitGame();
        Assert.True(Application.quitRequested);
    }

    [Fact] // J30: a reward flies to its counter, which plays and hides, and the balance shows
    public void J30_RewardFliesToTheCounter()
    {
        ObscuredPrefs.SetInt("coin", 800);
        OpenMap();
        var ui = Object.FindObjectOfType<UIController>();
        ui.GoToCoinStore();
        ui.iapPanel.JoinTelegram();
        Assert.True(ui.moveCoin.gameObject.activeSelf);
        Assert.Equal("300", ui.moveCoin.txtValue.text);
        // The Telegram reward is 300 coins. The label stays at 800 while the go-up animation plays
        // and reaches 1100 (800 + 300) only once it hides, about 2.6 s in.
        Host.Run(0.5f);
        Assert.False(ui.moveCoin.gameObject.activeSelf);
        Assert.True(ui.moveCoin.goUpAnimator.gameObject.activeSelf);
        Assert.Equal("GetCoin", ui.moveCoin.goUpAnimator.state);
        Assert.Equal("800", ui.txtCoin.text);
        Host.Run(2.1f);
        Assert.False(ui.moveCoin.goUpAnimator.gameObject.activeSelf);
        Assert.Equal("1100", ui.txtCoin.text);
    }
}
