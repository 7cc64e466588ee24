/*
 * Builds cached lists of daily and main task entries from the local player's task properties and
 * the static task tables, and reports reward and completion state for the task window. Each list
 * getter rebuilds only when its cache is empty, so ResetDailyTask, ResetMainTask or the
 * HasDailyTaskOver/HasMainTaskOver getters, which clear first, force a fresh build. GetTaskInfo
 * turns one property and its table row into a display entry, tallies main-task achievement counts
 * as a side effect, and may advance a time-window task's step and call itself again. Completed but
 * unclaimed entries are moved to the front of each list.
 */
using System.Collections.Generic;
using System;

public class DailyMainTaskDataMgr
{
    List<DailyMainTaskInfo> mDailyTaskInfos = new List<DailyMainTaskInfo>();
    List<DailyMainTaskInfo> mMainTaskInfos = new List<DailyMainTaskInfo>();
    /// <summary>
    /// Daily entries whose ProcessValue is 2 (time-window tasks), refilled only when the daily list
    /// is rebuilt.
    /// </summary>
    List<DailyMainTaskInfo> mCalcTimeTaskInfos = new List<DailyMainTaskInfo>();

    ETaskType mTaskType;
    public ETaskType TaskType
    {
        get { return mTaskType; }
        set { mTaskType = value; }
    }

    /// <summary>
    /// Emptying the cache makes the next DailyTaskInfos read rebuild from the player's properties.
    /// </summary>
    public void ResetDailyTask()
    {
        mDailyTaskInfos.Clear();
    }

    public void ResetMainTask()
    {
        mMainTaskInfos.Clear();
    }

    /// <summary>
    /// Both counters are accumulated by GetTaskInfo and zeroed at the start of each main-list
    /// rebuild, so they are only meaningful after MainTaskInfos has been rebuilt.
    /// </summary>
    int mCurAchieveNum;
    public int CurAchieveNum { get { return mCurAchieveNum; } }
    int mTotalAchieveNum;
    public int TotalAchieveNum { get { return mTotalAchieveNum; } }

    public List<DailyMainTaskInfo> DailyTaskInfos
    {
        get
        {
            // An empty list counts as stale, so a player with no shown daily tasks triggers a
            // rebuild on every read.
            if (mDailyTaskInfos.Count == 0)
            {
                mCalcTimeTaskInfos.Clear();

                mHasDailyTaskOver = false;

                var it = Player.LocalPlayer.Property.DailyTaskPropertyList.Array;

                foreach (var item in it)
                {
                    FestivalDailyMainTaskProperty property = (FestivalDailyMainTaskProperty)item.Value.Property;
                    DailyMainTaskData data = ViSealedXMLHashDB<DailyMainTaskData, DailyTaskDataCollect>.Data(property.TargetID);
                    // Rows marked invisible are skipped before GetTaskInfo, so they add nothing to
                    // the list.
                    if (data.visible == 0)
                    {
                        continue;
                    }

                    DailyMainTaskInfo info = GetTaskInfo(property, data, false);
                    if (info != null)
                    {
                        // Each finished, unclaimed entry is inserted at index 0, so these end up
                        // at the top in reverse of iteration order.
                        if (info.IsOverTask && !info.IsReceiveState)
                        {
                            mHasDailyTaskOver = true;
                            mDailyTaskInfos.Insert(0, info);
                        }
                        else
                        {
                            mDailyTaskInfos.Add(info);
                        }

                        if (info.ProcessValue == 2)
                        {
                            mCalcTimeTaskInfos.Add(info);
                        }
                    }
                }

            }
            return mDailyTaskInfos;
        }
    }

    public List<DailyMainTaskInfo> MainTaskInfos
    {
        get
        {
            if (mMainTaskInfos.Count == 0)
            {
                // Reset before the loop because GetTaskInfo adds to these counters for every main
                // task it sees.
                mTotalAchieveNum = 0;
                mCurAchieveNum = 0;

                mHasMainTaskOver = false;

                var it = Player.LocalPlayer.Property.MainTaskPropertyList.Array;

                foreach (var item in it)
                {
                    FestivalDailyMainTaskProperty property = (FestivalDailyMainTaskProperty)item.Value.Property;
                    DailyMainTaskData data = ViSealedXMLHashDB<DailyMainTaskData, MainTaskDataCollect>.Data(property.TargetID);
                    if (data.visible == 0)
                    {
                        continue;
                    }

                    DailyMainTaskInfo info = GetTaskInfo(property, data, true);
                    if (info != null)
                    {
                        if (info.IsOverTask && !info.IsReceiveState)
                        {
                            mMainTaskInfos.Insert(0, info);
                            mHasMainTaskOver = true;
                        }
                        else
                        {
                            mMainTaskInfos.Add(info);
                        }
                    }
                }
            }
            return mMainTaskInfos;
        }
    }
    /// <summary>
    /// Returns null when a looping task has run past its last step or when the step's prerequisite
    /// task is not finished; otherwise fills an entry and decides IsOverTask by the row's Progress
    /// mode.
    /// </summary>
    DailyMainTaskInfo GetTaskInfo(FestivalDailyMainTaskProperty property,DailyMainTaskData data,bool isMainTask)
    {
        bool overflow = false;
        if (isMainTask)
        {
            // Counts the steps before the current one; a task at Step 3 of 5 adds 2 to the current
            // count and 5 to the total, even if the entry is later dropped.
            mCurAchieveNum += (int)property.Step - 1;
            mTotalAchieveNum += data.stepItems.Length;
        }

        // Past the last step, a looping task is dropped; any other task is clamped to its last
        // step, written back into the property, and flagged so it shows as finished and claimed.
        if (property.Step > data.stepItems.Length)
        {
            if (data.Progress == 2)
            { //循环任务
                return null;
            }
            property.Step = (uint)data.stepItems.Length;
            overflow = true;
        }


        DailyMainTaskInfo info = null;

        TaskStep step = GetTaskStep((int)property.Step, data.stepItems);

        if (step != null)
        {
            // The step's OpenTask must appear among the player's finished tasks for the entry to
            // be shown.
            if (!Player.LocalPlayer.Property.FinishTask.Array.ContainsKey(new ViStreamInt32(step.OpenTask)))
            {//开放的前置任务是否完成
                return null;
            }

            info = new DailyMainTaskInfo();
            info.ID = data.Key;
            info.IsDailyTask = !isMainTask;
            info.ProcessValue = data.Progress;
            info.Activity = data.Activity;
            info.Step = property.Step;
            info.AchieveValue = property.AchieveValue;
            info.IsReceiveState = property.ReceiveState == 1;
            info.Desc = step.Desc;
            info.TargetId = property.TargetID;
            info.RewardId = step.RewardID;
            info.OpenTime = step.OpenTime;
            info.Icon = data.Icon;
            info.JumpViewType = (EJumpViewType)data.GotoUI;
            info.Name = data.Name;

            // Condition is either "N" or "x,N" and the target is the last number; with "3,5"
            // enoughNum is 5 and AchieveValue 5 completes it. Any other shape leaves the task
            // unfinished with enoughNum 0.
            if (data.Progress == 1)//计数任务
            {
                var arr = step.Condition.Split(',');
                if (arr.Length == 1)
                {
                    info.enoughNum = int.Parse(arr[0]);
                    if (property.AchieveValue >= info.enoughNum)
                    {
                        info.IsOverTask = true;
                    }
                    else
                    {
                        info.IsOverTask = false;
                    }
                }
                else if (arr.Length == 2)
                {
                    info.enoughNum = int.Parse(arr[1]);
                    if (property.AchieveValue >= int.Parse(arr[1]))
                    {
                        info.IsOverTask = true;
                    }
                    else
                    {
                        info.IsOverTask = false;
                    }
                }
            }
            else if (data.Progress == 0) //0-条件成就 直接条件判断
            {
                // Condition mode completes only on exact equality with AchieveValue, not on
                // exceeding it.
                if (int.Parse(step.Condition) == (int)property.AchieveValue)
                {
                    info.IsOverTask = true;
                }
                else
                {
                    info.IsOverTask = false;
                }
            }
            else if (data.Progress == 2 && !overflow) //循环任务 时间判断
            {
                // Inside the window the task is done; after it, the step is advanced in the
                // property and the whole check repeats, which returns null once the step passes
                // the table's end.
                int loadInTime = IsInTime(step.OpenTime);
                if (loadInTime == 0)
                {
                    info.IsOverTask = true;
                }
                else if (loadInTime == 1)
                {
                    property.Step += 1;
                    info = GetTaskInfo(property, data, isMainTask);
                }
                else
                {
                    info.IsOverTask = false;
                }
            }

        }

        // Overflowed entries show as complete and claimed; AchieveValue takes enoughNum, which is
        // 0 unless the row is a counting task.
        if (overflow)
        {
            info.IsOverTask = true;
            info.IsReceiveState = true;
            info.AchieveValue = (uint)info.enoughNum;
        }


        return info;
    }

    /// <summary>
    /// Parses "HHMM,HHMM" and compares the server clock's hour and minute: 0 inside the window
    /// (ends inclusive), -1 before it, 1 after. For "0930,1130", 10:15 gives 0, 09:10 gives -1,
    /// 11:40 gives 1. Each part needs at least four characters.
    /// </summary>
    public int IsInTime(string loTime)
    {
        var arr = loTime.Split(',');
        string lo_between = arr[0];
        string lo_to = arr[1];

        int lo_between_h = int.Parse(lo_between.Substring(0, 2));
        int lo_between_m = int.Parse(lo_between.Substring(2, 2));

        int lo_to_h = int.Parse(lo_to.Substring(0, 2));
        int lo_to_m = int.Parse(lo_to.Substring(2, 2));

        DateTime severDateTime = ViTickCount.Date(ViTimerInstance.SeverTime);
        int cur_h = severDateTime.Hour;
        int cur_m = severDateTime.Minute;

        if (cur_h == lo_between_h && cur_m >= lo_between_m && (cur_h < lo_to_h || cur_m <= lo_to_m))
        {
            return 0;
        }
        if (cur_h == lo_to_h && cur_m <= lo_to_m && (cur_h > lo_between_h || cur_m >= lo_between_m))
        {
            return 0;
        }
        if (cur_h > lo_between_h && cur_h < lo_to_h)
        {
            return 0;
        }
        if (cur_h == lo_between_h && cur_m < lo_between_m)
        {
            return -1;
        }
        if (cur_h < lo_between_h)
        {
            return -1;
        }
        if (cur_h == lo_to_h && cur_m > lo_to_m)
        {
            return 1;
        }
        if (cur_h > lo_to_h)
        {
            return 1;
        }

        return 1;

    }

    /// <summary>
    /// Linear search by step ID; null when no step matches.
    /// </summary>
    TaskStep GetTaskStep(int step, TaskStep[] stepItems)
    {
        foreach (var item in stepItems)
        {
            if (item.ID == step)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the list from the last daily rebuild without triggering a new one.
    /// </summary>
    public List<DailyMainTaskInfo> GetCalcTimeTaskInfos()
    {
        return mCalcTimeTaskInfos;
    }

    public void ShowReward(bool isMainTask,byte Type, uint TargetID, uint Step)
    {
        DailyMainTaskData data = null;

        if (!isMainTask)
        {
            data = ViSealedXMLHashDB< DailyMainTaskData, DailyTaskDataCollect>.Data(TargetID);
        }
        else if (isMainTask)
        {
            data = ViSealedXMLHashDB<DailyMainTaskData, MainTaskDataCollect>.Data(TargetID);
        }

        if (data != null)
        {
            // Reward definitions come from the first RewardDatalist entry; if several share the
            // step's RewardID, the last match wins.
            List<RewardData> rewards = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList;
            List<Item> showItems = null;

            TaskStep taskStep = GetTaskStep((int)Step, data.stepItems);

            foreach (var item in rewards)
            {
                if (item.ID == taskStep.RewardID)
                {
                    showItems = item.Items;
                }
            }

            // The reward window is activated before its items are set.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowReward);
            AllWndInstance.Instance.ShowRewardWndInstance.SetData(showItems.ToArray());

        }

    }

    bool mHasDailyTaskOver;

    /// <summary>
    /// Clears the cache before reading, so every call rebuilds DailyTaskInfos and the time-window
    /// list.
    /// </summary>
    public bool HasDailyTaskOver
    {
        get {

            mDailyTaskInfos.Clear();

            var list = DailyTaskInfos;

            return mHasDailyTaskOver; 
        }
    }

    bool mHasMainTaskOver;

    /// <summary>
    /// Every call rebuilds MainTaskInfos and so also recomputes the achievement counters.
    /// </summary>
    public bool HasMainTaskOver
    {
        get
        {
            mMainTaskInfos.Clear();

            var list = MainTaskInfos;

            return mHasMainTaskOver;
        }
    }

    /// <summary>
    /// True as soon as any reward box is claimable by weekly activity or by daily activity.
    /// </summary>
    public bool HasBoxRewardGet
    {
        get
        {
            List<TaskDailyRewardData> allRewardData = ViSealedXMLHashDB<TaskDailyRewardData, DailyTaskRewardDataCollect>.Datas;
            if (allRewardData == null)
            {
                return false;
            }
            for (int i = 0; i < allRewardData.Count; i++)
            {
                if (GetBoxStatus(allRewardData[i], false) == 0)
                {
                    return true;
                }

                if (GetBoxStatus(allRewardData[i], true) == 0)
                {
                    return true;
                }

            }
            return false;

        }
    }

    /// <summary>
    /// Returns 0 when claimable, 1 when activity is still short, and 2 when claimed or the box has
    /// no threshold. BuyCount is a bitmask of claimed box IDs and UseCount the activity so far: box
    /// 3 is claimed if BuyCount has bit 8 set; otherwise with threshold 60 and UseCount 75 it
    /// returns 0.
    /// </summary>
    public int GetBoxStatus(TaskDailyRewardData curRewardData, bool IsDaily = true)
    {
        ControlProperty dayCp = IsDaily ? Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_DAYACTIVE) :
            Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_WEEKACTIVE);
        int active = IsDaily ? curRewardData.DayActivity : curRewardData.WeekActivity;

        int dayActiveRecord = dayCp.BuyCount & (1 << curRewardData.ID);
        //领取记录
        if (dayActiveRecord == 0)
        {
            if (active <= 0)
            {
                return 2;
            }
            //可领取
            if (dayCp.UseCount >= active)
            {
                return 0;
            }

            return 1;
        }
        //已领取
        return 2;
    }
}
