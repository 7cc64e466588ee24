/*
 * Answers seven-day login reward queries from the player's TYPE_7DAYS_REWARD control property and
 * the SevenDayTableData and RewardDatalist tables. All the day logic derives from two fields:
 * Flag, a day count, and UseCount, which is 1 once the current day is claimed. The current day is
 * Flag - UseCount + 1, and the total length is the table's day count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SevenDayBusiness
{
    public SevenDayBusiness()
    {
    }

    /// <summary>
    /// 查找已领天数
    /// </summary>
    public SigninData GetDataByDay(int day)
    {
        for (int i = 0; i < ViSealedXMLDB<SevenDayTableData>.GetData(0).DayList.Count; i++)
        {
            if (ViSealedXMLDB<SevenDayTableData>.GetData(0).DayList[i].ID == day)
            {
                return ViSealedXMLDB<SevenDayTableData>.GetData(0).DayList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 当前玩家天数
    /// </summary>
    public int GetCurrentDay()
    {
        ControlProperty activeSign = GetData();
        // Flag 3 with UseCount 1 gives day 3; Flag 3 with UseCount 0 gives day 4.
        return (int) activeSign.Flag - activeSign.UseCount + 1;
    }

    /// <summary>
    /// 根据当前天数显示相应天数
    /// </summary>
    public int GetCurrentShowDay()
    {
        ControlProperty activeSign = GetData();
        int day = (int) activeSign.Flag - activeSign.UseCount + 1;
        // Once the last day is claimed, -1 signals there is nothing left to show. After any other
        // claim, the next day is shown.
        if (day == GetActivityTotalDays() && activeSign.UseCount == 1)
        {
            return -1;
        }
        else if (activeSign.UseCount == 1)
        {
            return day + 1;
        }

        return day;
    }

    /// <summary>
    /// 根据奖励id获取物品库信息
    /// </summary>
    public List<Item> GetRewardByRewardID(int RewardId)
    {
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == RewardId)
            {
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items;
            }
        }

        return null;
    }

    /// <summary>
    /// 某天是否可以领取
    /// </summary>
    public bool CanGeted(int day)
    {
        ControlProperty activeSign = GetData();
        // Only the day after Flag is claimable, and only while UseCount is 0.
        if (activeSign.Flag + 1 == day && activeSign.UseCount == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 某天是否领取
    /// </summary>
    public bool ISGeted(int day)
    {
        ControlProperty activeSign = GetData();
        // Days before the current day count as claimed; the current day counts only when UseCount
        // is 1.
        if (day < GetCurrentDay())
        {
            return true;
        }

        if (day == GetCurrentDay() && activeSign.UseCount == 1)
        {
            return true;
        }

        return false;
    }

    private ControlProperty GetData()
    {
        return Player.LocalPlayer.GetControlProperty(ControlType.TYPE_7DAYS_REWARD);
    }

    /// <summary>
    /// 奖励有哪几天 1/2/3/4/5/6/7
    /// </summary>
    public List<int> GetDays()
    {
        List<int> days = new List<int>();
        ControlProperty activeSign = GetData();
        int day = (int) activeSign.Flag - activeSign.UseCount + 1;
        // Starts after the current day when it is already claimed. With 7 days, Flag 3 and
        // UseCount 1, the result is 4 to 7.
        int nDays = activeSign.UseCount == 1 ? day + 1 : day;
        for (int i = nDays; i <= GetActivityTotalDays(); i++)
        {
            days.Add(i);
        }

        return days;
    }

    public int GetActivityTotalDays()
    {
        return ViSealedXMLDB<SevenDayTableData>.GetData(0).DayList.Count;
    }

    public bool IsAllGet()
    {
        ControlProperty activeSign = GetData();
        // Everything is claimed when Flag equals the table's day count and the last day's UseCount
        // is 1.
        return (activeSign.Flag == ViSealedXMLDB<SevenDayTableData>.GetData(0).DayList.Count)
               && activeSign.UseCount == 1;
    }
}
