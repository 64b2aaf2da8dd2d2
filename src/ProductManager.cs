/*
 * Sets up a product screen with entries split into five scrollable category panels. At start it
 * reads the highest reached level from ObscuredPrefs and shows the interior items whose unlock
 * level has been reached. If the stored "showTag" value is below that level, it marks the entries
 * unlocked at exactly that level, opens and scrolls to the first of them, and stores the level so
 * this happens once per level. Otherwise it opens the last category. The five category handlers
 * share one pattern, UnClick restyles entries around one prefs key, and setPlayerPrefs seeds
 * per-entry keys.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ProductManager : MonoBehaviour
{
    public Scrollbar srbTanagholat, srbKhoskbar, srbLabaniat, srbProtein, srbTajhizat;
    public ScrollRect srcTanagholat, srcKhoskbar, srcLabaniat, srcProtein, srcTajhizat;
    public Sprite sprClicked, sprActive, sprDeActive, sprBtnSelect, sprBtnUnselect;
    public GameObject particleUpgrade;
    public GameObject objArrows, objCoinGem;
    public GameObject panelScrollTanagholat, panelScrollKhoskbar, panelScrollLabaniat, panelScrollPorotein, panelScrollTajhizat;
    public GameObject acitvePanelInfo, inactivePanelInfo;
    public Image imgEleman, imgBgEleman, imgBtnTanagholat, imgBtnKhoskbar, imgBtnLabaniat, imgBtnProtein, imgBtnTajhizat, imgBeforeProperty, imgAfterProperty, imgFullProperty;
    public Text txtCoin, txtGem, txtProperty, txtBeforeProperty, txtAfterProperty, txtFullProperty, txtInactive;
    public Button btnUpgrade;
    /// <summary>
    /// Order matters: EnablePanel maps indices 0–16, 17–26, 27–35, 36–45 and 46–53 to the five
    /// panels, and the category handlers call Select on 0, 17, 27, 36 and 46, the first index of
    /// each range.
    /// </summary>
    public ProductEleman[] productEleman;
    /// <summary>
    /// Parallel to productEleman by index, so it must be at least as long.
    /// </summary>
    public GameObject[] itemInteriors;
    public UIController uiController;

    void Start()
    {
        // Falls back to 1 when the key has never been stored.
        int maxLevel = ObscuredPrefs.GetInt("maxLevel", 1);
        bool openPanel = false;

        for (int i = 0; i < productEleman.Length; i++)
        {
            // Items above the reached level are not deactivated here and keep their scene state.
            if (productEleman[i].levelUnlocked <= maxLevel)
            {
                itemInteriors[i].SetActive(true);
            }
        }

        // "showTag" defaults to 0, and maxLevel is at least 1 when its key is absent, so a first
        // run always enters this branch.
        if (ObscuredPrefs.GetInt("showTag", 0) < maxLevel)
        {
            EnableNewTag(maxLevel);
            ObscuredPrefs.SetInt("showTag", maxLevel);

            for (int i = 0; i < productEleman.Length; i++)
            {
                // The break keeps only the lowest index unlocked at this level, even when several
                // share it.
                if (productEleman[i].levelUnlocked == maxLevel)
                {
                    Debug.Log("i : " + i + ">" + maxLevel);
                    // EnablePanel calls a category handler, which itself calls Select on that
                    // category's first entry. Calling Select on entry i afterwards makes it the
                    // last one selected.
                    EnablePanel(i);
                    productEleman[i].Select();
                    openPanel = true;
                    break;
                }
            }
            Debug.Log("select: " + openPanel);
            // Happens when no entry unlocks at exactly the reached level.
            if (!openPanel)
            {
                BtnTajhizat();
            }
        }
        else
        {
            BtnTajhizat();
        }
        // Runs on every start, after the panel choice.
        setPlayerPrefs();
    }

    public void BtnTanagholat()
    {
        panelScrollTanagholat.SetActive(true);
        panelScrollKhoskbar.SetActive(false);
        panelScrollLabaniat.SetActive(false);
        panelScrollPorotein.SetActive(false);
        panelScrollTajhizat.SetActive(false);
        productEleman[0].Select();
        imgBtnTanagholat.sprite = sprBtnSelect;
        imgBtnKhoskbar.sprite = sprBtnUnselect;
        imgBtnLabaniat.sprite = sprBtnUnselect;
        imgBtnProtein.sprite = sprBtnUnselect;
        imgBtnTajhizat.sprite = sprBtnUnselect;
        // A normalized position of 1 is the top of the ScrollRect. The scrollbar gets the same
        // value so the two agree.
        srcTanagholat.verticalNormalizedPosition = 1;
        srbTanagholat.value = 1;
    }

    public void BtnKhoskbar()
    {
        panelScrollTanagholat.SetActive(false);
        panelScrollKhoskbar.SetActive(true);
        panelScrollLabaniat.SetActive(false);
        panelScrollPorotein.SetActive(false);
        panelScrollTajhizat.SetActive(false);
        // Shows the second panel; the steps match BtnTanagholat with this category's objects.
        productEleman[17].Select();
        imgBtnTanagholat.sprite = sprBtnUnselect;
        imgBtnKhoskbar.sprite = sprBtnSelect;
        imgBtnLabaniat.sprite = sprBtnUnselect;
        imgBtnProtein.sprite = sprBtnUnselect;
        imgBtnTajhizat.sprite = sprBtnUnselect;
        srcKhoskbar.verticalNormalizedPosition = 1;
        srbKhoskbar.value = 1;
    }

    public void BtnLabaniat()
    {
        panelScrollTanagholat.SetActive(false);
        panelScrollKhoskbar.SetActive(false);
        panelScrollLabaniat.SetActive(true);
        panelScrollPorotein.SetActive(false);
        panelScrollTajhizat.SetActive(false);
        // Index 27 starts the third range.
        productEleman[27].Select();
        imgBtnTanagholat.sprite = sprBtnUnselect;
        imgBtnKhoskbar.sprite = sprBtnUnselect;
        imgBtnLabaniat.sprite = sprBtnSelect;
        imgBtnProtein.sprite = sprBtnUnselect;
        imgBtnTajhizat.sprite = sprBtnUnselect;
        srcLabaniat.verticalNormalizedPosition = 1;
        srbLabaniat.value = 1;
    }

    public void BtnProtein()
    {
        panelScrollTanagholat.SetActive(false);
        panelScrollKhoskbar.SetActive(false);
        panelScrollLabaniat.SetActive(false);
        panelScrollPorotein.SetActive(true);
        panelScrollTajhizat.SetActive(false);
        // Index 36 starts the fourth range.
        productEleman[36].Select();
        imgBtnTanagholat.sprite = sprBtnUnselect;
        imgBtnKhoskbar.sprite = sprBtnUnselect;
        imgBtnLabaniat.sprite = sprBtnUnselect;
        imgBtnProtein.sprite = sprBtnSelect;
        imgBtnTajhizat.sprite = sprBtnUnselect;
        srcProtein.verticalNormalizedPosition = 1;
        srbProtein.value = 1;
    }

    public void BtnTajhizat()
    {
        panelScrollTanagholat.SetActive(false);
        panelScrollKhoskbar.SetActive(false);
        panelScrollLabaniat.SetActive(false);
        panelScrollPorotein.SetActive(false);
        panelScrollTajhizat.SetActive(true);
        // Index 46 starts the last range. Start also uses this handler as its default.
        productEleman[46].Select();
        imgBtnTanagholat.sprite = sprBtnUnselect;
        imgBtnKhoskbar.sprite = sprBtnUnselect;
        imgBtnLabaniat.sprite = sprBtnUnselect;
        imgBtnProtein.sprite = sprBtnUnselect;
        imgBtnTajhizat.sprite = sprBtnSelect;
        srcTajhizat.verticalNormalizedPosition = 1;
        srbTajhizat.value = 1;
    }

    /// <summary>
    /// Entries whose key equals the argument get sprClicked, and all others get sprActive or
    /// sprDeActive by unlock state. Any key may match several entries, and each of them gets
    /// sprClicked. With no match, nothing is shown as clicked. objLevels follows only the unlock
    /// state.
    /// </summary>
    public void UnClick(string playerPrefsLevel)
    {
        int maxLevel = ObscuredPrefs.GetInt("maxLevel", 1);
        for (int i = 0; i < productEleman.Length; i++)
        {
            if (productEleman[i].playerPrefsLevel != playerPrefsLevel)
            {
                if (maxLevel >= productEleman[i].levelUnlocked)
                {
                    productEleman[i].imgBg.sprite = sprActive;
                    productEleman[i].objLevels.SetActive(true);
                }
                else
                {
                    productEleman[i].imgBg.sprite = sprDeActive;
                    productEleman[i].objLevels.SetActive(false);
                }
            }
            else if (productEleman[i].playerPrefsLevel == playerPrefsLevel)
            {
                productEleman[i].imgBg.sprite = sprClicked;
                if (maxLevel >= productEleman[i].levelUnlocked) productEleman[i].objLevels.SetActive(true);
                else productEleman[i].objLevels.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Finds the category from the global index, makes the index local to it and scrolls so the
    /// entry is near the top. Example: i = 20 falls in 17–26, becomes 3, and gives 1 - 3 * 0.1415 =
    /// 0.5755. Indices 54 and above change nothing.
    /// </summary>
    private void EnablePanel(int i)
    {
        if (i < 17)
        {
            BtnTanagholat();
            if (i < 14)
            {
                // The scrollbar is set after the handler has reset both controls to 1, so this
                // value wins. Example: i = 13 gives 1 - 0.9087 = 0.0913. From 14 on, the position
                // is pinned at 0, the bottom.
                srcTanagholat.verticalNormalizedPosition = 1 - i * 0.0699f;
                srbTanagholat.value = srcTanagholat.verticalNormalizedPosition;
            }
            else
            {
                srcTanagholat.verticalNormalizedPosition = 0;
                srbTanagholat.value = 0;
            }
        }
        else if (i < 27)
        {
            BtnKhoskbar();
            i -= 17;
            // Local indices 7 and above are pinned to the bottom, as are 5 and above in the last
            // category.
            if (i < 7)
            {
                srcKhoskbar.verticalNormalizedPosition = 1 - i * 0.1415f;
                srbKhoskbar.value = srcKhoskbar.verticalNormalizedPosition;
            }
            else
            {
                srcKhoskbar.verticalNormalizedPosition = 0;
                srbKhoskbar.value = 0;
            }
        }
        else if (i < 36)
        {
            BtnLabaniat();
            i -= 27;
            if (i < 7)
            {
                srcLabaniat.verticalNormalizedPosition = 1 - i * 0.1649f;
                srbLabaniat.value = srcLabaniat.verticalNormalizedPosition;
            }
            else
            {
                srcLabaniat.verticalNormalizedPosition = 0;
                srbLabaniat.value = 0;
            }
        }
        else if (i < 46)
        {
            BtnProtein();
            i -= 36;
            if (i < 7)
            {
                srcProtein.verticalNormalizedPosition = 1 - i * 0.1416f;
                srbProtein.value = srcProtein.verticalNormalizedPosition;
            }
            else
            {
                srcProtein.verticalNormalizedPosition = 0;
                srbProtein.value = 0;
            }
        }
        else if (i < 54)
        {
            BtnTajhizat();
            i -= 46;
            if (i < 5)
            {
                srcTajhizat.verticalNormalizedPosition = 1 - i * 0.2006f;
                srbTajhizat.value = srcTajhizat.verticalNormalizedPosition;
            }
            else
            {
                srcTajhizat.verticalNormalizedPosition = 0;
                srbTajhizat.value = 0;
            }
        }
    }

    /// <summary>
    /// Only turns tags on, never off, so tags from earlier levels keep their scene state.
    /// </summary>
    private void EnableNewTag(int maxLevel)
    {
        for (int i = 0; i < productEleman.Length; i++)
        {
            if (productEleman[i].levelUnlocked == maxLevel)
            {
                productEleman[i].objNew.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Keys are built from each entry's GameObject name, so entries with the same name share keys.
    /// </summary>
    private void setPlayerPrefs()
    {
        for (int i = 0; i < productEleman.Length; i++)
        {
            string level = productEleman[i].gameObject.name + "Level";
            string income = productEleman[i].gameObject.name + productEleman[i].propertyEnglish;
            string unlocked = productEleman[i].gameObject.name + "Unlocked";

            // Writes back the stored value when one exists, so only a missing key is seeded, here
            // with defaultLevel. Example: with no stored "XLevel", an entry named X gets its
            // defaultLevel.
            ObscuredPrefs.SetInt(level, ObscuredPrefs.GetInt(level, productEleman[i].defaultLevel));
            // Seeds income[0] the same way, which needs income to have at least one element.
            ObscuredPrefs.SetInt(income, ObscuredPrefs.GetInt(income, productEleman[i].income[0]));
            // Unlike the two keys above, this one is overwritten on every start with the current
            // levelUnlocked.
            ObscuredPrefs.SetInt(unlocked, productEleman[i].levelUnlocked);
        }
    }
}
