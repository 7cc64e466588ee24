/*
 * Moves the object forward at a constant speed per second. A positive speed set by StartAction is
 * the only sign that the motion is active, so a zero speed turns the component off.
 */
using UnityEngine;

public class ObjectAutoMoveFroward : MonoBehaviour {
	
	private float _mSpeed = 0f;
	
	public void StartAction(float _speed)
	{
		if(_speed <= 0f)
		{
			if(enabled)	enabled = false;
			return;
		}
		
		_mSpeed			= _speed;
		if(!enabled)	enabled = true;
	}
	
	public void StopAction()
	{
		_mSpeed			= 0f;
		if(enabled)		enabled = false;
	}
	
	void OnDisable()
	{
		_mSpeed			= 0f;
	}
	
	void Start () 
	{
		if(_mSpeed <= 0f && enabled)
		{
			enabled = false;
			return;
		}
	}
	
	void Update ()
	{
		if(_mSpeed <= 0f)
		{
			if(enabled)	enabled = false;
			return;
		}
		
		transform.position += transform.forward * _mSpeed * Time.smoothDeltaTime;
	}

}
