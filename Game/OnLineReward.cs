/*
 * Keeps the online-reward entry in step with the player's accumulated-time reward. It shows a get
 * button when an unclaimed step is due and a wait button with the nearest remaining time
 * otherwise, and it hides the whole entry when nothing is left. The check runs on enable, every
 * half second from Update, and again when the server updates that control property. Each outcome
 * clears the OnlineRewardWnd Lua view's red-point field and refreshes the corner mark, and both
 * buttons open the same Lua reward window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OnLineReward : MonoBehaviour
{
    public GameObject goGetButton;
    public GameObject goWaitButton;
    public UILabel lblTime;
    float time = 0f;

    ViAsynCallback < ViStreamUInt16, ReceiveDataControlProperty> _resUpdateCallBack =
                new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>();

    void Awake()
    {
        goGetButton.SetActive(false);
        goWaitButton.SetActive(false);

        // Both buttons lead to OnShowReward; the get button reaches it through OnGetReward.
        UIEventListener.Get(goWaitButton).onClick = OnShowReward;
        UIEventListener.Get(goGetButton).onClick = OnGetReward;
    }
    public void _OnServantUpdate(uint eventID, ViStreamUInt16 Key, ReceiveDataControlProperty Value)
    {
        // Only updates for the accumulated-time reward control are acted on; other keys are
        // ignored.
        if (Key.Value == (ushort)ControlType.CONTROL_TYPE_ACCTIMEREWARD)
        {
            LuaInterfaceExtension.SetField<bool>(ViLua.GetLuaView("OnlineRewardWnd"), "OnLineRedPoint", true);
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eOnLineRewards);

            StopCoroutine("ShowTime");

            OnEnable();
        }
    }
    void OnEnable()
    {
        OnlineReward();
    }
    void Update()
    {
        // Frame time adds up until it passes 0.5 seconds, then the reward is re-checked and the
        // counter starts again from zero.
        time += Time.deltaTime;
        if (time > 0.5)
        {
            time = 0f;
            OnlineReward();
        }
    }

    void OnlineReward()
    {
        List<long> listLaterReward = new List<long>();
        long acctime = Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ACCTIMEREWARD).Time;
        uint claimedFlags = Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ACCTIMEREWARD).Flag;
        List<FestivalData> listFesive = ViSealedXMLDB<FestivalDatas>.GetData(0).DataList;
        FestivalData festive = null;

        // Picks the festival entry of Type 99; if several match, the last one wins.
        for (int i = 0; i < listFesive.Count; i++)
        {
            if (listFesive[i].Type == 99)
            {
                festive = listFesive[i];
            }
        }

        // True on the day the character was created, compared by the calendar date of server time.
        // On that day only Day 1 steps count, and on later days only Day 2 steps.
        bool IsToday = ViTickCount.Date((long)Player.LocalPlayer.Property.CreateTime.Value).Date.Equals(ViTickCount.Date(ViTimerInstance.SeverTime).Date);
        foreach (Steps steps in festive.Steps)
        {
            if (IsToday && steps.Day == 1)
            {
                // A step's claimed state is bit ID of the flag word: ID 3 tests bit 8, and a flag
                // value of 5 leaves that bit clear, so the step is still unclaimed.
                int stepBit = 1 << steps.ID;
                if ((claimedFlags & stepBit) != stepBit)
                {
                    // Remaining time is the accumulated reward time plus the step's length
                    // converted by ViTickCount.GetCount, minus the current server time; zero or
                    // less means the step is due.
                    long time = acctime + ViTickCount.GetCount(0, steps.Step, 0) - ViTimerInstance.SeverTime;
                    listLaterReward.Add(time);
                    // The first due step ends the check at once, so the wait label is not updated.
                    if (time <= 0)
                    {
                        LuaInterfaceExtension.SetField<bool>(ViLua.GetLuaView("OnlineRewardWnd"), "OnLineRedPoint", false);
                        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eOnLineRewards);

                        goGetButton.SetActive(true);
                        goWaitButton.SetActive(false);

                        listLaterReward.Add(time);
                        return;
                    }
                }


            }
            else if (!IsToday && steps.Day == 2)
            {
                int stepBit = 1 << steps.ID;

                if ((claimedFlags & stepBit) != stepBit)
                {
                    long time = acctime + ViTickCount.GetCount(0, steps.Step, 0) - ViTimerInstance.SeverTime;
                    listLaterReward.Add(time);
                    if (time <= 0)
                    {
                        LuaInterfaceExtension.SetField<bool>(ViLua.GetLuaView("OnlineRewardWnd"), "OnLineRedPoint", false);
                        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eOnLineRewards);

                        goGetButton.SetActive(true);
                        goWaitButton.SetActive(false);
                        return;
                    }
                }
            }


        }
        // An empty list means every step in the current Day group is claimed, so the entry hides
        // and the parent UITable re-lays its rows.
        if (listLaterReward.Count == 0)
        {
            LuaInterfaceExtension.SetField<bool>(ViLua.GetLuaView("OnlineRewardWnd"), "OnLineRedPoint", false);
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eOnLineRewards);

            gameObject.SetActive(false);
            transform.parent.GetComponent<UITable>().repositionNow = true;
        }
        else
        {
            LuaInterfaceExtension.SetField<bool>(ViLua.GetLuaView("OnlineRewardWnd"), "OnLineRedPoint", false);
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eOnLineRewards);

            goGetButton.SetActive(false);
            goWaitButton.SetActive(true);

            if (listLaterReward.Count > 0)
            {
                // The smallest remaining time is shown, read as a time of day and printed as
                // HH:mm:ss.
                listLaterReward.Sort();
                lblTime.text = ViTickCount.Date(listLaterReward[0]).ToString("HH:mm:ss");
            }
        }
    }
    /// <summary>
    /// Every half second, shows the time left until the TYPE_TOTAL_TIME control property. It hides
    /// the entry if the server holds no such time and switches to the get button when the time runs
    /// out.
    /// </summary>
    IEnumerator ShowTime()
    {
        ControlProperty cp = new ControlProperty();
        long HasTime = 0;
        while (true)
        {
            cp = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TOTAL_TIME);
            if (cp.Time <= 0) //服务器中没有该属性
            {
                StopCoroutine("ShowTime");
                gameObject.SetActive(false);
                transform.parent.GetComponent<UITable>().repositionNow = true;
                break;
            }
            HasTime = cp.Time - ViTimerInstance.SeverTime;
            // Whenever the hour field of the remaining time is above zero, a fixed text is shown
            // instead of mm:ss.
            if (ViTickCount.Date(HasTime).Hour > 0)
            {
                lblTime.text = UICommon.GetTextName(90300940);
            }
            else
            {
                lblTime.text = ViTickCount.Date(HasTime).ToString("mm:ss");
            }
            if (HasTime <= 0)
            {
                LuaInterfaceExtension.SetField<bool>(ViLua.GetLuaView("OnlineRewardWnd"), "OnLineRedPoint", false);
                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eOnLineRewards);

                goGetButton.SetActive(true);
                goWaitButton.SetActive(false);
                StopCoroutine("ShowTime");
                break;
            }
            yield return new WaitForSeconds(0.5f);
        }
    }
    void OnDisable()
    {
    }
    void OnGetReward(GameObject go)
    {
        OnShowReward(go);
    }

    void OnShowReward(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // Opens the resident reward window, then clears the Lua view's red-point field and calls
        // its Init.
        cWndManager.Instance.OutCallActiveResidentWnd("WND_OnLineReward_Lua");

        LuaViewController wnd = ViLua.GetLuaView("OnlineRewardWnd");
        LuaInterfaceExtension.SetField<bool>(wnd, "OnLineRedPoint", false);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eOnLineRewards);

        LuaInterfaceExtension.CallLuaFunction(wnd.csComp, "Init");
    }
}
