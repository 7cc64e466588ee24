/*
 * Turns character commands (moving, rotating, attacking, casting passive skills, syncing position,
 * dying, reviving, taking buffs) into writes of named variables on the character's active
 * PlayMaker FSM, followed by one event sent to that FSM. Every command finds the FSM through
 * MainControllerModule at call time, so it reaches whichever FSM Master has active at that moment.
 * Within each command the variables are written before the event, so the state the event leads to
 * reads this command's values rather than those left by an earlier one. The skill commands share
 * one flow: look up the skill's config, record its type on Master, write skill and target data,
 * then choose between a direct event and a look-at event. That choice depends on whether the
 * target is the caster, whether the skill auto-aims, and how far away the target is on the ground
 * plane.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Declares no fields of its own; all character state it needs is read and written through Master.
/// </summary>
public class CharacterCommandInterfaceExecutor_FSM : iCharacterCommandInterfaceExecutorInterface
{
    /// <summary>
    /// The FSM is not stored at construction; each command looks it up through
    /// MainControllerModule.
    /// </summary>
    public CharacterCommandInterfaceExecutor_FSM(iCharacterControllerBaseInterface CharacterController, CharacterCommandInterfaceAgent agent, PlayMakerFSM mainLogic) :
        base(CharacterController, agent)
    {

    }

    /// <summary>
    /// Read on every access, not cached, so a change of Master's active FSM takes effect on the
    /// next command. It may be null; only RotateTo_AICommand checks for that before use.
    /// </summary>
    public PlayMakerFSM MainControllerModule
    {
        get
        {
            return Master.AcitvedFsmController;
        }
    }

    #region iCharacterCommandInterface

    /// <summary>
    /// Hands the path to the base with the manual flag false, then stores the end position and end
    /// distance in the FSM. The _manualAIMove flag only decides which move event is sent: the
    /// manual move-to event when true, the NPC move-to event otherwise.
    /// </summary>
    public override void SetMovePath(List<Vector3> _path, Vector3 _endPosition, float _enddistance, bool _manualAIMove = false)
    {
        base.SetMovePath(_path, _endPosition, _enddistance, false);

        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_MovePathEndPosition_vec3, _endPosition);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_MovePathEndDistance_float, _enddistance);

        if (_manualAIMove)
        {
            PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.Manual_Command_EventName_Manual_Command_MoveTo_Event);
        }
        else
        {
            PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_MoveTo_Event);
        }
    }

    /// <summary>
    /// Only the yaw is carried: eulerAngles becomes the y component of an otherwise zero vector, so
    /// 90 gives (0, 90, 0). Nothing is written and no event is sent when no FSM is active.
    /// </summary>
    public override void RotateTo_AICommand(float eulerAngles, float MaxRotateSpeed)
    {
        if (MainControllerModule == null)
        {
            return;
        }
        Vector3 direction = Vector3.zero;
        direction.y = eulerAngles;

        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_RotateTo_Vec3, direction);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_Rotate_Max_Speed_Float, MaxRotateSpeed);
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Rotate_Event);
    }

    /// <summary>
    /// Prepares and triggers a passive skill as a non-manual cast. It returns with nothing written,
    /// not even the skill type, when SkillTemplateID has no config. Unlike the Attack overloads it
    /// runs no passive trigger pass, so nothing can cancel it once the config is found.
    /// </summary>
    public override void FirePassiveSkill_Command(
        int SkillTemplateID ,
      int skillUnqiueID,
      ulong TargetCharacterID ,
      Vector3 SkillTargetPosition,
      Vector3 RemoteSyncSkillTargetPosition,
      int[] SkillAuxParameters,
      int SkillSyncDataKey)
    {

        SkillControllerContextConfigData SkillContextData = SkillControllerContextManager.GetSkillControllerContextConfigData(SkillTemplateID);
        if (SkillContextData == null)
        {
            return;
        }

        Master.MasterSkillType = SkillContextData.mSkillType;
    
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, SkillTemplateID);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Skill_UniqueID_int, skillUnqiueID);
        // Passive skills are always flagged as not manually fired, whatever the caller intends.
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_FiredSkill_ManualMode_bool, false);
        // SkillTargetPosition is the default aim point; for an auto-aim skill with a found target
        // it is replaced below by that target's root position.
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, SkillTargetPosition);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_Skill_AuxSkillParameter_IntArray, SkillAuxParameters);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_Skill_SyncDataKey_Int, SkillSyncDataKey);

        // A remote copy takes the position sent with the command; a local character writes its own
        // SkillTargetPosition as the sync position instead.
        if (Master.IsRemoteSlave)
        {
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3, RemoteSyncSkillTargetPosition);
        }
        else
        {
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3, SkillTargetPosition);
        }
        
        // ID 0 means no target: the target ID variable gets
        // cCharacterManager.ErrorUniqueCharacterIDStr and the skill fires at once, with no turn.
        if (TargetCharacterID == 0)
        {
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorUniqueCharacterIDStr);
            PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_PassiveSkill_Event);
        }
        else
        {
            iCharacterControllerBaseInterface TargetCharacter = cCharacterManager.GetCharacterInAllGroup(TargetCharacterID);
            // An ID that no character group holds is handled exactly like ID 0.
            if (TargetCharacter == null)
            {
                PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorUniqueCharacterIDStr);
                PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_PassiveSkill_Event);
            }
            else
            {
                PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.GetCharacterStringIDFromUlongID(TargetCharacterID));

                //自瞄
                if (SkillContextData.mAutoAim)
                {
                    PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, TargetCharacter.RootPosition);

                    //如果不是远程单位就要会写信息用于同步
                    if (!Master.IsRemoteSlave)
                    {
                        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3, TargetCharacter.RootPosition);
                    }
                }

                if (TargetCharacter.ID == Master.ID)
                {
                    //如果自己用自己就直接触发技能,不然看向技能目标
                    PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_PassiveSkill_Event);
                }
                else if (!SkillContextData.mAutoAim)
                {
                    PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_PassiveSkill_Event);
                }
                else
                {
                    // Heights are zeroed so only ground-plane distance counts: a caster at (0, 5,
                    // 0) and a target at (3, 0, 4) are 5 apart. Only when
                    // ArpgAUX.PositionDistanceIsGreater reports that gap beyond
                    // CharacterConfigDefine.LookMinDistanceLimit does the character turn before
                    // casting.
                    Vector3 EntityPos = Master.RootPosition;
                    EntityPos.y = 0;
                    Vector3 TargetPos = TargetCharacter.RootPosition;
                    TargetPos.y = 0;
                    if (ArpgAUX.PositionDistanceIsGreater(EntityPos, TargetPos, CharacterConfigDefine.LookMinDistanceLimit))
                    {
                        // Set just before the look-at event; this path always marks the cast as an
                        // AI command, while the Attack overloads set the inverse of _manualFired.
                        // The break flag is copied from the skill config.
                        Master.IsAISkillCommand = true;
                        Master.IsCanForceBrokeControlAIHeroSkill = SkillContextData.IsCanForceBrokeControlAIHeroSkill;
                        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_LookAt_PassiveSkill_Event);
                    }
                    else
                    {
                        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_PassiveSkill_Event);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Attack against a character given by ID. For an initiative skill on the local master,
    /// Master.PassiveSkillTriggerEvents runs first with the four self-cast trigger types; if it
    /// sets ExitSkill the command ends before anything, including MasterSkillType, is written to
    /// the FSM. Remote copies and non-initiative skills skip that pass.
    /// </summary>
    public override void Attack_AICommand(
        int SkillTemplateID, 
        int skillUnqiueID,
        ulong TargetCharacterID, 
        Vector3 RemoteSyncSkillTargetPosition, 
        int[] SkillAuxParameters, 
        int SkillSyncDataKey,
        bool _manualFired)
    {
        SkillControllerContextConfigData SkillContextData = SkillControllerContextManager.GetSkillControllerContextConfigData(SkillTemplateID);
        // A skill ID without config is dropped silently, before any trigger pass runs.
        if(SkillContextData == null)
        {
            return;
        }

        //主动技能施放触发类Buff
        if (SkillContextData.IsInitiactiveSkill && Master.IsLocalMaster)
        {
            // Both flags start false, so the command goes on unless the trigger pass sets
            // ExitSkill.
            bool ApplyFilter = false;
            bool ExitSkill = false;
            Master.PassiveSkillTriggerEvents(
                ref ApplyFilter,
                ref ExitSkill,
                        TargetCharacterID,
                        SkillContextData.BindSkillSpellData,
                            PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_EXECUTE_ANYSPELL,
                            PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_EXECUTE_NORMALSPELL,
                            PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_EXECUTE_SPECIALSPELL,
                            PassiveSkillStruct.TriggerTypeEnum.TTF_SELF_EXCUTE_BIGSPELL
                            );

            if (ExitSkill)
            {
                return;
            }
        }

        Master.MasterSkillType = SkillContextData.mSkillType;

        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, SkillTemplateID);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Skill_UniqueID_int, skillUnqiueID);
        // Unlike the passive path, the manual flag here follows the caller's _manualFired.
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_FiredSkill_ManualMode_bool, _manualFired);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_Skill_AuxSkillParameter_IntArray, SkillAuxParameters);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_Skill_SyncDataKey_Int, SkillSyncDataKey);

        if (Master.IsRemoteSlave)
        {
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3, RemoteSyncSkillTargetPosition);
        }
        else
        {
            // A local character first writes its own root position as the sync position; when a
            // target is found it is overwritten below with the target's root position.
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3, Master.RootPosition);
        }
        
        // With no target the attack is aimed at the caster's own root position and fires directly.
        if (TargetCharacterID == 0)
        {
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorUniqueCharacterIDStr);
            // The target position is set before the event, so a state that reads the position on
            // entry sees this command's value.
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, Master.RootPosition);            
            PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);
        }
        else
        {
            iCharacterControllerBaseInterface TargetCharacter = cCharacterManager.GetCharacterInAllGroup(TargetCharacterID);
            // A target ID that resolves to no character falls back to the same handling as ID 0,
            // including aiming at the caster's own position.
            if(TargetCharacter == null)
            {
                PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorUniqueCharacterIDStr);
                PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, Master.RootPosition);
                PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);
            }
            else
            {
                PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.GetCharacterStringIDFromUlongID(TargetCharacterID));
                // Unlike FirePassiveSkill_Command, the attack position takes the target's root
                // position whether or not the skill auto-aims.
                PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, TargetCharacter.RootPosition);

                //如果不是远程单位就要会写信息用于同步
                if (!Master.IsRemoteSlave)
                {
                    PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3, TargetCharacter.RootPosition);
                }

                //对于自己的技能或者无需转向的技能直接施放
                if(TargetCharacter.ID == Master.ID || !SkillContextData.mAutoAim)
                {
                    PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);                    
                }
                else
                {
                    //距离足够远的话先转向目标
                    Vector3 EntityPos = Master.RootPosition;
                    // Zeroing y limits the check to ground-plane distance, so a target that is
                    // only higher or lower than the caster counts as distance 0.
                    EntityPos.y = 0;
                    Vector3 TargetPos = TargetCharacter.RootPosition;
                    TargetPos.y = 0;
                    if (ArpgAUX.PositionDistanceIsGreater(EntityPos, TargetPos, CharacterConfigDefine.LookMinDistanceLimit))
                    {
                        // A manual cast that has to turn is not marked as an AI skill command; an
                        // AI cast is.
                        Master.IsAISkillCommand = !_manualFired;
                        Master.IsCanForceBrokeControlAIHeroSkill = SkillContextData.IsCanForceBrokeControlAIHeroSkill;
                        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_LookAt_Attack_Event);
                    }
                    else
                    {
                        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Attack aimed at a ground point rather than a character. The trigger pass gets target ID 0,
    /// the target ID variable always holds the error ID string, and the turn decision compares the
    /// caster with SkillTargetPosition instead of with a character.
    /// </summary>
    public override void Attack_AICommand(
        int SkillTemplateID,
        int skillUnqiueID,
        Vector3 SkillTargetPosition,
        Vector3 RemoteSyncSkillTargetPosition,
        int[] SkillAuxParameters,
        int SkillSyncDataKey,
        bool _manualFired)
    {
        SkillControllerContextConfigData SkillContextData = SkillControllerContextManager.GetSkillControllerContextConfigData(SkillTemplateID);
        if (SkillContextData == null)
        {
            return;
        }

        //主动技能施放触发类Buff
        if (SkillContextData.IsInitiactiveSkill && Master.IsLocalMaster)
        {
            bool ApplyFilter = false;
            bool ExitSkill = false;
            Master.PassiveSkillTriggerEvents(
                ref ApplyFilter,
                ref ExitSkill,
                        0,
                        SkillContextData.BindSkillSpellData,
                            PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_EXECUTE_ANYSPELL,
                            PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_EXECUTE_NORMALSPELL,
                            PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_EXECUTE_SPECIALSPELL,
                            PassiveSkillStruct.TriggerTypeEnum.TTF_SELF_EXCUTE_BIGSPELL
                            );

            if (ExitSkill)
            {
                return;
            }
        }

        Master.MasterSkillType = SkillContextData.mSkillType;

        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, SkillTemplateID);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Skill_UniqueID_int, skillUnqiueID);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_FiredSkill_ManualMode_bool, _manualFired);

        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, SkillTargetPosition);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorUniqueCharacterIDStr);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_Skill_AuxSkillParameter_IntArray, SkillAuxParameters);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_Skill_SyncDataKey_Int, SkillSyncDataKey);

        if (Master.IsRemoteSlave)
        {
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3, RemoteSyncSkillTargetPosition);
        }
        else
        {
            // A local character writes SkillTargetPosition as the sync position.
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3, SkillTargetPosition);
        }
        
        // The flattened positions are used only when the skill auto-aims; skills without auto-aim
        // fire directly at any distance.
        Vector3 EntityPos = Master.RootPosition;
        EntityPos.y = 0;
        Vector3 TargetPos = SkillTargetPosition;
        TargetPos.y = 0;

        if (!SkillContextData.mAutoAim)
        {
            PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);
        }
        else if (ArpgAUX.PositionDistanceIsGreater(EntityPos, TargetPos, CharacterConfigDefine.LookMinDistanceLimit))
        {
            Master.IsAISkillCommand = !_manualFired;
            Master.IsCanForceBrokeControlAIHeroSkill = SkillContextData.IsCanForceBrokeControlAIHeroSkill;
            PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_LookAt_Attack_Event);
        }
        else
        {
            PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);
        }
    }

    /// <summary>
    /// Attack with neither a target character nor a point: it aims at the caster's own root
    /// position and always sends the direct attack event. It runs no turn check and no passive
    /// trigger pass, so ExitSkill can never cancel it.
    /// </summary>
    public override void Attack_AICommand(
        int SkillTemplateID,
        int skillUnqiueID,
        Vector3 RemoteSyncSkillTagetPosition,
        int[] SkillAuxParameters,
        int SkillSyncDataKey,
        bool _manualFired)
    {
        SkillControllerContextConfigData SkillContextData = SkillControllerContextManager.GetSkillControllerContextConfigData(SkillTemplateID);
        if (SkillContextData == null)
        {
            return;
        }

        Master.MasterSkillType = SkillContextData.mSkillType;

        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, SkillTemplateID);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Skill_UniqueID_int, skillUnqiueID);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_FiredSkill_ManualMode_bool, _manualFired);

        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, Master.RootPosition);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_Skill_AuxSkillParameter_IntArray, SkillAuxParameters);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_Skill_SyncDataKey_Int, SkillSyncDataKey);

        if (Master.IsRemoteSlave)
        {
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3, RemoteSyncSkillTagetPosition);
        }
        else
        {
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_RemoteSkill_SyncAttackTarget_Position_Vec3, Master.RootPosition);
        }
        // IsSelf from the skill config picks the target ID: the caster's own string ID for self
        // skills, the error ID string for all others.
        if (SkillContextData.IsSelf)
        {
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.GetCharacterStringIDFromUlongID(Master.ID));
        }
        else
        {
            PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorUniqueCharacterIDStr);
        }
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);
    }

    /// <summary>
    /// Sends the event only; no variables are written.
    /// </summary>
    public override void TerminateMove_AICommand()
    {
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.Character_Command_TerminateMove_Event);
    }


    /// <summary>
    /// The position is written before the event so the sync state reads this command's point.
    /// </summary>
    public override void DirectSyncPosition_AICommand(Vector3 _position)
    {
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_DirectSyncPosition_vec3, _position);
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.Character_Command_DirectSyncPosition_Event);        
    }

    /// <summary>
    /// If TargetCharacterID names no character, the position stays Vector3.zero, the world origin,
    /// and the event is still sent. The position comes from the root game object's transform rather
    /// than from RootPosition as in the skill commands.
    /// </summary>
    public override void Demonstra_Command(ulong TargetCharacterID)
    {        
        Vector3 demonstraTargetPostion = Vector3.zero;
        iCharacterControllerBaseInterface demonstraTargetCharacter = cCharacterManager.GetCharacterInAllGroup(TargetCharacterID);
        if (demonstraTargetCharacter != null)
        {
            demonstraTargetPostion = demonstraTargetCharacter.mCharacterRootGameObjectRef.transform.position;
        }
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Character_FsmVarName_Demonstra_Target_Position_Vec3, demonstraTargetPostion);
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Demonstra_Event);
    }

    /// <summary>
    /// Dead, Revive and SkillHasError each send a single event and write no variables.
    /// </summary>
    public override void Dead()
    {
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Dead_Event);        
    }

    public override void Revive()
    {
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.Character_Command_EventName_Revive_Event);
    }

    public override void SkillHasError()
    {
        PMHelper.SendEvent(MainControllerModule, FSM_Skill_Event_Name.SkillEvent_Skill_Has_Error);
    }

    public override void PlaySepcialAction(string _actionName)
    {
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.Character_Command_PlaySpecialAction_Event);
    }

    /// <summary>
    /// Sends the same manual fire-skill event as NormalAttack_playerCommand, with no variables
    /// written first.
    /// </summary>
    public override void FiredSkill_Command(int SkillID, ulong TargetCharacterID)
    {
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.Manual_Command_EventName_Manual_Command_FireSkill_Event);
    }

    public override void Destory()
    {
        base.Destory();
    }

    /// <summary>
    /// The three buff values are written before the hit-buff event, so a state entered by it reads
    /// this buff's template ID, owning skill and unique ID.
    /// </summary>
    public override void CharacterHitedBuff(int BuffTemplateID,int OwnedSkill, int BuffUniqueID)
    {
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_HitedBuff_TemplateID_int, BuffTemplateID);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_HitedBuff_OwnedSkillID_int, OwnedSkill);
        PMHelper.SetFsmParamter(MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_HitedBuff_UniqueID_int, BuffUniqueID);
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.Character_BuffEvent_Character_HitedBuff);
    }

    /// <summary>
    /// No skill variables are written before this event.
    /// </summary>
    public override void NormalAttack_playerCommand()
    {
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.Manual_Command_EventName_Manual_Command_FireSkill_Event);
    }

    #endregion


}
