/*
 * Flies the object forward at a set speed and, if a target dummy is found, steers toward it at a
 * limited turn rate, optionally keeping a fixed height above the ground. StartAction resets all
 * state, starts movement for any positive speed, and only then tries to arm tracing. Update moves
 * the object, turns it every second frame while the target stays valid, and reapplies the ground
 * height. Losing the target stops steering but not movement.
 */
using UnityEngine;

public class ObjectAutoTraceForwardToTarget : MonoBehaviour {
	
	public static readonly uint TraceStepTime = 2;
	
	private float		_mSpeed 				= 0f;
	private bool		_mIsAction 				= false;
	private float		RotateSpeed 			= 30f;
	private ulong		_mTraceTargetID			= 0;
	private Transform	_mTraceTargetObject		= null;
	
	private Vector3		_mTargetPosition 		= Vector3.zero;
	
	/// <summary>
	/// When set, the height is snapped to ground plus _mFlatGroundHeight and steering ignores the
	/// target's height.
	/// </summary>
	private bool		_mFlatGround			= false;
	private float		_mFlatGroundHeight		= 0f;
	
	private bool		_isTrace					= false;
	
	public bool IsTrace
	{
		set
		{
			_isTrace				= value;
		}
	}

	public void StartAction(float _speed, ulong _targetID, string _dummyObjectName, bool _traceOff, float _rotateSpeed, bool _flatGround = false, float _flatGroundHeight = 0f)
	{
		_mTraceTargetID				= 0;
		_mTraceTargetObject			= null;
		RotateSpeed					= Mathf.Clamp(_rotateSpeed, 10f, 360f);
		
		if(enabled)		enabled 	= false;
		_mIsAction					= false;
		_isTrace					= false;
		_mFlatGround				= _flatGround;
		_mFlatGroundHeight			= _flatGroundHeight;
		
		// A non-positive speed returns with the component off and _mSpeed unchanged.
		if(_speed <= 0f) 			return;
		_mSpeed 					= _speed;
		_mIsAction 					= true;
		if(!enabled)				enabled = true;
		
		// With _traceOff or no usable dummy, the object still moves, only without steering.
		if(_traceOff)				return;

		if(string.IsNullOrEmpty(_dummyObjectName))	return;
		
		iCharacterControllerBaseInterface enemyController	= cCharacterManager.GetCharacterInAllGroup(_targetID);
		if(enemyController == null)					return;
		
		if(!enemyController.AvailableEffect)		return;
		
		GameObject	dummyObj						= enemyController.GetDummyObject( _dummyObjectName );
		if(dummyObj == null)						return;
		
		_mTraceTargetID								= _targetID;
		_mTraceTargetObject							= dummyObj.transform;
		// Aims straight at the dummy at once; the flat-ground case fixes the height first and
		// keeps world up as the up vector.
		if(_mFlatGround)
		{
			FlatGround();
			transform.LookAt(_mTraceTargetObject, Vector3.up);
		}
		else
		{
			transform.LookAt(_mTraceTargetObject);
		}
		_isTrace									= true;
	}
	
	public void StopAction()
	{
		_mIsAction 				= false;
		_isTrace				= false;
		if(enabled)				enabled = false;
	}
	
	void OnDisable()
	{
		_mIsAction 				= false;
		_mSpeed 				= 0f;
		_isTrace				= false;
		_mTraceTargetID			= 0;
		_mTraceTargetObject		= null;
	}
	
	void Start () 
	{
		if(!_mIsAction && enabled)
		{
			enabled = false;
			return;
		}
	}
	
	private void FlatGround()
	{
		if(_mFlatGround)
		{
			Vector3				_pos		= transform.position;
			_pos.y							= NavigationCommon.GetGroundHeight(_pos.x, _pos.z);
			// The ground height is applied only when NavigationCommon returns something other than
			// its error value; otherwise the height stays as it is.
			if(_pos.y != NavigationCommon.ERRORGROUNDHEIGHT)
			{
				_pos.y						+= _mFlatGroundHeight;
				transform.position			= _pos;
			}
		}
	}
	
	void Update () 
	{
		if(!_mIsAction)
		{
			if(enabled)	enabled = false;
			return;
		}
		
		transform.position		= transform.position + transform.forward * _mSpeed * Time.smoothDeltaTime;
		
		if(_isTrace)
		{
			if(Time.frameCount % TraceStepTime == 0)
			{
				if(cCharacterManager.SkillValidCharacter(null, _mTraceTargetID))
				{
					Vector3		_position			= transform.position;
					Vector3		_targetPos			= _mTraceTargetObject.transform.position;
					if(_mFlatGround)	
					{
						// Matching the heights keeps the turn horizontal.
						_targetPos.y				= _position.y;
					}
					Vector3		_standardDirection	= (_targetPos - _position).normalized;
					// E.g. RotateSpeed 90 at 0.02 s per frame allows about 1.8° of turn per step.
					float		_rotateValue		= RotateSpeed * Mathf.Deg2Rad * Time.smoothDeltaTime;
					Vector3		_nextForward		= Vector3.RotateTowards( transform.forward, _standardDirection, _rotateValue, 0.0f );
					transform.rotation				= Quaternion.LookRotation( _nextForward );
				}
				else
				{
					_mTraceTargetID					= 0;
					_mTraceTargetObject				= null;
					_isTrace						= false;
				}
			}
		}
		if(_mFlatGround)
		{
			FlatGround();
		}
	}
}
