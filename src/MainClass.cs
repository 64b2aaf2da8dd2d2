/*
 * Runs the market scene: a click on a category collider in the main market opens one of four
 * internal markets, back buttons return to the main market, and finishGame ends the level with
 * stars, coins and gifts. Level, category, coin, life and help-seen state live in ObscuredPrefs
 * keys, which are read again on each call rather than cached. Opening a market takes two steps: an
 * open method sets flags and the categoryType key at once, then activeObject runs 0.1 s later to
 * swap panels and either restore the category's last customer through activeCustomer or ask the
 * customer controller for a new one. backToMainMarket hides the same objects again, and the pause
 * and panel methods share Time.timeScale and the isPaused state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using CodeStage.AntiCheat.ObscuredTypes;
using GameAnalyticsSDK;

/// <summary>
/// Most methods reach the customer, preparation, income, assistant, audio and time components only
/// through coreControll, so it must be assigned in the Inspector before Start or any click runs.
/// </summary>
public class MainClass : MonoBehaviour {

    
    /// <summary>
    /// Its gift button is hidden on every win, and setGift is called at most once per level through
    /// the giftFinish key.
    /// </summary>
    public FinishGift finishGift;
    public CoreController coreControll;
    public GoToScene goToScene;
    /// <summary>
    /// finishGame searches this array for an entry whose level equals nowLevel; only the first
    /// match pays out, and only on levels that are a multiple of 5.
    /// </summary>
    public GiftLevel[] giftLevel;
    /// <summary>
    /// It is activated by finishGame straight away and again by starAnimation or the lose branch;
    /// activating it repeatedly has no further effect.
    /// </summary>
    public GameObject finishPanel;
    #region gameobject
    [SerializeField] GameObject menuCore;//v
    [SerializeField] GameObject scaleText;//v
    [SerializeField] GameObject txtWin;//v
    [SerializeField] GameObject txtLose;//v
    [SerializeField] GameObject star1;//v
    [SerializeField] GameObject star2;//v
    [SerializeField] GameObject star3;//v
    [SerializeField] GameObject star1Particle;//v
    [SerializeField] GameObject star2Particle;//v
    [SerializeField] GameObject star3Particle;//v
    /// <summary>
    /// These are shown in activeObject only once isSeenFullShelfHelp is 1, and are hidden again by
    /// backToMainMarket.
    /// </summary>
    public GameObject fullShelfInternalProtoeinBtn;
    public GameObject fullShelfInternalLabaniyatBtn;
    public GameObject fullShelfInternalKhoshkbarBtn;
    public GameObject fullShelfInternalTanagholatBtn;
    /// <summary>
    /// Each back button is shown when its own market opens and hidden by backToMainMarket or
    /// DeactivePanelMarket.
    /// </summary>
    public GameObject backToMainProtoeinBtn;
    public GameObject backToMainLabaniyatBtn;
    public GameObject backToMainKhoshkbarBtn;
    public GameObject backToMainTanagholatBtn;
    public GameObject btnBackToMainNotif;//v
    public GameObject conffeti;//v
    public GameObject panelHeart;//v

    /// <summary>
    /// Update's raycast can only hit these colliders while they are active; manageColliderCategory
    /// enables them by level, and marketCollider switches all four together.
    /// </summary>
    public GameObject protoeinColider;
    public GameObject labaniyatColider;
    public GameObject khoshkbarColider;
    public GameObject tanagholatColider;
    /// <summary>
    /// Shown only after isSeenCleanHelp is 1, and hidden while an internal market is open.
    /// </summary>
    public GameObject cleanBtn;
    public GameObject khoskbarMarket;
    public GameObject tanagholatMarket;
    public GameObject labaniyatMarket;
    public GameObject porotoeinMarket;
    /// <summary>
    /// These objects are hidden only by DeactivePanelMarket at the end of the level, not when the
    /// player goes back to the main market.
    /// </summary>
    public GameObject proteinDontDeactive;
    public GameObject tangholatDontDeactive;
    public GameObject labaniyatDontDeactive;
    public GameObject mainMarket;
    #endregion
    #region Text
    [SerializeField] Text customerSatisfiedCountTxt;//v
    [SerializeField] Text customerUnsatisfiedCountTxt;//v
    [SerializeField] Text txtGift;//v
    public Text btnBackToMainTxt;
    #endregion
    #region animator
    [SerializeField] Animator star1Anim;//v
    [SerializeField] Animator star2Anim;//v
    [SerializeField] Animator star3Anim;//v
    #endregion
    #region Audio_Source
    [SerializeField] AudioSource winLoseAudioSource;//v
    [SerializeField] AudioSource star1Audio;//v
    [SerializeField] AudioSource star2Audio;//v
    [SerializeField] AudioSource star3Audio;//v
    #endregion
    #region Audio_Clip
    [SerializeField] AudioClip winSound;//v
    [SerializeField] AudioClip loseSound;//v
    #endregion
    #region Bool
    //pause
    bool isPlayingCharcater = false;
    /// <summary>
    /// It is set true by each open method and cleared together with all four isIn flags in
    /// backToMainMarket, so at most one isIn flag is true between those calls.
    /// </summary>
    public bool internalMarket = false;
    /// <summary>
    /// It guards finishGame so that coins, gifts and analytics are applied once, even if finishGame
    /// is called again.
    /// </summary>
    public bool isFinishGame = false;
    public bool isInProtoein = false;
    public bool isInLabaniyat = false;
    public bool isInTanagholat = false;
    public bool isInKhoshkbar = false;
    #endregion
    int isPaused; /*0=not paused,1=paused,2=InTransition*/
    /// <summary>
    /// It holds the eInternalCategory index last shown by activeObject, with -1 meaning none yet,
    /// so the next market can hide the previous customer panel.
    /// </summary>
    int prevCategoryActive = -1;

    /// <summary>
    /// Colliders are set from the stored level first, so the matching markets are clickable from
    /// the first frame.
    /// </summary>
    void Start()
    {
        manageColliderCategory();
        if (ObscuredPrefs.GetInt("isSeenCleanHelp", 0) == 1)
        {
            cleanBtn.SetActive(true);
        }
    }
    /// <summary>
    /// It only enables colliders and never disables them. For example, nowLevel 12 falls in the 8
    /// to 19 band, which turns on the protein, tanagholat and khoshkbar colliders but leaves
    /// labaniyat as it is in the scene. When the key is missing the default of 1 opens two markets.
    /// resumeGame calls this after pauseGame has turned all four off.
    /// </summary>
    void manageColliderCategory()
    {
        //active collider category
        if (ObscuredPrefs.GetInt("nowLevel", 1) < 8)
        {
            protoeinColider.SetActive(true);
            tanagholatColider.SetActive(true);
        }
        else if (ObscuredPrefs.GetInt("nowLevel", 1) >= 8 && ObscuredPrefs.GetInt("nowLevel", 1) < 20)
        {
            protoeinColider.SetActive(true);
            tanagholatColider.SetActive(true);
            khoshkbarColider.SetActive(true);
        }
        else if (ObscuredPrefs.GetInt("nowLevel", 1) >= 20)
        {
            protoeinColider.SetActive(true);
            tanagholatColider.SetActive(true);
            khoshkbarColider.SetActive(true);
            labaniyatColider.SetActive(true);
        }
    }
    /// <summary>
    /// Update keeps running when Time.timeScale is 0, so pauseGame and finishGame turn the market
    /// colliders off to keep clicks from opening a market.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            //test for markets
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The screen point is turned into a world ray, and a 2D raycast up to 100 units from
            // its origin returns only the first collider hit.
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 100);

            if (hit.collider != null)
            {
                // The tag of the hit collider, not its object, selects the market. A hit on an
                // untagged or differently tagged collider does nothing.
                if (hit.collider.CompareTag("Porotoein"))
                {
                    openProtein();
                }
                else if (hit.collider.CompareTag("Labaniyat"))
                {
                    openLabaniyat();
                }
                else if (hit.collider.CompareTag("Khoshkbar"))
                {
                    openKhoskbar();
                }
                else if (hit.collider.CompareTag("Tanagholat"))
                {
                    openTanagholat();
                }
            }

        }
    }
    /// <summary>
    /// Each open method follows the same order: store categoryType, set the flags, start
    /// activeObject after its delay, and show that category's customer panel at once.
    /// </summary>
    void openProtein()
    {
        ObscuredPrefs.SetInt("categoryType", (int)enumCategoryType.proteinCategory);
        internalMarket = true;
        isInProtoein = true;
        // activeObject waits 0.1 s before swapping panels, so the market change happens one delay
        // after the click.
        StartCoroutine(activeObject(porotoeinMarket, (int)eInternalCategory.protein));
        // The panel index comes from eInternalCategory, while the categoryType key uses
        // enumCategoryType, so the two enums must stay in step for each category.
        coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.protein].gameObject.SetActive(true);
    }
    void openTanagholat()
    {
        ObscuredPrefs.SetInt("categoryType", (int)enumCategoryType.tanaghol);
        internalMarket = true;
        isInTanagholat = true;
        StartCoroutine(activeObject(tanagholatMarket, (int)eInternalCategory.tanaghol));
        coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.tanaghol].gameObject.SetActive(true);
    }
    void openKhoskbar()
    {
        ObscuredPrefs.SetInt("categoryType", (int)enumCategoryType.Khoshkbar);
        internalMarket = true;
        isInKhoshkbar = true;
        StartCoroutine(activeObject(khoskbarMarket, (int)eInternalCategory.Khoshkbar));
        coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.Khoshkbar].gameObject.SetActive(true);
    }
    void openLabaniyat()
    {
        ObscuredPrefs.SetInt("categoryType", (int)enumCategoryType.labaniyatCategory);
        internalMarket = true;
        isInLabaniyat = true;
        // For this market, eInternalCategory.liquidMilk is the index used for both the panel and
        // activeObject. backToMainMarket and activeCustomer use the same index.
        StartCoroutine(activeObject(labaniyatMarket, (int)eInternalCategory.liquidMilk));
        scaleText.SetActive(true);
        //deactive every goods in category Labaniyat before used here .
        for (int i = 0; i < coreControll.goodRef.labaniyatGoodsShelf.Length; i++)
        {
            // Every labaniyat shelf good has its collider object turned off each time this market
            // opens, so goods start out unclickable here.
            coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(false);
        }
        coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.liquidMilk].gameObject.SetActive(true);
    }
    /// <summary>
    /// catNum picks which market's objects to hide, and the shared steps after the branches always
    /// run, even when no branch matches. The customer hidden in the delivery slot is looked up 0.2
    /// s later by deactiveInMarketCustomer, which is started first.
    /// </summary>
    public void backToMainMarket(int catNum)
    {
        //active category in main Market
        StartCoroutine(deactiveInMarketCustomer());
        // Resetting categoryType to panelMain means a later resumeGame will not reopen protein
        // through colliderGoods.
        ObscuredPrefs.SetInt("categoryType", (int)enumCategoryType.panelMain);
        if (catNum == (int)eInternalCategory.protein)
        {
            coreControll.preprationRef.btnTrashProtein.gameObject.SetActive(false);
            porotoeinMarket.SetActive(false);
            fullShelfInternalProtoeinBtn.SetActive(false);
            backToMainProtoeinBtn.SetActive(false);
            coreControll.preprationRef.dookhtMachineChildProtoein.enabled = false;
            coreControll.preprationRef.dookhtMachineProtoein.enabled = false;
            coreControll.preprationRef.timerProtein.timer.enabled = false;
            coreControll.preprationRef.timerProtein.clockHand.enabled = false;
            // The character slot comes from customerIndexActiveLastTime, and the order visuals
            // come from the prefab at customerNumberReadyToDeliver. activeCustomer turns the same
            // four order parts back on.
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.protein].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeProtoein].objCharacter.SetActive(false);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverProtoein].order.gameObject.SetActive(false);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverProtoein].orderCloud.enabled = false;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverProtoein].sprTimeToWaitParent.enabled=false;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverProtoein].sprTimeToWait.enabled=false;
            // While the core help has not been seen, leaving protein moves that help to its next
            // step.
            if (ObscuredPrefs.GetInt("isSeenCoreHelp", 0) == 0)
            {
                coreControll.coreHelpRef.nextStepLvl1();
            }
        }
        else if (catNum == (int)eInternalCategory.liquidMilk)
        {
            coreControll.preprationRef.btnTrashLabaniyat.gameObject.SetActive(false);
            coreControll.preprationRef.streachMachineLabaniyat.enabled = false;
            coreControll.preprationRef.streachMachineLabaniyatChild.enabled = false;
            coreControll.preprationRef.timerLabaniyat.timer.enabled = false;
            coreControll.preprationRef.timerLabaniyat.clockHand.enabled = false;
            labaniyatMarket.SetActive(false);
            fullShelfInternalLabaniyatBtn.SetActive(false);
            backToMainLabaniyatBtn.SetActive(false);
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.liquidMilk].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeLabaniyat].objCharacter.SetActive(false);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverLabaniyat].order.gameObject.SetActive(false);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverLabaniyat].orderCloud.enabled = false;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverLabaniyat].sprTimeToWaitParent.enabled = false;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverLabaniyat].sprTimeToWait.enabled = false;
        }
        else if (catNum == (int)eInternalCategory.Khoshkbar)
        {
            coreControll.preprationRef.btnTrashKhoshkbar.gameObject.SetActive(false);
            khoskbarMarket.SetActive(false);
            fullShelfInternalKhoshkbarBtn.SetActive(false);
            backToMainKhoshkbarBtn.SetActive(false);
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.Khoshkbar].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeKhoshkbar].objCharacter.SetActive(false);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverKhoshkbar].order.gameObject.SetActive(false);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverKhoshkbar].orderCloud.enabled = false;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverKhoshkbar].sprTimeToWaitParent.enabled = false;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverKhoshkbar].sprTimeToWait.enabled = false;
        }
        else if (catNum == (int)eInternalCategory.tanaghol)
        {
            coreControll.preprationRef.btnTrashTanagholat.gameObject.SetActive(false);
            tanagholatMarket.SetActive(false);
            fullShelfInternalTanagholatBtn.SetActive(false);
            backToMainTanagholatBtn.SetActive(false);
            coreControll.preprationRef.dookhtMachineTanagholat.enabled = false;
            coreControll.preprationRef.dookhtMachineChildTanagholat.enabled = false;
            coreControll.preprationRef.timerTangholat.timer.enabled = false;
            coreControll.preprationRef.timerTangholat.clockHand.enabled = false;
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.tanaghol].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeTanagholat].objCharacter.SetActive(false);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverTanagholat].order.gameObject.SetActive(false);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverTanagholat].orderCloud.enabled = false;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverTanagholat].sprTimeToWaitParent.enabled = false;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverTanagholat].sprTimeToWait.enabled = false;
        }

        // These steps run for every catNum. They restore the main market and clear all four isIn
        // flags, whichever market was open.
        coreControll.preprationRef.wrongGoods.SetActive(false);
        menuCore.SetActive(false);
        if (ObscuredPrefs.GetInt("isSeenCleanHelp", 0) == 1)
        {
            cleanBtn.SetActive(true);
        }
        mainMarket.SetActive(true);
        // The scale text is shown only by openLabaniyat, but it is hidden here on every return.
        scaleText.gameObject.SetActive(false);
        coreControll.assitantRef.charchaterParent.SetActive(false);
        internalMarket = false;
        isInProtoein = false;
        isInLabaniyat = false;
        isInKhoshkbar = false;
        isInTanagholat = false;

        // The loop runs over exactly four coin sprites, so coinSprite must have at least four
        // entries. activeObject turns the same four back on.
        for (int i = 0; i < 4; i++)
        {
            coreControll.incomeRef.coinSprite[i].enabled = false;
        }
    }
    /// <summary>
    /// The 0.2 s delay lets the back transition start before the delivered customer disappears. An
    /// indexCustomerDeliver of -1 means there is nothing to hide.
    /// </summary>
    IEnumerator deactiveInMarketCustomer()
    {
        yield return new WaitForSeconds(0.2f);

        if (coreControll.customerRef.indexCustomerDeliver!=-1)
        {
            Debug.Log("deactive cusotmer : "+ coreControll.customerRef.indexCustomerDeliver);
            coreControll.customerRef.tempCustomerInternal[coreControll.customerRef.indexCustomerDeliver].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// After the 0.1 s delay it hides the previous category's customer panel, switches from the
    /// main market to marketObject, and then enables the tools for categoryNum. Timer visuals
    /// return only when that timer is still timing. A categoryNum that matches no branch still gets
    /// the shared panel swap and coin sprites.
    /// </summary>
    public IEnumerator activeObject(GameObject marketObject, int categoryNum)
    {
        // delay transition
        yield return new WaitForSeconds(0.1f);
        // On the first call prevCategoryActive is -1, so no earlier panel is hidden.
        if (prevCategoryActive!=-1)
        {
            coreControll.customerRef.panelCustomerInMarket[prevCategoryActive].gameObject.SetActive(false);
        }
        marketObject.SetActive(true);
        menuCore.SetActive(true);
        cleanBtn.SetActive(false);
        mainMarket.SetActive(false);
        // The customer count is shown before prevCategoryActive is updated and before the branch
        // restores or brings in a customer.
        coreControll.customerRef.showCountCustomer(categoryNum);
        prevCategoryActive=categoryNum;
        if (categoryNum == (int)eInternalCategory.protein)
        {
            coreControll.preprationRef.btnTrashProtein.gameObject.SetActive(true);
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.protein].gameObject.SetActive(true);
            coreControll.preprationRef.dookhtMachineChildProtoein.enabled = true;
            coreControll.preprationRef.dookhtMachineProtoein.enabled = true;
            if (coreControll.preprationRef.timerProtein.timing)
            {
                coreControll.preprationRef.timerProtein.timer.enabled = true;
                coreControll.preprationRef.timerProtein.clockHand.enabled = true;
            }
            // If the category's last customer slot is still active in the hierarchy,
            // activeCustomer restores its visuals; otherwise the customer controller is asked to
            // bring a new customer in.
            if (coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.protein].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeProtoein].gameObject.activeInHierarchy==true)
            {
                Debug.Log("protein : active in market");
                activeCustomer(categoryNum);
            }
            else
            {
                Debug.Log("protein : deactive in market");
                coreControll.customerRef.customerComeInInternalMarket((int)eInternalCategory.protein);
            }
            
            // The full shelf button appears only once its help has been seen, while the back
            // button always appears.
            if(ObscuredPrefs.GetInt("isSeenFullShelfHelp", 0) == 1)
            {
                fullShelfInternalProtoeinBtn.SetActive(true);
            }            
            backToMainProtoeinBtn.SetActive(true);
            // The assistant character is shown only when that category's assistant flag is set.
            if (coreControll.assitantRef.assistantPro)
            {
                coreControll.assitantRef.charchaterParent.SetActive(true);
            }
            
        }
        else if (categoryNum == (int)eInternalCategory.liquidMilk)
        {
            coreControll.preprationRef.btnTrashLabaniyat.gameObject.SetActive(true);
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.liquidMilk].gameObject.SetActive(true);
            coreControll.preprationRef.streachMachineLabaniyat.enabled = true;
            coreControll.preprationRef.streachMachineLabaniyatChild.enabled = true;
            if (coreControll.preprationRef.timerLabaniyat.timing)
            {
                coreControll.preprationRef.timerLabaniyat.timer.enabled = true;
                coreControll.preprationRef.timerLabaniyat.clockHand.enabled = true;
            }
            if (coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.liquidMilk].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeLabaniyat].gameObject.activeInHierarchy == true)
            {
                Debug.Log("labaniyat : active in market");
                activeCustomer(categoryNum);
            }
            else
            {
                Debug.Log("labaniyat : deactive in market");
                coreControll.customerRef.customerComeInInternalMarket((int)eInternalCategory.liquidMilk);
            }
            
            if (ObscuredPrefs.GetInt("isSeenFullShelfHelp", 0) == 1)
            {
                fullShelfInternalLabaniyatBtn.SetActive(true);
            }            
            backToMainLabaniyatBtn.SetActive(true);
            if (coreControll.assitantRef.assistantLab)
            {
                coreControll.assitantRef.charchaterParent.SetActive(true);
            }
        }
        else if (categoryNum == (int)eInternalCategory.Khoshkbar)
        {
            // Khoshkbar has no machine or timer to turn back on, only the trash button, the panel
            // and the customer.
            coreControll.preprationRef.btnTrashKhoshkbar.gameObject.SetActive(true);
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.Khoshkbar].gameObject.SetActive(true);
            if (coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.Khoshkbar].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeKhoshkbar].gameObject.activeInHierarchy == true)
            {
                Debug.Log("khoshkbar : active in market");
                activeCustomer(categoryNum);
            }
            else
            {
                Debug.Log("khoshkbar : deactive in market");
                coreControll.customerRef.customerComeInInternalMarket((int)eInternalCategory.Khoshkbar);
            }
           
            if (ObscuredPrefs.GetInt("isSeenFullShelfHelp", 0) == 1)
            {
                fullShelfInternalKhoshkbarBtn.SetActive(true);
            }            
            backToMainKhoshkbarBtn.SetActive(true);
            if (coreControll.assitantRef.assistantKho)
            {
                coreControll.assitantRef.charchaterParent.SetActive(true);
            }
        }
        else if (categoryNum == (int)eInternalCategory.tanaghol)
        {
            coreControll.preprationRef.btnTrashTanagholat.gameObject.SetActive(true);
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.tanaghol].gameObject.SetActive(true);
            coreControll.preprationRef.dookhtMachineTanagholat.enabled = true;
            coreControll.preprationRef.dookhtMachineChildTanagholat.enabled = true;
            if (coreControll.preprationRef.timerTangholat.timing)
            {
                coreControll.preprationRef.timerTangholat.timer.enabled = true;
                coreControll.preprationRef.timerTangholat.clockHand.enabled = true;
            }
            
            if (coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.tanaghol].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeTanagholat].gameObject.activeInHierarchy == true)
            {
                Debug.Log("tanagholat : active in market");
                activeCustomer(categoryNum);
            }
            else
            {
                Debug.Log("tanagholat : deactive in market");
                coreControll.customerRef.customerComeInInternalMarket((int)eInternalCategory.tanaghol);
            }
            
            if (ObscuredPrefs.GetInt("isSeenFullShelfHelp", 0) == 1)
            {
                fullShelfInternalTanagholatBtn.SetActive(true);
            }
            backToMainTanagholatBtn.SetActive(true);
            if (coreControll.assitantRef.assistantTan)
            {
                coreControll.assitantRef.charchaterParent.SetActive(true);
            }
        }
        // The four coin sprites are re-enabled for every category, mirroring the loop in
        // backToMainMarket.
        for (int i = 0; i < 4; i++)
        {
            coreControll.incomeRef.coinSprite[i].enabled = true;
        }
    }
    /// <summary>
    /// Timers, tool sounds, colliders, market panels and customers are shut down on every call,
    /// before the isFinishGame guard. Only the first call decides win or lose from incomeRef.star1
    /// and writes coins and flags.
    /// </summary>
    public void finishGame()
    {
        coreControll.timeRef.stop();
        coreControll.audioManager.DisableToolsSound();
        marketCollider(false);
        DeactivePanelMarket();
        DeactiveCharacter();
        finishPanel.gameObject.SetActive(true);
        if (!isFinishGame)
        {
            isFinishGame = true;

            // Earning the first star counts as a win. Its sound, panel and coin count are run by
            // starAnimation, while the lose branch does these directly.
            if (coreControll.incomeRef.star1)
            {
                StartCoroutine(starAnimation());
                txtWin.gameObject.SetActive(true);
                txtLose.gameObject.SetActive(false);
                customerSatisfiedCountTxt.text = ArabicFixer.Fix(coreControll.customerRef.customerSatisfiedCount.ToString(), false, true);
                // The unsatisfied count is derived rather than tracked. For example, with 10
                // customers in the level and 7 satisfied, it stores and shows 3.
                coreControll.customerRef.customerUnsatisfiedCount = coreControll.customerRef.countOfCustomerInEachLvl - coreControll.customerRef.customerSatisfiedCount;
                customerUnsatisfiedCountTxt.text = ArabicFixer.Fix(coreControll.customerRef.customerUnsatisfiedCount.ToString(), false, true);

                // The level's totalIncome is added to the stored coin total. When the key is
                // missing, the sum starts from 10.
                ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin", 10) + coreControll.incomeRef.totalIncome);

                int nowLevel = ObscuredPrefs.GetInt("nowLevel", 1);
                // The level gift is paid only on multiples of 5 and only once. For example, on
                // level 10 with an entry paying 50, the coin total rises by 50 and giftLevel10 is
                // set, so a replay pays nothing. If no entry matches, the flag stays unset.
                if (nowLevel % 5 == 0 && !ObscuredPrefs.GetBool("giftLevel" + nowLevel, false))
                {
                    for (int i = 0; i < giftLevel.Length; i++)
                    {
                        if (giftLevel[i].level == nowLevel)
                        {
                            ObscuredPrefs.SetBool("giftLevel" + nowLevel, true);
                            ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin", 10) + giftLevel[i].gift);
                            txtGift.text = giftLevel[i].gift.ToString();
                            break;
                        }
                    }
                }
                Debug.Log("now LEVEL:" + nowLevel);
                // The gift button is hidden first, so setGift decides whether it shows again. The
                // giftFinish key limits that call to the first win of each level.
                finishGift.btnGift.gameObject.SetActive(false);
                if (!ObscuredPrefs.GetBool("giftFinish" + nowLevel, false))
                {
                    ObscuredPrefs.SetBool("giftFinish" + nowLevel, true);
                    finishGift.setGift();
                }
            }
            else
            {
                finishPanel.gameObject.SetActive(true);
                winLoseAudioSource.clip = loseSound;
                winLoseAudioSource.Play();
                txtLose.gameObject.SetActive(true);
                txtWin.gameObject.SetActive(false);

                // On a loss the coin counter starts at once, without starAnimation's delays.
                StartCoroutine(counterCoin(coreControll.incomeRef.totalIncome, coreControll.incomeRef.totalIncomeTxt));
                customerSatisfiedCountTxt.text = ArabicFixer.Fix(coreControll.customerRef.customerSatisfiedCount.ToString(), false, true);
                coreControll.customerRef.customerUnsatisfiedCount = coreControll.customerRef.countOfCustomerInEachLvl - coreControll.customerRef.customerSatisfiedCount;
                customerUnsatisfiedCountTxt.text = ArabicFixer.Fix(coreControll.customerRef.customerUnsatisfiedCount.ToString(), false, true);
                // A loss still adds totalIncome to the coin total.
                ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin", 10) + coreControll.incomeRef.totalIncome);
                // Because coin was written on the line before, the stored total is sent as the
                // score of the Fail progression event, and the 5000 default does not apply.
                GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Lvl " + ObscuredPrefs.GetInt("nowLevel", 1) , ObscuredPrefs.GetInt("coin", 5000));
            }
        }
    }
    /// <summary>
    /// All four colliders are switched together, regardless of level. manageColliderCategory is the
    /// method that restores only the ones the level allows.
    /// </summary>
    void marketCollider(bool status)
    {
        //deactive every collider market
        protoeinColider.SetActive(status);
        labaniyatColider.SetActive(status);
        khoshkbarColider.SetActive(status);
        tanagholatColider.SetActive(status);
    }
    /// <summary>
    /// On resume (status true), when categoryType is protein, this reopens the protein section;
    /// on pause it does nothing.
    /// </summary>
    void colliderGoods(bool status)
    {
        if (status && ObscuredPrefs.GetInt("categoryType") == (int)enumCategoryType.proteinCategory)
        {
            openProtein();
        }
    }
    /// <summary>
    /// At the end of the level this hides every market, its trash and back buttons, the
    /// notification button and the assistant animator, whichever market was open.
    /// </summary>
    void DeactivePanelMarket()
    {
        porotoeinMarket.SetActive(false);
        labaniyatMarket.SetActive(false);
        khoskbarMarket.SetActive(false);
        tanagholatMarket.SetActive(false);
        proteinDontDeactive.SetActive(false);
        tangholatDontDeactive.SetActive(false);
        labaniyatDontDeactive.SetActive(false);
        coreControll.preprationRef.btnTrashKhoshkbar.gameObject.SetActive(false);
        coreControll.preprationRef.btnTrashLabaniyat.gameObject.SetActive(false);
        coreControll.preprationRef.btnTrashProtein.gameObject.SetActive(false);
        coreControll.preprationRef.btnTrashTanagholat.gameObject.SetActive(false);
        backToMainKhoshkbarBtn.SetActive(false);
        backToMainLabaniyatBtn.SetActive(false);
        backToMainProtoeinBtn.SetActive(false);
        backToMainTanagholatBtn.SetActive(false);
        btnBackToMainNotif.SetActive(false);
        coreControll.assitantRef.assistantAnimatorInternalMarket.gameObject.SetActive(false);
    }
    /// <summary>
    /// The exit coroutine is run by this MonoBehaviour, so it stops if this object is disabled. The
    /// panel loop assumes at least four customer panels.
    /// </summary>
    void DeactiveCharacter()
    {
        StartCoroutine(coreControll.customerRef.exitWhenLevelDone());
        for (int i = 0; i < 4; i++)
        {
            coreControll.customerRef.panelCustomerInMarket[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// For a full three-star win the timeline is 1 s to the win sound and panel, 0.5 s to the
    /// confetti, 1 s to the start of the coin count, then 0.5 s before each earned star's particle
    /// and sound, about 4 s in total.
    /// </summary>
    IEnumerator starAnimation()
    {
        yield return new WaitForSeconds(1f);
        winLoseAudioSource.clip = winSound;
        winLoseAudioSource.Play();
        //panelComponent
        finishPanel.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        conffeti.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        StartCoroutine(counterCoin(coreControll.incomeRef.totalIncome, coreControll.incomeRef.totalIncomeTxt));
        if (coreControll.incomeRef.star1)
        {
            star1.gameObject.SetActive(true);
            star1Anim.Play("star1");
            yield return new WaitForSeconds(0.5f);
            star1Particle.gameObject.SetActive(true);
            star1Audio.Play();

        }
        if (coreControll.incomeRef.star2)
        {
            star2.gameObject.SetActive(true);
            star2Anim.Play("star2");
            yield return new WaitForSeconds(0.5f);
            star2Particle.gameObject.SetActive(true);
            star2Audio.Play();
            // Each new star sound stops the earlier ones, so only the latest star's audio keeps
            // playing.
            star1Audio.Stop();
        }
        if (coreControll.incomeRef.star3)
        {
            star3.gameObject.SetActive(true);
            star3Anim.Play("star3");
            yield return new WaitForSeconds(0.5f);
            star3Particle.gameObject.SetActive(true);
            star3Audio.Play();
            star2Audio.Stop();
            star1Audio.Stop();
        }
    }
    /// <summary>
    /// The count rises by 3 for each 0.01 s wait and can overshoot before it is clamped. For
    /// coinCount 10 it shows 3, 6, 9, 12 and then 10. A coinCount of 0 or less skips the loop, and
    /// the last line always leaves coinCount as the shown text.
    /// </summary>
    public IEnumerator counterCoin(int coinCount, Text txtShow)
    {
        int displayScore = 0;
        while (displayScore < coinCount)
        {
            if (displayScore!=coinCount)
            {
                yield return new WaitForSeconds(0.01f);
                if (displayScore< coinCount)
                {
                    displayScore += 3;
                }
            }
        
            txtShow.text = ArabicFixer.Fix(displayScore.ToString(), false, true);
        }
        // After an overshoot this clamp sets the shown value back to coinCount.
        if (displayScore != coinCount)
        {
            displayScore = coinCount;
            txtShow.text = ArabicFixer.Fix(displayScore.ToString(), false, true);
        }
        displayScore = 0;
        txtShow.text = ArabicFixer.Fix(coinCount.ToString(), false, true);
    }
    /// <summary>
    /// start coundowner for calculate totalIncome
    /// </summary>
    public IEnumerator counterCoinTotal(int coinCount, Text txtShow)
    {
        // Steps of 3 follow the same pattern as counterCoin, but with a 0.001 s wait, which in
        // practice gives at most one step per frame. The text is set to coinCount only after an
        // overshoot or for a negative count. A count of 0 leaves the text unchanged.
        int displayScore = 0;
        while (displayScore < coinCount)
        {
            if (displayScore != coinCount)
            {
                yield return new WaitForSeconds(0.001f);
                if (displayScore < coinCount)
                {
                    displayScore += 3;
                }
            }

            txtShow.text = ArabicFixer.Fix(displayScore.ToString(), false, true);
        }
        if (displayScore != coinCount)
        {
            displayScore = coinCount;
            txtShow.text = ArabicFixer.Fix(displayScore.ToString(), false, true);

        }
        displayScore = 0;
    }
    /// <summary>
    /// Only the unpaused state 0 starts opening, so clicks during the 2 transition or while paused
    /// are ignored.
    /// </summary>
    public void openPanel(GameObject panel)
    {
        if (isPaused == 0)
        {
            isPaused = 2;
            StartCoroutine(openPanelIE(panel));
        }
    }
    /// <summary>
    /// The panel becomes active first, and time is frozen after the 0.5 s wait, which is measured
    /// in scaled time. Freezing first would stop the wait from ever ending.
    /// </summary>
    IEnumerator openPanelIE(GameObject panel)
    {
        panel.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        isPaused = 1;
        Time.timeScale = 0;
    }
    public void closePanel(GameObject panel)
    {
        StartCoroutine(closePanelIE(panel));
    }
    /// <summary>
    /// The 0.5 s wait uses scaled time, so the panel is hidden only while time is running.
    /// </summary>
    IEnumerator closePanelIE(GameObject panel)
    {
        yield return new WaitForSeconds(0.5f);
        panel.SetActive(false);
    }
    public void closePanelanim(Animator anim)
    {
        StartCoroutine(closePanelAnimIE(anim));
    }
    IEnumerator closePanelAnimIE(Animator anim)
    {
        // The time scale is restored before the wait; with timeScale still 0 the 0.5 s wait would
        // never finish and isPaused would stay set.
        Time.timeScale = 1;
        anim.Play("CloseAnim");
        yield return new WaitForSeconds(0.5f);
        isPaused = 0;
    }
    public void closeInternalPanel(GameObject panel)
    {
        panel.SetActive(false);
    }
    public void openInternalPanel(GameObject panel)
    {
        panel.SetActive(true);
    }
    /// <summary>
    /// It moves a paused state 1 into the transition state 2, so openPanel stays blocked until
    /// closePanelAnimIE resets the state to 0.
    /// </summary>
    public void ClosePanelMenu()
    {
        if (isPaused == 1)
        {
            isPaused = 2;
        }
    }
    public void go(string lName)
    {
        // Time.timeScale is global and is not reset by loading a scene, so it is set back to 1
        // before the scene change.
        Time.timeScale = 1;
        goToScene.btnGoToScene(lName);
        coreControll.audioRef.mainAudio.Play();
    }

    public void restartBtn()
    {
        // A missing life key counts as 5. With no lives left, the heart panel is shown instead of
        // reloading Core.
        if (ObscuredPrefs.GetInt("life", 5) > 0)
        {
            goToScene.btnGoToScene("Core");
        }
        else
        {
            panelHeart.SetActive(true);
        }
    }

    //event buttons
    public void pauseGame()
    {
        // It records whether character audio was playing so that resumeGame restarts it only in
        // that case.
        isPlayingCharcater = coreControll.audioManager.characterAudio.isPlaying;
        coreControll.audioManager.characterAudio.Pause();
        // Before manageToolsSound(true) runs, isPlayingTools is replaced by a new all-false array
        // of the same length as tools.
        coreControll.audioManager.isPlayingTools = new bool[coreControll.audioManager.tools.Length];
        coreControll.audioManager.manageToolsSound(true);
        // All colliders go off so that Update's raycast, which still runs at timeScale 0, cannot
        // open a market. colliderGoods(false) does nothing.
        marketCollider(false);
        colliderGoods(false);
        Time.timeScale = 0;
    }
    
    public void resumeGame()
    {
        // Time is restored first, then the tools and the level-gated colliders. colliderGoods
        // reopens protein only when the stored categoryType is still protein.
        Time.timeScale = 1;
        if (isPlayingCharcater==true)
        {
            coreControll.audioManager.characterAudio.Play();
        }
        coreControll.audioManager.manageToolsSound(false);
        manageColliderCategory();
        colliderGoods(true);
    }
    /// <summary>
    /// It mirrors the hiding in backToMainMarket for one category. The idle animation uses a
    /// two-step lookup, where the last active slot is mapped through customerIndexIn to a prefab
    /// index. The order cloud and timer parts belong to the prefab at customerNumberReadyToDeliver.
    /// </summary>
    public void activeCustomer(int categoryNumber)
    {
        //in internal market active customer
        if (categoryNumber == (int)eInternalCategory.protein)
        {          
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerIndexInProtoein[coreControll.customerRef.customerIndexActiveLastTimeProtoein]].animCustomer.Play("idleCustomerInMarket");
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.protein].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeProtoein].objCharacter.SetActive(true);
            // The order, its cloud and the two wait-time sprites are all turned back on together;
            // if one were left off, the customer would come back with part of its order display
            // missing.
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverProtoein].order.gameObject.SetActive(true);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverProtoein].orderCloud.enabled = true;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverProtoein].sprTimeToWaitParent.enabled=true;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverProtoein].sprTimeToWait.enabled=true;
        }
        else if (categoryNumber == (int)eInternalCategory.liquidMilk)
        {            
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerIndexInLabaniyat[coreControll.customerRef.customerIndexActiveLastTimeLabaniyat]].animCustomer.Play("idleCustomerInMarket");
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.liquidMilk].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeLabaniyat].objCharacter.SetActive(true);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverLabaniyat].order.gameObject.SetActive(true);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverLabaniyat].orderCloud.enabled = true;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverLabaniyat].sprTimeToWaitParent.enabled=true;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverLabaniyat].sprTimeToWait.enabled=true;

        }
        else if (categoryNumber == (int)eInternalCategory.Khoshkbar)
        {
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerIndexInKhoshkbar[coreControll.customerRef.customerIndexActiveLastTimeKhoshkbar]].animCustomer.Play("idleCustomerInMarket");
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.Khoshkbar].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeKhoshkbar].objCharacter.SetActive(true);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverKhoshkbar].order.gameObject.SetActive(true);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverKhoshkbar].orderCloud.enabled = true;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverKhoshkbar].sprTimeToWaitParent.enabled=true;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverKhoshkbar].sprTimeToWait.enabled=true;

        }
        else if (categoryNumber == (int)eInternalCategory.tanaghol)
        {
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerIndexInTanagholat[coreControll.customerRef.customerIndexActiveLastTimeTanagholat]].animCustomer.Play("idleCustomerInMarket");
            coreControll.customerRef.panelCustomerInMarket[(int)eInternalCategory.tanaghol].listCustomers[coreControll.customerRef.customerIndexActiveLastTimeTanagholat].objCharacter.SetActive(true);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverTanagholat].order.gameObject.SetActive(true);
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverTanagholat].orderCloud.enabled = true;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverTanagholat].sprTimeToWaitParent.enabled=true;
            coreControll.customerRef.tempCustomerInternalMarketPrefab[coreControll.customerRef.customerNumberReadyToDeliverTanagholat].sprTimeToWait.enabled=true;
        }
        
    }
}
