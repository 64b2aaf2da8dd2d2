/*
 * Runs a 30-day sequence of daily tasks kept in ObscuredPrefs: dailyAchvDay is a 1-based index
 * into dailyAchivments, and dailyAchvTime holds the deadline after which the day advances. Start
 * fetches the current time through uiController and rolls the day over once that deadline has
 * passed. It then clears the previous day's task keys and refreshes the new-badge and day-bonus
 * state. OpenPanel rebuilds the task rows from prefabs on each open, and GetGiftDay pays the day
 * bonus once all tasks are claimed. Each task keeps its progress under its playerPrefsName and a
 * claimed flag under that name plus Get.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class DailyAchivmentManager : MonoBehaviour
{

    public DailyAchivments[] dailyAchivments;
    public UIController uiController;
    public GameObject prefabDailyTask, panelParentDailyTask;
    public GameObject lblNew, imgTik;
    public GameObject panelDailyTask;
    public Button btnGetGiftDay;
    public Text txtCoinDay, txtGemDay;
    public Scrollbar srbPanelDailyTask;
    public ScrollRect scrPanelDailyTask;
    public int scrollSize;
    /// <summary>
    /// Rows from the last OpenPanel; listAchivments and listAchivmentScripts are destroyed by the
    /// same index, so they must stay the same length.
    /// </summary>
    [HideInInspector] public List<GameObject> listAchivments;
    [HideInInspector] public List<GameObject> listAchvGet;
    [HideInInspector] public List<GameObject> listAchvDone;
    [HideInInspector] public List<GameObject> listAchv;
    [HideInInspector] public List<AchivmentPrefab> listAchivmentScripts;
    /// <summary>
    /// The active day's tasks; Start leaves this unassigned when the stored day is already past 30.
    /// </summary>
    DayTask[] dayTask;
    /// <summary>
    /// Read only on day 12, to preset the progress of key dayTask1.
    /// </summary>
    string[] interiorName = { "abSardKon", "kolerGazi", "goldan", "saat" };
    void Start()
    {
        // The deadline is kept as comma-separated year, month, day, hour, minute and second, the
        // same shape written back below; any other shape throws on parse.
        string[] strDate = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("dailyAchvTime", "1992,11,30,00,00,00").Split(','); //getdate
        System.DateTime date = new System.DateTime(int.Parse(strDate[0]), int.Parse(strDate[1]), int.Parse(strDate[2]), int.Parse(strDate[3]), int.Parse(strDate[4]), int.Parse(strDate[5]));
        Debug.Log("day : " + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1));
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) < 31)
        {
            // The stored day's tasks serve until the fetched time says whether the day rolls over.
            dayTask = dailyAchivments[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) - 1].dayTasks;
            // Everything after this runs only once the fetched time arrives, so the badge and
            // bonus button keep their scene state until then.
            StartCoroutine(uiController.getDataTime.IEGetDateTime((System.DateTime status) =>
            {
                // A fetched time before the deadline means the same day continues.
                if (status.Subtract(date).TotalSeconds < 0)
                {
                    dayTask = dailyAchivments[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) - 1].dayTasks;
                }
                else
                {
                    // Yesterday's progress and claimed keys are cleared before the counter moves,
                    // since this call looks up that day's task list by the current counter.
                    DeletePrefsYesterDay(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1));
                    // The next deadline is 24 hours after the fetched time, not after the old
                    // deadline; e.g. a deadline passed by three hours moves to 27 hours past the
                    // old one. However many days were missed, the counter advances by one.
                    status = status.AddDays(1);
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("dailyAchvTime", status.Year.ToString() + "," + status.Month.ToString() + "," + status.Day.ToString() + "," + status.Hour.ToString() + "," + status.Minute.ToString() + "," + status.Second.ToString());
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("dailyAchvDay", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) + 1);
                    lblNew.SetActive(false);
                    // After day 30 the run is over: there is no day 31 to read, and OpenPanel
                    // shows the end message.
                    if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) > 30)
                        return;
                    dayTask = dailyAchivments[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) - 1].dayTasks;
                }

                // On day 12 an item counts when its own key is nonzero, or when it is zero and its
                // key plus Chorno equals 1; e.g. two nonzero keys and one Chorno flag give 3.
                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) == 12)
                {
                    int count = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(interiorName[i], 0) == 0)
                        {
                            if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(interiorName[i] + "Chorno", 0) == 1)
                            {
                                count++;
                            }
                        }
                        else
                        {
                            count++;
                        }
                        Debug.Log("count: " + count);
                    }
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("dayTask1", count);
                }

                // Both read dayTask, so they must run after it is set above.
                CheckDayTasks();
                CheckDailyTask();
            }));
        }
    }
    /// <summary>
    /// day is 1-based; zero or less deletes nothing.
    /// </summary>
    void DeletePrefsYesterDay(int day)
    {
        if (day > 0)
        {
            for (int j = 0; j < dailyAchivments[day - 1].dayTasks.Length; j++)
            {
                Debug.Log("Delete Prefs : " + dailyAchivments[day - 1].dayTasks[j].playerPrefsName);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey(dailyAchivments[day - 1].dayTasks[j].playerPrefsName);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey(dailyAchivments[day - 1].dayTasks[j].playerPrefsName + "Get");
            }
        }
    }
    /// <summary>
    /// Shows lblNew when any task is claimable, meaning unclaimed with progress at or above max;
    /// e.g. max 5, progress 6 and no Get key counts.
    /// </summary>
    public void CheckDayTasks()
    {
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) < 31)
        {
            Debug.Log("Check day task >day : " + dayTask.Length);
            bool[] status = new bool[dayTask.Length];
            lblNew.SetActive(false);
            for (int i = 0; i < dayTask.Length; i++)
            {
                // A claimed task is never claimable, whatever its progress.
                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(dayTask[i].playerPrefsName + "Get", 0) == 1)
                {
                    status[i] = false;
                }
                else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(dayTask[i].playerPrefsName, 0) >= dayTask[i].max)
                {
                    status[i] = true;
                }
                Debug.Log("status" + i + ">" + status[i]);
            }
            for (int k = 0; k < status.Length; k++)
            {
                if (status[k])
                {
                    lblNew.SetActive(true);
                    break;
                }
            }
        }
    }
    public void OpenPanel()
    {
        // Past day 30 there are no tasks left: the last day's keys are cleared and the message
        // panel replaces the task panel.
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) > 30)
        {
            DeletePrefsYesterDay(30);
            panelDailyTask.SetActive(false);
            uiController.panelMessage.SetActive(true);
            uiController.txtPanelMessage.text = ArabicFixer.Fix("ماموريت های روزانه به پايان رسيد", false, true);
            uiController.txtTitlePanelMessage.text = ArabicFixer.Fix("توجه", false, true);
        }
        else
        {
            CheckDayTasks();
            CheckDailyTask();
            lblNew.SetActive(false);
            // Old rows are destroyed and every list emptied before rebuilding, so repeated opens
            // do not stack duplicate rows.
            for (int i = 0; i < listAchivments.Count; i++)
            {
                Destroy(listAchivments[i]);
                Destroy(listAchivmentScripts[i]);
            }
            listAchivments.RemoveRange(0, listAchivments.Count);
            listAchv.RemoveRange(0, listAchv.Count);
            listAchvDone.RemoveRange(0, listAchvDone.Count);
            listAchvGet.RemoveRange(0, listAchvGet.Count);
            listAchivmentScripts.RemoveRange(0, listAchivmentScripts.Count);



            for (int i = 0; i < dayTask.Length; i++)
            {

                GameObject itemTask = Instantiate(prefabDailyTask);
                listAchivments.Add(itemTask);
                AchivmentPrefab achivPref = itemTask.GetComponent<AchivmentPrefab>();
                listAchivmentScripts.Add(achivPref);
                achivPref.uiController = uiController;
                // SetupDayTask receives the three sorting lists; only rows placed in them are
                // parented to the panel below.
                achivPref.SetupDayTask(dayTask[i], listAchvGet, listAchvDone, listAchv);
            }
            // Appending children in the order done, listAchv, get makes the panel show them in
            // that order. SetParent keeps world scale by default, so local scale is reset to 1
            // after each move.
            for (int i = 0; i < listAchvDone.Count; i++)
            {
                listAchvDone[i].transform.SetParent(panelParentDailyTask.transform);
                listAchvDone[i].transform.localScale = new Vector3(1, 1, 1);
            }
            for (int i = 0; i < listAchv.Count; i++)
            {
                listAchv[i].transform.SetParent(panelParentDailyTask.transform);
                listAchv[i].transform.localScale = new Vector3(1, 1, 1);
            }
            for (int i = 0; i < listAchvGet.Count; i++)
            {
                listAchvGet[i].transform.SetParent(panelParentDailyTask.transform);
                listAchvGet[i].transform.localScale = new Vector3(1, 1, 1);
            }
            // Only z is changed, to 1; x and y stay as the layout placed them.
            for (int i = 0; i < listAchivments.Count; i++)
            {
                listAchivments[i].transform.localPosition = new Vector3(listAchivments[i].transform.localPosition.x, listAchivments[i].transform.localPosition.y, 1);
            }
            panelDailyTask.SetActive(true);
        }
    }
    /// <summary>
    /// Shows the day's coin and gem bonus amounts. The bonus is ready when every task's Get key is
    /// 1, which holds at once for a day with no tasks.
    /// </summary>
    void CheckDailyTask()
    {
        txtCoinDay.text = dailyAchivments[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) - 1].rewardDayCoin + "";
        txtGemDay.text = dailyAchivments[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) - 1].rewardDayGem + "";

        bool[] status = new bool[dayTask.Length];
        bool done = true;
        for (int i = 0; i < dayTask.Length; i++)
        {
            if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(dayTask[i].playerPrefsName + "Get", 0) != 1)
            {
                done = false;
            }
        }
        if (done)
        {
            // The day's strDay key records whether the bonus was collected: 0 shows an active
            // button, anything else hides it and shows the tick. An unfinished day gets a disabled
            // button and no tick.
            if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(dailyAchivments[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) - 1].strDay, 0) == 0)
            {
                btnGetGiftDay.gameObject.SetActive(true);
                btnGetGiftDay.interactable = true;
            }
            else
            {
                btnGetGiftDay.gameObject.SetActive(false);
                imgTik.SetActive(true);
            }
        }
        else
        {
            imgTik.SetActive(false);
            btnGetGiftDay.gameObject.SetActive(true);
            btnGetGiftDay.interactable = false;
        }
    }
    /// <summary>
    /// Marks the day bonus as taken, adds the day's coins and gems and sends the gem animation from the tick.
    /// </summary>
    public void GetGiftDay()
    {
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(dailyAchivments[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) - 1].strDay, 1);
        btnGetGiftDay.gameObject.SetActive(false);
        imgTik.SetActive(true);
        // Missing gem and coin keys count as 5 before the bonus is added.
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("gem", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gem", 5) + dailyAchivments[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) - 1].rewardDayGem);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("coin", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("coin", 5) + dailyAchivments[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) - 1].rewardDayCoin);
        uiController.DisableObj(uiController.moveGem.goUpAnimator.gameObject);
        uiController.moveGem.txtValue.text = dailyAchivments[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("dailyAchvDay", 1) - 1].rewardDayGem + "";
        // The gem animation starts from the tick's position.
        uiController.moveGem.startTransform = imgTik.transform;
        uiController.moveGem.both = false;
        uiController.moveGem.gameObject.SetActive(true);
    }
}
[System.Serializable]
public class DailyAchivments
{
    /// <summary>
    /// Prefs key set to 1 once the day bonus is taken.
    /// </summary>
    public string strDay;
    public DayTask[] dayTasks;
    public int rewardDayGem;
    public int rewardDayCoin;
}
[System.Serializable]
public class DayTask
{
    public string title;
    public string playerPrefsName;
    public int rewardGem;
    public int rewardCoin;
    /// <summary>
    /// Progress needed before the task becomes claimable.
    /// </summary>
    public int max;
}
