/*
 * Holds the lucky wheel's detail data and last reward, and answers the questions the wheel screen
 * asks about the local player's current lucky wheel activity. The activity lookups scan the
 * player's operate activity list for a lucky wheel entry whose start and finish times enclose the
 * server time, inclusive at both ends, and use the first match. Spin tickets and score progress
 * come from the player's TYPE_LUCKYWHEEL_SCORE control property. Ranked rewards are matched
 * against DetailData's tier lists, so DetailData must be set before those methods run.
 */
using System.Collections.Generic;
using UnityEngine;

//-----------------------------------------------------------------
public class LuckyWheelMng
{
    public LuckyWheelDetail DetailData;
    public RewardProperty Reward;

    /// <summary>
    /// When true, the wheel component asks the server for activity info on opening instead of
    /// building its view at once.
    /// </summary>
    public bool bReqData = true;

    private int currentIndex = -1;
    private int _endPosition;

    public bool IsRank = true;

    /// <summary>
    /// The wheel slot the spin result lands on, one of 12. Out-of-range values are logged and
    /// clamped, so 13 stores 11 and -2 stores 0.
    /// </summary>
    public int EndPosition
    {
        set
        {
            if (value < 0 || value >= 12)
            {
                Debug.LogError("roll position is error! value = " + value);
            }
            _endPosition = Mathf.Clamp(value, 0, 11);
        }
        get { return _endPosition; }
    }

    public void CleanCurrentIndex()
    {
        currentIndex = -1;
    }

    public bool IsLuckyWheelOpen()
    {
        if (GetActivityIndexCurrent() != -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the Index of the first lucky wheel activity open at the current server time, or -1
    /// when none is; IsLuckyWheelOpen relies on that -1.
    /// </summary>
    public int GetActivityIndexCurrent()
    {
        foreach (var activityOperate in Player.LocalPlayer.Property.OperateActivityList.Array)
        {
            if (activityOperate.Value.Property.Type.Value != (int)OperateActivityType.LUCKY_WHEEL) continue;
            
            long nowTime = ViTimerInstance.SeverTime;
            long startTime = activityOperate.Value.Property.StartTime.Value;
            long endTime = activityOperate.Value.Property.FinishTime.Value;

            if (nowTime >= startTime && nowTime <= endTime)
            {
                return activityOperate.Value.Property.Index.Value;
            }
        }

        return -1;
    }

    /// <summary>
    /// Only the first open lucky wheel activity's RedPoint is read; a value of 1 gives true and any
    /// other value false.
    /// </summary>
    public bool HadRedPointMain()
    {
        foreach (var activityOperate in Player.LocalPlayer.Property.OperateActivityList.Array)
        {
            if (activityOperate.Value.Property.Type.Value != (int)OperateActivityType.LUCKY_WHEEL) continue;

            long nowTime = ViTimerInstance.SeverTime;
            long startTime = activityOperate.Value.Property.StartTime.Value;
            long endTime = activityOperate.Value.Property.FinishTime.Value;

            if (nowTime >= startTime && nowTime <= endTime)
            {
                return activityOperate.Value.Property.RedPoint.Value == 1 ? true : false;
            }
        }

        return false;
    }

    /// <summary>
    /// Picks the first row in the chosen list whose Rank is at least the player's rank. With rows
    /// 3, 10 and 50, rank 7 gets the row for 10, and rank 60 matches none and gets an empty
    /// ZhengBaRankReward. A player absent from the list has rank 0, which meets the first row.
    /// </summary>
    public ZhengBaRankReward GetRewardItemByRank(PlayerRankList RankList, PlayerRank data, LuckyWheelBtnType type = LuckyWheelBtnType.NORMAL)
    {
        ZhengBaRankReward rewardData = new ZhengBaRankReward();

        List<ZhengBaRankReward> RewardList = type == LuckyWheelBtnType.NORMAL ? DetailData.NormalRankList : DetailData.EliteRankList;
        int rank = GetRankIndexByRankList(RankList, data);
        if (RewardList == null)
        {
            return rewardData;
        }
        for (int i = 0; i < RewardList.Count; i++)
        {
            if (rank <= RewardList[i].Rank)
            {
                rewardData = RewardList[i];
                break;
            }
        }

        return rewardData;
    }

    public bool HadScoreReward()
    {
        if (!IsLuckyWheelOpen())
        {
            return false;
        }
        
        if (DetailData.ScoreRewardList == null)
        {
            return false;
        }


        for (int i = 0; i < DetailData.ScoreRewardList.Count; i++)
        {
            ZhengBaRankReward rewardData = DetailData.ScoreRewardList[i];
            // Bit number Rank of Flag marks a tier as already claimed; a tier with Rank 3 tests
            // the bit of value 8.
            if ((Player.LocalPlayer.GetControlProperty(ControlType.TYPE_LUCKYWHEEL_SCORE).Flag >> rewardData.Rank & 1u) == 1u)
            {
                continue;
            }
            // Earned score is UseCount * OnceScore and a tier needs Score * OnceScore, as its row
            // shows. For example, 7 spins at 10 points each give 70, which reaches a tier with
            // Score 6 but not one with Score 8.
            if (rewardData.Score * DetailData.OnceScore > (Player.LocalPlayer.GetControlProperty(ControlType.TYPE_LUCKYWHEEL_SCORE).UseCount) * DetailData.OnceScore)
            {
                continue;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// type is the ticket count a spin needs, 1 or 10 from the screen; diamonds are not counted
    /// here.
    /// </summary>
    public bool CanRoll(int type)
    {
        if (!IsLuckyWheelOpen())
        {
            return false;
        }
        int needMaterial = type;
        
        if (needMaterial > GetMaterialNum())
        {
            return false;
        }

        return true;
    }
    
    public int GetMaterialNum()
    {
        return Player.LocalPlayer.GetControlProperty(ControlType.TYPE_LUCKYWHEEL_SCORE).BuyCount;
    }

    /// <summary>
    /// Returns a 1-based overall rank, where Begin is the page's offset: Begin 20 with the player
    /// at i 4 gives 25. Returns 0 when the list is null or the player is not in it.
    /// </summary>
    public int GetRankIndexByRankList(PlayerRankList RankList, PlayerRank data)
    {
        int index = 0;
        if(RankList.List == null)
        {
            return index;
        }
        for (int i = 0; i < RankList.List.Count; i++)
        {
            PlayerRank RankData = RankList.List[i];
            if (RankData.Info.PlayerID == data.Info.PlayerID)
            {
                index = RankList.Begin + i + 1;
                break;
            }
        }

        return index;
    }

    /// <summary>
    /// The finish time of the first open lucky wheel activity, or 0 when none is open.
    /// </summary>
    public long GetEndTime()
    {
        foreach (var activityOperate in Player.LocalPlayer.Property.OperateActivityList.Array)
        {
            if (activityOperate.Value.Property.Type.Value != (int)OperateActivityType.LUCKY_WHEEL) continue;

            long nowTime = ViTimerInstance.SeverTime;
            long startTime = activityOperate.Value.Property.StartTime.Value;
            long endTime = activityOperate.Value.Property.FinishTime.Value;

            if (nowTime >= startTime && nowTime <= endTime)
            {
                return endTime;
            }
        }

        return 0;
    }

    
    /// <summary>
    /// Rebuilds the wheel component only if its window is already open; otherwise nothing happens.
    /// </summary>
    public void ShowWnd()
    {
        if (AllWndInstance.Instance.LuckyWheelWnd.IsOpen())
        {
            //刷新界面
            AllWndInstance.Instance.LuckyWheelWnd.Comp.Initialize();
        }
    }
}
