/*
 * Shows a scrollable list of accumulated online-time reward steps and lets the player claim each
 * one. Init attaches _OnServantUpdate to the player's control-property updates and builds the
 * list; each later CONTROL_TYPE_ACCTIMEREWARD update rebuilds it. RefreshRewardList picks the
 * steps for day 1 or day 2, sorts them and hands them to the drag panel, which calls
 * RefreshRewardItem to fill each row. Each row's claim button sends the step ID, which is parsed
 * back from the button's name.
 */
using HayUtil;
using System;
using System.Collections.Generic;
using UnityEngine;

public class OnLineRewardComponent : BaseSubPanelComp
{
    #region 组件
    private UIDragPanelOptimise uiDragPanelOptimise;
    private GameObject backBtnGo;
    private GameObject shaderGo;
    #endregion

    #region 生命周期
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
    #endregion

    #region 引用与事件注册
    public override void AddReference()
    {
        base.AddReference();
        uiDragPanelOptimise = transform.FindChild("RewardPanel").GetComponent<UIDragPanelOptimise>();
        backBtnGo = transform.FindChild("BackBtn").gameObject;
        shaderGo = transform.FindChild("Shader").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(backBtnGo).onClick = OnBackBtnClick;
        UIEventListener.Get(shaderGo).onClick = OnBackBtnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    #endregion

    #region 方法
    public void Init()
    {
        ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty> _resUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>();
        Player.LocalPlayer.Property.ControlList.UpdateArrayCallbackList.Attach(_resUpdateCallBack, new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>.Callback(this._OnServantUpdate));
        RefreshRewardList();
    }

    public void RefreshRewardList()
    {
        List<Steps> steps = new List<Steps>();
        List<FestivalData> actives = ViSealedXMLDB<FestivalDatas>.GetData(0).DataList;
        FestivalData dataTemp = null;
        for (int i = 0; i < actives.Count; i++)
        {
            // The last matching entry is used. The foreach below reads dataTemp.Steps, so the
            // table must contain at least one such entry.
            if (actives[i].Type == XianXiaConstants.FESTIVAL_ACCTIMEREWARD)
            {
                dataTemp = actives[i];
            }
        }

        bool isToady;
        // Steps with Day 1 are listed when the character was created on the current server date,
        // and steps with Day 2 on any later date.
        DateTime date = ViTickCount.Date((long)Player.LocalPlayer.Property.CreateTime.Value);
        DateTime time = date.Date;
        isToady = time.Equals(ViTickCount.Date(ViTimerInstance.SeverTime).Date);

        foreach (Steps step in dataTemp.Steps)
        {
            if (isToady && step.Day == 1)
            {
                steps.Add(step);
            }
            else if (isToady == false && step.Day == 2)
            {
                steps.Add(step);
            }
        }

        // Unclaimed steps come first, since false compares below true. Ties are broken by least
        // time left, then by smaller Step. For example, an unclaimed step with 10 minutes left
        // precedes an unclaimed one with 30, and both precede any claimed step.
        steps.Sort((x, y) =>
        {
            var timeStamp = Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ACCTIMEREWARD).Time;

            long x_endTime = timeStamp + ViTickCount.GetCount(0, x.Step, 0) - ViTimerInstance.SeverTime;

            long y_endTime = timeStamp + ViTickCount.GetCount(0, y.Step, 0) - ViTimerInstance.SeverTime;

            uint flags = Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ACCTIMEREWARD).Flag;
            // Bit number ID of the flag word marks a claimed step; for example, flags 10 (binary
            // 1010) mean IDs 1 and 3 are claimed.
            int xBit = 1 << x.ID;
            bool isGeted_x=false;
            if ((flags & xBit) == xBit)
            {
                isGeted_x = true;
            }

            int yBit = 1 << y.ID;
            bool isGeted_y = false;
            if ((flags & yBit) == yBit)
            {
                isGeted_y = true;
            }

            if (isGeted_x.CompareTo(isGeted_y) != 0)
            {
                return (isGeted_x.CompareTo(isGeted_y));
            }
            if (x_endTime.CompareTo(y_endTime)!=0)
            {
                return x_endTime.CompareTo(y_endTime);
            }
            if (x.Step.CompareTo(y.Step) !=0 )
            {
                return x.Step.CompareTo(y.Step);
            }
            return 1;
        });

        // Rows are filled through RefreshRewardItem with the sorted Steps entries.
        uiDragPanelOptimise.Begin<Steps>(steps, RefreshRewardItem, 4);
    }
    #endregion

    #region 回调
    public void _OnServantUpdate(uint eventID, ViStreamUInt16 Key, ReceiveDataControlProperty Value)
    {
        try
        {
            // Only the accumulated-time property triggers a rebuild, which keeps claim bits and
            // the start time in the list current.
            if (Key.Value == (int)ControlType.CONTROL_TYPE_ACCTIMEREWARD)
            {
                RefreshRewardList();
            }            
        }
        catch (Exception exp)
        {
            if (Key == null)
                HayUtil.Debug.LogError("[OnLineRewardComp._OnServantUpdate Exception][Key Is Null]");

            if (Value == null)
                HayUtil.Debug.LogError("[OnLineRewardComp._OnServantUpdate Exception][Value Is Null]");

            HayUtil.Debug.LogException(exp);
        }
    }

    private void OnBackBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_OnLineReward, true);
    }

    /// <summary>
    /// The drag panel calls this for each row. It redraws the row from its Steps entry and rebinds
    /// the row's claim button to the shared handler.
    /// </summary>
    public void RefreshRewardItem(UIDragPanelOptimise itemPanel, int index, GameObject go, object dataElement)
    {
        OnLineRewardListTemplate rewardItem = go.GetComponent<OnLineRewardListTemplate>();
        Steps data = dataElement as Steps;
        rewardItem.UpdateUIView(data);
        UIEventListener.Get(rewardItem.getBtnGo).onClick = OnRewardItemGetBtnClick;
    }

    private void OnRewardItemGetBtnClick(GameObject go)
    {
        // UpdateUIView in OnLineRewardListTemplate set the button's name to the step ID.
        // sbyte.Parse throws for an ID outside -128 to 127.
        PlayerClientCellInvoker.GetAccTimeReward(Player.LocalPlayer, sbyte.Parse(go.name));
    }
    #endregion
}
