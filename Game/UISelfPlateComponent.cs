/*
 * Shows one inscription item: its rank-colored name, an icon, base property rows and reset-bonus
 * rows with percentages. Three action buttons run handlers supplied by the caller, or, when opened
 * from the SkyMonster source, a priced buy button appears instead. SetPlateData is the entry
 * point. It stores the record and the handlers, looks up the strength and base-info data, and
 * builds the icon. It then fills the property rows through InitContent and sets button labels by
 * source through Init. Any update on the player's InscriptionItemList closes the panel and shows a
 * success message.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UISelfPlateComponent : BaseSubPanelComp
{
    /// <summary>
    /// Each action handler receives the record currently shown.
    /// </summary>
    public delegate void DelegateEvents(ReceiveDataInscriptionItemProperty data);

    #region 变量
    /// <summary>
    /// Chooses the title, the strength text and its font size, the buy button versus the action
    /// buttons, and the labels of the second and third buttons.
    /// </summary>
    private PlateFromType mCurrentFromType;

    #endregion

    #region 组件
    public GameObject mFirstBtn;
    public GameObject mSecondBtn;
    public GameObject mThirdBtn;
    //属性名称
    public UILabel mUpName;
    public UILabel mDownName;
    //道具名字
    public UILabel mTitle;
    public GameObject mBackBtn;
    public UILabel mFirstLabel;
    public UILabel mSecondLabel;
    public UILabel mThirdLabel;
    public GameObject mIsKong;
    public UILabel mIsKongLabel;
    public Transform mItemShow; //道具图标物体
    public List<Transform> mUpList;//基础属性
    public List<Transform> mDownList;//重置附加属性
    public UILabel strengthValue;
    public GameObject BuyBtn;
    public UISprite mResIcon;
    public UILabel mResValue;
    #endregion

    /// <summary>
    /// The three action handlers come from SetPlateData and may be null; the click methods skip a
    /// null handler.
    /// </summary>
    private DelegateEvents mFirstEvent;
    private DelegateEvents mSecondEvent;
    private DelegateEvents mThirdEvent;
    private ReceiveDataInscriptionItemProperty mdata;
    /// <summary>
    /// Looked up from the record's StrengthID; its Level produces the text handed to the icon
    /// factory.
    /// </summary>
    private IntensifyData Intensify;

    private ViAsynCallback<ViStreamInt32, ReceiveDataInscriptionItemProperty> UpdateReceiveCallBack = new ViAsynCallback<ViStreamInt32, ReceiveDataInscriptionItemProperty>();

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
        // Hooks array updates on InscriptionItemList; RemoveEventListener ends the same handle.
        Player.LocalPlayer.Property.InscriptionItemList.UpdateArrayCallbackList.Attach(this.UpdateReceiveCallBack, this._UpdateReceiveCallBack);
    }
    public override void RemoveEventListener()
    {
        this.UpdateReceiveCallBack.End();
    }

    #region 1、商品的显示设置

    public void SetPlateData(PlateFromType fromtype, ReceiveDataInscriptionItemProperty data,
        DelegateEvents firstdelegate, DelegateEvents seconddelegate, DelegateEvents thirddelegate)
    {
        mdata = data;
        mCurrentFromType = fromtype;
        mFirstEvent = firstdelegate;
        mSecondEvent = seconddelegate;
        mThirdEvent = thirddelegate;
        Intensify = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByStrengthID((int)data.StrengthID);
        BaseInfoData tempBaseInfo = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByID((int)data.TemplateID);
        string tempNameIcon = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(Intensify.Level, true);
        // Builds the name as the rank's NGUI color prefix, then the localized name, then "[-]" to
        // close the color.
        mUpName.text = UICommon.GetNameColorByRank(tempBaseInfo.Rank, SystemType.item) + UICommon.GetTextName(tempBaseInfo.NameID) + "[-]";

        Transform tempIconItem = mItemShow.Find("P_UIRoleItemIcon");

        // The icon is built from a consume item made from StrengthID. Any existing
        // P_UIRoleItemIcon child is passed in as the object to use, or null if there is none.
        tempIconItem = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems((int)data.StrengthID, 110, -1, string.Empty), Vector3.one * 0.9f, Vector3.zero, mItemShow, 0, 0, false, string.Empty, "", "", tempNameIcon, (tempIconItem == null) ? null : tempIconItem.gameObject).transform;
        tempIconItem.gameObject.SetActive(true);
        // The collider is disabled, so the icon here does not react to clicks.
        tempIconItem.GetComponent<BoxCollider>().enabled = false;

        // The non-SkyMonster sources show IntensifyNum minus StrengthNum. For example, 10 - 3
        // gives 7, which is formatted into text 90320580 at font size 24. The SkyMonster source
        // shows fixed text at size 20.
        strengthValue.text = (mCurrentFromType == PlateFromType.FromSkyMonster) ? UICommon.GetTextName(90112410) :
            string.Format(UICommon.GetTextName(90320580), (tempBaseInfo.IntensifyNum - data.StrengthNum.Value));
        strengthValue.fontSize = (mCurrentFromType == PlateFromType.FromSkyMonster) ? 20 : 24;

        InitContent();
        // For the SkyMonster source, the buy row is shown, the three action buttons are hidden,
        // and the price comes from GetItemPrice for the record's TemplateID.
        if (fromtype == PlateFromType.FromSkyMonster)
        {
            this.BuyBtn.transform.parent.gameObject.SetActive(true);

            mFirstBtn.SetActive(false);
            mSecondBtn.SetActive(false);
            mThirdBtn.SetActive(false);

            UIEventListener.Get(this.BuyBtn.gameObject).onClick = this.BuySkyMonsterItem;

            int price = UIDataMgr.Ins.NameplateDataMng.GetItemPrice(data.TemplateID.Value);
            this.mResValue.text = price.ToString();
        }
        Init();
    }
    #endregion

    #region 2、按钮功能设置
    //设置按钮的显示
    //设置按钮的功能
    private void InitContent()
    {
        mIsKongLabel.text = UICommon.GetTextName(90320230);

        mFirstLabel.text = UICommon.GetTextName(77055);

        mTitle.text = UICommon.GetTextName((mCurrentFromType == PlateFromType.FromSkyMonster) ? 90112400 : 90320460);

        mDownName.text = UICommon.GetTextName(45);
        Dictionary<int, int> _BasePropertyList;
        Dictionary<int, int[]> _EsperPropertyList;
        // Fills two dictionaries keyed by property index. The base one maps each index to a value.
        // In the reset one, each array holds the value at [0] and the rank used for its color at
        // [1].
        UIDataMgr.Ins.NameplateDataMng.CalcSingleProperty(mdata, out _BasePropertyList, out _EsperPropertyList);

        #region 基础属性

        int upMax = this.mUpList.Count;
        int upCount = 0;
        // Rows are filled in dictionary order and zero values are skipped. Nonzero values beyond
        // the row count are counted but not shown: with 3 rows and 5 nonzero values, only the
        // first three get rows.
        foreach (var item in _BasePropertyList)
        {
            int value = item.Value;
            if (value == 0)
                continue;

            ++upCount;

            if (upCount > upMax)
                continue;

            string _str_Name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)item.Key);
            this.mUpList[upCount - 1].Find("text").GetComponent<UILabel>().text = _str_Name + ":";
            this.mUpList[upCount - 1].Find("value").GetComponent<UILabel>().text = item.Value.ToString();
        }

        // Rows after the last filled one are hidden.
        if (upCount < upMax)
        {
            for (int i = upCount; i < upMax; ++i)
            {
                this.mUpList[i].gameObject.SetActive(false);
            }
        }
        #endregion

        #region 重置属性加成
        bool isKong = true;
        int downMax = this.mDownList.Count;
        int downCount = 0;
        // All bonus rows are hidden first, and only the rows that receive a value are turned back
        // on.
        for (int i = 0; i < this.mDownList.Count; ++i)
            this.mDownList[i].gameObject.SetActive(false);
        foreach (var item in _EsperPropertyList)
        {
            int value = item.Value[0];
            if (value == 0)
                continue;

            ++downCount;

            if (downCount > downMax)
                continue;
            // isKong becomes false only when a nonzero bonus actually gets a row; otherwise the
            // empty-state object mIsKong is shown.
            isKong = false;

            string _str_Name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)item.Key);

            this.mDownList[downCount - 1].gameObject.SetActive(true);
            this.mDownList[downCount - 1].Find("text").GetComponent<UILabel>().text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(item.Value[1], SystemType.item), _str_Name);

            // The percent is the bonus times 100 divided by the reference value from
            // GetPercentValueProperty. The (int) cast below drops any fraction in the displayed
            // percent.
            float percent = item.Value[0] * 100 / UIDataMgr.Ins.NameplateDataMng.GetPercentValueProperty(((PropertyIndex)item.Key).ToString(), item.Value[0], (int)mdata.TemplateID);
            this.mDownList[downCount - 1].Find("value").GetComponent<UILabel>().text = string.Format("{0}+{1} ({2}%)[-]", UICommon.GetNameColorByRank(item.Value[1], SystemType.item), item.Value[0], (int)percent);
        }
        #endregion

        if (isKong == true)
        {
            mIsKong.SetActive(true);
        }
        else
        {
            mIsKong.SetActive(false);
        }

        // The three buttons are rewired on every SetPlateData, so each click uses the handlers
        // stored by the latest call.
        UIEventListener.Get(mFirstBtn).onClick = this.mFirstBtnClick;
        UIEventListener.Get(mSecondBtn).onClick = this.mSecondBtnClick;
        UIEventListener.Get(mThirdBtn).onClick = this.mThirdBtnClick;


        UIEventListener.Get(mBackBtn).onClick = this.CloseBtnClick;
        UIEventListener.Get(this.transform.Find("Shader").gameObject).onClick = this.CloseBtnClick;
    }

    private void Init()
    {
        // Only FromBag and FromMain set the second and third labels; any other source, including
        // FromSkyMonster, leaves those labels unchanged.
        switch (mCurrentFromType)
        {
            case PlateFromType.FromBag:
                InitFormBag();
                break;
            case PlateFromType.FromMain:
                InitFromMain();
                break;
        }
    }

    private void InitFormBag()
    {
        mSecondLabel.text = UICommon.GetTextName(15616);//上装备
        mThirdLabel.text = UICommon.GetTextName(90100711);
    }

    private void InitFromMain()
    {
        mSecondLabel.text = UICommon.GetTextName(15460);//换上
        mThirdLabel.text = UICommon.GetTextName(15461);//取下
    }

    private void mFirstBtnClick(GameObject go)
    {
        if (mFirstEvent != null)
        {
            mFirstEvent(mdata);
        }
        CloseBtnClick(null);
    }

    /// <summary>
    /// Unlike the first and third buttons, this one leaves the panel open after invoking its
    /// handler.
    /// </summary>
    private void mSecondBtnClick(GameObject go)
    {
        if (mSecondEvent != null)
        {
            mSecondEvent(mdata);
        }
    }

    private void mThirdBtnClick(GameObject go)
    {
        if (mThirdEvent != null)
        {
            mThirdEvent(mdata);
        }
        CloseBtnClick(null);
    }
    #endregion

    //关闭界面
    private void CloseBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        this._GetController().GetParent().Back();

    }

    void BuySkyMonsterItem(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Same VIP gate as the rebuy panel: a SkyMonsterBuyVip of 0 shows the required level and
        // stops the purchase.
        VIPData vip = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
        if (vip.SkyMonsterBuyVip == 0)
        {
            SoundManager.Instance.PlayButtonClickSound();
            var tempStr = string.Format(UICommon.GetTextName(90112340), UIDataMgr.Ins.SkyMonsterModel.VipBuyResultItem);//开启显示{0}级
            UICommon.ShowMessage(tempStr);
            return;
        }

        ReceiveDataRebuyProperty data = UIDataMgr.Ins.NameplateDataMng.GetItemPropertyResetBuy();
        if (null == data)
            return;

        // The confirmation price is GetItemPrice applied to the reset-buy record's Cost, and the
        // purchase stops silently when no such record exists.
        int price = UIDataMgr.Ins.NameplateDataMng.GetItemPrice((int)data.Cost);
        var tempStr2 = string.Format("是否花费[00FF00]{0}[-]钻石购买？", price);
        // YuanBao is compared with the price only when the player confirms; if it falls short,
        // notice text 287 is shown instead of calling BuyRoll.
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
    /// Every parameter is ignored, so an update for any inscription item closes the panel and
    /// reports success.
    /// </summary>
    private void _UpdateReceiveCallBack(uint eventID, ViStreamInt32 Key, ReceiveDataInscriptionItemProperty Value)
    {
        CloseBtnClick(null);

        if (AllWndInstance.Instance.SkyMonsterWnd.IsOpen())
        {
            AllWndInstance.Instance.SkyMonsterWnd.Comp.HideBuyButton();
        }

        UICommon.ShowMessage("购买成功");
    }
}
