/*
 * Loads the current level's customer list from a level table and turns each customer's order into
 * two on-screen order objects. Start runs first: it picks the level from saved preferences, trims
 * the customer list, and fills per-category counters and index/arrival arrays on
 * coreControll.customerRef. createCustomerOrderInCloud is then called per customer index. It
 * builds a main-market copy and an internal-market copy of the order from prefabs, sets their
 * sprites, scales and positions, and hands both to that customer's objects. For multi-item
 * orderType 3 orders, it calls orderPostionInCloud to lay out the slots and ChangeOrderQueue to
 * reorder them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;

public class DataController : MonoBehaviour
{

    /// <summary>
    /// The shared hub for this class. Start writes customer counters and arrays into customerRef,
    /// the order builders read slot positions and scales from preprationRef, and the level bracket
    /// is read from dataRef.
    /// </summary>
    public CoreController coreControll;
    /// <summary>
    /// Level table; Start indexes its levelData by the saved level minus one.
    /// </summary>
    public HyperDb hyperDb;

    /// <summary>
    /// The level chosen in Start; createCustomerOrderInCloud reads its customers, so Start must
    /// have run before any order is built.
    /// </summary>
    LevelData levelDataNow;


    /// <summary>
    /// Indices read here are 0 for orderType 0, 1 and 4 for orderType 1, 2 for orderType 2, and 3
    /// (main copy) and 5 (internal copy) for orderType 3.
    /// </summary>
    [SerializeField]
    GameObject[] orderPrefabs;
    /// <summary>
    /// Main-market copy built by the latest createCustomerOrderInCloud call; overwritten on each
    /// call.
    /// </summary>
    OrderPrefabs foodCreated;
    /// <summary>
    /// Internal-market copy built by the latest call; overwritten on each call.
    /// </summary>
    OrderPrefabs foodCreatedInternalMarket;

    public Sprite[] protoeinMarketSprite;
    /// <summary>
    /// Holds three sprites per entry of protoeinMarketSprite, read at order[0] * 3 + orderValue -
    /// 1.
    /// </summary>
    public Sprite[] protoeinCutMarketSprite;

    public Sprite[] labaniyatMarketSprite;

    public Sprite[] khoshkbarMarketSprite;

    public Sprite[] tanagholatMarketSprite;

    /// <summary>
    /// Indexed by orderValue - 1 in the isSatl path.
    /// </summary>
    [SerializeField]
    Sprite[] satlSprite;
    /// <summary>
    /// Indexed by orderValue itself (1 to 4), so it needs at least five entries.
    /// </summary>
    public Sprite[] satlAsalSprite;
    [SerializeField]
    Sprite[] valueSprite;
    [SerializeField]
    Sprite[] valueSpriteGram;
    [SerializeField]
    Sprite[] protoeinValueSprite;

    [SerializeField]
    bool isSatl;
    [SerializeField]
    bool isZarf;

    /// <summary>
    /// Number of the level's customers actually used; stays at its previous value (0 at first) when
    /// the addCustomer preference is outside 0 to 2.
    /// </summary>
    int customerLength;

    //this is lvl
    public int lvlNumber;
    /// <summary>
    /// Only one flag is set by Start, and none is cleared here.
    /// </summary>
    public bool lvl1to10;
    public bool lvl11to20;
    public bool lvl21to30;
    public bool lvl31to40;
    public bool lvl41to50;
    /// <summary>
    /// Needs at least four entries, one per orderType 0 to 3; an entry is only written when that
    /// category has customers.
    /// </summary>
    public int[] eachCategoryCustomerCount;

    //tanagholat postion Karton  and Karton Market
    [SerializeField]
    Vector3 first1;
    [SerializeField]
    Vector3 first2;
    [SerializeField]
    Vector3 secend2;
    [SerializeField]
    Vector3 first3;
    [SerializeField]
    Vector3 secend3;
    [SerializeField]
    Vector3 third3;
    /// <summary>
    /// Internal-copy scale for 2 and 3 item orderType 3 orders; the 1 item case uses
    /// preprationRef.scaleEqual1 instead.
    /// </summary>
    [SerializeField]
    Vector3 scalePrefabTanagholatMarket;

    //Khoshkbar
    [SerializeField]
    Vector3 scaleKhoshkbar;
    [SerializeField]
    Vector3 positionKhoshkbar;

    //protien
    [SerializeField]
    Vector3 positionProtein;
    /// <summary>
    /// Default main-copy protein scale, replaced by scaleProteinMainMarket when order[0] is above
    /// 3.
    /// </summary>
    [SerializeField]
    Vector3 scaleProtoein;
    [SerializeField]
    Vector3 scaleProteinMainMarket;
    [SerializeField]
    Vector3 scaleProteinInternalMarket;
    /// <summary>
    /// Replaces positionProtein on the internal copy when orderValue is above 0.
    /// </summary>
    [SerializeField]
    Vector3 positionMarketProtoein;

    //labaniyat and postion
    [SerializeField]
    Vector3 labaniyatPostion1;
    /// <summary>
    /// Set 1 is applied to prefab 4 internal copies, and labaniyatScale1 also to the order[0] == 4
    /// case; set 2 is applied to other prefab 1 copies.
    /// </summary>
    [SerializeField]
    Vector3 labaniyatPostion2;
    [SerializeField]
    Vector3 labaniyatScale1;
    [SerializeField]
    Vector3 labaniyatScale2;
    /// <summary>
    /// Main-copy scale used only when order[0] is 4.
    /// </summary>
    [SerializeField]
    Vector3 labaniyatScale8dahom;
    /// <summary>
    /// Main-copy slot 0 position for a 1 item orderType 3 order.
    /// </summary>
    [SerializeField]
    Vector3 firstMain1;

    [SerializeField]
    string[] foodName = new string[11];

    // Start is called before the first frame update
    void Start()
    {
        //this is lvl


        lvlNumber = ObscuredPrefs.GetInt("nowLevel", 1) - 1;
        // The saved level is 1-based with default 1, so level 1 reads levelData[0]; a saved value
        // past the table's end throws here.
        levelDataNow = hyperDb.levelData[lvlNumber];
        // The bracket uses dataRef.lvlNumber, not the field just set; e.g. 14 becomes 15, which
        // sets lvl11to20, and any value of 41 or more sets lvl41to50.
        if (coreControll.dataRef.lvlNumber + 1 < 11)
        {
            lvl1to10 = true;
        }
        else if (coreControll.dataRef.lvlNumber + 1 >= 11 && coreControll.dataRef.lvlNumber + 1 < 21)
        {
            lvl11to20 = true;
        }
        else if (coreControll.dataRef.lvlNumber + 1 >= 21 && coreControll.dataRef.lvlNumber + 1 < 31)
        {
            lvl21to30 = true;
        }
        else if (coreControll.dataRef.lvlNumber + 1 >= 31 && coreControll.dataRef.lvlNumber + 1 < 41)
        {
            lvl31to40 = true;
        }
        else if (coreControll.dataRef.lvlNumber + 1 >= 41)
        {
            lvl41to50 = true;
        }
        // The preference decides how many trailing customers are dropped: 0 drops two, 1 drops
        // one, 2 keeps all; e.g. 8 customers with 0 gives 6. With fewer customers than dropped,
        // the count is negative and both loops are skipped.
        switch (ObscuredPrefs.GetInt("addCustomer", 0))
        {
            case 0:
                customerLength = levelDataNow.dataCustomer.Length - 2;
                break;
            case 1:
                customerLength = levelDataNow.dataCustomer.Length - 1;
                break;
            case 2:
                customerLength = levelDataNow.dataCustomer.Length;
                break;
        }
        // First pass adds each used customer to its category counter; orderTypes other than 0 to 3
        // are ignored.
        for (int i = 0; i < customerLength; i++)
        {
            if (levelDataNow.dataCustomer[i].orderType == 0)
            {
                coreControll.customerRef.customerCountInProtoein += 1;
            }
            else if (levelDataNow.dataCustomer[i].orderType == 1)
            {
                coreControll.customerRef.customerCountInLabaniyat += 1;
            }
            else if (levelDataNow.dataCustomer[i].orderType == 2)
            {
                coreControll.customerRef.customerCountInKhoshkbar += 1;
            }
            else if (levelDataNow.dataCustomer[i].orderType == 3)
            {
                coreControll.customerRef.customerCountInTanagholat += 1;
            }
        }

        // Arrays are sized to the exact category count and created only when the count is above 0,
        // so an empty category's arrays are left as they were.
        if (coreControll.customerRef.customerCountInProtoein > 0)
        {
            coreControll.customerRef.customerDeliverdInProtoein = new bool[coreControll.customerRef.customerCountInProtoein];
            coreControll.customerRef.customerGoneInProtoein = new bool[coreControll.customerRef.customerCountInProtoein];
            coreControll.customerRef.customerIndexInProtoein = new int[coreControll.customerRef.customerCountInProtoein];
            coreControll.customerRef.customerArrivedTimeProtoein = new int[coreControll.customerRef.customerCountInProtoein];
            eachCategoryCustomerCount[0] = coreControll.customerRef.customerCountInProtoein;
        }
        if (coreControll.customerRef.customerCountInLabaniyat > 0)
        {
            coreControll.customerRef.customerDeliverdInLabaniyat = new bool[coreControll.customerRef.customerCountInLabaniyat];
            coreControll.customerRef.customerGoneInLabaniyat = new bool[coreControll.customerRef.customerCountInLabaniyat];
            coreControll.customerRef.customerIndexInLabaniyat = new int[coreControll.customerRef.customerCountInLabaniyat];
            coreControll.customerRef.customerArrivedTimeLabaniyat = new int[coreControll.customerRef.customerCountInLabaniyat];
            eachCategoryCustomerCount[1] = coreControll.customerRef.customerCountInLabaniyat;
        }
        if (coreControll.customerRef.customerCountInKhoshkbar > 0)
        {
            coreControll.customerRef.customerDeliverdInKhoshkbar = new bool[coreControll.customerRef.customerCountInKhoshkbar];
            coreControll.customerRef.customerGoneInKhoshkbar = new bool[coreControll.customerRef.customerCountInKhoshkbar];
            coreControll.customerRef.customerIndexInKhoshkbar = new int[coreControll.customerRef.customerCountInKhoshkbar];
            coreControll.customerRef.customerArrivedTimeKhoshkbar = new int[coreControll.customerRef.customerCountInKhoshkbar];
            eachCategoryCustomerCount[2] = coreControll.customerRef.customerCountInKhoshkbar;
        }
        if (coreControll.customerRef.customerCountInTanagholat > 0)
        {
            coreControll.customerRef.customerDeliverdInTanagholat = new bool[coreControll.customerRef.customerCountInTanagholat];
            coreControll.customerRef.customerGoneInTanagholat = new bool[coreControll.customerRef.customerCountInTanagholat];
            coreControll.customerRef.customerIndexInTanagholat = new int[coreControll.customerRef.customerCountInTanagholat];
            coreControll.customerRef.customerArrivedTimeTanagholat = new int[coreControll.customerRef.customerCountInTanagholat];
            eachCategoryCustomerCount[3] = coreControll.customerRef.customerCountInTanagholat;
        }
        // Counters are reset so the second pass can use them as write cursors; after it they equal
        // the totals again.
        coreControll.customerRef.customerCountInProtoein = 0;
        coreControll.customerRef.customerCountInKhoshkbar = 0;
        coreControll.customerRef.customerCountInTanagholat = 0;
        coreControll.customerRef.customerCountInLabaniyat = 0;
        // Records, per category in level order, each customer's level index and arrival time; e.g.
        // types [0,2,0,3] give protein indices [0,2], khoshkbar [1] and tanagholat [3].
        for (int i = 0; i < customerLength; i++)
        {
            if (levelDataNow.dataCustomer[i].orderType == 0)
            {
                coreControll.customerRef.customerIndexInProtoein[coreControll.customerRef.customerCountInProtoein] = i;
                coreControll.customerRef.customerArrivedTimeProtoein[coreControll.customerRef.customerCountInProtoein] = levelDataNow.dataCustomer[i].arrivedTime;
                coreControll.customerRef.customerCountInProtoein += 1;
            }
            else if (levelDataNow.dataCustomer[i].orderType == 1)
            {
                coreControll.customerRef.customerIndexInLabaniyat[coreControll.customerRef.customerCountInLabaniyat] = i;
                coreControll.customerRef.customerArrivedTimeLabaniyat[coreControll.customerRef.customerCountInLabaniyat] = levelDataNow.dataCustomer[i].arrivedTime;
                coreControll.customerRef.customerCountInLabaniyat += 1;
            }
            else if (levelDataNow.dataCustomer[i].orderType == 2)
            {
                coreControll.customerRef.customerIndexInKhoshkbar[coreControll.customerRef.customerCountInKhoshkbar] = i;
                coreControll.customerRef.customerArrivedTimeKhoshkbar[coreControll.customerRef.customerCountInKhoshkbar] = levelDataNow.dataCustomer[i].arrivedTime;
                coreControll.customerRef.customerCountInKhoshkbar += 1;
            }
            else if (levelDataNow.dataCustomer[i].orderType == 3)
            {
                coreControll.customerRef.customerIndexInTanagholat[coreControll.customerRef.customerCountInTanagholat] = i;
                coreControll.customerRef.customerArrivedTimeTanagholat[coreControll.customerRef.customerCountInTanagholat] = levelDataNow.dataCustomer[i].arrivedTime;
                coreControll.customerRef.customerCountInTanagholat += 1;
            }
        }



    }

    /// <summary>
    /// Builds customer i's order twice: a main-market copy parented under
    /// tempCustomerWalkingMainMarket[i] and an internal copy under tempCustomerInternal[i]. i
    /// indexes both dataCustomer and the customerRef lists, so it must be valid in all of them.
    /// </summary>
    public void createCustomerOrderInCloud(int i)
    {

        if (levelDataNow.dataCustomer[i].orderType == 0)
        {
            // The main copy gets the default scale and the internal copy its position; the checks
            // below may replace both.
            foodCreated = Instantiate(orderPrefabs[0]).GetComponent<OrderPrefabs>();
            foodCreated.gameObject.transform.localScale = scaleProtoein;
            foodCreatedInternalMarket = Instantiate(orderPrefabs[0]).GetComponent<OrderPrefabs>();
            foodCreatedInternalMarket.gameObject.transform.localPosition = positionProtein;
            // Protein kinds above 3 use a separate pair of scales.
            if (levelDataNow.dataCustomer[i].order[0] > 3)
            {
                foodCreatedInternalMarket.gameObject.transform.localScale = scaleProteinInternalMarket;
                foodCreated.gameObject.transform.localScale = scaleProteinMainMarket;
            }
            foodCreated.sprOrderProtein.sprite = protoeinMarketSprite[levelDataNow.dataCustomer[i].order[0]];
            foodCreatedInternalMarket.sprOrderProtein.sprite = protoeinMarketSprite[levelDataNow.dataCustomer[i].order[0]];
            // A positive orderValue switches to a cut sprite and shows a value badge; e.g.
            // order[0] = 2 and orderValue = 3 read cut index 2*3+3-1 = 8 and badge index 2. With
            // orderValue 0, the whole-item sprite stays and no badge is shown.
            if (levelDataNow.dataCustomer[i].orderValue > 0)
            {
                foodCreatedInternalMarket.transform.localPosition = positionMarketProtoein;
                foodCreated.sprOrderProtein.sprite = protoeinCutMarketSprite[((levelDataNow.dataCustomer[i].order[0] * 3) + levelDataNow.dataCustomer[i].orderValue - 1)];
                foodCreatedInternalMarket.sprOrderProtein.sprite = protoeinCutMarketSprite[((levelDataNow.dataCustomer[i].order[0] * 3) + levelDataNow.dataCustomer[i].orderValue - 1)];
                foodCreatedInternalMarket.sprValueProtein.gameObject.SetActive(true);
                foodCreatedInternalMarket.sprValueProtein.sprite = protoeinValueSprite[levelDataNow.dataCustomer[i].orderValue - 1];
            }
            // Only the internal copy moves to the "InternalMarket" sorting layer, here and in each
            // branch below.
            foodCreatedInternalMarket.sprOrderProtein.sortingLayerName = "InternalMarket";
        }
        else if (levelDataNow.dataCustomer[i].orderType == 1)
        {
            // Items above 5 use prefab 4 without a tag sprite; items up to 5 use prefab 1, get a
            // tag sprite and set isSatl.
            if (levelDataNow.dataCustomer[i].order[0] > 5)
            {
                foodCreated = Instantiate(orderPrefabs[4]).GetComponent<OrderPrefabs>();
                foodCreatedInternalMarket = Instantiate(orderPrefabs[4]).GetComponent<OrderPrefabs>();
                foodCreatedInternalMarket.gameObject.transform.localScale = labaniyatScale1;
                foodCreatedInternalMarket.gameObject.transform.localPosition = labaniyatPostion1;

                isZarf = true;
            }
            else
            {
                foodCreated = Instantiate(orderPrefabs[1]).GetComponent<OrderPrefabs>();
                foodCreatedInternalMarket = Instantiate(orderPrefabs[1]).GetComponent<OrderPrefabs>();
                foodCreatedInternalMarket.gameObject.transform.localScale = labaniyatScale2;
                foodCreatedInternalMarket.gameObject.transform.localPosition = labaniyatPostion2;
                // Item 4 overrides both scales after the set-2 defaults.
                if (levelDataNow.dataCustomer[i].order[0] == 4)
                {
                    foodCreatedInternalMarket.transform.localScale = labaniyatScale1;
                    foodCreated.transform.localScale = labaniyatScale8dahom;
                }
                isSatl = true;
                foodCreated.sprTagLabaniyat.sprite = labaniyatMarketSprite[levelDataNow.dataCustomer[i].order[0]];
                foodCreatedInternalMarket.sprTagLabaniyat.sprite = labaniyatMarketSprite[levelDataNow.dataCustomer[i].order[0]];

                foodCreatedInternalMarket.sprTagLabaniyat.sortingLayerName = "InternalMarket";
            }
            // Items 6 to 8 are reached only through the prefab 4 branch; the four slot positions
            // and scales come from preprationRef.
            if (levelDataNow.dataCustomer[i].order[0] == 8)
            {
                for (int a = 0; a < 4; a++)
                {
                    foodCreated.sprLabaniyatArray[a].gameObject.transform.localPosition = coreControll.preprationRef.scaleTokhMorgh[a];
                    foodCreated.sprLabaniyatArray[a].gameObject.transform.localScale = coreControll.preprationRef.scaleEqual1;
                    foodCreatedInternalMarket.sprLabaniyatArray[a].gameObject.transform.localPosition = coreControll.preprationRef.scaleTokhMorgh[a];
                    foodCreatedInternalMarket.sprLabaniyatArray[a].gameObject.transform.localScale = coreControll.preprationRef.scaleEqual1;
                }

            }
            else if (levelDataNow.dataCustomer[i].order[0] == 6 || levelDataNow.dataCustomer[i].order[0] == 7)
            {
                for (int a = 0; a < 4; a++)
                {
                    foodCreated.sprLabaniyatArray[a].gameObject.transform.localPosition = coreControll.preprationRef.scalePanir[a];
                    foodCreated.sprLabaniyatArray[a].gameObject.transform.localScale = coreControll.preprationRef.scaleEqual8;
                    foodCreatedInternalMarket.sprLabaniyatArray[a].gameObject.transform.localPosition = coreControll.preprationRef.scalePanir[a];
                    foodCreatedInternalMarket.sprLabaniyatArray[a].gameObject.transform.localScale = coreControll.preprationRef.scaleEqual8;
                }

            }
            // The four orderValue branches have the same shape. The isSatl path shows badge
            // valueSprite[v-1] and uses order sprite satlSprite[v-1], or satlAsalSprite[v] with
            // the tag hidden when order[0] is 4. The other path fills slots 0 to v-1 with the item
            // sprite and sets valueSpriteGram[v-1]. E.g. a prefab 4 order with orderValue 3
            // activates slots 0, 1 and 2.
            if (levelDataNow.dataCustomer[i].orderValue == 1)
            {
                if (isSatl)
                {
                    foodCreatedInternalMarket.sprValueLabaniyat.gameObject.SetActive(true);
                    foodCreatedInternalMarket.sprValueLabaniyat.sprite = valueSprite[0];
                    if (levelDataNow.dataCustomer[i].order[0] == 4)
                    {
                        foodCreated.sprOrderLabaniyat.sprite = satlAsalSprite[1];
                        foodCreated.sprTagLabaniyat.gameObject.SetActive(false);
                        foodCreatedInternalMarket.sprOrderLabaniyat.sprite = satlAsalSprite[1];
                        foodCreatedInternalMarket.sprTagLabaniyat.gameObject.SetActive(false);
                    }
                    else
                    {
                        foodCreated.sprOrderLabaniyat.sprite = satlSprite[0];
                        foodCreatedInternalMarket.sprOrderLabaniyat.sprite = satlSprite[0];
                    }
                    // Cleared so the flag does not carry into the next labaniyat order.
                    isSatl = false;

                }
                else
                {
                    foodCreatedInternalMarket.sprLabaniyatArray[0].sprite = labaniyatMarketSprite[levelDataNow.dataCustomer[i].order[0]];
                    foodCreatedInternalMarket.sprLabaniyatArray[0].gameObject.SetActive(true);
                    foodCreatedInternalMarket.sprLabaniyatArray[0].sortingLayerName = "InternalMarket";
                    foodCreatedInternalMarket.sprValueLabaniyat.sprite = valueSpriteGram[0];

                    foodCreated.sprLabaniyatArray[0].sprite = labaniyatMarketSprite[levelDataNow.dataCustomer[i].order[0]];
                    foodCreated.sprLabaniyatArray[0].gameObject.SetActive(true);
                    isZarf = false;

                }
            }
            else if (levelDataNow.dataCustomer[i].orderValue == 2)
            {
                if (isSatl)
                {
                    foodCreatedInternalMarket.sprValueLabaniyat.gameObject.SetActive(true);
                    foodCreatedInternalMarket.sprValueLabaniyat.sprite = valueSprite[1];
                    if (levelDataNow.dataCustomer[i].order[0] == 4)
                    {
                        foodCreated.sprOrderLabaniyat.sprite = satlAsalSprite[2];
                        foodCreated.sprTagLabaniyat.gameObject.SetActive(false);
                        foodCreatedInternalMarket.sprOrderLabaniyat.sprite = satlAsalSprite[2];
                        foodCreatedInternalMarket.sprTagLabaniyat.gameObject.SetActive(false);
                    }
                    else
                    {
                        foodCreated.sprOrderLabaniyat.sprite = satlSprite[1];
                        foodCreatedInternalMarket.sprOrderLabaniyat.sprite = satlSprite[1];
                    }
                    isSatl = false;
                }
                else
                {
                    for (int a = 0; a < 2; a++)
                    {
                        foodCreatedInternalMarket.sprLabaniyatArray[a].sprite = labaniyatMarketSprite[levelDataNow.dataCustomer[i].order[0]];
                        foodCreatedInternalMarket.sprLabaniyatArray[a].gameObject.SetActive(true);
                        foodCreatedInternalMarket.sprLabaniyatArray[a].sortingLayerName = "InternalMarket";

                        foodCreated.sprLabaniyatArray[a].sprite = labaniyatMarketSprite[levelDataNow.dataCustomer[i].order[0]];
                        foodCreated.sprLabaniyatArray[a].gameObject.SetActive(true);
                    }
                    foodCreatedInternalMarket.sprValueLabaniyat.sprite = valueSpriteGram[1];
                    isZarf = false;

                }
            }
            else if (levelDataNow.dataCustomer[i].orderValue == 3)
            {
                if (isSatl)
                {
                    foodCreatedInternalMarket.sprValueLabaniyat.gameObject.SetActive(true);
                    foodCreatedInternalMarket.sprValueLabaniyat.sprite = valueSprite[2];
                    if (levelDataNow.dataCustomer[i].order[0] == 4)
                    {
                        foodCreated.sprOrderLabaniyat.sprite = satlAsalSprite[3];
                        foodCreated.sprTagLabaniyat.gameObject.SetActive(false);
                        foodCreatedInternalMarket.sprOrderLabaniyat.sprite = satlAsalSprite[3];
                        foodCreatedInternalMarket.sprTagLabaniyat.gameObject.SetActive(false);
                    }
                    else
                    {
                        foodCreated.sprOrderLabaniyat.sprite = satlSprite[2];
                        foodCreatedInternalMarket.sprOrderLabaniyat.sprite = satlSprite[2];
                    }
                    isSatl = false;
                }
                else
                {
                    for (int a = 0; a < 3; a++)
                    {
                        foodCreatedInternalMarket.sprLabaniyatArray[a].sprite = labaniyatMarketSprite[levelDataNow.dataCustomer[i].order[0]];
                        foodCreatedInternalMarket.sprLabaniyatArray[a].gameObject.SetActive(true);
                        foodCreatedInternalMarket.sprLabaniyatArray[a].sortingLayerName = "InternalMarket";
                        foodCreated.sprLabaniyatArray[a].sprite = labaniyatMarketSprite[levelDataNow.dataCustomer[i].order[0]];
                        foodCreated.sprLabaniyatArray[a].gameObject.SetActive(true);
                    }
                    foodCreatedInternalMarket.sprValueLabaniyat.sprite = valueSpriteGram[2];
                    isZarf = false;

                }
            }
            else if (levelDataNow.dataCustomer[i].orderValue == 4)
            {
                if (isSatl)
                {
                    foodCreatedInternalMarket.sprValueLabaniyat.gameObject.SetActive(true);
                    foodCreatedInternalMarket.sprValueLabaniyat.sprite = valueSprite[3];
                    if (levelDataNow.dataCustomer[i].order[0] == 4)
                    {
                        foodCreated.sprOrderLabaniyat.sprite = satlAsalSprite[4];
                        foodCreated.sprTagLabaniyat.gameObject.SetActive(false);
                        foodCreatedInternalMarket.sprOrderLabaniyat.sprite = satlAsalSprite[4];
                        foodCreatedInternalMarket.sprTagLabaniyat.gameObject.SetActive(false);
                    }
                    else
                    {
                        foodCreated.sprOrderLabaniyat.sprite = satlSprite[3];
                        foodCreatedInternalMarket.sprOrderLabaniyat.sprite = satlSprite[3];
                    }
                    isSatl = false;
                }
                else
                {
                    for (int a = 0; a < 4; a++)
                    {
                        foodCreatedInternalMarket.sprLabaniyatArray[a].sprite = labaniyatMarketSprite[levelDataNow.dataCustomer[i].order[0]];
                        foodCreatedInternalMarket.sprLabaniyatArray[a].gameObject.SetActive(true);
                        foodCreatedInternalMarket.sprLabaniyatArray[a].sortingLayerName = "InternalMarket";
                        foodCreated.sprLabaniyatArray[a].sprite = labaniyatMarketSprite[levelDataNow.dataCustomer[i].order[0]];
                        foodCreated.sprLabaniyatArray[a].gameObject.SetActive(true);
                    }
                    foodCreatedInternalMarket.sprValueLabaniyat.sprite = valueSpriteGram[3];
                    isZarf = false;

                }
            }
            // Applies to the order sprite in both the prefab 1 and prefab 4 cases.
            foodCreatedInternalMarket.sprOrderLabaniyat.sortingLayerName = "InternalMarket";
        }
        else if (levelDataNow.dataCustomer[i].orderType == 2)
        {
            // Khoshkbar positions are fixed numbers here, not inspector fields.
            foodCreated = Instantiate(orderPrefabs[2]).GetComponent<OrderPrefabs>();
            foodCreated.gameObject.transform.localScale = scaleKhoshkbar;
            foodCreated.transform.localPosition = new Vector3(-21, 4.5f, -1);
            foodCreatedInternalMarket = Instantiate(orderPrefabs[2]).GetComponent<OrderPrefabs>();
            foodCreatedInternalMarket.sprBasteKhoskbar.sortingLayerName = "InternalMarket";
            foodCreatedInternalMarket.transform.localPosition = new Vector3(-15.8f, 8.5f, -1);
            // One slot per order item: slot a shows khoshkbarMarketSprite[order[a]], so the order
            // length must not exceed the prefab's slot count.
            for (int a = 0; a < levelDataNow.dataCustomer[i].order.Length; a++)
            {
                foodCreated.sprOrderKhoskbarArray[a].sprite = khoshkbarMarketSprite[levelDataNow.dataCustomer[i].order[a]];
                foodCreated.sprOrderKhoskbarArray[a].gameObject.SetActive(true);
                foodCreatedInternalMarket.sprOrderKhoskbarArray[a].sprite = khoshkbarMarketSprite[levelDataNow.dataCustomer[i].order[a]];
                foodCreatedInternalMarket.sprOrderKhoskbarArray[a].sortingLayerName = "InternalMarket";
                foodCreatedInternalMarket.sprOrderKhoskbarArray[a].gameObject.SetActive(true);
            }

        }
        else if (levelDataNow.dataCustomer[i].orderType == 3)
        {
            // The two copies come from different prefabs, so their slot arrays are separate
            // layouts.
            foodCreated = Instantiate(orderPrefabs[3]).GetComponent<OrderPrefabs>();
            foodCreatedInternalMarket = Instantiate(orderPrefabs[5]).GetComponent<OrderPrefabs>();
            int countOrder = levelDataNow.dataCustomer[i].order.Length;
            for (int a = 0; a < countOrder; a++)
            {
                foodCreated.sprTanagholatArray[a].sprite = tanagholatMarketSprite[levelDataNow.dataCustomer[i].order[a]];
                foodCreatedInternalMarket.sprTanagholatArray[a].sprite = tanagholatMarketSprite[levelDataNow.dataCustomer[i].order[a]];
                foodCreated.sprTanagholatArray[a].gameObject.SetActive(true);
                foodCreatedInternalMarket.sprTanagholatArray[a].gameObject.SetActive(true);
            }
            // Slots first get sprites in level order; orderPostionInCloud then lays them out, and
            // 3 item orders are reordered afterwards.
            orderPostionInCloud(foodCreated, foodCreatedInternalMarket, countOrder);
            if (countOrder == 3)
            {
                ChangeOrderQueue(foodCreated, foodCreatedInternalMarket, levelDataNow.dataCustomer[i], countOrder);

            }
        }
        // With worldPositionStays set to false, the local position and scale set above are kept as
        // offsets from the customer object.
        foodCreatedInternalMarket.gameObject.transform.SetParent(coreControll.customerRef.tempCustomerInternal[i].transform, false);
        foodCreated.gameObject.transform.SetParent(coreControll.customerRef.tempCustomerWalkingMainMarket[i].transform, false);
        // Both copies are named from foodName[0].
        foodCreatedInternalMarket.name = foodName[0];
        foodCreated.name = foodName[0];
        // The customer entries keep these objects, while the fields are overwritten on the next
        // call.
        coreControll.customerRef.tempCustomerInternalMarketPrefab[i].order = foodCreatedInternalMarket;
        coreControll.customerRef.tempCustomerWalkingMainMarketPrefab[i].order = foodCreated;
    }

    /// <summary>
    /// Positions the internal copy's slots and its scale by item count. Only the 1 item case also
    /// moves the main copy's slot, and counts other than 1 to 3 change nothing.
    /// </summary>
    public void orderPostionInCloud(OrderPrefabs foodOrderPrefab, OrderPrefabs foodOrderPrefabMarket, int countOrder)
    {
        if (countOrder == 1)
        {
            foodOrderPrefabMarket.sprTanagholatArray[0].transform.localPosition = first1;
            foodOrderPrefabMarket.transform.localScale = coreControll.preprationRef.scaleEqual1;
            foodOrderPrefab.sprTanagholatArray[0].transform.localPosition = firstMain1;


        }
        else if (countOrder == 2)
        {
            foodOrderPrefabMarket.sprTanagholatArray[0].transform.localPosition = first2;
            foodOrderPrefabMarket.sprTanagholatArray[1].transform.localPosition = secend2;
            foodOrderPrefabMarket.transform.localScale = scalePrefabTanagholatMarket;

        }
        else if (countOrder == 3)
        {
            foodOrderPrefabMarket.sprTanagholatArray[0].transform.localPosition = first3;
            foodOrderPrefabMarket.sprTanagholatArray[1].transform.localPosition = secend3;
            foodOrderPrefabMarket.sprTanagholatArray[2].transform.localPosition = third3;
            foodOrderPrefabMarket.transform.localScale = scalePrefabTanagholatMarket;
        }
    }

    /// <summary>
    /// Rewrites slot sprites so that items whose value is 3, 7, 15 or 12 fill the front in their
    /// original order, and the rest fill the back in reverse. E.g. [5,3,9] gives 5 at slot 2, then
    /// 3 at slot 0, then 9 at slot 1, which is [3,9,5].
    /// </summary>
    public void ChangeOrderQueue(OrderPrefabs foodOrderPrefab, OrderPrefabs foodOrderPrefabMarket, DataCustomer dataCustomer, int countOrder)
    {
        int firstSorting = 0, firstJuice = 0;
        for (int i = 0; i < countOrder; i++)
        {
            if (dataCustomer.order[i] == 3 || dataCustomer.order[i] == 7 || dataCustomer.order[i] == 15 || dataCustomer.order[i] == 12)
            {
                // i - firstSorting counts the listed values seen so far, giving the next free
                // front slot.
                foodOrderPrefab.sprTanagholatArray[i - firstSorting].sprite = tanagholatMarketSprite[dataCustomer.order[i]];
                foodOrderPrefabMarket.sprTanagholatArray[i - firstSorting].sprite = tanagholatMarketSprite[dataCustomer.order[i]];
                firstJuice++;
            }
            else
            {
                // This works out to countOrder - 1 - firstSorting, the next free slot from the
                // back, so no slot is written twice.
                foodOrderPrefab.sprTanagholatArray[countOrder - i - 1 + firstJuice].sprite = tanagholatMarketSprite[dataCustomer.order[i]];
                foodOrderPrefabMarket.sprTanagholatArray[countOrder - i - 1 + firstJuice].sprite = tanagholatMarketSprite[dataCustomer.order[i]];
                firstSorting++;
            }
            // Activates slot i, so each slot 0 to countOrder - 1 is activated once.
            foodOrderPrefab.sprTanagholatArray[i].gameObject.SetActive(true);
            foodOrderPrefabMarket.sprTanagholatArray[i].gameObject.SetActive(true);
        }
    }
}



[Serializable]
public class DataLvl
{

    public CustomerData[] customer;

}
/// <summary>
/// Holds the same fields as DataCustomer, but as int with a float orderValue; the methods above
/// read DataCustomer.
/// </summary>
[Serializable]
public class CustomerData
{

    public int orderType;
    public int[] order;
    public float orderValue;
    public int arrivedTime;
}
