/// <summary>
/// 玩家信息里排行列表(RankList)的下标, 顺序同排行标题文字 76011-76015.
/// </summary>
public enum RankIndex
{
    RI_MAIN = 0,
    RI_EXPEDITION = 1,
    RI_ARENA = 2,
    RI_TOWER = 3,
    RI_ARENA_DEFENSE = 4,
}
