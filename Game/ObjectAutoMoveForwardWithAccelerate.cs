/*
 * Moves the object along its forward axis while its speed eases from a start value to an end value
 * through Mathf.SmoothDamp. StartAction arms the motion, and the component switches itself off
 * when idle or disabled.
 */
using UnityEngine;

public class ObjectAutoMoveForwardWithAccelerate : MonoBehaviour 
{
	/// <summary>
	/// Cap passed to SmoothDamp on how fast the speed value itself may change, in units per second.
	/// </summary>
	static readonly float	mMaxMoveSpeed = 100.0f;
	
	private float			_mStartSpeed		= 0f;
	private float			_mEndSpeed			= 0f;
	private float			_mCurrentSpeed		= 0f;
	private float 			mSmoothTime			=  0.5f;
	private bool			_mIsAction 			= false;
	private float			yVelocity			= 0f;

	public void StartAction(float startspeed, float endspeed, float SmoothTime)
	{
		if(SmoothTime <= 0f)
		{
			if(enabled)	enabled = false;
			_mIsAction 	= false;
			return;
		}

		_mStartSpeed	= startspeed;
		_mCurrentSpeed	= startspeed;
		_mEndSpeed		= endspeed;
		mSmoothTime		= SmoothTime;
		_mIsAction 		= true;
		if(enabled == false) {		enabled = true;  }
	}
	
	public void StopAction()
	{
		_mIsAction 		= false;
		if(enabled == true) {		enabled = false; }
	}
	
	void OnDisable()
	{
		_mIsAction 		= false;
	}
	
	void Start () 
	{
		if(_mIsAction == false && enabled == true) 
		{	
			enabled = false; 	
		}
	}
	
	void Update ()
	{
		if(_mIsAction == false)
		{
			if(enabled == true) {		enabled = false; }
			return;
		}
		
		float decrease	= _mEndSpeed - _mCurrentSpeed;
		decrease = decrease >= 0? decrease: -decrease;
		
		// The speed is left as it is once it is within 0.01 of the end value.
		if( decrease >= 0.01f)
		{
			_mCurrentSpeed 	= Mathf.SmoothDamp( _mCurrentSpeed, _mEndSpeed, ref yVelocity, mSmoothTime, mMaxMoveSpeed, Time.deltaTime);
		}

		transform.position += transform.forward * _mCurrentSpeed * Time.smoothDeltaTime;
	}
}
