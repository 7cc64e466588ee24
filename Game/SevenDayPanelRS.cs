/*
 * A seven-day login reward panel. Init takes a FestivalData and GetData turns each of its steps
 * into a row whose status comes from the player's login day and received-reward list. The rows are
 * sorted and handed to a recycling scroll view, which calls _OnRefreshCallback for each row object
 * it shows. Each refresh records in _dataDic which step that object displays, so the claim button
 * can send the right step to the server. A callback attached in AddReference rebuilds the whole
 * list whenever the received list changes, and InitWinData relies on the label and scroll view
 * that AddReference finds.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class SevenDayPanelRS : ActivityBase
{
    //中间：
    #region Attr
    private UIDragPanelOptimise svView;
    #endregion
    //标题的内容
    private FestivalData activityData;
    private UILabel lblTitle;

    /// <summary>
    /// This handle links the panel to the received-list callbacks: it is attached in AddReference
    /// and ended in RemoveReference.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _RewardCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    UIDragPanelOptimiseContent optimiseContentTemp;

    //<UnityEngine.GameObject,step>
    Dictionary<GameObject, int> _dataDic = new Dictionary<GameObject, int>();
    public override void AddReference()
    {
        svView = transform.Find("List/ListArea").GetComponent<UIDragPanelOptimise>();
        lblTitle = transform.Find("Title/txtTitle").GetComponent<UILabel>();
        // Every change to the received list, such as after a successful claim, re-runs InitWinData
        // so the row statuses and the order are recomputed.
        Player.LocalPlayer.Property.FestivalReceivedList.CallbackList.Attach(_RewardCallback, _OnSevenDayActivityCallback);
    }

    public override void RemoveReference()
    {
        // Ending the handle stops later list changes from rebuilding this panel.
        _RewardCallback.End();
    }

    public override void Init(object data)
    {
        if (data == null)
        {
            return;
        }

        // Data of any other type is ignored, and the panel keeps whatever it showed before.
        if (data is FestivalData)
        {
            this.activityData = (FestivalData)data;
            InitWinData();
        }
    }

    public override void ReSetData(object data)
    {
    }

    private void InitWinData()
    {
        // Note holds literal backslash-n pairs, and these are turned into real line breaks for the
        // label.
        lblTitle.text = activityData.Note.Replace("\\n", "\n");
        List<FestivalInfoStruct> datas = GetData();
        // The map is cleared before Begin, so only rows the new list refreshes are in it.
        _dataDic.Clear();
        svView.Begin<FestivalInfoStruct>(datas, _OnRefreshCallback, 4);
    }


    protected void _OnRefreshCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, System.Object dataElement)
    {
        FestivalInfoStruct infoStruct = (FestivalInfoStruct)dataElement;
        go.SetActive(true);
        // Text entry 15900 is a format string, and the step number is inserted wrapped in NGUI
        // colour markup.
        go.transform.Find("txtName").GetComponent<UILabel>().text = string.Format(UICommon.GetTextName(15900), " [87f34b]" + infoStruct.StepData.Step + " [-]");
        InitRewards(infoStruct.StepData.RewardID, go.transform.Find("RewardArea").GetComponent<UIGrid>());

        GameObject btnReceive = go.transform.Find("BackBtn").gameObject;
        GameObject signReceive = go.transform.Find("GetSign").gameObject;
        UISprite sprIcon = btnReceive.transform.Find("Background").GetComponent<UISprite>();//领取按钮的背景
        UILabel lblComment = btnReceive.transform.Find("txtInfo").GetComponent<UILabel>();//按钮上的文字

        // Status 0 (claimable) is the only branch that binds the click handler.
        if (infoStruct.Status == 0)
        {
            btnReceive.SetActive(true);
            signReceive.SetActive(false);
            UIEventListener.Get(btnReceive).onClick = _OnDayClick;
            //设置按钮颜色为可领取
            sprIcon.spriteName = "LingQuAnNiu";
            lblComment.text = UICommon.GetTextName(458);
            UICommon.SetLabelEffectNewVer(lblComment, LabType.ButtonNoramlLabelGradient);

        }
        else if (infoStruct.Status == 1)
        {
            btnReceive.SetActive(true);
            signReceive.SetActive(false);
            //设置按钮颜色为不可领取
            sprIcon.spriteName = "AnNiuHui";
            lblComment.text = UICommon.GetTextName(458);
            UICommon.SetLabelEffectNewVer(lblComment, LabType.GreyLabelGradient);
        }
        else
        {
            // Claimed rows hide the button entirely and show the received sign instead.
            btnReceive.SetActive(false);
            signReceive.SetActive(true);
        }

        // Rows are reused while scrolling, so the step stored for this object is replaced by the
        // one it now shows.
        _dataDic[go] = infoStruct.StepData.Step;
    }

    /// <summary>
    /// Fills the row's "Reward" slots in order with the reward's items and hides the slots left
    /// over. Items beyond the slot count are not shown.
    /// </summary>
    private void InitRewards(int rewardid, UIGrid parent)
    {
        List<Item> items = UIDataMgr.Ins.SevenDayActive.GetRewardByRewardID(rewardid);
        if (items == null)
        {
            return;
        }

        List<GameObject> children = UnityAssisstant.GetChildren(parent.gameObject, "Reward");
        for (int i = 0; i < children.Count; i++)
        {
            if (i < items.Count)
            {
                children[i].SetActive(true);
                Transform p_UIRoleItemIcon = children[i].transform.Find("P_UIRoleItemIcon");
                p_UIRoleItemIcon = UIItemTempleteFactory.CreateItemTemplete(
                    UICommon.GetConsumeItems(items[i]),
                    Vector3.one * 0.7f,
                    Vector3.zero,
                    children[i].transform,
                    0,
                    0,
                    false,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    items[i].Type == 106 ? "1" : items[i].Num.ToString(),
                    p_UIRoleItemIcon == null ? null : p_UIRoleItemIcon.gameObject,
                    false).transform;
                // Each icon is linked to svView through a UIDragPanelOptimiseContent. The
                // component is added only when the icon lacks one, so refreshing a reused row does
                // not stack duplicates.
                optimiseContentTemp = p_UIRoleItemIcon.gameObject.GetComponent<UIDragPanelOptimiseContent>();
                if (optimiseContentTemp != null)
                {
                    optimiseContentTemp.uiDragPanelOptimise = this.svView;
                }
                else
                {
                    p_UIRoleItemIcon.gameObject.AddComponent<UIDragPanelOptimiseContent>().uiDragPanelOptimise = this.svView;
                }

                if (items[i].Type == 106)
                {
                    UIEventListener.Get(p_UIRoleItemIcon.gameObject).onClick = _EquipInfoOnClick;
                }
                else
                {
                    // All types other than 106 open the item information window on click.
                    UIEventListener.Get(p_UIRoleItemIcon.gameObject).onClick = _ItemInfoOnClick;
                }
            }
            else
            {
                children[i].SetActive(false);
            }
        }
        // Asks the grid to lay out its active slots again, so hidden slots leave no gaps.
        parent.repositionNow = true;
    }


    private void _OnDayClick(GameObject go)
    {
        // The button's parent is the row object keyed in _dataDic, so the step sent is the one
        // that row was last refreshed with.
        PlayerClientCellInvoker.FestivalGetReward(Player.LocalPlayer, (uint)activityData.ID, (uint)_dataDic[go.transform.parent.gameObject]);
    }

    /// <summary>
    /// 物品Tips
    /// </summary>
    /// <param name="go"></param>
    void _EquipInfoOnClick(GameObject go)
    { }
    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // The resident item window is opened first, then given the icon's template data and
        // transform.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);

    }

    private void _OnSevenDayActivityCallback(uint eventID, ViReceiveDataNode param0, object param1)
    {
        InitWinData();
        CornerMaskManager.Instance.SetTargetActive();

    }


    /// <summary>
    /// 获取七天活动有多少天
    /// </summary>
    /// <returns></returns>
    private List<FestivalInfoStruct> GetData()
    {
        // A step after the login day gets status 1, and a step on or before it gets 2 if claimed,
        // else 0. Example: LoginDay 3, steps 1 to 7, step 2 claimed: steps 1 and 3 get 0, step 2
        // gets 2, steps 4 to 7 get 1.
        int day = (int)Player.LocalPlayer.Property.FestivalInfo.LoginDay;
        List<FestivalInfoStruct> infoStructs = new List<FestivalInfoStruct>();
        for (int i = 0; i < activityData.Steps.Count; i++)
        {
            if (activityData.Steps[i].Step > day)
            {
                infoStructs.Add(new FestivalInfoStruct() { StepData = activityData.Steps[i], Status = 1 });
            }
            else
            {
                if (IsGet(activityData.ID, activityData.Steps[i].Step))
                {
                    infoStructs.Add(new FestivalInfoStruct() { StepData = activityData.Steps[i], Status = 2 });
                }
                else
                {
                    infoStructs.Add(new FestivalInfoStruct() { StepData = activityData.Steps[i], Status = 0 });
                }
            }
        }

        // Orders by status, then by step, so claimable rows come first, locked ones next and
        // claimed ones last. In the example above the order is 1, 3, 4, 5, 6, 7, 2.
        infoStructs.Sort((a, b) =>
        {
            if (a.Status < b.Status)
            {
                return -1;
            }
            else if (a.Status == b.Status)
            {
                return a.StepData.Step < b.StepData.Step ? -1 : 1;
            }
            else
            {
                return 1;
            }
        });

        return infoStructs;
    }


    /// <summary>
    /// 是否已领取
    /// </summary>
    /// <param name="id"></param>
    /// <param name="step"></param>
    /// <returns></returns>
    private bool IsGet(int id, int step)
    {
        // Linear scan; a reward counts as received only when both the activity ID and the step
        // match.
        foreach (ViReceiveDataArrayNode<ReceiveDataFestivalReceiveProperty> item in Player.LocalPlayer.Property.FestivalReceivedList.Array)
        {
            if (id == item.Property.TargetID.Value && step == item.Property.Step.Value)
            {
                return true;
            }
        }

        return false;
    }
}

/// <summary>
/// Pairs one activity step with the display status that GetData computes for it.
/// </summary>
public class FestivalInfoStruct
{
    /// <summary>
    /// 数据
    /// </summary>
    public Steps StepData;
    /// <summary>
    /// 状态  0：可领取  1:不可领取  2：已领取
    /// </summary>
    public int Status;

}
