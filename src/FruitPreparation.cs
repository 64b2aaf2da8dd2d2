/*
 * Holds the state shared by the shelves, the scale, the press and the moving fruit: how many
 * fruits are on the scale, which fruit kind and level they are, and links to each station.
 */
using UnityEngine;

public class FruitPreparation : MonoBehaviour
{
    public FruitShelf[] shelfFruits;
    public FruitWeight weightFruit;
    public FruitPackage packageFruit;
    public Items[] friutItems;
    public GameObject btnFullShelfFriut;
    [HideInInspector]
    public int volumeWeight, indexFruitNow = -1, levelFruitNow = 1;
    public void fullShelf()
    {
        for (int i = 0; i < shelfFruits.Length; i++)
        {
            shelfFruits[i].fullShelf();
        }
    }
    /// <summary>
    /// Empties the scale and the press and re-enables every shelf for any fruit kind.
    /// </summary>
    public void trash()
    {
        volumeWeight = 0;
        indexFruitNow = -1;
        // The four slots match the four-fruit limit of the scale.
        for (int i = 0; i < 4; i++)
        {
            weightFruit.goodsSpriteRender[i].gameObject.SetActive(false);
            packageFruit.goodsSpriteRender[i].gameObject.SetActive(false);
        }
        for (int j = 0; j < shelfFruits.Length; j++)
        {
            // FruitWeight.check locked the shelves; re-enabling them lets a new kind be chosen.
            shelfFruits[j].btnManage(true);
        }
        weightFruit.transform.position = weightFruit.move.initPos;
        weightFruit.move.enabled = false;
    }
}
[System.Serializable]
public class Items
{
    public int index;
    public string name;
    public Sprite[] sprite0,sprite1;
}
