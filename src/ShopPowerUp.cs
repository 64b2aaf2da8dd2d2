/*
 * Shows each power-up's stored stock on the shop screen, reading ObscuredPrefs under the
 * power-up's name with a default of 0.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using ArabicSupport;

public class ShopPowerUp : MonoBehaviour {

    #region public values
    public Text[] txtCountPowerUp;
    public PowerUpSelect powerUpSelect;
    #endregion


    #region Monobehaviour Method
    void Start () {
        // txtCountPowerUp needs at least as many entries as allPowerUp.
        for (int i = 0; i < powerUpSelect.allPowerUp.Count; i++)
        {
            txtCountPowerUp[i].text = ArabicFixer.Fix("موجودي: " + ObscuredPrefs.GetInt(powerUpSelect.allPowerUp[i].name, 0).ToString(), false, true);
        }
    }
    #endregion
}
