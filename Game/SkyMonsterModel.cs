/*
 * Keeps the client-side state and table lookups for a team boss-challenge mode. Challenge counts
 * and TelvarelLi recovery timers come from the local player's control properties and the VIP
 * table. Gate, boss, reward, bubble and command rows come from the first entry of the mode's
 * sealed XML data. Request methods send to the server and reset local flags. The On* handlers
 * store the server's group, room, member-state and roll data, then open, refresh or back out of
 * the matching windows. CanMatchingSkyMonster chains the entry checks, and the team fields outlive
 * each group update so joins, departures and captain changes can be announced by comparing against
 * them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class SkyMonsterModel
{
    //是否是系列匹配
    public bool bQuickMatch = false;
    /// <summary>
    /// WorldInviteCallback appends this tag after the invite text, so every invite chat line it
    /// builds ends with it.
    /// </summary>
    public const string LinkFlag = "[SkyMonster]";

	/// <summary>
	/// A latch used by bNetWorkState. It is only ever set to true here, and once set, networks
	/// other than WiFi and TwoG also report true.
	/// </summary>
	private bool bNetworkTip = false;
    /// <summary>
    /// While true, OnRollDetail drops incoming roll results. It starts true and is set false by
    /// ReqStartGVEMatch and ClearTeamData.
    /// </summary>
    public bool bIsOut = true;
    /// <summary>
    /// Set from is_single in ReqStartGVEMatch. OnRoomError shows the cancel-match message only
    /// while this is true.
    /// </summary>
    public bool bIsSingle = true;


    /// <summary>
    /// WiFi or TwoG returns true and sets the latch. Any other network type returns false on the
    /// first read and sets the latch, so every later read returns true; within one model instance
    /// this property yields false at most once.
    /// </summary>
    public bool bNetWorkState
    {
        get{
            NetworkType e = SdkManagerNew.Instance.GetNetworkTypeFromCellPhone();
            if (e == NetworkType.WiFi || e == NetworkType.TwoG)
            {
                bNetworkTip = true;
                return true;
            }
            else
            {
                if (bNetworkTip)
                {
                    return true;
                }
                else
                {
                    bNetworkTip = true;
                    return false;
                }
            }
        }
    }

    

    //等待时间
    public int WaitMatchRoomSecond = 0;
    /// <summary>
    /// Replaced only by OnRoomDetail. The room-member helpers below read its List and return early
    /// or a default when that List is null.
    /// </summary>
    public RoomDetailInfo RoomDetailInfo; //房间详细信息,有就代表在房间中
    /// <summary>
    /// Replaced by OnGroupDetail. GetCaptain and IsCaptain treat entry 0 of its PlayerList as the
    /// captain.
    /// </summary>
    public GroupDetailInfo GroupDetailInfo;
    //好友状态信息
    public List<MemberStateInfo> MemberStateList;


    /// <summary>
    /// OnRoomError reads this when a hero is already taken. At zero or below, a hero is picked
    /// automatically; otherwise only a message is shown.
    /// </summary>
    public int AutoReadyTime = 0;//自动准备倒计时
    //结算信息
    public RollDetail RollDetailInfo; //结算信息
    /// <summary>
    /// OnRollDetail opens the result window only while this is false, then sets it. Clear,
    /// ClearTeamData and ReqStartGVEMatch reset it so the next battle opens the window again.
    /// </summary>
    public bool bOpenResult = false;
	
	/// <summary>
	/// Resets only the wait seconds and the result flag. Team and room data are left as they are;
	/// ClearTeamData handles the team fields.
	/// </summary>
	public void Clear()
	{
		WaitMatchRoomSecond =0;
		bOpenResult =false;
	}

    //VIP每天可购买次数上限
    public int VipMaxNum
    {
        get
        {
            // Looks up the VIP row for the local player's current VIP level. When no row exists
            // for that level, the result is 0 purchases.
            VIPData vipData = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
            return vipData ==null?0:vipData.SkyMonsterBuyNum;
        }
    }
    //VIP可购买次数的等级
    public int VipBuyResultItem
    {
        get
        {
            // Scans the VIP rows in table order and returns the VIPLevel of the first row whose
            // SkyMonsterBuyVip is 1. It returns 0 if no row qualifies, and it fetches GetData(0)
            // again on each access.
            for (int i = 0; i < ViSealedXMLDB<VIPDatalist>.GetData(0).list.Count; ++i)
            {
                if (ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].SkyMonsterBuyVip == 1)
                {
                    return ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].VIPLevel;
                }
            }
            return 0;
        }
    }

    //每天最大次数
    public int UseNumMax
    {
        get
        {
            // Falls back to 1 daily challenge when the VIP table has no row for the player's
            // level.
            VIPData vipData = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
            return vipData == null ? 1 : vipData.SkyMonsterNum;
        }
    }
    //购买的次数
    public int BuyCount
    {
        get{
            // Purchases are read from the TYPE_ENERGY control property. GetRemainNum and BuyCost
            // both build on this value.
            int BuyCount = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_ENERGY).BuyCount;
            return BuyCount;
        }
    }

    /// <summary>
    /// Formats the time left until the next TelvarelLi point into text entry 90112500.
    /// </summary>
    public string RecoverPerValue
    {
        get
        {
            string time = "00:00";
            // Once TelvarelLi has reached the maximum, nothing recovers, so the text shows the
            // 00:00 default.
            if (ConstValue.TelvarelLiMax.Value <= Player.LocalPlayer.TelvarelLi)
            {
                return string.Format(UICommon.GetTextName(90112500), time);
            }
            // Remaining time is the stored Time, minus server time, plus one recovery period
            // (TelvarelLiConveryPer passed through ViTickCount.GetCount). For example, if Time
            // trails server time by 40 units and the period converts to 300, then 260 remains. A
            // negative result is clamped to zero.
            long DiffTime = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_ENERGY).Time - ViTimerInstance.SeverTime + (int)ViTickCount.GetCount(0, 0, (int)ConstValue.TelvarelLiConveryPer);
            DiffTime = DiffTime < 0 ? 0 : DiffTime;
            int oMin = 0, oSec = 0;
            ViTickCount.GetTime(DiffTime, out oMin, out oSec);
            // D2 pads each field to two digits, so 5 minutes 7 seconds prints as "05:07". Minutes
            // above 99 print in full.
            time = string.Format("{0:D2}:{1:D2}", oMin, oSec);
            return string.Format(UICommon.GetTextName(90112500), time);
        }
    }

    /// <summary>
    /// Formats the time until TelvarelLi is completely refilled into text entry 90112510, using the
    /// same next-point timer as RecoverPerValue.
    /// </summary>
    public string RecoverAllValue
    {
        get
        {
            string time = "00:00";
            if (ConstValue.TelvarelLiMax.Value <= Player.LocalPlayer.TelvarelLi)
            {
                return string.Format(UICommon.GetTextName(90112510), time);
            }
            long DiffTime = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_ENERGY).Time - ViTimerInstance.SeverTime+ (int)ViTickCount.GetCount(0, 0, (int)ConstValue.TelvarelLiConveryPer);
            DiffTime = DiffTime < 0 ? 0 : DiffTime;
            // The point currently recovering is already covered by DiffTime, so only the remaining
            // points beyond it add full periods. For example, with max 10, current 7 and a period
            // of 300, nSub is (10 - 7 - 1) * 300 = 600, which is added on top of the next-point
            // time. The clamp keeps nSub from going negative when the value is at or over the max.
            int nSub = (int)Mathf.Clamp((ConstValue.TelvarelLiMax.Value - Player.LocalPlayer.TelvarelLi - 1) * ConstValue.TelvarelLiConveryPer.Value, 0, long.MaxValue);
            int nAdd = (int)ViTickCount.GetCount(0, 0, nSub);
            int oMin =0, oSec =0;
            ViTickCount.GetTime(DiffTime+nAdd, out oMin, out oSec);
			time =string.Format("{0:D2}:{1:D2}",oMin,oSec);
            return string.Format(UICommon.GetTextName(90112510), time);
        }
    }

    /// <summary>
    /// Resets the remembered captain, member names, captain flag and offline IDs, and sets bIsOut
    /// to false so roll results are accepted again.
    /// </summary>
    public void ClearTeamData()
    {
        lCaptainPlayerID = 0;
        MemberPlayerIDList.Clear();
        iCaptainFlag = 0;
        bIsOut = false;
        lstOffline.Clear();
        bOpenResult = false;
    }
    #region 竞技
    //解析时间
    private long _timeCherp()
    {
        // Turns the server time's hour, minute and second into a count through
        // ViTickCount.GetCount, the same conversion _convertStrToNum applies to "HH:MM[:SS]"
        // strings, so the two values can be compared. Each _curTime call reads the server time
        // again.
        return ViTickCount.GetCount(_curTime().Hour, _curTime().Minute, _curTime().Second);
    }
    //获得当前时间
    private System.DateTime _curTime()
    {
        // Converts ViTimerInstance.SeverTime into a DateTime through ViTickCount.Date.
        long nowTime = ViTimerInstance.SeverTime;
        DateTime time = ViTickCount.Date(nowTime);
        return ViTickCount.Date(nowTime);
    }
    public int BuyCost
    {
        get 
        {
            // Finds the cost row whose ID is 13 and prices the next purchase. After 2 purchases,
            // for example, it asks GetCostByNum(3). It returns 0 when that row is absent.
            for (int i = 0; i < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; ++i)
            {
                if (ViSealedXMLDB<CostDatalist>.GetData(0).list[i].ID == 13)
                {
                    return ViSealedXMLDB<CostDatalist>.GetData(0).list[i].GetCostByNum(BuyCount + 1);
                }
            }
                return 0;
            }
        }

    /// <summary>
    /// Cache that UpdateFriendStateList clears and refills. The FriendList property returns this
    /// same instance on every read.
    /// </summary>
    private List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>> _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>();
    /// <summary>
    /// Player IDs marked offline during the current team session. ClearTeamData and
    /// ReqStartGVEMatch empty it.
    /// </summary>
    private List<long> lstOffline = new List<long>();
    /// <summary>
    /// Write-only: each assignment appends the ID. Repeated IDs are kept, which does not change the
    /// result of IsOfflineByPlayerID.
    /// </summary>
    public long Offline
    {
        set
        {
            lstOffline.Add(value);
        }
    }
    public bool IsOfflineByPlayerID(long playerID)
    {
        return lstOffline.Contains(playerID);
    }

    public bool GetTelvarelLiNum()
    {
        // True when the current TelvarelLi covers one CostTelvarelLi charge. For example, 5 held
        // against a cost of 5 gives 0, which passes.
        return (int)Player.LocalPlayer.TelvarelLi -ConstValue.CostTelvarelLi.Value >= 0 ;
    }

    //判定是否有积分奖励可以领
    public bool HasRankScoreReward()
    {
        // A reward can be claimed when it is not yet marked as claimed and the player's count has
        // reached its Score. Returns false when the table section is missing.
        ScoreRewardData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].ScoreRewardSection.ScoreRewardDatas;
        if (dataArray == null)
            return false;

        for (int i = 0; i < dataArray.Length; ++i)
        {
            // Bit ID of the TYPE_ENERGY Flag marks a reward as claimed. For example, a Flag of
            // binary 100 with ID 2 means that row is skipped.
            if (((Player.LocalPlayer.GetControlProperty(ControlType.TYPE_ENERGY).Flag >> dataArray[i].ID) & 1) == 1)
                continue;

            // The row stays locked while its Score is above the TYPE_ENERGY UseCount.
            if (dataArray[i].Score > Player.LocalPlayer.GetControlProperty(ControlType.TYPE_ENERGY).UseCount)
                continue;
            return true;
        }
        return false;
    }

    //获得剩余挑战次数
    public int GetRemainNum()
    {
        // Remaining challenges are UseNumMax minus the TYPE_SKY_MONSTER UseCount plus BuyCount,
        // floored at zero. For example, a max of 3, 4 used and 0 bought gives -1, which becomes 0.
        int usenum = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SKY_MONSTER).UseCount;
        int remainNum = UseNumMax - usenum + BuyCount;
        remainNum = Math.Max(remainNum, 0);
        return remainNum;
    }
    //获得所有积分奖励数据
    public List<ScoreRewardData> GetScoreRewardDataList(int score = 0)
    {
        // Returns every score reward row whose Score differs from the argument, so the default of
        // 0 drops zero-score rows. A missing section gives null, not an empty list.
        List<ScoreRewardData> lst = new List<ScoreRewardData>();
        ScoreRewardData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].ScoreRewardSection.ScoreRewardDatas;
        if (dataArray == null)
            return null;
        for (int i = 0; i < dataArray.Length; ++i)
        {
            if (dataArray[i].Score != score)
            {
                lst.Add(dataArray[i]);
            }
        }
        return lst;
    }
    //获得BOSSInfo表内容
    public BOSSInfoData GetBossInfo(int bossID)
    {
        // Returns the row whose BOSSID matches, falling back to the first row when none does. A
        // null section gives null; an empty array makes the fallback index throw.
        BOSSInfoData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].BOSSInfoSection.BOSSInfoDatas;
        if (dataArray == null)
            return null;
        for (int i = 0; i < dataArray.Length; ++i)
        {
            if (dataArray[i].BOSSID == bossID)
            {
                return dataArray[i];
            }
        }
        return dataArray[0];
    }

    /// <summary>
    /// Same lookup and fallback as GetBossInfo, but matches on TrueBOSSID instead of BOSSID.
    /// </summary>
    public BOSSInfoData GetTrueBossInfo(int bossID)
    {
        BOSSInfoData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].BOSSInfoSection.BOSSInfoDatas;
        if (dataArray == null)
            return null;
        for (int i = 0; i < dataArray.Length; ++i)
        {
            if (dataArray[i].TrueBOSSID == bossID)
            {
                return dataArray[i];
            }
        }
        return dataArray[0];
    }

    //获得限时时间
    public int MaxLimitValue
    {
        get
        {
            // The number of entries in the LimitEnterTime constant list. IsLimitMatching compares
            // the entry count against it.
            return ConstValue.LimitEnterTime.Value.Count;
        }
    }
    /// <summary>
    /// Returns -1 when the TYPE_SKY_MONSTER Flag is above MaxLimitValue. Otherwise it returns the
    /// positive gap between that property's Time and server time, or 0 when nothing remains. For
    /// example, with 3 limit entries a Flag of 4 gives -1, while a Flag of 3 moves on to the time
    /// check.
    /// </summary>
    public int IsLimitMatching()
    {
        int limit = 0;
        if (Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SKY_MONSTER).Flag > MaxLimitValue)
        {
            limit = -1;
        }
        else
        {
            long sub = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SKY_MONSTER).Time - ViTimerInstance.SeverTime;
            if (sub > 0)
            {
                limit = (int)sub;
            }
        }
        return limit;
    }
    /// <summary>
    /// Looks up the gate row for the type and counts the player's heroes with at least NeedHeroStar
    /// stars. It returns true as soon as the count reaches NeedHeroNum; for example, a need of 3 is
    /// met on the third qualifying hero. Because the check sits inside the loop, at least one
    /// qualifying hero is always required. A missing gate row gives false.
    /// </summary>
    public bool CheckConditionState(eSkyMonsterGroupType type)
    {
        GateInfoData info = UIDataMgr.Ins.SkyMonsterModel.GetGateInfoDataByType((int)type);
        if (info!=null)
        {
            int count =0;
            foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataHeroProperty>> node in Player.LocalPlayer.Property.HeroPropertyList.Array)
            {
                if (node.Value.Property.Star >= info.NeedHeroStar)
                {
                    count++;
                    if (info.NeedHeroNum <= count)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    //文武，仙魔，天启
    public void ReqStartGVEMatch(eSkyMonsterGroupType type, sbyte is_single)
    {
        // Sends the match request with the group type narrowed to sbyte, then resets local state.
        // bIsSingle is true only for is_single == 1. ClearTeamData runs last, which also wipes the
        // captain and member snapshot that UpdateListMemberData compares against.
        SoundManager.Instance.PlayBtnScrollOpenSound();
        PlayerClientCellInvoker.StartGVEMatch(Player.LocalPlayer, (sbyte)type, is_single);
        bOpenResult = false;
        bIsOut =false;
        lstOffline.Clear();
        bIsSingle = is_single == 1 ? true : false;
        ClearTeamData();
    }
    //购买次数
    public bool bBuyTelvarelLi = false;
    /// <summary>
    /// bBuyTelvarelLi is set immediately after the request is sent, before any server reply.
    /// </summary>
    public void ReqBuyGVECount()
    {
        PlayerClientCellInvoker.BuySkyMonsterCount(Player.LocalPlayer);
        bBuyTelvarelLi = true;
    }
    //获得关卡表MapID最大数
    public int GetMaxMapCount(int gateType)
    {
        // Counts the ';'-separated entries in MapID for the first row with this GateType. Split
        // keeps empty pieces, so "a;b;" counts 3 and an empty string counts 1. Returns -1 when the
        // table or row is missing.
        GateInfoData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].GateInfoSection.GateInfoDatas;
        if (dataArray == null)
            return -1;
        for (int i = 0; i < dataArray.Length; ++i)
        {
            if (dataArray[i].GateType == gateType)
            {
                string[] mapArray = dataArray[i].MapID.Split(';');
                return mapArray.Length;
            }
        }
        return -1;
    }
    //获得关卡表BossID最大数
    public int GetMaxUIBossCount(int gateType)
    {
        GateInfoData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].GateInfoSection.GateInfoDatas;
        if (dataArray == null)
            return -1;
        for (int i = 0; i < dataArray.Length; ++i)
        {
            if (dataArray[i].GateType == gateType)
            {
                // Same counting as GetMaxMapCount, but over UIBossID split on ','.
                string[] UIBossIDArray = dataArray[i].UIBossID.Split(',');
                return UIBossIDArray.Length;
            }
        }
        return -1;
    }

    //获得待机界面帮助数据
    public int GetHelpTextID(int gateType)
    {
        GateInfoData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].GateInfoSection.GateInfoDatas;
        if (dataArray == null)
            return -1;
        for (int i = 0; i < dataArray.Length; ++i)
        {
            if (dataArray[i].GateType == gateType)
            {
                // Returns HelpText for the first row with this GateType, or -1 when there is no
                // table or no matching row.
                return dataArray[i].HelpText;
            }
        }
        return -1;
    }

    //获得关卡显示BOSSID数据
    public int GetBossID(int gateType, int index)
    {
        GateInfoData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].GateInfoSection.GateInfoDatas;
        if (dataArray == null)
            return -1;

        for (int i = 0; i < dataArray.Length; ++i)
        {
            if (dataArray[i].GateType == gateType)
            {
                // Splits UIBossID on ',' and parses the entry at index. For example, "101,102,103"
                // with index 1 gives 102. An index at or beyond the count gives -1, and an empty
                // or non-numeric entry makes Int32.Parse throw.
                string[] UIBossIDArray = dataArray[i].UIBossID.Split(',');
                if (UIBossIDArray.Length > index)
                {
                    return Int32.Parse(UIBossIDArray[index]);
                }
                else
                {
                    return -1;
                }
            }
        }
        return -1;
    }
    //获得首通奖励
    public List<Item> GetRewardIDList(int gateType)
    {
        // Copies the items of the ViewReward reward for the first row with this GateType into a
        // new list. It returns null when the table, the row or the reward data is missing.
        List<Item> lstItemID = new List<Item>();

        GateInfoData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].GateInfoSection.GateInfoDatas;
        if (dataArray == null)
            return null;

        for (int i = 0; i < dataArray.Length; ++i)
        {
            if (dataArray[i].GateType == gateType)
            {
                RewardData rewardData = UICommon.GetRewardDataItem(dataArray[i].ViewReward);
                if (rewardData == null)
                {
                    return null;
                }
                for (int j = 0; j < rewardData.Items.Count; ++j)
                {
                    lstItemID.Add(rewardData.Items[j]);
                }
                return lstItemID; 
            }
        }
        return null;
    }
    //根据转盘类型返回关卡数据
    public GateInfoData GetGateInfoDataByType(int gateType)
    {
        // Returns the first row matching the gate type, or null. CheckConditionState depends on
        // this lookup.
        GateInfoData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].GateInfoSection.GateInfoDatas;
        if (dataArray == null)
            return null;
        foreach (GateInfoData data in dataArray)
        {
            if (data.GateType == gateType)
            {
                return data;
            }

        }
        return null;
    }
    #endregion

    #region 组队
    //是否是队长
    public long lCaptainPlayerID;
    /// <summary>
    /// Holds PlayerName values, not IDs, from the last group update. UpdateListMemberData compares
    /// new member lists against these names.
    /// </summary>
    public List<string> MemberPlayerIDList = new List<string>();
    /// <summary>
    /// Stores the Flag passed to OnWaitMatchRoom. ClearTeamData resets it to 0.
    /// </summary>
    public int iCaptainFlag = 0;
    public TipMessageData data;
    
    //判定是否上阵该英雄(对自己)
    public bool CheckShangZhenHeroForSelf(int hero_id)
    {
        // Finds the local player by name, not by ID, and reports whether that member's hero
        // TemplateId equals hero_id. The first name match decides the result.
        if (this.RoomDetailInfo.List == null)
        {
            return false;
        }
        for (int i = 0; i < this.RoomDetailInfo.List.Count; i++)
        {
            RoomMemberClient person = this.RoomDetailInfo.List[i];
            if (person.PlayerName == Player.LocalPlayer.Name)
            {
                return person.HeroInfo.TemplateId == hero_id;
            }
        }
        return false;
    }
    // 判定是否上阵该英雄(除自己以外)
    public bool CheckShangZhenHeroForOther(int hero_id)
    {
        // True if any member whose name differs from the local player's uses this hero TemplateId.
        if (this.RoomDetailInfo.List == null)
        {
            return false;
        }
        for (int i = 0; i < this.RoomDetailInfo.List.Count; i++)
        {
            RoomMemberClient person = this.RoomDetailInfo.List[i];
            if (person.PlayerName  != Player.LocalPlayer.Name &&  person.HeroInfo.TemplateId == hero_id )
            {
                return true;
            }
        }
        return false;
    }

    //获得自己
    public RoomMemberClient GetRoomMemberClientForSelf()
    {
        // Returns a new RoomMemberClient when the room list is null, and returns the local
        // player's entry when a name matches.
        RoomMemberClient rmc = new RoomMemberClient();
        if (this.RoomDetailInfo.List == null)
        {
            return rmc;
        }

        for (int i = 0; i < this.RoomDetailInfo.List.Count; i++)
        {
            rmc = this.RoomDetailInfo.List[i];
            if (rmc.PlayerName == Player.LocalPlayer.Name)
            {
                return rmc;
            }
        }

        return rmc;
    }

    //获得除自己以外的成员
    public List<RoomMemberClient> GetRoomMemberClientForOthers()
    {
        if (this.RoomDetailInfo.List == null)
        {
            return null;
        }
        else
        {
            // FindAll builds a new list of members whose name differs from the local player's. A
            // null room list gives null, not an empty list.
            return this.RoomDetailInfo.List.FindAll((RoomMemberClient p) =>
            {
                return p.PlayerName != Player.LocalPlayer.Name;
            });
        }
    }

    //根据ID返回转盘
    public RollRewardData GetRollRewardData(int id)
    {
        // Linear search of the roll reward rows by ID. Returns null when there is no section or no
        // matching row.
        RollRewardData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].RollRewardSection.RollRewardDatas;
        if (dataArray == null)
            return null;
        for (int i = 0; i < dataArray.Length; ++i)
        {
            if (dataArray[i].ID == id)
                return dataArray[i];
        }
        return null;
    }
    public RoomMemberClient GetRoomMemberClientByPlayerID(long playerID)
    {
        // Matches on PlayerID. List.Find returns default(RoomMemberClient) when no member matches.
        return this.RoomDetailInfo.List.Find((RoomMemberClient p) =>
        {
            return p.PlayerID == playerID;
        });
    }

    //获得指令表数据
    public InstructData GetCommandData(int ID)
    {
        // Linear search of the command rows by ID. OnGroupBattleFlag uses it to turn a flag into
        // its tip text.
        InstructData[] dataArray = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].InstructSection.InstructDatas;
        if (dataArray == null)
            return null;
        for (int i = 0; i < dataArray.Length; ++i )
        {
            if (dataArray[i].ID == ID)
            {
                return dataArray[i];
            }
        }
        return null;
    }
    //发送协议通知命令
    public void ReqGroupBattleFlag(int id)
    {
        // The command ID is narrowed to sbyte for sending. It comes back as Flag in
        // OnGroupBattleFlag.
        PlayerClientRoomInvoker.GroupBattleFlag(Player.LocalPlayer, (sbyte)id);
    }

    //获得队长信息
    public PlayerBasePorperty GetCaptain()
    {
        // Entry 0 of the group's PlayerList is treated as the captain. An empty or null list gives
        // a newly built PlayerBasePorperty.
        if (GroupDetailInfo.PlayerList != null && GroupDetailInfo.PlayerList.Count > 0)
            return this.GroupDetailInfo.PlayerList[0];
        return new PlayerBasePorperty();
    }
    //判定是否是队长
    public bool IsCaptain(long playerid)
    {
        if (GroupDetailInfo.PlayerList != null && GroupDetailInfo.PlayerList.Count > 0)
            return this.GroupDetailInfo.PlayerList[0].PlayerID == playerid;
        return false;
    }
    //判定是否是本机玩家
    public bool IsLocalPlayer(long playerid)
    {
        // Compares against LocalPlayerID cast to long, matching the long IDs used by the team
        // methods.
        return playerid == (long)Player.LocalPlayerID;
    }

    //获得箱子文字显示(由表控制权重显示)
    public string GetBoxDisplayString()
    {
        // Chooses a bubble text by weight. The captain only considers rows of Type 1, and other
        // members only rows of Type 2. Starting from rand, each row either wins when rand is at or
        // below its Rate, or subtracts its Rate and passes on. For example, rates 30 and 50 with
        // rand 60 give 60 - 30 = 30, which is at or below 50, so the second row wins. If no row
        // wins, the default text stays.
        string result = UICommon.GetTextName(90112750);
        if (ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].TeamBubbleSection.TeamBubbleDatas == null)
            return result;
        int rand = ViRandom.Value(0, 100);
        foreach (TeamBubbleData node in ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].TeamBubbleSection.TeamBubbleDatas)
        {
            if (IsCaptain((long)Player.LocalPlayerID) && node.Type != 1)
            {
                continue;
            }
            if (!IsCaptain((long)Player.LocalPlayerID) && node.Type != 2)
            {
                continue;
            }
            if (rand <= node.Rate)
            {
                result = UICommon.GetTextName(node.Text);
                break;
            }
            rand -= node.Rate;
        }
        return result;
    }

    //更新本地的好友状态
    public void UpdateFriendStateList()
    {
        // Rebuilds the cache from scratch. It copies the friend dictionary's values, keeps each
        // friend whose PlayerID appears in MemberStateList (stopping at the first match), then
        // sorts the result. While MemberStateList is null, the cache stays empty.
        _friendList.Clear();
        List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>> FriendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendList.Array.Values);
        if (FriendList == null || this.MemberStateList == null)
            return;
        for (int i = 0; i < FriendList.Count; i++)
        {
            for (int j = 0; j < this.MemberStateList.Count; j++)
            {
                if ((long)FriendList[i].Property.Info.PlayerID.Value == this.MemberStateList[j].PlayerID)
                {
                    _friendList.Add(FriendList[i]);
                    break;
                }
            }
        }
        _friendList.Sort(_FriendCompare);
    }
    //获得本地更新好友状态的好友列表
    public List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>> FriendList
    {
        // Every read rebuilds the cache, so callers holding the returned list see it change on the
        // next read.
        get
        {
            UpdateFriendStateList();
            return _friendList;
        }
    }

    public eSkyMonsterFriendState GetFriendStateByPlayerID(long playerid)
    {
        // Scans the latest server state list for this player. It returns None when the player is
        // absent and expects MemberStateList to be non-null; UpdateFriendStateList checks that
        // before sorting.
        for (int i = 0; i < this.MemberStateList.Count; i++)
        {
            if (playerid == this.MemberStateList[i].PlayerID)
            {
                return (eSkyMonsterFriendState)this.MemberStateList[i].State;
            }
        }
        return eSkyMonsterFriendState.None;
    }

    /// <summary>
    /// Sorts by ascending numeric state, except that Matching and Fighting are ordered against each
    /// other in reverse of their numeric order.
    /// </summary>
    private int _FriendCompare(ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty> l, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty> r)
    {
        eSkyMonsterFriendState sl = this.GetFriendStateByPlayerID((long)l.Property.Info.PlayerID.Value);
        eSkyMonsterFriendState sr = this.GetFriendStateByPlayerID((long)r.Property.Info.PlayerID.Value);
        if ((sl == eSkyMonsterFriendState.Matching && sr == eSkyMonsterFriendState.Fighting) || (sl == eSkyMonsterFriendState.Fighting && sr == eSkyMonsterFriendState.Matching))
        {
            return sr - sl;
        }

        return sl - sr;
    }
    
    public void OnQuitGroup(sbyte flag)
    {
        // The flag argument is not read. Every quit shows the same message.
        UICommon.ShowMessage(90112800);
    }
    public void OnGetFriendState(List<MemberStateInfo> StateList)
    {
        // Stores the new states, rebuilds the sorted friend cache, and refreshes the team window's
        // friend list only when that window is open.
        this.MemberStateList = StateList;
        this.UpdateFriendStateList();
        if (AllWndInstance.Instance.SkyMonsterTeamWnd.IsOpen())
        {
            AllWndInstance.Instance.SkyMonsterTeamWnd.Comp.RefreshFriendList();
        }
    }
    public void OnGroupDetail(GroupDetailInfo info)
    {
        // GroupDetailInfo must be stored before UpdateListMemberData runs, because its IsCaptain
        // checks read the new captain. That method compares against the old name snapshot before
        // replacing it.
        this.GroupDetailInfo = info;
        this.UpdateListMemberData(info);
        cWndManager.Instance.OutCallDestoryResidentWnd("WND_UIFriendInviteWnd_Lua");
        // Only the first matching branch runs. Each branch ends on the team window, reached
        // through whichever parent window is currently active or open.
        if (AllWndInstance.Instance.MainWndInstance.IsActive())
        {
            AllWndInstance.Instance.MainWndInstance.Comp.Controller.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
            AllWndInstance.Instance.SkyMonsterWnd.Comp.Controller.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterTeamWnd);
        }
        else if (AllWndInstance.Instance.SkyMonsterTeamWnd.IsOpen())
        {
            AllWndInstance.Instance.SkyMonsterTeamWnd.Comp.Refresh();
        }
        else if (AllWndInstance.Instance.SkyMonsterShangZhenWnd.IsOpen())
        {
            // In the hero selection window, it first goes back from that window's parent, then
            // switches the sky monster window to the team child.
            AllWndInstance.Instance.SkyMonsterShangZhenWnd.Comp.Controller.GetParent().Back();
            AllWndInstance.Instance.SkyMonsterWnd.Comp.Controller.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterTeamWnd);
        }
        else if (AllWndInstance.Instance.SkyMonsterWnd.IsOpen())
        {
            AllWndInstance.Instance.SkyMonsterWnd.Comp.Controller.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterTeamWnd);
        }
        else
        {
            AllWndInstance.Instance.MainWndInstance.Comp.Controller.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
            AllWndInstance.Instance.SkyMonsterWnd.Comp.Controller.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterTeamWnd);
        }
    }

    public void UpdateListMemberData(GroupDetailInfo info)
    {
        bool biaoshi = false;
        // biaoshi means the captain changed to the local player. A previous captain must exist,
        // entry 0 of the new list must differ from it, and IsCaptain, reading the GroupDetailInfo
        // that OnGroupDetail already replaced, must see the local player as captain.
        if (lCaptainPlayerID != 0 && lCaptainPlayerID != info.PlayerList[0].PlayerID && IsCaptain((long)Player.LocalPlayerID))
        {
            biaoshi = true;
        }

        if (MemberPlayerIDList.Count > 0)
        {
            // Announces each name in the new list that was not in the previous snapshot, so joins
            // are reported only when a snapshot exists.
            for(int i = 0 ;i <  info.PlayerList.Count ; ++i)
            {
                if (!MemberPlayerIDList.Contains(info.PlayerList[i].PlayerName))
                {
                    UICommon.ShowMessage(string.Format(UICommon.GetTextName(90112680), info.PlayerList[i].PlayerName));
                }
            }

            for(int i =0 ;i < MemberPlayerIDList.Count ; ++i)
            {
                PlayerBasePorperty pro = info.PlayerList.Find((PlayerBasePorperty p) => { return p.PlayerName == MemberPlayerIDList[i]; });
                // An empty PlayerName on the Find result is taken to mean this earlier member is
                // no longer in the group.
                if (string.IsNullOrEmpty(pro.PlayerName))
                {
                    if (AllWndInstance.Instance.SkyMonsterTeamWnd.IsOpen())
                    {
                        // The first departure reported while biaoshi is set uses the
                        // captain-change text and clears the flag. Later departures use the plain
                        // leave text.
                        if (biaoshi)
                        {
                            UICommon.ShowMessage(string.Format(UICommon.GetTextName(90112820), MemberPlayerIDList[i]));
                            biaoshi = false;
                        }
                        else
                        {
                            UICommon.ShowMessage(string.Format(UICommon.GetTextName(90112600), MemberPlayerIDList[i]));
                        }
                    }

                    else if (AllWndInstance.Instance.SkyMonsterWnd.IsOpen() || (AllWndInstance.Instance.SkyMonsterShangZhenWnd.IsOpen() && MemberPlayerIDList[i] != Player.LocalPlayer.Name))
                    {
                        if (biaoshi)
                        {
                            biaoshi = false;
                            UICommon.ShowMessage(string.Format(UICommon.GetTextName(90112730), MemberPlayerIDList[i]));
                        }
                        else
                        {
                            UICommon.ShowMessage(string.Format(UICommon.GetTextName(90112720) ,MemberPlayerIDList[i]));
                        }
                    }
                }
            }
        }else if (!IsCaptain((long)Player.LocalPlayerID))
        {
            // With no previous snapshot, a member who is not captain gets a single message instead
            // of one per name.
            UICommon.ShowMessage(UICommon.GetTextName(90112670));
        }

        // Still set only if no departure message used it, for example when neither window was
        // open. The captain-change text is then shown without a name.
        if (biaoshi)
        {
            UICommon.ShowMessage(UICommon.GetTextName(90112730));
        }

        // Saves the new captain and names for the next comparison. Like the earlier entry 0 check,
        // this needs a non-empty PlayerList.
        lCaptainPlayerID = info.PlayerList[0].PlayerID;
        MemberPlayerIDList.Clear();
        for (int i = 0; i < info.PlayerList.Count; ++i)
        {
            MemberPlayerIDList.Add(info.PlayerList[i].PlayerName);
        }
    }

    public void OnWaitMatchRoom(int second, sbyte Flag)
    {
        // Stores the wait seconds and flag, backs out of the team window if it is open, then shows
        // the matching UI on the sky monster window.
        WaitMatchRoomSecond = second;
        iCaptainFlag = Flag;
        if (AllWndInstance.Instance.SkyMonsterTeamWnd.IsOpen())
        {
            AllWndInstance.Instance.SkyMonsterTeamWnd.Comp.Controller.GetParent().Back();
        }
        AllWndInstance.Instance.SkyMonsterWnd.ShowMatchingUI();
    }
    public void OnRoomDetail(RoomDetailInfo info)
    {
        // Stores the room. The matching UI is hidden with true only when the window component
        // exists, CanMatchingEnter allows it and the window is open.
        this.RoomDetailInfo = info;
        if (AllWndInstance.Instance.SkyMonsterWnd.Comp != null)
        {
            if (AllWndInstance.Instance.SkyMonsterWnd.Comp.CanMatchingEnter() && AllWndInstance.Instance.SkyMonsterWnd.IsOpen())
            {
                AllWndInstance.Instance.SkyMonsterWnd.HideMatchingUI(true);
            }
        }
    }

    public void OnRoomMemberChange(sbyte Slot, RoomMemberClient Info)
    {

        if (this.RoomDetailInfo.List == null)
        {
            return;
        }
        int nCount = this.RoomDetailInfo.List.Count;
        // An update for a slot outside the current list is dropped, because the list is only
        // overwritten in place and never grows here.
        if (Slot < nCount)
        {
            this.RoomDetailInfo.List[Slot] = Info;
            if (AllWndInstance.Instance.SkyMonsterShangZhenWnd.IsOpen())
            {
                AllWndInstance.Instance.SkyMonsterShangZhenWnd.RefreshByMember(Slot);
            }
            // When the changed slot is the local player's (matched by name) and holds a hero, that
            // single hero's TemplateId is saved through SaveInfoBeforeBattle.
            if (Info.PlayerName == Player.LocalPlayer.Name&&Info.HeroInfo.TemplateId>0)
            {
                List<int> list = new List<int>();
                list.Add(Info.HeroInfo.TemplateId);
                LocalPlayerControler.Instance.SaveInfoBeforeBattle(list);
            }
        }


    }


    /// <summary>
    /// OnRoomError casts the server's Error byte to this enum. Codes with no branch, including 6 to
    /// 9, match no case and do nothing.
    /// </summary>
    public enum eErrorType
    {
        ERROR_HERO_CHOOSED = 1, //英雄已被使用
        ERROR_ROOM_DISMISS = 2, //房间已经被解散
        ERROR_CANCEL_MATCH = 3, //匹配已被取消
        ERROR_ROOM_EXIST = 4, //该玩家已经有房间了
        ERROR_ROOM_NOT_EXIST = 5, //房间不存在
        ERROR_BATTLE_FINISH = 10,  //战斗已结束
        ERROR_CANNOT_CONNECT_ROOM = 11, //房间不存在了
    }
    public void OnRoomError(sbyte Error, int iParam)
    {
        eErrorType ET = (eErrorType)Error;
        if (ET == eErrorType.ERROR_HERO_CHOOSED)
        {
            // The taken-hero case matters only while the hero selection window is open. Once
            // AutoReadyTime has run out, another hero is chosen automatically.
            if (AllWndInstance.Instance.SkyMonsterShangZhenWnd.IsOpen())
            {
                if (UIDataMgr.Ins.SkyMonsterModel.AutoReadyTime <= 0)
                {
                    AllWndInstance.Instance.SkyMonsterShangZhenWnd.AutoSetHero();
                }
                else
                {
                    UICommon.ShowMessage("该英雄已在使用中");
                }
            }
        }
        else if (ET == eErrorType.ERROR_ROOM_DISMISS)
        {
            // A dismissed room closes the chat main window if it is open. With the hero selection
            // window open, it clears mKuaFuRedShow, backs out, hides the matching UI with false,
            // and shows text iParam when iParam is positive.
            if (AllWndInstance.Instance.ChatMainWndIns.IsOpen())
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ChatMain);

            if (AllWndInstance.Instance.SkyMonsterShangZhenWnd.IsOpen())
            {
                UIDataMgr.Ins.ChatData.mKuaFuRedShow = false;
                AllWndInstance.Instance.SkyMonsterShangZhenWnd.GetParent().Back();
                AllWndInstance.Instance.SkyMonsterWnd.HideMatchingUI(false);
                if (iParam > 0)
                {
                    UICommon.ShowMessage(UICommon.GetTextName(iParam));
                }
            }
        }
        else if (ET == eErrorType.ERROR_CANCEL_MATCH)
        {
            // A cancelled match hides the matching UI only while the sky monster window is open.
            // The iParam text is shown only for single matching.
            if (AllWndInstance.Instance.SkyMonsterWnd.IsOpen())
            {
                AllWndInstance.Instance.SkyMonsterWnd.HideMatchingUI(false);
                if (iParam > 0)
                {
                    if (UIDataMgr.Ins.SkyMonsterModel.bIsSingle)
                    {
                        UICommon.ShowMessage(UICommon.GetTextName(iParam));
                    }
                }
            }
        }
        else if (ET == eErrorType.ERROR_ROOM_NOT_EXIST || ET == eErrorType.ERROR_CANNOT_CONNECT_ROOM)
        {
            // Handled like a dismissed room, except that a fixed message replaces the iParam text.
            if (AllWndInstance.Instance.ChatMainWndIns.IsOpen())
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ChatMain);

            if (AllWndInstance.Instance.SkyMonsterShangZhenWnd.IsOpen())
            {
                UIDataMgr.Ins.ChatData.mKuaFuRedShow = false;
                AllWndInstance.Instance.SkyMonsterShangZhenWnd.GetParent().Back();
                AllWndInstance.Instance.SkyMonsterWnd.HideMatchingUI(false);
                UICommon.ShowMessage(UICommon.GetTextName(90112350));
            }
        }
        else if (ET == eErrorType.ERROR_BATTLE_FINISH)
        {
            string showtext = UICommon.GetTextName(90112210);
            // The confirm callback leaves for space 0 unless the player is already in the big
            // space, then destroys the command window. No cancel action is passed.
            UICommon.ShowMessageBox(showtext, () =>
               {
                   if (!GameWorld.Instance.IsInBigSpace())
                   {
                       PlayerClientCellInvoker.GotoSpace(Player.LocalPlayer, 0);
                   }
                   cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UISkyMonsterCommandWnd);
               }, null);
        }
    }

    public void OnRollDetail(RollDetail Info)
    {
        // Results are dropped while bIsOut is set. Otherwise the first result closes any open
        // battle result window and opens the result window, and later results only refresh its
        // roll list.
        if (bIsOut)
            return;
        this.RollDetailInfo = Info;
        if (!this.bOpenResult)
        {
            if (AllWndInstance.Instance.ShowBattleResultWndInstance.IsOpen())
            {
                AllWndInstance.Instance.ShowBattleResultWndInstance.Comp.CloseUI();
            }
            if (!AllWndInstance.Instance.SkyMonsterResultWnd.IsOpen())
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UISkyMonsterResultWnd);
            }
            bOpenResult = true;
        }
        else if (AllWndInstance.Instance.SkyMonsterResultWnd.IsOpen())
        {
            AllWndInstance.Instance.SkyMonsterResultWnd.Comp.RefreshRollList();
        }
    }

    public void OnGroupBattleFlag(long PlayerID, sbyte Flag)
    {
        // Turns the flag back into its command row and shows that row's tip text for the player in
        // the battle window, if the window is open.
        InstructData data = UIDataMgr.Ins.SkyMonsterModel.GetCommandData(Flag);
        if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
        {
            AllWndInstance.Instance.BattleWndInstance.SetCommandText(PlayerID, UICommon.GetTextName(data.TipID));
        }
    }
    public void OnAoyiPoint(long PlayerID, sbyte Point)
    {
        if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
        {
            // Passes the point value for that player to the battle window, only while the window
            // is open.
            AllWndInstance.Instance.BattleWndInstance.SetSpriteAoYi(PlayerID, Point);
        }
    }
    #endregion

    #region 世界邀请
    //系列匹配
    public void QucikMatching()
    {
        if (!AllWndInstance.Instance.SkyMonsterWnd.IsOpen())
        {
        }
    }

    public void WorldInviteCallback(GlobalPlayerBriefProperty kInfo)
    {
        // Builds a local chat entry on channel 1 from the given player info, stamped with server
        // time. Its content is the invite text followed by LinkFlag. The entry goes through
        // ChatData.ReceiveMsg like a received message, and bQuickMatch is then set.
        string name = UICommon.GetTextName(90320560);
        ChatProperty property;
        property = new ChatProperty();
        property.SendTime = ViTimerInstance.SeverTime;
        property.Channel = 1;
        property.Sender = kInfo;
        property.Content = string.Format("{0}{1}", UICommon.GetTextName(90112451), LinkFlag);
        List<ChatProperty> lstProperty = new List<ChatProperty>();
        lstProperty.Add(property);
        UIDataMgr.Ins.ChatData.ReceiveMsg(lstProperty);
        bQuickMatch = true;
    }
    #endregion

    /// <summary>
    /// Runs the entry checks in a fixed order: activity open, enough TelvarelLi, cooldown or count
    /// limit, then hero requirement. The first check that fails shows its message and returns
    /// false.
    /// </summary>
    public bool CanMatchingSkyMonster()
    {
        Activity act = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20007);
        if (act == null)
        {
            return false;
        }
        if (!UIDataMgr.Ins.ActivityDataNew.IsOpen(act))
        {
            // OpenTime is split as "begin-end". Fewer than two parts fails without a message.
            // Otherwise it shows the opening time, or a closed text once the current time is past
            // the end; for example, "12:00-14:00" checked at 15:00 shows the closed text.
            string[] oTimes = act.OpenTime.Split('-');
            if (oTimes.Length < 2)
            {
                return false;
            }
            int nNow = (int)_timeCherp();
            int nBegin = this._convertStrToNum(oTimes[0]);
            int nEnd = this._convertStrToNum(oTimes[1]);
            string sInfo = string.Format(UICommon.GetTextName(90320530), oTimes[0]);
            if (nNow > nEnd)
            {
                sInfo = UICommon.GetTextName(90112390);
            }
            UICommon.ShowMessage(sInfo);
            return false;
        }
        if (!UIDataMgr.Ins.SkyMonsterModel.GetTelvarelLiNum())
        {
            string sTelvarelLiCanotUse = UICommon.GetTextName(90112360);
            UICommon.ShowMessage(sTelvarelLiCanotUse);
            return false;
        }
        int nLimitSec = UIDataMgr.Ins.SkyMonsterModel.IsLimitMatching();
        // -1 from IsLimitMatching means the Flag exceeds the allowed count. A positive value is a
        // wait still running.
        if (nLimitSec == -1)
        {
            //玩家购买次数超过上限了
            string sCountMax = UICommon.GetTextName(90112250);
            UICommon.ShowMessage(sCountMax);
            return false;
        }
        else if (nLimitSec > 0)
        {
            int nLimitMinute = 0;
            int nLimitSecond = 0;
            ViTickCount.GetTime(nLimitSec, out nLimitMinute, out nLimitSecond);
            // With a minute or more left, minutes are shown and any leftover second rounds them
            // up, so 2m5s shows 3. Under a minute, seconds are shown, so 45s shows 45.
            string sTimeGroup = string.Format(UICommon.GetTextName(nLimitMinute > 0 ? 15047 : 15052), nLimitMinute > 0 ? (nLimitMinute + (nLimitSecond > 0 ? 1 : 0)) : nLimitSecond);
            string sLimitMessage = string.Format(UICommon.GetTextName(90112260), sTimeGroup);
            UICommon.ShowMessage(sLimitMessage);
            return false;
        }

        // The hero requirement always uses the NORMAL_SKY_MONSTER gate row.
        if (!UIDataMgr.Ins.SkyMonsterModel.CheckConditionState(eSkyMonsterGroupType.NORMAL_SKY_MONSTER))
        {
            string sNoCondition = UICommon.GetTextName(90112220);
            UICommon.ShowMessage(sNoCondition);
            return false;
        }
        return true;
    }
    //字符转换为整数
    private int _convertStrToNum(string str)
    {
        // "HH:MM:SS" uses all three parts. Any other count uses the first two with seconds at 0,
        // so "12:30" becomes GetCount(12, 30, 0). A single part makes parts[1] throw, and
        // non-numeric parts make Int32.Parse throw.
        string[] parts = str.Split(':');
        if (parts.Length == 3)
        {
            return (int)ViTickCount.GetCount(System.Int32.Parse(parts[0]), System.Int32.Parse(parts[1]), System.Int32.Parse(parts[2]));
        }
        else
        {
            return (int)ViTickCount.GetCount(System.Int32.Parse(parts[0]), System.Int32.Parse(parts[1]), 0);
        }
    }

}
