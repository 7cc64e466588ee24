/*
 * Shows a match-confirm popup only while the local player's room state is unconnected, and wires
 * its confirm button to ask for the unready state. Every Refresh restarts a once-per-second
 * countdown from the configured wait time, which keeps updating the time label down to zero.
 */
using UnityEngine;
using System;

public class SkyMonsterSelfConfirmComp : MonoBehaviour
{
    public UILabel LblTitle;
    public GameObject BtnSelfConfirm;
    public UILabel LblBtnSelfConfirm;
    public GameObject BtnClose;
    public UILabel LblTime;
    public UILabel LblPrompt;

    int mRemainTime;

    public void Refresh()
    {
        if (UIDataMgr.Ins.SkyMonsterModel.GetRoomMemberClientForSelf().State == (int)eSkyMonsterPlayerState.eUnconnect)
        {
            gameObject.SetActive(true);
            UIEventListener.Get(BtnSelfConfirm).onClick = OnBtnSelfConfirmClick;
        }
        else
        {
            gameObject.SetActive(false);
        }

        mRemainTime = ConstValue.WaitSureTime.Value;
        LblTime.text =GetRemainTimeStr();
        // Cancelling first stops repeated Refresh calls from stacking timers that would each
        // decrement mRemainTime.
        CancelInvoke("OnTimerCallback");
        Invoke("OnTimerCallback", 1);

        UIEventListener.Get(BtnClose).onClick = OnBtnCloseClick;
        BtnClose.SetActive(false);

        LblTitle.text = "匹配成功";
    }
    void OnBtnCloseClick(GameObject go)
    { 

    }
    void OnBtnSelfConfirmClick(GameObject go)
    {
        PlayerClientCellInvoker.ChangeRoomState(Player.LocalPlayer, (int)eSkyMonsterPlayerState.eUnready);
    }
    string GetRemainTimeStr()
    {
        // Pads to two digits, e.g. 7 becomes "(07s)".
        return "(" + mRemainTime.ToString("00") + "s)";
    }
    void OnTimerCallback()
    {
        mRemainTime--;
        // Clamped so the label never shows a negative time; the timer is only rescheduled while
        // time remains.
        mRemainTime = Math.Max(mRemainTime, 0);
        LblTime.text = GetRemainTimeStr();

        if (mRemainTime > 0)
        {
            Invoke("OnTimerCallback", 1);
        }
    }
}
