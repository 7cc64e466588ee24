/*
 * Runs the panel where the player picks how many of one bag item to use and then sends the use
 * request. AddReference caches child widgets by path and AddEventListener wires them, so
 * references must exist before listeners are attached. SetData then fills in the name, owned
 * count, level notice and icon, and resets the chosen amount to 1. The plus and minus buttons
 * change the amount once on a short tap, and Update repeats the same step while a button is held,
 * with each change echoed to the amount label. Use sends either one request for the single item or
 * a list built for a multiple item, and closing goes through the window manager.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIUseItemComponent : BaseSubPanelComp
{
    /// <summary>
    /// Nonzero only after the three-argument SetData; _UseBtnOnClick compares it with 0 to choose
    /// the list request over the single-item request.
    /// </summary>
    private int multipleItemId;
    private GameObject multipleItemGo;
    private UILabel multipleCountTxt;
    /// <summary>
    /// Reward id passed to the three-argument SetData, and also sent as StackCount in each list
    /// entry on use.
    /// </summary>
    private int realRewardId;

    GameObject _backBtn;                           //返回按钮
    UILabel _sellAmount;
    UILabel _itemName;                             //道具名字
    UILabel _itemAmount;                           //道具数量
    UILabel _itemUseLevel;                         //使用等级
    Transform _itemIcon;
    /// <summary>
    /// Item whose data drives the name, icon, ZHEN_ITEM checks and the single-item use request.
    /// </summary>
    int _id;
    /// <summary>
    /// Amount chosen to use. It starts at 1 in SetData, the minus buttons keep it at least 1, and
    /// the plus buttons cap it at _totalAmount.
    /// </summary>
    int _amount;
    /// <summary>
    /// Upper bound for _amount: the owned count of _id, or in multiple-item mode the owned count of
    /// the multiple item.
    /// </summary>
    int _totalAmount;

    GameObject AddOneBtn;
    GameObject AddTenBtn;
    GameObject SubOneBtn;
    GameObject SubTenBtn;
    GameObject _sellBtn;
    GameObject _mShaderBtn;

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
        // Raises the parent panel's depth to 10100 before anything else so this panel sorts above
        // panels with lower depth; it is skipped when the parent has no UIPanel.
        UIPanel panel = transform.parent.GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.depth = 10100;
        }

        base.AddReference();

        // Paths are relative to this transform; if a child is missing, Find returns null and the
        // .gameObject or GetComponent access throws, so renaming prefab nodes breaks setup here.
        _backBtn = transform.Find("AnchorCenter/ItemSourcePanel/BackBtn").gameObject;
        _sellAmount = transform.Find("AnchorCenter/ItemSourcePanel/Right/BuyAmount").GetComponent<UILabel>();
        _itemName = transform.Find("AnchorCenter/ItemSourcePanel/Right/Name").GetComponent<UILabel>();
        _itemAmount = transform.Find("AnchorCenter/ItemSourcePanel/Right/Amount").GetComponent<UILabel>();
        _itemUseLevel = transform.Find("AnchorCenter/ItemInfo/ItemUseLevel").GetComponent<UILabel>();
        _itemIcon = transform.Find("AnchorCenter/ItemSourcePanel/Right/Item");
        AddOneBtn = transform.Find("AnchorCenter/ItemSourcePanel/Right/AddBtn").gameObject;
        AddTenBtn = transform.Find("AnchorCenter/ItemSourcePanel/Right/AddTenBtn").gameObject;
        SubOneBtn = transform.Find("AnchorCenter/ItemSourcePanel/Right/MinusBtn").gameObject;
        SubTenBtn = transform.Find("AnchorCenter/ItemSourcePanel/Right/MinusTenBtn").gameObject;

        _mShaderBtn = transform.Find("Shader").gameObject;

        multipleCountTxt = transform.Find("AnchorCenter/ItemSourcePanel/Right/MultipleCountTxt").GetComponent<UILabel>();

        _sellBtn = transform.Find("AnchorCenter/ItemSourcePanel/Right/BuyBtn").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // The back button and the Shader backdrop both close the window through the same handler.
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(transform.Find("Shader").gameObject).onClick = _BackBtnOnClick;
        // The four step buttons listen to onPress rather than onClick, so one handler can tell a
        // tap from a hold.
        UIEventListener.Get(AddOneBtn).onPress = _BtnOnPress;
        UIEventListener.Get(AddTenBtn).onPress = _BtnOnPress;
        UIEventListener.Get(SubOneBtn).onPress = _BtnOnPress;
        UIEventListener.Get(SubTenBtn).onPress = _BtnOnPress;
        // The node is named as a buy/sell button in the prefab but acts as the use button.
        UIEventListener.Get(_sellBtn).onClick = _UseBtnOnClick;
        UIEventListener.Get(_mShaderBtn).onClick = _BackBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    //初始化显示界面数据
    public void SetData(int id, int amount)
    {
        // Stored first because the step handlers and the use handler all read _id.
        _id = id;
        // For ZHEN_ITEM items the slider collider is disabled and the plus handlers return early,
        // so the amount stays at 1.
        if (ViSealedDB<ItemStruct>.Data(_id).m_Type.Value == Convert.ToInt32(ItemType.ZHEN_ITEM))
        {
            transform.Find("AnchorCenter/AmountSet/UseSlider").GetComponent<BoxCollider>().enabled = false;
        }
        _itemName.text = UICommon.GetTextName(ViSealedDB<ItemStruct>.Data(id).NameLocalID);
        int itemCount = Player.LocalPlayer.GetItemCount(id);
        _itemAmount.text = string.Format(_GetTextName(439), itemCount);
        // The level notice appears only for usable items whose required level is above the
        // player's; the {0} in text 437 is replaced with that level.
        if(ViSealedDB<ItemStruct>.Data(id).CanUseItem() && Player.LocalPlayer.Property.Level.Value < ViSealedDB<ItemStruct>.Data(id).m_ReqLevel)
        {
            string temp = _GetTextName(437);
            temp = temp.Replace("{0}", ViSealedDB<ItemStruct>.Data(id).m_ReqLevel.ToString()) ;
            this._itemUseLevel.gameObject.SetActive(true);
            _itemUseLevel.text = temp;
        }
        else
        {
            this._itemUseLevel.gameObject.SetActive(false);
        }
        // Sets the upper bound to the owned count; the three-argument overload overwrites it
        // afterwards.
        _totalAmount = itemCount;
        Transform goItem = _itemIcon.Find("P_UIRoleItemIcon");
        // Builds an icon placed at _itemIcon's position under its parent. Tapping it while it is
        // selected opens item info with the consume source.
        UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(id,101), Vector3.one * 0.9f, _itemIcon.transform.localPosition, _itemIcon.transform.parent,onclickCallBack:delegate(ItemTemplete tem){
            if(tem.m_State == EItmeTempletteState.Selected)
            {
                UICommon.DisplayItemInfo(id, null,UICommon.ItemSource.CONSUME);
            }
        },effectSoundType:UICommon.PlaySoundType.NoEffect);
        
        // Each call restarts the selection at 1.
        _amount = 1;
        _sellAmount.text = "1";
    }

    public void SetData(int id, int amount,int realRewardId)
    {
        // Scans the reward list for the entry whose ID matches realRewardId and shows that entry's
        // first item. If nothing matches, itemId stays 0; if several match, the last one wins.
        int itemId = 0;
        foreach (RewardData _tempData in ViSealedXMLDB<RewardDatalist>.GetData(0).missionList)
        {
            if (_tempData.ID == realRewardId)
            {
                itemId = _tempData.Items[0].ID;
            }
        }
        // Display setup runs first, and then the multiple-item fields, the count label and
        // _totalAmount override what it set.
        SetData(itemId, amount);
        this.multipleItemId = id;
        this.realRewardId = realRewardId;
        multipleCountTxt.gameObject.SetActive(true);
        int _count = Player.LocalPlayer.GetItemCount(id);
        // The label shows the owned count of the multiple item, and that count becomes the limit
        // on the next line.
        multipleCountTxt.text = string.Format(_GetTextName(90501210), _count);

        _totalAmount = _count;
    }

    #region --------Event--------

    void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        AllWndInstance.Instance.BagWndInstance.SetSellUseBtnState();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UseItem);
    }

    /// <summary>
    /// True while a step button is held; Update acts only while it is set.
    /// </summary>
    bool _press;
    /// <summary>
    /// Seconds since the press began, or since the last repeat once repeating has started.
    /// </summary>
    float _pressCurrTime = 0;
    /// <summary>
    /// Number of repeats fired during the current hold; zero at release means the press was a tap.
    /// </summary>
    int _pressCounter = 0;
    bool _pressStartCounter = false;
    /// <summary>
    /// After the 0.5 s start delay, repeats come every 0.06 s, which is roughly 16 steps per
    /// second.
    /// </summary>
    float _pressInterval = 0.06f;
    float _pressStartInterval = 0.5f;
    //按到长按时间后每隔 _pressInterval 就执行相应操作
    private enum PressBtnType
    {
        Type_MinusOne,
        Type_AddOne,
        Type_AddTen,
        Type_MinusTen
    }
    PressBtnType _curPressBtnType;
    /// <summary>
    /// The first repeat fires on the same frame the 0.5 s mark is reached, because the timer is
    /// then already past 0.06. The timer then resets to 0, so a 1 s hold gives about 9 steps,
    /// depending on frame timing.
    /// </summary>
    void Update()
    {
        if (_press)
        {
            _pressCurrTime += Time.deltaTime;
            if (!_pressStartCounter)
            {
                if (_pressCurrTime >= _pressStartInterval)
                {
                    _pressStartCounter = true;
                }
            }
            if (_pressStartCounter)
            {
                switch (_curPressBtnType)
                {
                    case PressBtnType.Type_AddOne:
                        if (_pressCurrTime >= _pressInterval)
                        {
                            _pressCounter++;
                            AddOneBtnClick(null);
                            _pressCurrTime = 0;
                        }
                        break;
                    case PressBtnType.Type_MinusOne:
                        if (_pressCurrTime >= _pressInterval)
                        {
                            _pressCounter++;
                            SubOneBtnClick(null);
                            _pressCurrTime = 0;
                        }
                        break;
                    case PressBtnType.Type_AddTen:
                        if (_pressCurrTime >= _pressInterval)
                        {
                            _pressCounter++;
                            AddTenBtnClick(null);
                            _pressCurrTime = 0;
                        }
                        break;
                    case PressBtnType.Type_MinusTen:
                        if (_pressCurrTime >= _pressInterval)
                        {
                            _pressCounter++;
                            SubTenBtnClick(null);
                            _pressCurrTime = 0;
                        }
                        break;
                }
            }
        }
    }

    void _BtnOnPress(GameObject go, bool isPress)
    {
        // On press, the counters are reset. On release, only a hold that never repeated counts as
        // a single tap, so a long hold does not add an extra step at release.
        _press = isPress;
        if (isPress)
        {
            if (go == AddOneBtn)
            {
                _curPressBtnType = PressBtnType.Type_AddOne;
            }
            else if (go == SubOneBtn)
            {
                _curPressBtnType = PressBtnType.Type_MinusOne;
            }
            else if (go == AddTenBtn)
            {
                _curPressBtnType = PressBtnType.Type_AddTen;
            }
            else if (go == SubTenBtn)
            {
                _curPressBtnType = PressBtnType.Type_MinusTen;
            }
            _pressStartCounter = false;
            _pressCounter = 0;
            _pressCurrTime = 0;
        }
        else
        {
            if (_pressCounter == 0)
            {
                if (go == AddOneBtn)
                {
                    AddOneBtnClick(null);
                }
                else if (go == SubOneBtn)
                {
                    SubOneBtnClick(null);
                }
                else if (go == AddTenBtn)
                {
                    AddTenBtnClick(null);
                }
                else if (go == SubTenBtn)
                {
                    SubTenBtnClick(null);
                }
            }
        }
    }

    void AddOneBtnClick(GameObject go)
    {
        // The amount is locked for ZHEN_ITEM items; the handler returns before playing the click
        // sound.
        if (ViSealedDB<ItemStruct>.Data(_id).m_Type.Value == Convert.ToInt32(ItemType.ZHEN_ITEM)) return;
        SoundManager.Instance.PlayButtonClickSound();
        // At the limit, only the sound plays and the label is not touched.
        if (_amount < _totalAmount)
        {
            _amount++;
            SetCurrentAmount();
        }
    }

    void AddTenBtnClick(GameObject go)
    {
        if (ViSealedDB<ItemStruct>.Data(_id).m_Type.Value == Convert.ToInt32(ItemType.ZHEN_ITEM)) return;
        SoundManager.Instance.PlayButtonClickSound();
        // Steps up by 10 or clamps to the limit. For example, with _amount 5 and _totalAmount 12,
        // 15 is not below 12, so the amount becomes 12.
        if (_amount + 10 < _totalAmount)
        {
            _amount = _amount + 10;
        }
        else
        {
            _amount = _totalAmount;
        }
        SetCurrentAmount();
    }

    void SubOneBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (_amount > 1)
        {
            _amount = _amount - 1;
            SetCurrentAmount();
        }
    }

    void SubTenBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Steps down by 10 but never below 1: 15 becomes 5, and 7 becomes 1. The label is
        // refreshed in both branches.
        if (_amount > 10)
        {
            _amount = _amount - 10;
            SetCurrentAmount();
        }
        else
        {
            _amount = 1;
            SetCurrentAmount();
        }
    }

    void _UseBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Called before the request is sent.
        AllWndInstance.Instance.BagWndInstance.DoShowEffectUntilShowRewardOver();
        // Zero means single-item mode, set up by the two-argument SetData.
        if (multipleItemId == 0)
        {
            PlayerClientCellInvoker.UseItem(Player.LocalPlayer, (uint)_id, _amount);
        }
        else
        {
            // Adds one entry per chosen unit, each with the multiple item as Template and the
            // reward id as StackCount; an amount of 3 gives three identical entries.
            List<ItemProperty> _preUseItems = new List<ItemProperty>();
            for (int i = 0; i < _amount; i++)
            {
                _preUseItems.Add(new ItemProperty
                {
                    Template = multipleItemId,
                    StackCount = realRewardId
                });
            }
            PlayerClientCellInvoker.UseItemList(Player.LocalPlayer, _preUseItems);
        }
        // LEVEL_REWARD_ITEM closes this window immediately; for other types it stays open until
        // the reward callback below runs.
        if (ViSealedDB<ItemStruct>.Data(_id).m_Type.Value == Convert.ToInt32(ItemType.LEVEL_REWARD_ITEM))
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UseItem);
        }
        // When ShowRewardWndInstance invokes funcCallBack, this closes both this window and the
        // item data window.
        AllWndInstance.Instance.ShowRewardWndInstance.funcCallBack = delegate()
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UseItem);
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        };
    }

    public void SetCurrentAmount()
    {
        // Only refreshes the label; callers must change _amount first.
        _sellAmount.text = _amount.ToString();
    }

    #endregion

}
