/*
 * Shows and upgrades one purchasable item per GameObject, keeping its level, property value and
 * unlock flag in ObscuredPrefs under keys built from the GameObject's name. Start builds those
 * keys, sets the label and lights the level pips. Select fills the shared ProductManager info
 * panel for this item with one of three views: costs and before/after values, a maxed-out view, or
 * a locked message when the stored maxLevel is below levelUnlocked. BtnUpgrade spends coin and gem
 * from the per-level arrays, raises the level, bumps achievement counters and the day-task counter
 * chosen by dailyAchvDay, then calls Select again to redraw. UpgradeDayList and UpgradeDay are the
 * JsonUtility shape for the per-item upgrade counts that some day tasks keep.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ProductEleman : MonoBehaviour
{

    public ProductManager productManager;


    public GameObject objLevels;
    public GameObject objNew;

    /// <summary>
    /// Indexed by level minus one, like coin, gem and income. spriteBgLevel may be empty, in which
    /// case the background image is hidden.
    /// </summary>
    public Sprite[] spriteLevel;
    public Sprite[] spriteBgLevel;
    public Sprite sprProperty;

    public Image imgBg;
    public Image[] imgLevels;
    public Text txtName;
    public Vector3 position;
    /// <summary>
    /// Display name, shown in txtName and in the locked message, and used as the key in the
    /// day-task upgrade list. It is separate from gameObject.name, which builds the prefs keys.
    /// </summary>
    public string name;

    [HideInInspector]
    public string playerPrefsLevel;
    [HideInInspector]
    public string playerPrefsProperty;
    [HideInInspector]
    public string playerPrefsUnLocked;
    /// <summary>
    /// Select compares this with the stored maxLevel (default 1), and the item stays locked while
    /// maxLevel is lower.
    /// </summary>
    public int levelUnlocked;
    /// <summary>
    /// Level used when nothing is stored under playerPrefsLevel. Levels are 1-based and are read at
    /// index level - 1.
    /// </summary>
    public int defaultLevel;
    /// <summary>
    /// The coin cost of going from level L to L+1 sits at coin[L - 1], and gem works the same way.
    /// income[L - 1] is the property value at level L.
    /// </summary>
    public int[] coin;
    public int[] gem;
    public int[] income;
    public Vector3 scale = new Vector3(1, 1, 1);
    /// <summary>
    /// Label shown in txtProperty. propertyEnglish instead forms the suffix of playerPrefsProperty,
    /// so an object named Sofa gets the key SofaIncome.
    /// </summary>
    public string property = "درآمد";
    public string propertyEnglish = "Income";
    void Start()
    {
        // Keys come from the GameObject name, so two items with the same name share their saved
        // level and value.
        playerPrefsLevel = gameObject.name + "Level";
        playerPrefsProperty = gameObject.name + propertyEnglish;
        playerPrefsUnLocked = gameObject.name + "Unlocked";

        txtName.text = ArabicSupport.ArabicFixer.Fix(name, false, true);
        // Lights the pip images up to the stored level.
        SetLevel();
    }


    public void Select()
    {
        // The level and property keys are rebuilt here so they are set whenever Select runs,
        // independently of Start. The unlocked key is not rebuilt.
        playerPrefsLevel = gameObject.name + "Level";
        playerPrefsProperty = gameObject.name + propertyEnglish;
        productManager.particleUpgrade.SetActive(false);


        // Marks this item's background as clicked. productManager.UnClick at the end receives this
        // item's level key.
        imgBg.sprite = productManager.sprClicked;
        productManager.txtProperty.text= ArabicSupport.ArabicFixer.Fix(property, false, true); 
        int maxlevel = ObscuredPrefs.GetInt("maxLevel", 1);
        // Unlocked branch. With the default maxLevel of 1, an item with levelUnlocked 1 or less is
        // open on a fresh save.
        if (maxlevel >= levelUnlocked)
        {
            productManager.acitvePanelInfo.SetActive(true);
            productManager.inactivePanelInfo.SetActive(false);

            int level = ObscuredPrefs.GetInt(playerPrefsLevel, defaultLevel);

            // An upgrade is offered only if a next income value exists. With income of length 5
            // and level 2, the cost is coin[1] and gem[1], and the panel shows income[1] before
            // and income[2] after. At level 5 the else branch shows the max view with income[4].
            if (level < income.Length)
            {
                productManager.txtCoin.text = coin[level - 1].ToString();
                productManager.txtGem.text = gem[level - 1].ToString();
                productManager.imgEleman.sprite = spriteLevel[level - 1];
                if (spriteBgLevel.Length > 0)
                {
                    productManager.imgBgEleman.sprite = spriteBgLevel[level - 1];
                }
               
                productManager.txtBeforeProperty.text = income[level - 1].ToString();
                productManager.txtAfterProperty.text = income[level].ToString();
                productManager.imgAfterProperty.gameObject.SetActive(true);
                productManager.imgBeforeProperty.gameObject.SetActive(true);
                productManager.imgFullProperty.gameObject.SetActive(false);
                productManager.imgBeforeProperty.sprite = sprProperty;
                productManager.imgAfterProperty.sprite = sprProperty;
                productManager.objArrows.SetActive(true);
                productManager.btnUpgrade.gameObject.SetActive(true);
                productManager.objCoinGem.SetActive(true);

                // The upgrade button is shared by all items, so its listeners are cleared first.
                // Otherwise each Select would add another handler and one click would upgrade
                // several items.
                productManager.btnUpgrade.onClick.RemoveAllListeners();
                productManager.btnUpgrade.onClick.AddListener(BtnUpgrade);
            }
            else
            {
                Debug.Log("max");
                productManager.imgEleman.sprite = spriteLevel[level - 1];
                if (spriteBgLevel.Length > 0)
                {
                    productManager.imgBgEleman.sprite = spriteBgLevel[level - 1];
                }
                productManager.txtFullProperty.text = income[level - 1].ToString();
                productManager.imgAfterProperty.gameObject.SetActive(false);
                productManager.imgBeforeProperty.gameObject.SetActive(false);
                productManager.imgFullProperty.gameObject.SetActive(true);
                productManager.imgFullProperty.sprite = sprProperty;
                productManager.objArrows.SetActive(false);
                productManager.btnUpgrade.gameObject.SetActive(false);
                productManager.objCoinGem.SetActive(false);
            }
            // SetNativeSize resets the image to the sprite's size, and then this item's scale and
            // position are applied on top.
            productManager.imgEleman.SetNativeSize();
            productManager.imgEleman.transform.localScale = scale;
            productManager.imgEleman.transform.localPosition = position;
            if (spriteBgLevel.Length > 0)
            {
                productManager.imgBgEleman.gameObject.SetActive(true);
                productManager.imgBgEleman.SetNativeSize();
                productManager.imgEleman.transform.localScale = scale;
                productManager.imgEleman.transform.localPosition = position;
            }
            else
            {
                productManager.imgBgEleman.gameObject.SetActive(false);
            }
        }
        else
        {
            // Locked branch: the info panel is swapped for a message naming the item and the level
            // at which it unlocks.
            productManager.acitvePanelInfo.SetActive(false);
            productManager.inactivePanelInfo.SetActive(true);
            productManager.txtInactive.text= ArabicSupport.ArabicFixer.Fix(name+" در مرحله " + levelUnlocked + " باز مي شود"); 
        }
        // Also refreshes the pips after an upgrade, since BtnUpgrade calls Select. SetLevel only
        // turns pips on and never off.
        SetLevel();
        productManager.UnClick(playerPrefsLevel);
    }

    public void BtnUpgrade()
    {
        // Hides the particle so the coroutine started after a successful upgrade can show it again
        // from the start.
        productManager.particleUpgrade.SetActive(false);
        // currentLevel is the level before the upgrade, and every cost and reward below uses index
        // currentLevel - 1.
        int currentLevel = ObscuredPrefs.GetInt(playerPrefsLevel, defaultLevel);

        // Coins are checked before gems, so when both are short the coin-shop prompt is shown.
        // Defaults of 10 coins and 4 gems apply when nothing is stored.
        if (ObscuredPrefs.GetInt("coin", 10) >= coin[currentLevel - 1])
        {
            if (ObscuredPrefs.GetInt("gem", 4) >= gem[currentLevel - 1])
            {
                productManager.uiController.upgrade.Play();
                ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin",10) - coin[currentLevel - 1]);
                ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem", 4) - gem[currentLevel - 1]);
                // The level is raised by one, then the property key gets the income of the new
                // level. From level 2, the level becomes 3 and the property becomes income[2].
                ObscuredPrefs.SetInt(playerPrefsLevel, ObscuredPrefs.GetInt(playerPrefsLevel, defaultLevel) + 1);
                ObscuredPrefs.SetInt(playerPrefsProperty, income[ObscuredPrefs.GetInt(playerPrefsLevel, defaultLevel) -1]);
                // Achievement counters: three of them count upgrades, mainAchv21 accumulates gems
                // spent and mainAchv28 accumulates coins spent.
                ObscuredPrefs.SetInt("mainAchv4", ObscuredPrefs.GetInt("mainAchv4", 0) + 1);
                ObscuredPrefs.SetInt("mainAchv17", ObscuredPrefs.GetInt("mainAchv17", 0) + 1);
                ObscuredPrefs.SetInt("mainAchv30", ObscuredPrefs.GetInt("mainAchv30", 0) + 1);
                ObscuredPrefs.SetInt("mainAchv21", ObscuredPrefs.GetInt("mainAchv21", 0) + gem[currentLevel - 1]);
                ObscuredPrefs.SetInt("mainAchv28", ObscuredPrefs.GetInt("mainAchv28", 0) + coin[currentLevel - 1]);




                //day task

                int dayTaskId = ObscuredPrefs.GetInt("dailyAchvDay", 1);


                // dailyAchvDay selects which day-task counter this upgrade feeds, and days not
                // listed leave every dayTask key unchanged. Day 2 only flags dayTask1 with 1.
                if (dayTaskId == 2)
                {
                    ObscuredPrefs.SetInt("dayTask1", 1);
                }else if(dayTaskId == 3)
                {
                    // Day 3 does nothing once dayTask2 is 2. The first upgrade of an item not yet
                    // in the stored list adds it with count 1 and sets dayTask2 to 1. An upgrade
                    // of a listed item sets dayTask2 to 2 and stores {} as the list.
                    if (ObscuredPrefs.GetInt("dayTask2") != 2)
                    {
                        bool isUpdate = false;
                        string json = ObscuredPrefs.GetString("upgradeProductList","{}");
                        Debug.Log("json:" + json);
                        UpgradeDayList upgradeDayObjects =JsonUtility.FromJson<UpgradeDayList>(json);
                        // "{}", the default and the reset value, gives an empty list.
                        for(int i= 0; i < upgradeDayObjects.upgradeDayList.Count; i++)
                        {
                            if(upgradeDayObjects.upgradeDayList[i].name == name)
                            {
                                Debug.Log("dayTask2 Done");
                                upgradeDayObjects.upgradeDayList[i].countUpgrade += 1;
                                ObscuredPrefs.SetInt("dayTask2", 2);
                                isUpdate = true;

                                json = "{}";
                                break;
                            }
                        }
                        if (!isUpdate) {
                            Debug.Log("new item :" + name);
                            var newItem = new UpgradeDay(name, 1);
                            upgradeDayObjects.upgradeDayList.Add(newItem);
                            ObscuredPrefs.SetInt("dayTask2", 1);

                            json = JsonUtility.ToJson(upgradeDayObjects);

                        }
                        Debug.Log("json:" + json);
                        ObscuredPrefs.SetString("upgradeProductList", json);

                    }
                }
                else if (dayTaskId == 4)
                {
                    // Day 4 adds the coins spent to dayTask2. Days 10, 13, 15 and 17 below
                    // likewise add the coins or gems spent to their own counter.
                    ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + coin[currentLevel -1]);
                }
                else if (dayTaskId == 5)
                {
                    // Day 5 feeds two tasks: gems spent go to dayTask3, and dayTask2 counts
                    // distinct upgraded items.
                    ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + gem[currentLevel - 1]);

                    // Each new item name sets dayTask2 to the list length, and the third distinct
                    // item sets it to 3 and resets the list to {}. Upgrading items A, A, B and C
                    // in turn gives dayTask2 values of 1, 1, 2 and 3.
                    if (ObscuredPrefs.GetInt("dayTask2") != 3)
                    {
                        bool isUpdate = false;
                        string json = ObscuredPrefs.GetString("upgradeProductList", "{}");
                        Debug.Log("json:" + json);
                        UpgradeDayList upgradeDayObjects = JsonUtility.FromJson<UpgradeDayList>(json);
                        for (int i = 0; i < upgradeDayObjects.upgradeDayList.Count; i++)
                        {
                            if (upgradeDayObjects.upgradeDayList[i].name == name)
                            {
                                Debug.Log("update item :" + name);
                                upgradeDayObjects.upgradeDayList[i].countUpgrade += 1;
                                isUpdate = true;
                                break;
                            }
                        }
                        if (!isUpdate)
                        {
                            Debug.Log("new item :" + name);
                            var newItem = new UpgradeDay(name, 1);
                            upgradeDayObjects.upgradeDayList.Add(newItem);
                            ObscuredPrefs.SetInt("dayTask2", (upgradeDayObjects.upgradeDayList.Count));

                       }

                        json = JsonUtility.ToJson(upgradeDayObjects);
                        if (upgradeDayObjects.upgradeDayList.Count == 3)
                        {
                            ObscuredPrefs.SetInt("dayTask2", 3);
                            Debug.Log("dayTask2 Done");
                            json = "{}";

                        }

                        Debug.Log("json:" + json);
                        ObscuredPrefs.SetString("upgradeProductList", json);

                    }
                }
                else if (dayTaskId == 10)
                {
                    ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + coin[currentLevel - 1]);
                }
                else if (dayTaskId == 11)
                {
                    // Day 11 runs the same distinct-item count as day 5, but it stores the count
                    // in dayTask3.
                    if (ObscuredPrefs.GetInt("dayTask3") != 3)
                    {
                        bool isUpdate = false;
                        string json = ObscuredPrefs.GetString("upgradeProductList", "{}");
                        Debug.Log("json:" + json);
                        UpgradeDayList upgradeDayObjects = JsonUtility.FromJson<UpgradeDayList>(json);
                        for (int i = 0; i < upgradeDayObjects.upgradeDayList.Count; i++)
                        {
                            if (upgradeDayObjects.upgradeDayList[i].name == name)
                            {
                                Debug.Log("update item :" + name);
                                upgradeDayObjects.upgradeDayList[i].countUpgrade += 1;
                                isUpdate = true;
                                break;
                            }
                        }
                        if (!isUpdate)
                        {
                            Debug.Log("new item :" + name);
                            var newItem = new UpgradeDay(name, 1);
                            upgradeDayObjects.upgradeDayList.Add(newItem);
                            ObscuredPrefs.SetInt("dayTask3", (upgradeDayObjects.upgradeDayList.Count));

                        }

                        json = JsonUtility.ToJson(upgradeDayObjects);
                        if (upgradeDayObjects.upgradeDayList.Count == 3)
                        {
                            ObscuredPrefs.SetInt("dayTask3", 3);
                            Debug.Log("dayTask2 Done");
                            json = "{}";

                        }

                        Debug.Log("json:" + json);
                        ObscuredPrefs.SetString("upgradeProductList", json);

                    }
                }
                else if (dayTaskId == 13)
                {
                    ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + gem[currentLevel - 1]);
                }
                else if (dayTaskId == 15)
                {
                    ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + coin[currentLevel - 1]);
                }
                else if (dayTaskId == 17)
                {
                    ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + gem[currentLevel - 1]);
                }


                // After the increment, currentLevel is the new level, which goes into the
                // analytics event name.
                currentLevel++;
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("InteriorUpgrade:" + gameObject.name+ ":upgrdae" + currentLevel);
                // Select redraws the panel for the new level and switches to the max view once no
                // next income value remains.
                Select();
                // Shows the upgrade particle for 1.5 seconds.
                StartCoroutine(autoDisable(productManager.particleUpgrade, 1.5f));
                productManager.uiController.SetText();

            }
            else
            {
                // Not enough gems: a shared shop prompt opens with its button rebound to the gem
                // store. Listeners are cleared first because the same button also serves the coin
                // case.
                productManager.uiController.click.Play();
                productManager.uiController.panelGoToShop.SetActive(true);
                productManager.uiController.txtPanelGoToShop.text= ArabicSupport.ArabicFixer.Fix("الماس به مقدار کافي موجود نداريد",false,true);
                productManager.uiController.txtTitlePanelGoToShop.text= ArabicSupport.ArabicFixer.Fix("اخطار", false, true);
                productManager.uiController.btnHalePanelGoToShop.onClick.RemoveAllListeners();
                productManager.uiController.btnHalePanelGoToShop.onClick.AddListener(productManager.uiController.GoToGemStore);
            }
        }
        else
        {
            // Not enough coins: the same prompt opens, bound to the coin store.
            productManager.uiController.click.Play();
            productManager.uiController.panelGoToShop.SetActive(true);
            productManager.uiController.txtPanelGoToShop.text = ArabicSupport.ArabicFixer.Fix("سکه به مقدار کافي موجود نداريد",false,true);
            productManager.uiController.txtTitlePanelGoToShop.text = ArabicSupport.ArabicFixer.Fix("اخطار", false, true);
            productManager.uiController.btnHalePanelGoToShop.onClick.RemoveAllListeners();
            productManager.uiController.btnHalePanelGoToShop.onClick.AddListener(productManager.uiController.GoToCoinStore);
        }
    }




    void SetLevel()
    {
        // Turns on pips 0 to level - 1, so imgLevels needs at least as many entries as the highest
        // stored level.
        int level = ObscuredPrefs.GetInt(playerPrefsLevel, defaultLevel);

        for (int i = 0; i < level; i++)
        {
            imgLevels[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows obj, waits delay seconds of scaled game time, then hides it.
    /// </summary>
    IEnumerator autoDisable(GameObject obj, float delay)
    {
        obj.SetActive(true);
        yield return new WaitForSeconds(delay);
        obj.SetActive(false);
    }
}

/// <summary>
/// JsonUtility serializes objects with fields rather than a bare list, so the list lives in this
/// wrapper.
/// </summary>
[System.Serializable]
public class UpgradeDayList
{
    public List<UpgradeDay> upgradeDayList = new List<UpgradeDay>();
}

/// <summary>
/// One entry per item display name, holding how many times it was upgraded during a day task.
/// </summary>
[System.Serializable]
public class UpgradeDay
{
    public string name;
    public int countUpgrade;

    public UpgradeDay(string _name, int _count)
    {
        name = _name;
        countUpgrade = _count;
    }
}
