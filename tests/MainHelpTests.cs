/*
 * Checks the map-scene tutorial, which is driven by the saved "help" counter. Each test opens the
 * map and waits past a one-second delay. It then reads which named objects are active in the
 * hierarchy.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MainHelpTests : GameTest
{
    static bool Shown(string name) { return Named(name).activeInHierarchy; }

    [Fact]
    public void J27_MapTutorialWalksToStepFour()
    {
        OpenMap();
        Host.Run(1.1f);
        Assert.True(Shown("panelHelp") && Shown("step1First") && Shown("Keyvan"));
        var help = Object.FindObjectOfType<MainHelp>();
        // Four presses must store help as 1, 2, 3 and 4 in turn. After the fourth, the guide and
        // step panels give way to the start-level button and its hand hint.
        for (int step = 1; step <= 4; step++)
        {
            help.nextStepFirstTime();
            Host.Run(1);
            Assert.Equal(step, ObscuredPrefs.GetInt("help"));
        }
        Assert.False(Shown("Keyvan") || Shown("step3First"));
        Assert.True(Shown("btnStartLevel") && Shown("handStart"));
    }

    [Theory] // J27: the tutorial shows only while help <= 3
    [InlineData(3, true)]
    [InlineData(4, false)]
    public void J27_TutorialShownWhileHelpUpToThree(int saved, bool shown)
    {
        ObscuredPrefs.SetInt("help", saved);
        OpenMap();
        Host.Run(1.1f);
        Assert.Equal(shown, Shown("step1First"));
    }
}
