/*
 * Each frame, polls both mouse and first-touch input, recording the start point on press and the
 * end point on release. On release it stores the normalized start-to-end direction in
 * currentSwipe. The mouse path additionally requires the press to start inside the screen-pixel
 * rectangle from IntendedPosMin to IntendedPosMax before testing the direction; the touch path
 * tests the direction alone.
 */
using UnityEngine;

public class SwipeManager : MonoBehaviour
{
    public Vector2 firstPressPos;
    public Vector2 secondPressPos;
    public Vector2 currentSwipe;

    [SerializeField] GameObject tapAfterPakage;
    [SerializeField] GameObject foodToPakage;
    [SerializeField] GameObject coliderTapToDeliver;
    [SerializeField] GameObject dokht;
    //Position for Pakin
    public Vector2 IntendedPosMin = new Vector2(225, 145);
    public Vector2 IntendedPosMax = new Vector2(425,185);
    [SerializeField] Animator stretch;
    [SerializeField] Animator pressProtoein;
    [SerializeField] Animator pressTanagholat;


    // Update is called once per frame
    void Update()
    {
        Swipe();
        SwipeMobile();
    }

    public void Swipe()
    {
        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

            // Normalizing turns the offset into a unit direction, so the test below does not
            // depend on swipe length.
            currentSwipe.Normalize();

            #region Up Swipe
         
            if (firstPressPos.y>= IntendedPosMin.y && firstPressPos.y <= IntendedPosMax.y
                && firstPressPos.x >= IntendedPosMin.x && firstPressPos.x <= IntendedPosMax.x)
            {
                // Screen y grows upward, so a negative y means the release point is lower than the
                // press point. The limit |x| < 0.5 keeps the direction within 30 degrees of
                // straight down; for example, (300,160) to (310,60) normalizes to about (0.10,
                // -0.99) and passes.
                if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                }
            }

            #endregion
        }
    }
    public void SwipeMobile()
    {
        if (Input.touches.Length > 0)
        {
            // Only the first touch is tracked, so additional fingers are ignored.
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                firstPressPos = new Vector2(t.position.x, t.position.y);
            }
            if (t.phase == TouchPhase.Ended)
            {
                secondPressPos = new Vector2(t.position.x, t.position.y);

                // The Vector3 converts implicitly to Vector2, so its zero z is dropped.
                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                currentSwipe.Normalize();

            
                #region Up Swipe
                if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                }
                #endregion

            }
        }
    }
}
