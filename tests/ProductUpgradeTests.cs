using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class ProductUpgradeTests : GameTest
{
    [Fact]
    public void J17_UpgradingAProductRaisesItsLevelAndIncomeForItsCost()
    {
        var shop = Shop(2);
        // chips unlocks at level 2: it is shown, opened with its before/after income and costs.
        Assert.True(shop.itemInteriors[1].activeSelf);
        Assert.False(shop.itemInteriors[4].activeSelf);
        Assert.Equal(("10", "15", "100", "2"), (shop.txtBeforeProperty.text, shop.txtAfterProperty.text, shop.txtCoin.text, shop.txtGem.text));

        shop.btnUpgrade.onClick.Invoke();

        Assert.Equal(2, ObscuredPrefs.GetInt("chipsLevel"));
        Assert.Equal(15, ObscuredPrefs.GetInt("chipsIncome"));
        Assert.Equal("700", shop.uiController.txtCoin.text);
        Assert.Equal(78, ObscuredPrefs.GetInt("gem"));
        Assert.Equal(("15", "20"), (shop.txtBeforeProperty.text, shop.txtAfterProperty.text));
        Assert.Empty(Host.errors);
    }

    [Fact] // J17: new items are tagged and the first one opened once per level reached
    public void J17_NewItemsAreTaggedOncePerLevel()
    {
        var shop = Shop(2);
        Assert.True(shop.productEleman[1].objNew.activeSelf);  // chips
        Assert.True(shop.productEleman[36].objNew.activeSelf); // hotdog, same level
        Assert.False(shop.productEleman[0].objNew.activeSelf);
        Assert.True(shop.panelScrollTanagholat.activeSelf);

        shop = Shop(2);
        Assert.False(shop.productEleman[1].objNew.activeSelf);
        Assert.True(shop.panelScrollTajhizat.activeSelf);
    }

    [Theory] // J17: each tab button shows its own list and its first item (locked ones say when they open)
    [InlineData("BtnTanagholat", 0, true)]
    [InlineData("BtnKhoskbar", 1, false)]
    [InlineData("BtnLabaniat", 2, false)]
    [InlineData("BtnProtein", 3, false)]
    [InlineData("BtnTajhizat", 4, true)]
    public void J17_TabButtonsSwitchLists(string button, int tab, bool unlocked)
    {
        var shop = Shop(1);
        typeof(ProductManager).GetMethod(button).Invoke(shop, null);
        var panels = new[] { shop.panelScrollTanagholat, shop.panelScrollKhoskbar, shop.panelScrollLabaniat, shop.panelScrollPorotein, shop.panelScrollTajhizat };
        for (int i = 0; i < 5; i++) Assert.Equal(i == tab, panels[i].activeSelf);
        Assert.Equal(unlocked, shop.acitvePanelInfo.activeSelf);
        Assert.Equal(!unlocked, shop.inactivePanelInfo.activeSelf);
    }

    [Theory] // J17: short of coin or gem opens the go-to-store panel; enough of both upgrades
    [InlineData(99, 80, "سکه")]
    [InlineData(800, 1, "الماس")]
    [InlineData(100, 2, null)]
    public void J17_UpgradeNeedsCoinAndGem(int coin, int gem, string shortOf)
    {
        var shop = Shop(2, coin, gem);
        shop.btnUpgrade.onClick.Invoke();
        Assert.Equal(shortOf != null, shop.uiController.panelGoToShop.activeSelf);
        Assert.Equal(shortOf != null ? 1 : 2, ObscuredPrefs.GetInt("chipsLevel"));
        if (shortOf != null) Assert.Contains(shortOf, shop.uiController.txtPanelGoToShop.text);
        else Assert.Equal((0, 0), (ObscuredPrefs.GetInt("coin"), ObscuredPrefs.GetInt("gem")));
    }

    [Theory] // J17: equipment raises the time, count or punch that Core reads
    [InlineData(46, "dastgahDokhtProteinTime", 6, 4)]
    [InlineData(48, "ghafaseProteinCount", 2, 3)]
    [InlineData(50, "manganePunch", 8, 6)]
    [InlineData(53, "ghafaseLabaniatCount", 6, 8)]
    public void J17_EquipmentUpgradeWritesThePrefCoreReads(int index, string key, int before, int after)
    {
        var shop = Shop(20);
        Assert.Equal(before, ObscuredPrefs.GetInt(key));
        shop.productEleman[index].Select();
        shop.btnUpgrade.onClick.Invoke();
        Assert.Equal(after, ObscuredPrefs.GetInt(key));
    }

    [Fact] // J17: a fully upgraded item shows its value and no upgrade button
    public void J17_FullyUpgradedItemSaysSo()
    {
        ObscuredPrefs.SetInt("chipsLevel", 3);
        var shop = Shop(2);
        Assert.True(shop.imgFullProperty.gameObject.activeSelf);
        Assert.Equal("20", shop.txtFullProperty.text);
        Assert.False(shop.btnUpgrade.gameObject.activeSelf);
    }
}
