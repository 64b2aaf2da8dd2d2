/*
 * A component whose Start and Update callbacks are both empty.
 */
using UnityEngine;

public class Marketer : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
}
