/*
 * Runs the first three steps of the opening tutorial and saves progress under the ObscuredPrefs
 * key help, so a finished tutorial is not shown again. OnEnable shows the first step after a short
 * delay while help is 3 or less. Each nextStepFirstTime call advances one step: it hides the
 * previous overlay, shows the next, and records the new help value and an analytics event.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class MainHelp : MonoBehaviour
{

    [SerializeField]
    private GameObject btnHelp, step1First, step2First, step3First, btnLevel1Help, handLevel, btnStartLevel, handStart, panelHelp, helpFirstTime;
    [SerializeField]
    private RectTransform keyvan;

    /// <summary>
    /// Not loaded from help; a new instance starts at 0, the first case in helpStep.
    /// </summary>
    private int step;
    private void OnEnable()
    {
        if (ObscuredPrefs.GetInt("help", 0) <= 3)
        {
            StartCoroutine(showHelp());
        }
        else
        {
            panelHelp.SetActive(false);
        }
    }
    IEnumerator showHelp()
    {
        yield return new WaitForSeconds(1.05f);
        keyvan.gameObject.SetActive(true);
        step1First.gameObject.SetActive(true);
        panelHelp.SetActive(true);
        btnHelp.SetActive(true);
        helpFirstTime.SetActive(true);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:StartGame:step1");
    }
    IEnumerator helpStep()
    {
        Debug.Log("step : " + step);
        switch (step)
        {
            case 0:
                step1First.SetActive(false);
                step2First.SetActive(true);
                // The help button is hidden and shown again over 0.3 seconds between the two
                // overlays.
                yield return new WaitForSeconds(0.1f);
                btnHelp.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                btnHelp.SetActive(true);
                ObscuredPrefs.SetInt("help", 1);
                step = 1;
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:StartGame:step2");
                break;
            case 1:
                step2First.SetActive(false);
                step3First.SetActive(true);
                btnHelp.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                btnLevel1Help.SetActive(true);
                handLevel.SetActive(true);
                step = 2;
                ObscuredPrefs.SetInt("help", 2);
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("helpMarket1:StartGame:step3");
                break;
            // Closes the guide and the level hint, then points at the start-level button after
            // half a second.
            case 2:
                btnHelp.SetActive(false);
                step3First.SetActive(false);
                keyvan.gameObject.SetActive(false);
                btnLevel1Help.SetActive(false);
                handLevel.SetActive(false);
                yield return new WaitForSeconds(0.5f);
                btnStartLevel.SetActive(true);
                handStart.SetActive(true);
                ObscuredPrefs.SetInt("help", 3);
                step = 3;
                break;
            // Only writes help as 4, which makes OnEnable skip this tutorial from then on.
            case 3:
                ObscuredPrefs.SetInt("help", 4);
                break;
        }
    }
    public void nextStepFirstTime()
    {
        StartCoroutine(helpStep());
    }
}
