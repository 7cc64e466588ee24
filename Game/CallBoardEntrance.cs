/*
 * Makes its own object a clickable entry that plays the button click sound and opens the
 * WND_CALLBOARD resident window.
 */
using UnityEngine;

public class CallBoardEntrance : MonoBehaviour
{
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = OnClickGoToCallBoard;
    }

    void OnClickGoToCallBoard(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CALLBOARD);
    }
}
