/*
 * Restores how four goods categories look on the shelves, using saved preferences read when the
 * scene starts. Start reads the highest level reached and starts one coroutine for each category
 * that this level opens. Each coroutine walks its goods and turns on those whose saved unlock
 * level is at most that value. It then picks sprites by the good's saved upgrade level and the
 * category's container level, and copies them into shared arrays on the core controller's dataRef
 * and preprationRef. Most sprite tables hold three entries per good, one per upgrade level, read
 * at good * 3 + level - 1. The labaniyat and tanagholat coroutines end one frame later by hiding a
 * fixed set of main objects.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;

public class Goods : MonoBehaviour
{
    #region show objs in shelf
    /// <summary>
    /// The coroutines write the chosen sprites into arrays on its dataRef and preprationRef; any
    /// slot they skip keeps the sprite it already had.
    /// </summary>
    [SerializeField] CoreController coreControll;
    /// <summary>
    /// Main, shelf and name arrays are parallel per category, so index i names the same good in
    /// each; the loops need at least 10 protein, 9 labaniyat, 10 khoshkbar and 17 tanagholat
    /// entries.
    /// </summary>
    public GoodsMain[] proteinGoodsMain;
    public GoodsMain[] labaniyatGoodsMain;
    public GoodsMain[] khoshkbarGoodsMain;
    public GoodsMain[] tanagholatGoodsMain;
    public GoodsShelf[] proteinGoodsShelf;
    public GoodsShelf[] labaniyatGoodsShelf;
    public GoodsShelf[] khoshkbarGoodsShelf;
    public GoodsShelf[] tanagholatGoodsShelf;

    /// <summary>
    /// Three sprites per protein good, one per upgrade level, read at i * 3 + level - 1;
    /// proteinOrderSprite and protoeinGoodsInDeskSprite use the same layout.
    /// </summary>
    [SerializeField] Sprite[] protoeinGoodsSprite;
    [SerializeField] Sprite[] proteinOrderSprite;
    [SerializeField] Sprite[] protoeinGoodsInDeskSprite;
    /// <summary>
    /// Covers only goods 4 to 9, read at (i - 4) * 3 + level - 1.
    /// </summary>
    [SerializeField] Sprite[] protoeinGoodsWhenChopSprite;
    /// <summary>
    /// Remain and cut sprites cover only goods 0 and 1, nine per good: three stages, each three
    /// entries apart, so good 1 at level 2 reads indices 10, 13 and 16.
    /// </summary>
    [SerializeField] Sprite[] protoeinGoodsRemainDeskSprite;
    [SerializeField] Sprite[] protoeinGoodsCutedInDeskSprite;

    public Sprite[] labaniyatGoodsSprite;

    public Sprite[] khoshkbarGoodsSprite;
    [SerializeField] Sprite[] khoshkbarGoodsHalfValueShelfSprite;
    [SerializeField] Sprite[] khoshkbarMoveObjectSprite;
    /// <summary>
    /// Indexed by level - 1 alone and used only as the market sprite of khoshkbar good 1.
    /// </summary>
    public Sprite[] berenj;

    [SerializeField] Sprite[] tanagholatGoodsSprite;
    [SerializeField] Sprite[] tanagolatGoodsInDeskSprite;

    /// <summary>
    /// Each name prefixes the preference keys name + "Unlocked" and name + "Level" that the
    /// coroutines read.
    /// </summary>
    public string[] protoeinGoodsName;
    public string[] labaniyatGoodsName;
    public string[] khoshkbarGoodsName;
    public string[] tanagholatGoodsName;


    /// <summary>
    /// Put on the first zarf renderer of protein goods 7 and 8 and labaniyat goods 6 and 7.
    /// </summary>
    [SerializeField] Sprite takhtePanir;



    public int maxLevel;
    private void Start()
    {
        // Every unlock test compares against this value; with no saved key it is 1.
        maxLevel = ObscuredPrefs.GetInt("maxLevel", 1);
        // Below 8 only protein and tanagholat are refreshed, from 8 to 19 khoshkbar joins, and
        // from 20 labaniyat runs as well. The coroutines are started by name, so these strings
        // must match the method names exactly.
        if (ObscuredPrefs.GetInt("maxLevel", 1) < 8)
        {
            StartCoroutine("protoeinSpriteLvlUpdate");            
            StartCoroutine("tanagholatSpriteLvlUpdate");
        }
        else if (ObscuredPrefs.GetInt("maxLevel", 1) >= 8 && ObscuredPrefs.GetInt("maxLevel", 1) < 20)
        {
            StartCoroutine("protoeinSpriteLvlUpdate");            
            StartCoroutine("tanagholatSpriteLvlUpdate");
            StartCoroutine("khoshkbarSpriteLvlUpdate");
        } else if (ObscuredPrefs.GetInt("maxLevel", 1) >= 20)
        {
            StartCoroutine("protoeinSpriteLvlUpdate");            
            StartCoroutine("labaniyatSpriteLvlUpdate");
            StartCoroutine("khoshkbarSpriteLvlUpdate");
            StartCoroutine("tanagholatSpriteLvlUpdate");
        }
    }



    IEnumerator protoeinSpriteLvlUpdate()
    {
        for (int i = 0; i < 10; i++)
        {
            // A missing Unlocked key reads as 0, which passes for any non-negative maxLevel, so
            // goods with no saved unlock level are shown.
            if (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Unlocked", 0) <= maxLevel)
            {
                proteinGoodsMain[i].gameObject.SetActive(true);
                proteinGoodsShelf[i].gameObject.SetActive(true);             
                proteinGoodsShelf[i].goodsSpriteRender[1].gameObject.SetActive(true);             
                proteinGoodsMain[i].goodsSpriteRender[1].gameObject.SetActive(true);                
                for (int j = 0; j < 4; j++)
                {
                    // All four renderers get the current level's sprite, even those left inactive;
                    // for example good 2 at level 3 uses protoeinGoodsSprite[8].
                    proteinGoodsMain[i].goodsSpriteRender[j].sprite = protoeinGoodsSprite[i * 3 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1)];
                    proteinGoodsShelf[i].goodsSpriteRender[j].sprite = protoeinGoodsSprite[i * 3 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1)];
                }
                // Container level 2 shows renderers 0 to 2 and level 3 shows all four; at level 1
                // only renderer 1, turned on above, is forced on.
                if(ObscuredPrefs.GetInt("ghafaseProteinLevel", 1) == 2)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        proteinGoodsMain[i].goodsSpriteRender[j].gameObject.SetActive(true);
                        proteinGoodsShelf[i].goodsSpriteRender[j].gameObject.SetActive(true);
                    }
                }
                else if (ObscuredPrefs.GetInt("ghafaseProteinLevel", 1) == 3)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        proteinGoodsMain[i].goodsSpriteRender[j].gameObject.SetActive(true);
                        proteinGoodsShelf[i].goodsSpriteRender[j].gameObject.SetActive(true);
                    }
                }
                // At level 1 the shared arrays and the move sprite are left as they were; only
                // upgraded goods overwrite them.
                if(ObscuredPrefs.GetInt(protoeinGoodsName[i]+"Level", 1) != 1)
                {
                    coreControll.dataRef.protoeinMarketSprite[i] = proteinOrderSprite[i * 3 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1)];

                    coreControll.preprationRef.protoeinFoodSprite[i] = protoeinGoodsInDeskSprite[i * 3 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1)];

                    if (i > 3)
                    {
                        // Goods 4 to 9 fill chop slots 0 to 5.
                        coreControll.preprationRef.foodChopEachSprite[i - 4] = protoeinGoodsWhenChopSprite[(i - 4) * 3 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1)];
                    }
                    proteinGoodsShelf[i].moveSpriteRender.sprite = protoeinGoodsSprite[i * 3 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1)];

                    if(i < 2)
                    {                        
                        // Good i fills cut slots i * 3 to i * 3 + 2, one for each stage of its
                        // nine-sprite block.
                        coreControll.dataRef.protoeinCutMarketSprite[i * 3] = protoeinGoodsCutedInDeskSprite[i * 9 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1)];
                        coreControll.dataRef.protoeinCutMarketSprite[i * 3 + 1] = protoeinGoodsCutedInDeskSprite[i * 9 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1) + 3];                        
                        coreControll.dataRef.protoeinCutMarketSprite[i * 3 + 2] = protoeinGoodsCutedInDeskSprite[i * 9 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1) + 6];

                        coreControll.preprationRef.remainProtoeinFoodSprite[i * 3] = protoeinGoodsRemainDeskSprite[i * 9 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1)];
                        coreControll.preprationRef.remainProtoeinFoodSprite[i * 3 + 1] = protoeinGoodsRemainDeskSprite[i * 9 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1) + 3];
                        coreControll.preprationRef.remainProtoeinFoodSprite[i * 3 + 2] = protoeinGoodsRemainDeskSprite[i * 9 + (ObscuredPrefs.GetInt(protoeinGoodsName[i] + "Level", 1) - 1) + 6];
                    }
                }
                
            }
            // Runs for every protein good, unlocked or not, and sets the sprite on both the main
            // and the shelf object, but only for goods 7 and 8 whose main object has a zarf
            // renderer.
            if (proteinGoodsMain[i].zarfSpriteRender.Length != 0)
            {
                if (i == 8 || i == 7)
                {
                    proteinGoodsMain[i].zarfSpriteRender[0].sprite = takhtePanir;
                    proteinGoodsShelf[i].zarfSpriteRender[0].sprite = takhtePanir;
                }
            }
        }
        // All the work above happens in the frame the coroutine starts; it then waits one frame
        // and ends.
        yield return null;
        StopCoroutine("protoeinSpriteLvlUpdate");
    }


    IEnumerator labaniyatSpriteLvlUpdate()
    {

        // Set before the loop and without any unlock check; goods 6, 7 and 8 take consecutive
        // blocks of three in labaniyatGoodsSprite, starting at 0, 3 and 6.
        coreControll.dataRef.labaniyatMarketSprite[8] = labaniyatGoodsSprite[6 + (ObscuredPrefs.GetInt(labaniyatGoodsName[8] + "Level", 1) - 1)];
        coreControll.dataRef.labaniyatMarketSprite[7] = labaniyatGoodsSprite[3 + (ObscuredPrefs.GetInt(labaniyatGoodsName[7] + "Level", 1) - 1)];
        coreControll.dataRef.labaniyatMarketSprite[6] = labaniyatGoodsSprite[(ObscuredPrefs.GetInt(labaniyatGoodsName[6] + "Level", 1) - 1)];

        for (int i = 0; i < 9; i++)
        {
            var cLvl = ObscuredPrefs.GetInt(labaniyatGoodsName[i] + "Level", 1);
            var ghLvl = ObscuredPrefs.GetInt("ghafaseLabaniatLevel", 1);
            
            if (ObscuredPrefs.GetInt(labaniyatGoodsName[i] + "Unlocked", 0) <= maxLevel)
            {
                
                labaniyatGoodsMain[i].gameObject.SetActive(true);
                labaniyatGoodsShelf[i].gameObject.SetActive(true);

                // Goods 0 to 7 show up to four units per renderer: container level 1 (6 units) and
                // level 2 (8) take two, level 3 (12) three. Good 8 shows one per unit, below.
                for(int j = 0; j < (ghLvl == 1 ? 2 : ghLvl); j++)
                {
                    labaniyatGoodsMain[i].goodsSpriteRender[j].gameObject.SetActive(true);
                    labaniyatGoodsShelf[i].goodsSpriteRender[j].gameObject.SetActive(true);
                }
                if (i != 8)
                {
                    // Goods 6 and 7 use their level sprite from blocks 0 and 3 and also fill
                    // labaniyatInZarfSprite slots 0 and 1.
                    if(i > 5)
                    {
                        
                        for(int x = 0; x < 3; x++)
                        {
                            labaniyatGoodsMain[i].goodsSpriteRender[x].sprite = labaniyatGoodsSprite[(i - 6) * 3 + (cLvl - 1)];
                            labaniyatGoodsShelf[i].goodsSpriteRender[x].sprite = labaniyatGoodsSprite[(i - 6) * 3 + (cLvl - 1)];
                            
                        }
                        labaniyatGoodsShelf[i].moveSpriteRender.sprite = labaniyatGoodsSprite[(i - 6) * 3 + (cLvl - 1)];
                        coreControll.preprationRef.labaniyatInZarfSprite[i - 6] = labaniyatGoodsSprite[(i - 6) * 3 + (cLvl - 1)];
                    } else
                        if(i == 4)
                    {
                        // Good 4 takes dataRef.satlAsalSprite and goods 0 to 3 and 5 take
                        // preprationRef.satlLabaniyatSprite; neither choice depends on the good's
                        // own level.
                        for (int x = 0; x < 3; x++)
                        {
                            labaniyatGoodsMain[i].goodsSpriteRender[x].sprite = coreControll.dataRef.satlAsalSprite[4];
                            labaniyatGoodsShelf[i].goodsSpriteRender[x].sprite = coreControll.dataRef.satlAsalSprite[4];

                        }
                        // At container level 1 renderer 1 holds the 2 units above the first 4, so
                        // it gets sprite 2 of the set instead of sprite 4.
                        if(ghLvl == 1)
                        {
                            labaniyatGoodsMain[i].goodsSpriteRender[1].sprite = coreControll.dataRef.satlAsalSprite[2];
                            labaniyatGoodsShelf[i].goodsSpriteRender[1].sprite = coreControll.dataRef.satlAsalSprite[2];
                        }
                    }else
                    {
                        for (int x = 0; x < 3; x++)
                        {
                            labaniyatGoodsMain[i].goodsSpriteRender[x].sprite = coreControll.preprationRef.satlLabaniyatSprite[4];
                            labaniyatGoodsShelf[i].goodsSpriteRender[x].sprite = coreControll.preprationRef.satlLabaniyatSprite[4];

                        }
                        if (ghLvl == 1)
                        {
                            labaniyatGoodsMain[i].goodsSpriteRender[1].sprite = coreControll.preprationRef.satlLabaniyatSprite[2];
                            labaniyatGoodsShelf[i].goodsSpriteRender[1].sprite = coreControll.preprationRef.satlLabaniyatSprite[2];
                        }

                    }
                }
                else
                {
                    // Good 8 is drawn only on the shelf, one renderer per unit up to
                    // ghafaseLabaniatCount (default 1), and each pass writes the same sprite to
                    // the move renderer and to labaniyatInZarfSprite slot 2.
                    for (int j = 0; j < ObscuredPrefs.GetInt("ghafaseLabaniatCount", 1); j++)
                    {
                        labaniyatGoodsShelf[8].goodsSpriteRender[j].gameObject.SetActive(true);
                        labaniyatGoodsShelf[8].goodsSpriteRender[j].sprite = labaniyatGoodsSprite[(6 + (cLvl - 1))];
                        labaniyatGoodsShelf[8].moveSpriteRender.sprite = labaniyatGoodsSprite[(6 + (cLvl - 1))];
                        coreControll.preprationRef.labaniyatInZarfSprite[2] = labaniyatGoodsSprite[6 + (cLvl - 1)];

                    }

                }
                if (ObscuredPrefs.GetInt("ghafaseLabaniatLevel", 1) == 2) 
                {
                    if (i != 8)
                    {
                        if (i > 5)
                        {
                            coreControll.preprationRef.labaniyatInZarfSprite[i - 6] = labaniyatGoodsSprite[(i - 6) * 3 + (cLvl - 1)];
                        }
                    }
                    else
                    {
                        for (int j = 0; j < ObscuredPrefs.GetInt("ghafaseLabaniatCount", 1); j++)
                        {
                            coreControll.preprationRef.labaniyatInZarfSprite[2] = labaniyatGoodsSprite[(6 + (cLvl - 1))];
                        }
                    }
                }else if (ObscuredPrefs.GetInt("ghafaseLabaniatLevel", 1) == 3)
                {
                    if (i != 8)
                    {
                        if (i > 5)
                        {
                            coreControll.preprationRef.labaniyatInZarfSprite[i - 6] = labaniyatGoodsSprite[(i - 6) * 3 + (cLvl - 1)];                            
                        }
                    }
                    else
                    {
                        for (int j = 0; j < ObscuredPrefs.GetInt("ghafaseLabaniatCount", 1); j++)
                        {
                            coreControll.preprationRef.labaniyatInZarfSprite[2] = labaniyatGoodsSprite[(6 + (cLvl - 1))];

                        }
                    }
                }           
            }
        }

      
        // Applied to goods 6 and 7 whether or not they are unlocked.
        labaniyatGoodsMain[6].zarfSpriteRender[0].sprite = takhtePanir;
        labaniyatGoodsMain[7].zarfSpriteRender[0].sprite = takhtePanir;
        labaniyatGoodsShelf[6].zarfSpriteRender[0].sprite = takhtePanir;
        labaniyatGoodsShelf[7].zarfSpriteRender[0].sprite = takhtePanir;


        yield return null;
        // Hides the objects listed in deactiveSomeObject one frame after the loop, including
        // labaniyatGoodsMain[8], which the loop turns on but never gives sprites.
        deactiveSomeObject();
        StopCoroutine("labaniyatSpriteLvlUpdate");
    }



    IEnumerator khoshkbarSpriteLvlUpdate()
    {
        for (int i = 0; i < 10; i++)
        {
            if (ObscuredPrefs.GetInt(khoshkbarGoodsName[i] + "Unlocked", 0) <= maxLevel)
            {
                khoshkbarGoodsMain[i].gameObject.SetActive(true);
                khoshkbarGoodsShelf[i].gameObject.SetActive(true);             
                // Enables the renderer component itself rather than activating its object.
                khoshkbarGoodsShelf[i].goodsSpriteRender[0].enabled = true;
                // Level 1 keeps the sprites already assigned; only upgraded goods are changed.
                if (ObscuredPrefs.GetInt(khoshkbarGoodsName[i] + "Level", 1) != 1)
                {
                    // Good 1 fills two main renderers and takes its market sprite from berenj by
                    // level alone, so level 3 gives berenj[2]. The other goods fill main renderer
                    // 0 and reuse the shelf sprite as their market sprite.
                    if (i == 1)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            khoshkbarGoodsMain[i].goodsSpriteRender[j].sprite = khoshkbarGoodsSprite[i * 3 + (ObscuredPrefs.GetInt(khoshkbarGoodsName[i] + "Level", 1) - 1)];
                        }
                        coreControll.dataRef.khoshkbarMarketSprite[i] = berenj[ObscuredPrefs.GetInt(khoshkbarGoodsName[i] + "Level", 1) - 1];
                    }
                    else
                    {
                        coreControll.dataRef.khoshkbarMarketSprite[i] = khoshkbarGoodsSprite[i * 3 + (ObscuredPrefs.GetInt(khoshkbarGoodsName[i] + "Level", 1) - 1)];
                        khoshkbarGoodsMain[i].goodsSpriteRender[0].sprite = khoshkbarGoodsSprite[i * 3 + (ObscuredPrefs.GetInt(khoshkbarGoodsName[i] + "Level", 1) - 1)];
                    }
                    khoshkbarGoodsShelf[i].goodsSpriteRender[0].sprite = khoshkbarGoodsSprite[i * 3 + (ObscuredPrefs.GetInt(khoshkbarGoodsName[i] + "Level", 1) - 1)];
                    // The shelf, move, food and half sprites all follow the three-per-good layout;
                    // for example good 4 at level 2 reads index 13 from each table.
                    khoshkbarGoodsShelf[i].moveSpriteRender.sprite = khoshkbarMoveObjectSprite[i * 3 + (ObscuredPrefs.GetInt(khoshkbarGoodsName[i] + "Level", 1) - 1)];
                    coreControll.preprationRef.khoshkbarFoodSprite[i] = khoshkbarGoodsSprite[i * 3 + (ObscuredPrefs.GetInt(khoshkbarGoodsName[i] + "Level", 1) - 1)];
                    coreControll.preprationRef.khoshkbarHalfFoodSprite[i] = khoshkbarGoodsHalfValueShelfSprite[i * 3 + (ObscuredPrefs.GetInt(khoshkbarGoodsName[i] + "Level", 1) - 1)];

                }
            }
            
        }
        yield return null;
        StopCoroutine("khoshkbarSpriteLvlUpdate");
    }



    IEnumerator tanagholatSpriteLvlUpdate()
    {
        for (int i = 0; i < 17; i++)
        {
            if (ObscuredPrefs.GetInt(tanagholatGoodsName[i] + "Unlocked", 0) <= maxLevel)
            {
                
                tanagholatGoodsMain[i].gameObject.SetActive(true);
                tanagholatGoodsShelf[i].gameObject.SetActive(true);
                var ghLvl = ObscuredPrefs.GetInt("ghafaseTanagholatLevel", 1);
                var cLvl = ObscuredPrefs.GetInt(tanagholatGoodsName[i] + "Level", 1);             
                // The bound is inclusive, so container level ghLvl turns on ghLvl + 1 renderers:
                // level 1 shows renderers 0 and 1, and level 3 shows 0 to 3.
                for (int j = 0; j <= ghLvl; j++)
                {
                    tanagholatGoodsMain[i].goodsSpriteRender[j].gameObject.SetActive(true);
                    tanagholatGoodsMain[i].goodsSpriteRender[j].sprite = tanagholatGoodsSprite[i * 3 + (cLvl - 1)];
                    
                    tanagholatGoodsShelf[i].goodsSpriteRender[j].gameObject.SetActive(true);
                    tanagholatGoodsShelf[i].goodsSpriteRender[j].sprite = tanagholatGoodsSprite[i * 3 + (cLvl - 1)];


                }
                // The move sprite is set even at level 1, unlike the desk and market slots below.
                tanagholatGoodsShelf[i].moveSpriteRender.sprite = tanagholatGoodsSprite[i * 3 + (cLvl - 1)];
                if (cLvl != 1)
                {
                    coreControll.preprationRef.tanagholatFoodSprite[i] = tanagolatGoodsInDeskSprite[i * 3 + (cLvl - 1)];
                    coreControll.dataRef.tanagholatMarketSprite[i] = tanagholatGoodsSprite[i * 3 + (cLvl - 1)];                    
                }
            }

        }
        yield return null;        
        // Always reached, because this coroutine runs for every maxLevel; at 20 or more the
        // labaniyat coroutine also calls it, and the same objects are hidden again.
        deactiveSomeObject();
        StopCoroutine("tanagholatSpriteLvlUpdate");
    }

    /// <summary>
    /// Hides the main objects of labaniyat good 8 and tanagholat goods 2, 5, 6, 10, 13 and 14,
    /// leaving their shelf objects as the coroutines set them. It is called a frame after the
    /// loops, so unlocked ones stay active for that frame.
    /// </summary>
    public void deactiveSomeObject()
    {
        labaniyatGoodsMain[8].gameObject.SetActive(false);
        tanagholatGoodsMain[2].gameObject.SetActive(false);       
        tanagholatGoodsMain[5].gameObject.SetActive(false);
        tanagholatGoodsMain[6].gameObject.SetActive(false);
        tanagholatGoodsMain[10].gameObject.SetActive(false);
        tanagholatGoodsMain[13].gameObject.SetActive(false);
        tanagholatGoodsMain[14].gameObject.SetActive(false);
    }


    #endregion





}
/// <summary>
/// Serializable, so Unity can edit and store it inside a component; holds one GoodsCategoryLvl per
/// entry.
/// </summary>
[System.Serializable]
public class GoodsLvl
{
    public GoodsCategoryLvl[] goodsLvlNumber;
}
[System.Serializable]
public class GoodsCategoryLvl
{
    /// <summary>
    /// One integer array per category, in the same four categories Goods handles.
    /// </summary>
    public int[] protoeinGoodsLvlNumber;
    public int[] labaniyatGoodsLvlNumber;
    public int[] khoshkbarGoodsLvlNumber;
    public int[] tanagholatGoodsLvlNumber;
}




#region Goods

/// <summary>
/// Holds the renderers of a good's main object. The coroutines index goodsSpriteRender up to 3 for
/// protein and tanagholat goods at top container level, so those objects need four renderers.
/// </summary>
public class GoodsMain : MonoBehaviour
{
    public int index;
    public SpriteRenderer[] goodsSpriteRender;
    public SpriteRenderer[] zarfSpriteRender;
}




/// <summary>
/// Shelf counterpart of GoodsMain; the coroutines keep moveSpriteRender in step with the good's
/// upgrade level, and goodsSpriteRender needs as many entries as the category's container level
/// turns on.
/// </summary>
public class GoodsShelf : MonoBehaviour
{
    public int index;
    public SpriteRenderer[] goodsSpriteRender;
    public SpriteRenderer[] zarfSpriteRender;
    public SpriteRenderer moveSpriteRender;
    public Collider2D collider2D;
    public Transform target;
}

#endregion
