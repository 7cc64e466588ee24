/*
 * Plain data holder for one task row in the task window, filled by GetTaskInfo from the player's
 * task property, the table row and the current step.
 */
using UnityEngine;

public class DailyMainTaskInfo
{
    public int ID;
    public bool IsDailyTask;
    public int ProcessValue;
    public int Activity;
    public uint Step;
    public uint AchieveValue;
    public bool IsOverTask;
    public bool IsReceiveState;
    public int RewardId;
    public uint TargetId;
    public string Desc;
    public string OpenTime;
    public int enoughNum;
    public string Icon;
    public EJumpViewType JumpViewType;
    public string Name;

    public DailyMainTaskInfo() { }
}
