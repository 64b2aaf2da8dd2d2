using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CloudSaveTests : GameTest
{
    /// <summary>
    /// Looked up on every use, because Reinstall reopens the map and each test takes a fresh
    /// reference after it.
    /// </summary>
    static InternetStorageSpace Cloud => Object.FindObjectOfType<InternetStorageSpace>();

    /// <summary>Plays on this device with some progress (and phone and pass, if given) until the game's SaveData has sent it.</summary>
    static void PlayAndSave(string phone = null)
    {
        ObscuredPrefs.SetInt("coin", 1234);
        ObscuredPrefs.SetInt("gem", 56);
        ObscuredPrefs.SetInt("maxLevel", 7);
        for (int level = 1; level <= 3; level++)
        {
            // Stars are 4 - level: level 1 gets 3, level 2 gets 2 and level 3 gets 1, the pattern
            // AssertRestoredAndSplashLoaded expects back.
            ObscuredPrefs.SetInt("starsLevel" + level, 4 - level);
            ObscuredPrefs.SetBool("animStarsLevel" + level, true);
        }
        ObscuredPrefs.SetInt("mainAchv3", 9);
        if (phone != null)
        {
            ObscuredPrefs.SetString("phoneNumber", phone);
            ObscuredPrefs.SetString("pass", "1234");
        }
        OpenMap();
        // isFirstSave turning 1 marks the save as sent. The wait is bounded at 2, so a send that
        // never happens fails the test instead of hanging it.
        Assert.True(Host.RunUntil(() => PlayerPrefs.GetInt("isFirstSave", 0) == 1, 2));
    }

    /// <summary>The game is installed afresh, on this device or on another.</summary>
    static void Reinstall(string device)
    {
        // ObscuredPrefs keep their values in PlayerPrefs, so this wipes the progress and the
        // stored phone too, as an uninstall would.
        PlayerPrefs.DeleteAll();
        // The same identifier stands for the same device, and a changed one for another device.
        SystemInfo.deviceUniqueIdentifier = device;
        OpenMap();
        Host.Frame();
    }

    static void AssertRestoredAndSplashLoaded()
    {
        Assert.Equal(1234, ObscuredPrefs.GetInt("coin"));
        Assert.Equal(56, ObscuredPrefs.GetInt("gem"));
        Assert.Equal(7, ObscuredPrefs.GetInt("maxLevel"));
        Assert.Equal(9, ObscuredPrefs.GetInt("mainAchv3"));
        Host.Frame();
        // Restoring first lands on scene 0, and only afterwards moves on to the map at index 1.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // The stars 3, 2, 1 of levels 1 to 3 come back and show on the map.
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 1, 5));
        Host.Frame();
        for (int level = 1; level <= 3; level++)
            for (int star = 1; star <= 3; star++)
                Assert.Equal(star <= 4 - level, Named($"Level {level}/Stars/Star{star}").activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J2_ADeviceSavesOnFirstRunAndAfterReinstallRetrievesItsSave()
    {
        PlayAndSave();
        // A first run has no earlier save, so no retrieve offer appears.
        Assert.False(Cloud.panelAutoRetrive.activeSelf);

        // Keeping the device identifier lets the server match this device's earlier save.
        Reinstall(SystemInfo.deviceUniqueIdentifier);
        var cloud = Cloud;
        Assert.True(cloud.panelAutoRetrive.activeSelf);
        Host.Run(1.1f); // the map tutorial stays hidden behind the offer
        Assert.False(Named("MainHelp/step1First").activeInHierarchy || Named("MainHelp/panelHelp").activeInHierarchy);
        Assert.Equal(("7", "1234", "56"), (cloud.txtLevelPanelAutoRetrive.text, cloud.txtCoinPanelAutoRetrive.text, cloud.txtGemPanelAutoRetrive.text));
        cloud.AutoRetrive();
        AssertRestoredAndSplashLoaded();
    }

    [Fact]
    public void J3_SavePanelChecksTheEntryAndRegistersThePhoneOnce()
    {
        PlayAndSave();
        var cloud = Cloud;
        cloud.BtnSaveSetting();
        Assert.True(cloud.panelSave.activeSelf);
        cloud.inputPhonePanelSave.text = "0912";
        cloud.BtnSaveInPanelSave();
        // A four-digit number is refused, while the eleven-digit one below passes.
        Assert.True(cloud.imgErrorPhoneSave.activeSelf);
        cloud.inputPhonePanelSave.text = "09120000003";
        cloud.inputPassPanelSave.text = "12";
        cloud.BtnSaveInPanelSave();
        // A two-character pass is refused, while four characters pass.
        Assert.True(cloud.imgErrorPassSave.activeSelf);
        cloud.inputPassPanelSave.text = "1234";
        cloud.BtnSaveInPanelSave();
        Assert.True(Host.RunUntil(() => !cloud.panelWait.activeSelf, 2));
        Assert.Equal(("09120000003", "1234"), (ObscuredPrefs.GetString("phoneNumber"), ObscuredPrefs.GetString("pass")));
        Assert.False(cloud.btnOptionalSave.GetComponent<UnityEngine.UI.Button>().interactable); // the server took the save

        // On another device the same number is refused as already registered.
        Reinstall(SystemInfo.deviceUniqueIdentifier + "-other");
        cloud = Cloud;
        cloud.BtnSaveSetting();
        cloud.inputPhonePanelSave.text = "09120000003";
        cloud.inputPassPanelSave.text = "5678";
        cloud.BtnSaveInPanelSave();
        Assert.True(Host.RunUntil(() => cloud.panelMessage.activeSelf, 2));
        Assert.Equal("این شماره قبلا ثبت شده است", cloud.txtPanelMessage.text);
        // The refused number is not kept on this device.
        Assert.Equal("", ObscuredPrefs.GetString("phoneNumber"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J4_PhoneAndPassRestoreASaveOnAnotherDevice()
    {
        PlayAndSave("09120000004");
        Reinstall(SystemInfo.deviceUniqueIdentifier + "-other");
        var cloud = Cloud;
        cloud.inputPhonePanelLoad.text = "09120000004";
        // With a wrong pass only the message panel opens, and the confirmation panel waits for the
        // right one.
        cloud.inputPassPanelLoad.text = "9999";
        cloud.LoadData();
        Assert.True(Host.RunUntil(() => cloud.panelMessage.activeSelf, 2));
        Assert.Equal("اطلاعات وارد شده نامعتبر است", cloud.txtPanelMessage.text);

        cloud.inputPassPanelLoad.text = "1234";
        cloud.LoadData();
        Assert.True(Host.RunUntil(() => cloud.panelConfirmRecovery.activeSelf, 2));
        // These are the level, coin and gem values stored by PlayAndSave.
        Assert.Equal(("7", "1234", "56"), (cloud.txtLevelPanelRecovery.text, cloud.txtCoinPanelRecovery.text, cloud.txtGemPanelRecovery.text));
        cloud.ConfirmLoad();
        AssertRestoredAndSplashLoaded();
    }
}
