/// <summary>
/// Names of the FSM variables through which a skill's state machine and code exchange data:
/// attacker and host-role data, hit-target data, and utility values for skill identity, player
/// targeting, animation and timer events, hit objects and owned buffs. Each value is its field name
/// without the leading Skill_FsmVarName_ or Skill_Chararcter_FsmVarName_ prefix and without the
/// trailing type tag. The two exceptions to this rule are noted where they occur.
/// </summary>
public class FSM_Skill_Variable_Name
{
	//Skill FSM Send
    public static readonly string Skill_FsmVarName_Envi_Attacker_CharacterID_string = "Envi_Attacker_CharacterID";
	public static readonly string Skill_FsmVarName_Envi_Attacker_Position_vec3 = "Envi_Attacker_Position";
	public static readonly string Skill_FsmVarName_Envi_Attacker_Radius_float = "Envi_Attacker_Radius";
	//攻击者类型 小兵 英雄
	public static readonly string Skill_FsmVarName_Envi_Attacker_Type_int = "Envi_Attacker_Type";
	//攻击者当前HP
	public static readonly string Skill_FsmVarName_Envi_Attacker_HP_int = "Envi_Attacker_HP";
	//攻击者当前MP
	public static readonly string Skill_FsmVarName_Envi_Attacker_MP_int = "Envi_Attacker_MP";
	//是否是主机 本地主机 或者 远端主机
	public static readonly string Skill_FsmVarName_Envi_HostIsLocalMaster_bool = "Envi_HostIsLocalMaster";
	public static readonly string Skill_FsmVarName_Envi_HostIsRemoteSlave_bool = "Envi_HostIsRemoteSlave";
	//Skill FSM Recieve
    public static readonly string Skill_FsmVarName_Envi_HitedTarget_CharacterID_string = "Envi_HitedTarget_CharacterID";
    /// <summary>
    /// The target names share the Envi_HitedTarget_ stem in their values, except the effect-scale
    /// name on the next line.
    /// </summary>
    public static readonly string Skill_FsmVarName_Envi_HitedTarget_Position_vec3 = "Envi_HitedTarget_Position";
    /// <summary>
    /// Its value is Envi_HitEffectScale, without the HitedTarget_ part of the field name, so a name
    /// built from the field name would miss this variable.
    /// </summary>
    public static readonly string Skill_FsmVarName_Envi_HitedTarget_HitEffectScale_float = "Envi_HitEffectScale";
    public static readonly string Skill_FsmVarName_Envi_HitedTarget_HitedPosition_vec3 = "Envi_HitedTarget_HitedPosition";
    public static readonly string Skill_FsmVarName_Envi_HitedTarget_HitedEffectPosition_vec3 = "Envi_HitedTarget_HitedEffectPosition";
    public static readonly string Skill_FsmVarName_Envi_HitedTarget_TargetType_int = "Envi_HitedTarget_TargetType";
    public static readonly string Skill_FsmVarName_Envi_HitedTarget_Radius_float = "Envi_HitedTarget_Radius";

	//Utility
    public static readonly string Skill_FsmVarName_Envi_Skill_UniqueID_int = "Envi_Skill_UniqueID";
    /// <summary>
    /// This is not the same variable as Envi_Skill_UniqueID above: the two values differ in stem
    /// and wording, so the two IDs are kept under separate names.
    /// </summary>
    public static readonly string Skill_FsmVarName_Execute_SkillInstance_UniqueID_int = "Execute_SkillInstance_UniqueID";
    /// <summary>
    /// This is an exception to the naming rule: the value is Config_Skill_ID, not
    /// Config_Skill_TemplateID.
    /// </summary>
    public static readonly string Skill_FsmVarName_Config_Skill_TemplateID_int = "Config_Skill_ID";
    public static readonly string Skill_FsmVarName_Config_Skill_SkillControllerName_string = "Config_Skill_SkillControllerName";
    //主角技能所选择位置
    public static readonly string Skill_FsmVarName_Player_Select_Position_vec3 = "Player_Select_Position";
    /// <summary>
    /// The three AttackableTarget names share the Player_Select_AttackableTarget_ stem, and the
    /// shoot-target one adds ShootTarget_ before Position.
    /// </summary>
    public static readonly string Skill_FsmVarName_Player_Select_AttackableTarget_Position_vec3 = "Player_Select_AttackableTarget_Position";
    public static readonly string Skill_FsmVarName_Player_Select_AttackableTarget_CharacterID_string = "Player_Select_AttackableTarget_CharacterID";
    public static readonly string Skill_FsmVarName_Player_Select_AttackableTarget_ShootTarget_Position_vec3 = "Player_Select_AttackableTarget_ShootTarget_Position";
    public static readonly string Skill_FsmVarName_AnimationEvent_IntParamter_int = "AnimationEvent_IntParamter";
    public static readonly string Skill_FsmVarName_AnimationEvent_StringParamter_string = "AnimationEvent_StringParamter";

    /// <summary>
    /// Worked example of the rule: Skill_FsmVarName_TimerEvent_StartTime_float loses its prefix and
    /// _float tag and becomes TimerEvent_StartTime.
    /// </summary>
    public static readonly string Skill_FsmVarName_TimerEvent_IntPar_int = "TimerEvent_IntPar";
    public static readonly string Skill_FsmVarName_TimerEvent_StringPar_string = "TimerEvent_StringPar";
    public static readonly string Skill_FsmVarName_TimerEvent_StartTime_float = "TimerEvent_StartTime";
    public static readonly string Skill_FsmVarName_TimerEvent_DeltaStartTime_float = "TimerEvent_DeltaStartTime";


    /// <summary>
    /// Values from here carry no Envi_ stem, so the HitedTarget_ names below never equal the
    /// Envi_HitedTarget_ names above.
    /// </summary>
    public static readonly string Skill_FsmVarName_Attacker_Root_GameObject = "Attacker_Root";
    public static readonly string Skill_FsmVarName_HitedTarget_DamagedObject_GameObject = "HitedTarget_DamagedObject";
    /// <summary>
    /// Its value extends HitedTarget_DamagedObject from the line above with _HitedAgent, and the
    /// two are distinct names.
    /// </summary>
    public static readonly string Skill_FsmVarName_HitedTarget_DamagedObject_HitedAgent_Object = "HitedTarget_DamagedObject_HitedAgent";
    public static readonly string Skill_FsmVarName_HitedTarget_AttackerAgent_Object = "HitedTarget_AttackerAgent";
    public static readonly string Skill_FsmVarName_HitedTarget_AttackGameObject_GameObject = "HitedTarget_AttackGameObject";
    public static readonly string Skill_FsmVarName_HitedTarget_Collider_Object = "HitedTarget_Collider";
    public static readonly string Skill_FsmVarName_HitedTarget_AttackObjectUniqueID_int = "HitedTarget_AttackObjectUniqueID";
    public static readonly string Skill_FsmVarName_HitedTarget_SkillCalcReturnType_int = "HitedTarget_SkillCalcReturnType";
    public static readonly string Skill_FsmVarName_HitedTarget_SkillExportTypeIndicator_int = "HitedTarget_SkillExportTypeIndicator";
    public static readonly string Skill_FsmVarName_SkillConfirmExportTarget_CharacterID_string = "SkillConfirmExportTarget_CharacterID";
    public static readonly string Skill_FsmVarName_SkillToFriend_CharacterID_string = "SkillToFriend_CharacterID";
    public static readonly string Skill_FsmVarName_SkillToFriend_CharacterRoot_GameObject = "SkillToFriend_CharacterRoot";

    /// <summary>
    /// This group writes its type tag capitalized, as _String and _Vec3, so a case-sensitive search
    /// for _string or _vec3 misses it; the values still follow the usual rule.
    /// </summary>
    public static readonly string Skill_FsmVarName_SkillTarget_CharacterID_String = "SkillTarget_CharacterID" ;
    public static readonly string Skill_FsmVarName_SkillTarget_Position_Vec3 = "SkillTarget_Position" ;
    public static readonly string Skill_FsmVarName_SkillTarget_GroundPosition_Vec3 = "SkillTarget_GroundPosition" ;
    /// <summary>
    /// The sync names insert Sync into the names above: SkillTarget_Position becomes
    /// SkillTarget_SyncPosition, and SkillTarget_GroundPosition becomes
    /// SkillTarget_SyncGroundPosition.
    /// </summary>
    public static readonly string Skill_FsmVarName_SkillTarget_SyncPosition_Vec3 = "SkillTarget_SyncPosition" ;
    public static readonly string Skill_FsmVarName_SkillTarget_SyncGroundPosition_Vec3 = "SkillTarget_SyncGroundPosition" ;
    public static readonly string Skill_FsmVarName_SkillTarget_AutoTracePosition_Vec3 = "SkillTarget_AutoTracePosition" ;

    /// <summary>
    /// Fields from here use the Skill_Chararcter_FsmVarName_ prefix, which the values still drop,
    /// giving OwnedBuff_UniqueID.
    /// </summary>
    public static readonly string Skill_Chararcter_FsmVarName_OwnedBuff_UniqueID_int = "OwnedBuff_UniqueID";
    // 自身Buff退出消息
    public static readonly string Skill_Chararcter_FsmVarName_OwnedBuff_ExitMessage_int = "OwnedBuff_ExitMessage";
    /// <summary>
    /// The IntArray tag is dropped like the others, leaving Skill_AuxSkillParameter.
    /// </summary>
    public static readonly string Skill_Chararcter_FsmVarName_Skill_AuxSkillParameter_IntArray = "Skill_AuxSkillParameter";
    public static readonly string Skill_Chararcter_FsmVarName_Skill_SyncDataKey_Int = "Skill_SyncDataKey";
}
