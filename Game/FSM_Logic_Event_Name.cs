/// <summary>
/// Activation event names for logic objects; each value omits its field's LogicEvent_ prefix.
/// </summary>
public class FSM_Logic_Event_Name
{
    // 游戏逻辑实体对象处于激活状态
    public static readonly string LogicEvent_LogicObject_Actived = "LogicObject_Actived";
    // 游戏逻辑实体对象处于非激活状态
    public static readonly string LogicEvent_LogicObject_Deactived = "LogicObject_Deactived";
}
