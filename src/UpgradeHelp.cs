/*
 * Continues the tutorial through steps 4 to 9 under the same help key, moving the guide character
 * between steps with KeyvanScripts. Start resumes at step 4 whenever help is 5 or less and saves
 * help as 4, so a step 5 reached earlier is replayed. It resumes at step 6 only while nowLevel is
 * 2 and help is at most 9; steps 7 to 9 also restart at 6. Otherwise the panel is hidden. Each
 * nextStepHelp call runs one case of helpStep, which swaps the overlay, saves help and logs an
 * analytics event.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;


public class UpgradeHelp : MonoBehaviour
{
    [SerializeField]
    private ProductManager productManager;
    [SerializeField]
    private GameObject panelHelp, btnHelp, step4, step5, btnNext, handStep4v5, step6, step7, step8, step9, btnUpgradeChips, handStep9;
    [SerializeField]
    private RectTransform keyvan;
    [SerializeField]
    private Vector3 rotateKeyvan;
    [SerializeField]
    private KeyvanScripts keyvanScripts;

    /// <summary>
    /// Overwritten in Start from help; this initial value matters only before Start runs.
    /// </summary>
    private int step = 4;

    private void Start()
    {
        step = ObscuredPrefs.GetInt("help", 0);
        if (step <= 5)
        {
            ObscuredPrefs.SetInt("help", 4);
            step = 4;
            StartCoroutine(showHelpStep4());
        }
        else if (ObscuredPrefs.GetInt("nowLevel", 0) == 2 && step <= 9)
        {
            ObscuredPrefs.SetInt("help", 6);
            step = 6;
            StartCoroutine(showHelpStep6());
        }
        else
        {
            panelHelp.SetActive(false);
        }
    }
    IEnumerator showHelpStep4()
    {
        yield return new WaitForSeconds(1.05f);
        panelHelp.SetActive(true);
        step4.SetActive(true);
        // A fixed local position plus the configured rotation set the step 4 pose; showHelpStep6
        // uses another position and no rotation.
        keyvan.localPosition = new Vector3(394f, -164f, 0);
        keyvan.localRotation = Quaternion.Euler(rotateKeyvan);
        keyvan.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        btnNext.SetActive(true);
        handStep4v5.SetActive(true);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:StartGame:step4");
    }
    IEnumerator showHelpStep6()
    {
        keyvan.localPosition = new Vector3(394f, -286f, 0);
        keyvan.localRotation = Quaternion.Euler(Vector3.zero);
        yield return new WaitForSeconds(1.05f);
        panelHelp.SetActive(true);
        step6.SetActive(true);
        keyvan.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        btnHelp.SetActive(true);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:Upgrade:step1");
    }
    IEnumerator helpStep()
    {
        Debug.Log("step : " + step);
        switch (step)
        {
            case 4:
                btnNext.SetActive(false);
                handStep4v5.SetActive(false);
                step4.SetActive(false);
                step5.SetActive(true);
                // Setting dest and then move to 1 makes KeyvanScripts glide there over the next
                // frames while this coroutine goes on.
                keyvanScripts.dest = new Vector3(394f, -200f, 0);
                keyvanScripts.move = 1;
                yield return new WaitForSeconds(0.2f);
                btnNext.SetActive(true);
                handStep4v5.SetActive(true);
                ObscuredPrefs.SetInt("help", 5);
                step = 5;
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:StartGame:step5");
                break;
            // Ends the first part by hiding the panel and the guide and saving help as 6. Nothing
            // here shows step6; Start does that on a later load when nowLevel is 2.
            case 5:
                btnNext.SetActive(false);
                handStep4v5.SetActive(false);
                step5.SetActive(false);
                panelHelp.SetActive(false);
                keyvan.gameObject.SetActive(false);
                step = 6;
                ObscuredPrefs.SetInt("help", 6);
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:StartGame:step6");
                break;
            case 6:
                step6.SetActive(false);
                btnHelp.SetActive(false);
                keyvanScripts.dest = new Vector3(488f, -89f, 0);
                keyvanScripts.move = 1;
                step7.SetActive(true);
                yield return new WaitForSeconds(0.1f);
                btnHelp.SetActive(true);
                step = 7;
                ObscuredPrefs.SetInt("help", 7);
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:Upgrade:step2");
                break;
            case 7:
                step7.SetActive(false);
                btnHelp.SetActive(false);
                // Calls the product manager's BtnTanagholat and selects productEleman[1] before
                // the step 8 overlay; the array needs at least two elements.
                productManager.BtnTanagholat();
                productManager.productEleman[1].Select();
                keyvanScripts.dest = new Vector3(488f, -89f, 0);
                keyvanScripts.move = 1;
                step8.SetActive(true);
                yield return new WaitForSeconds(0.2f);
                btnHelp.SetActive(true);
                step = 8;
                ObscuredPrefs.SetInt("help", 8);
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:Upgrade:step3");
                break;
            case 8:
                step8.SetActive(false);
                btnHelp.SetActive(false);
                keyvanScripts.dest = new Vector3(-10f, -288f, 0);
                // Speed goes from 300 to 500 for this move and is not set back afterward.
                keyvanScripts.speed = 500;
                keyvanScripts.move = 1;
                step9.SetActive(true);
                yield return new WaitForSeconds(0.1f);
                btnUpgradeChips.SetActive(true);
                handStep9.SetActive(true);
                step = 9;
                ObscuredPrefs.SetInt("help", 9);
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:Upgrade:step4");
                break;
            case 9:
                step9.SetActive(false);
                keyvan.gameObject.SetActive(false);
                btnUpgradeChips.SetActive(false);
                handStep9.SetActive(false);
                panelHelp.SetActive(false);
                // A help value of 10 is above every threshold in Start and in MainHelp.OnEnable,
                // so neither tutorial shows again.
                step = 10;
                ObscuredPrefs.SetInt("help", 10);
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:Upgrade:step5");
                break;
        }
    }
    public void nextStepHelp()
    {
        StartCoroutine(helpStep());
    }
}
