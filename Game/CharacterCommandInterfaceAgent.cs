/*
 * Sits between callers and a single command executor. Nearly every public method checks its gates
 * and then passes the same arguments to the executor in
 * miCharacterCommandInterfaceExecutorInterfaceRef, doing nothing when none is assigned. Two gates
 * are used: cGameChiefDispatcher.IsSellte blocks skill-firing and attack commands, and
 * Owner.ProcessCommand blocks manual and AI movement, rotation, attack and action commands. A few
 * calls work through the Owner instead of the executor. The error reports and LookTo_AICommand
 * send events to the owner's active FSM controller, and SetMovePath also updates the owner's
 * future section cell position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterCommandInterfaceAgent : iAgentBaseInterface
{
	[System.NonSerialized()]
	[HideInInspector()]
	public iCharacterCommandInterfaceExecutorInterface miCharacterCommandInterfaceExecutorInterfaceRef;

	[System.NonSerialized()]
	[HideInInspector()]
	public SkillExecModuleAgent mSkillExecModuleAgent;
	
	private bool mRouteCommandToSkillExecModuleFlag = false;
	
	public iCharacterCommandInterfaceExecutorInterface Executor
	{
		get {
			return this.miCharacterCommandInterfaceExecutorInterfaceRef;
		}
		set {
			this.miCharacterCommandInterfaceExecutorInterfaceRef = value;
		}
	}

	void OnDestroy()
	{
		// Drops references only; unlike Destory, this does not call the executor's own Destory.
		miCharacterCommandInterfaceExecutorInterfaceRef = null;
		Executor = null;
		mSkillExecModuleAgent = null;
	}
	
	/// <summary>
	/// Lifecycle events are passed to the executor unchanged, with no ProcessCommand gate.
	/// </summary>
	public override void Dead ()
	{
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.Dead();
		}
	}
	
	public override void Revive ()
	{
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.Revive();
		}
	}
	
	public override void Deactived()
	{
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.Deactived();
		}
	}
	
	public override void Actived()
	{
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.Actived();
		}
	}

	public void RouteCommandToSkillExecModule(bool flag)
	{
		mRouteCommandToSkillExecModuleFlag = flag;
	}
	
	public void FiredSkill_Command(int SkillID, ulong TargetCharacterID)
	{
		// Blocked only by IsSellte. Unlike most commands it ignores Owner.ProcessCommand, so a
		// skill can still be fired while other commands are switched off.
		if (cGameChiefDispatcher.IsSellte)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.FiredSkill_Command(SkillID, TargetCharacterID);
		}
	}
	
	public void CharacterHitedBuff(int BuffTemplateID,  int OwnedSkill, int BuffUniqueID)
	{
		// Buff hits are passed on with no gate at all.
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.CharacterHitedBuff(BuffTemplateID, OwnedSkill, BuffUniqueID);
		}
	}
	
	public void MoveTo_ManualCommand(Vector3 TargetPosition)
	{
		// Manual commands are dropped while Owner.ProcessCommand is false. Nothing stores them, so
		// a dropped command is lost rather than delayed.
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.MoveTo_ManualCommand(TargetPosition);
		}
	}

	public void SprintDirect_ManualCommand(Vector3 SprintToTarget)
	{
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.SprintDirect_ManualCommand(SprintToTarget);
		}
	}
	
	public void NormalAttack_playerCommand()
	{
		// Needs both gates: IsSellte must be false and Owner.ProcessCommand must be true.
		if (cGameChiefDispatcher.IsSellte)
		{
			return;
		}
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.NormalAttack_playerCommand();
		}
	}
	
	public void NormalAttackTarget_ManualCommand(Vector3 TargetPos)
	{
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.NormalAttackTarget_ManualCommand(TargetPos);
		}
	}
	
	public void SpecialAttackTarget_ManualCommand(int SkillID)
	{
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.SpecialAttackTarget_ManualCommand(SkillID);
		}
	}
	
	public void SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos)
	{
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos);
		}
	}
	
	public void SelectGroundPos_ManualCommand(Vector3 TargetPos)
	{
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.SelectGroundPos_ManualCommand(TargetPos);
		}
	}
	
	public void SkillHasError()
	{
		// The report goes straight to the owner's active FSM controller as an event rather than
		// through the executor, so it is sent even when no executor is assigned.
		PMHelper.SendEvent(this.Owner.AcitvedFsmController, FSM_Skill_Event_Name.SkillEvent_Skill_Has_Error);
	}
	
	public void BuffHasError()
	{
		PMHelper.SendEvent(this.Owner.AcitvedFsmController, FSM_Buff_Event_Name.BuffEvent_Buff_Has_Error);
	}
	
	public void TerminateMove_AICommand()
	{
		// Stopping movement and syncing position are never gated, so both still take effect while
		// Owner.ProcessCommand is false.
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.TerminateMove_AICommand();
		}
	}
	
	public void DirectSyncPosition_AICommand(Vector3 _position)
	{
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.DirectSyncPosition_AICommand(_position);
		}
	}
	
	public void MoveTo_AICommand(Vector3 TargetPos, float speed=1.0f)
	{
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.MoveTo_AICommand(TargetPos, speed);
		}
	}
	
	/// <summary>
	/// Rotation is given as one euler angle plus a speed cap, and both are passed on unchanged.
	/// </summary>
	public void RotateTo_AICommand(float eulerAngles, float MaxRotateSpeed)
	{
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.RotateTo_AICommand(eulerAngles, MaxRotateSpeed);
		}
	}
	
	public void FirePassiveSkill_Command(int SkillTemplateID,
					  int skillUnqiueID,
					  ulong TargetCharacterID,
					  Vector3 SkillTargetPosition,
					  Vector3 RemoteSyncSkillTargetPosition,
					  int[] SkillAuxParameters,
					  int SkillSyncDataKey)
	{
		// Uses the same two gates as the attack commands and passes on both the target character
		// ID and the two positions.
		if (cGameChiefDispatcher.IsSellte)
		{
			return;
		}
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.FirePassiveSkill_Command(SkillTemplateID,
																		skillUnqiueID,
																	TargetCharacterID,
																	SkillTargetPosition,
																	RemoteSyncSkillTargetPosition,
																	SkillAuxParameters,
																	SkillSyncDataKey);
		}
	}
	
	/// <summary>
	/// The three Attack_AICommand overloads differ only in the target they pass on: a character ID
	/// here, a target position in the next, and neither in the third. All three use the same two
	/// gates.
	/// </summary>
	public void Attack_AICommand(int SkillTemplateID,
					  int skillUnqiueID,
					  ulong TargetCharacterID,
					  Vector3 RemoteSyncSkillTargetPosition,
					  int[] SkillAuxParameters,
					  int SkillSyncDataKey,
					  bool _manualFired)
	{
		if (cGameChiefDispatcher.IsSellte)
		{
			return;
		}
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.Attack_AICommand(SkillTemplateID,
				skillUnqiueID,
				TargetCharacterID,
				RemoteSyncSkillTargetPosition,
				SkillAuxParameters,
				SkillSyncDataKey,
				_manualFired);
		}
	}
	
	public void Attack_AICommand(int SkillTemplateID,
					  int skillUnqiueID,
					  Vector3 SkillTargetPosition,
					  Vector3 RemoteSyncSkillTargetPosition,
					  int[] SkillAuxParameters,
					  int SkillSyncDataKey,
					  bool _manualFired)
	{
		if (cGameChiefDispatcher.IsSellte)
		{
			return;
		}
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.Attack_AICommand(SkillTemplateID,
				skillUnqiueID,
				SkillTargetPosition,
				RemoteSyncSkillTargetPosition,
				SkillAuxParameters,
				SkillSyncDataKey,
				_manualFired);
		}
	}
	
	public void Attack_AICommand( int SkillTemplateID,
					  int skillUnqiueID,
					  Vector3 RemoteSyncSkillTargetPosition,
					  int[] SkillAuxParameters,
					  int SkillSyncDataKey,
					  bool _manualFired)
	{
		if (cGameChiefDispatcher.IsSellte)
		{
			return;
		}
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.Attack_AICommand(SkillTemplateID,
				skillUnqiueID,
				RemoteSyncSkillTargetPosition,
				SkillAuxParameters,
				SkillSyncDataKey,
				_manualFired);
		}
	}
	
	public void Demonstra_Command( ulong TargetCharacterID )
	{
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.Demonstra_Command(TargetCharacterID);
		}
	}

	public override void InitObject()
	{
		// Performs no setup of its own.
		return;
	}
	
	public override void BindToCharacter()
	{
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.BindToCharacter();
		}
	}
	
	public override void UnbindCharacter()
	{
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.UnbindCharacter();
		}
	}
	
	public override void Destory()
	{
		// The executor is torn down first, then both references are dropped before the base
		// teardown runs.
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.Destory();
		}
		miCharacterCommandInterfaceExecutorInterfaceRef = null;
		mSkillExecModuleAgent = null;
		base.Destory();
	}
	
	public void LookTo_AICommand(ulong TargetCharacterID)
	{
		// Bypasses the executor and has no ProcessCommand gate. The look target goes to the
		// owner's sync module, then an FSM event tells the character to act on it.
		this.Owner.EvniDataSupportSyncModule.LookTo_AICommand(TargetCharacterID);
		PMHelper.SendEvent(this.Owner.AcitvedFsmController, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_LookTo_Event);
	}
	
	public Stack<Vector3> GetMovePath()
	{
		// Returns null when commands are blocked or no executor exists, so callers must check for
		// null.
		if (!this.Owner.ProcessCommand)
		{
			return null;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			return miCharacterCommandInterfaceExecutorInterfaceRef.MovePath;
		}
		return null;
	}
	
	public void SetMovePath(List<Vector3> _path, Vector3 _endPosition, float _enddistance, bool _manualAIMove=false)
	{
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.SetMovePath(_path, _endPosition, _enddistance, _manualAIMove);
		}
		
		// Runs even when no executor is assigned, so the owner's future cell position follows
		// _endPosition whether or not a path was stored.
		this.Owner.SyncFutureSectionCellPosition(_endPosition, false, false);
	}

	public void SetMoveToNPC(List<Vector3> _path, Vector3 npcPosition, float npcRadius=0.5f)
	{
		// Ungated like SetMovePath but without the cell sync; npcRadius defaults to 0.5.
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.SetMoveToNPC(_path, npcPosition, npcRadius);
		}
	}
	
	public void PlaySepcialAction(string _actionName)
	{
		if (!this.Owner.ProcessCommand)
		{
			return;
		}
		if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
		{
			miCharacterCommandInterfaceExecutorInterfaceRef.PlaySepcialAction(_actionName);
		}
	}
}
