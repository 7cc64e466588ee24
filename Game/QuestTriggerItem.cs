/*
 * Quest-bound trigger. It acts only while the current mission matches the ID set by SetMissionData
 * and is opened, and it pauses one second after a mission space transfer. Its waiting state is
 * kept in QuestManager per trigger ID. Inside the area with the player idle, it ends the way
 * guide, marks the trigger waiting and runs _DoEvent only once QuestManager no longer reports the
 * quest uncomplete.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class QuestTriggerItem : BaseTriggerItem
{
	public static QuestTriggerItem Get(GameObject go)
	{
		QuestTriggerItem questTriggerItem = go.transform.GetComponent<QuestTriggerItem>();
		if (questTriggerItem == null)
		{
			questTriggerItem = go.AddComponent<QuestTriggerItem>();
		}
		return questTriggerItem;
	}

	protected override void _ExeUpdate()
	{
		if (this._triggerID == 0)
		{
			return;
		}
		if (this._missionID != QuestManager.Instance.Quest.MissionDBData.ID)
		{
			return;
		}
		if (!QuestManager.Instance.IsMissionOpened())
		{
			return;
		}
		// Both transfer flags must be set, and the pair is cleared together once the one-second
		// delay has passed.
		if (TaskWayGuideMananger.Instance.IsMissiosnTransSpace && TaskWayGuideMananger.Instance.IsEnterSpace && this._startTime == 0f)
		{
			this._startTime = Time.time;
			WayGuideManangerN.Instance.SetActive(false);
		}
		if (this._startTime > 0f)
		{
			if (Time.time - this._startTime < 1f)
			{
				return;
			}
			this._startTime = 0f;
			WayGuideManangerN.Instance.SetActive(true);
			TaskWayGuideMananger.Instance.IsMissiosnTransSpace = false;
			TaskWayGuideMananger.Instance.IsEnterSpace = false;
		}
		// Leaving the area clears both the local flag and QuestManager's wait for this ID, so
		// re-entering can fire again.
		if (!this._IsInArea())
		{
			this._isWaiting = false;
			QuestManager.Instance.EndWait((ulong)this._triggerID);
			return;
		}
		this._isWaiting = QuestManager.Instance.IsWaiting((ulong)this._triggerID);
		if (this._isWaiting)
		{
			return;
		}
		if (!this._IsIdle())
		{
			return;
		}
		WayGuideManangerN.Instance.End();
		if (!this._isWaiting)
		{
			QuestManager.Instance.Wait((ulong)this._triggerID);
		}
		if (QuestManager.Instance.UnComplete())
		{
			return;
		}
		this._DoEvent();
	}

	public void SetMissionData(int missionID)
	{
		this._missionID = missionID;
	}

	protected int _missionID;

	private float _startTime;
}
