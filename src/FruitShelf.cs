/*
 * Represents one fruit shelf holding the stored volumeFruits count, 4 by default. A tap sends one
 * fruit flying to the scale, but only if the scale is empty or holds the same kind and has fewer
 * than four. An empty shelf shows the refill button instead, and fullShelf restocks it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
public class FruitShelf : MonoBehaviour
{
    [SerializeField]
    private int index;
    [SerializeField]
    private SpriteRenderer[] goodsSpriteRender, zarfSpriteRender;
    [SerializeField]
    private MoveFruit[] move;
    [SerializeField]
    private Transform target;
    [SerializeField]
    private FruitPreparation fruitPreparation;
    /// <summary>
    /// maxVolume is the number of fruits left on this shelf; level is this fruit's stored level, 1
    /// by default, and is used as a 1-based sprite index.
    /// </summary>
    private int maxVolume,level;
    [SerializeField]
    private Button btn;
    private void Start()
    {
        maxVolume = ObscuredPrefs.GetInt("volumeFruits", 4);
        level = ObscuredPrefs.GetInt(fruitPreparation.friutItems[index].name + "Level", 1);
        // Each mover's starting position is saved before fullShelf runs, because fullShelf puts
        // the goods back there.
        for (int i = 0; i < move.Length; i++)
        {
            move[i].initPos = move[i].transform.position;
        }
        fullShelf();
    }
    public void tapToWeight()
    {
        if (maxVolume>0)
        {
            // The scale accepts fruit only of the kind already on it, or of any kind when it is
            // empty.
            if (fruitPreparation.indexFruitNow==index || fruitPreparation.indexFruitNow == -1)
            {
                if (fruitPreparation.volumeWeight < 4)
                {
                    Debug.Log("fruitPreparation.volumeWeight " + fruitPreparation.volumeWeight);
                    // Recording the index and level here tells the press and the mover which
                    // sprites to show.
                    fruitPreparation.indexFruitNow = index;
                    fruitPreparation.levelFruitNow = level;
                    fruitPreparation.volumeWeight++;

                    // After the decrement, maxVolume indexes the fruit to send: a full shelf of 4
                    // sends move[3] first, then 2, 1 and 0.
                    maxVolume--;
                    for (int i = 0; i < 4; i++)
                    {

                        if (i % 2 == 0)
                        {
                            fruitPreparation.weightFruit.goodsSpriteRender[i].sprite = fruitPreparation.friutItems[index].sprite1[level - 1];
                        }
                        else
                        {
                            fruitPreparation.weightFruit.goodsSpriteRender[i].sprite = fruitPreparation.friutItems[index].sprite0[level - 1];
                        }
                    }
                    move[maxVolume].fruitPreparation = fruitPreparation;
                    move[maxVolume].enabled = true;
                    move[maxVolume].toWeight = true;
                }
            }
        }
        else if(maxVolume == 0)
        {
            fruitPreparation.btnFullShelfFriut.SetActive(true);
        }
    }
    public void fullShelf()
    {
        maxVolume = ObscuredPrefs.GetInt("volumeFruits", 4);
        // goodsSpriteRender and move need at least as many entries as the stored volume; each
        // refilled fruit is shown, stopped and returned to its saved position.
        for (int i = 0; i < maxVolume; i++)
        {
            goodsSpriteRender[i].gameObject.SetActive(true);
            move[i].enabled = false;
            if (i % 2 == 0)
            {
                goodsSpriteRender[i].sprite = fruitPreparation.friutItems[index].sprite1[level - 1];
            }
            else
            {
                goodsSpriteRender[i].sprite = fruitPreparation.friutItems[index].sprite0[level - 1];
            }
            goodsSpriteRender[i].transform.position = move[i].initPos;
        }
    }

    public void btnManage(bool status)
    {
        btn.interactable = status;
    }
}
