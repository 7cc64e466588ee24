/*
 * Holds the current team's details and a list of pending invitations. The constructor starts a
 * one-shot timer whose callback removes invitations older than TeamInvitationReserveTime and then
 * re-arms the timer, so the cleanup repeats every TeamInvitationCleanCD. Clear detaches the timer
 * node, which ends that cycle.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamData
{
    /// <summary>
    /// 当前队伍详细信息
    /// </summary>
    public TeamDetailInfo CurTeamDetailInfo;
    
    /// <summary>
    /// 邀请队伍列表
    /// </summary>
    public List<TeamInviteInfo> TeamInviteInfoList = new List<TeamInviteInfo>();

    /// <summary>
    /// 定时器
    /// </summary>
    private ViTimeNode1 _timeNode = new ViTimeNode1();

    public TeamData()
    {
        ClearTeamInviteInfoList();
    }

    public void Clear()
    {
        // Detaching the node stops the repeating cleanup.
        _timeNode.Detach();
    }

    public bool NotInTeam
    {
        // A team Index of 0 means the player has no team.
        get { return CurTeamDetailInfo.Index == 0; }
    }

    /// <summary>
    /// 清楚不在使用的邀请列表
    /// </summary>
    private void ClearTeamInviteInfoList()
    {
        // Arms the timer once; OnStartTime calls this again each time it fires.
        ViTimerInstance.SetTime(_timeNode, ConstValue.TeamInvitationCleanCD.Value, OnStartTime);
    }

    private void OnStartTime(ViTimeNodeInterface node)
    {
        // The index advances only when nothing is removed, because RemoveAt shifts later items
        // down. For example, in [old, new], old is removed at i = 0, and new moves to index 0 and
        // is checked next.
        for (int i = 0; i != TeamInviteInfoList.Count; )
        { 
            int age;
            // Converts the tick gap between server time and the invitation's Time into an age that
            // is compared with the reserve time.
            ViTickCount.GetTime(ViTimerInstance.SeverTime - TeamInviteInfoList[i].Time, out age);
            if (age > ConstValue.TeamInvitationReserveTime.Value)
            {
                TeamInviteInfoList.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }
        // Re-arms the timer so the cleanup runs again.
        ClearTeamInviteInfoList();
    }
}
