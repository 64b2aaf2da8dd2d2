/*
 * Checks the wheel of fortune on the map. A free spin starts a six-hour wait with a countdown and
 * a scheduled notification. One video spin is allowed while wheelVideo permits, and the prize
 * comes from the slice where the wheel stops. Each spin is given Host.Run(7) before its results
 * are read.
 */
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class WheelTests : GameTest
{
    [Fact]
    public void J13_FreeSpinEverySixHoursThenOneVideoSpin()
    {
        ObscuredPrefs.SetInt("mainAchv15", 9);
        OpenMap();
        var wheel = Find<WheelFortuneScript>();
        wheel.BtnWheelFree();
        Host.Run(7);
        // 21600 s is six hours. Notification 0 marks the next free spin, and after the 7 s spin
        // the countdown reads 5:59.
        Assert.Equal(21600, NotificationManager.scheduled.Single(n => n.Id == 0).Delay.TotalSeconds);
        Assert.StartsWith("5:59:", wheel.txtTimeRemainMain.text);
        Assert.False(wheel.btnWheel.gameObject.activeSelf);
        Assert.True(wheel.btnWheelVideo.gameObject.activeSelf);
        Assert.True(Find<AchivmentManager>().lblNew.activeSelf);
        Find<VideoAdsController>().BtnWheelVideo();
        Host.Run(15);
        // mainAchv15 goes from 9 to 11, one for the free spin and one for the video spin.
        Assert.Equal(11, ObscuredPrefs.GetInt("mainAchv15"));
        Assert.False(wheel.btnWheelVideo.gameObject.activeSelf);
        Assert.True(wheel.objDeactive.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Theory] // J13: the wheel stops on a slice and its prize is added (the seed picks the slice)
    [InlineData(10, 0, "coin", 100)]
    [InlineData(1, 135, "coin", 500)]
    [InlineData(9, 45, "gem", 5)]
    [InlineData(19, 315, "gem", 8)]
    [InlineData(23, 225, "gem", 15)]
    [InlineData(2, 90, "life", 1)]
    [InlineData(8, 270, "life", 2)]
    public void J13_SpinAddsThePrizeOfItsSlice(int seed, float angle, string pref, int prize)
    {
        ObscuredPrefs.SetInt("life", 1);
        ObscuredPrefs.SetString("timeLife", Stamp(DateTime.Now.AddMinutes(10)));
        OpenMap();
        var wheel = Find<WheelFortuneScript>();
        int before = ObscuredPrefs.GetInt(pref);
        UnityEngine.Random.InitState(seed);
        wheel.BtnWheelFree();
        Host.Run(7);
        // Every expected angle is a multiple of 45 degrees, and the angle modulo 360 picks the
        // prize. For example, 0 gives 100 coins and 135 gives 500 coins.
        Assert.Equal(angle, wheel.objWheel.transform.eulerAngles.z % 360, 0.01);
        Assert.Equal(before + prize, ObscuredPrefs.GetInt(pref));
        Assert.Empty(Host.errors);
    }

    [Theory] // J13: the free spin comes back six hours after the last; until then a countdown, and the video spin once
    [InlineData(-1, 1, true, "")]
    [InlineData(60, 1, false, "0:59:")]
    [InlineData(60, 0, false, "0:59:")]
    public void J13_FreeSpinWaitsForItsTime(int minutesLeft, int wheelVideo, bool free, string countdown)
    {
        ObscuredPrefs.SetInt("wheelChance", 0);
        ObscuredPrefs.SetInt("wheelVideo", wheelVideo);
        // A time one minute in the past makes the free spin available. A time 60 minutes ahead
        // shows a 0:59 countdown and, in place of the free button, either the video button or,
        // when wheelVideo is 0, the deactivated marker.
        ObscuredPrefs.SetString("timeFreeWheel", Stamp(DateTime.Now.AddMinutes(minutesLeft)));
        OpenMap();
        var wheel = Find<WheelFortuneScript>();
        Assert.Equal(free, wheel.btnWheel.gameObject.activeSelf);
        Assert.Equal(!free && wheelVideo == 1, wheel.btnWheelVideo.gameObject.activeSelf);
        Assert.Equal(!free && wheelVideo == 0, wheel.objDeactive.activeSelf);
        Assert.Equal(!free, wheel.objTimeMain.activeSelf);
        if (!free)
            Assert.StartsWith(countdown, wheel.txtTimeRemainMain.text);
    }
}
