/*
 * First-charge reward panel with two tiers. Tier data comes from ChargeDatas keys 1 and 2, which
 * map to FirstRechargeFlag bit indexes 0 and 1. _Init lays out each tier's reward items and sets
 * each claim button to not claimable, claimable or claimed. A callback on FirstRechargeFlag
 * re-evaluates both buttons whenever the flag changes. Claim clicks read the cached state: locked
 * or claimed tiers show a notice, and a claimable tier sends GainFirstRecharge with its index.
 */
using UnityEngine;

public class UIFirstChargeComponent : BaseSubPanelComp
{
    public GameObject backBtn;
    public GameObject shader;
    public GameObject chargeBtn;
    
    public GameObject one;
    public GameObject oneGetBtn;   
    public GameObject two;
    public GameObject twoGetBtn;

    public UISprite sp;

    /// <summary>
    /// Cached per tier by _SetGetBtnState and read by the claim click handlers.
    /// </summary>
    enum GetState
    {
        Type_CanNotGet,//不可领取
        Type_CanGet,//可领取
        Type_Got//已经领取
    }

    #region Data
    GetState _oneGetState;
    GetState _twoGetState;
    /// <summary>
    /// Handle used to attach to, and later detach from, FirstRechargeFlag change notifications.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _firstRechargeFlagCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    #endregion

    #region life
    public override void Show()
    {
        base.Show();      
    }

    public override void Hide()
    {
        base.Hide();
    }


    #endregion

    public override void AddReference()
    {
        base.AddReference();
        // Marks the panel as seen. The setter also refreshes the corner mark, so
        // GetFirstChargeCornerMaskState no longer short-circuits to true.
        UIDataMgr.Ins.UIChargeData.FirstOpen = false;
        chargeBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77166);
        // The banner sprite depends on ConstValue.GameIPFlag: value 1 picks one sprite, anything
        // else the other.
        sp.spriteName = ConstValue.GameIPFlag.Value == 1 ? "LingXiZi" : "LingXiZi_1";
        _Init();        
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(backBtn).onClick = _BackBtnOnClick;
        // Clicking the backdrop closes the panel the same way as the back button.
        UIEventListener.Get(shader).onClick = _BackBtnOnClick;
        UIEventListener.Get(chargeBtn).onClick = _ChargeBtnOnClick;

        UIEventListener.Get(oneGetBtn).onClick = _OneGetBtnOnClick;
        UIEventListener.Get(twoGetBtn).onClick = _TwoGetBtnOnClick;

        // Every change to FirstRechargeFlag from here on runs _OnFirstRechargeFlagCallBack.
        Player.LocalPlayer.Property.FirstRechargeFlag.CallbackList.Attach(_firstRechargeFlagCallBack, _OnFirstRechargeFlagCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Ends the flag subscription made in AddEventListener.
        _firstRechargeFlagCallBack.End();
    }

    void _OnFirstRechargeFlagCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eFirstCharge);
        // Same evaluation as _Init, repeated so a claim that sets a bit updates the button without
        // reopening the panel.
        _SetGetBtnState(oneGetBtn, UIDataMgr.Ins.UIChargeData.ChargeDatas[1], 0, ref _oneGetState, (Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_ALL_RECHARGE) >= UIDataMgr.Ins.UIChargeData.ChargeDatas[1].ChargeNum));
        _SetGetBtnState(twoGetBtn, UIDataMgr.Ins.UIChargeData.ChargeDatas[2], 1, ref _twoGetState, (Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_ALL_RECHARGE) >= UIDataMgr.Ins.UIChargeData.ChargeDatas[2].ChargeNum));
        // Also keeps the main window's recharge button in step, but only while that window is
        // open.
        if (AllWndInstance.Instance.MainWndInstance.IsOpen())
        {
            AllWndInstance.Instance.MainWndInstance.Comp.SetRechargeBtnState();
        }
    }

    void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UIFirstCharge, true);   
    }    

    void _Init()
    {
        // Each tier fills its own container: tier 1 goes into one and tier 2 into two.
        _FillItems(UIDataMgr.Ins.UIChargeData.ChargeDatas[1], one);
        _SetGetBtnState(oneGetBtn, UIDataMgr.Ins.UIChargeData.ChargeDatas[1], 0, ref _oneGetState, (Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_ALL_RECHARGE) >= UIDataMgr.Ins.UIChargeData.ChargeDatas[1].ChargeNum));

        _FillItems(UIDataMgr.Ins.UIChargeData.ChargeDatas[2], two);
        _SetGetBtnState(twoGetBtn, UIDataMgr.Ins.UIChargeData.ChargeDatas[2], 1, ref _twoGetState, (Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_ALL_RECHARGE) >= UIDataMgr.Ins.UIChargeData.ChargeDatas[2].ChargeNum));
    }

    void _FillItems(ChargeData data, GameObject parent)
    {
        // Looks up the reward by the tier's Reward ID. When no entry matches, the tier shows no
        // items.
        RewardData rewardData = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Find((RewardData r) => { return r.ID == data.Reward; });
        if (rewardData != null)
        {
            for (int i = 0; i < rewardData.Items.Count; i++)
            {
                // Items are placed 100 units apart along x at 0.7 scale; the third item sits at x
                // = 200.
                GameObject go = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(rewardData.Items[i]),
                    Vector3.one * 0.7f, Vector3.zero + new Vector3(i * 100, 0f, 0f), parent.transform, 0, 0, false,
                    string.Empty, string.Empty, string.Empty, rewardData.Items[i].Num.ToString());
                // Items of type 106 get _EquipInfoOnClick; all others open the item detail window.
                if (rewardData.Items[i].Type == 106)
                {
                    UIEventListener.Get(go).onClick = _EquipInfoOnClick;
                }
                else
                {
                    UIEventListener.Get(go).onClick = _ItemInfoOnClick;
                }
            }
        }
    }

    void _SetGetBtnState(GameObject btn, ChargeData data, int index, ref GetState state, bool chargeEnough)
    {
        UISprite sprite = btn.transform.Find("Background").GetComponent<UISprite>();
        UILabel lab = btn.transform.Find("Label").GetComponent<UILabel>();

        if (chargeEnough)
        {
            // index selects the flag bit. Index 1 gives mask 2; with flag 3, 3 & 2 == 2, so the
            // tier counts as claimed.
            int rewardMask = 1 << index;
            if ((Player.LocalPlayer.Property.FirstRechargeFlag.Value & rewardMask) == rewardMask)
            {
                state = GetState.Type_Got;
                sprite.spriteName = "AnNiuHui";
                lab.text = _GetTextName(461);
                UICommon.SetLabEffectByType(lab, LabType.GreyButton);
            }
            else
            {
                state = GetState.Type_CanGet;
                sprite.spriteName = "LingQuAnNiu";
                lab.text = _GetTextName(458);
                UICommon.SetLabEffectByType(lab, LabType.Button);
            }
        }
        else
        {
            // Not enough recharge means not claimable, whatever the flag bits say.
            state = GetState.Type_CanNotGet;
            sprite.spriteName = "AnNiuHui";
            lab.text = _GetTextName(458);
            UICommon.SetLabEffectByType(lab, LabType.GreyButton);
        }
    }

    void _EquipInfoOnClick(GameObject go)
    {
    }

    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        // The item detail window is activated first, then given this item's template data and
        // transform.
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }
    
    void _ChargeBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();        
        // Switches this window's controller to the recharge child window.
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Recharge);
    }

    void _OneGetBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Uses the state cached at the last evaluation, not a fresh check of the flag.
        switch (_oneGetState)
        {
            case GetState.Type_CanNotGet:
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77165));
                break;
            case GetState.Type_Got:
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(461));
                break;
            default:
                // Only sends the claim request. The button changes state when FirstRechargeFlag
                // changes and the callback runs.
                PlayerClientCellInvoker.GainFirstRecharge(Player.LocalPlayer, 0);
                break;
        }
    }

    void _TwoGetBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Mirrors _OneGetBtnOnClick for the second tier, which uses index 1.
        switch (_twoGetState)
        {
            case GetState.Type_CanNotGet:
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77165));
                break;
            case GetState.Type_Got:
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(461));
                break;
            default:
                PlayerClientCellInvoker.GainFirstRecharge(Player.LocalPlayer, 1);
                break;
        }
    }
}
