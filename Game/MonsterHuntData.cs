/*
 * Builds the hunt challenge list and the box-reward table lazily from the HunterData table, and
 * holds the chosen challenge, the entry activity and two badge flags. Reading either property runs
 * _Load, which fills both collections at once; Clear drops them so the next read reloads them.
 * GetCanJoinTimes adds up the attempts left across the list, using the local player's used count
 * for each challenge.
 */
using System.Collections.Generic;

/// <summary>
/// 猎魔战的界面数据: 猎魔表(HunterData)里的挑战列表和宝箱奖励层, 以及当前选中的挑战和入口活动
/// </summary>
public class MonsterHuntData
{
    List<HunterCampaign> _monsterList = null;
    Dictionary<int, HunterReward> _huntRewardDatas = null;

    /// <summary>
    /// 从日常入口进入时的活动
    /// </summary>
    public Activity Ac;

    /// <summary>
    /// 当前选中准备挑战的对象, 布阵后开战用它的ID
    /// </summary>
    public HunterCampaign CurHunterCampaign;

    /// <summary>
    /// 角标检查时算出: 是否已通关过至少一关 / 是否还有可扫荡的关
    /// </summary>
    public bool HaveFinishedGate = false;
    public bool CanSaoDang = false;

    /// <summary>
    /// 猎魔表所有行的挑战对象, 按表中顺序
    /// </summary>
    public List<HunterCampaign> MonsterList
    {
        get
        {
            if (_monsterList == null)
            {
                _Load();
            }
            return _monsterList;
        }
    }

    /// <summary>
    /// 宝箱奖励, 按层ID(已领层数+1)索引
    /// </summary>
    public Dictionary<int, HunterReward> HuntRewardDatas
    {
        get
        {
            if (_huntRewardDatas == null)
            {
                _Load();
            }
            return _huntRewardDatas;
        }
    }

    /// <summary>
    /// Fills both collections in one pass over the table rows and appends campaigns in row order; a
    /// reward ID that appears twice keeps the later row's entry. When the table is absent, both
    /// collections stay empty but non-null, so the getters don't retry the load.
    /// </summary>
    void _Load()
    {
        _monsterList = new List<HunterCampaign>();
        _huntRewardDatas = new Dictionary<int, HunterReward>();
        List<HunterData> datas = ViSealedXMLHashDB<HunterData, HunterDataCollect>.Datas;
        if (datas == null)
        {
            return;
        }
        for (int i = 0; i < datas.Count; i++)
        {
            HunterData data = datas[i];
            if (data.HunterCampaignSection != null && data.HunterCampaignSection.HunterCampaignDatas != null)
            {
                _monsterList.AddRange(data.HunterCampaignSection.HunterCampaignDatas);
            }
            if (data.HunterRewardSection != null && data.HunterRewardSection.HunterRewardDatas != null)
            {
                foreach (HunterReward reward in data.HunterRewardSection.HunterRewardDatas)
                {
                    _huntRewardDatas[reward.ID] = reward;
                }
            }
        }
    }

    /// <summary>
    /// 剩余挑战次数: 各挑战对象的次数减去已用次数之和
    /// </summary>
    public int GetCanJoinTimes(Activity ac)
    {
        int times = 0;
        for (int i = 0; i < MonsterList.Count; i++)
        {
            // Negative remainders are dropped instead of subtracted: with limits 3 and 2 and used
            // counts 1 and 5, the result is 2 + 0 = 2.
            int left = MonsterList[i].ChallengeNum - LocalPlayerControler.Instance.GetHunterCampaignChallengeNum(MonsterList[i].ID);
            if (left > 0)
            {
                times += left;
            }
        }
        return times;
    }

    /// <summary>
    /// 领取宝箱前: 已领层数由服务器的HunterBoxReward属性更新, 角标要按新的层重算
    /// </summary>
    public void DoGetHunterReward()
    {
        HaveFinishedGate = false;
        CanSaoDang = false;
    }

    public void Clear()
    {
        _monsterList = null;
        _huntRewardDatas = null;
        Ac = null;
        CurHunterCampaign = null;
        HaveFinishedGate = false;
        CanSaoDang = false;
    }
}
