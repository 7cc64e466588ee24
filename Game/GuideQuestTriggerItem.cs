/*
 * Quest trigger variant. After the base event steps, it updates the task way-guide grid with this
 * trigger's data ID and requests a transfer to the target set by SetTargetTrigger, but only while
 * QuestManager reports the quest uncomplete.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class GuideQuestTriggerItem : QuestTriggerItem
{
	/// <summary>
	/// Declared to return the base type, but it finds or adds the GuideQuestTriggerItem component
	/// specifically.
	/// </summary>
	public static QuestTriggerItem Get(GameObject go)
	{
		QuestTriggerItem questTriggerItem = go.transform.GetComponent<GuideQuestTriggerItem>();
		if (questTriggerItem == null)
		{
			questTriggerItem = go.AddComponent<GuideQuestTriggerItem>();
		}
		return questTriggerItem;
	}

	protected override void _DoEvent()
	{
		base._DoEvent();
		if (QuestManager.Instance.UnComplete())
		{
			TaskWayGuideMananger.Instance.UpdateGrid((ulong)this._data.ID);
			PlayerClientCellInvoker.TransSpace(Player.LocalPlayer, this._targetTriggerID);
		}
	}

	public void SetTargetTrigger(uint targetID)
	{
		this._targetTriggerID = targetID;
	}

	private uint _targetTriggerID;
}
