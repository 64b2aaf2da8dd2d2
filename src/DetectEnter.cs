/*
 * Tracks which of three trigger zones, tagged "cL", "cC" and "cR", this object's 2D collider
 * overlaps, setting a flag on enter and clearing it on exit. Entering the left zone shows the help
 * hand only on a level 3 whose help is unseen, where current and max level are both 3 and the help
 * is at step 3.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class DetectEnter : MonoBehaviour
{
    public CoreHelp coreHelp;

    /// <summary>
    /// The flags are independent, so more than one can be true at once.
    /// </summary>
    public bool isInLeft;

    public bool isInCenter;

    public bool isInRight;

    private void OnTriggerEnter2D(Collider2D colider)
    {
        if (colider.CompareTag("cL"))
        {
            isInLeft = true;
            if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl3", 0) == 0 && ObscuredPrefs.GetInt("nowLevel", 0) == 3 && ObscuredPrefs.GetInt("maxLevel", 1) == 3 && coreHelp.step == 3)
            {
                coreHelp.handHelp.gameObject.SetActive(value: true);
            }
        }
        if (colider.CompareTag("cC"))
        {
            isInCenter = true;
        }
        if (colider.CompareTag("cR"))
        {
            isInRight = true;
        }
    }

    private void OnTriggerExit2D(Collider2D colider)
    {
        if (colider.CompareTag("cL"))
        {
            isInLeft = false;
            // The same stored-level check as on enter, but without the step condition, so the hand
            // is hidden here at any step.
            if (ObscuredPrefs.GetInt("isSeenCoreHelpLvl3", 0) == 0 && ObscuredPrefs.GetInt("nowLevel", 0) == 3 && ObscuredPrefs.GetInt("maxLevel", 1) == 3)
            {
                coreHelp.handHelp.gameObject.SetActive(value: false);
            }
        }
        if (colider.CompareTag("cC"))
        {
            isInCenter = false;
        }
        if (colider.CompareTag("cR"))
        {
            isInRight = false;
        }
    }
}
