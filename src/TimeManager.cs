/*
 * Runs the level countdown. Start reads the current level and an add-customer flag from
 * ObscuredPrefs, takes that level's time limit from one of two arrays, and starts two coroutines
 * that tick once a second. One shows the remaining mm:ss and calls finishGame when it runs out.
 * The other counts elapsed seconds into timePassed. If the help for the level's band hasn't been
 * seen, neither coroutine starts and the full time is only displayed; stop halts both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;


public class TimeManager : MonoBehaviour
{

	public CoreController coreControll;

	public float timePassed;
	public float[] lvlTime;
	public float[] lvlTimeWithout2AddedCustomer;
	public float timeOfEachLvl;
	private float deltaTimeSpend;

	public float lvlTimeToPass;

	[SerializeField]
	Text chornometerTxt;

	[HideInInspector]
	public Coroutine lastGameChorno, lastTimePassChorno;
	// Use this for initialization
	void Start ()
	{

		int lvlNumber = ObscuredPrefs.GetInt ("nowLevel", 0);
		int maxLevel = ObscuredPrefs.GetInt ("maxLevel", 1);
		int AddCustomer = ObscuredPrefs.GetInt ("addCustomer", 0);
		// Only the value 2 picks lvlTime; both arrays are read with level minus one, so level 3
		// reads entry 2.
		if (AddCustomer == 2) {
			
			timeOfEachLvl = lvlTime [lvlNumber - 1];
			Debug.Log ("lvlTime: " + lvlTime[lvlNumber - 1]);
	
		} else 
		{
			timeOfEachLvl = lvlTimeWithout2AddedCustomer [lvlNumber - 1];
			Debug.Log ("lvlTimeWithout2AddedCustomer: " + lvlTimeWithout2AddedCustomer [coreControll.dataRef.lvlNumber]);
		}
		// Resets the elapsed count before timePassChorno starts reading it.
		lvlTimeToPass = 0;

		// The timer starts only once the help for the played level's band has been seen; the
		// level-20 help starts it at any level.
		if (ObscuredPrefs.GetInt ("isSeenCoreHelp", 0) == 1 && lvlNumber < 3 ||
			ObscuredPrefs.GetInt ("isSeenCoreHelpLvl3", 0) == 1 && lvlNumber < 8 ||
			ObscuredPrefs.GetInt ("isSeenCoreHelpLvl8", 0) == 1 && lvlNumber < 20 ||
			ObscuredPrefs.GetInt ("isSeenCoreHelpLvl20", 0) == 1) {
			Debug.Log ("start timer" + maxLevel);
			lastGameChorno = StartCoroutine (GameChorno (timeOfEachLvl));
			lastTimePassChorno = StartCoroutine (timePassChorno ());
		} else
		{
			// Whole seconds split for display: 125 seconds gives 2 and 5, shown as 02:05.
			int min = ((int)timeOfEachLvl / 60);  
			int second = ((int)timeOfEachLvl % 60);
			chornometerTxt.text = string.Empty + min.ToString ("D2") + ":" + second.ToString ("D2");
		}
	}
	public IEnumerator GameChorno (float deltaTimeSpend)
	{
		// Stops the coroutine whose handle is stored, so two countdowns can't write the text at
		// once.
		if (lastGameChorno != null) {
			StopCoroutine (lastGameChorno);
		}
		// The value is shown before each one-second wait. A start of 3 shows 03, 02 and 01, then
		// leaves the loop at 0.
		while (deltaTimeSpend > 0) {
			this.deltaTimeSpend = deltaTimeSpend;
			int min = ((int)deltaTimeSpend / 60);  
			int second = ((int)deltaTimeSpend % 60);
			chornometerTxt.text = string.Empty + min.ToString ("D2") + ":" + second.ToString ("D2");
			yield return new WaitForSeconds (1);
			deltaTimeSpend--;
		}
		yield return new WaitForSeconds (0.2f);
		// Only a countdown that reached zero ends the game and shows 00:00.
		if (deltaTimeSpend <= 0) {

			coreControll.mainRef.finishGame ();

			chornometerTxt.text = "00:00";
		}
	}
	public IEnumerator timePassChorno ()
	{
		if (lastTimePassChorno != null) {
			StopCoroutine (lastTimePassChorno);
		}
		// The loop runs while the count is at or below the limit, so a limit of 60 lets timePassed
		// reach 60.
		while (lvlTimeToPass <= timeOfEachLvl) {
			timePassed = lvlTimeToPass;
			yield return new WaitForSeconds (1);
			lvlTimeToPass++;
		}

	}
	public void stop ()
	{
		// Stops every coroutine on this component, so both chronometers halt.
		StopAllCoroutines ();
	}
}
