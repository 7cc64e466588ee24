/*
 * Drives a two-tab fund panel: tab 1 lists KaiFuJiJin entries and tab 2 lists QuanMinFuLi entries,
 * both read from the first OperatingActivityData record and shown in one reused scroll list,
 * ListRS. AddReference hooks the player's FoundationTaskList, FoundationRewardList and
 * FoundationRecord callbacks, Init opens tab 1, and every tab change calls GetFoundation before
 * rebuilding. Rows are sorted by claim state and filled through per-row callbacks. Each row's
 * claim button is mapped to its data in a dictionary, so a click can send the matching ID with
 * FoundationReward, while a separate buy button reflects whether FoundationRecord is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FoundationRS : ActivityBase //基金
{
    public GameObject goKFJJPanel;
    public GameObject goQMFLPanel;
    public GameObject goKFJJ;
    public UILabel lblgoKFJJText;
    public UISprite lblgoKFJJBackGround;
    public GameObject goQMFL;
    public UILabel lblgoQMFLText;
    public UISprite lblgoQMFLBackGround;
    public UIDragPanelOptimise ListRS;
    public UILabel lblOpenBuyAmount;
    public GameObject goOpenBuy;
    public GameObject NowAmount;
    public GameObject goFuBuy;
    public UIAtlas CommonAtlas;
    public UIAtlas CommonGrayAtlas;
    public GameObject PromptContainer;
    public UILabel lblPrompt;

    private OperatingActivityData data;
    /// <summary>
    /// astatus and bstatus are scratch values overwritten by every comparison in the two sort
    /// delegates; they carry nothing between calls.
    /// </summary>
    private int astatus;
    private int bstatus;
    /// <summary>
    /// Maps each row's GetBtn object to the data currently bound to that row; ListRS reuses row
    /// objects, so entries are replaced on each fill rather than piling up.
    /// </summary>
    private Dictionary<GameObject, KaiFuJiJinData> kaifujijinManager = new Dictionary<GameObject, KaiFuJiJinData>();
    private Dictionary<GameObject, QuanMinFuLiData> quanminfuliManager = new Dictionary<GameObject, QuanMinFuLiData>();

    private ViAsynCallback<ViStreamInt32, ReceiveDataEightDayProperty> KFJJCallback = new ViAsynCallback
        <ViStreamInt32, ReceiveDataEightDayProperty>();

    private ViAsynCallback<ViStreamInt32, ReceiveDataEightDayProperty> QMFLCallback = new ViAsynCallback
        <ViStreamInt32, ReceiveDataEightDayProperty>();

    public ViCallback<ViReceiveDataNode, object> BuyBack = new ViCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Stays -1 until the first ChangeTab; 1 means the KaiFuJiJin tab and 2 the QuanMinFuLi tab,
    /// the same numbers later passed to FoundationReward.
    /// </summary>
    private int currentTabIndex = -1;

    public override void AddReference()
    {
        // The two list callbacks rebuild ListRS when the task or reward list changes, and BuyBack
        // refreshes the buy button when the purchase record changes; RemoveReference ends all
        // three.
        Player.LocalPlayer.Property.FoundationTaskList.UpdateArrayCallbackList.Attach(KFJJCallback,
            OnKFJJCallBack);
        Player.LocalPlayer.Property.FoundationRewardList.UpdateArrayCallbackList.Attach(QMFLCallback,
            OnQMFLCallBack);
        Player.LocalPlayer.Property.FestivalInfo.FoundationRecord.CallbackList.Attach(BuyBack, OnBuyCallBack);
        UIEventListener.Get(goKFJJ).onClick = OnKFJJTabClick;
        UIEventListener.Get(goQMFL).onClick = OnQMFLTabClick;
        // goFuBuy opens the same tab as goKFJJ.
        UIEventListener.Get(goFuBuy).onClick = OnKFJJTabClick;
        // Raises the tab strip's panel 10 depth levels above the list panel so the tabs draw over
        // scrolled rows.
        goKFJJ.transform.parent.GetComponent<UIPanel>().depth = ListRS.GetComponent<UIPanel>().depth + 10;
        goKFJJPanel.SetActive(false);
        goQMFLPanel.SetActive(false);
        // Only the first record of the activity table is used; both tab lists come from its
        // sections.
        data = ViSealedXMLHashDB<OperatingActivityData, OperatingActivityDataCollect>.Datas[0];
        // Clearing here drops button mappings left from an earlier attach, since every row is
        // bound again on fill.
        kaifujijinManager.Clear();
        quanminfuliManager.Clear();
    }

    public override void RemoveReference()
    {
        KFJJCallback.End();
        QMFLCallback.End();
        BuyBack.End();
    }

    public override void Init(System.Object data)
    {
        // Every Init opens tab 1 and then syncs the buy button with the current purchase record.
        ChangeTab(1);
        SetBuyStatus();
    }

    public override void ReSetData(System.Object data)
    {
    }

    public void SetAmount(int Amount)
    {
        // Puts the amount into the localised format text and also hands it to SetTextByLaBa for
        // NowAmount.
        lblOpenBuyAmount.text = string.Format(UICommon.GetTextName(90300910), Amount.ToString());
        UICommon.SetTextByLaBa(NowAmount, Amount);
    }

    void ChangeTab(int tabIndex)
    {
        // GetFoundation is called on every real tab switch; when FoundationTaskList or
        // FoundationRewardList later change, OnKFJJCallBack or OnQMFLCallBack rebuild whichever
        // tab is showing.
        PlayerClientCellInvoker.GetFoundation(Player.LocalPlayer);
        currentTabIndex = tabIndex;
        // Both panels and both tab styles are reset first, so FillList only has to light up the
        // chosen tab; an index other than 1 or 2 leaves both hidden and unfocused.
        goKFJJPanel.SetActive(false);
        goQMFLPanel.SetActive(false);
        SetTabUnFocusStyle(lblgoKFJJText, lblgoKFJJBackGround, goKFJJ.GetComponent<UIButton>());
        SetTabUnFocusStyle(lblgoQMFLText, lblgoQMFLBackGround, goQMFL.GetComponent<UIButton>());
        FillList(tabIndex);
    }

    void FillList(int tabIndex)
    {
        // The list is forced to the top before and again after Begin, so a tab switch always
        // starts at the first row.
        ListRS.ForceScroll(0);
        switch (tabIndex)
        {
            case 1:
                SetTabFocusStyle(lblgoKFJJText, lblgoKFJJBackGround, goKFJJ.GetComponent<UIButton>());
                goKFJJPanel.SetActive(true);
                ListRS.Begin(GetKFJJDatas(), OnKFJJCallback);
                ListRS.ForceScroll(0);
                break;
            case 2:
                SetTabFocusStyle(lblgoQMFLText, lblgoQMFLBackGround, goQMFL.GetComponent<UIButton>());
                goQMFLPanel.SetActive(true);
                ListRS.Begin(GetQMFLDatas(), OnQMFLCallback);
                ListRS.ForceScroll(0);
                break;
            default:
                break;
        }
    }

    List<KaiFuJiJinData> GetKFJJDatas()
    {
        // Copies the section's list into a new one, so sorting does not reorder the table data
        // itself.
        List<KaiFuJiJinData> result = new List<KaiFuJiJinData>(data.KaiFuJiJinSection.KaiFuJiJinDatas);
        // Orders rows by remapped claim state, then by ascending ID. Example: ID 3 (state 2,
        // claimed), ID 5 (state 1, claimable) and ID 7 (state 0) map to 2, 0 and 1, giving the
        // order 5, 7, 3.
        result.Sort(delegate(KaiFuJiJinData a, KaiFuJiJinData b)
        {
            astatus = ResverStatus(GetKFJJStatus(a.ID));
            bstatus = ResverStatus(GetKFJJStatus(b.ID));
            if (astatus < bstatus)
            {
                return -1;
            }
            if (astatus == bstatus)
            {
                if (a.ID < b.ID)
                {
                    return -1;
                }
                return 1;
            }
            return 1;
        });
        return result;
    }

    List<QuanMinFuLiData> GetQMFLDatas()
    {
        List<QuanMinFuLiData> result = new List<QuanMinFuLiData>(data.QuanMinFuLiSection.QuanMinFuLiDatas);
        result.Sort(delegate(QuanMinFuLiData a, QuanMinFuLiData b)
        {
            astatus = ResverStatus(GetQMFLStatus(a.ID));
            bstatus = ResverStatus(GetQMFLStatus(b.ID));
            if (astatus < bstatus)
            {
                return -1;
            }
            if (astatus == bstatus)
            {
                if (a.ID < b.ID)
                {
                    return -1;
                }
                return 1;
            }
            return 1;
        });
        return result;
    }

    /// <summary>
    /// Swaps 0 and 1 so claimable rows (state 1) sort ahead of state-0 rows; state 2 and any other
    /// value pass through unchanged.
    /// </summary>
    int ResverStatus(int status)
    {
        switch (status)
        {
            case 0:
                return 1;
            case 1:
                return 0;
        }
        return status;
    }

    /// <summary>
    /// Focused and unfocused styles differ in font size (26 vs 25), sprite height (42 vs 40) and
    /// lit vs unlit sprite; the same sprite name is also written to the button's normalSprite.
    /// </summary>
    void SetTabFocusStyle(UILabel text, UISprite sp, UIButton btn)
    {
        text.fontSize = 26;
        sp.spriteName = "DianLiang";
        UICommon.SetLabEffectByType(text, LabType.SelectTab);
        sp.height = 42;
        btn.normalSprite = "DianLiang";
    }

    void SetTabUnFocusStyle(UILabel text, UISprite sp, UIButton btn)
    {
        text.fontSize = 25;
        sp.spriteName = "WeiDianLiang";
        UICommon.SetLabEffectByType(text, LabType.UnSelectTab);
        sp.height = 40;
        btn.normalSprite = "WeiDianLiang";
    }

    /// <summary>
    /// Expects go to hold GetBtn and YiLing children, with Background and Label under GetBtn.
    /// Status 0 shows a grey button whose click only plays a sound, 1 shows the claim button wired
    /// to OnClick, and 2 hides the button and shows YiLing; any other value leaves the row as it
    /// was.
    /// </summary>
    void SetStatus(GameObject go, int status, UIEventListener.VoidDelegate OnClick)
    {
        GameObject getBtn = go.transform.Find("GetBtn").gameObject;
        GameObject yiLing = go.transform.Find("YiLing").gameObject;
        UISprite getBtnBack = getBtn.transform.Find("Background").GetComponent<UISprite>();
        UILabel lbl = getBtn.transform.Find("Label").GetComponent<UILabel>();
        switch (status)
        {
            case 0:
                getBtn.SetActive(true);
                yiLing.SetActive(false);
                getBtnBack.spriteName = "AnNiuHui";
                UIEventListener.Get(getBtn).onClick = OnGetNoRewardClick;
                lbl.text = UICommon.GetTextName(90300150);
                UICommon.SetLabelEffectNewVer(lbl, LabType.GreyLabelGradient);
                break;
            case 1:
                getBtn.SetActive(true);
                yiLing.SetActive(false);
                UIEventListener.Get(getBtn).onClick = OnClick;
                getBtnBack.spriteName = "LingQuAnNiu";
                lbl.text = UICommon.GetTextName(458);
                UICommon.SetLabelEffectNewVer(lbl, LabType.ButtonNoramlLabelGradient);
                break;
            case 2:
                getBtn.SetActive(false);
                yiLing.SetActive(true);
                break;
        }
    }

    void FillItem(GameObject goParent, int item1, int number1, int item2, int number2)
    {
        // Removes the previous items through RemoveItemFromWnd before adding new ones, because
        // reused rows still hold the items of the data they last showed.
        goParent.SetActive(true);
        for (int i = 0; i < goParent.transform.childCount; i++)
        {
            activitySystemView.RemoveItemFromWnd(goParent.transform.GetChild(i).gameObject);
        }
        List<Item> itemses = new List<Item>();
        // Both item IDs are looked up in the ItemStruct table; every row shows exactly two items,
        // with counts number1 and number2.
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(item1);
        itemses.Add(new Item
        {
            ID = itemStruct.ID,
            Num = number1,
            Rank = itemStruct.m_Rank,
            Type = (int)itemStruct.m_Type
        });
        itemStruct = ViSealedDB<ItemStruct>.Data(item2);
        itemses.Add(new Item
        {
            ID = itemStruct.ID,
            Num = number2,
            Rank = itemStruct.m_Rank,
            Type = (int)itemStruct.m_Type
        });
        if (itemses != null)
        {
            for (int i = 0; i < itemses.Count; i++)
            {
                // Items are placed 90 units apart at 0.7 scale; for Type 106 the count text shows
                // "1" instead of Num.
                GameObject equipItem = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(itemses[i]),
                    Vector3.one * 0.7f, new Vector3(90 * i, 0, 0), goParent.transform, 0, 0, false,
                    string.Empty, string.Empty, string.Empty,
                    itemses[i].Type == 106 ? "1" : itemses[i].Num.ToString(), null, false);
                // Adds UIDragScrollView so a drag that starts on an item still scrolls the list.
                equipItem.AddComponent<UIDragScrollView>();
                // Type 106 items route clicks to _EquipInfoOnClick; all others go to
                // _ItemInfoOnClick, which opens the item-data window for the clicked template.
                if (itemses[i].Type == 106)
                {
                    UIEventListener.Get(equipItem).onClick = _EquipInfoOnClick;
                }
                else
                {
                    UIEventListener.Get(equipItem).onClick = _ItemInfoOnClick;
                }
            }
        }
    }

    int GetKFJJStatus(int id)
    {
        // An ID missing from FoundationTaskList counts as state 0, so it gets the grey button and
        // sorts after claimable rows.
        if (!Player.LocalPlayer.Property.FoundationTaskList.Array.ContainsKey(new ViStreamInt32(id)))
        {
            return 0;
        }
        return (int)Player.LocalPlayer.Property.FoundationTaskList.Array[new ViStreamInt32(id)].Property.RewardState;
    }

    int GetQMFLStatus(int id)
    {
        if (!Player.LocalPlayer.Property.FoundationRewardList.Array.ContainsKey(new ViStreamInt32(id)))
        {
            return 0;
        }
        return (int)Player.LocalPlayer.Property.FoundationRewardList.Array[new ViStreamInt32(id)].Property.RewardState;
    }

    void OnEnable()
    {
        SetBuyStatus();
    }

    void SetBuyStatus()
    {
        UILabel buyLbl = goOpenBuy.transform.Find("Label").GetComponent<UILabel>();
        UISprite open = goOpenBuy.transform.Find("Background").GetComponent<UISprite>();
        GameObject effect = goOpenBuy.transform.Find("Effect_Anniu").gameObject;
        // A nonzero FoundationRecord counts as bought: the button turns grey and its click only
        // plays a sound. Zero wires the button to OnBuy.
        if (Player.LocalPlayer.Property.FestivalInfo.FoundationRecord.Value != 0)
        {
            UIEventListener.Get(goOpenBuy).onClick = OnGetNoRewardClick;
            buyLbl.text = UICommon.GetTextName(77028);
            open.atlas = CommonGrayAtlas;
            UICommon.SetLabelEffectNewVer(buyLbl, LabType.GreyLabelGradient);
        }
        else
        {
            UIEventListener.Get(goOpenBuy).onClick = OnBuy;
            buyLbl.text = UICommon.GetTextName(90300650);
            open.atlas = CommonAtlas;
            UICommon.SetLabelEffectNewVer(buyLbl, LabType.ButtonNoramlLabelGradient);
        }
        // The button effect follows the activity's open-server state, whether or not the fund was
        // bought.
        effect.SetActive(UIDataMgr.Ins.AcitivityBusiness.GetActivityOpenServerState());
    }
    void OnGetNoRewardClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    void OnKFJJTabClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Clicking the tab that is already open only scrolls to the top, skipping both the rebuild
        // and the GetFoundation call in ChangeTab.
        if (currentTabIndex == 1)
        {
            ListRS.ForceScroll(0);
            return;
        }
        ChangeTab(1);
    }

    void OnQMFLTabClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (currentTabIndex == 2)
        {
            ListRS.ForceScroll(0);
            return;
        }
        ChangeTab(2);
    }

    void OnBuy(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // Players below VIP level 2, or with less YuanBao than the Cost of ChargeDatas entry 5,
        // are sent to the recharge window; FoundationBuy is called only when both checks pass.
        if (Player.LocalPlayer.Property.VIPLevel < 2)
        {
            activitySystemView.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Recharge);
            return;
        }
        if (Player.LocalPlayer.YuanBao <
            UIDataMgr.Ins.UIChargeData.ChargeDatas[5].Cost)
        {
            activitySystemView.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Recharge);
            return;
        }
        PlayerClientCellInvoker.FoundationBuy(Player.LocalPlayer);
    }

    /// <summary>
    /// Per-row fill callback for ListRS; dragPanel and index are not used, and a null data element
    /// leaves the row untouched.
    /// </summary>
    void OnKFJJCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        KaiFuJiJinData data = (KaiFuJiJinData)dataElement;
        if (data == null)
        {
            return;
        }
        UILabel lbl = go.transform.Find("Name").GetComponent<UILabel>();
        // The entry's Number is wrapped in a colour tag so it stands out inside the localised name
        // text.
        lbl.text = string.Format(UICommon.GetTextName(90300660), "[" + "87f34b" + "]" + data.Number + "[-]");
        SetStatus(go, GetKFJJStatus(data.ID), OnClickKFJJGet);
        FillItem(go.GetChild("Items"), data.Item1, data.Num1, data.Item2, data.Num2);
        // Removing before adding keeps one mapping per button: a reused row's button is bound to
        // the new data instead of Add throwing on the existing key.
        kaifujijinManager.Remove(go.transform.Find("GetBtn").gameObject);
        kaifujijinManager.Add(go.transform.Find("GetBtn").gameObject, data);
    }

    /// <summary>
    /// Works like OnKFJJCallback but for QuanMinFuLi rows, with OnClickQMFLGet as the claim
    /// handler.
    /// </summary>
    void OnQMFLCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        QuanMinFuLiData data = (QuanMinFuLiData)dataElement;
        if (data == null)
        {
            return;
        }
        UILabel lbl = go.transform.Find("Name").GetComponent<UILabel>();
        lbl.text = string.Format(UICommon.GetTextName(90300670), "[" + "87f34b" + "]" + data.Number + "[-]");
        SetStatus(go, GetQMFLStatus(data.ID), OnClickQMFLGet);
        FillItem(go.GetChild("Items"), data.Item1, data.Num1, data.Item2, data.Num2);
        quanminfuliManager.Remove(go.transform.Find("GetBtn").gameObject);
        quanminfuliManager.Add(go.transform.Find("GetBtn").gameObject, data);
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        var info = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(info, go.transform);
    }

    void OnClickKFJJGet(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        KaiFuJiJinData data = kaifujijinManager[go];
        // Sends 1 here and 2 in OnClickQMFLGet, matching the tab indices; the lookup relies on
        // OnKFJJCallback having mapped this button.
        PlayerClientCellInvoker.FoundationReward(Player.LocalPlayer, 1, data.ID);
    }

    void OnClickQMFLGet(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        QuanMinFuLiData data = quanminfuliManager[go];
        PlayerClientCellInvoker.FoundationReward(Player.LocalPlayer, 2, data.ID);
    }

    /// <summary>
    /// Rebuilds the personal list when the server list changes, but only while tab 1 is showing.
    /// The same holds in reverse for OnQMFLCallBack.
    /// </summary>
    void OnKFJJCallBack(uint eventID, ViStreamInt32 param0, ReceiveDataEightDayProperty param1)
    {
        // SetTargetActive runs on every list update whichever tab is showing; only the rebuild
        // depends on the current tab.
        CornerMaskManager.Instance.SetTargetActive();
        if (currentTabIndex == 1)
        {
            ListRS.Begin(GetKFJJDatas(), OnKFJJCallback);
        }
    }

    void OnQMFLCallBack(uint eventID, ViStreamInt32 param0, ReceiveDataEightDayProperty param1)
    {
        CornerMaskManager.Instance.SetTargetActive();
        if (currentTabIndex == 2)
        {
            ListRS.Begin(GetQMFLDatas(), OnQMFLCallback);
        }
    }

    void OnBuyCallBack(uint eventID, ViReceiveDataNode param0, object param1)
    {
        CornerMaskManager.Instance.SetTargetActive();
        // Refreshes the buy button when the purchase record changes, so it turns grey once
        // FoundationRecord becomes nonzero.
        SetBuyStatus();
    }
}
