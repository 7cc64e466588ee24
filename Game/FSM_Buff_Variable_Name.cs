/// <summary>
/// Names of the FSM variables a buff's state machine holds: who carries the buff, the instance's
/// unique and template IDs, how it exited, HP-absorb data, and host-computed damage values with
/// their source IDs. Each value is the field name without the Buff_FsmVarName_ prefix and the
/// trailing type tag, so Buff_FsmVarName_Buffer_Root_GameObject holds Buffer_Root.
/// </summary>
public class FSM_Buff_Variable_Name
{
	// 持有Buff的对象角色GameObejct Root点
    public static readonly string Buff_FsmVarName_Buffer_Root_GameObject = "Buffer_Root";
	public static readonly string Buff_FsmVarName_Buffer_CharacterID_string = "Buffer_CharacterID";
	// 每个buff生成的实例绑定一个唯一的UniqueID
	public static readonly string Buff_FsmVarName_Buff_UniqueID_int = "Buff_UniqueID";
	// 生成的Buff实例绑定一个模板ID
	public static readonly string Buff_FsmVarName_Buff_TemplateID_int = "Buff_TemplateID";

    public static readonly string Buff_FsmVarName_Buff_ExitType_int = "Buff_ExitType";

	//持有buff角色的吸血值
	public static readonly string Buff_FsmVarName_Buff_AbosorbHPValue_int = "Buff_AbosorbHPValue";
	//吸血是技能掉血，还是buff掉血
	public static readonly string Buff_FsmVarName_Buff_AbosorbHPIsSkillExport_bool = "Buff_AbosorbHPIsSkillExport";

	//接受到的主机计算的技能伤害值
	public static readonly string Buff_FsmVarName_HostReceiveSkillExport_Value_int = "HostReceiveSkillExport_Value";
	//接收到的发起技能的角色ID
	public static readonly string Buff_FsmVarName_HostReceiveSkillExport_SkillerID_string = "HostReceiveSkillExport_SkillerID";

	//接收到的主机计算的buff伤害值
	public static readonly string Buff_FsmVarName_HostReceiveBuffExport_Value_int = "HostReceiveBuffExport_Value";
	//接收到的发起技能的角色ID
	public static readonly string Buff_FsmVarName_HostReceiveBuffExport_BuffMasterID_string = "HostReceiveBuffExport_BuffMasterID";
}
