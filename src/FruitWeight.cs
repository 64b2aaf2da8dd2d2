/*
 * Controls the scale. check hands the weighed fruit on to the press: it copies the sprites, locks
 * every shelf and the scale button, and sends its own mover toward the press target.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FruitWeight : MonoBehaviour
{
    public FruitPreparation fruitPreparation;
    public GameObject objWrong;
    public SpriteRenderer[] goodsSpriteRender;
    public MoveFruit move;
    public Button btn;
    private void Start()
    {
        move.initPos = move.transform.position;
    }
    public void check()
    {
        fruitPreparation.packageFruit.setSprite();
        for (int i = 0; i < fruitPreparation.shelfFruits.Length; i++)
        {
            fruitPreparation.shelfFruits[i].btnManage(false);
        }
        btn.interactable = false;
        move.fruitPreparation = fruitPreparation;
        move.enabled = true;
        // With toWeight false, MoveFruit moves the fruits into the press slots on arrival instead
        // of into the scale.
        move.toWeight = false;
    }
    IEnumerator ieWrong()
    {
        objWrong.SetActive(true);
        yield return new WaitForSeconds(1f);
        objWrong.SetActive(false);
    }
}
