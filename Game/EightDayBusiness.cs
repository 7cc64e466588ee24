/*
 * Holds the eight-day event data with a flag marking it as new, and answers chest and task status
 * queries for UI code. Chest status combines the chest list of the shared
 * UIDataMgr.Ins.EightDayData instance with the local player's festival progress and reward
 * bitmask. Task status and progress are read straight from the player's per-activity eight-day
 * property.
 */
using UnityEngine;

public class EightDayBusiness
{
    private bool m_DataIsNew = false;
    private EightDayInfoPropertyList m_EightDaysData;

    public EightDayBusiness()
    {

    }

    public bool DataIsNew
    {
        set { m_DataIsNew = value; }
        get { return m_DataIsNew; }
    }

    public EightDayInfoPropertyList EightDaysData
    {
        set { m_EightDaysData = value; }
        get { return m_EightDaysData; }
    }

    /// <summary>
    /// 获取宝箱状态
    /// </summary>
    /// <param name="index">Index</param>
    /// <returns>0.可以领取 1.不可领取2.以领取</returns>
    public int GetBoxStatus(int index)
    {
        // Reads through the shared UIDataMgr instance rather than this object's own field, and
        // returns -10 when no chest list has arrived yet.
        if (UIDataMgr.Ins.EightDayData.EightDaysData.ChestList == null)
            return -10;

        var listBoxInfo = UIDataMgr.Ins.EightDayData.EightDaysData.ChestList;
        if (listBoxInfo == null)
            return 1;
        EightDayChestDataInfoProperty boxinfo = listBoxInfo.Find(obj => obj.Idx == index);
        if (boxinfo.Idx == 0)
            return 1;

        // Bit Idx of the reward record marks a claimed chest. For Idx 3 and a record of 8 (binary
        // 1000), the shift leaves 1, so the result is 2 before progress is checked.
        if (((Player.LocalPlayer.Property.FestivalInfo.ChestReweardRecord.Value >> boxinfo.Idx) & 1) != 0)
            return 2;
        else
        {
            // An unclaimed chest becomes claimable once progress reaches its ChestPro threshold,
            // and equality counts.
            if (Player.LocalPlayer.Property.FestivalInfo.ChestProgress.Value >= boxinfo.ChestPro)
                return 0;
            else
                return 1;
        }
    }

    /// <summary>
    /// 获取任务状态
    /// </summary>
    /// <param name="activityid"></param>
    /// <returns>-1：不可领取 0：可以领取 1：以领取 </returns>
    public int GetTaskStatus(int activityid)
    {
        return Player.LocalPlayer.GetEightDayProperty(activityid).RewardState.Value;
    }

    /// <summary>
    /// 获取任务进度
    /// </summary>
    /// <param name="activityid"></param>
    /// <returns></returns>
    public int GetTaskDataProcess(int activityid)
    {
        return Player.LocalPlayer.GetEightDayProperty(activityid).Progress.Value;
    }

}
