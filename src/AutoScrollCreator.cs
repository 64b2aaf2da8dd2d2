/*
 * Slowly scrolls a ScrollRect down in a loop while its panel is open. Opening restarts the
 * coroutine and closing stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class AutoScrollCreator : MonoBehaviour
{
    [SerializeField] ScrollRect scrPanelCreator;
    Coroutine lastAutoScroll = null;

    public void openPanelCreator()
    {
        if (lastAutoScroll != null)
        {
            StopCoroutine(lastAutoScroll);
        }

        // The old coroutine is stopped first so a second open does not run two scrollers at once.
        lastAutoScroll = StartCoroutine(autoScrollAnim());

    }
    public void closePanelCreator()
    {
        if (lastAutoScroll != null)
        {
            StopCoroutine(lastAutoScroll);
        }

    }

    IEnumerator autoScrollAnim()
    {
        yield return new WaitForSeconds(1.5f);
        while (true)
        {
            // After waiting 1.5 s it moves 0.002 every 0.03 s, so a full pass takes about 500
            // steps (about 15 s). It then jumps to the top and pauses for 1 s.
            scrPanelCreator.verticalNormalizedPosition -= 0.002f;
            yield return new WaitForSeconds(0.03f);
            if (scrPanelCreator.verticalNormalizedPosition <= 0)
            {
                scrPanelCreator.verticalNormalizedPosition = 1;
                yield return new WaitForSeconds(1);
            }
        }
    }
}
