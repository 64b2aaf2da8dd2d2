/*
 * Checks the tutorial in the upgrade scene (build index 2), which continues the help counter from
 * the map. It starts at step 4 while help is at most 5, and at level 2 also at step 6 while help
 * is at most 9. Each nextStepHelp stores the next help value and moves the guide character to a
 * fixed local position.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class UpgradeHelpTests : GameTest
{
    static bool Shown(string name) { return Named(name).activeInHierarchy; }

    [Fact]
    public void J28_UpgradeTutorialWalksHelpTo10AndTheGuideMoves()
    {
        ObscuredPrefs.SetInt("help", 4);
        ObscuredPrefs.SetInt("nowLevel", 2);
        ObscuredPrefs.SetInt("maxLevel", 2);
        Open(2);
        var help = Object.FindObjectOfType<UpgradeHelp>();
        // Waiting 1.5 s lets the delayed tutorial appear before it is checked.
        Host.Run(1.5f);
        var keyvan = Object.FindObjectOfType<KeyvanScripts>();
        Assert.True(Shown("step4"));

        help.nextStepHelp();
        Host.Run(0.5f);
        Assert.Equal(5, ObscuredPrefs.GetInt("help"));
        Assert.Equal(new Vector3(394f, -200f, 0), keyvan.transform.localPosition);
        help.nextStepHelp();
        Host.Run(0.5f);
        Assert.Equal(6, ObscuredPrefs.GetInt("help"));
        // At help 6 the panel closes for this visit. The later steps only start when the scene is
        // opened again.
        Assert.False(Shown("PanelHelp"));

        // At level 2 the tutorial goes on from step 6 on the next visit, through the chips upgrade.
        Open(2);
        help = Object.FindObjectOfType<UpgradeHelp>();
        Host.Run(1.5f);
        keyvan = Object.FindObjectOfType<KeyvanScripts>();
        // Four steps of 2 s each carry help from 6 to 10, and no errors may be logged on the way.
        for (int i = 0; i < 4; i++)
        {
            help.nextStepHelp();
            Host.Run(2);
        }
        Assert.Equal(10, ObscuredPrefs.GetInt("help"));
        Assert.Equal(new Vector3(-10f, -288f, 0), keyvan.transform.localPosition);
        Assert.Empty(Host.errors);
    }

    [Theory] // J28: the tutorial runs while help <= 5, or at level 2 while help <= 9
    [InlineData(0, 1, "step4")]
    [InlineData(5, 2, "step4")]
    [InlineData(6, 1, null)]
    [InlineData(6, 2, "step6")]
    [InlineData(9, 2, "step6")]
    [InlineData(10, 2, null)]
    public void J28_TutorialStartsByHelpAndLevel(int help, int nowLevel, string step)
    {
        ObscuredPrefs.SetInt("help", help);
        ObscuredPrefs.SetInt("nowLevel", nowLevel);
        Open(2);
        Host.Run(1.5f);
        Assert.Equal(step != null, Shown("PanelHelp"));
        if (step != null) Assert.True(Shown(step));
    }
}
