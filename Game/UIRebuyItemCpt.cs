/*
 * Fills a rebuy panel for one ReceiveDataRebuyProperty record and lets the player buy it with the
 * YuanBao currency. SetData stores the record, builds or reuses the item icon, and fills the
 * labels. It also wires the close, buy and icon-click handlers. SetData must run before a buy
 * click, because the buy flow reads the price from the stored record. A buy first checks the VIP
 * table, then asks for confirmation, then calls BuyRoll if the player has enough YuanBao. Any
 * update on the player's RebuyList closes the panel, hides the buy button on an open SkyMonster
 * window and shows a success message.
 */
using UnityEngine;
using System.Collections.Generic;

//重购界面UI
public class UIRebuyItemCpt : BaseSubPanelComp
{
    #region 重购UI组件
    //属性名称
    public UILabel mUpName;
    public UILabel mDownName;
    public GameObject mBackBtn;
    public GameObject mIsKong;
    public UILabel mIsKongLabel;
    public Transform mItemShow; //道具图标物体
    public List<Transform> mUpList;//基础属性
    public List<Transform> mDownList;//重置附加属性
    public UILabel mTitle;//重购
    public UILabel strengthValue;
    public GameObject BuyBtn;
    public UISprite mResIcon;
    public UILabel mResValue;
    public UILabel mInfo;
    #endregion

    /// <summary>
    /// Defaults to SKY_MONSTER and is replaced by SetData's optional type argument.
    /// </summary>
    private MultiBattleType mRebuytype = MultiBattleType.SKY_MONSTER;
    /// <summary>
    /// The record from the latest SetData call; its Cost is both the displayed price and the price
    /// checked on purchase.
    /// </summary>
    private ReceiveDataRebuyProperty mData;//数据
    /// <summary>
    /// This handle is attached in AddReference and ended in RemoveEventListener, so both calls act
    /// on the same object.
    /// </summary>
    private ViAsynCallback<ViStreamInt8, ReceiveDataRebuyProperty> UpdateReceiveCallBack = new ViAsynCallback<ViStreamInt8, ReceiveDataRebuyProperty>();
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
        // Hooks array updates on the local player's RebuyList to _UpdateReceiveCallBack; that
        // handler treats any update as a finished purchase.
        Player.LocalPlayer.Property.RebuyList.UpdateArrayCallbackList.Attach(this.UpdateReceiveCallBack, this._UpdateReceiveCallBack);
    }
    public override void RemoveEventListener()
    {
        this.UpdateReceiveCallBack.End();
    }
    //设置数据
    public void SetData(ReceiveDataRebuyProperty data, MultiBattleType type = MultiBattleType.SKY_MONSTER)
    {
        mRebuytype = type;

        mData = data;

        // The item count, converted to text, is passed to the icon factory as its last string
        // argument.
        string itemInnerID = data.Info.ItemCount.Value.ToString();
        // If an icon child already exists it is handed to the factory as the final argument;
        // otherwise null is passed.
        Transform tempIconItem = mItemShow.Find("P_UIRoleItemIcon");
        
        tempIconItem = UIItemTempleteFactory.CreateItemTemplete((ConsumeItems)data.Info, Vector3.one * 0.9f, Vector3.zero, this.mItemShow, 0, 0, false, string.Empty, "", "",itemInnerID, (tempIconItem == null) ? null : tempIconItem.gameObject).transform;
        tempIconItem.gameObject.SetActive(true);
        // The collider is enabled so the icon can receive the click routed to _ItemInfoOnClick.
        tempIconItem.GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(tempIconItem.gameObject).onClick = this._ItemInfoOnClick;

        mIsKongLabel.text = UICommon.GetTextName(90320230);

        ItemStruct tempItem = ViSealedDB<ItemStruct>.GetData((int)data.Info.ItemID.Value);

        mTitle.text = UICommon.GetTextName(90112400);
        
        mIsKong.SetActive(false);

        // The power value goes into the second row of mUpList (index 1), so that list needs at
        // least two entries, each with a "value" child label.
        UILabel upvalue = this.mUpList[1].FindChild("value").GetComponent<UILabel>();
        mInfo.text = UICommon.GetTextName(tempItem.NoteLocalID);

        UIItemTempleteData item = tempIconItem.GetComponent<UIItemTempleteData>();
        string name = string.Empty;
        string note = string.Empty;
        int power = 0;
        // Name, power and note are read back from the icon's template data. The note replaces the
        // mInfo text that was just set from tempItem.NoteLocalID.
        UICommon.GetItemValueInfo(item, tempIconItem,out name,out power, out note);

        mUpName.text = name;
        upvalue.text = power.ToString();
        mInfo.text = note;

        UIEventListener.Get(mBackBtn).onClick = this.CloseBtnClick;
        // Both the back button and the child named Shader close the panel.
        UIEventListener.Get(this.transform.Find("Shader").gameObject).onClick = this.CloseBtnClick;

        this.BuyBtn.transform.parent.gameObject.SetActive(true);
        UIEventListener.Get(this.BuyBtn.gameObject).onClick = this.BuySkyMonsterItem;

        int price = mData.Cost.Value;
        this.mResValue.text = price.ToString();

        this.strengthValue.text = UICommon.GetTextName(90112410);
        this.strengthValue.fontSize = 20;
    }

    //关闭界面
    private void CloseBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        this._GetController().GetParent().Back();

    }

    void BuySkyMonsterItem(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Looks up the VIP row for the player's current level; a SkyMonsterBuyVip of 0 stops the
        // purchase and shows the required level from SkyMonsterModel.
        VIPData vip = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
        if (vip.SkyMonsterBuyVip == 0)
        {
            SoundManager.Instance.PlayButtonClickSound();
            var tempStr = string.Format(UICommon.GetTextName(90112340), UIDataMgr.Ins.SkyMonsterModel.VipBuyResultItem);//开启显示{0}级
            UICommon.ShowMessage(tempStr);
            return;
        }

        // Buying stops silently when the data manager returns no reset-buy record; the price
        // itself still comes from mData.
        ReceiveDataRebuyProperty data = UIDataMgr.Ins.NameplateDataMng.GetItemPropertyResetBuy();
        if (null == data)
            return;

        int price = mData.Cost.Value;
        var tempStr2 = string.Format("是否花费[00FF00]{0}[-]钻石购买？", price);
        // YuanBao is checked only when the player confirms. For example, with a price of 50 and a
        // balance of 49, the player sees notice text 287 instead of a BuyRoll call. The cancel
        // action does nothing.
        UICommon.ShowMessageBox(tempStr2, () =>
        {
            if (Player.LocalPlayer.YuanBao >= price)
            {
                PlayerClientCellInvoker.BuyRoll(Player.LocalPlayer, 1);
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(287));
            }


        }, () => { });
    }

    /// <summary>
    /// Every parameter is ignored, so any RebuyList update closes the panel and reports success.
    /// </summary>
    private void _UpdateReceiveCallBack(uint eventID, ViStreamInt8 Key, ReceiveDataRebuyProperty Value)
    {
        CloseBtnClick(null);

        if (AllWndInstance.Instance.SkyMonsterWnd.IsOpen())
        {
            AllWndInstance.Instance.SkyMonsterWnd.Comp.HideBuyButton();
        }

        UICommon.ShowMessage("购买成功");
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData mItemData = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(mItemData, go.transform);
    }
}
