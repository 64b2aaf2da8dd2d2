using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Supplies the current time to the code that times lives, the free wheel and the daily tasks.
/// </summary>
public class GetDateTime : MonoBehaviour
{
    /// <summary>
    /// Calls back exactly once with the device's local time, then ends.
    /// </summary>
    public IEnumerator IEGetDateTime(Action<DateTime> callback)
    {
        callback(DateTime.Now);
        yield break;
    }
}
