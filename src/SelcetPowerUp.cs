/*
 * References to one slot's image, count text and panel, filled by PowerUpSelect.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelcetPowerUp : MonoBehaviour {

    public Image imgPowerUp;
    public Text txtCount;
    public GameObject panelPowerUp;
}
