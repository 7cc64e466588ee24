/*
 * Drives a character's Mecanim Animator from a queue of ActionSequenceUnit entries that a
 * coroutine plays one after another, and manages animator speed for pausing and movement. Callers
 * append units through the AddAction overloads or the skill and buff entry points. Appending to an
 * empty queue starts AutoProcessActionSequence, which plays the head, waits for it to finish by
 * time or by normalized progress, removes it and moves on, then returns to idle and sends an FSM
 * event when the queue runs out. A skill or buff first registers its unique ID, which locks the
 * sequence; the skill and buff methods then act only when the caller's ID matches the bound one.
 * The terminate and stop methods end the coroutine directly, so they reset the playing flag and
 * the queue themselves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterAnimationAgent : iAgentBaseInterface
{
	[System.NonSerializedAttribute]
	[HideInInspector]
	public GameObject mAnimationRootObjectRef = null;
	
	[System.NonSerializedAttribute]
	[HideInInspector]
	private CharacterDeadActionController mDeadActionController = null;
	
	[System.NonSerializedAttribute]
	[HideInInspector]
	public Animator mAnimatorRef = null;
	
	/// <summary>
	/// Nesting depth of PauseAction calls. The animator stays frozen while it is above zero, and
	/// speed is restored only when ResumeAction brings it back to exactly zero.
	/// </summary>
	private int mPauseActionCount = 0;
	/// <summary>
	/// True between StartMove and StopMove. It tells ResumeAction and ResetMoveSpeed to use a
	/// movement-scaled speed instead of 1.
	/// </summary>
	private bool mIsMoveState = false;
	
	/// <summary>
	/// Bounds applied to a unit's normalized start time, so a queued action never starts past 80%
	/// of its clip. ActionSequenceHasHitAction also uses them to clamp progress.
	/// </summary>
	public static readonly float AnimationStartTimeMin = 0.0F;
	public static readonly float AnimationStartTimeMax = 0.8F;
	
	/// <summary>
	/// Yielded by the coroutine between checks. Unity treats a plain number yielded from a
	/// coroutine as a one-frame wait, not as a delay in seconds.
	/// </summary>
	public static readonly uint ActionSequenceProcessStepTime = 1;
	
	/// <summary>
	/// Set by LockActionSequence while a skill or buff holds animation control. The skill and buff
	/// entry points do nothing while it is false, and the coroutine keeps looping actions alive
	/// only while it is true.
	/// </summary>
	private bool SequenceActionIsLockedUnderSkillBuff = false;
	/// <summary>
	/// int.MinValue marks an empty binding. At most one of these two IDs is set at a time, because
	/// each Register method refuses when either one is taken.
	/// </summary>
	private int BindSkillUniqueID = int.MinValue;
	private int BindBuffUniqueID = int.MinValue;
	/// <summary>
	/// Copies of the head unit's settings, taken when it starts playing.
	/// ActivedActionAdditionParameter is later divided by the animator speed, so it then holds real
	/// seconds.
	/// </summary>
	private bool ActivedActionOnceMode = false;
	private float ActivedActionAdditionParameter = 0.0F;
	private float ActivedActionStartTime = 0.0F;
	private float ActivedActionAnimationLenghtRemaind = cCharacterManager.ErrorCharacterAnimationLenght;
	private bool ActivedActionStopToIdleMode = true;
	/// <summary>
	/// Set when the coroutine should start the current head on its next pass. It is cleared once
	/// the head is played, and set again after a finished head is removed.
	/// </summary>
	private bool PlayNextSequenceActionImmediatelyCommand = true;
	private string ActivedActionName = string.Empty;
	private string ActivedActionFullName = string.Empty;
	
	/// <summary>
	/// True while the coroutine runs, from the moment StartActionSequence launches it.
	/// StartActionSequence refuses to launch another coroutine while it is true.
	/// </summary>
	private bool IsPlayingActionSequence = false;
	/// <summary>
	/// The queue. Index 0 (ActivedActionDefaultIndicator) is the action currently playing or about
	/// to play.
	/// </summary>
	private List<ActionSequenceUnit> ActivedActionSequence = new List<ActionSequenceUnit>();
	public static readonly int ActivedActionDefaultIndicator = 0;
	
	/// <summary>
	/// Unity callback on destruction. It calls the base teardown directly, so the speed and enabled
	/// restoration in this class's Destory override does not run from here.
	/// </summary>
	private void OnDestroy()
	{
		mAnimationRootObjectRef = null;
		mDeadActionController = null;
		mAnimatorRef = null;

		base.Destory ();
	}

	/// <summary>
	/// Returns the seconds left in the named action if it is the state now playing on layer 0, and
	/// the default length otherwise. Only the fraction of the current loop counts: a 2.0 s clip at
	/// normalizedTime 1.25 gives progress 1 - 0.25 = 0.75, so the result is 1.5 s. The result never
	/// falls below the default length.
	/// </summary>
	public float AnimationRemain( string actionName, bool appendFrame = false )
	{
		if( string.IsNullOrEmpty( actionName ) )
		{
			return cCharacterManager.DefaultCharacterAnimationLenght;
		}

		if( mAnimatorRef == null )
			return cCharacterManager.DefaultCharacterAnimationLenght;

		if( Owner.HasAction( actionName ) == false )
		{
			return cCharacterManager.DefaultCharacterAnimationLenght;
		}

		AnimatorStateInfo info = mAnimatorRef.GetCurrentAnimatorStateInfo(0);
		if( info.IsName( MecanimaControlParameter.GetFullMecanimaStateName( actionName ) ) == false )
		{
			return cCharacterManager.DefaultCharacterAnimationLenght;
		}

		float length = Owner.AnimationLenght( actionName, appendFrame );
		float progress = 1.0F - info.normalizedTime % 1.0F;
		return Mathf.Clamp( length * progress, cCharacterManager.DefaultCharacterAnimationLenght, 3.4028235E+37F );
	}

	public bool HasAnimator
	{
		get
		{
			return mAnimatorRef != null;
		}
	}
	
	public Animator MasterAnimator
	{
		get
		{
			return mAnimatorRef;
		}
	}
	
	public bool AnimatorActive
	{
		get
		{
			if( mAnimatorRef != null )
			{
				return mAnimatorRef.enabled;
			}
			return false;
		}
		// Enabling restarts a queue that was filled while the animator was disabled. Disabling
		// ends the sequence and returns to idle, because StopSequenceActionManual(false) idles and
		// sends the FSM event whether or not a sequence was playing. Without an animator the value
		// is ignored.
		set
		{
			if( mAnimatorRef != null )
			{
				mAnimatorRef.enabled = value;
				if( value == false )
				{
					StopSequenceActionManual( false );
				}
				else
				{
					StartActionSequence();
				}
			}
		}
	}
	
    public void CharacterTouchedBlock()
    {
    }

    /// <summary>
    /// Ends the sequence and clears speed changes and pause nesting, but leaves the animator state
    /// as it is. Deactived differs in that it also forces idle.
    /// </summary>
    public override void Dead()
    {
        TerminateActionSequence();

        if (mAnimatorRef != null)
        {
            mAnimatorRef.speed = 1.0F;
        }
		mPauseActionCount = 0;
    }

    public override void Deactived()
    {
        TerminateActionSequence();
        if (mAnimatorRef != null)
        {
            MecanimaControlParameter.ForceSwitchToIdle(mAnimatorRef);
            mAnimatorRef.speed = 1.0F;
        }
		mPauseActionCount = 0;
    }

    /// <summary>
    /// Resets all sequence and binding state for a fresh owner. It clears the playing flag and the
    /// queue directly rather than through TerminateActionSequence, so a coroutine that is still
    /// running is not stopped here.
    /// </summary>
    public override void BindToCharacter()
    {
        if( mAnimatorRef != null && mAnimatorRef.enabled == false )
        {
            mAnimatorRef.enabled = true;
        }

        // Clear
        mIsMoveState = false;
        mPauseActionCount = 0;
        ActivedActionSequence.Clear();
        BindSkillUniqueID = int.MinValue;
        BindBuffUniqueID = int.MinValue;
        SequenceActionIsLockedUnderSkillBuff = false;
        ActivedActionName = string.Empty;
		IsPlayingActionSequence = false;
    }

    /// <summary>
    /// Ends the sequence, then restores normal speed and re-enables the animator. Pause nesting is
    /// reset as well.
    /// </summary>
    public override void UnbindCharacter()
    {
        TerminateActionSequence();

        if (mAnimatorRef != null)
        {
            mAnimatorRef.speed = 1.0F;
            if (mAnimatorRef.enabled == false)
            {
                mAnimatorRef.enabled = true;
            }
        }
		mPauseActionCount = 0;
    }

    /// <summary>
    /// Speed and enabled state are restored before the references are nulled, because nothing here
    /// can reach the animator afterwards.
    /// </summary>
    public override void Destory()
    {
        if (mAnimatorRef != null)
        {
            mAnimatorRef.speed = 1.0F;
            if (mAnimatorRef.enabled == false)
            {
                mAnimatorRef.enabled = true;
            }
        }

        mAnimationRootObjectRef = null;
        mAnimatorRef = null;
        base.Destory();
    }

    /// <summary>
    /// Only the first of several nested pauses sets speed to 0; later calls just count.
    /// </summary>
    public void PauseAction()
    {
		if( mAnimatorRef == null )
			return;

		if( mPauseActionCount == 0 )
		{
			mAnimatorRef.speed = 0.0F;
		}
		mPauseActionCount++;
    }

    /// <summary>
    /// Each call undoes one PauseAction. Unmatched calls drive the count below zero, and speed is
    /// then not restored until the count returns to exactly zero. While moving, the restored speed
    /// is HostSpeed / ConfigSpeed, without the BattleEntityScaleFactor division that StartMove
    /// uses.
    /// </summary>
    public void ResumeAction()
    {
		if( mAnimatorRef == null )
			return;

		mPauseActionCount--;
		if( mPauseActionCount == 0 )
		{
			if( mIsMoveState )
			{
				mAnimatorRef.speed = this.Owner.HostSpeed / this.Owner.ConfigSpeed;
			}
			else
			{
				mAnimatorRef.speed = 1.0F;
			}
		}
    }

    /// <summary>
    /// Scales playback with movement speed. For example, HostSpeed 6, BattleEntityScaleFactor 1.5
    /// and ConfigSpeed 2 give 6 / 1.5 / 2 = 2x.
    /// </summary>
    public void StartMove()
    {
        mIsMoveState = true;
        mAnimatorRef.speed = this.Owner.HostSpeed / this.Owner.BattleEntityScaleFactor / this.Owner.ConfigSpeed;
    }

    public void StopMove()
    {
        mAnimatorRef.speed = 1.0F;
        mIsMoveState = false;
    }
	
	/// <summary>
	/// Recomputes the movement speed after Owner's speed values change. It does nothing when the
	/// character is not moving.
	/// </summary>
	public void ResetMoveSpeed()
	{
		if( mIsMoveState )
		{
			mAnimatorRef.speed = this.Owner.HostSpeed / this.Owner.BattleEntityScaleFactor / this.Owner.ConfigSpeed;
		}
	}

    /// <summary>
    /// Clears the playing flag and the queue along with the coroutine. After re-enabling, the next
    /// AddAction therefore sees an empty queue and starts a new coroutine.
    /// </summary>
    void OnDisable()
    {
        mIsMoveState = false;
        TerminateActionSequence();
    }

    public void ResetAnimatorSpeed()
    {
        if( mAnimatorRef != null && mAnimatorRef.speed != 1.0F )
        {
            mAnimatorRef.speed = 1.0F;
        }
    }

    /// <summary>
    /// Binds animation control to a buff and locks the sequence. The call is refused if a skill or
    /// another buff is already bound, so the first binder wins. The ID is bound even when
    /// LockActionSequence declines to lock because Owner is not processing commands; the buff entry
    /// points then still do nothing, since the lock flag stays false.
    /// </summary>
    public void BuffRegisterCharacterAnimationControl(int _buffUniqueID)
    {
        if ( mAnimatorRef == null )
        {
            return;
        }
        
        if (BindBuffUniqueID != int.MinValue)
        {
            return;
        }

        if (BindSkillUniqueID != int.MinValue)
        {
            return;
        }

        BindBuffUniqueID = _buffUniqueID;
        LockActionSequence();
    }

    /// <summary>
    /// Only the buff that holds the binding can release it, and never while a skill is bound.
    /// Releasing unlocks the sequence and may trim or end the queue.
    /// </summary>
    public void BuffUnregisterCharacterAnimationControl(int _buffUniqueID)
    {
        if (mAnimatorRef == null)
        {
            return;
        }

        if (BindSkillUniqueID != int.MinValue)
        {
            return;
        }

        if (BindBuffUniqueID != _buffUniqueID)
        {
            return;
        }

        BindBuffUniqueID = int.MinValue;
        UnlockActionSequence();
    }

    /// <summary>
    /// Follows the same rules as BuffRegisterCharacterAnimationControl, but binds a skill.
    /// </summary>
    public void SkillRegisterCharacterAnimationControl(int _skillUniqueID)
    {
        if ( mAnimatorRef == null )
        {
            return;
        }
        
        if (BindBuffUniqueID != int.MinValue)
        {
            return;
        }

        if (BindSkillUniqueID != int.MinValue)
        {
            return;
        }

        BindSkillUniqueID = _skillUniqueID;
        LockActionSequence();
    }

    /// <summary>
    /// Clears Owner.AnimationEventRecived first, even when the animator is missing or the ID does
    /// not match.
    /// </summary>
    public void SkillUnregisterCharacterAnimationControl(int _skillUniqueID)
    {
		Owner.AnimationEventRecived = false;
    
        if( mAnimatorRef == null )
        {
            return;
        }

        if (BindSkillUniqueID != _skillUniqueID)
        {
            return;
        }

        BindSkillUniqueID = int.MinValue;
        UnlockActionSequence();
    }

	#region action sequence control
	
	/// <summary>
	/// No lock is taken while Owner is not processing commands. Locking again while already locked
	/// changes nothing.
	/// </summary>
	private void LockActionSequence()
    {
		if( Owner.ProcessCommand == false )
		{
			return;
		}

        if( SequenceActionIsLockedUnderSkillBuff )
        {
            return;
		}
        SequenceActionIsLockedUnderSkillBuff = true;
    }

    /// <summary>
    /// Releases control and decides what remains of the queue, based on its size. Empty: stop and
    /// go idle. One unit that loops with no play length: it is ended, idled and the FSM event sent,
    /// because after unlocking the coroutine's exit rule would end it anyway. More than one unit:
    /// the queue is cut at the last once-mode unit that has no play length.
    /// </summary>
    private void UnlockActionSequence()
    {
		if( ActivedActionSequence.Count == 0 )
        {
            if (IsPlayingActionSequence)
            {
                TerminateActionSequence();
            }

            if (Owner.IsDead == false)
            {
                MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
            }
		}
		else if( ActivedActionSequence.Count == 1 )
        {
			// Any other single unit is left to the coroutine, which finishes it normally.
			if (ActivedActionSequence[0].OnceMode == false && ActivedActionSequence[0].AdditionParameter <= 0.0F)
			{
				TerminateActionSequence();

				if (Owner.IsDead == false)
				{
					MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
				}

				SequenceActionIsLockedUnderSkillBuff = false;
				if (Owner.AcitvedFsmController != null)
				{
					PMHelper.SendEvent(Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[82]);
				}

				return;
			}
		}
		else
		{
			// The loop keeps overwriting index, so it ends on the last match. For example, [A, B*,
			// C, D*, E], where * marks once-mode zero-length units, gives index 3; D and E are
			// removed, leaving A, B, C.
			int index = int.MinValue;
			for ( int idx=0; idx<ActivedActionSequence.Count; ++idx )
			{
				if( ActivedActionSequence[idx].OnceMode && ActivedActionSequence[idx].AdditionParameter <= 0.0F )
				{
					index = idx;
				}
			}
			
			if( index != int.MinValue )
			{
				// When the match is the head, cutting would empty the queue under the running
				// action, so the whole sequence is ended instead.
				if( index == 0 )
				{
					TerminateActionSequence();

                    if (Owner.IsDead == false)
                    {
                        MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
                    }

					SequenceActionIsLockedUnderSkillBuff = false;
					if (Owner.AcitvedFsmController != null)
					{
						PMHelper.SendEvent(Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[82]);
					}

					return;
				}
				else
				{
					ActivedActionSequence.RemoveRange( index, ActivedActionSequence.Count - index );
				}
			}
		}
		
        // Reached for an empty queue, for a single unit the coroutine can finish, and for a longer
        // queue whether trimmed or left untouched.
        SequenceActionIsLockedUnderSkillBuff = false;
    }
	
	#region load action from skill buff
	/// <summary>
	/// Queues an action for the bound skill. It is accepted only while locked, with no buff bound
	/// and a matching skill ID. The unit is flagged as a skill action, so its speed is scaled by
	/// Owner.ATKSpeedScaleFactor when _isNormalSkill is true. Its start time is always 0.
	/// </summary>
	public void AddActionFromSkill( string _actionSlotName, float _speed, bool _isNormalSkill, bool _OnceMode = true, float _actionPlayLenght = 0.0F, bool _ActionStopMode = true, bool _crossMode = false, float _duration = 0.1f, float _destNormalizedTime = 0.1f, int _uniqueID = int.MinValue )
	{
		if( mAnimatorRef == null )
		{
			return;
		}

		if( Owner.ProcessCommand == false )
		{
			return;
		}
		
		if( SequenceActionIsLockedUnderSkillBuff == false )
		{
			return;
		}
		
		if( BindBuffUniqueID != int.MinValue )
		{
			return;
		}
		
		if( BindSkillUniqueID != _uniqueID )
		{
			return;
		}

		Owner.AnimationEventRecived = true;
		AddAction(_actionSlotName, _speed, _OnceMode, _actionPlayLenght, _ActionStopMode, 0.0F, _crossMode, _duration, _destNormalizedTime, true, _isNormalSkill );
	}

	/// <summary>
	/// Buff counterpart of AddActionFromSkill. Buff actions are never scaled by attack speed and do
	/// not set Owner.AnimationEventRecived.
	/// </summary>
	public void AddActionFromBuff( string _actionSlotName, float _speed, bool _OnceMode = true, float _actionPlayLenght = 0.0F, bool _ActionStopMode = true, bool _crossMode = false, float _duration = 0.1f, float _destNormalizedTime = 0.1f, int _uniqueID = int.MinValue )
	{
		if( mAnimatorRef == null )
		{
			return;
		}

		if( Owner.ProcessCommand == false )
		{
			return;
		}
		
		if( SequenceActionIsLockedUnderSkillBuff == false )
		{
			return;
		}
		
		if( BindSkillUniqueID != int.MinValue )
		{
			return;
		}
		
		if( BindBuffUniqueID != _uniqueID )
		{
			return;
		}

		AddAction(_actionSlotName, _speed, _OnceMode, _actionPlayLenght, _ActionStopMode, 0.0F, _crossMode, _duration, _destNormalizedTime, false, false);
	}
	#endregion
	
	#region real control
	/// <summary>
	/// Builds a unit for a slot name, preferring the preset in Owner.ActionSequenceUnitDict. The
	/// preset object itself is modified and returned, so it keeps its own names and source length.
	/// Queuing the same slot twice therefore puts one shared object in the queue, carrying the
	/// settings of the later call. Without a preset, a new unit is made, or null is returned when
	/// the slot has no Mecanim state name.
	/// </summary>
	private ActionSequenceUnit CreateActionSequenceUnit( string _actionSlotName, bool _OnceMode, float _actionPlayLenght, bool _ActionStopMode, float _startTime, float _speed, bool _crossMode = false, float _duration = 0.1f, float _destNormalizedTime = 0.1f  )
	{
		ActionSequenceUnit unit = null;
		if( Owner.ActionSequenceUnitDict != null && Owner.ActionSequenceUnitDict.ContainsKey( _actionSlotName ) )
		{
			unit = Owner.ActionSequenceUnitDict[ _actionSlotName ];
		}
		
		if( unit != null )
		{
			unit.OnceMode = _OnceMode;
			unit.StopToIdleMode = _ActionStopMode;
			unit.AdditionParameter = _actionPlayLenght;
            unit.AnimationStartTime = Mathf.Clamp(_startTime, AnimationStartTimeMin, AnimationStartTimeMax);
		}
		else
		{
			string describe_FullActionName = MecanimaControlParameter.GetFullMecanimaStateName( _actionSlotName );
			if( describe_FullActionName == string.Empty )
			{
				return null;
			}
			
			unit = new ActionSequenceUnit();
			unit.ActionName = _actionSlotName;
			unit.FullActionName = describe_FullActionName;
            unit.OnceMode = _OnceMode;
            unit.StopToIdleMode = _ActionStopMode;
            unit.AdditionParameter = _actionPlayLenght;
            unit.AnimationStartTime = Mathf.Clamp(_startTime, AnimationStartTimeMin, AnimationStartTimeMax);
            unit.AnimationSourceLenght = Owner.AnimationLenghtWithError(_actionSlotName, false); // don't append the frame
		}
		
        // Crossfade requires a positive duration. The duration and destination time are both
        // normalized and clamped to 0..1.
        unit.CrossMode = _crossMode && _duration > 0;
        unit.CrossDuration = Mathf.Clamp(_duration, 0, 1.0f);
        unit.CrossDestStartTime = Mathf.Clamp(_destNormalizedTime, 0, 1.0F);

        // Remaining time covers the clip after the start point: a 2.0 s source starting at 0.25
        // leaves 2.0 * 0.75 = 1.5 s. The error marker is passed through unchanged rather than
        // scaled.
        if (unit.AnimationSourceLenght != cCharacterManager.ErrorCharacterAnimationLenght)
        {
            unit.AnimationLenghtRemaind = unit.AnimationSourceLenght * (1.0F - unit.AnimationStartTime);
        }
        else
        {
            unit.AnimationLenghtRemaind = cCharacterManager.ErrorCharacterAnimationLenght;
        }
        unit.Speed = _speed;

		return unit;
	}

    /// <summary>
    /// Rejects inactive objects, empty names and negative play lengths. If the queue is empty while
    /// the playing flag is still set, the old coroutine is terminated first so that
    /// StartActionSequence can launch a fresh one.
    /// </summary>
    public void AddAction(string _actionSlotName, float _speed, bool _OnceMode, float _actionPlayLenght, bool _ActionStopMode, float _startTime, bool _crossMode, float _duration, float _destNormalizedTime, bool _isSkillAction, bool _isNormalSkillAction)
    {
		if( gameObject.activeSelf == false )
		{
			return;
		}
		            				
		if( _actionSlotName == string.Empty )
		{
			return;
		}
		
		if( _actionPlayLenght < 0.0F )
		{
			return;
		}

		if( ActivedActionSequence.Count == 0 )
		{
			if( IsPlayingActionSequence )
			{
				TerminateActionSequence();
			}
		}
		
		ActionSequenceUnit unit = CreateActionSequenceUnit( _actionSlotName, _OnceMode, _actionPlayLenght, _ActionStopMode, _startTime, _speed, _crossMode, _duration, _destNormalizedTime );
		if( unit == null )
		{
			return;
		}
		// The coroutine is launched only when this unit lands in an empty queue. Otherwise the
		// running coroutine reaches the unit in turn.
		bool isEmptyQueue = ActivedActionSequence.Count == 0;
		unit.IsSkillAction = _isSkillAction;
        unit.IsNormalSkillAction = _isNormalSkillAction;
		ActivedActionSequence.Add( unit );
		
		if( ActivedActionSequence.Count > 0 )
		{
			if( isEmptyQueue )
			{
				StartActionSequence();
			}
		}
	}

    /// <summary>
    /// Queues a ready-made unit with no lock or ID checks, and without recomputing its crossfade or
    /// remaining time.
    /// </summary>
    public void AddAction(ActionSequenceUnit _unit, bool _isSkillAction, bool _isNormalSkillAction)
    {
        if (_unit == null)
        {
            return;
        }
        
        if (gameObject.activeSelf == false)
        {
            return;
        }
        
		_unit.IsSkillAction = _isSkillAction;
        _unit.IsNormalSkillAction = _isNormalSkillAction;
        bool isEmptyQueue = ActivedActionSequence.Count == 0;
        ActivedActionSequence.Add(_unit);

        if ( ActivedActionSequence.Count > 0 )
        {
            if ( isEmptyQueue )
            {
                StartActionSequence();
            }
        }
    }
	
    /// <summary>
    /// Appends every unit in order, marking each with the same skill flags. It starts the coroutine
    /// only if the queue was empty beforehand.
    /// </summary>
    public void AddAction(ActionSequenceUnit[] _units, bool _isSkillAction, bool _isNormalSkillAction)
    {
        if (_units == null)
        {
            return;
        }

		if( _units.Length == 0 )
		{
			return;
		}
        
        if (gameObject.activeSelf == false)
        {
            return;
        }
        
        bool isEmptyQueue = ActivedActionSequence.Count == 0;

        for( int ItemIndex=0; ItemIndex<_units.Length; ++ItemIndex )
        {
            _units[ItemIndex].IsSkillAction = _isSkillAction;
            _units[ItemIndex].IsNormalSkillAction = _isNormalSkillAction;
			ActivedActionSequence.Add( _units[ItemIndex] );
		}

		if( ActivedActionSequence.Count > 0 )
		{
			if( isEmptyQueue )
			{
				StartActionSequence();
			}
		}
	}
	
    /// <summary>
    /// List version of the array overload, with the same rules.
    /// </summary>
    public void AddAction(List<ActionSequenceUnit> _units, bool _isSkillAction, bool _isNormalSkillAction)
    {
        if (_units == null)
        {
            return;
        }

        if (_units.Count == 0)
        {
            return;
        }
        
        if (gameObject.activeSelf == false)
        {
            return;
        }

        bool isEmptyQueue = ActivedActionSequence.Count == 0;

        for( int ItemIndex=0; ItemIndex<_units.Count; ++ItemIndex )
        {
            _units[ItemIndex].IsSkillAction = _isSkillAction;
            _units[ItemIndex].IsNormalSkillAction = _isNormalSkillAction;
            ActivedActionSequence.Add( _units[ItemIndex] );
        }
        
        if( ActivedActionSequence.Count > 0 )
        {
            if( isEmptyQueue )
            {
                StartActionSequence();
			}
		}
	}
	
    /// <summary>
    /// Skips to the next action for the bound skill, under the same lock and ID rules as
    /// AddActionFromSkill.
    /// </summary>
    public void PlayNextSequenceActionFromSkill( int _uniqueID )
	{
        if (mAnimatorRef == null)
        {
            return;
        }

        if (SequenceActionIsLockedUnderSkillBuff == false)
        {
            return;
        }

        if (BindBuffUniqueID != int.MinValue)
        {
            return;
        }

        if (BindSkillUniqueID != _uniqueID)
        {
            return;
        }
		PlayNextSequenceAction(true);
	}

    /// <summary>
    /// Buff counterpart of PlayNextSequenceActionFromSkill.
    /// </summary>
    public void PlayNextSequenceActionFromBuff(int _uniqueID)
    {
        if (mAnimatorRef == null)
        {
            return;
        }

        if (SequenceActionIsLockedUnderSkillBuff == false)
        {
            return;
        }

        if (BindSkillUniqueID != int.MinValue)
        {
            return;
        }

        if (BindBuffUniqueID != _uniqueID)
        {
            return;
        }
        PlayNextSequenceAction(true);
    }
    
    /// <summary>
    /// Advances the queue by hand. Empty: force idle. One unit: there is no next action, so the
    /// sequence ends, and idle plus the FSM event follow only if the last started action asked to
    /// stop to idle. More than one: the coroutine is stopped with the queue kept, the head is
    /// removed and a new coroutine is started, so [A, B, C] playing A moves straight on to B.
    /// </summary>
    public void PlayNextSequenceAction(bool _keepNowAction = false)
    {
        if (mAnimatorRef == null)
        {
            return;
        }

        if (ActivedActionSequence.Count == 0)
        {
            if (IsPlayingActionSequence)
            {
                TerminateActionSequence();
            }

            if (Owner.IsDead == false)
            {
                MecanimaControlParameter.ForceSwitchToIdle(mAnimatorRef);
            }
            return;
        }
        else if (ActivedActionSequence.Count == 1)
        {
            if (IsPlayingActionSequence)
            {
                TerminateActionSequence();
            }

            if (ActivedActionStopToIdleMode)
            {
                if (Owner.IsDead == false)
                {
                    MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
                }

                if (Owner.AcitvedFsmController != null)
                {
                    PMHelper.SendEvent(Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[82]);
                }
            }
            return;
        }
        else
        {
            StopExecuteActionSequence();
            RemoveFinishedActionFromActionSequence();
            StartActionSequence();
        }
    }

    public void PauseActionSequence()
    {
    }
    
    /// <summary>
    /// Restarts the head's animation from its beginning by action name. It does not restart the
    /// coroutine.
    /// </summary>
    public void ResumeActionSequence()
    {
        if (ActionSequence.Count > 0)
        {
            mAnimatorRef.Play(ActionSequence[0].ActionName, 0, 0.0F);
        }
    }

	private List<ActionSequenceUnit> ActionSequence
	{
		get
		{
			return ActivedActionSequence;
		}
	}

	/// <summary>
	/// Returns an empty string when nothing is playing, since the stop paths and the coroutine's
	/// exit all clear it.
	/// </summary>
	public string GetCurrentActionSequenceActionName()
	{
		return ActivedActionName;
	}

	/// <summary>
	/// Plays the queue head, waits for it, drops it and repeats. Each pass first checks the exit
	/// rule: an unlocked action that is not once-mode and has no play length ends the sequence.
	/// Such looping actions therefore last only while a skill or buff holds the lock.
	/// </summary>
	private IEnumerator AutoProcessActionSequence()
	{
        IsPlayingActionSequence = true;
		
		PlayNextSequenceActionImmediatelyCommand = true;
		bool _NextActionIsStartPlay = false;
		
		float _preAnimationTimeLenght = cCharacterManager.DefaultCharacterAnimationLenght;
		
        mAnimatorRef.speed = 1.0F;
        if (ActivedActionSequence.Count > 0)
        {
            // Seeded from the head, so the exit check on the first pass uses real values.
            float OnceModePlayTimeLenght = float.MinValue;
            ActivedActionOnceMode = ActivedActionSequence[0].OnceMode;
            ActivedActionAdditionParameter = ActivedActionSequence[0].AdditionParameter;

            while (true)
            {
				if( SequenceActionIsLockedUnderSkillBuff == false && ActivedActionOnceMode == false && ActivedActionAdditionParameter <= 0.0F )
				{
					if (Owner.IsDead == false)
					{
						MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
					}
					if (Owner.AcitvedFsmController != null)
					{
						PMHelper.SendEvent(Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[82]);
					}
					break;
				}
				
				if (PlayNextSequenceActionImmediatelyCommand)
				{
					// When the queue is exhausted: idle plus the FSM event if the last action
					// stops to idle; otherwise idle only when unlocked. If the sequence is locked
					// and the action does not stop to idle, the last pose is kept.
					if( ActivedActionSequence.Count == 0 )
					{
						if( ActivedActionStopToIdleMode )
						{
							if (Owner.IsDead == false)
							{
								MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
							}
							if (Owner.AcitvedFsmController != null)
							{
								PMHelper.SendEvent(Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[82]);
							}
						}
						else if( SequenceActionIsLockedUnderSkillBuff == false )
						{
							if (Owner.IsDead == false)
							{
								MecanimaControlParameter.SwitchToIdle(mAnimatorRef);

								if (Owner.AcitvedFsmController != null)
								{
									PMHelper.SendEvent(Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[82]);
								}
							}
						}
						break;
					}
					
					ActionSequenceUnit sequenceActionUnit = ActivedActionSequence[ActivedActionDefaultIndicator];
					ActivedActionName = sequenceActionUnit.ActionName;
					ActivedActionFullName = sequenceActionUnit.FullActionName;

                    // Skill actions flagged as normal skills are scaled by
                    // Owner.ATKSpeedScaleFactor, and the result is kept at 0.1 or more. For
                    // example, speed 1.2 with factor 1.5 plays at 1.8, and speed 0.05 plays at
                    // 0.1.
                    mAnimatorRef.speed = Mathf.Clamp(sequenceActionUnit.Speed * (sequenceActionUnit.IsSkillAction ? (sequenceActionUnit.IsNormalSkillAction ? Owner.ATKSpeedScaleFactor : 1) : 1), 0.1F, float.MaxValue);

                    if( sequenceActionUnit.CrossMode )
                    {
                        mAnimatorRef.CrossFade(ActivedActionName, sequenceActionUnit.CrossDuration, 0, sequenceActionUnit.CrossDestStartTime);
                    }
                    else
                    {
                        mAnimatorRef.Play(ActivedActionName, 0, sequenceActionUnit.AnimationStartTime);
					}
					ActivedActionOnceMode = sequenceActionUnit.OnceMode;
					ActivedActionAdditionParameter = sequenceActionUnit.AdditionParameter;
					ActivedActionStopToIdleMode = sequenceActionUnit.StopToIdleMode;
					ActivedActionAnimationLenghtRemaind = sequenceActionUnit.AnimationLenghtRemaind;
                    // During a crossfade both clips overlap, so the wait is the blend share of the
                    // previous clip plus the rest of this one. For example, a previous clip of 1.0
                    // s, duration 0.2, destination 0.1 and 2.0 s remaining give 0.2 + 0.9 * 2.0 =
                    // 2.0 s.
                    if ( sequenceActionUnit.CrossMode && ActivedActionAnimationLenghtRemaind > 0.0f )
                    {
                        // removethe overlap time
                        ActivedActionAnimationLenghtRemaind = _preAnimationTimeLenght * sequenceActionUnit.CrossDuration + Mathf.Clamp(1.0f - sequenceActionUnit.CrossDestStartTime, 0, 1.0f) * ActivedActionAnimationLenghtRemaind;
                    }
					// The start time is taken when play is issued, so frames spent waiting for the
					// state to appear count toward the wait.
					ActivedActionStartTime = Time.time;
					
					PlayNextSequenceActionImmediatelyCommand = false;
					_NextActionIsStartPlay = false;
					
                    // A positive play length overrides the clip length. Both are then divided by
                    // the animator speed to get real seconds; for example, a 1.5 s clip at speed
                    // 1.5 takes 1.0 s.
                    if( ActivedActionAdditionParameter > 0.0F )
					{
						OnceModePlayTimeLenght = ActivedActionAdditionParameter;
					}
					else
					{
						OnceModePlayTimeLenght = Mathf.Max( ActivedActionAnimationLenghtRemaind, ActivedActionAdditionParameter );
					}

					ActivedActionAdditionParameter = sequenceActionUnit.AdditionParameter / mAnimatorRef.speed;
					OnceModePlayTimeLenght /= mAnimatorRef.speed;

					// A wait of zero or less falls back to the default length.
					if( OnceModePlayTimeLenght <= 0.0F )
					{
						OnceModePlayTimeLenght = cCharacterManager.DefaultCharacterAnimationLenght;
					}

					// Repeats the exit check now that the addition parameter is speed-scaled.
					if( SequenceActionIsLockedUnderSkillBuff == false && ActivedActionOnceMode == false && ActivedActionAdditionParameter <= 0.0F )
					{
						if (Owner.IsDead == false)
						{
							MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
						}
						if (Owner.AcitvedFsmController != null)
						{
							PMHelper.SendEvent(Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[82]);
						}
						break;
					}
				}


				yield return ActionSequenceProcessStepTime;
				
				// Once the action has started, once-mode actions wait out their play time; if no
				// positive play time is known, they instead finish at 99% normalized progress or
				// when their play length elapses. Non-once actions with a play length wait it out.
				// Those without a play length stay here, looping, until the exit check ends them.
				if( _NextActionIsStartPlay )
				{
					if( ActivedActionOnceMode )
					{
						if( OnceModePlayTimeLenght > 0.0F )
						{
							float time_delta = ( Time.time - ActivedActionStartTime );
							time_delta = OnceModePlayTimeLenght - time_delta;
							if( time_delta > 0.0F )
							{
                                yield return new WaitForSeconds(time_delta);
							}
							
							if( ActivedActionSequence.Count > 0 )
							{
								// The finishing head's clip length, at least the default, becomes
								// the previous length used for the next crossfade's overlap.
								_preAnimationTimeLenght = Mathf.Max( ActivedActionSequence[ 0 ].AnimationSourceLenght, cCharacterManager.DefaultCharacterAnimationLenght );
							}
							RemoveFinishedActionFromActionSequence();
							PlayNextSequenceActionImmediatelyCommand = true;
						}
						else
						{
							AnimatorStateInfo stateInfo = mAnimatorRef.GetCurrentAnimatorStateInfo( 0 );
							if( stateInfo.normalizedTime >= 0.99F )
                        {
								if( ActivedActionSequence.Count > 0 )
								{
									_preAnimationTimeLenght = Mathf.Max( ActivedActionSequence[ 0 ].AnimationSourceLenght, cCharacterManager.DefaultCharacterAnimationLenght );
								}
								RemoveFinishedActionFromActionSequence();
								PlayNextSequenceActionImmediatelyCommand = true;
							}
                        if (ActivedActionAdditionParameter > 0.0F && Time.time - ActivedActionStartTime > ActivedActionAdditionParameter)
                        {
                            if (ActivedActionSequence.Count > 0)
                            {
                                _preAnimationTimeLenght = Mathf.Max(ActivedActionSequence[0].AnimationSourceLenght, cCharacterManager.DefaultCharacterAnimationLenght);
                            }
							RemoveFinishedActionFromActionSequence();
							PlayNextSequenceActionImmediatelyCommand = true;
						}
                    }
					}
					else if( ActivedActionAdditionParameter > 0.0F )
					{
						float time_delta = ( Time.time - ActivedActionStartTime );
						time_delta = ActivedActionAdditionParameter - time_delta;
						if( time_delta > 0.0F )
						{
							yield return new WaitForSeconds( time_delta );
						}
						
						if( ActivedActionSequence.Count > 0 )
						{
							_preAnimationTimeLenght = Mathf.Max( ActivedActionSequence[ 0 ].AnimationSourceLenght, cCharacterManager.DefaultCharacterAnimationLenght );
						}
						RemoveFinishedActionFromActionSequence();
						PlayNextSequenceActionImmediatelyCommand = true;
					}
				}
				else
				{
					// Waits until layer 0 reports the action's state, or until the default length
					// has passed since play was issued, so a state name that never matches cannot
					// stall the loop.
					AnimatorStateInfo stateInfo = mAnimatorRef.GetCurrentAnimatorStateInfo( 0 );
					if( stateInfo.IsName( ActivedActionFullName ) )
					{
						_NextActionIsStartPlay = true;
					}
					
					if( Time.time - ActivedActionStartTime > cCharacterManager.DefaultCharacterAnimationLenght )
					{
						_NextActionIsStartPlay = true;
					}
				}
			}
        }
        

        // Normal exit cleanup. A coroutine stopped by StopAllCoroutines never reaches this point,
        // which is why the terminate methods repeat these steps.
        ActivedActionSequence.Clear();
        ActivedActionName = string.Empty;

        IsPlayingActionSequence = false;
	}

	/// <summary>
	/// The removed unit can be a preset shared with Owner.ActionSequenceUnitDict. Its crossfade
	/// flag is cleared so that a reuse through the AddAction(unit) overloads, which do not
	/// recompute it, will not crossfade.
	/// </summary>
	private void RemoveFinishedActionFromActionSequence()
	{
		if( ActivedActionSequence.Count > 0 )
		{
			ActivedActionSequence[ ActivedActionDefaultIndicator ].CrossMode = false;
			ActivedActionSequence.RemoveAt( ActivedActionDefaultIndicator );
		}
	}
	
	/// <summary>
	/// Stops the bound skill's sequence with the keep flag set; StopSequenceActionManual decides
	/// what is left on screen.
	/// </summary>
	public void StopSequenceActionManualFromSkill( int _uniqueID )
	{
        if (mAnimatorRef == null)
        {
            return;
        }

        if (SequenceActionIsLockedUnderSkillBuff == false)
        {
            return;
        }

        if (BindBuffUniqueID != int.MinValue)
        {
            return;
        }

        if (BindSkillUniqueID != _uniqueID)
        {
            return;
        }
		StopSequenceActionManual( true );
	}
	
    /// <summary>
    /// Buff counterpart of StopSequenceActionManualFromSkill; the caller chooses whether the
    /// current pose is kept.
    /// </summary>
    public void StopSequenceActionManualFromBuff(int _uniqueID, bool _keepNowAction)
    {
        if (mAnimatorRef == null)
        {
            return;
        }

        if (SequenceActionIsLockedUnderSkillBuff == false)
        {
            return;
        }

        if (BindSkillUniqueID != int.MinValue)
        {
            return;
        }

        if (BindBuffUniqueID != _uniqueID)
        {
            return;
        }
        StopSequenceActionManual(_keepNowAction);
    }

    /// <summary>
    /// With a sequence playing, keep=true only ends it and leaves the animator on its current
    /// state, while keep=false also idles and sends the FSM event. With nothing playing, idle and
    /// the event happen regardless of the flag.
    /// </summary>
    public void StopSequenceActionManual(bool _keepNowAction = false)
    {
        if (mAnimatorRef == null)
        {
            return;
        }

        if (IsPlayingActionSequence)
        {
            if( _keepNowAction )
			{
				TerminateActionSequence();
			}
			else
            {
				TerminateActionSequence();
                if (Owner.IsDead == false)
                {
                    MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
                }
                if (Owner.AcitvedFsmController != null)
                {
                    PMHelper.SendEvent(Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[82]);
                }

				return;
			}
        }
        else
        {
			if (Owner.IsDead == false)
			{
				MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
			}
			if (Owner.AcitvedFsmController != null)
			{
				PMHelper.SendEvent(Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[82]);
			}
        }
    }
    
    /// <summary>
    /// Reports whether the playing head is a hit action and how long it has left. A 1.0 s source at
    /// normalizedTime 0.5 leaves 0.5 s; at 0.95 the progress clamps to 0.8, leaving 0.2 s. Both
    /// outputs start at the default length, the heavy-hit output is never changed, and any head
    /// that is not a hit reports unknown.
    /// </summary>
    public MecanimaControlParameter.ACTIONTYPE ActionSequenceHasHitAction(ref float _remaindLenghtHitAction, ref float _remaindLenghtHeavyHitAction)
    {
        _remaindLenghtHitAction = cCharacterManager.DefaultCharacterAnimationLenght;
        _remaindLenghtHeavyHitAction = cCharacterManager.DefaultCharacterAnimationLenght;

        if (IsPlayingActionSequence == false)
        {
            return MecanimaControlParameter.ACTIONTYPE.ACTIONTYPE_UNKNOWN;
        }

        if (ActivedActionSequence.Count == 0)
        {
            return MecanimaControlParameter.ACTIONTYPE.ACTIONTYPE_UNKNOWN;
        }

        // Progress comes from the current layer-0 state, whichever state that is; it is not
        // checked against the head's name.
        AnimatorStateInfo stateInfo = mAnimatorRef.GetCurrentAnimatorStateInfo(0);
        if (ActivedActionSequence[0].ActionName.Contains(MecanimaControlParameter.MecanimaState_ActionPrefix_Hit))
        {
            _remaindLenghtHitAction = ActivedActionSequence[0].AnimationSourceLenght * (1.0F - Mathf.Clamp(stateInfo.normalizedTime, AnimationStartTimeMin, AnimationStartTimeMax));
            return MecanimaControlParameter.ACTIONTYPE.ACTIONTYPE_HIT;
        }

        return MecanimaControlParameter.ACTIONTYPE.ACTIONTYPE_UNKNOWN;
    }
	
	#region animator evet call from skill
	/// <summary>
	/// Replaces a playing sequence with one skill action: termination empties the queue, so the new
	/// unit starts at once. It is queued with no play length, stop-to-idle on and no crossfade. If
	/// a queue exists but is not playing, termination does nothing and the action is appended to
	/// it.
	/// </summary>
	public void PlayActionFromSkill( string actionSlotName, float _speed, bool _isNormalSkill, bool playOnce = true, int _uniqueID = int.MinValue )
	{
		if( mAnimatorRef == null )
		{
			return;
		}
		
		if( Owner.ProcessCommand == false )
		{
			return;
		}
		
		if( SequenceActionIsLockedUnderSkillBuff == false )
		{
			return;
		}
		
		if( BindBuffUniqueID != int.MinValue )
		{
			return;
		}
		
		if( BindSkillUniqueID != _uniqueID )
		{
			return;
		}
		
		if( ActivedActionSequence.Count > 0 )
		{
			TerminateActionSequence();
		}
		Owner.AnimationEventRecived = true;
        AddActionFromSkill( actionSlotName, _speed, _isNormalSkill, playOnce, 0.0F, true, false, 0f, 0f, _uniqueID );
	}

    /// <summary>
    /// Buff counterpart of PlayActionFromSkill, with the same replace-and-start behaviour.
    /// </summary>
    public void PlayActionFromBuff( string actionSlotName, float _speed, bool playOnce = true, int _uniqueID = int.MinValue )
    {
        if (mAnimatorRef == null)
        {
            return;
        }

		if( Owner.ProcessCommand == false )
		{
			return;
		}
		
        if (SequenceActionIsLockedUnderSkillBuff == false)
        {
            return;
        }
        
        if (BindSkillUniqueID != int.MinValue)
        {
            return;
        }

        if (BindBuffUniqueID != _uniqueID)
        {
            return;
        }

		if( ActivedActionSequence.Count > 0 )
		{
			TerminateActionSequence();
		}
        AddActionFromBuff(actionSlotName, _speed, playOnce, 0.0F, true, false, 0f, 0f, _uniqueID);
    }
    #endregion

    /// <summary>
    /// Ends the coroutine and empties the queue. It does nothing when no sequence is playing, so a
    /// queue filled while the animator was disabled survives. StopAllCoroutines ends every
    /// coroutine on this component, not only the sequence.
    /// </summary>
    public void TerminateActionSequence()
	{
		if( IsPlayingActionSequence )
		{
			StopAllCoroutines();
            IsPlayingActionSequence = false;

            ActivedActionName = string.Empty;
			ActivedActionSequence.Clear();
		}
    }

    /// <summary>
    /// Works like TerminateActionSequence but keeps the queue, so PlayNextSequenceAction can drop
    /// the head and restart.
    /// </summary>
    public void StopExecuteActionSequence()
    {
        if (IsPlayingActionSequence)
        {
            StopAllCoroutines();
            IsPlayingActionSequence = false;

            ActivedActionName = string.Empty;
        }
    }

	/// <summary>
	/// Requires a non-empty queue and an active GameObject, since Unity cannot start a coroutine on
	/// an inactive object.
	/// </summary>
	private void StartActionSequence()
    {
		if( ActivedActionSequence.Count == 0 )
		{
			return;
		}
		
		if( gameObject.activeSelf == false )
		{
			return;
		}

        // The flag is set only when the coroutine actually starts. A queue filled while the
        // animator is disabled starts when the animator is enabled again.
        if (IsPlayingActionSequence == false && AnimatorActive)
        {
            IsPlayingActionSequence = true;
            StartCoroutine(AutoProcessActionSequence());
        }
    }
	
    #endregion
    #endregion
}
