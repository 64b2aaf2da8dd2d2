/*
 * Activates one weather object at start. If "changeWheater" is 1 it picks a random one and saves
 * it as "wheaterId"; otherwise it shows the saved one.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class Wheather : MonoBehaviour
{
    public GameObject[] wheatherObjects;
    // Use this for initialization
    void Start()
    {
        if (ObscuredPrefs.GetInt("changeWheater", 0) == 1)
        {
            int wheatherId = Random.Range(0, wheatherObjects.Length);
            ObscuredPrefs.SetInt("wheaterId", wheatherId);
            wheatherObjects[wheatherId].SetActive(true);
        }
        else
        {
            wheatherObjects[ObscuredPrefs.GetInt("wheaterId")].SetActive(true);
        }
    }
}
