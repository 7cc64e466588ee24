/*
 * Holds one challenge slot's state; SetMonsterHunt overwrites all four fields with another slot's
 * values, so this component mirrors that slot until the next call.
 */
using UnityEngine;

/// <summary>
/// 猎魔战列表里一格挑战的状态: 对应的猎魔关(HunterCampaign), 是否未解锁, 是否首次挑战, 已挑战次数
/// </summary>
public class MonsterHunt : MonoBehaviour
{
    public HunterCampaign HunterCampaign;
    public bool Lock;
    public bool First;
    public int ChallengeNum;

    // 当前选中的格子记下另一格的状态
    public void SetMonsterHunt(MonsterHunt other)
    {
        HunterCampaign = other.HunterCampaign;
        Lock = other.Lock;
        First = other.First;
        ChallengeNum = other.ChallengeNum;
    }
}
