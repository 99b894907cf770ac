/*
 * Tracks whether the object is within a SafeZone-tagged trigger: entering sets the flag, and
 * exiting clears it.
 */
using System;
using UnityEngine;

public class SafeZone : MonoBehaviour
{
    /// <summary>
    /// Reads true until the first SafeZone exit.
    /// </summary>
    [NonSerialized] public bool insideSafeZone = true;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "SafeZone")
        {
            insideSafeZone = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "SafeZone")
        {
            insideSafeZone = false;
        }
    }
}
