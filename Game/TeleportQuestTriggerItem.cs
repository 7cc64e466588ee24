/*
 * A quest trigger that, when it fires, also steers the task guide grid from its own trigger ID
 * toward a target trigger that was stored earlier through SetTargetTrigger.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TeleportQuestTriggerItem : QuestTriggerItem
{
	public static QuestTriggerItem Get(GameObject go)
	{
		// Looks up only this subtype, so a plain QuestTriggerItem already on the object is not
		// reused.
		QuestTriggerItem questTriggerItem = go.transform.GetComponent<TeleportQuestTriggerItem>();
		if (questTriggerItem == null)
		{
			questTriggerItem = go.AddComponent<TeleportQuestTriggerItem>();
		}
		return questTriggerItem;
	}

	protected override void _DoEvent()
	{
		base._DoEvent();
		// Updates the guide grid toward the stored target trigger only while the quest is
		// incomplete.
		if (QuestManager.Instance.UnComplete())
		{
			TaskWayGuideMananger.Instance.UpdateGrid((ulong)this._data.ID, (ulong)this._targetTriggerID);
		}
	}

	public void SetTargetTrigger(uint targetID)
	{
		this._targetTriggerID = targetID;
	}

	private uint _targetTriggerID;
}
