/*
 * Animates a clock over a given number of seconds. Once a second the hand turns backward by an
 * equal share of a full circle. At the end it is reset to zero, the "close" animation plays, and
 * both sprites are hidden. timing stays true while the hand turns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Timer : MonoBehaviour
{

	public SpriteRenderer clockHand, timer;
	public Animator animTimer;

	[HideInInspector]
	public bool timing;

	public IEnumerator ieChorno (float timeDastgah)
	{
		// The float divisor makes 360 / 12 give 30 degrees per step.
		float degreesPerSecond = 360 / timeDastgah;
		float angle = 360;
		for (int i = 0; i < timeDastgah; i++) {
			timing = true;
			yield return new WaitForSeconds (1);
			angle -= degreesPerSecond;
			clockHand.transform.rotation = Quaternion.Euler (0, 0, angle);
		}
		clockHand.transform.rotation = Quaternion.Euler (Vector3.zero);
		yield return new WaitForSeconds (0.1f);
		animTimer.Play ("close");
		yield return new WaitForSeconds (0.1f);
		timer.enabled = false;
		clockHand.enabled = false;
		timing = false;
	}
}
