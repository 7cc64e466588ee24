/*
 * Routes character commands from manual input, AI decisions and synchronized skill events into
 * inner command handlers, skill execution and floating combat text for one character controller.
 * Most command entry points check their gates in the same order: a settle flag, control-type buffs
 * and command masks, and then ProcessCommand. Only after that do they hand off to an Inner_ method
 * or to SkillExecModule. Manual movement and attack commands clear previous targets, force-unlock
 * any locked skill and reset ManualTargetID, so each new input replaces the old intent. When a
 * skill command has no target, it runs TargetFilter with the top-priority filter and then the
 * sub-priority filter, over a distance scaled by SkillDistanceFactor.
 */
using UnityEngine;

public abstract partial class iCharacterControllerBaseInterface : iManagedObjectInterface
{
/// <summary>
		/// 产生伤害跳字
		/// </summary>
		/// <param name="_damageValue">伤害数字</param>
		public void HitDamage(int _damageValue, SpellStruct3 _skill = null, FutterTextType _type = FutterTextType.TOP)
		{
			// A null skill gives an empty name. The name is only read by the LEFT branch, and that
			// branch also requires a non-null skill.
			string _skillName = _skill == null ? string.Empty : _skill._Name;
			// Only the three local camps below show text; any other Camp value shows nothing. The
			// three branches differ only in the TOP colour used for non-negative values.
			switch (Camp)
			{
				case LocalEntityCamp.Camp_LocalPlayer:
					{
						switch (_type)
						{
							case FutterTextType.TOP:
								{
									// TOP text is anchored at the damage dummy. A negative value
									// such as -30 plays in NormalGreen; zero or a positive value
									// such as 30 plays in YELLOW.
									Vector3 position = GetDummyObject(mDamageDummyObjectName).transform.position;
									if (_damageValue < 0)
									{
										DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalGreen, position, _damageValue);
									}
									else
									{
										DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.YELLOW, position, _damageValue);
									}
								}
								break;
							case FutterTextType.RIGHT:
								{
									// RIGHT text uses CriticalGreen at the treat dummy whatever
									// the sign of the value.
									Vector3 position = GetDummyObject(mTreatDummyObjectName).transform.position;
									DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalGreen, position, _damageValue);
								}
								break;
							case FutterTextType.LEFT:
								// Skill-name text plays only for a non-null skill whose
								// CloseSkillName is 0. A null skill, or any other CloseSkillName,
								// shows nothing.
								if (_skill != null && _skill.CloseSkillName == 0)
								{
									Vector3 position = GetDummyObject(mNameDummyObjectName).transform.position;
									DamageTextDAL.Instance.PlaySkillText(position, _skillName, GetDummyObject(mNameDummyObjectName));
								}
								break;
						}
					}
					break;

				case LocalEntityCamp.Camp_LocalHero:
					{
						switch (_type)
						{
							case FutterTextType.TOP:
								{
									// Same mapping as the local-player camp: a negative value
									// gives NormalGreen, otherwise YELLOW.
									Vector3 position = GetDummyObject(mDamageDummyObjectName).transform.position;
									if (_damageValue < 0)
									{
										DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalGreen, position, _damageValue);
									}
									else
									{
										DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.YELLOW, position, _damageValue);
									}
								}
								break;
							case FutterTextType.RIGHT:
								{
									Vector3 position = GetDummyObject(mTreatDummyObjectName).transform.position;
									DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalGreen, position, _damageValue);
								}
								break;
							case FutterTextType.LEFT:
								if (_skill != null && _skill.CloseSkillName == 0)
								{
									Vector3 position = GetDummyObject(mNameDummyObjectName).transform.position;
									DamageTextDAL.Instance.PlaySkillText(position, _skillName, GetDummyObject(mNameDummyObjectName));
								}
								break;
						}
					}
					break;

				case LocalEntityCamp.Camp_LocalEnemy:
					{
						switch (_type)
						{
							case FutterTextType.TOP:
								{
									// Enemies differ from the other camps here: non-negative
									// values play in WHITE instead of YELLOW. So 30 shows white,
									// while -30 still shows NormalGreen.
									Vector3 position = GetDummyObject(mDamageDummyObjectName).transform.position;
									if (_damageValue < 0)
									{
										DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalGreen, position, _damageValue);
									}
									else
									{
										DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WHITE, position, _damageValue);
									}
								}
								break;
							case FutterTextType.RIGHT:
								{
									Vector3 position = GetDummyObject(mTreatDummyObjectName).transform.position;
									DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalGreen, position, _damageValue);
								}
								break;
							case FutterTextType.LEFT:
								if (_skill != null && _skill.CloseSkillName == 0)
								{
									Vector3 position = GetDummyObject(mNameDummyObjectName).transform.position;
									DamageTextDAL.Instance.PlaySkillText(position, _skillName, GetDummyObject(mNameDummyObjectName));
								}
								break;
						}
					}
					break;
			}
		}

/// <summary>
		/// 掉落ICON
		/// </summary>
		protected void DropIcon(Vector3 wordPos)
		{
			ulong controllerId = BattlePetContainer.Instance.GetControllerID();
			iCharacterControllerBaseInterface host = GameWorld.Instance.GetCharacter(controllerId);
			Vector3 temppos = wordPos;
			// Creates the drop exactly at the world position passed in, with a fixed item id and a
			// fixed 3f argument.
			DropItemObjectManager.Instance.CreateDropItem(10010, temppos, 3f);
		}

/// <summary>
		/// 获取右手武器的连接点
		/// </summary>
		/// <returns></returns>
		public virtual GameObject GetRightHandWeaponLinkDummy()
		{
			// The default link point is the character root, so weapons attach to Root unless an
			// override returns another object.
			return Root;
		}

/// <summary>
		/// 获取左手武器的连接点
		/// </summary>
		/// <returns></returns>
		public virtual GameObject GetLeftHandWeaponLinkDummy()
		{
			// Same default as the right hand: the character root.
			return Root;
		}

/// <summary>
		/// 将武器加载到右手
		/// </summary>
		/// <param name="weaponName"></param>
		public virtual void LoadAndActiveRightHandWeapon(string weaponName)
		{

		}

/// <summary>
		/// 将武器加载到左手
		/// </summary>
		/// <param name="weaponName"></param>
		public virtual void LoadAndActiveLeftHandWeapon(string weaponName)
		{

		}

/// <summary>
		/// 将武器加载到右手
		/// </summary>
		/// <param name="weaponID"></param>
		public virtual void LoadAndActiveRightHandWeapon(int weaponID)
		{

		}

/// <summary>
		/// 将武器加载到左手
		/// </summary>
		/// <param name="weaponID"></param>
		public virtual void LoadAndActiveLeftHandWeapon(int weaponID)
		{

		}

/// <summary>
		/// 卸载右手武器
		/// </summary>
		public virtual void UnloadRightHandWeapon()
		{

		}

/// <summary>
		/// 卸载左手武器
		/// </summary>
		public virtual void UnloadLeftHandWeapon()
		{

		}

/// <summary>
		/// 激活右手武器
		/// </summary>
		public virtual void ActivedRightHandWeapon()
		{

		}

/// <summary>
		/// 激活左手武器
		/// </summary>
		public virtual void ActivedLeftHandWeapon()
		{

		}

/// <summary>
		/// 失活右手武器
		/// </summary>
		public virtual void DeactivedRightHandWeapon()
		{

		}

/// <summary>
		/// 失活左手武器
		/// </summary>
		public virtual void DeactivedLeftHandWeapon()
		{

		}

/// <summary>
		/// 换武器
		/// </summary>
		/// <param name="_weaponName"></param>
		public virtual void ChangeWeapon(string _weaponName)
		{
			// The base implementation ignores the weapon name and leaves the character unchanged.
			return;
		}

/// <summary>
		/// 恢复默认武器
		/// </summary>
		public virtual void RestoreDefaultWeapon()
		{
			return;
		}

/// <summary>
		/// 武器开启攻击触发检测
		/// </summary>
		/// <param name="_skillUniqueID"></param>
		/// <param name="_specialID"></param>
		/// <param name="_enableHitSpcialID"></param>
		public virtual void EnableMeleeWeaponAttackObject(int _skillUniqueID, ulong _specialID, bool _enableHitSpcialID)
		{
			// Empty in the base type: the skill id, special id and flag are accepted and not used
			// here.
			return;
		}

/// <summary>
		/// 武器关闭攻击触发检测
		/// </summary>
		public virtual void DisableMeleeWeaponAttackObject()
		{
			return;
		}

/// <summary>
		/// 开启武器尾迹
		/// </summary>
		public virtual void StartWeaponTrail()
		{
			return;
		}

/// <summary>
		/// 关闭武器尾迹
		/// </summary>
		public virtual void StopWeaponTrail()
		{
			return;
		}

/// <summary>
		/// 打开武器
		/// </summary>
		public virtual void SwitchOnWeapon()
		{
			return;
		}

/// <summary>
		/// 关闭武器
		/// </summary>
		public virtual void SwitchOffWeapon()
		{
			return;
		}

/// <summary>
		/// 技能发射点
		/// </summary>
		public virtual Transform GetSkillShootPosition(int _weaponIndex = 0)
		{
			// Returns null by default, so a caller has to handle a missing shoot point unless an
			// override supplies one.
			return null;
		}

/// <summary>
		/// Manual指令Interface
		/// </summary>
		/// <param name="TargetPos"></param>
		public void MoveTo_Unity_ManualCommand(Vector3 TargetPos)
		{
			// The way guide is ended before any gate is checked, so it stops even when the move is
			// then rejected.
			WayGuideManager.Instance.End();
			if (ExecManualCommand)
			{
				// Only the main-controller state accepts the move. The disable-manual mask and a
				// control-type buff each veto it before any state is reset.
				if (MainControllerState)
				{
					/*禁止主动指令掩码*/
					if (BattleEntityDisableManualCommandMask) return;
					/*触发了主动型BUFF*/
					if (BattleEntityHasExecControlTypeBuff) return;
					/*清除之前选择的目标,让AI代理重新选择*/
					if (AI != null) AI.ClearPreTargets();
					/*强制解锁普通攻击,取消技能*/
					ManualForceUnlockSkill();
					// Clearing ManualTargetID means a click-to-move drops any target set by
					// NormalAttack_ManualCommand or SelectAttackTarget_ManualCommand.
					ManualTargetID = 0;
					// Both ProcessCommand and EntityCanMove must hold. Otherwise the targets and
					// skill lock are already cleared but no movement starts.
					if (ProcessCommand && EntityCanMove)
					{
						Inner_MoveTo_Unity_ManualCommand(TargetPos);
					}
				}
			}
		}

/// <summary>
		/// NPC寻路移动
		/// </summary>
		/// <param name="npcID"></param>
		public void MoveToNPC_ManualCommand(ulong npcID)
		{
			// Unlike MoveTo_Unity_ManualCommand, this NPC move is not blocked by
			// BattleEntityDisableManualCommandMask.
			WayGuideManager.Instance.End();
			if (ExecManualCommand)
			{
				if (MainControllerState)
				{
					/*触发了主动型BUFF*/
					if (BattleEntityHasExecControlTypeBuff) return;
					/*清除之前选择的目标,让AI代理重新选择*/
					if (AI != null) AI.ClearPreTargets();
					/*强制解锁普通攻击,取消技能*/
					ManualForceUnlockSkill();
					ManualTargetID = 0;

					if (ProcessCommand && EntityCanMove)
					{
						Inner_MoveToNPC_ManualCommand(npcID);
					}
				}
			}
		}

/// <summary>
/// This position-and-radius variant uses the same gates as the id-based overload but does not call
/// WayGuideManager.Instance.End.
/// </summary>
public void MoveToNPC_ManualCommand(Vector3 _targetPos, float _targetRadius, ulong flagID)
		{
			if (ExecManualCommand)
			{
				if (MainControllerState)
				{
					/*触发了主动型BUFF*/
					if (BattleEntityHasExecControlTypeBuff) return;
					/*清除之前选择的目标,让AI代理重新选择*/
					if (AI != null) AI.ClearPreTargets();
					/*强制解锁普通攻击,取消技能*/
					ManualForceUnlockSkill();
					ManualTargetID = 0;

					if (ProcessCommand && EntityCanMove)
					{
						Inner_MoveToNPC_ManualCommand(_targetPos, _targetRadius, flagID);
					}
				}
			}
		}

//启动自由手动移动开始事件，游戏世界的任务要监听这个事件
		public virtual void FreeManualMoveStartEvent()
		{
			return;
		}

/// <summary>
		/// 自由手动移动指令
		/// </summary>
		public void StartFreeManualMove_ManualCommand()
		{
			// The global input lock, the local world lock and the manual command mask each reject
			// the start before anything is changed.
			if (InputSystemManager.DisableManualInput || GameWorld.DisableLocalManualInput || BattleEntityDisableManualCommandMask) return;
			if (MainControllerState)
			{
				if (IngoreFreeManualMoveCommand) return;
				// Builds a point one HostSpeed step from the root toward the input follow
				// position, at the last valid ground height. Example: root (0,0,0), follow
				// (3,0,4), HostSpeed 2 gives dir (0.6,0,0.8) and point (1.2,h,1.6). If follow
				// equals root, Unity's normalized returns zero and the point is the root.
				Vector3 dir = InputSystemManager.FollowPosition - RootPosition;
				dir = dir.normalized;
				Vector3 followPos = RootPosition + dir * HostSpeed;
				followPos.y = LastStandValidGroundHeight;
				// The ground selection and the way-guide end run before the exec and buff check
				// below. They take effect even when the free move is then stopped.
				SelectGroundPos_GroundCommand(followPos);
				WayGuideManager.Instance.End();
				// If manual commands are off or a control-type buff is active, any ongoing free
				// move is stopped instead of started.
				if (!ExecManualCommand || BattleEntityHasExecControlTypeBuff)
				{
					StopFreeManualMove_ManualCommand();
					return;
				}
				if (Manual)
				{
					// For the Manual character this sets the static regroup flag on the auto-play
					// manager before the move starts.
					ManualAutoPlayModuleManager.HeroMasterExecReGroupAction = true;
				}

				if (AI != null) AI.ClearPreTargets();
				/*强制解锁普通攻击*/
				ManualForceUnlockSkill();
				ManualTargetID = 0;
				// A free move that is already running is not restarted. When ProcessCommand is
				// false, an ongoing free move is stopped.
				if (ProcessCommand)
				{
					if (!FreeManualMoveState)
					{
						// While a skill is in its aim stage, the move can be refused. AI skill
						// commands refuse only when they can be force-broken and the manager's AI
						// switch is on. Manual skill commands refuse when the manual switch is on.
						if (SkillAimStage)
						{
							if (IsAISkillCommand)
							{
								if (IsCanForceBrokeControlAIHeroSkill && SkillControllerContextManager.EnableForceBrakeAISkillCommandAimTargetStage)
									return;
							}
							else
							{
								if (SkillControllerContextManager.EnableForceBrakeManualSkillCommandAimTargetStage)
									return;
							}
						}
						// Speed is refreshed from the battle entity just before the FSM start
						// event, replacing any value left in HostSpeed by MoveTo_Logic_AICommand.
						HostSpeed = BattleEntitySpeed;
						SendCharacterFsmEvent(FSM_Character_Event_Name.Character_Command_StartFreeManualMove_Event);

					}
				}
				else
				{
					StopFreeManualMove_ManualCommand();
				}
			}
		}

public void StopFreeManualMove_ManualCommand()
		{
			// Sends the stop event only while in the free-move state, so a call outside a free
			// move sends nothing.
			if (FreeManualMoveState)
			{
				SendCharacterFsmEvent(FSM_Character_Event_Name.Character_Command_StopFreeManualMove_Event);
			}
		}

/// <summary>
		/// 指定地点移动闪避
		/// </summary>
		/// <param name="SprintToTarget"></param>
		public void Sprint_ManualCommand(Vector3 SprintToTarget)
		{
			// Sprint checks the active-command mask, not the manual-command mask that click moves
			// use.
			if (!ExecManualCommand) return;
			/*触发了主动型BUFF*/
			if (BattleEntityHasExecControlTypeBuff) return;
			/*禁止主动指令掩码*/
			if (BattleEntityDisableActivedCommandMask) return;
			/*清除之前选择的目标,让AI代理重新选择*/
			if (AI != null) AI.ClearPreTargets();
			/*强制解锁普通攻击*/
			ManualForceUnlockSkill();
			ManualTargetID = 0;
			// If the sprint skill equals the error template id, or the select handler rejects it,
			// nothing is fired. The targets and skill lock have still been cleared by then.
			if (ProcessCommand)
			{
				/*永远可以移动闪避*/
				if (SprintSkill != SkillControllerContextManager.ErrorSkillTemplateID)
				{
					/*检测技能时候可选中*/
					if (SkillSelectHandlerValid && SkillSelectHandler.RollSkillCanVaild(SprintSkill))
					{
						if (InputSystemManager.Mode == InputSystemManager.InputMode.Joystick)
						{
							// In joystick mode the given target is replaced by a point HostSpeed
							// ahead along the root's facing, at ground height. Example: facing +z,
							// HostSpeed 3, root (1,0,1) gives (1,h,4).
							SprintToTarget = Root.transform.forward * HostSpeed + RootPosition;
							SprintToTarget.y = LastStandValidGroundHeight;
						}
						//翻滚闪避可以覆盖任意状态不受冷却影响,判定的时候也直接取消上一个技能直接判定,NG的话行为树直接保持当前状态,防止出现闪避之后来多个技能的情况
						Attack_AICommand(SprintSkill, SkillControllerContextManager.DistributeSkillUniqueID(), SprintToTarget, SprintToTarget, null, 0);
						// Fires through the point-target Attack_AICommand with a newly distributed
						// unique id. The target is passed as both position and remote sync
						// position, with null aux parameters and key 0.
						return;
					}
				}
			}
		}

/// <summary>
		/// 普通攻击单个目标
		/// careful TargetCharacterId may == 0...
		/// </summary>
		/// <param name="TargetCharacterID"></param>
		public void NormalAttack_ManualCommand(ulong TargetCharacterID)
		{
			if (ExecManualCommand)
			{
				/*触发了主动型BUFF*/
				if (BattleEntityHasExecControlTypeBuff) return;
				/*清除之前选择的目标,让AI代理重新选择*/
				if (AI != null) AI.ClearPreTargets();
				/*强制解锁普通攻击*/
				ManualForceUnlockSkill();
				// Unlike the move commands, this stores the given target id even when it is 0, and
				// stores it before ProcessCommand is checked.
				ManualTargetID = TargetCharacterID;
				if (ProcessCommand)
				{
					Inner_NormalAttack_ManualCommand(TargetCharacterID);
				}
			}
		}

/// <summary>
		/// 普通点攻击目标
		/// </summary>
		/// <param name="TargetPos"></param>
		public void NormalAttackTarget_ManualCommand(Vector3 TargetPos)
		{
			if (ExecManualCommand)
			{
				/*触发了主动型BUFF*/
				if (BattleEntityHasExecControlTypeBuff) return;
				/*清除之前选择的目标,让AI代理重新选择*/
				if (AI != null) AI.ClearPreTargets();
				/*强制解锁普通攻击*/
				ManualForceUnlockSkill();
				ManualTargetID = 0;
				if (ProcessCommand)
				{
					/*平A目前只需要点选择目标的接口*/
				}
			}
		}

/// <summary>
		/// 硬直指令无视帽子强制解除开始释放技能
		/// </summary>
		/// <param name="SkillTemplateID"></param>
		public void SpecialSkillTarget_ManualCommand(int SkillTemplateID)
		{
			// Skips the ExecManualCommand, buff and mask gates that the other manual commands
			// apply; only ProcessCommand is checked.
			if (ProcessCommand)
			{
				Inner_SpecialSkillTarget_ManualCommand(SkillTemplateID);
			}
		}

/// <summary>
		/// 注意！！ManualSelectTargetID赋值本身暂时位置错误
		/// </summary>
		/// <param name="TargetCharacterID"></param>
		/// <param name="TargetCharacterPos"></param>
		/// <param name="TargetDamageObjectPos"></param>
		public void SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetCharacterPos, Vector3 TargetDamageObjectPos)
		{
			/*主动指令选择目标让AI代理强制跳过之前技能的CD*/
			if (AI != null) AI.ClearPreTargets();
			// No exec, buff or mask gate applies here. Previous targets are cleared and
			// ManualTargetID is set even when ProcessCommand is false.
			ManualTargetID = TargetCharacterID;
			if (ProcessCommand)
			{
				Inner_SelectAttackTarget_ManualCommand(TargetCharacterID, TargetCharacterPos, TargetDamageObjectPos);
			}
		}

/// <summary>
		/// 点选地板取消当前技能目标选择
		/// Manual取消选择技能目标的动作如果携带技能参数的话将是强制型取消的
		/// 普通的点击移动制定地点是否打断选择目标的流程是可控的
		/// </summary>
		/// <param name="TargetPos"></param>
		public void SelectGroundPos_GroundCommand(Vector3 TargetPos)
		{
			// StartFreeManualMove_ManualCommand calls this on each accepted start request, so each
			// such request clears ManualTargetID.
			if (AI != null) AI.ClearPreTargets();
			ManualTargetID = 0;
			if (ProcessCommand)
			{
				Inner_SelectGroundPos_ManualCommand(TargetPos);
			}
		}

/// <summary>
		/// 强制站定移动
		/// </summary>
		public void TerminateMove_AICommand()
		{
			// Passes straight through with no gate, so it runs even under a control-type buff.
			Inner_TerminateMove_AICommand();
		}

public void DirectSyncPosoition_AICommand(Vector3 _position)
		{
			// Passes the position straight to the inner sync with no gate.
			Inner_DirectSyncPosition_AICommand(_position);
		}

/// <summary>
		/// AI指令Interface
		/// 注意!!!!!!!!!!
		/// AI指令内部必须进行行为树审查状态条件并强行进入指定状态,但不能在条件中携带状态进入的过程行为控制,只能控制当前方法范围的行为调整
		/// 例如技能执行过程中进入奔跑状态必须证明可以被技能强制打断或者修改之类
		/// 此问题给玩家额外附加Buff指令控制地表滑行的时候可能会存在问题
		/// </summary>
		/// <param name="TargetPos"></param>
		/// <param name="speed"></param>
		public void MoveTo_Logic_AICommand(Vector2 TargetPos, float speed)
		{
		}

/// <summary>
		/// MoveTo_Logic_AICommand(Vector3 TargetPos, float speed = 1f,float enddistance = 0.05f)
		/// 逻辑寻路参数三距离
		/// 技能移动范围是以锚点贴地区块中心计算的
		/// 理论上技能为了发起和命中计算统一使用各自接口获得计算的坐标绕过碰撞格子体积修正是没问题的,不影响范围计算
		/// 但是逻辑移动会发现问题,移动接口对应的目标坐标是以整数化后碰撞格子中心偏移另外半个单位格子体积得到的角色贴地锚点
		/// 逻辑寻路的移动目标主要用于辅助技能寻路,也会用于怪物攻击范围判定,而这些过程对于BUFF取消的过程不应该使用碰撞格子拓展过冗余的体积值而是应该直接查找
		/// 玩家实际占据的格子的中心坐标作为权重值,但记住绝不可以加上半格碰撞格子体积修正,直接以中心为坐标开始匹配即可
		/// 理由很简单假设攻击技能判定保持不变,加权冗余是没有意义的
		/// </summary>
		/// <param name="TargetPos"></param>
		/// <param name="speed"></param>
		public void MoveTo_Logic_AICommand(Vector3 TargetPos, float speed = 1f, float enddistance = 0.05f)
		{
			// The logic move is dropped under a control-type buff, under the active-command mask,
			// or outside the main-controller state.
			if (BattleEntityHasExecControlTypeBuff || BattleEntityDisableActivedCommandMask || !MainControllerState)
			{
				return;
			}
			if (ProcessCommand)
			{
				// HostSpeed is stored whenever ProcessCommand holds, even if EntityCanMove then
				// blocks the move. Later readers such as the joystick sprint see this speed.
				HostSpeed = speed;
				if (EntityCanMove)
				{
					Inner_MoveTo_Logic_AICommand(TargetPos, speed, enddistance);
				}
			}
		}

/// <summary>
		/// 旋转指令,旋转只表现在实体表现上,不用于算法处理
		/// </summary>
		/// <param name="eulerAngles"></param>
		/// <param name="MaxRotateSpeed"></param>
		public void RotateTo_AICommand(float eulerAngles = 0f, float MaxRotateSpeed = 30)
		{
			if (ProcessCommand)
			{
				// Only ProcessCommand gates rotation; both angle and speed are passed through
				// unchanged.
				Inner_RotateTo_AICommand(eulerAngles, MaxRotateSpeed);
			}
		}

/// <summary>
		/// 发起被动技能指令,被动技能不进入AI
		/// </summary>
		/// <param name="BindSkillTemplate"></param>
		public void FireSyncPassiveSkill_Command(int BindSkillTemplate, int SkillUniqueID, ulong PassiveSkillTrigger, Vector3 PassiveSkillTriggerPosition, Vector3 RemoteSyncPassiveSkillTriggerPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool ForceNotControlHost)
		{
			// Synced passive skills are ignored while settled or on the local master. The template
			// must also have a config marked passive.
			if (cGameChiefDispatcher.IsSellte)
				return;
			if (!ProcessCommand)
				return;
			if (IsLocalMaster)
				return;
			/*检查技能是否存在*/
			int BindSkill = BindSkillTemplate;
			SkillControllerContextConfigData SkillConfigData = SkillControllerContextManager.GetSkillConfigData(BindSkill);
			if (SkillConfigData == null)
				return;
			if (!SkillConfigData.IsPassiveSkill)
				return;
			ulong TriggerHost = PassiveSkillTrigger;
			Vector3 TriggerPosition = PassiveSkillTriggerPosition;
			/*验证目标是否还存在现场来决定参数*/
			if (TriggerHost != 0)
			{
				// A trigger that is no longer a valid skill character is reset to 0. The passed
				// trigger position is then kept instead of being re-read.
				if (!cCharacterManager.SkillValidCharacter(this, TriggerHost, true))
				{
					TriggerHost = 0;
				}
			}
			if (TriggerHost != 0)
			{
				// A trigger equal to this character uses its own root at the last valid ground
				// height. Any other trigger takes that entity's current root position.
				if (TriggerHost == ID)
				{
					TriggerPosition = RootPosition;
					TriggerPosition.y = LastStandValidGroundHeight;
				}
				else
				{
					TriggerPosition = cCharacterManager.GetBattleEntityRootPosition(TriggerHost);
				}
			}
			// Control-type passives go through CommandInterfaceAgent only when the remote slave
			// may run them. Otherwise, or when ForceNotControlHost is set, they fire directly with
			// the given unique id and sync key.
			if (SkillConfigData.NeedControlSkiller && !ForceNotControlHost)
			{
				if (RemoteSlaveCanExecControlTypePassiveSkillCommand)
				{
					CommandInterfaceAgent.FirePassiveSkill_Command(SkillConfigData.SkillTemplateID, SkillUniqueID, TriggerHost, TriggerPosition, RemoteSyncPassiveSkillTriggerPosition, SkillAuxParameters, SkillSyncDataKey);
					return;
				}
				/*先待定吧,被控制的情况作为右右规的情况交给CommandInterfaceAgent*/
				SkillExecModule.DirectFiredPassiveSkill(SkillConfigData.SkillTemplateID, SkillUniqueID, TriggerHost, TriggerPosition, RemoteSyncPassiveSkillTriggerPosition, SkillAuxParameters, SkillSyncDataKey);
				return;
			}
			else
			{
				SkillExecModule.DirectFiredPassiveSkill(SkillConfigData.SkillTemplateID, SkillUniqueID, TriggerHost, TriggerPosition, RemoteSyncPassiveSkillTriggerPosition, SkillAuxParameters, SkillSyncDataKey);
				return;
			}
		}

/// <summary>
		/// 发起被动技能指令,被动技能不进入AI
		/// 接受到服务器的数据如果是被动开启的会直接开启
		/// AI不需要因为被动技能执行超时之类的问题阻止攻击
		/// 最终停止被动技能从状态机开启状态中解除不进入状态机,同样不影响下个技能的连招
		/// </summary>
		/// <param name="PassiveSkill"></param>
		public void FirePassiveSkill_Command(PassiveSkillStruct PassiveSkill, ulong PassiveSkillTrigger, Vector3 PassiveSkillTriggerPosition, int[] SkillAuxParameters, bool ForceNotControlHost, ref bool ControlTypePassiveSkillIsFired)
		{
			// Cleared first so that every early return reports that no control-type passive was
			// fired.
			ControlTypePassiveSkillIsFired = false;
			if (cGameChiefDispatcher.IsSellte)
				return;
			if (!ProcessCommand)
				return;
			if (PassiveSkill == null)
				return;
			/*被动技能无效*/
			if (!PassiveSkill.Skill.Verify)
				return;
			/*检查技能是否存在*/
			int BindSkill = PassiveSkill.Skill.Value;
			// The passive's Skill value is the template id. An unverified skill, a missing config
			// or a non-passive config ends the call.
			SkillControllerContextConfigData SkillConfigData = SkillControllerContextManager.GetSkillConfigData(BindSkill);
			if (SkillConfigData == null)
				return;
			if (!SkillConfigData.IsPassiveSkill)
				return;
			ulong TriggerHost = PassiveSkillTrigger;
			Vector3 TriggerPosition = PassiveSkillTriggerPosition;
			/*验证目标是否还存在现场来决定参数*/
			if (TriggerHost != 0)
			{
				if (!cCharacterManager.SkillValidCharacter(this, TriggerHost, true))
				{
					TriggerHost = 0;
				}
			}
			/*恩技能的话需要判定行为形式*/
			if (SkillConfigData.ForceNewTarget)
			{
				// For ForceNewTarget skills, the trigger passed in is replaced by a fresh search
				// around this character.
				ResetNearestEnemy();
				ulong OutNearestEnemy = 0;
				bool EnableFriendTarget = false;
				bool BestFriendTarget = false;
				float ValidAttackDis = SkillConfigData.mMaxAttackDis;
				// Distance is rescaled only when the factor is outside the 0.95 to 1.05 band. The
				// scaled value plus half a section cell is cut to a whole number by the int cast,
				// then clamped to at least 1. A factor of 1.0 or 1.04 keeps the configured
				// distance unchanged.
				if (SkillDistanceFactor > 1.05f || SkillDistanceFactor < 0.95f)
				{
					ValidAttackDis = ValidAttackDis * SkillDistanceFactor;
					ValidAttackDis = (int)((ValidAttackDis + SectionCell.SECTIONCELLLENGTHHALF) / 1f) * 1f;
					ValidAttackDis = Mathf.Clamp(ValidAttackDis, 1f, float.MaxValue);
				}
				// The sub-priority filter runs only when the top-priority pass found no enemy and
				// set neither friend flag.
				SkillControllerContextConfigData.TargetFilter(this, SkillConfigData.TopPriorityTarget, SkillConfigData.TargetFilterAffixValue, ValidAttackDis, ref OutNearestEnemy, ref EnableFriendTarget, ref BestFriendTarget);
				if (OutNearestEnemy == 0 && !EnableFriendTarget && !BestFriendTarget)
				{
					SkillControllerContextConfigData.TargetFilter(this, SkillConfigData.SubPriorityTarget, SkillConfigData.TargetFilterAffixValue, ValidAttackDis, ref OutNearestEnemy, ref EnableFriendTarget, ref BestFriendTarget);
				}
				// A friend result wins over an enemy and targets this character itself.
				// BestFriendTarget alone changes nothing. With no result, the earlier trigger
				// stays, possibly 0.
				if (EnableFriendTarget)
				{
					TriggerHost = ID;
				}
				else if (OutNearestEnemy != 0)
				{
					TriggerHost = OutNearestEnemy;
				}
			}
			if (TriggerHost != 0)
			{
				if (TriggerHost == ID)
				{
					TriggerPosition = RootPosition;
					TriggerPosition.y = LastStandValidGroundHeight;
				}
				else
				{
					TriggerPosition = cCharacterManager.GetBattleEntityRootPosition(TriggerHost);
				}
			}
			if (SkillConfigData.NeedControlSkiller && !ForceNotControlHost)
			{
				// Only here is the out flag set to true, and it needs both permissions. Every path
				// uses a new unique id, the trigger position as the remote sync position, and key
				// 0.
				if (CanExecControlTypePassiveSkillCommand && BattleEntityCanExecControlTypeSkill)
				{
					ControlTypePassiveSkillIsFired = true;
					CommandInterfaceAgent.FirePassiveSkill_Command(SkillConfigData.SkillTemplateID, SkillControllerContextManager.DistributeSkillUniqueID(), TriggerHost, TriggerPosition, TriggerPosition, SkillAuxParameters, 0);
					return;
				}
				/*先待定吧,被控制的情况作为右右规的情况交给CommandInterfaceAgent*/
				SkillExecModule.DirectFiredPassiveSkill(SkillConfigData.SkillTemplateID, SkillControllerContextManager.DistributeSkillUniqueID(), TriggerHost, TriggerPosition, TriggerPosition, SkillAuxParameters, 0);
				return;
			}
			else
			{
				SkillExecModule.DirectFiredPassiveSkill(SkillConfigData.SkillTemplateID, SkillControllerContextManager.DistributeSkillUniqueID(), TriggerHost, TriggerPosition, TriggerPosition, SkillAuxParameters, 0);
				return;
			}
		}

/// <summary>
		/// 选目标
		/// </summary>
		/// <param name="SkillTemplateID"></param>
		/// <param name="TargetCharacterID"></param>
		/// <param name="SkillAuxParameters"></param>
		/// <param name="_manualFired"></param>
		public void Attack_AICommand(int SkillTemplateID, int skillUnqiueID, ulong TargetCharacterID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired = false)
		{
			if (cGameChiefDispatcher.IsSellte)
				return;
			if (BattleEntityHasExecControlTypeBuff || BattleEntityDisableActivedCommandMask)
				return;
			if (ProcessCommand)
			{
				// Records the target before dispatch, even if the inner command then rejects the
				// skill.
				LastSkillExportTarget = TargetCharacterID;

				if (Manual)
				{
					/*强制显示目标头像*/
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_AIM);
					// For the Manual character, the aim window is activated and shows the chosen
					// target.
					AllWndInstance.Instance.UIAimWndInstance.ShowTarget(TargetCharacterID);
				}
				Inner_Attack_AICommand(SkillTemplateID, skillUnqiueID, TargetCharacterID, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, _manualFired);
			}
		}

/// <summary>
		/// 选点
		/// </summary>
		/// <param name="SkillTemplateID"></param>
		/// <param name="SkillTargetPosition"></param>
		/// <param name="SkillAuxParameters"></param>
		/// <param name="_manualFired"></param>
		public void Attack_AICommand(int SkillTemplateID, int skillUnqiueID, Vector3 SkillTargetPosition, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired = false)
		{
			if (cGameChiefDispatcher.IsSellte)
				return;
			if (BattleEntityHasExecControlTypeBuff || BattleEntityDisableActivedCommandMask)
				return;

			if (ProcessCommand)
			{
				Vector2 n;
				n.x = SkillTargetPosition.x;
				n.y = SkillTargetPosition.z;
				// The height is replaced by the navigation ground height at the x/z point, so a
				// target given with any y lands on the ground.
				SkillTargetPosition.y = NavigationCommon.GetGroundHeight(n);
				Inner_Attack_AICommand(SkillTemplateID, skillUnqiueID, SkillTargetPosition, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, _manualFired);
			}
		}

/// <summary>
		/// 原点
		/// </summary>
		/// <param name="SkillTemplateID"></param>
		/// <param name="RemoteSyncSkillTargetPosition"></param>
		/// <param name="SkillAuxParameters"></param>
		/// <param name="_manualFired"></param>
		public void Attack_AICommand(int SkillTemplateID, int skillUnqiueID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired = false)
		{
			if (cGameChiefDispatcher.IsSellte)
				return;
			if (BattleEntityHasExecControlTypeBuff || BattleEntityDisableActivedCommandMask)
				return;

			if (ProcessCommand)
			{
				// Origin variant: no target id or target position, only the remote sync position.
				Inner_Attack_AICommand(SkillTemplateID, skillUnqiueID, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, _manualFired);
			}
		}

/// <summary>
		/// 直接攻击,不经过锁定区域范围筛选,给技能执行直线接口增加的攻击模式
		/// 这种闪避逻辑暂时放这里,下一版本想办法拆出去
		/// </summary>
		/// <param name="SkillTemplateID"></param>
		/// <param name="SkillTargetPosition"></param>
		/// <param name="_manualFired"></param>
		public void Attack_DirectAttackCommand(int SkillTemplateID, int skillUnqiueID, Vector3 SkillTargetPosition, bool _manualFired = false)
		{
			if (cGameChiefDispatcher.IsSellte)
				return;
			if (BattleEntityHasExecControlTypeBuff)
				return;
			if (ProcessCommand)
			{
				// Direct attack skips the active-command mask. It fires through SkillExecModule
				// with the target as both positions, null aux parameters and key 0.
				SkillExecModule.DirectFiredSkill(SkillTemplateID, skillUnqiueID, SkillTargetPosition, SkillTargetPosition, null, 0);
			}
		}

/// <summary>
		/// 是否允许手动技能指令
		/// </summary>
		public bool EnableManualSkillCommand
		{
			// Backing flag that forms the last gate of both FiredSkill_Command overloads.
			get { return mEnableManualSkillCommand; }
			set { mEnableManualSkillCommand = value; }
		}

/// <summary>
		/// 发射技能
		/// </summary>
		/// <param name="SkillTemplateID"></param>
		/// <param name="TargetCharacterID"></param>
		/// <param name="RemoteSyncSkillTargetPosition"></param>
		/// <param name="SkillAuxParameters"></param>
		public void FiredSkill_Command(int SkillTemplateID, int skillUnqiueID, ulong TargetCharacterID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters)
		{
			if (cGameChiefDispatcher.IsSellte)
				return;
			if (BattleEntityHasExecControlTypeBuff)
				return;
			/*不允许输入则指令无效*/
			if (!ExecManualCommand || InputSystemManager.DisableManualInput || GameWorld.DisableLocalManualInput || BattleEntityDisableManualCommandMask)
			{

				return;
			}
			/*死亡之后无法执行技能指令*/
			if (!CanExecFireSkillCommand)
			{
				/*死亡同时取消待处理技能*/
				if (HasLockedSkill)
				{
					// When fire commands are not allowed, the locked skill and manual target are
					// released so nothing stays pending.
					ManualForceUnlockSkill();
				}
				if (HasManualTarget)
				{
					ReleaseManualTarget();
				}

				return;
			}

			if (ProcessCommand && mEnableManualSkillCommand)
			{
				LastSkillExportTarget = TargetCharacterID;

				// Manual fires always pass sync key 0.
				Inner_FiredSkill_Command(SkillTemplateID, skillUnqiueID, TargetCharacterID, RemoteSyncSkillTargetPosition, SkillAuxParameters, 0);
			}
		}

/// <summary>
/// Point overload of FiredSkill_Command with the same gates. It leaves LastSkillExportTarget
/// unchanged because there is no target id.
/// </summary>
public void FiredSkill_Command(int SkillTemplateID, int skillUnqiueID, Vector3 Pos, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters)
		{
			if (cGameChiefDispatcher.IsSellte)
				return;
			if (BattleEntityHasExecControlTypeBuff)
				return;
			/*不允许输入则指令无效*/
			if (!ExecManualCommand || InputSystemManager.DisableManualInput || GameWorld.DisableLocalManualInput || BattleEntityDisableManualCommandMask)
			{

				return;
			}
			/*死亡之后无法执行技能指令*/
			if (!CanExecFireSkillCommand)
			{
				/*死亡同时取消待处理技能*/
				if (HasLockedSkill)
				{
					ManualForceUnlockSkill();
				}
				if (HasManualTarget)
				{
					ReleaseManualTarget();
				}

				return;
			}

			if (ProcessCommand && mEnableManualSkillCommand)
			{
				Inner_FiredSkill_Command(SkillTemplateID, skillUnqiueID, Pos, RemoteSyncSkillTargetPosition, SkillAuxParameters, 0);
			}
		}

		/// <summary>
		/// 发射灵兽技能
		/// </summary>
		/// <param name="SkillTemplateID"></param>
		/// <param name="TargetCharacterID"></param>
		/// <param name="RemoteSyncSkillTargetPosition"></param>
		/// <param name="SkillAuxParameters"></param>
		public void
			FiredSpiritBeastSkill_Command(int SkillTemplateID, int skillUnqiueID, ulong TargetCharacterID,
				Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, bool IsRemoteSkill = false)
		{
			if (cGameChiefDispatcher.IsSellte)
				return;

			if (ProcessCommand)
			{
				/*死亡同时取消带处理技能*/
				if (HasLockedSkill)
				{
					// A spirit-beast fire first releases the locked skill and manual target, with
					// no death or input check beforehand.
					ManualForceUnlockSkill();
				}
				if (HasManualTarget)
				{
					ReleaseManualTarget();
				}

				if (IsBattleBeast)
				{
					if (LocalHeroBattleCamp)
					{
						if (cCharacterManager.Manual != null)
						{
							//灵兽自动释放技能时，自动旋转到主人方向
							Vector3 manualPos = cCharacterManager.Manual.RootPosition;
							// A beast in the local-hero camp is placed at the master's ground
							// position and takes the master's yaw.
							manualPos.y = cCharacterManager.Manual.LastStandValidGroundHeight;
							SetPosition(manualPos);
							SetDirect(cCharacterManager.Manual.eulerAngleY);
						}
					}
					else
					{
						//灵兽自动释放技能时，自动旋转到最近怪物方向
						if (cCharacterManager.LocalDamagedEnemyList.Count > 0)
						{
							for (int i = 0; i < cCharacterManager.LocalDamagedEnemyList.Count; i++)
							{
								iCharacterControllerBaseInterface enemy = cCharacterManager.LocalDamagedEnemyList[i];
								// Dead enemies, spirit beasts and summons are skipped when placing
								// and turning the beast.
								if (enemy.IsDead)
									continue;
								if (enemy.IsSpiritBeastEntity)
									continue;
								if (enemy.IsSummon)
									continue;

								Vector3 enemyPos = enemy.RootPosition;
								enemyPos.y = enemy.LastStandValidGroundHeight;
								SetPosition(enemyPos);
								SetDirect(enemy.eulerAngleY);
							}
						}
					}
				}

				//要及时释放技能
				if (!IsRemoteSkill && TargetCharacterID <= 0)
				{
					// A local fire with no target picks one with the same two-pass filter used for
					// passive skills. TargetCharacterID is unsigned, so <= 0 means exactly 0. A
					// missing config returns without firing.
					SkillControllerContextConfigData skillConfigData =
						SkillControllerContextManager.GetSkillConfigData(SkillTemplateID);
					if (skillConfigData == null)
						return;
					ulong outNearestEnemy = 0;
					bool EnableFriendTarget = false;
					bool BestFriendTarget = false;
					float validAttackDis = skillConfigData.mMaxAttackDis;
					// Same band check, rounding and clamp as in FirePassiveSkill_Command.
					if (SkillDistanceFactor > 1.05f || SkillDistanceFactor < 0.95f)
					{
						validAttackDis = validAttackDis * SkillDistanceFactor;
						validAttackDis = (int) ((validAttackDis + SectionCell.SECTIONCELLLENGTHHALF) / 1f) * 1f;
						validAttackDis = Mathf.Clamp(validAttackDis, 1f, float.MaxValue);
					}

					SkillControllerContextConfigData.TargetFilter(
						this,		//检测的对象
						skillConfigData.TopPriorityTarget,
						skillConfigData.TargetFilterAffixValue,
						validAttackDis,
						ref outNearestEnemy,
						ref EnableFriendTarget,
						ref BestFriendTarget);
					if (outNearestEnemy == 0 && !EnableFriendTarget && !BestFriendTarget)
					{
						SkillControllerContextConfigData.TargetFilter(
							this,		//检测的对象
							skillConfigData.SubPriorityTarget,
							skillConfigData.TargetFilterAffixValue,
							validAttackDis,
							ref outNearestEnemy,
							ref EnableFriendTarget,
							ref BestFriendTarget);
					}

					// A friend result targets this beast itself. With no result the target stays 0
					// and the skill fires without one.
					if (EnableFriendTarget)
					{
						TargetCharacterID = ID;
					}
					else if (outNearestEnemy != 0)
					{
						TargetCharacterID = outNearestEnemy;
					}
				}

				LastSkillExportTarget = TargetCharacterID;
				// Skill execution and the settlement report both require SkillExecModule; the
				// report is sent only for battle beasts.
				if (SkillExecModule != null)
				{
					SkillExecModule.DirectFiredSkill(SkillTemplateID, skillUnqiueID, TargetCharacterID,
					RemoteSyncSkillTargetPosition, SkillAuxParameters, 0);
					if (IsBattleBeast)
					{
						LevelSettleDataMoudle.ReportSpiritBeastSkillEvent(Camp, ID, SkillTemplateID);
					}
				}

			}
		}

/// <summary>
		/// 失败指令的时候才启动
		/// 发射技能,指定技能释放完成后用来解锁正在释放的技能
		/// 如果处于硬直状态指令将直接覆盖可以立马进行
		/// 如果处于其他状态将会等待状态自身退出
		/// while (LastingSkillSyncFrameCommandQueue.Count > 0 &&
		/// 内部指令周期少一半总帧数
		/// ExecSinceStartFrameSum <= LastingSkillSyncFrameCommandQueue.LastNode.SyncFrameSum)
		/// 如果提前20帧指令时机则将当前状态帧位置前置
		/// 现在问题是技能帧的循环本身
		/// </summary>
		/// <param name="SkillTemplateID"></param>
		/// <param name="TargetCharacterID"></param>
		/// <param name="RemoteSyncSkillTargetPosition"></param>
		/// <param name="SkillAuxParameters"></param>
		public void FiredSyncSpecialSkill_Command(int SkillTemplateID, int skillUnqiueID, ulong TargetCharacterID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool IsRemoteSkill = false)
		{
			if (cGameChiefDispatcher.IsSellte)
				return;
			// Any locked skill and manual target are released up front, even if the template then
			// proves invalid.
			if (HasLockedSkill) ManualForceUnlockSkill();
			if (HasManualTarget) ReleaseManualTarget();
			if (ProcessCommand)
			{
				if (!SkillControllerContextManager.Valid(SkillTemplateID))
				{
					// An invalid template id logs an error with the root name and real time, and
					// stops.
					HayUtil.Debug.LogError("<<|SKILL错误|>> --  < SKILL模板号无效！ ><角色名称 :" + Root.name + "><BUFF模板号 : " + SkillTemplateID + "><时间点 : " + Time.realtimeSinceStartup + ">");
					return;
				}

				LastSkillExportTarget = TargetCharacterID;

				/*强行解锁所有正在进行的指令*/
				if (HasLockedSkill) ManualForceUnlockSkill();
				// Friend-skill status is stored in the field, then read below to drop the manual
				// target and to choose between friend and enemy searches.
				mLockSkillIsFriend = SkillControllerContextManager.FriendSkill(SkillTemplateID);

				if (mLockSkillIsFriend && HasManualTarget) ReleaseManualTarget();

				// Input is reset before either dispatch path runs.
				InputSystemManager.Reset();
				if (TargetCharacterID != 0)
				{
					// With a known target, the target-id Attack_AICommand is used with manualFired
					// true. That call can still drop the skill under a control buff or the
					// active-command mask.
					Attack_AICommand(SkillTemplateID, skillUnqiueID, TargetCharacterID, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, true);
				}
				else
				{
					/*寻找最优帽子*/
					SkillControllerContextConfigData config = SkillControllerContextManager.GetSkillConfigData(SkillTemplateID);
					if (config == null)
						return;

					iCharacterControllerBaseInterface BestHat = null;
					// Direct-self skills run the two-pass filter and fall back to this character
					// when nothing is found, so BestHat is never null on this branch.
					if (config.IsDirectSelfSkill)
					{
						ulong outNearestEnemy = 0;
						bool EnableFriendTarget = false;
						bool BestFriendTarget = false;
						float validAttackDis = config.mMaxAttackDis;
						if (SkillDistanceFactor > 1.05f || SkillDistanceFactor < 0.95f)
						{
							validAttackDis = validAttackDis * SkillDistanceFactor;
							validAttackDis = (int)((validAttackDis + SectionCell.SECTIONCELLLENGTHHALF) / 1f) * 1f;
							validAttackDis = Mathf.Clamp(validAttackDis, 1f, float.MaxValue);
						}

						SkillControllerContextConfigData.TargetFilter(
							this,		//检测的对象
							config.TopPriorityTarget,
							config.TargetFilterAffixValue,
							validAttackDis,
							ref outNearestEnemy,
							ref EnableFriendTarget,
							ref BestFriendTarget);
						if (outNearestEnemy == 0 && !EnableFriendTarget && !BestFriendTarget)
						{
							SkillControllerContextConfigData.TargetFilter(
								this,		//检测的对象
								config.SubPriorityTarget,
								config.TargetFilterAffixValue,
								validAttackDis,
								ref outNearestEnemy,
								ref EnableFriendTarget,
								ref BestFriendTarget);
						}

						if (EnableFriendTarget)
						{
							BestHat = this;
						}
						else if (outNearestEnemy != 0)
						{
							BestHat = cCharacterManager.GetCharacterInBattleAllGroup(outNearestEnemy);
						}

						if (BestHat == null)
							BestHat = this;
					}
					else
					{
						// Other skills use DirectFilterTarget with the scaled distance, without
						// the rounding or clamp. It searches enemies unless the skill is a friend
						// skill, and may return null.
						BestHat = SkillControllerContextConfigData.DirectFilterTarget(this, config.mMaxAttackDis * SkillDistanceFactor, !mLockSkillIsFriend);
					}

					if (BestHat == null)
					{
						// With no hat, the origin Attack_AICommand fires with only the remote sync
						// position.
						Attack_AICommand(SkillTemplateID, skillUnqiueID, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, true);
					}
					else
					{
						Attack_AICommand(SkillTemplateID, skillUnqiueID, BestHat.ID, RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, true);
					}

					return;
				}
			}
		}

/// <summary>
		/// 发射特殊技能
		/// </summary>
		/// <param name="SkillTemplateID"></param>
		/// <param name="TargetCharacterID"></param>
		/// <param name="RemoteSyncSkillTargetPosition"></param>
		/// <param name="SkillAuxParameters"></param>
		public void FiredSpecialSkill_Command(int SkillTemplateID, int skillUnqiueID, ulong TargetCharacterID, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, bool IsRemoteSkill = false)
		{
			if (cGameChiefDispatcher.IsSellte)
				return;
			// Unlike FiredSkill_Command, this path ignores the input locks and the enable flag;
			// only the special fire permission and ProcessCommand gate it.
			if (!CanExecSpecialFireSkillCommand)
			{
				if (HasLockedSkill) ManualForceUnlockSkill();
				if (HasManualTarget) ReleaseManualTarget();
				return;
			}

			if (ProcessCommand)
			{
				LastSkillExportTarget = TargetCharacterID;
				// Fires through the same inner handler as manual fires, with sync key 0, after
				// recording the target.
				Inner_FiredSkill_Command(SkillTemplateID, skillUnqiueID, TargetCharacterID, RemoteSyncSkillTargetPosition, SkillAuxParameters, 0);
			}
		}
}
