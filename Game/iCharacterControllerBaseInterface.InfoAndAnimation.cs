/*
 * Gates a character's incoming commands, buff control and animation-event callbacks on its live
 * state, and answers identity, camp, movement and animation-length queries. Most public command
 * and callback methods check ProcessCommand (neither dead nor deactivated) and then forward to a
 * virtual Inner_ hook, the HitedReceiverAgent, Entity or SkillExecModule. The Inner_ hooks have
 * empty bodies here, so the real behavior comes from derived controllers. Config queries read
 * AvatarConfig, the character's own config, or BattleEntityConfig, which switches to the entity's
 * config for hero and enemy camps when VerifyEntity holds. Entity-backed values fall back to
 * config or neutral values when no Entity is attached.
 */
using UnityEngine;
using HutongGames.PlayMaker;


public abstract partial class iCharacterControllerBaseInterface : iManagedObjectInterface
{
    #region Field

    #region Config && Data

    //基本配置；

    public void FiredSpecialSkill_Command(int SkillTemplateID, int skillUnqiueID, Vector3 SkillTargetPosition, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters)
    {
        // When cGameChiefDispatcher.IsSellte is set, the command is dropped before any other
        // check, so neither the clean-up below nor the fire happens in that mode.
        if (cGameChiefDispatcher.IsSellte)
        {
            return;
        }

        // A refused special fire still clears state: a locked skill is force-unlocked and a manual
        // target released, so nothing the command set up stays behind. This clean-up runs even
        // when ProcessCommand is false; only the fire itself requires it.
        if (!CanExecSpecialFireSkillCommand)
        {
            if (HasLockedSkill)
            {
                ManualForceUnlockSkill(true);
            }

            if (HasManualTarget)
            {
                ReleaseManualTarget();
            }

            return;
        }

        //特殊的。
        if (ProcessCommand)
        {
            // SkillTargetPosition is a Vector3, so this binds to the position overload of
            // Inner_FiredSkill_Command, and the sync data key is always 0 on this path.
            Inner_FiredSkill_Command(SkillTemplateID, skillUnqiueID, SkillTargetPosition, RemoteSyncSkillTargetPosition, SkillAuxParameters, 0);
        }
    }

    /// <summary>
    /// Like the other public command wrappers here, this only forwards when the character is
    /// neither dead nor deactivated; otherwise the command is silently dropped.
    /// </summary>
    public void Demonstra_Command(ulong TargetCharacterID)
    {
        if (ProcessCommand)
        {
            Inner_Demonstra_Command(TargetCharacterID);
        }
    }


    public void LookTo_AICommand(ulong TargetCharacterID)
    {
        if (ProcessCommand)
        {
            Inner_LookTo_AICommand(TargetCharacterID);
        }
    }

    /// <summary>
    /// The HostSpeed setter clamps and then calls Inner_ResetMoveSpeed_AICommand, so this path
    /// reaches the hook with the clamped value. For example, 0 is stored and passed on as 0.01.
    /// </summary>
    public void ResetMoveSpeed_AICommand(float _speed)
    {
        if (ProcessCommand)
        {
            HostSpeed = _speed;
        }
    }

    public void PlaySpecialAction_AICommand(string _actionName, Vector3 targetPosition)
    {
        if (ProcessCommand)
        {
            Inner_PlaySpecialAction_AICommand(_actionName, targetPosition);
        }
    }

    /// <summary>
    /// With no target given, the action aims one unit ahead along Root's forward axis. For example,
    /// a character at (2,0,3) facing +Z gets the target (2,0,4).
    /// </summary>
    public void PlaySpecialAction_AICommand(string _actionName)
    {

        if (ProcessCommand)
        {
            Vector3 targetPosition = RootPosition + Root.transform.forward * 1f;
            Inner_PlaySpecialAction_AICommand(_actionName, targetPosition);
        }
    }

    #endregion

    #region BUFF Control;
    /// <summary>
    /// The AI pre-targets, the skill lock and the manual target are cleared unconditionally, even
    /// for a dead or deactivated character. Only the FSM hit-buff event is gated on ProcessCommand
    /// and CanPublishBuffControlCommand.
    /// </summary>
    public void StartBuffControl_BattleEntityCommand()
    {
        if (AI != null)
        {
            AI.ClearPreTargets();
        }

        ManualForceUnlockSkill(true);

        // The manual target is cleared by zeroing the ID directly here, whereas
        // FiredSpecialSkill_Command goes through ReleaseManualTarget.
        ManualTargetID = 0;

        if (ProcessCommand && CanPublishBuffControlCommand)
        {
            SendCharacterFsmEvent(FSM_Character_Event_Name.Character_BuffEvent_Character_HitedBuff);
        }
    }

    /// <summary>
    /// Releasing buff control is not gated on ProcessCommand; only CanExecControlBuff decides
    /// whether the release event is sent to the FSM.
    /// </summary>
    public void StopBuffControl_BattleEntityCommand()
    {
        if (CanExecControlBuff)
        {
            SendCharacterFsmEvent(FSM_Character_Event_Name.Character_BuffEvent_Release_Buffer);
        }
    }

    /// <summary>
    /// Forwards to Entity when one is attached and does nothing otherwise.
    /// </summary>
    public void BattleMasterBuffControlStateIsBroke()
    {
        if (Entity != null)
        {
            Entity.BattleMasterBuffControlStateIsBroke();
        }
    }

    //外部调用；
    public void StartBuff(int BuffTemplateID, int BuffUniqueID, bool _ExecControlMode)
    {
        // Only starting a buff requires a live, active character. StopBuff and BuffIsValid below
        // forward to HitedReceiverAgent with no such check, so buffs can still be stopped and
        // queried after death.
        if (ProcessCommand)
        {
            HitedReceiverAgent.StartExecuteBuff(BuffTemplateID, BuffUniqueID, _ExecControlMode);
        }
    }

    public void StopBuff(int BuffUniqueID)
    {
        HitedReceiverAgent.StopBuff(BuffUniqueID);
    }

    public bool BuffIsValid(int BuffUniqueID)
    {
        return HitedReceiverAgent.BuffIsValid(BuffUniqueID);
    }

    /// <summary>
    /// This checks VerifyEntity, whereas HasBuffGroup further down only checks Entity for null. It
    /// returns false whenever the entity does not verify.
    /// </summary>
    public bool BattleEntityContainBuffGroup(int _BuffGroup)
    {
        if (VerifyEntity)
        {
            return Entity.HasBuffGroup(_BuffGroup);
        }

        return false;
    }

    #endregion

    #region BuffData

    /// <summary>
    /// Hands every instance back to BuffInstanceData.Discard and then empties the list. An empty
    /// list skips both steps.
    /// </summary>
    private void CleanBuffData()
    {
        //放到池子里；
        if (BuffInstances.Count > 0)
        {

            for (int i = 0; i != BuffInstances.Count; ++i)
            {
                BuffInstanceData.Discard(BuffInstances[i]);
            }

            // The clear comes after the loop so the list keeps no references to instances that
            // were returned to the pool.
            BuffInstances.Clear();
        }
    }
    #endregion

    #endregion

    #region LifeTime Handler

    #region Move Ctrl

    //总线指令；
    //为了管理，这样做了，但是不是必须。
    //后续，该行为不再修改。

    public virtual void Inner_MoveTo_Unity_ManualCommand(Vector3 TargetPos)
    {

    }

    /// <summary>
    /// Each Inner_ hook below has an empty body. The public wrappers call them after their
    /// ProcessCommand check, so a command whose hook a derived controller does not override does
    /// nothing.
    /// </summary>
    public virtual void Inner_MoveToNPC_ManualCommand(ulong TargetCharacterID)
    {

    }

    public virtual void Inner_MoveToNPC_ManualCommand(Vector3 _targetPos, float _targetRadius, ulong flagID)
    {

    }

    public virtual void Inner_MoveTo_Logic_ManualCommand(Vector2 TargetPos)
    {

    }

    public virtual void Inner_NormalAttack_ManualCommand(ulong TargetCharacterID)
    {

    }

    public virtual void Inner_NormalAttackTarget_ManualCommand(Vector3 TargetPos)
    {

    }

    public virtual void Inner_SpecialSkillTarget_ManualCommand(int SkillTemplateID)
    {

    }

    public virtual void Inner_SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetCharacterPos, Vector3 TargetDamageObjectPos)
    {

    }

    public virtual void Inner_SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {

    }

    public virtual void Inner_TerminateMove_AICommand()
    {
    }

    /// <summary>
    /// This overload takes a ground-plane target as Vector2, in the same x/z form that
    /// ManualLogicPosition produces. The Vector3 overload below also takes an end distance, 0.05 by
    /// default.
    /// </summary>
    public virtual void Inner_MoveTo_Logic_AICommand(Vector2 TargetPos, float speed = 1)
    {
    }

    public virtual void Inner_MoveTo_Logic_AICommand(Vector3 TargetPos, float speed = 1, float enddistance = 0.05f)
    {
    }

    public virtual void Inner_RotateTo_AICommand(float eulerAngles = 0, float MaxRotateSpeed = 30)
    {
    }

    /// <summary>
    /// The three attack overloads differ only in how the target is given: by character ID, by
    /// position, or not at all.
    /// </summary>
    public virtual void Inner_Attack_AICommand(int SkillTemplateID, int skillUnqiueID, ulong TargetCharacterID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired)
    {
    }

    public virtual void Inner_Attack_AICommand(int SkillTemplateID, int skillUnqiueID, Vector3 SkillTargetPosition, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired)
    {
    }

    public virtual void Inner_Attack_AICommand(int SkillTemplateID, int skillUnqiueID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired)
    {

    }

    /// <summary>
    /// FiredSpecialSkill_Command calls the Vector3 overload below; this overload takes a character
    /// ID instead.
    /// </summary>
    public virtual void Inner_FiredSkill_Command(int SkillTemplateID, int skillUnqiueID, ulong TargetCharacterID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey)
    {

    }

    public virtual void Inner_FiredSkill_Command(int SkillTemplateID, int skillUnqiueID, Vector3 Pos, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey)
    {

    }

    public virtual void Inner_Demonstra_Command(ulong TargetCharacterID)
    {

    }

    public virtual void Inner_LookTo_AICommand(ulong TargetCharacterID)
    {

    }

    /// <summary>
    /// The HostSpeed setter calls this after storing the clamped value, so an override reading
    /// HostSpeed sees the new speed.
    /// </summary>
    public virtual void Inner_ResetMoveSpeed_AICommand(float _speed)
    {

    }

    public virtual void Inner_PlaySpecialAction_AICommand(string _actionName, Vector3 targetPosition)
    {

    }

    public virtual void Inner_DirectSyncPosition_AICommand(Vector3 targetPosition)
    {

    }

    #endregion

    #region Get Config && Info

    public bool DeadSkillIsValid
    {
        get
        {
            // All three conditions must hold: the dead skill is not the error ID, the skill
            // manager reports it valid, and Root is active. Because && short-circuits, Valid is
            // never asked about the error ID.
            return ((AvatarConfig.DeadSkill != SkillControllerContextManager.ErrorSkillTemplateID) &&
                      (SkillControllerContextManager.Valid(AvatarConfig.DeadSkill))
                      && Root.activeSelf);
        }
    }

    /// <summary>
    /// The base type reports no summon-destroy skill; SummonDestorySkill likewise returns the error
    /// ID unless overridden.
    /// </summary>
    public virtual bool SummonDestorySkillIsValid
    {
        get
        {
            return false;
        }
    }

    public bool EnableDeadBodyDownEffect
    {
        get
        {
            // Speed and distance must both be positive. Distance goes through
            // DeadBodyDownDistance, so in IsSellte mode it is capped first; a configured 0 still
            // disables the effect.
            return ((AvatarConfig.EnableDeadBodyDownEffect) &&
                      (DeadBodyDownSpeed > 0) &&
                      (DeadBodyDownDistance > 0));
        }
    }

    public float DeadBodyDownSpeed
    {
        get
        {
            return AvatarConfig.DeadBodyDownSpeed;
        }
    }

    public float DeadBodyDownDistance
    {
        get
        {
            //SELLTE
            if (cGameChiefDispatcher.IsSellte)
            {
                // Caps the sink distance at 0.1 in this mode. For example, a configured 0.5 yields
                // 0.1 and 0.05 stays 0.05.
                return Mathf.Min(0.1f, AvatarConfig.DeadBodyDownDistance);
            }

            return AvatarConfig.DeadBodyDownDistance;
        }
    }

    public int DeadSkill
    {
        get
        {
            return AvatarConfig.DeadSkill;
        }
    }

    public virtual int SummonDestorySkill
    {
        get
        {
            return SkillControllerContextManager.ErrorSkillTemplateID;
        }
    }

    public int SprintSkill
    {
        get
        {
            return AvatarConfig.SprintSkill;
        }
    }

    public virtual string SpecialAction
    {
        get
        {
            // The base type answers with the entry at index 6 of
            // MecanimaControlParameter.MecanimaState_Name; overrides can return another action
            // name.
            return MecanimaControlParameter.MecanimaState_Name[6];
        }
    }

    public virtual CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            // Only this getter guards against a missing config. Most other AvatarConfig readers
            // here dereference it directly.
            if (AvatarConfig == null)
            {
                return CharacterConfigDefine.CharacterCategory.CATA_UNKOWN;
            }

            return AvatarConfig.mCharacterCategory;
        }
    }

    public bool IsBattleEntityAvatar
    {
        get
        {
            return AvatarConfig.IsBattleEntityTranAvatar;
        }
    }

    /// <summary>
    /// This flag and the ones after it read BattleEntityConfig. For hero and enemy camps with a
    /// verified entity they therefore reflect the entity's config, not the avatar's.
    /// </summary>
    public bool IsHeroGuardian
    {
        get
        {
            return BattleEntityConfig.IsHeroGuardian;
        }
    }

    public bool IsHeroTableEntity
    {
        get
        {
            return BattleEntityConfig.IsHeroTable;
        }
    }

    public bool IsSummon
    {
        get
        {
            return BattleEntityConfig.IsSummon;
        }
    }

    public bool IsBattleBeast
    {
        get
        {
            return BattleEntityConfig.IsBattleBeast;
        }
    }

    public bool Boss
    {
        get
        {
            return BattleEntityConfig.IsBoss;
        }
    }

    public bool IsMeleeCareer
    {
        get
        {
            return BattleEntityConfig.IsMeleeCareer;
        }
    }

    public bool IsRemoteCareer
    {
        get
        {
            return BattleEntityConfig.IsRemoteCareer;
        }
    }

    public ElementTypeEnum ElementType
    {
        get
        {
            return BattleEntityConfig.ElementType;
        }
    }

    public HeroStruct.AttackTypeEnum AttackType
    {
        get
        {
            return BattleEntityConfig.AttackType;
        }
    }

    public HeroStruct.DefinitionTypeEnum DefinitionType
    {
        get
        {
            return BattleEntityConfig.DefinitionType;
        }
    }

    public bool Elite
    {
        get
        {
            // Elite is decided only by the config's monster type.
            return (BattleEntityConfig.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Elite);
        }
    }

    public bool EnablePhysicsPushed
    {
        get
        {
            return BattleEntityConfig.EnablePhysicsPushed;
        }
    }

    public bool Normal
    {
        get
        {
            // Normal means neither Boss nor Elite, both taken from BattleEntityConfig.
            return (!Boss && !Elite);
        }
    }

    public virtual bool IsStatic
    {
        get
        {
            return false;
        }
    }

    public bool LocalMasterHero
    {
        get
        {
            // Both the hero camp and the IsLocalMaster flag are needed; a hero camp character that
            // is not the local master yields false.
            return ((mCharacterCamp == LocalEntityCamp.Camp_LocalHero) && (IsLocalMaster));
        }
    }

    public virtual bool EquipDeadAction
    {
        get
        {
            return true;
        }
    }

    public bool IsLocalPlayer
    {
        get
        {
            return (mCharacterCamp == LocalEntityCamp.Camp_LocalPlayer);
        }
    }

    public bool LocalEnemyCamp
    {
        get
        {
            return (mCharacterCamp == LocalEntityCamp.Camp_LocalEnemy);
        }
    }

    public bool LocalEnemyBattleCamp
    {
        get
        {
            // This uses BattleCamp, which follows mutiny, whereas LocalEnemyCamp compares the raw
            // camp.
            return (BattleCamp == LocalEntityCamp.Camp_LocalEnemy);
        }
    }

    public bool LocalPlayerCamp
    {
        get
        {
            // True for the hero camp and for the player camp alike.
            return ((mCharacterCamp == LocalEntityCamp.Camp_LocalHero) ||
                     (mCharacterCamp == LocalEntityCamp.Camp_LocalPlayer));
        }
    }

    public bool LocalHeroCamp
    {
        get
        {
            return (mCharacterCamp == LocalEntityCamp.Camp_LocalHero);
        }
    }

    public bool LocalHeroBattleCamp
    {
        get
        {
            return (BattleCamp == LocalEntityCamp.Camp_LocalHero);
        }
    }

    public bool LocalControledHero
    {
        get
        {
            // Only hero positions POS1 to POS4 count as locally controlled; any other HeroPos
            // value returns false.
            switch (HeroPos)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    return true;
            }

            return false;
        }
    }

    public LocalEntityCamp Camp
    {
        get
        {
            return mCharacterCamp;
        }
    }

    public LocalEntityCamp BattleCamp
    {
        get
        {
            // Player and neutral camps are returned as they are. For hero and enemy camps, a
            // mutiny state on the attached Entity flips the camp through
            // CharacterConfigDefine.GetHostile; without an Entity, or without mutiny, the raw camp
            // is kept. Any other camp falls through to the raw value below.
            switch (mCharacterCamp)
            {
                case LocalEntityCamp.Camp_LocalPlayer:
                case LocalEntityCamp.Camp_LocalNeutral:
                    return mCharacterCamp;

                case LocalEntityCamp.Camp_LocalHero:
                case LocalEntityCamp.Camp_LocalEnemy:
                    {
                        if (Entity != null)
                        {
                            if (Entity.HasMutinyState())
                            {
                                return CharacterConfigDefine.GetHostile(mCharacterCamp);
                            }
                            else
                            {
                                return mCharacterCamp;
                            }
                        }

                        return mCharacterCamp;
                    }
            }

            return mCharacterCamp;
        }
    }

    public bool IsBattleEntity
    {
        get
        {
            // This tests the raw camp, so a mutinied hero or enemy still counts as a battle
            // entity.
            switch (mCharacterCamp)
            {
                case LocalEntityCamp.Camp_LocalHero:
                case LocalEntityCamp.Camp_LocalEnemy:
                    return true;

                default:
                    break;
            }

            return false;
        }
    }

    #endregion

    #region Base operation

    public GameObject Root
    {
        get
        {
            return mCharacterRootGameObjectRef;
        }
    }

    public Vector3 RootPosition
    {
        get
        {
            // Without a root object, this and ManualPosition return the origin rather than
            // throwing.
            if (mCharacterRootGameObjectRef == null)
            {
                return Vector3.zero;
            }
            var p = mCharacterRootGameObjectRef.transform.position;
            return p;
        }
    }

    public Vector3 ManualPosition
    {
        get
        {
            if (mCharacterRootGameObjectRef != null)
            {
                var p = mCharacterRootGameObjectRef.transform.position;
                return (p);
            }

            return Vector3.zero;
        }
    }

    public Vector2 ManualLogicPosition
    {
        get
        {
            if (mCharacterRootGameObjectRef != null)
            {
                // Projects the root onto the ground plane: world x becomes x and world z becomes
                // y, and height is dropped. For example, (3,5,7) gives (3,7).
                Vector2 p;
                p.x = mCharacterRootGameObjectRef.transform.position.x;
                p.y = mCharacterRootGameObjectRef.transform.position.z;

                return (p);
            }

            return Vector2.zero;
        }
    }

    //角色的受击点；这是角色实际中心；
    //每个角色的受击点，为高度为角色身高的一半的位置；
    public virtual Vector3 ManualHitPosition
    {
        get
        {
            // The base hit point is the root position; derived controllers can override it to
            // raise the point.
            return ManualPosition;
        }
    }

    public bool IsDead
    {
        get { return mIsDeadState; }
    }

    public bool BornState
    {
        get { return mIsBornState; }
        // Entering the born state hides the head bar only when ShowAllRoleBar is set. Leaving it
        // shows the bar once if mBornStateShowHPFlag was set and then clears the flag; otherwise
        // the bar is hidden. Without a RoleHeadbar, only the state changes.
        set
        {
            mIsBornState = value;

            if (value)
            {
                if ((RoleHeadbar != null) && (RoleHeadbar.ShowAllRoleBar))
                {
                    RoleHeadbar.SetActive(false);
                }
            }
            else
            {
                if (RoleHeadbar != null)
                {
                    if (mBornStateShowHPFlag)
                    {
                        RoleHeadbar.SetActive(true);
                        mBornStateShowHPFlag = false;
                    }
                    else
                    {
                        RoleHeadbar.SetActive(false);
                    }
                }
            }
        }
    }

    public bool IsActived
    {
        get { return !mIsDeactivedState; }
    }

    public float HostSpeed
    {
        get
        {

            return mHostSpeed;
        }
        set
        {
            // The lower bound keeps the speed above zero. For example, -1 and 0 are both stored as
            // 0.01.
            value = Mathf.Clamp(value, 0.01f, float.MaxValue);

            mHostSpeed = value;

            // The field is set before the hook runs, so an override sees the same clamped value
            // through both its argument and HostSpeed.
            Inner_ResetMoveSpeed_AICommand(value);
        }
    }

    public float BattleEntitySpeed
    {
        get
        {
            // For battle-entity camps the live Entity speed wins. Without an Entity, and for all
            // other camps, the configured base speed is used.
            if (CharacterConfigDefine.IsBattleEntity(Camp))
            {
                if (Entity != null)
                {
                    return Entity.GetSpeed();
                }

                return ConfigSpeed;
            }

            //非战斗单位走配置表；
            return ConfigSpeed;
        }
    }

    public bool BattleEntityMoveMask
    {
        get
        {
            // Movement is blocked only when a battle entity has an Entity that reports it cannot
            // move. A missing Entity and all non-battle camps allow movement.
            if (CharacterConfigDefine.IsBattleEntity(Camp))
            {
                if (Entity != null)
                {
                    return Entity.CanMove();
                }
                else
                {
                    return true;
                }
            }

            return true;
        }
    }

    public float BattleEntityScaleFactor
    {
        get
        {
            // The factor is 1 unless a battle-entity camp has an attached Entity.
            if (CharacterConfigDefine.IsBattleEntity(Camp))
            {
                if (Entity != null)
                {
                    return Entity.ActivedEntityScaleFactor;
                }

                return 1;
            }

            return 1;
        }
    }

    public float BattleEntityScale
    {
        get
        {
            // Combines the entity factor with the configured scale. For example, a factor of 1.2
            // and a CharacterScale of 0.5 give 0.6.
            return (BattleEntityScaleFactor * AvatarConfig.CharacterScale);
        }
    }

    public ulong BattleEntityCharmID
    {
        get
        {
            // The charm ID is 0 whenever the camp is not a battle camp or no Entity is attached.
            if (CharacterConfigDefine.IsBattleEntity(Camp))
            {
                if (Entity != null)
                {
                    return Entity.CharmID;
                }
                else
                {
                    return 0;
                }
            }

            return 0;
        }
    }

    public float DeathDisappearDelayTime
    {
        get { return AvatarConfig.DeathDisappearDelayTime; }
    }

    public bool EnablePlayTurnAction
    {
        get { return AvatarConfig.PlayTurnAction; }
    }

    public float EntityRotateSpeed
    {
        get { return AvatarConfig.EntityRotateSpeed; }
    }

    public float ConfigSpeed
    {
        get { return AvatarConfig.mCharacterBaseMoveSpeed; }
    }

    public bool EntityCanMove
    {
        get
        {
            // All four must hold. In particular, an Entity speed of 0 or a static override stops
            // movement even when the config allows it.
            return (AvatarConfig.mEntityCanMove &&
                  (BattleEntitySpeed > 0) &&
                  (!IsStatic) &&
                  (BattleEntityMoveMask)
                  );
        }
    }

    public float HitEffectScale
    {
        get { return AvatarConfig.HitEffectScale; }
    }

    public bool ProcessCommand
    {
        get
        {
            // This flag gates nearly every command and animation callback in this type. It is
            // false once the character is dead or deactivated; IsActived and AvailableEffect read
            // the same two states.
            return !(mIsDeadState || mIsDeactivedState);
        }
    }

    /// <summary>
    /// Unlike BattleEntityContainBuffGroup, this only requires a non-null Entity, not VerifyEntity.
    /// </summary>
    public bool HasBuffGroup(int eIdx)
    {
        if (Entity == null)
        {
            return false;
        }

        return Entity.HasBuffGroup(eIdx);
    }

    public bool HasBuffTemplateGroup(int eIdx)
    {
        if (Entity == null)
        {
            return false;
        }

        return Entity.HasBuffTemplateGroup(eIdx);
    }

    #endregion

    #endregion

    #region TEMPORARY IGWD ANIMATION CALLBACK

    // 字符串参数。
    public void ActionAnimationStart(string stringPar)
    {
        // Animation-event callbacks carrying a string forward to the matching SkillExecModule
        // method. They are dropped once the character is dead or deactivated, so late events do
        // not drive the skill module.
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionAnimationStart(stringPar);
    }

    public void ActionAnimationStop(string stringPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionAnimationStop(stringPar);
    }

    public void ActionDamageStart(string stringPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionDamageStart(stringPar);
    }

    public void ActionDamageStop(string stringPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionDamageStop(stringPar);
    }

    public void SkillShoot(string stringPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.SkillShoot(stringPar);
    }

    public void ActionCheckPoint(string stringPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCheckPoint(stringPar);
    }

    // 整数参数。
    public void ActionAnimationStart(int intPar)
    {
        // The int overloads follow the same pattern. ActionCommonEvent01 through
        // ActionCommonEvent39 each forward to the SkillExecModule method with the same number.
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionAnimationStart(intPar);
    }

    public void ActionAnimationStop(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionAnimationStop(intPar);
    }

    public void ActionDamageStart(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionDamageStart(intPar);
    }

    public void ActionDamageStop(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionDamageStop(intPar);
    }

    public void ActionCommonEvent01(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent01(intPar);
    }

    public void ActionCommonEvent02(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent02(intPar);
    }

    public void ActionCommonEvent03(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent03(intPar);
    }

    public void ActionCommonEvent04(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent04(intPar);
    }

    public void ActionCommonEvent05(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent05(intPar);
    }

    public void ActionCommonEvent06(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent06(intPar);
    }

    public void ActionCommonEvent07(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent07(intPar);
    }

    public void ActionCommonEvent08(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent08(intPar);
    }

    public void ActionCommonEvent09(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent09(intPar);
    }

    public void ActionCommonEvent10(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent10(intPar);
    }

    public void ActionCommonEvent11(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent11(intPar);
    }

    public void ActionCommonEvent12(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent12(intPar);
    }

    public void ActionCommonEvent13(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent13(intPar);
    }

    public void ActionCommonEvent14(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent14(intPar);
    }

    public void ActionCommonEvent15(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent15(intPar);
    }

    public void ActionCommonEvent16(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent16(intPar);
    }

    public void ActionCommonEvent17(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent17(intPar);
    }

    public void ActionCommonEvent18(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent18(intPar);
    }

    public void ActionCommonEvent19(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent19(intPar);
    }

    public void ActionCommonEvent20(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent20(intPar);
    }

    public void ActionCommonEvent21(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent21(intPar);
    }

    public void ActionCommonEvent22(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent22(intPar);
    }

    public void ActionCommonEvent23(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent23(intPar);
    }

    public void ActionCommonEvent24(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent24(intPar);
    }

    public void ActionCommonEvent25(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent25(intPar);
    }

    public void ActionCommonEvent26(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent26(intPar);
    }

    public void ActionCommonEvent27(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent27(intPar);
    }

    public void ActionCommonEvent28(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent28(intPar);
    }

    public void ActionCommonEvent29(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent29(intPar);
    }

    public void ActionCommonEvent30(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent30(intPar);
    }

    public void ActionCommonEvent31(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent31(intPar);
    }

    public void ActionCommonEvent32(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent32(intPar);
    }

    public void ActionCommonEvent33(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent33(intPar);
    }

    public void ActionCommonEvent34(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent34(intPar);
    }

    public void ActionCommonEvent35(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent35(intPar);
    }

    public void ActionCommonEvent36(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent36(intPar);
    }

    public void ActionCommonEvent37(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent37(intPar);
    }

    public void ActionCommonEvent38(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent38(intPar);
    }

    public void ActionCommonEvent39(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }
        SkillExecModule.ActionCommonEvent39(intPar);
    }

    /// <summary>
    /// The int forms of SkillShoot and ActionCheckPoint keep the same ProcessCommand gate as their
    /// string forms above.
    /// </summary>
    public void SkillShoot(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.SkillShoot(intPar);
    }

    public void ActionCheckPoint(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCheckPoint(intPar);
    }

    #endregion

    #region Get Infomation;

    public virtual ResType ResType
    {
        get
        {
            // The base controller reports itself as an NPC resource type; derived types override
            // this.
            return global::ResType.T_NPC;
        }
    }

    public CharacterConfigDefine BattleEntityConfig
    {
        get
        {
            // The switch uses the raw Camp, so mutiny does not change which config is returned. An
            // entity that fails VerifyEntity falls back to the avatar config.
            switch (Camp)
            {
                case LocalEntityCamp.Camp_LocalHero:
                case LocalEntityCamp.Camp_LocalEnemy:
                    return (VerifyEntity) ? Entity.EntityAvatarConfig : AvatarConfig;
            }

            return AvatarConfig;
        }
    }


    public CharacterConfigDefine AvatarConfig
    {
        get
        {
            // Returns the stored config directly. It can be null, which only Cate guards against.
            return mCharaceterConfig;
        }
    }

    public float JewelryWingSize
    {
        get
        {
            return AvatarConfig.JewelryWingSize;
        }
    }

    public virtual SummonMonsterStruct SummonConfig
    {
        get
        {
            return null;
        }
        set
        {
        }
    }

    public bool HasAction(string actionName)
    {
        // Without a length dictionary no action is reported, even if an animation module exists.
        if (AnimationLenghtDict != null)
        {
            return AnimationLenghtDict.ContainsKey(actionName);
        }

        return false;
    }

    public float AnimationRemain(string actionName, bool appendFrame = false)
    {
        // Remaining time comes from AnimationModuleAgent; without an agent, the default animation
        // length is returned.
        if (AnimationModuleAgent != null)
        {
            return AnimationModuleAgent.AnimationRemain(actionName, appendFrame);
        }

        return cCharacterManager.DefaultCharacterAnimationLenght;
    }

    public float AnimationLenght(string actionName, bool appendFrame = false)
    {
        // A missing dictionary or an unknown name yields the default length with nothing appended.
        // For a found name with appendFrame set, the default length is added: a recorded 1.2
        // becomes 1.2 plus the default.
        if (AnimationLenghtDict == null)
        {
            return cCharacterManager.DefaultCharacterAnimationLenght;
        }

        if (AnimationLenghtDict.ContainsKey(actionName))
        {
            float appendFrameTime = 0;

            if (appendFrame)
            {
                appendFrameTime = cCharacterManager.DefaultCharacterAnimationLenght;
            }

            return AnimationLenghtDict[actionName] + appendFrameTime;
        }

        return cCharacterManager.DefaultCharacterAnimationLenght;
    }

    /// <summary>
    /// Same lookup as AnimationLenght, but a miss returns ErrorCharacterAnimationLenght and a hit
    /// returns the recorded length with nothing added.
    /// </summary>
    public float AnimationLenghtWithError(string actionName, bool appendFrame = false)
    {
        if (AnimationLenghtDict == null)
        {
            return cCharacterManager.ErrorCharacterAnimationLenght;
        }

        if (AnimationLenghtDict.ContainsKey(actionName))
        {
            return AnimationLenghtDict[actionName];
        }

        return cCharacterManager.ErrorCharacterAnimationLenght;
    }

    /// <summary>
    /// Same lookup and error fallback as AnimationLenghtWithError.
    /// </summary>
    public float SkillAnimationLenght(string actionName)
    {
        if (AnimationLenghtDict == null)
        {
            return cCharacterManager.ErrorCharacterAnimationLenght;
        }

        if (AnimationLenghtDict.ContainsKey(actionName))
        {
            return AnimationLenghtDict[actionName];
        }

        return cCharacterManager.ErrorCharacterAnimationLenght;
    }

    public bool AutoLocked
    {
        get
        {
            return mEnableAutoLocked;
        }
        set
        {
            mEnableAutoLocked = value;
        }
    }

    //狗屎的设计，重合了；
    public virtual bool AvailableTarget
    {
        // The base type is never a target; derived controllers override this.
        get
        {
            return false;
        }
    }

    //狗屎的设计，重合了；
    public virtual bool DamagedTarget
    {
        get
        {
            return false;
        }
    }

    public bool AvailableTargetToEnemyCamp
    {
        get
        {
            // Neutral, player and unknown camps are never available to the enemy camp, whatever
            // the field holds, and the setter ignores writes for them. For other camps, the value
            // is also mirrored to EntityAvailableTargetToEnemyCamp when an Entity is attached,
            // while the getter reads only the local field.
            if (Camp == LocalEntityCamp.Camp_LocalNeutral)
            {
                return false;
            }

            if (Camp == LocalEntityCamp.Camp_LocalPlayer)
            {
                return false;
            }

            if (Camp == LocalEntityCamp.Camp_Unkown)
            {
                return false;
            }

            return mAvailableTargetToEnemyCamp;
        }
        set
        {
            if (Camp == LocalEntityCamp.Camp_LocalNeutral)
            {
                return;
            }

            if (Camp == LocalEntityCamp.Camp_LocalPlayer)
            {
                return;
            }

            if (Camp == LocalEntityCamp.Camp_Unkown)
            {
                return;
            }

            if (Entity != null)
            {
                EntityAvailableTargetToEnemyCamp = value;
            }

            mAvailableTargetToEnemyCamp = value;
        }
    }

    public bool AvailableTargetToOwnerCamp
    {
        get
        {
            // Same camp rules as AvailableTargetToEnemyCamp, applied to the owner-camp flag and
            // its Entity mirror.
            if (Camp == LocalEntityCamp.Camp_LocalNeutral)
            {
                return false;
            }

            if (Camp == LocalEntityCamp.Camp_LocalPlayer)
            {
                return false;
            }

            if (Camp == LocalEntityCamp.Camp_Unkown)
            {
                return false;
            }

            return mAvailableTargetToOwnerCamp;
        }
        set
        {
            if (Camp == LocalEntityCamp.Camp_LocalNeutral)
            {
                return;
            }

            if (Camp == LocalEntityCamp.Camp_LocalPlayer)
            {
                return;
            }

            if (Camp == LocalEntityCamp.Camp_Unkown)
            {
                return;
            }

            if (Entity != null)
            {
                EntityAvailableTargetToOwnerCamp = value;
            }

            mAvailableTargetToOwnerCamp = value;
        }
    }

    public bool AvailableEffect
    {
        // Alive and active, which is the same condition as ProcessCommand; AvailableSkiller
        // returns this unchanged.
        get{ return (!IsDead && IsActived); }
    }

    public bool AvailableSkiller
    {
        get { return AvailableEffect; }
    }

    public virtual bool IsResource
    {
        get { return false; }
    }

    public virtual string ActivedWeapon
    {
        get
        {
            return (string.Empty);
        }
    }

    public GameObject MainController
    {
        get
        {
            return MainControllerObject;
        }
    }

    public GameObject RoleHeadBarProxy
    {
        get
        {
            return mBloodDummyObjectRef;
        }
    }

    public bool HasDeadBodyDownEffectController
    {
        get
        {
            // Reports only whether the controller object exists, not whether the sink effect is
            // enabled; see EnableDeadBodyDownEffect.
            return (DeadBodyDownController != null);
        }
    }

    public bool HasScaleEffectController
    {
        get
        {
            return (ScaleEffectController != null);
        }
    }




    #endregion

    #region Local

    /// <summary>
    /// The base binding just runs ConfigBindFsmController; derived controllers can override this to
    /// bind differently.
    /// </summary>
    protected virtual void BindFsmController()
    {
        ConfigBindFsmController();
    }

    #endregion
}
