/*
 * Checks the settings panel. Three saved flags (music, sfxCustomer, sfxOther; 1 on, 0 off) choose
 * the current audio mixer snapshot, the button labels and the button sprite. Each toggle button
 * writes its pref and switches snapshot and text together. Support opens a mail link, and phone
 * gifts add to the coin and gem balances and their labels.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GlimGames;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class SettingTests : GameTest
{
    [Fact]
    public void J23_SavedSoundIsAppliedAndMusicToggles()
    {
        ObscuredPrefs.SetInt("sfxOther", 0);
        OpenMap();
        var setting = Object.FindObjectOfType<Setting>();
        var mixer = setting.uiController.audioSetting;
        // With sfxOther saved as 0, just loading the map must apply that channel's mute snapshot.
        Assert.Same(mixer.otherSfxMixerMute, AudioMixerSnapshot.current);
        Assert.Equal("غيرفعال", setting.txtBtnSfxOther.text);
        Assert.Equal("فعال", setting.txtBtnMusic.text);
        setting.BtnChangeMusic();
        Assert.Equal(0, ObscuredPrefs.GetInt("music"));
        Assert.Same(mixer.mainMixerMute, AudioMixerSnapshot.current);
        Assert.Equal("غيرفعال", setting.txtBtnMusic.text);
        Assert.Same(setting.sprDeActive, setting.imgBtnMusic.sprite);
    }

    [Theory] // J23: each button switches its own channel off and on again
    [InlineData(0, "music")]
    [InlineData(1, "sfxCustomer")]
    [InlineData(2, "sfxOther")]
    public void J23_EachButtonTogglesItsChannel(int button, string pref)
    {
        OpenMap();
        var setting = Object.FindObjectOfType<Setting>();
        var mixer = setting.uiController.audioSetting;
        var press = new System.Action[] { setting.BtnChangeMusic, setting.BtnChangeSfxCustomer, setting.BtnChangeSfxOther }[button];
        var text = new[] { setting.txtBtnMusic, setting.txtBtnSfxCustomer, setting.txtBtnSfxOther }[button];
        press();
        // The default of 1 passed to GetInt makes this fail if the pref was never written. The
        // first press switches the channel from on to off.
        Assert.Equal(0, ObscuredPrefs.GetInt(pref, 1));
        Assert.Equal("غيرفعال", text.text);
        press();
        Assert.Equal(1, ObscuredPrefs.GetInt(pref));
        Assert.Equal("فعال", text.text);
        // After switching back on, the current snapshot is the channel's active one, indexed the
        // same way as the buttons.
        Assert.Same(new[] { mixer.mainMixerActive, mixer.characterMixerActive, mixer.otherSfxMixerActive }[button], AudioMixerSnapshot.current);
    }

    [Fact]
    public void J24_SupportOpensTheMailLinkWithoutTelegram()
    {
        OpenMap();
        Object.FindObjectOfType<Setting>().ConnectToSupport();
        string url = Assert.Single(Application.openedUrls);
        Assert.StartsWith("mailto:support@studio.example?subject=", url);
        // Spaces in the mail subject must be percent-encoded as %20, with no plus signs.
        Assert.Contains("%20", url);
        Assert.DoesNotContain("+", url);
    }

    [Fact]
    public void J25_PhoneGiftsAddCoinsAndGems()
    {
        ObscuredPrefs.SetInt("coin", 800);
        ObscuredPrefs.SetInt("gem", 80);
        OpenMap();
        var setting = Object.FindObjectOfType<Setting>();
        setting.OpenPhone();
        Assert.Equal(1, Phone.activations);
        // Type -1 adds to coin and -4 to gem: 800 + 50 = 850 and 80 + 3 = 83. Type -2 with 7
        // changes neither balance.
        Phone.Collect(-1, 50);
        Phone.Collect(-4, 3);
        Phone.Collect(-2, 7);
        Assert.Equal(850, ObscuredPrefs.GetInt("coin"));
        Assert.Equal(83, ObscuredPrefs.GetInt("gem"));
        Assert.Equal("850", setting.uiController.txtCoin.text);
        Assert.Equal("83", setting.uiController.txtGem.text);
        // A level (scene 2) and back to the map: a gift still counts once.
        Host.LoadScene(2);
        Host.Frame();
        OpenMap();
        Phone.Collect(-1, 100);
        Phone.Collect(-4, 3);
        Assert.Equal((950, 86), (ObscuredPrefs.GetInt("coin"), ObscuredPrefs.GetInt("gem")));
    }
}
