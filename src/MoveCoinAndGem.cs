/*
 * Flies a coin or gem icon from startTransform to its counter, starts that counter's pop-up
 * animation, and then disables itself. Enabling the object again restarts the flight.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveCoinAndGem : MonoBehaviour
{


    Transform target;
    [SerializeField]
    float speed;
    public Transform startTransform;
    public Text txtValue;
    public Animator goUpAnimator;
    [SerializeField]
    bool isGem;
    [HideInInspector]
    public bool both;


    void OnEnable()
    {
        // Resets to the start point and moves the pop-up animator to a fixed local offset: left
        // for coins, right for gems. That offset is also the flight target.
        transform.position = new Vector2(startTransform.position.x, startTransform.position.y);
        if (isGem)
        { goUpAnimator.transform.localPosition = new Vector2(56.9f, 0); }
        else
        { goUpAnimator.transform.localPosition = new Vector2(-67.3f, 0); }


        target = goUpAnimator.transform;
    }

    void Update()
    {
        float step = speed * Time.deltaTime;
        // Moves at most speed units per second in local space, so the final step lands exactly on
        // the target.
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, target.transform.localPosition, step);

        if (Arrived())
        {
            goUpAnimator.gameObject.SetActive(true);
            if (isGem)
            {
                if (both)
                {
                    goUpAnimator.Play("getBothGem");
                }
                else
                {
                    goUpAnimator.Play("GetGem");
                }
            }
            else
            {
                if (both)
                {
                    goUpAnimator.Play("getBothCoin");
                }
                else
                {
                    goUpAnimator.Play("GetCoin");
                }
            }
            // Deactivating stops Update, so each flight plays the animation state only once.
            gameObject.SetActive(false);
        }
    }
    public bool Arrived()
    {
        float Threshold = 0.001f;

        if (Vector3.Distance(transform.localPosition, target.transform.localPosition) < Threshold)
        {
            return true;
        }
        return false;
    }
}
