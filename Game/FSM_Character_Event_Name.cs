/// <summary>
/// Holds event-name strings as public static readonly fields, grouped by the header comments into
/// player commands, animation-triggered skill points, manual-control commands, NPC commands,
/// commands for server-controlled characters, a touch event, buff-module events and general
/// character commands. Nothing in the class reads or changes them, and other code refers to them
/// through the class name. A text comparison sees only the value, not the field name. Several
/// values differ from their field names, so a field can be renamed freely, but a value should
/// change only together with every use of the same text.
/// </summary>
public class FSM_Character_Event_Name
{
    /// <summary>
    /// Empty public constructor. Every field is static, so an instance carries no data and the
    /// names are read as FSM_Character_Event_Name.Field without creating one.
    /// </summary>
    public FSM_Character_Event_Name()
    { }

    //---------------------------------------------------
    //角色指令事件(PLAYER)
    public static readonly string Player_Command_EventName_MoveToTarget = "MoveToTarget_Event";
    /// <summary>
    /// SprintDirect_Event and NormalAttack_Event have no Player_Command_ prefix, while the dead
    /// event holds Player_Command_Dead_Event. The group header therefore does not predict the value
    /// text, so look each value up as written.
    /// </summary>
    public static readonly string Player_Command_EventName_SprintDirect = "SprintDirect_Event";
    /// <summary>
    /// These fields are static readonly rather than const, so none of them can be a switch case
    /// label or an attribute argument. Code that branches on them has to compare with == or an if
    /// chain.
    /// </summary>
    public static readonly string Player_Command_EventName_NormalAttack = "NormalAttack_Event";   
    /// <summary>
    /// The value is only the part after Player_Command_EventName_, which is
    /// Player_SpecialSkill_Attack_Event. It does not include the Player_Command_ part that the
    /// field name suggests.
    /// </summary>
    public static readonly string Player_Command_EventName_Player_SpecialSkill_Attack_Event = "Player_SpecialSkill_Attack_Event";
    public static readonly string Player_Command_EventName_Dead_Event = "Player_Command_Dead_Event";

    //角色MoveToNPC事件
    public static readonly string Player_Command_EventName_MoveToNPC_Event = "Player_Command_MoveToNPC_Event";

    //角色MoveToNextArea事件
    public static readonly string Player_Command_EventName_MoveToNextArea_Event = "Player_Command_MoveToNextArea_Event";

    //NormalAttack 停止事件（当角色方向上出现阻挡时角色需立即回调移动）
    public static readonly string EventName_NormalAttack_Stop_Event = "NormalAttack_Stop_Event";

    //技能逻辑Action到"开始"抛的事件
    public static readonly string AnimationEvent_EventName_SkillAction_Start_Event = "SkillAction_Start_Event";
    //技能逻辑Action到"结束"抛的事件
    public static readonly string AnimationEvent_EventName_SkillAction_Stop_Event = "SkillAction_Stop_Event";
    //技能逻辑Effect到"开始"抛的事件
    public static readonly string AnimationEvent_EventName_SkillDamage_Start_Event = "SkillDamage_Start_Event";
    //技能逻辑Effect到"结束"抛的事件
    public static readonly string AnimationEvent_EventName_SkillDamage_Stop_Event = "SkillDamage_Stop_Event";
    //监哪技能逻辑发射瞬间抛的事件
    public static readonly string AnimationEvent_EventName_Skill_Shoot_Event = "Skill_Shoot_Event";
    //检查技能逻辑发射瞬间抛的事件
    public static readonly string AnimationEvent_EventName_Skill_ActionCheck_Event = "Skill_ActionCheck_Event";

    //---------------------------------------------------
    //角色指令事件（手动控制模式专用指令）
    //玩家move
    public static readonly string Manual_Command_EventName_Manual_Command_MoveTo_Event = "Manual_Command_MoveTo_Event";
    //玩家使用普通攻击
    public static readonly string Manual_Command_EventName_Manual_Command_FireSkill_Event = "Manual_Command_FireSkill_Event";

    //-------------------------------------------------------------------------
    //NPC角色指令事件(NPC)
    public static readonly string NPC_Command_EventName_NPC_Command_MoveTo_Event = "NPC_Command_MoveTo_Event";
    /// <summary>
    /// The field says Rotate but the value is NPC_Command_RotateTo_Event, so a text search for this
    /// event must use RotateTo, not the field's suffix.
    /// </summary>
    public static readonly string NPC_Command_EventName_NPC_Command_Rotate_Event = "NPC_Command_RotateTo_Event";
    /// <summary>
    /// NPC death and player death use different texts, NPC_Command_Dead_Event and
    /// Player_Command_Dead_Event, so they are two separate events.
    /// </summary>
    public static readonly string NPC_Command_EventName_NPC_Command_Dead_Event = "NPC_Command_Dead_Event";

    //NPC发动技能
    public static readonly string NPC_Command_EventName_NPC_Command_Direct_Attack_Event = "NPC_Command_Direct_Attack_Event";
    //NPC发动技能
    public static readonly string NPC_Command_EventName_NPC_Command_LookAt_Attack_Event = "NPC_Command_LookAt_Attack_Event";

    //NPC发动被动技能
    public static readonly string NPC_Command_EventName_NPC_Command_Direct_PassiveSkill_Event = "NPC_Command_Direct_PassiveSkill_Event";
    //NPC发动被动技能
    public static readonly string NPC_Command_EventName_NPC_Command_LookAt_PassiveSkill_Event = "NPC_Command_LookAt_PassiveSkill_Event";

    //NPC受到击
    public static readonly string NPC_Command_EventName_NPC_Command_Hited_Event = "NPC_Command_Hited_Event";
    //NPC受到击倒
    public static readonly string NPC_Command_EventName_NPC_Command_HitDown_Event = "NPC_Command_HitDown_Event";

    //NPC受到击退
    public static readonly string NPC_Command_EventName_NPC_Command_Push_Event = "NPC_Command_Push_Event";
    //NPC受到击飞
    public static readonly string NPC_Command_EventName_NPC_Command_Demonstra_Event = "NPC_Command_Demonstra_Event";

    //NPC响应LookTo
    public static readonly string NPC_Command_EventName_NPC_Command_LookTo_Event = "NPC_Command_LookTo_Event";
    /// <summary>
    /// This value and the LookTo event above both begin with NPC_Command_LookTo, so only a full,
    /// exact comparison tells them apart.
    /// </summary>
    public static readonly string NPC_Command_EventName_NPC_Command_LookToFinished_Event = "NPC_Command_LookToFinished_Event";

    //------------------------------------------------------
    //角色接受到的命令事件(服务器控制的角色)
    public static readonly string Character_Command_EventName_Hited_Event = "Character_Command_Hited_Event";
    /// <summary>
    /// The Character_Command_ hit, push and hit-down texts are separate from the NPC_Command_ texts
    /// of the same kind. For example, Character_Command_Hited_Event and NPC_Command_Hited_Event are
    /// two distinct events.
    /// </summary>
    public static readonly string Character_Command_EventName_IdleHited_Event = "Character_Command_IdleHited_Event";
    public static readonly string Character_Command_EventName_Push_Event = "Character_Command_Push_Event";
    public static readonly string Character_Command_EventName_HeavyHit_Event = "Character_Command_HeavyHit_Event";
    public static readonly string Character_Command_EventName_PushActionIsEnd_Event = "Character_Command_PushActionIsEnd_Event";
    public static readonly string Character_Command_EventName_Revive_Event = "Character_Command_Revive_Event";
    public static readonly string Character_Command_EventName_HitDown_Event = "Character_Command_HitDown_Event";

    //Touch Event
    public static readonly string Character_EventName_Character_Touched_Block_Event = "Character_TouchedBlock_Event";

    //--------------------------------------
    //BuffControlModule to CharacterControllerModule  Evnet
    public static readonly string Character_BuffEvent_Character_HitedBuff = "BuffEvent_Character_HitedBuff";
    /// <summary>
    /// In this buff group each value drops the leading Character_ of its field name:
    /// Character_BuffEvent_Character_HitedBuff holds BuffEvent_Character_HitedBuff.
    /// </summary>
    public static readonly string Character_BuffEvent_Character_BuffExecIsCancel = "BuffEvent_Character_BuffExecIsCancel";
    public static readonly string Character_BuffEvent_Character_ControlBuff_ContinueExec = "BuffEvent_Character_ControlBuff_ContinueExec";
    public static readonly string Character_BuffEvent_Character_ControlBuff_NoRemainBuff = "BuffEvent_Character_ControlBuff_NoRemainBuff";

    /// <summary>
    /// Unlike the four buff texts above it, this value has no Character_ part at all.
    /// </summary>
    public static readonly string Character_BuffEvent_Release_Buffer = "BuffEvent_Release_Buffer";

    //--------------------------------------------
    //角色通用指令事件
    public static readonly string Character_Command_StopAction_Event = "Character_Command_StopAction_Event";
    public static readonly string Character_Command_PlaySpecialAction_Event = "Character_Command_PlaySpecialAction_Event";
    public static readonly string Character_Command_TerminateMove_Event = "Character_Command_TerminateMove_Event";
    /// <summary>
    /// This event text is separate from the variable key DirectSyncPosition in
    /// FSM_Character_Variable_Name. One names the event and the other a value slot, and their texts
    /// differ.
    /// </summary>
    public static readonly string Character_Command_DirectSyncPosition_Event = "Character_Command_DirectSyncPosition_Event";
    public static readonly string Character_Command_StartFreeManualMove_Event = "Character_Command_StartFreeManualMove_Event";
    public static readonly string Character_Command_StopFreeManualMove_Event = "Character_Command_StopFreeManualMove_Event";
}
