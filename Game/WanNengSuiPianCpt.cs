/*
 * A sub-panel that exchanges the pieces a player holds for the current hero's chips. AddReference
 * runs Init to set the labels and click handlers, then FillContent. FillContent rebuilds the list
 * of usable held pieces and selects one, draws the piece and chip icons, and updates the chip
 * progress bar. The one and ten buttons send an exchange request. Every item-list change calls
 * back into FillContent and replays the effect. Shared flags govern the flow: IsControl blocks
 * input, IsCooling throttles clicks and _isUpDate delays the chip icon refresh after an exchange.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 万能碎片刷新
/// </summary>
public class WanNengSuiPianCpt : BaseSubPanelComp
{
    /// <summary>
    /// Toggled off and on after each item update so that its effect plays again.
    /// </summary>
    public GameObject _effectGo;
    public GameObject _oneBtn;              //消耗1个按钮
    public GameObject _tenBtn;              //消耗10个按钮
    public GameObject _closedBtn;           //关闭按钮
    public GameObject _touXiangGo;          //头像展示内部
    public GameObject _jinDuGo;             //进度条
    public UILabel _tipsLab;                //文本提示
    public UILabel _tittleLab;              //抬头
    public UILabel LblExp;
    public UISlider ExpSlider;
    /// <summary>
    /// The hero this panel works on, captured once in Init from the current hero info.
    /// </summary>
    private ReHero _heroData;

    /// <summary>
    /// Atlases cached for the piece icon, loaded on first use by the properties below and destroyed
    /// in OnDestroy.
    /// </summary>
    private UIAtlas greyAtlas;
    private UIAtlas normalAtlas;

    /// <summary>
    /// Index into _dataList of the selected piece; -1 means no held piece qualifies and the
    /// fallback row is shown instead.
    /// </summary>
    private int _curIndex = -1;
    /// <summary>
    /// True when the hero's rank is below the selected piece's MaxAvaliable. Together with IsTips
    /// it brings up a confirmation box before an exchange.
    /// </summary>
    private bool isHight;                                          //是否是最高阶段

    /// <summary>
    /// Rebuilt by GetCurData with every piece row usable at the hero's rank of which the player
    /// holds at least one.
    /// </summary>
    private List<AllRoundPieceData> _dataList = new List<AllRoundPieceData>();

    /// <summary>
    /// Set after an exchange request so that the next chip icon refresh waits 0.6 s.
    /// </summary>
    private bool _isUpDate = false;

    protected UIAtlas _greyAtlas
    {
        get
        {
            if (greyAtlas == null)
            {
                // The loaded object's UIAtlas is kept. The grey atlas goes on the piece icon when
                // none of that piece is held.
                greyAtlas = ResourceMoudle.LoadGameObject("UIItemGreyAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlas;
        }
    }

    protected UIAtlas _normalAtlas
    {
        get
        {
            if (normalAtlas == null)
            {
                normalAtlas = ResourceMoudle.LoadGameObject("UIItemAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return normalAtlas;
        }
    }

    /// <summary>
    /// Cleared when the fallback row is displayed. While it is false, exchange clicks show a
    /// message and paging does nothing, and nothing here sets it back to true.
    /// </summary>
    private bool IsControl = true;

    /// <summary>
    /// Throttles exchange clicks: each attempt clears it and SetStatue restores it 0.5 s later.
    /// </summary>
    private bool IsCooling = true;

    /// <summary>
    /// Labels and click handlers are set first, then the content, which depends on the _heroData
    /// that Init captured.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        Init();
        FillContent();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // Every change to the local player's item list triggers OnItemUpdateCallBack;
        // RemoveEventListener ends this subscription.
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_ItemUpdateCallBack, OnItemUpdateCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _ItemUpdateCallBack.End();
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Static, so once any confirmation box is accepted, later exchange clicks on every instance
    /// skip the prompt. Cancelling leaves it set.
    /// </summary>
    static bool IsTips = true;

    public override void Hide()
    {
        base.Hide();
    }

    #region 数据初始化

    void Init()
    {
        _effectGo.SetActive(false);
        _heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;

        //按钮文字
        UILabel oneLabel = GetElement<UILabel>(_oneBtn, "Label");
        oneLabel.text = _GetTextName(15675);
        UILabel tenLab = GetElement<UILabel>(_tenBtn, "Label");
        tenLab.text = _GetTextName(15676);

        _tipsLab.text = _GetTextName(15677);
        _tittleLab.text = _GetTextName(15678);

        UIEventListener.Get(_oneBtn).onClick = OnClickOneBtn;
        UIEventListener.Get(_tenBtn).onClick = OnClickTenBtn;
        UIEventListener.Get(_closedBtn).onClick = OnClosedBtn;
        // The Shader child closes the panel just like the close button.
        UIEventListener.Get(transform.Find("Shader").gameObject).onClick = OnClosedBtn;

        UIEventListener.Get(GetGo(_touXiangGo, "left")).onClick = OnClickLeftBtn;
        UIEventListener.Get(GetGo(_touXiangGo, "Right")).onClick = OnClickRightBtn;
    }

    void FillContent()
    {
        // Rebuilds the piece list before drawing, because FillTouXiang reads _curIndex and
        // _dataList.
        GetCurData(_heroData.Hero.HeroRankText);
        FillTouXiang();

        //经验文字部分
        ExpSlider.value = (float)_heroData.HadChipNum / _heroData.NeedChipNum;
        LblExp.text = string.Format("{0}/{1}", _heroData.HadChipNum, _heroData.NeedChipNum);
    }

    void FillTouXiang()
    {
        // No held piece qualifies, so this shows the first row usable at this rank together with
        // its held count, and blocks exchanging.
        if (_curIndex < 0)
        {
            IsControl = false;
            AllRoundPieceData _lindshiData = GetLinShiData(_heroData.Hero.HeroRankText);
            var _btveMp = GetGo(_touXiangGo, "WuPin1");

            int count = Player.LocalPlayer.GetItemCount(_lindshiData.ItemID);
            Transform icon = _btveMp.transform.Find("P_UIRoleItemIcon");
            icon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(_lindshiData.ItemID, 101), new Vector3(0.91f, 0.91f, 0.91f), Vector3.zero, _btveMp.transform, 0, 0, true, string.Empty, string.Empty, string.Empty, count.ToString(), icon == null ? null : icon.gameObject, false).transform;
        }
        else
        {
            var _bbveMp = GetGo(_touXiangGo, "WuPin1");
            int heldCount = Player.LocalPlayer.GetItemCount(_dataList[_curIndex].ItemID);
            Transform temIcon = _bbveMp.transform.Find("P_UIRoleItemIcon");
            temIcon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(_dataList[_curIndex].ItemID, 101), new Vector3(0.91f, 0.91f, 0.91f), Vector3.zero, _bbveMp.transform, 0, 0, true, string.Empty, string.Empty, string.Empty, heldCount.ToString(), temIcon == null ? null : temIcon.gameObject, false).transform;
            UIEventListener.Get(temIcon.gameObject).onClick = ItemInfoOnClick;
            UITexture tex = UIItemTempleteFactory.GetTexture(temIcon);
            ItemStruct item = GetItemStruct(_dataList[_curIndex].ItemID);
            if (item != null)
            {
                // A held count of 0 gets the grey atlas and any other count the normal one; the
                // atlas is set only when the item row exists.
                if (heldCount == 0)
                {
                    UIItemTempleteFactory.GetIcon(temIcon.gameObject).atlas = _greyAtlas;
                }
                else
                {
                    UIItemTempleteFactory.GetIcon(temIcon.gameObject).atlas = _normalAtlas;
                }
            }
            //判断是否最高阶段
            isHight = _heroData.Hero.HeroRankText < _dataList[_curIndex].MaxAvaliable ? true : false;
        }
        // After an exchange request the chip icon is redrawn 0.6 s later through Invoke; otherwise
        // it is redrawn at once.
        if (_isUpDate)
        {
            Invoke("UpDateIcon", 0.6f);
        }
        else
        {
            UpDateIcon();
        }
    }

    void UpDateIcon()
    {
        // Reset first, so later refreshes draw immediately until the next exchange sets it again.
        _isUpDate = false;

        Transform icon = null;
        var _temlateGo = GetGo(_touXiangGo, "WuPin2");
        icon = _temlateGo.transform.Find("P_UIRoleItemIcon");
        icon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(_heroData.Hero.ChipID.Value, 101), new Vector3(0.91f, 0.91f, 0.91f), Vector3.zero, _temlateGo.transform, 0, 0, true, string.Empty, string.Empty, string.Empty, _heroData.HadChipNum.ToString(), icon == null ? null : icon.gameObject, false).transform;
        UIEventListener.Get(icon.gameObject).onClick = ItemInfoOnClick;
        UITexture tex = UIItemTempleteFactory.GetTexture(icon);
        ItemStruct item = GetItemStruct(_heroData.Hero.ChipID.Value);
        if (item != null)
        {
            // With no chips held the texture is loaded through the overload that passes false;
            // otherwise the default call is used.
            if (_heroData.HadChipNum == 0)
            {
                UICommon.GetTextureByName(tex, item.m_Icon, false);
            }
            else
            {
                UICommon.GetTextureByName(tex, item.m_Icon);
            }
        }
    }

    void GetCurData(int rank)
    {
        // If the selected piece is no longer held, the selection is dropped. The rebuild below
        // then resets it to 0 whenever any piece remains, so every rebuild selects the first
        // entry.
        if (_curIndex >= 0)
        {
            //取消链接
            int count = Player.LocalPlayer.GetItemCount(_dataList[_curIndex].ItemID);
            if (count == 0)
            {
                _curIndex = -1;
            }
        }
        _dataList.Clear();
        AllRoundPieceData dataItem = null;
        int heldCount = 0;
        bool isFirst = true;
        // Rows are probed by ID from 1 up to the row count, so only IDs in that range are
        // considered.
        for (int i = 0; i < ViSealedXMLHashDB<AllRoundPieceData, AllRoundPieceDataCollect>.Datas.Count; i++)
        {
            if (ViSealedXMLHashDB<AllRoundPieceData, AllRoundPieceDataCollect>.HasData(i + 1))
            {
                dataItem = ViSealedXMLHashDB<AllRoundPieceData, AllRoundPieceDataCollect>.GetData(i + 1);
                // A row qualifies when the hero rank does not exceed its MaxAvaliable; for
                // example, rank 3 against MaxAvaliable 5.
                if (rank <= dataItem.MaxAvaliable)
                {
                    heldCount = Player.LocalPlayer.GetItemCount(dataItem.ItemID);                                  //获得数量
                    if (heldCount != 0)
                    {
                        _dataList.Add(dataItem);
                        if (isFirst)                                                      //有其他碎片不引导万能碎片
                        {
                            isFirst = false;
                            _curIndex = 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the first row usable at the given rank. If none is, it returns the last row probed,
    /// or null when no ID in range exists.
    /// </summary>
    AllRoundPieceData GetLinShiData(int rank)
    {
        AllRoundPieceData dataItem = null;
        for (int i = 0; i < ViSealedXMLHashDB<AllRoundPieceData, AllRoundPieceDataCollect>.Datas.Count; i++)
        {
            if (ViSealedXMLHashDB<AllRoundPieceData, AllRoundPieceDataCollect>.HasData(i + 1))
            {
                dataItem = ViSealedXMLHashDB<AllRoundPieceData, AllRoundPieceDataCollect>.GetData(i + 1);
                if (rank <= dataItem.MaxAvaliable)
                {
                    return dataItem;
                }
            }
        }
        return dataItem;
    }

    ItemStruct GetItemStruct(int itemId)
    {
        int itemCount = ViSealedDB<ItemStruct>.Datas.Count;

        if (ViSealedDB<ItemStruct>.HasData(itemId))
        {
            return ViSealedDB<ItemStruct>.GetData(itemId);
        }
        return null;
    }

    private void OnSureClickOne(GameObject go)
    {
        if (IsControl)
        {
            if (!IsCooling)
            {
                return;
            }
            IsCooling = false;
            Invoke("SetStatue", 0.5f);
            // The cooldown has already started here, even if this check then shows the message for
            // no held pieces.
            int heldCount = Player.LocalPlayer.GetItemCount(_dataList[_curIndex].ItemID);
            if (heldCount == 0)
            {
                UICommon.ShowMessage(15681);
                return;
            }

            // Sends the piece row ID as an sbyte with an amount of 1; _isUpDate then delays the
            // next chip icon refresh.
            PlayerClientCellInvoker.ExchangeHeroChip(Player.LocalPlayer, _heroData.Hero.ID, (sbyte)_dataList[_curIndex].ID, 1);
            _isUpDate = true;
        }
        else
        {
            UICommon.ShowMessage(ViSealedDB<UITextStruct>.Data(90095460).Name);
        }
    }

    void OnClickOneBtn(GameObject go)
    {
        if (IsTips && isHight)
        {
            UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(100755)), delegate()
            {
                OnSureClickOne(go);
                IsTips = false;
            }, null);
        }
        else
        {
            OnSureClickOne(go);
        }
    }

    void OnClickTenBtn(GameObject go)
    {
        if (IsTips && isHight)
        {
            UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(100755)), delegate()
            {
                OnSureClickTen(go);
                IsTips = false;
            }, null);
        }
        else
        {
            OnSureClickTen(go);
        }
    }

    private void OnSureClickTen(GameObject go)
    {
        if (IsControl)
        {
            if (!IsCooling)
            {
                return;
            }
            IsCooling = false;
            Invoke("SetStatue", 0.5f);
            int heldCount = Player.LocalPlayer.GetItemCount(_dataList[_curIndex].ItemID);
            if (heldCount == 0)
            {
                UICommon.ShowMessage(15681);
                return;
            }
            // Sends at most 10, so the sbyte cast holds: 7 held sends 7, and 23 held sends 10.
            int curNum = heldCount >= 10 ? 10 : heldCount;
            PlayerClientCellInvoker.ExchangeHeroChip(Player.LocalPlayer, _heroData.Hero.ID, (sbyte)_dataList[_curIndex].ID, (sbyte)curNum);
            _isUpDate = true;
        }
        else
        {
            UICommon.ShowMessage(ViSealedDB<UITextStruct>.Data(90095460).Name);
        }
    }

    void OnClosedBtn(GameObject go)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_WanNengSuiPian, true);
    }

    void OnClickLeftBtn(GameObject go)
    {
        if (IsControl)
        {
            // With one entry paging does nothing; otherwise the index wraps, so left from 0 goes
            // to the last entry.
            if (_dataList.Count == 1)
            {
                return;
            }
            _curIndex--;
            if (_curIndex < 0)
            {
                _curIndex = (_dataList.Count - 1);
            }
            FillTouXiang();
        }
    }

    void OnClickRightBtn(GameObject go)
    {
        if (IsControl)
        {
            if (_dataList.Count == 1)
            {
                return;
            }
            _curIndex++;
            if (_curIndex > (_dataList.Count - 1))
            {
                _curIndex = 0;
            }
            FillTouXiang();
        }
    }

    void ItemInfoOnClick(GameObject go)
    {
        // Opens the item detail window and hands it the clicked icon's template data and
        // transform.
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }

    void SetStatue()
    {
        IsCooling = true;
    }

    void OnDestroy()
    {
        // The atlas objects loaded by the lazy properties are destroyed together with this
        // component.
        if (greyAtlas != null)
        {
            Object.DestroyImmediate(greyAtlas.gameObject);
        }
        if (normalAtlas != null)
        {
            Object.DestroyImmediate(normalAtlas.gameObject);
        }
    }

    #endregion

    protected virtual void OnItemUpdateCallBack(uint eventID, ViReceiveDataNode node, object val)
    {
        // Refreshes the list, icons and progress, then restarts the effect by switching it off and
        // on.
        FillContent();
        _effectGo.SetActive(false);
        _effectGo.SetActive(true);
    }
    private ViAsynCallback<ViReceiveDataNode, object> _ItemUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
}
