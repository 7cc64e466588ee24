/*
 * Hero controller that layers hero-specific handling over the basic NPC controller. Manual target
 * and ground selections are recorded and forwarded to the command agent and the skill module.
 * Death and activation fan out to each sub-agent in turn, while binding, revival and death report
 * local-camp heroes to the level settlement and condition managers. The control mode picks between
 * a remote-slave and a hero state machine, and only remote slaves get a position-sync data
 * receiver. A manual hero also drives camera resets, input-flag hiding and the projector object.
 */
using System;
using UnityEngine;

public class cHeroController : iCharacterController_BasicNPC
{
    public cHeroController()
    {
    }
    public override void Inner_SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos, Vector3 TargetDamageObjectPos)
    {
        // Sets the global manual target first, then forwards it; only the skill module receives
        // the damage-object position.
        cCharacterManager.ManualSelectedTarget = TargetCharacterID;
        CommandInterfaceAgent.SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos);

        SkillExecModule.SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos, TargetDamageObjectPos);
    }
    public override void Inner_SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {
        CommandInterfaceAgent.SelectGroundPos_ManualCommand(TargetPos);

        SkillExecModule.SelectGroundPos_ManualCommand(TargetPos);
    }
    public override void ProcessDead()
    {
        // Weapon, input flags and each agent shut down immediately. DeadHandler is deferred by
        // DelayProcessUnloadSkillBuffFrameCount through a timer whose ID is kept in mDeadTimerID.
        DeactivedWeapon();

        if (Manual)
        {
            UseInputFlagManager.HideAllFlag();
        }

        SkillExecModule.Dead();
        HitedReceiverAgent.Dead();
        PositionSyncAgent.Dead();
        MasterForwardMoveController.Dead();
        CommandInterfaceAgent.Dead();

        mDeadTimerID = TimeDispatcher.Timer(DeadHandler, null, DelayProcessUnloadSkillBuffFrameCount, false);
    }
    public override void ProcessActived()
    {
        // Weapon first, then each agent. The root object is re-enabled only if it was inactive,
        // and a manual hero asks the camera to reset.
        ActivedCurrentWeapon();

        AnimationModuleAgent.Actived();
        CommandInterfaceAgent.Actived();
        HitedReceiverAgent.Actived();
        PositionSyncAgent.Actived();
        MasterForwardMoveController.Actived();
        EvniDataSupportSyncModule.Actived();
        SkillExecModule.Actived();

        if (this.mCharacterRootGameObjectRef != null && (!this.mCharacterRootGameObjectRef.activeSelf))
        {
            this.mCharacterRootGameObjectRef.SetActive(true);
        }

        if (Manual)
        {
            cMainCameraManager.Instance.NeedResetCamera();
        }
    }
    public override void ProcessDeactived()
    {
        // Input flags are hidden before the base deactivation runs.
        if (Manual)
        {
            UseInputFlagManager.HideAllFlag();
        }
        base.ProcessDeactived();
    }

    private float mSkillDistanceFactor = 1.0f;
    public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _bindAI, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode, bool _isPreLoad = false)
    {
        // 初始化技能施法距离系数
        mSkillDistanceFactor = 1.0f;

        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, _bindAI, _entityControlMode, _entityCommandSyncMode, _isPreLoad);

        if (LocalHeroCamp)
        {
            // Both registrations use the same filter: local-camp heroes that are neither
            // battle-entity avatars nor hero guardians.
            if(!IsBattleEntityAvatar && !IsHeroGuardian)
            {
                LevelSettleDataMoudle.RegisterLocalHero(_characterID, BattleEntityTemplate, _camp);
            }

            if (!IsBattleEntityAvatar && !IsHeroGuardian)
            {
               LevelConditionManager.RegisterLocalHero(_characterID, BattleEntityTemplate, _camp);
            }
        }

    }
    public override void UnbindCharacter()
    {
        // Only a manual hero notifies the character manager before the base unbind.
        if (Manual)
        {
            // 界面上的象征意义的英雄也是依次释放的
            cCharacterManager.Instance.ManualFriendIsDestory(this);


        }
        base.UnbindCharacter();
    }
    public override void SetPosition(Vector3 _Position)
    {
        base.SetPosition(_Position);

        // 当前控制角色是主相机控制角色，那么就需要呢根据角色的朝向，重置相机的朝向
        if (cMainCameraManager.IsCameraFollower(this))
        {
            cMainCameraManager.Instance.NeedResetCamera();
        }
    }

    protected override void BindFsmController()
    {
        // Remote slaves get the remote-slave state machine and every other control mode gets the
        // hero one. The base bind runs after the choice.
        switch (EntityControlMode)
        {
            case LocalEntityControlMode.LECM_REMOTESLAVE:
                {
                    RemoteSlave_FsmController = MainControllerModule.GetMainControllerInstance(MainControllerType.MCT_RemoteSlave);
                    break;
                }
            default:
                {
                    Hero_FsmController = MainControllerModule.GetMainControllerInstance(MainControllerType.MCT_Hero);
                    break;
                }
        }
        base.BindFsmController();
    }
    public override void AcitvedCharacterController()
    {
        // Uses the same switch as BindFsmController, so the active controller is the one assigned
        // there for this control mode.
        switch (EntityControlMode)
        {
            case LocalEntityControlMode.LECM_REMOTESLAVE:
                {
                    AcitvedFsmController = RemoteSlave_FsmController;
                    break;
                }
            default:
                {
                    AcitvedFsmController = Hero_FsmController;
                    break;
                }
        }
    }

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get { return CharacterConfigDefine.CharacterCategory.CATE_HERO_NPC; }
    }
    public override void Process_Revive()
    {
        // Clears the eye controller's dead flag first. Non-guardian local heroes are then revived
        // in both managers before the base revive.
        if(this.EyeController != null)
        {
            this.EyeController.IsDead = false;
        }

        if (LocalHeroCamp)
        {
            if (!IsHeroGuardian)
            {
                LevelSettleDataMoudle.ReviveLocalHero(ID);
            }
            
            if (!IsHeroGuardian)
            {
                LevelConditionManager.ReviveLocalHero(ID, BattleEntityTemplate, Camp);
            }
        }

        base.Process_Revive();
    }
    public override void DeadCommandConfirmation()
    {
        if (this.EyeController != null)
        {
            this.EyeController.IsDead = true;
        }

        // Local-camp heroes are handled entirely here and never reach the base implementation; all
        // other camps fall through to it.
        if (LocalHeroCamp)
        {
            if (!IsHeroGuardian)
            {
                LevelSettleDataMoudle.LocalHeroDeadEvent(this);
            }

            if (!IsHeroGuardian)
            {
                LevelConditionManager.LocalHeroDeadEvent(this);
            }

            if (mCharacterDeadActionControllerRef != null)
            {
                mCharacterDeadActionControllerRef.DeadCommandConfirmation();
            }

            // Only a hero entity whose avatar config is not a guardian is unbound from the
            // guardian dispatch module.
            if (this.Entity != null)
            {
                if (this.Entity.IsHero)
                {
                    if (!this.Entity.EntityAvatarConfig.IsHeroGuardian)
                    {
                        BattleGuardianEntityDispatchModule.UnbindHeroBattleEntityController(this.Entity.ID, this);
                    }
                }
            }
        }
        else
        {
            base.DeadCommandConfirmation();
        }
    }

    public override void SwitchToManualControl()
    {
        // Manual control shows the projector object and AI control hides it; each only changes it
        // when its active state differs.
        if(ProjectorController != null)
        {
            if (!ProjectorController.activeSelf)
            {
                ProjectorController.SetActive(true);
            }
        }
    }
    public override void SwitchToAIControl()
    {
        if (ProjectorController != null)
        {
            if (ProjectorController.activeSelf)
            {
                ProjectorController.SetActive(false);
            }
        }
    }

    protected override void BindRemotePositionSyncDataReceiver()
    {
        // Only remote slaves get a position-sync data receiver; otherwise mRemotePositionReceiver
        // is left untouched.
        if (IsRemoteSlave)
        {
            mRemotePositionReceiver = LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnityPositionSyncDateReceiver,LocalRemoteBattleEnityPositionSyncDate>.BindLocalBattleRemoteSyncDataReceiver(this);
        }
    }

    public override bool HeroReturnBackIsReady
    {
        get
        {
            // True when dead, deactivated, in POS1 or flagged ready. The setter writes only the
            // flag, so setting false still reads true in those other states.
            return mIsDeadState || mIsDeactivedState || mHeroReturnBackGroundIsReady || HeroPos == HeroPosEnum.POS1;
        }
        set
        {
            this.mHeroReturnBackGroundIsReady = value;
        }
    }

    public override void FreeManualMoveStartEvent()
    {
        if (Manual)
        {
            // The float overload of Random.Range includes both ends, so the value lies in
            // −170..170; only a manual hero sets it.
            JoystickController.RandomChaosValue = UnityEngine.Random.Range(-170.0f, 170.0f);
        }

    }

    public override bool DamagedTarget
    {
        get { return true; }
    }
}
