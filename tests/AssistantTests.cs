using Assets.SimpleAndroidNotifications;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class AssistantTests : GameTest
{
    static AssistantPrefab Card(int id) { return Named("PanelShagerd/Assistant" + id).GetComponent<AssistantPrefab>(); }

    [Fact]
    public void J16_HiringAnAssistantRaisesTheHeartCap()
    {
        ObscuredPrefs.SetInt("coin", 3000);
        ObscuredPrefs.SetInt("gem", 50);
        OpenMap();
        Card(2).btnBuyAssistant.onClick.Invoke();
        Assert.Equal(2, ObscuredPrefs.GetInt("assistantId"));
        Assert.Equal(1000, ObscuredPrefs.GetInt("coin"));
        Assert.Equal(10, ObscuredPrefs.GetInt("gem"));
        Assert.Equal(4, ObscuredPrefs.GetInt("maxLife"));
        Assert.True(Find<LifeController>().heartsBg[3].activeSelf);
        Assert.Equal("فعال", Card(2).txtBtnShagerd.text);
        Assert.Empty(Host.errors);
    }

    [Theory] // J16: coin is checked before gem; short of either, the go-to-store panel opens and the assistant panel closes
    [InlineData(1999, 50, "سکه به مقدار کافي موجود نداريد")]
    [InlineData(3000, 39, "الماس به مقدار کافي موجود نداريد")]
    [InlineData(1999, 39, "سکه به مقدار کافي موجود نداريد")]
    public void J16_ShortOfCoinOrGemOpensTheStore(int coin, int gem, string message)
    {
        ObscuredPrefs.SetInt("coin", coin);
        ObscuredPrefs.SetInt("gem", gem);
        OpenMap();
        var panel = Find<LifeController>().animPanelShagerd.gameObject;
        panel.SetActive(true);
        Card(2).btnBuyAssistant.onClick.Invoke();
        Host.Run(1);
        var ui = Find<UIController>();
        Assert.True(ui.panelGoToShop.activeSelf);
        Assert.Equal(message, ui.txtPanelGoToShop.text);
        Assert.False(panel.activeSelf);
        Assert.Equal(1, ObscuredPrefs.GetInt("assistantId", 1));
        Assert.Equal(coin, ObscuredPrefs.GetInt("coin"));
    }

    [Fact] // J16: hiring one assistant after another charges each once
    public void J16_EachHireIsChargedOnce()
    {
        ObscuredPrefs.SetInt("coin", 20000);
        ObscuredPrefs.SetInt("gem", 400);
        OpenMap();
        Card(2).btnBuyAssistant.onClick.Invoke();
        Card(3).btnBuyAssistant.onClick.Invoke();
        Assert.Equal(3, ObscuredPrefs.GetInt("assistantId"));
        Assert.Equal(20000 - 2000 - 5000, ObscuredPrefs.GetInt("coin"));
        Assert.Equal(400 - 40 - 100, ObscuredPrefs.GetInt("gem"));
    }
}
