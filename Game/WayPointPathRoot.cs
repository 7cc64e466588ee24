/*
 * Disables this component in its first Start, leaving its GameObject active.
 */
using UnityEngine;

public class WayPointPathRoot : MonoBehaviour
{
    private void Start()
    {
        enabled = false;
    }
}
