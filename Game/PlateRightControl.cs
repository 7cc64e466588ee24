/*
 * Drives the right-hand plate panel, switching among a bag list, a replace-bag list, a resonance
 * summary and a single-item strengthen view according to PlateScrrenType. SetNeedShowPlateScreen
 * stores the screen, bag type and optional item, then Init shows the matching panel root and fills
 * it from UIDataMgr.Ins.NameplateDataMng. Bag rows are drawn by UIDragPanelOptimise callbacks that
 * write each inscription ID into the row's "text" label, and the click handlers parse that label
 * back to look the item up. Player property callbacks attached in Awake redraw the current screen
 * when the inscription list or resonance level changes, and OnDestroy ends them. Clicks either
 * forward to the nameplate window or send put-on and decompose requests through
 * PlayerClientCellInvoker.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Screens the panel can show. Init only has content for Bag, GongMing, Strength and ReplaceBag;
/// Resolve and Strengthen reach its default case and also hide all three panel roots in
/// DealWithShow.
/// </summary>
public enum PlateScrrenType
{
    GongMing = 0,
    Bag,
    Resolve,
    Strengthen,
    Strength,
    ReplaceBag,
}


public class PlateRightControl : MonoBehaviour
{
    private PlateScrrenType mCurrentScreen;
    public PlateScrrenType CurrentScreen
    {
        get { return mCurrentScreen; }
    }
    /// <summary>
    /// Bag category passed to GetItemPropertyListByType; values 0 to 3 also pick the bag title, and
    /// any other value leaves the previous title text in place.
    /// </summary>
    private int mNeedType;
    /// <summary>
    /// Selection highlight. It is parented under the clicked or matching row so it moves with that
    /// row, and Init parks it under mBagCompent so it does not stay on a recycled row.
    /// </summary>
    public Transform mBack;
    /// <summary>
    /// Inscription ID of the selected replace-bag row, or -1 for no selection. The row refresh
    /// callbacks compare each row's ID with it to put the highlight back after the list redraws.
    /// </summary>
    private int mCurrentIndex = -1;
    /// <summary>
    /// Adds the master window panel depth to the item panel depth so the scroll list draws above
    /// its parent, then wires the buttons and attaches both player property callbacks.
    /// </summary>
    void Awake()
    {
        UIPanel panel = AllWndInstance.Instance.MasterWndInstance.Comp.transform.parent.GetComponent<UIPanel>();
        UIPanel itemPanel = mItemPanel.transform.GetComponent<UIPanel>();
        itemPanel.depth += panel.depth;
        UIEventListener.Get(mResolveBtn).onClick = mResolveBtnClick;
        UIEventListener.Get(mBagClickBtn).onClick = mBagClickBtnClick;
        UIEventListener.Get(mLevelBtn).onClick = mLevelBtnClick;
        // Any change to the inscription item list runs _mReceiveCallBack until OnDestroy ends
        // ReceiveCallBack.
        Player.LocalPlayer.Property.InscriptionItemList.CallbackList.Attach(ReceiveCallBack, _mReceiveCallBack);
        Player.LocalPlayer.Property.DominateCommonProperty.InscriptionActiveLevel.CallbackList.Attach(ReceiveResonateCallBack, _ReceiveResonateCallBack);

        mBagIsKongLabel.text = UICommon.GetTextName(90320380);
    }

    /// <summary>
    /// Handle for the item-list subscription; kept as a field so OnDestroy can end it.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> ReceiveCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Redraws whichever screen is open when the item list changes. The replace screen is not
    /// redrawn but left for GongMing, and that call also clears mydatas and resets mNeedType to 0.
    /// </summary>
    void _mReceiveCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (mCurrentScreen == PlateScrrenType.Bag)
        {
            BagInitContent();
        }
        else if (mCurrentScreen == PlateScrrenType.GongMing)
        {
            GongMingInitContent();
        }
        else if(mCurrentScreen == PlateScrrenType.Strength)
        {
            StrengthInitContent();
        }
        else if (mCurrentScreen == PlateScrrenType.ReplaceBag)
        {
            SetNeedShowPlateScreen(PlateScrrenType.GongMing);
        }
		// Corner marks are reactivated on every list change, whatever screen is showing.
		CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateGongMing);
		CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZai);
    }

    private ViAsynCallback<ViReceiveDataNode, object> ReceiveResonateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Runs when the resonance level changes: the resonance content is rebuilt even if another
    /// screen is open, then the common success window is shown with the new level.
    /// </summary>
    void _ReceiveResonateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        GongMingInitContent();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CommonSuccess);
        AllWndInstance.Instance.CommonSuccessInstance.Comp.SetGongMingData((Player.LocalPlayer.Property.DominateCommonProperty.InscriptionActiveLevel.Value),
           GongMingType.Type_Plate);
    }

    /// <summary>
    /// Ends both subscriptions so the player properties stop calling into this destroyed component.
    /// </summary>
    void OnDestroy()
    {
        ReceiveCallBack.End();
        ReceiveResonateCallBack.End();
    }

    #region
#region mBagCompent
    public UITexture mStrengthSuccessPic;
    public UISprite mStrengthSuccessIcon;
    public GameObject mBagCompent;
    public GameObject mBagIsKong;
    public UILabel mBagIsKongLabel;
    public UILabel mBagName;
    public GameObject mResolveBtn;
    public UILabel mResolveLabel;
    public UIDragPanelOptimise mItemPanel;
#endregion
#region mGongMingCompent
    public GameObject mGongMingCompent;
    public GameObject mBagClickBtn;
    public UILabel mBagLabel;
    public UILabel mLevelBtnLabel;
    public UILabel mContent;
    public UILabel mFirstName;
    public UILabel mSecondName;
    public GameObject mLevelBtn;
    public GameObject mIsKong;
    public List<Transform>mFirstList;
    public List<Transform>mSecondList;
#endregion
#region mStrengthCompent
    public GameObject mStrengthCompent;
    public UILabel mStrenLevel;
    public UILabel mStrenFirstName;
    public List<Transform> mStrenFirstList;
    public UILabel mStrenSecondName;
    public List<Transform> mStrenSecongList;
    public GameObject mStrenIsKong;
    public Transform mStrenItemShow;
    public GameObject mStrenBtn;
    public UILabel StrenLabel;
#endregion
    #endregion
    /// <summary>
    /// Item chosen in the replace list. ReplaceBagContent clears it and _ItemReplaceBagOnClick sets
    /// it; mResolveBtnClick refuses to send a put-on while it is null.
    /// </summary>
    private ReceiveDataInscriptionItemProperty mReplaceData;

    /// <summary>
    /// Entry point for other windows. type picks the bag category and datas is the item for the
    /// Strength screen or the slot being replaced on the ReplaceBag screen; leaving it out sets
    /// mydatas to null.
    /// </summary>
    public void SetNeedShowPlateScreen(PlateScrrenType currentScrren,int type = 0, ReceiveDataInscriptionItemProperty datas = null)
    {
        mCurrentScreen = currentScrren;
        mydatas = datas;
        mNeedType = type;
        Init();
    }

    /// <summary>
    /// Shows the right panel root, clears the selection, parks the highlight, then fills content
    /// for the current screen.
    /// </summary>
    private void Init()
    {
        DealWithShow();
        mCurrentIndex = -1;
        mBack.parent = mBagCompent.transform;
        switch (mCurrentScreen)
        {
            case PlateScrrenType.Bag:
                BagInitContent();
                break;
            case PlateScrrenType.GongMing:
                GongMingInitContent();
                break;
            case PlateScrrenType.Strength:
                StrengthInitContent();
                break;
            case PlateScrrenType.ReplaceBag:
                ReplaceBagContent();
                break;
            default:
                break;
        }
    }

    private void DealWithShow()
    {
        // The bag root serves both Bag and ReplaceBag; only the title, button text and row
        // callback differ between them.
        mBagCompent.SetActive(mCurrentScreen == PlateScrrenType.Bag || mCurrentScreen == PlateScrrenType.ReplaceBag);
        mGongMingCompent.SetActive(mCurrentScreen == PlateScrrenType.GongMing);
        mStrengthCompent.SetActive(mCurrentScreen == PlateScrrenType.Strength);
    }

    /// <summary>
    /// Fills the plain bag list; rows are drawn lazily by _OnRefreshCallback as the panel needs
    /// them.
    /// </summary>
    private void BagInitContent()
    {
        mResolveLabel.text = UICommon.GetTextName(90320310);
        switch (mNeedType)
        {
            case 0:
                mBagName.text = UICommon.GetTextName(90320300);
                break;
            case 1:
                mBagName.text = UICommon.GetTextName(90320060);
                break;
            case 2:
                mBagName.text = UICommon.GetTextName(90320070);
                break;
            case 3:
                mBagName.text = UICommon.GetTextName(90320080);
                break;
        }
        // Shows the empty-bag marker when the category has no items; the list is still started so
        // old rows are replaced.
        if (UIDataMgr.Ins.NameplateDataMng.GetItemPropertyListByType(mNeedType).Count == 0)
        {
            mBagIsKong.SetActive(true);
        }
        else
        {
            mBagIsKong.SetActive(false);
        }
        mItemPanel.Begin(UIDataMgr.Ins.NameplateDataMng.GetItemPropertyListByType(mNeedType), _OnRefreshCallback);
    }

    /// <summary>
    /// Same layout as BagInitContent, but the button becomes a replace action, the previous choice
    /// is cleared and rows use the replace click handler.
    /// </summary>
    private void ReplaceBagContent()
    {
        mResolveLabel.text = UICommon.GetTextName(90320480);
        mReplaceData = null;
        switch (mNeedType)
        {
            case 0:
                mBagName.text = UICommon.GetTextName(90320300);
                break;
            case 1:
                mBagName.text = UICommon.GetTextName(90320060);
                break;
            case 2:
                mBagName.text = UICommon.GetTextName(90320070);
                break;
            case 3:
                mBagName.text = UICommon.GetTextName(90320080);
                break;
        }
        if (UIDataMgr.Ins.NameplateDataMng.GetItemPropertyListByType(mNeedType).Count == 0)
        {
            mBagIsKong.SetActive(true);
        }
        else
        {
            mBagIsKong.SetActive(false);
        }
        mItemPanel.Begin(UIDataMgr.Ins.NameplateDataMng.GetItemPropertyListByType(mNeedType), _OnRefreshReplaceBagCallback);
    }

    /// <summary>
    /// Row callback for the replace list. Each call may reuse a row GameObject, so the icon child
    /// is looked up and passed to the factory to reuse instead of making a new one.
    /// </summary>
    protected void _OnRefreshReplaceBagCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        ReceiveDataInscriptionItemProperty data = dataElement as ReceiveDataInscriptionItemProperty;
        IntensifyData inscriptData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByStrengthID((int)data.StrengthID);
        BaseInfoData baseInfoData = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByID((int)data.TemplateID);
        string updateLvStr = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(inscriptData.Level);
        Transform item = go.transform.Find("P_UIRoleItemIcon");
        UILabel textLabel = go.transform.Find("text").GetComponent<UILabel>();
        // The inscription ID stored in this label is what _ItemReplaceBagOnClick parses to know
        // which item was clicked.
        textLabel.text = data.InscriptionID.Value.ToString();
        // Puts the highlight back on the selected item after a redraw or scroll, because the
        // highlight follows mCurrentIndex, not a fixed row.
        if (data.InscriptionID.Value == mCurrentIndex)
        {
            mBack.parent = go.transform;
            mBack.localPosition = Vector3.zero;
            mBack.gameObject.SetActive(true);
        }
        
        // Builds the icon at 0.68 scale from the item found by StrengthID, with the level string
        // from ShowItemInfo as its level text.
        item = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems((int)data.StrengthID, 110),Vector3.one * 0.68f, Vector3.zero, go.transform,
            0, 0, false, string.Empty, string.Empty, string.Empty, updateLvStr, item == null ? null : item.gameObject).transform;
        item.gameObject.SetActive(true);
        // The icon collider is turned off so clicks fall through to the row, whose handler reads
        // the ID label.
        item.GetComponent<BoxCollider>().enabled = false;
        UIEventListener.Get(go).onClick = _ItemReplaceBagOnClick;
        
    }

    /// <summary>
    /// Row callback for the plain bag list; same drawing as the replace list, plus a new-item
    /// corner flag and a click that opens the item detail window.
    /// </summary>
    protected void _OnRefreshCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        ReceiveDataInscriptionItemProperty data = dataElement as ReceiveDataInscriptionItemProperty;
        IntensifyData inscriptData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByStrengthID((int)data.StrengthID);
        BaseInfoData baseInfoData = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByID((int)data.TemplateID);
        string updateLvStr = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(inscriptData.Level);
        
        if (data.InscriptionID.Value == mCurrentIndex)
        {
            mBack.parent = go.transform;
            mBack.localPosition = Vector3.zero;
            mBack.gameObject.SetActive(true);
        }

        Transform item = go.transform.Find("P_UIRoleItemIcon");
        UILabel textLabel = go.transform.Find("text").GetComponent<UILabel>();
        textLabel.text = data.InscriptionID.Value.ToString();
        item = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems((int)data.StrengthID, 110), Vector3.one*0.68f,Vector3.zero, go.transform,
            0, 0, false, string.Empty, string.Empty, string.Empty, updateLvStr, item == null ? null : item.gameObject).transform;
        item.gameObject.SetActive(true);
        item.GetComponent<BoxCollider>().enabled = false;
        UIEventListener.Get(go).onClick = _ItemInfoOnClick;

        // Rows without a ConnerFlag child are skipped; others show it only while IsNewItem reports
        // the ID as new.
        Transform Conner = go.transform.FindChild("ConnerFlag");
        if (Conner != null)
        {
            Conner.gameObject.SetActive(UIDataMgr.Ins.NameplateDataMng.IsNewItem(data.InscriptionID.Value));
        }
    }

    /// <summary>
    /// Fills the resonance summary from the totals made by CalcTotalProperty and shows the current
    /// resonance level on the level button.
    /// </summary>
    private void GongMingInitContent()
    {
        mContent.text = UICommon.GetTextName(90320290);
        mFirstName.text = UICommon.GetTextName(44);
        mSecondName.text = UICommon.GetTextName(45);
        mBagLabel.text = UICommon.GetTextName(90320300);
        mLevelBtnLabel.text = "" + Player.LocalPlayer.Property.DominateCommonProperty.InscriptionActiveLevel.Value;
        Dictionary<int, int> mFirstProperty;
        Dictionary<int, int> mSecondProperty;
        UIDataMgr.Ins.NameplateDataMng.CalcTotalProperty(out mFirstProperty, out mSecondProperty);
        int firstCount = 0;

        // Primary totals fill rows in dictionary order starting at row 0; these rows are neither
        // shown nor hidden here.
        foreach (KeyValuePair<int, int> pair in mFirstProperty)
        {
            string name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)pair.Key);
            mFirstList[firstCount].Find("text").GetComponent<UILabel>().text = name + ":";
            mFirstList[firstCount].Find("value").GetComponent<UILabel>().text = "" + pair.Value;
            firstCount++;
        }

        bool allSecondZero = true;

        int secondCount = 0;
        // All secondary rows are hidden first, so only entries with a nonzero value become visible
        // below.
        for (int i = 0; i < mSecondList.Count; i++)
        {
            mSecondList[i].gameObject.SetActive(false);
        }
        foreach (KeyValuePair<int, int> pair in mSecondProperty)
        {
            int index = pair.Value;
            // A zero value still uses up its row slot. For example {A:0, B:5} leaves row 0 hidden
            // and puts B in row 1.
            if (index == 0)
            {
                secondCount++;
                continue;
            }

            allSecondZero = false;
            mSecondList[secondCount].gameObject.SetActive(true);
            string name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)pair.Key);
            mSecondList[secondCount].Find("text").GetComponent<UILabel>().text = name + ":";
            mSecondList[secondCount].Find("value").GetComponent<UILabel>().text = "" + pair.Value;
            secondCount++;
        }

        // The empty marker shows when no secondary value is nonzero, including when the dictionary
        // is empty.
        if (allSecondZero)
        {
            mIsKong.gameObject.SetActive(true);
        }
        else
        {
            mIsKong.gameObject.SetActive(false);
        }

        // Asks the parent UIGrid of the secondary rows to lay them out again after rows were shown
        // or hidden.
        mSecondList[0].transform.parent.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Item shown by the Strength screen and, on the ReplaceBag screen, the slot whose PutOnType
    /// and PutOnSlot the put-on request uses.
    /// </summary>
    private ReceiveDataInscriptionItemProperty mydatas;
    /// <summary>
    /// Fills the strengthen view for mydatas. With no item nothing is updated, so the view keeps
    /// what it showed last.
    /// </summary>
    private void StrengthInitContent()
    {
        if (mydatas != null)
        {
            IntensifyData inscriptData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByStrengthID((int)mydatas.StrengthID);
            BaseInfoData baseInfoData = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByID((int)mydatas.TemplateID);
            string updateLvStr = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(inscriptData.Level);

            mStrenLevel.text = UICommon.GetTextName(77055) + ":" + updateLvStr;
            mStrenFirstName.text = UICommon.GetTextName(44);
            mStrenSecondName.text = UICommon.GetTextName(45);

            StrenLabel.text = UICommon.GetTextName(77055);

            Transform item = mStrenItemShow.Find("P_UIRoleItemIcon");
            item = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems((int)mydatas.StrengthID, 110),Vector3.one * 0.7f, Vector3.zero, mStrenItemShow, 0,
                0, false, string.Empty, string.Empty, string.Empty, string.Empty, item == null ? null : item.gameObject).transform;
            item.gameObject.SetActive(true);
            item.GetComponent<BoxCollider>().enabled = false;
            // Reassigning onClick replaces the handler, so calling this many times does not stack
            // handlers.
            UIEventListener.Get(mStrenBtn).onClick = mStrenBtnClick;
            Dictionary<int, int> mFirstProperty;
            Dictionary<int, int[]> mSecondProperty;
            // CalcSingleProperty gives primary values by property, and for secondary ones an array
            // holding the value at [0] and a rank at [1] that picks the text colour.
            UIDataMgr.Ins.NameplateDataMng.CalcSingleProperty(mydatas, out mFirstProperty, out mSecondProperty);
            int firstTotalCount = mStrenFirstList.Count;
            int firstCount = 0;
            foreach (KeyValuePair<int, int> pair in mFirstProperty)
            {
                // Unlike the resonance view, zero values here do not use up a row. For example,
                // with three rows and {A:0, B:4, C:2}, B goes to row 0, C to row 1, and row 2 is
                // hidden below.
                int index = pair.Value;
                if (index == 0)
                {
                    continue;
                }
                firstCount++;
                // Entries beyond the row count are counted but not drawn.
                if (firstCount > firstTotalCount)
                {
                    continue;
                }
                string name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)pair.Key);
                mStrenFirstList[firstCount - 1].gameObject.SetActive(true);
                mStrenFirstList[firstCount - 1].Find("text").GetComponent<UILabel>().text = name + ":";
                mStrenFirstList[firstCount - 1].Find("value").GetComponent<UILabel>().text = "" + pair.Value;
            }
            // Primary rows past the count are hidden here. Filled rows are shown again above, so a
            // row hidden for one item can show for the next item.
            if (firstCount < firstTotalCount)
            {
                for (int i = firstCount; i < firstTotalCount; i++)
                {
                    mStrenFirstList[i].gameObject.SetActive(false);
                }
            }

            bool allSecondZero = true;
            int secondTotalCount = mStrenSecongList.Count;
            int secondCount = 0;
            for (int i = 0; i < mStrenSecongList.Count; i++)
            {
                mStrenSecongList[i].gameObject.SetActive(false);
            }
            foreach (KeyValuePair<int, int[]> pair in mSecondProperty)
            {
                // Secondary rows pack the same way: zero values are skipped and each nonzero one
                // takes the next row.
                int index = pair.Value[0];
                if (index == 0)
                {
                    continue;
                }
                secondCount++;
                if (secondCount > secondTotalCount)
                {
                    continue;
                }
                allSecondZero = false;
                string name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)pair.Key);
                mStrenSecongList[secondCount - 1].gameObject.SetActive(true);
                // The rank colour prefix wraps both the name and the value, and the NGUI "[-]" tag
                // ends the colour.
                mStrenSecongList[secondCount - 1].Find("text").GetComponent<UILabel>().text = string.Format("{0}{1}:[-]", UICommon.GetNameColorByRank(pair.Value[1],SystemType.item),name);
                mStrenSecongList[secondCount - 1].Find("value").GetComponent<UILabel>().text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(pair.Value[1], SystemType.item), pair.Value[0]);
            }

            // The marker shows only when no secondary row was filled.
            if (allSecondZero)
            {
                mStrenIsKong.SetActive(true);
            }
            else
            {
               
                mStrenIsKong.SetActive(false);
            }
        }
        
        
    }

    /// <summary>
    /// On the replace screen this sends a put-on of the chosen item into mydatas' type and slot. On
    /// the other screens it opens the resolve window, or a notice when category 0 has no items.
    /// </summary>
    void mResolveBtnClick(GameObject go)
    {
        if (mCurrentScreen == PlateScrrenType.ReplaceBag)
        {
            if (mReplaceData == null)
            {
                SoundManager.Instance.PlayButtonClickSound();
                UICommon.ShowMessage(UICommon.GetTextName(90320490));
                return;
            }
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[21]);
            PlayerClientCellInvoker.InscriptionPutOn(Player.LocalPlayer, (int)mReplaceData.InscriptionID, (sbyte)mydatas.PutOnType, (sbyte)mydatas.PutOnSlot);
        }
        else
        {
            SoundManager.Instance.PlayButtonClickSound();
            // Checks category 0 whatever mNeedType is.
            if (UIDataMgr.Ins.NameplateDataMng.GetItemPropertyListByType(0).Count > 0)
            {
                AllWndInstance.Instance.MasterWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ResolveShow);
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90320380));
            }
        }
        
    }

    /// <summary>
    /// From the resonance screen this switches to the bag screen, keeping the current mNeedType,
    /// before showing the nameplate main UI.
    /// </summary>
    void mBagClickBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (mCurrentScreen == PlateScrrenType.GongMing)
        {
            mCurrentScreen = PlateScrrenType.Bag;
            Init();
        }
        if (AllWndInstance.Instance.MasterWndInstance.Comp.nameplate != null)
        {
            AllWndInstance.Instance.MasterWndInstance.Comp.nameplate.ShowChildUI(NameplateUIType.Main);
        }

    }

    /// <summary>
    /// Opens the resonance window as a child of the master window.
    /// </summary>
    void mLevelBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.MasterWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_PlateGongMing);
    }

    /// <summary>
    /// Reads the inscription ID from the clicked row's label and opens the detail window for that
    /// item, passing this panel's strengthen, resolve and put-on handlers.
    /// </summary>
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        string str = go.transform.Find("text").GetComponent<UILabel>().text;
        int result;

        if (int.TryParse(str, out result))
        {
            ReceiveDataInscriptionItemProperty data = UIDataMgr.Ins.NameplateDataMng.GetItemProperty(result);

            AllWndInstance.Instance.MasterWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SelfPlate);
            AllWndInstance.Instance.SelfPlateWnd.Comp.SetPlateData(PlateFromType.FromBag, data, CallbackStrength, CallbackResolve, CallbackPutOn);
        }
        
    }

    public void CallbackStrength(ReceiveDataInscriptionItemProperty data)
    {
        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.MasterWndInstance.Comp.nameplate.CallbackBagStrength(data);
    }

    /// <summary>
    /// Keeps the item in mNeedResolveData and asks for confirmation; DealWithResolve runs only if
    /// the tip's OK is pressed.
    /// </summary>
    public void CallbackResolve(ReceiveDataInscriptionItemProperty data)
    {
        SoundManager.Instance.PlayButtonClickSound();
        mNeedResolveData = data;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);
        CommonTipStruct commonStruct = new CommonTipStruct();
        commonStruct.OnOk = DealWithResolve;
        // The confirmation text is formatted with the ResolveNum of the IntensifyData for this
        // item's StrengthID.
        IntensifyData intensifyData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByID((int)data.StrengthID);
        string shareStr = string.Format(UICommon.GetTextName(90320320), intensifyData.ResolveNum);
        commonStruct.Content = shareStr;
        AllWndInstance.Instance.ComTipIns.SetData(commonStruct);
    }
    private ReceiveDataInscriptionItemProperty mNeedResolveData;
    /// <summary>
    /// Sends the decompose request for the confirmed item, backs out of the detail window if it is
    /// open, and sets NoRefresh on the nameplate window.
    /// </summary>
    public void DealWithResolve()
    {
        PlayerClientCellInvoker.InscriptionDecompose(Player.LocalPlayer, (int)mNeedResolveData.InscriptionID);
        if (AllWndInstance.Instance.SelfPlateWnd.IsOpen())
        {
            AllWndInstance.Instance.SelfPlateWnd.GetParent().Back();
        }
        
        if (AllWndInstance.Instance.MasterWndInstance.Comp.nameplate != null)
        {
            AllWndInstance.Instance.MasterWndInstance.Comp.nameplate.NoRefresh = true;
        }
    }

    public void CallbackPutOn(ReceiveDataInscriptionItemProperty data)
    {
        AllWndInstance.Instance.MasterWndInstance.Comp.nameplate.CallbackPutOn(data);
    }

    /// <summary>
    /// Forwards the strengthen click only when the nameplate window has a strengthen UI.
    /// </summary>
    private void mStrenBtnClick(GameObject go)
    {
        if (AllWndInstance.Instance.MasterWndInstance.Comp.nameplate.m_strengthUI != null)
        {
            AllWndInstance.Instance.MasterWndInstance.Comp.nameplate.m_strengthUI.OnClickStrength();
        }
    }

    /// <summary>
    /// Selects a replace-bag row: records its ID so redraws keep the highlight, moves the highlight
    /// now, and passes the chosen item to the replace UI's right side.
    /// </summary>
    private void _ItemReplaceBagOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        string str = go.transform.Find("text").GetComponent<UILabel>().text;
        int result;

        if (int.TryParse(str, out result))
        {
            mCurrentIndex = result;
            mBack.parent = go.transform;
            mBack.localPosition = Vector3.zero;
            mBack.gameObject.SetActive(true);
            mReplaceData = UIDataMgr.Ins.NameplateDataMng.GetItemProperty(result);
            AllWndInstance.Instance.MasterWndInstance.Comp.nameplate.m_replaceUI.InitRightData(mReplaceData);
        }
    }

    /// <summary>
    /// Sends a decompose request for the given item at once, with no confirmation step.
    /// </summary>
    private void ResolvePlateInSelfPlateWnd(ReceiveDataInscriptionItemProperty data)
    {
        SoundManager.Instance.PlayButtonClickSound();
        PlayerClientCellInvoker.InscriptionDecompose(Player.LocalPlayer, (int)data.InscriptionID);
    }
}
