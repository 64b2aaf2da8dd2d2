/*
 * Drives one level tile on the level-select map. Start reads the highest unlocked level
 * ("maxLevel", default 1) from ObscuredPrefs and puts the tile into one of three states. The first
 * is the current level, shown with a play animation and particles, or a one-time unlock animation.
 * The second is a finished level, whose stars animate once and are then drawn statically. The
 * third is a locked level with its button disabled. One-time animations are tracked by per-level
 * bool keys. Clicking fills the shared LevelController panel with this level's new goods and star
 * values, and records the level and category that LevelController.StartLevel will later use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.SimpleAndroidNotifications
{
    public class LevelButton : MonoBehaviour
    {
        [SerializeField] private string category = "";
        /// <summary>
        /// categoryNum and level are 1-based: btnClick indexes categories[categoryNum -
        /// 1].levels[level - 1] and newGoods[level - 1], so the default 0 would index -1 and throw.
        /// </summary>
        [SerializeField] private int categoryNum = 0;
        [SerializeField] private int level = 0;
        [SerializeField] private GameObject objStars;
        [SerializeField] private GameObject particlePlay1, particlePlay2;
        /// <summary>
        /// Star images for a finished level; Start activates the first N, where N is the stored
        /// star count, so this array needs at least as many entries as the highest count stored.
        /// </summary>
        [SerializeField] private GameObject[] fillStar;

        [SerializeField] private Image imgBtn;
        [SerializeField] private Image imgNum1, imgNum2;
        [SerializeField] private Button btnLevel;

        /// <summary>
        /// sprPlayed marks finished levels, sprOnPlay the playable current level, and sprGoing
        /// locked tiles, a tile waiting for its unlock animation, and level 41.
        /// </summary>
        [SerializeField] private Sprite sprPlayed, sprOnPlay, sprGoing;

        [SerializeField] private LevelController levelController;

        [SerializeField] private Animator anim;
        /// <summary>
        /// animImgBtn and animParticleMagicGlow are only driven by the unlock coroutine; anim
        /// drives the tile's "idle" and "play" states.
        /// </summary>
        [SerializeField] private Animator animImgBtn;
        [SerializeField] private Animator animParticleMagicGlow;
        [SerializeField] private Animator animStars;

        void Start()
        {
            int maxLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("maxLevel", 1);
            // The second digit image is only needed for two-digit numbers. The current and locked
            // branches below hide both digits again, so only finished tiles keep their number
            // visible.
            if (level > 9)
                imgNum2.gameObject.SetActive(true);
            else
                imgNum2.gameObject.SetActive(false);
            imgNum1.gameObject.SetActive(true);
            btnLevel.enabled = true;

            // Current level: the tile shows as playable (or unlocking) without a number or stars.
            if (maxLevel == level)
            {
                // The unlock animation plays only once per level and never for level 1 or 41. The
                // key is written right after the coroutine starts, so leaving the scene
                // mid-animation does not replay it. sprGoing is shown first so the tile looks
                // locked until the coroutine swaps the sprite.
                if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("animOpenLevel" + level, false) && level > 1 && level != 41)
                {
                    imgBtn.sprite = sprGoing;
                    StartCoroutine(ieAnimationUnlockLevel());
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("animOpenLevel" + level, true);
                }
                else if (level != 41)
                {
                    // On later visits the current level skips the unlock sequence and goes
                    // straight to the looping play state with both particle objects on.
                    imgBtn.sprite = sprOnPlay;
                    anim.Play("play");
                    particlePlay1.SetActive(true);
                    particlePlay2.SetActive(true);
                }
                else
                    imgBtn.sprite = sprGoing;
                imgNum1.gameObject.SetActive(false);
                imgNum2.gameObject.SetActive(false);
                objStars.SetActive(false);
            }
            else if (maxLevel > level)
            {
                // Finished level: shows the played sprite and its star row.
                imgBtn.sprite = sprPlayed;
                objStars.SetActive(true);

                // Stars earned on this level; 0 if none were ever stored.
                int star = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("starsLevel" + level, 0);
                // The first time a finished tile is shown, its stars animate through objStars' own
                // Animator after a delay. Afterwards the fill images are activated directly.
                if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("animStarsLevel" + level, false))
                {
                    // This local shadows the anim field; it is objStars' Animator, not the tile's.
                    Animator anim = objStars.GetComponent<Animator>();
                    StartCoroutine(ieStartAnim(star, anim));
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("animStarsLevel" + level, true);
                }
                else
                {
                    // Activates fillStar[0] to fillStar[star-1]; for example star = 2 turns on
                    // indices 0 and 1, and star = 0 turns on none.
                    for (int i = 0; i < star; i++)
                        fillStar[i].SetActive(true);
                }

                particlePlay1.SetActive(false);
                particlePlay2.SetActive(false);
            }
            else
            {
                // Locked level: disabling the Button component stops clicks from reaching
                // btnClick.
                anim.Play("idle");
                imgBtn.sprite = sprGoing;

                imgNum1.gameObject.SetActive(false);
                imgNum2.gameObject.SetActive(false);
                objStars.SetActive(false);
                btnLevel.enabled = false;
            }

        }

        /// <summary>
        /// For levels above 40, shows the shared "coming soon" message panel owned by
        /// LifeController's UIController. Otherwise it builds the new-goods preview, lays out the
        /// start button, opens the level panel, and stores this level and category in
        /// LevelController for StartLevel.
        /// </summary>
        public void btnClick()
        {
            if (level > 40)
            {
                levelController.lifeController.uiContorller.txtTitlePanelMessage.text = ArabicSupport.ArabicFixer.Fix("به زودي", false, true);
                levelController.lifeController.uiContorller.txtPanelMessage.text = ArabicSupport.ArabicFixer.Fix("اين مراحل به زودي به بازي اضافه مي شوند", false, true);
                levelController.lifeController.uiContorller.panelMessage.SetActive(true);
            }
            else
            {
                // All four preview slots are hidden first so slots from a previously clicked level
                // do not linger; imgNewGoods and imgTag must have at least 4 entries.
                for (int i = 0; i < 4; i++)
                {
                    levelController.imgNewGoods[i].gameObject.SetActive(false);
                    levelController.imgTag[i].gameObject.SetActive(false);
                }
                // Level 1 never shows new goods; other levels read newGoods[level - 1], so that
                // array needs an entry for each level up to 40.
                if (level > 1)
                {
                    // The slot arrays are indexed by goods position, so one level's goods list
                    // must not be longer than those arrays.
                    int goodsCount = levelController.newGoods[level - 1].goods.Length;
                    if (goodsCount > 0)
                    {
                        for (int i = 0; i < goodsCount; i++)
                        {
                            levelController.imgNewGoods[i].gameObject.SetActive(true);
                            levelController.imgTag[i].gameObject.SetActive(true);
                            // For satl goods the slot image is shown at half scale with sprZarf
                            // behind the goods sprite and the name label hidden. Other goods hide
                            // the slot image at full scale and show the name text instead.
                            if (levelController.newGoods[level - 1].goods[i].satl == true)
                            {
                                levelController.imgNewGoods[i].enabled = true;
                                levelController.imgNewGoods[i].transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                                levelController.imgNewGoods[i].sprite = levelController.sprZarf;
                                levelController.imgTag[i].sprite = levelController.newGoods[level - 1].goods[i].sprGoods;
                                levelController.txtNewGoods[i].gameObject.SetActive(false);
                            }
                            else
                            {
                                levelController.imgNewGoods[i].transform.localScale = new Vector3(1f, 1f, 1f);
                                levelController.imgNewGoods[i].enabled = false;
                                levelController.imgTag[i].sprite = levelController.newGoods[level - 1].goods[i].sprGoods;
                                levelController.txtNewGoods[i].gameObject.SetActive(true);
                            }

                            // SetNativeSize resets the tag image to its sprite's pixel size before
                            // the per-goods scale and offset from the data are applied on top.
                            levelController.imgTag[i].SetNativeSize();
                            levelController.imgTag[i].transform.localScale = levelController.newGoods[level - 1].goods[i].scale;
                            levelController.imgTag[i].transform.localPosition = levelController.newGoods[level - 1].goods[i].position;

                            levelController.txtNewGoods[i].text = levelController.newGoods[level - 1].goods[i].name;
                        }

                        // Slot x positions by count: 1 is centered; 2 sit at -100 and 100; 3 sit
                        // at 0, -150 and 150. Any other count uses the four-slot layout at 200,
                        // -200, 65 and -65.
                        if (goodsCount == 1)
                        {
                            levelController.imgNewGoods[0].transform.localPosition = new Vector3(0, 0, 0);
                        }
                        else if (goodsCount == 2)
                        {
                            levelController.imgNewGoods[0].transform.localPosition = new Vector3(-100, 0, 0);
                            levelController.imgNewGoods[1].transform.localPosition = new Vector3(100, 0, 0);
                        }
                        else if (goodsCount == 3)
                        {
                            levelController.imgNewGoods[0].transform.localPosition = new Vector3(0, 0, 0);
                            levelController.imgNewGoods[1].transform.localPosition = new Vector3(-150, 0, 0);
                            levelController.imgNewGoods[2].transform.localPosition = new Vector3(150, 0, 0);
                        }
                        else
                        {
                            levelController.imgNewGoods[0].transform.localPosition = new Vector3(200, 0, 0);
                            levelController.imgNewGoods[1].transform.localPosition = new Vector3(-200, 0, 0);
                            levelController.imgNewGoods[2].transform.localPosition = new Vector3(65, 0, 0);
                            levelController.imgNewGoods[3].transform.localPosition = new Vector3(-65, 0, 0);
                        }

                        // The start button drops to y = -249 to make room for the preview panel;
                        // without goods it sits at -165.
                        levelController.btnStart.transform.localPosition = new Vector3(0, -249);
                        levelController.panelNewGoods.SetActive(true);
                    }
                    else
                    {
                        levelController.panelNewGoods.SetActive(false);
                        levelController.btnStart.transform.localPosition = new Vector3(0, -165);
                    }
                }
                else
                {
                    levelController.panelNewGoods.SetActive(false);
                    levelController.btnStart.transform.localPosition = new Vector3(0, -165);
                }

                levelController.panelLevel.SetActive(true);
                // LevelController.StartLevel saves levelStart, so these must be set before the
                // panel's start button is used.
                levelController.levelStart = level;
                levelController.categoryStart = categoryNum;

                levelController.txtTitlePanel.text = ArabicSupport.ArabicFixer.Fix("مرحله " + level, false, true);
                // The three star values for this level come from the inspector data, converted to
                // text and passed through the same ArabicFixer call as the title.
                levelController.txtStar1.text = ArabicSupport.ArabicFixer.Fix(levelController.categories[categoryNum - 1].levels[level - 1].star1.ToString(), false, true);
                levelController.txtStar2.text = ArabicSupport.ArabicFixer.Fix(levelController.categories[categoryNum - 1].levels[level - 1].star2.ToString(), false, true);
                levelController.txtStar3.text = ArabicSupport.ArabicFixer.Fix(levelController.categories[categoryNum - 1].levels[level - 1].star3.ToString(), false, true);
            }
        }

        /// <summary>
        /// Waits the same 1 s as ieStartAnim, then adds time by the previous level's star count (1
        /// → 0.67 s, 2 → 1.34 s, 3 → 2 s; 0 adds nothing). It then starts the glow and unlock
        /// animations, swaps the sprite to sprOnPlay after 0.34 s, and 2.2 s later enters the
        /// looping play state.
        /// </summary>
        IEnumerator ieAnimationUnlockLevel()
        {
            yield return new WaitForSeconds(1f);
            if (level >= 2)
            {
                // Reads the star count stored for the previous level, level - 1.
                int star = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("starsLevel" + (level - 1), 0);
                if (star == 1)
                    yield return new WaitForSeconds(0.67f);
                else if (star == 2)
                    yield return new WaitForSeconds(1.34f);
                else if (star == 3)
                    yield return new WaitForSeconds(2f);

                particlePlay1.SetActive(true);

                animParticleMagicGlow.Play("unlockLevel");
                animImgBtn.Play("unlock");

                imgBtn.sprite = sprGoing;
                yield return new WaitForSeconds(0.34f);

                imgBtn.sprite = sprOnPlay;
                yield return new WaitForSeconds(2.2f);

                particlePlay2.SetActive(true);
                anim.Play("play");
            }
        }

        /// <summary>
        /// Plays the scale animation matching 1, 2 or 3 stars after a 1 s delay. Any other count
        /// plays nothing, and no fillStar images are activated on this path.
        /// </summary>
        IEnumerator ieStartAnim(int star, Animator starsAnim)
        {
            yield return new WaitForSeconds(1f);

            if (star == 1)
            {
                Debug.Log("1starScale");
                starsAnim.Play("1starScale");
            }
            else if (star == 2)
            {
                Debug.Log("2starScale");
                starsAnim.Play("2starScale");
            }
            else if (star == 3)
            {
                Debug.Log("3starScale");
                starsAnim.Play("3starScale");
            }
        }
    }
}
