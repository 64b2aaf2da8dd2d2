/*
 * Runs click-by-click tutorials for a market scene. There are four level tutorials (levels 1, 3, 8
 * and 20), chosen once in Start from saved ObscuredPrefs flags, and full-shelf, clean and trash
 * tutorials whose public show coroutines start them. Update raycasts each left click and passes
 * it, in a fixed priority order, to one flow's nextStep method. That method starts a coroutine
 * that switches on the single shared step counter: each case swaps the visible hint page, moves
 * the hint box and pointing hand, toggles CoreController colliders to limit what can be clicked,
 * logs a GameAnalytics design event and advances step. Each flow's last case hides the help UI,
 * restores colliders and saves a seen flag so the flow is not routed again; level flows also start
 * the level timers and call a customer.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

using CodeStage.AntiCheat.ObscuredTypes;
using GameAnalyticsSDK;

/// <summary>
/// All scene objects come from serialized fields assigned in the Inspector. None is looked up at
/// runtime, so an unassigned field fails only when the step that touches it runs.
/// </summary>
public class CoreHelp : MonoBehaviour
{
    [Header("Controller")]
    public CoreController coreControll;

    /// <summary>
    /// helpPanel is the shared container shown by every flow. lvl1, lvl3, lvl8, lvl20, cleanHelp,
    /// trashHelp and fullShelfHelp are the per-flow roots inside it: each is shown by its flow's
    /// show method and hidden again by that flow's last step. The level 8 finish hides lvl8 and the
    /// level 20 finish hides only helpPanel and panelLock.
    /// </summary>
    [SerializeField] private GameObject helpPanel, lvl1, lvl3, lvl8 , lvl20, cleanHelp, trashHelp, fullShelfHelp;

    /// <summary>
    /// Pages of the full-shelf flow. Step 0 swaps page 1 for page 2 and step 1 swaps page 2 for
    /// page 3.
    /// </summary>
    [SerializeField] private GameObject fullShelfStep1, fullShelfStep2, fullShelfStep3;

    /// <summary>
    /// Pages of the trash flow; step 0 replaces trashStep1 with trashStep2.
    /// </summary>
    [SerializeField] private GameObject trashStep1, trashStep2;

    /// <summary>
    /// Pages of the clean flow; step 0 replaces cleanStep1 with cleanStep2.
    /// </summary>
    [SerializeField] private GameObject cleanStep1, cleanStep2;

    /// <summary>
    /// panelLock stays on for the length of a flow and is switched off in its last step. colider is
    /// switched on and off between steps, in most cases only after a 0.1 to 0.3 second wait inside
    /// the step coroutine.
    /// </summary>
    [SerializeField] private GameObject colider, panelLock;

    /// <summary>
    /// backToMarketPro is shown at level 1 step 9 and hidden at step 10. cleanBtn is shown only
    /// between clean steps 0 and 1.
    /// </summary>
    [SerializeField] private GameObject backToMarketPro, cleanBtn;

    /// <summary>
    /// Only one of the two is shown at full-shelf step 0, chosen by catNumFullShelf. Step 1 hides
    /// both, whichever was shown.
    /// </summary>
    [SerializeField] private GameObject btnFullPro, btnFullTan;

    /// <summary>
    /// Turned off at level 3 step 0 and back on at step 2, 0.3 seconds after that step begins.
    /// </summary>
    [SerializeField] private GameObject cutColider;

    /// <summary>
    /// Pointing hands used in addition to handHelp for specific buttons. Each is shown in one step
    /// and hidden in the next.
    /// </summary>
    [SerializeField] private GameObject handBackBtn, handClean, handFullPro, handFullTan;

    /// <summary>
    /// Their onClick listeners are replaced at trash step 0 so both call btnTrashHelp.
    /// RemoveAllListeners clears only listeners added from script, not those set in the Inspector,
    /// so running the trash flow again does not stack extra copies of btnTrashHelp.
    /// </summary>
    [SerializeField] private Button btnTrash, handTrash;

    /// <summary>
    /// Both are disabled for the whole level 3 tutorial, from showHelpLvl3 to its last step.
    /// </summary>
    [SerializeField] private BoxCollider2D coliderRight, coliderCenter;

    /// <summary>
    /// Per-step pages indexed by the step number. The highest indexes used set the minimum lengths:
    /// Lvl1Steps needs 19 entries (0 to 18), Lvl3Steps 5, Lvl8Steps 9 and lvl20Step 14. A shorter
    /// array throws at the step that indexes past its end.
    /// </summary>
    [SerializeField] private GameObject[] Lvl1Steps, Lvl3Steps, Lvl8Steps,lvl20Step;

    /// <summary>
    /// box is the hint box and handHelp the pointing hand. Both are placed with localPosition
    /// values chosen per step. Every step coroutine resets box rotation to zero first, so a
    /// rotation set in one step lasts only until the next click.
    /// </summary>
    [SerializeField] public RectTransform box, handHelp;

    /// <summary>
    /// Euler angles applied to box in the steps that call for a turned box. The next step coroutine
    /// resets the rotation to zero before doing anything else.
    /// </summary>
    [SerializeField] private Vector3 rotationKeyavan;

    /// <summary>
    /// Single counter shared by all seven flows. Level flows start from the field's default of 0.
    /// The full-shelf, clean and trash flows set it back to 0 after their 0.1 second wait. Each
    /// case writes the new value at its end, after any waits in that case.
    /// </summary>
    [HideInInspector] public int step;
    /// <summary>
    /// Set from showHelpFullShelf's argument. At full-shelf step 0, the value 0 shows the protein
    /// button and hand, and any other value shows the tan pair.
    /// </summary>
    int catNumFullShelf;
    
    /// <summary>
    /// Update checks these flags only while isSeenCoreHelp is nonzero, in the order clean, trash,
    /// full shelf. Each flow clears its own flag in its last step; nothing in this class sets them
    /// to true.
    /// </summary>
    public bool timeToShowCleanHelp = false, timeToShowTrashHelp = false, timeToShowFullShelfHelp = false;

    /// <summary>
    /// Level 3 step 2 sets the sprite to sprGreen and level 3's last step sets it back to sprRed.
    /// </summary>
    public SpriteRenderer leftDetect;
    public Sprite sprRed, sprGreen;

    /// <summary>
    /// The else-if chain starts at most one level tutorial. The level 1 tutorial starts whenever
    /// isSeenCoreHelp reads 0, at any level. The others also need both nowLevel and maxLevel to
    /// equal that level. For example, nowLevel 3 with maxLevel 5 shows nothing, while nowLevel 8
    /// with maxLevel 8 and isSeenCoreHelpLvl8 at 0 starts the level 8 tutorial.
    /// </summary>
    void Start()
    {
        if (ObscuredPrefs.GetInt("isSeenCoreHelp") == 0) {

            StartCoroutine(showHelpLvl1());
        } else if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl3") == 0 && ObscuredPrefs.GetInt("nowLevel") == 3 && ObscuredPrefs.GetInt("maxLevel") == 3) {

            // For levels 3, 8 and 20 the lock and collider changes happen at once, before the
            // coroutine's wait. The level 1 tutorial instead turns panelLock on only after its
            // one-second wait.
            panelLock.SetActive(true);
            coreControll.mainRef.protoeinColider.SetActive(false);
            coreControll.mainRef.tanagholatColider.SetActive(false);
            StartCoroutine(showHelpLvl3());
            print("sdsadsa");
        } else if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl8") == 0 && ObscuredPrefs.GetInt("nowLevel") == 8 && ObscuredPrefs.GetInt("maxLevel") == 8) {

            // Level 8 also switches off khoshkbarColider and colider here. showHelpLvl8 turns
            // khoshkbarColider back on after its 5 second wait, and protoeinColider and
            // tanagholatColider stay off until step 8.
            panelLock.SetActive(true);
            coreControll.mainRef.protoeinColider.SetActive(false);
            coreControll.mainRef.tanagholatColider.SetActive(false);
            coreControll.mainRef.khoshkbarColider.SetActive(false);
            colider.SetActive(false);
            StartCoroutine(showHelpLvl8());
        }else if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20") == 0 && ObscuredPrefs.GetInt("nowLevel") == 20 && ObscuredPrefs.GetInt("maxLevel") == 20) {

            // All four main colliders go off here. showHelpLvl20 re-enables only labaniyatColider
            // after 3.7 seconds, and the other three return at step 13.
            panelLock.SetActive(true);
            coreControll.mainRef.protoeinColider.SetActive(false);
            coreControll.mainRef.tanagholatColider.SetActive(false);
            coreControll.mainRef.khoshkbarColider.SetActive(false);
            coreControll.mainRef.labaniyatColider.SetActive(false);
            colider.SetActive(false);
            StartCoroutine(showHelpLvl20());
        }
    }

    /// <summary>
    /// Opens the level 1 tutorial after one second. It disables the colliders of proteinGoodsShelf
    /// 5 and 8 and tanagholatGoodsShelf 0, 3, 7, 8 and 11, which are the same seven that step 18
    /// re-enables. proteinGoodsShelf needs at least 9 entries and tanagholatGoodsShelf at least 12.
    /// </summary>
    IEnumerator showHelpLvl1()
    {
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        yield return new WaitForSeconds(1);
        panelLock.SetActive(true);
        helpPanel.SetActive(true);
        lvl1.SetActive(true);
        colider.SetActive(true);
        coreControll.mainRef.protoeinColider.SetActive(false);
        coreControll.mainRef.tanagholatColider.SetActive(false);
        coreControll.goodRef.proteinGoodsShelf[5].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.proteinGoodsShelf[8].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.tanagholatGoodsShelf[0].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.tanagholatGoodsShelf[3].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.tanagholatGoodsShelf[7].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.tanagholatGoodsShelf[8].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.tanagholatGoodsShelf[11].collider2D.gameObject.SetActive(false);

        // Design event ids are colon-separated parts. Each show method sends step1, and each later
        // case sends the number one above the step value it sets, so case 0 (which sets step 1)
        // sends step2.
        GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step1");
    }

    /// <summary>
    /// After 5 seconds this shows the level 3 page with only protoeinColider of the main colliders
    /// on. It disables protein shelves 0, 1, 4, 5 and 8 and the same five tanagholat shelves as
    /// level 1. Step 0 then makes protein shelf 1 the only clickable protein shelf.
    /// </summary>
    IEnumerator showHelpLvl3()
    {
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        yield return new WaitForSeconds(5);
        helpPanel.SetActive(true);
        lvl3.SetActive(true);
        colider.SetActive(false);
        coreControll.mainRef.protoeinColider.SetActive(true);
        coreControll.goodRef.proteinGoodsShelf[0].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.proteinGoodsShelf[1].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.proteinGoodsShelf[4].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.proteinGoodsShelf[5].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.proteinGoodsShelf[8].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.tanagholatGoodsShelf[0].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.tanagholatGoodsShelf[3].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.tanagholatGoodsShelf[7].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.tanagholatGoodsShelf[8].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.tanagholatGoodsShelf[11].collider2D.gameObject.SetActive(false);
        // These two BoxCollider2D components are disabled rather than their objects deactivated.
        // Only the component is affected, and step 4 re-enables both.
        coliderRight.enabled = false;
        coliderCenter.enabled = false;
        box.transform.localPosition = new Vector3(317, 27, 0);
        handHelp.gameObject.SetActive(true);
        handHelp.transform.localPosition = new Vector3(-190, 0, 0);

        GameAnalytics.NewDesignEvent("helpMarket1:Lvl3:step1");
    }

    /// <summary>
    /// panelLock and the main-collider changes were already applied in Start. After 5 seconds this
    /// turns khoshkbarColider back on and disables khoshkbar shelves 2, 3, 4 and 7. Step 0
    /// re-enables only shelf 2.
    /// </summary>
    IEnumerator showHelpLvl8()
    {
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        yield return new WaitForSeconds(5);
        helpPanel.SetActive(true);
        coreControll.mainRef.khoshkbarColider.SetActive(true);
        lvl8.SetActive(true);

        coreControll.goodRef.khoshkbarGoodsShelf[2].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.khoshkbarGoodsShelf[3].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.khoshkbarGoodsShelf[4].collider2D.gameObject.SetActive(false);
        coreControll.goodRef.khoshkbarGoodsShelf[7].collider2D.gameObject.SetActive(false);

        box.transform.localPosition = new Vector3(138, 32, 0);
        handHelp.gameObject.SetActive(true);
        handHelp.transform.localPosition = new Vector3(-174, 3, 0);

        GameAnalytics.NewDesignEvent("helpMarket1:Lvl8:step1");
    }

    /// <summary>
    /// Unlike the other level tutorials, the box here is turned to rotationKeyavan after the wait
    /// instead of staying at zero rotation. Labaniyat shelves 0 to 7 and the three preparation
    /// colliders are all switched off. Later steps turn single ones back on to guide the click.
    /// </summary>
    IEnumerator showHelpLvl20() {
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        yield return new WaitForSeconds(3.7f);
        box.transform.rotation = Quaternion.Euler(rotationKeyavan);
        helpPanel.SetActive(true);
        coreControll.mainRef.labaniyatColider.SetActive(true);
        lvl20.SetActive(true);

        box.transform.localPosition = new Vector3(59,-16,0);

        // labaniyatGoodsShelf needs at least 8 entries here, and at least 9 for the loop at step
        // 2.
        for (int i = 0; i < 8; i++)
        {
            coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(false);
        }
                
        coreControll.preprationRef.coliderStalLabaniyat.SetActive(false);
        coreControll.preprationRef.coliderZarfAsal.SetActive(false);
        coreControll.preprationRef.coliderZarfLabaniyat.SetActive(false);

        handHelp.gameObject.SetActive(true);
        handHelp.transform.localPosition = new Vector3(-173,61,0);

        GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step1");
    }
    /// <summary>
    /// Starts the full-shelf tutorial for the given category unless the assistant is working. In
    /// that case the coroutine ends at once without waiting, showing anything or storing catNumber.
    /// Update routes clicks to this flow only while timeToShowFullShelfHelp is true, and this
    /// method does not set it.
    /// </summary>
    public IEnumerator showHelpFullShelf(int catNumber)
    {
        if (!coreControll.assitantRef.assistantWorking)
        {
            box.transform.rotation = Quaternion.Euler(Vector3.zero);
            yield return new WaitForSeconds(0.1f);
            // step is reset only after the 0.1 second wait. Until then the counter still holds
            // whatever the last flow left in it.
            step = 0;
            catNumFullShelf = catNumber;
            panelLock.SetActive(true);
            helpPanel.SetActive(true);
            fullShelfHelp.SetActive(true);
            colider.SetActive(true);
            box.transform.localPosition = new Vector3(37, -240, 0);
            
            GameAnalytics.NewDesignEvent("helpMarket1:FullShelf:step1");
        }
    }

    /// <summary>
    /// Same guard and reset as the full-shelf flow. It also calls backToMainMarket(0) and
    /// backToMainMarket(3), then deactivates both market objects and mainMarket behind the hint.
    /// The last clean step reactivates mainMarket and the two main colliders, but not
    /// porotoeinMarket or tanagholatMarket.
    /// </summary>
    public IEnumerator showHelpClean()
    {
        if (!coreControll.assitantRef.assistantWorking)
        {
            box.transform.rotation = Quaternion.Euler(Vector3.zero);
            yield return new WaitForSeconds(0.1f);
            step = 0;
            panelLock.SetActive(true);
            helpPanel.SetActive(true);
            cleanHelp.SetActive(true);
            colider.SetActive(true);
            coreControll.mainRef.backToMainMarket(0);
            coreControll.mainRef.backToMainMarket(3);
            coreControll.mainRef.protoeinColider.SetActive(false);
            coreControll.mainRef.tanagholatColider.SetActive(false);
            coreControll.mainRef.porotoeinMarket.SetActive(false);
            coreControll.mainRef.tanagholatMarket.SetActive(false);
            coreControll.mainRef.mainMarket.SetActive(false);
            box.transform.localPosition = new Vector3(-465, -191, 0);
            
            GameAnalytics.NewDesignEvent("helpMarket1:Celan:step1");
        }
    }

    /// <summary>
    /// Same guard and reset as the other two feature flows. Step 0 hooks the trash buttons to
    /// btnTrashHelp.
    /// </summary>
    public IEnumerator showHelpTrash()
    {
        if (!coreControll.assitantRef.assistantWorking)
        {
            box.transform.rotation = Quaternion.Euler(Vector3.zero);
            yield return new WaitForSeconds(0.1f);
            step = 0;
            panelLock.SetActive(true);
            helpPanel.SetActive(true);
            trashHelp.SetActive(true);
            colider.SetActive(true);
            box.transform.localPosition = new Vector3(510, 50, 0);
            
            GameAnalytics.NewDesignEvent("helpMarket1:Trash:step1");
        }
    }

    /// <summary>
    /// Only frames with a fresh left-button press are examined. A ray from the main camera through
    /// the mouse position supplies origin and direction for a 2D raycast of up to 100 units, and
    /// only the first collider hit is checked.
    /// </summary>
    void Update(){
        // The chain is ordered by priority: the level 1 tutorial first, then the clean, trash and
        // full-shelf flags, then the level 3, 8 and 20 conditions. For example, while
        // isSeenCoreHelp is 0, a click is never sent to the clean flow even if timeToShowCleanHelp
        // is true.
        if (ObscuredPrefs.GetInt("isSeenCoreHelp") == 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                var hit = Physics2D.Raycast(ray.origin, ray.direction, 100f);
                if (hit.collider != null)
                {
                    // A hit on an object tagged help, Porotoein or Tanagholat advances level 1 by
                    // one step; any other tag is ignored. The steps control which of these tagged
                    // objects are active.
                    if (hit.collider.CompareTag("help"))
                    {
                        nextStepLvl1();
                    }
                    else if (hit.collider.CompareTag("Porotoein"))
                    {
                        nextStepLvl1();
                    }
                    else if (hit.collider.CompareTag("Tanagholat"))
                    {
                        nextStepLvl1();
                    }
                }
            }
        }
        else if (timeToShowCleanHelp)
        {
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                var hit = Physics2D.Raycast(ray.origin, ray.direction, 100f);
                // For the three feature flows only the help tag advances.
                if (hit.collider != null && hit.collider.CompareTag("help"))
                {
                    nextStepClean();
                }
            }
        }
        else if (timeToShowTrashHelp)
        {
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                var hit = Physics2D.Raycast(ray.origin, ray.direction, 100f);
                if (hit.collider != null && hit.collider.CompareTag("help"))
                {
                    nextStepTrashIE();
                }
            }
        }
        else if (timeToShowFullShelfHelp)
        {
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                var hit = Physics2D.Raycast(ray.origin, ray.direction, 100f);
                if (hit.collider != null && hit.collider.CompareTag("help"))
                {
                    nextStepFullShelf();
                }
            }
        }
        else if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl3") == 0 && ObscuredPrefs.GetInt("nowLevel") == 3 && ObscuredPrefs.GetInt("maxLevel") == 3)
        {
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                var hit = Physics2D.Raycast(ray.origin, ray.direction, 100f);
                if (hit.collider != null)
                {
                    if (hit.collider.CompareTag("help"))
                    {
                        nextStepLvl3();
                    }
                    else if (hit.collider.CompareTag("Porotoein"))
                    {
                        nextStepLvl3();
                    }
                }
            }
        }
        else if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl8") == 0 && ObscuredPrefs.GetInt("nowLevel") == 8 && ObscuredPrefs.GetInt("maxLevel") == 8)
        {
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                var hit = Physics2D.Raycast(ray.origin, ray.direction, 100f);
                if (hit.collider != null)
                {
                    // Two separate ifs rather than else-if. An object carries a single tag, so one
                    // hit still advances at most once.
                    if (hit.collider.CompareTag("help"))
                    {
                        nextStepLvl8();
                    }
                    if (hit.collider.CompareTag("Khoshkbar"))
                    {
                        nextStepLvl8();
                    }
                }
            }
        }
        else if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl20") == 0 && ObscuredPrefs.GetInt("nowLevel") == 20 && ObscuredPrefs.GetInt("maxLevel") == 20)
        {
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                var hit = Physics2D.Raycast(ray.origin, ray.direction, 100f);
                if (hit.collider != null)
                {
                    if (hit.collider.CompareTag("help"))
                    {
                        nextStepLvl20();
                    }
                    if (hit.collider.CompareTag("Labaniyat"))
                    {
                        nextStepLvl20();
                    }
                }
            }
        }
    }

    /// <summary>
    /// One call runs the case for the current step and advances it, so each routed click moves
    /// level 1 forward by one page. The cases toggle colliders so that mostly one target, or
    /// colider, is active for the next click.
    /// </summary>
    IEnumerator helpLvl1()
    {
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        print("level1: " + step);
        switch (step)
        {

            // Step 0 moves to page 1 and turns colider on 0.1 seconds later.
            case 0:
                box.transform.localPosition = new Vector3(379, -153, 0);
                Lvl1Steps[0].SetActive(false);
                Lvl1Steps[1].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                colider.SetActive(true);
                step = 1;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step2");
                break;
            // colider is off and the box is hidden for 5.5 seconds while customerRef.come() runs.
            // The box then returns turned by rotationKeyavan, and protoeinColider comes on 0.5
            // seconds later. Step 2 is written about 6.1 seconds after the click.
            case 1:
                yield return new WaitForSeconds(0.1f);
                colider.SetActive(false);
                coreControll.customerRef.come();
                box.gameObject.SetActive(false);
                yield return new WaitForSeconds(5.5f);
                box.gameObject.SetActive(true);
                box.transform.localPosition = new Vector3(-131, -153, 0);
                handHelp.transform.localPosition = new Vector3(-214.4f, 214, 0);
                handHelp.gameObject.SetActive(true);
                Lvl1Steps[1].SetActive(false);
                Lvl1Steps[2].SetActive(true);
                box.transform.rotation = Quaternion.Euler(rotationKeyavan);
                yield return new WaitForSeconds(0.5f);
                coreControll.mainRef.protoeinColider.SetActive(true);
                step = 2;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step3");
                break;
            // Starts the protein customer helper and hides the first temp customer's order object
            // at 0, 0.1 and 0.3 seconds. It then leaves protein shelf 5 as the only clickable
            // protein shelf, with shelf 8 kept off.
            case 2:
                box.transform.localPosition = new Vector3(254, -1, 0);
                handHelp.transform.localPosition = new Vector3(-226f, 8f, 0f);
                handHelp.gameObject.SetActive(true);
                Lvl1Steps[2].SetActive(false);
                Lvl1Steps[3].SetActive(true);
                box.transform.rotation = Quaternion.Euler(rotationKeyavan);
                StartCoroutine(coreControll.customerRef.customerComeInternalProHelp());
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                coreControll.mainRef.protoeinColider.SetActive(false);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                coreControll.goodRef.proteinGoodsShelf[5].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.proteinGoodsShelf[8].collider2D.gameObject.SetActive(false);
                step = 3;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step4");
                break;
            // Both protein shelves are off again, and colider returns 0.3 seconds into the step.
            case 3:
                handHelp.gameObject.SetActive(false);
                box.transform.localPosition = new Vector3(445, -201, 0);
                Lvl1Steps[3].SetActive(false);
                Lvl1Steps[4].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                coreControll.goodRef.proteinGoodsShelf[5].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.proteinGoodsShelf[8].collider2D.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                colider.SetActive(true);
                step = 4;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step5");
                break;
            // colider goes off 0.1 seconds in, so the next advance must come from another object
            // tagged help, Porotoein or Tanagholat.
            case 4:
                handHelp.gameObject.SetActive(true);
                handHelp.transform.localPosition = new Vector3(-388f, -7, 0);
                Lvl1Steps[4].SetActive(false);
                Lvl1Steps[5].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                colider.SetActive(false);
                step = 5;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step6");
                break;
            case 5:
                handHelp.transform.localPosition = new Vector3(-219f, -18f, 0f);
                Lvl1Steps[5].SetActive(false);
                Lvl1Steps[6].SetActive(true);
                step = 6;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step7");
                break;
            case 6:
                handHelp.transform.localPosition = new Vector3(-265f, 25f, 0f);
                box.transform.localPosition = new Vector3(110, -162, 0);
                Lvl1Steps[6].SetActive(false);
                Lvl1Steps[7].SetActive(true);
                step = 7;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step8");
                break;
            case 7:
                handHelp.gameObject.SetActive(false);
                Lvl1Steps[7].SetActive(false);
                Lvl1Steps[8].SetActive(true);
                step = 8;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step9");
                break;
            case 8:
                handHelp.gameObject.SetActive(true);
                handHelp.transform.localPosition = new Vector3(-265f, -55, 0);
                Lvl1Steps[8].SetActive(false);
                Lvl1Steps[9].SetActive(true);
                step = 9;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step10");
                break;
            // The back-button hand and backToMarketPro are shown together here and hidden together
            // at step 10.
            case 9:
                handBackBtn.SetActive(true);
                handHelp.gameObject.SetActive(false);
                box.transform.localPosition = new Vector3(-340f, -256f, 0f);
                Lvl1Steps[9].SetActive(false);
                Lvl1Steps[10].SetActive(true);
                backToMarketPro.SetActive(true);
                step = 10;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step11");
                break;
            // Calls come() again, hides the box for 3 seconds, then turns tanagholatColider on 0.1
            // seconds after the box returns.
            case 10:
                handBackBtn.SetActive(false);
                handHelp.gameObject.SetActive(true);
                handHelp.transform.localPosition = new Vector3(-151f, 206f, 0);
                backToMarketPro.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                coreControll.customerRef.come();
                box.gameObject.SetActive(false);
                yield return new WaitForSeconds(3);
                box.gameObject.SetActive(true);
                box.transform.localPosition = new Vector3(-52, -158, 0);
                Lvl1Steps[10].SetActive(false);
                Lvl1Steps[11].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                coreControll.mainRef.tanagholatColider.SetActive(true);
                step = 11;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step12");
                break;
            // Mirrors step 2 for the tanagholat side. It starts that customer helper, hides the
            // second temp customer's order three times over 0.3 seconds, and leaves tanagholat
            // shelf 3 as the only active shelf of the five.
            case 11:
                handHelp.transform.localPosition = new Vector3(-189f, 37f, 0);
                box.transform.localPosition = new Vector3(-24, 65, 0);
                Lvl1Steps[11].SetActive(false);
                Lvl1Steps[12].SetActive(true);
                StartCoroutine(coreControll.customerRef.customerComeInternalTanHelp());
                coreControll.customerRef.tempCustomerInternalMarketPrefab[1].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                coreControll.mainRef.tanagholatColider.SetActive(true);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[1].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[1].order.gameObject.SetActive(false);
                coreControll.goodRef.tanagholatGoodsShelf[3].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[0].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.tanagholatGoodsShelf[7].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.tanagholatGoodsShelf[8].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.tanagholatGoodsShelf[11].collider2D.gameObject.SetActive(false);
                step = 12;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step13");
                break;
            // foodReadyToPakageTanagholatColider is turned off at once and back on at step 13.
            // Shelf 3 goes off 0.1 seconds in, and shelf 0 becomes the only active one 0.3 seconds
            // in.
            case 12:
                coreControll.preprationRef.foodReadyToPakageTanagholatColider.SetActive(false);
                handHelp.transform.localPosition = new Vector3(-148f, -28f, 0);
                box.transform.localPosition = new Vector3(61, 31, 0);
                Lvl1Steps[12].SetActive(false);
                Lvl1Steps[13].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                coreControll.goodRef.tanagholatGoodsShelf[3].collider2D.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                coreControll.goodRef.tanagholatGoodsShelf[0].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[7].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.tanagholatGoodsShelf[8].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.tanagholatGoodsShelf[11].collider2D.gameObject.SetActive(false);
                step = 13;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step14");
                break;
            // All five tanagholat shelves are off from here until step 18.
            case 13:
                handHelp.transform.localPosition = new Vector3(87f, -203f, 0f);
                box.transform.localPosition = new Vector3(180, -17, 0);
                Lvl1Steps[13].SetActive(false);
                Lvl1Steps[14].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                coreControll.preprationRef.foodReadyToPakageTanagholatColider.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[3].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.tanagholatGoodsShelf[0].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.tanagholatGoodsShelf[7].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.tanagholatGoodsShelf[8].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.tanagholatGoodsShelf[11].collider2D.gameObject.SetActive(false);
                step = 14;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step15");
                break;
            case 14:
                handHelp.transform.localPosition = new Vector3(-265f, 25f, 0);
                box.transform.localPosition = new Vector3(110, -162, 0);
                Lvl1Steps[14].SetActive(false);
                Lvl1Steps[15].SetActive(true);
                step = 15;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step16");
                break;
            case 15:
                handHelp.gameObject.SetActive(false);
                Lvl1Steps[15].SetActive(false);
                Lvl1Steps[16].SetActive(true);
                step = 16;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step17");
                break;
            case 16:
                handHelp.gameObject.SetActive(true);
                handHelp.transform.localPosition = new Vector3(-265f, 55f, 0);
                box.transform.localPosition = new Vector3(47, -187, 0);
                Lvl1Steps[16].SetActive(false);
                Lvl1Steps[17].SetActive(true);
                step = 17;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step18");
                break;
            case 17:
                handHelp.gameObject.SetActive(false);
                Lvl1Steps[17].SetActive(false);
                Lvl1Steps[18].SetActive(true);
                // colider is switched through its gameObject here; it is the same object used
                // elsewhere.
                yield return new WaitForSeconds(0.1f);
                colider.gameObject.SetActive(true);
                step = 18;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step19");
                break;
            // Finishes level 1: closes the panel, saves isSeenCoreHelp as 1 and restores every
            // collider this flow switched off. It then starts the level timers. GameChorno
            // receives timeOfEachLvl minus 55, and lvlTimeToPass is set to the same 55; for
            // example, a timeOfEachLvl of 180 passes 125. Both coroutines run on this
            // MonoBehaviour, and their handles are kept in timeRef.
            case 18:
                helpPanel.SetActive(false);
                panelLock.SetActive(false);
                lvl1.SetActive(false);
                ObscuredPrefs.SetInt("isSeenCoreHelp", 1);
                coreControll.mainRef.protoeinColider.SetActive(true);
                coreControll.mainRef.tanagholatColider.SetActive(true);
                coreControll.goodRef.proteinGoodsShelf[5].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.proteinGoodsShelf[8].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[3].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[0].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[7].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[8].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[11].collider2D.gameObject.SetActive(true);
                coreControll.timeRef.lastGameChorno = StartCoroutine(coreControll.timeRef.GameChorno(coreControll.timeRef.timeOfEachLvl - 55));
                coreControll.timeRef.lastTimePassChorno = StartCoroutine(coreControll.timeRef.timePassChorno());
                coreControll.timeRef.lvlTimeToPass = 55;
                coreControll.customerRef.come();
                // step becomes 19, which no case matches. Once the saved flag stops Update from
                // routing here, level 1 is not continued.
                step++;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl1:step20");
                break;

        }
    }

    /// <summary>
    /// Each call starts a separate coroutine that reads step when it starts, so a call made while
    /// an earlier step is still waiting reads the value that step has not yet replaced.
    /// </summary>
    public void nextStepLvl1()
    {
        StartCoroutine(helpLvl1());
    }
    /// <summary>
    /// Level 3 walkthrough in five steps on the same pattern as level 1. It starts with one protein
    /// shelf and ends by restoring colliders and starting the timers.
    /// </summary>
    IEnumerator helpLvl3()
    {
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        switch (step)
        {
            // Starts the protein customer helper and hides the first temp customer's order three
            // times over 0.3 seconds. It turns off protoeinColider and cutColider and leaves
            // protein shelf 1 as the only clickable one of the five.
            case 0:

                handHelp.transform.localPosition = new Vector3(-191, -19, 0);
                box.transform.localPosition = new Vector3(151, 99, 0);
                Lvl3Steps[0].SetActive(false);
                Lvl3Steps[1].SetActive(true);
                StartCoroutine(coreControll.customerRef.customerComeInternalProHelp());
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                coreControll.mainRef.protoeinColider.SetActive(false);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                coreControll.goodRef.proteinGoodsShelf[1].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.proteinGoodsShelf[0].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.proteinGoodsShelf[4].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.proteinGoodsShelf[5].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.proteinGoodsShelf[8].collider2D.gameObject.SetActive(false);
                cutColider.SetActive(false);
                step = 1;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl3:step2");
                break;
            // Protein shelves go off 0.1 seconds in, and colider returns 0.3 seconds after that.
            case 1:
                handHelp.gameObject.SetActive(false);
                box.transform.localPosition = new Vector3(470, -192, 0);
                Lvl3Steps[1].SetActive(false);
                Lvl3Steps[2].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                coreControll.goodRef.proteinGoodsShelf[1].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.proteinGoodsShelf[0].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.proteinGoodsShelf[4].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.proteinGoodsShelf[5].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.proteinGoodsShelf[8].collider2D.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.3f);
                colider.gameObject.SetActive(true);
                step = 2;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl3:step3");
                break;
            // The leftDetect sprite turns green. colider is removed 0.1 seconds in, and cutColider
            // is restored at 0.3 seconds, so the next advance cannot come from colider.
            case 2:
                leftDetect.sprite = sprGreen;
                handHelp.transform.localPosition = new Vector3(-169.6f, -194, 0);
                box.transform.localPosition = new Vector3(254, -1, 0);
                Lvl3Steps[2].SetActive(false);
                Lvl3Steps[3].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                colider.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                cutColider.SetActive(true);
                step = 3;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl3:step4");
                break;
            case 3:
                handHelp.gameObject.SetActive(false);
                box.transform.localPosition = new Vector3(445, -201, 0);
                Lvl3Steps[3].SetActive(false);
                Lvl3Steps[4].SetActive(true);
                yield return new WaitForSeconds(0.2f);
                colider.gameObject.SetActive(true);
                step = 4;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl3:step5");
                break;
            // Finishes level 3. It restores leftDetect to red, the two main colliders, the ten
            // shelf colliders from showHelpLvl3 and both BoxCollider2D components. The timers are
            // started with 15 as both the amount subtracted from timeOfEachLvl and the new
            // lvlTimeToPass.
            case 4:
                leftDetect.sprite = sprRed;
                helpPanel.SetActive(false);
                panelLock.SetActive(false);
                lvl3.SetActive(false);
                ObscuredPrefs.SetInt("isSeenCoreHelpLvl3", 1);
                coreControll.mainRef.protoeinColider.SetActive(true);
                coreControll.mainRef.tanagholatColider.SetActive(true);
                coreControll.goodRef.proteinGoodsShelf[1].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.proteinGoodsShelf[0].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.proteinGoodsShelf[4].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.proteinGoodsShelf[5].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.proteinGoodsShelf[8].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[3].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[0].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[7].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[8].collider2D.gameObject.SetActive(true);
                coreControll.goodRef.tanagholatGoodsShelf[11].collider2D.gameObject.SetActive(true);
                coliderRight.enabled = true;
                coliderCenter.enabled = true;
                coreControll.timeRef.lastGameChorno = StartCoroutine(coreControll.timeRef.GameChorno(coreControll.timeRef.timeOfEachLvl - 15));
                coreControll.timeRef.lastTimePassChorno = StartCoroutine(coreControll.timeRef.timePassChorno());
                coreControll.timeRef.lvlTimeToPass = 15;
                coreControll.customerRef.come();
                step++;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl3:step6");

                break;

        }
    }
    public void nextStepLvl3()
    {
        StartCoroutine(helpLvl3());
    }

    /// <summary>
    /// Level 8 walkthrough in nine steps built around khoshkbar shelves. The loops require
    /// khoshkbarGoodsShelf to hold at least 10 entries.
    /// </summary>
    IEnumerator helpLvl8()
    {
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        switch (step)
        {
            // Starts the khoshkbar customer helper for slot 0, hides that customer's order three
            // times and turns colider off. Shelf 2 becomes clickable 0.3 seconds in.
            case 0:
                handHelp.transform.localPosition = new Vector3(-135, -11, 0);
                box.transform.localPosition = new Vector3(-24, 42, 0);
                Lvl8Steps[0].SetActive(false);
                Lvl8Steps[1].SetActive(true);
                StartCoroutine(coreControll.customerRef.customerComeInternalKhoHelp(0));
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                colider.SetActive(false);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                coreControll.goodRef.khoshkbarGoodsShelf[2].collider2D.gameObject.SetActive(true);
                step = 1;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl8:step2");
                break;
            // Shelves 2, 3, 4 and 7 go off 0.1 seconds in. Unlike most steps, colider is not
            // switched here; it stays off.
            case 1:
                handHelp.transform.localPosition = new Vector3(-162, -33, 0);
                box.transform.localPosition = new Vector3(454, -163, 0);
                Lvl8Steps[1].SetActive(false);
                Lvl8Steps[2].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                coreControll.goodRef.khoshkbarGoodsShelf[2].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.khoshkbarGoodsShelf[3].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.khoshkbarGoodsShelf[4].collider2D.gameObject.SetActive(false);
                coreControll.goodRef.khoshkbarGoodsShelf[7].collider2D.gameObject.SetActive(false);
                step = 2;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl8:step3");
                break;
            case 2:
                box.transform.localPosition = new Vector3(25, -150, 0);
                Lvl8Steps[2].SetActive(false);
                Lvl8Steps[3].SetActive(true);
                step = 3;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl8:step4");
                break;
            case 3:
                handHelp.transform.localPosition = new Vector3(-379f, -36f, 0f);
                Lvl8Steps[3].SetActive(false);
                Lvl8Steps[4].SetActive(true);
                step = 4;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl8:step5");
                break;
            // Starts the helper for slot 1, calls come() and sets arrivedTime[1] to 0 straight
            // after. It hides the second customer's order three times and turns colider on at 0.3
            // seconds.
            case 4:
                handHelp.gameObject.SetActive(false);
                box.transform.localPosition = new Vector3(-183, 70, 0);
                Lvl8Steps[4].SetActive(false);
                Lvl8Steps[5].SetActive(true);
                StartCoroutine(coreControll.customerRef.customerComeInternalKhoHelp(1));
                coreControll.customerRef.come();
                coreControll.customerRef.arrivedTime[1] = 0;
                coreControll.customerRef.tempCustomerInternalMarketPrefab[1].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[1].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[1].order.gameObject.SetActive(false);
                colider.SetActive(true);
                step = 5;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl8:step6");
                break;
            // All ten khoshkbar shelves are switched off before and after the 0.1 second wait, and
            // colider goes off with them. Shelf 3 is the only one re-enabled, 0.3 seconds in.
            case 5:
                handHelp.gameObject.SetActive(true);
                handHelp.transform.localPosition = new Vector3(-128, -15, 0);
                box.transform.localPosition = new Vector3(50, 13, 0);
                Lvl8Steps[5].SetActive(false);
                Lvl8Steps[6].SetActive(true);
                for (int i = 0; i < 10; i++)
                {
                    coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(0.1f);
                colider.SetActive(false);
                for (int i = 0; i < 10; i++)
                {
                    coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(0.2f);
                coreControll.goodRef.khoshkbarGoodsShelf[3].collider2D.gameObject.SetActive(true);
                step = 6;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl8:step7");
                break;

            // Repeats the clear-all before and after the wait. foodReadyToPakageKhoshkbarColider
            // goes off, and shelf 4 becomes the only active shelf 0.3 seconds in.
            case 6:
                for (int i = 0; i < 10; i++)
                {
                    coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(false);
                }
                box.transform.localPosition = new Vector3(129, 13, 0);
                Lvl8Steps[6].SetActive(false);
                Lvl8Steps[7].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                for (int i = 0; i < 10; i++)
                {
                    coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(0.2f);
                coreControll.preprationRef.foodReadyToPakageKhoshkbarColider.SetActive(false);
                coreControll.goodRef.khoshkbarGoodsShelf[4].collider2D.gameObject.SetActive(true);
                step = 7;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl8:step8");
                break;
            // Clears all ten shelves again and turns colider on 0.3 seconds in, so the last click
            // goes to colider.
            case 7:
                box.transform.localPosition = new Vector3(443, -180, 0);
                Lvl8Steps[7].SetActive(false);
                Lvl8Steps[8].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                for (int i = 0; i < 10; i++)
                {
                    coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(0.2f);
                colider.SetActive(true);
                step = 8;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl8:step9");
                break;
            // Finishes level 8. It saves isSeenCoreHelpLvl8, restores the three main colliders and
            // all ten khoshkbar shelves, and starts the timers with 28. step is left at 8; the
            // saved flag is what stops Update from routing further clicks here.
            case 8:
                helpPanel.SetActive(false);
                panelLock.SetActive(false);
                lvl8.SetActive(false);
                ObscuredPrefs.SetInt("isSeenCoreHelpLvl8", 1);
                coreControll.mainRef.protoeinColider.SetActive(true);
                coreControll.mainRef.tanagholatColider.SetActive(true);
                coreControll.mainRef.khoshkbarColider.SetActive(true);
                for (int i = 0; i < 10; i++)
                {
                    coreControll.goodRef.khoshkbarGoodsShelf[i].collider2D.gameObject.SetActive(true);
                }
                coreControll.timeRef.lastGameChorno = StartCoroutine(coreControll.timeRef.GameChorno(coreControll.timeRef.timeOfEachLvl - 28));
                coreControll.timeRef.lastTimePassChorno = StartCoroutine(coreControll.timeRef.timePassChorno());
                coreControll.timeRef.lvlTimeToPass = 28;
                coreControll.customerRef.come();
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl8:step10");
                break;
        }
    }
    public void nextStepLvl8()
    {
        StartCoroutine(helpLvl8());
    }

    /// <summary>
    /// Level 20 walkthrough in fourteen steps over labaniyat shelves and three preparation
    /// colliders. It switches on one target at a time and turns colider on for the steps that
    /// advance by a plain tap.
    /// </summary>
    IEnumerator helpLvl20()
    {
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        switch (step)
        {
            // Starts the labaniyat customer helper for slot 0, hides the order three times, turns
            // colider on at 0.1 seconds and makes shelf 2 clickable at 0.3 seconds.
            case 0:
                box.transform.localPosition = new Vector3(109, 42, 0);
                handHelp.gameObject.SetActive(false);
                lvl20Step[0].SetActive(false);
                lvl20Step[1].SetActive(true);
                StartCoroutine(coreControll.customerRef.customerComeInternalLabaniyatHelp(0));
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                colider.SetActive(true);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                coreControll.customerRef.tempCustomerInternalMarketPrefab[0].order.gameObject.SetActive(false);
                coreControll.goodRef.labaniyatGoodsShelf[2].collider2D.gameObject.SetActive(true);
                step = 1;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step2");
                break;
            // colider goes off at once. After 0.1 seconds coliderStalLabaniyat is the only one of
            // the three preparation colliders left on.
            case 1:
                handHelp.transform.localPosition = new Vector3(-162f, -33f, 0f);
                handHelp.gameObject.SetActive(true);
                box.transform.localPosition = new Vector3(454, -163, 0);
                lvl20Step[1].SetActive(false);
                lvl20Step[2].SetActive(true);
                colider.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                coreControll.preprationRef.coliderStalLabaniyat.SetActive(true);
                coreControll.preprationRef.coliderZarfAsal.SetActive(false);
                coreControll.preprationRef.coliderZarfLabaniyat.SetActive(false);
                step = 2;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step3");
                break;
            // coliderStalLabaniyat goes off. After 0.1 seconds colider returns and labaniyat
            // shelves 0 to 8 are all switched off.
            case 2:
                handHelp.gameObject.SetActive(false);
                box.transform.localPosition = new Vector3(8, 64, 0);
                coreControll.preprationRef.coliderStalLabaniyat.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                colider.SetActive(true);
                for (int i = 0; i < 9; i++)
                {
                    coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(false);
                }
                lvl20Step[2].SetActive(false);
                lvl20Step[3].SetActive(true);
                step = 3;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step4");
                break;
            // colider off; labaniyat shelf 0 becomes the only active shelf 0.1 seconds in.
            case 3:
                handHelp.transform.localPosition = new Vector3(-183f, 32f, 0f);
                handHelp.gameObject.SetActive(true);
                lvl20Step[3].SetActive(false);
                lvl20Step[4].SetActive(true);
                colider.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                coreControll.goodRef.labaniyatGoodsShelf[0].collider2D.gameObject.SetActive(true);
                step = 4;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step5");
                break;
            // foodReadyToPakageLabaniyatColider is switched off 0.1 seconds in, then on again at
            // step 5 and off at step 6.
            case 4:
                lvl20Step[4].SetActive(false);
                lvl20Step[5].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                coreControll.preprationRef.foodReadyToPakageLabaniyatColider.SetActive(false);
                step = 5;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step6");
                break;
            // Shelf 0 is switched off here, before the page changes.
            case 5:
                coreControll.goodRef.labaniyatGoodsShelf[0].collider2D.gameObject.SetActive(false);
                handHelp.transform.localPosition = new Vector3(-228f, -60f, 0f);
                box.transform.localPosition = new Vector3(297,-88,0);
                lvl20Step[5].SetActive(false);
                lvl20Step[6].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                coreControll.preprationRef.foodReadyToPakageLabaniyatColider.SetActive(true);
                step = 6;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step7");
                break;
            case 6:
                coreControll.preprationRef.foodReadyToPakageLabaniyatColider.SetActive(false);
                box.transform.localPosition = new Vector3(3, -86, 0);
                lvl20Step[6].SetActive(false);
                lvl20Step[7].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                step = 7;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step8");
                break;
            case 7:
                handHelp.gameObject.SetActive(false);
                lvl20Step[7].SetActive(false);
                lvl20Step[8].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                step = 8;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step9");
                break;
            case 8:
                handHelp.gameObject.SetActive(true);
                lvl20Step[8].SetActive(false);
                lvl20Step[9].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                step = 9;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step10");
                break;
            // Calls come(), waits one second, then starts the helper for slot 1 before showing the
            // next page. colider comes on with it, so step 10 is reached about 1.1 seconds after
            // the click.
            case 9:
                coreControll.customerRef.come();
                yield return new WaitForSeconds(1);
                StartCoroutine(coreControll.customerRef.customerComeInternalLabaniyatHelp(1));
                lvl20Step[9].SetActive(false);
                lvl20Step[10].SetActive(true);
                colider.SetActive(true);
                handHelp.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                step = 10;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step11");
                break;
            // coliderZarfLabaniyat is left as the only active preparation collider, and colider
            // goes off.
            case 10:
                lvl20Step[10].SetActive(false);
                lvl20Step[11].SetActive(true);
                box.transform.localPosition = new Vector3(295,-53,0);
                handHelp.gameObject.SetActive(true);
                handHelp.transform.localPosition = new Vector3(27,-200,0);
                coreControll.preprationRef.coliderStalLabaniyat.SetActive(false);
                coreControll.preprationRef.coliderZarfAsal.SetActive(false);
                coreControll.preprationRef.coliderZarfLabaniyat.SetActive(true);
                colider.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                step = 11;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step12");
                break;
            // coliderZarfLabaniyat goes off again; colider stays off for this page.
            case 11:
                coreControll.preprationRef.coliderZarfLabaniyat.SetActive(false);
                lvl20Step[11].SetActive(false);
                lvl20Step[12].SetActive(true);
                box.transform.localPosition = new Vector3(101, 8, 0);
                handHelp.gameObject.SetActive(true);
                handHelp.transform.localPosition = new Vector3(-220, -9, 0);
                colider.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                step = 12;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step13");
                break;
            // The only case in level 20 without a wait, so step 13 is written on the same frame as
            // the click.
            case 12:
                lvl20Step[12].SetActive(false);
                lvl20Step[13].SetActive(true);
                box.transform.localPosition = new Vector3(278, 8, 0);
                handHelp.gameObject.SetActive(false);
                step = 13;
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step14");
                break;
            // Finishes level 20. It saves isSeenCoreHelpLvl20, re-enables labaniyat shelves 0 to 7
            // and the four main colliders, and starts the timers with 25. As with level 8, step is
            // not advanced and the saved flag ends the routing.
            case 13:
                coreControll.preprationRef.foodReadyToPakageLabaniyatColider.SetActive(false);
                helpPanel.SetActive(false);
                panelLock.SetActive(false);
                ObscuredPrefs.SetInt("isSeenCoreHelpLvl20", 1);
                for (int i = 0; i < 8; i++)
                {
                    coreControll.goodRef.labaniyatGoodsShelf[i].collider2D.gameObject.SetActive(true);
                }
                coreControll.mainRef.protoeinColider.SetActive(true);
                coreControll.mainRef.tanagholatColider.SetActive(true);
                coreControll.mainRef.khoshkbarColider.SetActive(true);
                coreControll.mainRef.labaniyatColider.SetActive(true);
                coreControll.timeRef.lastGameChorno = StartCoroutine(coreControll.timeRef.GameChorno(coreControll.timeRef.timeOfEachLvl - 25));
                coreControll.timeRef.lastTimePassChorno = StartCoroutine(coreControll.timeRef.timePassChorno());
                coreControll.timeRef.lvlTimeToPass = 25;
                coreControll.customerRef.come();
                GameAnalytics.NewDesignEvent("helpMarket1:Lvl20:step15");
                break;
        }
    }
    public void nextStepLvl20()
    {
        StartCoroutine(helpLvl20());
    }
    /// <summary>
    /// Three-step full-shelf walkthrough. It shows the category's button, then a closing page, then
    /// closes the flow.
    /// </summary>
    IEnumerator helpFullShelfIE()
    {
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        switch (step)
        {
            case 0:
                box.transform.localPosition = new Vector3(108, 14, 0);
                fullShelfStep1.SetActive(false);
                fullShelfStep2.SetActive(true);
                box.transform.rotation = Quaternion.Euler(rotationKeyavan);
                // Only the exact value 0 selects the protein pair; every other catNumFullShelf
                // value, negative ones included, selects the tan pair.
                if (catNumFullShelf == 0)
                {
                    btnFullPro.SetActive(true);
                    handFullPro.SetActive(true);
                }
                else
                {
                    btnFullTan.SetActive(true);
                    handFullTan.SetActive(true);
                }
                yield return new WaitForSeconds(0.1f);
                colider.gameObject.SetActive(false);
                step = 1;
                GameAnalytics.NewDesignEvent("helpMarket1:FullShelf:step2");
                break;
            // Hides both button pairs regardless of which was shown, and brings colider back after
            // 0.3 seconds for the closing click.
            case 1:
                fullShelfStep2.SetActive(false);
                fullShelfStep3.SetActive(true);
                box.transform.localPosition = new Vector3(-119, 92, 0);
                box.transform.rotation = Quaternion.Euler(rotationKeyavan);
                btnFullPro.SetActive(false);
                btnFullTan.SetActive(false);
                handFullPro.SetActive(false);
                handFullTan.SetActive(false);
                yield return new WaitForSeconds(0.3f);
                colider.gameObject.SetActive(true);
                step = 2;
                GameAnalytics.NewDesignEvent("helpMarket1:FullShelf:step3");
                break;
            // Closes the flow and clears timeToShowFullShelfHelp so Update stops routing here. It
            // saves isSeenFullShelfHelp as 1, and step becomes 3, which no case handles.
            case 2:
                helpPanel.gameObject.SetActive(false);
                panelLock.SetActive(false);
                fullShelfHelp.SetActive(false);
                timeToShowFullShelfHelp = false;
                ObscuredPrefs.SetInt("isSeenFullShelfHelp", 1);
                step++;
                GameAnalytics.NewDesignEvent("helpMarket1:FullShelf:step4");
                break;
        }
    }
    public void nextStepFullShelf()
    {
        StartCoroutine(helpFullShelfIE());
    }
    /// <summary>
    /// Two-step clean walkthrough. Step 0 points the hand at cleanBtn and removes colider; step 1
    /// closes the flow.
    /// </summary>
    IEnumerator helpCleanIE()
    {
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        switch (step)
        {
            case 0:
                box.transform.localPosition = new Vector3(379, -254, 0);
                cleanStep1.SetActive(false);
                cleanStep2.SetActive(true);
                box.transform.rotation = Quaternion.Euler(rotationKeyavan);
                handClean.SetActive(true);
                cleanBtn.SetActive(true);
                yield return new WaitForSeconds(0.1f);
                colider.gameObject.SetActive(false);
                step = 1;
                GameAnalytics.NewDesignEvent("helpMarket1:Celan:step2");
                break;
            // Undoes what showHelpClean hid, except the two category market objects. It clears
            // timeToShowCleanHelp and saves isSeenCleanHelp.
            case 1:
                handClean.SetActive(false);
                helpPanel.gameObject.SetActive(false);
                panelLock.SetActive(false);
                cleanBtn.SetActive(false);
                cleanHelp.SetActive(false);
                timeToShowCleanHelp = false;
                coreControll.mainRef.protoeinColider.SetActive(true);
                coreControll.mainRef.tanagholatColider.SetActive(true);
                coreControll.mainRef.mainMarket.SetActive(true);
                ObscuredPrefs.SetInt("isSeenCleanHelp", 1);
                step++;
                GameAnalytics.NewDesignEvent("helpMarket1:Celan:step3");
                break;
        }
    }
    public void nextStepClean()
    {
        StartCoroutine(helpCleanIE());
    }
    /// <summary>
    /// Two-step trash walkthrough. Step 0 wires both trash buttons to btnTrashHelp and removes
    /// colider, so the next advance needs another object tagged help.
    /// </summary>
    IEnumerator helpTrashIE()
    {
        print("trash : " + step);
        box.transform.rotation = Quaternion.Euler(Vector3.zero);
        switch (step)
        {
            case 0:
                box.transform.localPosition = new Vector3(315, -95, 0);
                trashStep1.SetActive(false);
                trashStep2.SetActive(true);
                box.transform.rotation = Quaternion.Euler(rotationKeyavan);
                btnTrash.onClick.RemoveAllListeners();
                btnTrash.onClick.AddListener(btnTrashHelp);
                btnTrash.gameObject.SetActive(true);
                handTrash.onClick.RemoveAllListeners();
                handTrash.onClick.AddListener(btnTrashHelp);
                handTrash.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.1f);
                colider.gameObject.SetActive(false);
                step = 1;
                GameAnalytics.NewDesignEvent("helpMarket1:Trash:step2");
                break;
            // Hides the trash buttons and page, clears timeToShowTrashHelp and saves
            // isSeenTrashHelp. The listeners added at step 0 stay attached to the buttons.
            case 1:
                helpPanel.gameObject.SetActive(false);
                panelLock.SetActive(false);
                btnTrash.gameObject.SetActive(false);
                handTrash.gameObject.SetActive(false);
                trashHelp.SetActive(false);
                timeToShowTrashHelp = false;
                ObscuredPrefs.SetInt("isSeenTrashHelp", 1);
                step++;
                GameAnalytics.NewDesignEvent("helpMarket1:Trash:step3");
                break;
        }
    }
    /// <summary>
    /// Trash action used by both tutorial buttons. It reads the saved categoryType and, for 0, 1, 2
    /// or 3, sets that index of eachCategoryElemanIncome to 0 before calling trash with the same
    /// index. For any other value neither happens, but the click sound still plays.
    /// eachCategoryElemanIncome needs at least four entries.
    /// </summary>
    void btnTrashHelp()
    {
        if (ObscuredPrefs.GetInt("categoryType") == 0)
        {
            coreControll.preprationRef.eachCategoryElemanIncome[0] = 0;
            coreControll.preprationRef.trash(0);
        }
        else if (ObscuredPrefs.GetInt("categoryType") == 3)
        {
            coreControll.preprationRef.eachCategoryElemanIncome[3] = 0;
            coreControll.preprationRef.trash(3);
        }
        else if (ObscuredPrefs.GetInt("categoryType") == 2)
        {
            coreControll.preprationRef.eachCategoryElemanIncome[2] = 0;
            coreControll.preprationRef.trash(2);
        }
        else if (ObscuredPrefs.GetInt("categoryType") == 1)
        {
            coreControll.preprationRef.eachCategoryElemanIncome[1] = 0;
            coreControll.preprationRef.trash(1);
        }
        coreControll.audioManager.click.Play();
    }
    /// <summary>
    /// Starts one trash step per call, reading step at the moment the coroutine begins.
    /// </summary>
    public void nextStepTrashIE()
    {
        StartCoroutine(helpTrashIE());
    }
}
