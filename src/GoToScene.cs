/*
 * Shows a loading panel with a random tip, loads a scene in the background and rotates tips every
 * three seconds until the load reaches activation; strTips must be non-empty for the modulo picks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ArabicSupport;

public class GoToScene : MonoBehaviour
{
	public string[] strTips;
	public Text txtTip;
	public GameObject objScenePanel;

	IEnumerator IEGoToScene(string scene)
	{
		objScenePanel.SetActive(true);
		int randNum = Mathf.FloorToInt(UnityEngine.Random.Range(1000, 5000));
		randNum = randNum % strTips.Length;
		txtTip.text = ArabicFixer.Fix("راهنما: " + strTips[randNum], false, true);
		yield return null;
		yield return null;
		System.GC.Collect();

		AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
		// Unity holds a load that may not activate at progress 0.9, which is why the loop below
		// tests for 0.9.
		ao.allowSceneActivation = false;

		// Started by name because StopCoroutine with a name only stops coroutines that were
		// started by that name.
		StartCoroutine("IEShowTipText");

		while (!ao.isDone)
		{
			if (ao.progress >= .9f)
			{
				// The tips rotate until the loaded scene is let in.
				StopCoroutine("IEShowTipText");
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}

	public IEnumerator IEShowTipText()
	{
		int loopCounter = 0;
		while (true)
		{
			// The counter is checked before the wait, so at most 299 tip changes happen, about
			// fifteen minutes.
			if (++loopCounter >= 300)
			{
				Debug.LogError("infinite loop");
				break;
			}
			yield return new WaitForSeconds(3);
			int randNum = Mathf.FloorToInt(UnityEngine.Random.Range(1000, 5000));
			randNum = randNum % strTips.Length;
			txtTip.text = ArabicFixer.Fix("راهنما: " + strTips[randNum], false, true);
		}
	}

	public void btnGoToScene(string scene)
	{
		StartCoroutine(IEGoToScene(scene));
	}
}
