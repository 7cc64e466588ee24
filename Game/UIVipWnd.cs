/// <summary>
/// Hosts the VIP panel in a window controller and answers whether free VIP rewards are still
/// unclaimed. AddReference takes the UIVipComponent on the "Anchors" child, adding one if none
/// exists, and registers it as a sub-panel. The three checks walk VipDatas. A level counts as
/// claimable when the player's level is at least that level and its bit 1 &lt;&lt; level in
/// VipFreeRewardFlag is clear. The left and right variants only consider levels below or above the
/// selected level, which is 0 before AddReference. Example: player level 2, flag 0b011, selection 3
/// → bit 2 is clear, so the left check returns true.
/// </summary>
public class UIVipWnd : ViewController
{
	private UIVipComponent _comp;
	public UIVipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{

	}

    public UIVipComponent Comp{get{return _comp;}}
	public override void Open()
	{
		base.Open();
	}

	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIVipComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIVipComponent>();
		}

		this.AddSubPanel(_comp);
	}

	public bool HaveFreeVipRewardToGet()
	{
		var vipLevel = Player.LocalPlayer.Property.VIPLevel.Value;
		var rewardGotFlag = Player.LocalPlayer.Property.VipFreeRewardFlag.Value;

		for (int i = 0; i < UIDataMgr.Ins.UIChargeData.VipDatas.Count; ++i)
		{
			var data = UIDataMgr.Ins.UIChargeData.VipDatas[i];
			var flag = 1 << data.VIPLevel;

			if (vipLevel >= data.VIPLevel)
			{
				if ((rewardGotFlag & flag) != flag)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool HaveLeftFreeVipRewardToGet()
	{
		int curLevel = 0;
		if (_comp == null)
		{
			curLevel = 0;
		}
		else
		{
			curLevel = _comp.SelectedVipLevel;
		}
		var vipLevel = Player.LocalPlayer.Property.VIPLevel.Value;
		var rewardGotFlag = Player.LocalPlayer.Property.VipFreeRewardFlag.Value;

		for (int i = 0; i < UIDataMgr.Ins.UIChargeData.VipDatas.Count; ++i)
		{
			var data = UIDataMgr.Ins.UIChargeData.VipDatas[i];
			if (curLevel > data.VIPLevel)
			{
				var flag = 1 << data.VIPLevel;
				if (vipLevel >= data.VIPLevel)
				{
					if ((rewardGotFlag & flag) != flag)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	public bool HaveRightFreeVipRewardToGet()
	{
		int curLevel = 0;
		if (_comp == null)
		{
			curLevel = 0;
		}
		else
		{
			curLevel = _comp.SelectedVipLevel;
		}
		var vipLevel = Player.LocalPlayer.Property.VIPLevel.Value;
		var rewardGotFlag = Player.LocalPlayer.Property.VipFreeRewardFlag.Value;

		for (int i = 0; i < UIDataMgr.Ins.UIChargeData.VipDatas.Count; ++i)
		{
			var data = UIDataMgr.Ins.UIChargeData.VipDatas[i];
			if (curLevel < data.VIPLevel)
			{
				var flag = 1 << data.VIPLevel;
				if (vipLevel >= data.VIPLevel)
				{
					if ((rewardGotFlag & flag) != flag)
					{
						return true;
					}
				}
			}
		}
		return false;
	}
}
