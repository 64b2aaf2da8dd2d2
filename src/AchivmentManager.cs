using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The main achievements. Each entry's progress is the int pref playerPrefsName ("mainAchv1",
/// "mainAchv2", ...); the same key with "Get" appended is 1 once its reward is claimed.
/// </summary>
public class AchivmentManager : MonoBehaviour
{
    public MainAchivment[] mainAchivments;
    public GameObject lblNew;

    /// <summary>
    /// lblNew shows only when some achievement has reached its max and is not yet claimed.
    /// </summary>
    public void CheckAchivments()
    {
        lblNew.SetActive(false);
        for (int i = 0; i < mainAchivments.Length; i++)
        {
            if (ObscuredPrefs.GetInt(mainAchivments[i].playerPrefsName + "Get", 0) != 1
                && ObscuredPrefs.GetInt(mainAchivments[i].playerPrefsName, 0) >= mainAchivments[i].max)
            {
                lblNew.SetActive(true);
                break;
            }
        }
    }
}

[System.Serializable]
public class MainAchivment
{
    /// <summary>
    /// This key holds the achievement's progress count.
    /// </summary>
    public string playerPrefsName;
    /// <summary>
    /// The achievement counts as reached once its progress is at or above this value.
    /// </summary>
    public int max;
}
