/*
 * Drives a detail panel for one enchant slot of a hero: it lists every owned item that carries
 * enchant exp, lets the player pick how many of each to feed in, and previews the level and exp
 * bar the slot would reach. Show sets up state, attaches an item-list callback and builds both the
 * list and the slot info; Hide reverses this and drops references. Taps and long presses on a cell
 * or its minus button change ZhuJiPropertyData.mSelectNum through OnItemClick and OnJianItemClick,
 * and each change goes through RefreshForSelectItemList to recompute cost and preview. The two
 * upgrade buttons send either a level-up request or the chosen items to PlayerClientCellInvoker,
 * and DataChange redraws once new slot data is in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using HayUtil;
using UnityEngine;
using Debug = HayUtil.Debug;

public class ReZhuJiDetailComp : MonoBehaviour
{
    /// <summary>
    /// One row of the item list: the static item definition, the live inventory entry whose
    /// StackCount caps the selection, and mSelectNum, the number of that stack currently chosen,
    /// kept between 0 and StackCount by the click handlers.
    /// </summary>
    protected class ZhuJiPropertyData
    {
        public ItemStruct mItemStruct = null;

        public ReceiveDataItemProperty mReceiveData = null;

        public int mSelectNum = 0;
    }

    public GameObject BtnClose;

    public UIDragPanelOptimise OptimisePanel;

    public UIGridContainer GridContainer;

    public UILabel LblName;

    public UILabel LblCurrLevel;

    public UILabel LblNextLevel;

    public UILabel LblDesc;

    public UISprite Icon;

    public GameObject NextContainer;

    public UISlider CurrProcessSlider;

    public UISlider ProcessSlider;

    public UILabel LblProcessSlider;

    public GameObject BtnUpgradeByZS;

    public UILabel LblBtnUpgradeByZS;

    public UILabel LblBtnUpgradeByZSCost;

    public UITableHorizontal ZSCostTable;

    public GameObject BtnUpgradeByJB;

    public UILabel LblBtnUpgradeByJB;

    public UILabel LblBtnUpgradeByJBCost;

    public UITableHorizontal JBCostTable;

    [HideInInspector]
    public Dictionary<string, string> mSlotNameDict = new Dictionary<string, string>();

    [HideInInspector]
    public ReceiveDataHeroProperty mReceiveData = null;

    [HideInInspector]
    public EnchantHeroData mEnchantHeroItem = null;

    [HideInInspector]
    public int mSelectIndex = 0;

    public UILabel LblNoSelectPrompt;

    public GameObject BtnMask;

    public UILabel LblNoItemPrompt;

    [HideInInspector]
    public UIAtlas mGreyAtlas = null;

    [HideInInspector]
    public UIAtlas mNormalAtlas = null;

    /// <summary>
    /// Table row for the slot's current level (level 0 treated as 1); the preview, gold cost and
    /// limit checks all measure against it.
    /// </summary>
    private EnchantBaseData mCurrBaseData = null;

    /// <summary>
    /// Highest Level found in the enchant table; once the slot reaches it both upgrade buttons are
    /// unhooked.
    /// </summary>
    private int mBaseMaxLevel = 0;

    /// <summary>
    /// Set when the gold cost of the current selection exceeds the player's JinBi, so the JB button
    /// asks to open the bank instead of sending a request.
    /// </summary>
    private bool mIsNeedJB = false;

    /// <summary>
    /// Slot level saved just before an upgrade request so DataChange can tell whether the level
    /// rose.
    /// </summary>
    private int mLastLevel = 0;

    /// <summary>
    /// Highest level the current selection previews; CheckCanUpForExp refuses further picks once it
    /// reaches mBaseMaxLevel, and RefreshInfoView resets it.
    /// </summary>
    private int mNextLevel = 0;

    /// <summary>
    /// Every inventory item with nonzero enchant exp, sorted by weight; this list is what the drag
    /// panel displays.
    /// </summary>
    private List<ZhuJiPropertyData> mItemList = new List<ZhuJiPropertyData>();

    /// <summary>
    /// Items the player has touched at least once, each held once by reference; an entry may stay
    /// here with mSelectNum back at 0, so sums over it must weigh by mSelectNum.
    /// </summary>
    private List<ZhuJiPropertyData> mSelectItemList = new List<ZhuJiPropertyData>();

    private int mZuanShiCostValue = 0;

    public ZhuJiExpUpEffectTemplateView ExpUpEffectTemplateView;

    public GameObject ExpUpEffectContainer;

    public GameObject ExpTubeEffect;

    public GameObject SlotEffect;

    public GameObject ExpTubeNodeEffect;

    [HideInInspector]
    public UIAtlas mNormalAtlasCommon;

    [HideInInspector]
    public UIAtlas mGreyAtlasCommon;

    /// <summary>
    /// Long-press state for the minus button: while held, Update calls OnJianItemClick every
    /// mJianItemPressInterval seconds and counts the repeats so the release does not add one more.
    /// </summary>
    private bool mIsJianItemPress = false;

    private float mJianItemPressInterval = 0.06f;

    private GameObject mJianItemPressObj = null;

    private float mJianItemPressCurrTime = 0f;

    private int mJianItemPressCounter = 0;

    /// <summary>
    /// Long-press state for an item cell: repeats start after mItemPressStartInterval and then run
    /// every mItemPressInterval, and a drag sets mIsItemPressState to cancel the press.
    /// </summary>
    private bool mIsItemPress = false;

    private float mItemPressInterval = 0.06f;

    private GameObject mItemPressObj = null;

    private float mItemPressCurrTime = 0f;

    private int mItemPressCounter = 0;

    private bool mIsItemPressStartCounter = false;

    private float mItemPressStartInterval = 0.5f;

    private bool mIsItemPressState = false;

    /// <summary>
    /// Values captured by PlayAddExpEffect so the tween callbacks _SetSliderValue and
    /// _OnSliderValueComplete can turn a slider position back into an exp count.
    /// </summary>
    private int mTmpExpValue = 0;

    private string mTmpMaxValueStr;

    private int mTmpLastLevel = 0;

    /// <summary>
    /// Level row the current selection would end in, set by RefreshForSelectItemList when the exp
    /// overflows the current level.
    /// </summary>
    private EnchantBaseData mCanUpBaseData = null;

    private int mTmpRemainExpValue = 0;

    private float mTmpNextTime;

    private float mTmpFromValue = 0f;

    private float mTmpTotalValue = 0f;

    private List<ZhuJiExpUpEffectTemplateView> mExpUpObjList = new List<ZhuJiExpUpEffectTemplateView>();

    private List<ZhujiItemTemplateView> mFlyItemList = new List<ZhujiItemTemplateView>();

    public GameObject FlyItemContainer;

    /// <summary>
    /// Handle through which this panel is attached to the local player's item-list change events.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _ItemListCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Prepares the template for the floating exp text: hidden and at zero scale, it pops to full
    /// size in 0.4 s, then fades out and rises 18 units over 0.6 s after a 0.4 s delay. Clones
    /// taken later by GetExpUpTemplateViewFromCache copy these settings, and the position tween
    /// reports to OnFinished.
    /// </summary>
    private void InitFlyWord()
    {
        ExpUpEffectTemplateView.gameObject.SetActive(false);
        ExpUpEffectTemplateView.transform.localScale = Vector3.zero;
        TweenScale scale = ExpUpEffectTemplateView.TwScale;
        scale.from = Vector3.zero;
        scale.to = Vector3.one;
        scale.duration = 0.4f;
        scale.enabled = false;
        TweenAlpha alpha = ExpUpEffectTemplateView.TwAlpha;
        alpha.from = 1f;
        alpha.to = 0f;
        alpha.duration = 0.6f;
        alpha.delay = 0.4f;
        scale.enabled = false;
        TweenPosition tweenPos = ExpUpEffectTemplateView.TwPos;
        tweenPos.from = Vector3.zero;
        tweenPos.to = new Vector3(0, 18, 0);
        tweenPos.duration = 0.6f;
        tweenPos.delay = 0.4f;
        tweenPos.enabled = false;
        tweenPos.AddOnFinished(OnFinished);
    }

    /// <summary>
    /// Hides each cached floating text whose position tween has stopped, so the view goes back to
    /// the pool that GetExpUpTemplateViewFromCache reuses.
    /// </summary>
    private void OnFinished()
    {
        ZhuJiExpUpEffectTemplateView view;
        for (int i = 0; i < mExpUpObjList.Count; i++)
        {
            view = mExpUpObjList[i];
            if (view != null && view.gameObject.activeSelf && !view.TwPos.enabled)
            {
                view.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Press state is cleared first so a hold left over from a previous open cannot keep firing in
    /// Update. RefreshView must run before RefreshInfoView, which resets selections on the list
    /// RefreshView has just built.
    /// </summary>
    public void Show()
    {
        InitFlyWord();
        mLastLevel = 0;
        mNextLevel = 0;
        mIsItemPress = false;
        mItemPressObj = null;

        mIsJianItemPress = false;
        mJianItemPressObj = null;

        mBaseMaxLevel = GetBaseMaxLevel();
        NGUITools.SetActive(gameObject, true);
        AddEventListeners();
        RefreshView();
        RefreshInfoView();

        ClearEffect();
    }

    /// <summary>
    /// Turns off the one-shot effects and destroys every pooled floating text and fly-away icon, so
    /// no animation from an earlier session carries over.
    /// </summary>
    private void ClearEffect()
    {
        ExpTubeEffect.SetActive(false);
        SlotEffect.SetActive(false);
        ExpTubeNodeEffect.SetActive(false);
        ClearExpUpChild();
        ClearFlyItem();
    }

    /// <summary>
    /// Destroys the pooled fly-away item clones made by PlayItemFlyEffect and empties the pool.
    /// </summary>
    private void ClearFlyItem()
    {
        ZhujiItemTemplateView view;
        for (int i = 0; i < mFlyItemList.Count; i++)
        {
            view = mFlyItemList[i];
            if (view != null && view.gameObject != null)
            {
                GameObject.Destroy(view.gameObject);
            }
        }
        mFlyItemList.Clear();
    }

    /// <summary>
    /// Destroys every child under the floating-text container. Unity defers Destroy to the end of
    /// the frame, so childCount does not shrink during the loop and each child is visited.
    /// </summary>
    private void ClearExpUpChild()
    {
        for (int i = 0; i < ExpUpEffectContainer.transform.childCount; i++)
        {
            GameObject.Destroy(ExpUpEffectContainer.transform.GetChild(i).gameObject);
        }
        mExpUpObjList.Clear();
    }

    /// <summary>
    /// Detaches listeners and clears both item lists and the cached hero and slot data, so the
    /// panel needs a fresh mReceiveData before the next Show.
    /// </summary>
    public void Hide()
    {
        NGUITools.SetActive(gameObject, false);
        RemoveEventListeners();
        mItemList.Clear();
        mSelectItemList.Clear();
        mReceiveData = null;
        mEnchantHeroItem = null;
        mCurrBaseData = null;

        if (mGreyAtlas != null)
        {
            mGreyAtlas = null;
        }
        if (mNormalAtlas != null)
        {
            mNormalAtlas = null;
        }
        if (mNormalAtlasCommon != null)
        {
            mNormalAtlasCommon = null;
        }
        if (mGreyAtlasCommon != null)
        {
            mGreyAtlasCommon = null;
        }
        mCanUpBaseData = null;
        ClearExpUpChild();
        ClearFlyItem();
    }

    /// <summary>
    /// Rebuilds the item list from the local player's inventory, keeping only entries whose item
    /// definition has nonzero m_EnchantExp. Every row starts with mSelectNum 0 and the selection
    /// list is emptied, so any picks made earlier are lost.
    /// </summary>
    public void RefreshView()
    {
        if (mReceiveData == null)
        {
            return;
        }

        mItemList.Clear();
        mSelectItemList.Clear();
        foreach (System.Collections.Generic.KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataItemProperty>> kvp in Player.LocalPlayer.Property.ItemList.Array)
        {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(kvp.Value.Property.Template.Value);
            if (itemStruct != null && itemStruct.m_EnchantExp != 0)
            {
                ZhuJiPropertyData zhuji_property = new ZhuJiPropertyData();
                zhuji_property.mItemStruct = itemStruct;
                zhuji_property.mReceiveData = kvp.Value.Property;
                mItemList.Add(zhuji_property);
            }
        }
        // Sorts so a higher m_EnchantWeight comes first.
        mItemList.Sort(OnCompareItemProperty);
        // The hero's template id is passed to the panel together with the list and the row
        // callback.
        OptimisePanel.Begin<ZhuJiPropertyData>(mItemList, OnRefreshCallback, 2, mReceiveData.TemplateId.Value.ToString());
        if (mItemList.Count > 0)
        {
            OptimisePanel.SelfPanel.clipSoftness = new Vector2(1f, 10f);
            OptimisePanel.ForceScroll(0);
            LblNoItemPrompt.gameObject.SetActive(false);
        }
        else
        {
            LblNoItemPrompt.gameObject.SetActive(true);
            LblNoItemPrompt.text = UICommon.GetTextName(90080170);
        }

    }

    /// <summary>
    /// Comparison for a descending sort by enchant weight: with weights 5 and 3 it returns -1, so
    /// the weight-5 item is placed first; equal weights return 0 and keep no set order.
    /// </summary>
    private int OnCompareItemProperty(ZhuJiPropertyData data1, ZhuJiPropertyData data2)
    {
        if (data1.mItemStruct.m_EnchantWeight < data2.mItemStruct.m_EnchantWeight)
        {
            return 1;
        }
        else if (data1.mItemStruct.m_EnchantWeight > data2.mItemStruct.m_EnchantWeight)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Maps slot index 0 to 3 onto the hero's four icon fields; any other index gives an empty
    /// name.
    /// </summary>
    private string GetIconByIndex(int index)
    {
        if (index == 0)
        {
            return mEnchantHeroItem.Icon1;
        }
        else if (index == 1)
        {
            return mEnchantHeroItem.Icon2;
        }
        else if (index == 2)
        {
            return mEnchantHeroItem.Icon3;
        }
        else if (index == 3)
        {
            return mEnchantHeroItem.Icon4;
        }
        return string.Empty;
    }

    /// <summary>
    /// Plays the slot effect only when the slot level is above the level saved before the last
    /// request. When the buy window is open it is closed and the inventory list rebuilt before the
    /// slot info is refreshed.
    /// </summary>
    public void DataChange()
    {
        SlotEffect.SetActive(false);
        if(mLastLevel < mReceiveData.EnchantList[mSelectIndex].Level)
        {
            SlotEffect.SetActive(true);
        }

        if(AllWndInstance.Instance.BuyWndFromXL != null && AllWndInstance.Instance.BuyWndFromXL.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyFromXL, true);
            RefreshView();
        }

        RefreshInfoView();
    }

    /// <summary>
    /// Copies the slot's stat type name into type_str for GetSlotValueByIndex and returns the
    /// matching display label. An index outside 0 to 3 leaves type_str as the caller passed it, and
    /// an unknown type name gives an empty label.
    /// </summary>
    private string GetSlotDescByIndex(int index, ref string type_str)
    {
        if (index == 0)
        {
            type_str = mEnchantHeroItem.Slot1;
        }
        else if (index == 1)
        {
            type_str = mEnchantHeroItem.Slot2;
        }
        else if (index == 2)
        {
            type_str = mEnchantHeroItem.Slot3;
        }
        else if (index == 3)
        {
            type_str = mEnchantHeroItem.Slot4;
        }
        if (!string.IsNullOrEmpty(type_str))
        {
            if (type_str == "MaxHP")
            {
                return UICommon.GetTextName(90080090);
            }
            else if (type_str == "MagAttack")
            {
                return UICommon.GetTextName(90080120);
            }
            else if (type_str == "PhyAttack")
            {
                return UICommon.GetTextName(90080100);
            }
            else if (type_str == "PhyDefence")
            {
                return UICommon.GetTextName(90080110);
            }
            else if (type_str == "MagDefence")
            {
                return UICommon.GetTextName(90080130);
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Picks the table field that matches the stat type name from GetSlotDescByIndex; an
    /// unrecognised or empty name yields 0.
    /// </summary>
    private int GetSlotValueByIndex(string type_str, EnchantBaseData base_data)
    {
        if (type_str == "MaxHP")
        {
            return base_data.MaxHP;
        }
        else if (type_str == "MagAttack")
        {
            return base_data.MagAttack;
        }
        else if (type_str == "PhyAttack")
        {
            return base_data.PhyAttack;
        }
        else if (type_str == "PhyDefence")
        {
            return base_data.PhyDefence;
        }
        else if (type_str == "MagDefence")
        {
            return base_data.MagDefence;
        }
        return 0;
    }

    /// <summary>
    /// Resets the panel to show only the slot's current state. For example, with Exp 30, NeedExp
    /// 100 and CostDiamond 2 the bar reads 0.3 and "30/100", the remaining 70 exp gives a ZS cost
    /// of 140, and the preview slider, gold cost and every mSelectNum go back to zero.
    /// </summary>
    private void RefreshInfoView()
    {
        CurrProcessSlider.gameObject.SetActive(true);
        ProcessSlider.value = 0f;
        mTmpLastLevel = 0;
        mNextLevel = 0;
        //名字和设置图标
        string icon_str = GetIconByIndex(mSelectIndex);
        Icon.spriteName = icon_str;
        if (mSlotNameDict.ContainsKey(icon_str))
        {
            LblName.text = mSlotNameDict[icon_str];
        }
        else
        {
            LblName.text = string.Empty;
        }

        ReceiveDataEnchantProperty enchant_data = mReceiveData.EnchantList[mSelectIndex];
        int level = enchant_data.Level.Value;
        //刷新等级和属性
        level = Math.Max(level, 1);
        List<EnchantBaseData> enchant_base_data_list = ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.Datas;
        EnchantBaseData item = ReHeroHelper.GetBaseDataByLevel(level);
        mCurrBaseData = item;
        LblCurrLevel.text = string.Format(UICommon.GetTextName(15643), level);
        NextContainer.SetActive(false);
        RefreshPropertyView(item);
        if (item != null)
        {
            // The fill ratio is capped at 1 so stored exp above NeedExp does not overfill the bar.
            float per = (1f * enchant_data.Exp.Value) / item.NeedExp;
            per = Mathf.Min(per, 1f);
            CurrProcessSlider.value = per;
            LblProcessSlider.text = enchant_data.Exp.Value.ToString() + "/" + item.NeedExp.ToString();
            //for btn
            int remain_exp_value = item.NeedExp - enchant_data.Exp.Value;
            // Clamped at zero so an overfull level never gives a negative diamond cost.
            remain_exp_value = Math.Max(remain_exp_value, 0);
            int total_diamond_value = remain_exp_value * item.CostDiamond;
            LblBtnUpgradeByZSCost.text = total_diamond_value.ToString();
            mZuanShiCostValue = total_diamond_value;
            ZSCostTable.repositionNow = true;
        }

        LblNoSelectPrompt.text = UICommon.GetTextName(90080160);
        LblNoSelectPrompt.gameObject.SetActive(true);

        // Clears every selection and rebinds the panel so each cell's counter shows 0 again; rows
        // left in mSelectItemList then add nothing to the exp sums.
        for (int i = 0; i < mItemList.Count; i++)
        {
            mItemList[i].mSelectNum = 0;
        }
        OptimisePanel.Begin<ZhuJiPropertyData>(mItemList, OnRefreshCallback, 2, mReceiveData.TemplateId.Value.ToString());
        
        LblBtnUpgradeByJBCost.text = "0";
        JBCostTable.repositionNow = true;
        // At or above the table's top level both buttons show the same label and lose their click
        // handlers, so neither request can be sent.
        if (mBaseMaxLevel <= enchant_data.Level.Value)
        {
            string reach_level_str = UICommon.GetTextName(90080230);
            LblBtnUpgradeByJB.text = reach_level_str;
            LblBtnUpgradeByZS.text = reach_level_str;
            LblBtnUpgradeByZSCost.text = "0";
            UIEventListener.Get(BtnUpgradeByZS).onClick = null;
            UIEventListener.Get(BtnUpgradeByJB).onClick = null;
            ZSCostTable.repositionNow = true;
        }
        else
        {
            LblBtnUpgradeByJB.text = UICommon.GetTextName(90080150);
            LblBtnUpgradeByZS.text = UICommon.GetTextName(90080140);
            UIEventListener.Get(BtnUpgradeByZS).onClick = OnBtnUpgradeByZSClick;
            UIEventListener.Get(BtnUpgradeByJB).onClick = OnBtnUpgradeByJBClick;
        }
    }

    /// <summary>
    /// Clears the panel's RefreshEnd hook so this runs once per assignment, then moves the grid to
    /// a fixed local y while keeping its x and z.
    /// </summary>
    private void OnSetGridPos()
    {
        if (GridContainer != null)
        {
            OptimisePanel.RefreshEnd = null;

            GridContainer.transform.localPosition = new Vector3(GridContainer.transform.localPosition.x, 119.6504f, GridContainer.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Row callback from the drag panel for each visible cell. An existing icon child is passed
    /// back to the factory for reuse, its collider is zeroed so presses reach the cell object, and
    /// the row data is bound to both the cell and its minus button so the press handlers can find
    /// it.
    /// </summary>
    private void OnRefreshCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ZhujiItemTemplateView itemView = go.GetComponent<ZhujiItemTemplateView>();

        ZhuJiPropertyData data = (ZhuJiPropertyData)dataElement;
        int stack_count = data.mReceiveData.StackCount.Value;

        Transform itemIconTrans = itemView.ItemContainer.transform.Find("P_UIRoleItemIcon");
        itemIconTrans = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(data.mItemStruct.ID, 101, 0, string.Empty), Vector3.one * 0.9f, Vector3.zero, itemView.ItemContainer.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, data.mSelectNum.ToString() + "/" + stack_count.ToString(), itemIconTrans == null ? null : itemIconTrans.gameObject).transform;

        //禁用掉碰撞框
        BoxCollider box = itemIconTrans.GetComponent<BoxCollider>();
        box.enabled = false;
        box.size = Vector3.zero;

        // The factory's "RightDown" label is cached so the click handlers can update the
        // "selected/stack" text without rebuilding the cell.
        itemView.LblSelectCount = itemIconTrans.Find("RightDown").GetComponent<UILabel>();

        itemView.ItemTrans = itemIconTrans;

        UIEventListener.Get(go).onPress = OnItemPress;
        UIBindData.AddData(go, data);

        UIEventListener.Get(go).onDrag = OnDragFunc;

        if (data.mSelectNum == 0)
        {
            itemView.BtnJianIcon.SetActive(false);
        }
        else
        {
            itemView.BtnJianIcon.SetActive(true);
        }
        UIEventListener.Get(itemView.BtnJianIcon).onPress = OnJianItemPress;
        UIBindData.AddData(itemView.BtnJianIcon, data);

        itemView.ItemCailiaojihuoEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Any drag with movement on both axes marks the press as a scroll, which stops Update's repeat
    /// and makes the release skip the click.
    /// </summary>
    private void OnDragFunc(GameObject go, Vector2 delta)
    {
        if (delta.x != 0f && delta.y != 0f)
        {
            mIsItemPressState = true;
            mIsItemPress = false;
        }
    }

    /// <summary>
    /// On press the counters reset and the button is remembered; on release a single decrement is
    /// made only when Update has not already fired a repeat during the hold.
    /// </summary>
    private void OnJianItemPress(GameObject go, bool isPress)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1f);
        mIsJianItemPress = isPress;
        if (isPress)
        {
            mJianItemPressCounter = 0;
            mJianItemPressCurrTime = 0f;
            mJianItemPressObj = go;
        }
        else
        {
            if (mJianItemPressCounter == 0)
            {
                OnJianItemClick(mJianItemPressObj);
            }
            mJianItemPressObj = null;
        }
    }

    /// <summary>
    /// Removes one unit of the bound item. When the count was at the full stack before this step,
    /// for example 3 of 3 becoming 2, the grey icon set by OnItemClick is swapped back to the
    /// normal atlas. Reaching 0 hides the minus button and ends the long press, so repeats stop
    /// there.
    /// </summary>
    private void OnJianItemClick(GameObject go)
    {
        ZhuJiPropertyData zhuji_property = (ZhuJiPropertyData)UIBindData.GetData(go);
        if (zhuji_property != null && zhuji_property.mSelectNum > 0)
        {
            zhuji_property.mSelectNum -= 1;
            ZhujiItemTemplateView view = GetViewByData(zhuji_property);
            if (view != null)
            {
                if (zhuji_property.mSelectNum == 0)
                {
                    view.BtnJianIcon.SetActive(false);
                    mIsJianItemPress = false;
                    mJianItemPressObj = null;
                }
                view.LblSelectCount.text = zhuji_property.mSelectNum.ToString() + "/" + zhuji_property.mReceiveData.StackCount.Value;
                // The view may be null when the row has scrolled out of the recycled cells; the
                // selection still changes and the totals are recomputed.
                if (zhuji_property.mSelectNum + 1 >= zhuji_property.mReceiveData.StackCount.Value)
                {
                    UIItemTempleteFactory.GetIcon(view.ItemTrans.gameObject).atlas = mNormalAtlas;
                    UIItemTempleteFactory.ResetFrame(view.ItemTrans.gameObject);

                }
            }
            RefreshForSelectItemList(zhuji_property);
        }
    }

    /// <summary>
    /// Cells are recycled by the drag panel, so the view showing a given row is found by comparing
    /// the data bound to each live cell; it returns null when the row is not on screen.
    /// </summary>
    private ZhujiItemTemplateView GetViewByData(ZhuJiPropertyData zhuji_property)
    {
        GameObject go;
        ZhuJiPropertyData data;
        for (int i = 0; i < OptimisePanel.Gc.controlList.Count; i++)
        {
            go = OptimisePanel.Gc.controlList[i];
            if (go != null)
            {
                data = (ZhuJiPropertyData)UIBindData.GetData(go);
                if (data != null && data == zhuji_property)
                {
                    return go.GetComponent<ZhujiItemTemplateView>();
                }
            }
        }
        return null;
    }

    /// <summary>
    /// A release that follows a drag, or that comes after one or more repeats from Update, does not
    /// add another unit.
    /// </summary>
    private void OnItemPress(GameObject go, bool isPress)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_Pickup_Coins_07, 150, 1f);
        mIsItemPress = isPress;
        if (isPress)
        {
            mIsItemPressState = false;
            mIsItemPressStartCounter = false;
            mItemPressCounter = 0;
            mItemPressCurrTime = 0f;
            mItemPressObj = go;
        }
        else
        {
            if (mIsItemPressState)
            {
                mItemPressObj = null;
                return;
            }
            if (mItemPressCounter == 0)
            {
                OnItemClick(mItemPressObj);
            }
            mItemPressObj = null;
        }
    }

    /// <summary>
    /// Runs the long-press repeats. An item press waits 0.5 s; on the frame the wait ends the 0.06
    /// s check also passes, so the first repeat fires at once, then one every 0.06 s. The minus
    /// button has no start delay and repeats every 0.06 s from the press.
    /// </summary>
    private void Update()
    {
        if (mIsItemPress)
        {
            Vector3 pos = OptimisePanel.target.transform.position;
            Vector3 forward = OptimisePanel.target.transform.forward;
            if(mIsItemPressState)
            {
                mIsItemPress = false;
                mItemPressObj = null;
                mIsItemPressStartCounter = false;
                mIsItemPressState = false;
                return;
            }
            mItemPressCurrTime += Time.deltaTime;
            if(!mIsItemPressStartCounter && mItemPressCurrTime >= mItemPressStartInterval)
            {
                mIsItemPressStartCounter = true;
            }
            if (mIsItemPressStartCounter && mItemPressCurrTime >= mItemPressInterval)
            {
                mItemPressCounter++;
                OnItemClick(mItemPressObj);
                mItemPressCurrTime = 0f;
            }
        }
        else if (mIsJianItemPress)
        {
            mJianItemPressCurrTime += Time.deltaTime;
            if (mJianItemPressCurrTime >= mJianItemPressInterval)
            {
                mJianItemPressCounter++;
                OnJianItemClick(mJianItemPressObj);
                mJianItemPressCurrTime = 0f;
            }
        }
    }

    /// <summary>
    /// Adds one unit of the bound item once it passes, in order: the slot is below the table's top
    /// level, the hero Rank meets the current row's LimitBreak, the level is below the cap for that
    /// Rank, and the stack is not used up. The row joins mSelectItemList before these checks, even
    /// when a check then rejects the click.
    /// </summary>
    private void OnItemClick(GameObject go)
    {
        if (go == null)
        {
            Debug.Log("OnItemClick,go == null");
            return;
        }
        ZhuJiPropertyData zhuji_property = (ZhuJiPropertyData)UIBindData.GetData(go);
        if (zhuji_property != null)
        {
            if (!CheckDataExist(zhuji_property))
            {
                mSelectItemList.Add(zhuji_property);
            }
            ReceiveDataEnchantProperty enchant_data = mReceiveData.EnchantList[mSelectIndex];
            if (mBaseMaxLevel <= enchant_data.Level.Value)
            {
                UICommon.ShowMessage(UICommon.GetTextName(90080230));
                return;
            }
            if (mReceiveData.Rank < mCurrBaseData.LimitBreak)
            {
                UICommon.ShowMessage(ReHeroHelper.GetEnchantBasePromptTextByRank(mCurrBaseData.LimitBreak));
                return;
            }

            int max_level_for_rank = ReHeroHelper.GetMaxLevelForLimitBreak(mReceiveData.Rank);
            if (enchant_data.Level >= max_level_for_rank)
            {
                EnchantBaseData next_base_item = ReHeroHelper.GetNextBaseItem(mReceiveData.Rank);
                if (next_base_item != null)
                {
                    UICommon.ShowMessage(ReHeroHelper.GetEnchantBasePromptTextByRank(next_base_item.LimitBreak));
                }
                else
                {
                    Debug.Log("==null,OnItemClick,LimitBreak:" + mReceiveData.Rank);
                }
                return;
            }

            if (zhuji_property.mSelectNum >= zhuji_property.mReceiveData.StackCount.Value)
            {
                UICommon.ShowMessage(UICommon.GetTextName(90080220));
                return;
            }
            // The unit is added first so CheckCanUpForExp can weigh it, and taken back if the
            // total would go past the allowed level.
            zhuji_property.mSelectNum += 1;
            if(!CheckCanUpForExp())
            {
                zhuji_property.mSelectNum -= 1;
                return;
            }
            ZhujiItemTemplateView view = go.GetComponent<ZhujiItemTemplateView>();
            if (view != null)
            {
                view.BtnJianIcon.SetActive(true);
                view.LblSelectCount.text = zhuji_property.mSelectNum.ToString() + "/" + zhuji_property.mReceiveData.StackCount.Value;
                // A fully used stack turns its icon and frame grey; OnJianItemClick restores them
                // when the count drops back.
                if (zhuji_property.mSelectNum >= zhuji_property.mReceiveData.StackCount.Value)
                {
                    UIItemTempleteFactory.GetIcon(view.ItemTrans.gameObject).atlas = mGreyAtlas;
                    UIItemTempleteFactory.SetFrameGrey(view.ItemTrans.gameObject);
                }
                // Turning the effect off and on again restarts it on every click.
                view.ItemCailiaojihuoEffect.gameObject.SetActive(false);
                view.ItemCailiaojihuoEffect.gameObject.SetActive(true);
                if (zhuji_property.mItemStruct.m_EnchantExp > 0)
                {
                    
                    ZhuJiExpUpEffectTemplateView flyWord = GetExpUpTemplateViewFromCache();
                    if (flyWord != null)
                    {
                        flyWord.gameObject.SetActive(true);
                        flyWord.LblText.text = string.Format(UICommon.GetTextName(90080270), zhuji_property.mItemStruct.m_EnchantExp);
                        flyWord.TwScale.ResetToBeginning();
                        flyWord.TwScale.enabled = true;

                        flyWord.TwAlpha.ResetToBeginning();
                        flyWord.TwAlpha.enabled = true;

                        flyWord.TwPos.ResetToBeginning();
                        flyWord.TwPos.enabled = true;
                    }

                    ExpTubeEffect.SetActive(false);
                    ExpTubeEffect.SetActive(true);

                    PlayItemFlyEffect(view);
                }
            }
            RefreshForSelectItemList(zhuji_property);
        }
        else
        {
            Debug.Log("zhuji_property == null");
        }
    }

    /// <summary>
    /// Flies a copy of the clicked icon toward local (44, -42) over 0.25 s while shrinking it to
    /// zero over 0.35 s, then destroys that icon at 0.35 s. A pooled view whose icon is already
    /// gone compares equal to null under Unity's destroyed-object rule, so it is reused with a
    /// fresh clone of the icon; otherwise the whole cell is cloned and added to the pool.
    /// </summary>
    private void PlayItemFlyEffect(ZhujiItemTemplateView view)
    {
        int count = mFlyItemList.Count;
        ZhujiItemTemplateView ret_view;
        ZhujiItemTemplateView new_flyItemView = null;
        for (int i = 0; i < count; i++)
        {
            ret_view = mFlyItemList[i];
            if (ret_view != null && ret_view.ItemTrans == null)
            {
                new_flyItemView = ret_view;
                break;
            }
        }

        GameObject flyItemObj;
        if (new_flyItemView == null)
        {
            flyItemObj = NGUITools.AddChild(FlyItemContainer, view.gameObject);
            new_flyItemView = flyItemObj.GetComponent<ZhujiItemTemplateView>();
            mFlyItemList.Add(new_flyItemView);
            new_flyItemView.BtnJianIcon.SetActive(false);
            new_flyItemView.ItemCailiaojihuoEffect.gameObject.SetActive(false);
        }
        else
        {
            flyItemObj = new_flyItemView.gameObject;
            GameObject itemIconObj = NGUITools.AddChild(new_flyItemView.ItemContainer, view.ItemTrans.gameObject);
            new_flyItemView.ItemTrans = itemIconObj.transform;
            itemIconObj.transform.localPosition = view.ItemTrans.localPosition;
        }
        // The count label is hidden so the flying copy shows only the icon; on a view just cloned
        // the label is looked up under the icon first.
        if (new_flyItemView.LblSelectCount != null)
        {
            new_flyItemView.LblSelectCount.gameObject.SetActive(false);
        }
        else
        {
            new_flyItemView.LblSelectCount = new_flyItemView.ItemTrans.Find("RightDown").GetComponent<UILabel>();
            if (new_flyItemView.LblSelectCount != null)
            {
                new_flyItemView.LblSelectCount.gameObject.SetActive(false);
            }
        }

        flyItemObj.transform.position = view.gameObject.transform.position;
        flyItemObj.transform.localScale = Vector3.one;

        Hashtable ht = new Hashtable();
        ht["position"] = new Vector3(44, -42f, 0);
        ht["time"] = 0.25f;
        ht["easetype"] = iTween.EaseType.linear;
        ht["islocal"] = true;
        iTween.MoveTo(flyItemObj, ht);

        ht = new Hashtable();
        ht["time"] = 0.35f;
        ht["easetype"] = iTween.EaseType.linear;
        ht["scale"] = Vector3.zero;
        iTween.ScaleTo(flyItemObj, ht);
        GameObject.Destroy(new_flyItemView.ItemTrans.gameObject, 0.35f);
    }

    /// <summary>
    /// Returns the first pooled floating text whose position tween is idle; when all are busy the
    /// template is cloned, named with the pool size as a suffix, and added to the pool.
    /// </summary>
    private ZhuJiExpUpEffectTemplateView GetExpUpTemplateViewFromCache()
    {
        ZhuJiExpUpEffectTemplateView view;
        int count = mExpUpObjList.Count;
        for (int i = 0; i < count; i++)
        {
            view = mExpUpObjList[i];
            if (view != null && !view.TwPos.enabled)
            {
                return view;
            }
        }
        GameObject effectObj = NGUITools.AddChild(ExpUpEffectContainer, ExpUpEffectTemplateView.gameObject);
        effectObj.name += "_" + count;
        view = effectObj.GetComponent<ZhuJiExpUpEffectTemplateView>();
        mExpUpObjList.Add(view);
        return view;
    }

    /// <summary>
    /// Tells OnItemClick whether the selection, with the new unit already counted, is allowed.
    /// Example: NeedExp 100, Exp 30 and selected exp 50 leave 70 still needed, so the result stays
    /// within the level and is true. With 150 selected, 80 overflows into level+1 and the level it
    /// reaches must not exceed the cap for the hero's Rank.
    /// </summary>
    private bool CheckCanUpForExp()
    {
        if (mNextLevel >= mBaseMaxLevel)
        {
            return false;
        }

        ZhuJiPropertyData zhuji_property;
        int exp_value = 0;
        for (int i = 0; i < mSelectItemList.Count; i++)
        {
            zhuji_property = mSelectItemList[i];
            exp_value += zhuji_property.mItemStruct.m_EnchantExp * zhuji_property.mSelectNum;
        }
        // A total of zero, for example when every picked item has zero exp, is rejected.
        if (exp_value == 0)
        {
            return false;
        }

        ReceiveDataEnchantProperty enchant_data = mReceiveData.EnchantList[mSelectIndex];
        int remain_exp_value = mCurrBaseData.NeedExp - enchant_data.Exp.Value;
        remain_exp_value = Math.Max(remain_exp_value, 0);
        int remain_value = exp_value - remain_exp_value;
        if (remain_value < 0)
        {
            return true;
        }

        int max_level_for_rank = ReHeroHelper.GetMaxLevelForLimitBreak(mReceiveData.Rank);
        EnchantBaseData last_base_data = null;
        // Walks the levels from the one above the current one, using up the overflow, to find
        // where the selection would stop.
        GetLastBaseDataByExp(ref remain_value, mCurrBaseData.Level + 1, ref last_base_data);
        if (last_base_data != null)
        {
            if (last_base_data.Level <= max_level_for_rank)
            {
                return true;
            }
            EnchantBaseData next_base_item = ReHeroHelper.GetNextBaseItem(mReceiveData.Rank);
            if (next_base_item != null)
            {
                UICommon.ShowMessage(ReHeroHelper.GetEnchantBasePromptTextByRank(next_base_item.LimitBreak));
            }
            else
            {
                Debug.Log("==null,OnItemClick,LimitBreak:" + mReceiveData.Rank);
            }
        }
        return false;
    }

    /// <summary>
    /// Writes the slot's label followed by the stat value from the given row, wrapped in NGUI color
    /// markup.
    /// </summary>
    private void RefreshPropertyView(EnchantBaseData base_item)
    {
        string slot_value_type = string.Empty;
        LblDesc.text = GetSlotDescByIndex(mSelectIndex, ref slot_value_type) + "[ffffff]" + GetSlotValueByIndex(slot_value_type, base_item) + "[-]";
    }

    /// <summary>
    /// Recomputes the selection total, the gold cost (total exp times the current row's CostGold)
    /// and the level preview. The zero-total case goes back to RefreshInfoView; otherwise the
    /// preview shows either partial progress within the current level or the level the exp reaches,
    /// with the leftover exp there.
    /// </summary>
    private void RefreshForSelectItemList(ZhuJiPropertyData zhuji_property)
    {
        ZhuJiPropertyData data;
        int total_exp_value = 0;
        for (int i = 0; i < mSelectItemList.Count; i++)
        {
            data = mSelectItemList[i];
            total_exp_value += data.mItemStruct.m_EnchantExp * data.mSelectNum;
        }

        if (total_exp_value == 0)
        {
            LblNoSelectPrompt.gameObject.SetActive(true);
        }
        else
        {
            LblNoSelectPrompt.gameObject.SetActive(false);
        }
        // The cost is shown with color markup when JinBi falls short, and mIsNeedJB records that
        // for the JB button.
        int cost_gold = total_exp_value * mCurrBaseData.CostGold;
        if (Player.LocalPlayer.JinBi >= cost_gold)
        {
            LblBtnUpgradeByJBCost.text = cost_gold.ToString();
            mIsNeedJB = false;
        }
        else
        {
            LblBtnUpgradeByJBCost.text = "[ff5050]" + cost_gold.ToString() + "[-]";
            mIsNeedJB = true;
        }

        JBCostTable.repositionNow = true;

        if(total_exp_value == 0)
        {
            RefreshInfoView();
        }
        else
        {
            ReceiveDataEnchantProperty enchant_data = mReceiveData.EnchantList[mSelectIndex];
            if(enchant_data.Level.Value >= mBaseMaxLevel)
            {
                return;
            }

            mCanUpBaseData = null;
            mTmpRemainExpValue = 0;
            int remain_exp_value = mCurrBaseData.NeedExp - enchant_data.Exp.Value;
            remain_exp_value = Math.Max(remain_exp_value, 0);
            int remain_value = total_exp_value - remain_exp_value;
            float per; 
            // When the selection does not fill the current level, the stored exp is added so the
            // bar shows the combined amount: with Exp 30, selection 50 and NeedExp 100 it reads
            // "80/100" and 0.8.
            if (remain_value < 0)
            {
                total_exp_value += enchant_data.Exp.Value;
                NextContainer.SetActive(false);
                per = (1f * total_exp_value) / mCurrBaseData.NeedExp;
                per = Mathf.Min(per, 1f);
                ProcessSlider.value = per;
                LblProcessSlider.text = total_exp_value.ToString() + "/" + mCurrBaseData.NeedExp.ToString();
                CurrProcessSlider.gameObject.SetActive(true);

                mTmpLastLevel = mCurrBaseData.Level;
                mTmpRemainExpValue = total_exp_value;

                RefreshPropertyView(mCurrBaseData);
            }
            else
            {
                // Overflow case: with 80 left after filling the current level, a next level
                // needing 60 and the one after needing 100, the preview stops at the second of
                // those with "20/100".
                int last_curr_lvl_exp = mTmpRemainExpValue;
                NextContainer.SetActive(true);
                EnchantBaseData last_base_data = null;
                GetLastBaseDataByExp(ref remain_value, mCurrBaseData.Level + 1, ref last_base_data);
                mTmpRemainExpValue = remain_value;
                if (last_base_data != null)
                {
                    mCanUpBaseData = last_base_data;
                    LblNextLevel.text = string.Format(UICommon.GetTextName(15643), last_base_data.Level);
                    mNextLevel = last_base_data.Level;

                    per = (1f * remain_value) / last_base_data.NeedExp;
                    per = Mathf.Min(per, 1f);
                    ProcessSlider.value = per;
                    LblProcessSlider.text = remain_value.ToString() + "/" + last_base_data.NeedExp.ToString();

                    RefreshPropertyView(last_base_data);
                }
                CurrProcessSlider.gameObject.SetActive(false);

                // mTmpLastLevel keeps the last previewed level, so the node effect replays only
                // when a new pick crosses into a higher level.
                if (mTmpLastLevel < last_base_data.Level)
                {
                    ExpTubeNodeEffect.SetActive(false);
                    ExpTubeNodeEffect.SetActive(true);
                }
                mTmpLastLevel = last_base_data.Level;
            }
        }
    }

    /// <summary>
    /// Tweens a value from begin_per to per_value on this object over `time` seconds and calls
    /// _SetSliderValue by name on each step. Any iTween already on the slider is removed first. The
    /// optional complete_func is also invoked by name when the tween ends.
    /// </summary>
    private void PlayAddExpEffect(float begin_per, float per_value, int exp_value, string max_value_str, string complete_func = "", float time = 0.15f)
    {
        float from_value = begin_per;
        float to_value = per_value;

        mTmpFromValue = from_value;
        mTmpTotalValue = to_value - from_value;
        mTmpExpValue = exp_value;
        mTmpMaxValueStr = max_value_str;
        iTween tween = this.ProcessSlider.gameObject.GetComponent<iTween>();
        if (tween != null)
        {
            tween.enabled = false;
            GameObject.Destroy(tween);
        }
        Hashtable ht = new Hashtable();

        ht["from"] = from_value;
        ht["to"] = to_value;
        ht["time"] = time;

        ht["onupdatetarget"] = gameObject;
        ht["onupdate"] = "_SetSliderValue";
        if (!string.IsNullOrEmpty(complete_func))
        {
            ht["oncomplete"] = (complete_func);
        }

        iTween.ValueTo(gameObject, ht);
    }

    /// <summary>
    /// Second stage of the exp animation: it starts the bar from 0 and fills it to the leftover exp
    /// in mCanUpBaseData, so it needs that row set by RefreshForSelectItemList.
    /// </summary>
    private void _OnSliderValueComplete()
    {
        float per = (1f * mTmpRemainExpValue) / mCanUpBaseData.NeedExp;
        per = Mathf.Min(per, 1f);
        PlayAddExpEffect(0f, per, mTmpRemainExpValue, "/" + mCanUpBaseData.NeedExp.ToString(), string.Empty, mTmpNextTime);
    }

    /// <summary>
    /// Maps the tween value back to an exp count. From 0.2 to 0.8 with 60 exp, a value of 0.5 gives
    /// (0.5 - 0.2) / 0.6 = 0.5, so the label shows 30 followed by mTmpMaxValueStr.
    /// </summary>
    private void _SetSliderValue(float value)
    {
        ProcessSlider.value = value;
        float per = (value - mTmpFromValue) / mTmpTotalValue;
        per = Mathf.Min(per, 1f);
        int curr_value = (int)(mTmpExpValue * per);
        LblProcessSlider.text = curr_value.ToString() + mTmpMaxValueStr;
    }

    /// <summary>
    /// Recursive walk: each level whose NeedExp fits in remain_exp is taken off it, and the walk
    /// moves up. It stops at the first level that does not fit, at mBaseMaxLevel, or at a missing
    /// row. last_base_data ends as the last row found and remain_exp as the exp left inside it;
    /// when the first lookup finds no row, both keep their incoming values.
    /// </summary>
    private void GetLastBaseDataByExp(ref int remain_exp, int level, ref EnchantBaseData last_base_data)
    {
        EnchantBaseData item = ReHeroHelper.GetBaseDataByLevel(level);
        if (item != null)
        {
            last_base_data = item;
            int value = remain_exp - item.NeedExp;
            if (value >= 0)
            {
                remain_exp = value;
                if (item.Level >= mBaseMaxLevel)
                    return;
                GetLastBaseDataByExp(ref remain_exp, item.Level + 1, ref last_base_data);
            }
            return;
        }
    }

    /// <summary>
    /// Scans the whole enchant table for its largest Level; an empty table gives 0, and every slot
    /// then counts as maxed.
    /// </summary>
    private int GetBaseMaxLevel()
    {
        int value = 0;
        List<EnchantBaseData> enchant_base_data_list = ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.Datas;
        EnchantBaseData item;
        for (int i = 0; i < enchant_base_data_list.Count; i++)
        {
            item = enchant_base_data_list[i];
            if (item.Level > value)
            {
                value = item.Level;
            }
        }
        return value;
    }

    /// <summary>
    /// Compares by reference, so mSelectItemList holds each row object at most once.
    /// </summary>
    private bool CheckDataExist(ZhuJiPropertyData zhuji_property)
    {
        for (int i = 0; i < mSelectItemList.Count; i++)
        {
            if (mSelectItemList[i] == zhuji_property)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The mask and the close button both hide the panel. The item-list callback is ended before
    /// being attached again, and Hide ends it once more through RemoveEventListeners.
    /// </summary>
    private void AddEventListeners()
    {
        UIEventListener.Get(BtnMask).onClick = OnBtnMaskClick;
        UIEventListener.Get(BtnClose).onClick = OnBtnMaskClick;

        _ItemListCallback.End();
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_ItemListCallback, _OnItemListCallbackCallback);
    }

    private void RemoveEventListeners()
    {
        _ItemListCallback.End();
    }

    /// <summary>
    /// Runs the same max-level, rank and level-cap checks as OnItemClick before sending the
    /// level-up request; the ZS cost on the button comes from RefreshInfoView.
    /// </summary>
    private void OnBtnUpgradeByZSClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (mReceiveData == null || mCurrBaseData == null)
        {
            return;
        }
        ReceiveDataEnchantProperty enchant_data = mReceiveData.EnchantList[mSelectIndex];
        if (mBaseMaxLevel <= enchant_data.Level.Value)
        {
            UICommon.ShowMessage(UICommon.GetTextName(90080230));
            return;
        }
        if (mReceiveData.Rank < mCurrBaseData.LimitBreak)
        {
            UICommon.ShowMessage(ReHeroHelper.GetEnchantBasePromptTextByRank(mCurrBaseData.LimitBreak));
            return;
        }

        int max_level_for_rank = ReHeroHelper.GetMaxLevelForLimitBreak(mReceiveData.Rank);
        if (enchant_data.Level >= max_level_for_rank)
        {
            EnchantBaseData next_base_item = ReHeroHelper.GetNextBaseItem(mReceiveData.Rank);
            if (next_base_item != null)
            {
                UICommon.ShowMessage(ReHeroHelper.GetEnchantBasePromptTextByRank(next_base_item.LimitBreak));
            }
            else
            {
                Debug.Log("==null,OnItemClick,LimitBreak:" + mReceiveData.Rank);
            }
            return;
        }

        OnBuyCallback(true);
    }

    /// <summary>
    /// Saves the slot level for DataChange, then sends a level-up request with the hero ID and the
    /// slot index narrowed to sbyte.
    /// </summary>
    private void OnBuyCallback(bool value)
    {
        if (mReceiveData == null)
            return;

        if(AllWndInstance.Instance.ReHeroMainIns.Comp != null && AllWndInstance.Instance.ReHeroMainIns.Comp._zhuJiCpt != null)
        {
            AllWndInstance.Instance.ReHeroMainIns.Comp._zhuJiCpt.SaveCurrFightNum();
        }
        mLastLevel = mReceiveData.EnchantList[mSelectIndex].Level;

        SoundManager.Instance.PlayBtnScrollOpenSound();
        PlayerClientCellInvoker.HeroEnchantLevelUp(Player.LocalPlayer, (int)mReceiveData.ID.Value, (sbyte)mSelectIndex);
    }

    /// <summary>
    /// Refuses when nothing is picked, or opens a prompt to move to the bank when gold falls short.
    /// Otherwise it turns each row with a positive mSelectNum into a ConsumeItems entry and sends
    /// them with the hero ID and slot index. Rows whose count went back to 0 are skipped, and a
    /// list left empty shows the no-selection message.
    /// </summary>
    private void OnBtnUpgradeByJBClick(GameObject go)
    {
        int list_count = mSelectItemList.Count;
        if (mReceiveData == null)
        {
            return;
        }
        else if (list_count == 0)
        {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(UICommon.GetTextName(90080160));
            return;
        }
        else if (mIsNeedJB)
        {
            SoundManager.Instance.PlayButtonClickSound();
            // The prompt's callback does nothing if the bank window is already open; otherwise it
            // switches to the bank.
            UICommon.ShowMessageBox(UICommon.GetTextName(77130),delegate
            {
                if (AllWndInstance.Instance.BankController.IsOpen())
                {
                    return;
                }
                AllWndInstance.Instance.ReHeroMainIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
            });
            return;
        }

        List<ConsumeItems> items_list = new List<ConsumeItems>();
        ZhuJiPropertyData zhuji_property;
        for (int i = 0; i < list_count; i++)
        {
            zhuji_property = mSelectItemList[i];
            if (zhuji_property.mSelectNum > 0)
            {
                ConsumeItems item;
                item.ItemType = (byte)(zhuji_property.mItemStruct.m_Type.Value);
                item.ItemID = (ulong)zhuji_property.mItemStruct.ID;
                item.ItemCount = (uint)(zhuji_property.mSelectNum);
                item.AppendInfo = string.Empty;
                items_list.Add(item);
            }
        }
        if (items_list.Count == 0)
        {
            UICommon.ShowMessage(UICommon.GetTextName(90080160));
            return;
        }

        if (AllWndInstance.Instance.ReHeroMainIns.Comp != null && AllWndInstance.Instance.ReHeroMainIns.Comp._zhuJiCpt != null)
        {
            AllWndInstance.Instance.ReHeroMainIns.Comp._zhuJiCpt.SaveCurrFightNum();
        }

        mLastLevel = mReceiveData.EnchantList[mSelectIndex].Level;
        SoundManager.Instance.PlayBtnScrollOpenSound();
        PlayerClientCellInvoker.AddHeroEnchantExp(Player.LocalPlayer, (int)mReceiveData.ID.Value, (sbyte)mSelectIndex, items_list);
    }

    private void OnBtnMaskClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        Hide();
    }

    /// <summary>
    /// Guards callbacks that may arrive after this component was destroyed; Unity's overloaded null
    /// check makes `this != null` false then.
    /// </summary>
    protected bool CheckEnable()
    {
        return (this != null) && (gameObject != null) && (gameObject.activeSelf);
    }

    /// <summary>
    /// Any change to the player's item list rebuilds the item list while the panel is active, which
    /// also clears the current selection.
    /// </summary>
    private void _OnItemListCallbackCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (CheckEnable())
        {
            RefreshView();
        }
    }
}
