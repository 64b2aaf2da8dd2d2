/*
 * Drives the assistant character that cleans footprints and refills shelves, using timed
 * coroutines that switch Spine skeleton animations, Animator states, sorting orders and UI
 * buttons. Start turns the persisted assistant choice into a zero-based assistantId, and that
 * index then selects entries from every per-assistant array of sprites, skeletons, animation names
 * and wait times. activeFootPrint reveals one of 11 footprint slots at random per call, until a
 * level-dependent count shows them all, and CleanIE hides and resets them again. clean and
 * fullShelf also add to persisted achievement and daily-task counters, chosen by the stored
 * "dailyAchvDay" value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;




public class Assistant : MonoBehaviour
{

    public CoreController coreControll;

    [SerializeField] Animator assistantAnimator;
    [SerializeField] Animator cleanFootPrintAnim;
    public Animator assistantAnimatorInternalMarket;

    [SerializeField] GameObject assistantCharachter;
    [SerializeField] SkeletonAnimation[] assistantSkeletonAnim;
    [SerializeField] SkeletonAnimation[] assistantBackSkeletonAnim;
    [SerializeField] MeshRenderer[] assistantMeshRender;
    [SerializeField] MeshRenderer[] assistantBackMeshRender;

    [SerializeField] SkeletonAnimation[] assistantSkeletonAnimInternalMarket;
    [SerializeField] SkeletonAnimation[] assistantBackSkeletonAnimInternalMarket;
    public GameObject charchaterParent;


    [SerializeField] SpriteRenderer[] footPrint;

    /// <summary>
    /// One flag per footprint slot, so footPrint needs at least 11 entries because every loop here
    /// indexes 0 to 10.
    /// </summary>
    private bool[] enableFootPrintArray = new bool[11];
    /// <summary>
    /// Index of the footprint last shown at half alpha, or -1 when none is waiting; the next
    /// activeFootPrint call raises it to full alpha.
    /// </summary>
    private int preRandom = -1;
    /// <summary>
    /// Number of slots flagged since the last cleaning; at 11 activeFootPrint returns without
    /// picking a slot.
    /// </summary>
    private int countFootPrintActive;
    /// <summary>
    /// Color is a struct, so an alpha change is made on this copy and then assigned back to the
    /// SpriteRenderer.
    /// </summary>
    private Color colorActive;




    /// <summary>
    /// Every timing array below is indexed by assistantId, so each one needs an entry for every
    /// assistant that can be selected.
    /// </summary>
    [SerializeField] float[] assistantTimeToFull;
    [SerializeField] float[] assistantWaitTimeToFullAnim;
    [SerializeField] float[] waitToCatchTey;
    [SerializeField] float[] waitToOrderMove;
    [SerializeField] float[] waitToClean;
    [SerializeField] float[] waitToFullProtoein;
    [SerializeField] float[] waitToFullLabaniyat;
    [SerializeField] float[] waitToFullKhoshkbar;
    [SerializeField] float[] waitToFullTanagholat;

    public bool isFootStepActive;
    /// <summary>
    /// Set by fullShelf for the chosen category; fullShelfInternalIE clears all four when it ends.
    /// </summary>
    public bool assistantPro = false;
    public bool assistantLab = false;
    public bool assistantKho = false;
    public bool assistantTan = false;
    /// <summary>
    /// Set to true at the start of CleanIE, fullShelfIE and fullShelfInternalIE, and set back to
    /// false at the end of each.
    /// </summary>
    public bool assistantWorking = false;
    int assistantId;


    [SerializeField] Image cleanBtnImage;
    [SerializeField] Image fullBtnProImg;
    [SerializeField] Image fullBtnLabImg;
    [SerializeField] Image fullBtnKhoImg;
    [SerializeField] Image fullBtnTanImg;
    [SerializeField] Button cleanBtn;
    [SerializeField] Button fullBtnPro;
    [SerializeField] Button fullBtnLab;
    [SerializeField] Button fullBtnKho;
    [SerializeField] Button fullBtnTan;

    /// <summary>
    /// Indexed by assistantId so that the button art matches the selected assistant.
    /// </summary>
    [SerializeField] Sprite[] cleanBtnSprite;
    [SerializeField] Sprite[] fullBtnSprite;

    [SerializeField] string[] animationInternalName;
    [SerializeField] string[] animationBackInternalName;

    [SerializeField] string[] animationCleanName;
    [SerializeField] string[] animationCleanBackName;

    [SerializeField] string[] animationCleanCharchterName;

    [SerializeField] AudioSource fullShelfAudio;
    [SerializeField] AudioSource teyAudio;

    void Start()
    {
        // The stored id is 1-based and defaults to 1, so it is decremented into an array index; a
        // stored 2 gives index 1 and cleanBtnSprite[1].
        assistantId = ObscuredPrefs.GetInt("assistantId", 1);
        assistantId--;
        cleanBtnImage.sprite = cleanBtnSprite[assistantId];
        fullBtnProImg.sprite = fullBtnSprite[assistantId];
        fullBtnLabImg.sprite = fullBtnSprite[assistantId];
        fullBtnKhoImg.sprite = fullBtnSprite[assistantId];
        fullBtnTanImg.sprite = fullBtnSprite[assistantId];

        // Index 0 is turned off first and the selected skeleton is turned on afterwards, so when
        // assistantId is 0 that skeleton still ends up active.
        assistantSkeletonAnim[0].gameObject.SetActive(false);
        assistantSkeletonAnimInternalMarket[0].gameObject.SetActive(false);


        assistantSkeletonAnim[assistantId].gameObject.SetActive(true);
        assistantSkeletonAnimInternalMarket[assistantId].gameObject.SetActive(true);
    }

    /// <summary>
    /// Starts the cleaning coroutine, then adds to counters. The day value picks at most one daily
    /// task counter: day 14 increments dayTask2, and a day not listed increments none.
    /// </summary>
    public void clean()
    {

        int dailyActive = ObscuredPrefs.GetInt("dailyAchvDay", 1);

        StartCoroutine(CleanIE());

        if (dailyActive == 5)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
        }
        else if (dailyActive == 7)
        {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
        }
        else if (dailyActive == 14)
        {
            ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
        }
        else if (dailyActive == 15)
        {
            ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
        }
        else if (dailyActive == 20)
        {
            ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
        }
        else if (dailyActive == 21)
        {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
        }
        else if (dailyActive == 24)
        {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
        }
        else if (dailyActive == 26)
        {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
        }
        else if (dailyActive == 29)
        {
            ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
        }
        else if (dailyActive == 30)
        {
            ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
        }



        // Both of these main achievement counters go up on every call, whatever the day.
        ObscuredPrefs.SetInt("mainAchv14", ObscuredPrefs.GetInt("mainAchv14", 0) + 1);
        ObscuredPrefs.SetInt("mainAchv24", ObscuredPrefs.GetInt("mainAchv24", 0) + 1);

        // The cleaning help step is advanced only while isSeenCleanHelp is still 0.
        if(ObscuredPrefs.GetInt("isSeenCleanHelp", 0) == 0)
        {
            coreControll.coreHelpRef.nextStepClean();
        }

    }

    /// <summary>
    /// Walks the assistant out, sweeps, walks back and clears the footprints. Total time is
    /// 2*waitToCatchTey + 2*waitToOrderMove + 2*waitToClean + 1 second; with values 1, 0.5 and 2
    /// that comes to 2 + 1 + 4 + 1 = 8 seconds. All five buttons stay non-interactable for the
    /// whole run.
    /// </summary>
    public IEnumerator CleanIE()
    {
        this.assistantWorking = true;

        this.cleanBtn.interactable = false;
        this.fullBtnPro.interactable = false;
        this.fullBtnLab.interactable = false;
        this.fullBtnKho.interactable = false;
        this.fullBtnTan.interactable = false;

        // The customer entry count is reset to zero as soon as cleaning starts.
        coreControll.customerRef.customerComeIntoMarketCount = 0;

        assistantCharachter.SetActive(true);
        // A 180° Y rotation mirrors the skeleton for the outward walk; the rotation is set back to
        // 0 for the return at 201.
        assistantSkeletonAnim[assistantId].gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
        assistantSkeletonAnim[assistantId].AnimationName = "rah raftan-adi";
        assistantAnimator.Play(animationCleanName[assistantId]);

        yield return new WaitForSeconds(waitToCatchTey[assistantId]);

        // Sorting order 10 draws the assistant in front during the sweep; 227 restores it to 5.
        assistantMeshRender[assistantId].sortingOrder = 10;
        assistantSkeletonAnim[assistantId].AnimationName = "istadan-adi";

        yield return new WaitForSeconds(waitToOrderMove[assistantId]);

        assistantSkeletonAnim[assistantId].AnimationName = "rah raftan-ba tey";

        // The footprint Animator is enabled only while sweeping; 213 returns it to the idle state
        // and then disables it.
        cleanFootPrintAnim.enabled = true;
        cleanFootPrintAnim.Play(animationCleanCharchterName[assistantId]);
        teyAudio.Play();

        yield return new WaitForSeconds(waitToClean[assistantId]);

        assistantSkeletonAnim[assistantId].AnimationName = "tey zadan";

        yield return new WaitForSeconds(1f);

        assistantSkeletonAnim[assistantId].gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        assistantSkeletonAnim[assistantId].AnimationName = "rah raftan-ba tey";
        assistantAnimator.Play(animationCleanBackName[assistantId]);


        yield return new WaitForSeconds(waitToClean[assistantId]);


        assistantSkeletonAnim[assistantId].AnimationName = "istadan-adi";
        teyAudio.Stop();

        cleanFootPrintAnim.Play("idleCleanAssis");
        cleanFootPrintAnim.enabled = false;

        // Resets all 11 slots: hidden, unflagged, alpha 0.5 and count 0, so the next
        // activeFootPrint call starts from an empty board.
        for (int i = 0; i < 11; i++)
        {
            footPrint[i].gameObject.SetActive(false);
            enableFootPrintArray[i] = false;
            countFootPrintActive = 0;
            colorActive = footPrint[i].color;
            colorActive.a = 0.5f;
            footPrint[i].color = colorActive;
        }

        yield return new WaitForSeconds(waitToOrderMove[assistantId]);

        assistantMeshRender[assistantId].sortingOrder = 5;
        assistantSkeletonAnim[assistantId].AnimationName = "rah raftan-adi";

        yield return new WaitForSeconds(waitToCatchTey[assistantId]);


        // Puts the assistant back to idle, facing the start direction, and gives the buttons back.
        assistantAnimator.Play("assistantIdle");
        assistantSkeletonAnim[assistantId].gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
        assistantSkeletonAnim[assistantId].AnimationName = "istadan-adi";
        isFootStepActive = false;
        this.cleanBtn.interactable = true;
        this.fullBtnPro.interactable = true;
        this.fullBtnLab.interactable = true;
        this.fullBtnKho.interactable = true;
        this.fullBtnTan.interactable = true;
        this.assistantWorking = false;
    }

    /// <summary>
    /// Flags and shows one free footprint slot at random, and shows all of them once the count
    /// reaches the threshold for the active level band.
    /// </summary>
    public void activeFootPrint(int marketType)
    {
        int random;
        do
        {
            // The integer Random.Range returns a value from 1000 to 4999, and % 11 maps it to
            // 0–10; for example, 1234 % 11 = 2 picks slot 2.
            random = Mathf.FloorToInt(Random.Range(1000, 5000));
            random %= 11;

            // With all 11 slots flagged no free slot exists, so returning here is the only way out
            // of the retry loop.
            if (countFootPrintActive >= 11)
            {
                return;
            }
        }
        while (enableFootPrintArray[random] == true);

        countFootPrintActive++;
        enableFootPrintArray[random] = true;

        // The previous footprint is made fully opaque, so only the newest one is shown at half
        // alpha.
        if(preRandom != -1 )
        {
            colorActive = footPrint[preRandom].color;
            colorActive.a = 1f;
            footPrint[preRandom].color = colorActive;
            preRandom = -1;
        }

        // Thresholds by level band are 8, 7, 6, 5 and 4 flagged slots. For example, with lvl21to30
        // set, the sixth call shows all footprints opaque and the new slot is not positioned on
        // its own. Only an exact count match triggers this.
        if (coreControll.dataRef.lvl1to10 == true && countFootPrintActive == 8)
        {
            activeAllFoot();
            preRandom = -1;
            return;
        }
        else if (coreControll.dataRef.lvl11to20 == true && countFootPrintActive == 7)
        {
            activeAllFoot();
            preRandom = -1;
            return;
        }
        else if (coreControll.dataRef.lvl21to30 == true && countFootPrintActive == 6)
        {
            activeAllFoot();
            preRandom = -1;
            return;
        }
        else if (coreControll.dataRef.lvl31to40 == true && countFootPrintActive == 5)
        {
            activeAllFoot();
            preRandom = -1;
            return;
        }
        else if (coreControll.dataRef.lvl41to50 == true && countFootPrintActive == 4)
        {
            activeAllFoot();
            preRandom = -1;
            return;
        }
        else
        {
            // Market types 0 and 1 keep the default orientation; any other value mirrors the
            // footprint around Y.
            if (marketType == 1 || marketType == 0)
            {
                footPrint[random].transform.rotation = Quaternion.Euler(Vector3.zero);
            }
            else
            {
                footPrint[random].transform.rotation = Quaternion.Euler(new Vector3(0, 180));
            }
            footPrint[random].gameObject.SetActive(true);
            colorActive = footPrint[random].color;
            colorActive.a = 0.5f;
            footPrint[random].color = colorActive;

            // Stored so that the next call makes this footprint opaque.
            preRandom = random;

            return;
        }
    }


    /// <summary>
    /// Shows all 11 footprints at full alpha without changing the flags or countFootPrintActive.
    /// </summary>
    void activeAllFoot()
    {
        for (int j = 0; j < 11; j++)
        {
            footPrint[j].gameObject.SetActive(true);
            colorActive = footPrint[j].color;
            colorActive.a = 1f;
            footPrint[j].color = colorActive;
        }
    }

    /// <summary>
    /// Does nothing unless internalMarket is set; then it adds to counters and starts the internal
    /// shelf-fill run for the category.
    /// </summary>
    public void fullShelf(int categoryTypeNum)
    {


        int dailyActive = ObscuredPrefs.GetInt("dailyAchvDay", 1);

        if (coreControll.mainRef.internalMarket)
        {


            ObscuredPrefs.SetInt("mainAchv24", ObscuredPrefs.GetInt("mainAchv24", 0) + 1);
            ObscuredPrefs.SetInt("mainAchv12", ObscuredPrefs.GetInt("mainAchv12", 0) + 1);
            ObscuredPrefs.SetInt("mainAchv23", ObscuredPrefs.GetInt("mainAchv23", 0) + 1);


            // The day picks a general daily counter, and some categories add more below; on day 20
            // with category 1, dayTask2 is incremented here and dayTask3 in case 1.
            if (dailyActive == 5)
            {
                ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
            }
            else if (dailyActive == 10)
            {
                ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
            }
            else if (dailyActive == 15)
            {
                ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
            }
            else if (dailyActive == 20)
            {
                ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
            }
            else if (dailyActive == 24)
            {
                ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
            }
            else if (dailyActive == 29)
            {
                ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
            }
            // Categories 0 to 3 are handled; any other value still adds to the counters above but
            // starts no coroutine.
            switch (categoryTypeNum)
            {
                case 0:
                    assistantPro = true;
                    StartCoroutine(fullShelfInternalIE(0));
                    break;

                case 1:
                    assistantLab = true;
                    StartCoroutine(fullShelfInternalIE(1));
                    if (dailyActive == 20)
                    {
                        ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
                    }
                    break;

                case 2:
                    assistantKho = true;
                    if (dailyActive == 18 || dailyActive == 27)
                    {
                        ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
                    }
                    StartCoroutine(fullShelfInternalIE(2));
                    break;

                case 3:
                    assistantTan = true;
                    if (dailyActive == 17)
                    {
                        ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
                    }
                    StartCoroutine(fullShelfInternalIE(3));
                    break;
            }
        }

    }

    /// <summary>
    /// Maps a category to its walk time, Animator states and per-assistant fill time; any other
    /// value starts nothing.
    /// </summary>
    public void fullShelfMainMarket(int categoryTypeNum)
    {
        switch (categoryTypeNum)
        {
            case 0:
                StartCoroutine(fullShelfIE(1.5f, "assistantFullProtoein", "assistantBackProtoein", 0, waitToFullProtoein[assistantId]));
                break;

            case 1:
                StartCoroutine(fullShelfIE(1f, "assistantFullLabaniyat", "assistantBackLabaniyat", 1,waitToFullLabaniyat[assistantId]));
                break;

            case 2:
                StartCoroutine(fullShelfIE(2f, "assistantFullKhoshkbar", "assistantBackKhoshkbar", 2,waitToFullKhoshkbar[assistantId]));
                break;

            case 3:
                StartCoroutine(fullShelfIE(2f, "assistantFullTanagholat", "assistantBackTanagholat", 3, waitToFullTanagholat[assistantId]));
                break;
        }
    }

    /// <summary>
    /// Main-market shelf run. It walks out for waitSecend, fills for timeToFullShelfMain, then
    /// walks back for waitSecend; for category 0 with a fill time of 3 that is 1.5 + 3 + 1.5 = 6
    /// seconds. The shelf is filled after the fill wait and before the walk back.
    /// </summary>
    public IEnumerator fullShelfIE(float waitSecend, string categoryAnimationName, string categoryAnimationNameBack, int categoryTypeNum, float timeToFullShelfMain)
    {
        this.assistantWorking = true;

        assistantMeshRender[assistantId].sortingOrder = 4;
        assistantBackMeshRender[assistantId].sortingOrder = 4;

        assistantSkeletonAnim[assistantId].gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);

        assistantSkeletonAnim[assistantId].AnimationName = "rah raftan-ba baste";
        assistantAnimator.Play(categoryAnimationName);

        yield return new WaitForSeconds(waitSecend);


        // The front skeleton is swapped for the back-facing one while filling; 465–466 swap them
        // back.
        assistantSkeletonAnim[assistantId].gameObject.SetActive(false);
        assistantBackSkeletonAnim[assistantId].gameObject.SetActive(true);

        assistantBackSkeletonAnim[assistantId].AnimationName = "jens chidan";

        fullShelfAudio.Play();

        yield return new WaitForSeconds(timeToFullShelfMain);


        coreControll.preprationRef.fullShelf(categoryTypeNum);



        fullShelfAudio.Stop();

        assistantSkeletonAnim[assistantId].gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        assistantSkeletonAnim[assistantId].gameObject.SetActive(true);
        assistantBackSkeletonAnim[assistantId].gameObject.SetActive(false);
        assistantAnimator.Play(categoryAnimationNameBack);


        // After a category 3 fill, six fixed entries of tanagholatGoodsMain are hidden.
        if (categoryTypeNum == 3)
        {
            coreControll.goodRef.tanagholatGoodsMain[2].gameObject.SetActive(false);
            coreControll.goodRef.tanagholatGoodsMain[5].gameObject.SetActive(false);
            coreControll.goodRef.tanagholatGoodsMain[6].gameObject.SetActive(false);
            coreControll.goodRef.tanagholatGoodsMain[10].gameObject.SetActive(false);
            coreControll.goodRef.tanagholatGoodsMain[12].gameObject.SetActive(false);
            coreControll.goodRef.tanagholatGoodsMain[14].gameObject.SetActive(false);
        }


        yield return new WaitForSeconds(waitSecend);

        assistantSkeletonAnim[assistantId].gameObject.SetActive(true);
        assistantAnimator.Play("assistantIdle");
        assistantSkeletonAnim[assistantId].gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
        assistantSkeletonAnim[assistantId].AnimationName = "istadan-adi";
        this.assistantWorking = false;
    }

    /// <summary>
    /// Internal-market shelf run. It also starts the main-market run through fullShelfMainMarket,
    /// so both coroutines go on at the same time and each calls preprationRef.fullShelf for the
    /// category. Total time here is 2*assistantWaitTimeToFullAnim + assistantTimeToFull.
    /// </summary>
    public IEnumerator fullShelfInternalIE(int categoryTypeNum)
    {
        this.assistantWorking = true;

        fullShelfMainMarket(categoryTypeNum);

        // The shelf help step is advanced only while isSeenFullShelfHelp reads 0.
        if(ObscuredPrefs.GetInt("isSeenFullShelfHelp") == 0)
        {
            coreControll.coreHelpRef.nextStepFullShelf();
        }

        // All four internal fill buttons are hidden and the main buttons disabled until this run
        // ends.
        coreControll.mainRef.fullShelfInternalProtoeinBtn.SetActive(false);
        coreControll.mainRef.fullShelfInternalLabaniyatBtn.SetActive(false);
        coreControll.mainRef.fullShelfInternalKhoshkbarBtn.SetActive(false);
        coreControll.mainRef.fullShelfInternalTanagholatBtn.SetActive(false);

        this.fullBtnPro.interactable = false;
        this.fullBtnLab.interactable = false;
        this.fullBtnKho.interactable = false;
        this.fullBtnTan.interactable = false;
        this.cleanBtn.interactable = false;

        charchaterParent.SetActive(true);

        assistantSkeletonAnimInternalMarket[assistantId].gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
        assistantSkeletonAnimInternalMarket[assistantId].AnimationName = "rah raftan-ba baste";
        assistantAnimatorInternalMarket.Play(animationInternalName[assistantId]);


        yield return new WaitForSeconds(assistantWaitTimeToFullAnim[assistantId]);


        // The front skeleton is switched off and the back one on for the filling phase, as in
        // fullShelfIE.
        assistantSkeletonAnimInternalMarket[assistantId].gameObject.SetActive(false);
        assistantBackSkeletonAnimInternalMarket[assistantId].gameObject.SetActive(true);


        assistantBackSkeletonAnimInternalMarket[assistantId].AnimationName = "jens chidan";

        yield return new WaitForSeconds(assistantTimeToFull[assistantId]);


        coreControll.preprationRef.fullShelf(categoryTypeNum);



        assistantSkeletonAnimInternalMarket[assistantId].gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        assistantSkeletonAnimInternalMarket[assistantId].gameObject.SetActive(true);
        assistantBackSkeletonAnimInternalMarket[assistantId].gameObject.SetActive(false);
        assistantAnimatorInternalMarket.Play(animationBackInternalName[assistantId]);



        yield return new WaitForSeconds(assistantWaitTimeToFullAnim[assistantId]);

        assistantSkeletonAnimInternalMarket[assistantId].gameObject.SetActive(true);
        assistantAnimatorInternalMarket.Play("assistantIdle");
        assistantSkeletonAnimInternalMarket[assistantId].gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
        assistantSkeletonAnimInternalMarket[assistantId].AnimationName = "istadan-adi";
        this.cleanBtn.interactable = true;
        this.fullBtnPro.interactable = true;
        this.fullBtnLab.interactable = true;
        this.fullBtnKho.interactable = true;
        this.fullBtnTan.interactable = true;
        assistantPro = false;
        assistantLab = false;
        assistantKho = false;
        assistantTan = false;

        // Only one fill button is shown again, the first matching section in the order Protoein,
        // Labaniyat, Khoshkbar, Tanagholat; if none is set, all stay hidden.
        if (coreControll.mainRef.internalMarket)
        {
            if (coreControll.mainRef.isInProtoein)
            {
                coreControll.mainRef.fullShelfInternalProtoeinBtn.SetActive(true);
            }
            else if (coreControll.mainRef.isInLabaniyat)
            {
                coreControll.mainRef.fullShelfInternalLabaniyatBtn.SetActive(true);
            }
            else if (coreControll.mainRef.isInKhoshkbar)
            {
                coreControll.mainRef.fullShelfInternalKhoshkbarBtn.SetActive(true);
            }
            else if (coreControll.mainRef.isInTanagholat)
            {
                coreControll.mainRef.fullShelfInternalTanagholatBtn.SetActive(true);
            }
        }

        this.assistantWorking = false;
    }
}
