/*
 * Closes a panel by playing its closePanel animation state and deactivating its object half a
 * second later, whatever the clip's length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelController : MonoBehaviour
{

    public void ClosePanel(Animator animPanel)
    {
        StartCoroutine(IEClosePanel(animPanel));
    }
    IEnumerator IEClosePanel(Animator animPanel)
    {
        animPanel.Play("closePanel");
        yield return new WaitForSeconds(.5f);
        animPanel.gameObject.SetActive(false);
    }
}
