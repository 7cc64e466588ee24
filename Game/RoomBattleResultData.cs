using UnityEngine;

/// <summary>
/// RoomBattleResultData 
/// //副本战斗结束数据统计
/// </summary>
public class RoomBattleResultData
{
    /// <summary>
    /// Per-character counters for one instance battle, keyed by Index and TemplateID.
    /// </summary>
    public ulong Index;
    public int TemplateID; //角色模板ID
    public int CommonAttackNum;//普通攻击次数
    public int SkillNum;//技能次数
    public int AoyiNum;//奥义次数
    public int ForceMoveNum;//击飞时候次数
    public int ForceMoveDistance;//击飞距离
}
