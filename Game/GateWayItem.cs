/*
 * Gateway trigger: when the master enters its area, it ends the way guide, flags a gateway
 * transfer and requests a space transfer to the ID held in the trigger data's MonsterID field.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class GateWayItem : BaseTriggerItem
{
	public static GateWayItem Get(GameObject go)
	{
		GateWayItem gateWayItem = go.transform.GetComponent<GateWayItem>();
		if (gateWayItem == null)
		{
			gateWayItem = go.AddComponent<GateWayItem>();
		}
		return gateWayItem;
	}

	protected override void _ExeUpdate()
	{
		if (this._triggerID == 0)
		{
			return;
		}
		if (!this._IsInArea())
		{
			this._isWaiting = false;
			return;
		}
		// _isWaiting latches after one request and clears only on leaving the area, so staying
		// inside sends a single transfer.
		if (this._isWaiting)
		{
			return;
		}
		this._isWaiting = true;
		WayGuideManangerN.Instance.End();
		TaskWayGuideMananger.Instance.IsGateWayTransSpace = true;
		PlayerClientCellInvoker.TransSpace(Player.LocalPlayer, (uint)this._data.MonsterID);
	}
}
