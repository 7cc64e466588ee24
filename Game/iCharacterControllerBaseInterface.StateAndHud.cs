/*
 * Answers what a character controller may do right now and keeps its manual/AI mode, visibility
 * and head-bar display in step with that. Most command gates are derived from the single `STATE`
 * value. Many state checks also read `AcitvedFsmController`, and with no FSM the idle checks
 * report true while the knock and buff checks report false. The pairs `Hidden`/`Show` and
 * `UIHidden`/`UIShow` share `HidenState`, `UIHiddenState` and `mActivedGameObject`, so showing
 * restores exactly what hiding turned off. HUD setters return early for battle beasts and hero
 * guardians, and hit events reach `HitedReceiverAgent` only while the character is active and
 * alive.
 */
using System;
using UnityEngine;


public abstract partial class iCharacterControllerBaseInterface : iManagedObjectInterface
{
    #region 渴홈뱀덜
    public virtual void AI_Enter_MOVE()
    {

    }

    public virtual void AI_Enter_EXCEPTION()
    {
    }

    /// <summary>
    /// Ignores an attacker ID of 0, then notifies the AI only while the character is alive, active
    /// and has an AI. It passes this character's own `ID` so the AI knows which friend was hit.
    /// </summary>
    public void AIEventFriendHited(UInt64 attackerID)
    {
        if (attackerID == 0)
        {
            return;
        }

        if (!IsDead && IsActived && AI != null)
        {
            AI.AIEventFriendHited(ID, attackerID);
        }
    }
    /// <summary>
    /// Uses the same guard as `AIEventFriendHited`, but forwards only the attacker ID, because the
    /// local player is the implied target.
    /// </summary>
    public void AIEventLocalPlayerHited(UInt64 attackerID)
    {
        if (attackerID == 0)
        {
            return;
        }

        if (!IsDead && IsActived && AI != null)
        {
            AI.AIEventLocalPlayerHited(attackerID);
        }
    }

    public virtual void AIEventHostHited(UInt64 attackerID){ }
    public virtual void StartManualCommand()
    {
    }

    public virtual void StopManualCommand()
    {
    }

    public virtual void BossHited(Vector3 Position, UInt64 bossID)
    {
    }

    public virtual void AutoCommand()
    {
    }

    
    public virtual void LevelUp()
    {
    }
    #endregion

    #region 嶺젯
    /// <summary>
    /// Turning the controller off also resets the state machine and the forward-move controller. If
    /// `MainControllerObject` is null, the setter does nothing at all and `STATE` stays unchanged,
    /// and the getter reports false.
    /// </summary>
    public bool MainControllerState
    {
        set
        {
            if (MainControllerObject != null)
            {
                if (!value)
                {
                    if (Entity != null)
                    {
                        // This must run before `STATE` is set to `NOEXEC` below, because
                        // `BuffControlState` reads `STATE == BUFF`. Checking afterwards would
                        // never report the broken buff control to the entity.
                        if (BuffControlState)
                        {
                            Entity.BattleMasterBuffControlStateIsBroke();
                        }
                    }
                    STATE = ROLECONTROLSTATE.NOEXEC;
                    if (MasterForwardMoveController != null && MasterForwardMoveController.enabled)
                    {
                        MasterForwardMoveController.enabled = false;
                    }
                }

                // `SetActive` is called only when the active flag actually differs, so repeated
                // sets with the same value have no side effect beyond the `STATE` reset above.
                if (MainControllerObject.activeSelf != value)
                {
                    MainControllerObject.SetActive(value);
                }
            }
        }
        get
        {
            if (MainControllerObject != null)
            {
                return MainControllerObject.activeSelf;
            }
            return false;
        }
    }

    public void StartBuffScaleEffect()
    {
        // No scale effect starts while the controller is not processing commands.
        if (!ProcessCommand)
        {
            return;
        }
        if (ScaleEffectController != null)
        {
            ScaleEffectController.StartBuffScaleEffect();
        }
    }

    public virtual void EnterMovieControl()
    {

    }

    public virtual void ExitMovieControl()
    {

    }

    public virtual void PlayAction(string actionName)
    {

    }

    public virtual void CrossFadeAction(string actionName, float transitionDurationm, float normalizedTime)
    {
    }

    public virtual void CrossFadeTurnLeftAction()
    {

    }
    public virtual void CrossFadeTurnRightAction()
    {

    }
    public virtual void CrossFadeIDLEAction()
    {

    }

    public bool EntityMoveAction
    {
        get
        {
            // True only for the three movement states: `MOVE`, `MANUALMOVE` and `FREEMANUALMOVE`.
            if (STATE == ROLECONTROLSTATE.MOVE || STATE == ROLECONTROLSTATE.MANUALMOVE ||
                STATE == ROLECONTROLSTATE.FREEMANUALMOVE)
            {
                return true;
            }

            return false;
        }
    }

    public bool CanPublishBuffControlCommand
    {
        get
        {
            // `&&` binds tighter than `||`, so `SKILL` qualifies only when `MasterSkillType` is a
            // big or a normal spell type, while the other listed states qualify unconditionally.
            // Example: `STATE == SKILL` with any other skill type gives false. Everything is
            // further gated by `AvailableTarget`.
            return AvailableTarget && (IDLE || STATE == ROLECONTROLSTATE.SKILL && (SkillControllerContextConfigData.IsBigSpellType(MasterSkillType)
                || SkillControllerContextConfigData.IsNormalSpellType(MasterSkillType))
                || STATE == ROLECONTROLSTATE.KNOCKSTANDPOSE || STATE == ROLECONTROLSTATE.MOVE || STATE == ROLECONTROLSTATE.ACTION || STATE == ROLECONTROLSTATE.FREEMANUALMOVE);

        }
    }

    public bool CanExecControlBuff
    {
        get
        {
            return STATE == ROLECONTROLSTATE.BUFF;
        }
    }

    /// <summary>
    /// Alias of `CanExecControlBuff`: true only in the exact `BUFF` state, not in its waiting
    /// variants, which `BUFF` covers instead.
    /// </summary>
    public bool BuffControlState
    {
        get
        {
            return CanExecControlBuff;
        }
    }

    public bool CanExecFireSkillCommand
    {
        get
        {

            // Excludes every knock state except `KNOCKSTANDPOSE`, and excludes buff states.
            // Because `IDLE` is true when no FSM is active, without an FSM this reduces to
            // `AvailableSkiller`.
            return AvailableSkiller && (IDLE || STATE == ROLECONTROLSTATE.SKILL
                || STATE == ROLECONTROLSTATE.KNOCKSTANDPOSE
                || STATE == ROLECONTROLSTATE.MOVE || STATE == ROLECONTROLSTATE.ACTION || STATE == ROLECONTROLSTATE.FREEMANUALMOVE);
        }
    }

    public bool CanExecSpecialFireSkillCommand
    {
        get
        {
            // Wider than `CanExecFireSkillCommand`: it also accepts `BUFF` and normal `KNOCK`, but
            // still not `HEAVYKNOCK` or the waiting states.
            return AvailableSkiller && (IDLE || STATE == ROLECONTROLSTATE.BUFF
                || STATE == ROLECONTROLSTATE.KNOCK || STATE == ROLECONTROLSTATE.SKILL
                || STATE == ROLECONTROLSTATE.KNOCKSTANDPOSE
                || STATE == ROLECONTROLSTATE.MOVE || STATE == ROLECONTROLSTATE.ACTION || STATE == ROLECONTROLSTATE.FREEMANUALMOVE);
        }
    }

    public bool RemoteSlaveCanExecAoYiSkillCommand
    {
        get
        {
            // The widest skill gate in this file: it additionally admits `HEAVYKNOCK` and
            // `MANUALMOVE`.
            return AvailableSkiller && (IDLE || STATE == ROLECONTROLSTATE.KNOCK || STATE == ROLECONTROLSTATE.MOVE || STATE == ROLECONTROLSTATE.SKILL || STATE == ROLECONTROLSTATE.ACTION || STATE == ROLECONTROLSTATE.FREEMANUALMOVE ||
                STATE == ROLECONTROLSTATE.HEAVYKNOCK || STATE == ROLECONTROLSTATE.KNOCKSTANDPOSE || STATE == ROLECONTROLSTATE.MANUALMOVE);
        }
    }


    public bool CanExecFireSpiritBeastSkillCommand
    {
        get
        {
            // Ignores `STATE` entirely, so spirit beast skills depend only on `AvailableSkiller`.
            return AvailableSkiller;
        }
    }

    public virtual bool IsSpiritBeastEntity
    {
        get
        {
            return false;
        }
    }
    public bool CanExecAISkillCommand
    {
        get
        {
            // The narrowest skill gate: it allows only idle, move and action states, so AI skills
            // never interrupt a running skill, knock or buff.
            return AvailableSkiller && (IDLE || STATE == ROLECONTROLSTATE.MOVE || STATE == ROLECONTROLSTATE.ACTION);
        }
    }

    public virtual bool BattleEntityCanExecControlTypeSkill
    {
        get
        {
            return true;
        }
    }

    public bool CanExecControlTypePassiveSkillCommand
    {
        get
        {
            // Identical to `CanExecFireSkillCommand` except that `BUFF` is also accepted.
            return AvailableSkiller && (IDLE || STATE == ROLECONTROLSTATE.SKILL
                || STATE == ROLECONTROLSTATE.KNOCKSTANDPOSE
                || STATE == ROLECONTROLSTATE.MOVE || STATE == ROLECONTROLSTATE.ACTION
                || STATE == ROLECONTROLSTATE.BUFF || STATE == ROLECONTROLSTATE.FREEMANUALMOVE);
        }
    }
 



    public bool IDLE
    {
        get
        {
            // `IDLEKNOCK` counts as idle here. With no active FSM the character reads as idle,
            // which opens every gate above that includes `IDLE`.
            if (AcitvedFsmController != null)
            {
                return STATE == ROLECONTROLSTATE.IDLE || STATE == ROLECONTROLSTATE.IDLEKNOCK;
            }
            return true;
        }
    }

    public bool IsActionState
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                // `IDLE` plus `ACTION`. Like `IDLE`, it is true when no FSM is active.
                return STATE == ROLECONTROLSTATE.IDLE || STATE == ROLECONTROLSTATE.IDLEKNOCK || STATE == ROLECONTROLSTATE.ACTION;
            }
            return true;
        }
    }

    public bool RealIDLE
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                // The strict form of `IDLE`: it excludes `IDLEKNOCK`.
                return STATE == ROLECONTROLSTATE.IDLE;
            }
            return true;
        }
    }

    public bool SkillState
    {
        get
        {
            // Covers a running skill and one waiting to execute. Unlike most neighbours, it does
            // not check for an FSM.
            return STATE == ROLECONTROLSTATE.SKILL || STATE == ROLECONTROLSTATE.WAITEXECSKILL;
        }
    }

    public SkillControllerContextConfigData.SkillType MasterSkillType
    {
        get
        {
            return MasterExecuteControlSkillType;
        }
        set
        {
            MasterExecuteControlSkillType = value;
        }
    }

    public string EntityMoveAnimation
    {
        get
        {
            // Chooses between two entries of the shared Mecanim state-name table according to the
            // character config's `m_bIsRun` flag.
            if (BattleEntityConfig.m_bIsRun)
            {
                return MecanimaControlParameter.MecanimaState_Name[9];
            }
            return MecanimaControlParameter.MecanimaState_Name[26];
        }
    }

    public bool KnockState
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                // Includes both knock strengths and their waiting-to-execute states. It is false
                // when there is no FSM, which is the opposite default from `IDLE`.
                return STATE == ROLECONTROLSTATE.KNOCK || STATE == ROLECONTROLSTATE.HEAVYKNOCK || STATE == ROLECONTROLSTATE.WAITEXECKNOCK || STATE == ROLECONTROLSTATE.WAITEXECHEAVYKNOCK;
            }
            return false;
        }
    }

    public bool HeavyKnockState
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                // `HeavyKnockState` and `NormalKnockState` split `KnockState` into two disjoint
                // halves.
                return STATE == ROLECONTROLSTATE.HEAVYKNOCK || STATE == ROLECONTROLSTATE.WAITEXECHEAVYKNOCK;
            }
            return false;
        }
    }

    public bool NormalKnockState
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                return STATE == ROLECONTROLSTATE.KNOCK || STATE == ROLECONTROLSTATE.WAITEXECKNOCK;
            }
            return false;
        }
    }

    public bool BUFF
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                // Broader than `CanExecControlBuff`: this also counts buffs waiting to execute or
                // waiting for release.
                return STATE == ROLECONTROLSTATE.BUFF || STATE == ROLECONTROLSTATE.WAITEXECBUFF || STATE == ROLECONTROLSTATE.WAITBUFFRELEASE;
            }
            return false;
        }
    }

    public bool SkillCanExec
    {
        get
        {
            // Checks run in order, and the first failing one wins. The character needs a target,
            // an existing and active `MainController` (not `MainControllerObject`), an FSM, and
            // must be in no knock or buff state.
            if (!AvailableTarget)
            {
                return false;
            }

            if (MainController == null)
            {
                return false;
            }
            if (!MainController.activeSelf)
            {
                return false;
            }
            if (AcitvedFsmController == null)
            {
                return false;
            }
            if (KnockState || BUFF)
            {
                return false;
            }

            return true;
        }
    }

    public string GetFsmState()
    {
        if (AcitvedFsmController != null)
        {
            // Builds a debug label of the form "FsmName - ActiveStateName". It gives an empty
            // string without an FSM.
            return AcitvedFsmController.FsmName + " - " + AcitvedFsmController.ActiveStateName;
        }
        return string.Empty;
    }

    public bool FreeManualMoveState
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                return STATE == ROLECONTROLSTATE.FREEMANUALMOVE;
            }
            return false;
        }
    }

    public bool IngoreFreeManualMoveCommand
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                // Ignores the command in knock, heavy-knock and buff states, in every waiting
                // state and in `NOEXEC`. A running `SKILL` falls to the default and does not
                // ignore it, while `WAITSKILLRELEASE` does. With no FSM the command is always
                // ignored.
                switch (STATE)
                {
                    case ROLECONTROLSTATE.KNOCK:
                    case ROLECONTROLSTATE.BUFF:
                    case ROLECONTROLSTATE.HEAVYKNOCK:
                    case ROLECONTROLSTATE.WAITEXECKNOCK:
                    case ROLECONTROLSTATE.WAITEXECSKILL:
                    case ROLECONTROLSTATE.WAITEXECBUFF:
                    case ROLECONTROLSTATE.WAITEXECHEAVYKNOCK:
                    case ROLECONTROLSTATE.WAITBUFFRELEASE:
                    case ROLECONTROLSTATE.WAITSKILLRELEASE:
                    case ROLECONTROLSTATE.NOEXEC:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
            return true;
        }
    }

    public bool SkillAimStage
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                return STATE == ROLECONTROLSTATE.SKILLAIMTARGET;
            }
            return false;
        }
    }

    public bool HitDownIdleAction
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                // Asks the FSM whether its active state matches the hit-down idle action state,
                // rather than reading `STATE`.
                return FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HitDownIdleActionState);
            }
            return false;

        }
    }

    public bool LocalPlayer
    {
        get
        {
            return mIsLocalPlayer;
        }
        set
        {
            mIsLocalPlayer = value;
            // The flag is mirrored into `PositionSyncAgent`, so that agent must exist before this
            // setter runs.
            PositionSyncAgent.mIsLocalPlayer = value;
        }
    }
    #endregion

    #region AI왠닸
    public bool MainCityMode
    {
        get
        {
            return mIsMainCityMode;
        }

        set
        {
            // The mode hook runs on every assignment, even when the value is unchanged, so
            // repeated sets re-run `SwitchToMainCityMode` or `SwitchToChallengeMode`.
            mIsMainCityMode = value;

            if (value)
            {
                SwitchToMainCityMode();
            }
            else
            {
                SwitchToChallengeMode();
            }
        }
    }

    public bool Auto
    {
        get
        {
            // Auto play needs both the global auto-play switch and manual control on this
            // character.
            return ManualAutoPlayModuleManager.AutoPlay && Manual;
        }
        set
        {
            // Nothing is stored. Assigning false only stops a move in progress through
            // `TerminateMove_AICommand`, and assigning true has no effect.
            if (!value)
            {
                if (IsMove)
                {
                    TerminateMove_AICommand();
                }
            }
        }
    }

    public bool Manual
    {
        get
        {
            return mIsManualControl;
        }
        set
        {
            if (value)
            {
                // Both branches act only on a real transition. This matters because
                // `ModManualControllerValue` adds or subtracts a bonus, and repeated sets would
                // otherwise stack it.
                if (!mIsManualControl)
                {
                    // The flag is set before `SwitchToManualControl` runs, while the disable
                    // branch clears it only after `SwitchToAIControl`. So both hooks see the flag
                    // as true.
                    mIsManualControl = true;
                    SwitchToManualControl();
                    ModManualControllerValue(true);
                    if (JoyController != null)
                    {
                        // The joystick stays off when local manual input is globally disabled,
                        // even though the character is now under manual control.
                        if (GameWorld.DisableLocalManualInput)
                        {
                            JoyController.enabled = false;
                        }
                        else
                        {
                            JoyController.enabled = true;
                        }
                    }

                    if (Entity != null)
                    {
                        // Registers this controller as the manual one for the entity ID with the
                        // guardian dispatch module.
                        BattleGuardianEntityDispatchModule.BindManualEntity(Entity.ID, this);
                    }
                }

            }
            else
            {
                if (mIsManualControl)
                {
                    SwitchToAIControl();
                    ModManualControllerValue(false);

                    if (JoyController != null)
                    {
                        JoyController.enabled = false;
                    }
                    mIsManualControl = false;
                }
            }

            // `Entity.Manual` is updated on every assignment when the entity verifies, even when
            // local state did not change.
            if (VerifyEntity)
            {
                Entity.Manual = value;
            }
        }
    }

    void ModManualControllerValue(bool bAdd)
    {
        // Both the add and the remove paths are skipped in the online GVs-boss mode, so no bonus
        // is applied or removed there.
        if (GameWorld.Instance.IsOnlineGVsBossMode())
        {
            return;
        }
        if (Entity != null)
        {
            // The `Benefits` entry is looked up by the entity's template ID. Its `AddValue` is
            // applied to the attribute named by `PropertyName`, and later subtracted by the same
            // amount. Example: `AddValue` 50 gives +50 on manual enable and -50 on disable,
            // netting zero.
            Benefits tb = ViSealedXMLHashDB<Benefits,BenefitCollect>.GetData(Entity.TemplateID);
            if (tb != null)
            {
                if (bAdd)
                {
                    Entity.ModValue(AttributeList.GetType(tb.PropertyName), tb.AddValue);
                    // Only the add path shows floating warning text, placed at the `TOP` (damage)
                    // dummy point.
                    Vector3 pos = GetDummyPoint(FutterTextType.TOP);
                    DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WarningText, pos, UICommon.GetTextName(tb.PropertyLocalID),
                        null);
                    

                }
                else
                {
                    Entity.ModValue(AttributeList.GetType(tb.PropertyName), -tb.AddValue);
                }
            }
        }
    }

    public virtual void SwitchToManualControl()
    {
        
    }

    public virtual void SwitchToAIControl()
    {

    }

    public virtual void SwitchToMainCityMode()
    {

    }

    public virtual void SwitchToChallengeMode()
    {

    }
    public bool IsMove
    {
        get
        {
            // Movement state comes from the position sync agent, not from `STATE`.
            return PositionSyncAgent.Moving;
        }
    }

    public void StopMove()
    {
        PositionSyncAgent.StopMove();
    }
    #endregion

    #region 쉔匡뵨渴놔잿넋；
    public bool IsHidenState
    {
        get
        {
            return HidenState;
        }
    }


    public void Hidden()
    {
        if (HidenState)
        {
            return;
        }
        ProcessHidden();

    }

    public void Show()
    {
        if (!HidenState)
        {
            return;
        }
        ProcessShow();

    }

    /// <summary>
    /// If gameplay already hid the character, this only records a UI hide request. Example:
    /// `Hidden` then `UIHidden` sets `UIHiddenState`, and a later `UIShow` just clears that flag,
    /// leaving the character hidden. If the character was visible, it is hidden normally and
    /// `UIShow` shows it again.
    /// </summary>
    public void UIHidden()
    {
        if (HidenState)
        {
            UIHiddenState = true;
            return;
        }
        ProcessHidden();
    }

    public void UIShow()
    {
        if (!HidenState)
        {
            return;
        }

        // A pending UI-only hide request is consumed here instead of showing the character.
        if (UIHiddenState)
        {
            UIHiddenState = false;
            return;
        }

        ProcessShow();
    }

    /// <summary>
    /// Must not run while already hidden. The list is cleared first, and a second pass finds
    /// nothing active, so `ProcessShow` would then restore nothing. `Hidden` and `UIHidden` guard
    /// against this.
    /// </summary>
    public virtual void ProcessHidden()
    {

        mActivedGameObject.Clear();

        // When sub-root nodes exist, only they are toggled. Otherwise renderers, the projector and
        // the wing and rider link nodes are toggled individually.
        if (SubRootNodes != null)
        {
            for (int i = 0; i < SubRootNodes.Length; i++)
            {
                GameObject node = SubRootNodes[i];
                // Only objects that are currently active are disabled and recorded, so showing
                // again leaves objects that were already inactive untouched.
                if (node != null && node.activeSelf)
                {
                    node.SetActive(false);
                    mActivedGameObject.Add(node);
                }
            }
        }
        else
        {
            if (mRenderObjectList.Count > 0)
            {
                for (int i = 0; i < mRenderObjectList.Count; i++)
                {
                    if (mRenderObjectList[i].gameObject.activeSelf)
                    {
                        mActivedGameObject.Add(mRenderObjectList[i].gameObject);
                        mRenderObjectList[i].gameObject.SetActive(false);
                    }
                }
            }

            if (ProjectorController != null && ProjectorController.activeSelf)
            {
                mActivedGameObject.Add(ProjectorController);
                ProjectorController.SetActive(false);
            }

            // The wing and rider link nodes are skipped when they are the `Root` object itself, so
            // hiding never deactivates the root.
            if (mJewelryWingLinkNode != null && mJewelryWingLinkNode.gameObject != Root && mJewelryWingLinkNode.gameObject.activeSelf)
            {
                mJewelryWingLinkNode.gameObject.SetActive(false);
                mActivedGameObject.Add(mJewelryWingLinkNode.gameObject);

            }
            if (mRiderLinkNode != null && mRiderLinkNode.gameObject != Root && mRiderLinkNode.gameObject.activeSelf)
            {
                mRiderLinkNode.gameObject.SetActive(false);
                mActivedGameObject.Add(mRiderLinkNode.gameObject);
            }
        }


        HidenState = true;
    }

    public virtual void ProcessShow()
    {
        if (!HidenState)
        {
            return;
        }

        // Reactivates exactly the objects recorded by `ProcessHidden`, then empties the list for
        // the next cycle.
        if (mActivedGameObject.Count > 0)
        {
            for (int i = 0; i < mActivedGameObject.Count; i++)
            {
                mActivedGameObject[i].SetActive(true);
            }
            mActivedGameObject.Clear();
        }

        // For an equipped rider, one of two action names is replayed, depending on whether the
        // character is currently moving.
        if (EquipRider && mBindRider != null)
        {
            if (IsMove)
            {
                mBindRider.PlayAction(MecanimaControlParameter.MecanimaState_Name[36]);
            }
            else
            {
                mBindRider.PlayAction(MecanimaControlParameter.MecanimaState_Name[35]);
            }
        }

        HidenState = false;
        // A full show also cancels any pending UI-only hide request.
        UIHiddenState = false;
    }

    public void GetDummyPositionAndEuler(string _DummyObjectName, Vector3 _offset, bool _isGround, ref Vector3 _position, ref Vector3 _eulerAngle)
    {
        // An empty name returns with both ref outputs unchanged, so callers keep their previous
        // values.
        if (string.IsNullOrEmpty(_DummyObjectName)) return;

        GameObject dummyObject = GetDummyObject(_DummyObjectName);

        // `CalcHelper` is used as a shared scratch transform. Its position is set to the dummy,
        // its local rotation is zeroed, and then the offset is added in its parent's space.
        CalcHelper.position = dummyObject.transform.position;
        CalcHelper.localEulerAngles = Vector3.zero;
        CalcHelper.localPosition += _offset;

        _position = CalcHelper.position;
        if (_isGround)
        {
            // Ground mode replaces the height with the navigation ground height plus the offset's
            // y. Example: a ground height of 3 and `offset.y` of 1.5 give y = 4.5.
            _position.y = NavigationCommon.GetGroundHeight(_position.x, _position.z) + _offset.y;

        }
        // With local euler angles zeroed, this world euler equals the rotation of `CalcHelper`'s
        // parent.
        _eulerAngle = CalcHelper.eulerAngles;
    }

    public void GetDummyPositionAndEuler(string _DummyObjectName, Vector3 _offset, bool _isGround, ref Vector3 _position,
        ref Quaternion _dummyRotation, ref Quaternion _hostRotation)
    {
        // Host rotation is written before the empty-name check, so it is filled even when the
        // other outputs are left unchanged.
        _hostRotation = Root.transform.rotation;
        if (string.IsNullOrEmpty(_DummyObjectName)) return;

        GameObject dummyObject = GetDummyObject(_DummyObjectName);

        CalcHelper.position = dummyObject.transform.position;
        CalcHelper.localEulerAngles = Vector3.zero;
        CalcHelper.localPosition += _offset;

        _position = CalcHelper.position;
        if (_isGround)
        {
            _position.y = NavigationCommon.GetGroundHeight(_position.x, _position.z) + _offset.y;

        }
        if (dummyObject != null)
        {
            _dummyRotation = dummyObject.transform.rotation;
        }

    }

    public void ShowCharacterStickEffect(string _effectName)
    {
        if (string.IsNullOrEmpty(_effectName)) return;
        // Unknown effect names are ignored, and `SetActive` is called only when the active state
        // would change.
        if (mCharacterStickEffectObjectDict.ContainsKey(_effectName))
        {
            GameObject effObj = mCharacterStickEffectObjectDict[_effectName];
            if (!effObj.activeSelf)
            {
                effObj.SetActive(true);
            }
        }
    }

    public void HideCharacterStickEffect(string _effectName)
    {
        if (string.IsNullOrEmpty(_effectName)) return;
        if (mCharacterStickEffectObjectDict.ContainsKey(_effectName))
        {
            GameObject effObj = mCharacterStickEffectObjectDict[_effectName];
            if (effObj.activeSelf)
            {
                effObj.SetActive(false);
            }
        }
    }

    public void ShowAllLQEffects()
    {
        // Activates every low-quality effect object that is not already active.
        if (mEffectLqObjectList.Count > 0)
        {
            for (int i = 0; i < mEffectLqObjectList.Count; i++)
            {
                GameObject effObj = mEffectLqObjectList[i];
                if (!effObj.activeSelf)
                {
                    effObj.SetActive(true);
                }
            }
        }
    }

    public void ShowLQEffect(string _effectName)
    {
        if (string.IsNullOrEmpty(_effectName)) return;
        // Same lookup-and-toggle pattern as the stick effects, but on the low-quality effect
        // dictionary.
        if (mEffectLqObjectDict.ContainsKey(_effectName))
        {
            GameObject effObj = mEffectLqObjectDict[_effectName];
            if (!effObj.activeSelf)
            {
                effObj.SetActive(true);
            }
        }
    }

    public void HideAllLQEffects()
    {
        DeactiveAllLQEffects();
    }

    public void HideLQEffect(string _effectName)
    {
        if (string.IsNullOrEmpty(_effectName)) return;
        if (mEffectLqObjectDict.ContainsKey(_effectName))
        {
            GameObject effObj = mEffectLqObjectDict[_effectName];
            if (effObj.activeSelf)
            {
                effObj.SetActive(false);
            }
        }
    }

    public bool HasDummyObject(string _DummyObjectName)
    {
        // Null or empty names report false without querying the dictionary.
        if (string.IsNullOrEmpty(_DummyObjectName))
        {
            return false;
        }
        return mDummyObjectDict.ContainsKey(_DummyObjectName);
    }

    public GameObject GetDummyObject(string _DummyObjectName)
    {
        // Unregistered names fall back to the character root object, so `GetDummyPoint` and
        // similar callers still get a position for a missing dummy.
        if (mDummyObjectDict.ContainsKey(_DummyObjectName))
        {
            return mDummyObjectDict[_DummyObjectName];
        }
        return mCharacterRootGameObjectRef;

    }



    private bool _IsEnemyServant(UInt64 id)
    {
        return LocalPlayerControler.Instance.IsEnemyHero(id);
    }

    void InitIndicator()
    {
        // Battle beasts and hero guardians never show an indicator.
        if (IsBattleBeast || IsHeroGuardian)
        {
            HideIndicator();
            return;
        }

        
        switch (Camp)
        {
            // Local enemies get no indicator in arena spaces, and otherwise use the story rule.
            // This case returns and skips the type switch below.
            case LocalEntityCamp.Camp_LocalEnemy:
                {
                    if (GameWorld.Instance.IsArenaSpace())
                    {
                        HideIndicator();
                    }
                    else
                    {
                        InitEnemyIndicatorInStorySpace();
                    }
                    return;
                }
            default:
                {
                    break;
                }
        }

        // For other camps, elite monsters get a red indicator and heroes get a green one only when
        // this character is the player. Other types leave the indicator as it is.
        switch (BattleEntityConfig.ChararcterType)
        {
            case CharacterConfigDefine.MonsterType.MonsterType_Elite:
                {
                    ShowIndicator(Color.red);
                    break;
                }
            case CharacterConfigDefine.MonsterType.MonsterType_Hero:
                {

                    if (LocalPlayerControler.Instance.IsPlayer(mCharacterID))
                    {
                        ShowIndicator(Color.green);

                    }
                    break;
                }
        }
    }

    private void InitEnemyIndicatorInStorySpace()
    {
        // Only elite enemies keep a red indicator in story spaces, and every other type hides it.
        switch (BattleEntityConfig.ChararcterType)
        {
            case CharacterConfigDefine.MonsterType.MonsterType_Elite:
                {
                    ShowIndicator(Color.red);
                    break;
                }
            default:
                {
                    HideIndicator();
                    break;
                }
        }
    }

    void InitBloodBar()
    {
        if (BattleEntityConfig.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_MainCityNPC)
        {
            return;
        }
    }

    public RoleHeadBar RoleHeadbar
    {
        get
        {
            return mRoleHeadbar;
        }
    }
    void InitRoleHeadBar()
    {
        if (IsBattleBeast || IsHeroGuardian)
        {
            return;
        }

        // Reuses an existing `RoleHeadBar` on the root object or adds one. ID and blood dummy are
        // set before `Creater`, and the camp is set after it.
        mRoleHeadbar = mCharacterRootGameObjectRef.GetComponent<RoleHeadBar>();
        if (mRoleHeadbar == null)
        {
            mRoleHeadbar = mCharacterRootGameObjectRef.AddComponent<RoleHeadBar>();
        }
        mRoleHeadbar.CharacterID = ID;
        mRoleHeadbar.mBloodDummyObject = mBloodDummyObjectRef;
        mRoleHeadbar.Creater();
        mRoleHeadbar.RoleCampType = Camp;

        // Enemy servants keep the head bar but skip the role-type assignment below.
        if (_IsEnemyServant(mCharacterID))
        {
            return;
        }

        // `RoleType` is set from the character config only for camps other than local player,
        // local hero and local neutral.
        switch (Camp)
        {
            case LocalEntityCamp.Camp_LocalPlayer:
                {
                    break;
                }
            case LocalEntityCamp.Camp_LocalHero:
                {
                    break;
                }
            case LocalEntityCamp.Camp_LocalNeutral:
                {
                    break;
                }
            default:
                {
                    RoleHeadbar.RoleType = BattleEntityConfig.ChararcterType;
                    break;
                }
        }
    }

    public void SetElement(Int32 type)
    {
        // Beasts and guardians return before `mElement` is stored, so their element stays
        // unrecorded.
        if (IsBattleBeast || IsHeroGuardian)
        {
            return;
        }
        if (RoleHeadbar != null)
        {
            RoleHeadbar.JobType = type;
            
        }
        mElement = type;

    }

    public void HideHP(bool bActive)
    {
        if (IsBattleBeast || IsHeroGuardian)
        {
            return;
        }
        if (RoleHeadbar != null)
        {
            // The argument is inverted: true hides the bar. `mBornStateShowHPFlag` records the
            // opposite value.
            RoleHeadbar.SetActive(!bActive);
        }

        mHideHP = bActive;
        mBornStateShowHPFlag = !bActive;
    }

    public void SetCharacterName(string _name)
    {
        // The name is stored before the beast and guardian early return, so even those characters
        // remember it, although no UI is updated for them.
        mCharacterName = _name;
        if (IsBattleBeast || IsHeroGuardian)
        {
            return;
        }

        // Only the local player's name reaches the battle window and, when present, its HUD.
        if (LocalPlayer)
        {
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetRoleName(_name);
            }
            AllWndInstance.Instance.BattleWndInstance.SetCharacterName(_name);
        }

    }

    public void SetTitle(string title)
    {
    }

    public void SetHPActive(bool bActive)
    {
        if (IsBattleBeast || IsHeroGuardian)
        {
            return;
        }

        if (RoleHeadbar != null)
        {
            // Unlike `HideHP`, the argument is used directly: true shows the bar.
            RoleHeadbar.SetActive(bActive);
        }
    }

    public bool ActivedBuff
    {
        set
        {
        }
    }

    public void SetUIEffectParameter(int _value, int _max)
    {
    }

    public void SetMaxHP(int maxhp)
    {
        if (IsBattleBeast || IsHeroGuardian)
        {
            return;
        }
        if (RoleHeadbar != null)
        {
            RoleHeadbar.SetTotalHP(maxhp);
        }
        mCharacterMaxHP = maxhp;
        // Marks that a maximum HP has been received. The local player's maximum is also mirrored
        // to the battle window.
        mWithMaxHP = true;

        if (LocalPlayer)
        {
            AllWndInstance.Instance.BattleWndInstance.SetMaxHP(maxhp);
        }
    }

    public bool ShowBloodBar
    {
        get
        {
            if (IsBattleBeast || IsHeroGuardian)
            {
                return false;
            }
            if (RoleHeadbar != null)
            {
                // Visibility is read from the shared head-bar manager by `ID`, not from
                // `RoleHeadbar`. It is false when that manager's `UILogic` does not exist.
                if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic == null)
                {
                    return false;
                }
                return AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.GetActive(ID);
            }
            return false;
        }

        set
        {
            if (IsBattleBeast || IsHeroGuardian)
            {
                return;
            }

            if (RoleHeadbar != null && AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null)
            {
                AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.SetActive(ID, value);
            }
        }
    }

    public void SetHP(int hp)
    {
        if (IsBattleBeast || IsHeroGuardian)
        {
            return;
        }

        if (RoleHeadbar != null)
        {
            RoleHeadbar.SetCurrentHP(hp);
        }

        // The battle window receives the HP, keyed by character ID, for every non-beast,
        // non-guardian character, not only the local player.
        AllWndInstance.Instance.BattleWndInstance.SetHeroHP(mCharacterID, hp);
        mCharacterHP = hp;

        if (LocalPlayer && AllWndInstance.Instance.BattleWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetRoleHP(hp);
        }

    }

    public Vector3 GetDummyPoint(FutterTextType _kType)
    {
        // Each floating-text type maps to a named dummy, and missing dummies fall back to the root
        // through `GetDummyObject`. Unlisted types return the world origin.
        switch (_kType)
        {
            case FutterTextType.TOP:
                {
                    return GetDummyObject(mDamageDummyObjectName).transform.position;
                }
            case FutterTextType.RIGHT:
                {
                    return GetDummyObject(mTreatDummyObjectName).transform.position;
                }
            case FutterTextType.LEFT:
                {
                    return GetDummyObject(mNameDummyObjectName).transform.position;
                }
            default:
                {
                    return Vector3.zero;
                }
        }
    }

    public void HostImportSkillExportEvent(bool _isDamaged, Int32 _importValue, UInt64 _SkillerHostID)
    {
        // The three event forwarders share the same guard: events for inactive or dead characters
        // are dropped before reaching `HitedReceiverAgent`.
        if (!IsActived || IsDead) { return; }
        if (HitedReceiverAgent != null)
        {
            HitedReceiverAgent.HostImportSkillExportEvent(_isDamaged, _importValue, _SkillerHostID);
        }
    }

    public void HostImportBuffExportEvent(bool _isDamaged, Int32 _importValue, UInt64 _BuffMasterID)
    {
        if (!IsActived || IsDead) { return; }
        if (HitedReceiverAgent != null)
        {
            HitedReceiverAgent.HostImportBuffExportEvent(_isDamaged, _importValue, _BuffMasterID);
        }
    }

    public void BuffAbosorbHPEvent(int _BuffUniqueID, int _abosorbHPValue, bool _isSkillExport)
    {
        if (!IsActived || IsDead) { return; }
        if (HitedReceiverAgent != null)
        {
            HitedReceiverAgent.BuffAbosorbHPEvent(_BuffUniqueID, _abosorbHPValue, _isSkillExport);
        }
    }
    #endregion
}
