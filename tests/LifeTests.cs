/*
 * Tests the hearts on the map. timeLife holds the next heart's due time as a Stamp, and each test
 * sets it relative to now before opening. Opening refills hearts up to the cap set by assistantId.
 * Hearts can be bought for gems or used up, and a video moves the deadline closer.
 */
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class LifeTests : GameTest
{
    [Fact]
    public void J11_MissingHeartComesBackAfter20MinutesThenCountsDown()
    {
        ObscuredPrefs.SetInt("life", 1);
        // Five minutes overdue: one heart is added and the next countdown starts 5 minutes short
        // of 20, so it reads 14:xx; the last scheduled notification has id 5.
        ObscuredPrefs.SetString("timeLife", Stamp(DateTime.Now.AddMinutes(-5)));
        OpenMap();
        var life = Find<LifeController>();
        Assert.Equal(2, ObscuredPrefs.GetInt("life"));
        Assert.True(life.hearts[1].gameObject.activeSelf);
        Assert.True(life.objTimeLife[2].activeSelf);
        Assert.StartsWith("14:", life.txtTimeLife[2].text);
        Assert.Equal(5, NotificationManager.scheduled.Last().Id);
        Assert.Empty(Host.errors);
    }

    [Theory] // J11: the hearts refill up to the cap of the hired assistant, one slot shown per heart of the cap
    [InlineData(1, 3)]
    [InlineData(2, 4)]
    [InlineData(3, 5)]
    public void J11_HeartsRefillUpToTheAssistantsCap(int assistantId, int cap)
    {
        ObscuredPrefs.SetInt("assistantId", assistantId);
        ObscuredPrefs.SetInt("life", 0);
        // Three hours past covers any cap from 3 to 5 at 20 minutes per heart.
        ObscuredPrefs.SetString("timeLife", Stamp(DateTime.Now.AddHours(-3)));
        OpenMap();
        var life = Find<LifeController>();
        Assert.Equal(cap, ObscuredPrefs.GetInt("life"));
        Assert.Equal(cap, life.heartsBg.Count(h => h.activeSelf));
        Assert.Equal(cap, life.hearts.Count(h => h.gameObject.activeSelf));
    }

    [Theory] // J11: a heart costs 20 gems; short of them the go-to-gem-store panel opens
    [InlineData(50, 2, 30)]
    [InlineData(19, 1, 19)]
    public void J11_BuyHeartCosts20Gems(int gem, int lifeAfter, int gemAfter)
    {
        ObscuredPrefs.SetInt("life", 1);
        ObscuredPrefs.SetString("timeLife", Stamp(DateTime.Now.AddMinutes(10)));
        OpenMap();
        ObscuredPrefs.SetInt("gem", gem);
        var life = Find<LifeController>();
        life.OpenPanelHeart();
        life.BuyHeart();
        Assert.Equal(lifeAfter, ObscuredPrefs.GetInt("life"));
        Assert.Equal(gemAfter, ObscuredPrefs.GetInt("gem"));
        var ui = Find<UIController>();
        Assert.Equal(gem < 20, ui.panelGoToShop.activeSelf);
        if (gem >= 20)
            Assert.StartsWith("19:", life.txtTimeLife[2].text);
        Assert.Empty(Host.errors);
    }

    [Fact] // J11: a heart used below full takes one heart and keeps the running refill deadline
    public void J11_UsingAHeartTakesOneAndKeepsTheDeadline()
    {
        string next = Stamp(DateTime.Now.AddMinutes(10));
        ObscuredPrefs.SetInt("life", 2);
        ObscuredPrefs.SetString("timeLife", next);
        OpenMap();
        Find<LifeController>().UseLife();
        Assert.Equal(1, ObscuredPrefs.GetInt("life"));
        // Using a heart leaves the stamp exactly as it was.
        Assert.Equal(next, ObscuredPrefs.GetString("timeLife"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J12_HeartVideoBringsTheNextHeart5MinutesCloser()
    {
        DateTime next = DateTime.Now.AddMinutes(10);
        ObscuredPrefs.SetInt("life", 2);
        ObscuredPrefs.SetString("timeLife", Stamp(next));
        OpenMap();
        var life = Find<LifeController>();
        life.OpenPanelHeart();
        Find<VideoAdsController>().BtnLife();
        Host.Frame();
        // Stamps compare to the second; a deadline 10 minutes away, moved 5 minutes earlier, reads
        // 04:xx.
        Assert.Equal(Stamp(next.AddMinutes(-5)), ObscuredPrefs.GetString("timeLife"));
        Assert.StartsWith("04:", life.txtTimeLife[2].text);
        Assert.False(life.panelHeart.activeSelf);
        Assert.Empty(Host.errors);
    }
}
