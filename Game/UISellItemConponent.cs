/*
 * Panel for selling one item. SetData(id) fills in the name, the owned count, the level hint, the
 * unit price and the icon, and resets the chosen amount to 1. The four plus and minus buttons then
 * keep _amount between 1 and the owned count, and each change recomputes the total shown. A button
 * acts once on release for a short tap, or repeats from Update while held. Selling calls SaleItem
 * with the id and amount. The window is destroyed through cWndManager when gold rises above the
 * value cached in AddReference, or when back or the shade is clicked. AddReference must run before
 * AddEventListener and SetData, which use the objects it looks up.
 */
using System;
using UnityEngine;

/// <summary>
/// 出售物品组件
/// </summary>
public class UISellItemConponent : BaseSubPanelComp
{
    //返回按钮
    private GameObject _backBtn;
    //出售数量
    private UILabel _sellAmount;
    private UILabel _itemName;
    private UILabel _itemAmount;
    private UILabel _itemUseLevel;
    private UILabel _itemCost;
    private UILabel _itemGet;
    private Transform _itemIcon;
    //物品ID
    private int _id;
    private int _amount;
    private int _totalAmount;
    private int _unitPrice;
    private int _totalPrices;

    private GameObject AddOneBtn;
    private GameObject AddTenBtn;
    private GameObject SubOneBtn;
    private GameObject SubTenBtn;
    private GameObject _sellBtn;

    //遮照
    GameObject _mShaderBtn;

    /// <summary>
    /// Attached to the player's ResValueList in AddEventListener and ended in RemoveEventListener,
    /// so gold notifications reach _OnResValueCallBack only while listeners are registered.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _ResValueCallback = new ViAsynCallback<ViReceiveDataNode, object>();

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

        _backBtn = transform.Find("AnchorCenter/ItemSourcePanel/BackBtn").gameObject;
        _sellAmount = transform.Find("AnchorCenter/ItemSourcePanel/Right/BuyAmount").GetComponent<UILabel>();
        _itemName = transform.Find("AnchorCenter/ItemSourcePanel/Right/Name").GetComponent<UILabel>();
        _itemAmount = transform.Find("AnchorCenter/ItemSourcePanel/Right/Amount").GetComponent<UILabel>();
        _itemUseLevel = transform.Find("AnchorCenter/ItemInfo/ItemUseLevel").GetComponent<UILabel>();
        _itemCost = transform.Find("AnchorCenter/ItemInfo/ItemCost/Value").GetComponent<UILabel>();
        _itemGet = transform.Find("AnchorCenter/ItemInfo/ItemGet/Value").GetComponent<UILabel>();
        _itemIcon = transform.Find("AnchorCenter/ItemSourcePanel/Right/Item");

        AddOneBtn = transform.Find("AnchorCenter/ItemSourcePanel/Right/AddBtn").gameObject;
        AddTenBtn = transform.Find("AnchorCenter/ItemSourcePanel/Right/AddTenBtn").gameObject;
        SubOneBtn = transform.Find("AnchorCenter/ItemSourcePanel/Right/MinusBtn").gameObject;
        SubTenBtn = transform.Find("AnchorCenter/ItemSourcePanel/Right/MinusTenBtn").gameObject;
        _sellBtn = transform.Find("AnchorCenter/ItemSourcePanel/Right/BuyBtn").gameObject;
        //遮照
        _mShaderBtn = transform.Find("Shader").gameObject;

        // This gold snapshot is taken once here and is not refreshed later, so any later callback
        // that sees gold above it closes the window.
        _jinBi = Player.LocalPlayer.JinBi;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        //遮照
        UIEventListener.Get(transform.Find("Shader").gameObject).onClick = _BackBtnOnClick;

        // The plus and minus buttons use onPress instead of onClick so that _BtnOnPress can tell a
        // short tap from a hold.
        UIEventListener.Get(AddOneBtn).onPress = _BtnOnPress;
        UIEventListener.Get(AddTenBtn).onPress = _BtnOnPress;
        UIEventListener.Get(SubOneBtn).onPress = _BtnOnPress;
        UIEventListener.Get(SubTenBtn).onPress = _BtnOnPress;
        UIEventListener.Get(_sellBtn).onClick = _SellBtnOnClick;
        //遮照
        UIEventListener.Get(_mShaderBtn).onClick = _BackBtnOnClick;

        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_ResValueCallback, _OnResValueCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ResValueCallback.End();
    }

    public void SetData(int id)
    {
        _id = id;

        _itemName.text = UICommon.GetTextName(ViSealedDB<ItemStruct>.Data(id).NameLocalID);
        int count = Player.LocalPlayer.GetItemCount(id);
        // 物品数量
        _itemAmount.text = string.Format(_GetTextName(439), count);

        //使用等级
        if (ViSealedDB<ItemStruct>.Data(id).CanUseItem() && Player.LocalPlayer.Property.Level.Value < ViSealedDB<ItemStruct>.Data(id).m_ReqLevel)
        {
            // The level hint shows only for usable items whose m_ReqLevel is above the player's
            // level; "{0}" in text 437 is replaced directly, not through string.Format.
            string txt = _GetTextName(437);
            txt = txt.Replace("{0}", ViSealedDB<ItemStruct>.Data(id).m_ReqLevel.ToString());
            _itemUseLevel.gameObject.SetActive(true);
            _itemUseLevel.text = txt;
        }
        else
        {
            _itemUseLevel.gameObject.SetActive(false);
        }
        
        
        // The owned count is the ceiling the add buttons check against.
        _totalAmount = count;
        _unitPrice = ViSealedDB<ItemStruct>.Data(id).m_SoldPrice;
        _itemCost.text = _unitPrice.ToString();
        // Both labels start at the unit price to match the reset amount of 1; afterwards
        // SetCurrentAmountAndPrice updates only _itemGet.
        _itemGet.text = _unitPrice.ToString();
        // item icon
        Transform root = _itemIcon.Find("P_UIRoleItemIcon");
        // An existing P_UIRoleItemIcon child is passed as the last argument when one is found,
        // otherwise null is passed.
        root = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(id, 101, 0), Vector3.one * 0.9f, Vector3.zero, _itemIcon, 0, 0, false, string.Empty,
            string.Empty, string.Empty, string.Empty, root == null ? null : root.gameObject).transform;

        // The amount is reset without calling SetCurrentAmountAndPrice, so _totalPrices keeps its
        // old value until the next button change.
        _amount = 1;
        _sellAmount.text = "1";
    }

    //玩家金币改变返回监听
    long _jinBi;
    void _OnResValueCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Any ResValueList change leaves the window open unless gold is now above the cached
        // _jinBi.
        if (_jinBi < Player.LocalPlayer.JinBi)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SellItem, true);
        }
    }

    void _BackBtnOnClick(GameObject go)
    {
        //设置状态
        AllWndInstance.Instance.BagWndInstance.SetSellUseBtnState();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SellItem, true);
    }

    /*   ------------------------------长按相关------------------------------*/
    private enum PressBtnType
    {
        Type_AddOne = 1,
        Type_AddTen,
        Type_MinusOne,
        Type_MinusTen,
    }

    /// <summary>
    /// A hold starts repeating once _pressCurrTime reaches _pressStartInterval. After that the
    /// timer goes back to 0 on every step, so steps fire each time 0.06 s builds up.
    /// </summary>
    private bool _press = false;                   //是否不断按压按钮
    private float _pressCurrTime = 0;              //按下后经过的时间
    private float _pressInterval = 0.06f;          //加、减号按钮，按住后不断触发事件的间隔
    private float _pressStartInterval = 0.5f;      //按下后，加、减号按钮，开始执行事件的延时时间
    private int _pressCounter = 0;                 //按钮执行次数
    private bool _pressStartCounter = false;       //开始计数
    private PressBtnType _curPressBtnType;         //当前按下的按钮类型

    // Update is called once per frame
    void Update()
    {
        // Example: holding Add One makes _pressStartCounter true at 0.5 s. Because 0.5 >= 0.06,
        // the first step fires in that same frame and the timer resets. Later steps come whenever
        // the accumulated deltaTime reaches 0.06.
        if (_press)
        {
            //按钮从按下开始经过的时间
            _pressCurrTime += Time.deltaTime;

            if (!_pressStartCounter && _pressCurrTime >= _pressStartInterval)
            {
                _pressStartCounter = true;
            }

            if (_pressStartCounter)
            {
                switch (_curPressBtnType)
                {
                    case PressBtnType.Type_AddOne:
                        if (_pressCurrTime >= _pressInterval)
                        {
                            // Each repeat step is counted so that the release handler knows not to
                            // add a tap on top of the hold.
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

    //按压计时玩家操作按钮检测
    void _BtnOnPress(GameObject go, bool isPress)
    {
        // Every press resets the timer, the counter and the start flag. A release sets _press
        // false, which stops the repeats in Update.
        _press = isPress;
        if (isPress)
        {
            //此处进行判读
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
            // A release with no repeat steps counts as a single tap, found by matching go and not
            // _curPressBtnType. Example: releasing at 0.3 s calls AddOneBtnClick once, while
            // releasing at 1.0 s adds nothing more.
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
    /*   ------------------------------长按相关------------------------------*/

    //增加 1
    private void AddOneBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The amount rises only while it is below the owned count; at the ceiling the sound still
        // plays but nothing changes.
        if (_totalAmount > _amount)
        {
            _amount += 1;
            SetCurrentAmountAndPrice();
        }
        else
        {

        }
    }

    //增加10
    private void AddTenBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Adds 10 when that fits, otherwise clamps to the owned count. Example: owning 15 with the
        // amount at 8 gives 18 > 15, so the amount becomes 15.
        if (_totalAmount >= _amount + 10)
        {
            _amount = _amount + 10;
            SetCurrentAmountAndPrice();
        }
        else
        {
            _amount = _totalAmount;
            SetCurrentAmountAndPrice();
        }
    }

    //减少 1
    private void SubOneBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The amount never drops below 1 through this button.
        if (_amount > 1)
        {
            _amount -= 1;
            SetCurrentAmountAndPrice();
        }
        else
        {

        }
    }

    //减少10
    private void SubTenBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Example: 12 becomes 2, while 10 becomes 1 and not 0, because 10 > 10 is false.
        if (_amount > 10)
        {
            _amount = _amount - 10;
            SetCurrentAmountAndPrice();
        }
        else
        {
            _amount = 1;
            SetCurrentAmountAndPrice();
        }
    }

    private void _SellBtnOnClick(GameObject go)
    {
        //触发金币
        AllWndInstance.Instance.BagWndInstance.ShowJinBiEffect();
        // The window stays open after this call and is closed later by _OnResValueCallBack once
        // gold rises; the amount is sent cast to short.
        PlayerClientCellInvoker.SaleItem(Player.LocalPlayer, (uint)_id, (short)_amount);
    }

    public void SetCurrentAmountAndPrice()
    {
        // Integer product. Example: unit price 25 and amount 4 show 100.
        _totalPrices = _unitPrice * _amount;
        _itemGet.text = _totalPrices.ToString();
        _sellAmount.text = _amount.ToString();
    }
}
