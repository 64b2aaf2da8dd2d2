/*
 * Checks the in-app shop panel. It opens on the coin or gem tab, and four tab buttons swap the
 * active and inactive sprites. A purchase goes through BazaarIAB with a payload saved as
 * developerPayload and leaves balances unchanged while unpaid. Social join rewards are paid once
 * and then show their claimed label.
 */
using System.Linq;
using BazaarPlugin;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void J20_ShopOpensOnItsTabAndAPurchaseStaysUnpaid()
    {
        ObscuredPrefs.SetInt("gem", 80);
        OpenMap();
        var ui = Object.FindObjectOfType<UIController>();
        ui.GoToGemStore();
        var shop = ui.iapPanel;
        Assert.True(shop.gameObject.activeSelf);
        Assert.False(ui.panelGoToShop.activeSelf);
        Assert.True(shop.panelGem.activeSelf);
        Assert.Same(shop.sprActive, shop.imgPanelGem.sprite);
        // The payload is ten digits, and the same value goes to BazaarIAB with the SKU. With
        // nothing paid, gem stays at 80 in both the pref and the label.
        shop.BtnPurchase("gem_pack_1");
        Host.Run(1);
        string payload = ObscuredPrefs.GetString("developerPayload");
        Assert.Matches("^[0-9]{10}$", payload);
        Assert.Equal(("gem_pack_1", payload), BazaarIAB.purchases.Single());
        Assert.Equal(80, ObscuredPrefs.GetInt("gem"));
        Assert.Equal("80", ui.txtGem.text);
        Assert.False(BazaarIAB.initialized); // the studio's server can't be reached from here
    }

    [Fact] // J20: the coin store and the tab buttons show one tab at a time
    public void J20_TabButtonsSwitchTheShownTab()
    {
        OpenMap();
        var ui = Object.FindObjectOfType<UIController>();
        ui.GoToCoinStore();
        var shop = ui.iapPanel;
        Assert.True(shop.panelCoin.activeSelf);
        Assert.False(shop.panelGem.activeSelf);
        shop.btnMix();
        // Exactly one of the coin, gem, mix and free panels is active after a tab button.
        Assert.Equal(new[] { false, false, true, false }, new[] { shop.panelCoin, shop.panelGem, shop.panelMix, shop.panelFree }.Select(p => p.activeSelf));
        Assert.Same(shop.sprActive, shop.imgPanelMix.sprite);
        Assert.Same(shop.sprDeactive, shop.imgPanelCoin.sprite);
    }

    [Fact] // J20: a subscription's payload is the player's lasting username and five digits
    public void J20_SubscriptionPayloadKeepsTheUsername()
    {
        OpenMap();
        var shop = Object.FindObjectOfType<UIController>().iapPanel;
        // The first subscription creates the username, user plus six digits. The second reuses it.
        // Each payload is that username plus five digits, and developerPayload keeps the later
        // one.
        shop.BtnPurchaseEshterak("subscription");
        string user = ObscuredPrefs.GetString("username");
        shop.BtnPurchaseEshterak("subscription");
        Assert.Matches("^user[0-9]{6}$", user);
        Assert.Equal(user, ObscuredPrefs.GetString("username"));
        Assert.All(BazaarIAB.purchases, p => Assert.Matches("^" + user + "[0-9]{5}$", p.payload));
        Assert.Equal(ObscuredPrefs.GetString("developerPayload"), BazaarIAB.purchases[1].payload);
    }

    [Fact]
    public void J21_JoiningGivesItsRewardOnce()
    {
        ObscuredPrefs.SetInt("coin", 800);
        ObscuredPrefs.SetInt("gem", 80);
        OpenMap();
        var ui = Object.FindObjectOfType<UIController>();
        ui.GoToCoinStore();
        var shop = ui.iapPanel;
        // Each join is pressed twice, but the reward counts once: 10 gems from Instagram (80 to
        // 90) and 300 coins from Telegram (800 to 1100). The link still opens on every press, four
        // in all.
        shop.btnFree();
        shop.JoinInsta();
        shop.JoinTelegram();
        shop.JoinInsta();
        shop.JoinTelegram();
        Assert.Equal(90, ObscuredPrefs.GetInt("gem"));
        Assert.Equal(1100, ObscuredPrefs.GetInt("coin"));
        Assert.Equal("دريافت شده", shop.txtJoinInsta.text);
        Assert.Equal("دريافت شده", shop.txtJoinTele.text);
        Assert.Equal(new[] { "instagram://user?username=examplegamestudio", "tg://resolve?domain=examplegamestudio" },
            Application.openedUrls.Distinct());
        Assert.Equal(4, Application.openedUrls.Count);
        // The shop closed at once: the coin counter still goes down and the balance is shown.
        Object.FindObjectOfType<PanelController>().ClosePanel(shop.GetComponent<Animator>());
        Host.Run(3);
        Assert.False(ui.moveCoin.goUpAnimator.gameObject.activeSelf);
        Assert.Equal("1100", ui.txtCoin.text);
    }

    [Fact] // J21: a reward claimed earlier keeps its label when the free tab opens again
    public void J21_ClaimedLabelShownOnTheFreeTab()
    {
        // join_tele set to 1 marks the Telegram reward as already claimed, so only its label
        // changes when the free tab opens.
        ObscuredPrefs.SetInt("join_tele", 1);
        OpenMap();
        var shop = Object.FindObjectOfType<UIController>().iapPanel;
        shop.btnFree();
        Assert.Equal("دريافت شده", shop.txtJoinTele.text);
        Assert.NotEqual("دريافت شده", shop.txtJoinInsta.text);
    }
}
