/*
 * Drives one purchasable interior item: its saved level, a timed upgrade paid for with coin and
 * gem, and an optional gem-paid skip. Its state lives in ObscuredPrefs under keys built from the
 * GameObject name: the level, the Chorno running flag and the Remain end time. Start must run
 * before Click or the upgrade handlers read these keys. OpenPanel fills the shared InteriorManager
 * info panel and points its buttons at this item's BtnUpgrade and BtnFinish. BtnUpgrade charges
 * the price, stores an end time and starts two countdowns, one on the manager and one here.
 * Completion comes from IETimer running out, from BtnFinish, or from CalculateRemainTimer finding
 * the end time already passed; each sets level 1, clears Chorno and adds this item's bonuses to
 * the global addCustomer, addTime and addTipAmount counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.SimpleAndroidNotifications;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using ArabicSupport;

public class InteriorEleman : MonoBehaviour
{

    /// <summary>
    /// Display text for the panel and the notification; OpenPanel passes nameFarsi and maziyat
    /// through ArabicFixer.Fix before showing them.
    /// </summary>
    public string nameFarsi, notoficationMessage, maziyat;

    /// <summary>
    /// ObscuredPrefs keys that Start derives from the GameObject name, so two items with the same
    /// name would read and write the same saved state.
    /// </summary>
    private string ObscuredPrefsLevel, ObscuredPrefsRemainTime, ObscuredPrefsChorno;

    /// <summary>
    /// id is also the notification id, and timeOfUpgrade is the countdown length in seconds. coin
    /// and gem are the price, gemForSkip is the skip price at the start of a countdown, and the add
    /// values go into global counters on completion.
    /// </summary>
    public int id, timeOfUpgrade, gemForSkip, coin, gem, addCustomer, addTime, addTipAmount;

    public Vector3 scale;

    public Color clrActive, clrDeactive;

    public Image imgEleman, imgLevel, imgSliderTime;

    public Text txtTime, txtBtnFinish;

    public Button btnBuy, btnFinish;

    public GameObject objTimer, particleFinish, particleUpgrade;

    public InteriorTask[] tasks;

    public InteriorManager interiorManager;

    /// <summary>
    /// Handle of this item's own IETimer, kept apart from the manager's field of the same name so
    /// BtnFinish can stop each one.
    /// </summary>
    private Coroutine lastIETimer;

    /// <summary>
    /// Current prorated skip price, recomputed each second by IETimer; BtnFinish checks and charges
    /// this value, not gemForSkip.
    /// </summary>
    private int localGemForSkip;


    void Start()
    {

        ObscuredPrefsLevel = this.gameObject.name;
        ObscuredPrefsChorno = this.gameObject.name + "Chorno";
        ObscuredPrefsRemainTime = this.gameObject.name + "Remain";
        // Writes the stored level back under its key, or 0 if there is none.
        ObscuredPrefs.SetInt(ObscuredPrefsLevel, ObscuredPrefs.GetInt(ObscuredPrefsLevel, 0));
        // Level 0 means the item is not yet bought. A Chorno flag of 1 means a countdown was
        // running when the game closed, so the time left is rebuilt from the saved end time.
        if (ObscuredPrefs.GetInt(ObscuredPrefsLevel, 0) == 0)
        {
            imgEleman.color = clrDeactive;
            if (ObscuredPrefs.GetInt(ObscuredPrefsChorno, 0) == 1)
            {
                CalculateRemainTimer();
            }
        }
        else
        {
            imgLevel.gameObject.SetActive(true);
            imgEleman.color = clrActive;
        }
    }
    /// <summary>
    /// Opens the manager panel and shows the buy button only when the item is neither bought nor
    /// counting down. A counting-down item shows its timer instead, and a bought one shows neither.
    /// </summary>
    public void Click()
    {
        interiorManager.openPanel();
        if (ObscuredPrefs.GetInt(ObscuredPrefsLevel, 0) == 0)
        {
            if (ObscuredPrefs.GetInt(ObscuredPrefsChorno, 0) == 1)
            {
                btnBuy.gameObject.SetActive(false);
                objTimer.SetActive(true);
            }
            else
            {
                btnBuy.gameObject.SetActive(true);
                objTimer.SetActive(false);
            }
        }
        else
        {
            btnBuy.gameObject.SetActive(false);
            objTimer.SetActive(false);
        }
    }
    public void OpenPanel()
    {

        interiorManager.panelInfo.SetActive(true);
        interiorManager.imgEleman.sprite = imgEleman.sprite;
        interiorManager.imgEleman.SetNativeSize();
        interiorManager.imgEleman.transform.localScale = scale;
        interiorManager.txtName.text = ArabicFixer.Fix(nameFarsi, false, true);
        interiorManager.txtMaziyat.text = ArabicFixer.Fix(maziyat, false, true);
        interiorManager.txtCoin.text = coin.ToString();
        interiorManager.txtGem.text = gem.ToString();
        interiorManager.txtBtnFinish.text = gemForSkip.ToString();
        interiorManager.Timer.SetActive(false);
        interiorManager.objCoinGem.SetActive(true);
        // Listeners are cleared first because every item shares these panel buttons; without this,
        // one click would also run the handlers of each item opened earlier.
        interiorManager.btnUpgrade.onClick.RemoveAllListeners();
        interiorManager.btnFinish.onClick.RemoveAllListeners();
        interiorManager.btnUpgrade.onClick.AddListener(BtnUpgrade);
        interiorManager.btnFinish.onClick.AddListener(BtnFinish);
        // Stops a manager countdown left running for another item, so the shared timer display
        // does not keep counting for it while this item's details are shown.
        if (interiorManager.lastIETimer != null) interiorManager.StopCoroutine(interiorManager.lastIETimer);

    }

    void BtnUpgrade()
    {
        interiorManager.uiController.click.Play();
        // Missing coin and gem balances read as 10 and 4. Coin is checked before gem, so when both
        // are short only the coin message appears, with its button wired to the coin store.
        if (ObscuredPrefs.GetInt("coin", 10) >= coin)
        {
            if (ObscuredPrefs.GetInt("gem", 4) >= gem)
            {
                interiorManager.panelInfo.SetActive(false);
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("InteriorUpgrade:" + gameObject.name + ":upgrdae1");
                // Both currencies are deducted, and the amounts spent are added to two achievement
                // counters before the UI totals are refreshed.
                ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin", 10) - coin);
                ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem", 4) - gem);
                ObscuredPrefs.SetInt("mainAchv21", ObscuredPrefs.GetInt("mainAchv21", 0) + gem);
                ObscuredPrefs.SetInt("mainAchv28", ObscuredPrefs.GetInt("mainAchv28", 0) + coin);
                interiorManager.uiController.SetText();

                #region dayAchv

                // On certain days of the daily achievement cycle, the coin or gem spent here
                // counts toward one of that day's dayTask counters; every other day adds nothing.
                int dayAchv = ObscuredPrefs.GetInt("dailyAchvDay", 1);
                if (dayAchv == 4)
                {
                    ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + coin);
                }
                else if (dayAchv == 5)
                {
                    ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + gem);
                }
                else if (dayAchv == 10)
                {
                    ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + coin);
                }
                else if (dayAchv == 13)
                {
                    ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + gem);
                }
                else if (dayAchv == 15)
                {
                    ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + coin);
                }
                else if (dayAchv == 17)
                {
                    ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + gem);
                }
                else if (dayAchv == 21)
                {
                    ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + gem);
                }
                else if (dayAchv == 23)
                {
                    ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + coin);
                }
                #endregion

                // Chorno set to 1 marks a running countdown, so Start resumes it after a restart.
                ObscuredPrefs.SetInt(ObscuredPrefsChorno, 1);
                DateTime now = DateTime.Now;
                // timeOfUpgrade is read as seconds; for example, 3600 gives a one-hour span.
                TimeSpan t = new TimeSpan(0, 0, timeOfUpgrade);
                NotificationExample.ScheduleCustom(id, timeOfUpgrade, "بيا تو بازي کاسب کار", notoficationMessage
                    , "بيا تو بازي کاسب کار", NotificationIcon.Message);
                DateTime payan = now.Add(t);
                Debug.Log(payan);
                // The end time is saved as year, day of year, hour, minute and second joined by
                // commas, the format CalculateRemainTimer splits and parses.
                ObscuredPrefs.SetString(ObscuredPrefsRemainTime, (payan.Year + "," + payan.DayOfYear + "," + payan.Hour + "," + payan.Minute + "," + payan.Second));
                if (interiorManager.lastIETimer != null) interiorManager.StopCoroutine(interiorManager.lastIETimer);
                // The manager timer drives the shared panel and runs on the manager, so any item's
                // panel can stop it; this item's own timer coroutine is kept in its own lastIETimer
                // so that BtnFinish can stop it.
                interiorManager.lastIETimer = interiorManager.StartCoroutine(interiorManager.IETimer(new TimeSpan(0, 0, timeOfUpgrade), gemForSkip));
                lastIETimer = StartCoroutine(IETimer(new TimeSpan(0, 0, timeOfUpgrade)));
            }
            else
            {
                Debug.Log("gem not");
                interiorManager.uiController.panelGoToShop.SetActive(true);
                interiorManager.uiController.txtPanelGoToShop.text = ArabicFixer.Fix("الماس به مقدار کافي موجود نداريد", false, true);
                interiorManager.uiController.txtTitlePanelGoToShop.text = ArabicFixer.Fix("اخطار", false, true);

                interiorManager.uiController.btnHalePanelGoToShop.onClick.RemoveAllListeners();
                interiorManager.uiController.btnHalePanelGoToShop.onClick.AddListener(interiorManager.uiController.GoToGemStore);
            }
        }
        else
        {
            Debug.Log("coin not");
            interiorManager.uiController.panelGoToShop.SetActive(true);
            interiorManager.uiController.txtPanelGoToShop.text = ArabicFixer.Fix("سکه به مقدار کافي موجود نداريد", false, true);
            interiorManager.uiController.txtTitlePanelGoToShop.text = ArabicFixer.Fix("اخطار", false, true);

            interiorManager.uiController.btnHalePanelGoToShop.onClick.RemoveAllListeners();
            interiorManager.uiController.btnHalePanelGoToShop.onClick.AddListener(interiorManager.uiController.GoToCoinStore);

        }
    }
    IEnumerator IETimer(TimeSpan time)
    {
        objTimer.SetActive(true);
        btnBuy.gameObject.SetActive(false);
        // The loop runs while the time left is zero or more, so a 3-second span shows 3, 2, 1 and
        // 0, about one second apart, and then finishes.
        while (time.TotalSeconds >= 0)
        {
            txtTime.text = (time.Hours.ToString("00") + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00"));
            // The fill falls from 1 toward 0 as the span shrinks against the full timeOfUpgrade; a
            // resumed countdown starts below 1.
            imgSliderTime.fillAmount = ((float)time.TotalSeconds) / ((float)timeOfUpgrade);
            time = time.Subtract(new TimeSpan(0, 0, 1));
            // The skip price scales with the time left, rounded up, after the subtraction. With
            // gemForSkip 10, timeOfUpgrade 3600 and 1800 seconds left, 10*1800/3600 gives 5. Any
            // time above zero costs at least 1.
            localGemForSkip = Mathf.CeilToInt(((float)gemForSkip * ((float)time.TotalSeconds)) / ((float)timeOfUpgrade));
            txtBtnFinish.text = localGemForSkip.ToString();
            yield return new WaitForSeconds(1f);
        }
        // Completion marks the item bought, clears the running flag, shows the upgrade particle
        // for 7 seconds and adds the bonuses.
        ObscuredPrefs.SetInt(ObscuredPrefsLevel, 1);
        ObscuredPrefs.SetInt(ObscuredPrefsChorno, 0);
        StartCoroutine(autoDisable(particleUpgrade, 7f));
        ObscuredPrefs.SetInt("addCustomer", ObscuredPrefs.GetInt("addCustomer", 0) + addCustomer);
        ObscuredPrefs.SetInt("addTime", ObscuredPrefs.GetInt("addTime", 0) + addTime);
        ObscuredPrefs.SetInt("addTipAmount", ObscuredPrefs.GetInt("addTipAmount", 0) + addTipAmount);
        imgLevel.gameObject.SetActive(true);
        objTimer.SetActive(false);
        imgEleman.color = clrActive;
    }
    public void BtnFinish()
    {
        // The gem balance, 4 if unset, is compared with the prorated price last set by IETimer.
        if (ObscuredPrefs.GetInt("gem", 4) >= localGemForSkip)
        {

            interiorManager.uiController.click.Stop();
            interiorManager.uiController.upgrade.Play();
            interiorManager.panelInfo.SetActive(false);
            // Cancels the pending notification under this item's id and stops both countdowns, so
            // IETimer cannot reach its completion code and add the bonuses a second time.
            NotificationManager.Cancel(id);
            if (interiorManager.lastIETimer != null) interiorManager.StopCoroutine(interiorManager.lastIETimer);
            if (lastIETimer != null) StopCoroutine(lastIETimer);
            interiorManager.objCoinGem.SetActive(false);
            interiorManager.Timer.SetActive(false);
            btnBuy.gameObject.SetActive(false);
            objTimer.SetActive(false);
            imgLevel.gameObject.SetActive(true);
            ObscuredPrefs.SetInt(ObscuredPrefsLevel, 1);
            ObscuredPrefs.SetInt(ObscuredPrefsChorno, 0);
            StartCoroutine(autoDisable(particleFinish, 2f));
            // Only the prorated price is deducted, and the bonuses are added exactly as in
            // IETimer's completion.
            ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem", 4) - localGemForSkip);
            ObscuredPrefs.SetInt("addCustomer", ObscuredPrefs.GetInt("addCustomer", 0) + addCustomer);
            ObscuredPrefs.SetInt("addTime", ObscuredPrefs.GetInt("addTime", 0) + addTime);
            ObscuredPrefs.SetInt("addTipAmount", ObscuredPrefs.GetInt("addTipAmount", 0) + addTipAmount);
            imgEleman.color = clrActive;
            interiorManager.uiController.SetText();

        }
        else
        {
            Debug.Log("gem not");
            interiorManager.uiController.panelGoToShop.SetActive(true);
            interiorManager.uiController.txtPanelGoToShop.text = ArabicFixer.Fix("الماس به مقدار کافي موجود نداريد", false, true);
            interiorManager.uiController.txtTitlePanelGoToShop.text = ArabicFixer.Fix("اخطار", false, true);

            interiorManager.uiController.btnHalePanelGoToShop.onClick.RemoveAllListeners();
            interiorManager.uiController.btnHalePanelGoToShop.onClick.AddListener(interiorManager.uiController.GoToGemStore);
        }
    }
    void CalculateRemainTimer()
    {
        DateTime now = DateTime.Now;
        // Reads the end time that BtnUpgrade stored, as five comma-separated parts.
        string[] endParts = ObscuredPrefs.GetString(ObscuredPrefsRemainTime).Split(',');
        // TimeSpan(days, hours, minutes, seconds), with day of year used as days; an end in the
        // next year adds the days of this one.
        TimeSpan endTime = new TimeSpan(int.Parse(endParts[1]) + (int.Parse(endParts[0]) - now.Year) * (DateTime.IsLeapYear(now.Year) ? 366 : 365), int.Parse(endParts[2]), int.Parse(endParts[3]), int.Parse(endParts[4]));
        // Both times count from the start of the current year. For example, an end on day 10 at
        // 12:00:00 with now on day 10 at 11:30:00 leaves 30 minutes.
        TimeSpan nowTime = new TimeSpan(now.DayOfYear, now.Hour, now.Minute, now.Second);
        TimeSpan remain = endTime - nowTime;
        double secondRemain = remain.TotalSeconds;
        // An end time in an earlier year counts as finished.
        if (int.Parse(endParts[0]) - now.Year < 0)
        {
            secondRemain = 0;
        }
        // A positive remainder resumes the countdown with the time left. Otherwise the upgrade
        // completes at once with IETimer's end effects, but without the particle.
        if (secondRemain > 0)
        {
            lastIETimer = StartCoroutine(IETimer(remain));
        }
        else
        {
            ObscuredPrefs.SetInt(ObscuredPrefsLevel, 1);
            ObscuredPrefs.SetInt(ObscuredPrefsChorno, 0);
            imgLevel.gameObject.SetActive(true);
            objTimer.SetActive(false);
            imgEleman.color = clrActive;
            ObscuredPrefs.SetInt("addCustomer", ObscuredPrefs.GetInt("addCustomer", 0) + addCustomer);
            ObscuredPrefs.SetInt("addTime", ObscuredPrefs.GetInt("addTime", 0) + addTime);
            ObscuredPrefs.SetInt("addTipAmount", ObscuredPrefs.GetInt("addTipAmount", 0) + addTipAmount);
        }

    }
    /// <summary>
    /// Shows obj for delay seconds and then hides it; used for the finish and upgrade particles.
    /// </summary>
    IEnumerator autoDisable(GameObject obj, float delay)
    {
        obj.SetActive(true);
        yield return new WaitForSeconds(delay);
        obj.SetActive(false);
    }

    public void notificationInterior(System.TimeSpan delay)
    {
        // Any notification already pending with this id is cancelled first, so the new one
        // replaces it.
        NotificationManager.Cancel(id);
        DateTime now = System.DateTime.Now;
        now = now.Add(delay);
        Debug.Log(now.Hour + ":" + now.Minute + ":" + now.Second);
        // The notification is sent only when the delivery hour is 0 or 8 and later. A delay that
        // lands at 03:15 sends nothing, and the earlier notification stays cancelled.
        if (now.Hour < 1 || now.Hour > 7)
        {
            var notificationParams = new NotificationParams
            {
                Id = id,
                Delay = delay,
                Title = "بيا تو بازي",
                Message = notoficationMessage,
                Ticker = "بيا تو بازي",
                Sound = true,
                Vibrate = true,
                Light = true,
                SmallIcon = NotificationIcon.Message,
                SmallIconColor = new Color(0, 0.6f, 1),
                LargeIcon = "app_icon"
            };
            NotificationManager.SendCustom(notificationParams);
        }

    }
}
