/*
 * A MonoBehaviour base class whose lifecycle hooks are empty virtual methods for subclasses to
 * override. Only Destory does any work: it drops the Owner reference to the character controller.
 */
using UnityEngine;


public class iAgentBaseInterface : MonoBehaviour
{
	[System.NonSerialized]
	[HideInInspector]
	public iCharacterControllerBaseInterface	Owner;
	
	public virtual void	InitObject()
	{
		
	}
	

	/// <summary>
	/// Binds to character. 
	/// </summary>
	public virtual void	BindToCharacter()
	{
		
	}
	
	public virtual void	Revive()
	{
		
	}
	
	public virtual void	Dead()
	{
		
	}
	
	public virtual void	Deactived()
	{
		
	}

	public virtual void	Actived()
	{
		
	}
	
	public virtual void	UnbindCharacter()
	{
		
	}
	
	
	public virtual void	Destory()
	{
		Owner = null;
	}
	
	public virtual void	SetCharacterCamp()
	{
		
	}
	
}
