/*
 * Shared UI hub that other scripts reach for panels, audio and managers. It draws the coin and gem
 * balances from ObscuredPrefs and switches from the go-to-shop panel into the IAP panel on the
 * chosen tab. It also shows a coming-soon message and hides objects after a delay.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using ArabicSupport;
using System.Collections;

public class UIController : MonoBehaviour 
{
    #region Public Values
    public GameObject panelWait, panelMessage, panelRetryCheck, panelGoToShop;
    public Text txtPanelMessage, txtTitlePanelMessage, txtTitlePanelGoToShop, txtCoin, txtGem, txtPanelGoToShop;
    public Button btnHalePanelGoToShop;
    public AchivmentManager achivmentManager;
    public DailyAchivmentManager dailyAchivmentManager;
    public FinishGift finishGift;
    public WheelFortuneScript wheelOfFurtune;
    public MoveCoinAndGem moveCoin, moveGem;
    public IAPPanel iapPanel;
    public GetDateTime getDataTime;
    public AudioSetting audioSetting;
    public AudioSource click, upgrade;
    #endregion

    #region Method Monobehavior
    void Start () 
    {
        SetText();
    }
    #endregion

    #region Public Method
    public void SetText()
    {
        // The defaults of 10 coins and 5 gems match the ones Setting.Gifts_Collected adds to, so a
        // fresh install shows the same starting balance everywhere.
        txtCoin.text = ObscuredPrefs.GetInt("coin",10).ToString();
        txtGem.text = ObscuredPrefs.GetInt("gem",5).ToString();
    }

    public void GoToGemStore()
    {
        click.Play();
        panelGoToShop.SetActive(false);
        iapPanel.btnGem();
        iapPanel.gameObject.SetActive(true);
    }

    public void GoToCoinStore()
    {
        click.Play();
        panelGoToShop.SetActive(false);
        iapPanel.btnCoin();
        iapPanel.gameObject.SetActive(true);
    }

    public void nextStoreMessage()
    {
        txtPanelMessage.text = ArabicFixer.Fix("اين فروشگاه به زودي به بازي اضافه مي شود", false, true);
        txtTitlePanelMessage.text = ArabicFixer.Fix("به زودي", false, true);
        panelMessage.SetActive(true);
    }
    public void DisableObj(GameObject obj)
    {
        // The coroutine runs on this controller rather than on obj, so deactivating obj does not
        // stop it. After 2.5 seconds obj is hidden and the balances are redrawn, picking up any
        // change made in the meantime.
        StartCoroutine(ieDisable(obj));
    }
    public IEnumerator ieDisable(GameObject obj)
    {
        Debug.Log("start Disable:" + obj.name);
        yield return new WaitForSeconds(2.5f);
        obj.SetActive(false);
        Debug.Log("end Disable:" + obj.name);
        SetText();
    }

    public void ExitGame()
    {
        Debug.Log("Exit Game");
        Application.Quit();
    }
    #endregion
}
