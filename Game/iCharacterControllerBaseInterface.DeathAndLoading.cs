/*
 * Runs a character controller's lifecycle changes: deactivating it, the multi-step death sequence,
 * automatic or commanded revival, unbinding it for reuse, final destruction, and the setup steps
 * that pull agents, dummy nodes and renderers from ConfigDataDescRef. Death runs as a chain:
 * Dead_Command sets the dead flags and calls ProcessDead, which starts a timer for DeadHandler;
 * DeadHandler leads through StartDeadAction and DeadActionIsFinished to PlayDeadEffect, which
 * either fires a death skill or plays an effect and starts a second timer that leads to
 * StartDeadSkill, and the chain ends in ProcessAutoReviveAction. The two timer IDs and
 * IsForceTerminateDeadProcess are shared state: ForceFinishDeadProcess cancels the stored timers
 * and sets the flag, and the later steps check the flag and return. On setup,
 * GetCharacterAgentComponent has to fill the agent fields before ProcessComponentInnerRefence
 * links them, and the dictionaries filled by the Process* setup methods are cleared in Destory.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using HayUtil;

public abstract partial class iCharacterControllerBaseInterface : iManagedObjectInterface
{
    #region 界面方法(尽量避免虚函数的写入)

    /// <summary>
    /// 记录当前角色对象为非激活状态   
    /// </summary>
    public void Deactived()
    {
        // The head bar is hidden before the repeat guard, so a second call still hides it even
        // though everything after the guard is skipped.
        if (RoleHeadbar != null)
        {
            RoleHeadbar.SetActive(false);
        }
        //为了防止重复调用方法所带来的异常,这里增加判断
        if (mIsDeactivedState)
        {
            // mIsDeactivedState is set further down, so every call after the first stops here.
            // UnbindCharacter also sets it, which makes Deactived a no-op after unbinding.
            return;
        }
        // 注销游戏AI行为
        if (AI != null)
        {
            AI.AIDeactived();
        }
        //强制停止预测释放技能状态,并且停止预测计算过程.
        ManualForceUnlockSkill(true);
        // 重置当前角色对上个技能命令的执行状态
        ResetExecSkill();
        if (mTileGhost != null && mTileGhost.enabled)
        {
            mTileGhost.enabled = false;
        }
        // These resets clear manual movement, the free-move mode and the stored target IDs, so no
        // manual command or target from before deactivation is left behind.
        EntityActived = false;
        mIsDeactivedState = true;
        mManualMoveState = false;
        mFreeManualMoveState = false;
        mEnableManualSkillCommand = true;
        ManualTargetID = 0;
        LastSkillExportTargetID = 0;
        if (RoleHeadbar != null)
        {
            RoleHeadbar.SetActive(false);
        }
        // 尝试性的归还用户选取目标
        cCharacterManager.TryReleaseUserSelectTarget(ID);
        // ProcessDeactived runs after this object's own flags are cleared. It passes deactivation
        // to the sub-agents and then hides the root object.
        ProcessDeactived();
        AnimationEventRecived = false;
        isFreeMode = false;
        mExecManualCommand = true;
    }
    /// <summary>
    /// Virtual hook that passes Deactived to each module in a fixed order and then deactivates the
    /// root GameObject if it is active. Subclasses that override it should keep the root
    /// deactivation or call the base version.
    /// </summary>
    public virtual void ProcessDeactived()
    {
        SkillExecModule.Deactived();
        HitedReceiverAgent.Deactived();
        AnimationModuleAgent.Deactived();
        CommandInterfaceAgent.Deactived();
        PositionSyncAgent.Deactived();
        MasterForwardMoveController.Deactived();
        EvniDataSupportSyncModule.Deactived();
        if (mCharacterRootGameObjectRef != null && mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(false);
        }
    }
    /// <summary>
    /// IDs build up in DropItemList until DropAllItem spawns them all and empties the list during
    /// Dead_Command. Duplicate IDs are kept, and each one spawns a separate drop.
    /// </summary>
    public void AddDropItem(int dropItemID)
    {
        DropItemList.Add(dropItemID);
    }
    public void AddDropItem(List<int> dropItemIDs)
    {
        foreach (int i in dropItemIDs)
        {
            AddDropItem(i);
        }
    }

    /// <summary>
    /// True only when the current death was flagged as a summon destruction and the character is a
    /// summon. StartDeadSkill and PlayDeadEffect use it to choose SummonDestorySkill over
    /// DeadSkill.
    /// </summary>
    public bool IsSummonDestroy
    {
        get
        {
            return mIsSummonDestory && IsSummon;
        }
    }
    /// <summary>
    /// Entry point of the death chain. mIsDeadState makes repeated calls do nothing until
    /// Revive_Command clears the flag.
    /// </summary>
    public virtual void Dead_Command(int iDeadType = 0, bool iIsSummonDestory = false)
    {
        if (mIsDeadState)
        {
            return;
        }
        // 标记的计时器为0.计时尚未开始
        mDeadTimerID = 0;
        mDeadEffectTimerID = 0;
        // The force-terminate flag is cleared so that an earlier forced termination does not stop
        // this death's chain at DeadSkillIsFinished or ProcessAutoReviveAction.
        IsForceTerminateDeadProcess = false;
        mIsSummonDestory = iIsSummonDestory;
        // When heavy hits are disabled in the config, any death type is replaced by 0. For
        // example, a call with iDeadType 2 looks up the action name for type 0.
        iDeadType = BattleEntityConfig.HeavyHitIsValid ? iDeadType : 0;
        mDeadActionName = MecanimaControlParameter.GetDeadActionName(iDeadType);
        //强制停止预测释放技能状态,并且停止预测计算过程.
        ManualForceUnlockSkill(true);
        // 注销游戏AI行为
        if (AI != null)
        {
            AI.AIDeactived();
        }
        // 关闭角色控制器主状态机
        MainControllerState = false;
        // 重置当前角色对上个技能命令的执行状态
        ResetExecSkill();
        if (mTileGhost != null && mTileGhost.enabled)
        {
            mTileGhost.enabled = false;
        }
        // mIsDeadState is set here, before the agents are notified in ProcessDead. This arms the
        // guard above and lets Revive_Command act later.
        mIsDeadState = true;
        mManualMoveState = false;
        mFreeManualMoveState = false;
        mEnableManualSkillCommand = true;
        ManualTargetID = 0;
        LastSkillExportTargetID = 0;
        if (RoleHeadbar != null)
        {
            RoleHeadbar.SetActive(false);
        }
        // 尝试性的归还用户选取目标
        cCharacterManager.TryReleaseUserSelectTarget(ID);
        // 掉落物品
        DropAllItem();
        // The FSM controllers are discarded only when no auto-revive count is left and the
        // character is not in the local hero camp. In the other cases they are kept, because
        // Revive_Command re-enables AcitvedFsmController in place.
        if (!HasAutoRevive&&!LocalHeroCamp)
        {
            // 销毁角色控制器内部状态机
            DiscardFsmControllers();
        }
        // ProcessDead notifies the agents and starts the delayed timer. AddToDeadProcessDict then
        // registers the character with the manager, and it stays registered until
        // ProcessAutoReviveAction removes it.
        ProcessDead();
        AddToDeadProcessDict();
        AnimationEventRecived = false;
        mExecManualCommand = true;
        isFreeMode = false;

        // After the indicator is hidden, the level logic is told that this character's death has
        // started, with its ID, template ID and character type.
        HideIndicator();
        //这时处理怪物死亡逻辑,如果是需要注意的容错处理
        LevelMainLogicModule.CharacterStartDeadEvent(ID, (int)TemplateID, BattleEntityConfig.ChararcterType);
    }
    /// <summary>
    /// Virtual hook that passes Dead to each module and then starts the timer that calls
    /// DeadHandler after DelayProcessUnloadSkillBuffFrameCount. The timer ID is stored in
    /// mDeadTimerID so that ForceFinishDeadProcess can cancel it.
    /// </summary>
    public virtual void ProcessDead()
    {
        SkillExecModule.Dead();
        HitedReceiverAgent.Dead();
        AnimationModuleAgent.Dead();
        CommandInterfaceAgent.Dead();
        PositionSyncAgent.Dead();
        MasterForwardMoveController.Dead();
        EvniDataSupportSyncModule.Dead();
        // Buff特效的不会因为角色死亡而掉落
        // 延迟启动角色的死亡动画或死亡过程,这里是为了处理死亡状态下的卸载Buff
        mDeadTimerID = TimeDispatcher.Timer(this.DeadHandler, null, DelayProcessUnloadSkillBuffFrameCount);
    }
    /// <summary>
    /// The base version goes straight to DeadActionIsFinished. Overrides can play a death animation
    /// first, as long as they still reach DeadActionIsFinished.
    /// </summary>
    public virtual void StartDeadAction()
    {
        DeadActionIsFinished();
    }
    /// <summary>
    /// The timer has already fired, so its ID is cleared first. This keeps ForceFinishDeadProcess
    /// from discarding an ID that is already spent.
    /// </summary>
    public void DeadHandler(float time, BaseEventObject _deadEvent)
    {
        mDeadTimerID = 0;
        StartDeadAction();
    }

    /// <summary>
    /// Set in Dead_Command from the death type. PlayDeadEffect switches on this string to choose
    /// the effect, its length and the sound.
    /// </summary>
    public string DeadAction
    {
        get
        {
            return mDeadActionName;
        }
        set
        {
            mDeadActionName = value;
        }
    }
    /// <summary>
    /// Callback for the timer started in PlayDeadEffect's effect branch. It clears the stored ID
    /// for the same reason as DeadHandler and then moves on to StartDeadSkill.
    /// </summary>
    public void DiscardCharacterHandlerWithShow(float time, BaseEventObject _deadEvent)
    {
        // 将标记的计时器设置为0,表示计时事件已经开始
        mDeadEffectTimerID = 0;
        StartDeadSkill();
    }
    /// <summary>
    /// 当角色的死亡动画结束的时候被调用
    /// </summary>
    public void DeadActionIsFinished()
    {
        // With no root object, the error is logged and the chain goes no further from here, so
        // ProcessAutoReviveAction is not reached on this path.
        if (mCharacterRootGameObjectRef != null)
        {
            // 播放角色死亡效果
            PlayDeadEffect();
        }
        else
        {
            HayUtil.Debug.LogError("[角色致命错误][角色Root为null][ID: " + ID + " ][角色资源名 : " + mCharacterPrefabName + "][时间点 : " + Time.realtimeSinceStartup + "]");
        }
    }
    /// <summary>
    /// The choice goes in order: first the summon-destroy skill, if valid and this is a summon
    /// destruction outside IsSellte; then the ordinary death skill, if valid outside IsSellte;
    /// otherwise it skips straight to the revive-or-finish step. Show is called only for the
    /// summon-destroy skill.
    /// </summary>
    public void StartDeadSkill()
    {
        if (SummonDestorySkillIsValid && IsSummonDestroy && !cGameChiefDispatcher.IsSellte)
        {
            Show();
            SkillExecModule.DirectFiredDeadSkill(SummonDestorySkill);
        }
        else if(DeadSkillIsValid&&!cGameChiefDispatcher.IsSellte)
        {
            SkillExecModule.DirectFiredDeadSkill(DeadSkill);
        }
        else
        {
            ProcessAutoReviveAction();
        }
    }
    /// <summary>
    /// Stops at once after a forced termination. Otherwise it stops all skills and goes on to
    /// ProcessAutoReviveAction.
    /// </summary>
    public void DeadSkillIsFinished()
    {
        if (IsForceTerminateDeadProcess)
        {
            return;
        }
        SkillExecModule.StopAllSkill();
        ProcessAutoReviveAction();
    }
    /// <summary>
    /// This is the last step of the chain. It removes the character from the manager's dead-process
    /// dictionary and then either revives it in place or reports the death and hands it over
    /// through DeadCommandConfirmation.
    /// </summary>
    public void ProcessAutoReviveAction()
    {
        if (IsForceTerminateDeadProcess)
        {
            return;
        }
        DelFromDeadProcessDict();
        //在自动复活计数大于0的情况下,角色默认原地复活
        if (HasAutoRevive)
        {
            // Show undoes the Hidden call that PlayDeadEffect's effect branch may have made.
            Show();
            // The count drops before Revive_Command. For example, with mAutoReviveCount 1 it
            // becomes 0, so HasAutoRevive is false at the next death, and Dead_Command then
            // discards the FSMs unless the character is in the local hero camp.
            mAutoReviveCount--;
            Revive_Command();
        }
        else
        {
            // 守护者不参与胜利判定
            if (!IsHeroGuardian)
            {
                // Guardians skip the settlement data and the main-logic death event. Summons and
                // guardians both skip the level-condition check.
                LevelSettleDataMoudle.DeadEvent(this);
            }
            // 只有怪物参与关卡条件判定
            // 改为只有非召唤物和非守护者参与关卡判定
            if (!IsSummon && !IsHeroGuardian)
            {
                LevelConditionManager.DeadEvent(this);
            }
            // 守护者不参与胜利判定           
            if (!IsHeroGuardian)
            {
                LevelMainLogicModule.CharacterDeadEvent(ID);
            }
            DeadCommandConfirmation();
        }
    }
    /// <summary>
    /// Hands the dead character to the manager with a delay in seconds. In IsSellte while hidden,
    /// it hands over with zero delay and returns before the guardian unbinding below.
    /// </summary>
    public virtual void DeadCommandConfirmation()
    {
        if (cGameChiefDispatcher.IsSellte && IsHidenState)
        {   // 生产大厅情况下，直接清理
            cCharacterManager.Instance.DeadMe(this, 0);
            return;
        }
        else
        {
            // The body-sink effect runs only if the controller exists, the effect is enabled and
            // Root is active. The delay then covers the whole sink plus the keep time. For
            // example, a distance of 1 at speed 0.5 gives 2 + DeadBodyKeepTimeLenght + 0.033333335
            // seconds.
            if (HasDeadBodyDownEffectController && EnableDeadBodyDownEffect && Root.activeSelf)
            {
                Show();
                DeadBodyDownController.StartBodyDownEffect(DeadBodyDownDistance, DeadBodyDownSpeed);
                cCharacterManager.Instance.DeadMe(this, DeadBodyDownDistance / DeadBodyDownSpeed + CharacterDeadBodyDownEffectController.DeadBodyKeepTimeLenght + 0.033333335f);
            }
            else
            {
                cCharacterManager.Instance.DeadMe(this, 0);
            }
        }
        //绑定对象被删除了
        mOwnGuardianEntityID = 0;
        // A hero that is not a guardian is unbound from the guardian dispatch module.
        // Revive_Command binds it again in the same way.
        if(Entity!= null
            && Entity.IsHero
            && !Entity.EntityAvatarConfig.IsHeroGuardian)
            {
                GameEntity.Utils.BattleGuardianEntityDispatchModule.UnbindHeroBattleEntityController(Entity.ID, this);
            }
    }
    /// <summary>
    /// Empty virtual hook; subclasses may override it.
    /// </summary>
    public virtual void DeadBodyDownEffectIsEnd()
    {

    }
    /// <summary>
    /// 强制结束死亡过程,使得角色立刻归还给管理器
    /// </summary>
    public virtual void ForceFinishDeadProcess()
    {
        // Cancels whichever death timers are still pending, sets IsForceTerminateDeadProcess so
        // that DeadSkillIsFinished and ProcessAutoReviveAction return early, and stops all running
        // skills.
        if (mDeadTimerID > 0)
        {
            TimeDispatcher.Discard(mDeadTimerID);
            mDeadTimerID = 0;
        }
        if (mDeadEffectTimerID > 0)
        {
            TimeDispatcher.Discard(mDeadEffectTimerID);
            mDeadEffectTimerID = 0;
        }
        IsForceTerminateDeadProcess = true;
        SkillExecModule.StopAllSkill();
    }
    /// <summary>
    /// The manager's dead-process dictionary holds characters between Dead_Command and
    /// ProcessAutoReviveAction.
    /// </summary>
    private void AddToDeadProcessDict()
    {
        cCharacterManager.Instance.AddCharacterToDeadProcessDict(this);
    }
    private void DelFromDeadProcessDict()
    {
        cCharacterManager.Instance.DelCharacterFromDeadProcessDict(this);
    }
    /// <summary>
    /// Drops are spaced out in time from the current Time.time: item i appears at currTime + i *
    /// DeltaTimeLenght. For example, three items with a delta of 0.2 appear 0, 0.2 and 0.4 seconds
    /// from now. The list is always cleared, so each queued item drops only once.
    /// </summary>
    public void DropAllItem()
    {
        if (DropItemList.Count > 0)
        {
            // 掉落物第一个掉落物的掉落时间
            float currTime = Time.time;
            for (int i = 0; i < DropItemList.Count; ++i)
            {
                // 掉落物刷新时间间隔
                // 创建掉落物
                DropItemObjectManager.Instance.CreateDropItem(DropItemList[i], RootPosition, currTime + i * DropItemObjectManager.DeltaTimeLenght);
            }
        }
        // 清空掉落物
        DropItemList.Clear();
    }
    /// <summary>
    /// 播放死亡效果
    /// </summary>
    public void PlayDeadEffect()
    {
        // A valid DeadSkill alone sends control to StartDeadSkill without the IsSellte check.
        // StartDeadSkill checks IsSellte itself and may fall through to ProcessAutoReviveAction.
        if (DeadSkillIsValid || (SummonDestorySkillIsValid && IsSummonDestroy && !cGameChiefDispatcher.IsSellte))
        {
            StartDeadSkill();
        }
        else
        {
            // These defaults apply when DeadAction matches neither case: the names stay empty, so
            // the effect branch is skipped and StartDeadSkill runs directly.
            string _effectName = string.Empty;
            float _timelenght = 2;
            string _soundName = string.Empty;
            switch (DeadAction)
            {
                case "StandardDead":
                    _effectName = AvatarConfig.mCharacterDeadEffectName_Standard;
                    _timelenght = AvatarConfig.mCharacterDeadEffectTimeLenght_Standard;
                    _soundName = AvatarConfig.mCharacterDeadSoundName_Standard;
                    break;
                case "HeavyHitDead":
                    _effectName = AvatarConfig.mCharacterDeadEffectName_HeavyHit;
                    _timelenght = AvatarConfig.mCharacterDeadEffectTimeLenght_HeavyHit;
                    _soundName = AvatarConfig.mCharacterDeadSoundName_HeavyHit;
                    break;
                default:
                    break;
            }
            // 播放死亡特效
            if (!string.IsNullOrEmpty(_effectName) && _timelenght > 0)
            {
                Hidden();
                DynamicEffectManager.Instance.PlayEffectOnce(RootPosition, _effectName, Root.transform.localRotation, _timelenght);
                // 角色死亡时间需要考虑到动画时间,延长这个过程备选时间
                mDeadEffectTimerID = TimeDispatcher.Timer(this.DiscardCharacterHandlerWithShow, null, _timelenght + DeadTimeAppendEffectTime);
            }
            else
            {
                StartDeadSkill();
            }
            // 播放死亡声音
            if (!string.IsNullOrEmpty(_soundName))
            {
                SoundManager.Instance.PlayEffectSound(_soundName, 100, 1.0f);
            }
        }
    }
    /// <summary>
    /// 播放复活效果
    /// </summary>
    public void PlayReviveEffect()
    {
        // 播放角色复活效果
        // 播放复活特效
        if (!string.IsNullOrEmpty( BattleEntityConfig.ReviveEffectName )
            && BattleEntityConfig.ReviveEffectTimeLenght > 0)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(RootPosition, BattleEntityConfig.ReviveEffectName, Root.transform.localRotation, BattleEntityConfig.ReviveEffectTimeLenght);
        }
        // 播放复活声音
        if (!string.IsNullOrEmpty(BattleEntityConfig.ReviveSoundName))
        {
            SoundManager.Instance.PlayEffectSound(BattleEntityConfig.ReviveSoundName, 100, 1.0f);
        }
    }
    /// <summary>
    /// Dead_Command and ProcessAutoReviveAction both read this to decide whether the death ends in
    /// an in-place revive.
    /// </summary>
    public bool HasAutoRevive
    {
        get
        {
            return mAutoReviveCount > 0;
        }
    }
    /// <summary>
    /// Acts only on a dead character. It reactivates the root, the main state machine, the active
    /// FSM and the head bar before the entity and agents are revived, and clears mIsDeadState after
    /// Process_Revive.
    /// </summary>
    public void Revive_Command()
    {
        if (!mIsDeadState)
        {
            return;
        }
        if (!mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(true);
        }
        // 激活角色控制器主状态机
        MainControllerState = true;
        if (AcitvedFsmController != null && !AcitvedFsmController.enabled)
        {
            AcitvedFsmController.enabled = true;
        }
        // 显示单位头顶UI,还原玩家姓名,等级也是
        if (RoleHeadbar != null)
        {
            RoleHeadbar.ShowAllRoleBar = true; 
            RoleHeadbar.SetActive(true);
        }
        // The entity manager revives the entity by ID before the agents' Revive hooks run.
        GameEntityManager.ReviveEntity(ID);
        Process_Revive();

        mIsDeadState = false;
        mExecManualCommand = true;
        isFreeMode = false;
        // 激活角色自动运行AI
        if (AI != null)
        {
            // The AI is switched back on after the dead flag is cleared. This reverses the
            // AIDeactived call in Dead_Command.
            AI.AIActived();
        }
        //播放复活效果 
        PlayReviveEffect();
        if (Entity != null
            && Entity.IsHero
            && !Entity.EntityAvatarConfig.IsHeroGuardian)
        {
            GameEntity.Utils.BattleGuardianEntityDispatchModule.BindHeroBattleEntityController(Entity.ID, this);
        }
    }
    /// <summary>
    /// Virtual hook that passes Revive to each module. Revive_Command calls it before clearing
    /// mIsDeadState.
    /// </summary>
    public virtual void Process_Revive()
    {
        AnimationModuleAgent.Revive();
        HitedReceiverAgent.Revive();
        PositionSyncAgent.Revive();
        MasterForwardMoveController.Revive();
        EvniDataSupportSyncModule.Revive();
        SkillExecModule.Revive();
        CommandInterfaceAgent.Revive();
    }

    /// <summary>
    /// Unbinds the controller from its entity and resets its state for reuse. Both mIsDeadState and
    /// mIsDeactivedState are left true, so later Dead_Command and Deactived calls return at their
    /// guards while these flags stay set.
    /// </summary>
    public virtual void UnbindCharacter()
    {
        if (Entity != null
            && Entity.IsHero
            && !Entity.EntityAvatarConfig.IsHeroGuardian)
        {
            GameEntity.Utils.BattleGuardianEntityDispatchModule.UnbindHeroBattleEntityController(Entity.ID, this);
        }
        TakeOffJewelryWing();
        Unrider();

        if(Entity != null)
            Entity.UnbindMasterController();
        kEntity = null;
        UnbindRemoteSkillSyncDataReceiver();
        UnbindRemotePositionSyncDataReceiver();
        UnbindLocalSyncUnit();
        UnregisterInstanceFromActivedDict();
        UnbindBossCameraParameter();
        UnbindSpaceSectionUnit();

        UnbindLocalAI();
        HideIndicator();
        DeactiveAllLQEffects();
        DeactiveAllCharacterStickEffects();      
        DiscardFsmControllers();
        if (ProjectorController != null)
        {
            ProjectorController.SetActive(false);
        }

        if(JoyController != null)
        {
            JoyController.enabled = false;
        }
        UnbindSkills();
        ManualForceUnlockSkill(true);

        // A character left hidden by the death effect is shown again before reuse.
        if (HidenState)
        {
            Show();
        }

        mOwnGuardianEntityID = 0;

        mKnockActionIsProcessing = false;
        mDisableSyncBossCameraPositionAction = false;
        mIsDeadState = true;
        mIsDeactivedState = true;
        mIsSwitchState = false;
        if (mTileGhost != null && mTileGhost.enabled)
        {
            mTileGhost.enabled = false;
        }
        // 清除头顶BOSS血条上所有的克制标记
        if (mRoleHeadbar != null)
        {
            // Unlike Deactived, which only hides the head bar, this destroys it and drops the
            // reference.
            mRoleHeadbar.Destroy();
            mRoleHeadbar = null;
        }
        // The scale goes back to 1 through the Scale setter, which writes to the root object's
        // transform.
        mCharacterID = 0;
        mWorldDirect = Vector3.forward;
        Scale = 1.0f;
        mCharaceterConfig = null;
        EvniDataSupportSyncModule.UnbindCharacter();
        CommandInterfaceAgent.UnbindCharacter();
        AnimationModuleAgent.UnbindCharacter();
        PositionSyncAgent.UnbindCharacter();
        MasterForwardMoveController.UnbindCharacter();
        HitedReceiverAgent.UnbindCharacter();
        SkillExecModule.UnbindCharacter();
        if (HasDeadBodyDownEffectController)
        {
            DeadBodyDownController.UnbindCharacter();
        }
        if (HasScaleEffectController)
        {
            ScaleEffectController.UnbindCharacter();
        }
        // The active-object list is cleared and the skin meshes are reset before the root is
        // deactivated.
        mActivedGameObject.Clear();
        // 重新显示所有皮肤网格对象
        ResetDefaultSkinMesh();
        // 如果当前Root处于激活状态
        if (mCharacterRootGameObjectRef != null && mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(false);
        }
    }

    /// <summary>
    /// RemoveFromLookBackDict runs before MainControllerObject is set to null below, because it
    /// only removes the entry while that field is non-null.
    /// </summary>
    public override void Destory()
    {
        if (CalcHelpObjectRef != null)
        {
            CommonHelperObjectManager.Instance.Discard(CalcHelpObjectRef);
            CalcHelpObjectRef = null;
        }
        RemoveFromLookBackDict();
        UnbindRootRigidbodyController();
        base.Destory();
        EvniDataSupportSyncModule.Destory();
        CommandInterfaceAgent.Destory();
        AnimationModuleAgent.Destory();
        PositionSyncAgent.Destory();
        HitedReceiverAgent.Destory();
        SkillExecModule.Destory();
        JoyController.Destory();
        if (HasScaleEffectController)
        {
            ScaleEffectController.Destory();
        }
        MasterForwardMoveController.Destory();
        if (HasDeadBodyDownEffectController)
        {
            DeadBodyDownController.Destory();
        }
        if(mBindCamera!=null)
        {
            mBindCamera.Destory();
        }
        mBindCamera = null;
        EvniDataSupportSyncModule = null;
        CommandInterfaceAgent = null;
        AnimationModuleAgent = null;
        PositionSyncAgent = null;
        MasterForwardMoveController = null;
        EyeController = null;
        HitedReceiverAgent = null;
        SkillExecModule = null;
        JoyController = null;
        AcitvedFsmController = null;
        MainControllerObject = null;
        mProjectorController = null;
        DeadBodyDownController = null;
        ScaleEffectController = null;
        GuardianPositionNode = null;
        if (MainControllerObject != null && MainControllerObject.activeSelf)
        {
            MainControllerObject.SetActive(false);
        }
        DiscardFsmControllers();
        mCharaceterConfig = null;
        // The hit color effect is re-enabled if it was disabled, and then the reference is
        // dropped.
        if (mHitedColorEffectRef != null)
        {
            if (!mHitedColorEffectRef.enabled)
            {
                mHitedColorEffectRef.enabled = true;
            }
            mHitedColorEffectRef = null;
        }
        mGhostHelper = null;
        AnimationLenghtDict = null;
        mDummyObjectDict.Clear();
        mEffectLqObjectDict.Clear();
        mEffectLqObjectList.Clear();
        mCharacterStickEffectObjectDict.Clear();
        mCharacterStickEffectObjectList.Clear();
        mHitDummyObjectList.Clear();
        mRenderObjectList.Clear();
        mSkinRenderObjectDict.Clear();
        mDefaultSkinRenderObjects.Clear();
        SubRootNodes = null;
        // Each indicator agent's Owner is cleared, so it no longer points at this destroyed
        // controller. ProcessDummyObject is where these owners were set.
        if (ManualIndicatorAgents != null)
        {
            for (int i = 0; i < ManualIndicatorAgents.Length; i++)
            {
                ManualIndicatorAgents[i].Owner = null;
            }
        }
        if (MainControllerObject != null)
        {
            BindContextActionInterfaceAgent bindContextActionInterfaceAgent = MainControllerObject.GetComponent<BindContextActionInterfaceAgent>();
            if (bindContextActionInterfaceAgent != null)
                bindContextActionInterfaceAgent.Unbind();
        }
        // The character GameObject is discarded last, after every reference and collection above
        // has been released.
        DiscardCharacterGameObject();
  
    }
    public virtual void SetCharacterCamp()
    {
    }
    /// <summary>
    /// Only the local hero and local enemy camps trigger SetCharacterCamp; any other camp leaves
    /// the character unchanged.
    /// </summary>
    public void RefreshBattleCamp()
    {
        switch (Camp)
        {
            case LocalEntityCamp.Camp_LocalHero:
            case LocalEntityCamp.Camp_LocalEnemy:
                SetCharacterCamp();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 初始化角色属性
    /// </summary>
    public virtual void InitCharacterAttribute(CharacterConfigDefine config)
    {
    }
    /// <summary>
    /// Adding and removing both require MainControllerObject, so a controller without one is never
    /// put in the manager's look-back dictionary.
    /// </summary>
    public void AddToLookBackDict()
    {
        if (MainControllerObject != null)
        {
            cCharacterManager.Instance.AddInLookBackDict(this);
        }
    }
    public void RemoveFromLookBackDict()
    {
        if (MainControllerObject != null)
        {
            cCharacterManager.Instance.DelFromLookBackDict(this);
        }
    }
    /// <summary>
    /// 注册角色管理器的新接口
    /// </summary>
    public virtual void RegisterInstanceToActivedDict()
    {
        cCharacterManager.Instance.RegisterCharacterInstanceToLocalActivedDict(this);
    }
    /// <summary>
    /// 注销角色管理器的新接口
    /// </summary>
    public virtual void UnregisterInstanceFromActivedDict()
    {
        cCharacterManager.Instance.UnregisterCharacterInstanceFromLocalAcitvedDict(this);
    }
    public virtual void ProcessBuffEffectExecutor()
    { }
    public virtual void ProcessEvniDataSupportExecutor()
    { }
    public virtual void ProcessSkillExecExecutor()
    { }
    public virtual void ProcessCharacterHitedReceiverExcutor()
    { }
    public virtual void ProcessCharacterCommandInterfaceExecutor()
    { }

    public virtual void ProcessCharacterAnimationExecutor()
    {
    }
    public virtual void ProcessCharacterPositionSyncExecutor()
    { }
    /// <summary>
    /// Gets the HitedColorEffect on the root, or adds one if there is none. This must run before
    /// ProcessComponentInnerRefence, which passes mHitedColorEffectRef to HitedReceiverAgent.
    /// </summary>
    public virtual void ProcessCharacterHitedEffect()
    {
        mHitedColorEffectRef = mCharacterRootGameObjectRef.GetComponent<HitedColorEffect>();
        if (mHitedColorEffectRef == null)
        {
            mHitedColorEffectRef = mCharacterRootGameObjectRef.AddComponent<HitedColorEffect>();
        }

    }
    public virtual void ProcessCharacterHitedAnimation()
    {

    }
    public virtual void ProcessRootMoveRigibody()
    {

    }
    /// <summary>
    /// 从预支体中创建角色对象
    /// </summary>
    public void LoadCharacterInstance()
    {

    }
    /// <summary>
    /// 响应技能的顶飞方法
    /// </summary>
    public void RespondSkillAttackPushed()
    {
        Vector3 bPosition = GetDummyObject("Root").transform.position;
        // The push target is one unit ahead of the root along its forward vector. For example, a
        // root at (0,0,0) facing +z gives (0,0,1).
        Vector3 movePosition = mCharacterRootGameObjectRef.transform.forward * 1f + mCharacterRootGameObjectRef.transform.position;
        HitedReceiverAgent.RespondSkillPushEvent(movePosition, 0.1f, 0, null, false);
    }

    /// <summary>
    /// 获取角色内部子代理对象
    /// </summary>
    public virtual void GetCharacterAgentComponent()
    {
        // Copies the agent references from the descriptor and disables the forward-move, joy and
        // body-sink controllers so they start switched off. With no descriptor, the fields keep
        // their earlier values, which ProcessComponentInnerRefence then uses.
        if (ConfigDataDescRef != null)
        {
            CommandInterfaceAgent = ConfigDataDescRef.CCIA;
            EvniDataSupportSyncModule = ConfigDataDescRef.EDSSMA;
            AnimationModuleAgent = ConfigDataDescRef.CAA;
            PositionSyncAgent = ConfigDataDescRef.CPSA;
            MasterForwardMoveController = ConfigDataDescRef.CFMC;
            if (MasterForwardMoveController.enabled)
            {
                MasterForwardMoveController.enabled = false;
            }
            DeadBodyDownController = ConfigDataDescRef.CBBDEC;
            ScaleEffectController = ConfigDataDescRef.CSEC;
            if (HasDeadBodyDownEffectController && DeadBodyDownController.enabled)
            {
                DeadBodyDownController.enabled = false;
            }
            HitedReceiverAgent = ConfigDataDescRef.CHRA;
            SkillExecModule = ConfigDataDescRef.SEMA;
            JoyController = ConfigDataDescRef.CJC;
            if (JoyController.enabled)
            {
                JoyController.enabled = false;
            }
            EyeController = ConfigDataDescRef.EyeController;
        }
    }

    public virtual void ProcessAnimationEventSystem()
    {
    }
    /// <summary>
    /// 处理内部的引用设置
    /// </summary>
    public virtual void ProcessComponentInnerRefence()
    {
        // Links each agent to this owner and to the other agents it uses: commands to skills, hits
        // to animation and commands, skills to animation and commands, and forward movement to
        // position sync. The two optional controllers get an owner only when they are present.
        CommandInterfaceAgent.Owner = this;
        CommandInterfaceAgent.mSkillExecModuleAgent = SkillExecModule;
        EvniDataSupportSyncModule.Owner = this;
        AnimationModuleAgent.Owner = this;
        AnimationModuleAgent.mAnimationRootObjectRef = mCharacterRootGameObjectRef;
        PositionSyncAgent.Owner = this;
        PositionSyncAgent.MasterForwardMoveController = MasterForwardMoveController;
        HitedReceiverAgent.Owner = this;
        HitedReceiverAgent.mCharacterAnimationAgentRef = AnimationModuleAgent;
        HitedReceiverAgent.mCharacterCommandInterfaceAgent = CommandInterfaceAgent;
        HitedReceiverAgent.mHitedColorEffectRef = mHitedColorEffectRef;
        SkillExecModule.Owner = this;
        SkillExecModule.mCharacterAnimationAgentRef = AnimationModuleAgent;
        SkillExecModule.mCharacterCommandInterfaceAgent = CommandInterfaceAgent;
        JoyController.Owner = this;
        MasterForwardMoveController.Owner = this;
        MasterForwardMoveController.MasterPositionSyncAgent = PositionSyncAgent;
        if (HasDeadBodyDownEffectController)
        {
            DeadBodyDownController.Owner = this;
        }
        if (HasScaleEffectController)
        {
            ScaleEffectController.Owner = this;
        }
    }
    /// <summary>
    /// Reading the scale uses only the x component of the root's local scale, so it assumes a
    /// uniform scale.
    /// </summary>
    public float Scale
    {
        get
        {
            return mCharacterRootGameObjectRef.transform.localScale.x;
        }
        set
        {
            UnityAssisstant.SetScale(mCharacterRootGameObjectRef, value);
        }
    }
    /// <summary>
    /// 初始化模块化代理对象
    /// </summary>
    public virtual void AgentInitObject()
    {
        // Initializes six modules; the forward-move, joy, body-sink and scale controllers are not
        // initialized here.
        AnimationModuleAgent.InitObject();
        CommandInterfaceAgent.InitObject();
        HitedReceiverAgent.InitObject();
        PositionSyncAgent.InitObject();
        EvniDataSupportSyncModule.InitObject();
        SkillExecModule.InitObject();
    }
    /// <summary>
    /// 初始化组助对象一些数据设置
    /// </summary>
    public virtual void InitComponentData()
    { }
    /// <summary>
    /// 对象被激活的时候调用
    /// </summary>
    public virtual void ActiveCharacter()
    {
        // Activates the root, disables all four known FSM controllers, and then enables
        // AcitvedFsmController. If the active one is among the four, it is turned back on at the
        // end.
        if (!mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(true);
        }
        if (Hero_FsmController != null && Hero_FsmController.enabled)
        {
            Hero_FsmController.enabled = false;
        }
        if (AI_FsmController != null && AI_FsmController.enabled)
        {
            AI_FsmController.enabled = false;
        }
        if (Manual_FsmController != null && Manual_FsmController.enabled)
        {
            Manual_FsmController.enabled = false;
        }
        if (RemoteSlave_FsmController != null && RemoteSlave_FsmController.enabled)
        {
            RemoteSlave_FsmController.enabled = false;
        }
        if (AcitvedFsmController != null && !AcitvedFsmController.enabled)
        {
            AcitvedFsmController.enabled = true;
        }
    }
    /// <summary>
    /// 处理拾取的对象的问题
    /// </summary>
    public virtual void PorcessPickAgentObject()
    { }
    public virtual void ProcessDamageObjects()
    { }

    /// <summary>
    /// 处理特效代理对象
    /// </summary>
    public void ProcessLQEffectObject()
    {
        // Registers each effect node by key and in list order, then deactivates them all.
        // Dictionary.Add throws on a repeated key, so duplicate keys, or a second call without the
        // clear in Destory, raise an exception.
        if (ConfigDataDescRef != null
            && ConfigDataDescRef.EffectLqObjects != null
            && ConfigDataDescRef.EffectLqObjects.Length > 0)
        {
            for (int i = 0; i < ConfigDataDescRef.EffectLqObjects.Length; i++)
            {
                mEffectLqObjectDict.Add(ConfigDataDescRef.EffectLqObjects[i].key, ConfigDataDescRef.EffectLqObjects[i].DummyObject);
                mEffectLqObjectList.Add(ConfigDataDescRef.EffectLqObjects[i].DummyObject);
            }
        }
        DeactiveAllLQEffects();
    }
    /// <summary>
    /// 处理角色贴片效果节点的表达
    /// </summary>
    public void ProcessCharacterStickEffectObject()
    {
        // Uses the same pattern as the effect nodes: register by key and in a list, throw on a
        // duplicate key, and deactivate everything at the end.
        if (ConfigDataDescRef != null
            && ConfigDataDescRef.CharacterStickEffectObjects != null
            && ConfigDataDescRef.CharacterStickEffectObjects.Length > 0)
        {
            for (int i = 0; i < ConfigDataDescRef.CharacterStickEffectObjects.Length; i++)
            {
                mCharacterStickEffectObjectDict.Add(ConfigDataDescRef.CharacterStickEffectObjects[i].key, ConfigDataDescRef.CharacterStickEffectObjects[i].DummyObject);
                mCharacterStickEffectObjectList.Add(ConfigDataDescRef.CharacterStickEffectObjects[i].DummyObject);
            }
        }
        DeactiveAllCharacterStickEffects();
    }
    /// <summary>
    /// 获取角色内部的Dummy对象,Dummy对象包括了角色本身使用到的对象引用.这些和大都是捕捉性对象
    /// </summary>
    public virtual void ProcessDummyObject()
    {
        // Registers dummy nodes by key, logging and skipping null entries. An entry whose key
        // contains HitDummyObjectKey is also added, as the whole entry, to mHitDummyObjectList. A
        // duplicate key throws.
        if (ConfigDataDescRef != null)
        {
            if (ConfigDataDescRef.DummyObjects != null && ConfigDataDescRef.DummyObjects.Length > 0)
            {
                for (int i = 0; i < ConfigDataDescRef.DummyObjects.Length; i++)
                {
                    if (ConfigDataDescRef.DummyObjects[i].DummyObject == null)
                    {
                        HayUtil.Debug.LogError("<<|Get Dummy Object 出现错误|>> --  < DUMMY物件无效,请重新预处理本角色! ><Prefab名称:" + mCharacterRootGameObjectRef.name + "><Dummy名称:" + ConfigDataDescRef.DummyObjects[i].key + ">");
                    }
                    else
                    {
                        mDummyObjectDict.Add(ConfigDataDescRef.DummyObjects[i].key, ConfigDataDescRef.DummyObjects[i].DummyObject);
                        if (ConfigDataDescRef.DummyObjects[i].key.Contains(HitDummyObjectKey))
                        {
                            mHitDummyObjectList.Add(ConfigDataDescRef.DummyObjects[i]);
                        }
                    }
                }
            }
            // The indicator agents get this controller as their Owner; Destory clears it again.
            ManualIndicator = ConfigDataDescRef.ManualIndicator;
            ManualIndicatorAgents = ConfigDataDescRef.ManualIndicatorAgents;
            if (ManualIndicatorAgents != null && ManualIndicatorAgents.Length > 0)
            {
                for (int i = 0; i < ManualIndicatorAgents.Length; i++)
                {
                    ManualIndicatorAgents[i].Owner = this;
                }
            }
        }
    }
    /// <summary>
    /// 激活皮肤部件
    /// </summary>
    /// <param name="_deactiveSkinMeshKey"></param>
    /// <param name="_activeSkinMeshKey"></param>
    public void ActivedSkinMesh(string _deactiveSkinMeshKey, string _activeSkinMeshKey)
    {
        // Nothing changes unless both keys are non-empty and both are registered. The deactivation
        // runs first, so when both keys are the same, that mesh ends up active.
        if (string.IsNullOrEmpty(_activeSkinMeshKey))
        {
            return;
        }
        if (!mSkinRenderObjectDict.ContainsKey(_activeSkinMeshKey))
        {
            return;
        }
        if (string.IsNullOrEmpty(_deactiveSkinMeshKey))
        {
            return;
        }
        if (!mSkinRenderObjectDict.ContainsKey(_deactiveSkinMeshKey))
        {
            return;
        }
        mSkinRenderObjectDict[_deactiveSkinMeshKey].SetActive(false);
        mSkinRenderObjectDict[_activeSkinMeshKey].SetActive(true);
    }
    /// <summary>
    /// 处理死亡动画表达
    /// </summary>
    public virtual void ProcessDeadActionController()
    {
    }
    /// <summary>
    /// 处理角色贴图对象
    /// </summary>
    public virtual void ProcessRenderObject()
    {
        // SubRootNodes is cleared first and set only when the descriptor has a non-empty array.
        SubRootNodes = null;
        if (ConfigDataDescRef != null)
        {

            if (ConfigDataDescRef.SubRootNodes != null && ConfigDataDescRef.SubRootNodes.Length > 0)
            {
                SubRootNodes = ConfigDataDescRef.SubRootNodes;
            }
            if (ConfigDataDescRef.RendererObjects != null && ConfigDataDescRef.RendererObjects.Length > 0)
            {
                for (int i = 0; i < ConfigDataDescRef.RendererObjects.Length; ++i)
                {
                    mRenderObjectList.Add(ConfigDataDescRef.RendererObjects[i]);
                }
            }
            if (ConfigDataDescRef.SkinRenders != null && ConfigDataDescRef.SkinRenders.Length > 0)
            {
                for (int i = 0; i < ConfigDataDescRef.SkinRenders.Length; i++)
                {
                    // [HACK]如果当前渲染质量级别为低,那么强制设置所有角色的皮肤模型的渲染质量为低
                    if(RenderQualityManager.IsLowLevel())
                        ConfigDataDescRef.SkinRenders[i].quality = SkinQuality.Bone1;
                    // Skin objects are keyed by GameObject name, so two skin renderers with the
                    // same name throw. Objects that are active at this point are recorded in
                    // mDefaultSkinRenderObjects.
                    mSkinRenderObjectDict.Add(ConfigDataDescRef.SkinRenders[i].gameObject.name, ConfigDataDescRef.SkinRenders[i].gameObject);
                    if (ConfigDataDescRef.SkinRenders[i].gameObject.activeSelf)
                    {
                        mDefaultSkinRenderObjects.Add(ConfigDataDescRef.SkinRenders[i].gameObject);
                    }
                }
            }
        }
    }
    #endregion
}
