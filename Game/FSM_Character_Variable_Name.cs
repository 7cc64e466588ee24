/// <summary>
/// Holds the text keys for variables as public static readonly strings. They cover module and agent
/// script objects, two object slots, and values for movement, skills, NPC commands, hit reactions,
/// buffs and path ends. Most field names end in a type tag such as Vec3, Float, string, int or bool
/// that marks the kind of value the key is meant for, but nothing in this class checks that tag. As
/// with the event names, lookups see only the value text, and several values drop the prefixes of
/// their fields.
/// </summary>
public class FSM_Character_Variable_Name
{
    /// <summary>
    /// Empty constructor; all members are static, so no instance is needed. Player and NPC keys are
    /// kept apart by value, for example Attacker_Position for characters and NPC_Attacker_Position
    /// for NPCs, so setting one never fills the other. Likewise NPC_AttackTarget_Position and
    /// Skill_NormalAttack_TargetPosition are separate slots even though both hold an attack point.
    /// </summary>
    public FSM_Character_Variable_Name()
    {

    }

    //角色BuffControlModule_FSM
    public static readonly string m_BuffControlModule_FSM_VarName = "BuffControlModule_FSM";
    //角色Character_FSM
    public static readonly string m_MainLogicModule_FSM_VarName = "MainLogicModule_FSM";
    //角色SkillExecModule代理
    public static readonly string m_SkillExecModuleAgent_Script_VarName = "SkillExecModuleAgent_Script";
    //角色EvniDataSyncModule代理
    public static readonly string m_EvniDataSyncModuleAgent_Script_VarName = "EvniDataSyncModuleAgent_Script";
    //角色IMainCharacterCommandInterface代理
    public static readonly string m_CharacterCommandInterfaceAgent_Script_VarName = "CharacterCommandInterfaceAgent_Script";
    //角色BuffEffectExecModule代理
    public static readonly string m_BuffEffectExecModuleAgent_Script_VarName = "BuffEffectExecModuleAgent_Script";
    //角色AnimationEventReceiver代理
    public static readonly string m_CharacterAnimationEventReceiverAgent_Script_VarName = "CharacterAnimationEventReceiverAgent_Script";
    //角色BaseCharacterAnimation代理
    public static readonly string m_CharacterAnimationAgent_Script_VarName = "CharacterAnimationAgent_Script";
    //角色HitedReceiver代理
    public static readonly string m_CharacterHitedReceiverAgent_Script_VarName = "CharacterHitedReceiverAgent_Script";
    //角色PositionSyncAgent代理
    public static readonly string m_CharacterPositionSyncAgent_Script_VarName = "CharacterPositionSyncAgent_Script";

    //-----------------------------------------
    public static readonly string mFsmCharacterAnimatorObjectVariableName = "CharacterAnimator_Object";
    /// <summary>
    /// These two object keys use a different field-naming style from the rest but are read the same
    /// way. Their values, CharacterAnimator_Object and CharacterRoot_Object, are what a lookup must
    /// match.
    /// </summary>
    public static readonly string mFsmCharacterRootObjectVariableName = "CharacterRoot_Object";
    //-----------------------------------------------
    public static readonly string FsmVarName_MoveToPosition = "MoveTargetPosition";
    /// <summary>
    /// The key above holds MoveTargetPosition even though its field says MoveToPosition. NPC moves
    /// use their own key, NPC_MoveTo_Position, so a player move target and an NPC move target sit
    /// under separate names. Sprint direction has its own key too and does not share the move
    /// target.
    /// </summary>
    public static readonly string FsmVarName_Sprint_LookDirect = "Sprint_LookDirect";

    //玩家坐标X轴Z轴
    public static readonly string FsmVarName_Character_Position_XZ_Vec2 = "Character_Position_XZ"; 

    //---------------------------
    //普通攻击参数
    public static readonly string FsmVarName_Skill_NormalAttack_TargetPosition_Vec3 = "Skill_NormalAttack_TargetPosition";

    //必杀技ID
    public static readonly string FsmVarName_Skill_Player_SpecialSkill_ID = "Player_SpecialSkill_ID";

    //上次技能战斗目标点
    public static readonly string FsmVarName_Skill_LastSkillTargetPosition_Vec3 = "Skill_LastSkillTargetPosition";

    //////////////////////////////////////
    //MOBA:  Player 寻找目标组件使用的参数
    //选择半径
    public static readonly string FsmVarName_Player_SelectTargetRadius_Float = "Player_SelectTargetRadius";
    //选择位置
    public static readonly string FsmVarName_Player_SelectTargetPosition_Vec3 = "Player_SelectTargetPosition";

    //----------------------------------------------
    //NPC角色向某个方向旋转
    public static readonly string NPC_FsmVarName_NPC_RotateTo_Vec3 = "NPC_RotateTo_Vec3";

    //NPC角色转身角速度
    public static readonly string NPC_FsmVarName_NPC_Rotate_Max_Speed_Float = "NPC_Rotate_Max_Speed";

    //NPC角色移动目的坐标
    public static readonly string NPC_FsmVarName_NPC_MoveTo_Position_Vec3 = "NPC_MoveTo_Position";
    //NPC角色移动速度
    public static readonly string NPC_FsmVarName_NPC_Move_Speed_Float = "NPC_Move_Speed";

    //NPC角色攻击目的坐标
    public static readonly string NPC_FsmVarName_NPC_AttackTarget_Position_Vec3 = "NPC_AttackTarget_Position";

    //攻击者对象坐标
    public static readonly string NPC_FsmVarName_NPC_Attacker_Position_Vec3 = "NPC_Attacker_Position";

    //远程技能目标 - 网络同步目标点
    public static readonly string NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3 = "RemoteSkill_SyncAttackTarget_Position_Vec3";

    //NPC_LookTo position
    public static readonly string NPC_FsmVarName_NPC_LookTo_Position_Vec3 = "NPC_LookTo_Position_Vec3";
    //NPC角色攻击目的ID
    public static readonly string NPC_FsmVarName_NPC_AttackTarget_CharacterID_string = "NPC_AttackTarget_CharacterID";

    //------------------------------------------------
    //攻击者对象坐标
    public static readonly string Character_FsmVarName_Attacker_Position_Vec3 = "Attacker_Position";
    //被击飞对象坐标
    public static readonly string Character_FsmVarName_Demonstra_Target_Position_Vec3 = "Demonstra_Target_Position";
    //受击动作名称
    public static readonly string Character_FsmVarName_HitActionName_string = "Character_HitActionName";
    //受击击倒动作名称
    public static readonly string Character_FsmVarName_HitDownActionName_string = "Character_HitDownActionName";
    //受击击倒距离
    public static readonly string Character_FsmVarName_HitDownDistance_float = "Character_HitDownDistance";
    //击退动作名称
    public static readonly string Character_FsmVarName_PushActionName_string = "Character_PushActionName";

    //---------------------------------------------------
    //手操模式发出技能标记(用于动作结束时对前一个动作进行表现切换)
    public static readonly string Chararcter_FsmVarName_FiredSkill_ManualMode_bool = "FiredSkill_ManualMode";

    //发动中的技能ID，方便行走模式的动作使用
    public static readonly string Chararcter_FsmVarName_Fired_Skill_ID_int = "Fired_Skill_ID";  
    //发动的前一个技能的ID，方便行走模式的动作使用
    public static readonly string Chararcter_FsmVarName_PreFired_Skill_ID_int = "PreFired_Skill_ID";

    //角色动作发生攻击时转向模式结束后是否补偿朝向的标记
    public static readonly string Chararcter_FsmVarName_ExecHitLookAtAction_Flag_bool = "ExecHitLookAtAction_Flag";

    //被击中的Buff模板ID
    public static readonly string Chararcter_FsmVarName_HitedBuff_TemplateID_int = "HitedBuff_TemplateID";
    //被击中的BuffUniqueID
    public static readonly string Chararcter_FsmVarName_HitedBuff_UniqueID_int = "HitedBuff_UniqueID";
    //可共控的Buff UniqueID
    public static readonly string Chararcter_FsmVarName_ControlOwnedBuff_UniqueID_int = "ControlOwnedBuff_UniqueID";
    //被击中的Buff OwnedSkillID
    public static readonly string Chararcter_FsmVarName_HitedBuff_OwnedSkillID_int = "HitedBuff_OwnedSkillID";
    //被击中的Buff类型是否是BuffIsReStart
    public static readonly string Chararcter_FsmVarName_HitedBuff_BuffIsReStart_bool = "HitedBuff_BuffIsReStart";

    //----------------------------
    //角色移动路径终点坐标
    public static readonly string Chararcter_FsmVarName_MovePathEndPosition_vec3 = "MovePathEndPosition";
    //角色移动路径终点到移动目标的距离
    public static readonly string Chararcter_FsmVarName_MovePathEndDistance_float = "MovePathEndDistance";

    //角色Unity坐标SyncPosition
    public static readonly string Chararcter_FsmVarName_DirectSyncPosition_vec3 = "DirectSyncPosition";
}
