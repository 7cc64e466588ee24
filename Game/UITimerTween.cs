using UnityEngine;

/// <summary>
/// Component with no members of its own.
/// </summary>
public class UITimerTween : MonoBehaviour
{
}
