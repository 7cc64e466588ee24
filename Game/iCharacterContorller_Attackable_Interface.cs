/*
 * Abstract controller layer for characters that cast skills, sending skill commands on to
 * SkillExecModule. ProcessSkillExecExecutor builds the skill executor, whose constructor hooks it
 * into that module. The position-targeted Inner_ overloads snap the target's height to the ground
 * before firing. The character-targeted overloads pass the target ID straight through.
 */
using UnityEngine;

public abstract class iCharacterContorller_Attackable_Interface :  iCharacterControllerBaseInterface
{
	

	protected iCharacterContorller_Attackable_Interface()
	{
		
	}
	
	public override void	SetCharacterCamp()
    {
        base.SetCharacterCamp();

        // Forwards the camp update to the skill module after the base controller has applied it.
        SkillExecModule.SetCharacterCamp();
	}
	
	public override void ProcessSkillExecExecutor()
    {
        base.ProcessSkillExecExecutor();

        // The executor is not stored here; its constructor registers it on the agent, which holds
        // the reference, and only then does InitObject run.
        iSkillExecExecutorInterface _iSkillExecExecutorInterface = new iSkillExecExecutorInterface(this, SkillExecModule);
		_iSkillExecExecutorInterface.InitObject();
			
    }
	
	
	public override void ProcessActived()
	{
		// Activates the root only when it exists and is inactive; a null root is skipped without
		// error.
		if(mCharacterRootGameObjectRef != null)
		{
			if(!mCharacterRootGameObjectRef.activeSelf)
			{
				mCharacterRootGameObjectRef.SetActive(true);
			}
		}
	}
	
	
	public override void Inner_Attack_AICommand(int SkillTemplateID, int skillUnqiueID,
								    		Vector3 SkillTargetPosition, 
								    		Vector3 RemoteSyncSkillTargetPosition, int [] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired	)
	{
		// Height is looked up from the x/z plane: a target at (10, 5, 20) queries (10, 20), and
		// the skill fires at that ground height instead of y = 5.
		Vector2 SkillTargetPosition_GroundPosition_2D = new Vector2();
		
		SkillTargetPosition_GroundPosition_2D.x = SkillTargetPosition.x;
		SkillTargetPosition_GroundPosition_2D.y = SkillTargetPosition.z;
		SkillTargetPosition.y = NavigationCommon.GetGroundHeight(SkillTargetPosition_GroundPosition_2D);
		
		// Without a skill module the command is dropped and no error is reported.
		if(SkillExecModule != null)
		{
			SkillExecModule.DirectFiredSkill(SkillTemplateID, skillUnqiueID, SkillTargetPosition, 
			RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, false);
		}
		
	}

	public override void Inner_Attack_AICommand(int SkillTemplateID, int skillUnqiueID,
										    	ulong TargetCharacterID, 
										    	Vector3 RemoteSyncSkillTargetPosition, int [] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired	)
	{
	 
		if(SkillExecModule != null)
		{
			// Character-targeted, so no ground lookup is done and the ID is passed through
			// unchanged.
			SkillExecModule.DirectFiredSkill(SkillTemplateID, skillUnqiueID, TargetCharacterID, 
			RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, false);
		}
	}
	
	
	public override void Inner_FiredSkill_Command(int SkillTemplateID, int skillUnqiueID,  
	    		                                     Vector3 SkillTargetPosition, 
								    		         Vector3 RemoteSyncSkillTargetPosition, int [] SkillAuxParameters, int SkillSyncDataKey)
	{
		Vector2 SkillTargetPosition_GroundPosition_2D = new Vector2();
		
		SkillTargetPosition_GroundPosition_2D.x = SkillTargetPosition.x;
		SkillTargetPosition_GroundPosition_2D.y = SkillTargetPosition.z;
		// Same ground snapping as the position-targeted attack overload.
		SkillTargetPosition.y = NavigationCommon.GetGroundHeight(SkillTargetPosition_GroundPosition_2D);
		
		if(SkillExecModule != null)
		{
			SkillExecModule.DirectFiredSkill(SkillTemplateID, skillUnqiueID, SkillTargetPosition, 
			RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, false);
		}
		
	}
	
	public override void Inner_FiredSkill_Command(int SkillTemplateID, int skillUnqiueID,  
            		                            	 ulong TargetCharacterID, 
								    		         Vector3 RemoteSyncSkillTargetPosition, int [] SkillAuxParameters, int SkillSyncDataKey)

	{
		
		if(SkillExecModule != null)
		{
			SkillExecModule.DirectFiredSkill(SkillTemplateID, skillUnqiueID, TargetCharacterID, 
			RemoteSyncSkillTargetPosition, SkillAuxParameters, SkillSyncDataKey, false);
		}
	}
}
