/*
 * Trigger for the business task flow. When the master is in the area, the player is idle and
 * IsDoingTask is set, it ends the way guide and clears IsDoingTask. It then dispatches on the
 * current task's lower-cased Condition, either talking or starting a battle with Param2.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class TaskTrigger : BaseTriggerItem
{
	public bool IsDoingTask
	{
		get
		{
			return this.m_IsDoingTask;
		}
		set
		{
			this.m_IsDoingTask = value;
		}
	}

	protected override void _ExeUpdate()
	{
		if (this._triggerID == 0)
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
		// IsDoingTask acts as a one-shot arm, and it is cleared only when a current task exists.
		if (!this.m_IsDoingTask)
		{
			return;
		}
		WayGuideManangerN.Instance.End();
		if (UIDataMgr.Ins.TaskBusinessData.CurrentTask != null && this.m_IsDoingTask)
		{
			this.m_IsDoingTask = false;
			string text = UIDataMgr.Ins.TaskBusinessData.CurrentTask.Condition.ToLower();
			switch (text)
			{
			case "talk":
				UIDataMgr.Ins.TaskBusinessData.DoTalk(UIDataMgr.Ins.TaskBusinessData.CurrentTask.Param2);
				break;
			case "battle":
				// Param2 is parsed as an unsigned number here, and Convert.ToUInt32 throws on text
				// that is not a valid number.
				UIDataMgr.Ins.TaskBusinessData.DoBattle(Convert.ToUInt32(UIDataMgr.Ins.TaskBusinessData.CurrentTask.Param2));
				break;
			case "hero":
				break;
			case "herostar":
				break;
			case "herobreak":
				break;
			case "HeroLevel":
				break;
			case "GodLevel":
				break;
			case "SkillLevel":
				break;
			case "SpiritNum":
				break;
			case "AthleticsNum":
				break;
			case "TowerLevel":
				break;
			case "TowerNum":
				break;
			}
		}
	}

	private float _startTime;

	private bool m_IsDoingTask;
}
