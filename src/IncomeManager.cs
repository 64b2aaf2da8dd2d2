/*
 * Tracks a level's coin earnings against three per-level star thresholds, drives a fill bar and
 * the star icons, and records progress and achievement counters in ObscuredPrefs. Start reads the
 * current level from prefs, places the first and second star markers along the bar in proportion
 * to the third-star threshold, loads per-item income values, and adds a stored tip bonus. addCoin
 * is called once per paying customer. It moves the bar forward, starts the coin animation, bumps
 * the daily and main counters, then compares totalIncome with each threshold. totalIncome and
 * eachCustomerIncome are only read here. Start indexes the threshold arrays with the prefs level
 * minus one, while addCoin indexes them with coreControll.dataRef.lvlNumber.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class IncomeManager : MonoBehaviour
{
    //this script manage coins and stars
    public CoreController coreControll;
    /// <summary>
    /// Its fillAmount is raised by addCoin and never lowered here.
    /// </summary>
    public BarScript coinBar;
    /// <summary>
    /// The four income arrays are filled in Start from prefs, so they need at least 10, 9, 10 and
    /// 17 slots respectively.
    /// </summary>
    public int[] protoeinIncome;
    public int[] labaniyatIncome;
    public int[] khoshkbarIncome;
    public int[] tanagholatIncome;
    /// <summary>
    /// Compared against the star thresholds in addCoin, and shown in nowIncomeTxt when the coin
    /// animation ends.
    /// </summary>
    public int totalIncome;
    public int eachCustomerIncome;
    public int tipAmount;
    /// <summary>
    /// Star thresholds, one entry per level; the third-star value also sets the bar's full scale.
    /// </summary>
    public int[] firstStarCoinNeeded;
    public int[] secendStarCoinNeeded;
    public int[] thirdStarCoinNeeded;
    /// <summary>
    /// Pref keys read in Start, aligned by index with the matching income array.
    /// </summary>
    public string[] protoeinGoodsIncomeName;
    public string[] labaniyatGoodsIncomeName;
    public string[] khoshkbarGoodsIncomeName;
    public string[] tanagholatGoodsIncomeName;
    public GameObject[] starDeactive = new GameObject[3];
    public GameObject[] star = new GameObject[3];
    public GameObject[] starParticle = new GameObject[3];
    public Text nowIncomeTxt;
    public Text totalIncomeTxt;
    /// <summary>
    /// star1 also guards the maxLevel unlock, so it must be set only after that check runs.
    /// </summary>
    public bool star1, star2, star3;
    /// <summary>
    /// Each star's sound plays once per scene even though the threshold checks repeat on every
    /// customer.
    /// </summary>
    public bool starCollectSound1, starCollectSound2, starCollectSound3;
    [SerializeField] private AudioSource star1Audio, star2Audio, star3Audio, coinCollectAudio;
    /// <summary>
    /// Each group of three rects gets the same x position in Start.
    /// </summary>
    [SerializeField] private RectTransform[] firstStarTransform;
    [SerializeField] private RectTransform[] secendStarTransform;
    [SerializeField] private GameObject coin;
    [SerializeField] private GameObject particleCoin;
    public SpriteRenderer[] coinSprite;
    /// <summary>
    /// One-based level number from prefs, also used to build the per-level star pref key.
    /// </summary>
    int lvlNumber;




    void Start()
    {
        lvlNumber = ObscuredPrefs.GetInt("nowLevel", 1);
        // A marker sits at threshold times 243.2 over the third-star threshold, so the third star
        // maps to 243.2. For example, 100 and 400 give 100 * 243.2 / 400 = 60.8.
        double firstStarPos = firstStarCoinNeeded[lvlNumber - 1] * 243.2 / thirdStarCoinNeeded[lvlNumber - 1];
        double secondStarPos = secendStarCoinNeeded[lvlNumber - 1] * 243.2 / thirdStarCoinNeeded[lvlNumber - 1];

        firstStarTransform[0].anchoredPosition = new Vector3((float)firstStarPos, .7f, 0);
        firstStarTransform[1].anchoredPosition = new Vector3((float)firstStarPos, .7f, 0);
        firstStarTransform[2].anchoredPosition = new Vector3((float)firstStarPos, .7f, 0);

        secendStarTransform[0].anchoredPosition = new Vector3((float)secondStarPos, .7f, 0);
        secendStarTransform[1].anchoredPosition = new Vector3((float)secondStarPos, .7f, 0);
        secendStarTransform[2].anchoredPosition = new Vector3((float)secondStarPos, .7f, 0);

        // The counts passed here are the number of prefs read per category; a missing pref key
        // defaults to an income of 1.
        assignIncome(10, protoeinGoodsIncomeName, protoeinIncome);
        assignIncome(9, labaniyatGoodsIncomeName, labaniyatIncome);
        assignIncome(10, khoshkbarGoodsIncomeName, khoshkbarIncome);
        assignIncome(17, tanagholatGoodsIncomeName, tanagholatIncome);

        // The stored bonus is added to the inspector value each time Start runs.
        tipAmount = tipAmount + ObscuredPrefs.GetInt("addTipAmount", 0);

    }

    public void addCoin()
    {
        // The bar moves by one customer's income as a fraction of the third-star threshold. With
        // 20 income and a 400 threshold the step is 0.05, so 20 customers fill the bar.
        float sliderStep = sliderValueCalcute(thirdStarCoinNeeded[coreControll.dataRef.lvlNumber], eachCustomerIncome);
        coinBar.fillAmount += sliderStep;
        int Day = ObscuredPrefs.GetInt("dailyAchvDay", 1);
        Debug.Log("day: " + Day + "  addCoin>>" + eachCustomerIncome + ">" + thirdStarCoinNeeded[coreControll.dataRef.lvlNumber] + ">>" + sliderStep);
        StartCoroutine("getCoinAnim");

        // On some days a customer adds 1 to a task counter, and on others it adds their income.
        // Days not listed leave the daily tasks untouched here.
        if (Day == 1)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
        }
        else if (Day == 3)
        {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + eachCustomerIncome);
        }
        else if (Day == 4)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
        }
        else if (Day == 6)
        {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + eachCustomerIncome);
        }
        else if (Day == 7)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
        }
        else if (Day == 8)
        {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + eachCustomerIncome);
        }
        else if (Day == 9)
        {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + eachCustomerIncome);
        }
        else if (Day == 11)
        {
            ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
        }
        else if (Day == 13)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + eachCustomerIncome);
        }
        else if (Day == 15)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
        }
        else if (Day == 16)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + eachCustomerIncome);
        }
        else if (Day == 17)
        {
            ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + eachCustomerIncome);
        }

        else if (Day == 19)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
            ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + eachCustomerIncome);
        }
        else if (Day == 25)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
        }

        else if (Day == 26)
        {
            ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + eachCustomerIncome);
        }
        else if (Day == 28)
        {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + eachCustomerIncome);
        }
        else if (Day == 29)
        {
            ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
        }

        // These three counters go up by one on every call, whatever the day or the star state.
        ObscuredPrefs.SetInt("mainAchv1", ObscuredPrefs.GetInt("mainAchv1", 0) + 1);
        ObscuredPrefs.SetInt("mainAchv5", ObscuredPrefs.GetInt("mainAchv5", 0) + 1);
        ObscuredPrefs.SetInt("mainAchv19", ObscuredPrefs.GetInt("mainAchv19", 0) + 1);

        // The threshold blocks run on every call once passed. Setting the UI again has no further
        // effect, and starsLevel is only ever raised, never lowered.
        if (totalIncome >= firstStarCoinNeeded[coreControll.dataRef.lvlNumber])
        {
            if (!starCollectSound1)
            {
                star1Audio.Play();
                starCollectSound1 = true;
            }

            starDeactive[0].gameObject.SetActive(false);
            star[0].gameObject.SetActive(true);
            starParticle[0].gameObject.SetActive(true);
            if (ObscuredPrefs.GetInt("starsLevel" + lvlNumber, 0) < 1)
            {
                ObscuredPrefs.SetInt("starsLevel" + lvlNumber, 1);
            }
            // Progress unlocks only when the highest unlocked level is being played, on the first
            // customer past the first star: star1 is set only after it. Level 50 is the cap.
            if (!star1 && lvlNumber == ObscuredPrefs.GetInt("maxLevel", 1))
            {
                if (lvlNumber == 50)
                {
                    ObscuredPrefs.SetInt("maxLevel", 50);
                }
                else
                {
                    ObscuredPrefs.SetInt("maxLevel", ObscuredPrefs.GetInt("maxLevel", 1) + 1);
                }
                GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Lvl " + lvlNumber, ObscuredPrefs.GetInt("coin", 5000));
            }
            // From here on the unlock check above is skipped for the rest of the scene.
            star1 = true;

            // Unlike the unlock, these counters increase on every customer served while income
            // stays at or above the first threshold.
            if (Day == 2)
            {
                ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
            }
            else if (Day == 14)
            {
                ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
            }
        }
        if (totalIncome >= secendStarCoinNeeded[coreControll.dataRef.lvlNumber])
        {
            if (!starCollectSound2)
            {
                star2Audio.Play();
                starCollectSound2 = true;
            }

            starDeactive[1].gameObject.SetActive(false);
            star[1].gameObject.SetActive(true);
            starParticle[1].gameObject.SetActive(true);
            star2 = true;
            // Raising only when lower keeps a 3-star record from being overwritten by 2.
            if (ObscuredPrefs.GetInt("starsLevel" + lvlNumber, 0) < 2)
            {
                ObscuredPrefs.SetInt("starsLevel" + lvlNumber, 2);
            }
        }
        if (totalIncome >= thirdStarCoinNeeded[coreControll.dataRef.lvlNumber])
        {
            if (!starCollectSound3)
            {
                star3Audio.Play();
                starCollectSound3 = true;
            }

            starDeactive[2].gameObject.SetActive(false);
            star[2].gameObject.SetActive(true);
            starParticle[2].gameObject.SetActive(true);
            star3 = true;
            if (ObscuredPrefs.GetInt("starsLevel" + lvlNumber, 0) < 3)
            {
                ObscuredPrefs.SetInt("starsLevel" + lvlNumber, 3);
            }

            
            // Like the first-star day tasks, these increase on every call once the third threshold
            // is reached.
            if (Day == 3)
            {
                ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
            }
            else if (Day == 8)
            {
                ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
            }
            else if (Day == 11)
            {
                ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
            }
            else if (Day == 18)
            {
                ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
            }
        }
    }
    /// <summary>
    /// The coin shows for one second, then the particle and sound play for one more second, and
    /// then both hide. The text shows totalIncome as it is at the end, not at the start.
    /// Overlapping calls share the same objects, so an earlier run can hide a later run's coin.
    /// </summary>
    IEnumerator getCoinAnim()
    {//show effect getting coin
        coin.SetActive(true);
        yield return new WaitForSeconds(1f);
        particleCoin.SetActive(true);
        coinCollectAudio.Play();
        yield return new WaitForSeconds(1f);
        coin.SetActive(false);
        particleCoin.SetActive(false);
        nowIncomeTxt.text = totalIncome.ToString();

    }
    /// <summary>
    /// The int income is cast to float before dividing, so 20 and 400 give 0.05 rather than the
    /// integer result 0.
    /// </summary>
    public float sliderValueCalcute(int sliderValue, int amountOfIncome)
    {//calc coins imterval
        return (float)amountOfIncome / sliderValue;
    }
    /// <summary>
    /// Reads one pref per index, defaulting to 1. arrayLenght must not exceed either array's
    /// length.
    /// </summary>
    private void assignIncome(int arrayLenght, string[] incomeNameArray, int[] incomeValueArray)
    {
        for (int i = 0; i < arrayLenght; i++)
        {
            incomeValueArray[i] = ObscuredPrefs.GetInt(incomeNameArray[i], 1);
        }
    }
}
