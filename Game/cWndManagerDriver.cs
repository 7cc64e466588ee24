/*
 * Unity component that forwards each frame's LateUpdate to the cWndManager it holds.
 */
using UnityEngine;

public class cWndManagerDriver : MonoBehaviour
{
    public cWndManager mWndManagerRef;

    void LateUpdate()
    {
        mWndManagerRef.LateUpdate();
    }
}
