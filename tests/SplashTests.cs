/*
 * Checks the splash scene at build index 0. A first run seeds 800 coins and 80 gems, stores a
 * login time, shows a tip and moves to the map at index 1. The saved lastLog stamp drives the
 * login streak in mainAchv26 and the changeWheater flag.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SplashTests : GameTest
{
    [Fact]
    public void J1_FirstRunGivesStartingBalancesAndLoadsTheMap()
    {
        Host.LoadScene(0);
        var tip = UnityEngine.Object.FindObjectOfType<GoToScene>().txtTip;
        Host.Frame();
        Assert.Equal(800, ObscuredPrefs.GetInt("coin"));
        Assert.Equal(80, ObscuredPrefs.GetInt("gem"));
        Assert.StartsWith("راهنما: tip", tip.text);
        Assert.NotEmpty(ObscuredPrefs.GetString("loginTime"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory] // J1: the login streak
    [InlineData(10, 5)]  // under 24 h: streak and lastLog kept, no new weather
    [InlineData(30, 6)]  // 24-48 h: streak + 1
    [InlineData(50, 0)]  // older: streak reset
    public void J1_LoginStreakCountsDaysInARow(int hoursAgo, int streak)
    {
        // A gap of 24 h or more sets changeWheater to 1 and rewrites lastLog. Under 24 h, both
        // stay as they were.
        string lastLog = Stamp(DateTime.Now.AddHours(-hoursAgo));
        ObscuredPrefs.SetString("lastLog", lastLog);
        ObscuredPrefs.SetInt("mainAchv26", 5);
        Open(0);
        Assert.Equal(streak, ObscuredPrefs.GetInt("mainAchv26"));
        Assert.Equal(hoursAgo < 24 ? 0 : 1, ObscuredPrefs.GetInt("changeWheater"));
        Assert.Equal(hoursAgo < 24, ObscuredPrefs.GetString("lastLog") == lastLog);
    }
}
