/// <summary>
/// 灵藏挖掘事件 (LingZangMgr.ProcessDigEvent): 取交互类型里挖掘一段的值, 事件按交互类型处理.
/// </summary>
public enum DigType : byte
{
    CREATE = IntercationType.TREASURE_Publisher,   // 挖掘点生成
    REWARD = IntercationType.TREASURE_REWARD,      // 挖到奖励
    SPACE = IntercationType.TREASURE_SPACE,        // 进入挖掘空间
}
