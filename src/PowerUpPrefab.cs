/*
 * One entry for a power-up not yet chosen. SetEleman shows its sprite, name and count.
 * SelectPowerUp moves the power-up at index in powerUpSelect's pool into slot item and returns any
 * previous occupant of that slot to the pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpPrefab : MonoBehaviour
{

    #region Public value
    [HideInInspector]
    public string name;
    [HideInInspector]
    public int item = 0;
    [HideInInspector]
    public int index;
    [HideInInspector]
    public int count;
    [HideInInspector]
    public Sprite sprPowerUp;
    public Image imgPowerUp;
    public Text txtName;
    public Text txtCount;
    #endregion

    #region Private Values
    [HideInInspector]
    public PowerUpSelect powerUpSelect;
    #endregion

	
	public void SetEleman(){
        imgPowerUp.sprite = sprPowerUp;
        txtName.text = name;
        txtCount.text = count.ToString();
    }


    public void SelectPowerUp()
    {
        Debug.Log("Select " + name + "  >>" + index);
        Debug.Log(">>" + powerUpSelect.selectPowerUp[item].name);
        // Freshly created slots have a null name, so an empty slot adds nothing back. Add appends
        // at the end of the pool, so index still points at the chosen entry when it is read and
        // removed.
        if (powerUpSelect.selectPowerUp[item].name != null)
        {
            powerUpSelect.unSelectedPowerUp.Add(powerUpSelect.selectPowerUp[item]);
        }
        powerUpSelect.selectPowerUp[item] = powerUpSelect.unSelectedPowerUp[index];
        powerUpSelect.unSelectedPowerUp.RemoveAt(index);

        powerUpSelect.selectPowerUpScript[item].panelPowerUp.SetActive(false);

        powerUpSelect.SetPowerUp(item);
    }
}
