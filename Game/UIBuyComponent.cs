/*
 * Fills and drives a purchase dialog for either TiLi or a mission's challenge count. SetData finds
 * the purchase cap from the VIP row for the player's level, the count already bought, and the
 * YuanBao cost of the next purchase from a cost table, then writes them into labels.
 * _BuyBtnOnClick checks those same stored fields before sending the request. AddReference has to
 * run before SetData, because SetData writes through the cached references. After a request is
 * sent, the dialog stays open until the registered OnCloseWnd callback closes it.
 */
using UnityEngine;

public class UIBuyComponent : BaseSubPanelComp
{
    private UILabel _title;
    private GameObject _tiLiInfo;
    private GameObject _challengeNumInfo;
    private GameObject _backBtn;
    private GameObject _buyBtn;
    private GameObject _cancelBtn;

    /// <summary>
    /// Set by SetData and read again by _BuyBtnOnClick; _maxBuyCount also keeps its previous value
    /// when no VIP row matches the player's level.
    /// </summary>
    private BuyTypeEnum _type;
    private int _buyCost;
    private int _missionId;
    private int _buyCount;
    private int _maxBuyCount;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        // Each path must exist under this transform; Find returns null for a missing child, and
        // calling GetComponent or gameObject on it throws.
        _title = transform.Find("AnchorCenter/Title/LabelTitle").GetComponent<UILabel>();

        _tiLiInfo = transform.Find("AnchorCenter/TiLiInfo").gameObject;
        _challengeNumInfo = transform.Find("AnchorCenter/ChallengeNumInfo").gameObject;
        _backBtn = transform.Find("AnchorCenter/BackBtn").gameObject;
        _buyBtn = transform.Find("AnchorCenter/BuyBtn").gameObject;
        _cancelBtn = transform.Find("AnchorCenter/CancelBtn").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        // The back button, the Shader backdrop and the cancel button all close the window through
        // the same handler.
        UIEventListener.Get(transform.Find("Shader").gameObject).onClick = _BackBtnOnClick;
        UIEventListener.Get(_buyBtn).onClick = _BuyBtnOnClick;
        UIEventListener.Get(_cancelBtn).onClick = _BackBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(BuyTypeEnum type, int missionId)
    {
        _type = type;
        string info = string.Empty;
        switch (type)
        {
            case BuyTypeEnum.BuyTiLi:
                {
                    _title.text = _GetTextName(473);

                    _tiLiInfo.SetActive(true);
                    _challengeNumInfo.SetActive(false);

                    // Linear scan for the VIP row whose level equals the player's current VIP
                    // level; its TiLiBuy becomes the cap.
                    for (int i = 0; i < ViSealedXMLDB<VIPDatalist>.GetData(0).list.Count; i++)
                    {
                        VIPData data = ViSealedXMLDB<VIPDatalist>.GetData(0).list[i];
                        if (data.VIPLevel == Player.LocalPlayer.Property.VIPLevel.Value)
                        {
                            _maxBuyCount = data.TiLiBuy;
                            break;
                        }
                    }
                    // The count already bought comes from the TiLi recover control property.
                    _buyCount = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TILI_RECOVER).BuyCount;

                    // Only the first cost row with ID 1 is used; the outer break ends the scan
                    // once it is handled.
                    for (int i = 0; i < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; i++)
                    {
                        CostData data = ViSealedXMLDB<CostDatalist>.GetData(0).list[i];
                        if (data.ID == 1/*体力购买花费表ID*/)
                        {
                            int nextBuyNum = 0;
                            // The next purchase number is clamped to the table length, so
                            // purchases beyond the last tier cost the last tier. Example: 5 tiers
                            // and 7 bought gives nextBuyNum 5, not 8.
                            if (_buyCount + 1 > data.NumCostDatas.Count)
                            {
                                nextBuyNum = data.NumCostDatas.Count;
                            }
                            else
                            {
                                nextBuyNum = _buyCount + 1;
                            }

                            // If no entry has Num equal to nextBuyNum, _buyCost keeps its previous value.
                            for (int index = 0; index < data.NumCostDatas.Count; index++)
                            {
                                if (data.NumCostDatas[index].Num == nextBuyNum)
                                {
                                    _buyCost = data.NumCostDatas[index].Cost;
                                    break;
                                }
                            }
                            break;
                        }
                    }

                    _tiLiInfo.transform.Find("Left").GetComponent<UILabel>().text = _GetTextName(77293);
                    _tiLiInfo.transform.Find("YuanBaoValue").GetComponent<UILabel>().text = _buyCost.ToString();
                    _tiLiInfo.transform.Find("Right").GetComponent<UILabel>().text = _GetTextName(77292);
                    _tiLiInfo.transform.Find("TiLiValue").GetComponent<UILabel>().text = ConstValue.TiliBuyGetValue.Value.ToString();

                    // The footer shows remaining purchases and then the cap: a cap of 6 with 2
                    // bought formats as 4 and 6.
                    transform.Find("AnchorCenter/Down").GetComponent<UILabel>().text = string.Format(_GetTextName(77291), _maxBuyCount - _buyCount, _maxBuyCount);
                }
                break;
            case BuyTypeEnum.BuyChallengeNum:
                {
                    // _missionId is stored only in this branch, because _BuyBtnOnClick sends it
                    // with the challenge purchase.
                    _missionId = missionId;
                    _title.text = _GetTextName(474);

                    _challengeNumInfo.SetActive(true);
                    _tiLiInfo.SetActive(false);

                    // Missions of type 2 use the TelvarelYingBuy cap and cost table 3; all others use
                    // EMengBuy and table 12.
                    bool isJieBiao = MissionDataManager.Instance.GetData((uint)_missionId).Type == 2;
                    for (int i = 0; i < ViSealedXMLDB<VIPDatalist>.GetData(0).list.Count; i++)
                    {
                        VIPData data = ViSealedXMLDB<VIPDatalist>.GetData(0).list[i];
                        if (data.VIPLevel == Player.LocalPlayer.Property.VIPLevel.Value)
                        {
                            _maxBuyCount = (isJieBiao ? data.TelvarelYingBuy : data.EMengBuy);
                            break;
                        }
                    }
                    // The bought count is read from the player's mission list, keyed by the
                    // mission id wrapped as ViStreamInt32.
                    _buyCount = (int)Player.LocalPlayer.Property.MissionList.Array[new ViStreamInt32(missionId)].Property.BuyCount;

                    for (int i = 0; i < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; i++)
                    {
                        CostData data = ViSealedXMLDB<CostDatalist>.GetData(0).list[i];
                        if (data.ID == (isJieBiao ? 3 : 12)/*购买挑战次数花费表ID*/)
                        {
                            int nextBuyNum = 0;
                            // Uses the same clamping as the TiLi branch: with 3 tiers and 4
                            // bought, nextBuyNum is 3.
                            if (_buyCount + 1 > data.NumCostDatas.Count)
                            {
                                nextBuyNum = data.NumCostDatas.Count;
                            }
                            else
                            {
                                nextBuyNum = _buyCount + 1;
                            }

                            for (int index = 0; index < data.NumCostDatas.Count; index++)
                            {
                                if (data.NumCostDatas[index].Num == nextBuyNum)
                                {
                                    _buyCost = data.NumCostDatas[index].Cost;
                                    break;
                                }
                            }
                            break;
                        }
                    }

                    _challengeNumInfo.transform.Find("Left").GetComponent<UILabel>().text = _GetTextName(77293);
                    _challengeNumInfo.transform.Find("YuanBaoValue").GetComponent<UILabel>().text = _buyCost.ToString();
                    _challengeNumInfo.transform.Find("Right").GetComponent<UILabel>().text = _GetTextName(77290);
                    transform.Find("AnchorCenter/Down").GetComponent<UILabel>().text = string.Format(_GetTextName(77289), _maxBuyCount - _buyCount, _maxBuyCount);
                }
                break;
        }

        // The button is greyed on exact equality with the cap, the same test _BuyBtnOnClick uses
        // to refuse a purchase.
        if (_buyCount == _maxBuyCount)
        {
            _buyBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuHui";
        }
    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Destroys the resident WND_Buy window; every close path in this class passes true here.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Buy, true);
    }

    private void _BuyBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1f);

        // The checks run in order: cap reached first, then YuanBao balance. Each one shows a
        // notice and returns without sending a request.
        if (_buyCount == _maxBuyCount)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77288));
            return;
        }

        if (_buyCost > Player.LocalPlayer.YuanBao)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(287));
            return;
        }

        // Both handled types clear this flag, so the window stays open until OnCloseWnd runs; only
        // a type that matches no case closes it at once.
        bool shouldDeActiveBuyWnd = true;
        switch (_type)
        {
            case BuyTypeEnum.BuyTiLi:
                {
                    shouldDeActiveBuyWnd = false;
                    // OnCloseWnd is registered before BuyTili is sent, so the callback is already
                    // in place when the reply is handled.
                    UIDataMgr.Ins.RegisterForConfirmUI(CloseWndType.WaitResValueList, OnCloseWnd);
                    PlayerClientCellInvoker.BuyTili(Player.LocalPlayer);
                }
                break;
            case BuyTypeEnum.BuyChallengeNum:
                {
                    shouldDeActiveBuyWnd = false;
                    UIDataMgr.Ins.RegisterForConfirmUI(CloseWndType.WaitMissionList, OnCloseWnd);
                    PlayerClientCellInvoker.BuyEliteCount(Player.LocalPlayer, (uint)_missionId);
                    // The task window is told about the purchase right after the request is sent,
                    // and only if that window is open.
                    if (AllWndInstance.Instance.TaskWndInstance.IsOpen())
                    {
                        AllWndInstance.Instance.TaskWndInstance.BuyChallengeNumOver();
                    }
                }
                break;
        }

        if (shouldDeActiveBuyWnd)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Buy, true);
        }
    }

    private void OnCloseWnd()
    {
        // This guard skips the destroy call when the window has already been closed, for example
        // by the back button.
        if (AllWndInstance.Instance.BuyWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Buy, true);
        }
    }
}
