using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class DailyTaskTests : GameTest
{
    /// <summary>Day 5 of the daily tasks, its rollover an hour away; progress of its tasks dayTask1..3 (maxima 1, 2, 3).</summary>
    static void Day5(int task1, int task2, int task3)
    {
        ObscuredPrefs.SetInt("dailyAchvDay", 5);
        ObscuredPrefs.SetString("dailyAchvTime", Stamp(DateTime.Now.AddHours(1)));
        ObscuredPrefs.SetInt("dayTask1", task1);
        ObscuredPrefs.SetInt("dayTask2", task2);
        ObscuredPrefs.SetInt("dayTask3", task3);
    }

    [Fact]
    public void J14_ClaimEachFinishedTaskThenTheDayGift()
    {
        Day5(1, 2, 3);
        OpenMap();
        var daily = Find<DailyAchivmentManager>();
        Assert.True(daily.lblNew.activeSelf);
        daily.OpenPanel();
        for (int claimed = 0; claimed < 3; claimed++)
        {
            Assert.False(daily.btnGetGiftDay.interactable);
            daily.listAchivmentScripts.First(row => row.btnGet.interactable).btnGet.onClick.Invoke();
            Host.Frame();
        }
        Assert.Equal(800 + 50 + 100 + 150, ObscuredPrefs.GetInt("coin"));
        Assert.Equal(80 + 0 + 1 + 2, ObscuredPrefs.GetInt("gem"));
        Assert.True(daily.btnGetGiftDay.interactable);
        daily.GetGiftDay();
        Assert.Equal(83 + 5, ObscuredPrefs.GetInt("gem"));
        Assert.Equal(1100 + 100, ObscuredPrefs.GetInt("coin"));
        Assert.True(daily.imgTik.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Theory] // J14: the day rolls over 24 hours after the last rollover, clearing the old day's progress
    [InlineData(1, 5, 1)]
    [InlineData(-1, 6, 0)]
    public void J14_DayRollsOverAfter24Hours(int hoursToRollover, int day, int progress)
    {
        Day5(1, 0, 0);
        ObscuredPrefs.SetString("dailyAchvTime", Stamp(DateTime.Now.AddHours(hoursToRollover)));
        OpenMap();
        Assert.Equal(day, ObscuredPrefs.GetInt("dailyAchvDay"));
        Assert.Equal(progress, ObscuredPrefs.GetInt("dayTask1"));
        if (hoursToRollover < 0)
            Assert.InRange((Parse(ObscuredPrefs.GetString("dailyAchvTime")) - DateTime.Now).TotalHours, 23.9, 24);
    }

    [Fact] // J14: day 30 rolls over to the end of the run; the panel then shows the end message
    public void J14_LastDayRollsOverToTheEndOfTheRun()
    {
        ObscuredPrefs.SetInt("dailyAchvDay", 30);
        ObscuredPrefs.SetString("dailyAchvTime", Stamp(DateTime.Now.AddHours(-1)));
        OpenMap();
        Assert.Equal(31, ObscuredPrefs.GetInt("dailyAchvDay"));
        Find<DailyAchivmentManager>().OpenPanel();
        Assert.Equal("ماموريت های روزانه به پايان رسيد", Find<UIController>().txtPanelMessage.text);
        Assert.Empty(Host.errors);
    }

    [Fact] // J14: rows by state: finished first, then locked, then claimed; only a finished one can be claimed
    public void J14_PanelListsTasksByState()
    {
        Day5(1, 2, 1);
        ObscuredPrefs.SetInt("dayTask1Get", 1);
        OpenMap();
        var daily = Find<DailyAchivmentManager>();
        daily.OpenPanel();
        Host.Frame();
        var rows = daily.panelParentDailyTask.GetComponentsInChildren<AchivmentPrefab>();
        Assert.Equal(new[] { "ماموريت 2 روز 5", "ماموريت 3 روز 5", "ماموريت 1 روز 5" }, rows.Select(r => r.txtTitle.text));
        Assert.Equal(new[] { "2/2", "1/3", "1/1" }, rows.Select(r => r.txtProgress.text));
        Assert.Equal(new[] { true, false, false }, rows.Select(r => r.btnGet.interactable));
        Assert.True(daily.panelDailyTask.activeSelf);
    }

    [Theory] // J14: the daily badge lights while a finished task waits to be claimed
    [InlineData(0, 0, false)]
    [InlineData(1, 0, true)]
    [InlineData(1, 1, false)]
    public void J14_DailyBadgeLightsWhenATaskIsReady(int progress, int claimed, bool badge)
    {
        Day5(progress, 0, 0);
        ObscuredPrefs.SetInt("dayTask1Get", claimed);
        OpenMap();
        Assert.Equal(badge, Find<DailyAchivmentManager>().lblNew.activeSelf);
    }

    [Theory] // J14: the achievements badge lights when an achievement reaches its goal and is not claimed
    [InlineData(8, 0, false)]
    [InlineData(9, 0, true)]
    [InlineData(9, 1, false)]
    public void J14_AchievementBadgeLightsWhenOneIsReached(int spins, int claimed, bool badge)
    {
        ObscuredPrefs.SetInt("mainAchv15", spins);
        ObscuredPrefs.SetInt("mainAchv15Get", claimed);
        OpenMap();
        Find<WheelFortuneScript>().BtnWheelFree();
        Assert.Equal(badge, Find<AchivmentManager>().lblNew.activeSelf);
    }
}
