/*
 * Runs a shop sub-panel with one tab per shop type, plus a one-time panel that offers to sell
 * certain held items for gold. AddReference sets up the tabs and the top title, then builds the
 * current shop at once through _Refresh, which calls _OnShopRefreshCallBack directly. After
 * AddEventListener, changes to the player's shop, resource and control data re-run the matching
 * handlers until RemoveEventListener ends them. _curType drives everything. It selects which items
 * are kept in _itemDataList, which currency the buy checks use, and which control property
 * (ControlType 60 plus the type value) supplies refresh times and use counts. A buy reads a row's
 * index back from its object name, so the row order must match the sorted _itemDataList.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using HayUtil;

public class UIShopComponent : BaseSubPanelComp
{
    /// <summary>
    /// Atlas swapped onto a tab's background when that tab's shop function is still locked.
    /// </summary>
    public UIAtlas greyAtlasCommon;

    /// <summary>
    /// Filled from the first greyed tab's sprite atlas when nothing was assigned in the inspector.
    /// </summary>
    public UIAtlas AtlasCommon;
    public UITexture bg;
	public GameObject tabContainer;
	public GameObject contentContainer;
	public GameObject sellPanel;
	public GameObject sellLeft;
    public GameObject sellRight;
	public UIDragPanelOptimise sellItemPanel;
	public UISprite sellPriceIcon;
	public UILabel sellPriceLabel;
	public GameObject refreshInfo;
	private UITopTitleComp _title;
	public GameObject tabbedBtn;
	public UIDragPanelOptimise itemPanel;
	public GameObject left;
	public GameObject right;
	public GameObject refreshBtn;
	public GameObject tipPanel;
	public GameObject tipPanelConfirmBtn;
	public GameObject tipPanelCancelBtn;
	public GameObject tipPanelBackBtn;
	public GameObject tipPanelShaderBtn;
	public GameObject freeCountLabel ;
	public GameObject helpBtn ;
	
    /// <summary>
    /// Sprite names for button backgrounds: disabled (sold out or no refreshes left), buy enabled,
    /// and refresh enabled.
    /// </summary>
    private const string DisenableIcon = "AnNiuHui";
    private const string EnableIcon = "LingQuAnNiu";
    private const string RefreshIcon = "GotoAnNiu";

    /// <summary>
    /// Position in this list is the tab index; _GetShopTypeByTabbedBtnIndex maps it to a shop type
    /// and text id 76035 plus the index labels it.
    /// </summary>
    public List<GameObject> _tabbedBtns;
	/// <summary>
	/// Limits the slide-in animation, the gold snapshot and the sell panel to the first
	/// AddReference on this instance.
	/// </summary>
	private bool _once = true;
    /// <summary>
    /// The three callback handles are attached in AddEventListener and ended in
    /// RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _ControlListCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _ShopRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _ResValueCallback  = new ViAsynCallback<ViReceiveDataNode, object>();
    private List<UIToggle> _tabbedBtnTogs = new List<UIToggle>();
    /// <summary>
    /// Starts on the shop of tab 0, matching the initially selected toggle.
    /// </summary>
    private ShopType _curType = ShopType.Type_JinBi;
	/// <summary>
	/// Fetched as ControlType 60 plus the shop type value; its Time gives the refresh moment and
	/// its UseCount the paid refreshes already used.
	/// </summary>
	private ControlProperty _curControlProperty;
    /// <summary>
    /// Items of the current type sorted by Slot; row index i in the drag panel reads element i.
    /// </summary>
    private List<ShopItemProperty> _itemDataList = new List<ShopItemProperty>();
	/// <summary>
	/// Bottom gradient colours for button labels when disabled and when enabled.
	/// </summary>
	private Color DisColor = new Color(198f/255f,198f/255f,198f/255f);
	private Color EnableColor = new Color(240f/255f,220f/255f,140f/255f);
	private GameObject _topTitleObj;

	/// <summary>
	/// Purchase context set by _ItemBuyQuickBtnOnClick just before _BuyPanelBuyBtnOnClick reads it;
	/// _curResValue is also reset on every shop rebuild.
	/// </summary>
	private int _curSlotId;
	private int _curItemCostType;
	private int _curItemCost;
	private long _curResValue;
	/// <summary>
	/// Set by _RefreshBtnOnClick from the cost table and checked against YuanBao on confirm; keeps
	/// its old value when no table row matches.
	/// </summary>
	private int _curRefreshCost;
	/// <summary>
	/// Gold at first open, set only there; _OnResValueCallBack treats any gold above it as a
	/// finished sale.
	/// </summary>
	private long _jinBi;
	public override void Show()
	{
		base.Show();
	}
	
	public override void Hide()
	{
		base.Hide();
	}
	
	/// <summary>
	/// Order matters here: the tabs must be labelled and greyed before _Refresh, and _topTitleObj
	/// must exist before _Refresh reaches _SwitchTopTitleResValue.
	/// </summary>
	public override void AddReference()
	{
		base.AddReference();
		
        // Falls back to finding the panel by hierarchy path when the inspector field is empty.
        if (null == itemPanel)
            itemPanel = transform.Find("AnchorCenter/ShopPanel/ItemPanel").GetComponent<UIDragPanelOptimise>();
		
		itemPanel.DragEffect = UIDragPanelOptimise.DragEffectType.Momentum;
        for (int i = 0; i < _tabbedBtns.Count; i++)
        {
            _SetTabbedBtnLabel(_tabbedBtns[i], 76035 + i);
            _tabbedBtnTogs.Add(_tabbedBtns[i].GetComponent<UIToggle>());
			ShopType type = _GetShopTypeByTabbedBtnIndex(i);
			// For a closed shop, the toggle is disabled and its active sprite hidden so it never
			// looks selected; clicks still reach _TabbedBtnOnClick, which checks again.
			if(!AllWndInstance.Instance.ShopWndInstance.CheckShopTypeOpen(type,false))
            {
				_tabbedBtnTogs[i].activeSprite.alpha = 0;
				_tabbedBtnTogs[i].enabled = false;
            }
        }
		
		_topTitleObj = UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold,"ShangDian", new UIEventListener.VoidDelegate(_BackBtnOnClick));

		_curControlProperty = Player.LocalPlayer.GetControlProperty((ControlType)(60 + (int)_curType));
        // Builds the list at once from data already held instead of waiting for a server callback.
        _Refresh();
		
		
		
		_title = _topTitleObj.GetComponent<UITopTitleComp>();
		if(_once)
		{
			_once = false;
			_title.ShowTitleMove(0.5f,0.1f);
			// Screen width in UI units is the camera aspect times the UI root's manual height. For
			// example, 16:9 with a height of 720 gives 1280.
			float screenWidth = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect*cWndManager.mUIRootAgentRef.manualHeight;
			Vector3 pos = tabContainer.transform.localPosition;
			// The tabs start one screen width to the left and the content one to the right; each
			// tween returns them to the stored local position. That position is converted to world
			// space because the tween moves in world space.
			tabContainer.transform.localPosition -= new Vector3(screenWidth,0,0);
			iTween.MoveTo(tabContainer, iTween.Hash("position", tabContainer.transform.parent.TransformPoint(pos), "time", 0.7f,"delay",0.1f));
			pos = contentContainer.transform.localPosition;
			contentContainer.transform.localPosition += new Vector3(screenWidth,0,0);
			iTween.MoveTo(contentContainer, iTween.Hash("position", contentContainer.transform.parent.TransformPoint(pos), "time", 0.7f,"delay",0.1f));

			_jinBi = Player.LocalPlayer.JinBi;
			// 0.8 s lets the 0.1 s delay plus the 0.7 s slide-in finish before the sell panel
			// appears.
			Invoke("_ShowSellPanel",0.8f);
		}
	}
	
	/// <summary>
	/// All three close controls of the tip panel share the cancel handler. The sell panel's buttons
	/// are found by child name, so those names must stay fixed.
	/// </summary>
	public override void AddEventListener()
	{
		base.AddEventListener();

		for (int i = 0; i < _tabbedBtns.Count; i++)
		{
			UIEventListener.Get(_tabbedBtns[i]).onClick = _TabbedBtnOnClick;
		}
		UIEventListener.Get(refreshBtn).onClick = _RefreshBtnOnClick;
		UIEventListener.Get(tipPanelConfirmBtn).onClick = _TipPanelConfirmBtnOnClick;
		UIEventListener.Get(tipPanelCancelBtn).onClick = _TipPanelCancelBtnOnClick;
		UIEventListener.Get(tipPanelBackBtn).onClick = _TipPanelCancelBtnOnClick;
		UIEventListener.Get(tipPanelShaderBtn).onClick = _TipPanelCancelBtnOnClick;
		UIEventListener.Get(helpBtn).onClick = _HelpBtnOnClick;
		
		UIEventListener.Get(sellPanel.transform.Find("BackBtn").gameObject).onClick = _SellPanelBackBtnOnClick;
		UIEventListener.Get(sellPanel.transform.Find("Shader").gameObject).onClick = _SellPanelBackBtnOnClick;
		UIEventListener.Get(sellPanel.transform.Find("SellBtn").gameObject).onClick = _SellPanelSellBtnOnClick;
		// Shop list changes rebuild the grid, resource changes may close the sell panel, and
		// control changes refresh _curControlProperty.
		Player.LocalPlayer.Property.ShopItemList.CallbackList.Attach(_ShopRefreshCallback,_OnShopRefreshCallBack);
		Player.LocalPlayer.Property.ResValueList.CallbackList.Attach (_ResValueCallback, _OnResValueCallBack);
		Player.LocalPlayer.Property.ControlList.CallbackList.Attach (_ControlListCallback, _OnControlListCallBack);

	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();

        _ShopRefreshCallback.End();
		_ResValueCallback.End ();
		_ControlListCallback.End ();
	}

	/// <summary>
	/// Only re-fetches the property; the shown timer and counts update on the next rebuild or
	/// countdown tick.
	/// </summary>
	private void _OnControlListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		_curControlProperty = Player.LocalPlayer.GetControlProperty((ControlType)(60 + (int)_curType));
	}

	
    /// <summary>
    /// Also called from _Refresh with zero and null arguments, so it must not use eventID, node or
    /// oldObject.
    /// </summary>
    private void _OnShopRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
		// Closing the tip panel here means a confirmed paid refresh closes it once the server
		// sends the new shop list.
		tipPanel.SetActive(false);
		ResValueType resValueType = _GetResValueTypeByShopType(_curType);
		_curResValue = UICommon.GetResValue((int)resValueType);
        _itemDataList.Clear();
        // Copies the dictionary values so filtering works on a plain list; items whose ShopType
        // byte differs from _curType are skipped.
        List<ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataShopItemProperty>> tempList = new List<ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataShopItemProperty>>(Player.LocalPlayer.Property.ShopItemList.Array.Values);

        for (int i = 0; i < tempList.Count; i++)
        {
            if(tempList[i].Property.ShopType.Value == (sbyte)_curType)
            {
				_itemDataList.Add(tempList[i].Property);
            }
        }
		// Ascending by Slot; the subtraction gives negative, zero or positive as Sort expects.
		_itemDataList.Sort((ShopItemProperty t1, ShopItemProperty t2) => { return t1.Slot - t2.Slot; });
        itemPanel.Begin(_itemDataList, _OnRefreshShopItemCallback, 4, 0, 0f, null, _OnItemIndexChangeCallback);
		// _RefreshTime must run before _RefreshFreeCount, because it decides whether refreshBtn is
		// active and _RefreshFreeCount exits when it is not.
		_RefreshTime();
		_RefreshFreeCount();
		_SwitchTopTitleResValue(_curType);

	}

	private void _OnResValueCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// Hides the sell panel once gold exceeds the amount held at first open, which is how a
		// completed sale closes it.
		if(_jinBi < Player.LocalPlayer.JinBi)
			sellPanel.SetActive(false);
	}

	private void _BackBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollCloseSound();
		_GetController().GetParent().Back();
	}	
	/// <summary>
	/// Both the unselected label and the checkmark label get the same text with different styles.
	/// The shop type comes from go's position in _tabbedBtns, so go must already be in that list.
	/// </summary>
	private void _SetTabbedBtnLabel(GameObject go, int index)
    {
        UILabel label = go.transform.Find("Background/Label").GetComponent<UILabel>();
		UILabel labelTog = go.transform.Find("Checkmark/Label").GetComponent<UILabel>();
		
        label.text = _GetTextName(index);
		UICommon.SetLabEffectByType(label,LabType.UnSelectTab);
		
		labelTog.text = _GetTextName(index);
		UICommon.SetLabEffectByType(labelTog,LabType.SelectTab);
		
		//if func not open ,set btn grey
		ShopType type = _GetShopTypeByTabbedBtnIndex(_tabbedBtns.IndexOf(go));
		OpenFunctionType funcType = AllWndInstance.Instance.ShopWndInstance.GetOpenFunctionTypeByShopType(type);
		// A function type of None (0) means the shop has no unlock requirement.
		if(funcType != OpenFunctionType.None &&
		   !ReHeroHelper.CheckOpenFunctionState(funcType,false))
		{
			UISprite spr = go.transform.Find("Background").GetComponent<UISprite>();
			if (null == AtlasCommon)
				AtlasCommon = spr.atlas;
			spr.atlas = greyAtlasCommon;
		}
	}

    /// <summary>
    /// Clicking the current tab does nothing. A locked shop is refused and the toggle goes back to
    /// the current tab. Otherwise the type, the control property and the list change, and the panel
    /// scrolls to the start.
    /// </summary>
    private void _TabbedBtnOnClick(GameObject go)
    {
		SoundManager.Instance.PlayButtonClickSound();
	
        ShopType type = _GetShopTypeByTabbedBtnIndex(_tabbedBtns.IndexOf(go));
        if (_curType == type)
            return;

		//if func not open, not switch tab, and reset tab status
        if (!AllWndInstance.Instance.ShopWndInstance.CheckShopTypeOpen(type, true))
        {
            _ResetTabbedBtn();
            return;
        }
		
        _curType = type;
		_curControlProperty = Player.LocalPlayer.GetControlProperty((ControlType)(60 + (int)_curType));
        _Refresh();
        itemPanel.ForceScroll(0);
    }

    /// <summary>
    /// Turns the current type back into its tab index: the value minus one below SoulStone, minus
    /// two from SoulStone on. It must stay the inverse of _GetShopTypeByTabbedBtnIndex.
    /// </summary>
    private void _ResetTabbedBtn()
    {
        if (_curType >= ShopType.Type_SoulStone)
        {
            _tabbedBtnTogs[(int)_curType - 2].value = true;
        }
        else
        {
            _tabbedBtnTogs[(int)_curType - 1].value = true;
        }
    }

    /// <summary>
    /// Any index outside 0 to 5 falls back to the gold shop.
    /// </summary>
    private ShopType _GetShopTypeByTabbedBtnIndex(int index)
    {
        switch (index)
        {
            case 0:
                return ShopType.Type_JinBi;
            case 1:
                return ShopType.Type_YuanBao;
            case 2:
                return ShopType.Type_DaQian;
            case 3:
                return ShopType.Type_TowerCoin;
            case 4:
                return ShopType.Type_ExpeditionCoin;
            case 5:
                return ShopType.Type_SoulStone;
            default:
                return ShopType.Type_JinBi;
        }
    }

    /// <summary>
    /// Currency that pays for each shop type; unknown types fall back to gold.
    /// </summary>
    private ResValueType _GetResValueTypeByShopType(ShopType type)
    {
        switch (type)
        {
            case ShopType.Type_JinBi:
                return ResValueType.RES_VALUE_JINBI;
            case ShopType.Type_YuanBao:
                return ResValueType.RES_VALUE_YUANBAO;
            case ShopType.Type_DaQian:
                return ResValueType.RES_VALUE_DAQIANBI;
            case ShopType.Type_TowerCoin:
                return ResValueType.RES_VALUE_TOWER_COIN;
            case ShopType.Type_ExpeditionCoin:
                return ResValueType.RES_VALUE_EXPEDITION_COIN;
            case ShopType.Type_SoulStone:
                return ResValueType.RES_VALUE_SOULSTONE;
            default:
                return ResValueType.RES_VALUE_JINBI;
        }
    }

    /// <summary>
    /// Picks the top bar variant that shows the current shop's currency; gold and YuanBao shops
    /// share the plain variant.
    /// </summary>
    private void _SwitchTopTitleResValue(ShopType type)
    {
        ETopType t = ETopType.E_Diamond_Gold;
        switch(type)
        {
            case ShopType.Type_JinBi:
			t = ETopType.E_Diamond_Gold;
                break;
            case ShopType.Type_YuanBao:
			t = ETopType.E_Diamond_Gold;
                break;
            case ShopType.Type_DaQian:
			t = ETopType.E_Diamond_Gold_Daqian;
                break;
            case ShopType.Type_TowerCoin:
			t =ETopType.E_Diamond_Gold_Tower;
                break;
            case ShopType.Type_ExpeditionCoin:
			t = ETopType.E_Diamond_Gold_LingLu;
                break;
            case ShopType.Type_SoulStone:
			t = ETopType.E_Diamond_Gold_SoulStone;
                break;
            default:
                break;
        }
        _topTitleObj.GetComponent<UITopTitleComp>().SetTopType(t);
    }

    /// <summary>
    /// index is 1-based: tag 1 selects tab 0, so it must run from 1 to the number of tabs.
    /// </summary>
    public void SetCurTag(sbyte index)
    {
        FillTagContentByIndex(index);
    }

    /// <summary>
    /// Switches the data through the click handler, then sets the toggles directly. Tab 0 is
    /// cleared first, so for tag 1 it ends set again.
    /// </summary>
    private void FillTagContentByIndex(sbyte index)
    {
        _TabbedBtnOnClick(_tabbedBtns[index - 1]);
        _tabbedBtnTogs[0].Set(false);
        _tabbedBtnTogs[index - 1].Set(true);
    }

    /// <summary>
    /// Fills one shop row. A row whose static data is missing returns early and keeps whatever it
    /// showed before.
    /// </summary>
    protected void _OnRefreshShopItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        ShopItemProperty property = (ShopItemProperty)dataElement;
        ShopItemData data = ShopItemDataManager.Instance.GetData((uint)property.ItemIndex);
        if (null == data)
            return;
		// The multiplier badge shows only while the double reward rate for this shop's kind is
		// above 1.
		switch(_curType)
		{
		case ShopType.Type_JinBi:
			((go.transform.Find("ItemBtn/spMultiple")).gameObject).SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_JINBI_SHOP) > 1);
			break;
		case ShopType.Type_YuanBao:
			((go.transform.Find("ItemBtn/spMultiple")).gameObject).SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_ZUANSHI_SHOP) > 1);
			break;
		case ShopType.Type_DaQian:
			((go.transform.Find("ItemBtn/spMultiple")).gameObject).SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_DAQIAN_SHOP) > 1);
			break;
		case ShopType.Type_TowerCoin:
			((go.transform.Find("ItemBtn/spMultiple")).gameObject).SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_TOWER_SHOP) > 1);
			break;
		case ShopType.Type_ExpeditionCoin:
			((go.transform.Find("ItemBtn/spMultiple")).gameObject).SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_LINGLU_SHOP) > 1);
			break;
		case ShopType.Type_SoulStone:
			((go.transform.Find("ItemBtn/spMultiple")).gameObject).SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_JINSHI_SHOP) > 1);
			break;
		default:
			((go.transform.Find("ItemBtn/spMultiple")).gameObject).SetActive(false);
			break;
		}
        Transform iconTrans = go.transform.Find("ItemBtn/Icon");
        Transform templete = iconTrans.Find("P_UIRoleItemIcon");
		// Reuses the icon template already under the row when one exists, so scrolling does not
		// add a new icon each time.
		templete = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(data.ItemID, data.ItemType, data.ItemNum),
		                                                    Vector3.one*0.75f,
		                                                    Vector3.zero,
		                                                    iconTrans,
		                                                    0,0,false,"","","",
		                                                    data.ItemNum.ToString(),
		                                                    templete == null ? null : templete.gameObject).transform;
		// The collider stays on so the icon can be clicked for details, and the drag content link
		// lets dragging the icon still scroll the panel.
		templete.GetComponent<BoxCollider>().enabled = true;
		UIDragPanelOptimiseContent dragContent = templete.GetComponent<UIDragPanelOptimiseContent>();
		if (dragContent == null)
		{
			dragContent = templete.gameObject.AddComponent<UIDragPanelOptimiseContent>();
		}
		dragContent.uiDragPanelOptimise = _itemPanel;
		UIEventListener.Get(templete.gameObject).onClick = _ItemBtnOnClick;

        go.transform.Find("ItemBtn/Name").GetComponent<UILabel>().text = UIItemTempleteFactory.GetItemName(templete);

        go.transform.Find("ItemBtn/Cost/Icon").GetComponent<UISprite>().spriteName = UICommon.GetResValueIcon(data.CostType);
        UILabel lab = go.transform.Find("ItemBtn/Cost/Value").GetComponent<UILabel>();
        lab.text = UICommon.GetFormateNumStr(data.Cost);
		lab.supportEncoding = false;

		Transform sellBtn = go.transform.Find("ItemBtn/SellBtn");
		UIEventListener.Get(sellBtn.gameObject).onClick = _ItemBuyQuickBtnOnClick;
		// The ItemBtn object is passed as the parameter so the buy handler can find the row and
		// its index.
		UIEventListener.Get(sellBtn.gameObject).parameter = go.transform.Find("ItemBtn").gameObject;
		UISprite spr = sellBtn.transform.Find("Background").GetComponent<UISprite>();
		int cost = data.Cost;
		ResValueType resType = (ResValueType)data.CostType;
		// IsSold equal to 1 greys the button and switches its text to 77028;
		// _ItemBuyQuickBtnOnClick compares against that text to block re-buying.
		spr.spriteName = property.IsSold == 1 ? DisenableIcon : EnableIcon;
		UILabel labSell = sellBtn.transform.Find("Label").GetComponent<UILabel>();
		labSell.gradientBottom = property.IsSold == 1 ? DisColor : EnableColor;
		labSell.text = property.IsSold == 1 ? _GetTextName(77028) : _GetTextName(77027);
		// The cost turns red when the player holds less of the cost currency than the price. For
		// example, 800 held against a cost of 1000 gives -200.
		if(UICommon.GetResValue((int)resType)-cost<0)
			UICommon.SetLabEffectByType(lab,LabType.RedLabel);
		else
			UICommon.SetLabEffectByType(lab,LabType.JinBi);
    }

	/// <summary>
	/// Leaves at once for a sold row, detected by its button label text.
	/// </summary>
	private void _ItemBuyQuickBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		
		GameObject itemBtnObj = UIEventListener.Get(go).parameter as GameObject;
		if(itemBtnObj.transform.Find("SellBtn/Label").GetComponent<UILabel>().text == _GetTextName(77028))
			return;


		// The row's parent name must contain an underscore followed by its index; a name like
		// "Item_3" reads _itemDataList[3].
		int parentIndex = int.Parse(itemBtnObj.transform.parent.name.Split('_')[1]);
		ShopItemData data = ShopItemDataManager.Instance.GetData((uint)_itemDataList[parentIndex].ItemIndex);
		_curSlotId = _itemDataList[parentIndex].Slot;
		_curItemCostType = ShopItemDataManager.Instance.GetData((uint)_itemDataList[parentIndex].ItemIndex).CostType;
		_curItemCost = ShopItemDataManager.Instance.GetData((uint)_itemDataList[parentIndex].ItemIndex).Cost;
		ResValueType resType = (ResValueType)ShopItemDataManager.Instance.GetData((uint)_itemDataList[parentIndex].ItemIndex).CostType;
		_curResValue = UICommon.GetResValue((int)resType);

		// Buys straight away with the context just stored; no confirmation panel is shown.
		_BuyPanelBuyBtnOnClick(itemBtnObj);
	}

	/// <summary>
	/// Opens the item detail window with the clicked icon's template data.
	/// </summary>
	private void _ItemBtnOnClick(GameObject go)
	{
        SoundManager.Instance.PlayButtonClickSound();
        
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
		UIItemTempleteData templete = go.GetComponent<UIItemTempleteData>();
		AllWndInstance.Instance.ItemDataWndInstance.SetData(templete, go.transform);
    }

	private void _BuyPanelBuyBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollOpenSound();

		// Too little currency shows a notice naming the lacking cost type. Otherwise the server is
		// asked to buy the slot, and the list updates through _OnShopRefreshCallBack.
		if(_curResValue -_curItemCost < 0)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetResValueNotEnoughStr(_curItemCostType));
		}
		else
		{
			PlayerClientCellInvoker.BuyShopItem(Player.LocalPlayer, (sbyte)_curType, _curSlotId);
		}
	}

	private void _BuyPanelBackBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollOpenSound();
	}

	private void _HelpBtnOnClick(GameObject go)
	{
	}

	/// <summary>
	/// Shows the scroll arrows from the first visible index, with integer division of the item
	/// count by 2. For example, 9 items give 4 and hide both arrows. 12 items give 6: index 0 shows
	/// only the right arrow, index 2 or above only the left, and index 1 both.
	/// </summary>
	protected void _OnItemIndexChangeCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
	{
		if(_itemDataList.Count/2 <= 4)
		{
			left.SetActive(false);
			right.SetActive(false);
		}
		else if(index == 0)
		{
			left.SetActive(false);
			right.SetActive(true);
		}
		else if(index >= _itemDataList.Count/2 - 4)
		{
			left.SetActive(true);
			right.SetActive(false);
		}
		else
		{
			left.SetActive(true);
			right.SetActive(true);
		}
	}

	/// <summary>
	/// Cancels any running countdown first so a previous shop's timer stops. It uses the first
	/// group entry for the current type; with no entry nothing else changes.
	/// </summary>
	private void _RefreshTime()
	{
		CancelInvoke("_SetRefreshCountDownTime");
		for(int i = 0; i < ViSealedXMLDB<ShopGroupDatalist>.GetData(0).list.Count; i++)
		{
			ShopGroupData data = ViSealedXMLDB<ShopGroupDatalist>.GetData(0).list[i];
			if(data.Type == (sbyte)_curType)
			{
				// A set Time means a fixed daily refresh with a paid refresh button. A positive CD
				// means a per-second countdown and no button. Otherwise all refresh info is
				// hidden.
				if(!string.IsNullOrEmpty(data.Time))
				{
					refreshInfo.SetActive(true);
					refreshInfo.transform.Find("Info").GetComponent<UILabel>().text = _GetTextName(77244);
					_SetRefreshTime();
					freeCountLabel.transform.parent.gameObject.SetActive(true);
					refreshBtn.SetActive(true);
				}
				else if(data.CD > 0)
				{
					refreshInfo.SetActive(true);
					refreshInfo.transform.Find("Info").GetComponent<UILabel>().text = _GetTextName(77245);
					InvokeRepeating("_SetRefreshCountDownTime", 0, 1);
					freeCountLabel.transform.parent.gameObject.SetActive(false);
					refreshBtn.SetActive(false);
				}
				else
				{
					refreshInfo.SetActive(false);
					freeCountLabel.transform.parent.gameObject.SetActive(false);
					refreshBtn.SetActive(false);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Shows the refresh moment as zero-padded hours and minutes, for example 9 and 5 become
	/// "09:05".
	/// </summary>
	private void _SetRefreshTime()
	{
		DateTime t = ViTickCount.Date(_curControlProperty.Time);
		refreshInfo.transform.Find("Time").GetComponent<UILabel>().text = string.Format("{0}:{1}",_SetTimeStr(t.Hour),_SetTimeStr(t.Minute));
	}

	/// <summary>
	/// Remaining time is the control property's Time minus server time. A negative value is logged
	/// and leaves the label as it was.
	/// </summary>
	private void _SetRefreshCountDownTime()
	{
        long severTime = ViTimerInstance.SeverTime;
		long time = _curControlProperty.Time - severTime;
		if (time < 0)
		{
			HayUtil.Debug.Log("Time Error");
			return;
		}
		int h,m,s,ms;
		ViTickCount.GetTime (time, out h, out m ,out s ,out ms);
        refreshInfo.transform.Find("Time").GetComponent<UILabel>().text = string.Format(_GetTextName(77243), _SetTimeStr(h), _SetTimeStr(m), _SetTimeStr(s));
	}

	/// <summary>
	/// Pads values below 10 with a leading zero: 7 gives "07", 12 stays "12".
	/// </summary>
	private string _SetTimeStr(int i)
	{
		if(i<10)
			return "0" + i.ToString();
		else
			return i.ToString();
	}

	/// <summary>
	/// Stores the current shop's text id on the help button; unknown types keep the previous id.
	/// </summary>
	private void _RefreshTip()
	{
		switch(_curType)
		{
		case ShopType.Type_JinBi:
			UIEventListener.Get(helpBtn).parameter = 15370;
			break;
		case ShopType.Type_YuanBao:
			UIEventListener.Get(helpBtn).parameter = 15371;
			break;
		case ShopType.Type_DaQian:
			UIEventListener.Get(helpBtn).parameter = 15372;
			break;
		case ShopType.Type_TowerCoin:
			UIEventListener.Get(helpBtn).parameter = 15373;
			break;
		case ShopType.Type_ExpeditionCoin:
			UIEventListener.Get(helpBtn).parameter = 15374;
			break;
		case ShopType.Type_SoulStone:
			UIEventListener.Get(helpBtn).parameter = 309999;
			break;	
		default:
			break;
		}
	}
	
	/// <summary>
	/// The limit comes from the VIP row for the player's level, and the remaining count is that
	/// limit minus UseCount, held between 0 and the limit. For example, a limit of 5 with 2 used
	/// shows "3/5"; with 7 used it shows "0/5" and greys the button. With no matching VIP row the
	/// label stays unchanged.
	/// </summary>
	private void _RefreshFreeCount()
	{
		if(freeCountLabel == null)
			return;
		if(!refreshBtn.activeInHierarchy)
            return;

		int count = _curControlProperty.UseCount;
		for(int i = 0; i < ViSealedXMLDB<VIPDatalist>.GetData(0).list.Count ; i++)
		{
			if(ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].VIPLevel == Player.LocalPlayer.Property.VIPLevel.Value)
			{
				int temp = Mathf.Clamp(ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].ShopRefreshBuy - count,0,ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].ShopRefreshBuy);
				freeCountLabel.GetComponent<UILabel>().text = string.Format ("{0}/{1}", temp.ToString (), ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].ShopRefreshBuy.ToString ());
				UISprite spr = refreshBtn.transform.Find("Background").GetComponent<UISprite>();
				spr.spriteName = temp <= 0 ? DisenableIcon : RefreshIcon;
				UILabel refreshLabel = refreshBtn.transform.Find("Label").GetComponent<UILabel>();
				refreshLabel.gradientBottom = temp <= 0 ? DisColor : EnableColor;
				break;
			}
		}
	}	
	
	/// <summary>
	/// Rebuilds the current shop synchronously, then updates the help id for its type.
	/// </summary>
	private void _Refresh()
	{
        _OnShopRefreshCallBack(0, null,null);
		_RefreshTip();
	}
	
	/// <summary>
	/// Below the VIP limit, it opens the confirm panel priced from cost table entry 5 for refresh
	/// number UseCount plus one. For example, with 2 used it reads the row whose Num is 3. At or
	/// over the limit it shows a notice instead, and with no matching VIP row nothing happens.
	/// </summary>
	private void _RefreshBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		int count = _curControlProperty.UseCount;
		for(int i = 0; i < ViSealedXMLDB<VIPDatalist>.GetData(0).list.Count;i++)
		{
			if(ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].VIPLevel == Player.LocalPlayer.Property.VIPLevel.Value)
			{
				if(count < ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].ShopRefreshBuy)
				{
					tipPanel.SetActive(true);
					for(int j = 0; j < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; j++)
					{
						if(ViSealedXMLDB<CostDatalist>.GetData(0).list[j].ID == 5)
						{
							for(int k = 0; k < ViSealedXMLDB<CostDatalist>.GetData(0).list[j].NumCostDatas.Count; k++)
							{
								if(ViSealedXMLDB<CostDatalist>.GetData(0).list[j].NumCostDatas[k].Num == count+1)
								{
									_curRefreshCost = ViSealedXMLDB<CostDatalist>.GetData(0).list[j].NumCostDatas[k].Cost;
									break;
								}
							}
							break;
						}
					}
					tipPanel.transform.Find("Info/UpRight").GetComponent<UILabel>().text = _curRefreshCost.ToString();
					string desc = _GetTextName(416);
                    // Fills the description with the limit as {0} and the used count as {1}.
                    desc = desc.Replace("{0}", ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].ShopRefreshBuy.ToString());
                    desc = desc.Replace("{1}", count.ToString());
					tipPanel.transform.Find("Info/Down").GetComponent<UILabel>().text = desc;
					break;
				}
				else
				{
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(422));
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Paid refreshes are checked against YuanBao only. On success the server request goes out and
	/// the panel closes when the new shop list arrives.
	/// </summary>
	private void _TipPanelConfirmBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollOpenSound();
		if(Player.LocalPlayer.YuanBao - _curRefreshCost < 0)
		{
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(423));
		}
		else
            PlayerClientCellInvoker.RefreshShop(Player.LocalPlayer, (sbyte)_curType);
	}
	
	private void _TipPanelCancelBtnOnClick(GameObject go)
	{
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close);
		tipPanel.SetActive(false);
	}
	
    private void _SellPanelBackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close);
        sellPanel.SetActive(false);
    }

    /// <summary>
    /// Fills one sell-panel row. The icon's collider is off so the click reaches the row, which
    /// _ItemInfoOnClick handles.
    /// </summary>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        Item property = (Item)dataElement;
        Transform templete = go.transform.Find("P_UIRoleItemIcon");
        templete = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(property),
                                                                Vector3.one * 0.88f,
                                                                Vector3.zero,
                                                                go.transform,
                                                                0, 0, true, "", "", "",
                                                                property.Num.ToString(),
                                                                templete == null ? null : templete.gameObject).transform;
        templete.GetComponent<BoxCollider>().enabled = false;
        UIEventListener.Get(go).onClick = _ItemInfoOnClick;
    }

    /// <summary>
    /// With fewer than three items, the sell list is moved right by half a grid margin for each
    /// empty slot. For example, one item moves it by one margin.
    /// </summary>
    private void _SetPosition()
    {
        if (_itemList.Count < 3)
        {
            sellItemPanel.transform.localPosition = new Vector3((3 - _itemList.Count) * sellItemPanel.transform.Find("gc").GetComponent<UIGridContainer>().HorMargin / 2, sellItemPanel.transform.localPosition.y, 0);
        }
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        // Reads the template from the row's icon child, which _OnRefreshItemCallback creates.
        UIItemTempleteData templete = go.transform.Find("P_UIRoleItemIcon").GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(templete, go.transform);
    }

    /// <summary>
    /// Sell-panel arrows: three or fewer items hide both, and otherwise they follow the first
    /// visible index as in the shop grid.
    /// </summary>
    protected void _OnRefreshItemIndexCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        if (_itemList.Count <= 3)
        {
            sellLeft.SetActive(false);
            sellRight.SetActive(false);
        }
        else if (index == 0)
        {
            sellLeft.SetActive(false);
            sellRight.SetActive(true);
        }
        else if (index >= _itemList.Count - 3)
        {
            sellLeft.SetActive(true);
            sellRight.SetActive(false);
        }
        else
        {
            sellLeft.SetActive(true);
            sellRight.SetActive(true);
        }
    }

	/// <summary>
	/// Sends every collected item with its full count as one use request; the panel closes later
	/// through _OnResValueCallBack when gold rises.
	/// </summary>
	private void _SellPanelSellBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close);
		List<ItemProperty> list = new List<ItemProperty>();
		for(int i = 0; i < _itemList.Count; i++)
		{
            ItemProperty property;
            property = new ItemProperty();
            property.Template = _itemList[i].ID;
            property.StackCount = _itemList[i].Num;
            list.Add(property);
		}
		PlayerClientCellInvoker.UseItemList(Player.LocalPlayer,list);
	}

    /// <summary>
    /// Filled only by _ShowSellPanel, with the counts held at that moment.
    /// </summary>
    private List<Item> _itemList = new List<Item>();
	/// <summary>
	/// Collects the listed items the player holds, each as an Item of type 101. Gold comes from the
	/// reward whose ID equals the item's effect value, summing Type 1 entries times the count. For
	/// example, 500 per item with 3 held adds 1500.
	/// </summary>
	private void _ShowSellPanel()
	{
        List<int> itemIdList = new List<int>() { 20020, 20021, 20022, 20023, 20024 };
		long jinBiCount = 0;
		for(int i = 0; i < itemIdList.Count; i ++)
		{
			int count = LocalPlayerControler.Instance.GetItemCount(itemIdList[i]);
			if(count > 0)
			{
                Item item = new Item();
                item.ID = itemIdList[i];
                item.Type = 101;
                item.Num = count;
				_itemList.Add(item);

				RewardData rData = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Find((RewardData r) => { return r.ID == ViSealedDB<ItemStruct>.Data(item.ID).m_EffectValue; });
				for(int j = 0; j < rData.Items.Count; j++)
				{
					if(rData.Items[j].Type == 1)
						jinBiCount += rData.Items[j].Num*item.Num;
				}
			}
		}
		
		// The panel opens only when at least one listed item is held.
		if(_itemList.Count > 0)
		{
			sellPanel.SetActive(true);
			sellItemPanel.Begin(_itemList, _OnRefreshItemCallback, 3, 0, 0f, null, _OnRefreshItemIndexCallback);
			sellPriceLabel.text = "+" + UICommon.GetFormateNumStr(jinBiCount);
			// Puts the icon and the label either side of the centre with a 5-unit gap, each offset
			// by half the other's width.
			sellPriceIcon.transform.localPosition = new Vector3(-sellPriceLabel.width/2 - 5, sellPriceIcon.transform.localPosition.y, 0);
			sellPriceLabel.transform.localPosition = new Vector3(sellPriceIcon.width/2 + 5 , sellPriceLabel.transform.localPosition.y, 0);
			_SetPosition();
		}
	}
}
