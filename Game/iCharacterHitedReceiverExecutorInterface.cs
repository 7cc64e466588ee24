/*
 * Hit-reaction executor base class with empty virtual responders for push, hit, hit-down, idle-hit
 * and heavy-hit events. The push and heavy-hit responders come in distance and speed variants.
 * InitObject registers this executor on its CharacterHitedReceiverAgent, and Destory drops that
 * link before the base teardown.
 */
using UnityEngine;

public class iCharacterHitedReceiverExecutorInterface : iCharacterAgentExecutorInterface 
{
	
	public CharacterHitedReceiverAgent	mCharacterHitedReceiverAgentRef;
	

	public iCharacterHitedReceiverExecutorInterface(iCharacterControllerBaseInterface CharacterController, CharacterHitedReceiverAgent agent) : base(CharacterController)
	{
		mCharacterHitedReceiverAgentRef = agent;
	}
	
	public virtual void RespondSkillPushEvent(Vector3 attackerPosition, float knockUpHeight, float knockBackDistance, iCharacterControllerBaseInterface attacker, bool _execLookAt)
	{
		
	}
	
	public virtual void RespondSkillPushEventSpeed(Vector3 attackerPosition, float upSpeed, float forwardSpeed, iCharacterControllerBaseInterface attacker, bool _execLookAt)
	{
		
	}
	
    public virtual void RespondSkillHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
       
    }

    public virtual void RespondSkillHitDownEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        
    }

    public virtual void RespondSkillIdleHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
       
    }

    public virtual void RespondSkillHeavyHitEvent(Vector3 attackerPosition, float knockUpHeight, float knockBackDistance, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        
    }
	
	public virtual void RespondSkillHeavyHitEventSpeed(Vector3 attackerPosition, float upSpeed, float forwardSpeed, iCharacterControllerBaseInterface attacker, bool _execLookAt)
	{
		
	}

    public override void InitObject()
    {
        base.InitObject();

        // Needs the agent given to the constructor; a null agent throws here.
        mCharacterHitedReceiverAgentRef.miCharacterHitedReceiverExecutorInterfaceRef = this;

	}

	public override void UnbindCharacter()
	{
		
	}
	
	public override void Destory()
	{
		// Cleared before base.Destory so this executor holds no reference to the agent after
		// teardown.
		mCharacterHitedReceiverAgentRef = null;
		base.Destory();
	}
}
