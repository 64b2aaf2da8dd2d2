/*
 * Runs once when the splash scene starts and prepares persistent state before scene 1 loads. It
 * enables landscape auto-rotation, seeds the coin and gem balances with defaults, and raises
 * day-task counters according to dailyAchvDay. It also initializes GameAnalytics, shows a random
 * tip and, through checkDay, updates the weather flag and the consecutive-day counter. Dates are
 * stored as "year,month,day,hour,minute,second" strings, and checkDay parses that same format
 * back.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class Splash : MonoBehaviour
{
    [SerializeField] GoToScene go;
    [SerializeField] GetDateTime getDateTime;
    // Start is called before the first frame update
    void Start()
    {
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.orientation = ScreenOrientation.AutoRotation;
        // Read-then-write stores 800 coins and 80 gems only on the first run and leaves existing
        // balances unchanged.
        ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin", 800));
        ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem", 80));
        ObscuredPrefs.SetInt("enterFromSplash", 1);

        #region check last login date for week task
        int weekTask = ObscuredPrefs.GetInt("dailyAchvDay", 1);
        // Values 18 and 23 both increment dayTask1, 30 increments dayTask3, and any other value
        // leaves both counters untouched.
        if (weekTask == 18)
        {
            ObscuredPrefs.SetInt("dayTask1",ObscuredPrefs.GetInt("dayTask1",0) + 1);
        }
        else
            if (weekTask == 23)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
            
        }
        else
            if(weekTask == 30)
            {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);

        }
        #endregion
        GameAnalyticsSDK.GameAnalytics.Initialize();
        go.objScenePanel.SetActive(true);
        // Random.Range with ints returns 1000 to 4999, and the modulo maps this onto the tip
        // array; for example, with 3 tips, 4001 gives index 2.
        int rndTipIndex = Mathf.FloorToInt(UnityEngine.Random.Range(1000, 5000));
        rndTipIndex = rndTipIndex % go.strTips.Length;
        // ArabicFixer reshapes the right-to-left text so the UI Text component renders it
        // correctly.
        go.txtTip.text = ArabicSupport.ArabicFixer.Fix(("راهنما: " + go.strTips[rndTipIndex]), false, true);
        DateTime tday = DateTime.Now;
        checkDay(tday);
        ObscuredPrefs.SetString("loginTime", $"{tday.Year},{tday.Month},{tday.Day},{tday.Hour},{tday.Minute},{tday.Second}");
        SceneManager.LoadScene(1);


    }

    void checkDay(DateTime today)
    {
        // The default date is far in the past, so a first launch falls in the more-than-two-days
        // branch: the counter resets to 0 and changeWheater becomes 1.
        string[] lastLogData = ($"{ObscuredPrefs.GetString("lastLog","1992,11,30,00,00,00")}").Split(',');
        
        DateTime lastLog = new DateTime(int.Parse(lastLogData[0]), int.Parse(lastLogData[1]), int.Parse(lastLogData[2]), int.Parse(lastLogData[3]), int.Parse(lastLogData[4]), int.Parse(lastLogData[5]));
        if (today > lastLog)
        {

            // lastLog is rewritten only in this branch, so each window is measured from the last
            // login that counted. For example, with lastLog on day 5 at 10:00, a login on day 6 at
            // 09:00 changes only the flag.
            if (today > lastLog.AddDays(1))
            {
                #region count day for Achv
                    ObscuredPrefs.SetInt("changeWheater", 1);
                    Debug.Log("today > lastLog.AddDays(1)");

                ObscuredPrefs.SetString("lastLog", $"{today.Year},{today.Month},{today.Day},{today.Hour},{today.Minute},{today.Second}");
                // A login on day 6 at 11:00 falls between 24 and 48 hours, so mainAchv26
                // increments; anything later resets it to 0.
                if (today < lastLog.AddDays(2))
                {
                    Debug.Log("today < lastLog.AddDays(2)");
                    ObscuredPrefs.SetInt("mainAchv26", ObscuredPrefs.GetInt("mainAchv26", 0) + 1);

                }
                else
                {
                    Debug.Log("today > lastLog.AddDays(2)");
                    ObscuredPrefs.SetInt("mainAchv26", 0);
                }

                #endregion
            }
            else
            {
                ObscuredPrefs.SetInt("changeWheater", 0);
            }
        }
        else
        {
            // A clock at or before the stored time changes only the flag.
            ObscuredPrefs.SetInt("changeWheater", 0);
        }
    }

}
