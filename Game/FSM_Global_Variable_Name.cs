/// <summary>
/// 全局FSM变量
/// </summary>
public class FSM_Global_Variable_Name
{
    /// <summary>
    /// Empty constructor; every member is static. These player keys carry a Global_ prefix in their
    /// values, which keeps them apart from per-character keys such as Character_Position_XZ. The
    /// player position is kept twice, as a Unity vec3 and a logic vec2, under separate keys.
    /// </summary>
    public FSM_Global_Variable_Name()
    {

    }

    //--------------------------
    //玩家Unity坐标
    public static readonly string  Global_FsmVarName_Global_Player_UnityPosition_vec3 = "Global_Player_UnityPosition";
    //玩家Logic坐标
    public static readonly string Global_FsmVarName_Global_Player_LogicPosition_vec2 = "Global_Player_LogicPosition";
    //玩家CharacterID
    public static readonly string Global_FsmVarName_Global_Player_CharacterID_string = "Global_Player_CharacterID";
    
    //玩家受击点Unity坐标
    public static readonly string Global_FsmVarName_Global_Player_UnityHitPosition_vec3 = "Global_Player_UnityHitPosition";

    //玩家HP
    public static readonly string Global_FsmVarName_Global_Player_HP_int = "Global_Player_HP";
    //玩家MP
    public static readonly string Global_FsmVarName_Global_Player_MP_int = "Global_Player_MP";
}
