/*
 * Transfer trigger whose event runs only when the way guide is active and not waiting. Without an
 * active task way guide it opens the map window; with one, it requests a transfer to the space's
 * registered transfer trigger. It then hooks the map window's hide callback to _OnHide and runs
 * any pending way-guide BackEvent once.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TransTriggerItem : BaseTriggerItem
{
	public static TransTriggerItem Get(GameObject go)
	{
		TransTriggerItem transTriggerItem = go.transform.GetComponent<TransTriggerItem>();
		if (transTriggerItem == null)
		{
			transTriggerItem = go.AddComponent<TransTriggerItem>();
		}
		return transTriggerItem;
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
		if (!TaskWayGuideMananger.Instance.IsActive())
		{
			AllWndInstance.Instance.MainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Map);
		}
		else
		{
			// The space ID is the task target ID divided by 10000; for example, target 1020003
			// gives space 102. A space with no registered transfer trigger yields trigger 0.
			uint transTrigger = SpaceGateWaymanager.Instance.GetTransTrigger((int)(TaskWayGuideMananger.Instance.GetTargetId() / 10000UL));
			PlayerClientCellInvoker.TransSpace(Player.LocalPlayer, transTrigger);
		}
		if (AllWndInstance.Instance.MapWndInstance.Comp != null)
		{
			// Replaces any earlier OnHide handler rather than adding to it; _OnHide clears it
			// again after use.
			AllWndInstance.Instance.MapWndInstance.Comp.OnHide = new UIDelegate.Dele(this._OnHide);
		}
		if (WayGuideManangerN.Instance.BackEvent != null)
		{
			WayGuideManangerN.Instance.BackEvent();
			WayGuideManangerN.Instance.BackEvent = null;
		}
	}

	public void BeginHeroShowEffect()
	{
		GameObject teleportEffect = ResourceMoudle.LoadGameObject("Effect_ChuanSongTeXiao", ResType.T_SkillEffect);
		teleportEffect.SetActive(true);
		teleportEffect.transform.localPosition = cCharacterManager.Player.RootPosition;
	}

	/// <summary>
	/// Ends the guide and starts its wait, so the base update does not fire again as soon as the
	/// map closes, then resets the local flag.
	/// </summary>
	private void _OnHide()
	{
		WayGuideManangerN.Instance.End();
		WayGuideManangerN.Instance.StartWait();
		this._isWaiting = false;
		if (AllWndInstance.Instance.MapWndInstance.Comp != null)
		{
			AllWndInstance.Instance.MapWndInstance.Comp.OnHide = null;
		}
	}
}
