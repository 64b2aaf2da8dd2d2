/*
 * Holds references to the other game components, so code can reach them through one object (fields
 * such as dataRef, mainRef and preprationRef are used this way). At Start it hides each of the
 * four interior objects whose persisted value is 0.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CoreController : MonoBehaviour
{
    public Assistant assitantRef;
    public AudioManager audioRef;
    public Customer customerRef;
    public CoreHelp coreHelpRef;
    public DataController dataRef;
    public Goods goodRef;
    public IncomeManager incomeRef;
    public MainClass mainRef;
    public Order orderRef;
    public Preparation preprationRef;
    public TimeManager timeRef;
    public AudioManager audioManager;
    public GoToScene gotoSence;
    public LifeController lifeController;

    public GameObject[] objInterior;

    /// <summary>
    /// Paired by index with objInterior, which needs at least four entries; if "goldan" is 0 or
    /// unset, objInterior[2] is deactivated, and a nonzero value leaves it as it is.
    /// </summary>
    string[] ObscuredPrefsLevel = { "abSardKon", "kolerGazi", "goldan", "saat" };

    private void Start()
    {

        for (int i = 0; i < 4; i++)
        {

            if (ObscuredPrefs.GetInt(ObscuredPrefsLevel[i], 0) == 0)
            {
                objInterior[i].SetActive(false);
            }
        }

    }

}
