/*
 * Runs the interior upgrade panel. IETimer counts an upgrade down once per second, updating a time
 * label, a fill bar and the gem price to finish early. openPanel hides buy buttons for elements
 * whose stored flag is unset.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class InteriorManager : MonoBehaviour
{
    public UIController uiController;

    public InteriorEleman[] interiorEleman;
    public GameObject panelInfo;
    public Image imgEleman;
    public Image imgSliderTime;
    public Text txtName;
    public Text txtMaziyat;
    public Text txtCoin;
    public Text txtGem;
    public Text txtTime;
    public Text txtBtnFinish;
    public GameObject objCoinGem;
    public GameObject Timer;
    public Button btnFinish;
    public Button btnUpgrade;
    public Coroutine lastIETimer;

    public IEnumerator IETimer(TimeSpan time, int gemToSkip)
    {

        int localGemForSkip = gemToSkip;

        Timer.SetActive(true);
        objCoinGem.SetActive(false);



        // The starting length is kept so the fill ratio and gem price scale against it.
        TimeSpan timeOfUpgrade = time;
        // The loop still shows 00:00:00 before ending, because it stops only after time goes
        // negative.
        while (time.TotalSeconds >= 0)
        {

            txtTime.text =
            (time.Hours.ToString("00") + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00"));
            imgSliderTime.fillAmount = (float)(time.TotalSeconds / timeOfUpgrade.TotalSeconds);

            time = time.Subtract(new TimeSpan(0, 0, 1));
            // The skip price shrinks with the time left and is rounded up. With 10 s and 5 gems,
            // the first tick gives ceil(5 × 9 / 10) = ceil(4.5) = 5.
            localGemForSkip = Mathf.CeilToInt((float)(gemToSkip * time.TotalSeconds) / (float)timeOfUpgrade.TotalSeconds);
            txtBtnFinish.text = "" + localGemForSkip;
            yield return new WaitForSeconds(1);
        }
        Timer.SetActive(false);

    }

    public void openPanel()
    {
        for (int i = 0; i < interiorEleman.Length; i++)
        {
            // The key is the element's name plus "Chorno", with a default of 0. Elements never
            // flagged lose their buy button.
            if (ObscuredPrefs.GetInt(interiorEleman[i].name + "Chorno", 0) == 0)
            {
                interiorEleman[i].btnBuy.gameObject.SetActive(false);
            }
        }
    }
}

[Serializable]
public class InteriorTask
{
    public int levelEleman;
    public int taskId;
}
