/*
 * Extends the damaged-character controller with attack behaviour. Each setup hook runs its base
 * version first and then wires in the skill execution module or the hit receiver. The attack
 * command overloads decide per skill whether to route through the command agent or fire the skill
 * directly. The manual fire commands all end in ManualDirectFiredSkillChain.
 */
using UnityEngine;

public class iCharacterController_Attackable_Damaged_Interface : iCharacterController_Damaged_Interface
{
    public iCharacterController_Attackable_Damaged_Interface()
        : base()
    { }

    /// <summary>
    /// The base camp step runs before SkillExecModule.SetCharacterCamp, so the module is updated
    /// after the character's own camp setup.
    /// </summary>
    public override void SetCharacterCamp()
    {
        base.SetCharacterCamp();

        SkillExecModule.SetCharacterCamp();
    }

    public override void ProcessSkillExecExecutor()
    {
        base.ProcessSkillExecExecutor();

        // The executor is built around this character and SkillExecModule and initialised at once.
        // This method keeps no reference to it afterwards.
        iSkillExecExecutorInterface SkillExecExecutorInterface = new iSkillExecExecutorInterface(this, SkillExecModule);
        SkillExecExecutorInterface.InitObject();
    }

    public override void ProcessCharacterHitedReceiverExcutor()
    {
        base.ProcessCharacterHitedReceiverExcutor();

        // Same pattern as the skill executor: base hook first, then a common hit receiver bound to
        // this character and HitedReceiverAgent, initialised immediately and not stored here.
        CharacterHitedReceiverExecutor_Common _HitedReceiverExecutor_Common = new CharacterHitedReceiverExecutor_Common(this, HitedReceiverAgent);
        _HitedReceiverExecutor_Common.InitObject();
    }

    //--------------SkillModifier Intecept Begin----------//
    public override void Inner_Attack_AICommand(int SkillTemplateID, int skillUnqiueID, ulong TargetCharacterID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired)
    {
        // Skills flagged by QuerySkillNeedControlSkillerFlag go through CommandInterfaceAgent with
        // every argument unchanged. All other skills bypass that agent and are fired at once by
        // SkillExecModule with the same arguments. The two overloads below apply the same split
        // for a target position and for no target.
        if (SkillControllerContextManager.QuerySkillNeedControlSkillerFlag(SkillTemplateID))
        {
            CommandInterfaceAgent.Attack_AICommand(SkillTemplateID, skillUnqiueID, TargetCharacterID, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, _manualFired);
        }
        else
        {
            SkillExecModule.DirectFiredSkill(SkillTemplateID, skillUnqiueID, TargetCharacterID, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, _manualFired);
        }
    }

    public override void Inner_Attack_AICommand(int SkillTemplateID, int skillUnqiueID, Vector3 SkillTargetPosition, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired)
    {
        if (SkillControllerContextManager.QuerySkillNeedControlSkillerFlag(SkillTemplateID))
        {
            CommandInterfaceAgent.Attack_AICommand(SkillTemplateID, skillUnqiueID, SkillTargetPosition, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, _manualFired);
        }
        else
        {
            SkillExecModule.DirectFiredSkill(SkillTemplateID, skillUnqiueID, SkillTargetPosition, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, _manualFired);
        }
    }

    public override void Inner_Attack_AICommand(int SkillTemplateID, int skillUnqiueID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired)
    {
        if (SkillControllerContextManager.QuerySkillNeedControlSkillerFlag(SkillTemplateID))
        {
            CommandInterfaceAgent.Attack_AICommand(SkillTemplateID, skillUnqiueID, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, _manualFired);
        }
        else
        {
            SkillExecModule.DirectFiredSkill(SkillTemplateID, skillUnqiueID, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, _manualFired);
        }
    }

    public override void Inner_FiredSkill_Command(int SkillID, int skillUnqiueID, ulong TargetCharacterID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey)
    {
        // Both FiredSkill overloads end in the same chain call, which takes only the skill ID,
        // unique ID, remote sync position and auxiliary parameters. The target character ID or
        // position and the sync key are not passed on.
        ManualDirectFiredSkillChain(SkillID, skillUnqiueID, RemoteSyncSkillTargetPosition, SkillAuxParameters);
    }

    public override void Inner_FiredSkill_Command(int SkillID, int skillUnqiueID, Vector3 Pos, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey)
    {
        ManualDirectFiredSkillChain(SkillID, skillUnqiueID, RemoteSyncSkillTargetPosition, SkillAuxParameters);
    }
    //--------------SkillModifier Intecept End----------//
}
