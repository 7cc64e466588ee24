/*
 * A MonoBehaviour that only controls coroutines: ShowDisableFlag stores the screen position in a
 * shared static and starts a 0.3-second wait, and every hide method stops all coroutines on this
 * component.
 */
using UnityEngine;
using System.Collections;

public class UseInputGUI : MonoBehaviour
{
    private static readonly float mDisableSHowTime = 0.3f;
    private static Vector2 DisableFlagPosition = Vector2.zero;
    private static readonly uint mUpdateTargetPositionFreq = 5;

    public void HideAllFlag()
    {
        StopAllCoroutines();
    }

    public void ShowDisableFlag(Vector2 screenPos)
    {
        // Any earlier wait is stopped first, so only one runs at a time.
        StopAllCoroutines();
        DisableFlagPosition = screenPos;
        StartCoroutine(ProcessFlag());
    }

    public void HideDisableFlag()
    {
        StopAllCoroutines();
    }

    private IEnumerator ProcessFlag()
    {
        yield return new WaitForSeconds(mDisableSHowTime);
    }
}
