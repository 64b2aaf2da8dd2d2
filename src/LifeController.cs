/*
 * Manages the player's hearts and their timed refill. The maximum comes from the selected
 * assistant's life value. The current count, the maximum and the next refill time live in
 * ObscuredPrefs under "life", "maxLife" and "timeLife", the last stored as
 * "year,month,day,hour,minute,second". SetHearts redraws the icons from those values. UseLife
 * spends a heart and starts the refill clock. CheckTimeLife compares the refill time with a time
 * fetched through uiContorller.getDataTime, then either runs the countdown coroutine or grants a
 * heart and calls itself again. Each refill takes 20 minutes (1200 s), and Android notification id
 * 5 is rescheduled as the counts change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.SimpleAndroidNotifications;
public class LifeController : MonoBehaviour
{
    /// <summary>
    /// Cached maximum life. Almost every entry point reloads it from the assistant selected by
    /// "assistantId" (1-based), so a change of assistant is picked up.
    /// </summary>
    [HideInInspector] private int assistatLife=3;
    public GameObject panelHeart;
    public Image imgSliderPanel;
    public Image[] hearts;
    public Animator animPanelShagerd;
    /// <summary>
    /// lastRoutine is the running countdown and lastRoutineLifeAnim the heart-fill animation. They
    /// are kept so a new coroutine can stop the previous one instead of running alongside it.
    /// </summary>
    private Coroutine lastRoutine, lastRoutineLifeAnim;
    public GameObject[] objTimeLife;
    public GameObject[] heartsBg;
    public Text[] txtTimeLife;
    public Text txtTimeRemainLifePanel;
    public AssistantController assistantController;
    public PanelController panelController;
    public UIController uiContorller;


    void Start()
    {
        // The scene with build index 3 skips heart setup and the refill check.
        if (SceneManager.GetActiveScene().buildIndex != 3)
        {
            SetHearts();
            CheckTimeLife(false);
        }
    }

    /// <summary>
    /// Redraws hearts from the stored counts; hearts, heartsBg and objTimeLife need 5 entries.
    /// Example with max 3 and life 2: hearts 0 and 1 are shown full, hearts 2 to 4 are hidden,
    /// backgrounds 0 to 2 are shown and 3 to 4 are hidden.
    /// </summary>
    public void SetHearts()
    {
        assistatLife= assistantController.assistants[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("assistantId", 1)-1].life;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("maxLife", assistatLife);
        // Writes "life" back with its own value, which on first run stores the maximum as the
        // starting count; an existing count is kept even if it exceeds the new maximum.
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("life", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life", assistatLife));
        for (int i = 0; i < CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life", assistatLife); i++)
        {
            hearts[i].gameObject.SetActive(true);
            objTimeLife[i].SetActive(false);
            hearts[i].fillAmount = 1;
            heartsBg[i].SetActive(true);
        }
        // A stored life above 5 would make the first loop index past the 5-entry arrays, and this
        // loop would not run.
        for (int i = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life",assistatLife); i < 5; i++)
        {
            hearts[i].gameObject.SetActive(false);
            heartsBg[i].SetActive(true);
        }
        for (int i = assistatLife; i < 5; i++)
            heartsBg[i].SetActive(false);
    }

    public void UseLife()
    {
        assistatLife = assistantController.assistants[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("assistantId", 1) - 1].life;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("life", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life", assistatLife) - 1);
        SetHearts();

        if (lastRoutineLifeAnim != null)
            StopCoroutine(lastRoutineLifeAnim);
        SetHearts();
        // Animates the heart slot whose index equals the new life, which is the slot just emptied.
        // For example, going from 3 to 2 lives animates hearts[2].
        lastRoutineLifeAnim = StartCoroutine(IELifeAnim(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life", assistatLife)));

        string[] values = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("timeLife", "1992,11,30,00,00,00").Split(',');
        DateTime timeLife = new DateTime(int.Parse(values[0]), int.Parse(values[1]), int.Parse(values[2]), int.Parse(values[3]), int.Parse(values[4]), int.Parse(values[5]));
        // Only the first heart lost from a full set starts the refill clock. The fetched time plus
        // 20 minutes becomes the next refill time, and the notification is scheduled.
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life",assistatLife) == assistatLife-1)
        {
            StartCoroutine(uiContorller.getDataTime.IEGetDateTime(status => {
                int life = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life");
                status = status.AddMinutes(20);
                // "life" is read again inside the callback because it may have changed while the
                // time was being fetched. The delay is 1200 × (max − life) seconds; with max 3 and
                // life 2 that is 1200 s.
                Assets.SimpleAndroidNotifications.NotificationExample.ScheduleCustom(5, 1200*(assistatLife-life), "بيا تو بازي کاسب کار", "جون هات پر شدند", "بيا تو بازي کاسب کار", Assets.SimpleAndroidNotifications.NotificationIcon.Message);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("timeLife", status.Year.ToString()
                 + "," + status.Month.ToString()
                  + "," + status.Day.ToString()
                   + "," + status.Hour.ToString()
                    + "," + status.Minute.ToString()
                     + "," + status.Second.ToString());
                // Starts the visible countdown against the refill time just stored.
                CheckTimeLife(false);

            }));
        }
    }

    /// <summary>
    /// With decTime true, a due refill restarts the clock from the fetched current time. With
    /// false, the next refill time is chained 20 minutes after the previous one, so time passed
    /// offline carries over.
    /// </summary>
    public void CheckTimeLife(bool decTime)
    {
        assistatLife = assistantController.assistants[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("assistantId", 1) - 1].life;
        string[] values = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("timeLife", "1992,11,30,00,00,00").Split(',');
        // Parsed before the time fetch; the callback compares this stored refill time with the
        // fetched time.
        DateTime timeLife = new DateTime(int.Parse(values[0]), int.Parse(values[1]), int.Parse(values[2]), int.Parse(values[3]), int.Parse(values[4]), int.Parse(values[5]));
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life", assistatLife) < assistatLife)
        {
            int life = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life");
            StartCoroutine(uiContorller.getDataTime.IEGetDateTime(status => {
                // Positive deltaTime is the number of seconds until the next refill. The
                // notification is due when every missing heart is back: for example, with max 3,
                // life 1 and 300 s left, the delay is 300 + 1200 × 1 = 1500 s.
                TimeSpan ts = timeLife.Subtract(status);
                double deltaTime = ts.TotalSeconds;
                if (deltaTime > 0)
                {
                    if (lastRoutine != null)
                        StopCoroutine(lastRoutine);
                    lastRoutine = StartCoroutine(IETimerLife(deltaTime, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life", assistatLife)));
                    Assets.SimpleAndroidNotifications.NotificationExample.ScheduleCustom(5, (int)deltaTime + 1200*(assistatLife-life-1), "بيا تو بازي کاسب کار", "جون هات پر شدند", "بيا تو بازي کاسب کار", Assets.SimpleAndroidNotifications.NotificationIcon.Message);
                }
                else
                {
                    // The refill is due: grant one heart and push the refill time forward. With
                    // decTime false and the refill due 50 minutes ago, the new time is 30 minutes
                    // ago. t is then negative, no notification is scheduled, and the recursive
                    // call grants another heart at once. Recursion stops when life reaches the
                    // maximum or the refill time is in the future.
                    int t=0;
                    if (decTime)
                    {
                        timeLife = status.AddMinutes(20);
                        t=1200;
                    }
                    else{
                        timeLife = timeLife.AddMinutes(20);
                        t=(int)timeLife.Subtract(status).TotalSeconds;
                    }
                    
                    if(t>0){
                        // currentLife is read before the increment below; with max 3, currentLife
                        // 1 and t = 1200 the delay is 1200 + 1200 × 1 = 2400 s.
                        int currentLife = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life",assistatLife);
                        Assets.SimpleAndroidNotifications.NotificationExample.ScheduleCustom(5, t+1200*(assistatLife-currentLife-1), "بيا تو بازي کاسب کار", "جون هات پر شدند", "بيا تو بازي کاسب کار", Assets.SimpleAndroidNotifications.NotificationIcon.Message); 
                    }    

                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("timeLife", timeLife.Year.ToString()
                 + "," + timeLife.Month.ToString()
                  + "," + timeLife.Day.ToString()
                   + "," + timeLife.Hour.ToString()
                    + "," + timeLife.Minute.ToString()
                     + "," + timeLife.Second.ToString());
                    // The increment comes after the refill time is written, so the recursive call
                    // sees the new time and the new count together.
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("life", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life", assistatLife) + 1);
                    SetHearts();
                    CheckTimeLife(false);
                }
            }));

        }
        else
        {
            // Full hearts: stop any countdown and hide every timer label.
            if (lastRoutine != null)
                StopCoroutine(lastRoutine);
            for (int i = 0; i < 5; i++)
                objTimeLife[i].SetActive(false);
            SetHearts();
        }
    }
    /// <summary>
    /// life is the index of the heart slot being refilled, which equals the current count. The
    /// display is mm:ss with minutes taken modulo the hour; for example 754 s shows 12:34. The
    /// panel slider shows deltaTime / 1200, so 600 s gives 0.5.
    /// </summary>
    IEnumerator IETimerLife(double deltaTime,int life)
    {
        Debug.Log("deltaTime : "+deltaTime +" >>> "+life);
        assistatLife = assistantController.assistants[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("assistantId", 1) - 1].life;
        objTimeLife[life].SetActive(true);
        if (lastRoutineLifeAnim != null)
            StopCoroutine(lastRoutineLifeAnim);
        SetHearts();
        lastRoutineLifeAnim = StartCoroutine(IELifeAnim(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life", assistatLife)));
        while (deltaTime > 0)
        {
            objTimeLife[life].SetActive(true);

            int seconds = (int)((deltaTime) % 60);
            int minutes = (int)((deltaTime % 3600) / 60);
            int hours = (int)((deltaTime) / 3600);

            txtTimeLife[life].text = minutes.ToString("D2") + ":" + seconds.ToString("D2");
            txtTimeRemainLifePanel.text = txtTimeLife[life].text;

            imgSliderPanel.fillAmount = (float)(deltaTime / (20 * 60));

            yield return new WaitForSeconds(1);
            // The counter drops by one after each one-second wait rather than rereading the clock;
            // the CheckTimeLife call at the end goes back to the stored refill time and a fetched
            // time.
            deltaTime--;
        }

        // With deltaTime set to -1 this block always runs. It clears the label, hides the timer,
        // and calls CheckTimeLife, which grants the heart once the refill time has passed.
        deltaTime = -1;
        if (deltaTime <= 0)
        {
            txtTimeLife[life].text = "00:00";
            txtTimeRemainLifePanel.text = txtTimeLife[life].text;
            objTimeLife[life].SetActive(false);
            CheckTimeLife(false);
        }
        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Repeats a fill of hearts[index] from 0 to 1 in 0.05 steps, about 20 frames of 0.05 s, while
    /// the stored life still equals index. Once a refill or another use changes the count, the loop
    /// ends and the icons are redrawn.
    /// </summary>
    IEnumerator IELifeAnim(int index)
    {

        assistatLife = assistantController.assistants[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("assistantId", 1) - 1].life;
        while (index == CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life",assistatLife))
        {
            hearts[index].gameObject.SetActive(true);
            hearts[index].fillAmount = 0;
            for (float i = 0; i < 1; i += 0.05f)
            {
                hearts[index].fillAmount = i;
                yield return new WaitForSeconds(0.05f);
            }
            hearts[index].fillAmount = 1;
            yield return new WaitForSeconds(0.05f);
        }
        SetHearts();
    }

    /// <summary>
    /// The heart panel only opens while at least one heart is missing.
    /// </summary>
    public void OpenPanelHeart()
    {
        assistatLife = assistantController.assistants[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("assistantId", 1) - 1].life;
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life",assistatLife) < assistatLife)
            panelHeart.SetActive(true);
    }

    /// <summary>
    /// Costs 20 gems; "gem" defaults to 4, so a fresh save goes to the shop prompt. On success it
    /// adds a heart and sets the next refill to device time plus 20 minutes. It then stops both
    /// coroutines and runs CheckTimeLife(true) so the clock restarts from the fetched time.
    /// </summary>
    public void BuyHeart()
    {
        assistatLife = assistantController.assistants[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("assistantId", 1) - 1].life;
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gem", 4) >= 20)
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("gem", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gem", 4) - 20);
            uiContorller.SetText();
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("life", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("life",assistatLife) + 1);
            DateTime dtTimeLife = DateTime.Now.AddMinutes(20);
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("timeLife", dtTimeLife.Year.ToString()
            + "," + dtTimeLife.Month.ToString()
            + "," + dtTimeLife.Day.ToString()
            + "," + dtTimeLife.Hour.ToString()
            + "," + dtTimeLife.Minute.ToString()
            + "," + dtTimeLife.Second.ToString());
            // StopCoroutine with a null Coroutine throws, so a timer not started yet is skipped.
            if (lastRoutine != null)
                StopCoroutine(lastRoutine);
            if (lastRoutineLifeAnim != null)
                StopCoroutine(lastRoutineLifeAnim);
            SetHearts();
            CheckTimeLife(true);

            // Daily achievement counters advance only when "dailyAchvDay" is 7, 14, 20 or 25. Days
            // 14 and 20 both increment "dayTask1". The manager check is skipped when uiContorller
            // has no dailyAchivmentManager assigned.
            int day = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1);
            //dayTask2
            if (day == 7)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("dayTask2", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dayTask2", 0) + 1);
                if (uiContorller.dailyAchivmentManager != null)
                    uiContorller.dailyAchivmentManager.CheckDayTasks();
            }
            else if (day == 14)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("dayTask1", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dayTask1", 0) + 1);

                if (uiContorller.dailyAchivmentManager != null)
                    uiContorller.dailyAchivmentManager.CheckDayTasks();
            }
            else if (day == 20)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("dayTask1", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dayTask1", 0) + 1);

                if (uiContorller.dailyAchivmentManager != null)
                    uiContorller.dailyAchivmentManager.CheckDayTasks();
            }
            else if (day == 25)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("dayTask3", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dayTask3", 0) + 1);

                if (uiContorller.dailyAchivmentManager != null)
                    uiContorller.dailyAchivmentManager.CheckDayTasks();
            }

        }
        else
        {
            Debug.Log("no Gem");

            uiContorller.panelGoToShop.SetActive(true);
            uiContorller.txtPanelGoToShop.text = ArabicSupport.ArabicFixer.Fix("الماس به مقدار کافي موجود نداريد", false, true);
            uiContorller.txtTitlePanelGoToShop.text = ArabicSupport.ArabicFixer.Fix("اخطار", false, true);
            // Clearing listeners first keeps repeated failures from stacking several GoToGemStore
            // handlers on the button.
            uiContorller.btnHalePanelGoToShop.onClick.RemoveAllListeners();
            uiContorller.btnHalePanelGoToShop.onClick.AddListener(uiContorller.GoToGemStore);
        }

    }

    /// <summary>
    /// Moves the stored refill time 5 minutes earlier, closes the panel, and rechecks with decTime
    /// true. If this makes the refill due, the next one is timed from the fetched current time plus
    /// 20 minutes.
    /// </summary>
    public void GiftDecTimeHeart()
    {
        string[] values = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("timeLife", "1992,11,30,00,00,00").Split(',');
        DateTime timeLife = new DateTime(int.Parse(values[0]), int.Parse(values[1]), int.Parse(values[2]), int.Parse(values[3]), int.Parse(values[4]), int.Parse(values[5]));
        timeLife = timeLife.AddMinutes(-5);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("timeLife", timeLife.Year.ToString()
                                                           + "," + timeLife.Month.ToString()
                                                            + "," + timeLife.Day.ToString()
                                                             + "," + timeLife.Hour.ToString()
                                                              + "," + timeLife.Minute.ToString()
                                                               + "," + timeLife.Second.ToString());
        panelHeart.SetActive(false);
        CheckTimeLife(true);
    }

    /// <summary>
    /// Always cancels notification id 5, then sends a new one only if the due time's local hour is
    /// 0 or 8 to 23. A due time between 01:00 and 07:59 leaves no notification scheduled.
    /// </summary>
    public void notificationLife(TimeSpan delay)
    {
        NotificationManager.Cancel(5);
        DateTime dueTime = DateTime.Now;
        dueTime= dueTime.Add(delay);
        Debug.Log("notitfication life: "+dueTime.Hour+":"+dueTime.Minute+":"+dueTime.Second);
        if(dueTime.Hour<1 || dueTime.Hour>7) {
            NotificationParams notificationParams = new NotificationParams
            {
                Id = 5,
                Delay = delay,
                Title = "بيا تو بازي",
                Message = "جونت اضافه شد",
                Ticker = "بيا تو بازي",
                Sound = true,
                Vibrate = true,
                Light = true,
                SmallIcon = NotificationIcon.Message,
                SmallIconColor = new Color(0f, 0.6f, 1f),
                LargeIcon = "app_icon"
            };


            NotificationManager.SendCustom(notificationParams);
        }
    }
}
