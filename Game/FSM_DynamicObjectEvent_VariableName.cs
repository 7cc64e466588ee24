/// <summary>
/// One FSM variable name for a dynamic object's root GameObject, and one event name signalling that
/// its path has finished.
/// </summary>
public class FSM_DynamicObjectEvent_Variable_Name
{
	//主目标角色节点Root点
    public static readonly string DynamicObjectEvent_FsmVarName_HostDynamicObject_Root_GameObject = "HostDynamicObject_Root";
}

public class FSM_DynamicObjectEvent_Event_Name
{
	//由DynamicObject的fsm发送到自身逻辑(非FSM)的事件
	//表示路径点已经走完事件
	public static readonly string DynamicObjectEvent_BeizerPathIsEnd = "DynamicObjectEvent_BeizerPathIsEnd";
}
