/*
 * Keeps the three sound toggles (customer effects, music, other effects) in step with
 * ObscuredPrefs, opens a support contact, and adds coins or gems when the phone component reports
 * a collected gift. Start reads each stored flag and sets the matching mixer state, button label,
 * sprite and outline color. Each Btn method flips its flag and applies the opposite state.
 * Gifts_Collected updates the stored balances and asks uiController to redraw them.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using ArabicSupport;

public class Setting : MonoBehaviour 
{
    #region Pulic Values
    public Text txtBtnSfxCustomer, txtBtnMusic, txtBtnSfxOther;
    public Outline outTxtSfxCustomer, outTxtMusic, outTxtSfxOther;
    public Sprite sprActive, sprDeActive;
    public Color clrActive, clrDeactive;
    public Image imgBtnSfxCustomer, imgBtnMusic, imgBtnSfxOther;
    public UIController uiController;
    #endregion

    #region Private Valuse
    #endregion

    #region Monobehaviour Method
    public void Start()
    {
        // Subscribed in Start and removed in OnDestroy, so a later visit to the map counts a gift once.
        GlimGames.Phone.OnCollected += Gifts_Collected; 

        Debug.Log("start Setting");
        // Each flag defaults to 1, so a missing key counts as on and only a stored 0 mutes. The
        // mute transition is given 1f and the active one 0.2f.
        if (ObscuredPrefs.GetInt("sfxCustomer", 1) == 0)
        {
            uiController.audioSetting.characterMixerMute.TransitionTo(1f);
            txtBtnSfxCustomer.text = ArabicFixer.Fix("غيرفعال", false, true);
            outTxtSfxCustomer.effectColor = clrDeactive;
            imgBtnSfxCustomer.sprite = sprDeActive;
        }
        else
        {
            uiController.audioSetting.characterMixerActive.TransitionTo(0.2f);
            txtBtnSfxCustomer.text = ArabicFixer.Fix("فعال", false, true);
            imgBtnSfxCustomer.sprite = sprActive;
            outTxtSfxCustomer.effectColor = clrActive;
        }

        if (ObscuredPrefs.GetInt("music", 1) == 0)
        {
            uiController.audioSetting.mainMixerMute.TransitionTo(1f);
            txtBtnMusic.text = ArabicFixer.Fix("غيرفعال", false, true);
            imgBtnMusic.sprite = sprDeActive;
            outTxtMusic.effectColor = clrDeactive;
        }
        else
        {
            uiController.audioSetting.mainMixerActive.TransitionTo(0.2f);
            txtBtnMusic.text = ArabicFixer.Fix("فعال", false, true);
            imgBtnMusic.sprite = sprActive;
            outTxtMusic.effectColor = clrActive;
        }

        if (ObscuredPrefs.GetInt("sfxOther", 1) == 0)
        {
            uiController.audioSetting.otherSfxMixerMute.TransitionTo(1f);
            txtBtnSfxOther.text = ArabicFixer.Fix("غيرفعال", false, true);
            imgBtnSfxOther.sprite = sprDeActive;
            outTxtSfxOther.effectColor = clrDeactive;
        }
        else
        {
            uiController.audioSetting.otherSfxMixerActive.TransitionTo(0.2f);
            txtBtnSfxOther.text = ArabicFixer.Fix("فعال", false, true);
            imgBtnSfxOther.sprite = sprActive;
            outTxtSfxOther.effectColor = clrActive;
        }
    }

    private void OnDestroy()
    {
        GlimGames.Phone.OnCollected -= Gifts_Collected;
    }
    #endregion

    #region Public Method
    /// <summary>
    /// Branches on the stored flag rather than on the label, so the pref decides the state. A
    /// missing key is treated as on, and the first press turns it off and stores 0.
    /// </summary>
    public void BtnChangeSfxCustomer()
    {
        if (ObscuredPrefs.GetInt("sfxCustomer", 1) == 0)
        {
            uiController.audioSetting.characterMixerActive.TransitionTo(0.2f);
            txtBtnSfxCustomer.text = ArabicFixer.Fix("فعال", false, true);
            ObscuredPrefs.SetInt("sfxCustomer", 1);
            imgBtnSfxCustomer.sprite = sprActive;
            outTxtSfxCustomer.effectColor = clrActive;
        }
        else
        {
            uiController.audioSetting.characterMixerMute.TransitionTo(1f);
            txtBtnSfxCustomer.text = ArabicFixer.Fix("غيرفعال", false, true);
            ObscuredPrefs.SetInt("sfxCustomer", 0);
            imgBtnSfxCustomer.sprite = sprDeActive;
            outTxtSfxCustomer.effectColor = clrDeactive;
        }
    }

    /// <summary>
    /// Same flip as BtnChangeSfxCustomer, for the music key and the main mixer states.
    /// </summary>
    public void BtnChangeMusic()
    {
        if (ObscuredPrefs.GetInt("music", 1) == 0)
        {
            uiController.audioSetting.mainMixerActive.TransitionTo(0.2f);
            txtBtnMusic.text = ArabicFixer.Fix("فعال", false, true);
            ObscuredPrefs.SetInt("music", 1);
            imgBtnMusic.sprite = sprActive;
            outTxtMusic.effectColor = clrActive;
        }
        else
        {
            uiController.audioSetting.mainMixerMute.TransitionTo(1f);
            txtBtnMusic.text = ArabicFixer.Fix("غيرفعال", false, true);
            ObscuredPrefs.SetInt("music", 0);
            imgBtnMusic.sprite = sprDeActive;
            outTxtMusic.effectColor = clrDeactive;
        }
    }

    /// <summary>
    /// Same flip, for the sfxOther key and the other-effects mixer states.
    /// </summary>
    public void BtnChangeSfxOther()
    {
        if (ObscuredPrefs.GetInt("sfxOther", 1) == 0)
        {
            uiController.audioSetting.otherSfxMixerActive.TransitionTo(0.2f);
            txtBtnSfxOther.text = ArabicFixer.Fix("فعال", false, true);
            ObscuredPrefs.SetInt("sfxOther", 1);
            imgBtnSfxOther.sprite = sprActive;
            outTxtSfxOther.effectColor = clrActive;
        }
        else
        {
            uiController.audioSetting.otherSfxMixerMute.TransitionTo(1f);
            txtBtnSfxOther.text = ArabicFixer.Fix("غيرفعال", false, true);
            ObscuredPrefs.SetInt("sfxOther", 0);

            imgBtnSfxOther.sprite = sprDeActive;
            outTxtSfxOther.effectColor = clrDeactive;
        }
    }

    /// <summary>
    /// Uses the messaging app's deep link when its package has a launch intent, and otherwise falls
    /// back to a mail draft.
    /// </summary>
    public void ConnectToSupport()
    {
        if (IsAppInstalled("org.telegram.messenger"))
        {
            Application.OpenURL("tg://resolve?domain=game_support");
        }
        else
        {
            SendEmail();
        }
    }

    void SendEmail()
    {
        string email = "support@studio.example";
        // Subject and body are escaped separately so the query string keeps its separators. The
        // body is empty.
        string subject = MyEscapeURL("گزارش کاسب کار");
        string body = MyEscapeURL("");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);

    }

    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public bool IsAppInstalled(string bundleID)
    {
        // Walks the Android JNI bridge from the Unity player class to the current activity and
        // then to its PackageManager.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");

        Debug.Log(" ********LaunchOtherApp ");
        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }

        // A null intent, or an exception from the Java call that leaves launchIntent null, reads
        // as not installed.
        if (launchIntent == null)
        {
            return false;
        }
        else
        {
            return true;

        }
    }
    #endregion

    #region Private Method

    private void Gifts_Collected(int categoryIndex, int item)
    {
        Debug.Log("category " + categoryIndex + ", item " + item);
        
        // Category -1 adds item to the stored coin balance and -4 adds it to the gem balance. The
        // defaults of 10 and 5 match UIController.SetText, so with no coin key a gift of 50 stores
        // 60.
        if (categoryIndex == -1)
        {
            ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin", 10) + item);
            
        }
        else if (categoryIndex == -4)
        {
            ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem", 5) + item);
        }
        // Redraws coin and gem text for every category, including ones that changed no balance.
        uiController.SetText();
    }

    public void OpenPhone()
    {
        // Opens the phone component whose OnCollected event Start subscribed to.
        GlimGames.Phone.Activate();
    }
    #endregion
}
