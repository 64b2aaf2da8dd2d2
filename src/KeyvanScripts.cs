/*
 * Moves this object's local position toward dest at speed units per second while move is 1, and
 * sets move back to 0 once within 0.001 of dest.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyvanScripts : MonoBehaviour
{
    [HideInInspector]
    public int move;
    [HideInInspector]
    public Vector3 dest;
    [HideInInspector]
    public float speed = 300.0f;

    void Update()
    {
        if (move == 1)
        {
            float step = speed * Time.deltaTime;
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, dest, step);
        }
        // This check runs every frame, so setting dest to the current position also clears move.
        if (Vector3.Distance(transform.localPosition, dest) < 0.001f)
        {
            move = 0;
        }
    }
}
