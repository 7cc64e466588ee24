/*
 * Keeps turning the object toward a fixed world position at a capped rate every frame until
 * StopAction or disabling; it never stops by itself on reaching the heading.
 */
using UnityEngine;

public class ObjectAutoSmoothRotateToLockTarget : MonoBehaviour {
	
	private float			_mSpeed 			= 0f;
	private bool			_mIsAction 			= false;

	private Vector3 		_mTargetPosition 	= Vector3.zero;
	
	public void StartAction(Vector3 TargetPosition, float _speed)
	{
		if(_speed <= 0f)
		{
			if(enabled)	enabled = false;
			_mIsAction	= false;
			return;
		}
		_mTargetPosition= TargetPosition;
		_mSpeed			= _speed;

		_mIsAction 		= true;
		if(!enabled)	enabled = true;
	}
	
	public void StopAction()
	{
		_mIsAction 		= false;
		if(enabled)		enabled = false;
	}
	
	void OnDisable()
	{
		_mIsAction 		= false;
	}
	
	void Start () 
	{
		if(!_mIsAction && enabled)
		{
			enabled = false;
			return;
		}
	}
	
	void Update () 
	{
		if(!_mIsAction)
		{
			if(enabled)	enabled = false;
			return;
		}

		Vector3		_standardDirection	= _mTargetPosition - transform.position;
		// RotateTowards takes radians, so _mSpeed acts as radians per second here; e.g. 3 turns at
		// most about 0.05 rad in a 60 fps frame.
		float		_rotateValue		= _mSpeed * Time.smoothDeltaTime;
		Vector3		_nextForward		= Vector3.RotateTowards( transform.forward, _standardDirection, _rotateValue, 0.0f );
		transform.rotation				= Quaternion.LookRotation( _nextForward );
	}
}
