/// <summary>
/// 奖励的领取状态
/// </summary>
public enum GetStatusType
{
    CanGet,
    NoGet,
    Got,
}

/// <summary>
/// 主宰装备槽的状态(DominateEquipSoltInfo.State)
/// </summary>
public enum DominateEquipSoltState
{
    Lock = 0,
    UnLock = 1,
}

/// <summary>
/// 系统提示消息的处理结果(ProcessType): 确认2, 取消1, 与UIMainComponent的发包相同
/// </summary>
public enum TipMsgReturnType
{
    Agree = 2,
    Reject = 1,
}

/// <summary>
/// 逻辑真假在属性里存成sbyte
/// </summary>
public enum YZConstDefine
{
    LOGIC_FALSE = 0,
}
