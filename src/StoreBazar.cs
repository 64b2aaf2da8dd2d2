/*
 * Initializes the BazaarIAB billing plugin with the inspector's RSA key, but only after a web
 * request made at start has completed without error; if that request fails, billing is not
 * initialized here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BazaarPlugin;
using UnityEngine.UI;

public class validateResult
{
    public bool isConsumed;
    public bool isRefund;
    public string kind;
    public string payload;
    public string time;
}
public class IAPCafeBazar : MonoBehaviour
{
    public string RSA;
    public string[] skus;
    public int[] gem;
    public int[] coin;
    public int[] amount;
    public Transform[] packageTransform;
    void Start()
    {
        StartCoroutine(IEInit());
    }

    IEnumerator IEInit()
    {
        WWW www = new WWW("https://gamestudio.example/");
        yield return www;
        if (www.error == null && www.isDone)
        {
            BazaarIAB.init(RSA);
        }
    }
}
