using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using PlayerPrefs = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs;

/// <summary>
/// Every coroutine below is started on this component, so deactivating its GameObject stops all
/// arrivals, timers and exits at once.
/// </summary>
public class Customer : MonoBehaviour
{
    /// <summary>
    /// Hub through which this class reaches level data, the level clock, audio, the main UI, the
    /// assistant, preparation, income and the help flow.
    /// </summary>
    public CoreController coreControll;

    /// <summary>
    /// Overwritten in Start with the level's customer count less 0, 1 or 2 per addCustomer; every
    /// per-customer array is sized to it.
    /// </summary>
    [HideInInspector]
    public int countOfCustomerInEachLvl = 5;
    /// <summary>
    /// Number of customers in each market; the arrival, intake and timeout loops run up to these,
    /// so the customerIndexIn* and per-market flag arrays must be at least this long.
    /// </summary>
    public int customerCountInProtoein;
    public int customerCountInLabaniyat;
    public int customerCountInKhoshkbar;
    public int customerCountInTanagholat;
    /// <summary>
    /// Half of the wait time, set by customerWaitingTimeSetToArray; calculateTip subtracts it from
    /// the level's base wait to get the tip threshold.
    /// </summary>
    public float tipTime;

    /// <summary>
    /// Filled from level data in Start; createArrayForDataRead sizes it to the full list length, so
    /// it has one or two entries beyond the customers in play when addCustomer is 1 or 0.
    /// </summary>
    public ushort[] arrivedTime;
    /// <summary>
    /// Internal-market copy of each customer by global index; the CustomerPrefab at the same index
    /// in tempCustomerInternalMarketPrefab belongs to it.
    /// </summary>
    public GameObject[] tempCustomerInternal;
    public CustomerPrefab[] tempCustomerInternalMarketPrefab; 
    /// <summary>
    /// Prefab instantiated for each internal-market copy.
    /// </summary>
    public GameObject customer; 
    /// <summary>
    /// Spine skeleton of the chosen character in each internal copy; charchterTime switches its
    /// mood animation.
    /// </summary>
    public SkeletonAnimation[] customerSkeletonAnimation; 

    //customer Walking
    public GameObject[] tempCustomerWalkingMainMarket;
    /// <summary>
    /// CustomerPrefab of each hall copy; it holds the walk animator, order, wait bar and all
    /// selectable characters.
    /// </summary>
    public CustomerPrefab[] tempCustomerWalkingMainMarketPrefab;
    /// <summary>
    /// Prefab instantiated for each hall copy.
    /// </summary>
    public GameObject customerWalkingMainMarket;
    /// <summary>
    /// Spine skeleton of the chosen character in each hall copy; it switches between walking and
    /// idle animations.
    /// </summary>
    public SkeletonAnimation[] customerWalkingMainMarketSkeletonAnimation;

    /// <summary>
    /// Character 0–11 chosen per customer; it also selects the dialog object and the voice set
    /// passed to the audio manager.
    /// </summary>
    public int[] customerNumberOfCharchter;
    /// <summary>
    /// Market 0–3 per customer, read from the level's orderType; it selects the internal panel, the
    /// walk animation suffix and which per-market arrays hold the customer.
    /// </summary>
    public int[] customerOrderMarketType;
    /// <summary>
    /// Walk-in seconds indexed by market type, not by customer; MoveToPos and customerTimeToWait
    /// both wait on the same entry.
    /// </summary>
    public int[] customerTimeToArriveInMarket;
    /// <summary>
    /// Walk-out seconds indexed by market type; the hall copy is hidden 0.5 s after this.
    /// </summary>
    public int[] customerTimeToLeftMarket;
    /// <summary>
    /// Maps each market's arrival counter (0, 1, 2 …) to a global customer index; the ArrivedTime,
    /// Deliverd and Gone arrays of the same market use the counter as their index.
    /// </summary>
    public int[] customerIndexInProtoein;
    public int[] customerIndexInLabaniyat;
    public int[] customerIndexInKhoshkbar;
    public int[] customerIndexInTanagholat;
    /// <summary>
    /// Level-clock time from which the customer at each counter position may arrive, compared
    /// against timeRef.timePassed.
    /// </summary>
    public int[] customerArrivedTimeProtoein;
    public int[] customerArrivedTimeLabaniyat;
    public int[] customerArrivedTimeKhoshkbar;
    public int[] customerArrivedTimeTanagholat;
    /// <summary>
    /// Set in MoveToPos once the order is shown; the intake coroutines admit only customers with it
    /// set.
    /// </summary>
    public bool[] customerArrivedInMainMarket;
    /// <summary>
    /// Per-counter delivered flags; checked so that a delivered customer whose timer later runs out
    /// does not lower customerRemainCount again.
    /// </summary>
    public bool[] customerDeliverdInProtoein;
    public bool[] customerDeliverdInLabaniyat;
    public bool[] customerDeliverdInKhoshkbar;
    public bool[] customerDeliverdInTanagholat;
    /// <summary>
    /// Per-counter gone flags, set on delivery and on timeout; a gone customer is skipped for
    /// intake and its hall copy stops speaking.
    /// </summary>
    public bool[] customerGoneInProtoein;
    public bool[] customerGoneInLabaniyat;
    public bool[] customerGoneInKhoshkbar;
    public bool[] customerGoneInTanagholat;
    /// <summary>
    /// Counter position of the customer last shown in each market's internal panel.
    /// </summary>
    public int customerIndexActiveLastTimeProtoein;
    public int customerIndexActiveLastTimeLabaniyat;
    public int customerIndexActiveLastTimeKhoshkbar;
    public int customerIndexActiveLastTimeTanagholat;
    /// <summary>
    /// Starts at the customer count; it drops once per delivery and once per undelivered timeout,
    /// and finishGame runs when it reaches zero.
    /// </summary>
    public int customerRemainCount;
    /// <summary>
    /// Global index of the customer currently served in each market's internal panel; afterDeliver
    /// and the afterDeliver* coroutines act on it.
    /// </summary>
    public int customerNumberReadyToDeliverProtoein;
    public int customerNumberReadyToDeliverLabaniyat;
    public int customerNumberReadyToDeliverKhoshkbar;
    public int customerNumberReadyToDeliverTanagholat;
    /// <summary>
    /// Next arrival counter for each market, equal to how many of its customers have been sent.
    /// </summary>
    private int protoeinCustomerCome;
    private int labaniyatCustomerCome;
    private int khoshkbarCustomerCome;
    private int tanagholatCustomerCome;
    /// <summary>
    /// Parent of every hall copy; exitWhenLevelDone hides it after the last walk-out.
    /// </summary>
    public Transform panelCustomerWalkingMainMarket;


    /// <summary>
    /// Internal panel per market 0–3; createCustomer appends each internal copy to listCustomers,
    /// so the list keeps creation order within the market.
    /// </summary>
    public PanelCustomer[] panelCustomerInMarket;
    /// <summary>
    /// Occupied flags for standing slots, two per market: 0–1 Protoein, 2–3 Labaniyat, 4–5
    /// Khoshkbar, 6–7 Tanagholat. They are set on arrival and cleared on delivery or timeout
    /// through customerPlace.
    /// </summary>
    public bool[] isPlaceNotEmpty = new bool[4];
    /// <summary>
    /// Slot taken by each customer, so the right flag in isPlaceNotEmpty can be cleared when it
    /// leaves.
    /// </summary>
    public int[] customerPlace;
    /// <summary>
    /// Count of selectable characters, used for the modulo and the reset in createCustomer; it must
    /// stay equal to enableCharcterArray's length.
    /// </summary>
    private int characterNumber = 12;
    /// <summary>
    /// Characters already given out in the current round of 12; cleared once all are used.
    /// </summary>
    private bool[] enableCharcterArray = new bool[12];
    [HideInInspector]
    public MeshRenderer[] charachterSpriteRender;
    [HideInInspector]
    public SpriteRenderer[] dialogCharactherSpriteRender;

 
    /// <summary>
    /// Seconds of patience left per customer; it starts at timeToWaitValue, is cut once when the
    /// footstep helper is on, and customerTimeDecrease counts it down. charchterTime, calculateTip
    /// and the delivery clips read it.
    /// </summary>
    public float[] customerWaitingTime;
    /// <summary>
    /// Base wait per level; indexed with nowLevel − 1 for the wait and with dataRef.lvlNumber in
    /// calculateTip.
    /// </summary>
    [SerializeField] private float[] timeToWaitEachLvl;
    /// <summary>
    /// Base wait plus the addTime pref; every threshold below is derived from it.
    /// </summary>
    public float timeToWaitValue;

    public Text txtOfCountCustomerMainMenu;
    /// <summary>
    /// Mood thresholds in seconds: half here, a quarter in qurtar and three quarters in treeQurtar.
    /// </summary>
    public float halfOfTime;
    public float qurtar; 
    /// <summary>
    /// Customers per market counted from the start of the walk-in (MoveToPos) to the walk-out
    /// (GoneOut); showCountCustomer reads it.
    /// </summary>
    private int[] counterCustomerCategory = new int[4];
    public float treeQurtar;
    public float fullTime;
    /// <summary>
    /// 15, 20 and 25 % of the wait, removed once per customer when the footstep helper is on.
    /// </summary>
    private float customerTimePercent15;
    private float customerTimePercent20; 
    private float customerTimePercent25;

    /// <summary>
    /// Handle of each customer's customerTimeToWait.
    /// </summary>
    private Coroutine[] routineCustomer;
    /// <summary>
    /// Handle of each customer's countdown, kept so a new start can stop the old one.
    /// </summary>
    private Coroutine[] coroutineCustomerTimeDecress;
    /// <summary>
    /// Handle of each customer's mood loop, kept for the same reason.
    /// </summary>
    private Coroutine[] coroutineCustomerAnim;

    /// <summary>
    /// Wait bar fill per customer, from 1 (or less after a footstep cut) down below 0; used as the
    /// bar's Y scale.
    /// </summary>
    public float[] timeToWaitSliderValue;
    public float[] weightValueCustomerOrder;
    /// <summary>
    /// Next customer index for help arrivals; come() passes it and then raises it.
    /// </summary>
    private int counter = 0;


    /// <summary>
    /// Slot drawn for the next arrival of each market; comeIEHelp uses the same fields. Its parity
    /// also picks the walk animation variant.
    /// </summary>
    private int randomNumberProtoein;
    private int randomNumberLabaniyat;
    private int randomNumberKhoshkbar;
    private int randomNumberTanagholat;

    /// <summary>
    /// Timeouts and deliveries counted this level.
    /// </summary>
    public int customerUnsatisfiedCount;
    public int customerSatisfiedCount;
    /// <summary>
    /// Customers sent so far; MoveToPos compares it with the level band's limit to switch the
    /// footstep helper on.
    /// </summary>
    public int customerComeIntoMarketCount;
    /// <summary>
    /// Customers currently walking in or standing in the hall, shown on the back-to-main badge.
    /// </summary>
    public int countCustomer = 0;

    /// <summary>
    /// Set when a market's arrival coroutine stops itself on full slots; customerTimeDecrease
    /// restarts that coroutine on a timeout and clears the flag.
    /// </summary>
    private bool customerComeProtoeinIsStop;
    private bool customerComeLabaniyatIsStop;
    private bool customerComeKhoshkbarIsStop;
    private bool customerComeTanagholatIsStop;

    /// <summary>
    /// Reused by MoveToPos to record whether the market's internal panel already shows a customer.
    /// </summary>
    private bool customerActiveInInternal = false;

    [HideInInspector]
    public int indexCustomerDeliver = -1;

    [SerializeField]
    string[] animationName;

    /// <summary>
    /// Delivery collider per market, hidden whenever a customer leaves that market's internal
    /// panel.
    /// </summary>
    public GameObject[] coliderToDeliver;

    /// <summary>
    /// PlayerPrefs here is ObscuredPrefs through the alias at the top. Start clears the
    /// countCustomer pref that GoneOut checks, sets categoryType to 4, and trims the customer list:
    /// addCustomer 0 drops the last two entries, 1 the last one, and 2 or any other value keeps
    /// all. For example, 7 level entries with addCustomer 0 give 5 customers. Arrivals start here
    /// only once the core help has been seen; otherwise come() is left to the help flow.
    /// </summary>
    private void Start()
    {

        PlayerPrefs.SetInt("countCustomer", 0);
        PlayerPrefs.SetInt("categoryType", 4);
        Debug.Log("level: " + coreControll.dataRef.lvlNumber + " count:" + coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer.Length);
        countOfCustomerInEachLvl = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer.Length;

        switch (PlayerPrefs.GetInt("addCustomer", 0))
        {
            case 0:
                countOfCustomerInEachLvl -= 2;
                break;
            case 1:
                countOfCustomerInEachLvl -= 1;
                break;
            case 2:
                break;
            default:
                break;
        }
        // The arrays must exist before the loop fills them, and the wait array must exist before
        // the wait values are written.
        createArrayForDataRead();
        customerWaitingTimeSetToArray();
        // Each customer is built hidden; the arrival coroutines show the hall copy when it is
        // sent, and the intake coroutines show the internal copy.
        for (int i = 0; i < countOfCustomerInEachLvl; i++)
        {
            arrivedTime[i] = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[i].arrivedTime;
            customerOrderMarketType[i] = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[i].orderType;
            // createCustomer picks the panel from customerOrderMarketType[i], so the order type
            // must be stored on the line before.
            createCustomer(i, customerOrderMarketType[i]);
            tempCustomerInternal[i].gameObject.SetActive(false);
            tempCustomerWalkingMainMarket[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < 4; i++)
        {
            panelCustomerInMarket[i].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("isSeenCoreHelp", 0) == 1)
            come();

    }

    /// <summary>
    /// Builds both copies of customer i and picks its character. The internal copy goes under its
    /// market's panel (taken from customerOrderMarketType[i], not the parameter) and is appended to
    /// that panel's listCustomers. The character is drawn at random among the 12 not yet used; once
    /// all are used the set is cleared, so each run of 12 customers has no repeats. For example,
    /// the 13th customer clears the set and may get any character.
    /// </summary>
    public void createCustomer(int i, int eachCustomerOrderMarketType)
    {
        tempCustomerInternal[i] = Instantiate(customer);
        tempCustomerInternal[i].transform.SetParent(panelCustomerInMarket[customerOrderMarketType[i]].transform, false);
        tempCustomerInternal[i].gameObject.name = "customer" + (i + 1);
        tempCustomerInternalMarketPrefab[i] = tempCustomerInternal[i].GetComponent<CustomerPrefab>();
        panelCustomerInMarket[customerOrderMarketType[i]].listCustomers.Add(tempCustomerInternalMarketPrefab[i]);

        tempCustomerWalkingMainMarket[i] = Instantiate(customerWalkingMainMarket);
        tempCustomerWalkingMainMarket[i].transform.SetParent(panelCustomerWalkingMainMarket, false);
        tempCustomerWalkingMainMarket[i].gameObject.name = "customerMainMarket" + (i + 1);
        tempCustomerWalkingMainMarketPrefab[i] = tempCustomerWalkingMainMarket[i].GetComponent<CustomerPrefab>();
        // Counts the characters still free; zero means all 12 are taken and the set is cleared
        // below.
        int count = 0;
        for (int j = 0; j < enableCharcterArray.Length; j++)
        {
            if (!enableCharcterArray[j])
            {
                count++;
            }
        }
        if (count == 0)
        {
            for (int j = 0; j < characterNumber; j++)
            {
                enableCharcterArray[j] = false;
            }
        }
        int randomNumberGenerator;
        do
        {
            // Random.Range with ints gives 1000–4999, and modulo 12 maps that to 0–11. The loop
            // retries until it hits an unused character, which always ends because the reset above
            // leaves at least one free.
            randomNumberGenerator = Mathf.FloorToInt(UnityEngine.Random.Range(1000, 5000));
            randomNumberGenerator = randomNumberGenerator % characterNumber;
        } while (enableCharcterArray[randomNumberGenerator]);
        enableCharcterArray[randomNumberGenerator] = true;
        // Each prefab carries all characters; only the chosen one is switched on in both copies,
        // and its renderers and skeletons are cached per customer for later sorting and animation.
        tempCustomerInternalMarketPrefab[i].characters[randomNumberGenerator].gameObject.SetActive(true);
        tempCustomerWalkingMainMarketPrefab[i].characters[randomNumberGenerator].gameObject.SetActive(true);
        customerNumberOfCharchter[i] = randomNumberGenerator;
        charachterSpriteRender[i] = tempCustomerWalkingMainMarketPrefab[i].characters[randomNumberGenerator];
        dialogCharactherSpriteRender[i] = tempCustomerWalkingMainMarketPrefab[i].objDialogCharacters[randomNumberGenerator];
        customerSkeletonAnimation[i] = tempCustomerInternalMarketPrefab[i].skeletonAnimationCharacters[randomNumberGenerator];
        customerWalkingMainMarketSkeletonAnimation[i] = tempCustomerWalkingMainMarketPrefab[i].skeletonAnimationCharacters[randomNumberGenerator];
        // "adi" is the starting mood that charchterTime later replaces.
        customerSkeletonAnimation[i].AnimationName = "adi";
        coreControll.dataRef.createCustomerOrderInCloud(i);
    }

    /// <summary>
    /// Chooses between a scripted help arrival and normal play. A help branch applies only when the
    /// current and the highest level are both 1, 3, 8 or 20 and that level's help flag is unset; it
    /// sends the customer at counter and raises counter, so each call sends the next help customer.
    /// Levels 3, 8 and 20 also zero the first arrival time. Otherwise the four arrival coroutines
    /// start by name, which lets them stop and be restarted through the string overloads.
    /// </summary>
    public void come()
    {
        if (PlayerPrefs.GetInt("isSeenCoreHelp", 0) == 0 && PlayerPrefs.GetInt("nowLevel", 1) == 1 && PlayerPrefs.GetInt("maxLevel", 1) == 1)
        {
            StartCoroutine(comeIEHelp(counter));
            counter++;
        }
        else if (PlayerPrefs.GetInt("isSeenCoreHelpLvl3", 0) == 0 && PlayerPrefs.GetInt("nowLevel", 1) == 3 && PlayerPrefs.GetInt("maxLevel", 1) == 3)
        {
            arrivedTime[0] = 0;
            StartCoroutine(comeIEHelp(counter));
            counter++;
        }
        else if (PlayerPrefs.GetInt("isSeenCoreHelpLvl8", 0) == 0 && PlayerPrefs.GetInt("nowLevel", 1) == 8 && PlayerPrefs.GetInt("maxLevel", 1) == 8)
        {
            arrivedTime[0] = 0;
            StartCoroutine(comeIEHelp(counter));
            counter++;
        }
        else if (PlayerPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0 && PlayerPrefs.GetInt("nowLevel", 1) == 20 && PlayerPrefs.GetInt("maxLevel", 1) == 20)
        {
            arrivedTime[0] = 0;
            StartCoroutine(comeIEHelp(counter));
            counter++;
        }
        else
        {
            StartCoroutine("customerComeProtoein");
            StartCoroutine("customerComeLabaniyat");
            StartCoroutine("customerComeKhoshkbar");
            StartCoroutine("customerComeTanagholat");
        }
    }

    /// <summary>
    /// Sends one help customer into the hall outside the arrival queue; no slot is marked occupied
    /// and no wait timer starts. While either the core help or the level 3 help is unset, customer
    /// 0 walks to customer 0's market and counts as a Protoein arrival, and any later one walks to
    /// customer 3's market and counts as Tanagholat. Otherwise the level 8 help sends it to market
    /// 2, and the level 20 help to market 1.
    /// </summary>
    IEnumerator comeIEHelp(int numberOfCustomer)
    {
        tempCustomerWalkingMainMarket[numberOfCustomer].gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("isSeenCoreHelp", 0) == 0 || PlayerPrefs.GetInt("isSeenCoreHelpLvl3", 0) == 0)
        {
            if (numberOfCustomer == 0)
            {
                int resultMode = 0;
                // With ints, Range(10, 100) gives 10–99, and modulo 2 gives 0 or 1. Odd picks
                // suffix "t", even "t0", where t is the market; for example, market 0 gives "0" or
                // "00".
                randomNumberProtoein = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
                randomNumberProtoein = randomNumberProtoein % 2;
                resultMode = randomNumberProtoein % 2;
                if (resultMode == 1)
                {
                    animationName[numberOfCustomer] = "" + customerOrderMarketType[0];
                }
                else
                {
                    animationName[numberOfCustomer] = customerOrderMarketType[0] + "0";
                }
                StartCoroutine(MoveToPos(tempCustomerWalkingMainMarketPrefab[numberOfCustomer], customerOrderMarketType[0], animationName[numberOfCustomer], numberOfCustomer));

                protoeinCustomerCome++;
                customerComeIntoMarketCount += 1;
            }
            else
            {
                int resultMode = 0;
                randomNumberProtoein = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
                randomNumberProtoein = randomNumberProtoein % 2;
                // Adding 6 moves the value into Tanagholat's slot range without changing its
                // parity, so the animation choice is unaffected.
                randomNumberProtoein += 6;
                resultMode = randomNumberProtoein % 2;
                if (resultMode == 1)
                {
                    animationName[numberOfCustomer] = "" + customerOrderMarketType[3];
                }
                else
                {
                    animationName[numberOfCustomer] = customerOrderMarketType[3] + "0";
                }
                StartCoroutine(MoveToPos(tempCustomerWalkingMainMarketPrefab[numberOfCustomer], customerOrderMarketType[3], animationName[numberOfCustomer], numberOfCustomer));
                tanagholatCustomerCome++;
                customerComeIntoMarketCount += 1;
            }
        }
        else if (PlayerPrefs.GetInt("isSeenCoreHelpLvl8", 0) == 0 && PlayerPrefs.GetInt("nowLevel", 1) == 8)
        {
            int resultMode = 0;
            randomNumberKhoshkbar = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
            randomNumberKhoshkbar = randomNumberKhoshkbar % 2;
            // Plus 4 lands in Khoshkbar's slots 4–5; parity, and so the suffix, is unchanged.
            randomNumberKhoshkbar += 4;
            resultMode = randomNumberKhoshkbar % 2;
            if (resultMode == 1)
            {
                animationName[numberOfCustomer] = "" + 2;
            }
            else
            {
                animationName[numberOfCustomer] = 2 + "0";
            }
            StartCoroutine(MoveToPos(tempCustomerWalkingMainMarketPrefab[numberOfCustomer], 2, animationName[numberOfCustomer], numberOfCustomer));
            khoshkbarCustomerCome++;
            customerComeIntoMarketCount += 1;
        } else if (PlayerPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0)
                {
            int resultMode = 0;
            randomNumberLabaniyat = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
            randomNumberLabaniyat = randomNumberLabaniyat % 2;
            // Plus 2 lands in Labaniyat's slots 2–3; parity is unchanged.
            randomNumberLabaniyat += 2;
            resultMode = randomNumberLabaniyat % 2;
            if (resultMode == 1)
            {
                animationName[numberOfCustomer] = "" + 1;
            }
            else
            {
                animationName[numberOfCustomer] = 1 + "0";
            }
            StartCoroutine(MoveToPos(tempCustomerWalkingMainMarketPrefab[numberOfCustomer], 1, animationName[numberOfCustomer], numberOfCustomer));
            labaniyatCustomerCome++;
            customerComeIntoMarketCount += 1;
        }
        // The only yield; the walk itself runs in MoveToPos.
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Sends Protoein customers in counter order into slots 0 and 1. The drawn slot's parity fixes
    /// the walk animation, slot 1 giving "0" and slot 0 giving "00", so the path matches the slot.
    /// A free drawn slot plus a passed arrival time sends the next customer and starts its wait
    /// timer; otherwise it polls each second. If both slots are full it stops itself and raises
    /// customerComeProtoeinIsStop; if only the drawn one is full it redraws every 0.1 s.
    /// </summary>
    IEnumerator customerComeProtoein()
    {
        int resultMode = 0;
        int emptyPlaceIndex1 = 0;
        int emptyPlaceIndex2 = 1;
        randomNumberProtoein = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
        randomNumberProtoein = randomNumberProtoein % 2;
        if (protoeinCustomerCome < customerCountInProtoein)
        {
            resultMode = randomNumberProtoein % 2;
            if (resultMode == 1)
            {
                animationName[customerIndexInProtoein[protoeinCustomerCome]] = "" + customerOrderMarketType[customerIndexInProtoein[protoeinCustomerCome]];
            }
            else
            {
                animationName[customerIndexInProtoein[protoeinCustomerCome]] = customerOrderMarketType[customerIndexInProtoein[protoeinCustomerCome]] + "0";
            }
        }
        yield return new WaitForSeconds(.2f);
        while (protoeinCustomerCome < customerCountInProtoein)
        {
            if (!isPlaceNotEmpty[randomNumberProtoein])
            {
                // Arrivals are never earlier than their level-clock time but can be later while
                // the slot is busy.
                if (coreControll.timeRef.timePassed >= customerArrivedTimeProtoein[protoeinCustomerCome])
                {
                    
                    tempCustomerWalkingMainMarket[customerIndexInProtoein[protoeinCustomerCome]].gameObject.SetActive(true);
                    // MoveToPos and customerTimeToWait start together and both first wait the
                    // market's walk time, so the wait bar starts about when the customer reaches
                    // its slot.
                    StartCoroutine(MoveToPos(tempCustomerWalkingMainMarketPrefab[customerIndexInProtoein[protoeinCustomerCome]], customerOrderMarketType[customerIndexInProtoein[protoeinCustomerCome]], animationName[customerIndexInProtoein[protoeinCustomerCome]], customerIndexInProtoein[protoeinCustomerCome]));
                    routineCustomer[customerIndexInProtoein[protoeinCustomerCome]] = StartCoroutine(customerTimeToWait(customerIndexInProtoein[protoeinCustomerCome], customerOrderMarketType[customerIndexInProtoein[protoeinCustomerCome]]));
                    // The slot is claimed and recorded per customer; delivery and timeout free it
                    // again through customerPlace.
                    isPlaceNotEmpty[randomNumberProtoein] = true;
                    customerPlace[customerIndexInProtoein[protoeinCustomerCome]] = randomNumberProtoein;
                    protoeinCustomerCome++;
                    customerComeIntoMarketCount++;
                    // Keeps at least one second between two arrivals of the same market.
                    yield return new WaitForSeconds(1);
                }
                else
                {
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                // With both of this market's slots taken nothing can arrive until one frees, so
                // the coroutine stops instead of polling; a timeout restarts it through the flag,
                // and a delivery restarts it directly.
                if (isPlaceNotEmpty[emptyPlaceIndex1] && isPlaceNotEmpty[emptyPlaceIndex2])
                {
                    StopCoroutine("customerComeProtoein");
                    customerComeProtoeinIsStop = true;
                }
                else
                {
                    // Only the drawn slot was taken: draw again and refresh the suffix so the next
                    // customer's path matches the new slot.
                    randomNumberProtoein = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
                    randomNumberProtoein = randomNumberProtoein % 2;
                    if (protoeinCustomerCome < customerCountInProtoein)
                    {
                        resultMode = randomNumberProtoein % 2;
                        if (resultMode == 1)
                        {
                            animationName[customerIndexInProtoein[protoeinCustomerCome]] = "" + customerOrderMarketType[customerIndexInProtoein[protoeinCustomerCome]];
                        }
                        else
                        {
                            animationName[customerIndexInProtoein[protoeinCustomerCome]] = customerOrderMarketType[customerIndexInProtoein[protoeinCustomerCome]] + "0";
                        }
                    }
                }
                yield return new WaitForSeconds(.1f);
            }
        }
    }

    /// <summary>
    /// Same flow as customerComeProtoein for Labaniyat, using slots 2 and 3 (a 0/1 draw plus 2);
    /// slot 3 gives suffix "1" and slot 2 gives "10".
    /// </summary>
    IEnumerator customerComeLabaniyat()
    {
        int resultMode = 0;
        int emptyPlaceIndex1 = 2;
        int emptyPlaceIndex2 = 3;
        randomNumberLabaniyat = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
        randomNumberLabaniyat = randomNumberLabaniyat % 2;
        randomNumberLabaniyat += 2;
        if (labaniyatCustomerCome < customerCountInLabaniyat)
        {
            resultMode = randomNumberLabaniyat % 2;
            if (resultMode == 1)
            {
                animationName[customerIndexInLabaniyat[labaniyatCustomerCome]] = "" + customerOrderMarketType[customerIndexInLabaniyat[labaniyatCustomerCome]];
            }
            else
            {
                animationName[customerIndexInLabaniyat[labaniyatCustomerCome]] = customerOrderMarketType[customerIndexInLabaniyat[labaniyatCustomerCome]] + "0";
            }
        }
        yield return new WaitForSeconds(.2f);
        while (labaniyatCustomerCome < customerCountInLabaniyat)
        {
            // Slot free: the arrival time decides; otherwise the else branch checks whether both
            // Labaniyat slots are full.
            if (!isPlaceNotEmpty[randomNumberLabaniyat])
            {
                if (coreControll.timeRef.timePassed >= customerArrivedTimeLabaniyat[labaniyatCustomerCome])
                {
                    
                    tempCustomerWalkingMainMarket[customerIndexInLabaniyat[labaniyatCustomerCome]].gameObject.SetActive(true);
                    StartCoroutine(MoveToPos(tempCustomerWalkingMainMarketPrefab[customerIndexInLabaniyat[labaniyatCustomerCome]], customerOrderMarketType[customerIndexInLabaniyat[labaniyatCustomerCome]], animationName[customerIndexInLabaniyat[labaniyatCustomerCome]], customerIndexInLabaniyat[labaniyatCustomerCome]));
                    routineCustomer[customerIndexInLabaniyat[labaniyatCustomerCome]] = StartCoroutine(customerTimeToWait(customerIndexInLabaniyat[labaniyatCustomerCome], customerOrderMarketType[customerIndexInLabaniyat[labaniyatCustomerCome]]));
                    isPlaceNotEmpty[randomNumberLabaniyat] = true;
                    customerPlace[customerIndexInLabaniyat[labaniyatCustomerCome]] = randomNumberLabaniyat;
                    labaniyatCustomerCome++;
                    customerComeIntoMarketCount++;
                    yield return new WaitForSeconds(1);
                }
                else
                {
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                // Both Labaniyat slots are full, so the coroutine stops and raises its flag for a
                // restart on a timeout.
                if (isPlaceNotEmpty[emptyPlaceIndex1] && isPlaceNotEmpty[emptyPlaceIndex2])
                {
                    StopCoroutine("customerComeLabaniyat");
                    customerComeLabaniyatIsStop = true;
                }
                else
                {
                    randomNumberLabaniyat = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
                    randomNumberLabaniyat = randomNumberLabaniyat % 2;
                    randomNumberLabaniyat += 2;
                    if (labaniyatCustomerCome < customerCountInLabaniyat)
                    {
                        resultMode = randomNumberLabaniyat % 2;
                        if (resultMode == 1)
                        {
                            animationName[customerIndexInLabaniyat[labaniyatCustomerCome]] = "" + customerOrderMarketType[customerIndexInLabaniyat[labaniyatCustomerCome]];
                        }
                        else
                        {
                            animationName[customerIndexInLabaniyat[labaniyatCustomerCome]] = customerOrderMarketType[customerIndexInLabaniyat[labaniyatCustomerCome]] + "0";
                        }
                    }
                }
                yield return new WaitForSeconds(.1f);
            }
        }
    }

    /// <summary>
    /// Same flow as customerComeProtoein for Khoshkbar, using slots 4 and 5; slot 5 gives suffix
    /// "2" and slot 4 gives "20".
    /// </summary>
    IEnumerator customerComeKhoshkbar()
    {
        int resultMode = 0;
        int emptyPlaceIndex1 = 4;
        int emptyPlaceIndex2 = 5;
        randomNumberKhoshkbar = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
        randomNumberKhoshkbar = randomNumberKhoshkbar % 2;
        randomNumberKhoshkbar += 4;
        if (khoshkbarCustomerCome < customerCountInKhoshkbar)
        {
            resultMode = randomNumberKhoshkbar % 2;
            if (resultMode == 1)
            {
                animationName[customerIndexInKhoshkbar[khoshkbarCustomerCome]] = "" + customerOrderMarketType[customerIndexInKhoshkbar[khoshkbarCustomerCome]];
            }
            else
            {
                animationName[customerIndexInKhoshkbar[khoshkbarCustomerCome]] = customerOrderMarketType[customerIndexInKhoshkbar[khoshkbarCustomerCome]] + "0";
            }
        }
        yield return new WaitForSeconds(.2f);
        while (khoshkbarCustomerCome < customerCountInKhoshkbar)
        {
            if (!isPlaceNotEmpty[randomNumberKhoshkbar])
            {
                if (coreControll.timeRef.timePassed >= customerArrivedTimeKhoshkbar[khoshkbarCustomerCome])
                {
                    
                    tempCustomerWalkingMainMarket[customerIndexInKhoshkbar[khoshkbarCustomerCome]].gameObject.SetActive(true);
                    StartCoroutine(MoveToPos(tempCustomerWalkingMainMarketPrefab[customerIndexInKhoshkbar[khoshkbarCustomerCome]], customerOrderMarketType[customerIndexInKhoshkbar[khoshkbarCustomerCome]], animationName[customerIndexInKhoshkbar[khoshkbarCustomerCome]], customerIndexInKhoshkbar[khoshkbarCustomerCome]));
                    routineCustomer[customerIndexInKhoshkbar[khoshkbarCustomerCome]] = StartCoroutine(customerTimeToWait(customerIndexInKhoshkbar[khoshkbarCustomerCome], customerOrderMarketType[customerIndexInKhoshkbar[khoshkbarCustomerCome]]));
                    isPlaceNotEmpty[randomNumberKhoshkbar] = true;
                    customerPlace[customerIndexInKhoshkbar[khoshkbarCustomerCome]] = randomNumberKhoshkbar;
                    khoshkbarCustomerCome++;
                    customerComeIntoMarketCount++;
                    yield return new WaitForSeconds(1);
                }
                else
                {
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                // Both Khoshkbar slots are full, so the coroutine stops and raises its flag for a
                // restart on a timeout.
                if (isPlaceNotEmpty[emptyPlaceIndex1] && isPlaceNotEmpty[emptyPlaceIndex2])
                {
                    StopCoroutine("customerComeKhoshkbar");
                    customerComeKhoshkbarIsStop = true;
                }
                else
                {
                    randomNumberKhoshkbar = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
                    randomNumberKhoshkbar = randomNumberKhoshkbar % 2;
                    randomNumberKhoshkbar += 4;
                    if (khoshkbarCustomerCome < customerCountInKhoshkbar)
                    {
                        resultMode = randomNumberKhoshkbar % 2;
                        if (resultMode == 1)
                        {
                            animationName[customerIndexInKhoshkbar[khoshkbarCustomerCome]] = "" + customerOrderMarketType[customerIndexInKhoshkbar[khoshkbarCustomerCome]];
                        }
                        else
                        {
                            animationName[customerIndexInKhoshkbar[khoshkbarCustomerCome]] = customerOrderMarketType[customerIndexInKhoshkbar[khoshkbarCustomerCome]] + "0";
                        }
                    }
                }
                yield return new WaitForSeconds(.1f);
            }
        }
    }

    /// <summary>
    /// Same flow as customerComeProtoein for Tanagholat, using slots 6 and 7; slot 7 gives suffix
    /// "3" and slot 6 gives "30".
    /// </summary>
    IEnumerator customerComeTanagholat()
    {
        int resultMode = 0;
        int emptyPlaceIndex1 = 6;
        int emptyPlaceIndex2 = 7;
        randomNumberTanagholat = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
        randomNumberTanagholat = randomNumberTanagholat % 2;
        randomNumberTanagholat += 6;
        if (tanagholatCustomerCome < customerCountInTanagholat)
        {
            resultMode = randomNumberTanagholat % 2;
            if (resultMode == 1)
            {
                animationName[customerIndexInTanagholat[tanagholatCustomerCome]] = "" + customerOrderMarketType[customerIndexInTanagholat[tanagholatCustomerCome]];
            }
            else
            {
                animationName[customerIndexInTanagholat[tanagholatCustomerCome]] = customerOrderMarketType[customerIndexInTanagholat[tanagholatCustomerCome]] + "0";
            }
        }
        yield return new WaitForSeconds(.2f);
        while (tanagholatCustomerCome < customerCountInTanagholat)
        {
            if (!isPlaceNotEmpty[randomNumberTanagholat])
            {
                if (coreControll.timeRef.timePassed >= customerArrivedTimeTanagholat[tanagholatCustomerCome])
                {
                    
                    tempCustomerWalkingMainMarket[customerIndexInTanagholat[tanagholatCustomerCome]].gameObject.SetActive(true);
                    StartCoroutine(MoveToPos(tempCustomerWalkingMainMarketPrefab[customerIndexInTanagholat[tanagholatCustomerCome]], customerOrderMarketType[customerIndexInTanagholat[tanagholatCustomerCome]], animationName[customerIndexInTanagholat[tanagholatCustomerCome]], customerIndexInTanagholat[tanagholatCustomerCome]));
                    routineCustomer[tanagholatCustomerCome] = StartCoroutine(customerTimeToWait(customerIndexInTanagholat[tanagholatCustomerCome], customerOrderMarketType[customerIndexInTanagholat[tanagholatCustomerCome]]));
                    isPlaceNotEmpty[randomNumberTanagholat] = true;
                    customerPlace[customerIndexInTanagholat[tanagholatCustomerCome]] = randomNumberTanagholat;
                    tanagholatCustomerCome++;
                    customerComeIntoMarketCount++;
                    yield return new WaitForSeconds(1);
                }
                else
                {
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                // Both Tanagholat slots are full, so the coroutine stops and raises its flag for a
                // restart on a timeout.
                if (isPlaceNotEmpty[emptyPlaceIndex1] && isPlaceNotEmpty[emptyPlaceIndex2])
                {
                    StopCoroutine("customerComeTanagholat");
                    customerComeTanagholatIsStop = true;
                }
                else
                {
                    randomNumberTanagholat = Mathf.FloorToInt(UnityEngine.Random.Range(10, 100));
                    randomNumberTanagholat = randomNumberTanagholat % 2;
                    randomNumberTanagholat += 6;
                    if (tanagholatCustomerCome < customerCountInTanagholat)
                    {
                        resultMode = randomNumberTanagholat % 2;
                        if (resultMode == 1)
                        {
                            animationName[customerIndexInTanagholat[tanagholatCustomerCome]] = "" + customerOrderMarketType[customerIndexInTanagholat[tanagholatCustomerCome]];
                        }
                        else
                        {
                            animationName[customerIndexInTanagholat[tanagholatCustomerCome]] = customerOrderMarketType[customerIndexInTanagholat[tanagholatCustomerCome]] + "0";
                        }
                    }
                }
                yield return new WaitForSeconds(.1f);
            }
        }
    }
    /// <summary>
    /// Drives customer i's wait bar. After the market's walk time the bar starts full, less 0.15,
    /// 0.20 or 0.25 for level bands 1–10, 11–30 and 31–50 when the footstep helper is on. It
    /// restarts the mood loop and the countdown, first stopping any earlier copies so a customer
    /// never runs two. The bar then drains each frame until its value drops below zero.
    /// </summary>
    IEnumerator customerTimeToWait(int i, int marketType)
    {
        yield return new WaitForSeconds(customerTimeToArriveInMarket[marketType]);

        timeToWaitSliderValue[i] = 1;
        //+++++ helper time footstep
        if (coreControll.assitantRef.isFootStepActive)
        {
            if (coreControll.dataRef.lvl1to10)
            {
                timeToWaitSliderValue[i] -= 0.15f;
            }
            else if (coreControll.dataRef.lvl11to20 || coreControll.dataRef.lvl21to30)
            {
                timeToWaitSliderValue[i] -= 0.20f;
            }
            else if (coreControll.dataRef.lvl31to40 || coreControll.dataRef.lvl41to50)
            {
                timeToWaitSliderValue[i] -= 0.25f;
            }
        }


        // StartCoroutine runs customerTimeDecrease up to its first yield right away, so its
        // footstep cut is applied before timeCounter is read below.
        if (coroutineCustomerAnim[i] != null)
            StopCoroutine(coroutineCustomerAnim[i]);
        coroutineCustomerAnim[i] = StartCoroutine(charchterTime(i));
        if (coroutineCustomerTimeDecress[i] != null)
            StopCoroutine(coroutineCustomerTimeDecress[i]);
        coroutineCustomerTimeDecress[i] = StartCoroutine(customerTimeDecrease(i, marketType));
        // For example, a wait of 20 at levels 1–10 with footsteps: the countdown starts at ceil(20
        // − 3) = 17, the bar starts at 0.85 and empties after 0.85 × 17 ≈ 14.5 s. Without
        // footsteps the bar goes from 1 to 0 over 20 s.
        float timeCounter = customerWaitingTime[i];
        while (timeToWaitSliderValue[i] >= 0)
        {
            // Below half the bar shades from yellow to red as it empties, with t doubled so just
            // under 0.5 maps to full yellow; at or above half it mixes yellow and green by the
            // value itself. Both copies get the same colour and height, so the bar matches in the
            // hall and in the market.
            if (timeToWaitSliderValue[i] < 0.5f)
            {
                tempCustomerInternalMarketPrefab[i].sprTimeToWait.color = Color.Lerp(Color.red, Color.yellow, timeToWaitSliderValue[i] * 2);
                tempCustomerInternalMarketPrefab[i].sprTimeToWait.transform.localScale = new Vector3(1, timeToWaitSliderValue[i], 1);
                tempCustomerWalkingMainMarketPrefab[i].sprTimeToWait.color = Color.Lerp(Color.red, Color.yellow, timeToWaitSliderValue[i] * 2);
                tempCustomerWalkingMainMarketPrefab[i].sprTimeToWait.transform.localScale = new Vector3(1, timeToWaitSliderValue[i], 1);
            }
            else
            {
                tempCustomerInternalMarketPrefab[i].sprTimeToWait.color = Color.Lerp(Color.yellow, Color.green, (timeToWaitSliderValue[i]));
                tempCustomerInternalMarketPrefab[i].sprTimeToWait.transform.localScale = new Vector3(1, timeToWaitSliderValue[i], 1);
                tempCustomerWalkingMainMarketPrefab[i].sprTimeToWait.color = Color.Lerp(Color.yellow, Color.green, (timeToWaitSliderValue[i]));
                tempCustomerWalkingMainMarketPrefab[i].sprTimeToWait.transform.localScale = new Vector3(1, timeToWaitSliderValue[i], 1);
            }
            yield return null;
            timeToWaitSliderValue[i] -= Time.deltaTime / timeCounter;
        }
    }

    /// <summary>
    /// Every 3 seconds while customer i has time left, sets its mood animation and may play a voice
    /// clip. With a wait of 20 (half 10, quarter 5, three quarters 15), in the main view: at 18 the
    /// animation is left as it is and clip kind 1 plays; at 12 it shows "negaran" with clip 1; at 8
    /// "narahat" with no clip; at 4 "asabani" with clip 2. customerTimeDecrease stops this loop
    /// when it ends.
    /// </summary>
    IEnumerator charchterTime(int i)
    {
        while (customerWaitingTime[i] >= 0)
        {
            if (halfOfTime >= customerWaitingTime[i])
            {
                if (customerWaitingTime[i] >= qurtar && customerWaitingTime[i] <= halfOfTime)
                {
                    customerSkeletonAnimation[i].AnimationName = "narahat";
                }
                // At exactly a quarter the check above also matched; this one runs second, so
                // "asabani" wins.
                if (customerWaitingTime[i] <= qurtar)
                {
                    customerSkeletonAnimation[i].AnimationName = "asabani";
                    bool isTalk = true;
                    // In the main view the hall copy speaks unless the customer is found gone or
                    // delivered, looked up by scanning its market's customerIndexIn* for i.
                    if (PlayerPrefs.GetInt("categoryType", 4) == 4)
                    {
                        if (customerOrderMarketType[i] == 2)
                        {
                            for (int j = 0; j < customerIndexInKhoshkbar.Length; j++)
                            {
                                if (customerIndexInKhoshkbar[j] == i)
                                {
                                    if (customerGoneInKhoshkbar[j] || customerDeliverdInKhoshkbar[j])
                                    {
                                        isTalk = false;
                                    }
                                    break;
                                }
                            }
                        }
                        else if (customerOrderMarketType[i] == 1)
                        {
                            for (int j = 0; j < customerIndexInLabaniyat.Length; j++)
                            {
                                if (customerIndexInLabaniyat[j] == i)
                                {
                                    if (customerGoneInLabaniyat[j] || customerDeliverdInLabaniyat[j])
                                    {
                                        isTalk = false;
                                    }
                                    break;
                                }
                            }
                        }
                        else if (customerOrderMarketType[i] == 0)
                        {
                            for (int j = 0; j < customerIndexInProtoein.Length; j++)
                            {
                                if (customerIndexInProtoein[j] == i)
                                {
                                    if (customerGoneInProtoein[j] || customerDeliverdInProtoein[j])
                                    {
                                        isTalk = false;
                                    }
                                    break;
                                }
                            }
                        }
                        else if (customerOrderMarketType[i] == 3)
                        {
                            for (int j = 0; j < customerIndexInTanagholat.Length; j++)
                            {
                                if (customerIndexInTanagholat[j] == i)
                                {
                                    if (customerGoneInTanagholat[j] || customerDeliverdInTanagholat[j])
                                    {
                                        isTalk = false;
                                    }
                                    break;
                                }
                            }
                        }
                        if (isTalk)
                        {
                            Transform dialog = tempCustomerWalkingMainMarketPrefab[i].objDialogCharacters[customerNumberOfCharchter[i]].transform;
                            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 2, dialog.gameObject);
                        }
                    }
					else
					{
						// In a market view the internal copy speaks only when i is the
						// ready-to-deliver customer of the market that mainRef marks as open and
						// that customer's gone or delivered flag is set.
						Transform dialog = tempCustomerInternalMarketPrefab[i].objDialogCharacters[customerNumberOfCharchter[i]].transform;
						if (coreControll.mainRef.isInProtoein)
						{
							if (i == customerNumberReadyToDeliverProtoein)
							{
								for (int j = 0; j < customerIndexInProtoein.Length; j++)
								{
									if (customerIndexInProtoein[j] == i)
									{
										if (customerGoneInProtoein[j] || customerDeliverdInProtoein[j])
										{
											coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 2, dialog.gameObject);
										}
										break;
									}
								}
							}
						}
						else if (coreControll.mainRef.isInLabaniyat)
						{
							if (i == customerNumberReadyToDeliverLabaniyat)
							{
								for (int j = 0; j < customerIndexInLabaniyat.Length; j++)
								{
									if (customerIndexInLabaniyat[j] == i)
									{
										if (customerGoneInLabaniyat[j] || customerDeliverdInLabaniyat[j])
										{
											coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 2, dialog.gameObject);
										}
										break;
									}
								}
							}
						}
						else if (coreControll.mainRef.isInKhoshkbar)
						{
							if (i == customerNumberReadyToDeliverKhoshkbar)
							{
								for (int j = 0; j < customerIndexInKhoshkbar.Length; j++)
								{
									if (customerIndexInKhoshkbar[j] == i)
									{
										if (customerGoneInKhoshkbar[j] || customerDeliverdInKhoshkbar[j])
										{
											coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 2, dialog.gameObject);
										}
										break;
									}
								}
							}
						}
						else if (coreControll.mainRef.isInTanagholat)
						{
							if (i == customerNumberReadyToDeliverTanagholat)
							{
								for (int j = 0; j < customerIndexInTanagholat.Length; j++)
								{
									if (customerIndexInTanagholat[j] == i)
									{
										if (customerGoneInTanagholat[j] || customerDeliverdInTanagholat[j])
										{
											coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 2, dialog.gameObject);
										}
										break;
									}
								}
							}
						}
					}
                }
            }
            else
            {

                // Above half time only the band up to three quarters changes the animation; the
                // voice check below runs on every pass in this branch.
                if (customerWaitingTime[i] >= halfOfTime && customerWaitingTime[i] <= treeQurtar)
                {
                    customerSkeletonAnimation[i].AnimationName = "negaran";
                }
                bool isTalk = true;
                if (PlayerPrefs.GetInt("categoryType", 4) == 4)
                {
                    if (customerOrderMarketType[i] == 2)
                    {
                        for (int j = 0; j < customerIndexInKhoshkbar.Length; j++)
                        {
                            if (customerIndexInKhoshkbar[j] == i)
                            {
                                if (customerGoneInKhoshkbar[j] || customerDeliverdInKhoshkbar[j])
                                {
                                    isTalk = false;
                                }
                                break;
                            }
                        }
                    }
                    else if (customerOrderMarketType[i] == 1)
                    {
                        for (int j = 0; j < customerIndexInLabaniyat.Length; j++)
                        {
                            if (customerIndexInLabaniyat[j] == i)
                            {
                                if (customerGoneInLabaniyat[j] || customerDeliverdInLabaniyat[j])
                                {
                                    isTalk = false;
                                }
                                break;
                            }
                        }
                    }
                    else if (customerOrderMarketType[i] == 0)
                    {
                        for (int j = 0; j < customerIndexInProtoein.Length; j++)
                        {
                            if (customerIndexInProtoein[j] == i)
                            {
                                if (customerGoneInProtoein[j] || customerDeliverdInProtoein[j])
                                {
                                    isTalk = false;
                                }
                                break;
                            }
                        }
                    }
                    else if (customerOrderMarketType[i] == 3)
                    {
                        for (int j = 0; j < customerIndexInTanagholat.Length; j++)
                        {
                            if (customerIndexInTanagholat[j] == i)
                            {
                                if (customerGoneInTanagholat[j] || customerDeliverdInTanagholat[j])
                                {
                                    isTalk = false;
                                }
                                break;
                            }
                        }

                    }
                    if (isTalk)
                    {
                        Transform dialog = tempCustomerWalkingMainMarketPrefab[i].objDialogCharacters[customerNumberOfCharchter[i]].transform;
                        coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 1, dialog.gameObject);
                    }
                }
				else
				{
					// The market-view case follows the same rules as in the quarter branch above,
					// with clip kind 1.
					Transform dialog = tempCustomerInternalMarketPrefab[i].objDialogCharacters[customerNumberOfCharchter[i]].transform;
					if (coreControll.mainRef.isInProtoein)
					{
						if (i == customerNumberReadyToDeliverProtoein)
						{
							for (int j = 0; j < customerIndexInProtoein.Length; j++)
							{
								if (customerIndexInProtoein[j] == i)
								{

									if (customerGoneInProtoein[j] || customerDeliverdInProtoein[j])
									{
										coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 1, dialog.gameObject);
									}
									break;
								}
							}
						}
					}
					else if (coreControll.mainRef.isInLabaniyat)
					{
						if (i == customerNumberReadyToDeliverLabaniyat)
						{
							for (int j = 0; j < customerIndexInLabaniyat.Length; j++)
							{
								if (customerIndexInLabaniyat[j] == i)
								{
									if (customerGoneInLabaniyat[j] || customerDeliverdInLabaniyat[j])
									{
										coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 1, dialog.gameObject);
									}
									break;
								}
							}
						}
					}
					else if (coreControll.mainRef.isInKhoshkbar)
					{
						if (i == customerNumberReadyToDeliverKhoshkbar)
						{
							for (int j = 0; j < customerIndexInKhoshkbar.Length; j++)
							{
								if (customerIndexInKhoshkbar[j] == i)
								{
									if (customerGoneInKhoshkbar[j] || customerDeliverdInKhoshkbar[j])
									{
										coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 1, dialog.gameObject);
									}
									break;
								}
							}
						}
					}
					else if (coreControll.mainRef.isInTanagholat)
					{
						if (i == customerNumberReadyToDeliverTanagholat)
						{
							for (int j = 0; j < customerIndexInTanagholat.Length; j++)
							{
								if (customerIndexInTanagholat[j] == i)
								{
									if (customerGoneInTanagholat[j] || customerDeliverdInTanagholat[j])
									{
										coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 1, dialog.gameObject);
									}
									break;
								}
							}
						}
					}
				}
            }
            // Mood and voice refresh every 3 seconds, not every frame.
            yield return new WaitForSeconds(3);
        }
    }

    /// <summary>
    /// Counts customer i's seconds down by one per second, after a one-time cut of 15, 20 or 25 %
    /// (rounded up) when the footstep helper is on. At zero, if either copy is still shown, it
    /// marks the customer gone, frees its slot, sends both copies out, counts an unsatisfied
    /// customer and restarts that market's arrival coroutine if it had stopped on full slots. After
    /// 2.2 s it pulls the market's next customer in.
    /// </summary>
    IEnumerator customerTimeDecrease(int i, int marketType)
    {
        if (coreControll.assitantRef.isFootStepActive)
        {
            if (coreControll.dataRef.lvl1to10)
            {
                customerWaitingTime[i] = Mathf.CeilToInt(customerWaitingTime[i] - customerTimePercent15);
            }
            else if (coreControll.dataRef.lvl11to20 || coreControll.dataRef.lvl21to30)
            {
                customerWaitingTime[i] = Mathf.CeilToInt(customerWaitingTime[i] - customerTimePercent20);
            }
            else if (coreControll.dataRef.lvl31to40 || coreControll.dataRef.lvl41to50)
            {
                customerWaitingTime[i] = Mathf.CeilToInt(customerWaitingTime[i] - customerTimePercent25);
            }
        }
        while (customerWaitingTime[i] > 0)
        {
            yield return new WaitForSeconds(1);
            customerWaitingTime[i]--;
        }
        yield return new WaitForSeconds(.1f);
        if (customerWaitingTime[i] <= 0)
        {
            // If both copies are already hidden, the customer has left, so nothing is booked.
            if (tempCustomerInternal[i].activeInHierarchy || tempCustomerWalkingMainMarket[i].activeInHierarchy)
            {
                switch (marketType)
                {
                    case 0:
                        for (int j = 0; j < customerCountInProtoein; j++)
                        {
                            if (customerIndexInProtoein[j] == i)
                            {
                                customerGoneInProtoein[j] = true;
                                isPlaceNotEmpty[customerPlace[i]] = false;
                                StartCoroutine(GoneOut(0, i));
                                // GoneOut runs up to its first yield before exitwhenFinishTime
                                // clears the countCustomer and mainAchv8 prefs, so its achievement
                                // check still sees the count from before the reset.
                                StartCoroutine(exitwhenFinishTime(i, coliderToDeliver[0]));
                                // The remaining count drops here only for an undelivered customer,
                                // because a delivery has already lowered it.
                                if (!customerDeliverdInProtoein[j])
                                {
                                    customerRemainCount -= 1;
                                }
                            }
                        }
                        if (customerComeProtoeinIsStop)
                        {
                            StartCoroutine("customerComeProtoein");
                            customerComeProtoeinIsStop = false;

                        }
                        break;
                    case 1:
                        for (int j = 0; j < customerCountInLabaniyat; j++)
                        {
                            if (customerIndexInLabaniyat[j] == i)
                            {
                                customerGoneInLabaniyat[j] = true;
                                isPlaceNotEmpty[customerPlace[i]] = false;
                                StartCoroutine(GoneOut(1, i));
                                StartCoroutine(exitwhenFinishTime(i, coliderToDeliver[1]));
                                if (!customerDeliverdInLabaniyat[j])
                                {
                                    customerRemainCount -= 1;
                                }
                            }
                        }
                        if (customerComeLabaniyatIsStop)
                        {
                            StartCoroutine("customerComeLabaniyat");
                            customerComeLabaniyatIsStop = false;
                        }
                        break;
                    case 2:
                        for (int j = 0; j < customerCountInKhoshkbar; j++)
                        {
                            if (customerIndexInKhoshkbar[j] == i)
                            {
                                customerGoneInKhoshkbar[j] = true;
                                isPlaceNotEmpty[customerPlace[i]] = false;
                                StartCoroutine(GoneOut(2, i));
                                StartCoroutine(exitwhenFinishTime(i, coliderToDeliver[2]));
                                if (!customerDeliverdInKhoshkbar[j])
                                {
                                    customerRemainCount -= 1;
                                }
                            }
                        }
                        if (customerComeKhoshkbarIsStop)
                        {
                            StartCoroutine("customerComeKhoshkbar");
                            customerComeKhoshkbarIsStop = false;
                        }
                        break;
                    case 3:
                        for (int j = 0; j < customerCountInTanagholat; j++)
                        {
                            if (customerIndexInTanagholat[j] == i)
                            {
                                customerGoneInTanagholat[j] = true;
                                isPlaceNotEmpty[customerPlace[i]] = false;
                                StartCoroutine(GoneOut(3, i));
                                StartCoroutine(exitwhenFinishTime(i, coliderToDeliver[3]));
                                if (!customerDeliverdInTanagholat[j])
                                {
                                    customerRemainCount -= 1;
                                }
                            }
                        }
                        if (customerComeTanagholatIsStop)
                        {
                            StartCoroutine("customerComeTanagholat");
                            customerComeTanagholatIsStop = false;
                        }
                        break;
                    default:
                        break;
                }
                customerUnsatisfiedCount++;
                // finishGame runs as soon as the last customer is resolved, before the 2.2 s wait
                // below.
                if (customerRemainCount <= 0)
                {
                    coreControll.mainRef.finishGame();
                }
                yield return new WaitForSeconds(2.2f);
                // The wait matches the internal copy's 2.2 s exit, after which the next waiting
                // customer of this market takes the panel.
                customerComeInInternalMarket(marketType);
            }
        }
        // Stops the mood loop; stopping its own handle last ends this coroutine as well.
        StopCoroutine(coroutineCustomerAnim[i]);
        StopCoroutine(coroutineCustomerTimeDecress[i]);
    }

    /// <summary>
    /// Sets every customer's patience and the derived thresholds from the level's base wait plus
    /// the addTime pref. It needs customerWaitingTime already sized, so it runs after
    /// createArrayForDataRead. For example, base 20 with addTime 0 gives half 10, quarter 5, three
    /// quarters 15, cuts of 3, 4 and 5, and tipTime 10.
    /// </summary>
    public void customerWaitingTimeSetToArray()
    {
        // nowLevel is 1-based with default 1, so level 1 reads entry 0.
        timeToWaitValue = timeToWaitEachLvl[PlayerPrefs.GetInt("nowLevel", 1) - 1] + PlayerPrefs.GetInt("addTime", 0);
        for (int i = 0; i < customerWaitingTime.Length; i++)
        {
            customerWaitingTime[i] = timeToWaitValue;
        }
        halfOfTime = timeToWaitValue / 2;
        qurtar = timeToWaitValue / 4;
        treeQurtar = (timeToWaitValue / 4) * 3;
        fullTime = timeToWaitValue;
        customerTimePercent15 = timeToWaitValue * 15 / 100;
        customerTimePercent20 = timeToWaitValue * 20 / 100;
        customerTimePercent25 = timeToWaitValue * 25 / 100;
        tipTime = timeToWaitValue / 2;

    }

    /// <summary>
    /// Plays customer i's walk-in and then shows its order. With walk time T: 0.3 s in, it is
    /// counted in the hall and in its market's counter; at T − 0.2 s it goes idle; at T + 0.3 s the
    /// order, cloud, wait bar and character appear, sorting returns to 6 and it is marked arrived.
    /// None of the post-walk steps run if the finish panel is already up. If the player is viewing
    /// this market and its internal panel is empty, the customer is pulled in at once.
    /// </summary>
    public IEnumerator MoveToPos(CustomerPrefab customerPrefab, int marketType, string animationName, int i)
    {
        bool customerActiveInternal = false;
        if (PlayerPrefs.GetInt("categoryType", 0) == customerOrderMarketType[i])
        {
            for (int j = 0; j < coreControll.dataRef.eachCategoryCustomerCount[customerOrderMarketType[i]]; j++)
            {
                if (panelCustomerInMarket[customerOrderMarketType[i]].listCustomers[j].gameObject.activeInHierarchy)
                {
                    customerActiveInternal = true;
                }
            }
        }

        tempCustomerWalkingMainMarketPrefab[i].animCustomer.Play("walkToMarket" + animationName);
        // Suffixes of markets 0 and 1 turn the walking character 180° about Y, mirroring it on
        // those paths.
        if (animationName == "1" || animationName == "10" || animationName == "00" || animationName == "0")
        {
            tempCustomerWalkingMainMarketPrefab[i].characters[customerNumberOfCharchter[i]].transform.rotation = Quaternion.Euler(0, -180, 0);
        }

        // Only the main view (categoryType 4) plays the arrival clip.
        if (PlayerPrefs.GetInt("categoryType", 4) == 4)
        {
            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 0, customerPrefab.objDialogCharacters[customerNumberOfCharchter[i]].gameObject, 1.5f);
        }
        // Drawn above standing customers (6) while walking, with the dialog one layer above the
        // character.
        charachterSpriteRender[i].sortingOrder = 9;
        dialogCharactherSpriteRender[i].sortingOrder = 10;
        yield return new WaitForSeconds(0.3f);
        countCustomer++;
        if (customerOrderMarketType[i] == 2)
        {
            counterCustomerCategory[2]++;
        }
        else if (customerOrderMarketType[i] == 1)
        {
            counterCustomerCategory[1]++;
        }
        else if (customerOrderMarketType[i] == 3)
        {
            counterCustomerCategory[3]++;
        }
        else if (customerOrderMarketType[i] == 0)
        {
            counterCustomerCategory[0]++;
        }
        showCountCustomer(PlayerPrefs.GetInt("categoryType"));
        // T − 0.5 s here, so with the 0.3 s above the customer goes idle 0.2 s before the walk
        // time ends.
        yield return new WaitForSeconds(customerTimeToArriveInMarket[marketType] - 0.5f);
        if (!coreControll.mainRef.finishPanel.activeSelf)
        {
            customerWalkingMainMarketSkeletonAnimation[i].AnimationName = "idle-istadan";
            yield return new WaitForSeconds(0.5f);
            customerPrefab.orderCloud.gameObject.SetActive(true);
            customerPrefab.order.gameObject.SetActive(true);
            customerPrefab.sprTimeToWaitParent.gameObject.SetActive(true);
            customerPrefab.objCharacter.SetActive(true);
            customerArrivedInMainMarket[i] = true;
            charachterSpriteRender[i].sortingOrder = 6;
            dialogCharactherSpriteRender[i].sortingOrder = 6;
            customerActiveInInternal = false;
            int customerCountInEachMarket = 0;
            customerCountInEachMarket = coreControll.dataRef.eachCategoryCustomerCount[customerOrderMarketType[i]];
            // The panel counts as busy if any of its first eachCategoryCustomerCount entries is
            // active, so listCustomers must hold at least that many.
            for (int j = 0; j < customerCountInEachMarket; j++)
            {
                if (panelCustomerInMarket[customerOrderMarketType[i]].listCustomers[j].gameObject.activeInHierarchy)
                {
                    customerActiveInInternal = true;
                }
            }
            if (!customerActiveInInternal && PlayerPrefs.GetInt("categoryType", 0) == customerOrderMarketType[i])
            {
                customerComeInInternalMarket(customerOrderMarketType[i]);
            }
            coreControll.assitantRef.activeFootPrint(customerOrderMarketType[i]);
            // The footstep helper switches on once more customers have been sent than the level
            // band allows: over 8 in 1–10, 7 in 11–20, 6 in 21–30, 5 in 31–40 and 4 in 41–50.
            // Later customers then get the wait and bar cuts; levels 1–10 also start the clean
            // help the first time.
            if (coreControll.dataRef.lvl1to10)
            {
                if (customerComeIntoMarketCount > 8)
                {
                    coreControll.assitantRef.isFootStepActive = true;
                    if (PlayerPrefs.GetInt("isSeenCleanHelp", 0) == 0)
                    {
                        coreControll.coreHelpRef.timeToShowCleanHelp = true;
                        StartCoroutine(coreControll.coreHelpRef.showHelpClean());
                    }
                }
            }
            else if (coreControll.dataRef.lvl11to20)
            {
                if (customerComeIntoMarketCount > 7)
                {
                    coreControll.assitantRef.isFootStepActive = true;
                }
            }
            else if (coreControll.dataRef.lvl21to30)
            {
                if (customerComeIntoMarketCount > 6)
                {
                    coreControll.assitantRef.isFootStepActive = true;
                }
            }
            else if (coreControll.dataRef.lvl31to40)
            {
                if (customerComeIntoMarketCount > 5)
                {
                    coreControll.assitantRef.isFootStepActive = true;
                }
            }
            else if (coreControll.dataRef.lvl41to50)
            {
                if (customerComeIntoMarketCount > 4)
                {
                    coreControll.assitantRef.isFootStepActive = true;
                }
            }
        }
    }

    /// <summary>
    /// Plays the internal copy's entry animation, its idle after 2.2 s, and resets the hall copy's
    /// skeleton to "adi".
    /// </summary>
    public IEnumerator MoveToEachMarket(int i)
    {
        tempCustomerInternalMarketPrefab[i].animCustomer.Play("customerInMarket");
        yield return new WaitForSeconds(2.2f);
        tempCustomerInternalMarketPrefab[i].animCustomer.Play("idleCustomerInMarket");
        customerWalkingMainMarketSkeletonAnimation[i].AnimationName = "adi";
    }

    /// <summary>
    /// Starts the intake coroutine of market categoryNum by name once: every branch breaks on the
    /// first pass, so the loop only guards against a level with no customers. Nothing starts before
    /// the core help is seen or for a category outside 0–3.
    /// </summary>
    public void customerComeInInternalMarket(int categoryNum)
    {
        if (PlayerPrefs.GetInt("isSeenCoreHelp", 0) == 1)
        {
            for (int i = 0; i < countOfCustomerInEachLvl; i++)
            {
                if (categoryNum == 0)
                {
                    StartCoroutine("protoeinCustomerComeInternalMarket");
                    break;
                }
                else if (categoryNum == 1)
                {
                    StartCoroutine("labaniyatCustomerComeInternalMarket");
                    break;
                }
                else if (categoryNum == 2)
                {
                    StartCoroutine("khoshkbarCustomerComeInternalMarket");
                    break;
                }
                else if (categoryNum == 3)
                {
                    StartCoroutine("tanagholatCustomerComeInternalMarket");
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Shows the first Protoein customer in counter order that has finished walking in, is neither
    /// delivered nor gone and whose arrival time has passed, provided the player is in the Protoein
    /// market. Earlier list entries are hidden so only this one shows; position i in listCustomers
    /// is taken to be the same customer as customerIndexInProtoein[i]. If no customer qualifies
    /// nothing changes.
    /// </summary>
    IEnumerator protoeinCustomerComeInternalMarket()
    {

        for (int i = 0; i < customerCountInProtoein; i++)
        {
            if (customerArrivedInMainMarket[customerIndexInProtoein[i]] && !customerDeliverdInProtoein[i] && !customerGoneInProtoein[i] && coreControll.timeRef.timePassed >= customerArrivedTimeProtoein[i] && coreControll.mainRef.isInProtoein)
            {
                for (int j = 0; j < i; j++)
                {
                    panelCustomerInMarket[0].listCustomers[j].gameObject.SetActive(false);
                }
                panelCustomerInMarket[0].listCustomers[i].gameObject.SetActive(true);
                customerNumberReadyToDeliverProtoein = customerIndexInProtoein[i];
                customerIndexActiveLastTimeProtoein = i;
                tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverProtoein].order.gameObject.SetActive(false);
                // The order stays hidden for 1.9 s and is shown, with activeCustomer(0), only if
                // the internal market is still open.
                yield return new WaitForSeconds(1.9f);
                if (coreControll.mainRef.internalMarket)
                {
                    tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverProtoein].order.gameObject.SetActive(true);
                    coreControll.mainRef.activeCustomer(0);
                }
                break;
            }
        }
        // Stopping by name ends every coroutine started on this component under that name.
        StopCoroutine("protoeinCustomerComeInternalMarket");
    }

    /// <summary>
    /// Same selection as the Protoein intake for Labaniyat: panel 1, isInLabaniyat and
    /// activeCustomer(1).
    /// </summary>
    IEnumerator labaniyatCustomerComeInternalMarket()
    {

        for (int i = 0; i < customerCountInLabaniyat; i++)
        {
            if (customerArrivedInMainMarket[customerIndexInLabaniyat[i]] && !customerDeliverdInLabaniyat[i] && !customerGoneInLabaniyat[i] && coreControll.timeRef.timePassed >= customerArrivedTimeLabaniyat[i] && coreControll.mainRef.isInLabaniyat)
            {
                for (int j = 0; j < i; j++)
                {
                    panelCustomerInMarket[1].listCustomers[j].gameObject.SetActive(false);
                }
                panelCustomerInMarket[1].listCustomers[i].gameObject.SetActive(true);
                customerNumberReadyToDeliverLabaniyat = customerIndexInLabaniyat[i];
                customerIndexActiveLastTimeLabaniyat = i;
                tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverLabaniyat].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(1.9f);
                if (coreControll.mainRef.internalMarket)
                {
                    tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverLabaniyat].order.gameObject.SetActive(true);
                    coreControll.mainRef.activeCustomer(1);
                }
                break;
            }
        }
        StopCoroutine("labaniyatCustomerComeInternalMarket");
    }

    /// <summary>
    /// Same selection as the Protoein intake for Khoshkbar: panel 2, isInKhoshkbar and
    /// activeCustomer(2).
    /// </summary>
    IEnumerator khoshkbarCustomerComeInternalMarket()
    {

        for (int i = 0; i < customerCountInKhoshkbar; i++)
        {
            if (customerArrivedInMainMarket[customerIndexInKhoshkbar[i]] && !customerDeliverdInKhoshkbar[i] && !customerGoneInKhoshkbar[i] && coreControll.timeRef.timePassed >= customerArrivedTimeKhoshkbar[i] && coreControll.mainRef.isInKhoshkbar)
            {
                for (int j = 0; j < i; j++)
                {
                    panelCustomerInMarket[2].listCustomers[j].gameObject.SetActive(false);
                }
                panelCustomerInMarket[2].listCustomers[i].gameObject.SetActive(true);
                customerNumberReadyToDeliverKhoshkbar = customerIndexInKhoshkbar[i];
                customerIndexActiveLastTimeKhoshkbar = i;
                tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverKhoshkbar].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(1.9f);
                if (coreControll.mainRef.internalMarket)
                {
                    tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverKhoshkbar].order.gameObject.SetActive(true);
                    coreControll.mainRef.activeCustomer(2);
                    Debug.Log("customer truetruetruetruetrue");
                }
                break;
            }
        }
        StopCoroutine("khoshkbarCustomerComeInternalMarket");
    }

    /// <summary>
    /// Same selection as the Protoein intake for Tanagholat: panel 3, isInTanagholat and
    /// activeCustomer(3).
    /// </summary>
    IEnumerator tanagholatCustomerComeInternalMarket()
    {
        for (int i = 0; i < customerCountInTanagholat; i++)
        {
            if (customerArrivedInMainMarket[customerIndexInTanagholat[i]] && !customerDeliverdInTanagholat[i] && !customerGoneInTanagholat[i] && coreControll.timeRef.timePassed >= customerArrivedTimeTanagholat[i] && coreControll.mainRef.isInTanagholat)
            {
                for (int j = 0; j < i; j++)
                {
                    panelCustomerInMarket[3].listCustomers[j].gameObject.SetActive(false);
                }
                panelCustomerInMarket[3].listCustomers[i].gameObject.SetActive(true);
                customerNumberReadyToDeliverTanagholat = customerIndexInTanagholat[i];
                customerIndexActiveLastTimeTanagholat = i;
                tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverTanagholat].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(1.9f);
                if (coreControll.mainRef.internalMarket)
                {
                    tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverTanagholat].order.gameObject.SetActive(true);
                    coreControll.mainRef.activeCustomer(3);
                }
                break;
            }
        }
        StopCoroutine("tanagholatCustomerComeInternalMarket");
    }
    /// <summary>
    /// Walks customer i's hall copy out and removes it from the counts, refreshing the badge first.
    /// If the countCustomer pref has reached the level's customer count, mainAchv8 rises by one.
    /// For example, with 5 customers all delivered and none timed out, exitInternalMarket raises
    /// the pref to 5 before calling here, so the fifth exit adds to mainAchv8. The walk-out uses
    /// the same suffix as the walk-in, and the copy is hidden after the market's leave time plus
    /// 0.5 s.
    /// </summary>
    public IEnumerator GoneOut(int marketType, int i)
    {
        countCustomer--;
        if (customerOrderMarketType[i] == 2)
        {
            counterCustomerCategory[2]--;
           
        }
        else if (customerOrderMarketType[i] == 1)
        {
            counterCustomerCategory[1]--;
        }
        else if (customerOrderMarketType[i] == 3)
        {
            counterCustomerCategory[3]--;
        }
        else if (customerOrderMarketType[i] == 0)
        {
            counterCustomerCategory[0]--;
        }
        showCountCustomer(PlayerPrefs.GetInt("categoryType"));
        if (PlayerPrefs.GetInt("countCustomer", 0) >= countOfCustomerInEachLvl)
        {
            PlayerPrefs.SetInt("mainAchv8", PlayerPrefs.GetInt("mainAchv8", 0) + 1);
        }
        Transform dialog = tempCustomerWalkingMainMarketPrefab[i].objDialogCharacters[customerNumberOfCharchter[i]].transform;
        if (PlayerPrefs.GetInt("categoryType", 4) == 4)
        {
            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[i], 5, dialog.gameObject);
        }
        tempCustomerWalkingMainMarketPrefab[i].animCustomer.Play("goOutMarket" + animationName[i]);
        customerWalkingMainMarketSkeletonAnimation[i].AnimationName = "walk";
        tempCustomerWalkingMainMarketPrefab[i].order.gameObject.SetActive(false);
        tempCustomerInternalMarketPrefab[i].order.gameObject.SetActive(false);
        // Drawn above standing customers while leaving, then set back to 6 when hidden.
        charachterSpriteRender[i].sortingOrder = 9;
        yield return new WaitForSeconds(customerTimeToLeftMarket[marketType] + 0.5f);
        charachterSpriteRender[i].sortingOrder = 6;
        tempCustomerWalkingMainMarket[i].gameObject.SetActive(false);


    }
    /// <summary>
    /// Serves out one delivered customer: raises the countCustomer pref before GoneOut checks it,
    /// disables the market's delivery collider and plays the internal exit. After 2.2 s it hides
    /// the internal copy named by indexCustomerDeliver at that moment, which is the latest customer
    /// passed here.
    /// </summary>
    public IEnumerator exitInternalMarket(GameObject deliverColider, int[] customerIndex, int i, int customerNumberReadyToDeliver)
    {
        PlayerPrefs.SetInt("countCustomer", PlayerPrefs.GetInt("countCustomer",0) + 1);
        tempCustomerInternalMarketPrefab[customerNumberReadyToDeliver].animCustomer.enabled = true;
        deliverColider.SetActive(false);
        tempCustomerInternalMarketPrefab[customerNumberReadyToDeliver].animCustomer.Play("customerInMarketExit");
        indexCustomerDeliver = customerNumberReadyToDeliver;
        // Counter position i gives the customer index, which GoneOut takes with its market type.
        StartCoroutine(GoneOut(customerOrderMarketType[customerIndex[i]], customerIndex[i]));
        yield return new WaitForSeconds(2.2f);
        tempCustomerInternal[indexCustomerDeliver].SetActive(false);
    }

    /// <summary>
    /// Sends every hall copy still shown out together at level end: each gets the leave clip in the
    /// main view, the walk-out for its own suffix, hidden orders, sorting 9 and its own
    /// waitGoneLevelDone to hide it later. Character audio is turned off once it falls silent. The
    /// counts and badge are not changed here.
    /// </summary>
    public IEnumerator exitWhenLevelDone()
    {
        List<int> indexCustomer = new List<int>();
        for (int i = 0; i < tempCustomerWalkingMainMarket.Length; i++)
        {
            if (tempCustomerWalkingMainMarket[i].activeSelf)
            {
                indexCustomer.Add(i);
                
            }
        }
        
       
        for(int i = 0; i < indexCustomer.Count; i++)
        {
            Transform dialog = tempCustomerWalkingMainMarketPrefab[indexCustomer[i]].objDialogCharacters[customerNumberOfCharchter[indexCustomer[i]]].transform;
            if (PlayerPrefs.GetInt("categoryType", 4) == 4)
            {
                coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[indexCustomer[i]], 5, dialog.gameObject);
            }
            tempCustomerWalkingMainMarketPrefab[indexCustomer[i]].animCustomer.StopPlayback();
            tempCustomerWalkingMainMarketPrefab[indexCustomer[i]].animCustomer.Play("goOutMarket" + animationName[indexCustomer[i]]);
            customerWalkingMainMarketSkeletonAnimation[indexCustomer[i]].AnimationName = "walk";
            tempCustomerWalkingMainMarketPrefab[indexCustomer[i]].order.gameObject.SetActive(false);
            tempCustomerInternalMarketPrefab[indexCustomer[i]].order.gameObject.SetActive(false);
            charachterSpriteRender[indexCustomer[i]].sortingOrder = 9;
            StartCoroutine(waitGoneLevelDone(indexCustomer[i]));
        }
        StartCoroutine(waitDisableCharacterAudio());
        // The final wait and hide are those of the last leaver; with no one in the hall the panel
        // is hidden at once.
        if (indexCustomer.Count > 0)
        {
            yield return new WaitForSeconds(customerTimeToLeftMarket[customerOrderMarketType[indexCustomer[indexCustomer.Count-1]]] + 0.5f);
            tempCustomerWalkingMainMarket[indexCustomer[indexCustomer.Count-1]].gameObject.SetActive(false);
        }
        coreControll.customerRef.panelCustomerWalkingMainMarket.gameObject.SetActive(false);
    }

    /// <summary>
    /// Polls about once a frame until the character AudioSource stops, then disables that
    /// component.
    /// </summary>
    IEnumerator waitDisableCharacterAudio()
    {
        while (coreControll.audioManager.characterAudio.isPlaying)
        {
            yield return new WaitForSeconds(0.001f);
        }
        coreControll.audioManager.characterAudio.enabled = false;
    }

    /// <summary>
    /// Hides one level-end leaver after its market's leave time plus 0.5 s, the same delay GoneOut
    /// uses.
    /// </summary>
    IEnumerator waitGoneLevelDone(int index)
    {
        yield return new WaitForSeconds(customerTimeToLeftMarket[customerOrderMarketType[index]] + 0.5f);
        charachterSpriteRender[index].sortingOrder = 6;
        tempCustomerWalkingMainMarket[index].gameObject.SetActive(false);
    }

    /// <summary>
    /// Timeout exit for the internal copy: clears the countCustomer and mainAchv8 prefs so
    /// GoneOut's count starts over, hides the market's delivery collider, plays the exit and hides
    /// the copy after 2.2 s.
    /// </summary>
    public IEnumerator exitwhenFinishTime(int i, GameObject deliverColider)
    {
        PlayerPrefs.SetInt("countCustomer", 0);
        PlayerPrefs.SetInt("mainAchv8", 0);
        tempCustomerInternalMarketPrefab[i].animCustomer.enabled = true;
        deliverColider.SetActive(false);
        tempCustomerInternalMarketPrefab[i].animCustomer.Play("customerInMarketExit");
        yield return new WaitForSeconds(2.2f);
        tempCustomerInternal[i].SetActive(false);
    }

    /// <summary>
    /// Books one delivery in the market the player is viewing (categoryType): clears that market's
    /// preparation through trash, raises achievement and daily-task counters, records the served
    /// customer's character and starts that market's afterDeliver coroutine by name. dailyAchvDay
    /// decides which dayTask counter moves, if any. For example, market 3 with countTanagholat 2 on
    /// day 2 adds 2 each to mainAchv10, mainAchv16, mainAchv25 and dayTask3.
    /// </summary>
    public void afterDeliver(int countKhoskbar, int countTanagholat, List<int> foodNumbersKhsokbar, List<int> foodNumbersTangholat, int indexGoodsLabaniyat)
    {
		int dailyTask = PlayerPrefs.GetInt("dailyAchvDay", 1);
		int theCharacterNumber = -1;
		
        switch (PlayerPrefs.GetInt("categoryType", 0))
        {
            case 0:
                coreControll.preprationRef.trash(0);
				theCharacterNumber = customerNumberOfCharchter[customerNumberReadyToDeliverProtoein];
                PlayerPrefs.SetInt("mainAchv3", PlayerPrefs.GetInt("mainAchv3", 0) + 1);
                PlayerPrefs.SetInt("mainAchv16", PlayerPrefs.GetInt("mainAchv16", 0) + 1);
                if (dailyTask == 1)
                {
                    PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + 1);
                }
                else if (dailyTask == 10)
                {
                    PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + 1);
                }
                StartCoroutine("afterDeliverProtoein");
                break;
            case 1:
                coreControll.preprationRef.trash(1);
                PlayerPrefs.SetInt("mainAchv16", PlayerPrefs.GetInt("mainAchv16", 0) + 1);
                if (dailyTask == 1)
                {
                    PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + 1);
                }
                else if (dailyTask == 10)
                {
                    PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + 1);
                }
                else if (dailyTask == 16)
                {
                    PlayerPrefs.SetInt("dayTask3", PlayerPrefs.GetInt("dayTask3", 0) + 1);
                }
                else if (dailyTask == 22)
                {
                    PlayerPrefs.SetInt("dayTask1", PlayerPrefs.GetInt("dayTask1", 0) + 1);
                }
                else if (dailyTask == 27 && indexGoodsLabaniyat == 4)
                {
                    PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + 1);
                }
				theCharacterNumber = customerNumberOfCharchter[customerNumberReadyToDeliverLabaniyat];
                StartCoroutine("afterDeliverLabaniyat");
                break;
            case 2:
                coreControll.preprationRef.trash(2);
                PlayerPrefs.SetInt("mainAchv16", PlayerPrefs.GetInt("mainAchv16", 0) + countKhoskbar);
                if (dailyTask == 1)
                {
                    PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + countKhoskbar);
                }
                else if (dailyTask == 8)
                {
                    PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + 1);
                }
                else if (dailyTask == 22)
                {
                    // Day 22 adds one for each delivered item numbered 4, not countKhoskbar.
                    for (int i = 0; i < foodNumbersKhsokbar.Count; i++)
                    {
                        if (foodNumbersKhsokbar[i] == 4)
                        {
                            PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + 1);
                        }
                    }
                }
                Debug.Log("countKhoskbar : " + countKhoskbar);
				theCharacterNumber = customerNumberOfCharchter[customerNumberReadyToDeliverKhoshkbar];
                StartCoroutine("afterDeliverKhoshkbar");
                break;
            case 3:
                coreControll.preprationRef.trash(3);
                PlayerPrefs.SetInt("mainAchv10", PlayerPrefs.GetInt("mainAchv10", 0) + countTanagholat);
                PlayerPrefs.SetInt("mainAchv16", PlayerPrefs.GetInt("mainAchv16", 0) + countTanagholat);
                PlayerPrefs.SetInt("mainAchv25", PlayerPrefs.GetInt("mainAchv25", 0) + countTanagholat);
                if (dailyTask == 1)
                {
                    PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + countTanagholat);
                }
                else if (dailyTask == 2)
                {
                    PlayerPrefs.SetInt("dayTask3", PlayerPrefs.GetInt("dayTask3", 0) + countTanagholat);
                }
                else if (dailyTask == 9)
                {
                    PlayerPrefs.SetInt("dayTask1", PlayerPrefs.GetInt("dayTask1", 0) + countTanagholat);
                }
                else if (dailyTask == 12)
                {
                    PlayerPrefs.SetInt("dayTask3", PlayerPrefs.GetInt("dayTask3", 0) + countTanagholat);
                }
                else if (dailyTask == 27)
                {
                    PlayerPrefs.SetInt("dayTask1", PlayerPrefs.GetInt("dayTask1", 0) + countTanagholat);
                }
                else if (dailyTask == 29)
                {
                    // Day 29 adds one for each delivered item numbered 12.
                    for (int i = 0; i < foodNumbersTangholat.Count; i++)
                    {
                        if (foodNumbersTangholat[i] == 12)
                        {
                            PlayerPrefs.SetInt("dayTask1", PlayerPrefs.GetInt("dayTask1", 0) + 1);
                        }
                    }
                }
                theCharacterNumber = customerNumberOfCharchter[customerNumberReadyToDeliverTanagholat];
                StartCoroutine("afterDeliverTanagholat");
                break;
        }

		// One group of character numbers feeds days 12, 24 and 4; every other value, including −1
		// when categoryType matched no market, feeds days 6, 16 and 28, and character 5 also
		// raises mainAchv7.
		if(theCharacterNumber == 1 || theCharacterNumber == 2 || theCharacterNumber == 3 || theCharacterNumber == 4 || theCharacterNumber == 6 || theCharacterNumber == 7 || theCharacterNumber == 9)
		{
			if(dailyTask == 12)
			{
				PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + 1);
			}
			else if(dailyTask == 24)
			{
				PlayerPrefs.SetInt("dayTask1", PlayerPrefs.GetInt("dayTask1", 0) + 1);
			}
			
			if(theCharacterNumber == 4 && dailyTask == 4)
			{
				PlayerPrefs.SetInt("dayTask3", PlayerPrefs.GetInt("dayTask3", 0) + 1);
			}
		}
		else
		{
			if(theCharacterNumber == 5)
			{
				PlayerPrefs.SetInt("mainAchv7", PlayerPrefs.GetInt("mainAchv7", 0) + 1);
			}
			
			if(dailyTask == 6)
			{
				PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + 1);
			}
			else if(dailyTask == 16)
			{
				PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2", 0) + 1);
			}
			else if(dailyTask == 28)
			{
				PlayerPrefs.SetInt("dayTask1", PlayerPrefs.GetInt("dayTask1", 0) + 1);
			}
		}
    }

    /// <summary>
    /// Completes a Protoein delivery for customerNumberReadyToDeliverProtoein. Outside the main
    /// view it plays clip kind 4 when more than three quarters of the wait remain, else kind 3. If
    /// the player is in the Protoein market it sends the customer out, marks it delivered and gone,
    /// frees its slot and pays the category income plus tip; after 2.2 s it clears that income,
    /// pulls the next customer in and restarts arrivals. The remaining and satisfied counts change
    /// either way, and finishGame runs at zero.
    /// </summary>
    IEnumerator afterDeliverProtoein()
    {
        coliderToDeliver[0].SetActive(false);
        Transform dialog = tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverProtoein].objDialogCharacters[customerNumberOfCharchter[customerNumberReadyToDeliverProtoein]].transform;
        if (PlayerPrefs.GetInt("categoryType", 4) == 4)
        {

        }
        else if (customerWaitingTime[customerNumberReadyToDeliverProtoein] > treeQurtar)
        {
            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[customerNumberReadyToDeliverProtoein], 4, dialog.gameObject);
        }
        else
        {
            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[customerNumberReadyToDeliverProtoein], 3, dialog.gameObject);
        }
        int arrayleght = 0;
        bool customerActiveInMarketPro = false;
        // Sets the flag when the player is in Protoein and the market has at least one customer;
        // the loop index itself is not used.
        for (int i = 0; i < customerCountInProtoein; i++)
        {
            if (coreControll.mainRef.isInProtoein)
            {
                customerActiveInMarketPro = true;
            }
        }
        if (customerActiveInMarketPro)
        {
            customerActiveInMarketPro = false;
            arrayleght = customerIndexInProtoein.Length;

            for (int i = 0; i < arrayleght; i++)
            {
                if (customerIndexInProtoein[i] == customerNumberReadyToDeliverProtoein)
                {
                    // exitInternalMarket runs up to its first yield here, starting GoneOut before
                    // the flags below are set.
                    StartCoroutine(exitInternalMarket(coliderToDeliver[0], customerIndexInProtoein, i, customerNumberReadyToDeliverProtoein));
                    customerDeliverdInProtoein[i] = true;
                    customerGoneInProtoein[i] = true;
                    isPlaceNotEmpty[customerPlace[customerIndexInProtoein[i]]] = false;
                    // The tip is judged on the time left at delivery, before the 2.2 s wait.
                    coreControll.incomeRef.tipAmount = calculateTip(customerNumberReadyToDeliverProtoein);
                    coreControll.incomeRef.totalIncome += coreControll.preprationRef.eachCategoryElemanIncome[0] + coreControll.incomeRef.tipAmount;
                    coreControll.incomeRef.eachCustomerIncome = coreControll.preprationRef.eachCategoryElemanIncome[0] + coreControll.incomeRef.tipAmount;
                    coreControll.incomeRef.addCoin();
                }
            }
           
            yield return new WaitForSeconds(2.2f);
            // Cleared after the wait so the next delivery in this market does not pay the same
            // income again.
            coreControll.preprationRef.eachCategoryElemanIncome[0] = 0;
            customerComeInInternalMarket(0);
            // Restarts the arrival loop, which may have stopped itself on full slots; it resumes
            // from protoeinCustomerCome.
            StartCoroutine("customerComeProtoein");
            if (PlayerPrefs.GetInt("isSeenCoreHelp", 0) == 0)
            {
                coreControll.coreHelpRef.nextStepLvl1();
            }
        }
        // Outside the branch, so the remaining count drops even when the player is not in the
        // Protoein market.
        customerRemainCount--;
        customerSatisfiedCount++;
        if (customerRemainCount <= 0)
        {
            coreControll.mainRef.finishGame();
        }
        StopCoroutine("afterDeliverProtoein");
    }

    /// <summary>
    /// Same as afterDeliverProtoein for Labaniyat (collider 1, income entry 1, panel 1), with no
    /// help step after the wait.
    /// </summary>
    IEnumerator afterDeliverLabaniyat()
    {
        coliderToDeliver[1].SetActive(false);
        Transform dialog = tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverLabaniyat].objDialogCharacters[customerNumberOfCharchter[customerNumberReadyToDeliverLabaniyat]].transform;
        if (PlayerPrefs.GetInt("categoryType", 4) == 4)
        {

        }
        else if (customerWaitingTime[customerNumberReadyToDeliverLabaniyat] > treeQurtar)
        {
            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[customerNumberReadyToDeliverLabaniyat], 4, dialog.gameObject);
        }
        else
        {
            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[customerNumberReadyToDeliverLabaniyat], 3, dialog.gameObject);
        }
        int arrayleght = 0;
        bool customerActiveInMarketLab = false;
        for (int i = 0; i < customerCountInLabaniyat; i++)
        {
            if (coreControll.mainRef.isInLabaniyat)
            {
                customerActiveInMarketLab = true;
            }
        }
        if (customerActiveInMarketLab)
        {
            customerActiveInMarketLab = false;

            arrayleght = customerIndexInLabaniyat.Length;

            for (int i = 0; i < arrayleght; i++)
            {
                if (customerIndexInLabaniyat[i] == customerNumberReadyToDeliverLabaniyat)
                {
                    StartCoroutine(exitInternalMarket(coliderToDeliver[1], customerIndexInLabaniyat, i, customerNumberReadyToDeliverLabaniyat));
                    customerDeliverdInLabaniyat[i] = true;
                    customerGoneInLabaniyat[i] = true;
                    isPlaceNotEmpty[customerPlace[customerIndexInLabaniyat[i]]] = false;
                    coreControll.incomeRef.tipAmount = calculateTip(customerNumberReadyToDeliverLabaniyat);
                    coreControll.incomeRef.totalIncome += coreControll.preprationRef.eachCategoryElemanIncome[1] + coreControll.incomeRef.tipAmount;
                    coreControll.incomeRef.eachCustomerIncome = coreControll.preprationRef.eachCategoryElemanIncome[1] + coreControll.incomeRef.tipAmount;
                    coreControll.incomeRef.addCoin();
                }
            }
            
            yield return new WaitForSeconds(2.2f);
            coreControll.preprationRef.eachCategoryElemanIncome[1] = 0;
            customerComeInInternalMarket(1);
            StartCoroutine("customerComeLabaniyat");
        }
        customerRemainCount--;
        customerSatisfiedCount++;
        if (customerRemainCount <= 0)
        {
            coreControll.mainRef.finishGame();
        }
        StopCoroutine("afterDeliverLabaniyat");
    }

    /// <summary>
    /// Same as afterDeliverProtoein for Khoshkbar (collider 2, income entry 2); after the wait it
    /// advances the level 8 help while that help is unseen.
    /// </summary>
    IEnumerator afterDeliverKhoshkbar()
    {
        coliderToDeliver[2].SetActive(false);
        Transform dialog = tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverKhoshkbar].objDialogCharacters[customerNumberOfCharchter[customerNumberReadyToDeliverKhoshkbar]].transform;
        if (PlayerPrefs.GetInt("categoryType", 4) == 4)
        {

        }
        else if (customerWaitingTime[customerNumberReadyToDeliverKhoshkbar] > treeQurtar)
        {
            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[customerNumberReadyToDeliverKhoshkbar], 4, dialog.gameObject);
        }
        else
        {
            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[customerNumberReadyToDeliverKhoshkbar], 3, dialog.gameObject);
        }
        int arrayleght = 0;
        bool customerActiveInMarketKho = false;
        for (int i = 0; i < customerCountInKhoshkbar; i++)
        {
            if (coreControll.mainRef.isInKhoshkbar)
            {
                customerActiveInMarketKho = true;
            }
        }
        if (customerActiveInMarketKho)
        {
            customerActiveInMarketKho = false;

            arrayleght = customerIndexInKhoshkbar.Length;

            for (int i = 0; i < arrayleght; i++)
            {
                if (customerIndexInKhoshkbar[i] == customerNumberReadyToDeliverKhoshkbar)
                {
                    StartCoroutine(exitInternalMarket(coliderToDeliver[2], customerIndexInKhoshkbar, i, customerNumberReadyToDeliverKhoshkbar));
                    customerDeliverdInKhoshkbar[i] = true;
                    customerGoneInKhoshkbar[i] = true;
                    isPlaceNotEmpty[customerPlace[customerIndexInKhoshkbar[i]]] = false;
                    coreControll.incomeRef.tipAmount = calculateTip(customerNumberReadyToDeliverKhoshkbar);
                    coreControll.incomeRef.totalIncome += coreControll.preprationRef.eachCategoryElemanIncome[2] + coreControll.incomeRef.tipAmount;
                    coreControll.incomeRef.eachCustomerIncome = coreControll.preprationRef.eachCategoryElemanIncome[2] + coreControll.incomeRef.tipAmount;
                    coreControll.incomeRef.addCoin();

                }
            }
            
            yield return new WaitForSeconds(2.2f);
            if (PlayerPrefs.GetInt("isSeenCoreHelpLvl8", 0) == 0)
            {
                coreControll.coreHelpRef.nextStepLvl8();
            }
            coreControll.preprationRef.eachCategoryElemanIncome[2] = 0;
            customerComeInInternalMarket(2);
            StartCoroutine("customerComeKhoshkbar");
        }
        customerRemainCount--;
        customerSatisfiedCount++;
        if (customerRemainCount <= 0)
        {
            coreControll.mainRef.finishGame();
        }
        StopCoroutine("afterDeliverKhoshkbar");
    }

    /// <summary>
    /// Same as afterDeliverProtoein for Tanagholat (collider 3, income entry 3); after the wait it
    /// advances the level 1 help while the core help is unseen.
    /// </summary>
    IEnumerator afterDeliverTanagholat()
    {
        coliderToDeliver[3].SetActive(false);
        Transform dialog = tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverTanagholat].objDialogCharacters[customerNumberOfCharchter[customerNumberReadyToDeliverTanagholat]].transform;
        if (PlayerPrefs.GetInt("categoryType", 4) == 4)
        {

        }
        else if (customerWaitingTime[customerNumberReadyToDeliverTanagholat] > treeQurtar)
        {
            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[customerNumberReadyToDeliverTanagholat], 4, dialog.gameObject);
        }
        else
        {
            coreControll.audioManager.AssignAudioClip(customerNumberOfCharchter[customerNumberReadyToDeliverTanagholat], 3, dialog.gameObject);
        }
        int arrayleght = 0;
        bool customerActiveInMarketTan = false;
        for (int i = 0; i < customerCountInTanagholat; i++)
        {
            if (coreControll.mainRef.isInTanagholat)
            {
                customerActiveInMarketTan = true;
            }
        }
        if (customerActiveInMarketTan)
        {
            customerActiveInMarketTan = false;

            arrayleght = customerIndexInTanagholat.Length;

            for (int i = 0; i < arrayleght; i++)
            {
                if (customerIndexInTanagholat[i] == customerNumberReadyToDeliverTanagholat)
                {
                    StartCoroutine(exitInternalMarket(coliderToDeliver[3], customerIndexInTanagholat, i, customerNumberReadyToDeliverTanagholat));
                    customerDeliverdInTanagholat[i] = true;
                    customerGoneInTanagholat[i] = true;
                    // Indexed by the ready-to-deliver customer, which equals
                    // customerIndexInTanagholat[i] in this branch, so it frees the same slot as
                    // the other markets do.
                    isPlaceNotEmpty[customerPlace[customerNumberReadyToDeliverTanagholat]] = false;
                    coreControll.incomeRef.tipAmount = calculateTip(customerNumberReadyToDeliverTanagholat);
                    coreControll.incomeRef.totalIncome += coreControll.preprationRef.eachCategoryElemanIncome[3] + coreControll.incomeRef.tipAmount;
                    coreControll.incomeRef.eachCustomerIncome = coreControll.preprationRef.eachCategoryElemanIncome[3] + coreControll.incomeRef.tipAmount;
                    coreControll.incomeRef.addCoin();
                }
            }
            
            yield return new WaitForSeconds(2.2f);
            if (PlayerPrefs.GetInt("isSeenCoreHelp", 0) == 0)
            {
                coreControll.coreHelpRef.nextStepLvl1();
            }
            coreControll.preprationRef.eachCategoryElemanIncome[3] = 0;
            customerComeInInternalMarket(3);
            StartCoroutine("customerComeTanagholat");
        }
        customerRemainCount--;
        customerSatisfiedCount++;
        if (customerRemainCount <= 0)
        {
            coreControll.mainRef.finishGame();
        }
        StopCoroutine("afterDeliverTanagholat");
    }

    /// <summary>
    /// Allocates every per-customer array at countOfCustomerInEachLvl, so it must run after the
    /// count is trimmed and before anything indexes them; it also resets customerRemainCount.
    /// arrivedTime gets the trimmed entries back, so its length equals the level data's full list:
    /// for example, 7 entries with addCustomer 0 give 5 customers and an arrivedTime of 7. An
    /// addCustomer outside 0–2 leaves arrivedTime as it was.
    /// </summary>
    public void createArrayForDataRead()
    {
        Debug.Log("count : " + countOfCustomerInEachLvl);
        timeToWaitSliderValue = new float[countOfCustomerInEachLvl];
        animationName = new string[countOfCustomerInEachLvl];
        customerArrivedInMainMarket = new bool[countOfCustomerInEachLvl];
        tempCustomerInternal = new GameObject[countOfCustomerInEachLvl];
        tempCustomerInternalMarketPrefab = new CustomerPrefab[countOfCustomerInEachLvl];
        tempCustomerWalkingMainMarket = new GameObject[countOfCustomerInEachLvl];
        tempCustomerWalkingMainMarketPrefab = new CustomerPrefab[countOfCustomerInEachLvl];
        charachterSpriteRender = new MeshRenderer[countOfCustomerInEachLvl];
        dialogCharactherSpriteRender = new SpriteRenderer[countOfCustomerInEachLvl];
        customerPlace = new int[countOfCustomerInEachLvl];
        customerNumberOfCharchter = new int[countOfCustomerInEachLvl];
        customerOrderMarketType = new int[countOfCustomerInEachLvl];
        customerWaitingTime = new float[countOfCustomerInEachLvl];
        coroutineCustomerTimeDecress = new Coroutine[countOfCustomerInEachLvl];
        coroutineCustomerAnim = new Coroutine[countOfCustomerInEachLvl];
        routineCustomer = new Coroutine[countOfCustomerInEachLvl];
        customerSkeletonAnimation = new SkeletonAnimation[countOfCustomerInEachLvl];
        customerWalkingMainMarketSkeletonAnimation = new SkeletonAnimation[countOfCustomerInEachLvl];
        customerRemainCount = countOfCustomerInEachLvl;
        switch(PlayerPrefs.GetInt("addCustomer", 0))
        {
            case 0:
                arrivedTime = new ushort[countOfCustomerInEachLvl + 2];
                break;
            case 1:
                arrivedTime = new ushort[countOfCustomerInEachLvl + 1];
                break;
            case 2:
                arrivedTime = new ushort[countOfCustomerInEachLvl];
                break;
                
        }
        // The count is shown in the main menu text through ArabicFixer.
        txtOfCountCustomerMainMenu.text = ArabicSupport.ArabicFixer.Fix(countOfCustomerInEachLvl.ToString(), false, true);
    }

    /// <summary>
    /// Debug helper: logs each element with its row and column, plus a blank log after each row.
    /// </summary>
    public void Print2DArray<T>(T[,] matrix)
    {
        for (int i = 0; i < matrix.GetLength(0); i++)
        {
            for (int j = 0; j < matrix.GetLength(1); j++)
            {
                Debug.Log(string.Format("{0} , {1} , {2}", i, j, matrix[i, j]));
            }
            Debug.Log("\n");
        }
    }

    /// <summary>
    /// Returns 3 when customer i still has at least the threshold seconds left, else 0, and stores
    /// the same value in incomeRef.tipAmount. The threshold is timeToWaitEachLvl[lvlNumber] −
    /// tipTime, raised to 1 if lower. For example, an entry of 20 with tipTime 10 gives 10: 12 s
    /// left pays 3 and 8 s pays 0. With the floor, any customer with at least a second left tips.
    /// Day 21 counts each tipped delivery.
    /// </summary>
    public int calculateTip(int i)
    {
        float tipThreshold = timeToWaitEachLvl[coreControll.dataRef.lvlNumber] - tipTime;
        if(tipThreshold <= 1)
        {
            tipThreshold = 1;
        }
        if (customerWaitingTime[i] >= tipThreshold)
        {
            int dailyTask = PlayerPrefs.GetInt("dailyAchvDay", 1);
            if(dailyTask == 21)
            {
                PlayerPrefs.SetInt("dayTask2", PlayerPrefs.GetInt("dayTask2") + 1);
            }
            coreControll.incomeRef.tipAmount = 3;
            return coreControll.incomeRef.tipAmount;
        }
        coreControll.incomeRef.tipAmount = 0;
        return 0;
        
    }
    
    #region HelpCustomer
    /// <summary>
    /// Help version of the Protoein intake: always shows list entry 0 as customer 0, hides the
    /// back-button badge, and after 1.9 s shows the order if the internal market is still open. It
    /// then disables that customer's CustomerPrefab component.
    /// </summary>
    public IEnumerator customerComeInternalProHelp()
    {
        coreControll.mainRef.btnBackToMainNotif.SetActive(false);
        panelCustomerInMarket[0].listCustomers[0].gameObject.SetActive(true);
        tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
        customerNumberReadyToDeliverProtoein = 0;
        customerIndexActiveLastTimeProtoein = 0;
        yield return new WaitForSeconds(1.9f);
        if (coreControll.mainRef.internalMarket)
        {
            tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverProtoein].order.gameObject.SetActive(true);
            coreControll.mainRef.activeCustomer(0);
        }
        tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverProtoein].enabled = false;
    }

    /// <summary>
    /// Help intake for Khoshkbar; customerNum is used both as the list position in panel 2 and as
    /// the global customer index, so both must name the same customer.
    /// </summary>
    public IEnumerator customerComeInternalKhoHelp(int customerNum)
    {
        coreControll.mainRef.btnBackToMainNotif.SetActive(false);
        panelCustomerInMarket[2].listCustomers[customerNum].gameObject.SetActive(true);
        tempCustomerInternalMarketPrefab[customerNum].order.gameObject.SetActive(false);
        customerNumberReadyToDeliverKhoshkbar = customerNum;
        customerIndexActiveLastTimeKhoshkbar = customerNum;
        yield return new WaitForSeconds(1.9f);
        if (coreControll.mainRef.internalMarket)
        {
            tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverKhoshkbar].order.gameObject.SetActive(true);
            coreControll.mainRef.activeCustomer(2);
        }
        tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverKhoshkbar].enabled = false;
    }

    /// <summary>
    /// Help intake for Labaniyat; customerNum is again both the list position in panel 1 and the
    /// global customer index.
    /// </summary>
    public IEnumerator customerComeInternalLabaniyatHelp(int customerNum)
    {
        coreControll.mainRef.btnBackToMainNotif.SetActive(false);
        panelCustomerInMarket[1].listCustomers[customerNum].gameObject.SetActive(true);
        tempCustomerInternalMarketPrefab[customerNum].order.gameObject.SetActive(false);
        customerNumberReadyToDeliverLabaniyat = customerNum;
        customerIndexActiveLastTimeLabaniyat = customerNum;
        yield return new WaitForSeconds(1.9f);
        if (coreControll.mainRef.internalMarket)
        {
            tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverLabaniyat].order.gameObject.SetActive(true);
            coreControll.mainRef.activeCustomer(1);
        }
        tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverLabaniyat].enabled = false;
    }

    /// <summary>
    /// Help intake for Tanagholat: shows list entry 0 of panel 3 while treating global customer 1
    /// as the one to serve, so in the help level those must be the same customer.
    /// </summary>
    public IEnumerator customerComeInternalTanHelp()
    {
        coreControll.mainRef.btnBackToMainNotif.SetActive(false);
        panelCustomerInMarket[3].listCustomers[0].gameObject.SetActive(true);
        tempCustomerInternalMarketPrefab[1].order.gameObject.SetActive(false);
        customerNumberReadyToDeliverTanagholat = 1;
        customerIndexActiveLastTimeTanagholat = 1;
        yield return new WaitForSeconds(1.9f);
        if (coreControll.mainRef.internalMarket)
        {
            tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverTanagholat].order.gameObject.SetActive(true);
            coreControll.mainRef.activeCustomer(3);
        }
        tempCustomerInternalMarketPrefab[customerNumberReadyToDeliverTanagholat].enabled = false;
    }

    /// <summary>
    /// Updates the back-to-main badge for the market being viewed (0–3). When that market has any
    /// customer in the hall, one is left out of the shown count and the badge hides at zero;
    /// otherwise the full hall count shows if it is above zero. For example, viewing market 2 with
    /// 3 hall customers, one of them for market 2, the badge shows 2. Category 4, the main view,
    /// changes nothing.
    /// </summary>
    public void showCountCustomer(int category)
    {
        if (category == 1)
        {
            if (counterCustomerCategory[1] > 0)
            {
                coreControll.mainRef.btnBackToMainTxt.text = (countCustomer - 1).ToString();
                coreControll.mainRef.btnBackToMainNotif.SetActive(((countCustomer - 1) > 0));
            }
            else if(countCustomer > 0)
            {
                coreControll.mainRef.btnBackToMainTxt.text = countCustomer.ToString();
                coreControll.mainRef.btnBackToMainNotif.SetActive(true);
            }
            else
            {
                coreControll.mainRef.btnBackToMainNotif.SetActive(false);
            }
        }
        else if (category == 2)
        {
            if (counterCustomerCategory[2] > 0)
            {
                coreControll.mainRef.btnBackToMainTxt.text = (countCustomer - 1).ToString();
                coreControll.mainRef.btnBackToMainNotif.SetActive(((countCustomer - 1) > 0));
            }
            else if (countCustomer > 0)
            {
                coreControll.mainRef.btnBackToMainTxt.text = countCustomer.ToString();
                coreControll.mainRef.btnBackToMainNotif.SetActive(true);
            }
            else
            {
                coreControll.mainRef.btnBackToMainNotif.SetActive(false);
            }
        }
        else if (category == 0)
        {
            if (counterCustomerCategory[0] > 0)
            {
                coreControll.mainRef.btnBackToMainTxt.text = (countCustomer - 1).ToString();
                coreControll.mainRef.btnBackToMainNotif.SetActive(((countCustomer - 1) > 0));
            }
            else if (countCustomer > 0)
            {
                coreControll.mainRef.btnBackToMainTxt.text = countCustomer.ToString();
                coreControll.mainRef.btnBackToMainNotif.SetActive(true);
            }
            else
            {
                coreControll.mainRef.btnBackToMainNotif.SetActive(false);
            }
        }
        else if (category == 3)
        {
            if (counterCustomerCategory[3] > 0)
            {
                coreControll.mainRef.btnBackToMainTxt.text = (countCustomer - 1).ToString();
                coreControll.mainRef.btnBackToMainNotif.SetActive(((countCustomer - 1) > 0));
            }
            else if (countCustomer > 0)
            {
                coreControll.mainRef.btnBackToMainTxt.text = countCustomer.ToString();
                coreControll.mainRef.btnBackToMainNotif.SetActive(true);
            }
            else
            {
                coreControll.mainRef.btnBackToMainNotif.SetActive(false);
            }
        }
    }
    #endregion
}
