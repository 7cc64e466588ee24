/*
 * Pins the object to a named dummy of a character found by ID. It copies the position and, unless
 * sync is disabled, the euler angles that GetDummyPositionAndEuler writes for that dummy, offset
 * and ground flag. StartAction checks the character first. Update repeats the lookup each step and
 * shuts the component off once the character is missing or its AvailableEffect flag is off.
 */
using UnityEngine;

public class ObjectAutoStickCharacterDummy : MonoBehaviour 
{
	/// <summary>
	/// A value of 1 makes the follow run on every frame.
	/// </summary>
	public static readonly uint TraceStepTime = 1;
	
	private ulong		_mTraceTargetID		= 0;
	private string		_mTarceDummyName	= string.Empty;
	private bool		_mIsGround			= false;
	private bool		_mIsAction 			= false;
	private Vector3		_mOffset			= Vector3.zero;
	private bool		_mSyncRotation		= true;
	
	public void StartAction(ulong _targetID, string _dummyObjectName, Vector3 _offset, bool _isGround, bool _disableSyncRotation = false)
	{
		// Resets and disables first, so any failed check below leaves the component idle with no
		// target.
		_mTraceTargetID								= 0;
		_mTarceDummyName							= string.Empty;
		if(enabled)									enabled = false;
		_mIsAction									= false;
		
		if(string.IsNullOrEmpty(_dummyObjectName))	return;
		
		iCharacterControllerBaseInterface character	= cCharacterManager.GetCharacterInAllGroup(_targetID);
		if(character == null)						return;
		if(!character.AvailableEffect)				return;
		
		_mTraceTargetID								= _targetID;
		_mTarceDummyName							= _dummyObjectName;
		_mIsGround									= _isGround;
		_mOffset									= _offset;
		// The parameter disables rotation sync, so it is stored inverted.
		_mSyncRotation								= !_disableSyncRotation;
		_mIsAction									= true;
		if(!enabled)								enabled = true;
	}
	
	void OnDisable()
	{
		_mIsAction									= false;
		_mTraceTargetID								= 0;
		_mTarceDummyName							= string.Empty;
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
		
		if(UnityEngine.Time.frameCount % TraceStepTime == 0)
		{
			iCharacterControllerBaseInterface	character	= cCharacterManager.GetCharacterInAllGroup( _mTraceTargetID );
			if(character != null)
			{
				if(character.AvailableEffect)
				{
					Vector3		_targetPos	= Vector3.zero;
					Vector3		_targetEuer	= Vector3.zero;
					character.GetDummyPositionAndEuler(_mTarceDummyName, _mOffset, _mIsGround, ref _targetPos, ref _targetEuer);
					transform.position		= _targetPos;
					
					if(_mSyncRotation)
					{
						transform.eulerAngles	= _targetEuer;
					}
					
				}
				else
				{
					// Character no longer usable: drop the target and switch off.
					_mIsAction				= false;
					_mTraceTargetID 		= 0;
					_mTarceDummyName		= string.Empty;
					enabled					= false;
				}
			}
			else
			{
				_mIsAction					= false;
				_mTraceTargetID 			= 0;
				_mTarceDummyName			= string.Empty;
				enabled						= false;
			}
		}
	}
}
