/*
 * Checks that the share button saves a screenshot as sharedimg.png in the temporary cache path. It
 * then hands that single file to NativeShare with a fixed subject and text that ends with the
 * saved invite code.
 */
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class ShareTests : GameTest
{
    [Fact]
    public void J22_ShareHandsTheScreenshotAndInviteCode()
    {
        ObscuredPrefs.SetString("inviteCode", "1234567890");
        OpenMap();
        Object.FindObjectOfType<ShareScript>().OnShareButtonClick();
        Host.Frame();
        string file = Path.Combine(Application.temporaryCachePath, "sharedimg.png");
        Assert.Equal(file, Assert.Single(NativeShare.last.files));
        Assert.True(File.ReadAllBytes(file).Length > 0);
        Assert.Equal("کاسب کار رو نصب کن", NativeShare.last.subject);
        // After a newline, the code appears as three digit groups separated by double spaces.
        Assert.EndsWith("\n0123  456  7890", NativeShare.last.text);
    }
}
