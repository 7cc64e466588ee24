/*
 * Ties a character controller to several subsystems: boss camera parameters, skill execution
 * history and locking, ghost-trail effects, the manual target indicator, knock-up physics through
 * a root rigidbody controller, space-section occupancy, and the battle entity that holds its
 * numeric state. `mLockSkillTemplate` and the other skill slots use
 * `SkillControllerContextManager.ErrorSkillTemplateID` to mean "no skill", and target IDs use 0 to
 * mean "no target". In `ManualDirectFiredSkillChain`, a requested skill is mapped to a usable one,
 * a target is resolved, and an `Attack_AICommand` is issued. `SkillIsExecuted` later starts
 * cooldowns, updates the HUD and clears the lock. The `Entity` property fetches the battle entity
 * lazily from `GameEntityManager`, except for neutral, player and unknown camps, and most
 * entity-facing members gate on those same camps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

public abstract partial class iCharacterControllerBaseInterface : iManagedObjectInterface
{

    /// <summary>
    /// 向绑定摄像机参数偏移模块传递角色位置
    /// </summary>
    public void SyncBossCameraPosition()
    {
        // The disable flag is checked before the bound name, so a disabled character never touches
        // the camera container, even while it is bound.
        if (mDisableSyncBossCameraPositionAction)
        {
            return;
        }
        if (string.IsNullOrEmpty(mBindBossCameraName))
        {
            return;
        }

        // The horizontal position comes from `AveWorldPosition`, but the height is replaced by
        // `LastStandValidGroundHeight`. A character that is airborne, for example during a
        // knock-up, still reports its last grounded height to the camera parameters.
        Vector3 tempRootPosition = AveWorldPosition;
        tempRootPosition.y = LastStandValidGroundHeight;
        CameraControlParameterContainer.SyncBossPosition(mBindBossCameraName, tempRootPosition);
    }
    /// <summary>
    /// 注销绑定当前角色的镜头参数
    /// </summary>
    public void UnbindBossCameraParameter()
    {
        // With no bound name there is nothing to unregister, so the container is not called.
        if (string.IsNullOrEmpty(mBindBossCameraName))
        {
            return;
        }
        // The container is unregistered before the name is cleared. Once cleared, later
        // `SyncBossCameraPosition` calls return early.
        CameraControlParameterContainer.UnbindBossCamera(mBindBossCameraName);
        mBindBossCameraName = null;
    }
    /// <summary>
    /// 结束绑定当前角色镜头参数
    /// </summary>
    public void TerminateBossCameraParameter()
    {
        // Unlike `UnbindBossCameraParameter`, this only forgets the local name and makes no call
        // to `CameraControlParameterContainer`. Whatever the container holds under that name is
        // left as it is.
        mBindBossCameraName = null;
    }
    /// <summary>
    /// 技能函数:重置技能状态数据；
    /// </summary>
    public void ResetExecSkill()
    {
        // Both history slots are reset to the sentinel template and `float.MinValue` times.
        // `PreSkill` then reports invalid until two real skills have been exported again.
        mPreExecSkill = SkillControllerContextManager.ErrorSkillTemplateID;
        mPreExecSkillTime = float.MinValue;
        mCurrentExecSkill = SkillControllerContextManager.ErrorSkillTemplateID;
        mCurrentExecSkillTime = float.MinValue;
    }
    /// <summary>
    /// 技能函数：输出上一次技能释放信息
    /// </summary>
    public void ExportSkillExecEvent(int _skillTemplate)
    {
        // Sentinel templates are ignored, so exporting "no skill" never shifts the history.
        if (_skillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            // The current slot moves into the previous slot before the new skill is stored. For
            // example, exporting 101 at time 3 and then 102 at time 5 leaves previous = 101 at 3
            // and current = 102 at 5.
            mPreExecSkill = mCurrentExecSkill;
            mPreExecSkillTime = mCurrentExecSkillTime;

            mCurrentExecSkill = _skillTemplate;
            mCurrentExecSkillTime = Time.time;
        }
    }
    /// <summary>
    /// 在当前技能释放之前的技能
    /// </summary>
    public void PreSkill(ref bool _skillValid, ref int _preSkillTemplate, ref float _preSkillTime)
    {
        // `_skillValid` is true only when the previous slot holds a real template. The template
        // and time are written out even when it is false; they then carry the sentinel and
        // `float.MinValue`.
        _skillValid = (mPreExecSkill != SkillControllerContextManager.ErrorSkillTemplateID);
        _preSkillTemplate = mPreExecSkill;
        _preSkillTime = mPreExecSkillTime;
    }
    /// <summary>
    /// 外观结影代理
    /// </summary>
    public TileGhost GhostAgent
    {
        get { return mTileGhost; }
    }
    /// <summary>
    /// 残影效果辅助模块
    /// </summary>
    public CharacterGhostEffectHelper GhostHelper
    {
        get
        {
            // The helper is created lazily. The getter first looks for an existing component on
            // the root GameObject and adds one only if none is found. While the root reference is
            // null it returns null, and each later access tries again.
            if (mGhostHelper == null && mCharacterRootGameObjectRef != null)
            {
                mGhostHelper = mCharacterRootGameObjectRef.GetComponent<CharacterGhostEffectHelper>();
                if (mGhostHelper == null)
                {
                    mGhostHelper = mCharacterRootGameObjectRef.AddComponent<CharacterGhostEffectHelper>();
                }
            }
            return mGhostHelper;
        }
    }
    /// <summary>
    /// 单次残影
    /// </summary>
    public void GhostOnec(Color _ghostColor, float _delayTime, string _shaderName, float _keepTime, float _fadeInTime)
    {
        // This goes through the `GhostHelper` property, which may add the component on first use.
        // The call is skipped only when there is no root object; `Ghost` and `StopGhost` below
        // follow the same rule.
        if (GhostHelper != null)
        {
            GhostHelper.GhostOnce(_ghostColor, _delayTime, _shaderName, _keepTime, _fadeInTime);
        }
    }
    /// <summary>
    /// 连续突进残影效果
    /// </summary>
    public void Ghost(Color _ghostColor, float _totalTime, float _tickerTime, float _delayTime, string _shaderName, float _keepTime, float _fadeInTime)
    {
        if (GhostHelper != null)
        {
            GhostHelper.Ghost(_ghostColor, _totalTime, _tickerTime, _delayTime, _shaderName, _keepTime, _fadeInTime);
        }
    }
    /// <summary>
    /// 停止残影效果
    /// </summary>
    public void StopGhost()
    {
        if (GhostHelper != null)
        {
            GhostHelper.StopGhost();
        }
    }
    /// <summary>
    /// 显示手动选择目标时播放的指示气泡特效
    /// </summary>
    public void ShowIndicator(Color _maskColor)
    {
        // Without an indicator object the call does nothing, and no agent lookup happens.
        if (ManualIndicator == null)
        {
            return;
        }
        // The object is activated before the agent is looked up, so it stays active even when no
        // `ManualIndicatorAgent` is found.
        if (!ManualIndicator.activeSelf)
        {
            ManualIndicator.SetActive(true);
        }
        ManualIndicatorAgent lIndicatorAgent = ManualIndicator.GetComponent<ManualIndicatorAgent>();
        if (lIndicatorAgent == null)
        {
            return;
        }
        lIndicatorAgent.ShowIndicator(_maskColor);
        // In big-space mode the agent still runs its `ShowIndicator`, and then the object is
        // deactivated at once through `HideIndicator`.
        if (GameWorld.Instance.IsInBigSpace())
        {
            HideIndicator();
        }
    }
    /// <summary>
    /// 隐藏手动选择目标时播放的指示气泡特效
    /// </summary>
    public void HideIndicator()
    {
        if (ManualIndicator == null)
        {
            return;
        }
        if (ManualIndicator.activeSelf)
        {
            ManualIndicator.SetActive(false);
        }
    }

    /// <summary>
    /// 手动位移状态
    /// </summary>
    public bool ManualMove
    {
        // `ManualMove`, `EnterManualMove` and `ExitManualMove` all read or write the single
        // `mManualMoveState` flag, so the setter and the enter/exit pair are interchangeable.
        get { return mManualMoveState; }
        set { mManualMoveState = value; }
    }
    /// <summary>
    /// 进入手动位移状态
    /// </summary>
    public void EnterManualMove()
    {
        mManualMoveState = true;
    }
    /// <summary>
    /// 离开手动位移状态
    /// </summary>
    public void ExitManualMove()
    {
        mManualMoveState = false;
    }

    /// <summary>
    /// 挂起正在执行的动作列
    /// </summary>
    public void PauseActionSequence()
    {
        // Pausing and resuming are delegated to `AnimationModuleAgent`. This class keeps no pause
        // state of its own, so calling them in pairs is up to the caller.
        AnimationModuleAgent.PauseActionSequence();
    }
    /// <summary>
    /// 重置正在执行的动作列
    /// </summary>
    public void ResumeActionSequence()
    {
        AnimationModuleAgent.ResumeActionSequence();
    }
    /// <summary>
    /// 挨打动作正在执行中
    /// </summary>
    public bool HitActionIsProcess
    {
        // This shares `mHitActionIsProcess` with `EnterHitAction` and `ExitHitAction`, so any of
        // them can overwrite what the others set.
        get { return mHitActionIsProcess; }
        set { mHitActionIsProcess = value; }
    }
    /// <summary>
    /// 进入挨打动作
    /// </summary>
    public void EnterHitAction()
    {
        mHitActionIsProcess = true;
    }
    /// <summary>
    /// 离开挨打动作
    /// </summary>
    public void ExitHitAction()
    {
        mHitActionIsProcess = false;
    }

    /// <summary>
    /// 向主机上报npc坐标
    /// </summary>
    public void SyncHeroPosition()
    {
        // The guardian master position is synced first, whatever the character's formation slot
        // is.
        SyncGuardianMasterPosition();
        // Only the four formation slots report to `HeroPositionSyncManager`. Every other `HeroPos`
        // value, including `Inf`, skips that report.
        switch (HeroPos)
        {
            case HeroPosEnum.POS1:
            case HeroPosEnum.POS2:
            case HeroPosEnum.POS3:
            case HeroPosEnum.POS4:
                HeroPositionSyncManager.SyncPosition(HeroPos, RootPosition);
                break;
        }
        // Only living, active characters forward their position to the boss camera, and
        // `SyncBossCameraPosition` then applies its own disable and binding checks.
        if (!IsDead && IsActived)
        {
            SyncBossCameraPosition();
        }
    }
    /// <summary>
    /// 依据当前数据组和朝向的目标，重置到指定位置
    /// </summary>
    public void ResetToSpecialPosition(int _groupID, UInt64 _lookTargetID)
    {
        // `Inf` means the character has no formation slot. It must be excluded because `HeroPos`
        // is cast to an int and used as an index into `HeroPosFlagNames` just below.
        if (HeroPos == HeroPosEnum.Inf)
        {
            return;
        }
        // The flag name is chosen by the slot's integer value; for example, `POS2` uses the entry
        // at that enum value's index.
        string sFlagName = SceneFlagObjectManager.HeroPosFlagNames[(int)HeroPos];
        Vector3 tPosition = Vector3.zero;
        float tRaduis = 0.0f;
        string tLookAtTarget = string.Empty;
        // When the flag lookup for this group and slot name fails, the character is neither moved
        // nor rotated.
        if (!SceneFlagObjectManager.Information(_groupID, sFlagName, ref tPosition, ref tRaduis, ref tLookAtTarget))
        {
            return;
        }
        // A moving character is repositioned through the AI command path, while an idle one is
        // placed directly with `SetPosition`.
        if (IsMove)
        {
            DirectSyncPosoition_AICommand(tPosition);
        }
        else
        {
            SetPosition(tPosition);
        }

        // After the move, facing is taken from `ManualAutoPlayModuleManager.ActivedNavPosition`.
        Root.transform.LookAt(ManualAutoPlayModuleManager.ActivedNavPosition);
    }
    /// <summary>
    /// 重置到队形定义的默认位置
    /// </summary>
    public void ResetToStandardPosition()
    {
        if (HeroPos == HeroPosEnum.Inf)
        {
            return;
        }
        // Only `POS2`, `POS3` and `POS4` are handled. Each is placed at its formation position and
        // turned toward the master position, while `POS1` is left where it is.
        switch (HeroPos)
        {
            case HeroPosEnum.POS2:
                SetPosition(FormationManager.Position_HeroPos2);
                Root.transform.LookAt(FormationManager.Position_Master);
                break;
            case HeroPosEnum.POS3:
                SetPosition(FormationManager.Position_HeroPos3);
                Root.transform.LookAt(FormationManager.Position_Master);
                break;
            case HeroPosEnum.POS4:
                SetPosition(FormationManager.Position_HeroPos4);
                Root.transform.LookAt(FormationManager.Position_Master);
                break;
        }
    }
    /// <summary>
    /// 指示人物执行主机的控制指令
    ///     设计目的：触发CD和自动移动逻辑
    /// </summary>
    public bool ExecManualCommand
    {
        get { return mExecManualCommand; }
        set { mExecManualCommand = value; }
    }
    /// <summary>
    /// 记录帧值：队形状态下NPC的固定站位
    /// </summary>
    public HeroPosEnum HeroPos
    {
        get { return mHeroPos; }
        set
        {
            mHeroPos = value;
            // Any assignment, even of the same slot, also resets `HostSpeed` to `ConfigSpeed`.
            HostSpeed = ConfigSpeed;//同时要同步跑动速度
        }
    }
    /// <summary>
    /// 角色被击倒后，地面上静止状态停留时间
    /// </summary>
    public float HitDownIdleTimeLenght
    {
        get
        {
            // This reads straight from `BattleEntityConfig` on every access and caches nothing.
            return BattleEntityConfig.HitDownIdleTimeLenght;
        }
    }
    /// <summary>
    /// 角色是否处于物理方式受击状态
    /// </summary>
    public bool PhysicsPushedState
    {
        // Without a rigidbody controller the state reads as false, and writes are dropped
        // silently.
        get
        {
            if (mRootRigidbodyController != null)
            {
                return mRootRigidbodyController.PhysicsPushedState;
            }
            return false;
        }
        set
        {
            if (mRootRigidbodyController != null)
            {
                mRootRigidbodyController.PhysicsPushedState = value;
            }
        }
    }
    /// <summary>
    /// 是否挂载有击飞控制器
    /// </summary>
    bool HasRootRigidbodyController
    {
        get
        {
            return mRootRigidbodyController != null;
        }
    }

    /// <summary>
    /// 标志位：被击事件结束后是否强制更新一次地表高度
    /// </summary>
    public bool ForceReCalcGround
    {
        get { return mForceReCalcGroundFlag; }
        set { mForceReCalcGroundFlag = value; }
    }
    /// <summary>
    /// 【标志位】击飞行为当前正在执行中
    /// </summary>
    public bool KnockActionIsProcessing
    {
        get { return mKnockActionIsProcessing; }
        set { mKnockActionIsProcessing = value; }
    }

    /// <summary>
    /// 如果当前正在击飞中，那么立刻强制下射
    /// </summary>
    public virtual void StartHitDownInKnockAction()
    {
        // This only acts while the knock flag is set and a controller exists; otherwise it does
        // nothing.
        if (KnockActionIsProcessing && mRootRigidbodyController != null)
        {
            mRootRigidbodyController.HitDownAction();
        }
    }
    /// <summary>
    /// 角色击飞动作
    /// </summary>
    public void StartKnockAction(float _height, float _knockDistance)
    {
        // The processing flag is set only when a controller exists. Without one the knock request
        // is ignored and `KnockActionIsProcessing` stays false; `StartKnockActionSpeed` behaves
        // the same way.
        if (mRootRigidbodyController != null)
        {
            mKnockActionIsProcessing = true;
            mRootRigidbodyController.StartKnockAction(_height, _knockDistance);
        }
    }
    /// <summary>
    /// 以速度向量应用击飞动作
    /// </summary>
    public void StartKnockActionSpeed(float _upSpeed, float _forwardSpeed)
    {
        if (mRootRigidbodyController != null)
        {
            mKnockActionIsProcessing = true;
            mRootRigidbodyController.StartKnockActionSpeed(_upSpeed, _forwardSpeed);
        }
    }

    /// <summary>
    /// 关闭击飞动作
    /// </summary>
    public void ShutdownKnockAction()
    {
        // This clears the flag and disables the controller component. Unlike
        // `UnbindRootRigidbodyController`, it neither calls `ShutOff` nor clears `Owner`, so the
        // controller can be re-enabled later.
        if (mRootRigidbodyController != null)
        {
            mKnockActionIsProcessing = false;
            if (mRootRigidbodyController.enabled)
            {
                mRootRigidbodyController.enabled = false;
            }
        }
    }  
    /// <summary>
    /// 执行击飞动作的之后，设置行为结束回调
    /// </summary>
    public void KnockActionIsEnd()
    {
        // At the end of a knock, the processing flag is cleared and `ForceReCalcGround` is raised
        // so ground height is recalculated once. The controller component is then disabled.
        mKnockActionIsProcessing = false;
        mForceReCalcGroundFlag = true;
        if (mRootRigidbodyController.enabled)
        {
            mRootRigidbodyController.enabled = false;
        }

        // The FSM event is sent last, so handlers for `PushActionIsEnd` already see the flags
        // updated.
        PMHelper.SendEvent(
            AcitvedFsmController,
            FSM_Character_Event_Name.Character_Command_EventName_PushActionIsEnd_Event);
    }

    /// <summary>
    /// This resets the knock flag, then takes the controller from the config data and sets `Owner`
    /// before calling `Init`. When `ConfigDataDescRef` is null, `mRootRigidbodyController` keeps
    /// whatever value it already had.
    /// </summary>
    public virtual void BindRootRigidbodyController()
    {
        mKnockActionIsProcessing = false;
        if (ConfigDataDescRef != null)
        {
            mRootRigidbodyController = ConfigDataDescRef.RootRigibodyControllerRef;
            if (HasRootRigidbodyController)
            {
                mRootRigidbodyController.Owner = this;
                mRootRigidbodyController.Init();
            }
        }
    }
    /// <summary>
    /// The order is `ShutOff`, then detaching the owner, then disabling. The field keeps its
    /// reference, so `HasRootRigidbodyController` stays true after unbinding.
    /// </summary>
    public virtual void UnbindRootRigidbodyController()
    {
        if (mRootRigidbodyController != null)
        {
            mRootRigidbodyController.ShutOff();
            mRootRigidbodyController.Owner = null;
            if (mRootRigidbodyController.enabled)
            {
                mRootRigidbodyController.enabled = false;
            }
        }
    }

    /// <summary>
    /// 获取差量碰撞体检测需要的验证位置----当前用法对试或整体坏死的场景下，不可用
    /// </summary>
    public Vector3 GetVacantValidPosition(float _distance, iCharacterControllerBaseInterface _client, bool _includeFirstCell = false)
    {
        // 如果绑定了空间分隔器（假设），那么就要获得专用的验证，否则返回用来ERROR 的数据
        if (SectionUnit != null)
        {
            // The query is delegated to the section unit. Without one,
            // `SectionCell.ERRORPOSITIONVEC3` is returned, and callers must compare against that
            // sentinel rather than treating it as a real position.
            return SectionUnit.GetVacantValidPosition(_distance, _client);
        }
        return SectionCell.ERRORPOSITIONVEC3;
    }
    /// <summary>
    /// Without a section unit, the space is reported as not occupied.
    /// </summary>
    public bool IsIsOccupied(float _distance, iCharacterControllerBaseInterface _client)
    {
        if (SectionUnit != null)
        {
            return SectionUnit.IsOccupied(_distance, _client);
        }
        return false;
    }
    public Vector3 GetValidPosition(float _distance, iCharacterControllerBaseInterface _client)
    {
        // 如果绑定了空间分隔器（假设），那么就要获得专用的验证，否则返回用来ERROR 的数据
        if (SectionUnit != null)
        {
            return SectionUnit.GetValidPosition(_distance, _client);
        }
        return SectionCell.ERRORPOSITIONVEC3;
    }
    /// <summary>
    /// 设置区域化分隔单元是否执行计算
    /// </summary>
    public bool SectionUnitExec
    {
        // This property is write-only, and the write is dropped when no section unit is bound.
        set 
        {
            if (SectionUnit != null)
            {
                SectionUnit.ExecCalc = value;
            }
        }
    }
    /// <summary>
    /// 获取专用区域化分隔单元
    /// </summary>
    public SpaceSectionUnit SectionUnit
    {
        get { return mSpaceSectionUnit; }
    }
    /// <summary>
    /// 绑定实体对象到区域划分影响集合
    /// </summary>
    public void BindSpaceSectionUnit()
    {
        // Any existing unit is always released back to the manager first, so binding again never
        // leaves a stale registration behind.
        if (mSpaceSectionUnit != null)
        {
            SpaceSectionUnitManager.Instance.UnbindSpaceSectionUnit(mSpaceSectionUnit);
            mSpaceSectionUnit = null;
        }
        // Battle beasts get no section unit. As a result, their position queries return the error
        // sentinel, and their occupancy checks return false.
        if (IsBattleBeast)
        {
            return;
        }

        if (mSpaceSectionUnit == null)
        {
            mSpaceSectionUnit = SpaceSectionUnitManager.Instance.BindSpaceSectionUnit(this);
        }
    }
    /// <summary>
    /// 把当前实体归类从划分影响集合中洗掉
    /// </summary>
    public void UnbindSpaceSectionUnit()
    {
        if (mSpaceSectionUnit != null)
        {
            SpaceSectionUnitManager.Instance.UnbindSpaceSectionUnit(mSpaceSectionUnit);
            mSpaceSectionUnit = null;
        }
    }

    /// <summary>
    /// 开始追踪目标--用于追逐型技能
    /// </summary>
    public virtual void StartTraceTarget(UInt64 _id)
    {
        
    }
    /// <summary>
    /// 结束追踪目标
    /// </summary>
    public virtual void StopTraceTarget()
    {

    }
    /// <summary>
    /// 导出技能目标是否有效
    /// </summary>
    public bool LastSkillExportTargeIsValid
    {
        // An ID of 0 means no export target; the setter below also turns self-targeting into 0.
        get { return (LastSkillExportTargetID != 0); }
    }
    /// <summary>
    /// 技能作用对象的ID
    /// </summary>
    public UInt64 LastSkillExportTarget
    {
        get
        {
            return LastSkillExportTargetID;
        }
        set
        {
            // Assigning the character's own ID stores 0 instead. For example, a character with ID
            // 42 assigned 42 stores 0, and `LastSkillExportTargeIsValid` then reads false.
            if (value != ID)
            {
                LastSkillExportTargetID = value;
            }
            else
            {
                LastSkillExportTargetID = 0;
            }
        }
    }

    /// <summary>
    /// 客户端主机玩家手动指定的技能朝向目标
    /// </summary>
    public UInt64 ManualTarget
    {
        get { return ManualTargetID; }
        set { ManualTargetID = value; }
    }
    /// <summary>
    /// 判断当前手动模式下是否存在有效的锁定目标🔓
    /// </summary>
    public bool HasManualTarget
    {
        // An ID of 0 means no manual target.
        get { return !(ManualTargetID == 0); }
    }
    /// <summary>
    /// 释放当前的手动目标
    /// </summary>
    public void ReleaseManualTarget()
    {
        ManualTargetID = 0;
    }
    /// <summary>
    /// 判断当前解析的技能目标是否存活
    /// </summary>
    public bool ValidManualTarget(ref Vector3 _pos, ref float _radius)
    {
        // With no manual target the method returns false at once, and the ref outputs are left
        // untouched.
        if (ManualTargetID == 0)
        {
            return false;
        }
        // The target is searched in all groups. Position and radius are written only when the
        // target exists and is available; otherwise the manual target is cleared, so
        // `HasManualTarget` turns false for later calls.
        iCharacterControllerBaseInterface lTargetController = cCharacterManager.GetCharacterInAllGroup(ManualTargetID);
        if (lTargetController != null)
        {
            if (lTargetController.AvailableTarget)
            {
                _pos = lTargetController.RootPosition;
                _radius = lTargetController.CharacterRadius;
                return true;
            }
            else
            {
                ManualTargetID = 0;
                return false;
            }
        }
        else
        {
            ManualTargetID = 0;
            return false;
        }
    }
    /// <summary>
    /// 冲刺技能释放的权限条件是否满足
    /// </summary>
    public bool SprintSkillIsValid
    {
        get
        {
            // Both the config flag and a valid skill select handler are required before
            // `RollSkillCanVaild` is asked about the sprint skill.
            if (BattleEntityConfig.HasSprintSkill)
            {
                if (SkillSelectHandlerValid)
                {
                    return SkillSelectHandler.RollSkillCanVaild(SprintSkill);
                }
                return false;
            }
            return false;
        }
    }
    /// <summary>
    /// 冲刺技能的最小作用距离
    /// </summary>
    public float SprintSkillMinDistance
    {
        get
        {
            // Without a sprint skill the minimum is `float.MaxValue`, so no finite distance ever
            // reaches it.
            if (BattleEntityConfig.HasSprintSkill)
            {
                return SkillControllerContextManager.GetSkillMinAttackDistanceLimit(SprintSkill);
            }
            return float.MaxValue;
        }
    }
    /// <summary>
    /// 获取手动指定的技能
    /// </summary>
    public int ManualSkill
    {
        get { return mLockSkillTemplate; }
    }
    /// <summary>
    /// 当前是否有指定技能
    /// </summary>
    public bool HasLockedSkill
    {
        // The sentinel template means nothing is locked.
        get { return mLockSkillTemplate != SkillControllerContextManager.ErrorSkillTemplateID; }
    }
    /// <summary>
    /// 当前指定的技能是否为辅助技能 
    /// </summary>
    public bool LockedSkillIsFriendSkill
    {
        get
        {
            // The friend flag is reported only while a skill is locked. This matters because
            // `ExecLockedSkillFailed` and `SkillIsExecuted` clear the template without resetting
            // `mLockSkillIsFriend`.
            if (mLockSkillTemplate == SkillControllerContextManager.ErrorSkillTemplateID)
            {
                return false;
            }
            return mLockSkillIsFriend;
        }
    }
    /// <summary>
    /// Direct Skill
    /// </summary>
    public void ManualDirectFiredSkillChain(int _skillTemplate, int skillUnqiueID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters)
    {
        // 不管当前有没有正在执行的技能，只要有合法的参数传入
        if (SkillControllerContextManager.Valid(_skillTemplate))
        {
            // Any skill already locked is force-unlocked first, which reports it to the select
            // handler as failed.
            if (HasLockedSkill)
            {
                // 强制释放手动指定的状态；
                ManualForceUnlockSkill();
            }
            // 记录当前被释放的技能是个辅助技能
            mLockSkillIsFriend = SkillControllerContextManager.FriendSkill(_skillTemplate);
            // 如果辅助技能释放成功，最好能清除特定的🔒
            if (mLockSkillIsFriend && HasManualTarget)
            {
                // A friend-type skill drops the manual lock-on, so a later hostile skill does not
                // aim at that target.
                ReleaseManualTarget();
            }
            // The lock is cleared again, so a direct fire never leaves a locked skill behind, even
            // if it returns early below.
            mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
            int lUsebleSkill = SkillControllerContextManager.ErrorSkillTemplateID;
            // The requested template is mapped to the skill that is actually usable. Without a
            // valid handler it stays the sentinel, and the method returns without firing.
            if (SkillSelectHandlerValid)
            {
                lUsebleSkill = SkillSelectHandler.GetDirectUsebleSkill(_skillTemplate);
            }
            if (lUsebleSkill == SkillControllerContextManager.ErrorSkillTemplateID)
            {
                return;
            }
            SkillControllerContextConfigData lSkillConfigData = SkillControllerContextManager.GetSkillConfigData(lUsebleSkill);
            if (lSkillConfigData == null)
            {
                return;
            }
            // Input state is reset only after a usable skill with config data has been found; the
            // early returns above leave it untouched.
            InputSystemManager.Reset();
            iCharacterControllerBaseInterface lTargetController = null;
            // 获取首要原则
            // 此时不必过多计算，导出自动选择的主目标
            if (lSkillConfigData.IsDirectSelfSkill)
            {
                UInt64 targetID = 0;
                bool targetIsSelf = false;
                bool targetIsFriend = false;
                float attackDistance = lSkillConfigData.mMaxAttackDis;
                // The distance factor is applied only when it differs from 1 by more than 5%. For
                // example, 1.03 is ignored while 1.1 scales the range.
                if (SkillDistanceFactor > 1.05f ||
                    SkillDistanceFactor < 0.95f)
                {
                    attackDistance *= SkillDistanceFactor;
                    // The scaled range is rounded to the nearest whole number of section cells.
                    // With a cell length of 2 and a half-length of 1, a range of 5 scaled by 1.3
                    // gives 6.5; then (6.5 + 1) / 2 = 3.75 truncates to 3, which yields 6.
                    attackDistance = (int)((attackDistance + SectionCell.SECTIONCELLLENGTHHALF) / SectionCell.SECTIONCELLLENGTH) * SectionCell.SECTIONCELLLENGTH;
                    // The lower clamp of one cell keeps a small range from rounding down to 0.
                    attackDistance = Mathf.Clamp(attackDistance, SectionCell.SECTIONCELLLENGTH, float.MaxValue);
                }
                // The top-priority filter runs first. The sub-priority filter runs only when that
                // first pass found no ID, and neither self nor a friend.
                SkillControllerContextConfigData.TargetFilter(
                        this,
                        lSkillConfigData.TopPriorityTarget,
                        lSkillConfigData.TargetFilterAffixValue,
                        attackDistance,
                        ref targetID,
                        ref targetIsSelf,
                        ref targetIsFriend);
                if (targetID == 0 && !targetIsSelf && !targetIsFriend)
                {
                    SkillControllerContextConfigData.TargetFilter(
                        this,
                        lSkillConfigData.SubPriorityTarget,
                        lSkillConfigData.TargetFilterAffixValue,
                        attackDistance,
                        ref targetID,
                        ref targetIsSelf,
                        ref targetIsFriend);
                }
                // A self result targets this character; otherwise the ID is resolved among the
                // battle groups.
                if (targetIsSelf)
                {
                    lTargetController = this;
                }
                else
                {
                    if (targetID != 0)
                    {
                        lTargetController = cCharacterManager.GetCharacterInBattleAllGroup(targetID);
                    }
                }
                // If nothing resolves, the character falls back to itself, so a direct-self skill
                // always issues the target-ID form of the attack.
                if (lTargetController == null)
                {
                    lTargetController = this;
                }
            }
            else
            {
                // Other skills use the unrounded scaled maximum range and pass the negated friend
                // flag into `DirectFilterTarget`.
                lTargetController = SkillControllerContextConfigData.DirectFilterTarget(
                    this,
                    lSkillConfigData.mMaxAttackDis * SkillDistanceFactor,
                    !(mLockSkillIsFriend));
            }
            // With no target controller, the positional `Attack_AICommand` overload is used with
            // the remote sync position; otherwise the overload that takes the target ID is used.
            if (lTargetController == null)
            {
                Attack_AICommand(lUsebleSkill, skillUnqiueID, RemoteSyncSkillTargetPosition, SkillAuxParameters, 0);
            }
            else
            {
                Attack_AICommand(lUsebleSkill, skillUnqiueID, lTargetController.ID, RemoteSyncSkillTargetPosition, SkillAuxParameters, 0);
            }
        }
    }
    /// <summary>
    /// 执行锁定技能的尝试失败，通知上层逻辑
    /// </summary>
    public void ExecLockedSkillFailed(int _skillTemplate, SkillControllerContextConfigData.SkillExecFailType _failType = SkillControllerContextConfigData.SkillExecFailType.UNKNOWN)
    {
        // Failures are handled only while some skill is locked; a failure arriving with nothing
        // locked is ignored entirely.
        if (mLockSkillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            if (SkillSelectHandlerValid)
            {
                // The handler is told about `_skillTemplate`, which can differ from the template
                // that was locked. The lock is then cleared and a HUD message is shown when the
                // HUD exists.
                SkillSelectHandler.SkillFail(_skillTemplate);
            }
            mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;

            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null )
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.ShowSkillFailMessage(ID, (uint)_skillTemplate, _failType);
            }
        }
    }
    /// <summary>
    /// 强制解除手动锁定的技能
    /// </summary>
    /// <param name="_manualUnlocked"> 玩家在界面上主动取消技能锁定状态</param>
    public void ManualForceUnlockSkill(bool _manualUnlocked = true)
    {
        // Only a real locked template is reported as failed. Clearing it also resets the friend
        // flag, so `LockedSkillIsFriendSkill` reads false afterwards.
        if (mLockSkillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            if (SkillSelectHandlerValid)
            {
                SkillSelectHandler.SkillFail(mLockSkillTemplate);
            }
            mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
            mLockSkillIsFriend = false;
        }
    }
    /// <summary>
    /// 判断当前输入技能，是否是指定的技能
    /// </summary>
    public bool IsLockedManualSkill(int _SkillTemplate)
    {
        // With nothing locked, no template matches, including the sentinel itself.
        if (mLockSkillTemplate == SkillControllerContextManager.ErrorSkillTemplateID)
        {
            return false;
        }
        return (_SkillTemplate == mLockSkillTemplate);
    }
    /// <summary>
    /// 技能释放成功后的通知方法
    /// </summary>
    /// <param name="_skillTemplate"> 技能配置编号 </param>
    /// <param name="_hasControl"> 是否导出释放成功的技能供战局控制中心处理能量、连击等显示 </param>
    public void SkillIsExecuted(int _skillTemplate, bool _hasControl)
    {
        // In online GVs-boss mode, a remote slave on the local enemy camp skips everything:
        // cooldown, HUD, lock clearing and `Entity.StartSpell` alike.
        if (GameWorld.Instance.IsOnlineGVsBossMode() && IsRemoteSlave && LocalEnemyCamp)
        {
            return;
        }

        /// 如果是从技能选择界面点击技能成功启动的
        if (_skillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {            
            /// 开始进入技能CD    
            SpellStruct3 lSpellStuct = ViSealedDB<SpellStruct3>.Data(_skillTemplate);
            // The cooldown wait is keyed by character ID and template, and starts for every
            // non-sentinel skill before any faction checks.
            CDManager.Instance.ExecWait(ID, (uint)_skillTemplate);
            // Energy and HUD updates apply only to the local master. A local hero gains
            // `EnergyReserve`, and an AOYI skill also subtracts `CostValue`; for example, a
            // reserve of 10 and a cost of 50 give a net change of -40.
            if (kEntity.EntityControlType == LocalEntityControlMode.LECM_LOCALMASTER)
            {
                if (kEntity.eFaction == Faction.LocalHero)
                {
                    AllWndInstance.Instance.BattleWndInstance.HudComp.SetDeltaEnergy(lSpellStuct.EnergyReserve);
                }
                if (lSpellStuct.SkillType == (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_AOYISKILL)
                {
                    if (kEntity.eFaction == Faction.LocalHero)
                    {
                        // For an AOYI skill, only the local hero starts the energy-skill CD and
                        // records the settlement event. `EnergySkillIsExecuted`, by contrast, is
                        // sent for any faction of the local master.
                        AllWndInstance.Instance.BattleWndInstance.HudComp.SetDeltaEnergy(-lSpellStuct.CostValue);
                        AllWndInstance.Instance.BattleWndInstance.HudComp.StartEnergySkillCD(ID);

                        LevelSettleDataMoudle.AoyiEvent(BattleEntityTemplate, _skillTemplate);
                    }
                    AllWndInstance.Instance.BattleWndInstance.HudComp.EnergySkillIsExecuted(kEntity.eFaction);
                }
            }
            /// 如果是技能兽技能
            if (lSpellStuct.SkillType == (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_BEASTSKILL)
            {
                // Beast skills start the beast CD on the HUD and skip the select handler. Every
                // other skill type is passed to the handler when one is valid.
                AllWndInstance.Instance.BattleWndInstance.HudComp.StartBeastSkillCD();
            }
            else if (SkillSelectHandlerValid)
            {
                SkillSelectHandler.SkillIsExecuted(_skillTemplate);
            }

            // 技能开始执行，清除🔐状态
            if (_skillTemplate == mLockSkillTemplate)
            {
                // The lock is cleared only when the executed skill is the locked one; any other
                // skill leaves it in place.
                mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
            }
        }
        // This block sits outside the sentinel check, so starting the spell depends only on an
        // entity existing and `_hasControl` being true.
        if (Entity != null)
        {
            // 特殊处理召唤类技能，必须依赖控制中心管理实体去执行导致副作用
            // 旗下特定BUFF 被绑定的时候，战局控制中心检测到正在生成的临时实体
            // 由战局控制中心去执行AI的绑定及客户端对象数据池的创建
            // ================================================================
            // 这里存在一个BUG : 如果a召唤了临时生物，且没有战局控制中心的控制
            // 那么被召唤的实体，将会按照配置脚本执行初始化，从而导致实体AI逻辑
            // 的错属不明。
            // 纠正：不能充许 a 能凭空创建物体，强制让 a 必须向战局控制中心申请
            // 控制中心允许以后执行才能标称真正的动作 --- 如果 a 没有申请，那么
            // 一定要带上_hasControl = false 的开关配置， Buff绑定的时候能找到
            // DummyNpc3D 配置指向,
            // 数据库配置层面一定要对战局控制中心的同步机制理解透彻
            // ==============================================================
            if (_hasControl)
            {
                // The template is cast to uint for the battle entity.
                Entity.StartSpell((uint)_skillTemplate);
            }
        }
    }

    /// <summary>
    /// 被动技能释放成功后的通知方法
    /// </summary>
    /// <param name="_skillTemplate">技能配置编号</param>
    /// <param name="_hasControl">是否导出释放成功的技能供战局控制中心处理能量连击等显示</param>
    public void PassiveSkillIsExecuted(int _skillTemplate, bool _hasControl)
    {
        // This uses the same GVs-boss remote-enemy gate as `SkillIsExecuted`.
        if (GameWorld.Instance.IsOnlineGVsBossMode() && IsRemoteSlave && LocalEnemyCamp)
        {
            return;
        }

        /// 如果是从技能选择界面点击技能成功启动的
        if (_skillTemplate != SkillControllerContextManager.ErrorSkillTemplateID && PassiveSkillHandlerValid)
        {
            // Passive skills only notify the passive handler; no cooldown, HUD or lock handling
            // happens here.
            PassiveSkillHandler.PassiveSkillIsExecuted(_skillTemplate);
        }
        if (Entity != null)
        {
            // 特殊处理召唤类技能，必须依赖控制中心管理实体去执行导致副作用
            // 旗下特定BUFF 被绑定的时候，战局控制中心检测到正在生成的临时实体
            // 由战局控制中心去执行AI的绑定及客户端对象数据池的创建
            // ================================================================
            // 这里存在一个BUG : 如果a召唤了临时生物，且没有战局控制中心的控制
            // 那么被召唤的实体，将会按照配置脚本执行初始化，从而导致实体AI逻辑
            // 的错属不明。
            // 纠正：不能充许 a 能凭空创建物体，强制让 a 必须向战局控制中心申请
            // 控制中心允许以后执行才能标称真正的动作 --- 如果 a 没有申请，那么
            // 一定要带上_hasControl = false 的开关配置， Buff绑定的时候能找到
            // DummyNpc3D 配置指向,
            // 数据库配置层面一定要对战局控制中心的同步机制理解透彻
            // ==============================================================
            if (_hasControl)
            {
                Entity.StartSpell((uint)_skillTemplate);
            }
        }
    }
    /// <summary>
    /// 刷新技能显示
    /// </summary>
    public void ReflushSkills()
    {
        // Rebinding is delegated entirely to the select handler, and without a valid handler
        // nothing happens.
        if (SkillSelectHandlerValid)
        {
            SkillSelectHandler.ReBindSkills();
        }
    }

    /// <summary>
    /// 入口：技能CD修改
    /// </summary>
    public void ExecSkillCDEffect(int _skillTemplate, int _cdEffectTarget, float _reduceTime, float _reducePercent)
    {
        // All four CD parameters pass through unchanged, and their meaning is decided by the
        // select handler.
        if (SkillSelectHandlerValid)
        {
            SkillSelectHandler.SkillCDEffect(_skillTemplate, _cdEffectTarget, _reduceTime, _reducePercent);
        }
    }
    /// <summary>
    /// 清除技能CD
    /// </summary>
    public void ResetSkillCD()
    {
        if (SkillSelectHandlerValid)
        {
            SkillSelectHandler.ResetSkillCD();
        }
    }
    /// <summary>
    /// 技能状态监测入口
    /// </summary>
    public void SkillSelectHandlerTicker()
    {
        if (SkillSelectHandlerValid)
        {
            SkillSelectHandler.Ticker();
        }
    }

    /// <summary>
    /// 角色攻击速度修正系数
    /// </summary>
    public float ATKSpeedScaleFactor
    {
        get
        {
            // This reads the `kEntity` field directly rather than the `Entity` property, so no
            // lazy lookup is triggered. Without an entity the factor is 1, meaning no change;
            // `CDDecFactor` below behaves the same way.
            if (kEntity != null)
            {
                // 攻速修正
                return kEntity.GetAttackSpeedScale();
            }
            return 1.0f;
        }
    }
    /// <summary>
    /// 技能冷却系数
    /// </summary>
    public float CDDecFactor
    {
        get
        {
            if (kEntity != null)
            {
                // 冷却修正
                return kEntity.GetCDDec();
            }
            return 1.0f;
        }
    }
    /// <summary>
    /// 重置战斗实体--彻底洗干净--目前用于缓存池对象的创建函数在加载过程中出现异常
    /// </summary>
    public void ResetBattleEntity()
    {
        // This only drops the cached entity. The next `Entity` access fetches it again from
        // `GameEntityManager` for battle camps.
        kEntity = null;
    }
    /// <summary>
    /// 实体状态机检测当前能否执行换装动作
    /// </summary>
    public bool BattleEntityCanExecTranAvatarAction
    {
        get
        {
            // The result is true only for local hero or enemy camps in one of the listed states;
            // every other camp or state returns false.
            switch (Camp)
            {
                case LocalEntityCamp.Camp_LocalHero:
                case LocalEntityCamp.Camp_LocalEnemy:
                    {
                        switch (STATE)
                        {
                            case ROLECONTROLSTATE.IDLE:
                            case ROLECONTROLSTATE.KNOCK:
                            case ROLECONTROLSTATE.MOVE:
                            case ROLECONTROLSTATE.SKILL:
                            case ROLECONTROLSTATE.BUFF:
                            case ROLECONTROLSTATE.ACTION:
                            case ROLECONTROLSTATE.FREEMANUALMOVE:
                            case ROLECONTROLSTATE.IDLEKNOCK:
                            case ROLECONTROLSTATE.KNOCKSTANDPOSE:
                            case ROLECONTROLSTATE.MANUALMOVE:
                            case ROLECONTROLSTATE.SKILLAIMTARGET:
                                {
                                    return true;
                                }
                        }
                        break;
                    }
            }
            return false;
        }
    }
    /// <summary>
    /// 向技能形象层添加一个技能层BUFF
    /// </summary>
    public void RegisterAvatarBuff(int _BuffID, int _BuffTemplate)
    {
        // `VerifyEntity` excludes neutral, player and unknown camps and also requires an entity,
        // so the avatar buff is silently skipped otherwise.
        if (VerifyEntity)
        {
            Entity.RegisterAvatarLayerBuff(_BuffID, _BuffTemplate);
        }
    }
    /// <summary>
    /// 从技能形象层注销一个技能层BUFF
    /// </summary>
    public void UnregisterAvatarBuff(int _BuffID)
    {
        if (VerifyEntity)
        {
            Entity.UnregisterAvatarLayerBuff(_BuffID);
        }
    }
    /// <summary>
    /// 验证指定BUFF是否存在于当前人物身上
    /// </summary>
    public bool EntityBuffIsExeced(int _buffUniqeID)
    {
        // The camp check matters even though `Entity` has its own. That property returns a cached
        // `kEntity` for any camp, whereas this method returns false for excluded camps regardless.
        if (Camp == LocalEntityCamp.Camp_LocalNeutral ||
            Camp == LocalEntityCamp.Camp_LocalPlayer ||
            Camp == LocalEntityCamp.Camp_Unkown)
        {
            return false;
        }
        if (Entity == null)
        {
            return false;
        }
        return Entity.BuffIsExeced(_buffUniqeID);
    }
    /// <summary>
    /// 绑定实体数值对象
    /// </summary>
    public void BindBattleEntity()
    {
        // The entity is bound only for battle entities, and the controller registers itself back
        // as the entity's master. `kEntity` may still end up null here, and `Entity` would retry
        // later.
        if (IsBattleEntity)
        {
            kEntity = GameEntityManager.Get(ID);
            if (kEntity != null)
            {
                kEntity.BindMasterController(this);
            }
        }
    }

    public void BattleEntityAddSkill(int SpellID)
    {
        // This goes through `Entity`, which may trigger the lazy fetch.
        if (Entity != null)
        {
            Entity.BattleEntityAddSkill(SpellID);
        }
    }
    /// <summary>
    /// 实体数值对象
    /// </summary>
    public GameBattleEntity Entity
    {
        get
        {
            // The camp gate applies only while nothing is cached. Once `kEntity` is set, for
            // example by `BindBattleEntity`, it is returned for every camp.
            if (kEntity == null)
            {
                if (Camp == LocalEntityCamp.Camp_LocalNeutral ||
                    Camp == LocalEntityCamp.Camp_LocalPlayer ||
                    Camp == LocalEntityCamp.Camp_Unkown)
                {
                    return null;
                }
                kEntity = GameEntityManager.Get(ID);
            }
            return kEntity;
        }
    }
    /// <summary>
    /// 验证战斗实体给出的指令：判断是战斗实体身份
    /// </summary>
    public bool VerifyEntity
    {
        get
        {
            if (Camp == LocalEntityCamp.Camp_LocalNeutral ||
                Camp == LocalEntityCamp.Camp_LocalPlayer ||
                Camp == LocalEntityCamp.Camp_Unkown)
            {
                return false;
            }
            return (Entity != null);
        }
    }
    /// <summary>
    /// 战斗实体提供的战局积分(创建生物
    /// </summary>
    public int EntityKillScore
    {
        get
        {
            // Hero-table entities always contribute 0 to the kill score.
            if (VerifyEntity)
            {
                // 积分的计算要排除英雄，杀死友军影响积分排名值
                return (IsHeroTableEntity ? 0 : Entity.KillScore);
            }
            return 0;
        }
    }
    /// <summary>
    /// 判断当前数值对象是否真的有效
    /// </summary>
    public bool EntityIsValid
    {
        get
        {
            if (Camp == LocalEntityCamp.Camp_LocalNeutral ||
                Camp == LocalEntityCamp.Camp_LocalPlayer ||
                Camp == LocalEntityCamp.Camp_Unkown)
            {
                return false;
            }
            if (Entity != null)
            {
                return Entity.IsValid;
            }
            return false;
        }
    }
    /// <summary>
    /// 实体对象作用目标有效与否
    /// </summary>
    public bool EntityAvailableTargetToEnemyCamp
    {
        get
        {
            if (Camp == LocalEntityCamp.Camp_LocalNeutral ||
                Camp == LocalEntityCamp.Camp_LocalPlayer ||
                Camp == LocalEntityCamp.Camp_Unkown)
            {
                return false;
            }
            if (Entity != null)
            {
                return Entity.AvailableTargetToEnemyCamp;
            }
            return false;
        }
        set
        {
            // 服务器被动创建的数据结构不要亿起来修改有效性
            if (Camp == LocalEntityCamp.Camp_LocalNeutral ||
                Camp == LocalEntityCamp.Camp_LocalPlayer ||
                Camp == LocalEntityCamp.Camp_Unkown)
            {
                // The setter skips excluded camps just as the getter does, so their entities are
                // never written through this property.
                return;
            }
            if (Entity != null)
            {
                Entity.AvailableTargetToEnemyCamp = value;
            }
        }
    }
    /// <summary>
    /// 是否为自主控制的英雄
    /// </summary>
    public bool SelfControlHero
    {
        get
        {
            if (VerifyEntity)
            {
                return Entity.SelfControlHero;
            }
            return false;
        }
    }
    /// <summary>
    /// 实体对象作用目标有效与否
    /// </summary>
    public bool EntityAvailableTargetToOwnerCamp
    {
        get
        {
            if (Camp == LocalEntityCamp.Camp_LocalNeutral ||
                Camp == LocalEntityCamp.Camp_LocalPlayer ||
                Camp == LocalEntityCamp.Camp_Unkown)
            {
                return false;
            }
            if (Entity != null)
            {
                return Entity.AvailableTargetToOwnerCamp;
            }
            return false;
        }
        set
        {
            // 服务器被动创建的数据结构不要亿起来修改有效性
            if (Camp == LocalEntityCamp.Camp_LocalNeutral ||
                Camp == LocalEntityCamp.Camp_LocalPlayer ||
                Camp == LocalEntityCamp.Camp_Unkown)
            {
                return;
            }
            if (Entity != null)
            {
                Entity.AvailableTargetToOwnerCamp = value;
            }
        }
    }
    /// <summary>
    /// 战斗实体是否有效
    /// </summary>
    public bool EntityValid
    {
        get
        {
            return EntityIsValid;
        }
        // Unlike the getter, the setter has no camp check. A write reaches the entity for any
        // camp, but reading it back returns false for excluded camps; `EntityActived` below
        // behaves the same way.
        set
        {
            if (Entity != null)
            {
                Entity.IsValid = value;
            }
        }
    }
    /// <summary>
    /// 战斗实体对象激活状态有效性
    /// </summary>
    public bool EntityActived
    {
        get
        {
            if (Camp == LocalEntityCamp.Camp_LocalNeutral ||
                Camp == LocalEntityCamp.Camp_LocalPlayer ||
                Camp == LocalEntityCamp.Camp_Unkown)
            {
                return false;
            }
            if (Entity != null)
            {
                return Entity.IsActived;
            }
            return false;
        }
        set
        {
            if (Entity != null)
            {
                Entity.IsActived = value;
            }
        }
    }
    /// <summary>
    /// 吟唱开始
    /// </summary>
    public void SkillEvent_ChantStart(int _skillTemplate)
    {
        // Chant and leading events are forwarded to the entity with the template cast to uint, and
        // are skipped when there is no entity.
        if (Entity != null)
        {
            Entity.BeginSing((uint)_skillTemplate);
        }
    }
    /// <summary>
    /// 吟唱结束
    /// </summary>
    public void SkillEvent_ChantEnd(int _skillTemplate)
    {
        if (Entity != null)
        {
            Entity.EndSing((uint)_skillTemplate);
        }
    }
    /// <summary>
    /// 引导开始
    /// </summary>
    public void SkillEvent_LeadingStart(int _skillTemplate)
    {
        if (Entity != null)
        {
            Entity.BeginLeading((uint)_skillTemplate);
        }
    }
    /// <summary>
    /// 引导结束
    /// </summary>
    public void SkillEvent_LeadingEnd(int _skillTemplate)
    {
        if (Entity != null)
        {
            Entity.EndLeading((uint)_skillTemplate);
        }
    }
    /// <summary>
    /// 技能前摇时间结束，技能选择器解除对攻击者的限制（理论上可以重置攻击状态）
    /// 战斗实体终止技能
    /// </summary>
    public void SkillChantIsEnd(int _skillTemplate)
    {
        // This only notifies the select handler; the battle entity's spell is left running.
        if (_skillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            if (SkillSelectHandlerValid)
            {
                SkillSelectHandler.SkillChantIsEnd(_skillTemplate);
            }
        }
    }
    /// <summary>
    /// 技能自然后摇结束，技能选择器释放技能
    /// </summary>
    public void SkillReleaseAttacker(int _skillTemplate)
    {
        // The select handler is notified only for real templates.
        if (_skillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            if (SkillSelectHandlerValid)
            {
                SkillSelectHandler.ReleaseAttacker(_skillTemplate);
            }
        }
        // `EndSpell` is sent whenever an entity exists, independent of the sentinel check above.
        if (Entity != null)
        {
            Entity.EndSpell((uint)_skillTemplate);
        }
    }
    /// <summary>
    /// 角色普通攻击技能的最大距离
    /// </summary>
    public float BindNormalSkillMaxDistance
    {
        get
        {
            if (SkillSelectHandlerValid)
            {
                // `float.MinValue` marks the cache as not yet computed. The first access with a
                // valid handler fills both this and the best distance, and later handler changes
                // do not refresh them.
                if (mBindNormalSkillMaxDistance == float.MinValue)
                {
                    // The raw range is rounded to the nearest cell multiple and then kept at least
                    // one cell. For example, with a cell of 2 and a half-length of 1, a raw range
                    // of 4.6 gives 5.6 / 2 = 2.8, which truncates to 2 and yields 4.
                    float lVal = (int)((SkillSelectHandler.NormalSkillMaxAtkLength() + SectionCell.SECTIONCELLLENGTHHALF) / SectionCell.SECTIONCELLLENGTH) * SectionCell.SECTIONCELLLENGTH;
                    lVal = Mathf.Clamp(lVal, SectionCell.SECTIONCELLLENGTH, float.MaxValue);
                    mBindNormalSkillMaxDistance = lVal;
                    // The best distance is the maximum scaled by `BestAttackDistanceFactor`,
                    // floored to whole cells, plus `SECTIONCELLLENGTHHALFDELTA`.
                    mBindNormalSkillDistance = (int)((lVal * SkillControllerContextConfigData.BestAttackDistanceFactor) / SectionCell.SECTIONCELLLENGTH) * SectionCell.SECTIONCELLLENGTH + SectionCell.SECTIONCELLLENGTHHALFDELTA;
                }
                return mBindNormalSkillMaxDistance;
            }
            return SkillControllerContextConfigData.DefaultMaxAttackDis;
        }
    }
    /// <summary>
    ///  角色普通攻击技能的最佳距离
    /// </summary>
    public float BindNormalSkillDistance
    {
        get
        {
            if (SkillSelectHandlerValid)
            {
                // This repeats the same computation from the other getter, so whichever of the two
                // runs first fills both caches together.
                if (mBindNormalSkillDistance == float.MinValue)
                {
                    float lVal = (int)((SkillSelectHandler.NormalSkillMaxAtkLength() + SectionCell.SECTIONCELLLENGTHHALF) / SectionCell.SECTIONCELLLENGTH) * SectionCell.SECTIONCELLLENGTH;
                    lVal = Mathf.Clamp(lVal, SectionCell.SECTIONCELLLENGTH, lVal);
                    mBindNormalSkillMaxDistance = lVal;
                    mBindNormalSkillDistance = (int)((lVal * SkillControllerContextConfigData.BestAttackDistanceFactor) / SectionCell.SECTIONCELLLENGTH) * SectionCell.SECTIONCELLLENGTH + SectionCell.SECTIONCELLLENGTHHALFDELTA;
                }
                return mBindNormalSkillDistance;
            }
            return SkillControllerContextConfigData.DefaultBestAttackDis;
        }
    }
    /// <summary>
    /// 角色技能槽中的技能信息
    /// </summary>
    public int Skill(int _skillType)
    {
        // The slot type is translated with `SkillTypeTran` before lookup; without a handler the
        // sentinel is returned.
        if (SkillSelectHandlerValid)
        {
            return SkillSelectHandler.GetUsebleSkill(SkillControllerContextConfigData.SkillTypeTran(_skillType));
        }
        return SkillControllerContextManager.ErrorSkillTemplateID;
    }
    /// <summary>
    /// 验证技能槽是否已经激活
    /// </summary>
    public bool SkillSlotIsValid(SkillStage _skillStage, int _skillSlot)
    {        
        // Only hero-table entities under local-master control consult the entity's slot state, and
        // they return false when no entity exists. All other characters report every slot as
        // valid.
        if (IsHeroTableEntity)
        {
            if (IsLocalMaster)
            {
                if (Entity == null)
                {
                    return false;
                }
                return Entity.SkillSlotIsValid((int)_skillStage, _skillSlot);
            }
            return true;
        }
        return true;
    }
    /// <summary>
    /// 自由活动模式
    /// </summary>
    public bool FreeMode
    {
        get { return isFreeMode; }
        set { isFreeMode = value; }
    }
    /// <summary>
    /// 虚函数：入场动画
    /// </summary>
    public virtual void Fadin()
    {

    }
    /// <summary>
    /// 虚函数：离场动画
    /// </summary>
    public virtual void Fadeout()
    {

    }
    /// <summary>
    /// 动作单元集合
    /// </summary>
    public Dictionary<String, ActionSequenceUnit> ActionSequenceUnitDict
    {
        get
        {
            // The dictionary is fetched once per `PrefabName` and cached; a later change of
            // `PrefabName` does not refresh it.
            if (mActionSequenceUnitDict == null)
            {
                mActionSequenceUnitDict = cCharacterManager.Instance.GetActionSequenceUnitDict(PrefabName);
            }
            return mActionSequenceUnitDict;
        }
    }
    /// <summary>
    /// 进入待机
    /// </summary>
    public virtual void AI_Enter_STBY()
    {

    }
    /// <summary>
    /// 进入技能释放
    /// </summary>
    public virtual void AI_Enter_SKILL()
    {

    }
}
