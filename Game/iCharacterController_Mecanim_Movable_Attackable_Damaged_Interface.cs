/*
 * Connects the character's logic to a Unity Animator. It plays, cross-fades and checks animation
 * states on layer 0, and it stops position-sync movement when a non-move animation starts. During
 * setup, ProcessAnimationEventSystem finds the Animator on the root object and attaches the event
 * receiver. ProcessDeadActionController and ProcessComponentInnerRefence then use
 * mCharacterAnimatorRef, so they depend on that earlier lookup. Move commands compute a path into
 * the shared mMovePath list and hand it to CommandInterfaceAgent. The AI state entry methods sync
 * the standing cell, toggle SectionUnitExec and forward to the bound AI. Destory drops the Mecanim
 * references before the base teardown runs.
 */
#region namespace
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
#endregion
/// <summary>
/// 角色实体：关联Animator的角色移动、战斗控制器
/// </summary>
public abstract class iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface : iCharacterController_Movable_Attackable_Damaged_Interface
{
    #region 动画状态机系统控制
    /// <summary>
    /// 动画事件状态机系统：用于监听Mecanim状态机系统动画事件
    /// </summary>
    public AnimationEventReciverInterface mMecanimEventReciver;

    /// <summary>
    /// 动画事件状态机系统：用于监听Mecanim状态机系统动画事件，支持字符传参数
    /// </summary>
    public MecanimaEventReciveInterfaceStringParameter mMecanimEventReciverStringPar;

    /// <summary>
    /// 美术角色Animator组件
    /// </summary>
    public Animator mCharacterAnimatorRef;
    #endregion

    #region 死亡动作处理器
    /// <summary>
    /// 角色死亡动画行为控制器，需要配合动画事件控制器，关于动画事件控制部分可以参见：animationEventReciver.cs
    /// </summary>
    public CharacterDeadActionController mCharacterDeadActionControllerRef;
    #endregion

    #region AICommand特殊表现指令执行：播放指定动作名等表现
    /// <summary>
    /// 当前角色正在执行的特殊动作：所谓技能就是某个播放动作期间的动作段时间产生特定的游戏沙盘逻辑效果
    /// 特殊动作包括技能动作、殡葬等自定义动作
    /// </summary>
    private string mSpecialActionName = MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_Idle];
    #endregion

    #region 让脚本添加组条可以在Unity3D主编辑器,查看更多信息默认状态
    /// <summary>
    /// Reused path buffer. Both move commands clear it, refill it through NavigationCommon.CalcPath
    /// and pass this same list to CommandInterfaceAgent.SetMovePath, so each new move command
    /// overwrites its contents.
    /// </summary>
    public List<Vector3> mMovePath = new List<Vector3>();
    #endregion

#region 动作控制：角色逻辑行为与角色表现分离
    /// <summary>
    /// Play某动作
    /// </summary>
    /// <param name="actionName"></param>
    public override void PlayAction(string actionName)
    {
        // With no Animator the method returns here, before the movement check below, so a running
        // move is not stopped either.
        if (mCharacterAnimatorRef == null)
        {
            return;
        }

        // Null or empty names are ignored before any movement state is changed.
        if (string.IsNullOrEmpty(actionName))
        {
            return;
        }
        // 判定当前角色的位移状态，如果是移动则关闭移动状态
        if (!(actionName.Contains(MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_MoveIndicator])))
        {
            // Any name that does not contain the move state name counts as a non-move action. For
            // example, playing an attack while IsMove is true stops the sync agent's movement.
            // This is a substring test, so any name containing the move state name leaves movement
            // running.
            if (IsMove)
            {
                if (PositionSyncAgent != null)
                {
                    PositionSyncAgent.StopMove();
                }
            }
        }
        // Plays on layer 0 from normalized time 0, which restarts the state even if it is already
        // playing.
        mCharacterAnimatorRef.Play(actionName,0,0.0f);
    }

    /// <summary>
    /// 渐入播放某动作
    /// </summary>
    /// <param name="actionName">actionname</param>
    /// <param name="transitionDurationm">Delay time</param>
    /// <param name="normalizedTime">Execution timepercent</param>
    public override void CrossFadeAction(string actionName, float transitionDurationm, float normalizedTime)
    {
       // Same guards as PlayAction: no Animator or an empty name means no change at all.
       if (mCharacterAnimatorRef == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(actionName))
        {
            return;
        }
        // 判定当前角色的位移状态，如果是移动则关闭移动状态
        if (!(actionName.Contains(MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_MoveIndicator])))
        {
            // Same substring rule as PlayAction: only names without the move state name stop an
            // active move.
            if (IsMove)
            {
                if (PositionSyncAgent != null)
                {
                    PositionSyncAgent.StopMove();
                }
            }
        }
        // Unity's CrossFade takes a normalized transition duration, so transitionDurationm is a
        // fraction of the source state's length, not seconds; normalizedTime is where the target
        // state starts.
        mCharacterAnimatorRef.CrossFade(actionName, transitionDurationm, 0/*animtion layer*/, normalizedTime);
    }

    /// <summary>
    /// 播放 IDLE 动作
    /// </summary>
    public override void CrossFadeIDLEAction()
    {
        if(mCharacterAnimatorRef == null)
        {
            return;
        }
        // The state is read on layer 0, the only layer the methods in this class play on.
        AnimatorStateInfo tempAnimtorStateInfoRef = mCharacterAnimatorRef.GetCurrentAnimatorStateInfo(0);
        // Unlike the named cross-fades, going to idle always stops an active move, whatever state
        // is playing.
        if (IsMove)
        {
            if (PositionSyncAgent != null)
            {
                PositionSyncAgent.StopMove();
            }
        }
        // The check uses the full state name from GetFullMecanimaStateName, while CrossFade below
        // uses the short name. Skipping the fade when Idle is already current stops repeated calls
        // from restarting the blend.
        if (!(tempAnimtorStateInfoRef.IsName(MecanimaControlParameter.GetFullMecanimaStateName(MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_Idle))))
        {
            // Uses a 0.1 normalized transition on layer 0, and Idle starts at 0.1 of its
            // normalized time.
            mCharacterAnimatorRef.CrossFade(MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_Idle], 0.1f, 0, 0.1f);
        }
    }

    /// <summary>
    /// 播放 TURNLEFT 动作
    /// </summary>
    public override void CrossFadeTurnLeftAction()
    {
        if (mCharacterAnimatorRef == null)
        {
            return;
        }
        AnimatorStateInfo tempAnimtorStateInfoRef = mCharacterAnimatorRef.GetCurrentAnimatorStateInfo(0);
        // Turning does not stop movement; it only avoids re-entering TurnLeft while that state is
        // current.
        if (!(tempAnimtorStateInfoRef.IsName(MecanimaControlParameter.GetFullMecanimaStateName(MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_TurnLeft))))
        {
            mCharacterAnimatorRef.CrossFade(MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_TurnLeft], 0.1f, 0, 0.1f);
        }
    }

    /// <summary>
    /// 播放 TURNRIGHT 动作
    /// </summary>
    public override void CrossFadeTurnRightAction()
    {
        if (mCharacterAnimatorRef == null)
        {
            return;
        }
        AnimatorStateInfo tempAnimtorStateInfoRef = mCharacterAnimatorRef.GetCurrentAnimatorStateInfo(0);
        // Same as turning left: no movement stop, and no fade if TurnRight is already current.
        if (!(tempAnimtorStateInfoRef.IsName(MecanimaControlParameter.GetFullMecanimaStateName(MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_TurnRight))))
        {
            mCharacterAnimatorRef.CrossFade(MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_TurnRight], 0.1f, 0, 0.1f);
        }
    }
#endregion

#region 角色特殊动作喊话驱动执行
    /// <summary>
    /// 执行特殊动作: 特殊动作释放：用于指定美术师制作的动作文件，执行完成之后播放Idle动作
    /// </summary>
    public override void Inner_PlaySpecialAction_AICommand(string _actionName, Vector3 targetPosition)
    {
        // LookAt rotates the whole root transform, so a target at a different height also tilts
        // the character.
        this.Root.transform.LookAt(targetPosition, Vector3.up);
        // Recorded so SpecialAction reports it. In this class only BindToCharacter resets it to
        // the Idle name.
        this.mSpecialActionName = _actionName;
        // The actual playback is delegated to the command agent, not done through the Animator
        // here.
        this.CommandInterfaceAgent.PlaySepcialAction(_actionName);
    }

    /// <summary>
    /// 特殊动作标识符
    /// </summary>
    public override string SpecialAction
    {
        get
        {
            return mSpecialActionName;
        }
    }
#endregion

#region bool EnableExecAutoFreeSpaceAction : 启用跌落自动处理系统
    /// <summary>
    /// 启用自动处理系统：当悬空的时候不管因为何种原因，均自动进入落地处理系统播放落地动画
    /// </summary>
    public override bool EnableExecAutoFreeSpaceAction
    {
        // Always true, so every character of this type uses the automatic landing handling.
        get
        {
            // 进入死亡自动：进入落地自动处理表现系统
            return true;
        }
    }
#endregion

#region 角色死亡：死亡驱动控制与表现序列控制
    /// <summary>
    /// 角色死亡动画行为控制器，需要配合动画事件控制器，关于动画事件控制部分可以参见：animationEventReciver.cs
    /// 根据死亡动作标识符进行针对性的死亡动作脚本控制生成
    /// </summary>
    public override void StartDeadAction()
    {
        // Exactly one path runs. When a dead-action component exists it drives the death with
        // base.DeadAction; otherwise the base logic handles it.
        if(mCharacterDeadActionControllerRef != null)
        {
            mCharacterDeadActionControllerRef.StartDeadAction(base.DeadAction);
        }
        else
        {
            base.StartDeadAction();
        }
    }

    /// <summary>
    /// 角色结束包括清理工作，死亡动作实际上是指一种特殊动作，所以再调用本接口的时候需要停止之前的特殊动作--- 复活动作会自动中断死亡 跟使用技能动作一样需要停止
    /// virtual void FinishSpecialAction() : 结束特殊动作并复位所有相关状态
    /// </summary>
    public override void ForceFinishDeadProcess()
    {
        // 先处理逻辑强制结束死亡状态
        base.ForceFinishDeadProcess();

        // 如果是表现动画需要进行对应软件修复
        if (mCharacterDeadActionControllerRef != null)
        {
            // The logical death state is ended first, then the component's death animation is
            // stopped.
            mCharacterDeadActionControllerRef.StopDeadAction();
        }
    }

    /// <summary>
    /// 角色复活动作
    /// </summary>
    public override void Process_Revive()
    {
        // 先处理逻辑强制结束死亡状态
        base.Process_Revive();

        // 如果是表现动画需要进行对应软件修复
        if (mCharacterDeadActionControllerRef != null)
        {
            // The base revive runs before the dead-action component reverses its death
            // presentation.
            mCharacterDeadActionControllerRef.Revive();
        }
    }
#endregion

#region 动画事件处理系统启动
    /// <summary>
    /// 处理动画事件系统
    /// </summary>
    public override void ProcessAnimationEventSystem()
    {
        // The base event setup runs first; after that the Animator is looked up again from the
        // root object on every call.
        base.ProcessAnimationEventSystem();

        // eventsystem
        mCharacterAnimatorRef = mCharacterRootGameObjectRef.GetComponent<Animator>();
        // The receiver is wired up only when the root has an Animator. Otherwise
        // mMecanimEventReciver keeps whatever value it had.
        if (mCharacterAnimatorRef != null)
        {
            mMecanimEventReciver = mCharacterRootGameObjectRef.GetComponent<AnimationEventReciverInterface>();
            if (mMecanimEventReciver == null)
            {
                // An existing receiver is reused, so repeated setup never adds a second one.
                mMecanimEventReciver = mCharacterRootGameObjectRef.AddComponent<AnimationEventReciverInterface>();
            }
			// Owner is set on every call so animation events reach this controller; Destory clears
			// it again.
			mMecanimEventReciver.Owner = this;
            if(mMecanimEventReciver.enabled == false)
            {
                mMecanimEventReciver.enabled = true;
            }
        }
    }

    /// <summary>
    /// 处理动画事件系统：需要处理死亡控制器
    /// </summary>
    public override void ProcessDeadActionController()
    {
        base.ProcessDeadActionController();
        // If no Animator was found earlier, mCharacterDeadActionControllerRef is left unchanged,
        // and StartDeadAction can then fall back to the base logic.
        if(mCharacterAnimatorRef == null)
        {
            return;
        }
        // ！！ 动画事件系统目行监听动画事件主动应战驱动
        if (EquipDeadAction)
        {
            // Reuses an existing component on the Animator's object and adds one only when none is
            // present.
            mCharacterDeadActionControllerRef = mCharacterAnimatorRef.gameObject.GetComponent<CharacterDeadActionController>();
            if (mCharacterDeadActionControllerRef == null)
            {
                mCharacterDeadActionControllerRef = mCharacterAnimatorRef.gameObject.AddComponent<CharacterDeadActionController>();
            }
            // Owner and Animator are both assigned, because the component needs this controller
            // and the Animator to play the death.
            mCharacterDeadActionControllerRef.Owner = this;
            mCharacterDeadActionControllerRef.mAnimatorRef = mCharacterAnimatorRef;
        }
    }
#endregion

    /// <summary>
    /// 获取角色相关组件
    /// </summary>
    public override void GetCharacterAgentComponent()
    {
        // 继续获取公共组件
        base.GetCharacterAgentComponent();
    }

    /// <summary>
    /// 初始内部引用组件：组件之间相互影响的设置整理
    /// </summary>
    public override void ProcessComponentInnerRefence()
    {
        // 继续处理公共引用
        base.ProcessComponentInnerRefence();

        // 更新引用
        /* 动作播放Agent相关部分 */
        AnimationModuleAgent.mAnimatorRef = mCharacterAnimatorRef;
    }

    /// <summary>
    /// 初始化角色运行时数据
    /// </summary>
    public override void InitComponentData()
    {
        // AIAgent部分需要执行初始化赋值
        base.InitComponentData();
    }

#region interface
    /// <summary>
    /// BindWithCharacter
    /// </summary>
    /// <param name="config"></param>
    /// <param name="_characterID"></param>
    /// <param name="_Position"></param>
    /// <param name="scale"></param>
    /// <param name="eulerAngleY"></param>
    /// <param name="_bindAI"></param>
    public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill,LocalEntityCamp _camp,bool _bindAI, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode
                                                                , bool _isPreLoad = false
                                                                )
    {
        // 继续父类初始化
        base.BindToCharacter(config,_characterID,_Position,scale,eulerAngleY,BornSkill,_camp,_bindAI,_entityControlMode,_entityCommandSyncMode,_isPreLoad);

        // 特殊动作及默认动作：默认动作自动重置，重置全局技能更新标记
        this.mSpecialActionName = MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_Idle];
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void Destory()
    {
		// Owner is cleared before the reference is dropped, so the receiver component left on the
		// GameObject no longer points at this controller.
		if (mMecanimEventReciver != null) 
		{
			mMecanimEventReciver.Owner = null;
		}
        mMecanimEventReciver = null;

        mMecanimEventReciverStringPar = null;
        mCharacterAnimatorRef = null;

        mCharacterDeadActionControllerRef = null;

        // 父类
        base.Destory();
    }
#endregion

#region 角色实体状态机功能实现
    /// <summary>
    /// 角色AI/手操在待机状态下角色行为处理
    /// AI--> STBY状态下角色不执行动作
    /// 手动-->STBY状态下响应手动操作
    /// </summary>
    public override void AI_Enter_STBY()
    {
        // 站立
        SyncFutureSectionCellPosition(RootPosition, false, false);
        // The standing position is reported to the server right after the local cell sync. SKILL
        // and MOVE skip this report.
        ForceReportLocalBattleEntityStandPositionToServer();

        // 立刻恢复区域检测单位执行标志
        SectionUnitExec = true;

        // AI角色停止AI状态机运行等待下次触发
        if(AI != null)
        {
            // The AI is told second, after the position and SectionUnitExec are already updated.
            AI.AI_Enter_STBY();
        }
        // 如果是手操角色，设置特殊重置标记
        if (this.Manual)
        {
            // Only manually controlled characters raise the regroup flag when entering standby.
            ManualAutoPlayModuleManager.HeroMasterExecReGroupAction = true;
        }
    }

    /// <summary>
    /// 角色AI/手操在施法准备状态下角色行为处理
    /// AI--> SKILL状态下角色不执行动作
    /// 手动-->SKILL状态下响应手动操作
    /// </summary>
    public override void AI_Enter_SKILL()
    {
        // 停止移动
        SyncFutureSectionCellPosition(RootPosition, false, false);

        // 区域单位停止执行，桥接资源加载表现系统单位停止表现
        SectionUnitExec = false;

        // AI角色停止AI状态机运行等待下次触发
        if (AI != null)
        {
            // Same order as STBY but with SectionUnitExec false and no server report.
            AI.AI_Enter_SKILL();
        }
        // 如果是手操角色，设置特殊重置标记
        if (this.Manual)
        {
            ManualAutoPlayModuleManager.HeroMasterExecReGroupAction = true;
        }
    }

    /// <summary>
    /// 角色AI/手操在移动状态下角色行为处理
    /// AI--> MOVE状态下角色不执行动作
    /// 手动-->MOVE状态下响应手动操作
    /// </summary>
    public override void AI_Enter_MOVE()
    {
        // 区域单位停止执行，桥接资源加载表现系统单位停止表现
        SectionUnitExec = false;

        // AI角色停止AI状态机运行等待下次触发
        if (AI != null)
        {
            // MOVE does not sync a standing cell and sets no regroup flag; it only resets skill
            // execution after notifying the AI.
            AI.AI_Enter_MOVE();
        }

        // 自动重置施法动作
        ResetExecSkill();
    }

    /// <summary>
    /// 角色AI/手操在执行异常状态状态下角色行为处理
    /// AI--> EXCEPTION状态下角色不执行动作
    /// 手动-->EXCEPTION状态下响应手动操作
    /// </summary>
    public override void AI_Enter_EXCEPTION()
    {
        // 读取当前位置
        SyncFutureSectionCellPosition(RootPosition, false, false);
        // EXCEPTION combines the standby position sync and report with the skill-state cleanup
        // below.
        ForceReportLocalBattleEntityStandPositionToServer();

        // 区域单位停止执行，桥接资源加载表现系统单位停止表现
        SectionUnitExec = false;

        // AI角色停止AI状态机运行等待下次触发
        if (AI != null)
        {
            AI.AI_Enter_EXCEPTION();
        }

        // 自动重置施法动作
        ResetExecSkill();
        // 如果是手操角色，设置特殊重置标记
        if (this.Manual)
        {
            ManualAutoPlayModuleManager.HeroMasterExecReGroupAction = true;
        }

        // 停止施法
        if (SkillSelectHandlerValid)
        {
            // Bound skills are reset only when the skill select handler is valid.
            this.SkillSelectHandler.ResetBindSkills(true);
        }
    }

    /// <summary>
    /// 角色状态机执行器
    /// </summary>
    public override void ProcessCharacterCommandInterfaceExecutor()
    {
        // A new FSM executor is built and initialised on every call. It is not stored in a field
        // of this class.
        base.ProcessCharacterCommandInterfaceExecutor();

        // 状态机执行器
        CharacterCommandInterfaceExecutor_FSM tempCharacterCommandInterfaceExecutorRef = new CharacterCommandInterfaceExecutor_FSM(this, CommandInterfaceAgent,AcitvedFsmController);

        // 初始化
        tempCharacterCommandInterfaceExecutorRef.InitObject();
    }
#endregion

#region 角色指令执行器系统：对AI指令解析，通过CommandInterfaceAgent向CharacterCommandInterfaceExecutor派发
    /// <summary>
    /// 角色指令执行器系统
    /// </summary>
    /// <param name="TargetPos">目标位置</param>
    /// <param name="speed">移动速度</param>
    /// <param name="enddistance">到达目标位置的最大容差距离</param>
    public override void Inner_MoveTo_Logic_AICommand(Vector3 TargetPos,float speed = 0.2f,float enddistance = 0.05f)
    {
        // 模拟寻路逻辑
        mMovePath.Clear();
        // The path always starts from the current RootPosition.
        NavigationCommon.CalcPath(RootPosition, TargetPos, ref mMovePath);
        // 寻路失败或者无法移动则直接忽略
        if(mMovePath.Count == 0)
        {
            // 直接切换到STBY
            AI_Enter_STBY();
            // An empty path (no route found) sends the character to standby instead of leaving it
            // in its old state.
            return;
        }

        // 阶段1：直接忽略过近移动 --- 如果距离目标位置很近则不执行寻路
        Vector2 targetTemp = new Vector2(mMovePath[mMovePath.Count - 1].x, mMovePath[mMovePath.Count - 1].z);
        // Only x and z feed the distance check, so a height difference alone never prevents the
        // early standby.
        Vector2 curTemp = new Vector2(RootPosition.x, RootPosition.z);
        if (ArpgAUX.PositionDistanceIsLess(curTemp, targetTemp, 0.2f))
        {
            AI_Enter_STBY();
            return;
        }

        // The last path point is the destination, enddistance is the arrival tolerance, and the
        // final argument is false here but true for manual moves.
        CommandInterfaceAgent.SetMovePath(mMovePath, mMovePath[mMovePath.Count - 1], enddistance, false);

        // 玩家操控模式下设置目标点标记
        if (this.Manual)
        {
            // Only for manual characters, the ground target marker is moved to the path's last
            // point.
            UseInputFlagManager.SetMoveTargetFlagPosition(mMovePath[mMovePath.Count - 1]);
        }
    }

    /// <summary>
    /// 手动移动指令 : 角色Unity方式直接执行快速移动
    /// </summary>
    /// <param name="TargetPos"></param>
    public override void Inner_MoveTo_Unity_ManualCommand(Vector3 TargetPos)
    {
        // 玩家寻路
        mMovePath.Clear();
        // Same path building as the AI move, but failures below just return and do not enter
        // standby.
        NavigationCommon.CalcPath(RootPosition, TargetPos, ref mMovePath);
        // 寻路失败或者无法移动则直接忽略
        if (mMovePath.Count == 0)
        {
            return;
        }

        // 阶段1：直接忽略过近移动 --- 如果距离目标位置很近则不执行寻路
        Vector2 targetTemp = new Vector2(mMovePath[mMovePath.Count - 1].x, mMovePath[mMovePath.Count - 1].z);
        Vector2 curTemp = new Vector2(RootPosition.x, RootPosition.z);
        // The manual move uses a 0.1 horizontal threshold, tighter than the 0.2 used for AI moves.
        if (ArpgAUX.PositionDistanceIsLess(curTemp, targetTemp, 0.1f))
        {
            return;
        }

        // The tolerance is fixed at 0.05 and the final flag is true, unlike the AI variant.
        CommandInterfaceAgent.SetMovePath(mMovePath, mMovePath[mMovePath.Count - 1], 0.05f, true);

        // 玩家操控模式下设置目标点标记
        if (this.Manual)
        {
            UseInputFlagManager.SetMoveTargetFlagPosition(mMovePath[mMovePath.Count - 1]);
        }
    }

    /// <summary>
    /// 角色终止移动指令
    /// </summary>
    public override void Inner_TerminateMove_AICommand()
    {
        // 终止移动
        CommandInterfaceAgent.TerminateMove_AICommand();
    }

    /// <summary>
    /// 角色追踪移动指令
    /// </summary>
    /// <param name="_id"></param>
    public override void StartTraceTarget(ulong _id)
    {
        // delegate to skill exec module
        SkillExecModule.StartTraceTarget(_id);
    }

    /// <summary>
    /// 角色停止追踪移动指令
    /// </summary>
    public override void StopTraceTarget()
    {
        // delegate to skill exec module
        SkillExecModule.StopTraceTarget();
   }

    /// <summary>
    /// 开启界面手动指令
    /// </summary>
    public override void StartManualCommand()
    {
        // Manual模式下禁用AI:预备进入手动操控模式
        if (AI != null)
        {
            // Turns off AI execution while manual input is active; nothing happens when no AI is
            // bound.
            AI.ExecAI = false;
        }
    }

    /// <summary>
    /// 关闭界面手动指令
    /// </summary>
    public override void StopManualCommand()
    {
        // Manual模式下启用AI:退出手动操控模式
        if (AI != null)
        {
            if (this.Manual)
            {
                // Only manual characters get a cooldown before the AI resumes. Its length depends
                // on whether AutoPlay is on.
                AI.AICoolDown(ManualAutoPlayModuleManager.AutoPlay ? CharacterConfigDefine.ManualMoveAICoolDownTimeAutoMode : CharacterConfigDefine.ManualMoveAICoolDownTimeManualMode);
            }

            // AI execution is switched back on for every character that has an AI, manual or not.
            AI.ExecAI = true;
        }
    }

    /// <summary>
    /// 推送位置纠正执行函数：直接改变角色位置并使用Animator的播放功能进行纠正
    /// </summary>
    public override void ResetSyncPosition()
    {
        // 父类执行
        base.ResetSyncPosition();

        // 位置放置
        PositionSyncAgent.SetPosition(RootPosition);
    }

    /// <summary>
    /// 绑定本地AI
    /// </summary>
    public override void BindLocalAI()
    {
        // 必须AI战斗属性加载后才能添加AI
        AI = AIDecisionManager.Instance.BindAIContext(this,true);
    }

    /// <summary>
    /// 绑定技能控制器：本地技能
    /// </summary>
    public override void BindSkills()
    {
        // In main city mode no skills are bound, so PassiveSkillHandler and SkillSelectHandler
        // keep their earlier values.
        if (cGameChiefDispatcher.IsMainCityMode)
        {
            // 不是战斗系统加载技能
            return;
        }
        this.PassiveSkillHandler = PassiveSkillHandlerManager.Instance.BindPassiveSkills(this);
        this.SkillSelectHandler = SkillSelectHandlerManager.Instance.BindSkills(this);
    }

    /// <summary>
    /// 内部重置角色移动速度：百分比控制
    /// </summary>
    /// <param name="_speed"></param>
    public override void Inner_ResetMoveSpeed_AICommand(float _speed)
    {
        // The new speed goes to the sync agent first, then the animation agent's reset runs with
        // no argument.
        PositionSyncAgent.ResetMoveSpeed(_speed);
        AnimationModuleAgent.ResetMoveSpeed();
    }

    /// <summary>
    /// 内部立刻同步角色位置：角色发生了比较严重的不可抗击位移--- 比如被击退、弹飞
    /// </summary>
    /// <param name="_position"></param>
    public override void Inner_DirectSyncPosition_AICommand(Vector3 _position)
    {
        CommandInterfaceAgent.DirectSyncPosition_AICommand(_position);
    }

    /// <summary>
    /// 内部执行角色转向
    /// </summary>
    /// <param name="eulerAngles"></param>
    /// <param name="MaxRotateSpeed"></param>
    public override void Inner_RotateTo_AICommand(float eulerAngles = 0.0f, float MaxRotateSpeed = 30.0f)
    {
        CommandInterfaceAgent.RotateTo_AICommand(eulerAngles, MaxRotateSpeed);
    }

    /// <summary>
    /// 内部执行示意角色
    /// </summary>
    /// <param name="TargetCharacterID"></param>
    public override void Inner_Demonstra_Command(ulong TargetCharacterID)
    {
        CommandInterfaceAgent.Demonstra_Command(TargetCharacterID);
    }

    /// <summary>
    /// 内部执行看着角色
    /// </summary>
    /// <param name="TargetCharacterID"></param>
    public override void Inner_LookTo_AICommand(ulong TargetCharacterID)
    {
        CommandInterfaceAgent.LookTo_AICommand(TargetCharacterID);
    }

    /// <summary>
    /// 本地设置位置：角色瞬间闪烁到某个位置，调用出会触发更新，将位置发送给更新组件，--- 将可能引发碰撞---
    /// </summary>
    /// <param name="_Position"></param>
    public override void SetPosition(Vector3 _Position)
    {
        // 父类位置调整
        base.SetPosition(_Position);
        // agent外部控制：设置位置
        PositionSyncAgent.SetPosition(_Position);
    }

	/// <summary>
	/// 强制强制瞬间设置位置
	/// </summary>
	/// <param name="_Position"></param>
	public override void ForceSetPosition(Vector3 _Position)
	{
		// The base class only gets the ordinary SetPosition; the forced behaviour is applied
		// through the sync agent's ForceSetPosition.
		base.SetPosition(_Position);
		PositionSyncAgent.ForceSetPosition (_Position);
	}

    /// <summary>
    /// 停止轨迹特效
    /// </summary>
    /// <param name="_weaponTrails"></param>
    protected static void StopWeaponTrails(Xft.XWeaponTrail[] _weaponTrails)
    {
        // A null or empty array is ignored.
        if (_weaponTrails != null && _weaponTrails.Length > 0)
        {
            for (int index = 0; index < _weaponTrails.Length; ++index)
            {
                Xft.XWeaponTrail tmp_WeaponTailRef = _weaponTrails[index];
                if (tmp_WeaponTailRef != null)
                {
                    // Only enabled trails are touched, so a trail that is already disabled is not
                    // stopped a second time.
                    if (tmp_WeaponTailRef.enabled == true)
                    {
                        tmp_WeaponTailRef.enabled = false;
                        // 贴图运行状态
                        tmp_WeaponTailRef.StopTrail();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 停止轨迹特效
    /// </summary>
    /// <param name="_weaponTrails"></param>
    protected static void StopWeaponTrails(List<Xft.XWeaponTrail> _weaponTrails)
    {
        // Same handling as the array overload, for a list of trails.
        if (_weaponTrails != null && _weaponTrails.Count > 0)
        {
            for (int index = 0; index < _weaponTrails.Count; ++index)
            {
                Xft.XWeaponTrail tmp_WeaponTailRef = _weaponTrails[index];
                if (tmp_WeaponTailRef != null)
                {
                    if (tmp_WeaponTailRef.enabled == true)
                    {
                        tmp_WeaponTailRef.enabled = false;
                        // 贴图运行状态
                        tmp_WeaponTailRef.StopTrail();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 技能表现系统：拖尾、攻击激活单位
    /// </summary>
    /// <param name="_attackAgents"></param>
    protected static void ShutDownWeapons(AttackAgent[] _attackAgents)
    {
        if (_attackAgents != null && _attackAgents.Length > 0)
        {
            for (int index = 0; index < _attackAgents.Length; ++index)
            {
                AttackAgent tmp_AttackAgent = _attackAgents[index];

                // Active
                if(tmp_AttackAgent.gameObject.activeSelf == false)
                {
                    // The object is made active while the agent component and its collider are
                    // disabled, so it ends up active but not attacking.
                    tmp_AttackAgent.gameObject.SetActive(true);
                }
                if(tmp_AttackAgent.enabled == true)
                {
                    tmp_AttackAgent.enabled = false;
                }
                // The bound collider is disabled along with the agent, and then both skill-binding
                // IDs are reset.
                if(tmp_AttackAgent.BindCollider.enabled == true)
                {
                    tmp_AttackAgent.BindCollider.enabled = false;
                }

                // 绑定的全局技能实例复位
                tmp_AttackAgent.mBundingGlobalSkillControllerContextUniqueID = int.MinValue;

                // 攻击体全局ID复位
                tmp_AttackAgent.mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;
            }
        }
    }
    /// <summary>
    /// 角色进入活动状态后的处理
    /// </summary>
    public override void ProcessShow()
    {
        // The Animator is re-enabled before the base show logic runs.
        if (mCharacterAnimatorRef != null)
        {
            if (mCharacterAnimatorRef.enabled == false)
            {
                mCharacterAnimatorRef.enabled = true;
            }
        }

        // 父类执行
        base.ProcessShow();
    }
#endregion
}
