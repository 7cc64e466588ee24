/*
 * Command executor base class that links itself to a CharacterCommandInterfaceAgent and holds a
 * waypoint stack for movement. InitObject must run after construction so the agent gets its
 * back-reference to this executor. The manual, AI and skill command methods are empty hooks for
 * subclasses. SetMovePath is the one that does work: it loads a list of waypoints into the stack
 * so that popping returns them in list order. BindToCharacter empties that stack, and Destory
 * drops the agent link before the base teardown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class iCharacterCommandInterfaceExecutorInterface  : iCharacterAgentExecutorInterface 
{
	public CharacterCommandInterfaceAgent			mCharacterCommandInterfaceAgentRef;
	protected Stack<Vector3>	mMovePath = new Stack<Vector3>();
	
	private List<Vector3>	mMovePathList = new List<Vector3>();
	
	public iCharacterCommandInterfaceExecutorInterface(iCharacterControllerBaseInterface CharacterController, CharacterCommandInterfaceAgent agent) : base(CharacterController)
	{
		mCharacterCommandInterfaceAgentRef = agent;
	}
	
	public virtual void PlaySepcialAction(string _actionName)
    {
       
    }
     
    public virtual void CharacterHitedBuff(int BuffTemplateID, int OwnedSkill, int BuffUniqueID)
    {
        
    }
	public virtual void FiredSkill_Command(int SkillID, ulong TargetCharacterID)
	{
		
	}
		
    public virtual void MoveTo_ManualCommand(Vector3 TargetPosition)
    {
        
    }
	
	public virtual void SprintDirect_ManualCommand(Vector3 SprintToTarget)
	{
		
	}
	
	public virtual void NormalAttack_playerCommand()
	{
		
	}

	public virtual void NormalAttackTarget_ManualCommand(Vector3 TargetPos)
	{

	}
	
	public virtual void SpecialAttackTarget_ManualCommand(int SkillID)
	{
		
	}
	
	public virtual void SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos)
	{
		
	}
	
	public virtual void SelectGroundPos_ManualCommand(Vector3 TargetPos)
	{
	}
	
	public virtual void SkillHasError()
	{
	}
		
	public virtual void TerminateMove_AICommand()
	{
		
	}
	
	
	public virtual void DirectSyncPosition_AICommand(Vector3 _position)
	{
		
	}
	
	public virtual void MoveTo_AICommand(Vector3 TargetPos, float speed = 1.0f)
	{
				
	}
	
	public virtual void RotateTo_AICommand(float eulerAngles, float MaxRotateSpeed)
	{
		
	}
	
	public virtual void FirePassiveSkill_Command(int SkillTemplateID, int skillUnqiueID, 
													ulong TargetCharacterID, Vector3 SkillTargetPosition, 
													Vector3 RemoteSyncPassiveSkillTriggerPosition, 
													int [] SkillAuxParameters, int SkillSyncDataKey)
	{
		
	}
	
		public virtual void Attack_AICommand(int SkillTemplateID, int skillUnqiueID, ulong TargetCharacterID, 
											Vector3 RemoteSyncSkillPosition, int [] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired	)
	{
		
	}
	
	public virtual void Attack_AICommand(int SkillTemplateID, int skillUnqiueID, Vector3 SkillTargetPosition, 
											Vector3 RemoteSyncSkillPosition, int [] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired	)
	{
		
	}
	
	public virtual void Attack_AICommand(int SkillTemplateID, int skillUnqiueID,
									    Vector3 RemoteSyncSkillPosition, int [] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired)
	{
		
	}

	public virtual void Demonstra_Command(ulong TargetCharacterID)
	{
		
	}

	public override void Revive()
	{
	}

	
	public override void InitObject()
	{
		base.InitObject();
		
		// Sets the agent's back-link to this executor. A null agent passed to the constructor
		// throws here.
		mCharacterCommandInterfaceAgentRef.miCharacterCommandInterfaceExecutorInterfaceRef = this;
		
	}
	
	
	public override void BindToCharacter()
	{
		// Rebinding starts with no waypoints left over from the previous character.
		mMovePath.Clear();
	}
	
	public override void UnbindCharacter()
	{
		
	}
	
	public override void Destory()
	{
		mCharacterCommandInterfaceAgentRef = null;
		base.Destory();
	}
	
	/// <summary>
	/// Returns the live stack, not a copy, so a caller that pops from it consumes the path.
	/// </summary>
	public Stack<Vector3>	MovePath
	{
		get{return mMovePath;}
	}
	
	public virtual void	SetMovePath(List<Vector3> _path, Vector3 _endPosition, float _enddistance, bool _manualAIMove = false)
	{
		
		// Any previous path is always discarded, so an empty _path leaves the stack empty, and a
		// null _path throws on Count.
		mMovePath.Clear();
		if(_path.Count>0)
		{
			if(_path.Count == 1)
			{
				mMovePath.Push(_path[0]);
			}
			else
			{
				// Pushing in reverse puts the first waypoint on top: for [A, B, C] the pushes go
				// C, B, A, and Pop returns A first. The single-element branch gives the same
				// result as this loop.
				for (int i = _path.Count - 1; i >= 0; i--)
				{
					mMovePath.Push(_path[i]);
				}
			}
		}
		
	}
	
	public virtual void SetMoveToNPC(List<Vector3> _path, Vector3 npcPosition, float npcRadius = 0.5f)
	{
		
	}
}
