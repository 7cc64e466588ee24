/*
 * Turns animation and timer callbacks into events on the skill's state machine, exposes read-only
 * views of the skill's configuration and its caster, and offers several ways to pick a target
 * inside a circle. Every animation entry point returns at once unless the skill is running;
 * otherwise it writes its integer argument into one shared FSM variable and then sends its own FSM
 * event. A handler for that event can therefore read the value, but the next event overwrites it.
 * Every target picker first calls FilterTargetByCircle, which fills the shared target lists and a
 * first target. The picker then chooses from one of those lists and stores the chosen ID in
 * PreSelectedTargetID. The lists live in fields, are created on first access and persist between
 * calls.
 */
using UnityEngine;
using System.Collections.Generic;

// 技能的控制器，负责一个技能从使用到结束期间的所有动画,音效,特效播放和伤害处理等操作

public partial class SkillControllerContext : iManagedObjectInterface
{
    #region Trigger FSMEvent 和 FSM 参数相关方法

    /// <summary>
    /// Entry point for the animation's damage-start marker. The running check drops markers that
    /// arrive after the skill has stopped. The parameter is written before the event is sent, so
    /// whatever the FSM runs on this event already sees the new integer. Every ActionCommonEventNN
    /// method below follows the same steps with its own event name.
    /// </summary>
    public void ActionDamageStart(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        // This variable is shared by every animation entry point in this file. Each call replaces
        // the previous value, so an FSM action that needs the value from an earlier event must
        // copy it before another event fires.
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillDamage_Start);
    }

    /// <summary>
    /// Same steps as ActionDamageStart, but sends the damage-stop event. The integer from the stop
    /// marker overwrites the one stored at start.
    /// </summary>
    public void ActionDamageStop(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillDamage_Stop);
    }

    /// <summary>
    /// Forwards the animation's shoot marker to the FSM with its integer argument. When the skill
    /// is not running the call has no effect at all, so neither the variable nor the FSM changes.
    /// </summary>
    public void SkillShoot(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Shoot);
    }

    /// <summary>
    /// The numbered common events give animations generic hooks. Each method differs only in the
    /// FSM event it sends, so adding another one means adding a matching event name as well as a
    /// method.
    /// </summary>
    public void ActionCommonEvent01(int intPar)
    {
        // Events from a clip that keeps playing after the skill has finished are ignored here
        // instead of reaching the FSM.
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent01);
    }

    public void ActionCommonEvent02(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent02);
    }
    
    public void ActionCommonEvent03(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent03);
    }

    public void ActionCommonEvent04(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent04);
    }

    /// <summary>
    /// Same shape as the other common events: guard on the running flag, store the integer, then
    /// send this method's event.
    /// </summary>
    public void ActionCommonEvent05(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent05);
    }

    public void ActionCommonEvent06(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent06);
    }

    public void ActionCommonEvent07(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent07);
    }

    public void ActionCommonEvent08(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent08);
    }

    public void ActionCommonEvent09(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent09);
    }

    /// <summary>
    /// Same steps as the other common events. The integer overwrites whatever an earlier event
    /// stored.
    /// </summary>
    public void ActionCommonEvent10(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent10);
    }

    public void ActionCommonEvent11(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent11);
    }

    public void ActionCommonEvent12(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent12);
    }

    public void ActionCommonEvent13(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent13);
    }

    public void ActionCommonEvent14(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent14);
    }

    /// <summary>
    /// Same steps as the other common events, with its own event name.
    /// </summary>
    public void ActionCommonEvent15(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent15);
    }

    public void ActionCommonEvent16(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent16);
    }

    public void ActionCommonEvent17(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent17);
    }

    public void ActionCommonEvent18(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent18);
    }

    public void ActionCommonEvent19(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent19);
    }

    /// <summary>
    /// Same steps as the other common events, with its own event name.
    /// </summary>
    public void ActionCommonEvent20(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent20);
    }

    public void ActionCommonEvent21(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent21);
    }

    public void ActionCommonEvent22(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent22);
    }

    public void ActionCommonEvent23(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent23);
    }

    public void ActionCommonEvent24(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent24);
    }

    /// <summary>
    /// Same steps as the other common events, with its own event name.
    /// </summary>
    public void ActionCommonEvent25(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent25);
    }

    public void ActionCommonEvent26(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent26);
    }

    public void ActionCommonEvent27(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent27);
    }

    public void ActionCommonEvent28(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent28);
    }

    public void ActionCommonEvent29(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent29);
    }

    /// <summary>
    /// Same steps as the other common events, with its own event name.
    /// </summary>
    public void ActionCommonEvent30(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent30);
    }

    public void ActionCommonEvent31(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent31);
    }

    public void ActionCommonEvent32(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent32);
    }

    public void ActionCommonEvent33(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent33);
    }

    public void ActionCommonEvent34(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent34);
    }

    /// <summary>
    /// Same steps as the other common events, with its own event name.
    /// </summary>
    public void ActionCommonEvent35(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent35);
    }

    public void ActionCommonEvent36(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent36);
    }

    public void ActionCommonEvent37(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent37);
    }

    public void ActionCommonEvent38(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent38);
    }

    /// <summary>
    /// Last of the numbered common events. Like the others, it sends nothing while the skill is not
    /// running.
    /// </summary>
    public void ActionCommonEvent39(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent39);
    }

    /// <summary>
    /// Returns the index most recently stored by ActionCheckPoint. It keeps that value until the
    /// next checkpoint arrives, including after the skill stops.
    /// </summary>
    public int GetSkillActionSection()
    {
        return mCheckPointIndex;
    }

    /// <summary>
    /// Unlike the other animation entry points, the integer goes into mCheckPointIndex instead of
    /// the shared FSM variable. Code reacting to the action-check event reads it back through
    /// GetSkillActionSection.
    /// </summary>
    public void ActionCheckPoint(int intPar)
    {
        if (!mSkillIsRunning) { return; }
        // The index is stored before the event is sent, so anything the event triggers already
        // sees the new section.
        mCheckPointIndex = intPar;
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillEvent_ActionCheck);
    }

    /// <summary>
    /// Handles timer events that carry an integer. There is no running check here. The FSM event is
    /// sent even when the argument is null or is another TimerEventObject type, and in those cases
    /// the timer FSM variable keeps its previous value.
    /// </summary>
    public void UserTimerEventHandler_IntPar_Handler(float time, TimerEventObject _timerEvent_intPar)
    {
        if (_timerEvent_intPar != null)
        {
            // The as cast yields null for any other subtype instead of throwing. That null is what
            // makes the following check skip the variable update.
            SkillTimerEvent_WithIntPar timerEvent = _timerEvent_intPar as SkillTimerEvent_WithIntPar;
            if (timerEvent != null)
            {
                SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_TimerEvent_IntPar_int, timerEvent._mIntParamter);
            }
        }
        // Sent unconditionally, after the optional parameter update.
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_TimerEvent_IntPar);
    }

    /// <summary>
    /// String counterpart of the integer timer handler. It has no running check either, and it
    /// still sends the event when the argument is null or of the wrong type, leaving the string
    /// variable unchanged.
    /// </summary>
    public void UserTimerEventHandler_StringPar_Handler(float time, TimerEventObject _timerEvent_StringPar)
    {
        if (_timerEvent_StringPar != null)
        {
            // A failed cast gives null and the update below is skipped. It does not throw.
            SkillTimerEvent_WithStringPar timerEvent = _timerEvent_StringPar as SkillTimerEvent_WithStringPar;
            if (timerEvent != null)
            {
                SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_TimerEvent_StringPar_string, timerEvent._mStringParamter);
            }
        }
        // Sent whether or not the string parameter was updated.
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_TimerEvent_StringPar);
    }


    #endregion


    /// <summary>
    /// 本Context的唯一标识
    /// </summary>
    public int UniqueID { get { return mUniqueSkillControllerContextID; } }

    /// <summary>
    /// 最大攻击距离
    /// </summary>
    public float MaxSkillDistance
    {
        // Scales the configured distance by the attacker's SkillDistanceFactor and adds half a
        // section cell. For example, a configured 5 with a factor of 1.2 gives 6 plus
        // SECTIONCELLLENGTHHALFDELTA. With no config, the default distance is scaled the same way.
        // Both branches dereference Attacker, so it must be set.
        get
        {
            // Only this property falls back to a default when the config is missing. The other
            // config-backed properties below dereference it directly.
            if (mSkillControllerContextConfigDataRef == null)
            {
                return SkillControllerContextConfigData.DefaultMaxAttackDis * this.Attacker.SkillDistanceFactor + SectionCell.SECTIONCELLLENGTHHALFDELTA;
            }
            return this.mSkillControllerContextConfigDataRef.mMaxAttackDis * this.Attacker.SkillDistanceFactor + SectionCell.SECTIONCELLLENGTHHALFDELTA;
        }
    }

    /// <summary>
    /// Reads the config directly without a null check, so it requires the config to be assigned.
    /// </summary>
    public SkillControllerContextConfigData.SkillType SkillType
    {
        get
        {
            return mSkillControllerContextConfigDataRef.mSkillType;
        }
    }

    public int SkillTemplate { get { return this.mSkillTemplateID; } }

    public SkillControllerContextConfigData Config
    {
        get { return this.mSkillControllerContextConfigDataRef; }
    }

    /// <summary>
    /// The caster's camp decides the lifetime. Heroes and any other camp get the configured value
    /// unchanged. Enemies get the default instead whenever the configured value exceeds the limit.
    /// The value is replaced, not clamped: if the limit were 10 and the configured value 15, the
    /// result would be EnemySkillAliveTimeDefault, not 10.
    /// </summary>
    public float SkillAliveTime
    {
        get
        {
            if (mAttackerRef.Camp == LocalEntityCamp.Camp_LocalHero)
            {
                return mSkillControllerContextConfigDataRef.mSkillAliveTime;
            }
            else if (mAttackerRef.Camp == LocalEntityCamp.Camp_LocalEnemy)
            {
                // Strictly greater-than, so a configured time equal to the limit is still used as
                // is.
                if (mSkillControllerContextConfigDataRef.mSkillAliveTime > SkillControllerContextConfigData.EnemySkillAliveTimeMaxLimit)
                {
                    return SkillControllerContextConfigData.EnemySkillAliveTimeDefault;
                }
                else
                {
                    return mSkillControllerContextConfigDataRef.mSkillAliveTime;
                }
            }
            else
            {
                return mSkillControllerContextConfigDataRef.mSkillAliveTime;
            }
        }
    }

    public bool IsNormalSkill
    {
        get { return this.Config.IsNormalSkill; }
    }

    public bool IsDeadSkill
    {
        get { return this.Config.IsDeadSkill; }
    }

    /// <summary>
    /// 是不是可以强制打破AI控制角色的技能指令状态
    /// </summary>
    public bool IsCanForceBrokeControlAIHeroSkill
    {
        // Both the per-skill config flag and the manager's global switch must be true. Turning the
        // switch off disables forced breaking for every skill at once.
        get { return this.Config.IsCanForceBrokeControlAIHeroSkill && SkillControllerContextManager.EnableForceBrakeAISkillCommand; }
    }

    public bool IsBornSkill
    {
        get { return this.Config.IsBornSkill; }
    }

    public bool IsPassiveSkill
    {
        get { return this.Config.IsPassiveSkill; }
    }

    public bool IsInitiactiveEnemySkill
    {
        get { return this.Config.IsInitiactiveEnemySkill; }
    }

    public bool IsRemoteSyncSkill
    {
        get { return this.Config.IsRemoteSyncSkill; }
    }

    public bool ExecReleaseActionInSkillStop
    {
        get { return this.Config.ExecReleaseActionInSkillStop; }
    }

    /// <summary>
    /// True only while the skill is running and the config asks for the release action on stop.
    /// Once the running flag is cleared this reports false whatever the config says.
    /// </summary>
    public bool CanAutoExecReleaseActionInSkillStop
    {
        get
        {
            return this.mSkillIsRunning && this.ExecReleaseActionInSkillStop;
        }
    }

    public bool IsSprintSkill
    {
        get { return this.Config.IsSprintSkill; }
    }

    public float SkillChantTime
    {
        get { return this.mSkillControllerContextConfigDataRef.mSkillChantTime; }
    }

    public float SkillLeadingTime
    {
        get { return this.mSkillControllerContextConfigDataRef.mSkillLeadingTime; }
    }

    public bool ExecHitLookAtAction
    {
        get { return this.mSkillControllerContextConfigDataRef.mExecHitLookAtAction; }
    }

    public bool AutoRefreshSkillTargetPosition
    {
        get { return this.mSkillControllerContextConfigDataRef.AutoRefreshSkillTargetPosition; }
    }

    /// <summary>
    /// A target ID of zero means no target has been assigned, so this is a presence check rather
    /// than a validation of the target itself.
    /// </summary>
    public bool VerifySkillTarget
    {
        get { return this.mSkillTargetCharacterID != 0; }
    }

    /// <summary>
    /// Write-only. The assigned value is kept in mParentSkillUniqueID.
    /// </summary>
    public int ParentSkillID
    {
        set { this.mParentSkillUniqueID = value; }
    }

    /// <summary>
    /// Reads and writes the primary controller's transform.
    /// </summary>
    public Vector3 Position
    {
        // Returns Vector3.zero when there is no primary controller, which cannot be told apart
        // from a skill actually placed at the origin.
        get { return this.SkillPrimaryController == null ? Vector3.zero : this.SkillPrimaryController.transform.position; }
        set
        {
            // Without a primary controller the assignment is silently discarded.
            if (this.SkillPrimaryController != null)
            {
                this.SkillPrimaryController.transform.position = value;
            }
        }
    }

    /// <summary>
    /// 主控制器对象
    /// </summary>
    public GameObject MainController { get { return this.SkillPrimaryController; } }

    /// <summary>
    /// 释放当前技能的角色
    /// </summary>
    public iCharacterControllerBaseInterface Attacker { get { return this.mAttackerRef; } }

    /// <summary>
    /// Returns null rather than throwing when no attacker is set.
    /// </summary>
    public GameObject SkillerRoot { get { return this.mAttackerRef == null ? null : this.mAttackerRef.Root; } }

    /// <summary>
    /// 执行当前技能的角色的技能执行模块
    /// </summary>
    public SkillExecModuleAgent HostSkillExecModule { get { return this.mSkillExecModuleAgentRef; } }

    /// <summary>
    /// 主阵营
    /// </summary>
    public LocalEntityCamp MasterCamp { get { return this.mAttackerRef.BattleCamp; } }

    /// <summary>
    /// Picks a random target and prefers those in UnSelectedTargetsList. Only when that list is
    /// empty does it fall back to SelectedTargetsList. When both are empty the outputs keep their
    /// reset values: false, empty string and Vector3.zero.
    /// </summary>
    public void RandomSelectTargetPriorityUnSelectedByCircle(
        Vector2 _center,
        float _radius,
        bool _isAll,
        bool _isEnemy,
        bool _includeSelf,
        ref bool _hasTarget,
        ref string _targetIDStr,
        ref Vector3 _targetPosition)
    {
        // The outputs are reset before any early return, so callers always get a defined no-target
        // result. That includes the case where the skill is not running.
        _hasTarget = false;
        _targetIDStr = string.Empty;
        _targetPosition = Vector3.zero;
        if (!mSkillIsRunning) { return; }
        // A zero or negative radius returns before filtering, so the shared lists still hold
        // whatever the previous filter call left in them.
        if (_radius <= 0) { return; }

        iCharacterControllerBaseInterface firstTarget = null;
        // Fills the shared target lists for this circle. This method ignores the firstTarget
        // output and reads only the lists.
        FilterTargetByCircle(
            _center,
            _radius,
            _isAll,
            _isEnemy,
            _includeSelf,
            ref firstTarget);

        //优选剔除掉pre的
        if (UnSelectedTargetsList.Count > 0)
        {
            _hasTarget = true;
            // A single candidate is taken directly. This gives the same result as Random.Range(0,
            // 1), which can only return 0.
            if (UnSelectedTargetsList.Count == 1)
            {
                _targetIDStr = UnSelectedTargetsList[0].IDStr;
                _targetPosition = UnSelectedTargetsList[0].RootPosition;
                // The height is replaced by the last valid ground height the target stood on, so
                // the returned point can differ from its current root height.
                _targetPosition.y = UnSelectedTargetsList[0].LastStandValidGroundHeight;

                // Records the numeric ID, while the caller receives the string ID. Every picker in
                // this file updates PreSelectedTargetID this way.
                PreSelectedTargetID = UnSelectedTargetsList[0].ID;
            }
            else
            {
                // The integer overload of Random.Range excludes its upper bound, so the index
                // stays within the list. With 3 candidates the result is 0, 1 or 2.
                int RandomIndex = UnityEngine.Random.Range(0, UnSelectedTargetsList.Count);

                _targetIDStr = UnSelectedTargetsList[RandomIndex].IDStr;
                _targetPosition = UnSelectedTargetsList[RandomIndex].RootPosition;
                _targetPosition.y = UnSelectedTargetsList[RandomIndex].LastStandValidGroundHeight;

                PreSelectedTargetID = UnSelectedTargetsList[RandomIndex].ID;
            }
        }
        else
        {
            // Fallback path, used only when no unselected candidate exists.
            if (SelectedTargetsList.Count == 0)
            {
                return;
            }
            else
            {
                _hasTarget = true;
                if (SelectedTargetsList.Count == 1)
                {
                    _targetIDStr = SelectedTargetsList[0].IDStr;
                    _targetPosition = SelectedTargetsList[0].RootPosition;
                    _targetPosition.y = SelectedTargetsList[0].LastStandValidGroundHeight;

                    PreSelectedTargetID = SelectedTargetsList[0].ID;
                }
                else
                {
                    // Uniform pick over the selected list, again with the upper bound excluded.
                    int RandomIndex = UnityEngine.Random.Range(0, SelectedTargetsList.Count);

                    _targetIDStr = SelectedTargetsList[RandomIndex].IDStr;
                    _targetPosition = SelectedTargetsList[RandomIndex].RootPosition;
                    _targetPosition.y = SelectedTargetsList[RandomIndex].LastStandValidGroundHeight;

                    PreSelectedTargetID = SelectedTargetsList[RandomIndex].ID;
                }
            }
        }
    }

    /// <summary>
    /// 从世界获取圆范围内的最近目标，有目标返回，无目标返回空
    /// </summary>
    /// <param name="_center"></param>
    /// <param name="_radius">划定范围</param>
    /// <param name="_isEnemy">true 代表只选敌方</param>
    /// <param name="_hasTarget"></param>
    /// <param name="_targetIDStr"></param>
    /// <param name="_targetPosition"></param>
    public void SelectTargetMinDistanceByCircle(
        UnityEngine.Vector2 _center,
        float _radius,
        bool _isAll,
        bool _isEnemy,
        bool _includeSelf,
        ref bool _hasTarget,
        ref string _targetIDStr,
        ref Vector3 _targetPosition)
    {
        // Resets the outputs so that every early return reports no target.
        _hasTarget = false;
        _targetIDStr = string.Empty;
        _targetPosition = Vector3.zero;
        if (!mSkillIsRunning) { return; }
        if (_radius <= 0) { return; }

        iCharacterControllerBaseInterface firstTarget = null;
        // No distance comparison happens in this method. The result is whatever
        // FilterTargetByCircle hands back as firstTarget, and the lists it fills are ignored here.
        FilterTargetByCircle(
            _center,
            _radius,
            _isAll,
            _isEnemy,
            _includeSelf,
            ref firstTarget);

        // A null firstTarget leaves the reset outputs in place.
        if (firstTarget == null)
        {
            return;
        }
        else
        {
            _hasTarget = true;
            _targetIDStr = firstTarget.IDStr;
            _targetPosition = firstTarget.RootPosition;
            // As in the random pickers, the stored ground height replaces the root's y value.
            _targetPosition.y = firstTarget.LastStandValidGroundHeight;

            PreSelectedTargetID = firstTarget.ID;
        }
    }

    /// <summary>
    /// 从世界，计算范围内符合条件的目标数
    /// </summary>
    /// <param name="_center"></param>
    /// <param name="_radius"></param>
    /// <param name="_isEnemy"></param>
    /// <param name="_hasTarget"></param>
    public int CalcSkillTargetsCountByCircle(
        Vector2 _center,
        float _radius,
        bool _isAll,
        bool _isEnemy,
        bool _includeSelf,
        ref bool _hasTarget)
    {
        // Returns 0 when the skill is not running or the radius is not positive. In both cases
        // _hasTarget is left false.
        _hasTarget = false;
        if (!mSkillIsRunning) { return 0; }
        if (_radius <= 0) { return 0; }

        iCharacterControllerBaseInterface firstTarget = null;
        FilterTargetByCircle(
            _center,
            _radius,
            _isAll,
            _isEnemy,
            _includeSelf,
            ref firstTarget);

        // Only SelectedTargetsList is counted. Candidates in the unselected or total lists do not
        // contribute, so this count can be smaller than TotalTargetsList.Count.
        _hasTarget = SelectedTargetsList.Count > 0;
        return SelectedTargetsList.Count;
    }

    /// <summary>
    /// 在目标里随机选取一个,仅考虑UnSelected列表
    /// </summary>
    /// <param name="_center"></param>
    /// <param name="_radius"></param>
    /// <param name="_isAll"></param>
    /// <param name="_isEnemy"></param>
    /// <param name="_includeSelf"></param>
    /// <param name="_hasTarget"></param>
    /// <param name="_targetIDStr"></param>
    /// <param name="_targetPosition"></param>
    public void RandomSelectTargetOnlyUnSelectedByCircle(
        UnityEngine.Vector2 _center,
        float _radius,
        bool _isAll,
        bool _isEnemy,
        bool _includeSelf,
        ref bool _hasTarget,
        ref string _targetIDStr,
        ref Vector3 _targetPosition)
    {
        // Resets the outputs before the guards so that an early exit reports no target.
        _hasTarget = false;
        _targetIDStr = string.Empty;
        _targetPosition = Vector3.zero;
        if (!mSkillIsRunning) { return; }
        if (_radius <= 0) { return; }

        iCharacterControllerBaseInterface firstTarget = null;
        FilterTargetByCircle(
            _center,
            _radius,
            _isAll,
            _isEnemy,
            _includeSelf,
            ref firstTarget);

        // There is no fallback here. With no unselected candidates the call reports no target,
        // even if other lists have entries.
        if (UnSelectedTargetsList.Count == 0)
        {
            return;
        }
        else
        {
            _hasTarget = true;
            if (UnSelectedTargetsList.Count == 1)
            {
                _targetIDStr = UnSelectedTargetsList[0].IDStr;
                _targetPosition = UnSelectedTargetsList[0].RootPosition;
                _targetPosition.y = UnSelectedTargetsList[0].LastStandValidGroundHeight;

                PreSelectedTargetID = UnSelectedTargetsList[0].ID;
            }
            else
            {
                // Uniform pick, with the upper bound excluded as in the other pickers.
                int RandomIndex = UnityEngine.Random.Range(0, UnSelectedTargetsList.Count);

                _targetIDStr = UnSelectedTargetsList[RandomIndex].IDStr;
                _targetPosition = UnSelectedTargetsList[RandomIndex].RootPosition;
                _targetPosition.y = UnSelectedTargetsList[RandomIndex].LastStandValidGroundHeight;

                PreSelectedTargetID = UnSelectedTargetsList[RandomIndex].ID;
            }
        }
    }

    /// <summary>
    /// 在目标里随机选取一个,一定要排斥开上次的那个
    /// </summary>
    /// <param name="_center"></param>
    /// <param name="_radius"></param>
    /// <param name="_isAll"></param>
    /// <param name="_isEnemy"></param>
    /// <param name="_includeSelf"></param>
    /// <param name="_hasTarget"></param>
    /// <param name="_targetIDStr"></param>
    /// <param name="_targetPosition"></param>
    public void RandomSelectTargetExclusivePreSelectedByCircle(
        Vector2 _center,
        float _radius,
        bool _isAll,
        bool _isEnemy,
        bool _includeSelf,
        ref bool _hasTarget,
        ref string _targetIDStr,
        ref Vector3 _targetPosition)
    {
        // Resets the outputs before the guards, as the other pickers do.
        _hasTarget = false;
        _targetIDStr = string.Empty;
        _targetPosition = Vector3.zero;
        if (!mSkillIsRunning) { return; }
        if (_radius <= 0) { return; }

        iCharacterControllerBaseInterface firstTarget = null;
        FilterTargetByCircle(
            _center,
            _radius,
            _isAll,
            _isEnemy,
            _includeSelf,
            ref firstTarget);

        // Draws only from TotalTargetsExPreList. When that list is empty, no target is reported
        // and nothing falls back to TotalTargetsList.
        if (TotalTargetsExPreList.Count == 0)
        {
            return;
        }
        else
        {
            _hasTarget = true;
            if (TotalTargetsExPreList.Count == 1)
            {
                _targetIDStr = TotalTargetsExPreList[0].IDStr;
                _targetPosition = TotalTargetsExPreList[0].RootPosition;
                _targetPosition.y = TotalTargetsExPreList[0].LastStandValidGroundHeight;

                PreSelectedTargetID = TotalTargetsExPreList[0].ID;
            }
            else
            {
                // Uniform index over the exclusion list, with the upper bound excluded.
                int RandomIndex = UnityEngine.Random.Range(0, TotalTargetsExPreList.Count);

                _targetIDStr = TotalTargetsExPreList[RandomIndex].IDStr;
                _targetPosition = TotalTargetsExPreList[RandomIndex].RootPosition;
                _targetPosition.y = TotalTargetsExPreList[RandomIndex].LastStandValidGroundHeight;

                // Overwrites the previous choice, so the next filtering pass sees this newly
                // chosen ID in PreSelectedTargetID.
                PreSelectedTargetID = TotalTargetsExPreList[RandomIndex].ID;
            }
        }
    }

    /// <summary>
    /// 圆范围内随机选取一个目标，有目标返回，无目标返回空
    /// </summary>
    /// <param name="_center"></param>
    /// <param name="_radius"></param>
    /// <param name="_isEnemy">true 代表列出敌方阵营目标</param>
    /// <param name="_hasTarget"></param>
    /// <param name="_targetIDStr"></param>
    /// <param name="_targetPosition"></param>
    public void RandomSelectTargetByCircle(
        UnityEngine.Vector2 _center,
        float _radius,
        bool _isAll,
        bool _isEnemy,
        bool _includeSelf,
        ref bool _hasTarget,
        ref string _targetIDStr,
        ref Vector3 _targetPosition)
    {
        // Resets the outputs so that the not-running and bad-radius exits return no target.
        _hasTarget = false;
        _targetIDStr = string.Empty;
        _targetPosition = Vector3.zero;
        if (!mSkillIsRunning) { return; }
        if (_radius <= 0) { return; }

        iCharacterControllerBaseInterface firstTarget = null;
        FilterTargetByCircle(
            _center,
            _radius,
            _isAll,
            _isEnemy,
            _includeSelf,
            ref firstTarget);

        // Draws from the full candidate list, with no preference between selected and unselected.
        if (TotalTargetsList.Count == 0)
        {
            return;
        }
        else
        {
            _hasTarget = true;
            if (TotalTargetsList.Count == 1)
            {
                _targetIDStr = TotalTargetsList[0].IDStr;
                _targetPosition = TotalTargetsList[0].RootPosition;
                _targetPosition.y = TotalTargetsList[0].LastStandValidGroundHeight;

                PreSelectedTargetID = TotalTargetsList[0].ID;
            }
            else
            {
                // Uniform index over every candidate. With Count 4 the index is 0 to 3.
                int RandomIndex = UnityEngine.Random.Range(0, TotalTargetsList.Count);

                _targetIDStr = TotalTargetsList[RandomIndex].IDStr;
                _targetPosition = TotalTargetsList[RandomIndex].RootPosition;
                _targetPosition.y = TotalTargetsList[RandomIndex].LastStandValidGroundHeight;

                PreSelectedTargetID = TotalTargetsList[RandomIndex].ID;
            }
        }
    }

    //--有效目标列表集合
    private Dictionary<ulong, iCharacterControllerBaseInterface> ValidSelectedTargetsDict
    {
        // Creates the dictionary on first access and keeps it in its field, so every later access
        // returns the same instance. Keys are ulong.
        get
        {
            if (mSkillValidSelectedTargetsDict == null)
            {
                mSkillValidSelectedTargetsDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
            }
            return mSkillValidSelectedTargetsDict;
        }
    }

    //--有效目标列表
    private List<iCharacterControllerBaseInterface> SelectedTargetsList
    {
        // Created on first access and then reused. Its contents persist between calls until the
        // list is changed elsewhere.
        get
        {
            if (mSkillSelectedTargetsList == null)
            {
                mSkillSelectedTargetsList = new List<iCharacterControllerBaseInterface>();
            }
            return mSkillSelectedTargetsList;
        }
    }

    //--无效目标列表
    private List<iCharacterControllerBaseInterface> UnSelectedTargetsList
    {
        // Lazily created and reused like the other lists. The pickers read it after
        // FilterTargetByCircle runs.
        get
        {
            if (mSkillUnSelectedTargetsList == null)
            {
                mSkillUnSelectedTargetsList = new List<iCharacterControllerBaseInterface>();
            }
            return mSkillUnSelectedTargetsList;
        }
    }

    //--全部目标列表
    private List<iCharacterControllerBaseInterface> TotalTargetsList
    {
        // Lazily created and reused. RandomSelectTargetByCircle draws from this list.
        get
        {
            if (mSkillTotalTargetsList == null)
            {
                mSkillTotalTargetsList = new List<iCharacterControllerBaseInterface>();
            }
            return mSkillTotalTargetsList;
        }
    }

    //--全部目标列表，并且排除上次选取的
    private List<iCharacterControllerBaseInterface> TotalTargetsExPreList
    {
        // Lazily created and reused. RandomSelectTargetExclusivePreSelectedByCircle draws only
        // from this list.
        get
        {
            if (mSkillTotalTargetsExPreList == null)
            {
                mSkillTotalTargetsExPreList = new List<iCharacterControllerBaseInterface>();
            }
            return mSkillTotalTargetsExPreList;
        }
    }
}
