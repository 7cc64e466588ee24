/*
 * Trigger whose event, when the way guide is active and not waiting, clears
 * MasterShowMgr.WayGuideIng and starts the cover's flow-in if the cover is open. It then ends the
 * way guide and opens the master show window half a second later.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MasterShowTriggerItem : BaseTriggerItem
{
	public static MasterShowTriggerItem Get(GameObject go)
	{
		MasterShowTriggerItem masterShowTriggerItem = go.transform.GetComponent<MasterShowTriggerItem>();
		if (masterShowTriggerItem == null)
		{
			masterShowTriggerItem = go.AddComponent<MasterShowTriggerItem>();
		}
		return masterShowTriggerItem;
	}

	protected override void _DoEvent()
	{
		base._DoEvent();
		if (!WayGuideManangerN.Instance.IsActive())
		{
			return;
		}
		if (WayGuideManangerN.Instance.IsWait())
		{
			return;
		}
		MasterShowMgr.WayGuideIng = false;
		if (AllWndInstance.Instance.CoverInstance.IsOpen())
		{
			AllWndInstance.Instance.CoverInstance.HudComp.FlowInStart(0.5f, 0f);
		}
		// Invoke finds _OpenWnd by its name string after 0.5 s, so renaming that method breaks
		// this call without a compile error.
		base.Invoke("_OpenWnd", 0.5f);
		WayGuideManangerN.Instance.End();
	}

	private void _OpenWnd()
	{
		AllWndInstance.Instance.MainWndInstance.Comp.OpenUIMasterShow();
	}
}
