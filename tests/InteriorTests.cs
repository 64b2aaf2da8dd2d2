/*
 * Tests the decoration upgrades on scene 2's interior canvas. A purchase takes coins and gems and
 * schedules a notification under the item's id. Finishing early spends the gems shown on the
 * finish button. Completion sets the item's pref and its bonus pref and removes the notification.
 * The theory stores a running upgrade's end time before the scene opens, to check that it resumes,
 * or completes at load if its time has passed.
 */
using System;
using Assets.SimpleAndroidNotifications;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class InteriorTests : GameTest
{
    /// <summary>Opens the scene with 800 coins and 80 gems and goes on to the interior canvas.</summary>
    static InteriorEleman[] Interior()
    {
        ObscuredPrefs.SetInt("coin", 800);
        ObscuredPrefs.SetInt("gem", 80);
        Open(2);
        UnityEngine.Object.FindObjectOfType<ButtonManager>().BtnNext();
        Host.Frame();
        return UnityEngine.Object.FindObjectOfType<InteriorManager>().interiorEleman;
    }

    [Fact]
    public void J18_DecorationFinishedEarlyGivesItsRewardOnceAndShowsInCore()
    {
        var item = Interior()[0]; // abSardKon: 500 coins, 5 gems, 60 s, one more customer
        item.Click();
        item.OpenPanel();
        item.interiorManager.btnUpgrade.onClick.Invoke();
        // 800 - 500 = 300 coins and 80 - 5 = 75 gems.
        Assert.Equal((300, 75), (ObscuredPrefs.GetInt("coin"), ObscuredPrefs.GetInt("gem")));
        Assert.Contains(NotificationManager.scheduled, n => n.Id == item.id);
        Host.Run(10);
        // The gem price shown after 10 s; exactly this much is taken from the 75.
        int skip = int.Parse(item.txtBtnFinish.text);

        item.BtnFinish();
        Host.Run(60);

        Assert.Equal(75 - skip, ObscuredPrefs.GetInt("gem"));
        Assert.Equal((1, 1), (ObscuredPrefs.GetInt("abSardKon"), ObscuredPrefs.GetInt("addCustomer")));
        Assert.DoesNotContain(NotificationManager.scheduled, n => n.Id == item.id);
        Assert.Empty(Host.errors);

        // In Core, CoreController.Start shows only the decorations that are done.
        var core = new GameObject("CoreController").AddComponent<CoreController>();
        // Objects named after the decoration prefs; only abSardKon has been set to 1.
        core.objInterior = new[] { new GameObject("abSardKon"), new GameObject("kolerGazi"), new GameObject("goldan"), new GameObject("saat") };
        Host.Frame();
        Assert.Equal(new[] { true, false, false, false }, Array.ConvertAll(core.objInterior, o => o.activeSelf));
    }

    [Theory] // J18: reopening the scene resumes a running upgrade from <name>Remain, or finishes it when its time is past
    [InlineData(30, false)]
    [InlineData(30, true)]
    [InlineData(-30, false)]
    public void J18_RunningUpgradeResumesAfterReopening(int secondsLeft, bool finishEarly)
    {
        DateTime end = DateTime.Now.AddSeconds(secondsLeft);
        ObscuredPrefs.SetInt("saatChorno", 1);
        // The end time is stored as year, day of year, hour, minute and second, not in Stamp's
        // month-and-day form.
        ObscuredPrefs.SetString("saatRemain", end.Year + "," + end.DayOfYear + "," + end.Hour + "," + end.Minute + "," + end.Second);
        var saat = Interior()[3];
        // 30 s left: the timer shows and saat is still 0; 30 s past: the upgrade is already done
        // at load.
        Assert.Equal(secondsLeft > 0, saat.objTimer.activeSelf);
        Assert.Equal(secondsLeft > 0 ? 0 : 1, ObscuredPrefs.GetInt("saat"));

        if (finishEarly) saat.BtnFinish();
        // 35 s outlasts the 30 s left, so every case ends done: saat 1, saatChorno 0 and addTime
        // 10.
        Host.Run(35);

        Assert.Equal((1, 0, 10), (ObscuredPrefs.GetInt("saat"), ObscuredPrefs.GetInt("saatChorno"), ObscuredPrefs.GetInt("addTime")));
        Assert.True(saat.imgLevel.gameObject.activeSelf);
    }
}
