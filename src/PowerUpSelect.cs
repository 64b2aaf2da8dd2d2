/*
 * Holds the three power-up slots and the pool of power-ups not yet chosen, and drives the level
 * panel's slot images. Start fills selectPowerUp with three empty PowerUp entries.
 * PowerUpPrefab.SelectPowerUp then moves an entry from unSelectedPowerUp into a slot, and
 * SetPowerUp copies that entry's sprite and count into the SelcetPowerUp view with the same index.
 * OpenPanelLevel marks slots as unlocked or locked from the stored powerupCount.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using ArabicSupport;

public class PowerUpSelect : MonoBehaviour {
    #region public Values
    public UIController uiController;
    public Image[] imgPowerUps;
    public Image[] imgPowerUpZarfiat;
    public Sprite sprLock, sprAdd;
    public SelcetPowerUp[] selectPowerUpScript;
    public List<PowerUp> allPowerUp;
    [HideInInspector]
    public List<PowerUp> selectPowerUp = new List<PowerUp>();
    [HideInInspector]
    public List<PowerUp> unSelectedPowerUp;
    private List<PowerUpPrefab> unSelectPrefabPowerUp = new List<PowerUpPrefab>();
    public GameObject prefabPowerUp;
    #endregion

    #region Private Values
    
    #endregion

    void Start () {
        // Assigns the same list object, so adding to or removing from unSelectedPowerUp also
        // changes allPowerUp.
        unSelectedPowerUp = allPowerUp;
         for (int i = 0; i < 3; i++)
        {
            selectPowerUp.Add(new PowerUp());
        }
    }

    public void OpenPanelLevel()
    {
        // With a stored count of 2 and three images, slots 0 and 1 show the add sprite with their
        // extra image on, and slot 2 shows the lock sprite. The stored count must not exceed
        // imgPowerUps.Length.
        for (int i = 0; i < ObscuredPrefs.GetInt("powerupCount", 0); i++)
        {
            imgPowerUps[i].sprite = sprAdd;
            imgPowerUpZarfiat[i].gameObject.SetActive(true);
        }
        for (int i = ObscuredPrefs.GetInt("powerupCount", 0); i < imgPowerUps.Length; i++)
        {
            imgPowerUps[i].sprite = sprLock;
            imgPowerUpZarfiat[i].gameObject.SetActive(false);
        }
    }

    public void OpenPanel(int item)
    {
        uiController.panelMessage.SetActive(true);
        uiController.txtTitlePanelMessage.text = ArabicFixer.Fix("توجه", false, true);
        uiController.txtPanelMessage.text = ArabicFixer.Fix("اين امکان به زودي اضافه مي شود", false, true);
        
    }

    public void SetPowerUp(int item)
    {
        selectPowerUpScript[item].imgPowerUp.sprite = selectPowerUp[item].sprPowerUp;
        selectPowerUpScript[item].txtCount.gameObject.SetActive(true);
        selectPowerUpScript[item].txtCount.text = selectPowerUp[item].count.ToString();
    }
}

[System.Serializable]
public class PowerUp
{
    public string name;
    [HideInInspector]
    public int count;
    public Sprite sprPowerUp;
}
