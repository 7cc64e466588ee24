/*
 * Turns the object toward a given direction by blending its rotation by a fixed fraction each
 * frame, then stops itself once within 0.1° of the goal.
 */
using UnityEngine;

public class ObjectAutoSmoothRotateTo : MonoBehaviour {
	
	static readonly uint ProcessRate = 3;
	
	private float			_mSpeed 			= 0f;
	private bool			_mIsAction 			= false;

	private Quaternion		_mLookToRotation	= Quaternion.identity;
	
	public void StartAction(Vector3 DirectTo, float _speed)
	{
		if(_speed <= 0f)
		{
			if(enabled)	enabled = false;
			_mIsAction	= false;
			return;
		}
		
		if(DirectTo == Vector3.zero)
		{
			if(enabled)	enabled = false;
			_mIsAction	= false;
			return;
		}
		
		// Applying the from-to rotation on top of the current rotation gives the world rotation
		// whose forward is DirectTo.
		_mLookToRotation.SetFromToRotation(transform.forward, DirectTo );
		_mLookToRotation	= _mLookToRotation * transform.rotation;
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
		
		// _mSpeed is the blend fraction per frame: 0.2 closes 20% of the remaining angle each
		// frame, and 1 or more snaps at once since Lerp clamps it.
		transform.rotation 		= Quaternion.Lerp(transform.rotation, _mLookToRotation, _mSpeed);
		if(Quaternion.Angle(transform.rotation, _mLookToRotation) < 0.1f)
		{
			_mIsAction			= false;
			enabled				= false;
		}
	}
}
