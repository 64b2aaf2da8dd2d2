/*
 * Charges one life each time this component starts and, when that drops the count from full,
 * schedules a refill notification and saves the refill time. The life count, cap and refill time
 * live in ObscuredPrefs under "life", "maxLife" and "timeLife", shared with the life controller
 * reached through coreController. btnReload uses the same count to either restart the "Core" scene
 * or show the out-of-lives message.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;
using CodeStage.AntiCheat.ObscuredTypes;

public class CoreLifeManager : MonoBehaviour
{
    public CoreController coreController;
    public GetDateTime getDateTime;

    public GameObject panelMessage;
    public UnityEngine.UI.Text txtPanelMessage, txtTitlePanelMessage;
    public UnityEngine.UI.Button btnPanelMessage;

    void Start()
    {
        // Runs on every start, so each play of the scene costs one life.
        ObscuredPrefs.SetInt("life", ObscuredPrefs.GetInt("life", ObscuredPrefs.GetInt("maxLife", 3)) - 1);
        string[] values = ObscuredPrefs.GetString("timeLife", "1992,11,30,00,00,00").Split(',');
        System.DateTime timeLife = new System.DateTime(int.Parse(values[0]), int.Parse(values[1]), int.Parse(values[2]), int.Parse(values[3]), int.Parse(values[4]), int.Parse(values[5]));

        // Only the first life lost from a full count starts the refill timer.
        if (ObscuredPrefs.GetInt("life", ObscuredPrefs.GetInt("maxLife", 3)) == ObscuredPrefs.GetInt("maxLife", 3) - 1)
        {
            StartCoroutine(getDateTime.IEGetDateTime((status) =>
            {
                int life = ObscuredPrefs.GetInt("life");
                int maxLife = ObscuredPrefs.GetInt("maxLife", 3);
                status = status.AddMinutes(20);
                // Notification id 5 fires after 1200 seconds per missing life; with maxLife 3 and
                // life 2 that is 1200 seconds.
                NotificationExample.ScheduleCustom(5, (maxLife - life) * 1200, "بيا تو بازي کاسب کار", "جون هات پر شدند", "بيا تو بازي کاسب کار", NotificationIcon.Message);

                // Saved as comma-separated year to second, the same format split at the top of
                // Start.
                ObscuredPrefs.SetString("timeLife",
                    status.Year.ToString()
                    + "," + status.Month.ToString()
                    + "," + status.Day.ToString()
                    + "," + status.Hour.ToString()
                    + "," + status.Minute.ToString()
                    + "," + status.Second.ToString());
            }));
        }

    }


    public void notificationLife(System.TimeSpan delay)
    {
        // Cancelling first means a fire time between 1:00 and 7:59 leaves no pending notification
        // at all.
        NotificationManager.Cancel(5);
        System.DateTime time = System.DateTime.Now;
        time = time.Add(delay);
        Debug.Log(time.Hour + ":" + time.Minute + ":" + time.Second);
        if (time.Hour < 1 || time.Hour > 7)
        {
            NotificationParams p = new NotificationParams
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
                SmallIconColor = new Color(0, 0.6f, 1),
                LargeIcon = "app_icon"
            };
            NotificationManager.SendCustom(p);
        }
    }

    public void btnReload()
    {
        if (ObscuredPrefs.GetInt("life") > 0)
        {
            coreController.gotoSence.btnGoToScene("Core");
        }
        else
        {
            panelMessage.gameObject.SetActive(true);

            txtPanelMessage.text = ArabicSupport.ArabicFixer.Fix("انرژی شاگرد شما تمام شده است", false, true);
            txtTitlePanelMessage.text = ArabicSupport.ArabicFixer.Fix("اخطار", false, true);
            coreController.lifeController.CheckTimeLife(false);
            // Clearing first stops repeated presses from stacking duplicate openPanelLife
            // handlers.
            btnPanelMessage.onClick.RemoveAllListeners();
            btnPanelMessage.onClick.AddListener(openPanelLife);
        }
    }

    void openPanelLife()
    {
        coreController.lifeController.panelHeart.SetActive(true);
    }
}
