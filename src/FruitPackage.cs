/*
 * Drives the packing press. It shows the weighed fruit in its four slots, and its button either
 * runs a timed press animation or empties the station through FruitPreparation.trash.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class FruitPackage : MonoBehaviour
{
    [SerializeField]
    private string name;
    public FruitPreparation fruitPreparation;
    public SpriteRenderer[] goodsSpriteRender;
    [SerializeField]
    private Animator anim;
    public Button btn;
    [HideInInspector]
    public bool pack;
    public void setSprite()
    {
        for (int i = 0; i < 4; i++)
        {
            if (i % 2 == 0)
            {
                // Even slots use sprite1 and odd slots use sprite0 of the current fruit;
                // levelFruitNow starts at 1, hence the minus one, and indexFruitNow must already
                // be set rather than -1.
                goodsSpriteRender[i].sprite = fruitPreparation.friutItems[fruitPreparation.indexFruitNow].sprite1[fruitPreparation.levelFruitNow - 1];
            }
            else
            {
                goodsSpriteRender[i].sprite = fruitPreparation.friutItems[fruitPreparation.indexFruitNow].sprite0[fruitPreparation.levelFruitNow - 1];
            }
        }
    }
    public void deliver()
    {
        // pack is set when fruit reaches the press, so the first tap presses; once the press
        // finishes, pack is false and the next tap clears everything.
        if (pack)
        {
            StartCoroutine(iePackage());
        }
        else
        {
            btn.interactable = false;
            fruitPreparation.trash();
        }
    }
    IEnumerator iePackage()
    {
        btn.interactable = false;
        anim.Play("press");
        // The press time in seconds comes from the stored key made of this package's name plus
        // "time", and is 6 when unset.
        yield return new WaitForSeconds(ObscuredPrefs.GetInt(name+"time",6));
        anim.Play("pressup");
        pack = false;
        btn.interactable = true;

    }
}
