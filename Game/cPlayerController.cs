/*
 * Controller for the local player. It turns move-to-NPC or move-to-point requests into navigation
 * paths with an arrival radius, and forwards target or ground selection to the command agent and
 * the skill module. It activates and deactivates its agents, resets the camera and refreshes its
 * guardian's position on teleport, and swaps the active FSM between manual (main city) and hero
 * (challenge) modes. It also enters and leaves movie control.
 */
using System;
using UnityEngine;

public class cPlayerController : iCharacterController_Player_NPCRes_Basic
{
    /// <summary>
    /// Added to the target radius in the early arrival checks: an NPC of radius 1.0 counts as
    /// reached from 1.5 units away.
    /// </summary>
    public static readonly float NPCRadiusProtectDelta = 0.5f;//防止卡到NPC之间,在此范围或NPC半径内可认为已经抵达NPC,缩小此数值可能导致卡NPC
    /// <summary>
    /// Reset to 1.0 on every bind and on each mode switch.
    /// </summary>
    private float mSkillDistanceFactor = 1.0f;
    public cPlayerController()
        : base()
    {

    }

    public override void LevelUp()
    {
        DynamicEffectManager.Instance.PlayEffectOnce(RootPosition, CharacterConfigDefine.LevelUpEffectName, Quaternion.identity, CharacterConfigDefine.LevelUpEffectTimeLenght);
    }

    public override void Inner_MoveToNPC_ManualCommand(UInt64 npcID)
    {
        // An ID that is not a known neutral character is ignored.
        iCharacterControllerBaseInterface _npcCharacterController = cCharacterManager.GetNeutralCharacter(npcID);
        if (_npcCharacterController == null)
        {
            return;
        }

        Vector3 _npcPosition = _npcCharacterController.RootPosition;
        float _npcRadius = _npcCharacterController.CharacterRadius;

        // The target is recorded before the distance check, so ReachNPCPosition and any later move
        // both see this NPC.
        EvniDataSupportSyncModule.NPCID = npcID;
        EvniDataSupportSyncModule.IsNPC = true;
        // This is a full 3D distance, so height differences count toward it.
        if (Vector3.Distance(RootPosition, _npcPosition) <= (_npcRadius + NPCRadiusProtectDelta))
        {
            EvniDataSupportSyncModule.ReachNPCPosition();
            return;
        }

        mMovePath.Clear();
        NavigationCommon.CalcPath(RootPosition, _npcPosition, ref mMovePath);
        // An empty path means no route was found; the request is dropped, but the NPC ID written
        // above stays set.
        if (mMovePath.Count == 0)
        {
            return;
        }

        CommandInterfaceAgent.SetMoveToNPC(mMovePath, _npcPosition, _npcRadius);

        if (Manual)
        {
            // Only a manually controlled player gets the ground flag, placed at the last path
            // point.
            UseInputFlagManager.SetMoveTargetFlagPosition(mMovePath[mMovePath.Count - 1]);
        }
    }

    public override void Inner_MoveToNPC_ManualCommand(Vector3 _targetPos, float _targetRadius, UInt64 flagID)
    {
        EvniDataSupportSyncModule.NPCID = flagID;
        EvniDataSupportSyncModule.IsNPC = false;

        Vector2 dst = new Vector2(_targetPos.x, _targetPos.z);
        Vector2 current = new Vector2(RootPosition.x, RootPosition.z);
        // Both points are Vector2s converted to Vector3 with z = 0, so only horizontal XZ distance
        // counts; a target radius of 2 counts as reached within 2.5.
        if (Vector3.Distance(current, dst) <= (_targetRadius + NPCRadiusProtectDelta))
        {
            EvniDataSupportSyncModule.ReachNPCPosition();
            return;
        }

        mMovePath.Clear();
        NavigationCommon.CalcPath(RootPosition, _targetPos, ref mMovePath);
        if (mMovePath.Count == 0)
        {
            return;
        }

        // Second check: if the path ends within the bare target radius of the current position,
        // moving is pointless; for a radius of 2 and a path ending 1.8 away, the target counts as
        // reached at once.
        dst.x = mMovePath[mMovePath.Count - 1].x;
        dst.y = mMovePath[mMovePath.Count - 1].z;
        if (Vector3.Distance(current, dst) <= _targetRadius)
        {
            EvniDataSupportSyncModule.ReachNPCPosition();
            return;
        }

        CommandInterfaceAgent.SetMoveToNPC(mMovePath, _targetPos, _targetRadius);

        if (Manual)
        {
            UseInputFlagManager.SetMoveTargetFlagPosition(mMovePath[mMovePath.Count - 1]);
        }
    }

    public override void Inner_SelectAttackTarget_ManualCommand(UInt64 TargetCharacterID, Vector3 TargetPos, Vector3 TargetDamageObjectPos)
    {
        // The selection is stored in the shared manager before the command and skill modules are
        // told about it.
        cCharacterManager.ManualSelectedTarget = TargetCharacterID;

        //用于发送远程X秒内是否执行移动指令--即XX秒底是否执行同步位置--
        CommandInterfaceAgent.SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos);

        SkillExecModule.SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos, TargetDamageObjectPos);
    }

    public override void Inner_SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {
        //用于发送远程X秒内是否执行移动指令--即XX秒底是否执行同步位置--
        CommandInterfaceAgent.SelectGroundPos_ManualCommand(TargetPos);

        SkillExecModule.SelectGroundPos_ManualCommand(TargetPos);
    }

    /// <summary>
    /// Left empty, so the base dead processing does not run for the local player.
    /// </summary>
    public override void ProcessDead()
    {
    }

    public override void Dead_Command(int iDeadType = 0, bool iIsSummonDestory = false)
    {
        // Only logs; the base dead command is never called.
        HayUtil.Debug.LogError("[严重错误,LOCAL PLAYER不能死亡!]");
    }

    public override void ProcessActived()
    {
        // Every agent is re-activated before the weapon is shown and the root object is
        // re-enabled.
        AnimationModuleAgent.Actived();
        CommandInterfaceAgent.Actived();
        HitedReceiverAgent.Actived();
        PositionSyncAgent.Actived();
        MasterForwardMoveController.Actived();
        EvniDataSupportSyncModule.Actived();
        SkillExecModule.Actived();
        ShowWeapon();

        if (mCharacterRootGameObjectRef != null)
        {
            if (mCharacterRootGameObjectRef.activeSelf == false)
            {
                mCharacterRootGameObjectRef.SetActive(true);
            }
        }

        //重置摄像机
        cMainCameraManager.Instance.NeedResetCamera();

        // A player that was already dead when activated gets its dead command replayed.
        if (this.IsDead)
        {
            CommandInterfaceAgent.Dead();
        }
    }

    public override void ProcessDeactived()
    {
        // Move flags belong to manual input only, so they are hidden only in that mode.
        if (Manual)
        {
            UseInputFlagManager.HideAllFlag();
        }
        HiddenWeapon();

        base.ProcessDeactived();
    }

    public override void BindToCharacter(CharacterConfigDefine config, UInt64 _characterID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _bindAI, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode, bool _isPreLoad = false)
    {
        mSkillDistanceFactor = 1.0f;
        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, _bindAI, _entityControlMode, _entityCommandSyncMode, _isPreLoad);
    }

    public override void UnbindCharacter()
    {
        base.UnbindCharacter();
    }

    public override void SetPosition(Vector3 _Position)
    {
        base.SetPosition(_Position);
        cMainCameraManager.Instance.NeedResetCamera();

        // A non-zero guardian ID, as assigned by GuardianHeroGroup.RefreshBattleEntityMaster,
        // makes the guardian jump with the player instead of lagging behind.
        if (OwnGuardianEntityID != 0)
        {
            BattleGuardianEntityPositionModule.ForceRefreshGuardianEntityPosition(OwnGuardianEntityID, GuardianPosition);
        }
    }

    protected override void BindFsmController()
    {
        Manual_FsmController = MainControllerModule.GetMainControllerInstance(MainControllerType.MCT_Manual);
        base.BindFsmController();
    }

    public override void AcitvedCharacterController()
    {
        AcitvedFsmController = Manual_FsmController;
    }

    public override void EnterMovieControl()
    {
        // The main controller is switched off first; then skills, buffs and the manual action
        // sequence are stopped before the fixed state is played.
        MainControllerState = false;

        SkillExecModule.StopAllSkill();

        HitedReceiverAgent.StopAllBuff();

        AnimationModuleAgent.StopSequenceActionManual(false);

        PlayAction(MecanimaControlParameter.MecanimaState_Name[6]);
    }

    public override void ExitMovieControl()
    {
        // Plays the same state index as on entry before handing control back to the main
        // controller.
        PlayAction(MecanimaControlParameter.MecanimaState_Name[6]);
        MainControllerState = true;
    }

    public override void SwitchToManualControl()
    {
        // The projector object is shown under manual control and hidden under AI control.
        if (ProjectorController != null)
        {
            if (ProjectorController.activeSelf == false)
            {
                ProjectorController.SetActive(true);
            }
        }

    }

    public override void SwitchToAIControl()
    {
        if (ProjectorController != null)
        {
            if (ProjectorController.activeSelf == true)
            {
                ProjectorController.SetActive(false);
            }
        }
    }

    public override void SwitchToMainCityMode()
    {
        if (RoleHeadbar != null)
        {
            RoleHeadbar.SetActive(true);
        }

        mSkillDistanceFactor = 1.0f;

        // The old FSM is disabled before the swap, so only the newly chosen one stays enabled.
        AcitvedFsmController.enabled = false;

        AcitvedFsmController = Manual_FsmController;

        if (AcitvedFsmController != null)
        {
            if (AcitvedFsmController.enabled == false)
            {
                AcitvedFsmController.enabled = true;
            }
        }

        if (AI != null)
        {
            AI.ExecAI = true;
        }
    }

    public override void SwitchToChallengeMode()
    {
        mSkillDistanceFactor = 1.0f;

        AcitvedFsmController.enabled = false;

        // Challenge mode runs the hero FSM instead of the manual one, and unlike main city mode it
        // leaves the head bar alone.
        AcitvedFsmController = Hero_FsmController;

        if (AcitvedFsmController != null)
        {
            if (AcitvedFsmController.enabled == false)
            {
                AcitvedFsmController.enabled = true;
            }
        }

        if (AI != null)
        {
            AI.ExecAI = true;
        }
    }

    public override void BindSkills()
    {

    }

    public override void Rider(int _RiderID)
    {
        _Rider(_RiderID);
    }

    public override void Unrider()
    {
        _Unrider();
    }

    /// <summary>
    /// 获取本地玩家昵称
    /// </summary>
    public static string LocalPlayerName
    {
        get
        {
            // Static; it reads the name from Player.LocalPlayer and does not depend on any
            // controller instance.
            return Player.LocalPlayer.Property.PlayerName.Value;
        }
    }

    public override ResType ResType
    {
        get
        {
            //这样设计是为了Open Test阶段切换资源目录方便,物理上容易打包更新资源目录
            return global::ResType.T_CityEntity;
        }
    }

    public override bool EquipDeadAction
    {
        get
        {
            return false;
        }
    }

    public override bool DamagedTarget
    {
        get
        {
            return false;
        }
    }
}
