/*
 * A plain, non-MonoBehaviour base class for per-character executors. The constructor stores the
 * controller as Master, and the lifecycle hooks stay empty until a subclass overrides them.
 */
using UnityEngine;

public class iCharacterAgentExecutorInterface 
{
	public iCharacterControllerBaseInterface	Master;
	
	public iCharacterAgentExecutorInterface(iCharacterControllerBaseInterface CharacterController)
	{
		Master = CharacterController;
	}
	
	public virtual void	InitObject()
	{
	}
	
	/// <summary>
	/// Binds to character. 
	/// </summary>
	public virtual void	BindToCharacter()
	{
	}
	
	public virtual void	Dead()
	{
	}
	
	public virtual void	Revive()
	{
	}
	
	public virtual void	Actived()
	{
		
	}
	
	public virtual void	Deactived()
	{
		
	}
	
	public virtual void	UnbindCharacter()
	{
		
	}
	
	public virtual void 	Destory()
	{
	    
	}
	
	
}
