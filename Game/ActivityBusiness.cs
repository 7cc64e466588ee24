/*
 * Builds the local player's list of activities to show, sorted by weight. It combines operate
 * activities from the server that are running now with static rows from the FestivalDatas table.
 * Reading Activitys rebuilds the list every time, while GetFirstActivity rebuilds it only when the
 * list is empty. Three further lists hold detail, drop and double-reward records keyed by Index,
 * which callers add and remove. FestivalReceiveStateDic is filled by SetFestivalReceiveState and
 * read during the rebuild to hide festivals whose steps have all been received.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ActivityBusiness
{
    /// <summary>
    /// Sorted result of createActivitys; entries of Type 35 are never stored here and go into
    /// ActivityDiamond instead.
    /// </summary>
    private List<ActivityDataStruct> m_activitys = new List<ActivityDataStruct>();
    /// <summary>
    /// Holds the last Type 35 entry found in the latest rebuild, or null if the rebuild found none.
    /// </summary>
    public ActivityDataStruct ActivityDiamond;
    private List<CommonActivityDetail> m_DynamicDetailDatas = new List<CommonActivityDetail>();//动态活动的详情数据 (限时活动)
    private List<DoubleRewardDetail> m_DoubleRewardInfo = new List<DoubleRewardDetail>();//双倍奖励数据
    private List<FestivalDropDetail> m_ActivityDropInfo = new List<FestivalDropDetail>();//活动掉落
    public bool UpdateDiamondTab = true;
    /// <summary>
    /// Maps a festival ID to whether every step of that festival appears in the player's received
    /// list; a true value hides that festival in the next rebuild.
    /// </summary>
    public Dictionary<int, bool> FestivalReceiveStateDic = new Dictionary<int, bool>();

    public List<ActivityDataStruct> Activitys
    {
        get
        {
            // Each read clears and refills the same list instance, so a reference kept from an
            // earlier read changes as well.
            createActivitys();
            return m_activitys;
        }
    }

    /// <summary>
    /// 是否显示微信活动红点
    /// </summary>
    /// <returns></returns>
    public bool GetWeiXinShareRedState()
    {
        // Returns true only when the festival table has a row of type 36 and at least one share
        // property has ReceiveState 1; the matched row itself is not used further.
        FestivalData data;
        bool find = false;
        int type = 36;
        List<FestivalData> list = ViSealedXMLDB<FestivalDatas>.GetData(0).DataList;
        for (int i = 0; i < list.Count; i++)
        {
            data = list[i];
            if (data.Type == type)
            {
                find = true;
                break;
            }
        }
        if (!find) { return false; }

        foreach (var item in Player.LocalPlayer.Property.SharePropertyList.Array)
        {
            if (item.Value.Property.ReceiveState.Value == 1)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Clears the list, then adds running operate activities as dynamic entries and festival rows
    /// as static entries, skipping any ID already present, so a dynamic activity shadows a festival
    /// row with the same ID. It then sorts by Weight descending and ties by ascending ID; for
    /// example, (weight 5, ID 3), (9, 1), (5, 2) end up ordered (9, 1), (5, 2), (5, 3).
    /// </summary>
    private void createActivitys()
    {
        m_activitys.Clear();
        ActivityDiamond = null;

        foreach (var item in Player.LocalPlayer.Property.OperateActivityList.Array)
        {
            // Only these five operate types are taken; every other type is skipped.
            if (item.Value.Property.Type.Value != OperateActivityType.SINGLE_RECHARGE.GetHashCode()
                && item.Value.Property.Type.Value != OperateActivityType.SUM_ACTIVITY.GetHashCode()
                && item.Value.Property.Type.Value != OperateActivityType.ITEM_EXCHANGE.GetHashCode()
                && item.Value.Property.Type.Value != OperateActivityType.DOUBLE_REWARD.GetHashCode()
                && item.Value.Property.Type.Value != OperateActivityType.ACTIVITY_DROP.GetHashCode())
            {
                continue;
            }
            else
            {
                // Activities that have not started or have already finished at server time are
                // dropped, and the boundaries count as outside, so one starting exactly now is not
                // listed; Remove with no match leaves the list unchanged.
                if (item.Value.Property.StartTime.Value >= ViTimerInstance.SeverTime ||
                    item.Value.Property.FinishTime.Value <= ViTimerInstance.SeverTime)
                {
                    m_activitys.Remove(m_activitys.Find(a => { return a.ID == item.Value.Property.Index.Value; }));
                    continue;
                }

                // Find returns null when no entry has this ID, so this skips only IDs already
                // added.
                if (m_activitys.Contains(m_activitys.Find(a => { return a.ID == item.Value.Property.Index.Value; })))
                    continue;

                ActivityDataStruct data = new ActivityDataStruct
                {
                    ID = item.Value.Property.Index.Value,
                    Type = item.Value.Property.Type.Value,
                    IsDynamic = true,
                    Name = item.Value.Property.Name.Value,
                    Weight = item.Value.Property.Weight.Value,
                    BeginTime = item.Value.Property.StartTime.Value,
                    EndTime = item.Value.Property.FinishTime.Value,
                };

                // Type 35 is kept apart in ActivityDiamond rather than listed.
                if (data.Type == 35)
                    ActivityDiamond = data;
                else
                    m_activitys.Add(data);
            }
        }

        var datas = ViSealedXMLDB<FestivalDatas>.GetData(0).DataList;
        for (int i = 0; i < datas.Count; ++i)
        {
            FestivalData festival_data = datas[i];
            if (m_activitys.Contains(m_activitys.Find(a => { return a.ID == festival_data.ID; })))
                continue;
            // Festival types 99, 98 and 2 are never listed, type 37 is listed only while the
            // mobile binding reward state is 0, and festivals flagged as fully received are
            // hidden.
            if (festival_data.Type == 99 || festival_data.Type == 98 || festival_data.Type == 2)
                continue;
            else if (festival_data.Type == 37 && Player.LocalPlayer.Property.MobilePhoneBindInfo.RewardState.Value != 0)
                continue;
            else if (FestivalReceiveStateDic.ContainsKey(festival_data.ID) && FestivalReceiveStateDic[festival_data.ID])
                continue;
            else
            {
                // Static entries get no begin or end time, so both stay 0.
                ActivityDataStruct data = new ActivityDataStruct
                {
                    ID = festival_data.ID,
                    Type = festival_data.Type,
                    IsDynamic = false,
                    Weight = festival_data.Weight,
                    Name = festival_data.Name
                };

                if (data.Type == 35)
                    ActivityDiamond = data;
                else
                    m_activitys.Add(data);
            }
        }

        m_activitys.Sort((a, b) =>
        {
            if (a.Weight == b.Weight)
            {
                if (a.ID < b.ID)
                    return -1;
                return 1;
            }
            return b.Weight - a.Weight;
        });
    }

    /// <summary>
    /// Rebuilds only when the list is empty, so it can return an entry from an earlier rebuild; at
    /// least one entry must exist after the rebuild, otherwise index 0 throws.
    /// </summary>
    public ActivityDataStruct GetFirstActivity()
    {
        if (m_activitys.Count == 0)
            createActivitys();
        return m_activitys[0];
    }

    #region 动态读取活动详情
    public void SetActivityDetail(CommonActivityDetail data)
    {
        // Removing any stored detail with the same Index first keeps at most one detail per Index,
        // with the newest one winning.
        m_DynamicDetailDatas.Remove(m_DynamicDetailDatas.Find((obj) => { return obj.Index == data.Index; }));
        if (m_DynamicDetailDatas.Contains(data))
            return;
        m_DynamicDetailDatas.Add(data);
    }

    public CommonActivityDetail GetActivityDetail(int activityID)
    {
        // Returns null when no detail has this Index.
        return m_DynamicDetailDatas.Find((obj) => { return obj.Index == activityID; });
    }

    public bool ExistsActivityDetail(int activityID)
    {
        return m_DynamicDetailDatas.Exists((obj) => { return obj.Index == activityID; });
    }

    public void RemoveActivityDetail(int activityID)
    {
        // A missing ID passes null to Remove, which leaves the list unchanged.
        m_DynamicDetailDatas.Remove(GetActivityDetail(activityID));
    }

    #endregion

    #region 刷新活动掉落信息

    public void SetFestivalDropDetail(FestivalDropDetail detail)
    {
        // Contains uses the type's equality rather than Index, so no replacement by Index happens
        // here; ID lookups return the first match.
        if (m_ActivityDropInfo.Contains(detail)) return;
        m_ActivityDropInfo.Add(detail);
    }

    public void RemoveFestivalDropDetail(int activityID)
    {
        if (!ExistsFestivalDrop(activityID)) return;
        // Removes only the first record with this Index.
        m_ActivityDropInfo.Remove(GetFestivalDropData(activityID));
    }

    public bool ExistsFestivalDrop(int activityID)
    {
        return m_ActivityDropInfo.Exists((obj) => { return obj.Index == activityID; });
    }

    public FestivalDropDetail GetFestivalDropData(int activityID)
    {
        return m_ActivityDropInfo.Find((obj) => { return obj.Index == activityID; });
    }

    #endregion

    #region 双倍活动相关
    public void SetDoubleActivityDetail(DoubleRewardDetail detail)
    {
        // Follows the same add-once rule as the drop records and gives no replacement by Index.
        if (m_DoubleRewardInfo.Contains(detail)) return;
        m_DoubleRewardInfo.Add(detail);
    }

    public void RemoveDoubleActivityDetail(int activityID)
    {
        if (!ExistsDoubleActivity(activityID)) return;
        m_DoubleRewardInfo.Remove(GetDoubleActivityData(activityID));
    }

    public DoubleRewardDetail GetDoubleActivityData(int activityID)
    {
        return m_DoubleRewardInfo.Find((obj) => { return obj.Index == activityID; });
    }

    public bool ExistsDoubleActivity(int activityID)
    {
        return m_DoubleRewardInfo.Exists((obj) => { return obj.Index == activityID; });
    }

    #endregion

    #region 节日活动
    /// <summary>
    /// 服务器通知节日领取状态
    /// </summary>
    /// <param name="id"></param>
    public void SetFestivalReceiveState(int id)
    {
        // Finds the festival row with this ID and stores whether all its steps are received; an ID
        // that is not in the table leaves the dictionary unchanged.
        List<FestivalData> festivals = ViSealedXMLDB<FestivalDatas>.GetData(0).DataList;
        for (int i = 0; i < festivals.Count; ++i)
        {
            if (festivals[i].ID == id)
            {
                FestivalReceiveStateDic[id] = this.GetFestivalStepsReciveState(id, festivals[i].Steps);
                break;
            }
        }
    }

    //是否全部领完
    private bool GetFestivalStepsReciveState(int id, List<Steps> steps)
    {
        // Each step must match a received node with this festival's ID and the same Step value,
        // and the first unmatched step returns false; an empty step list returns true, so such a
        // festival counts as fully received.
        bool state = false;
        for (int i = 0; i < steps.Count; i++)
        {
            state = false;
            for (int j = 0; j < Player.LocalPlayer.Property.FestivalReceivedList.Array.Count; j++)
            {
                var node = Player.LocalPlayer.Property.FestivalReceivedList.Array[j];
                if ((long)node.Property.TargetID.Value == id
                    && steps[i].Step == (long)node.Property.Step.Value)
                {
                    state = true;
                    break;
                }
            }

            if (!state)
                return false;
        }
        return true;
    }

    /// <summary>
    /// 等级礼包红点以及弹出提示
    /// </summary>
    /// <returns></returns>
    public bool GetActivityOpenServerState()
    {
        // A nonzero foundation record hides the prompt; otherwise it shows when the player's VIP
        // level allows fund buying and their YuanBao covers the cost of charge entry 5.
        if (Player.LocalPlayer.Property.FestivalInfo.FoundationRecord.Value != 0) return false;
        var idata = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
        if (idata.OpenFundingBuy == 1 && Player.LocalPlayer.YuanBao >= UIDataMgr.Ins.UIChargeData.ChargeDatas[5].Cost)
            return true;
        return false;
    }

    /// <summary>
    /// 图标资源
    /// </summary>
    public string GetActivityIcon(string title)
    {
        // This default sprite name is used when no day-list row has a FestivalNote equal to the
        // title; otherwise the first matching row wins.
        string icon = "DengJiJiangLiTuBiao";
        var daylist = ViSealedXMLDB<FestivalImageTableData>.GetData(0).DayList;
        for (int i = 0; i < daylist.Count; ++i)
        {
            if (daylist[i].FestivalNote == title)
            {
                icon = daylist[i].Image;
                break;
            }
        }
        return icon;
    }

    #endregion

    #region GetTextID
    public int GetTextID(int type)
    {
        // Maps a double-reward type code to a text ID; TYPE_NULL and any code not listed both give
        // -1.
        DoubleRewardType d = (DoubleRewardType)type;
        switch (d)
        {
            case DoubleRewardType.TYPE_NULL:        return -1;
            case DoubleRewardType.TYPE_NORMAL:      return 90301120;
            case DoubleRewardType.TYPE_ELITE:       return 90301130; // 精英副本
            case DoubleRewardType.TYPE_EMENG:       return 90301140; // 噩梦副本
            case DoubleRewardType.TYPE_DALUO:       return 90301150; // 大罗副本
            case DoubleRewardType.TYPE_LEIYU:       return 90301190; // 雷狱副本
            case DoubleRewardType.TYPE_LINGSHOU:    return 90301200; // 灵兽副本
            case DoubleRewardType.TYPE_BAILONG:     return 90301210; // 白龙副本
            case DoubleRewardType.TYPE_SKY_MONSTER: return 90301180;
            case DoubleRewardType.TYPE_TOWER:       return 90301160; // 通天塔副本
            case DoubleRewardType.TYPE_ARENA:       return 90301170; // 竞技场
            case DoubleRewardType.TYPE_JINBI_SHOP:  return 90330410; // 金币商店
            case DoubleRewardType.TYPE_ZUANSHI_SHOP:return 90330420; // 钻石商店
            case DoubleRewardType.TYPE_DAQIAN_SHOP: return 90330430; // 大千商店
            case DoubleRewardType.TYPE_TOWER_SHOP:  return 90330440; // 通天塔商店
            case DoubleRewardType.TYPE_LINGLU_SHOP: return 90330450; // 灵露商店
            case DoubleRewardType.TYPE_JINSHI_SHOP: return 90330460; // 金矢商店
        }
        return -1;
    }
    #endregion
}

/// <summary>
/// One entry in the activity list; IsDynamic marks entries built from server operate activities,
/// which are the only entries given BeginTime and EndTime.
/// </summary>
public class ActivityDataStruct
{
    public int ID;
    public string Name;
    public int Type;
    public int Weight;

    public bool IsDynamic;
    public long BeginTime;
    public long EndTime;
}
