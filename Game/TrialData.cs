/*
 * Works out trial activity figures for the UI: remaining entries, reward tiers, the claim state of
 * each tier and the red-dot flag. Per-type player state comes from the local player's
 * TrialPropertyList and GlobalTrialPropertyList, keyed by XiTongType, and fixed tables come from
 * ViSealedXMLDB record 0. The global property's TrialID picks a Trials row, and that row's MarkId
 * minus one picks a step reward group whose steps become the TrialReward tiers. A tier counts as
 * reached when DayDamageSum is at least its DamageNum, and as claimed when its list index appears
 * in the comma-separated AllIndexID. Most members read the current activity from UIDataMgr on
 * every access, so their results follow whichever activity is current.
 */
using System;
using System.Collections.Generic;
public class TrialData
{
	/// <summary>
	/// Built tier lists, keyed by MarkId minus one; entries are added once and kept for the life of
	/// this object.
	/// </summary>
	private Dictionary<uint, List<TrialReward>> _rewards = new Dictionary<uint, List<TrialReward>>();

    /// <summary>
    /// 获取可剩余次数
    /// </summary>
    /// <param name="ac"></param>
    /// <returns></returns>
    public string GetCanJoinTimes(Activity ac)
    {
        ControlProperty controProperty = GetControlProperty(ac.XiTongType);
        GlobalTrialProperty global = GetGlobalProperty(ac.XiTongType);
        Trials trials = GetTrial(ac.XiTong, global);
        // Remaining entries are the trial's allowed Times minus the UseCount, e.g. Times 5 and
        // UseCount 2 gives "3/5", wrapped in the second color tag; at zero or below the first tag
        // is used.
        int used = trials.Times - controProperty.UseCount;
        if (used <= 0)
            return string.Format("[ff0000]{0}/{1}[-]", used, trials.Times);
        else
            return string.Format("[00ff00]{0}/{1}[-]", used, trials.Times);

    }

    /// <summary>
    /// Same remaining-entry figure as GetCanJoinTimes, as a number, for an activity given by its
    /// raw XiTong and XiTongType.
    /// </summary>
    public int GetCountByActivity(int xitong,int xitongType)
    {
        ControlProperty controProperty = GetControlProperty( xitongType);
        GlobalTrialProperty global = GetGlobalProperty(xitongType);
        Trials trials = GetTrial(xitong, global);

        if (trials==null)
        {
            HayUtil.Debug.Log("协议有问题，请更更新客户端");
        }
        return trials.Times - controProperty.UseCount;
    }

    private ControlProperty GetControlProperty(int XitongType)
    {
        // Activity control properties sit at an offset of 40 in ControlType, so type 1 reads
        // ControlType 41 and type 3 reads 43.
        return Player.LocalPlayer.GetControlProperty((ControlType)(XitongType + 40));
        
    }

    private GlobalTrialProperty GetGlobalProperty(int XitongType)
    {
        // The property list is keyed by the type wrapped as ViStreamUInt32; when no entry exists,
        // a fresh default property is returned instead of null.
        ViStreamUInt32 typeKey = new ViStreamUInt32((uint)XitongType);
        if (Player.LocalPlayer.Property.GlobalTrialPropertyList.Array.ContainsKey(typeKey))
        {
            return (GlobalTrialProperty)(Player.LocalPlayer.Property.GlobalTrialPropertyList.Array[typeKey]).Property;
        }
        return new GlobalTrialProperty();

    }
    private Trials GetTrial(int Xitong, GlobalTrialProperty global)
    {
        // Only XiTong 1 has trial rows; any other value yields null.
        if (Xitong != 1) return null; ; ;
        // Linear scan for the row whose Id equals the global TrialID; null when none matches.
        for (int i = 0; i < ViSealedXMLDB<TrialStructNewList>.GetData(0).TrialList.Count; i++)
        {
            Trials trial = ViSealedXMLDB<TrialStructNewList>.GetData(0).TrialList[i];
            if (trial.Id == global.TrialID)
            {
                return trial;
            }
        }
        return null;
    }

    #region   当前活动的数据
    private Activity _curActivity
    {
        get
        {
            return UIDataMgr.Ins.ActivityDataNew.CurActivity;
        }
    }
    /// <summary>
    /// 获取试练表数据
    /// </summary>
    public TrialProperty TrialPropertyData
    {
        get
        {
            // Same keyed lookup as GetGlobalProperty but against TrialPropertyList, which carries
            // DayDamageSum and AllIndexID for the current activity.
            ViStreamUInt32 typeKey = new ViStreamUInt32((uint)_curActivity.XiTongType);
            if (Player.LocalPlayer.Property.TrialPropertyList.Array.ContainsKey(typeKey))
            {
                return (TrialProperty)(Player.LocalPlayer.Property.TrialPropertyList.Array[typeKey]).Property;
            }
            return new TrialProperty();
        }
    }
    /// <summary>
    /// 获取全局试练专用协议数据
    /// </summary>
    public GlobalTrialProperty _curGlobalTrialProperty
    {
        get
        {
            return GetGlobalProperty(_curActivity.XiTongType);
        }
    }
    /// <summary>
    /// 获取当前等级,
    /// </summary>
    public Trials CurTrial
    {
        get
        {
            // Same search as GetTrial, run against the current activity.
            if (_curActivity.XiTong != 1) return null; ; ;
            for (int i = 0; i < ViSealedXMLDB<TrialStructNewList>.GetData(0).TrialList.Count; i++)
            {
                Trials trial = ViSealedXMLDB<TrialStructNewList>.GetData(0).TrialList[i];
                if (trial.Id == _curGlobalTrialProperty.TrialID)
                {
                    return trial;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// 活动属性
    /// </summary>
    public ControlProperty _ControlProperty
    {
        get
        {
            return Player.LocalPlayer.GetControlProperty((ControlType)(_curActivity.XiTongType + 40));
        }
    }
    #endregion
    public int CanGetBoxNum
	{
		get{
			// Counts tiers that are reached but not yet claimed, e.g. thresholds 100, 200, 300
			// with DayDamageSum 250 and AllIndexID "0" gives 1 (index 1). Types other than 1 and 3
			// count nothing.
			int count = 0;
			List<int> nums = Nums();
			for (int i = 0; i < RewardList.Count; i++)
			{
                if (_curActivity.XiTongType == 1)
                {
                    if (RewardList[i].DamageNum <= TrialPropertyData.DayDamageSum && !nums.Contains(i))
                        count++;
                }
                else if (_curActivity.XiTongType == 3)
                {
                    if (RewardList[i].DamageNum <= TrialPropertyData.DayDamageSum && !nums.Contains(i))
                        count++;
                }

			}
			return count;
		}
	}
	public bool IsHaveGetAllReward{
		get{
			// True only when every tier is reached and every tier index is claimed; an empty tier
			// list gives true.
			List<int> nums = Nums();
			for (int i = 0; i < RewardList.Count; i++)
			{
                if (_curActivity.XiTongType == 1)
                {
                    if (RewardList[i].DamageNum > TrialPropertyData.DayDamageSum)
                        return false;
                }
                else if (_curActivity.XiTongType == 3)
                {
                    if (RewardList[i].DamageNum > TrialPropertyData.DayDamageSum)
                        return false;
                }
			}
			for (int i = 0; i < RewardList.Count; i++)
			{
				if (!nums.Contains(i))
					return false;
			}
			return true;
		}
	}
	/// <summary>
	/// 主界面 //全服BOSS 试练按钮 红点
	/// </summary>
	public bool HasRewards(int xitongtype)
	{
		// Works from the raw type rather than the current activity, so it can drive the main
		// screen red dot for a given activity.
		if (!Player.LocalPlayer.Property.TrialPropertyList.Array.ContainsKey(new ViStreamUInt32((uint)xitongtype)))
			return false;
		TrialProperty _trialData = (TrialProperty)(Player.LocalPlayer.Property.TrialPropertyList.Array[new ViStreamUInt32((uint)xitongtype)]).Property;
		List<int> nums = new List<int>();
		// Claimed indices are parsed here the same way Nums does it, but from the property fetched
		// for xitongtype.
		string[] getteds = _trialData.AllIndexID.Split(',');
		if (getteds == null || getteds.Length == 0)
			return false;
		for (int i = 0; i < getteds.Length; i++)
		{
			if (string.IsNullOrEmpty(getteds[i]))
				continue;
			nums.Add(int.Parse(getteds[i]));
		}
		
		List<int> gettedKey = nums;
		Trials trials = null;
		for (int i = 0; i < ViSealedXMLDB<TrialStructNewList>.GetData(0).TrialList.Count; i++)
		{
            trials = ViSealedXMLDB<TrialStructNewList>.GetData(0).TrialList[i];
            if (trials.Id == GetGlobalProperty(xitongtype).TrialID)
				break;
        }
		if (trials == null) return false;
		
		// MarkId is one-based while the step reward list is zero-based, so MarkId 1 selects
		// list[0].
		int rewardKey = trials.MarkId - 1;
		// Builds the tiers the same way RewardList does, without storing them in _rewards.
		List<TrialReward> rewards = new List<TrialReward>();
		for (int i = 0; i < ViSealedXMLDB<StepRewardDatalist>.GetData(0).list[rewardKey].Steps.Count; i++)
		{
			TrialReward rw = new TrialReward();
            rw.DamageNum = ViSealedXMLDB<StepRewardDatalist>.GetData(0).list[rewardKey].Steps[i].value;
			rw.Type = (uint)rewardKey;
            rw.RewardId = ViSealedXMLDB<StepRewardDatalist>.GetData(0).list[rewardKey].Steps[i].RewardID;
			rw.RewardNum = GetRewardNum(rw.RewardId);
			rewards.Add(rw);
		}
		
		// Returns true at the first reached, unclaimed tier for type 1 or 3.
		for (int i = 0; i < rewards.Count; i++)
		{
            if (xitongtype == 1)
            {
                if (rewards[i].DamageNum <= _trialData.DayDamageSum && !gettedKey.Contains(i))
                    return true;
            }
            else if (xitongtype == 3)
            {
                if (rewards[i].DamageNum <= _trialData.DayDamageSum && !gettedKey.Contains(i))
                    return true;
            }
		}
		return false;
	}
	/// <summary>
	/// 当前阶段 获取到的奖励
	/// </summary>
	private int _rewardNum = 0;
	public int RewardNum
	{
		get{return _rewardNum;}
		set{_rewardNum = value;}
	}
	public int AllRewardNum{
		get{
			// Sums RewardNum over tiers in status 2 (reached, unclaimed), e.g. tiers worth 10, 20,
			// 30 with only the second in status 2 gives 20.
			int rewardNum = 0;
			int state = 0;
			for (int i = 0; i < RewardList.Count; i++)
            {
                state = GetReciveStatue(RewardList[i], i);
				if(state == 2)
					rewardNum += RewardList[i].RewardNum;
			}
			return rewardNum;
		}
	}
	/// <summary>
	/// 获取奖励的状态
	/// 1 为未达到条件 ,2为已达成并且未领取，3为已达成已领取
	/// </summary>
	/// <returns></returns>
	public int GetReciveStatue(TrialReward reward,int index)
	{
		// Claimed indices are parsed again on each call, so AllRewardNum re-parses once per tier.
		List<int> nums = Nums();
        if (_curActivity.XiTongType == 1)
        {
            // The threshold is tested before the claim, so a claimed index whose threshold is not
            // reached still reports 1; both branches give identical results.
            if (reward.DamageNum > TrialPropertyData.DayDamageSum)
                return 1;
            if (nums.Contains(index))
                return 3;
            return 2;
        }
        else
        {
            if (reward.DamageNum > TrialPropertyData.DayDamageSum)
                return 1;
            if (nums.Contains(index))
                return 3;
            return 2;
        }
	}
	/// <summary>
	/// 临时变量 获取已经领取的INDEX
	/// </summary>
	/// <returns></returns>
	private List<int> Nums(){
		List<int> nums = new List<int>();
		// Splits AllIndexID on commas and skips empty pieces, e.g. "0,2," gives [0, 2] and ""
		// gives an empty list; a non-numeric piece makes int.Parse throw.
		string[] getteds = TrialPropertyData.AllIndexID.Split(',');
		if (getteds == null || getteds.Length == 0)
			return nums;
		for (int i = 0; i < getteds.Length; i++)
		{
			if (string.IsNullOrEmpty(getteds[i]))
				continue;
			nums.Add(int.Parse(getteds[i]));
		}
		return nums;
	}
	public int NextNeedNum{
		get{
			// Returns the first tier threshold in list order still above DayDamageSum, e.g. 100,
			// 200, 300 with 150 gives 200; gives 0 when all are reached or the type is not 1 or 3.
			for (int i = 0; i < RewardList.Count; i++)
			{
                if (_curActivity.XiTongType == 1)
                {
                    if (RewardList[i].DamageNum > TrialPropertyData.DayDamageSum)
                        return RewardList[i].DamageNum;
                }
                else if (_curActivity.XiTongType == 3)
                {
                    if (RewardList[i].DamageNum > TrialPropertyData.DayDamageSum)
                        return RewardList[i].DamageNum;
                }
			}
			return 0;
		}
	}
	public int HadGetRewardNum{
		get{
			int index = 0;
			// Counts reached tiers whether or not they are claimed.
			for (int i = 0; i < RewardList.Count; i++)
			{
                if (_curActivity.XiTongType == 1)
                {
                    if (RewardList[i].DamageNum <= TrialPropertyData.DayDamageSum)
                        index++;
                }
                else if (_curActivity.XiTongType == 3)
                {
                    if (RewardList[i].DamageNum <= TrialPropertyData.DayDamageSum)
                        index++;
                }
			}
			return index;
		}
	}

	#region  推荐英雄
	public void GetRecommmendHeroInfo(out List<HeroStruct> info)
	{
		info = new List<HeroStruct>();
	}
	#endregion

	public List<TrialReward> RewardList
	{
		get
		{
            // Assumes CurTrial is found, since MarkId is read without a null test.
            int rewardKey = CurTrial.MarkId - 1;
			if (_rewards.ContainsKey((uint)rewardKey))
				return _rewards[(uint)rewardKey];
			List<TrialReward> rewards = new List<TrialReward>();
            // Each step's value becomes the damage threshold, and the position i becomes the index
            // that AllIndexID claims refer to.
            for (int i = 0; i < ViSealedXMLDB<StepRewardDatalist>.GetData(0).list[rewardKey].Steps.Count; i++)
			{
				TrialReward rw = new TrialReward();
                rw.DamageNum = ViSealedXMLDB<StepRewardDatalist>.GetData(0).list[rewardKey].Steps[i].value;
				rw.Type = (uint)rewardKey;
                rw.RewardId = ViSealedXMLDB<StepRewardDatalist>.GetData(0).list[rewardKey].Steps[i].RewardID;
				rw.RewardNum = GetRewardNum(rw.RewardId);
				rewards.Add(rw);
			}
			_rewards.Add((uint)rewardKey, rewards);
			return rewards;
		}
	}
	
	/// <summary>
	/// 根据不同的权限 获取第一个物品的数量
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	private int GetRewardNum(int id)
	{
        // Linear scan of the reward table; returns the quantity of the first item of the matching
        // ID, or 0 when no ID matches.
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
		{
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == id)
			{
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items[0].Num;
			}
		}
		return 0;
	}
	public MonsterBasic Monster
	{
		get{
            // Boss shown for the current trial, looked up by its ShowedBossId.
            return ViSealedDB<MonsterBasic>.GetData(CurTrial.ShowedBossId);

        }
	}
	public void RequestReward(int index)
	{
        // Sends the claim to the server using the current trial's Type and the tier index from
        // RewardList.
        PlayerClientCellInvoker.GainTrialDamageReward(Player.LocalPlayer, (uint)CurTrial.Type, index);
    }
    public void OnrRewardBack( List<RewardProperty> rewards)
	{
	}
}
