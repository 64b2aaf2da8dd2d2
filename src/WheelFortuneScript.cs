/*
 * Runs a fortune wheel: a spin bumps achievement and daily-task counters in ObscuredPrefs, rolls a
 * prize from odds that depend on remaining lives, animates the wheel to that prize's angle, and
 * grants it in ManageGift. Free-spin availability lives in the prefs keys wheelChance, wheelVideo
 * and timeFreeWheel. checkTimeWheel reads them to choose which button shows and, while the free
 * spin is locked, fetches the current time through uiController.getDataTime and runs a countdown
 * that restores the free spin at zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using CodeStage.AntiCheat.ObscuredTypes;
using Assets.SimpleAndroidNotifications;

public class WheelFortuneScript : MonoBehaviour
{
	public UIController uiController;
	public LifeController lifeController;

	public List<AnimationCurve> animationCurves;
	bool spinning = false;
	float anglePerItem;
	/// <summary>
	/// Final angle in degrees for each prize slice, indexed by itemNumber; it needs at least eight
	/// entries because prize indices go up to 7.
	/// </summary>
	public float[] maxRotaiton;
	/// <summary>
	/// Spin length in seconds, also the number of full turns added before the slice angle.
	/// </summary>
	int randomTime;
	int itemNumber;

	/// <summary>
	/// Exclusive upper bounds of cumulative prize bands for a roll in 0..99, reset on each spin in
	/// WheelStart; -1 turns a band off.
	/// </summary>
	int coin100;
	int coin150;
	int coin500;
	int gem5;
	int gem8;
	int gem15;
	int life1;
	int life2;

	public Text txtTimeRemainPanel;
	public Text txtTimeRemainMain;

	public Button btnWheelVideo;
	public Button btnWheel;

	public GameObject objTimePanel;
	public GameObject objTimeMain;
	public GameObject objWheel;
	/// <summary>
	/// Placeholder shown when neither the free nor the video spin is offered.
	/// </summary>
	public GameObject objDeactive;

	/// <summary>
	/// Handle to the running countdown, so checkTimeWheel can stop it before starting another.
	/// </summary>
	Coroutine lastRoutineTimer;

	[SerializeField]
	AudioSource audioWheel;
	[SerializeField]
	AudioSource audioGift;

	void Start()
	{
		checkTimeWheel();
	}

	/// <summary>
	/// Counts deltaTime down by one each second, showing h:mm:ss; for example 3725.4 seconds shows
	/// 1:02:05.
	/// </summary>
	IEnumerator ieTimerWheelChance(double deltaTime)
	{
		objTimePanel.SetActive(true);
		objTimeMain.SetActive(true);

		while (deltaTime > 0)
		{
			int s = (int)(deltaTime % 60);
			int m = (int)((deltaTime % (60 * 60)) / 60);
			int h = (int)(deltaTime / (60 * 60));
			txtTimeRemainMain.text = "" + h.ToString("D1") + ":" + m.ToString("D2") + ":" + s.ToString("D2");
			txtTimeRemainPanel.text = ArabicFixer.Fix("فرصت رايگان بعدي :  " + txtTimeRemainMain.text, false, true);

			yield return new WaitForSeconds(1);
			deltaTime--;
		}

		if (deltaTime <= 0)
		{
			txtTimeRemainMain.text = "0:00:00";
			txtTimeRemainPanel.text = ArabicFixer.Fix(txtTimeRemainMain.text + "فرصت رايگان بعدي :", false, true);
			objTimePanel.SetActive(false);
			objTimeMain.SetActive(false);
			// With wheelChance back at 1, checkTimeWheel shows the free button and hides both
			// timer objects.
			ObscuredPrefs.SetInt("wheelChance", 1);
			checkTimeWheel();
		}
		yield return new WaitForSeconds(0);

	}

	/// <summary>
	/// Turns the wheel's z angle from 0 toward maxAngle along one random curve sampled at
	/// timer/time, then snaps to maxAngle so the wheel ends exactly on the prize slice whatever the
	/// curve's last sample was.
	/// </summary>
	IEnumerator SpinTheWheel(float time, float maxAngle)
	{
		audioWheel.Play();
		spinning = true;

		float timer = 0.0f;
		// The int overload excludes Count, so the index is valid whenever animationCurves is not
		// empty.
		int animationCurveNumber = UnityEngine.Random.Range(0, animationCurves.Count);

		while (timer < time)
		{
			float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
			objWheel.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
			timer += Time.deltaTime;
			yield return 0;
		}

		audioWheel.Stop();

		objWheel.transform.eulerAngles = new Vector3(0.0f, 0.0f, maxAngle);
		spinning = false;

		// The prize was already fixed in WheelStart; the animation only displays it.
		ManageGift(itemNumber);
	}

	/// <summary>
	/// Shared entry for free and video spins; both buttons are disabled here and only re-enabled in
	/// ManageGift, so no second spin can start mid-animation.
	/// </summary>
	public void WheelStart()
	{
		
		ObscuredPrefs.SetInt("mainAchv15", ObscuredPrefs.GetInt("mainAchv15", 0) + 1);
		ObscuredPrefs.SetInt("mainAchv29", ObscuredPrefs.GetInt("mainAchv29", 0) + 1);
		uiController.achivmentManager.CheckAchivments();

		// Only certain days of the daily-task cycle count a spin; day 1 sets dayTask3 to 1
		// outright, while the other listed days increment dayTask2 or dayTask3.
		int numberOfDay = ObscuredPrefs.GetInt("dailyAchvDay", 1);
		if (numberOfDay == 1)
		{
			ObscuredPrefs.SetInt("dayTask3", 1);
			uiController.dailyAchivmentManager.CheckDayTasks();
		}
		else if (numberOfDay == 9)
		{
			ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
			uiController.dailyAchivmentManager.CheckDayTasks();
		}
		else if (numberOfDay == 13)
		{
			ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
			uiController.dailyAchivmentManager.CheckDayTasks();
		}
		else if (numberOfDay == 19)
		{
			ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
			uiController.dailyAchivmentManager.CheckDayTasks();
		}
		else if (numberOfDay == 22)
		{
			ObscuredPrefs.SetInt("dayTask3", ObscuredPrefs.GetInt("dayTask3", 0) + 1);
			uiController.dailyAchivmentManager.CheckDayTasks();
		}
		else if (numberOfDay == 24)
		{
			ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
			uiController.dailyAchivmentManager.CheckDayTasks();
		}
		else if (numberOfDay == 26)
		{
			ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
			uiController.dailyAchivmentManager.CheckDayTasks();
		}

		btnWheelVideo.interactable = false;
		btnWheel.interactable = false;
		anglePerItem = 360 / maxRotaiton.Length;
		randomTime = UnityEngine.Random.Range(3, 6);

		// The int overload excludes the upper bound, and modulo 100 folds the result into the
		// 0..99 roll used against the bands.
		int number = UnityEngine.Random.Range(10000, 10000000);
		number = number % 100;

		// At full lives no life prize can come out; one below full gives a 20% one-life band; any
		// other count gives 15% one life and 5% two lives, and its 150-coin band is empty because
		// it starts and ends at 25.
		int maxLife = ObscuredPrefs.GetInt("maxLife", 3);

		if (ObscuredPrefs.GetInt("life") == maxLife)
		{
			coin100 = 25;
			coin150 = 45;
			coin500 = 57;
			gem5 = 80;
			gem8 = 92;
			gem15 = 100;
			life1 = -1;
			life2 = -1;
		}
		else if (ObscuredPrefs.GetInt("life") == (maxLife - 1))
		{
			coin100 = 20;
			coin150 = 35;
			coin500 = 45;
			gem5 = 65;
			gem8 = 75;
			gem15 = 80;
			life1 = 100;
			life2 = -1;
		}
		else
		{
			coin100 = 25;
			coin150 = 25;
			coin500 = 45;
			gem5 = 65;
			gem8 = 75;
			gem15 = 80;
			life1 = 95;
			life2 = 100;
		}

		// Each table's last band ends at 100, so every roll lands on a prize; for example, at full
		// lives a roll of 30 is not below 25 but is below 45, giving itemNumber 4, the 150-coin
		// prize.
		if (number < coin100)
		{
			itemNumber = 0;
		}
		else if (number < coin150)
		{
			itemNumber = 4;
		}
		else if (number < coin500)
		{
			itemNumber = 3;
		}
		else if (number < gem5)
		{
			itemNumber = 1;
		}
		else if (number < gem8)
		{
			itemNumber = 7;
		}
		else if (number < gem15)
		{
			itemNumber = 5;
		}
		else if (number < life1)
		{
			itemNumber = 2;
		}
		else if (number < life2)
		{
			itemNumber = 6;
		}

		// Example: randomTime 4 and a slice angle of 90 give 1530 degrees, four full turns and
		// then the slice.
		float maxAngle = 360 * randomTime + maxRotaiton[itemNumber];

		StartCoroutine(SpinTheWheel(randomTime, maxAngle));
	}

	/// <summary>
	/// Stores the next free-spin time as the fetched time plus six hours, in the comma-separated
	/// year,month,day,hour,minute,second form that checkTimeWheel parses, and schedules a
	/// notification 21600 seconds, also six hours, ahead.
	/// </summary>
	public void BtnWheelFree()
	{
		StartCoroutine(uiController.getDataTime.IEGetDateTime((System.DateTime status) =>
		{
			status = status.AddHours(6);
			NotificationExample.ScheduleCustom(0, 21600, "بیا تو بازی کاسب کار","گردونه شانس رو بچرخون" ,"بیا تو بازی کاسب کار", NotificationIcon.Message);
			ObscuredPrefs.SetString("timeFreeWheel", status.Year + "," + status.Month + "," + status.Day + "," + status.Hour + "," + status.Minute + "," + status.Second);


		}));
		WheelStart();
	}

	/// <summary>
	/// Adds the prize to the stored balance and shows its fly-up effect or message. It then
	/// advances the spin state: after a free spin a video spin is offered and the countdown starts,
	/// and after a video spin only the placeholder remains.
	/// </summary>
	void ManageGift(int itemNumber)
	{
		audioGift.Play();

		if (itemNumber == 0)
		{
			ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin") + 100);
			uiController.moveCoin.txtValue.text = "100";
			uiController.moveCoin.startTransform = btnWheel.transform;
			uiController.moveCoin.both = false;
			uiController.moveCoin.gameObject.SetActive(true);
			StartCoroutine(uiController.ieDisable(uiController.moveCoin.goUpAnimator.gameObject));
		}
		else if (itemNumber == 4)
		{
			ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin") + 150);
			uiController.moveCoin.txtValue.text = "150";
			uiController.moveCoin.startTransform = btnWheel.transform;
			uiController.moveCoin.both = false;
			uiController.moveCoin.gameObject.SetActive(true);
			StartCoroutine(uiController.ieDisable(uiController.moveCoin.goUpAnimator.gameObject));
		}
		else if (itemNumber == 3)
		{
			ObscuredPrefs.SetInt("coin", ObscuredPrefs.GetInt("coin") + 500);
			uiController.moveCoin.txtValue.text = "500";
			uiController.moveCoin.startTransform = btnWheel.transform;
			uiController.moveCoin.both = false;
			uiController.moveCoin.gameObject.SetActive(true);
			StartCoroutine(uiController.ieDisable(uiController.moveCoin.goUpAnimator.gameObject));
		}
		else if (itemNumber == 1)
		{
			ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem") + 5);
			uiController.moveGem.txtValue.text = "5";
			uiController.moveGem.startTransform = btnWheel.transform;
			uiController.moveGem.both = false;
			uiController.moveGem.gameObject.SetActive(true);
			StartCoroutine(uiController.ieDisable(uiController.moveGem.goUpAnimator.gameObject));
		}
		else if (itemNumber == 7)
		{
			ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem") + 8);
			uiController.moveGem.txtValue.text = "8";
			uiController.moveGem.startTransform = btnWheel.transform;
			uiController.moveGem.both = false;
			uiController.moveGem.gameObject.SetActive(true);
			StartCoroutine(uiController.ieDisable(uiController.moveGem.goUpAnimator.gameObject));
		}
		else if (itemNumber == 5)
		{
			ObscuredPrefs.SetInt("gem", ObscuredPrefs.GetInt("gem") + 15);
			uiController.moveGem.txtValue.text = "15";
			uiController.moveGem.startTransform = btnWheel.transform;
			uiController.moveGem.both = false;
			uiController.moveGem.gameObject.SetActive(true);
			StartCoroutine(uiController.ieDisable(uiController.moveGem.goUpAnimator.gameObject));
		}
		else if (itemNumber == 2)
		{
			ObscuredPrefs.SetInt("life", ObscuredPrefs.GetInt("life") + 1);

			lifeController.SetHearts();
			lifeController.CheckTimeLife(false);

			uiController.txtPanelMessage.text = ArabicFixer.Fix("1 جان اضافه شد", false, true);
			uiController.panelMessage.SetActive(true);
			uiController.txtTitlePanelMessage.text = ArabicFixer.Fix("تبريک", false, true);
		}
		else if (itemNumber == 6)
		{
			ObscuredPrefs.SetInt("life", ObscuredPrefs.GetInt("life") + 2);
			lifeController.SetHearts();
			lifeController.CheckTimeLife(false);

			uiController.txtPanelMessage.text = ArabicFixer.Fix("2 جان اضافه شد", false, true);
			uiController.panelMessage.SetActive(true);
			uiController.txtTitlePanelMessage.text = ArabicFixer.Fix("تبريک", false, true);
		}

		btnWheelVideo.interactable = true;
		btnWheel.interactable = true;

		// A missing wheelChance counts as 1, the same default checkTimeWheel uses.
		if (ObscuredPrefs.GetInt("wheelChance", 1) == 1)
		{
			ObscuredPrefs.SetInt("wheelChance", 0);

			ObscuredPrefs.SetInt("wheelVideo", 1);
			btnWheel.gameObject.SetActive(false);
			btnWheelVideo.gameObject.SetActive(true);

			checkTimeWheel();
		}
		else
		{
			ObscuredPrefs.SetInt("wheelVideo", 0);
			btnWheelVideo.gameObject.SetActive(false);
			objDeactive.SetActive(true);
		}
	}

	/// <summary>
	/// wheelChance 1 shows the free button and hides the timers. wheelChance 0 shows the video
	/// button or the placeholder according to wheelVideo, then compares the stored next-free time
	/// with the fetched current time to start the countdown or, if that time has passed, restore
	/// the free spin.
	/// </summary>
	public void checkTimeWheel()
	{
		// Without a stored time the fallback date lies in the past, so the first fetched time
		// restores the free spin.
		string[] strTimeFreeWheel = ObscuredPrefs.GetString("timeFreeWheel", "1992,11,30,00,00,00").Split(',');
		// int.Parse throws if the stored string does not split into six numeric fields.
		System.DateTime timeFreeWheel = new System.DateTime(int.Parse(strTimeFreeWheel[0]), int.Parse(strTimeFreeWheel[1]), int.Parse(strTimeFreeWheel[2]), int.Parse(strTimeFreeWheel[3]), int.Parse(strTimeFreeWheel[4]), int.Parse(strTimeFreeWheel[5]));

		if (ObscuredPrefs.GetInt("wheelChance", 1) == 0)
		{
			btnWheel.gameObject.SetActive(false);
			if (ObscuredPrefs.GetInt("wheelVideo", 0) == 0)
			{
				btnWheelVideo.gameObject.SetActive(false);
				objDeactive.SetActive(true);
			}
			else
			{
				btnWheelVideo.gameObject.SetActive(true);
				objDeactive.SetActive(false);
			}

			StartCoroutine(uiController.getDataTime.IEGetDateTime((System.DateTime status) =>
			{
				// A non-negative remainder means the free spin is still locked; for example, a
				// next-free time of 18:00 and a current time of 16:30 give 5400 seconds, shown as
				// 1:30:00.
				System.TimeSpan ts = timeFreeWheel.Subtract(status);
				if (ts.TotalSeconds >= 0)
				{
					if (lastRoutineTimer != null)
					{
						// Only one countdown may write the time labels at once.
						StopCoroutine(lastRoutineTimer);
					}
					lastRoutineTimer = StartCoroutine(ieTimerWheelChance(ts.TotalSeconds));
				}
				else
				{
					ObscuredPrefs.SetInt("wheelChance", 1);
					// This recursion stops at once because wheelChance is now 1, which takes the
					// else branch.
					checkTimeWheel();
				}


			}));
		}
		else
		{
			objTimeMain.SetActive(false);
			objTimePanel.SetActive(false);

			btnWheel.gameObject.SetActive(true);
			btnWheelVideo.gameObject.SetActive(false);
			objDeactive.SetActive(false);
		}
	}
}
