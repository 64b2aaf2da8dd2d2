/*
 * Eases a UI Image's fill toward a target fraction each frame while enabled; Value rescales its
 * input from 0..MaxValue to 0..1, so MaxValue must be nonzero.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarScript : MonoBehaviour
{
	public float fillAmount;

	[SerializeField]
	float lerpSpeed;

	[SerializeField]
	Image content;

	public float MaxValue { get; set; }

	public float Value
	{
		set
		{
			this.fillAmount = Map(value, 0, MaxValue, 0, 1);
		}
	}

	void Update()
	{
		HandleBar();
	}

	void HandleBar()
	{
		if (fillAmount != content.fillAmount)
		{
			this.content.fillAmount = Mathf.Lerp(content.fillAmount, fillAmount, Time.deltaTime * lerpSpeed);
		}
	}

	float Map(float value, float inMin, float inMax, float outMin, float outMax)
	{
		// Example: value 30 with MaxValue 120 gives 0.25.
		return ((value - inMin) * (outMax - outMin) / (inMax - inMin)) + outMin;
	}

}
