/*
 * Runs a character's death sequence on its Animator and tells the Owner when it is over.
 * StartDeadAction chooses a dead state, sets the state-indicator integer and starts
 * AutoProcessDeadAction. That coroutine waits out any knock action and the clip length, then calls
 * StartDeathDelayTime, which waits the owner's DeathDisappearDelayTime. DeadActionEnd then clears
 * DeadActionIsProcessing and calls Owner.DeadActionIsFinished. When no clip can be played, the
 * sequence skips straight to the delay, and Revive or TerminateDeadAction end it early.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterDeadActionController : iAgentBaseInterface
{
	[HideInInspector()]
	[SerializeField()]
	public Animator mAnimatorRef;

	[System.NonSerialized()]
	[HideInInspector()]
	public bool DeadActionIsProcessing = false;
	
	private string mDeadActionFullName = string.Empty;
	private string mDeadActionName = string.Empty;
	private float mDeadActionLenght = float.MinValue;

	void OnDestroy()
	{
		mAnimatorRef = null;
		base.Destory();
	}

	public override void Revive()
	{
		// Terminating first makes a pending death finish and report before the animator returns to
		// its default indicator state.
		TerminateDeadAction();
		if (mAnimatorRef != null)
		{
			if (!mAnimatorRef.enabled)
			{
				mAnimatorRef.enabled = true;
			}
			mAnimatorRef.SetInteger(MecanimaControlParameter.MecanimaStateIndicator_Name_Code,
				MecanimaControlParameter.MecanimaStateIndicatorValue_Default);
		}
	}
	
	public void DeadCommandConfirmation()
	{
		if (mAnimatorRef != null)
		{
		}
	}
	
	public void StartDeadAction(string _deadActionName)
	{
		// With no animator the call returns before DeadActionIsProcessing is set, so this call
		// produces no finish callback.
		if (mAnimatorRef == null)
		{
			return;
		}

		DeadActionIsProcessing = true;
		mAnimatorRef.speed = 1f;

		// An empty name, a name the owner has no action for, an inactive object or FreeMode each
		// skip the clip and go straight to the disappear delay.
		if (string.IsNullOrEmpty(_deadActionName))
		{
        	StartDeathDelayTime();
			return;
		}
		if (!this.Owner.HasAction(_deadActionName))
		{
            StartDeathDelayTime();
			return;
		}
		if (!this.gameObject.activeSelf)
		{
			StartDeathDelayTime();
			return;
		}
		
		if (Owner.FreeMode)
		{
			StartDeathDelayTime();
			return;
		}

		if (Owner.KnockActionIsProcessing)
		{
			// During a knock action the knock-dead state is chosen at full length but not played
			// here; AutoProcessDeadAction cross-fades into it once the knock ends.
			mDeadActionName = MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_KnockDead];
			mDeadActionFullName = MecanimaControlParameter.GetFullMecanimaStateName(mDeadActionName);
			mDeadActionLenght = this.Owner.AnimationLenght(mDeadActionName);
			mAnimatorRef.SetInteger(MecanimaControlParameter.MecanimaStateIndicator_Name_Code,
			MecanimaControlParameter.MecanimaStateIndicatorValue_KnockHitDead);
		}
		else
		{
			AnimatorStateInfo _curstateinfo = mAnimatorRef.GetCurrentAnimatorStateInfo(0);
			if (_curstateinfo.IsName(MecanimaControlParameter.GetFullMecanimaStateName(MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_KnockDown))
				||  _curstateinfo.IsName(MecanimaControlParameter.GetFullMecanimaStateName(MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_HitDown))
				||  _curstateinfo.IsName(MecanimaControlParameter.GetFullMecanimaStateName(MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_HitDownIdle))
				||  _curstateinfo.IsName(MecanimaControlParameter.GetFullMecanimaStateName(MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_HitDownHit))
				)
			{
				mDeadActionName = MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_KnockDead];
				mDeadActionFullName = MecanimaControlParameter.GetFullMecanimaStateName(mDeadActionName);
				// Continues a lying-down state into knock-dead from the same normalized time and
				// waits only the remaining share, clamped to 10-100%. A 2 s clip at normalizedTime
				// 0.4 waits 2 x 0.6 = 1.2 s; at 0.95, or past 1, it waits 2 x 0.1 = 0.2 s.
				mDeadActionLenght = this.Owner.AnimationLenght(mDeadActionName) * Mathf.Clamp(1f - _curstateinfo.normalizedTime, 0.1f, 1f);
				mAnimatorRef.SetInteger(MecanimaControlParameter.MecanimaStateIndicator_Name_Code,
				MecanimaControlParameter.MecanimaStateIndicatorValue_KnockHitDead);
				mAnimatorRef.Play(mDeadActionName, 0, _curstateinfo.normalizedTime);
			}
			else
			{
				mDeadActionName = _deadActionName;
				mDeadActionFullName = MecanimaControlParameter.GetFullMecanimaStateName(mDeadActionName);
				mDeadActionLenght = this.Owner.AnimationLenght(_deadActionName);
				// Only these two names set an indicator value; any other clip keeps the current
				// indicator and is reached by the cross-fade alone.
				switch (mDeadActionName)
				{
					case "StandardDead":
						mAnimatorRef.SetInteger(MecanimaControlParameter.MecanimaStateIndicator_Name_Code,
							MecanimaControlParameter.MecanimaStateIndicatorValue_StandardDead);
						break;
					case "HeavyHitDead":
						mAnimatorRef.SetInteger(MecanimaControlParameter.MecanimaStateIndicator_Name_Code,
							MecanimaControlParameter.MecanimaStateIndicatorValue_HeavyHitDead);
						break;
				}
				mAnimatorRef.CrossFade(mDeadActionName, 0.1f, 0, 0.1f);
			}
		}
		StartCoroutine(AutoProcessDeadAction());
	}
	
	public void StartDeathDelayTime()
	{
		// Unity cannot start a coroutine on an inactive object, so the death ends at once here. A
		// delay of 0 or less also ends it at once.
		if (!this.gameObject.activeSelf)
		{
			DeadActionEnd();
			return;
		}
		float _deathdelaytime = this.Owner.DeathDisappearDelayTime;
		if (_deathdelaytime > 0)
		{
			StartCoroutine(AutoProcessDeathTimeDelay());
		}
		else
		{
			DeadActionEnd();
		}
	}
	
	public void StopDeadAction()
	{
		// Unlike TerminateDeadAction, this leaves DeadActionIsProcessing set and does not notify
		// the owner.
		StopAllCoroutines();
	}
	
	private void DeadActionEnd()
	{
		DeadActionIsProcessing = false;
		this.Owner.DeadActionIsFinished();
	}
	
	public void TerminateDeadAction()
	{
		if (DeadActionIsProcessing)
		{
			StopAllCoroutines();
			DeadActionEnd();
		}
	}
	
	private IEnumerator AutoProcessDeadAction()
	{
		// Checks the knock flag after each Yielders.Get(1) wait, then restores normal animator
		// speed and cross-fades into the dead state chosen in StartDeadAction.
		if (Owner.KnockActionIsProcessing)
		{
			yield return Yielders.Get(1);
			while (Owner.KnockActionIsProcessing)
			{
				yield return Yielders.Get(1);
			}
			this.mAnimatorRef.speed = 1f;
			this.mAnimatorRef.CrossFade(mDeadActionName, 0.1f, 0, 0.1f);
		}
		yield return Yielders.Get(mDeadActionLenght);
		StartDeathDelayTime();
	}
	
	private IEnumerator AutoProcessDeathTimeDelay()
	{
		// Same knock wait as above, but only the speed is restored; no clip is started here.
		if (Owner.KnockActionIsProcessing)
		{
			yield return Yielders.Get(1);
			while (Owner.KnockActionIsProcessing)
			{
				yield return Yielders.Get(1);
			}
			this.mAnimatorRef.speed = 1f;
		}
		yield return Yielders.Get(this.Owner.DeathDisappearDelayTime);
		DeadActionEnd();
	}
}
