/*
 * Picks a random end-of-level gift and shows it on a button whose click goes through the video ad
 * controller. getGift, called with the same index, credits the chosen coins or gems and shows a
 * message.
 */
using ArabicSupport;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class FinishGift : MonoBehaviour
{
    public VideoAdsController videoAdsController;
    public GameObject imgCoin;
    public GameObject imgGem;
    public Text txtValue;
    public Button btnGift;
    public Gift[] gifts;
    public UIController uiController;

    public void setGift()
    {
        // Random.Range(100, 10000) gives 100 to 9999, so the remainder is 0 to 99. The first gift
        // whose chance exceeds it wins, so chance values act as ascending cumulative thresholds:
        // with 50, 80 and 100, a roll of 63 picks index 1. If no chance exceeds the roll, no gift
        // is shown.
        int randomNum = Random.Range(100, 10000);
        randomNum = randomNum % 100;
        for (int i = 0; i < gifts.Length; i++)
        {
            if (randomNum < gifts[i].chance)
            {
                setGiftCoinOrGem(i);
                break;
            }
        }
    }
    public void setGiftCoinOrGem(int indexGift)
    {
        txtValue.text = "+" + gifts[indexGift].value;
        if (gifts[indexGift].isCoin)
        {
            imgCoin.SetActive(true);
            imgGem.SetActive(false);
        }
        else
        {
            imgCoin.SetActive(false);
            imgGem.SetActive(true);
        }
        btnGift.gameObject.SetActive(true);
        // The button claims only this gift: a listener of an earlier call is removed first.
        btnGift.onClick.RemoveAllListeners();
        btnGift.onClick.AddListener(() => 
        {
            videoAdsController.BtnFinishReward(indexGift);
        });
    }
    public void getGift(int indexGift)
    {
        btnGift.gameObject.SetActive(false);
        uiController.txtTitlePanelMessage.text = ArabicFixer.Fix("تبريک", false, true);
        if (gifts[indexGift].isCoin)
        {
            // The gift value is added to the stored coin or gem total, and a confirmation text
            // passed through ArabicFixer.Fix is shown in the message panel.
            ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin") + gifts[indexGift].value);
            uiController.txtPanelMessage.text = ArabicFixer.Fix(gifts[indexGift].value + " سکه اضافه شد", false, true);
        }
        else
        {
            ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem") + gifts[indexGift].value);
            uiController.txtPanelMessage.text = ArabicFixer.Fix(gifts[indexGift].value + " الماس اضافه شد", false, true);
        }
        uiController.panelMessage.SetActive(true);
    }
}
[System.Serializable]
public class Gift
{
    public bool isCoin;
    public int value;
    /// <summary>
    /// Upper bound out of 100, compared against the roll in setGift.
    /// </summary>
    public int chance;
}
