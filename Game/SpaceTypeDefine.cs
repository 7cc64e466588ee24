/// <summary>
/// 战斗空间的类型 (BattleSpaceProperty.BattleType): 取发起战斗的交互类型.
/// </summary>
public static class SpaceTypeDefine
{
    public enum SpaceType
    {
        SPACE_EXPLORE = IntercationType.BATTLE_MISSION,         // 任务战斗
        SPACE_MATCHBATTLE = IntercationType.BATTLE_ARENA,       // 竞技场
        SPACE_TOWERBATTLE = IntercationType.BATTLE_TOWER,       // 试炼塔
        SPACE_SEVENARENA = IntercationType.BATTLE_SEVEN_BATTLE, // 群英赛(七王战)
        SPACE_GLOBALPVP = 224,                                  // 夺魂(跨服)
    }
}
