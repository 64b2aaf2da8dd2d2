/*
 * Checks power-up slots on the level panel against the saved powerupCount. That many of the three
 * slots show the add sprite and their capacity marker, and the rest show the lock. The shop's
 * counts are read from "powerUp N" prefs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class PowerUpTests : GameTest
{
    [Fact]
    public void J19_LevelSlotsComingSoonAndShopCounts()
    {
        ObscuredPrefs.SetInt("powerupCount", 1);
        ObscuredPrefs.SetInt("powerUp 2", 3);
        OpenMap();
        var select = Object.FindObjectOfType<PowerUpSelect>();
        select.OpenPanelLevel();
        Assert.Same(select.sprAdd, select.imgPowerUps[0].sprite);
        Assert.Same(select.sprLock, select.imgPowerUps[1].sprite);
        // Opening slot index 1 shows a coming-soon message in the UI controller's message panel
        // instead of a power-up panel.
        select.OpenPanel(1);
        Assert.True(select.uiController.panelMessage.activeSelf);
        Assert.Equal("اين امکان به زودي اضافه مي شود", select.uiController.txtPanelMessage.text);
        var shop = Object.FindObjectOfType<ShopPowerUp>();
        // The "powerUp 2" pref feeds txtCountPowerUp[1], so the shop index is one below the pref
        // number. An unset pref shows 0.
        Assert.Equal("موجودي: 3", shop.txtCountPowerUp[1].text);
        Assert.Equal("موجودي: 0", shop.txtCountPowerUp[0].text);
    }

    [Theory] // J19: the first powerupCount slots are open, with their capacity shown
    [InlineData(0)]
    [InlineData(2)]
    [InlineData(3)]
    public void J19_SlotsOpenByPowerupCount(int count)
    {
        ObscuredPrefs.SetInt("powerupCount", count);
        OpenMap();
        var select = Object.FindObjectOfType<PowerUpSelect>();
        select.OpenPanelLevel();
        for (int i = 0; i < 3; i++)
        {
            Assert.Same(i < count ? select.sprAdd : select.sprLock, select.imgPowerUps[i].sprite);
            Assert.Equal(i < count, select.imgPowerUpZarfiat[i].gameObject.activeSelf);
        }
    }
}
