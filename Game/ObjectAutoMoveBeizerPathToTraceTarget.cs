/*
 * Flies the object along a curve from ArpgAUX.GetBezierPoint3D and can break off to home in on a
 * dummy object of a target character. StartAction builds the curve, primes the first step and arms
 * tracing if the character and the named dummy are found. Update runs one of three states. Beizer
 * follows the curve and switches to Trace when CheckStartTraceTarget passes or the curve ends.
 * Trace flies forward while turning toward the dummy, and Forward flies straight. Losing the
 * target clears the trace fields and falls back to Forward.
 */
using UnityEngine;

public class ObjectAutoMoveBeizerPathToTraceTarget : MonoBehaviour 
{
	public enum BeizerMoveState
	{
		Beizer		= 0,
		Forward		= 1,
		Trace		= 2,
	}
	
	/// <summary>
	/// Trace checks and turns run only on frames whose count is a multiple of 3.
	/// </summary>
	public static readonly uint TraceStepTime = 3;
    public static readonly float ForceExitBeizerFactor = 0.1f;
	
	private bool						_mIsAction 				= false;
	private Vector3 					_mNextBeizerPosition 	= Vector3.zero;
	private float						_mSpeed					= 0f;
	private float						_mAveSpeed				= 0f;
	/// <summary>
	/// Largest angle in degrees between the heading and the direction to the dummy at which tracing
	/// may begin; StartAction clamps it to 10–170.
	/// </summary>
	private float						_mSwitchTraceFromBeizerAngle = 90f;
	
	private Vector3						_mStartPos				= Vector3.zero;
	private Vector3						_mStartControl			= Vector3.zero;
	
	private Vector3						_mTargetPos				= Vector3.zero;
	private Vector3						_mTargetControl			= Vector3.zero;
	
	private float						_totalBeizerTime		= 0f;
	private float						_restBeizerTime			= 0f;
	
	private BeizerMoveState				MoveState				= BeizerMoveState.Beizer;
	private float smoothTime = 0.3f;
	private float Velocity = 0f;
	/// <summary>
	/// Turn rate in degrees per second while tracing, clamped by StartAction to 10–360.
	/// </summary>
	private float RotateSpeed = 30f;
	
	private bool						_isTraceState			= false;
	
	/// <summary>
	/// Lets other code switch tracing on or off; with it off, Trace state drops to Forward on its
	/// next frame and the curve never switches to Trace early.
	/// </summary>
	public bool IsTrace
	{
		set
		{
			_isTraceState = value;
		}
	}
	private ulong						_mTraceTargetID			= 0;
	private Transform					_mTraceTargetObject		= null;

	private DynamicObjectInterface		MasterDynamicObjectHost	= null;
	
	public void StartAction(Vector3 _startPos						,
							Vector3 _startControlDeltaFactor		,
							Vector3 _targetPos						,
							Vector3 _targetControlDeltaFactor		,
							float	_speed							,
							ulong	_targetID						,
							string	_dummyObjectName				,
							float	_traceAngle						,
							float	_traceRotateSpeed				)
	{
		if(_speed <= 0f)
		{
			if(enabled)	enabled = false;
			_mIsAction	= false;
			return;
		}

		_mSpeed							= _speed;
		float	_dist					= Vector3.Distance( _startPos, _targetPos );
		// Start and target under 0.1 apart leave the component off; the distance later sets the
		// curve time used as a divisor.
		if(_dist < 0.1f)
		{
			if(enabled)	enabled = false;
			_mIsAction	= false;
			return;
		}
		
		RotateSpeed						= Mathf.Clamp(_traceRotateSpeed, 10f, 360f);
		_mSwitchTraceFromBeizerAngle	= Mathf.Clamp(_traceAngle, 10f, 170f);
		
		// Example: 20 units at speed 10 gives 2 s on the curve and 1 s of speed easing, and the
		// curve is left with 0.2 s to go.
		_totalBeizerTime				= _dist / _mSpeed;
		_restBeizerTime					= _totalBeizerTime;

		smoothTime = _totalBeizerTime * 0.5f;
		Velocity = 0f;
		
		MoveState						= BeizerMoveState.Beizer;
		
		transform.position				= _startPos;
		
		_mStartPos						= _startPos;
		// Control offsets are scaled by the start-target distance, so the curve keeps its shape at
		// any range.
		_mStartControl					= _startPos + _startControlDeltaFactor * _dist;
		
		_mTargetPos						= _targetPos;
		_mTargetControl					= _targetPos + _targetControlDeltaFactor * _dist;
		
		// Steps one frame ahead so the object faces along the curve; the first average speed is
		// that step's length over the frame time.
		_restBeizerTime					= Mathf.Clamp(_restBeizerTime - Time.smoothDeltaTime, 0f, _totalBeizerTime);
		ArpgAUX.GetBezierPoint3D(ref _mStartPos, ref _mStartControl, ref _mTargetPos, ref _mTargetControl, (_totalBeizerTime - _restBeizerTime) / _totalBeizerTime, ref _mNextBeizerPosition);
		transform.LookAt(_mNextBeizerPosition);	
		_mAveSpeed						= Vector3.Distance(_mNextBeizerPosition, _mStartPos) / Time.smoothDeltaTime;	
		
		// Movement is armed before the target lookup, so a target that is not found still leaves a
		// plain curve-then-forward flight.
		_mIsAction 						= true;
		if(!enabled)					enabled = true;
		
		_isTraceState					= false;
		_mTraceTargetID					= 0;
		_mTraceTargetObject				= null;
		
		// Tracing is armed only when an ID and a dummy name are given, the character is found in
		// battle with AvailableEffect set, and the dummy object exists.
		if( _targetID != 0 && !string.IsNullOrEmpty(_dummyObjectName) )
		{	
			iCharacterControllerBaseInterface enemyController	= cCharacterManager.GetCharacterInBattleAllGroup(_targetID);
			if(enemyController != null && enemyController.AvailableEffect)
			{
				GameObject	dummyObj							= enemyController.GetDummyObject( _dummyObjectName );
				if(dummyObj != null)
				{
					_mTraceTargetID								= _targetID;
					_mTraceTargetObject							= dummyObj.transform;
					_isTraceState								= true;
				}
			}
		}
	}
	
	public void StopAction()
	{
		_mIsAction 		= false;
		_isTraceState	= false;
		if(enabled)		enabled = false;
	}
	
	void OnDisable()
	{
		_mIsAction 				= false;
		_isTraceState			= false;
		_mTraceTargetID			= 0;
		_mTraceTargetObject		= null;
	}
	
	void Awake()
	{
		MasterDynamicObjectHost	= gameObject.GetComponent<DynamicObjectInterface>();
	}
	
	void Start()
	{
		if(!_mIsAction && enabled)
		{
			enabled = false;
			return;
		}
	}
	
	void Update() 
	{
		if(!_mIsAction)
		{
			if( enabled )	enabled = false;
			return;
		}
		
		switch( MoveState )
		{
			case BeizerMoveState.Beizer:
			{
				ExecBeizerMoveAction();
			}
			break;
			
			case BeizerMoveState.Trace:
			{
				ExecTargetTraceMoveAction();
			}
			break;
			
			case BeizerMoveState.Forward:
			{
				ExecForwardMoveAction();
			}
			break;
		}
	}
	
	/// <summary>
	/// Decides, only in Beizer state, whether to switch to Trace now. Example: with a switch angle
	/// of 90, a dummy anywhere ahead of the heading qualifies and one behind does not. A target
	/// that SkillValidCharacter rejects is dropped here.
	/// </summary>
	private bool CheckStartTraceTarget()
	{
		if(MoveState != BeizerMoveState.Beizer)											{	return false;	}
		if(!_isTraceState)																{	return false;	}
		if(_mTraceTargetID == 0 || _mTraceTargetObject == null)							{	return false;	}
		// Limits the check to every third frame.
		if(Time.frameCount % TraceStepTime != 0)										{	return false;	}
	
		if(cCharacterManager.SkillValidCharacter(null, _mTraceTargetID))
		{
			Vector3	_targetPos								= (_mTraceTargetObject.transform.position - transform.position).normalized;
			if(Vector3.Angle( transform.forward,  _targetPos) <= _mSwitchTraceFromBeizerAngle)
			{
				return true;
			}
			return false;
		}
		else
		{
			_mTraceTargetID				= 0;
			_mTraceTargetObject			= null;
			_isTraceState				= false;
			return false;
		}
	}
	
	/// <summary>
	/// Flies forward at the eased speed and, every third frame, turns toward the dummy by at most
	/// RotateSpeed times one frame's time; e.g. 90°/s at 0.016 s gives about 1.4° per step.
	/// </summary>
	private void ExecTargetTraceMoveAction()
	{
		if (!Mathf.Approximately(_mAveSpeed, _mSpeed))
		{
			_mAveSpeed = Mathf.SmoothDamp(_mAveSpeed, _mSpeed,ref Velocity,smoothTime);
		}
		transform.position			= transform.position + transform.forward * _mAveSpeed * Time.smoothDeltaTime;
		
		if(_isTraceState)
		{
			if(Time.frameCount % TraceStepTime == 0)
			{
				if(cCharacterManager.SkillValidCharacter(null, _mTraceTargetID))
				{
					Vector3		_standardDirection	= (_mTraceTargetObject.transform.position - transform.position).normalized;
					float		_rotateValue		= RotateSpeed * Mathf.Deg2Rad * Time.smoothDeltaTime;
					Vector3		_nextForward		= Vector3.RotateTowards( transform.forward, _standardDirection, _rotateValue, 0.0f );
					transform.rotation				= Quaternion.LookRotation( _nextForward );
				
				}
				else
				{
					// Target no longer valid: clear it and keep flying straight.
					_mTraceTargetID				= 0;
					_mTraceTargetObject			= null;
					_isTraceState				= false;
					MoveState					= BeizerMoveState.Forward;
				}
			}
		}
		else
		{
			_mTraceTargetID				= 0;
			_mTraceTargetObject			= null;
			MoveState					= BeizerMoveState.Forward;
		}
	}
	
	private void ExecForwardMoveAction()
	{
		if (!Mathf.Approximately(_mAveSpeed, _mSpeed)) 
		{
			_mAveSpeed = Mathf.SmoothDamp(_mAveSpeed, _mSpeed,ref Velocity,smoothTime);
		}
		transform.position			= transform.position + transform.forward * _mAveSpeed * Time.smoothDeltaTime;
	}
	
	/// <summary>
	/// One curve step per frame: move to the point computed last frame, then compute the next one
	/// from the elapsed fraction (total − rest) / total.
	/// </summary>
	private void ExecBeizerMoveAction()
	{	
		transform.position			= _mNextBeizerPosition;
		_restBeizerTime				= _restBeizerTime - Time.smoothDeltaTime;
		if(_restBeizerTime > 0f && _restBeizerTime > _totalBeizerTime * ForceExitBeizerFactor)
		{
			ArpgAUX.GetBezierPoint3D(ref _mStartPos, ref _mStartControl, ref _mTargetPos, ref _mTargetControl, (_totalBeizerTime - _restBeizerTime) / _totalBeizerTime, ref _mNextBeizerPosition);
			
			float	_dist				= Vector3.Distance(transform.position, _mNextBeizerPosition);
			if(_dist > 0.02f)
			{
				transform.LookAt(_mNextBeizerPosition);	
			}
			// Blends the speed average with this frame's step length over frame time, only while
			// the ArpgAUX check on position, target and step passes.
			if(ArpgAUX.PositionDistanceIsGreater(transform.position, _mTargetPos, _dist))
			{
				float	_speedValue	= _dist / Time.smoothDeltaTime;
				_mAveSpeed			= (_mAveSpeed + _speedValue) / 2f;			
			}
			
			if( CheckStartTraceTarget() )
			{
				MoveState = BeizerMoveState.Trace;
			}
		}
		else
		{
			// At the curve's end a still-valid target sends the object into Trace; otherwise the
			// trace fields are cleared and it flies Forward. Both paths raise BeizerPathReachEnd.
			if(cCharacterManager.SkillValidCharacter(null, _mTraceTargetID))
			{
				MoveState				= BeizerMoveState.Trace;
				if(MasterDynamicObjectHost != null)
				{
						MasterDynamicObjectHost.DynamicObjectEvent( DynamicObjectEvent.BeizerPathReachEnd );
				}
			}
			else
			{
				_mTraceTargetID			= 0;
				_mTraceTargetObject		= null;
				_isTraceState			= false;
				
				MoveState				= BeizerMoveState.Forward;
				if(MasterDynamicObjectHost != null)
				{
						MasterDynamicObjectHost.DynamicObjectEvent( DynamicObjectEvent.BeizerPathReachEnd );
				}
			}
		}
	}
}
