/*
 * Moves the object along a curve computed by ArpgAUX.GetBezierPoint3D from a start point, two
 * control points and a target, then flies straight along its last heading. StartAction builds the
 * curve and primes the first step. Update follows the curve in Beizer state and raises
 * BeizerPathReachEnd on the host DynamicObjectInterface when the curve ends. It then flies in
 * Forward state, easing its averaged speed toward the set speed. The component switches itself off
 * whenever no action is running.
 */
using UnityEngine;

public class ObjectAutoMoveBeizerPathToTargetPosition : MonoBehaviour
{
	public enum BeizerMoveState
	{
		Beizer		= 0,
		Forward		= 1,
	}

	/// <summary>
	/// Fraction of the curve time left at which the curve is abandoned; with 2 s in total, the
	/// switch to Forward comes once 0.2 s or less remain.
	/// </summary>
	public static readonly float ForceExitBeizerFactor = 0.1f;
	
	private bool						_mIsAction 				= false;
	private Vector3 					_mNextBeizerPosition 	= Vector3.zero;
	private float						_mSpeed					= 0f;
	/// <summary>
	/// Travel speed estimated from per-frame step lengths on the curve; it becomes the starting
	/// speed of the straight flight.
	/// </summary>
	private float						_mAveSpeed				= 0f;
	
	private Vector3						_mStartPos				= Vector3.zero;
	private Vector3						_mStartControl			= Vector3.zero;
	
	private Vector3						_mTargetPos				= Vector3.zero;
	private Vector3						_mTargetControl			= Vector3.zero;
	
	private float						_totalBeizerTime		= 0f;
	private float						_restBeizerTime			= 0f;
	
	private BeizerMoveState				MoveState				= BeizerMoveState.Beizer;

	private float smoothTime = 0.3f;
	private float Velocity = 0f;
	
	private DynamicObjectInterface		MasterDynamicObjectHost	= null;
	
	public void StartAction(Vector3 _startPos						,
							Vector3 _startControlDeltaFactor		,
							Vector3 _targetPos						,
							Vector3 _targetControlDeltaFactor		,
							float	_speed	)
	{
		if(_speed <= 0f)
		{
			if(enabled)	enabled = false;
			_mIsAction	= false;
			return;
		}

		float	_dist	= Vector3.Distance( _startPos, _targetPos );
		// Start and target under 0.1 apart leave the component off; the distance is later the
		// numerator of the curve time, which divides the elapsed fraction.
		if(_dist < 0.1f)
		{
			if(enabled)	enabled = false;
			_mIsAction	= false;
			return;
		}
		
		_mSpeed				= _speed;
		
		// Example: 20 units at speed 10 gives 2 s on the curve, so smoothTime is 1 s for the later
		// speed easing.
		_totalBeizerTime	= _dist / _mSpeed;
		_restBeizerTime		= _totalBeizerTime;

		smoothTime = _totalBeizerTime * 0.5f;
		Velocity = 0f;
		
		MoveState			= BeizerMoveState.Beizer;
		
		transform.position	= _startPos;
		
		_mStartPos			= _startPos;
		// Control offsets are scaled by the start-target distance, so the curve keeps its shape at
		// any range.
		_mStartControl		= _startPos + _startControlDeltaFactor * _dist;
		
		_mTargetPos			= _targetPos;
		_mTargetControl		= _targetPos + _targetControlDeltaFactor * _dist;
		
		// Steps one frame ahead so the object faces along the curve at once; the first average
		// speed is that step's length over the frame time.
		_restBeizerTime		= Mathf.Clamp(_restBeizerTime - Time.smoothDeltaTime, 0f, _totalBeizerTime);
		ArpgAUX.GetBezierPoint3D(ref _startPos, ref _mStartControl, ref _mTargetPos, ref _mTargetControl, (_totalBeizerTime - _restBeizerTime) / _totalBeizerTime, ref _mNextBeizerPosition);
		transform.LookAt(_mNextBeizerPosition);	
		_mAveSpeed			= Vector3.Distance(_mNextBeizerPosition, _mStartPos) / Time.smoothDeltaTime;
		
		_mIsAction 			= true;
		if(!enabled)		enabled = true;
	}
	
	public void StopAction()
	{
		_mIsAction = false;
		if(enabled)		enabled = false;
	}
	
	void OnDisable()
	{
		_mIsAction = false;
	}
	
	void Awake()
	{
		MasterDynamicObjectHost		= gameObject.GetComponent<DynamicObjectInterface>();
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
				transform.position	= _mNextBeizerPosition;
				_restBeizerTime		= _restBeizerTime - Time.smoothDeltaTime;
				if(_restBeizerTime > 0f && _restBeizerTime > _totalBeizerTime * ForceExitBeizerFactor)
				{
					ArpgAUX.GetBezierPoint3D(ref _mStartPos, ref _mStartControl, ref _mTargetPos, ref _mTargetControl, (_totalBeizerTime - _restBeizerTime) / _totalBeizerTime, ref _mNextBeizerPosition);
					
					float	_dist		= Vector3.Distance(transform.position, _mNextBeizerPosition);
					// Very short steps skip LookAt, so a near-zero direction does not set the
					// heading.
					if(_dist > 0.02f)
					{
						transform.LookAt(_mNextBeizerPosition);
					}
					if(ArpgAUX.PositionDistanceIsGreaterEqual(transform.position, _mTargetPos, _dist))
					{
						float	_speedValue	= _dist / Time.smoothDeltaTime;
						_mAveSpeed			= (_mAveSpeed + _speedValue) / 2f;			
					}
				}
				else
				{
					MoveState = BeizerMoveState.Forward;
					if(MasterDynamicObjectHost != null)
					{
							MasterDynamicObjectHost.DynamicObjectEvent( DynamicObjectEvent.BeizerPathReachEnd );
					}
				}
			}
			break;
			
			case BeizerMoveState.Forward:
			{
				// Eases the speed picked up on the curve toward the set speed over smoothTime
				// instead of jumping to it.
				if (!Mathf.Approximately(_mAveSpeed, _mSpeed))
				{
					_mAveSpeed = Mathf.SmoothDamp(_mAveSpeed, _mSpeed,ref Velocity,smoothTime);
				}
				transform.position += transform.forward * _mAveSpeed * Time.smoothDeltaTime;
			}
			break;
			
		}
	}
}
