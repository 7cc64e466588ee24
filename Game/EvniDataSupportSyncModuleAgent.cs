/*
 * While enabled, keeps the owner's state machine supplied with the position of the last skill's
 * target, and routes arrival at an NPC to the local player's click handling.
 * StartAutoLookLastSkillTarget writes the position once and enables the component. LateUpdate then
 * refreshes it every fifth frame, and disables the component as soon as the owner is gone or the
 * look flag is cleared. Lifecycle calls and StopAutoLookLastSkillTarget clear the flag and disable
 * the component. NPCID and IsNPC are read by ReachNPCPosition to choose between lookup by id and
 * lookup by template.
 */
using UnityEngine;

public class EvniDataSupportSyncModuleAgent : iAgentBaseInterface
{
    /// <summary>
    /// Target id stored by LookTo_AICommand and cleared to 0 by StopLookToAction.
    /// </summary>
    private ulong mLookToTargetCharacterID;

    public EvniDataSupportSyncModuleAgent()
    {
    }

    private bool mAutoLookToNPC;
    /// <summary>
    /// Gate checked in LateUpdate. When it is false, the component disables itself on its next late
    /// update.
    /// </summary>
    private bool AutoLookProcessIsStarting;

    #region NPC interface

    private ulong mSelectNPCID;
    /// <summary>
    /// Defaults to true, so NPCID is passed as an instance id unless IsNPC is set to false.
    /// BindToCharacter resets NPCID but not this flag.
    /// </summary>
    private bool mIsNPCID = true;

    #endregion

    #region NPC look to independent controller.

    //@ auto look to npc process update fate.
    static readonly int mNPCLookToUpdateFate = 5;

    #endregion

    public override void Dead()
    {
        AutoLookProcessIsStarting = false;
        if (enabled)
        {
            enabled = false;
        }
    }

    public override void Deactived()
    {
        AutoLookProcessIsStarting = false;
        if (enabled)
        {
            enabled = false;
        }
    }

    public override void Actived()
    {
    }


    #region iAgentBaseInterface Members

    public override void InitObject()
    {

    }

    public override void BindToCharacter()
    {
        mAutoLookToNPC            = false;
        AutoLookProcessIsStarting = false;
        mSelectNPCID              = 0;
        if (enabled)
        {
            enabled = false;
        }
    }

    public override void UnbindCharacter()
    {
        mAutoLookToNPC            = false;
        AutoLookProcessIsStarting = false;
        if (enabled)
        {
            enabled = false;
        }
    }

    public override void Destory()
    {
        base.Destory();
    }

    #endregion

    public void  LookTo_AICommand(ulong TargetCharacterID)
    {
        mLookToTargetCharacterID = TargetCharacterID;
    }

    public void StartLookToAction()
    {
    }

    public void StopLookToAction()
    {
        mAutoLookToNPC = false;
        mLookToTargetCharacterID = 0;
    }

    /// <summary>
    /// When the last skill target is valid, still exists, is an available target and passes the
    /// world's condition check, its root position is written into the FSM. Otherwise the stored
    /// target is cleared to 0 and no position is written.
    /// </summary>
    void UpdateLastSkillExportTagretPosition()
    {


        if (Owner.LastSkillExportTargeIsValid)
        {
            iCharacterControllerBaseInterface target = cCharacterManager.GetCharacterInAllGroup(Owner.LastSkillExportTarget) as iCharacterControllerBaseInterface;

            //@ 武器选中不可用目标确认.
            if (target != null
                && target.AvailableTarget
                && GameWorld.VerifyTargetConditionAvailable(Owner, target))
            {
                PMHelper.SetFsmParamter(Owner.AcitvedFsmController,
                                    FSM_Character_Variable_Name.FsmVarName_Skill_LastSkillTargetPosition_Vec3,
                                    target.RootPosition);
            }
            else
            {
                Owner.LastSkillExportTarget = 0;
            }
        }
        else
        {
            // Without a valid target, the code falls back to the manual character's position, then
            // the player's. If neither exists, the parameter is left unchanged.
            if (cCharacterManager.Manual != null)
            {
                PMHelper.SetFsmParamter(Owner.AcitvedFsmController,
                                            FSM_Character_Variable_Name.FsmVarName_Skill_LastSkillTargetPosition_Vec3,
                                            cCharacterManager.Manual.RootPosition);
            }
            else if (cCharacterManager.Player != null)
            {
                PMHelper.SetFsmParamter(Owner.AcitvedFsmController,
                                            FSM_Character_Variable_Name.FsmVarName_Skill_LastSkillTargetPosition_Vec3,
                                            cCharacterManager.Player.RootPosition);
            }
        }
    }

    #region fsm actived called in auto look to last skill target position

    void OnDisable()
    {
        AutoLookProcessIsStarting = false;
    }

    public void StartAutoLookLastSkillTarget()
    {
        // In online mode, an owner in the local hero camp skips this: the component is disabled
        // and nothing is written.
        if (GameWorld.Instance.IsOnlineGameMode() && Owner.LocalHeroCamp)
        {
            if (enabled)
            {
                enabled = false;
            }
            return;
        }

        // Written once right away, so the FSM has a position before the first periodic refresh.
        UpdateLastSkillExportTagretPosition();
        AutoLookProcessIsStarting = true;
        if (!enabled)
        {
            enabled = true;
        }
    }

    public void StopAutoLookLastSkillTarget()
    {
        AutoLookProcessIsStarting = false;
        if (enabled)
        {
            enabled = false;
        }
    }

    void AutoUpdateLastSkillExportTargetPosition()
    {
        // For example, frames 5, 10 and 15 refresh, while frames 6 to 9 keep the last written
        // position.
        if (Time.frameCount % mNPCLookToUpdateFate == 0)
        {
            UpdateLastSkillExportTagretPosition();
        }
    }
    #endregion

    #region fsm actived called in auto move to NPC

    public ulong NPCID
    {
        get
        {
            return mSelectNPCID;
        }
        set
        {
            mSelectNPCID = value;
        }
    }

    public bool IsNPC
    {
        get
        {
            return mIsNPCID;
        }
        set
        {
            mIsNPCID = value;
        }
    }

    public void StartMoveToNPC()
    {

    }

    public void StopMoveToNPC()
    {
    }

    /// <summary>
    /// Hands off to the local player controller as if the NPC had been clicked. NPCID is an
    /// instance id when IsNPC is true, and a template id otherwise.
    /// </summary>
    public void ReachNPCPosition()
    {        
        if (mIsNPCID)
        {
            LocalPlayerControler.Instance.OnClickNPC(NPCID);
        }
        else
        {
            LocalPlayerControler.Instance.OnClickNPCByTemplate(NPCID);
        }
    }

    /// <summary>
    /// The self-disabling checks run before any work, so without an owner or an active look the
    /// component only turns itself off.
    /// </summary>
    void LateUpdate()
    {
        if (Owner == null)
        {
            if (enabled)
            {
                enabled = false;
            }
            return;
        }

        if (!AutoLookProcessIsStarting)
        {
            if (enabled)
            {
                enabled = false;
            }
            return;
        }

        AutoUpdateLastSkillExportTargetPosition();
    }

    #endregion
}
