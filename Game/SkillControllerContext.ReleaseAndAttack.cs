/*
 * Manages a running skill's hold on its attacking character: the melee weapon hit window, weapon
 * visibility, skill animation, free mode, handing the attacker back, and area searches for
 * friendly and enemy targets. Most public entry points return at once unless mSkillIsRunning is
 * true and the skill still holds the attacker (mIsHasAttackerControl).
 * MasterForceSkillReleaseAttacker, ReleaseAttacker and ReleaseAttackerOnExit each undo what the
 * skill changed on the attacker, clear mIsHasAttackerControl and report the release; they differ
 * in their guards, in which target flags they restore and in the FSM event they send. The
 * targeting methods fill mSkillFriendTargetIDList or RoundAttackTargetList and queue a
 * TimeDispatcher timer with argument 1u, so hits are sent from a later callback, not during the
 * call. Delay* variants keep their parameters in a pooled DelayAttackAllTargetInRoundEventObject
 * and keep the timer ID in mUsedTimerIDList until the timer fires.
 */
using UnityEngine;
using System.Collections.Generic;
using XLua;


public partial class SkillControllerContext
    : iManagedObjectInterface
{
    #region Public Interface

    /// <summary>
    /// Opens a melee hit window on the attacker's weapon, either limited to one character (when
    /// _enableHitSpcialID is true) or open to any target. It needs a running skill that holds the
    /// attacker.
    /// </summary>
    public void EnableMeleeWeaponAttackObject(string _specialIDStr, bool _enableHitSpcialID, bool _enableHitFilter)
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mIsHasAttackerControl == false)
        {
            return;
        }
        // The filter flag is stored even when the special-ID branch below enables nothing, and it
        // stays set until DisableMeleeWeaponAttackObject resets it.
        this.mIsEnableHitTargetFilter = _enableHitFilter;
        // The recorded hits are cleared on every call, so each new window starts with no targets
        // marked as already hit.
        if (this.HitedTargetDict.Count > 0)
        {
            this.HitedTargetDict.Clear();
        }
        // In special-ID mode, an empty or invalid ID string enables nothing and leaves
        // mIsEnableWeaponAttackObject unchanged. A valid string is turned into the ulong character
        // ID, which is passed along with true.
        if (_enableHitSpcialID)
        {
            ulong specialID = 0;
            if (!string.IsNullOrEmpty(_specialIDStr)
                && cCharacterManager.ValidUniqueIDStr(_specialIDStr))
            {
                specialID = cCharacterManager.GetCharacterUlongIDFromStringID(_specialIDStr);
                mIsEnableWeaponAttackObject = true;
                mAttackerRef.EnableMeleeWeaponAttackObject(this.UniqueID, specialID, true);
            }
        }
        else
        {
            mIsEnableWeaponAttackObject = true;
            // With no special target, ID 0 is passed together with false, so the attacker is not
            // given a character ID to limit hits to.
            mAttackerRef.EnableMeleeWeaponAttackObject(this.UniqueID, 0, false);
        }
    }

    /// <summary>
    /// Resets the hit filter flag before the control check, so the flag is cleared even after the
    /// skill has given up the attacker. The weapon object itself is only turned off while control
    /// is held.
    /// </summary>
    public void DisableMeleeWeaponAttackObject()
    {
        this.mIsEnableHitTargetFilter = false;
        if (mIsHasAttackerControl == false)
        {
            return;
        }
        if (mIsHasAttackerControl)
        {
            mAttackerRef.DisableMeleeWeaponAttackObject();
            mIsEnableWeaponAttackObject = false;
        }
    }

    /// <summary>
    /// Shows the weapon and clears mIsSwicthOffWeapon. Unlike SwitchOffWeapon it also requires a
    /// running skill, so the weapon can still be hidden after the skill has stopped but not shown.
    /// </summary>
    public void SwicthOnWeapon()
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mIsHasAttackerControl == false)
        {
            return;
        }
        mIsSwicthOffWeapon = false;
        mAttackerRef.SwitchOnWeapon();
    }

    /// <summary>
    /// Hides the weapon and records this in mIsSwicthOffWeapon. It only needs attacker control.
    /// </summary>
    public void SwitchOffWeapon()
    {
        if (mIsHasAttackerControl == false)
        {
            return;
        }
        if (mIsHasAttackerControl)
        {
            mAttackerRef.SwitchOffWeapon();
            mIsSwicthOffWeapon = true;
        }
    }

    /// <summary>
    /// Plays the animation in the given action slot for this skill. It does nothing once the skill
    /// is not running, has lost the attacker, or is a death skill.
    /// </summary>
    public void PlaySkillAction(string _skillActionSlotName, float _speed, bool playOnce = true)
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mIsHasAttackerControl == false)
        {
            return;
        }
        if (this.IsDeadSkill)
        {
            return;
        }
        // On the first action of a run, any manual sequence action tagged with this skill's
        // UniqueID is stopped first. The flag is then cleared, so later actions in the same run
        // skip this step.
        if (mSkillIsFirstPlayActionFlag)
        {
            this.StopSkillActionManual();
            mSkillIsFirstPlayActionFlag = false;
        }
        // IsNormalSkill and UniqueID are passed along so the animation module can tell normal
        // attacks from other skills and can match actions to this context when
        // StopSkillActionManual is called.
        mAttackerRef.AnimationModuleAgent.PlayActionFromSkill(
                           _skillActionSlotName
                           , _speed
                           , this.IsNormalSkill
                           , playOnce
                           , this.UniqueID);
    }

    /// <summary>
    /// Returns the named dummy object from the attacker. When the skill is not running it returns
    /// the attacker's root object instead, whatever name is asked for.
    /// </summary>
    public GameObject GetDummyObjectFromAttacker(string dummobjectName)
    {
        if (mSkillIsRunning == false)
        {
            return mAttackerRef.Root;
        }
        if (mAttackerRef != null)
        {
            return mAttackerRef.GetDummyObject(dummobjectName);
        }
        return mAttackerRef.Root;
    }

    /// <summary>
    /// Fills _position and _eulerAngle from the named dummy on the attacker, with _offset and the
    /// _isGround flag passed along to the attacker.
    /// </summary>
    public void GetDummyPositionAndEulerFromAttacker(string dummyObjectName
                                                    , Vector3 _offset
                                                    , bool _isGround
                                                    , Vector3 _errorPosition
                                                    , ref Vector3 _position
                                                    , ref Vector3 _eulerAngle)
    {
        // Both outputs are preset before the call: _errorPosition and a zero rotation. If the
        // attacker's lookup does not write them, the caller gets these fallback values.
        _position = _errorPosition;
        _eulerAngle = Vector3.zero;
        mAttackerRef.GetDummyPositionAndEuler(dummyObjectName, _offset, _isGround, ref _position, ref _eulerAngle);
    }

    /// <summary>
    /// Turns on the attacker's FreeMode for this skill. SkillIsEnableFreeMode records that the
    /// skill did so, and the release paths use it to turn FreeMode off again.
    /// </summary>
    public void SkillEnableMasterFreeMode()
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mIsHasAttackerControl == false)
        {
            return;
        }
        // The attacker is changed only when the state changes, so calling this twice has no
        // further effect.
        if (SkillIsEnableFreeMode == false)
        {
            SkillIsEnableFreeMode = true;
            mAttackerRef.FreeMode = true;
        }
    }

    /// <summary>
    /// The reverse of SkillEnableMasterFreeMode. It only changes the attacker if this skill turned
    /// FreeMode on.
    /// </summary>
    public void SkillDisableMasterFreeMode()
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mIsHasAttackerControl == false)
        {
            return;
        }
        if (SkillIsEnableFreeMode)
        {
            SkillIsEnableFreeMode = false;
            mAttackerRef.FreeMode = false;
        }
    }

    /// <summary>
    /// Stops the manual sequence action that was started under this skill's UniqueID.
    /// PlaySkillAction calls it before the first action of a run.
    /// </summary>
    public void StopSkillActionManual()
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mIsHasAttackerControl == false)
        {
            return;
        }
        mAttackerRef.AnimationModuleAgent.StopSequenceActionManualFromSkill(this.UniqueID);
    }

    /// <summary>
    /// Has no running or control guard, so the release paths can call it while tearing down.
    /// TraceSkillTargetProcessFlag keeps StopTraceTarget from being called when no trace is active.
    /// </summary>
    public void StopTraceSkillTarget()
    {
        if (TraceSkillTargetProcessFlag)
        {
            mAttackerRef.StopTraceTarget();
            TraceSkillTargetProcessFlag = false;
        }
    }
    /// <summary>
    /// Hands the attacker back when a forced release is requested. The teardown is the same as
    /// ReleaseAttacker, except that the enemy-camp and owner-camp target flags are not restored
    /// here and a different FSM event is sent.
    /// </summary>
    public void MasterForceSkillReleaseAttacker()
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mIsHasAttackerControl == false)
        {
            return;
        }
        #region Destroy Process
        // Animation event notifications for this context are unregistered before any state is
        // reset, so events that arrive during teardown are not delivered to this context.
        HostSkillExecModule.UnregisterAnimationEventNotify(this);
        if (this.IsAutoPlayGhostEffect)
        {
            this.StopGhostEffect();
        }
        if (mWeaponTrailIsStart)
        {
            this.StopWeaponTrail();
        }
        if (NotifiyIsRegister)
        {
            SkillHPOpreation.UnRegister(mAttackerID, UniqueID);
            NotifiyIsRegister = false;
        }
        // This check repeats the guard above. Everything inside it restores attacker state that
        // the skill changed.
        if (mIsHasAttackerControl)
        {
            // A born skill may leave the attacker on a blocked cell; if so, it is moved to
            // mSkillTargetPosition. Then the born state is ended on both the character controller
            // and the game entity, and a boss appear effect is stopped if the attacker is a boss.
            if (mSkillControllerContextConfigDataRef.IsBornSkill)
            {
                if (NavigationCommon.IsBlock(mAttackerRef.RootPosition.x, mAttackerRef.RootPosition.z))
                {
                    SetAttackerPosition(mSkillTargetPosition);
                }
                mAttackerRef.BornState = false;
                var _gameEntity = GameEntityManager.Get(mAttackerID);
                if (_gameEntity != null)
                {
                    _gameEntity.EndBornSpell();
                }
                if (UIBattleWndDAL.Instance.IsBoss(mAttackerID))
                {
                    _StopBossAppearEffect();
                }
            }
            else
            {
                // For other skills, the synced position is reset only when the attacker stands on
                // a valid navigation grid cell.
                if (NavigationCommon.IsValidGrid(mAttackerRef.RootPosition.x, mAttackerRef.RootPosition.z))
                {
                    mAttackerRef.ResetSyncPosition();
                }
            }
            this.StopTraceSkillTarget();
            if (mDisableManualCommandFlag)
            {
                EnableManualSkillCommand();
            }
            // mIsHasAttackerControl is still true here because it is only cleared further down, so
            // this restores FreeMode whenever the skill turned it on.
            if (mIsHasAttackerControl
               && (SkillIsEnableFreeMode == true))
            {
                SkillIsEnableFreeMode = false;
                mAttackerRef.FreeMode = false;
            }
            if (mDisableSyncBossCameraPositionActionFlag)
            {
                mAttackerRef.DisableSyncBossCameraPositionAction = false;
                mDisableSyncBossCameraPositionActionFlag = false;
            }
            // Control is dropped before unregistering from animation and the exec module. Any of
            // these methods that are reentered from there will then return at their control guard.
            mIsHasAttackerControl = false;
            if (mSkillControllerContextConfigDataRef.mEnableAntiPushBack)
            {
                mAttackerRef.PositionSyncAgent.StopSkillAntiPushProcess();
            }
            // The order is: animation control, exec module, then the character's own skill slot.
            // Each of these uses a different key: the context ID, this object and the
            // SkillTemplate.
            mAttackerRef.AnimationModuleAgent.SkillUnregisterCharacterAnimationControl(this.mUniqueSkillControllerContextID);
            mSkillExecModuleAgentRef.ReleaseAttacker(this);
            mAttackerRef.SkillReleaseAttacker(this.SkillTemplate);

            // Sends the network release report (see SyncReportReleaseAttackerEvent). In most game
            // modes it returns without sending anything.
            SyncReportReleaseAttackerEvent();

            // The forced-release FSM event lets the skill state machine tell this path apart from
            // a normal ReleaseAttacker.
            SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Character_MasterForceRelease_Attacker);
            if (DisableManualCommandFlag)
            {
                mAttackerRef.ExecManualCommand = true;
                DisableManualCommandFlag = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Normal release of the attacker while the skill is still running. It does the full teardown,
    /// including restoring the two camp targetability flags, and ends by sending
    /// SkillEvent_Character_Release_Attacker.
    /// </summary>
    public void ReleaseAttacker()
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mIsHasAttackerControl == false)
        {
            return;
        }
        #region Destroy Process
        HostSkillExecModule.UnregisterAnimationEventNotify(this);
        if (this.IsAutoPlayGhostEffect)
        {
            this.StopGhostEffect();
        }
        if (mWeaponTrailIsStart)
        {
            this.StopWeaponTrail();
        }
        if (NotifiyIsRegister)
        {
            SkillHPOpreation.UnRegister(mAttackerID, UniqueID);
            NotifiyIsRegister = false;
        }
        if (mIsHasAttackerControl)
        {
            if (mSkillControllerContextConfigDataRef.IsBornSkill)
            {
                if (NavigationCommon.IsBlock(mAttackerRef.RootPosition.x, mAttackerRef.RootPosition.z))
                {
                    SetAttackerPosition(mSkillTargetPosition);
                }
                mAttackerRef.BornState = false;
                var _gameEntity = GameEntityManager.Get(mAttackerID);
                if (_gameEntity != null)
                {
                    _gameEntity.EndBornSpell();
                }
                if (UIBattleWndDAL.Instance.IsBoss(mAttackerID))
                {
                    _StopBossAppearEffect();
                }
            }
            else
            {
                if (NavigationCommon.IsValidGrid(mAttackerRef.RootPosition.x, mAttackerRef.RootPosition.z))
                {
                    mAttackerRef.ResetSyncPosition();
                }
            }
            this.StopTraceSkillTarget();
            if (mDisableManualCommandFlag)
            {
                EnableManualSkillCommand();
            }
            // If the skill made the attacker untargetable by either camp, it becomes targetable
            // again here, and the matching flag is cleared so the restore runs only once.
            if (mDisableAvailableToEnemyCamp)
            {
                mAttackerRef.AvailableTargetToEnemyCamp = true;
                mDisableAvailableToEnemyCamp = false;
            }
            if (mDisableAvailableToOwnerCamp)
            {
                mAttackerRef.AvailableTargetToOwnerCamp = true;
                mDisableAvailableToOwnerCamp = false;
            }
            if (mIsHasAttackerControl
               && (SkillIsEnableFreeMode == true))
            {
                SkillIsEnableFreeMode = false;
                mAttackerRef.FreeMode = false;
            }
            if (mDisableSyncBossCameraPositionActionFlag)
            {
                mAttackerRef.DisableSyncBossCameraPositionAction = false;
                mDisableSyncBossCameraPositionActionFlag = false;
            }
            // Cleared at this point for the same reason as in MasterForceSkillReleaseAttacker: the
            // unregister calls below run after control has already been dropped.
            mIsHasAttackerControl = false;
            if (mSkillControllerContextConfigDataRef.mEnableAntiPushBack)
            {
                mAttackerRef.PositionSyncAgent.StopSkillAntiPushProcess();
            }
            mAttackerRef.AnimationModuleAgent.SkillUnregisterCharacterAnimationControl(this.mUniqueSkillControllerContextID);
            mSkillExecModuleAgentRef.ReleaseAttacker(this);
            mAttackerRef.SkillReleaseAttacker(this.SkillTemplate);

            SyncReportReleaseAttackerEvent();
            // The FSM event is sent after the network report and before the manual command flag is
            // restored.
            SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Character_Release_Attacker);
            if (DisableManualCommandFlag)
            {
                mAttackerRef.ExecManualCommand = true;
                DisableManualCommandFlag = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Reports a release to the room server, but only in online GVsBoss mode and only for an
    /// attacker that is neither the local master nor in the local hero camp.
    /// OnlineBossModeForceRemoteMode must be on and the room must be connected. Any failed check
    /// returns silently.
    /// </summary>
    private void SyncReportReleaseAttackerEvent()
    {
        if (!GameWorld.Instance.IsOnlineGVsBossMode())
        {
            return;
        }

        if (mAttackerRef.IsLocalMaster)
        {
            return;
        }

        if (mAttackerRef.LocalHeroCamp)
        {
            return;
        }

        if (!ConstValue.OnlineBossModeForceRemoteMode.Value)
        {
            return;
        }

        if (!GameApplication.Instance.IsRoomConnect())
        {
            return;
        }

        // The reported position is the root's x and z with LastStandValidGroundHeight as y, not
        // the current root height.
        ViVector3 pos;
        pos.x = mAttackerRef.RootPosition.x;
        pos.y = mAttackerRef.LastStandValidGroundHeight;
        pos.z = mAttackerRef.RootPosition.z;

        // The second argument is 1 here and 2 in SyncReportSkillFinishedEvent; both go to the same
        // ReleaseSkillControl call.
        PlayerClientRoomInvoker.ReleaseSkillControl(Player.LocalPlayer
            , 1
            , mAttackerRef.ID
            , this.UniqueID
            , pos);
    }

    /// <summary>
    /// Uses the same guards and position as SyncReportReleaseAttackerEvent but passes 2 instead of
    /// 1 to ReleaseSkillControl.
    /// </summary>
    private void SyncReportSkillFinishedEvent()
    {
        if (!GameWorld.Instance.IsOnlineGVsBossMode())
        {
            return;
        }
        if (mAttackerRef.IsLocalMaster)
        {
            return;
        }
        if (mAttackerRef.LocalHeroCamp)
        {
            return;
        }
        if (!ConstValue.OnlineBossModeForceRemoteMode.Value)
        {
            return;
        }
        if (!GameApplication.Instance.IsRoomConnect())
        {
            return;
        }
        ViVector3 pos;
        pos.x = mAttackerRef.RootPosition.x;
        pos.y = mAttackerRef.LastStandValidGroundHeight;
        pos.z = mAttackerRef.RootPosition.z;
        // Same call as the release report, apart from the value 2.
        PlayerClientRoomInvoker.ReleaseSkillControl(Player.LocalPlayer
            , 2
            , mAttackerRef.ID
            , this.UniqueID
            , pos);
    }
    /// <summary>
    /// Teardown run when the skill exits. It has no running or control guard at the top, so ghost
    /// effect, weapon trail and HP notify cleanup happen whether or not the attacker is still held.
    /// </summary>
    private void ReleaseAttackerOnExit()
    {
        // These three steps run before the control check, so they happen even if a release path
        // has already given up the attacker.
        if (this.IsAutoPlayGhostEffect)
        {
            this.StopGhostEffect();
        }
        if (mWeaponTrailIsStart)
        {
            this.StopWeaponTrail();
        }
        if (NotifiyIsRegister)
        {
            SkillHPOpreation.UnRegister(mAttackerID, UniqueID);
            NotifiyIsRegister = false;
        }
        // The attacker-side restore runs only if control is still held. After ReleaseAttacker or a
        // forced release it is skipped, because those paths already cleared control.
        if (mIsHasAttackerControl)
        {
            #region Destroy Process
            HostSkillExecModule.UnregisterAnimationEventNotify(this);
            if (mSkillControllerContextConfigDataRef.IsBornSkill)
            {
                if (NavigationCommon.IsBlock(mAttackerRef.RootPosition.x, mAttackerRef.RootPosition.z))
                {
                    // Calls mAttackerRef.SetPosition directly, while the other two release paths
                    // go through SetAttackerPosition.
                    mAttackerRef.SetPosition(mSkillTargetPosition);
                }
                mAttackerRef.BornState = false;
                var _gameEntity = GameEntityManager.Get(mAttackerID);
                if (_gameEntity != null)
                {
                    _gameEntity.EndBornSpell();
                }
                if (UIBattleWndDAL.Instance.IsBoss(mAttackerID))
                {
                    this._StopBossAppearEffect();
                }
            }
            else
            {
                if (NavigationCommon.IsValidGrid(mAttackerRef.RootPosition.x, mAttackerRef.RootPosition.z))
                {
                    mAttackerRef.ResetSyncPosition();
                }
            }
            this.StopTraceSkillTarget();
            if (mDisableManualCommandFlag)
            {
                EnableManualSkillCommand();
            }
            if (mDisableAvailableToEnemyCamp)
            {
                mAttackerRef.AvailableTargetToEnemyCamp = true;
                mDisableAvailableToEnemyCamp = false;
            }
            if (mDisableAvailableToOwnerCamp)
            {
                mAttackerRef.AvailableTargetToOwnerCamp = true;
                mDisableAvailableToOwnerCamp = false;
            }
            if (mIsHasAttackerControl && (SkillIsEnableFreeMode == true))
            {
                SkillIsEnableFreeMode = false;
                mAttackerRef.FreeMode = false;
            }
            if (mDisableSyncBossCameraPositionActionFlag)
            {
                mAttackerRef.DisableSyncBossCameraPositionAction = false;
                mDisableSyncBossCameraPositionActionFlag = false;
            }
            mIsHasAttackerControl = false;
            if (mSkillControllerContextConfigDataRef.mEnableAntiPushBack)
            {
                mAttackerRef.PositionSyncAgent.StopSkillAntiPushProcess();
            }
            mAttackerRef.AnimationModuleAgent.SkillUnregisterCharacterAnimationControl(mUniqueSkillControllerContextID);
            mSkillExecModuleAgentRef.ReleaseAttacker(this);
            mAttackerRef.SkillReleaseAttacker(SkillTemplate);
            // The network release report is still sent, but no FSM release event is sent on exit.
            SyncReportReleaseAttackerEvent();
            if (DisableManualCommandFlag)
            {
                mAttackerRef.ExecManualCommand = true;
                DisableManualCommandFlag = false;
            }
            #endregion
        }
    }

    public void AttackerIsDead()
    {
    }



    /// <summary>
    /// Makes the attacker its own only friendly target. The list is rebuilt with just mAttackerID,
    /// and delivery is left to SendAllFriendSkillTargetMessageHandler on the next timer tick.
    /// </summary>
    public void SkillToHitSelf()
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mSkillFriendTargetIDList == null)
        {
            mSkillFriendTargetIDList = new List<ulong>();
        }
        else
        {
            mSkillFriendTargetIDList.Clear();
        }
        // After this Add the count is always 1, so the check that follows always passes.
        this.mSkillFriendTargetIDList.Add(mAttackerID);
        if ((mSkillFriendTargetIDList != null) && (mSkillFriendTargetIDList.Count > 0))
        {
            // mSkillFriendTargetIDList is not handed to the timer. The handler reads the shared
            // list when it fires, so a second call before then replaces the targets.
            TimeDispatcher.Timer(this.SendAllFriendSkillTargetMessageHandler, null, 1u);
        }
    }
    /// <summary>
    /// Runs SkillToFriendInRound after _delayTime. A delay of zero or less runs it at once. _Pos is
    /// the ground point, with x as world x and y as world z.
    /// </summary>
    public void DelaySkillToFriendInRound(float _delayTime, Vector2 _Pos, float _radius, bool ExcHost = false)
    {
        if (_delayTime <= 0)
        {
            this.SkillToFriendInRound(_Pos, _radius, ExcHost);
            return;
        }
        // The pooled timer object carries the circle parameters to the handler. It is kept in
        // mUsedDelayAttackAllTargetInRoundEventObjects, and the timer ID in mUsedTimerIDList,
        // while the timer is pending.
        var _delayAttackAllTargetInRoundEventObject = TimerEventCreater.Timer<DelayAttackAllTargetInRoundEventObject>();
        mUsedDelayAttackAllTargetInRoundEventObjects.Add(_delayAttackAllTargetInRoundEventObject);
        _delayAttackAllTargetInRoundEventObject.CenterV2 = _Pos;
        _delayAttackAllTargetInRoundEventObject.Radius = _radius;
        _delayAttackAllTargetInRoundEventObject.ExcludeSelf = ExcHost;
        mUsedTimerIDList.Add(TimeDispatcher.Timer(
                         this.DelaySkillToFriendInRoundHandler
                       , _delayAttackAllTargetInRoundEventObject
                       , _delayTime));
    }
    /// <summary>
    /// The timer ID is removed first because the timer has fired. The stored center, radius and
    /// exclude flag are then passed to SkillToFriendInRound, which repeats its own running check.
    /// </summary>
    private void DelaySkillToFriendInRoundHandler(float time, TimerEventObject _timerEvent)
    {
        mUsedTimerIDList.Remove(_timerEvent.UniqueID);
        var _timerObject = _timerEvent as DelayAttackAllTargetInRoundEventObject;
        this.SkillToFriendInRound(_timerObject.CenterV2, _timerObject.Radius, _timerObject.ExcludeSelf);
    }
    /// <summary>
    /// Collects every valid unit in the attacker's friendly camp, with no distance limit, into
    /// mSkillFriendTargetIDList. ExcHost leaves the attacker out. Delivery is queued for the next
    /// timer tick.
    /// </summary>
    public void SkillToAllFriend(bool ExcHost = false)
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mSkillFriendTargetIDList == null)
        {
            mSkillFriendTargetIDList = new List<ulong>();
        }
        else
        {
            mSkillFriendTargetIDList.Clear();
        }
        // For a local enemy attacker, friends are units that pass CheckValidGameUnit for
        // Camp_LocalEnemy. For all other camps the Camp_LocalHero check is used.
        if (this.MasterCamp == LocalEntityCamp.Camp_LocalEnemy)
        {
            var _battleList = cCharacterManager.BattleAll;
            if (_battleList.Count > 0)
            {
                for (int i = 0; i < _battleList.Count; ++i)
                {
                    var _iCharacterController_Damaged_Interface = _battleList[i] as iCharacterController_Damaged_Interface;
                    if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, _iCharacterController_Damaged_Interface, LocalEntityCamp.Camp_LocalEnemy))
                    {
                        // With ExcHost set, the attacker is left out of the list, even though it
                        // passed the camp check.
                        if (ExcHost && _iCharacterController_Damaged_Interface.ID == this.mAttackerID)
                        {
                            continue;
                        }
                        this.mSkillFriendTargetIDList.Add(_iCharacterController_Damaged_Interface.ID);
                    }
                }
            }
        }
        else
        {
            var _battleList = cCharacterManager.BattleAll;
            if (_battleList.Count > 0)
            {
                for (int i = 0; i < _battleList.Count; ++i)
                {
                    var _iCharacterControllerBaseInterface = _battleList[i];
                    if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, _iCharacterControllerBaseInterface, LocalEntityCamp.Camp_LocalHero))
                    {
                        var _iCharacterController_Damaged_Interface = _battleList[i];
                        if (ExcHost && _iCharacterController_Damaged_Interface.ID == this.mAttackerID)
                        {
                            continue;
                        }
                        this.mSkillFriendTargetIDList.Add(_iCharacterController_Damaged_Interface.ID);
                    }
                }
            }
        }
        // A timer is queued only when at least one friend was found; an empty result sends
        // nothing.
        if ((mSkillFriendTargetIDList != null) && (mSkillFriendTargetIDList.Count > 0))
        {
            TimeDispatcher.Timer(this.SendAllFriendSkillTargetMessageHandler, null, 1u);
        }
    }

    /// <summary>
    /// Like SkillToAllFriend, but limited to a circle. A unit counts when its ground distance from
    /// _Pos is less than _radius plus its CharacterRadius. For example, with _radius 3 and
    /// CharacterRadius 0.5, a unit whose center is 3.4 away is included.
    /// </summary>
    public void SkillToFriendInRound(Vector2 _Pos, float _radius, bool ExcHost = false)
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        if (mSkillFriendTargetIDList == null)
        {
            mSkillFriendTargetIDList = new List<ulong>();
        }
        else
        {
            mSkillFriendTargetIDList.Clear();
        }
        // The list is cleared before this check, so a radius of zero or less leaves it empty and
        // queues nothing.
        if (_radius <= 0)
        {
            return;
        }
        // A radius that reaches NavigationCommon.BattleAreaMaxLenght is treated as the whole
        // battle area, and the work is handed to SkillToAllFriend.
        if (_radius >= NavigationCommon.BattleAreaMaxLenght)
        {
            this.SkillToAllFriend(ExcHost);
            return;
        }
        if (this.MasterCamp == LocalEntityCamp.Camp_LocalEnemy)
        {
            var _battleList = cCharacterManager.BattleAll;
            if (_battleList.Count > 0)
            {
                for (int i = 0; i < _battleList.Count; ++i)
                {
                    var _iCharacterController_Damaged_Interface = _battleList[i] as iCharacterController_Damaged_Interface;
                    if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, _iCharacterController_Damaged_Interface, LocalEntityCamp.Camp_LocalEnemy))
                    {
                        if (ExcHost && _iCharacterController_Damaged_Interface.ID == this.mAttackerID)
                        {
                            continue;
                        }
                        // Root positions are flattened to (x, z) so that the distance is measured
                        // on the ground plane, matching _Pos.
                        Vector2 v2 = Vector2.zero;
                        v2.x = _iCharacterController_Damaged_Interface.RootPosition.x;
                        v2.y = _iCharacterController_Damaged_Interface.RootPosition.z;
                        // The test is strict (less than), while the Calc* counters use
                        // PositionDistanceIsLessEqual without the character radius.
                        if (ArpgAUX.PositionDistanceIsLess(_Pos, v2, _radius + _iCharacterController_Damaged_Interface.CharacterRadius))
                        {
                            this.mSkillFriendTargetIDList.Add(_iCharacterController_Damaged_Interface.ID);
                        }
                    }
                }
            }
        }
        else
        {
            var _battleList = cCharacterManager.BattleAll;
            if (_battleList.Count > 0)
            {
                for (int i = 0; i < _battleList.Count; ++i)
                {
                    var _iCharacterControllerBaseInterface = _battleList[i];
                    if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, _iCharacterControllerBaseInterface, LocalEntityCamp.Camp_LocalHero))
                    {
                        var _iCharacter_Damage_Interface = _battleList[i];
                        if (ExcHost && _iCharacter_Damage_Interface.ID == this.mAttackerID)
                        {
                            continue;
                        }
                        Vector2 v2 = Vector2.zero;
                        v2.x = _iCharacter_Damage_Interface.RootPosition.x;
                        v2.y = _iCharacter_Damage_Interface.RootPosition.z;
                        if (ArpgAUX.PositionDistanceIsLess(_Pos, v2, _radius + _iCharacter_Damage_Interface.CharacterRadius))
                        {
                            this.mSkillFriendTargetIDList.Add(_iCharacter_Damage_Interface.ID);
                        }
                    }
                }
            }
        }
        if ((mSkillFriendTargetIDList != null) && (mSkillFriendTargetIDList.Count > 0))
        {
            TimeDispatcher.Timer(this.SendAllFriendSkillTargetMessageHandler, null, 1u);
        }
    }
    /// <summary>
    /// Timer callback that applies the friendly skill effect to each listed ID. It returns if the
    /// skill stopped during the one-tick wait.
    /// </summary>
    private void SendAllFriendSkillTargetMessageHandler(float time, TimerEventObject _timerEvent)
    {
        // The skill may have ended between queuing and firing; in that case nothing is sent.
        if (mSkillIsRunning == false)
        {
            return;
        }
        if ((mSkillFriendTargetIDList != null) && (mSkillFriendTargetIDList.Count > 0))
        {
            for (int i = 0; i < mSkillFriendTargetIDList.Count; ++i)
            {
                // Each ID is checked again with SkillValidCharacter at fire time, because the list
                // was built one tick earlier.
                if (cCharacterManager.SkillValidCharacter(mAttackerRef, mSkillFriendTargetIDList[i]))
                {
                    this.SkillAttackFriendTargetEvent(mSkillFriendTargetIDList[i]);
                }
            }
        }
    }

    /// <summary>
    /// Delayed form of AttackAllTargetInAttackerSection. A delay of zero or less runs it at once;
    /// otherwise all six parameters are stored on a pooled timer object.
    /// </summary>
    public void DelayAttackAllTargetInAttackerSection(float _delayTime
                                                     , Vector3 _center
                                                     , bool _selfPosFlag
                                                     , float _radius
                                                     , bool _useSkillEffectPar1
                                                     , float _halfDegree
                                                     , bool _useSkillEffectPar2)
    {
        if (_delayTime <= 0)
        {
            AttackAllTargetInAttackerSection(_center
                                            , _selfPosFlag
                                            , _radius
                                            , _useSkillEffectPar1
                                            , _halfDegree
                                            , _useSkillEffectPar2);
            return;
        }

        var _delayAttackAllTargetInRoundEventObject = TimerEventCreater.Timer<DelayAttackAllTargetInRoundEventObject>();
        mUsedDelayAttackAllTargetInRoundEventObjects.Add(_delayAttackAllTargetInRoundEventObject);
        _delayAttackAllTargetInRoundEventObject.Center = _center;
        _delayAttackAllTargetInRoundEventObject.SelfPostionFlag = _selfPosFlag;
        _delayAttackAllTargetInRoundEventObject.Radius = _radius;
        _delayAttackAllTargetInRoundEventObject.UsekillEffectPar1 = _useSkillEffectPar1;
        _delayAttackAllTargetInRoundEventObject.HalfDegree = _halfDegree;
        _delayAttackAllTargetInRoundEventObject.UseSkillEffectPar2 = _useSkillEffectPar2;
        mUsedTimerIDList.Add(TimeDispatcher.Timer(
                         DelayAttackAllTargetInAttackerSectionHandler
                       , _delayAttackAllTargetInRoundEventObject
                       , _delayTime));
    }
    /// <summary>
    /// Removes its own timer ID, then replays the stored section parameters. The running check
    /// happens inside AttackAllTargetInAttackerSection.
    /// </summary>
    private void DelayAttackAllTargetInAttackerSectionHandler(float time, TimerEventObject _timerEvent)
    {
        mUsedTimerIDList.Remove(_timerEvent.UniqueID);
        var _timerObject = _timerEvent as DelayAttackAllTargetInRoundEventObject;
        this.AttackAllTargetInAttackerSection(
            _timerObject.Center
          , _timerObject.SelfPostionFlag
          , _timerObject.Radius
          , _timerObject.UsekillEffectPar1
          , _timerObject.HalfDegree
          , _timerObject.UseSkillEffectPar2);

    }
    /// <summary>
    /// Hits enemies inside a circular sector in front of the attacker. The radius and half angle
    /// may come from the config (EffectPar1 and EffectPar2). Targets are gathered by circle search,
    /// filtered by angle, and sent on the next timer tick if any are still valid.
    /// </summary>
    public void AttackAllTargetInAttackerSection(Vector3 _center
                                                 , bool _selfPosFlag
                                                 , float _radius
                                                 , bool _useSkillEffectPar1
                                                 , float _halfDegree
                                                 , bool _useSkillEffectPar2)
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        // The config value replaces the passed radius before the radius check, so a zero config
        // value cancels the attack even when the argument was positive.
        if (_useSkillEffectPar1)
        {
            _radius = this.Config.SkillPar_EffectPar1;
        }
        if (_radius <= 0)
        {
            return;
        }
        //夹角
        if (_useSkillEffectPar2)
        {
            _halfDegree = this.Config.SkillPar_EffectPar2;
        }
        // The half angle must be in (0, 180]. For example, 45 covers a 90° wedge centered on the
        // attacker's facing, and 180 covers the full circle.
        if (_halfDegree <= 0)
        {
            return;
        }
        if (_halfDegree > 180)
        {
            return;
        }



        // Entries still in the list from an earlier attack are returned to the object pool before
        // reuse. This only happens when the earlier attack found no valid target, because a list
        // that was sent is replaced with null.
        if (RoundAttackTargetList == null)
        {
            RoundAttackTargetList = new List<EnemyTargetData>();
        }
        else
        {
            if (RoundAttackTargetList.Count > 0)
            {
                for (int i = 0; i < RoundAttackTargetList.Count; ++i)
                {
                    SimpleObjectPoolManager.Instance.Discard(RoundAttackTargetList[i]);
                }
            }
            RoundAttackTargetList.Clear();
        }
        // The circle center is the attacker's root when _selfPosFlag is set, otherwise _center.
        // Either way only x and z are used.
        Vector2 _Pos = Vector2.zero;
        if (_selfPosFlag)
        {
            _Pos.x = mAttackerRef.RootPosition.x;
            _Pos.y = mAttackerRef.RootPosition.z;
        }
        else
        {
            _Pos.x = _center.x;
            _Pos.y = _center.z;
        }

        // Player and hero camps search the local enemy group, and the enemy camp searches the hero
        // camp. Any other camp leaves the list empty, and the method returns below.
        if (this.MasterCamp == LocalEntityCamp.Camp_LocalPlayer
           || this.MasterCamp == LocalEntityCamp.Camp_LocalHero)
        {
            SeachedAllClosedDamageInLocalEnemyGroupByRound(_Pos, _radius, ref RoundAttackTargetList);
        }
        if (this.MasterCamp == LocalEntityCamp.Camp_LocalEnemy)
        {
            SeachedAllClosedDamageInLocalHeroCampByRound(_Pos, _radius, ref RoundAttackTargetList);
        }
        // The search methods take the list by ref, so it is checked again after they return.
        if (RoundAttackTargetList == null)
        {
            return;
        }
        if (RoundAttackTargetList.Count == 0)
        {
            return;
        }
        // The same center chosen above is used as the sector's apex. The attack direction is
        // always the attacker's facing, even when the center is elsewhere.
        FilterEnemyTargetBySection(_selfPosFlag ? mAttackerRef.RootPosition : _center, _halfDegree);
        if (RoundAttackTargetList != null && RoundAttackTargetList.Count > 0)
        {
            for (int i = 0; i < RoundAttackTargetList.Count; ++i)
            {
                if (RoundAttackTargetList[i].TargetValid)
                {
                    // One deferred send is queued if at least one target survived the cone filter.
                    // The send covers the whole list, which is handed to the timer as this attack's own.
                    TimeDispatcher.Timer(this.SendAllTargetMessageHandler, new TimerEventObject { eventValue = RoundAttackTargetList }, 1u);
                    // Clearing the field makes the next call allocate a fresh list, instead of
                    // discarding pooled entries that the pending send still reads.
                    RoundAttackTargetList = null;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Marks RoundAttackTargetList entries as invalid when their direction from _center is more
    /// than _halfDegree away from the attacker's forward vector. Entries are flagged, not removed,
    /// so callers must check TargetValid.
    /// </summary>
    private void FilterEnemyTargetBySection(Vector3 _center, float _halfDegree)
    {
        // Uses the live transform's forward vector, so the sector follows the attacker's facing at
        // the moment of the search.
        Vector3 _attackDrection = mAttackerRef.Root.transform.forward;
        Vector3 realCenter = _center;
        for (int i = 0; i < RoundAttackTargetList.Count; ++i)
        {
            var _HitedAgent = RoundAttackTargetList[i].Agent;
            var _pos = _HitedAgent.transform.position;
            // The center is raised to each target's height, so the direction has no vertical part
            // and height differences do not widen the angle.
            realCenter.y = _pos.y;
            var _targetDirection = (_pos - realCenter).normalized;
            var _degree = Vector3.Angle(_attackDrection, _targetDirection);
            // Example: with _halfDegree 60, a target at 70° from forward is marked invalid, while
            // one at 60° stays valid.
            if (_degree > _halfDegree)
            {
                RoundAttackTargetList[i].TargetValid = false;
            }
        }
    }
    /// <summary>
    /// Delayed call to AttackAllTargetInRound with a center, a radius and the EffectPar1 flag. A
    /// delay of zero or less runs it at once.
    /// </summary>
    public void DelayAttackAllTargetInRound(float _delayTime, Vector2 _Pos, float _radius, bool _useSkillEffectPar1)
    {
        if (_delayTime <= 0)
        {
            this.AttackAllTargetInRound(_Pos, _radius, _useSkillEffectPar1);
            return;
        }
        var _delayAttackAllTargetInRoundEventObject = TimerEventCreater.Timer<DelayAttackAllTargetInRoundEventObject>();
        _delayAttackAllTargetInRoundEventObject.CenterV2 = _Pos;
        _delayAttackAllTargetInRoundEventObject.Radius = _radius;
        _delayAttackAllTargetInRoundEventObject.UsekillEffectPar1 = _useSkillEffectPar1;
        mUsedDelayAttackAllTargetInRoundEventObjects.Add(_delayAttackAllTargetInRoundEventObject);
        mUsedTimerIDList.Add(TimeDispatcher.Timer(
                        this.DelayAttackAllTargetInRoundHandler
                      , _delayAttackAllTargetInRoundEventObject
                      , _delayTime));
    }

    /// <summary>
    /// Removes the fired timer's ID, then forwards the stored center, radius and flag.
    /// </summary>
    private void DelayAttackAllTargetInRoundHandler(float time, TimerEventObject _timerEvent)
    {
        mUsedTimerIDList.Remove(_timerEvent.UniqueID);
        var _timerObject = _timerEvent as DelayAttackAllTargetInRoundEventObject;
        this.AttackAllTargetInRound(_timerObject.CenterV2, _timerObject.Radius, _timerObject.UsekillEffectPar1);
    }


    /// <summary>
    /// Counts battle units within _radius of _center, with an inclusive distance test and no
    /// character radius. _isEnemy picks the enemy camp of the attacker's BattleCamp instead of its
    /// own. It returns 0 when the skill is not running, the radius is not positive or the battle
    /// list is empty.
    /// </summary>
    public int CalcValidBattleEntityInRound(Vector2 _center
                                          , float _radius
                                          , bool _isAll
                                          , bool _includeSelf
                                          , bool _isEnemy)
    {
        int _calcCount = 0;
        if (mSkillIsRunning == false)
        {
            return _calcCount;
        }
        if (_radius <= 0)
        {
            return _calcCount;
        }
        var _battleList = cCharacterManager.BattleAll;
        if (_battleList == null)
        {
            return _calcCount;
        }
        if (_battleList.Count == 0)
        {
            return _calcCount;
        }
        for (int i = 0; i < _battleList.Count; ++i)
        {
            var _iCharacterControllerBaseInterface = _battleList[i];
            // The fourth argument is passed as the negation of _isAll.
            if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp
                                 , _iCharacterControllerBaseInterface
                                 , _isEnemy ? GameWorld.GetEnemyBattleCamp(mAttackerRef.BattleCamp) : mAttackerRef.BattleCamp
                                 , !_isAll))
            {
                // The attacker is counted only when _includeSelf is set.
                if ((mAttackerID == _iCharacterControllerBaseInterface.ID) && !_includeSelf)
                {
                    continue;
                }
                Vector2 v2 = Vector2.zero;
                v2.x = _iCharacterControllerBaseInterface.RootPosition.x;
                v2.y = _iCharacterControllerBaseInterface.RootPosition.z;
                // Inclusive test: with _radius 5, a unit exactly 5 away on the ground plane is
                // counted.
                if (ArpgAUX.PositionDistanceIsLessEqual(_center, v2, _radius))
                {
                    _calcCount++;
                }
            }
        }
        return _calcCount;
    }
    /// <summary>
    /// Counts units inside a sector: within _radius of _center (inclusive) and within _halfDegree
    /// of the attacker's forward direction. It has the same early returns as
    /// CalcValidBattleEntityInRound, plus a half angle that must be in (0, 180].
    /// </summary>
    public int CalcValidBattleEntityInAttackerSection(Vector2 _center
                                     , float _radius
                                     , float _halfDegree
                                     , bool _isAll
                                     , bool _includeSelf
                                     , bool _isEnemy)
    {
        int _calcCount = 0;
        if (mSkillIsRunning == false)
        {
            return _calcCount;
        }
        if (_radius <= 0)
        {
            return _calcCount;
        }
        if (_halfDegree <= 0)
        {
            return _calcCount;
        }
        if (_halfDegree > 180)
        {
            return _calcCount;
        }

        var _battleList = cCharacterManager.BattleAll;
        if (_battleList == null)
        {
            return _calcCount;
        }
        if (_battleList.Count == 0)
        {
            return _calcCount;
        }

        // Read once before the loop, so every unit is measured against the same facing.
        var _attackDrection = mAttackerRef.Root.transform.forward;
        for (int i = 0; i < _battleList.Count; ++i)
        {
            var _iCharacterControllerBaseInterface = _battleList[i];
            if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp
                                 , _iCharacterControllerBaseInterface
                                 , _isEnemy ? GameWorld.GetEnemyBattleCamp(mAttackerRef.BattleCamp) : mAttackerRef.BattleCamp
                                 , !_isAll))
            {
                if ((mAttackerID == _iCharacterControllerBaseInterface.ID) && !_includeSelf)
                {
                    continue;
                }
                Vector2 v2 = Vector2.zero;
                v2.x = _iCharacterControllerBaseInterface.RootPosition.x;
                v2.y = _iCharacterControllerBaseInterface.RootPosition.z;
                if (ArpgAUX.PositionDistanceIsLessEqual(_center, v2, _radius))
                {
                    // The 2D center becomes a 3D point at the unit's own height, so the angle is
                    // measured on the ground plane. Example: center (0,0), unit at world x=1 and
                    // z=1, forward along +z gives 45°, which is counted when _halfDegree is 45 or
                    // more.
                    Vector3 targetPosition = Vector3.zero;
                    targetPosition.x = _center.x;
                    targetPosition.z = _center.y;
                    var _pos = _iCharacterControllerBaseInterface.RootPosition;
                    targetPosition.y = _pos.y;
                    var _targetDirection = (_pos - targetPosition).normalized;
                    var _degree = Vector3.Angle(_attackDrection, _targetDirection);
                    // The bound is inclusive here, the same as in FilterEnemyTargetBySection,
                    // where only angles strictly above the limit are rejected.
                    if (_degree <= _halfDegree)
                    {
                        _calcCount++;
                    }
                }
            }
        }
        return _calcCount;
    }

    /// <summary>
    /// Targets every damageable unit in the opposing group, with no position or angle filter, and
    /// queues one send on the next timer tick if any were found.
    /// </summary>
    public void AttackAllEnemy()
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        // Pooled entries from a list that was never sent are discarded before refilling, the same
        // as in AttackAllTargetInAttackerSection.
        if (RoundAttackTargetList == null)
        {
            RoundAttackTargetList = new List<EnemyTargetData>();
        }
        else
        {
            if (RoundAttackTargetList.Count > 0)
            {
                for (int i = 0; i < RoundAttackTargetList.Count; ++i)
                {
                    SimpleObjectPoolManager.Instance.Discard(RoundAttackTargetList[i]);
                }
            }
            RoundAttackTargetList.Clear();
        }
        // Player and hero camps target the local enemy group, and the enemy camp targets the hero
        // camp. Other camps find nothing.
        if ((this.MasterCamp == LocalEntityCamp.Camp_LocalPlayer)
            || (this.MasterCamp == LocalEntityCamp.Camp_LocalHero))
        {
            SeachedAllDamageInLocalEnemyGroup(ref RoundAttackTargetList);
        }
        if (this.MasterCamp == LocalEntityCamp.Camp_LocalEnemy)
        {
            SeachedAllDamageInLocalHeroCamp(ref RoundAttackTargetList);
        }

        if ((RoundAttackTargetList != null) && (RoundAttackTargetList.Count > 0))
        {
            TimeDispatcher.Timer(this.SendAllTargetMessageHandler, new TimerEventObject { eventValue = RoundAttackTargetList }, 1u);
            // The list now belongs to the queued timer event, so the field is cleared to keep the
            // next call from discarding or clearing entries the send still uses.
            RoundAttackTargetList = null;
        }

    }

    #endregion Public Interface
}
