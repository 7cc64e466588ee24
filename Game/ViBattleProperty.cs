/// <summary>
/// 战斗中玩家 Caller (ViTupleCaller) 上按编号挂接的等待事件.
/// </summary>
public static class ViBattleProperty
{
    public enum WaitEventID
    {
        WEI_SelfRevive = 0,     // 自身复活; the only event any file names, so it takes the first id
    }
}
