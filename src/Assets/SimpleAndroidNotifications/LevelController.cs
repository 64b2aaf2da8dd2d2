/*
 * Holds the level-select UI references and level data that every LevelButton reads and writes. On
 * Start it moves the map toward the highest unlocked level and starts the main audio source if it
 * is not already playing. StartLevel saves the level chosen by the last button click as "nowLevel"
 * and loads the "InteriorAndUpgrade1" scene. The serializable classes below are inspector data:
 * star values per level grouped by category, and per-level lists of goods for the preview.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.SimpleAndroidNotifications
{
    public class LevelController : MonoBehaviour
    {
        public GameObject panelLevel, panelNewGoods;
        public GameObject btnStart;
        public Transform rtMap;
        public Text txtTitlePanel, txtStar1, txtStar2, txtStar3;
        public Category[] categories;

        public LifeController lifeController;
        public GoToScene goToScene;

        public NewGoods[] newGoods;
        public Sprite sprZarf;
        public Image[] imgNewGoods;
        public Image[] imgTag;
        public Text[] txtNewGoods;

        /// <summary>
        /// Set by LevelButton.btnClick; both stay 1 until a level button has been clicked.
        /// </summary>
        [HideInInspector] public int levelStart = 1, categoryStart = 1;

        void Start()
        {
            int maxLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("maxLevel", 1);
            SetMapPosition(maxLevel);
            
            // Requires an object tagged "MainAudio" with an AudioSource in the loaded scenes. The
            // isPlaying check avoids restarting music already playing.
            AudioSource audioMain=GameObject.FindGameObjectWithTag("MainAudio").GetComponent<AudioSource>();
            if(!audioMain.isPlaying)
                audioMain.Play();
        }

        public void StartLevel()
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("nowLevel", levelStart);
            goToScene.btnGoToScene("InteriorAndUpgrade1");
        }

        /// <summary>
        /// Picks the first threshold the level exceeds; for example level 30 passes "&gt; 28" and
        /// moves the map to (-172, -231). Levels 1 to 7 leave rtMap where the scene placed it.
        /// </summary>
        private void SetMapPosition(int level)
        {
            if (level > 45)
                rtMap.localPosition = new Vector3(-1120, 115, 0);
            else if (level > 37)
                rtMap.localPosition = new Vector3(-583f, 43f, 0);
            else if (level > 28)
                rtMap.localPosition = new Vector3(-172f, -231, 0);
            else if (level > 21)
                rtMap.localPosition = new Vector3(455f, -261, 0);
            else if (level > 14)
                rtMap.localPosition = new Vector3(571f, -76, 0);
            else if (level > 7)
                rtMap.localPosition = new Vector3(723, 197, 0);
        }
    }

    [System.Serializable]
    public class Level
    {
        public int star1;
        public int star2;
        public int star3;
    }

    [System.Serializable]
    public class Category
    {
        public string category;
        public Level[] levels;
    }

    [System.Serializable]
    public class NewGoods
    {
        /// <summary>
        /// Goods previewed for a level; LevelButton reads the entry at index level - 1 and lays out
        /// every item in this list.
        /// </summary>
        public GoodsArray[] goods;
    }

    [System.Serializable]
    public class GoodsArray
    {
        public Sprite sprGoods;
        public Vector3 scale = new Vector3(1, 1, 1);
        public string name;
        /// <summary>
        /// Selects the half-scale sprZarf layout with a hidden name label in LevelButton.btnClick.
        /// </summary>
        public bool satl;
        public Vector3 position = new Vector3(0, 0, 0);
    }
}
