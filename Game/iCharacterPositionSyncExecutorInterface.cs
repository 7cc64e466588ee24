/*
 * Position-sync executor base class holding the CharacterPositionSyncAgent and the character's
 * root GameObject. Its animation, push and set-position hooks are empty virtuals, with int and
 * string overloads for the animation start and stop calls. InitObject registers this executor on
 * the agent, and Destory clears both references before the base teardown.
 */
using UnityEngine;

public class iCharacterPositionSyncExecutorInterface : iCharacterAgentExecutorInterface 
{
	
	public CharacterPositionSyncAgent			mCharacterPositionSyncAgentRef;
	public GameObject								mCharacterRootObjectRef;
	
	public iCharacterPositionSyncExecutorInterface(iCharacterControllerBaseInterface CharacterController, CharacterPositionSyncAgent agent, GameObject root) : base(CharacterController)
	{
		mCharacterPositionSyncAgentRef = agent;
		mCharacterRootObjectRef = root;
	}
	
	/// <summary>
	/// Start, Update and LateUpdate are ordinary virtual methods, not Unity messages, because this
	/// class is not a MonoBehaviour. Something else must call them.
	/// </summary>
	public virtual void Start()
	{
		
	}
	
	public virtual void ActionAnimationStart(string stringPar)
    {
       
    }

    public virtual void ActionAnimationStop(string stringPar)
    {
       
    }
	
	public virtual void ActionAnimationStart(int intPar)
    {
       
    }

    public virtual void ActionAnimationStop(int intPar)
    {
       
    }
	
	public virtual void Update()
	{
		
	}

    public virtual void ForcePushToPosition(bool enableKnockBack, bool enableKnockUp, float knockTime, Vector3 TargetPosition, float PushMaxSpeed, float knockUpHeight)
    {
       
    }
	
	public virtual void LateUpdate()
	{
		
	}

    public override void InitObject()
    {
        base.InitObject();

        // Back-link so the agent can reach this executor; a null agent throws here.
        mCharacterPositionSyncAgentRef.miCharacterPositionSyncExecutorInterfaceRef = this;

	}
	
	public override void BindToCharacter()
	{
		
	}
	
	public override void UnbindCharacter()
	{
		
	}
	
	public override void Destory()
	{
		mCharacterPositionSyncAgentRef = null;
		mCharacterRootObjectRef = null;
		base.Destory();
	}
	
	public virtual void StopPushAction()
	{
		
	}
	
	public virtual void SetPosition(Vector3 position)
	{
			
	}
	
	public virtual void ForceSetPosition(Vector3 position)
	{
		
	}
	
	public virtual void StartSkillAntiPushProcess()
	{
		
	}

	public virtual void StopSkillAntiPushProcess()
	{

	}
}
