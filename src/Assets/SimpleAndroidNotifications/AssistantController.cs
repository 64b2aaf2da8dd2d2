/*
 * Sets up the assistant store screen. Start paints every selection button with the selected
 * assistant's button sprite, then gives each AssistantInfo to the prefab at the same index and
 * calls its Setup. Start runs again after a purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using UnityEngine.Events;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Assets.SimpleAndroidNotifications
{
    public class AssistantController : MonoBehaviour
    {
        public Image[] imgBtnShagerd;
        public AssistantInfo[] assistants;
        public AssistantPrefab[] assistnatPrefab;

        public void Start()
        {
            for (int i = 0; i < imgBtnShagerd.Length; i++)
            {
                // The stored id defaults to 1 and is used minus one as an index, so ids count from
                // 1 in array order.
                imgBtnShagerd[i].sprite = assistants[ObscuredPrefs.GetInt("assistantId", 1) - 1].sprBtnAssistant;
            }

            for (int i = 0; i < assistants.Length; i++)
            {
                // assistnatPrefab needs at least as many entries as assistants.
                assistnatPrefab[i].assistant = assistants[i];
                assistnatPrefab[i].Setup();
            }
        }
    }

    [System.Serializable]
    public class AssistantInfo
    {
        public int id;
        public string name;
        public int life;
        public int time;
        public int gem;
        public int coin;
        public Sprite sprAssistant;
        public Sprite sprBtnAssistant;
        public Vector2 size;
        public Vector3 position;
    }
}
