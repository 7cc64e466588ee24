/// <summary>
/// Window controller for the purchase dialog, plus entry checks that other code calls before
/// opening it. AddReference finds or adds the UIBuyComponent on Anchors; SetData forwards to that
/// component and does nothing before AddReference has run. With the default -1, TryBuyTiLi opens
/// the dialog only when Tili is below 500; with a cost, it opens the dialog only when Tili minus
/// the cost is negative, returning true only then. TryBuyChallengeNum acts only at zero and turns
/// away type 3 missions with a notice. TryBuyTelvarelLi opens a confirm tip whose OK handler
/// rechecks the TelvarelLi maximum, the cap and YuanBao before calling ReqBuyGVECount.
/// </summary>
public class UIBuyWnd : ViewController
{
    private UIBuyComponent _comp = null;

	public UIBuyWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{
	}

    public UIBuyComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBuyComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBuyComponent>();
        }
        AddSubPanel(Comp);
    }

    public void SetData(BuyTypeEnum type, int missionId = 0)
    {
        if (_comp != null)
        {
            _comp.SetData(type, missionId);
        }
    }

    /// <summary>
    /// 购买精力
    /// </summary>
    /// <returns></returns>
    public bool TryBuyTelvarelLi(int tiLi = -1)
    {
        if (UIDataMgr.Ins.SkyMonsterModel.VipMaxNum <= UIDataMgr.Ins.SkyMonsterModel.BuyCount)
        {
            UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(90112560), UIDataMgr.Ins.SkyMonsterModel.VipMaxNum, UIDataMgr.Ins.SkyMonsterModel.BuyCount));
            return false;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);
        CommonTipStruct tipStruct = new CommonTipStruct();
        tipStruct.OnOk = _OnOKCallBack;
        tipStruct.Content = string.Format(UICommon.GetTextName(90112490), UIDataMgr.Ins.SkyMonsterModel.VipMaxNum, UIDataMgr.Ins.SkyMonsterModel.BuyCount,
            UIDataMgr.Ins.SkyMonsterModel.BuyCost, ConstValue.TelvarelLiValuePer.Value);
        string content = string.Format("{0}\n{1}", UIDataMgr.Ins.SkyMonsterModel.RecoverPerValue, UIDataMgr.Ins.SkyMonsterModel.RecoverAllValue);
        AllWndInstance.Instance.ComTipIns.SetData(tipStruct, false, false, content);
        return false;
    }
    private void _OnOKCallBack()
    {
        if (ConstValue.TelvarelLiMax.Value <= Player.LocalPlayer.TelvarelLi)
        {
            UICommon.ShowMessage(90112520);
        }
        else if (UIDataMgr.Ins.SkyMonsterModel.VipMaxNum <= UIDataMgr.Ins.SkyMonsterModel.BuyCount)
        {
            UICommon.ShowMessage(294);
        }
        else if (Player.LocalPlayer.YuanBao < UIDataMgr.Ins.SkyMonsterModel.BuyCost)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(15038));
            return;
        }
        else
        {
            UIDataMgr.Ins.SkyMonsterModel.ReqBuyGVECount();
        }
    }

    /// <summary>
    /// 购买体力
    /// </summary>
    /// <returns></returns>
    public bool TryBuyTiLi(int tiLi = -1)
    {
        if (tiLi == -1)
        {
            if (Player.LocalPlayer.Tili >= 500)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90021040));
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Buy);
                AllWndInstance.Instance.BuyWndInstance.SetData(BuyTypeEnum.BuyTiLi, 0);
            }
            return false;
        }
        if (Player.LocalPlayer.Tili - tiLi < 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Buy);
            AllWndInstance.Instance.BuyWndInstance.SetData(BuyTypeEnum.BuyTiLi, 0);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 购买挑战次数
    /// </summary>
    /// <returns></returns>
    public bool TryBuyChallengeNum(int challengeNum, int missionId)
    {
        if (challengeNum == 0)
        {
            if (MissionDataManager.Instance.GetData((uint)missionId).Type == 3)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(77258));
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Buy);
                AllWndInstance.Instance.BuyWndInstance.SetData(BuyTypeEnum.BuyChallengeNum, missionId);
            }
            return true;
        }
        return false;
    }
}
