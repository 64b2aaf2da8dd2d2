/*
 * Moves an object toward its target each frame and, on arrival, updates the shared stations. A
 * shelf fruit lights the next scale slot, while the scale's own mover transfers the weighed fruits
 * to the press.
 */
using UnityEngine;

public class MoveFruit : MonoBehaviour
{
    [SerializeField]
    private Transform target;
    [SerializeField]
    private float speed;
    [HideInInspector]
    public FruitPreparation fruitPreparation;
    [HideInInspector]
    public Vector3 initPos;
    [HideInInspector]
    public bool toWeight;
    void Update()
    {
        float dis = Vector3.Distance(target.position, transform.position);
        // Within 0.001 units counts as arrived; the branch then runs every frame until the
        // component is disabled or the object is hidden.
        if (dis < 0.001f)
        {
            if (toWeight)
            {
                // The tap already incremented volumeWeight, so the third fruit (volumeWeight 3)
                // lights slot 2.
                fruitPreparation.weightFruit.goodsSpriteRender[fruitPreparation.volumeWeight-1].gameObject.SetActive(true);
                fruitPreparation.weightFruit.btn.interactable = true;
                gameObject.SetActive(false);
            }
            else
            {
                // Only the first volumeWeight slots hold fruit; for example, 2 weighed fruits
                // light press slots 0 and 1.
                for (int i = 0; i < fruitPreparation.volumeWeight; i++)
                {
                    fruitPreparation.weightFruit.goodsSpriteRender[i].gameObject.SetActive(false);
                    fruitPreparation.packageFruit.goodsSpriteRender[i].gameObject.SetActive(true);
                }
                fruitPreparation.packageFruit.btn.interactable = true;
                fruitPreparation.packageFruit.pack = true;
                // Disabling the scale's mover stops the arrival branch from repeating; trash later
                // returns it to initPos.
                fruitPreparation.weightFruit.move.enabled = false;
            }
        }
        else
        {
            // speed is in units per second and is scaled by frame time; MoveTowards never
            // overshoots the target.
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        }
    }
}
