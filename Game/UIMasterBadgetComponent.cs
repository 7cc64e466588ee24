/*
 * Shows a badge page: a scrolling grid of badges from the BadgetData table, three to a row, and a
 * right-hand panel with the chosen badge's art, attributes, description and one action button.
 * AddReference does setup that is gated by _once and re-sorts the list on every call. Init then
 * selects the equipped badge, or the first entry, scrolls to its row and fills the grid. The
 * selection is held in _curData and its player record in _curProperty; _SetState refreshes both,
 * and the button handler reads them. Changes to the player's active badge or badge list redraw the
 * panel through callbacks that RemoveReference ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMasterBadgetComponent : ActivityBase {
	public UIPanel centerBgPanel;
	public UIDragPanelOptimise badgetPanel;
	public GameObject right;
	public UISprite badgetFront;
	public UISprite badgetBack;
	public UILabel desc;
	public GameObject btn;
	public UISprite btnSp;
	public UILabel btnLab;
	public GameObject btnEffect;
	public UIPanel selfPanel;
	
	/// <summary>
	/// AddReference reads this flag, but only Init clears it, so AddReference's setup block relies
	/// on running before the first Init.
	/// </summary>
	private bool _once = true;
	private List<BadgetData> _datas;
	private BadgetData _curData;
	private BadgeProperty _curProperty;
	private List<GameObject> _attributes;
	private List<GameObject> _attributeValues;
	
	/// <summary>
	/// Handles for the player's BadgeActiveID and BadgeList change callbacks; they are attached in
	/// AddReference and ended in RemoveReference.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, System.Object> _badgeActiveIDCallBack =
    new ViAsynCallback<ViReceiveDataNode, System.Object>();

    private ViAsynCallback<ViReceiveDataNode, System.Object> _badgeListCallBack =
    new ViAsynCallback<ViReceiveDataNode, System.Object>();
	
	public MasterType Type {
		get { return MasterType.Type_Badget; }
	}
	
	public override void AddReference() {
		if (_once) {
			badgetPanel.DragEffect = UIDragPanelOptimise.DragEffectType.Momentum;
			// Three items per row; Init's scroll target index/3 depends on this count.
			badgetPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 3;
			
			// The two lists are paired by position: slot i of each shows one attribute's name and
			// its value.
			_attributes = UnityAssisstant.GetChildren(right, "Attribute");
			_attributeValues = UnityAssisstant.GetChildren(right, "AttributeValue");
			
			// Copies the table entries into a separate list, so the sort below reorders only this
			// page's list.
			_datas = new List<BadgetData>(ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.Datas);
			UIEventListener.Get(btn).onClick = _BtnOnClick;
			Player.LocalPlayer.Property.BadgeActiveID.CallbackList.Attach(_badgeActiveIDCallBack, _OnBadgeActiveIDCallBack);
            Player.LocalPlayer.Property.BadgeList.CallbackList.Attach(_badgeListCallBack, _OnBadgeListCallBack);
		}
		
		// Orders badges by rank from _GetStateIndex, then by ascending ID. Example: a claimable
		// badge (rank 0) comes before the equipped one (rank 1), and IDs 3 and 5 both in state 2
		// come out as 3 then 5. Grid clicks index _datas by position, so the order must match what
		// Begin displays.
		_datas.Sort(delegate(BadgetData t1, BadgetData t2) { 
			int index1 = _GetStateIndex(t1, LocalPlayerControler.Instance.GetBadgetProperty(t1.ID).State);
			int index2 = _GetStateIndex(t2, LocalPlayerControler.Instance.GetBadgetProperty(t2.ID).State);
			if (index1 != index2) {
				return index1 - index2;
			}
			return t1.ID - t2.ID;
		});
		
		// Stays hidden until _SetRight selects a badge that has an image.
		right.SetActive(false);
	}
	
	public override void RemoveReference()
    {
		_badgeActiveIDCallBack.End();
        _badgeListCallBack.End();
	}
	
	private void _OnBadgeActiveIDCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
		// An equip change moves the Equip marker and the button state, so both are redrawn. The
		// cached ID and the local headbar title are then updated to the new badge.
		_SetState();
		badgetPanel.Begin(_datas, _OnRefreshItemCallback);
		cCharacterManager.LocalPlayerBadgetId = Player.LocalPlayer.Property.BadgeActiveID.Value;
		cCharacterManager.Player.RoleHeadbar.InitTitleAndName(HeadNameColorType.JiFang, string.Empty, 
        Player.LocalPlayer.Property.PlayerName.Value, Player.LocalPlayer.Property.BadgeActiveID.Value);
	}
	private void _OnBadgeListCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
		_SetState();
		badgetPanel.Begin(_datas, _OnRefreshItemCallback);
		CornerMaskManager.Instance.SetTargetActive(ECornerMark.eBadget);
		UICommon.ShowDominateFightEffect();
	}
	
	public override void Init(System.Object data) {
		if (_once) {
			_once = false;
			// Child panel depths are offset by the window's depth only once, because repeating it
			// would keep adding.
			centerBgPanel.depth += selfPanel.depth;
			badgetPanel.GetComponent<UIPanel>().depth += selfPanel.depth;
			_SetRenderQueuePanel(btnEffect.transform);
		}

        // ID 0 is treated as no badge equipped. Example: if the equipped badge sits at position 7
        // after sorting, ForceScroll(2) shows the third row.
        if (Player.LocalPlayer.Property.BadgeActiveID.Value != 0 && ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData(
        	(int)Player.LocalPlayer.Property.BadgeActiveID.Value)) {
            BadgetData badgetData = ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.Data(
            	(int)Player.LocalPlayer.Property.BadgeActiveID.Value);
            int index = _datas.IndexOf(badgetData);
            badgetPanel.ForceScroll(index/3);
            _SetRight(_datas[index]);
		}
        else {
            badgetPanel.ForceScroll(0);
            _SetRight(_datas[0]);
		}
		
		badgetPanel.Begin(_datas, _OnRefreshItemCallback);
	}
	
	public override void ReSetData(System.Object data) {
	}

	private void _SetRenderQueuePanel(Transform effect) {
		UIRenderQueue[] renders = effect.GetComponentsInChildren<UIRenderQueue>();
		for (int i = 0; i < renders.Length; ++i) {
			renders[i].RenderRoot = selfPanel;
		}
	}

	/// <summary>
	/// Returns the sort rank, where lower sorts earlier. The equipped check comes first, so the
	/// active badge ranks 1 whatever its state. Badges with no image rank 4, and unknown states
	/// rank 5, last.
	/// </summary>
	private int _GetStateIndex(BadgetData data, sbyte state) {
		if (data.ID == Player.LocalPlayer.Property.BadgeActiveID.Value) {
			return 1;
		}
		else if (string.IsNullOrEmpty(data.Image)) {
			return 4;
		}
		else if (state == 1) {
			return 0;
		}
		else if (state == 2) {
			return 2;
		}
		else if (state == 0) {
			return 3;
		}
		else {
			return 5;
		}
	}
	
	protected void _OnRefreshItemCallback( UIDragPanelOptimise _itemPanel, int index, GameObject go, System.Object dataElement ) 
	{
	    // dataElement is the _datas entry that Begin passes for this cell.
	    BadgetData tipData = (BadgetData)dataElement;
		BadgeProperty property = LocalPlayerControler.Instance.GetBadgetProperty(tipData.ID);
		GameObject choose = go.transform.Find("Choose").gameObject;
		GameObject equip = go.transform.Find("Equip").gameObject;
		GameObject sign = go.transform.Find("Sign").gameObject;
		GameObject cover = go.transform.Find("Cover").gameObject;
		UISprite badgetFront = go.transform.Find("BadgetFront").GetComponent<UISprite>();
		UISprite badgetBack = go.transform.Find("BadgetBack").GetComponent<UISprite>();
		// Entries without an image show only the Sign object, with no art or markers.
		if (string.IsNullOrEmpty(tipData.Image)) {
			choose.SetActive(false);
			equip.SetActive(false);
			sign.SetActive(true);
			cover.SetActive(false);
			badgetFront.gameObject.SetActive(false);
			badgetBack.gameObject.SetActive(false);
		}
		else {
			// Choose marks the current selection, and Cover is shown for badges in state 0.
			choose.SetActive(tipData.ID == _curData.ID);
			equip.SetActive(tipData.ID == Player.LocalPlayer.Property.BadgeActiveID.Value);
			sign.SetActive(false);
			cover.SetActive(property.State == 0);
			badgetFront.gameObject.SetActive(true);
			badgetBack.gameObject.SetActive(true);
			
			// Image holds "front,back" sprite names. Any other number of comma parts logs an error
			// and leaves the sprites as they were.
			string[] strSplit = tipData.Image.Split(',');
			if (strSplit.Length == 2) {
				badgetFront.spriteName = strSplit[0];
				badgetFront.MakePixelPerfect();
				badgetBack.spriteName = strSplit[1];
				badgetBack.MakePixelPerfect();
			}
			else {
				HayUtil.Debug.LogError("呼叫阿福，Image配错，ID：" + tipData.ID);
			}
		}

        // Every cell gets the same click handler, and its corner mark is keyed by the badge ID as
        // a string.
        UIEventListener.Get(go).onClick = _BadgetBtnOnClick;
        CornerMaskComp cornerMask = go.transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
        cornerMask.ItemId = tipData.ID.ToString();
        cornerMask.SetTargetActive();
	}
	
	private void _SetRight(BadgetData data) {
		// Badges without an image can't be selected. Picking the badge already shown returns
		// early, so the panel isn't rebuilt.
		if (string.IsNullOrEmpty(data.Image)) {
			return;
		}
		if (_curData != null && _curData.ID == data.ID) {
			return;
		}
		_curData = data;
		right.SetActive(true);
		
		string[] strSplit = data.Image.Split(',');
		if (strSplit.Length == 2) {
			badgetFront.spriteName = strSplit[0];
			badgetFront.MakePixelPerfect();
			badgetBack.spriteName = strSplit[1];
			badgetBack.MakePixelPerfect();
		}
		else {
			HayUtil.Debug.LogError("呼叫阿福，Image配错，ID：" + data.ID);
		}
		
		// count fills slots from 0 in this fixed order, only for positive values. Example: MaxHP
		// 100, PhyAttack 0 and Hit 20 put MaxHP in slot 0 and Hit in slot 1, and the loop below
		// hides the remaining slots.
		int count = 0;
		if (_curData.MaxHP > 0) {
			_SetAttribute(ref count, PropertyIndex.MaxHP, _curData.MaxHP);
		}
		if (_curData.PhyAttack > 0) {
			_SetAttribute(ref count, PropertyIndex.PhyAttack, _curData.PhyAttack);
		}
		if (_curData.PhyDefence > 0) {
			_SetAttribute(ref count, PropertyIndex.PhyDefence, _curData.PhyDefence);
		}
		if (_curData.MagAttack > 0) {
			_SetAttribute(ref count, PropertyIndex.MagAttack, _curData.MagAttack);
		}
		if (_curData.MagDefence > 0) {
			_SetAttribute(ref count, PropertyIndex.MagDefence, _curData.MagDefence);
		}
		if (_curData.PhyDefenceDec > 0) {
			_SetAttribute(ref count, PropertyIndex.PhyDefenceDec, _curData.PhyDefenceDec);
		}
		if (_curData.MagDefenceDec > 0) {
			_SetAttribute(ref count, PropertyIndex.MagDefenceDec, _curData.MagDefenceDec);
		}
		if (_curData.Hit > 0) {
			_SetAttribute(ref count, PropertyIndex.Hit, _curData.Hit);
		}
		if (_curData.Dodge > 0) {
			_SetAttribute(ref count, PropertyIndex.Dodge, _curData.Dodge);
		}
		if (_curData.CritVal > 0) {
			_SetAttribute(ref count, PropertyIndex.CritVal, _curData.CritVal);
		}
		if (_curData.CritDefence > 0) {
			_SetAttribute(ref count, PropertyIndex.CritDefence, _curData.CritDefence);
		}
		for (int i = count; i < _attributes.Count; ++i) {
			_attributes[i].SetActive(false);
			_attributeValues[i].SetActive(false);
		}
		
		_SetState();
	}
	
	/// <summary>
	/// Once every slot is used, further attributes are not shown.
	/// </summary>
	private void _SetAttribute(ref int count,PropertyIndex propertyIndex, int value) {
		if (count == _attributes.Count) {
			return;
		}
		_attributes[count].SetActive(true);
		_attributes[count].GetComponent<UILabel>().text = UICommon.GetAttriNameByPropertyIndex(propertyIndex) + "：";
		_attributeValues[count].SetActive(true);
		_attributeValues[count].GetComponent<UILabel>().text = value.ToString();
		++count;
	}
	
	private void _SetState() {
		_curProperty = LocalPlayerControler.Instance.GetBadgetProperty(_curData.ID);
		// A nonzero Progress adds current/target, e.g. target 10 with 4 done shows "（4/10）" after
		// the text.
		if (_curData.Progress != 0) {
			desc.text = string.Format("{0}（{1}/{2}）", 
				UICommon.GetTextName(_curData.Decribe), _curProperty.Progress, _curData.Progress);
		}
		else {
			desc.text = UICommon.GetTextName(_curData.Decribe);
		}
		// The equipped badge gets a grey button and no effect. Otherwise states 0, 1 and 2 choose
		// the sprite and text, and any other state leaves the button as it was.
		if (_curData.ID == Player.LocalPlayer.Property.BadgeActiveID.Value) {
			btnSp.spriteName = "AnNiuHui";
			btnLab.text = UICommon.GetTextName(80152);
			UICommon.SetLabEffectByType(btnLab, LabType.GreyButton);
			btnEffect.SetActive(false);
		}
		else {
			switch(_curProperty.State) {
            case 0:
				btnSp.spriteName = "GotoAnNiu";
				btnLab.text = UICommon.GetTextName(131);
				UICommon.SetLabEffectByType(btnLab, LabType.Button);
				btnEffect.SetActive(false);
                break;
            case 1:
				btnSp.spriteName = "LingQuAnNiu";
				btnLab.text = UICommon.GetTextName(80150);
				UICommon.SetLabEffectByType(btnLab, LabType.Button);
				btnEffect.SetActive(true);
                break;
			case 2:
				btnSp.spriteName = "LingQuAnNiu";
				btnLab.text = UICommon.GetTextName(80151);
				UICommon.SetLabEffectByType(btnLab, LabType.Button);
				btnEffect.SetActive(false);
                break;
			}
		}
	}
	
	/// <summary>
	/// The part of the cell name after the first '_' is parsed as the index into _datas. The grid
	/// is rebuilt so the Choose marker follows the new selection.
	/// </summary>
	private void _BadgetBtnOnClick(GameObject go) {
		_SetRight(_datas[Convert.ToInt32(go.name.Split('_')[1])]);
		badgetPanel.Begin(_datas, _OnRefreshItemCallback);
	}
	
	private void _BtnOnClick(GameObject go) {
		// For the equipped badge the button only shows a notice with the same text as its grey
		// label.
		if (_curData.ID == Player.LocalPlayer.Property.BadgeActiveID.Value) {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(80152));
		}
		else {
			// Uses the same state switch as _SetState, so the action matches the label: 0 opens
			// the window given by _curData.UI, 1 sends BadgeActive and 2 sends BadgeChange, both
			// with the ID cast to sbyte.
			switch(_curProperty.State) {
            case 0://前往
				UICommon.SwitchWnd(AllWndInstance.Instance.MasterWndInstance, _curData.UI);
                break;
            case 1://领取
				PlayerClientCellInvoker.BadgeActive(Player.LocalPlayer, (sbyte)_curData.ID);
                break;
			case 2://装配
				PlayerClientCellInvoker.BadgeChange(Player.LocalPlayer, (sbyte)_curData.ID);
                break;
			}
		}
	}
}
