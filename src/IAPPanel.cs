/*
 * Drives a shop screen with four tabs (coin, gem, mix, free), starts Bazaar in-app purchases, and
 * grants one-time rewards for opening Instagram and Telegram links. Purchase buttons store a
 * developer payload in ObscuredPrefs and pass that stored value to BazaarIAB.purchaseProduct. Tab
 * buttons swap the tab images and show exactly one panel. The join_insta and join_tele flags are
 * shared state: the join handlers set them, and btnFree reads them to relabel rewards already
 * claimed.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using ArabicSupport;
using BazaarPlugin;

public class IAPPanel : MonoBehaviour
{
    public GameObject panelCoin, panelGem, panelMix, panelFree;
    public Image imgPanelCoin, imgPanelGem, imgPanelMix, imgPanelFree;
    public Sprite sprActive, sprDeactive;
    public Text txtJoinInsta, txtJoinTele;
    public UIController uiController;

    public void BtnPurchase(string sku){
        Debug.Log("btn Purchase: "+ sku);
        // The payload is two five-digit random numbers joined as text, so 12345 and 67890 give
        // "1234567890". It is stored first so the next line reads back and sends the same value.
        ObscuredPrefs.SetString("developerPayload", Random.Range(10000, 99999).ToString() + Random.Range(10000, 99999).ToString());
        BazaarIAB.purchaseProduct(sku, ObscuredPrefs.GetString("developerPayload"));
    }

    public void BtnPurchaseEshterak(string sku){
        // A username is created only once, as "user" plus six digits, and is reused for every
        // later subscription purchase.
        if (ObscuredPrefs.GetString("username", string.Empty) == string.Empty){
            ObscuredPrefs.SetString("username", "user" + Random.Range(100000, 999999));
        }
        // Here the payload is the username plus five random digits, e.g. "user123456" + "54321".
        ObscuredPrefs.SetString("developerPayload", ObscuredPrefs.GetString("username", "user") + Random.Range(10000, 99999).ToString());
        BazaarIAB.purchaseProduct(sku, ObscuredPrefs.GetString("developerPayload"));
    }

    public void btnCoin(){
        // Each tab method marks its own image active and the other three inactive, then shows only
        // its own panel.
        imgPanelCoin.sprite = sprActive;
        imgPanelGem.sprite = sprDeactive;
        imgPanelMix.sprite = sprDeactive;
        imgPanelFree.sprite = sprDeactive;

        panelCoin.SetActive(true);
        panelGem.SetActive(false);
        panelMix.SetActive(false);
        panelFree.SetActive(false);
    }

    public void btnGem(){
        imgPanelCoin.sprite = sprDeactive;
        imgPanelGem.sprite = sprActive;
        imgPanelMix.sprite = sprDeactive;
        imgPanelFree.sprite = sprDeactive;

        panelCoin.SetActive(false);
        panelGem.SetActive(true);
        panelMix.SetActive(false);
        panelFree.SetActive(false);
    }

    public void btnMix(){
        imgPanelCoin.sprite = sprDeactive;
        imgPanelGem.sprite = sprDeactive;
        imgPanelMix.sprite = sprActive;
        imgPanelFree.sprite = sprDeactive;

        panelCoin.SetActive(false);
        panelGem.SetActive(false);
        panelMix.SetActive(true);
        panelFree.SetActive(false);
    }

    public void btnFree(){
        imgPanelCoin.sprite = sprDeactive;
        imgPanelGem.sprite = sprDeactive;
        imgPanelMix.sprite = sprDeactive;
        imgPanelFree.sprite = sprActive;

        panelCoin.SetActive(false);
        panelGem.SetActive(false);
        panelMix.SetActive(false);
        panelFree.SetActive(true);

        // Relabels a reward that was already claimed, so reopening the free tab shows the claimed
        // state.
        if (ObscuredPrefs.GetInt("join_insta", 0) == 1){
            txtJoinInsta.text = ArabicFixer.Fix("دريافت شده", false, true);
            txtJoinInsta.resizeTextForBestFit = true;
        }

        if (ObscuredPrefs.GetInt("join_tele", 0) == 1){
            txtJoinTele.text = ArabicFixer.Fix("دريافت شده", false, true);
            txtJoinTele.resizeTextForBestFit = true;
        }
    }

    public void JoinInsta(){
        Application.OpenURL("instagram://user?username=examplegamestudio");
        if (ObscuredPrefs.GetInt("join_insta", 0) == 0){
            // With no stored gem value the default 5 is used, so a first claim stores 15.
            ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem", 5) + 10);
            // Sets up the gem fly animation to start at the Instagram label and show 10 before it
            // is activated.
            uiController.moveGem.txtValue.text = "10";
            uiController.moveGem.startTransform = txtJoinInsta.transform;
            uiController.moveGem.both = false;
            uiController.moveGem.gameObject.SetActive(true);
            uiController.DisableObj(uiController.moveGem.goUpAnimator.gameObject);

            txtJoinInsta.text = ArabicFixer.Fix("دريافت شده", false, true);
            txtJoinInsta.resizeTextForBestFit = true;
            // The flag is set after the grant, so later calls only open the link and give no
            // second reward.
            ObscuredPrefs.SetInt("join_insta", 1);
        }

    }

    public void JoinTelegram(){
        Application.OpenURL("tg://resolve?domain=examplegamestudio");
        if (ObscuredPrefs.GetInt("join_tele", 0) == 0){
            // Same flow as JoinInsta but adds 300 coins; with no stored coin value the first claim
            // stores 305.
            ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin", 5) + 300);
            uiController.moveCoin.txtValue.text = "300";
            uiController.moveCoin.startTransform = txtJoinTele.transform;
            uiController.moveCoin.both = false;
            uiController.moveCoin.gameObject.SetActive(true);
            uiController.DisableObj(uiController.moveCoin.goUpAnimator.gameObject);

            txtJoinTele.text = ArabicFixer.Fix("دريافت شده", false, true);
            txtJoinTele.resizeTextForBestFit = true;
            ObscuredPrefs.SetInt("join_tele", 1);
        }
    }
}
