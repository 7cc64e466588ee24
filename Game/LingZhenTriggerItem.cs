/*
 * Trigger that, once SetTriggerData gives it the LingZhen type, ends the way guide whenever the
 * master is in the area and the player is idle.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class LingZhenTriggerItem : BaseTriggerItem
{
	public static LingZhenTriggerItem Get(GameObject go)
	{
		LingZhenTriggerItem lingZhenTriggerItem = go.transform.GetComponent<LingZhenTriggerItem>();
		if (lingZhenTriggerItem == null)
		{
			lingZhenTriggerItem = go.AddComponent<LingZhenTriggerItem>();
		}
		return lingZhenTriggerItem;
	}

	public void SetTriggerData(LingZhenTriggerItem.LingZhenTriggerType type, int lingZhenID, int lingZhenType)
	{
		this.m_TriggerType = type;
		this.m_LingZhenID = lingZhenID;
		this.m_LingZhenType = lingZhenType;
	}

	/// <summary>
	/// Unlike the base update, it ignores the trigger ID and the way-guide target and keeps no
	/// waiting state, so End is called on every qualifying frame.
	/// </summary>
	protected override void _ExeUpdate()
	{
		if (this.m_TriggerType == LingZhenTriggerItem.LingZhenTriggerType.None)
		{
			return;
		}
		if (!this._IsInArea())
		{
			return;
		}
		if (!this._IsIdle())
		{
			return;
		}
		WayGuideManangerN.Instance.End();
	}

	private LingZhenTriggerItem.LingZhenTriggerType m_TriggerType;

	private int m_LingZhenID;

	private int m_LingZhenType;

	public enum LingZhenTriggerType
	{
		None,
		LingZhen
	}
}
