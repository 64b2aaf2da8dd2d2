using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// One row of the daily task panel; DailyAchivmentManager.OpenPanel creates it and calls
/// SetupDayTask.
/// </summary>
public class AchivmentPrefab : MonoBehaviour
{
    [HideInInspector]
    public UIController uiController;
    public Text txtTitle, txtProgress;
    public Button btnGet;
    DayTask dayTask;

    /// <summary>
    /// Fills the row and adds it to exactly one list: get when claimed, done when progress has
    /// reached max, otherwise locked.
    /// </summary>
    public void SetupDayTask(DayTask task, List<GameObject> get, List<GameObject> done, List<GameObject> locked)
    {
        dayTask = task;
        int progress = ObscuredPrefs.GetInt(task.playerPrefsName, 0);
        txtTitle.text = ArabicFixer.Fix(task.title, false, true);
        // Progress past max (coin and gem counts can overshoot) shows as max.
        txtProgress.text = System.Math.Min(progress, task.max) + "/" + task.max;
        btnGet.interactable = false;
        if (ObscuredPrefs.GetInt(task.playerPrefsName + "Get", 0) == 1)
        {
            get.Add(gameObject);
        }
        else if (progress >= task.max)
        {
            btnGet.interactable = true;
            done.Add(gameObject);
        }
        else
        {
            locked.Add(gameObject);
        }
    }

    /// <summary>
    /// Claims a finished task once: marks it "Get", adds its gems and coins, then rebuilds the
    /// panel.
    /// </summary>
    public void BtnGet()
    {
        if (ObscuredPrefs.GetInt(dayTask.playerPrefsName + "Get", 0) == 1
            || ObscuredPrefs.GetInt(dayTask.playerPrefsName, 0) < dayTask.max)
        {
            return;
        }
        ObscuredPrefs.SetInt(dayTask.playerPrefsName + "Get", 1);
        // The defaults of 10 coins and 5 gems match those in UIController.SetText.
        ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem", 5) + dayTask.rewardGem);
        ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin", 10) + dayTask.rewardCoin);
        uiController.SetText();
        uiController.dailyAchivmentManager.OpenPanel();
    }
}
