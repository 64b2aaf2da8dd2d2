using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using Object = UnityEngine.Object;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// One instance drives all four stations. Most state is kept per category, but foodNumberqq and the
/// is* flags are shared: afterMove handles only the first set flag in its else-if chain, so a flag
/// raised while another is still pending waits for a later afterMove call.
/// </summary>
public class Preparation : MonoBehaviour
{
    /// <summary>
    /// Hub for the other controllers used here: goodRef for shelves and sprites, orderRef for the
    /// prepared order, customerRef for waiting customers, coreHelpRef for the help steps, incomeRef
    /// for prices, dataRef for level data and shared sprites, mainRef for the active station.
    /// </summary>
    public CoreController coreControll;
    /// <summary>
    /// Its isInLeft, isInCenter and isInRight flags decide in cut() whether a tap hits and which
    /// grade the cut gets.
    /// </summary>
    [SerializeField] private DetectEnter knifeDetectEnter;

    // حرکت چاقو
    [SerializeField] private float speedCut;
    /// <summary>
    /// The knife sweeps x from startPosCut to startPosCut + cutPathLenght and back, at a rate set
    /// by speedCut; see cuterMove.
    /// </summary>
    [SerializeField] private float cutPathLenght;
    [SerializeField] private float startPosCut;
    // مسیر جرکت چاقو
    [SerializeField] private Transform knifeCut;
    /// <summary>
    /// Static knife sprite, hidden while the strike animation plays in tapToCutIE.
    /// </summary>
    [SerializeField] private SpriteRenderer knifeCutSR;

    // تعداد بار کلیک کردن برای چپ کردن (پروتیین)
    private int tapToChopCounter;
    // تعداد ظروف در دسترس(خسکبار)
    private int foodPlaceInDeskCountKhoshkbar;
    // تعداد بار  دخت زدن با دخت زن
    private int tapToPunchCounter;
    // تعداد ظروف در دسترس(تنگلات)
    private int foodPlaceInDeskCountTanagholat;
    // تعداد تنگلات / خشکبار
    private int countTangholat;
    /// <summary>
    /// countTangholat and countKhoshkbar copy the desk counts when items are placed. They survive
    /// pakage resetting the desk counts to 0, so the deliver tap can still pass them to
    /// afterDeliver; delivery and trash set them back to 0.
    /// </summary>
    private int countKhoshkbar;
    /// <summary>
    /// Filled once in Start and used by useTrash; afterMove reads its own fresh copy instead.
    /// </summary>
    private int day;
    //مانده لبنیات
    private int[] remainProtoeinValue = new int[10];
    /// <summary>
    /// Stock left per shelf item, together with the protein array above. Sizes 10, 9, 10 and 17
    /// match the loops over each category's shelf. Start and fullShelf fill them from the ghafase*
    /// count prefs, and afterMove takes one unit per use before calling decressValue.
    /// </summary>
    private int[] remainLabaniyatValue = new int[9];
    private int[] remainKhoshkbarValue = new int[10];
    private int[] remainTanagholatValue = new int[17];
    /// <summary>
    /// Shelf index of the labaniyat item last stretched, passed to afterDeliver; -1 means none and
    /// is set after a delivery or trash.
    /// </summary>
    private int indexGoodsLabaniyat;

    /// <summary>
    /// Shelf index of the item last tapped. Update writes it and afterMove, stretchAnimation and
    /// ieAnimKhoskbar read it, so a new shelf tap changes what a pending step works on.
    /// </summary>
    public int foodNumberqq;

    /// <summary>
    /// While true, Update calls cuterMove every frame; afterMove sets it for a cut item and cut()
    /// clears it on a hit.
    /// </summary>
    private bool isCutActive;
    /// <summary>
    /// Each flag is raised by a shelf tap in Update and cleared by afterMove once handled.
    /// </summary>
    [HideInInspector] public bool isCut; //"true" that make move food script do action
    [HideInInspector] public bool isChop; //"true" that make move food script do action
    [HideInInspector] public bool isLabaniyat;  //"true" that make move food script do action
    [HideInInspector] public bool isKhoskbar;   //"true" that make move food script do action
    [HideInInspector] public bool isTanagholat; //"true" that make move food script do action

    /// <summary>
    /// Income of the current order per category code 0–3. Protein is assigned per item; labaniyat,
    /// khoshkbar and tanagholat add per unit or item; useTrash zeroes the entry.
    /// </summary>
    [HideInInspector] public int[] eachCategoryElemanIncome = new int[4];

    /// <summary>
    /// Units on the scale for the current labaniyat order, 0 to 4; weight raises it, pakage and
    /// trash reset it to 0.
    /// </summary>
    private float weightValue;

    [SerializeField] private SpriteRenderer foodToChopInDeskSprite, cutFoodSpriteReadyInPakage, foodToCutInDeskSprite, remainProtoeinFood, foodCutedReadyToPack;

    [SerializeField] private SpriteRenderer satlOnScale, zarfOnScale, elemanOnScaleTagSprite; //scale sprite 

    [SerializeField] private SpriteRenderer satlOnPakage, zarfOnPakage, elemanOnPakageTagSprite; //pakage sprite

    [SerializeField] private SpriteRenderer selefonOnElemanPakage;
    [SerializeField] private SpriteRenderer foodToPakageKhoshkbarSprite;
    //sprite chop in process
    [SerializeField]
    private SpriteRenderer[] chopSpritePreprationProtoein;
    //select sprite with food number sprite
    [SerializeField]
    private SpriteRenderer[] chopSpriteReadyProtoein;

    /// <summary>
    /// Two desk slots, filled in order at index foodPlaceInDeskCountKhoshkbar.
    /// </summary>
    [SerializeField] private SpriteRenderer[] khoshkbarFoodPlaceInDesk; // dish sprite in desk
    [SerializeField] private SpriteRenderer[] foodToPakageKhoshkbarChildSprite; //pakage sprite

    /// <summary>
    /// Three desk slots, filled in order at index foodPlaceInDeskCountTanagholat.
    /// </summary>
    [SerializeField] private SpriteRenderer[] tanagholatFoodPlaceInDesk; // dish sprite in desk
    [SerializeField] private SpriteRenderer[] foodToPakageTanagholatChildSprite;  //pakage sprite

    /// <summary>
    /// Four zarf pieces on the scale and four matching ones in the package, one per unit weighed.
    /// </summary>
    [SerializeField] private SpriteRenderer[] elemanInsideZarfOnScaleLabaniyat; // package sprite
    [SerializeField] private SpriteRenderer[] elemanInsideZarfPakageLabaniyat; // package sprite

    /// <summary>
    /// Piece sprite per chop item, indexed by shelf index − 4 because chop items start at index 4.
    /// </summary>
    public Sprite[] foodChopEachSprite;
    public Sprite[] remainProtoeinFoodSprite;
    public Sprite[] protoeinFoodSprite;
    public Sprite[] khoshkbarFoodSprite;
    public Sprite[] tanagholatFoodSprite;
    /// <summary>
    /// Sprite used by decressValue when a khoshkbar item is half used.
    /// </summary>
    public Sprite[] khoshkbarHalfFoodSprite;
    /// <summary>
    /// Satl fill stages indexed by units in it: 0 is what a freshly placed container shows, 1–4
    /// follow each unit weighed.
    /// </summary>
    public Sprite[] satlLabaniyatSprite;
    /// <summary>
    /// Tag sprite per satl item, indexed by shelf index.
    /// </summary>
    public Sprite[] satlTagOnScale;
    /// <summary>
    /// Zarf piece sprite, indexed by shelf index − 6.
    /// </summary>
    public Sprite[] labaniyatInZarfSprite;
    /// <summary>
    /// Cover sprite for the labaniyat package, picked in weight by container type.
    /// </summary>
    [SerializeField] private Sprite selefonZarf, selefonSatl, selefonSatlAsal;

    [SerializeField]
    private GameObject cutEleman, cutElemanInDesk, chopEleman;
    [SerializeField] private GameObject readyElemanPakageProtoein, cutElemanReadyPakage, pakageObjectInReadyElemanProtoein, chopElemanReadyPakage;

    [SerializeField] private GameObject weightEleman; // bronz plate
    [SerializeField] private GameObject elemanPlaceTanagholat; // dish place for pakage animation

    /// <summary>
    /// Right- and wrong-cut marks, each shown for 0.6 s after a cut tap.
    /// </summary>
    [SerializeField] private GameObject trueCut, falseCut;

    [SerializeField] private GameObject foodToPakagePorotoein;
    [SerializeField] private GameObject foodReadyToPakagePorotoeinColider;
    [SerializeField] private GameObject dookhtProtoein;

    [SerializeField] private GameObject foodToPakageLabaniyatSprite;
    [SerializeField] private GameObject readyElemanLabaniyat;

    [SerializeField] private GameObject foodToPakageTangholat;

    [SerializeField] private GameObject pakageObjectInReadyElemanTanagholat;
    [SerializeField] private GameObject readyElemanTanagholat;
    [SerializeField] private GameObject pakageForStaplerKhoshkbar; // filled pakage with food for punch

    [SerializeField] private GameObject dookhtTangholat;

    /// <summary>
    /// Deliver colliders are opened only when a machine finishes and the station's last active
    /// customer is still present; trash closes them.
    /// </summary>
    [SerializeField] private GameObject coliderTapToDeliverProtoein; // colider for deliver toward customer
    [SerializeField] private GameObject coliderTapToDeliverLabaniyat; // colider for deliver toward customer
    [SerializeField] private GameObject coliderTapToDeliverTangholat; // colider for deliver toward customer
    [SerializeField] private GameObject coliderTapToDeliverKhoshkbar; // colider for deliver toward customer

    [SerializeField] private GameObject pakageObjectInReadyElemanLabaniyat;

    /// <summary>
    /// The three container colliders (satl, zarf, satlAsal) that start a labaniyat order.
    /// </summary>
    public GameObject coliderStalLabaniyat;
    public GameObject coliderZarfLabaniyat;
    public GameObject coliderZarfAsal;

    /// <summary>
    /// Colliders of the desk packages; tapping one with tag readyPack runs pakage.
    /// </summary>
    public GameObject foodReadyToPakageTanagholatColider;
    public GameObject foodReadyToPakageKhoshkbarColider;
    public GameObject foodReadyToPakageLabaniyatColider;

    public GameObject elemanPlaceKhoshkbar; //dish place for pakage animation

    public GameObject wrongGoods;


    public SpriteRenderer dookhtMachineProtoein, dookhtMachineChildProtoein, dookhtMachineTanagholat, dookhtMachineChildTanagholat, streachMachineLabaniyat;
    public MeshRenderer streachMachineLabaniyatChild;

    /// <summary>
    /// Countdown UI per machine, opened with the "open" state and driven by ieChorno for the
    /// machine time.
    /// </summary>
    public Timer timerProtein, timerLabaniyat, timerTangholat;


    /// <summary>
    /// pressProtoein and pressTanagholat play "press", "pressup" and "idle"; the element animators
    /// move goods into packages in pakage.
    /// </summary>
    [SerializeField] private Animator stapler, foodCutReadyAnimator, foodChopReadyAnimator, tanagholatElemanAnimator, khoshkbarElemanAnimator, satlLabaniyatAnimator, zarfLabaniyatAnimator, pressProtoein, pressTanagholat;
    [SerializeField] private BoxCollider2D pakageForStaplerKhoshkbarColider;
    [SerializeField] private SkeletonAnimation stretchAnim;

    [SerializeField]
    private Text scaleText;
    [SerializeField] private AudioSource plasticAudio, mangeneAudio, chaghooAudio, chaghooChopAudio, satlComeAudio, zarfComeAudio, elemanAudio, dookhtAudio, deliver;

    /// <summary>
    /// Locked while a package animation or machine runs and unlocked when it ends, so a station
    /// can't be reset mid-animation.
    /// </summary>
    public Button btnTrashTanagholat, btnTrashKhoshkbar, btnTrashProtein, btnTrashLabaniyat;

    /// <summary>
    /// scaleEqual1 and scaleEqual8 are the local scales weight gives the zarf pieces, the first for
    /// item 8 and the second for items 6 and 7.
    /// </summary>
    public Vector3 scaleEqual1, scaleEqual8, scaleEqual0;

    /// <summary>
    /// Four local positions each, one per zarf piece: scaleTokhMorgh for item 8, scalePanir for
    /// items 6 and 7.
    /// </summary>
    public Vector3[] scaleTokhMorgh, scalePanir;
    /// <summary>
    /// Five entries per chop item counting from item 4, indexed (item − 4) × 5 + piece;
    /// rotationChop uses the same indexing.
    /// </summary>
    [SerializeField] private Vector3[] positionChop;
    [SerializeField] private Vector3[] rotationChop;

    /// <summary>
    /// Two tanagholat lists are kept: foodNumbersTanagholat is filled by place and handed to
    /// afterDeliver, while foodNumberTangholat is filled by setElemanSprite and handed to
    /// ChangeOrderQueue. foodNumbersKhsokbar is filled by place for afterDeliver.
    /// </summary>
    private List<int> foodNumbersTanagholat = new List<int>();
    private List<int> foodNumbersKhsokbar = new List<int>();
    private List<int> foodNumberTangholat = new List<int>();

    [SerializeField] private SkeletonAnimation knifeChopAnim, knifeCutAnim;

    /// <summary>
    /// Its values 0, 1 and 2 double as categoryType codes and as indices into
    /// eachCategoryElemanIncome: food for the protein station, dish for labaniyat, deliver for
    /// khoshkbar. Tanagholat has no member and is written as 3 throughout.
    /// </summary>
    private enum MarketAccessoriesType
    {
        food,
        dish,
        deliver,

    }

    /// <summary>
    /// Mechanic codes, passed as ints to setElemanSprite to pick how an item is shown.
    /// </summary>
    private enum mechanicType
    {
        cut,
        chop,
        weight,
        place,

    }

    /// <summary>
    /// Reads the daily-achievement day, updates the dayTask2 counter on days 23 and 28, and fills
    /// every stock slot with the saved count for its category, whether or not the item is unlocked.
    /// </summary>
    private void Start()
    {
        day = ObscuredPrefs.GetInt("dailyAchvDay", 1);
        // Day 23 sets dayTask2 to 1 outright while day 28 adds one to it; useTrash clears it again
        // on day 23.
        if (day == 23)
            ObscuredPrefs.SetInt("dayTask2", 1);
        else if (day == 28)
            ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2") + 1);
        // Each entry gets the same saved count; with ghafaseProteinCount unset every protein slot
        // starts at 2, so an item can be used twice before decressValue shows it empty.
        for (int i = 0; i < 10; i++)
        {
            remainProtoeinValue[i] = ObscuredPrefs.GetInt("ghafaseProteinCount", 2);
        }
        for (int i = 0; i < 9; i++)
        {
            remainLabaniyatValue[i] = ObscuredPrefs.GetInt("ghafaseLabaniatCount", 6);
        }
        for (int i = 0; i < 10; i++)
        {
            remainKhoshkbarValue[i] = ObscuredPrefs.GetInt("ghafaseKhoshkbarCount", 2);
        }
        for (int i = 0; i < 17; i++)
        {
            remainTanagholatValue[i] = ObscuredPrefs.GetInt("ghafaseTanagholatCount", 2);
        }
    }

    /// <summary>
    /// Polls for a left-button press each frame and dispatches on the tag of the collider hit.
    /// Protein and labaniyat tags are honoured only while categoryType matches; tapToPlace,
    /// tapToDokhtTan, tapToDeliver, readyPack and punch are checked for any category. The knife is
    /// moved every frame while a cut is active, whether or not a click happened.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The 2D raycast follows the camera ray from the pointer for up to 100 units and
            // returns the first 2D collider on it; on a miss the collider is null and the click is
            // ignored.
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 100);
            if (hit.collider != null)
            {
                // categoryType is read from prefs at each check rather than cached, so a station
                // switch takes effect on the next click.
                if (ObscuredPrefs.GetInt("categoryType", 0) == 0)
                {
                    if (hit.collider.CompareTag("chop"))
                    {
                        chop();
                    }
                    else if (hit.collider.CompareTag("cut"))
                    {
                        cut();
                    }
                    else if (hit.collider.CompareTag("tapToCut"))
                    {

                        // Only the first character of the collider name is parsed, so protein
                        // shelf indices run 0–9; a name not starting with a digit makes int.Parse
                        // throw.
                        foodNumberqq = int.Parse(hit.collider.name.Substring(0, 1));

                        // The flag is left for afterMove. The item's moving sprite is shown and
                        // all ten protein shelf colliders are closed, so no second item can be
                        // picked until trash or coliderManager reopens them.
                        isCut = true;
                        coreControll.goodRef.proteinGoodsShelf[foodNumberqq].moveSpriteRender.enabled = true;
                        coreControll.goodRef.proteinGoodsShelf[foodNumberqq].moveSpriteRender.gameObject.SetActive(true);
                        for (int i = 0; i < 10; i++)
                        {
                            coreControll.goodRef.proteinGoodsShelf[i].collider2D.gameObject.SetActive(false);
                        }
                    }
                    else if (hit.collider.CompareTag("tapToChop"))
                    {

                        foodNumberqq = int.Parse(hit.collider.name.Substring(0, 1));
                        isChop = true;
                        coreControll.goodRef.proteinGoodsShelf[foodNumberqq].moveSpriteRender.enabled = true;
                        coreControll.goodRef.proteinGoodsShelf[foodNumberqq].moveSpriteRender.gameObject.SetActive(
                                true);
                        // Lays out the five chop pieces for this item from its block in
                        // positionChop, e.g. item 6 uses entries 10–14. Only item 4 takes stored
                        // rotations; every other item is reset to no rotation so an earlier item 4
                        // layout does not carry over.
                        for (int i = 0; i < 5; i++)
                        {

                            chopSpritePreprationProtoein[i].transform.localPosition = positionChop[(foodNumberqq - 4) * 5 + i];
                            chopSpriteReadyProtoein[i].transform.localPosition = positionChop[(foodNumberqq - 4) * 5 + i];
                            if (foodNumberqq == 4)
                            {
                                chopSpritePreprationProtoein[i].transform.localRotation = Quaternion.Euler(rotationChop[(foodNumberqq - 4) * 5 + i]);
                                chopSpriteReadyProtoein[i].transform.localRotation = Quaternion.Euler(rotationChop[(foodNumberqq - 4) * 5 + i]);
                            }
                            else
                            {
                                chopSpritePreprationProtoein[i].transform.localRotation = Quaternion.Euler(Vector3.zero);
                                chopSpriteReadyProtoein[i].transform.localRotation = Quaternion.Euler(Vector3.zero);
                            }

                        }

                        for (int i = 0; i < 10; i++)
                        {
                            coreControll.goodRef.proteinGoodsShelf[i].collider2D.gameObject.SetActive(false);
                        }
                    }
                    else if (hit.collider.CompareTag("tapToDokhtPro"))
                    {
                        // The press time comes from the dastgahDokhtProteinTime pref, 6 s when
                        // unset, and also drives the protein timer.
                        StartCoroutine(pressMachineProtoeinAnimation(ObscuredPrefs.GetInt("dastgahDokhtProteinTime", 6)));
                    }
                }

                if (ObscuredPrefs.GetInt("categoryType", 0) == 1)
                {
                    if (hit.collider.CompareTag("satlLab"))
                    {
                        // Tapping a container puts it on the scale: setElemanSprite shows the satl
                        // or zarf, and coliderManager(false, 1, n) closes the container colliders
                        // and opens only the shelf items that fit container n, n being the first
                        // character of the name.
                        int foodNumber = int.Parse(hit.collider.name.Substring(0, 1));
                        setElemanSprite(foodNumber, (int)mechanicType.weight);
                        weightEleman.SetActive(true);
                        coliderManager(false, 1, foodNumber);
                        coliderZarfLabaniyat.SetActive(false);
                        satlComeAudio.Play();
                    }
                    else if (hit.collider.CompareTag("zarfLab"))
                    {
                        int foodNumber = int.Parse(hit.collider.name.Substring(0, 1));
                        setElemanSprite(foodNumber, (int)mechanicType.weight);
                        weightEleman.SetActive(true);
                        coliderManager(false, 1, foodNumber);
                        coliderStalLabaniyat.SetActive(false);
                        zarfComeAudio.Play();
                    }
                    else if (hit.collider.CompareTag("satlasl"))
                    {
                        int foodNumber = int.Parse(hit.collider.name.Substring(0, 1));
                        setElemanSprite(foodNumber, (int)mechanicType.weight);
                        weightEleman.SetActive(true);
                        coliderManager(false, 1, foodNumber);
                        coliderZarfAsal.SetActive(false);
                        satlComeAudio.Play();
                    }
                    else if (hit.collider.CompareTag("tapToWeight"))
                    {
                        // A weight tap counts only once a container is on the scale (weightEleman
                        // active) and the item still has stock; otherwise nothing happens.
                        if (weightEleman.activeInHierarchy)
                        {
                            foodNumberqq = int.Parse(hit.collider.name.Substring(0, 1));
                            if (remainLabaniyatValue[foodNumberqq] > 0)
                            {
                                isLabaniyat = true;
                                coreControll.goodRef.labaniyatGoodsShelf[foodNumberqq].moveSpriteRender.enabled = true;
                                coreControll.goodRef.labaniyatGoodsShelf[foodNumberqq].moveSpriteRender.gameObject.SetActive(true);
                                for (int i = 0; i < 9; i++)
                                {
                                    coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(false);
                                }
                            }
                        }
                    }
                    else if (hit.collider.CompareTag("tapToStretch"))
                    {
                        // foodNumberqq still holds the index from the last tapToWeight tap, so the
                        // stretch is run for the item last weighed.
                        StartCoroutine(stretchAnimation(foodNumberqq));
                    }
                }
                // tapToPlace is shared by khoshkbar and tanagholat shelves; categoryType 2 sends
                // it to khoshkbar and any other value to tanagholat.
                if (hit.collider.CompareTag("tapToPlace"))
                {
                    int foodNumber = int.Parse(hit.collider.name.Substring(0, 1));

                    if (ObscuredPrefs.GetInt("categoryType", 0) == 3)
                    {
                        // Tanagholat has 17 items, more than one digit covers, so a name starting
                        // with 1 is read with its second character: 1 plus a digit d gives 10 + d
                        // (e.g. "13" gives 13), while 1 followed by 'c' stays item 1.
                        if (foodNumber == 1)
                        {
                            string newFoodNumber = hit.collider.name.Substring(1, 1);
                            if (newFoodNumber != "c")
                            {
                                foodNumber = int.Parse(newFoodNumber) + 10;
                            }
                            else
                            {
                                foodNumber = 1;
                            }
                        }
                    }

                    // Records the index, raises the flag for afterMove, shows the moving sprite
                    // and closes all ten khoshkbar shelf colliders; afterMove reopens them.
                    if (ObscuredPrefs.GetInt("categoryType", 0) == 2)
                    {
                        Debug.Log("pre tap to place");
                        foodNumberqq = foodNumber;
                        isKhoskbar = true;
                        coreControll.goodRef.khoshkbarGoodsShelf[foodNumberqq].moveSpriteRender.enabled = true;
                        coreControll.goodRef.khoshkbarGoodsShelf[foodNumberqq].moveSpriteRender.gameObject.SetActive(true);
                        for (int i = 0; i < 10; i++)
                        {
                            coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // Same as the khoshkbar case over the 17 tanagholat shelf colliders, which
                        // afterMove reopens.
                        foodNumberqq = foodNumber;
                        isTanagholat = true;
                        coreControll.goodRef.tanagholatGoodsShelf[foodNumberqq].moveSpriteRender.enabled = true;
                        coreControll.goodRef.tanagholatGoodsShelf[foodNumberqq].moveSpriteRender.gameObject.SetActive(true);
                        for (int i = 0; i < 17; i++)
                        {
                            coreControll.goodRef.tanagholatGoodsShelf[i].collider2D.gameObject.SetActive(false);
                        }
                    }
                }
                else if (hit.collider.CompareTag("tapToDokhtTan"))
                {
                    // Unlike tapToDokhtPro, this tag is not tied to a categoryType value; its time
                    // comes from dastgahDokhtTanagholatTime, 6 s when unset.
                    StartCoroutine(pressMachineTanagholatAnimation(ObscuredPrefs.GetInt("dastgahDokhtTanagholatTime", 6)));
                }

                if (hit.collider.CompareTag("tapToDeliver"))
                {
                    Debug.Log("countTangholat:" + countTangholat + " countKhoshkbar:" + countKhoshkbar);
                    // Hands the desk counts, both item lists and the stretched labaniyat index to
                    // afterDeliver, then replaces the lists with new ones instead of clearing
                    // them, so the list objects passed in keep their items.
                    coreControll.customerRef.afterDeliver(countKhoshkbar, countTangholat, foodNumbersKhsokbar, foodNumbersTanagholat, indexGoodsLabaniyat);
                    foodNumbersKhsokbar = new List<int>();
                    foodNumbersTanagholat = new List<int>();
                    // -1 marks that no labaniyat item is stretched; trash sets the same value.
                    indexGoodsLabaniyat = -1;
                    countKhoshkbar = 0;
                    countTangholat = 0;
                    Debug.Log("countTangholat:" + countTangholat + " countKhoshkbar:" + countKhoshkbar);
                    // On a first play of level 20 (help unseen, nowLevel 20 and equal to maxLevel)
                    // a delivery advances the level-20 help; the same situation on level 8 instead
                    // keeps the ten khoshkbar shelf colliders closed.
                    if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0 &&
                        ObscuredPrefs.GetInt("nowLevel", 0) == 20 &&
                        ObscuredPrefs.GetInt("maxLevel", 1) == ObscuredPrefs.GetInt("nowLevel", 0))
                    {
                        Debug.Log("tahvil and next Step");
                        coreControll.coreHelpRef.nextStepLvl20();
                    }
                    else if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl8", 0) == 0 &&
                        ObscuredPrefs.GetInt("nowLevel", 0) == 8 &&
                        ObscuredPrefs.GetInt("maxLevel", 1) == ObscuredPrefs.GetInt("nowLevel", 0))
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(false);
                        }
                    }
                }
                else if (hit.collider.CompareTag("readyPack"))
                {
                    // pakage runs as a coroutine because its success branches wait for package
                    // animations.
                    StartCoroutine(pakage());
                }
                else if (hit.collider.CompareTag("punch"))
                {
                    punch();
                }
            }
        }

        // Runs every frame, not only on clicks, so the knife keeps sweeping until cut() clears
        // isCutActive.
        if (isCutActive) cuterMove();
    }
    /// <summary>
    /// Finishes a khoshkbar shelf move: afterMove runs first so the item is placed and counted at
    /// once, then the shelf item plays its "rikhtan" animation while the khoshkbar package collider
    /// is closed for about 0.37 s (0.1 + 0.27), after which the moving object is reset to the given
    /// position and hidden.
    /// </summary>
    public IEnumerator ieAnimKhoskbar(Move move, Vector3 scaleEqual0)
    {
        afterMove();
        // foodNumberqq is copied before the waits because a tap during them can overwrite the
        // shared field.
        int idFood = foodNumberqq;
        // Closing the package collider during the animation keeps a readyPack tap from packing
        // before the item has settled.
        foodReadyToPakageKhoshkbarColider.SetActive(false);
        yield return new WaitForSeconds(.1f);
        coreControll.goodRef.khoshkbarGoodsShelf[idFood].moveSpriteRender.GetComponent<Animator>().Play("rikhtan");
        yield return new WaitForSeconds(.27f);
        foodReadyToPakageKhoshkbarColider.SetActive(true);
        move.transform.localPosition = scaleEqual0;
        move.gameObject.SetActive(false);

        coreControll.goodRef.khoshkbarGoodsShelf[idFood].moveSpriteRender.gameObject.SetActive(false);
    }
    /// <summary>
    /// Completes a shelf move begun by a tap in Update: one is* flag is handled, checked in the
    /// order cut, chop, labaniyat, khoshkbar, tanagholat, and then cleared. Each branch sets up its
    /// station, takes one unit off the item's stock, redraws the shelf with decressValue and books
    /// income (labaniyat does so inside weight), advancing help steps and achievement counters on
    /// the way. With no flag set the call does nothing.
    /// </summary>
    public void afterMove()
    {
        // A fresh local copy of the day is read here and hides the field filled in Start.
        int day = ObscuredPrefs.GetInt("dailyAchvDay", 1);
        if (isCut)
        {
            elemanAudio.Play();
            cutEleman.SetActive(true);
            // isCutActive starts the knife sweep in Update; cut() stops it on a hit.
            isCutActive = true;
            setElemanSprite(foodNumberqq, (int)mechanicType.cut);

            // Decrement first, then pass the new count: decressValue hides the shelf sprite whose
            // index equals it, e.g. going from 2 to 1 hides renderer 1.
            remainProtoeinValue[foodNumberqq]--;
            decressValue(foodNumberqq, remainProtoeinValue[foodNumberqq], (int)MarketAccessoriesType.food);
            // Protein income is assigned rather than added, so the entry always holds the price of
            // the one item on the board.
            eachCategoryElemanIncome[(int)MarketAccessoriesType.food] = coreControll.incomeRef.protoeinIncome[foodNumberqq];
            knifeCut.gameObject.SetActive(true);
            isCut = false;
            if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl3", 0) == 0 &&
                   ObscuredPrefs.GetInt("nowLevel", 0) == 3)
            {
                coreControll.coreHelpRef.nextStepLvl3();
            }
        }
        else if (isChop)
        {
            Debug.Log("is chop");
            // Chopping items 7 or 8 adds to the mainAchv11 counter and, on day 6, to dayTask1.
            if (foodNumberqq == 7 || foodNumberqq == 8)
            {
                ObscuredPrefs.SetInt("mainAchv11", ObscuredPrefs.GetInt("mainAchv11", 0) + 1);
                if (day == 6)
                    ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
            }

            elemanAudio.Play();
            chopEleman.SetActive(true);
            setElemanSprite(foodNumberqq, (int)mechanicType.chop);


            remainProtoeinValue[foodNumberqq]--;
            decressValue(foodNumberqq, remainProtoeinValue[foodNumberqq], (int)MarketAccessoriesType.food);
            eachCategoryElemanIncome[(int)MarketAccessoriesType.food] = coreControll.incomeRef.protoeinIncome[foodNumberqq];
            isChop = false;
            if (ObscuredPrefs.GetInt("isSeenCoreHelp", 0) == 0)
            {
                coreControll.coreHelpRef.nextStepLvl1();
            }
        }
        else if (isLabaniyat)
        {
            ObscuredPrefs.SetInt("mainAchv20", ObscuredPrefs.GetInt("mainAchv20", 0) + 1);
            // weight adds one unit to the scale and books the labaniyat income; the stock is
            // lowered after it.
            weight(foodNumberqq);
            remainLabaniyatValue[foodNumberqq]--;
            decressValue(foodNumberqq, remainLabaniyatValue[foodNumberqq], (int)MarketAccessoriesType.dish);
            isLabaniyat = false;
            if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0 &&
                    foodNumberqq == 0)
            {
                coreControll.coreHelpRef.nextStepLvl20();
            }
        }
        else if (isKhoskbar)
        {
            ObscuredPrefs.SetInt("mainAchv13", ObscuredPrefs.GetInt("mainAchv13", 0) + 1);
            // All ten khoshkbar shelf colliders are reopened before place, because place closes
            // them again once the desk holds two items; in the reverse order a full desk would
            // stay open.
            for (int i = 0; i < 10; i++)
            {
                coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(true);
            }
            place((int)MarketAccessoriesType.deliver, foodNumberqq);

            remainKhoshkbarValue[foodNumberqq]--;
            decressValue(foodNumberqq, remainKhoshkbarValue[foodNumberqq], (int)MarketAccessoriesType.deliver);
            // Khoshkbar and tanagholat income accumulates per item, since one order collects
            // several placed items; useTrash zeroes it.
            eachCategoryElemanIncome[(int)MarketAccessoriesType.deliver] += coreControll.incomeRef.khoshkbarIncome[foodNumberqq];
            isKhoskbar = false;
            if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl8", 0) == 0)
            {
                coreControll.coreHelpRef.nextStepLvl8();
            }
        }
        else if (isTanagholat)
        {
            for (int i = 0; i < 17; i++)
            {
                coreControll.goodRef.tanagholatGoodsShelf[i].collider2D.gameObject.SetActive(true);
            }

            elemanAudio.Play();
            // 3 is the tanagholat category code, used here both for place and for decressValue.
            place(3, foodNumberqq);

            remainTanagholatValue[foodNumberqq]--;
            decressValue(foodNumberqq, remainTanagholatValue[foodNumberqq], 3);
            eachCategoryElemanIncome[3] += coreControll.incomeRef.tanagholatIncome[foodNumberqq];
            isTanagholat = false;
            if (ObscuredPrefs.GetInt("isSeenCoreHelp", 0) == 0)
            {
                coreControll.coreHelpRef.nextStepLvl1();
            }
        }

    }

    /// <summary>
    /// Runs the labaniyat stretch machine for item goodNumber: records it for delivery, picks a
    /// Spine clip ("animation2" above 5, "animation3" for item 4, "animation" otherwise), plays it
    /// under the labaniyat timer for dastgahStrechTime seconds with trash locked, then shows the
    /// wrapped package and opens the deliver collider if the last active labaniyat customer is
    /// still there. The level-20 help is advanced at the start and at the end.
    /// </summary>
    private IEnumerator stretchAnimation(int goodNumber)
    {
        if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0)
        {
            coreControll.coreHelpRef.nextStepLvl20();
        }
        float timeScale = 0;
        indexGoodsLabaniyat = goodNumber;
        string animationName;
        if (goodNumber > 5)
        {
            animationName = "animation2";
        }
        else if (goodNumber == 4)
        {
            animationName = "animation3";
        }
        else
        {
            animationName = "animation";
        }
        int timer = ObscuredPrefs.GetInt("dastgahStrechTime", 6);
        timerLabaniyat.timer.enabled = true;
        timerLabaniyat.clockHand.enabled = true;
        timerLabaniyat.animTimer.Play("open");
        StartCoroutine(timerLabaniyat.ieChorno(timer));
        // Speed is matched to the duration: timer × timeScale stays near 1.17 (6 × 0.194 ≈ 1.16, 4
        // × 0.298 ≈ 1.19, 2 × 0.583 ≈ 1.17), so a clip of fixed length played at this speed spans
        // about the whole wait.
        if (timer == 6)
        {
            timeScale = 0.194f;
        }
        else if (timer == 4)
        {
            timeScale = 0.298f;
        }
        else if (timer == 2)
        {
            timeScale = 0.583f;
        }
        btnTrashLabaniyat.interactable = false;
        foodToPakageLabaniyatSprite.SetActive(false);
        foodReadyToPakageLabaniyatColider.SetActive(false);
        stretchAnim.gameObject.SetActive(true);
        // Clearing the track and returning to the setup pose makes the clip start from its first
        // frame even if a previous stretch left the skeleton mid-pose.
        stretchAnim.state.ClearTrack(0);
        stretchAnim.skeleton.SetToSetupPose();
        stretchAnim.state.SetAnimation(0, animationName, false).TimeScale = timeScale;

        yield return new WaitForSeconds(ObscuredPrefs.GetInt("dastgahStrechTime", 6));
        deliver.Play();
        stretchAnim.gameObject.SetActive(false);
        stretchAnim.state.ClearTrack(0);
        stretchAnim.skeleton.SetToSetupPose();
        selefonOnElemanPakage.gameObject.SetActive(true);
        pakageObjectInReadyElemanLabaniyat.SetActive(true);
        // customerGoneInLabaniyat is indexed by the last active labaniyat customer; if that
        // customer has left, the deliver collider stays closed.
        if (!coreControll.customerRef.customerGoneInLabaniyat[coreControll.customerRef.customerIndexActiveLastTimeLabaniyat])
        {
            coliderTapToDeliverLabaniyat.SetActive(true);
        }
        btnTrashLabaniyat.interactable = true;
        if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0)
        {
            coreControll.coreHelpRef.nextStepLvl20();
        }
    }

    //--------------------------> protoein before process  animation 
    private IEnumerator pressMachineProtoeinAnimation(float time)
    {
        // Runs the protein press for time seconds: the timer opens and counts down, trash is
        // locked and the package sprite hidden while "press" plays with sound; then "pressup", a
        // 0.1 s pause and "idle" before the finished package appears and trash unlocks. The
        // deliver collider opens only if the last active protein customer is still present.
        if (ObscuredPrefs.GetInt("isSeenCoreHelp", 0) == 0)
        {
            coreControll.coreHelpRef.nextStepLvl1();
        }
        timerProtein.timer.enabled = true;
        timerProtein.clockHand.enabled = true;
        timerProtein.animTimer.Play("open");
        StartCoroutine(timerProtein.ieChorno(time));
        btnTrashProtein.interactable = false;
        foodToPakagePorotoein.SetActive(false);
        pressProtoein.Play("press");
        dookhtAudio.Play();
        yield return new WaitForSeconds(time);

        pressProtoein.Play("pressup");
        dookhtAudio.Stop();

        deliver.Play();
        yield return new WaitForSeconds(.1f);
        pressProtoein.Play("idle");
        pakageObjectInReadyElemanProtoein.SetActive(true);
        if (!coreControll.customerRef.customerGoneInProtoein[coreControll.customerRef.customerIndexActiveLastTimeProtoein])
        {
            coliderTapToDeliverProtoein.SetActive(true);
        }
        dookhtProtoein.SetActive(true);
        btnTrashProtein.interactable = true;
        if (ObscuredPrefs.GetInt("isSeenCoreHelp", 0) == 0)
        {
            coreControll.coreHelpRef.nextStepLvl1();
        }
    }
    /// <summary>
    /// Same sequence as the protein press, with the tanagholat timer, press animator, package,
    /// trash button and deliver collider.
    /// </summary>
    private IEnumerator pressMachineTanagholatAnimation(float time)
    {
        if (ObscuredPrefs.GetInt("isSeenCoreHelp", 0) == 0)
        {
            coreControll.coreHelpRef.nextStepLvl1();
        }

        timerTangholat.timer.enabled = true;
        timerTangholat.clockHand.enabled = true;
        timerTangholat.animTimer.Play("open");
        StartCoroutine(timerTangholat.ieChorno(time));
        btnTrashTanagholat.interactable = false;
        foodToPakageTangholat.SetActive(false);
        pressTanagholat.Play("press");
        dookhtAudio.Play();
        yield return new WaitForSeconds(time);

        pressTanagholat.Play("pressup");
        dookhtAudio.Stop();

        deliver.Play();
        yield return new WaitForSeconds(.1f);
        pressTanagholat.Play("idle");

        pakageObjectInReadyElemanTanagholat.SetActive(true);
        if (!coreControll.customerRef.customerGoneInTanagholat[coreControll.customerRef.customerIndexActiveLastTimeTanagholat])
        {
            coliderTapToDeliverTangholat.SetActive(true);
        }
        dookhtTangholat.SetActive(true);
        btnTrashTanagholat.interactable = true;
        if (ObscuredPrefs.GetInt("isSeenCoreHelp", 0) == 0)
        {
            coreControll.coreHelpRef.nextStepLvl1();
        }
    }

    //------------------->  tapToChop
    public void chop()
    {
        // Chopping responds only while an item lies on the board. Each tap plays the knife and
        // counts: taps 1–5 reveal pieces 0–4 in both the board and the package arrays, and the
        // sixth tap finishes the item, so a full chop takes six taps.
        if (foodToChopInDeskSprite.gameObject.activeInHierarchy)
        {
            tapToChopCounter++;
            StartCoroutine(tapToChopIE());
            if (tapToChopCounter == 1)
            {
                chopSpritePreprationProtoein[0].gameObject.SetActive(true);
                chopSpriteReadyProtoein[0].gameObject.SetActive(true);
            }
            else if (tapToChopCounter == 2)
            {
                chopSpritePreprationProtoein[1].gameObject.SetActive(true);
                chopSpriteReadyProtoein[1].gameObject.SetActive(true);
            }
            else if (tapToChopCounter == 3)
            {

                chopSpritePreprationProtoein[2].gameObject.SetActive(true);
                chopSpriteReadyProtoein[2].gameObject.SetActive(true);
            }
            else if (tapToChopCounter == 4)
            {
                chopSpritePreprationProtoein[3].gameObject.SetActive(true);
                chopSpriteReadyProtoein[3].gameObject.SetActive(true);
            }
            else if (tapToChopCounter == 5)
            {

                chopSpritePreprationProtoein[4].gameObject.SetActive(true);
                chopSpriteReadyProtoein[4].gameObject.SetActive(true);
            }
            else if (tapToChopCounter == 6)
            {
                tapToChopCounter = 5;
                // Finishing hides the whole item, opens the package collider and shows the ready
                // package; the counter returns to 0 for the next item.
                foodToChopInDeskSprite.gameObject.SetActive(false);
                foodReadyToPakagePorotoeinColider.SetActive(true);
                chopElemanReadyPakage.SetActive(true);
                tapToChopCounter = 0;
                // Chopped items carry value 0, unlike the cut grades 1–3 set in cut().
                coreControll.orderRef.protoeinValuePreprade = 0;
                if (ObscuredPrefs.GetInt("isSeenCoreHelp", 0) == 0)
                {
                    coreControll.coreHelpRef.nextStepLvl1();
                }
                knifeChopAnim.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Plays the "chagho-zarbe" strike for 0.3 s with sound, then switches back to "chagho"; each
    /// tap starts its own copy.
    /// </summary>
    private IEnumerator tapToChopIE()
    {
        knifeChopAnim.gameObject.SetActive(true);
        knifeChopAnim.AnimationName = "chagho-zarbe";
        chaghooChopAudio.Play();
        yield return new WaitForSeconds(0.3f);
        knifeChopAnim.AnimationName = "chagho";
    }
    //------------------->  Khoshkbar dokhtzan animation
    public void punch()
    {
        // Counts punch taps while the filled package is at the stapler. When the count reaches
        // manganePunch (8 when unset) the package is done: the counter resets, the finished
        // package shows and the deliver collider opens if the last active khoshkbar customer is
        // still there. Trash is locked on every tap and unlocked only at completion.
        if (pakageForStaplerKhoshkbar.activeInHierarchy)
        {
            tapToPunchCounter++;
            StartCoroutine(staplerAnimation());
            btnTrashKhoshkbar.interactable = false;
            if (tapToPunchCounter == ObscuredPrefs.GetInt("manganePunch", 8))
            {
                tapToPunchCounter = 0;
                pakageForStaplerKhoshkbar.SetActive(false);
                foodToPakageKhoshkbarSprite.gameObject.SetActive(true);
                if (!coreControll.customerRef.customerGoneInKhoshkbar[coreControll.customerRef.customerIndexActiveLastTimeKhoshkbar])
                {
                    coliderTapToDeliverKhoshkbar.SetActive(true);
                }

                if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl8", 0) == 0)
                {
                    coreControll.coreHelpRef.nextStepLvl8();
                }
                btnTrashKhoshkbar.interactable = true;
            }
        }
    }

    /// <summary>
    /// Plays the "mangene" strike with sound for 0.07 s, then returns the stapler to idle.
    /// </summary>
    private IEnumerator staplerAnimation()
    {
        stapler.Play("mangene");
        mangeneAudio.Play();
        yield return new WaitForSeconds(.07f);
        stapler.Play("idle");
    }

    //-------------------> belord takhte atoor
    public void cuterMove()
    {
        // PingPong bounces between 0 and cutPathLenght. E.g. speedCut 2, length 3, Time.time 2:
        // PingPong(4, 3) = 2, so x = startPosCut + 2. Time.time is absolute, so where the sweep
        // stands depends on the game clock, not on when the cut began.
        knifeCut.position = new Vector3(startPosCut + Mathf.PingPong(speedCut * Time.time, cutPathLenght), knifeCut.transform.position.y, 0);
    }

    //-------------------> protein cut
    public void cut()
    {
        // A tap counts only while the knife is in one of the detector zones; otherwise the
        // wrong-cut mark shows and the knife keeps moving. On a hit the sweep stops, the cut piece
        // is made ready to pack and the zone sets the grade: right 1, centre 2, left 3. Right is
        // tested first, so if several zones report at once the lowest grade wins.
        if (knifeDetectEnter.isInCenter || knifeDetectEnter.isInRight || knifeDetectEnter.isInLeft)
        {
            isCutActive = false;
            cutElemanInDesk.SetActive(false);
            foodReadyToPakagePorotoeinColider.SetActive(true);
            foodCutedReadyToPack.gameObject.SetActive(true);
            cutElemanReadyPakage.SetActive(true);
            // The order amount of the customer waiting at protein is read here and compared with
            // the grade further down.
            float protoeinValue = coreControll.dataRef.hyperDb.levelData[coreControll.dataRef.lvlNumber].dataCustomer[coreControll.customerRef.customerNumberReadyToDeliverProtoein].orderValue;
            if (knifeDetectEnter.isInRight)
            {

                coreControll.orderRef.protoeinValuePreprade = 1;
            }
            else if (knifeDetectEnter.isInCenter)
            {

                coreControll.orderRef.protoeinValuePreprade = 2;
            }
            else if (knifeDetectEnter.isInLeft)
            {

                coreControll.orderRef.protoeinValuePreprade = 3;
            }
            // Cut sprites are stored three per item, one per grade: index = item × 3 + grade − 1,
            // e.g. item 2 cut at the centre gives 2 × 3 + 2 − 1 = 7.
            foodCutedReadyToPack.sprite = coreControll.dataRef.protoeinCutMarketSprite[(coreControll.orderRef.protoeinFoodPreprade * 3) + (int)coreControll.orderRef.protoeinValuePreprade - 1];
            cutFoodSpriteReadyInPakage.sprite = coreControll.dataRef.protoeinCutMarketSprite[(coreControll.orderRef.protoeinFoodPreprade * 3) + (int)coreControll.orderRef.protoeinValuePreprade - 1];
            // Only items 0 and 1 leave a visible remainder on the board, picked with the same
            // three-per-item index.
            if (coreControll.orderRef.protoeinFoodPreprade == 0 || coreControll.orderRef.protoeinFoodPreprade == 1)
            {
                remainProtoeinFood.sprite = remainProtoeinFoodSprite[(coreControll.orderRef.protoeinFoodPreprade * 3) + (int)coreControll.orderRef.protoeinValuePreprade - 1];
                remainProtoeinFood.gameObject.SetActive(true);
            }

            StartCoroutine(tapToCutIE());
            // A grade other than the customer's order shows the wrong-cut mark, but the piece is
            // still prepared; a match shows the right-cut mark and may advance the level-3 help.
            if (coreControll.orderRef.protoeinValuePreprade != protoeinValue)
            {
                StartCoroutine(falseCutIE());
            }
            else
            {
                StartCoroutine(trueCutIE());
                if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl3", 0) == 0 &&
                   ObscuredPrefs.GetInt("nowLevel", 0) == 3)
                {
                    coreControll.coreHelpRef.nextStepLvl3();
                }
            }
        }
        else
        {
            StartCoroutine(falseCutIE());
        }
    }
    /// <summary>
    /// Hides the static knife sprite and plays the "satoor-zarbe" strike with sound for 0.5 s, then
    /// sets "satoor" and deactivates both the animation and the knife sprite object, re-enabling
    /// its renderer for next time.
    /// </summary>
    private IEnumerator tapToCutIE()
    {
        knifeCutSR.enabled = false;
        knifeCutSR.gameObject.SetActive(true);
        knifeCutAnim.gameObject.SetActive(true);
        knifeCutAnim.AnimationName = "satoor-zarbe";
        chaghooAudio.Play();
        yield return new WaitForSeconds(0.5f);
        knifeCutAnim.AnimationName = "satoor";
        knifeCutAnim.gameObject.SetActive(false);
        knifeCutSR.enabled = true;
        knifeCutSR.gameObject.SetActive(false);
    }
    //-------------> labaniyat weight
    public void weight(int coliderNumber)
    {
        // Adds one unit of item coliderNumber to the container on the scale, at most four. Items 6
        // and above go into the zarf as visible pieces of 100 gr each; items below 6 fill the satl
        // in steps of 0.5 Kg, item 4 using the satlAsal sprites. Each unit books the item's
        // income, and once the unit count equals the customer's first weight order the package
        // collider opens.
        if (weightValue < 4)
        {
            // The item's shelf collider is reopened on every call so it can be tapped for the next
            // unit; the fourth unit closes it again.
            coreControll.goodRef.labaniyatGoodsShelf[coliderNumber].collider2D.gameObject.SetActive(true);
            weightValue++;

            scaleText.text = weightValue.ToString();
            // orderRef keeps only the item weighed last, so mixing items leaves the newest one
            // recorded.
            coreControll.orderRef.labaniyatFoodPreprade = coliderNumber;
            if (coliderNumber >= 6)
            {

                if (weightValue == 1)
                {
                    // Under the level-20 help the package collider is closed 0.1 s later through
                    // disableForHelp; the delay lets the close land after the SetActive(true)
                    // calls later in this method.
                    if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0)
                    {
                        Debug.Log(">?>><");
                        StartCoroutine(disableForHelp(coreControll.preprationRef.foodReadyToPakageLabaniyatColider));
                    }

                    // The cover, positions and scales are set only with the first unit; later
                    // units only reveal pieces 1–3.
                    selefonOnElemanPakage.sprite = selefonZarf;
                    elemanInsideZarfOnScaleLabaniyat[0].sprite = labaniyatInZarfSprite[coliderNumber - 6];
                    elemanInsideZarfPakageLabaniyat[0].sprite = labaniyatInZarfSprite[coliderNumber - 6];
                    elemanInsideZarfOnScaleLabaniyat[0].gameObject.SetActive(true);
                    elemanInsideZarfPakageLabaniyat[0].gameObject.SetActive(true);
                    foodReadyToPakageLabaniyatColider.SetActive(true);
                    scaleText.text = "100 gr";
                    coreControll.orderRef.labaniyatValuePreprade = 1;

                    eachCategoryElemanIncome[(int)MarketAccessoriesType.dish] += coreControll.incomeRef.labaniyatIncome[coliderNumber];
                    // Item 8 uses the scaleTokhMorgh layout at scaleEqual1, the other zarf items
                    // the scalePanir layout at scaleEqual8, for both the scale and the package
                    // copies.
                    if (coliderNumber == 8)
                    {
                        elemanInsideZarfOnScaleLabaniyat[0].transform.localPosition = scaleTokhMorgh[0];
                        elemanInsideZarfOnScaleLabaniyat[1].transform.localPosition = scaleTokhMorgh[1];
                        elemanInsideZarfOnScaleLabaniyat[2].transform.localPosition = scaleTokhMorgh[2];
                        elemanInsideZarfOnScaleLabaniyat[3].transform.localPosition = scaleTokhMorgh[3];

                        elemanInsideZarfPakageLabaniyat[0].transform.localPosition = scaleTokhMorgh[0];
                        elemanInsideZarfPakageLabaniyat[1].transform.localPosition = scaleTokhMorgh[1];
                        elemanInsideZarfPakageLabaniyat[2].transform.localPosition = scaleTokhMorgh[2];
                        elemanInsideZarfPakageLabaniyat[3].transform.localPosition = scaleTokhMorgh[3];

                        elemanInsideZarfPakageLabaniyat[0].transform.localScale = scaleEqual1;
                        elemanInsideZarfPakageLabaniyat[1].transform.localScale = scaleEqual1;
                        elemanInsideZarfPakageLabaniyat[2].transform.localScale = scaleEqual1;
                        elemanInsideZarfPakageLabaniyat[3].transform.localScale = scaleEqual1;

                        elemanInsideZarfOnScaleLabaniyat[0].transform.localScale = scaleEqual1;
                        elemanInsideZarfOnScaleLabaniyat[1].transform.localScale = scaleEqual1;
                        elemanInsideZarfOnScaleLabaniyat[2].transform.localScale = scaleEqual1;
                        elemanInsideZarfOnScaleLabaniyat[3].transform.localScale = scaleEqual1;
                    }
                    else
                    {
                        elemanInsideZarfOnScaleLabaniyat[0].transform.localPosition = scalePanir[0];
                        elemanInsideZarfOnScaleLabaniyat[1].transform.localPosition = scalePanir[1];
                        elemanInsideZarfOnScaleLabaniyat[2].transform.localPosition = scalePanir[2];
                        elemanInsideZarfOnScaleLabaniyat[3].transform.localPosition = scalePanir[3];

                        elemanInsideZarfPakageLabaniyat[0].transform.localPosition = scalePanir[0];
                        elemanInsideZarfPakageLabaniyat[1].transform.localPosition = scalePanir[1];
                        elemanInsideZarfPakageLabaniyat[2].transform.localPosition = scalePanir[2];
                        elemanInsideZarfPakageLabaniyat[3].transform.localPosition = scalePanir[3];

                        elemanInsideZarfPakageLabaniyat[0].transform.localScale = scaleEqual8;
                        elemanInsideZarfPakageLabaniyat[1].transform.localScale = scaleEqual8;
                        elemanInsideZarfPakageLabaniyat[2].transform.localScale = scaleEqual8;
                        elemanInsideZarfPakageLabaniyat[3].transform.localScale = scaleEqual8;

                        elemanInsideZarfOnScaleLabaniyat[0].transform.localScale = scaleEqual8;
                        elemanInsideZarfOnScaleLabaniyat[1].transform.localScale = scaleEqual8;
                        elemanInsideZarfOnScaleLabaniyat[2].transform.localScale = scaleEqual8;
                        elemanInsideZarfOnScaleLabaniyat[3].transform.localScale = scaleEqual8;
                    }
                }
                else if (weightValue == 2)
                {
                    elemanInsideZarfOnScaleLabaniyat[1].sprite = labaniyatInZarfSprite[coliderNumber - 6];
                    elemanInsideZarfPakageLabaniyat[1].sprite = labaniyatInZarfSprite[coliderNumber - 6];
                    elemanInsideZarfOnScaleLabaniyat[1].gameObject.SetActive(true);
                    elemanInsideZarfPakageLabaniyat[1].gameObject.SetActive(true);
                    scaleText.text = "200 gr";
                    coreControll.orderRef.labaniyatValuePreprade = 2;
                    eachCategoryElemanIncome[(int)MarketAccessoriesType.dish] += coreControll.incomeRef.labaniyatIncome[coliderNumber];
                    if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0)
                    {
                        StartCoroutine(disableForHelp(coreControll.preprationRef.foodReadyToPakageLabaniyatColider));
                    }
                }
                else if (weightValue == 3)
                {
                    elemanInsideZarfOnScaleLabaniyat[2].sprite = labaniyatInZarfSprite[coliderNumber - 6];
                    elemanInsideZarfPakageLabaniyat[2].sprite = labaniyatInZarfSprite[coliderNumber - 6];
                    elemanInsideZarfOnScaleLabaniyat[2].gameObject.SetActive(true);
                    elemanInsideZarfPakageLabaniyat[2].gameObject.SetActive(true);
                    scaleText.text = "300 gr";
                    eachCategoryElemanIncome[(int)MarketAccessoriesType.dish] += coreControll.incomeRef.labaniyatIncome[coliderNumber];
                    coreControll.orderRef.labaniyatValuePreprade = 3;
                    if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0)
                    {
                        Debug.Log("300 gram amade shod");
                        // At 300 gr under the level-20 help, item 6's shelf collider is closed and
                        // the package collider opened so the help can move on.
                        coreControll.goodRef.labaniyatGoodsShelf[6].collider2D.gameObject.SetActive(false);
                        coreControll.preprationRef.foodReadyToPakageLabaniyatColider.SetActive(true);
                        coreControll.coreHelpRef.nextStepLvl20();
                    }
                }
                else
                {
                    elemanInsideZarfOnScaleLabaniyat[3].sprite = labaniyatInZarfSprite[coliderNumber - 6];
                    elemanInsideZarfPakageLabaniyat[3].sprite = labaniyatInZarfSprite[coliderNumber - 6];
                    elemanInsideZarfOnScaleLabaniyat[3].gameObject.SetActive(true);
                    elemanInsideZarfPakageLabaniyat[3].gameObject.SetActive(true);
                    scaleText.text = "400 gr";
                    eachCategoryElemanIncome[(int)MarketAccessoriesType.dish] += coreControll.incomeRef.labaniyatIncome[coliderNumber];
                    coreControll.orderRef.labaniyatValuePreprade = 4;
                    coreControll.goodRef.labaniyatGoodsShelf[coliderNumber].collider2D.gameObject.SetActive(false);
                }
            }
            else
            {
                Debug.Log("wight: " + weightValue);
                // Satl path: the satl shows the fill stage equal to the unit count on both scale
                // and package. The tag and cover are set only with the first unit, and item 4
                // (satlAsal) gets no tag.
                if (weightValue == 1) //for mast,panir,kare,tokhmorgh,labo,sir
                {
                    Debug.Log(coliderNumber);
                    if (coliderNumber == 4)
                    {
                        satlOnScale.sprite = coreControll.dataRef.satlAsalSprite[1];

                        satlOnPakage.sprite = coreControll.dataRef.satlAsalSprite[1];
                        selefonOnElemanPakage.sprite = selefonSatlAsal;
                    }
                    else
                    {
                        satlOnScale.sprite = satlLabaniyatSprite[1];

                        satlOnPakage.sprite = satlLabaniyatSprite[1];

                        elemanOnScaleTagSprite.gameObject.SetActive(true);
                        elemanOnPakageTagSprite.gameObject.SetActive(true);

                        elemanOnScaleTagSprite.sprite = satlTagOnScale[coliderNumber];
                        elemanOnPakageTagSprite.sprite = satlTagOnScale[coliderNumber];
                        selefonOnElemanPakage.sprite = selefonSatl;
                    }
                    foodReadyToPakageLabaniyatColider.SetActive(true);
                    coreControll.orderRef.labaniyatValuePreprade = 1;
                    eachCategoryElemanIncome[(int)MarketAccessoriesType.dish] += coreControll.incomeRef.labaniyatIncome[coliderNumber];
                    scaleText.text = "0.5 Kg";
                    if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0)
                    {
                        coreControll.coreHelpRef.nextStepLvl20();
                    }
                }
                else if (weightValue == 2)
                {
                    if (coliderNumber == 4)
                    {
                        satlOnScale.sprite = coreControll.dataRef.satlAsalSprite[2];

                        satlOnPakage.sprite = coreControll.dataRef.satlAsalSprite[2];
                    }
                    else
                    {
                        satlOnScale.sprite = satlLabaniyatSprite[2];

                        satlOnPakage.sprite = satlLabaniyatSprite[2];
                    }

                    coreControll.orderRef.labaniyatValuePreprade = 2;
                    eachCategoryElemanIncome[(int)MarketAccessoriesType.dish] += coreControll.incomeRef.labaniyatIncome[coliderNumber];
                    scaleText.text = "1 Kg";
                    if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0)
                    {
                        coreControll.coreHelpRef.nextStepLvl20();
                    }
                }
                else if (weightValue == 3)
                {
                    Debug.Log(coliderNumber);
                    if (coliderNumber == 4)
                    {
                        satlOnScale.sprite = coreControll.dataRef.satlAsalSprite[3];

                        satlOnPakage.sprite = coreControll.dataRef.satlAsalSprite[3];
                    }
                    else
                    {
                        satlOnScale.sprite = satlLabaniyatSprite[3];

                        satlOnPakage.sprite = satlLabaniyatSprite[3];
                    }

                    coreControll.orderRef.labaniyatValuePreprade = 3;
                    eachCategoryElemanIncome[(int)MarketAccessoriesType.dish] += coreControll.incomeRef.labaniyatIncome[coliderNumber];
                    scaleText.text = "1.5 Kg";
                    if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0)
                    {
                        coreControll.coreHelpRef.nextStepLvl20();
                    }
                }
                else
                {
                    if (coliderNumber == 4)
                    {
                        satlOnScale.sprite = coreControll.dataRef.satlAsalSprite[4];

                        satlOnPakage.sprite = coreControll.dataRef.satlAsalSprite[4];
                    }
                    else
                    {
                        satlOnScale.sprite = satlLabaniyatSprite[4];
                        satlOnPakage.sprite = satlLabaniyatSprite[4];
                    }

                    coreControll.orderRef.labaniyatValuePreprade = 4;
                    eachCategoryElemanIncome[(int)MarketAccessoriesType.dish] += coreControll.incomeRef.labaniyatIncome[coliderNumber];
                    scaleText.text = "2 Kg";
                    coreControll.goodRef.labaniyatGoodsShelf[coliderNumber].collider2D.gameObject.SetActive(false);
                }
            }

            Debug.Log("weightValue: " + weightValue + " weightValueCustomerOrder:" + coreControll.customerRef.weightValueCustomerOrder[0]);
            // weightValueCustomerOrder[0] is the unit count requested; once reached the package
            // collider opens, though more units are still accepted up to four.
            if (weightValue == coreControll.customerRef.weightValueCustomerOrder[0])
            {
                foodReadyToPakageLabaniyatColider.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Deactivates the given object after 0.1 s, after the calling method has made its own
    /// activations.
    /// </summary>
    private IEnumerator disableForHelp(GameObject colider)
    {
        yield return new WaitForSeconds(.1f);
        colider.SetActive(false);
    }

    /// <summary>
    /// Puts one item on the desk for category 2 (khoshkbar, two slots) or 3 (tanagholat, three
    /// slots). setElemanSprite runs while the count still names the free slot, then the count is
    /// raised and copied for delivery. Once the desk is full, coliderManager closes the category's
    /// shelf; a call on a full desk places nothing and only repeats that close.
    /// </summary>
    public void place(int categoryTypeNumber, int elemanNumber)
    {
        if (categoryTypeNumber == (int)MarketAccessoriesType.deliver)
        {
            if (foodPlaceInDeskCountKhoshkbar < 2)
            {
                setElemanSprite(elemanNumber, (int)mechanicType.place);
                elemanPlaceKhoshkbar.SetActive(true);
                khoshkbarFoodPlaceInDesk[foodPlaceInDeskCountKhoshkbar].gameObject.SetActive(true);
                // The placed item's own collider is closed so the same khoshkbar item can't fill
                // the second slot too.
                coreControll.goodRef.khoshkbarGoodsShelf[elemanNumber].collider2D.gameObject.SetActive(false);
                foodPlaceInDeskCountKhoshkbar++;
                countKhoshkbar = foodPlaceInDeskCountKhoshkbar;
                foodNumbersKhsokbar.Add(elemanNumber);
            }
            if (foodPlaceInDeskCountKhoshkbar >= 2)
            {

                coliderManager(false, 0, elemanNumber);
            }
        }
        else if (categoryTypeNumber == 3)
        {
            if (foodPlaceInDeskCountTanagholat < 3)
            {
                foodNumbersTanagholat.Add(elemanNumber);
                setElemanSprite(elemanNumber, (int)mechanicType.place);
                elemanPlaceTanagholat.SetActive(true);
                tanagholatFoodPlaceInDesk[foodPlaceInDeskCountTanagholat].gameObject.SetActive(true);
                foodPlaceInDeskCountTanagholat++;
                countTangholat = foodPlaceInDeskCountTanagholat;
                // The tanagholat package collider opens as soon as one item is on the desk.
                foodReadyToPakageTanagholatColider.SetActive(true);
            }
            if (foodPlaceInDeskCountTanagholat >= 3)
            {

                coliderManager(false, 0, elemanNumber);
            }
        }
    }

    /// <summary>
    /// Handles a readyPack tap: passes the category and the customer waiting at the active station
    /// to orderRef.deliverOrder, then reads orderPrepradeTrue for the category. When set, the flag
    /// is cleared, the goods are animated into their package and the desk is reset; when not, the
    /// package collider is reopened and the trash help may be offered. Success branches wait about
    /// one second for their animations.
    /// </summary>
    public IEnumerator pakage()
    {
        // The first set isIn* flag in protein, labaniyat, khoshkbar, tanagholat order picks which
        // waiting customer is passed.
        if (coreControll.mainRef.isInProtoein)
        {
            coreControll.orderRef.deliverOrder(ObscuredPrefs.GetInt("categoryType", 0), coreControll.customerRef.customerNumberReadyToDeliverProtoein);
        }
        else if (coreControll.mainRef.isInLabaniyat)
        {

            coreControll.orderRef.deliverOrder(ObscuredPrefs.GetInt("categoryType", 0), coreControll.customerRef.customerNumberReadyToDeliverLabaniyat);
        }
        else if (coreControll.mainRef.isInKhoshkbar)
        {
            coreControll.orderRef.deliverOrder(ObscuredPrefs.GetInt("categoryType", 0), coreControll.customerRef.customerNumberReadyToDeliverKhoshkbar);
        }
        else if (coreControll.mainRef.isInTanagholat)
        {
            coreControll.orderRef.deliverOrder(ObscuredPrefs.GetInt("categoryType", 0), coreControll.customerRef.customerNumberReadyToDeliverTanagholat);
        }

        if (coreControll.orderRef.orderPrepradeTrue[ObscuredPrefs.GetInt("categoryType", 0)])
        {
            // Clearing the flag makes the next readyPack tap be judged on its own.
            coreControll.orderRef.orderPrepradeTrue[ObscuredPrefs.GetInt("categoryType", 0)] = false;

            switch (ObscuredPrefs.GetInt("categoryType", 0))
            {
                case (int)MarketAccessoriesType.food:
                    // deshabled foodReadyToPakageColider
                    foodReadyToPakagePorotoeinColider.gameObject.SetActive(false);
                    remainProtoeinFood.gameObject.SetActive(false);
                    // Items above 3 are chop items, matching setElemanSprite's chop indexing from
                    // 4, so they use the chop-ready animator; items 0–3 use the cut one.
                    if (coreControll.orderRef.protoeinFoodPreprade > 3)
                    {
                        foodChopReadyAnimator.Play("foodChopReady");
                    }
                    else
                    {
                        foodCutReadyAnimator.Play("foodCutReady");
                    }

                    // Trash stays locked until the protein press finishes and unlocks it.
                    btnTrashProtein.interactable = false;
                    // play anim cut and move cutted food toward pakageCotent
                    yield return new WaitForSeconds(1);
                    plasticAudio.Play();
                    cutEleman.SetActive(false);
                    chopEleman.SetActive(false);
                    cutFoodSpriteReadyInPakage.gameObject.SetActive(true);
                    foodToPakagePorotoein.SetActive(true);
                    readyElemanPakageProtoein.SetActive(true);
                    if (coreControll.orderRef.protoeinFoodPreprade > 3)
                    {
                        foodChopReadyAnimator.Play("idleChop");
                    }
                    else
                    {
                        foodCutReadyAnimator.Play("idleCut");
                    }// go to idle animation
                    if (ObscuredPrefs.GetInt("isSeenCoreHelp", 0) == 0)
                    {
                        coreControll.coreHelpRef.nextStepLvl1();
                    }


                    break;

                case (int)MarketAccessoriesType.dish:

                    foodToPakageLabaniyatSprite.gameObject.SetActive(true);

                    readyElemanLabaniyat.SetActive(true);
                    weightEleman.SetActive(false);
                    // The scale is emptied so the next container starts from zero units.
                    weightValue = 0;
                    scaleText.text = "0";
                    btnTrashLabaniyat.interactable = false;
                    if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0) == 0)
                    {
                        coreControll.coreHelpRef.nextStepLvl20();
                    }
                    break;

                case (int)MarketAccessoriesType.deliver:

                    // set food in khoskbar inside pakageForStapler
                    int lastChildIndex = foodPlaceInDeskCountKhoshkbar;
                    // Maps the desk count to the second package child to show: 0 or 1 item gives
                    // child 0, 2 or more gives child 1. Child 0 is always shown, so with one item
                    // only one sprite appears.
                    switch (lastChildIndex)
                    {
                        case 0:
                            lastChildIndex = 0;
                            break;
                        case 1:
                            lastChildIndex = 0;
                            break;
                        case 2:
                            lastChildIndex = 1;
                            break;
                        default:
                            lastChildIndex = 1;
                            break;
                    }

                    // The package collider and all moving khoshkbar sprites are hidden, and the
                    // stapler package collider stays off during the one-second move so punches
                    // can't land early.
                    foodReadyToPakageKhoshkbarColider.SetActive(false);
                    //deliver one food toward stapler and wait 1s
                    for (int i = 0; i < coreControll.goodRef.khoshkbarGoodsShelf.Length; i++)
                    {
                        coreControll.goodRef.khoshkbarGoodsShelf[i].moveSpriteRender.gameObject.SetActive(false);
                    }
                    pakageForStaplerKhoshkbar.SetActive(true);
                    pakageForStaplerKhoshkbarColider.enabled = false;
                    elemanPlaceKhoshkbar.SetActive(false);

                    btnTrashKhoshkbar.interactable = false;
                    khoshkbarElemanAnimator.Play("pakageToStapler");
                    yield return new WaitForSeconds(1);
                    khoshkbarElemanAnimator.Play("idleStapler");
                    pakageForStaplerKhoshkbarColider.enabled = true;


                    //deliver other fool toward stapler


                    foodToPakageKhoshkbarChildSprite[0].gameObject.SetActive(true);
                    foodToPakageKhoshkbarChildSprite[lastChildIndex].gameObject.SetActive(true);
                    //player on stapler and go to idle animation
                    khoshkbarFoodPlaceInDesk[0].gameObject.SetActive(false);
                    khoshkbarFoodPlaceInDesk[1].gameObject.SetActive(false);

                    // The desk count goes back to 0 for the next order, while countKhoshkbar keeps
                    // the old count until delivery or trash.
                    foodPlaceInDeskCountKhoshkbar = 0;
                    coliderManager(false, 0, 0);
                    if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl8", 0) == 0)
                    {
                        coreControll.coreHelpRef.nextStepLvl8();
                    }
                    break;

                case 3:
                    foodReadyToPakageTanagholatColider.SetActive(false);
                    btnTrashTanagholat.interactable = false;
                    tanagholatElemanAnimator.Play("moveToPress");
                    yield return new WaitForSeconds(1f);
                    plasticAudio.Play();
                    tanagholatElemanAnimator.Play("idleTanagholat");
                    foodToPakageTangholat.gameObject.SetActive(true);
                    // ChangeOrderQueue reads the desk count, so it must run before that count is
                    // reset below.
                    ChangeOrderQueue(foodPlaceInDeskCountTanagholat, foodNumberTangholat);
                    readyElemanTanagholat.SetActive(true);
                    elemanPlaceTanagholat.SetActive(false);
                    tanagholatFoodPlaceInDesk[0].gameObject.SetActive(false);
                    tanagholatFoodPlaceInDesk[1].gameObject.SetActive(false);
                    tanagholatFoodPlaceInDesk[2].gameObject.SetActive(false);
                    foodPlaceInDeskCountTanagholat = 0;
                    coliderManager(false, 0, 0);
                    if (ObscuredPrefs.GetInt("isSeenCoreHelp", 0) == 0)
                    {
                        coreControll.coreHelpRef.nextStepLvl1();
                    }
                    break;


            }
        }
        else
        {
            // A rejected order reopens the package collider of the category so the goods can be
            // changed and packed again.
            switch (ObscuredPrefs.GetInt("categoryType", 0))
            {
                case (int)MarketAccessoriesType.food:
                    foodReadyToPakagePorotoeinColider.SetActive(true);
                    break;

                case (int)MarketAccessoriesType.dish:
                    foodReadyToPakageLabaniyatColider.SetActive(true);
                    break;

                case (int)MarketAccessoriesType.deliver:
                    foodReadyToPakageKhoshkbarColider.SetActive(true);
                    break;
                case 3:
                    foodReadyToPakageTanagholatColider.SetActive(true);
                    break;

            }
            // While the trash help is unseen it is offered: always for categories 0–2, and for
            // tanagholat only if one of the first countPrepradeTanagholat entries of
            // orderCheckTanagholat is false.
            if (ObscuredPrefs.GetInt("isSeenTrashHelp") == 0)
            {
                if (ObscuredPrefs.GetInt("categoryType") == 3)
                {
                    bool chekTanagholat = true;
                    for (int i = 0; i < coreControll.orderRef.countPrepradeTanagholat; i++)
                    {
                        if (!coreControll.orderRef.orderCheckTanagholat[i])
                        {
                            chekTanagholat = false;
                            break;
                        }
                    }
                    if (!chekTanagholat)
                    {
                        coreControll.coreHelpRef.timeToShowTrashHelp = true;
                        StartCoroutine(coreControll.coreHelpRef.showHelpTrash());
                    }
                }
                else
                {
                    coreControll.coreHelpRef.timeToShowTrashHelp = true;
                    StartCoroutine(coreControll.coreHelpRef.showHelpTrash());
                }

            }
        }

    }

    /// <summary>
    /// Shows item foodNumber for one mechanicType: cut puts the whole item on the cutting desk,
    /// chop puts it on the board and gives all ten chop renderers its piece sprite, weight puts a
    /// satl (items 0–5) or zarf (above 5) on scale and package, and place fills the next free desk
    /// slot of khoshkbar or tanagholat. cut and chop record the item in orderRef; place records it
    /// in the prepared slot arrays.
    /// </summary>
    public void setElemanSprite(int foodNumber, int mechanic)
    {
        if (mechanic == (int)mechanicType.cut)
        {
            foodToCutInDeskSprite.sprite = protoeinFoodSprite[foodNumber];
            coreControll.orderRef.protoeinFoodPreprade = foodNumber;
        }
        else if (mechanic == (int)mechanicType.chop)
        {

            foodToChopInDeskSprite.sprite = protoeinFoodSprite[foodNumber];
            foodToChopInDeskSprite.gameObject.SetActive(true);

            for (int i = 0; i < 5; i++)
            {
                // Chop items start at shelf index 4, so foodNumber − 4 picks the piece sprite;
                // item 4 gives 0.
                chopSpritePreprationProtoein[i].sprite = foodChopEachSprite[foodNumber - 4];
                chopSpriteReadyProtoein[i].sprite = foodChopEachSprite[foodNumber - 4];
            }
            coreControll.orderRef.protoeinFoodPreprade = foodNumber;
        }
        else if (mechanic == (int)mechanicType.weight)
        {
            // Item 4 starts with the empty satlAsal sprite, the other satl items with the empty
            // satl sprite.
            if (foodNumber <= 5)
            {
                satlOnScale.gameObject.SetActive(true);
                satlOnPakage.gameObject.SetActive(true);
                if (foodNumber == 4)
                {
                    satlOnScale.sprite = coreControll.dataRef.satlAsalSprite[0];
                    satlOnPakage.sprite = coreControll.dataRef.satlAsalSprite[0];
                }
                else
                {
                    satlOnScale.sprite = satlLabaniyatSprite[0];
                    satlOnPakage.sprite = satlLabaniyatSprite[0];
                }
            }
            else
            {
                zarfOnScale.gameObject.SetActive(true);
                zarfOnPakage.gameObject.SetActive(true);
            }
        }
        else if (mechanic == (int)mechanicType.place)
        {
            if (ObscuredPrefs.GetInt("categoryType", 0) == (int)MarketAccessoriesType.deliver)
            {
                if (foodNumber == 1)
                {
                    // Khoshkbar item 1 uses a level-dependent sprite, berenj[level − 1], where
                    // level is read from the pref named after the item plus "Level" (1 when unset,
                    // giving index 0).
                    khoshkbarFoodPlaceInDesk[foodPlaceInDeskCountKhoshkbar].sprite = coreControll.goodRef.berenj[ObscuredPrefs.GetInt(coreControll.goodRef.khoshkbarGoodsName[foodNumber] + "Level", 1) - 1];
                    foodToPakageKhoshkbarChildSprite[foodPlaceInDeskCountKhoshkbar].sprite = coreControll.goodRef.berenj[ObscuredPrefs.GetInt(coreControll.goodRef.khoshkbarGoodsName[foodNumber] + "Level", 1) - 1];
                }
                else
                {
                    khoshkbarFoodPlaceInDesk[foodPlaceInDeskCountKhoshkbar].sprite = khoshkbarFoodSprite[foodNumber];
                    foodToPakageKhoshkbarChildSprite[foodPlaceInDeskCountKhoshkbar].sprite = khoshkbarFoodSprite[foodNumber];
                }
                // The slot index is the current desk count, which is why place calls this before
                // raising the count.
                coreControll.orderRef.khoshkbarFoodPreprade[foodPlaceInDeskCountKhoshkbar] = foodNumber;

            }
            else if (ObscuredPrefs.GetInt("categoryType", 0) == 3)
            {
                tanagholatFoodPlaceInDesk[foodPlaceInDeskCountTanagholat].sprite = tanagholatFoodSprite[foodNumber];
                // Records the item in foodNumberTangholat, the list pakage hands to
                // ChangeOrderQueue.
                foodNumberTangholat.Add(foodNumber);
                Debug.Log(foodPlaceInDeskCountTanagholat + ">>" + foodNumber);
                foodToPakageTanagholatChildSprite[foodPlaceInDeskCountTanagholat].sprite = tanagholatFoodSprite[foodNumber];
                coreControll.orderRef.tanagholatFoodPreprade[foodPlaceInDeskCountTanagholat] = foodNumber;
            }
        }
    }


    /// <summary>
    /// Opens or closes shelf colliders for the current categoryType. With activeDecision true every
    /// item of the category opens, plus the satl and zarf containers for labaniyat. With false and
    /// labaniyat, a container choice (accessoryType 1) opens only the items that fit it and
    /// anything else closes the shelf; other categories close their whole shelf. accessoryType and
    /// coliderNumber matter only in the labaniyat branch.
    /// </summary>
    public void coliderManager(bool activeDecision, int accessoryType, int coliderNumber)
    {
        int countOfGoods = 0;
        // The help flag is read once and used by both container branches.
        int isSeenCoreHelpLvl20Int = ObscuredPrefs.GetInt("isSeenCoreHelpLvl20", 0);
        if (activeDecision)
        {
            switch (ObscuredPrefs.GetInt("categoryType", 0))
            {
                case (int)MarketAccessoriesType.food:
                    countOfGoods = coreControll.goodRef.proteinGoodsShelf.Length;
                    for (int i = 0; i < countOfGoods; i++)
                    {
                        coreControll.goodRef.proteinGoodsShelf[i].collider2D.gameObject.SetActive(true);
                    }
                    break;

                case (int)MarketAccessoriesType.dish:
                    countOfGoods = coreControll.goodRef.labaniyatGoodsShelf.Length;
                    for (int i = 0; i < countOfGoods; i++)
                    {
                        coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(true);
                    }
                    break;
                case (int)MarketAccessoriesType.deliver:
                    countOfGoods = coreControll.goodRef.khoshkbarGoodsShelf.Length;
                    for (int i = 0; i < countOfGoods; i++)
                    {
                        coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(true);
                    }
                    break;
                case 3:
                    countOfGoods = coreControll.goodRef.tanagholatGoodsShelf.Length;
                    for (int i = 0; i < countOfGoods; i++)
                    {
                        coreControll.goodRef.tanagholatGoodsShelf[i].collider2D.gameObject.SetActive(true);
                    }
                    break;
            }
            if (ObscuredPrefs.GetInt("categoryType", 0) == (int)MarketAccessoriesType.dish)
            {
                coliderStalLabaniyat.SetActive(true);
                coliderZarfLabaniyat.SetActive(true);
            }
        }
        else if (ObscuredPrefs.GetInt("categoryType", 0) == (int)MarketAccessoriesType.dish)
        {
            countOfGoods = coreControll.goodRef.labaniyatGoodsShelf.Length;
            if (accessoryType == (int)MarketAccessoriesType.dish)
            {
                coliderStalLabaniyat.SetActive(false);
                coliderZarfAsal.SetActive(false);
                coliderZarfLabaniyat.SetActive(false);
                // Container 6 (zarf) allows only shelf items 6 and above; items 0–5 are closed.
                if (coliderNumber == 6)
                {
                    Debug.Log("zarf");
                    if (isSeenCoreHelpLvl20Int == 0)
                    {
                        coreControll.coreHelpRef.nextStepLvl20();
                    }
                    for (int i = 0; i < 6; i++)
                    {
                        coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(false);
                    }
                    for (int i = 6; i < countOfGoods; i++)
                    {
                        coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(true);
                    }
                }
                else
                {
                    Debug.Log("satl" + coliderNumber);
                    if (isSeenCoreHelpLvl20Int == 0)
                    {
                        coreControll.coreHelpRef.nextStepLvl20();
                    }

                    //satl asal
                    if (coliderNumber == 4)
                    {
                        // Container 4 (satlAsal) allows only item 4.
                        for (int i = 0; i < countOfGoods; i++)
                        {
                            coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(false);
                        }
                        coreControll.goodRef.labaniyatGoodsShelf[4].collider2D.gameObject.SetActive(true);
                    }
                    else
                    {
                        for (int i = 0; i < countOfGoods; i++)
                        {
                            // Any other satl allows items 0–3 and 5, every satl item except 4.
                            if (i < 4 || i == 5)//mast panir kare tokhmorgh labo sir
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(true);
                            }
                            else
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(false);
                            }

                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < countOfGoods; i++)
                {
                    coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(false);
                }
            }
        }
        else
            switch (ObscuredPrefs.GetInt("categoryType", 0))
            {
                case (int)MarketAccessoriesType.food:
                    countOfGoods = coreControll.goodRef.proteinGoodsShelf.Length;
                    for (int i = 0; i < countOfGoods; i++)
                    {
                        coreControll.goodRef.proteinGoodsShelf[i].collider2D.gameObject.SetActive(false);
                    }
                    break;

                case (int)MarketAccessoriesType.dish:
                    countOfGoods = coreControll.goodRef.labaniyatGoodsShelf.Length;
                    for (int i = 0; i < countOfGoods; i++)
                    {
                        coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(false);
                    }
                    break;
                case (int)MarketAccessoriesType.deliver:
                    countOfGoods = coreControll.goodRef.khoshkbarGoodsShelf.Length;
                    for (int i = 0; i < countOfGoods; i++)
                    {
                        coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(false);
                    }
                    break;
                case 3:
                    countOfGoods = coreControll.goodRef.tanagholatGoodsShelf.Length;
                    for (int i = 0; i < countOfGoods; i++)
                    {
                        coreControll.goodRef.tanagholatGoodsShelf[i].collider2D.gameObject.SetActive(false);
                    }
                    break;
            }
    }
    /// <summary>
    /// The right- and wrong-cut marks each show for 0.6 s; every coroutine hides its mark on its
    /// own schedule, even if a newer cut showed it again.
    /// </summary>
    private IEnumerator trueCutIE()
    {
        trueCut.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        trueCut.SetActive(false);
    }
    private IEnumerator falseCutIE()
    {
        falseCut.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        falseCut.SetActive(false);
    }

    /// <summary>
    /// Flashes the wrongGoods object for 0.5 s.
    /// </summary>
    public IEnumerator ieWrongGoods()
    {
        wrongGoods.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        wrongGoods.SetActive(false);
    }

    /// <summary>
    /// Redraws the shelf and main display of item elemanIndex after its stock drops to remainValue,
    /// by category code. Protein hides the sprite whose index equals the count left; labaniyat
    /// swaps satl fill stages or hides zarf renderers, each renderer standing for up to four units;
    /// khoshkbar goes to a half sprite, then hides; tanagholat shows one sprite per unit left. At
    /// zero, protein and tanagholat offer the full-shelf help while isSeenFullShelfHelp is 0.
    /// </summary>
    private void decressValue(int elemanIndex, int remainValue, int categoryNumber)
    {
        switch (categoryNumber)
        {
            case (int)MarketAccessoriesType.food:
                if (remainValue == 3)
                {
                    coreControll.goodRef.proteinGoodsShelf[elemanIndex].goodsSpriteRender[3].enabled = false;
                    coreControll.goodRef.proteinGoodsMain[elemanIndex].goodsSpriteRender[3].enabled = false;
                }
                else if (remainValue == 2)
                {
                    coreControll.goodRef.proteinGoodsShelf[elemanIndex].goodsSpriteRender[2].enabled = false;
                    coreControll.goodRef.proteinGoodsMain[elemanIndex].goodsSpriteRender[2].enabled = false;
                }
                else if (remainValue == 1)
                {
                    coreControll.goodRef.proteinGoodsShelf[elemanIndex].goodsSpriteRender[1].enabled = false;
                    coreControll.goodRef.proteinGoodsMain[elemanIndex].goodsSpriteRender[1].enabled = false;
                }
                else if (remainValue == 0)
                {
                    coreControll.goodRef.proteinGoodsShelf[elemanIndex].goodsSpriteRender[0].enabled = false;
                    coreControll.goodRef.proteinGoodsMain[elemanIndex].goodsSpriteRender[0].enabled = false;
                    if (ObscuredPrefs.GetInt("isSeenFullShelfHelp") == 0)
                    {
                        coreControll.coreHelpRef.timeToShowFullShelfHelp = true;
                        StartCoroutine(coreControll.coreHelpRef.showHelpFullShelf(0));
                    }
                }
                break;

            case (int)MarketAccessoriesType.dish:
                // Item 8 keeps one renderer per unit, up to 12: the first remainValue are shown
                // and the rest hidden, e.g. 5 left turns renderers 0–4 on and 5–11 off.
                if (elemanIndex == 8)
                {
                    for (int i = 0; i < remainValue; i++)
                    {
                        coreControll.goodRef.labaniyatGoodsShelf[8].goodsSpriteRender[i].gameObject.SetActive(true);
                    }
                    for (int i = remainValue; i < 12; i++)
                    {
                        coreControll.goodRef.labaniyatGoodsShelf[8].goodsSpriteRender[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    // For other labaniyat items the renderer touched depends on the range: 8–11
                    // left uses renderer 2, 4–7 renderer 1, below 4 renderer 0; correctIndex =
                    // remainValue % 4 is its fill stage, e.g. 6 left sets renderer 1 to stage 2.
                    int correctIndex = remainValue % 4;

                    if (remainValue < 12 && remainValue > 7)
                    {
                        if (elemanIndex < 6)
                        {
                            if (elemanIndex == 4)
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[2].sprite = coreControll.dataRef.satlAsalSprite[correctIndex];
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[2].sprite = coreControll.dataRef.satlAsalSprite[correctIndex];
                            }
                            else
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[2].sprite = satlLabaniyatSprite[correctIndex];
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[2].sprite = satlLabaniyatSprite[correctIndex];

                            }

                        }
                        else if (elemanIndex >= 6 && elemanIndex < 8 && remainValue % 2 == 0)
                        {

                            // Zarf items 6 and 7 change only on even counts: a multiple of four
                            // hides the renderer, otherwise it gets the zarf piece sprite, e.g. 6
                            // left reshapes renderer 1 and 4 left hides it.
                            if (remainValue % 4 == 0)
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[2].gameObject.SetActive(false);
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[2].gameObject.SetActive(false);
                            }
                            else
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[2].sprite = labaniyatInZarfSprite[elemanIndex - 6];
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[2].sprite = labaniyatInZarfSprite[elemanIndex - 6];
                            }
                        }
                    }
                    else if (remainValue < 8 && remainValue > 3)
                    {
                        if (elemanIndex < 6)
                        {
                            if (elemanIndex == 4)
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[1].sprite = coreControll.dataRef.satlAsalSprite[correctIndex];
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[1].sprite = coreControll.dataRef.satlAsalSprite[correctIndex];
                            }
                            else
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[1].sprite = satlLabaniyatSprite[correctIndex];
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[1].sprite = satlLabaniyatSprite[correctIndex];
                            }
                        }
                        else if (elemanIndex >= 6 && elemanIndex < 8 && remainValue % 2 == 0)
                        {

                            if (remainValue % 4 == 0)
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[1].gameObject.SetActive(false);
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[1].gameObject.SetActive(false);
                            }
                            else
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[1].sprite = labaniyatInZarfSprite[elemanIndex - 6];
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[1].sprite = labaniyatInZarfSprite[elemanIndex - 6];
                            }
                        }
                    }
                    else
                    {
                        if (elemanIndex < 6)
                        {
                            if (elemanIndex == 4)
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[0].sprite = coreControll.dataRef.satlAsalSprite[correctIndex];
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[0].sprite = coreControll.dataRef.satlAsalSprite[correctIndex];
                            }
                            else
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[0].sprite = satlLabaniyatSprite[correctIndex];
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[0].sprite = satlLabaniyatSprite[correctIndex];
                            }

                        }
                        else if (elemanIndex >= 6 && elemanIndex < 8 && remainValue % 2 == 0)
                        {

                            if (remainValue % 4 == 0)
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[0].gameObject.SetActive(false);
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[0].gameObject.SetActive(false);
                            }
                            else
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[elemanIndex].goodsSpriteRender[0].sprite = labaniyatInZarfSprite[elemanIndex - 6];
                                coreControll.goodRef.labaniyatGoodsMain[elemanIndex].goodsSpriteRender[0].sprite = labaniyatInZarfSprite[elemanIndex - 6];
                            }
                        }

                    }
                }
                break;

            case (int)MarketAccessoriesType.deliver:
                // Khoshkbar shelf levels 1 and 2 go half at 1 left, level 3 goes half at 2 left;
                // all hide the item at 0, and any other level changes nothing.
                if (ObscuredPrefs.GetInt("ghafaseKhoshkbarLevel", 1) == 1 || ObscuredPrefs.GetInt("ghafaseKhoshkbarLevel", 1) == 2)
                {
                    Debug.Log("reamin:" + remainValue);
                    if (remainValue == 1)
                    {
                        coreControll.goodRef.khoshkbarGoodsShelf[elemanIndex].goodsSpriteRender[0].sprite = khoshkbarHalfFoodSprite[elemanIndex];
                        coreControll.goodRef.khoshkbarGoodsMain[elemanIndex].goodsSpriteRender[0].sprite = khoshkbarHalfFoodSprite[elemanIndex];
                    }
                    else if (remainValue == 0)
                    {
                        coreControll.goodRef.khoshkbarGoodsShelf[elemanIndex].goodsSpriteRender[0].enabled = false;
                        coreControll.goodRef.khoshkbarGoodsMain[elemanIndex].gameObject.SetActive(false);
                    }
                }
                else if (ObscuredPrefs.GetInt("ghafaseKhoshkbarLevel", 1) == 3)
                {
                    Debug.Log("upgrade reamin:" + remainValue);
                    if (remainValue == 2)
                    {
                        coreControll.goodRef.khoshkbarGoodsShelf[elemanIndex].goodsSpriteRender[0].sprite = khoshkbarHalfFoodSprite[elemanIndex];
                        coreControll.goodRef.khoshkbarGoodsMain[elemanIndex].goodsSpriteRender[0].sprite = khoshkbarHalfFoodSprite[elemanIndex];
                    }
                    else if (remainValue == 0)
                    {
                        coreControll.goodRef.khoshkbarGoodsShelf[elemanIndex].goodsSpriteRender[0].enabled = false;
                        coreControll.goodRef.khoshkbarGoodsMain[elemanIndex].gameObject.SetActive(false);
                    }
                }
                break;

            case 3:
                // Tanagholat keeps one renderer per unit, up to four: the first remainValue are
                // shown, the rest hidden.
                for (int i = 0; i < remainValue; i++)
                {
                    coreControll.goodRef.tanagholatGoodsMain[elemanIndex].goodsSpriteRender[i].gameObject.SetActive(true);
                    coreControll.goodRef.tanagholatGoodsShelf[elemanIndex].goodsSpriteRender[i].gameObject.SetActive(true);
                }
                for (int i = remainValue; i < 4; i++)
                {
                    coreControll.goodRef.tanagholatGoodsMain[elemanIndex].goodsSpriteRender[i].gameObject.SetActive(false);
                    coreControll.goodRef.tanagholatGoodsShelf[elemanIndex].goodsSpriteRender[i].gameObject.SetActive(false);
                }
                if (remainValue == 0)
                {
                    if (ObscuredPrefs.GetInt("isSeenFullShelfHelp") == 0)
                    {
                        coreControll.coreHelpRef.timeToShowFullShelfHelp = true;
                        StartCoroutine(coreControll.coreHelpRef.showHelpFullShelf(3));
                    }
                }
                break;
        }

    }
    /// <summary>
    /// Trash button entry: clears the day-23 dayTask2 value set in Start, drops the category's
    /// income and resets the station through trash.
    /// </summary>
    public void useTrash(int category)
    {
        if (day == 23)
            ObscuredPrefs.SetInt("dayTask2", 0);
        // The trashed goods are not paid: the next delivery counts only what is placed again.
        eachCategoryElemanIncome[category] = 0;
        trash(category);
    }

    /// <summary>
    /// Resets one station to empty without returning stock: its preparation and package objects are
    /// hidden, desk counts and prepared slots cleared, and shelf colliders reopened. If the trash
    /// help is showing, its next step is taken first.
    /// </summary>
    public void trash(int category)
    {
        if (coreControll.coreHelpRef.timeToShowTrashHelp)
        {
            coreControll.coreHelpRef.nextStepTrashIE();
        }
        switch (category)
        {
            case (int)MarketAccessoriesType.food:
                remainProtoeinFood.gameObject.SetActive(false);
                readyElemanPakageProtoein.SetActive(false);
                foodReadyToPakagePorotoeinColider.gameObject.SetActive(false);
                cutFoodSpriteReadyInPakage.gameObject.SetActive(false);
                cutEleman.SetActive(false);
                chopEleman.SetActive(false);
                cutElemanReadyPakage.SetActive(false);
                chopElemanReadyPakage.SetActive(false);
                foodToPakagePorotoein.SetActive(false);
                foodCutedReadyToPack.gameObject.SetActive(false);
                coliderTapToDeliverProtoein.SetActive(false);
                // The cutting desk is shown again, since cut() hides it after a hit.
                cutElemanInDesk.SetActive(true);
                for (int i = 0; i < 5; i++)
                {
                    chopSpritePreprationProtoein[i].gameObject.SetActive(false);
                    chopSpriteReadyProtoein[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < (coreControll.goodRef.proteinGoodsShelf.Length); i++)
                {
                    coreControll.goodRef.proteinGoodsShelf[i].collider2D.gameObject.SetActive(true);
                }
                dookhtProtoein.SetActive(false);
                // The chop counter is reset so a half-chopped item doesn't carry taps into the
                // next one.
                tapToChopCounter = 0;
                break;

            case (int)MarketAccessoriesType.dish:
                // -1 clears the stretched-item index passed on delivery.
                indexGoodsLabaniyat = -1;

                coliderZarfLabaniyat.SetActive(true);
                coliderZarfAsal.SetActive(true);
                coliderStalLabaniyat.SetActive(true);
                readyElemanLabaniyat.SetActive(false);

                zarfOnPakage.gameObject.SetActive(false);
                zarfOnScale.gameObject.SetActive(false);
                satlOnPakage.gameObject.SetActive(false);
                satlOnScale.gameObject.SetActive(false);
                selefonOnElemanPakage.gameObject.SetActive(false);
                foodReadyToPakageLabaniyatColider.gameObject.SetActive(false);
                foodToPakageLabaniyatSprite.gameObject.SetActive(false);
                elemanOnPakageTagSprite.gameObject.SetActive(false);
                coliderTapToDeliverLabaniyat.SetActive(false);
                elemanOnScaleTagSprite.gameObject.SetActive(false);
                for (int i = 0; i < 4; i++)
                {
                    elemanInsideZarfOnScaleLabaniyat[i].gameObject.SetActive(false);
                    elemanInsideZarfPakageLabaniyat[i].gameObject.SetActive(false);
                }
                // The satl on the scale is reset to its empty-stage sprite.
                satlOnScale.sprite = satlLabaniyatSprite[0];
                weightValue = 0;
                scaleText.text = "0";
                coliderZarfLabaniyat.SetActive(true);
                coliderStalLabaniyat.SetActive(true);
                if (ObscuredPrefs.GetInt("maxLevel", 1) >= 29)
                {
                    coliderZarfAsal.SetActive(true);
                }
                break;

            case (int)MarketAccessoriesType.deliver:

                foodToPakageKhoshkbarSprite.gameObject.SetActive(false);
                foodReadyToPakageKhoshkbarColider.SetActive(false);
                pakageForStaplerKhoshkbar.SetActive(false);
                coliderTapToDeliverKhoshkbar.SetActive(false);
                // Both the desk count and its delivery copy are cleared, and every
                // khoshkbarFoodPreprade slot is set to -1 as the empty marker.
                foodPlaceInDeskCountKhoshkbar = 0;
                countKhoshkbar = 0;
                foodNumbersKhsokbar = new List<int>();

                for (int i = 0; i < 2; i++)
                {
                    foodToPakageKhoshkbarChildSprite[i].gameObject.SetActive(false);
                    khoshkbarFoodPlaceInDesk[i].gameObject.SetActive(false);
                }

                for (int i = 0; i < coreControll.goodRef.khoshkbarGoodsShelf.Length; i++)
                {
                    coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(true);
                }
                for (int i = 0; i < coreControll.orderRef.khoshkbarFoodPreprade.Length; i++)
                {
                    coreControll.orderRef.khoshkbarFoodPreprade[i] = -1;
                }

                break;

            case 3:
                for (int i = 0; i < foodNumberTangholat.Count; i++)
                {
                    Debug.Log(i + ">>" + foodNumberTangholat[i] + ">>>" + foodNumberTangholat.Count);
                }
                // Both tanagholat lists are replaced, so ChangeOrderQueue and afterDeliver start
                // from empty lists for the next order.
                foodNumberTangholat = new List<int>();
                foodNumbersTanagholat = new List<int>();
                foodToPakageTangholat.gameObject.SetActive(false);
                foodReadyToPakageTanagholatColider.gameObject.SetActive(false);
                foodPlaceInDeskCountTanagholat = 0;
                countTangholat = 0;
                elemanPlaceTanagholat.SetActive(false);
                readyElemanTanagholat.SetActive(false);
                coliderTapToDeliverTangholat.SetActive(false);
                for (int i = 0; i < 3; i++)
                {
                    foodToPakageTanagholatChildSprite[i].gameObject.SetActive(false);
                    tanagholatFoodPlaceInDesk[i].gameObject.SetActive(false);
                    // -1 marks each of the three prepared tanagholat slots as empty.
                    coreControll.orderRef.tanagholatFoodPreprade[i] = -1;
                }
                for (int i = 0; i < coreControll.goodRef.tanagholatGoodsShelf.Length; i++)
                {
                    coreControll.goodRef.tanagholatGoodsShelf[i].collider2D.gameObject.SetActive(true);
                }
                dookhtTangholat.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Restocks every unlocked item of the category, an item counting as unlocked when its
    /// "&lt;name&gt;Unlocked" pref (0 when unset) is at most goodRef.maxLevel. Stock is set back to
    /// the category's ghafase* count and the shelf and main sprites are turned on to match;
    /// goodRef.deactiveSomeObject runs afterwards for every category.
    /// </summary>
    public void fullShelf(int categoryTypeNum)
    {
        switch (categoryTypeNum)
        {
            case (int)MarketAccessoriesType.food:
                for (int i = 0; i < 10; i++)
                {
                    if (ObscuredPrefs.GetInt(coreControll.goodRef.protoeinGoodsName[i] + "Unlocked", 0) <= coreControll.goodRef.maxLevel)
                    {
                        remainProtoeinValue[i] = ObscuredPrefs.GetInt("ghafaseProteinCount", 2);
                        coreControll.goodRef.proteinGoodsShelf[i].gameObject.SetActive(true);

                        coreControll.goodRef.proteinGoodsShelf[i].goodsSpriteRender[0].enabled = true;
                        coreControll.goodRef.proteinGoodsMain[i].gameObject.SetActive(true);

                        coreControll.goodRef.proteinGoodsMain[i].goodsSpriteRender[0].enabled = true;
                        // Protein stock 2, 3 or 4 turns on that many sprites, renderer 0 having
                        // been enabled above in every case.
                        if (ObscuredPrefs.GetInt("ghafaseProteinCount", 2) == 2)
                        {
                            coreControll.goodRef.proteinGoodsShelf[i].goodsSpriteRender[1].enabled = true;
                            coreControll.goodRef.proteinGoodsMain[i].goodsSpriteRender[1].enabled = true;
                        }
                        else if (ObscuredPrefs.GetInt("ghafaseProteinCount", 2) == 3)
                        {
                            for (int k = 0; k < 3; k++)
                            {
                                coreControll.goodRef.proteinGoodsMain[i].goodsSpriteRender[k].enabled = true;
                                coreControll.goodRef.proteinGoodsShelf[i].goodsSpriteRender[k].enabled = true;
                            }
                        }
                        else if (ObscuredPrefs.GetInt("ghafaseProteinCount", 2) == 4)
                        {
                            for (int k = 0; k < 4; k++)
                            {
                                coreControll.goodRef.proteinGoodsMain[i].goodsSpriteRender[k].enabled = true;
                                coreControll.goodRef.proteinGoodsShelf[i].goodsSpriteRender[k].enabled = true;
                            }
                        }


                    }
                }
                break;

            case (int)MarketAccessoriesType.dish:
                for (int i = 0; i < 9; i++)
                {
                    if (ObscuredPrefs.GetInt(coreControll.goodRef.labaniyatGoodsName[i] + "Unlocked", 0) <= coreControll.goodRef.maxLevel)
                    {
                        remainLabaniyatValue[i] = ObscuredPrefs.GetInt("ghafaseLabaniatCount", 6);
                        coreControll.goodRef.labaniyatGoodsShelf[i].gameObject.SetActive(true);
                        coreControll.goodRef.labaniyatGoodsMain[i].gameObject.SetActive(true);
                        // Labaniyat satl stock is drawn at four units per renderer: 6 gives a full
                        // satl (stage 4) plus a half one (stage 2), 8 two full, 12 three full.
                        // Zarf items show two renderers (three at 12) and item 8 one renderer per
                        // unit.
                        if (ObscuredPrefs.GetInt("ghafaseLabaniatCount", 6) == 6)
                        {
                            if (i < 6)
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[1].gameObject.SetActive(true);
                                coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[1].gameObject.SetActive(true);
                                if (i == 4)
                                {
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[0].sprite = coreControll.dataRef.satlAsalSprite[4];
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[1].sprite = coreControll.dataRef.satlAsalSprite[2];
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[1].sprite = coreControll.dataRef.satlAsalSprite[2];
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[0].sprite = coreControll.dataRef.satlAsalSprite[4];
                                }
                                else
                                {
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[0].sprite = satlLabaniyatSprite[4];
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[1].sprite = satlLabaniyatSprite[2];
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[0].sprite = satlLabaniyatSprite[4];
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[1].sprite = satlLabaniyatSprite[2];
                                }

                            }
                            else if (i >= 6 && i < 8)
                            {
                                for (int k = 0; k < 2; k++)
                                {
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[k].gameObject.SetActive(true);
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[k].sprite = labaniyatInZarfSprite[i - 6];
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[k].gameObject.SetActive(true);
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[k].sprite = labaniyatInZarfSprite[i - 6];
                                }
                            }
                            else if (i == 8)
                            {
                                for (int k = 0; k < 6; k++)
                                {
                                    coreControll.goodRef.labaniyatGoodsMain[8].goodsSpriteRender[k].gameObject.SetActive(true);
                                    coreControll.goodRef.labaniyatGoodsShelf[8].goodsSpriteRender[k].gameObject.SetActive(true);
                                }
                            }
                        }
                        else if (ObscuredPrefs.GetInt("ghafaseLabaniatCount", 6) == 8)
                        {
                            if (i < 6)
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[1].gameObject.SetActive(true);
                                coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[1].gameObject.SetActive(true);
                                if (i == 4)
                                {
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[0].sprite = coreControll.dataRef.satlAsalSprite[4];
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[1].sprite = coreControll.dataRef.satlAsalSprite[4];
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[0].sprite = coreControll.dataRef.satlAsalSprite[4];
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[1].sprite = coreControll.dataRef.satlAsalSprite[4];
                                }
                                else
                                {
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[0].sprite = satlLabaniyatSprite[4];
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[1].sprite = satlLabaniyatSprite[4];
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[0].sprite = satlLabaniyatSprite[4];
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[1].sprite = satlLabaniyatSprite[4];
                                }
                            }
                            else if (i >= 6 && i < 8)
                            {
                                for (int k = 0; k < 2; k++)
                                {
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[k].gameObject.SetActive(true);
                                    // At stock 8 zarf renderers take the level sprite at (i − 6) ×
                                    // 3 + level − 1, e.g. item 7 at level 2 gives 4.
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[k].sprite = coreControll.goodRef.labaniyatGoodsSprite[((i - 6) * 3) + (ObscuredPrefs.GetInt(coreControll.goodRef.labaniyatGoodsName[i] + "Level", 1) - 1)];
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[k].gameObject.SetActive(true);
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[k].sprite = coreControll.goodRef.labaniyatGoodsSprite[((i - 6) * 3) + (ObscuredPrefs.GetInt(coreControll.goodRef.labaniyatGoodsName[i] + "Level", 1) - 1)];
                                }
                            }
                            else if (i == 8)
                            {
                                for (int k = 0; k < 8; k++)
                                {
                                    coreControll.goodRef.labaniyatGoodsShelf[8].goodsSpriteRender[k].gameObject.SetActive(true);
                                    coreControll.goodRef.labaniyatGoodsMain[8].goodsSpriteRender[k].gameObject.SetActive(true);
                                }
                            }
                        }
                        else if (ObscuredPrefs.GetInt("ghafaseLabaniatCount", 6) == 12)
                        {
                            if (i < 6)
                            {
                                coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[1].gameObject.SetActive(true);
                                coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[2].gameObject.SetActive(true);
                                coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[1].gameObject.SetActive(true);
                                coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[2].gameObject.SetActive(true);
                                if (i == 4)
                                {
                                    for (int k = 0; k < 3; k++)
                                    {
                                        coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[k].sprite = coreControll.dataRef.satlAsalSprite[4];
                                        coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[k].sprite = coreControll.dataRef.satlAsalSprite[4];
                                    }
                                }
                                else
                                {
                                    for (int k = 0; k < 3; k++)
                                    {
                                        coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[k].sprite = satlLabaniyatSprite[4];
                                        coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[k].sprite = satlLabaniyatSprite[4];
                                    }
                                }
                            }
                            else if (i >= 6 && i < 8)
                            {
                                for (int k = 0; k < 3; k++)
                                {
                                    coreControll.goodRef.labaniyatGoodsShelf[i].goodsSpriteRender[k].gameObject.SetActive(true);
                                    coreControll.goodRef.labaniyatGoodsMain[i].goodsSpriteRender[k].gameObject.SetActive(true);
                                }
                            }
                            else if (i == 8)
                            {
                                for (int k = 0; k < 12; k++)
                                {
                                    coreControll.goodRef.labaniyatGoodsShelf[8].goodsSpriteRender[k].gameObject.SetActive(true);
                                    coreControll.goodRef.labaniyatGoodsMain[8].goodsSpriteRender[k].gameObject.SetActive(true);
                                }
                            }
                        }
                    }
                }
                break;

            case (int)MarketAccessoriesType.deliver:
                for (int i = 0; i < 10; i++)
                {
                    if (ObscuredPrefs.GetInt(coreControll.goodRef.khoshkbarGoodsName[i] + "Unlocked", 0) <= coreControll.goodRef.maxLevel)
                    {
                        remainKhoshkbarValue[i] = ObscuredPrefs.GetInt("ghafaseKhoshkbarCount", 2);
                        coreControll.goodRef.khoshkbarGoodsShelf[i].goodsSpriteRender[0].enabled = true;
                        coreControll.goodRef.khoshkbarGoodsShelf[i].goodsSpriteRender[0].sprite = khoshkbarFoodSprite[i];
                        coreControll.goodRef.khoshkbarGoodsMain[i].gameObject.SetActive(true);
                        coreControll.goodRef.khoshkbarGoodsMain[i].goodsSpriteRender[0].sprite = khoshkbarFoodSprite[i];

                        if (i == 1)
                        {
                            // Khoshkbar item 1 takes its level sprite at 1 × 3 + level − 1, e.g.
                            // level 3 gives 5, on the shelf and both main renderers.
                            coreControll.goodRef.khoshkbarGoodsShelf[i].goodsSpriteRender[0].sprite = coreControll.goodRef.khoshkbarGoodsSprite[(i * 3) + (ObscuredPrefs.GetInt(coreControll.goodRef.khoshkbarGoodsName[i] + "Level", 1) - 1)];
                            coreControll.goodRef.khoshkbarGoodsMain[i].goodsSpriteRender[0].sprite = coreControll.goodRef.khoshkbarGoodsSprite[(i * 3) + (ObscuredPrefs.GetInt(coreControll.goodRef.khoshkbarGoodsName[i] + "Level", 1) - 1)];
                            coreControll.goodRef.khoshkbarGoodsMain[i].goodsSpriteRender[1].sprite = coreControll.goodRef.khoshkbarGoodsSprite[(i * 3) + (ObscuredPrefs.GetInt(coreControll.goodRef.khoshkbarGoodsName[i] + "Level", 1) - 1)];
                        }
                    }
                }
                break;

            case 3:
                // Each unlocked tanagholat item shows its first ghafaseTanagholatCount renderers.
                int countOfGoods = ObscuredPrefs.GetInt("ghafaseTanagholatCount", 2);
                for (int i = 0; i < 17; i++)
                {
                    if (ObscuredPrefs.GetInt(coreControll.goodRef.tanagholatGoodsName[i] + "Unlocked", 0) <= coreControll.goodRef.maxLevel)
                    {
                        remainTanagholatValue[i] = ObscuredPrefs.GetInt("ghafaseTanagholatCount", 2);

                        for (int j = 0; j < countOfGoods; j++)
                        {

                            coreControll.goodRef.tanagholatGoodsMain[i].goodsSpriteRender[j].gameObject.SetActive(true);
                            coreControll.goodRef.tanagholatGoodsShelf[i].goodsSpriteRender[j].gameObject.SetActive(true);
                        }

                    }
                }
                break;
        }

        coreControll.goodRef.deactiveSomeObject();
    }

    /// <summary>
    /// Arranges the tanagholat package sprites for the first countOrder entries of foodNumber:
    /// items in the fixed set 0–3, 5–7, 10, 12, 14–16 fill slots from the front in placing order,
    /// the others fill from the back. E.g. [9, 2, 11]: 9 goes to slot 2, 2 to slot 0, 11 to slot 1,
    /// giving [2, 11, 9]. foodNumber must hold at least countOrder entries.
    /// </summary>
    public void ChangeOrderQueue(int countOrder, List<int> foodNumber)
    {
        int backFilledCount = 0;
        int frontFilledCount = 0;
        for (int i = 0; i < countOrder; i++)
        {
            Debug.Log("food: " + foodNumber[i]);

            if (foodNumber[i] == 0 || foodNumber[i] == 1 ||
                foodNumber[i] == 2 || foodNumber[i] == 3 ||
                foodNumber[i] == 5 || foodNumber[i] == 6 || foodNumber[i] == 7 || foodNumber[i] == 10 || foodNumber[i] == 12 ||
                foodNumber[i] == 14 || foodNumber[i] == 15 || foodNumber[i] == 16)
            {
                Debug.Log("j(" + (i - backFilledCount) + ")" + foodNumber[i]);
                foodToPakageTanagholatChildSprite[i - backFilledCount].sprite = tanagholatFoodSprite[foodNumber[i]];
                frontFilledCount++;
            }
            else
            {
                // countOrder - i - 1 + frontFilledCount is the next free slot counted from the end.
                // It takes the front-filled items already placed into account, so the two ends
                // never write to the same slot.
                Debug.Log("j(" + (countOrder - i - 1 + frontFilledCount) + ")" + foodNumber[i]);
                foodToPakageTanagholatChildSprite[countOrder - i - 1 + frontFilledCount].sprite = tanagholatFoodSprite[foodNumber[i]];
                backFilledCount++;
            }
            // Slots 0 to countOrder − 1 are turned on in turn; front and back fills together cover
            // exactly those slots, so each shown slot has received a sprite.
            foodToPakageTanagholatChildSprite[i].gameObject.SetActive(true);
        }
    }

}
