/*
 * Trigger for the treasure-dig activity. It needs a trigger ID from SetData and a type from
 * SetDigTriggerData. Each frame it holds off for one second after a dig-space transfer; then, when
 * the master is in the area and the player is idle, it turns the way guide off and acts once
 * according to the type. Publisher and EliteMonster open an NPC dialog, while Dig starts the dig
 * animation and a two-second timer whose callback sends the dig request. Each branch resets the
 * type to None, so the trigger fires once per SetDigTriggerData call.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class DigTreasureTriggerItem : BaseTriggerItem
{
	public static DigTreasureTriggerItem Get(GameObject go)
	{
		DigTreasureTriggerItem digTreasureTriggerItem = go.transform.GetComponent<DigTreasureTriggerItem>();
		if (digTreasureTriggerItem == null)
		{
			digTreasureTriggerItem = go.AddComponent<DigTreasureTriggerItem>();
		}
		return digTreasureTriggerItem;
	}

	public void SetDigTriggerData(DigTreasureTriggerItem.DigTreasureTriggerType type, int eliteID)
	{
		this._triggerType = type;
		this._eliteID = eliteID;
	}

	protected override void _ExeUpdate()
	{
		if (this._triggerID == 0)
		{
			return;
		}
		if (this._triggerType == DigTreasureTriggerItem.DigTreasureTriggerType.None)
		{
			return;
		}
		// A _startTime of zero means no transfer delay is running; the first frame after a
		// dig-space transfer records the time and suspends the way guide.
		if (LingZangMgr.Instance.IsDigTransSpace && this._startTime == 0f)
		{
			this._startTime = Time.time;
			WayGuideManangerN.Instance.SetActive(false);
		}
		if (this._startTime > 0f)
		{
			// Example: a transfer seen at Time.time 10.0 makes frames up to 10.99 return here. The
			// first frame at 11.0 or later clears the flag and reactivates the way guide.
			if (Time.time - this._startTime < 1f)
			{
				return;
			}
			this._startTime = 0f;
			WayGuideManangerN.Instance.SetActive(true);
			LingZangMgr.Instance.IsDigTransSpace = false;
		}
		if (!this._IsInArea())
		{
			return;
		}
		if (!this._IsIdle())
		{
			return;
		}
		WayGuideManangerN.Instance.SetActive(false);
		if (this._triggerType == DigTreasureTriggerItem.DigTreasureTriggerType.Publisher)
		{
			UIFrameCheck.EnableUICamera(true);
			this._triggerType = DigTreasureTriggerItem.DigTreasureTriggerType.None;
			InteractionModel lingZangNpcStatus = LingZangMgr.Instance.GetLingZangNpcStatus();
			InteractionManager.NPC.OpenDilogWin(lingZangNpcStatus);
			NotifyCenter.FireEvent(IEventType.MoveToTrans);
		}
		else if (this._triggerType == DigTreasureTriggerItem.DigTreasureTriggerType.EliteMonster)
		{
			UIFrameCheck.EnableUICamera(true);
			this._triggerType = DigTreasureTriggerItem.DigTreasureTriggerType.None;
			InteractionModel treasureEliteStatus = LingZangMgr.Instance.GetTreasureEliteStatus(this._eliteID);
			InteractionManager.NPC.OpenDilogWin(treasureEliteStatus);
		}
		else if (this._triggerType == DigTreasureTriggerItem.DigTreasureTriggerType.Dig)
		{
			this._triggerType = DigTreasureTriggerItem.DigTreasureTriggerType.None;
			// The dig only starts from BEGIN_DIG, and moving straight to IN_DIGGING keeps a later
			// Dig trigger from starting it again.
			if (LingZangMgr.Instance.CurDigState == LingZangMgr.CurDigStateType.BEGIN_DIG)
			{
				HayUtil.Debug.LogWarning("digging m_TreasureID#" + UIDataMgr.Ins.LingZang.CurTreasureProterty.TreasureID);
				LingZangMgr.Instance.CurDigState = LingZangMgr.CurDigStateType.IN_DIGGING;
				// Movement and the special action play only when the player is not riding; the
				// head bar indicator is shown either way.
				if (!cCharacterManager.Player.EquipRider)
				{
					PlayerClientCellInvoker.PlayMovment(Player.LocalPlayer, 1);
					HeroStruct data = ViSealedDB<HeroStruct>.GetData(cCharacterManager.Player.TemplateID);
					cCharacterManager.Player.PlaySpecialAction_AICommand(data.LingZangShow);
				}
				cCharacterManager.Player.RoleHeadbar.ShowWaBao(2);
				ViTimerInstance.SetTime(this._cdDigActionTimeNode, 2f, new ViTimeNode1.Callback(this.OnDigActionEnd));
				AllWndInstance.Instance.MainWndInstance.Comp.ShowTreasureMapInfo(UIDataMgr.Ins.LingZang.CurTreasureProterty);
			}
		}
		// Reached on every in-area, idle frame, even when the Dig branch did nothing because the
		// state was not BEGIN_DIG.
		LingZangMgr.Instance.CurTriggerType = DigTreasureTriggerItem.DigTreasureTriggerType.None;
	}

	/// <summary>
	/// Timer callback after two seconds: hides the head bar indicator and sends the dig request for
	/// whichever treasure ID is current at this moment.
	/// </summary>
	private void OnDigActionEnd(ViTimeNodeInterface node)
	{
		HayUtil.Debug.LogWarning("OnDigActionEnd");
		cCharacterManager.Player.RoleHeadbar.HideWaBao();
		PlayerClientCellInvoker.DigTreasure(Player.LocalPlayer, UIDataMgr.Ins.LingZang.CurTreasureProterty.TreasureID);
	}

	private float _startTime;

	private DigTreasureTriggerItem.DigTreasureTriggerType _triggerType;

	private int _eliteID;

	private ViTimeNode1 _cdDigActionTimeNode = new ViTimeNode1();

	public enum DigTreasureTriggerType
	{
		None,
		Dig,
		Publisher,
		EliteMonster
	}
}
