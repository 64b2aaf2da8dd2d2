/*
 * At start, switches every light off and then turns on one random light in each of four index
 * bands.
 */
using UnityEngine;

public class HomeLights : MonoBehaviour
{
    public GameObject[] lightsObjects;
	// Use this for initialization
	void Start ()
    {
        for (int i = 0; i < lightsObjects.Length; i++)
        {
            lightsObjects[i].SetActive(false);
        }

        // Integer Random.Range excludes its maximum, so the bands are 0–4, 5–9, 10–14 and 15–21;
        // the array needs at least 22 entries.
        int lightIndex = Random.Range(0, 5);
        lightsObjects[lightIndex].SetActive(true);

        lightIndex = Random.Range(5, 10);
        lightsObjects[lightIndex].SetActive(true);

        lightIndex = Random.Range(10, 15);
        lightsObjects[lightIndex].SetActive(true);

        lightIndex = Random.Range(15, 22);
        lightsObjects[lightIndex].SetActive(true);
    }
}
