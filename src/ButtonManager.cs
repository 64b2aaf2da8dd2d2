/*
 * Drives a two-step screen flow through the step field: step 0 shows the upgrade canvas, and step
 * 1 shows the interior canvas with its backdrop. Next from step 1 loads the Core scene only while
 * stored lives are above zero, and otherwise opens the heart panel. Back from step 0 loads the
 * Main scene.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour {
    public LifeController lifeController;
    public GoToScene goToScene;

    public GameObject objBgBackInterior;
    public GameObject canvasInterior;
    public GameObject canvasUpgrade;

    int step = 0;

    public void BtnNext()
    {
        if (step == 0)
        {
            canvasUpgrade.SetActive(false);
            canvasInterior.SetActive(true);
            objBgBackInterior.SetActive(true);
            step = 1;
        }
        else if (step == 1)
        {
            // The stored life count falls back to maxLife, and maxLife falls back to 3, so a save
            // with no stored lives can enter the scene.
            if (ObscuredPrefs.GetInt("life", ObscuredPrefs.GetInt("maxLife", 3)) > 0)
            {
                goToScene.btnGoToScene("Core");
            }
            else
            {
                Debug.Log("life < 0");
                lifeController.panelHeart.SetActive(true);
            }
        }
    }

    public void BtnBack()
    {
        if (step == 1)
        {
            canvasUpgrade.SetActive(true);
            canvasInterior.SetActive(false);
            objBgBackInterior.SetActive(false);
            step = 0;
        }
        else if (step == 0)
        {
            goToScene.btnGoToScene("Main");
        }
    }


}
