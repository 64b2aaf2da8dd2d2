/*
 * Slides this object toward a target at a fixed speed each frame. On arrival it finishes a
 * hand-off chosen by the linked Preparation's flags: it hides or disables the matching shelf
 * entry, calls afterMove, parks itself at scaleEqual0 and deactivates, or for isKhoskbar shows the
 * placement object and starts Preparation's animation coroutine instead.
 */
using UnityEngine;

[RequireComponent (typeof (GameObject))]

public class Move : MonoBehaviour {
	
	public Preparation prepration;
	
    public Transform target;
   
    public float speed;
	
    void Update ()
    {
        // Plain distance, not squared; 0.001 is the arrival tolerance.
        float distance = Vector3.Distance(target.position, transform.position);

        // Flags are tested in this order, so when several are set only the first true one runs;
        // with none set the object stays at the target.
        if (distance < 0.001f)
        {

			if(prepration.isCut || prepration.isChop)
			{
				prepration.coreControll.goodRef.proteinGoodsShelf[prepration.foodNumberqq].moveSpriteRender.gameObject.SetActive(false);
				
				prepration.afterMove();
				
				transform.localPosition = prepration.scaleEqual0;
				
				gameObject.SetActive(false);
			}
			else if(prepration.isLabaniyat)
			{
				prepration.coreControll.goodRef.labaniyatGoodsShelf[prepration.foodNumberqq].enabled = false;
				
				prepration.afterMove();
				
				transform.localPosition = prepration.scaleEqual0;
				
				gameObject.SetActive(false);
			}
			else if(prepration.isKhoskbar)
			{
				prepration.elemanPlaceKhoshkbar.SetActive(true);
				
				StartCoroutine(prepration.ieAnimKhoskbar(this,prepration.scaleEqual0));
			}
			else if(prepration.isTanagholat)
			{
				prepration.coreControll.goodRef.tanagholatGoodsShelf[prepration.foodNumberqq].enabled = false;
				
				prepration.afterMove();
				
				transform.localPosition = prepration.scaleEqual0;
				
				gameObject.SetActive(false);
			}
		} 
        else
        {
            // MoveTowards never overshoots the target, so the arrival check is eventually met.
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position,target.position, step);

        }
    }
}
