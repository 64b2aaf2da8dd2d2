/*
 * Hides its own game object one second after Start, using a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnterToScene : MonoBehaviour
{

	public void Start()
	{
		StartCoroutine(IEDeactivePanel());
	}

	IEnumerator IEDeactivePanel()
	{
		yield return new WaitForSeconds(1);
		this.gameObject.SetActive(false);
	}
}
