/*
 * Per-frame trigger component on a game object. Each Update runs _ExeUpdate, which fires _DoEvent
 * only when all of these hold: the master position is inside the trigger area, the local player is
 * idle or in an action state, and the shared way-guide singleton is active, targets this trigger
 * and is not waiting. After firing it calls StartWait on the way guide, so later frames stay quiet
 * until that wait clears. Leaving the area resets _isWaiting. SetData chooses between a configured
 * trigger ID and a plain target position, and subclasses override the update, area, idle or event
 * steps.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

public class BaseTriggerItem : MonoBehaviour
{
	/// <summary>
	/// Returns the component already on the object or adds one, so repeated calls reuse a single
	/// instance.
	/// </summary>
	public static BaseTriggerItem Get(GameObject go)
	{
		BaseTriggerItem baseTriggerItem = go.transform.GetComponent<BaseTriggerItem>();
		if (baseTriggerItem == null)
		{
			baseTriggerItem = go.AddComponent<BaseTriggerItem>();
		}
		return baseTriggerItem;
	}

	private void Update()
	{
		this._ExeUpdate();
	}

	protected virtual void _ExeUpdate()
	{
		// Neither SetData overload has run yet, so there is nothing to test.
		if (this._triggerID == 0 && !this._usePos)
		{
			return;
		}
		// In position mode _triggerID is 0, so the trigger only acts while the way guide's target
		// ID is also 0.
		if (this._triggerID != WayGuideManangerN.Instance.TargetTriggerID)
		{
			return;
		}
		if (!this._IsInArea())
		{
			this._isWaiting = false;
			return;
		}
		if (!this._IsIdle())
		{
			return;
		}
		if (!WayGuideManangerN.Instance.IsActive())
		{
			return;
		}
		this._isWaiting = WayGuideManangerN.Instance.IsWait();
		if (!this._isWaiting)
		{
			this._DoEvent();
			WayGuideManangerN.Instance.StartWait();
		}
	}

	protected virtual void _DoEvent()
	{
		UIFrameCheck.EnableUICamera(true);
	}

	protected virtual bool _IsIdle()
	{
		// Returns false when the local player's character is not found in any group.
		ulong localPlayerEntityID = LocalPlayerControler.Instance.GetLocalPlayerEntityID();
		iCharacterControllerBaseInterface characterInAllGroup = cCharacterManager.GetCharacterInAllGroup(localPlayerEntityID);
		if (characterInAllGroup != null)
		{
			if (characterInAllGroup.IDLE || characterInAllGroup.IsActionState)
			{
				return true;
			}
		}
		return false;
	}

	public void EndWaiting()
	{
		this._isWaiting = false;
	}

	public void SetData(TriggerObjectStruct data)
	{
		this._data = data;
		this._triggerID = data.ID;
		this._usePos = false;
	}

	public void SetData(Vector3 targetPos)
	{
		this._targetPos = targetPos;
		// A zero ID switches _IsInArea to a plain position check against _targetPos.
		this._triggerID = 0;
		this._usePos = true;
	}

	protected virtual bool _IsInArea()
	{
		if (this._triggerID == 0)
		{
			return TriggerMnanager.Instance.IsInArea(FormationManager.Position_Master, this._targetPos);
		}
		return TriggerMnanager.Instance.IsInArea(MathConvert.Convert(FormationManager.Position_Master), this._triggerID);
	}

	protected int _triggerID;

	protected bool _isWaiting;

	private bool _usePos;

	protected TriggerObjectStruct _data = new TriggerObjectStruct();

	protected Vector3 _targetPos = Vector3.zero;
}
