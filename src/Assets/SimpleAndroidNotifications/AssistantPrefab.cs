/*
 * Shows one assistant card and handles buying it. Setup copies the assigned AssistantInfo into the
 * card's image, texts and energy icons. It then picks one of three button states by comparing the
 * assistant's id with the stored "assistantId". BtnBuy spends stored coins and gems, records the
 * new id and refreshes LifeController and AssistantController, or opens the shop prompt when funds
 * are short.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Assets.SimpleAndroidNotifications
{
    public class AssistantPrefab : MonoBehaviour
    {

        /// <summary>
        /// Hidden from the Inspector because AssistantController assigns it at runtime, just before
        /// calling Setup.
        /// </summary>
        [HideInInspector]
        public AssistantInfo assistant;
        public Button btnBuyAssistant;
        public Image imgShagerd;
        public Image imgCost;
        public Image[] imgEnergy;
        public Text txtTime;
        public Text txtGem;
        public Text txtCoin;
        public Text txtName;
        public Text txtBtnShagerd;
        public LifeController lifeController;

        public void Setup()
        {
            imgShagerd.sprite = assistant.sprAssistant;
            // SetNativeSize runs before sizeDelta is set, so the configured size replaces the
            // sprite's native size.
            imgShagerd.SetNativeSize();
            imgShagerd.transform.localPosition = assistant.position;
            imgShagerd.rectTransform.sizeDelta = assistant.size;
            txtName.text = ArabicFixer.Fix(assistant.name, false, true);
            txtTime.text = assistant.time.ToString();
            txtGem.text = assistant.gem.ToString();
            txtCoin.text = assistant.coin.ToString();
            // Only the first life icons are turned on, so imgEnergy needs at least life entries;
            // icons past that are left as they were.
            for (int i = 0; i < assistant.life; i++)
            {
                imgEnergy[i].gameObject.SetActive(true);
            }

            // Equal id marks the active assistant: the card shows the label and the button has no
            // listeners.
            if (assistant.id == ObscuredPrefs.GetInt("assistantId", 1))
            {
                imgCost.gameObject.SetActive(false);
                btnBuyAssistant.onClick.RemoveAllListeners();
                txtBtnShagerd.text = ArabicFixer.Fix("فعال", false, true);
            }
            else if (assistant.id < ObscuredPrefs.GetInt("assistantId", 1))
            {
                // An id lower than the stored one hides both the cost and the button.
                imgCost.gameObject.SetActive(false);
                btnBuyAssistant.gameObject.SetActive(false);
            }
            else
            {
                // An id higher than the stored one can be bought. Listeners are cleared first so
                // repeated Setup calls do not stack BtnBuy.
                btnBuyAssistant.onClick.RemoveAllListeners();
                btnBuyAssistant.onClick.AddListener(BtnBuy);
            }
        }


        public void BtnBuy()
        {
            lifeController.uiContorller.click.Play();
            // Coins are checked before gems. When nothing is stored yet the balances are 10 coins
            // and 4 gems. A coin shortfall takes precedence even if gems are also short.
            if (ObscuredPrefs.GetInt("coin", 10) >= assistant.coin)
            {
                if (ObscuredPrefs.GetInt("gem", 4) >= assistant.gem)
                {
                    Debug.Log("buy");
                    // Each balance is read again and reduced. For example, 50 stored coins and a
                    // cost of 30 leave 20.
                    ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin", 10) - assistant.coin);
                    ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem", 4) - assistant.gem);
                    lifeController.uiContorller.SetText();
                    // The id is saved before AssistantController.Start runs, so the cards are
                    // repainted with the new assistant.
                    ObscuredPrefs.SetInt("assistantId", assistant.id);
                    lifeController.SetHearts();
                    lifeController.CheckTimeLife(false);
                    lifeController.assistantController.Start();

                }
                else
                {
                    Debug.Log("gem not");
                    lifeController.uiContorller.panelGoToShop.SetActive(true);
                    lifeController.uiContorller.txtPanelGoToShop.text = ArabicFixer.Fix("الماس به مقدار کافي موجود نداريد", false, true);
                    lifeController.uiContorller.txtTitlePanelGoToShop.text = ArabicFixer.Fix("اخطار", false, true);
                    // Listeners are cleared first so the shared prompt button is wired to only one
                    // store action.
                    lifeController.uiContorller.btnHalePanelGoToShop.onClick.RemoveAllListeners();
                    lifeController.uiContorller.btnHalePanelGoToShop.onClick.AddListener(lifeController.uiContorller.GoToGemStore);

                    lifeController.panelController.ClosePanel(lifeController.animPanelShagerd);
                }
            }
            else
            {
                // Shows the same prompt as the gem branch, but its button leads to the coin store.
                Debug.Log("coin not");
                lifeController.uiContorller.panelGoToShop.SetActive(true);
                lifeController.uiContorller.txtPanelGoToShop.text = ArabicFixer.Fix("سکه به مقدار کافي موجود نداريد", false, true);
                lifeController.uiContorller.txtTitlePanelGoToShop.text = ArabicFixer.Fix("اخطار", false, true);
                lifeController.uiContorller.btnHalePanelGoToShop.onClick.RemoveAllListeners();
                lifeController.uiContorller.btnHalePanelGoToShop.onClick.AddListener(lifeController.uiContorller.GoToCoinStore);

                lifeController.panelController.ClosePanel(lifeController.animPanelShagerd);
            }
        }
    }
}
