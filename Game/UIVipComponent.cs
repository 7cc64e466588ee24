/*
 * Shows the VIP privileges panel: a scrolling strip of VIP levels, the selected level's
 * description, its free and paid reward packs, and the player's progress toward the next level.
 * AddReference reads the player's level, picks the matching VipDatas entry as the selection (or
 * the first entry), fills the strip and scrolls to that entry. After that, every change of
 * selection, from the arrows or from a strip item, goes through _Refresh, which redraws the strip
 * highlight and all the detail widgets. Claims are sent through
 * PlayerClientCellInvoker.GainVipReward, with 0 for the free pack and 1 for the paid one. Each
 * level owns bit 1 << VIPLevel in VipFreeRewardFlag and in VipSellRewardFlag, and a set bit counts
 * as already taken. Changes to those two properties come back through the attached callbacks,
 * which repaint only the buttons.
 */
using System;
using UnityEngine;

 
public class UIVipComponent : BaseSubPanelComp
{
	public GameObject leftBtn;
	public GameObject rightBtn;
	public UIDragPanelOptimise vipPanel;
	public UILabel vipLab;
	public UILabel vipContent;
	public GameObject getPackage;
	public UILabel getLab;
	public GameObject getBtn;
	public GameObject buyPackage;
	public UILabel buyLab;
	public GameObject buyBtn;
	public GameObject preCost;
	public GameObject buyCost;
	public UILabel from;
	public UILabel to;
	public UISprite slider;
	public UILabel sliderValue;
	public UILabel info;
	public GameObject rechargeBtn;
	public UIAtlas atlas;
	public UIAtlas atlas1;

	/// <summary>
	/// Entry of VipDatas shown in the detail area. The strip highlight, the arrow visibility and
	/// both reward buttons follow it, and most methods dereference it, so AddReference sets it
	/// before anything reads it.
	/// </summary>
	private VIPData _selectedVipData;
	/// <summary>
	/// Player's VIP level. It is assigned only in _SetCurVipInfo, so it keeps the level the panel
	/// was built with. It gates both claim buttons.
	/// </summary>
	private int _vipLevel;
	/// <summary>
	/// Set for one second after a request is sent, so repeated taps inside that second send
	/// nothing. The Invoke-scheduled reset methods clear them.
	/// </summary>
	private bool _inBuyCD = false;
	private bool _inGetCD = false;
	/// <summary>
	/// Handles given to Attach in AddEventListener and ended in RemoveEventListener, which detaches
	/// the flag watchers.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, object> _vipFreeRewardFlagCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _vipSellRewardFlagCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	public int SelectedVipLevel
	{
		get
		{
			// Returns 0 while nothing is selected. UIVipWnd uses this value to split levels into
			// those left and right of the selection.
			return _selectedVipData == null ? 0 : _selectedVipData.VIPLevel;
		}
	}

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
        
		getLab.text = _GetTextName(77172);
		buyLab.text = _GetTextName(77173);
		rechargeBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77166);
		UICommon.SetLabEffectByType(buyCost.transform.Find("Value").GetComponent<UILabel>(), LabType.ZuanShi);
		UICommon.SetLabEffectByType(preCost.transform.Find("Value").GetComponent<UILabel>(), LabType.ZuanShi);


		// Must run first, because it sets _vipLevel and the lookup below depends on it. It
		// dereferences the entry it finds, so VipDatas needs an entry for the player's level.
		this._SetCurVipInfo();

		var curvd = UIDataMgr.Ins.UIChargeData.VipDatas.Find(t => t.VIPLevel == _vipLevel);
		// Falls back to the first entry when no level matches, which keeps _selectedVipData
		// non-null for the strip callback and for _Refresh.
		_selectedVipData = curvd == null? UIDataMgr.Ins.UIChargeData.VipDatas[0] : curvd;

		vipPanel.Begin(UIDataMgr.Ins.UIChargeData.VipDatas, _OnRefreshVipCallback, 5, 0);
		_Refresh();
		int index = UIDataMgr.Ins.UIChargeData.VipDatas.IndexOf(this._selectedVipData);

		// Scrolls so the selection is visible. With fewer entries than visible lines everything
		// fits, so it starts at 0. If the index is past Count − ShowLines, it scrolls to the last
		// entry instead. Example: 10 entries, 5 lines, selection 7 → 7 > 5, so it scrolls to 9.
		if (UIDataMgr.Ins.UIChargeData.VipDatas.Count < vipPanel.ShowLines)
		{
			index = 0;
			this.vipPanel.ForceScroll(index == -1? 0 : index);
		}
		else if (index > UIDataMgr.Ins.UIChargeData.VipDatas.Count - vipPanel.ShowLines)
		{
			index = UIDataMgr.Ins.UIChargeData.VipDatas.Count - vipPanel.ShowLines;
			this.vipPanel.ForceScroll(UIDataMgr.Ins.UIChargeData.VipDatas.Count - 1);
		}
		else
		{
			this.vipPanel.ForceScroll(index == -1? 0 : index);
		}

		UICommon.LoadTopTitle(this, ETopType.E_Diamond, "TeQuan", _BackBtnOnClick);
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(leftBtn).onClick = _LeftBtnOnClick;
		UIEventListener.Get(rightBtn).onClick = _RightBtnOnClick;
		UIEventListener.Get(getBtn).onClick = _GetBtnOnClick;
		UIEventListener.Get(buyBtn).onClick = _BuyBtnOnClick;
		UIEventListener.Get(rechargeBtn).onClick = _RechargeBtnOnClick;
		// Flag changes repaint the get and buy buttons for the current selection without
		// rebuilding the rest of the panel.
		Player.LocalPlayer.Property.VipFreeRewardFlag.CallbackList.Attach(_vipFreeRewardFlagCallBack, _OnVipFreeRewardFlagCallBack);
		Player.LocalPlayer.Property.VipSellRewardFlag.CallbackList.Attach(_vipSellRewardFlagCallBack, _OnVipSellRewardFlagCallBack);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		// Ending the handles detaches the flag watchers. The button click handlers stay assigned.
		_vipFreeRewardFlagCallBack.End();
		_vipSellRewardFlagCallBack.End();
	}
    
	private void _OnVipFreeRewardFlagCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		_SetGetBuyState(_selectedVipData);
	}

	private void _OnVipSellRewardFlagCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		_SetGetBuyState(_selectedVipData);
	}

	private void _BackBtnOnClick(GameObject go)
	{
		_GetController().GetParent().Back();
	}

	private void _LeftBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		// There is no bounds check here; this relies on _Refresh hiding the left arrow at index 0.
		int index = UIDataMgr.Ins.UIChargeData.VipDatas.IndexOf(this._selectedVipData) - 1;
		_selectedVipData = UIDataMgr.Ins.UIChargeData.VipDatas[index];
		this._Refresh();
		var panel = this.vipPanel.GetComponent<UIPanel>();
		Transform grid = this.vipPanel.target;
		// If the item for the new index is built, ConstrainTargetToBounds moves it inside the
		// panel and reports whether it moved. That move is undone on the item and applied to the
		// whole grid instead, which scrolls the item into view. If the item isn't built,
		// ForceScroll jumps to the index.
		Transform child = grid.Find("Vip_" + index.ToString());

		if (child == null)
		{
			this.vipPanel.ForceScroll(index);
		}
		else
		{
			Vector3 oldPos = child.localPosition;
			if (panel.ConstrainTargetToBounds(child, true))
			{
				var offset = child.localPosition - oldPos;
				child.localPosition = oldPos;
				this.vipPanel.SetForce(grid.transform.localPosition + offset);
			}
		}
	}

	private void _RightBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		int index = UIDataMgr.Ins.UIChargeData.VipDatas.IndexOf(this._selectedVipData) + 1;
		// Relies on _Refresh hiding the right arrow on the last entry. The scrolling below mirrors
		// _LeftBtnOnClick.
		_selectedVipData = UIDataMgr.Ins.UIChargeData.VipDatas[index];
		this._Refresh();

		var panel = this.vipPanel.GetComponent<UIPanel>();
		Transform grid = this.vipPanel.target;
		Transform child = grid.Find("Vip_" + index.ToString());

		if (child == null)
		{
			this.vipPanel.ForceScroll(index);
		}
		else
		{
			Vector3 oldPos = child.localPosition;
			if (panel.ConstrainTargetToBounds(child, true))
			{
				var offset = child.localPosition - oldPos;
				child.localPosition = oldPos;
				this.vipPanel.SetForce(grid.transform.localPosition + offset);
			}
		}
	}

	private void _VipBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
        
		// The part of the item name after the first underscore is its list index, the same index
		// the arrows look up as "Vip_<index>".
		_selectedVipData = UIDataMgr.Ins.UIChargeData.VipDatas[Convert.ToInt32(go.name.Split('_')[1])];
		vipPanel.Begin(UIDataMgr.Ins.UIChargeData.VipDatas, _OnRefreshVipCallback, 5, 0);
		_Refresh();
	}

	private void _Refresh()
	{
		// Rebuilding the strip is what moves the Select marker, because _OnRefreshVipCallback
		// compares each entry's ID with the selection.
		vipPanel.Begin(UIDataMgr.Ins.UIChargeData.VipDatas, _OnRefreshVipCallback, 5, 0);
		leftBtn.SetActive(!(UIDataMgr.Ins.UIChargeData.VipDatas.IndexOf(this._selectedVipData) == 0));
		rightBtn.SetActive(!(UIDataMgr.Ins.UIChargeData.VipDatas.IndexOf(this._selectedVipData) == UIDataMgr.Ins.UIChargeData.VipDatas.Count - 1));
		this._SetVipData(this._selectedVipData);
		this._SetGetBuyState(this._selectedVipData);
		// Returns the description's scroll view to its start, so a new text isn't shown at the
		// previous scroll offset.
		this.vipContent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		CornerMaskManager.Instance.SetTargetActive(ECornerMark.eVipLeft);
		CornerMaskManager.Instance.SetTargetActive(ECornerMark.eVipRight);
	}

	private void _GetBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		if (_inGetCD)
		{
			return; ;
		}

		if (_vipLevel < _selectedVipData.VIPLevel)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77083));
		}
		else
		{
			// Level 3 → flag 8. With VipFreeRewardFlag at 10 (binary 1010) that bit is set, so the
			// reward counts as taken. An int shift uses only the low five bits of its count, so
			// bits stay distinct only for levels 0–31.
			var flag = 1 << _selectedVipData.VIPLevel;
			if ((Player.LocalPlayer.Property.VipFreeRewardFlag.Value & flag) == flag)
			{
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(461));
			}
			else
			{
				// Request type 0 claims the free pack. The cooldown starts only when a request is
				// actually sent.
				PlayerClientCellInvoker.GainVipReward(Player.LocalPlayer, (short)_selectedVipData.VIPLevel, 0);
				this._SetGetCD();
			}
		}
	}

	private void _BuyBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		if (_inBuyCD)
		{
			return; ;
		}

		if (_vipLevel < _selectedVipData.VIPLevel)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77169));
		}
		else
		{
			var flag = 1 << _selectedVipData.VIPLevel;
			if ((Player.LocalPlayer.Property.VipSellRewardFlag.Value & flag) == flag)
			{
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(461));
			}
			else
			{
				// The diamond balance is checked before any confirmation. If YuanBao is below
				// SellValue, only a notice is shown.
				if (Player.LocalPlayer.YuanBao < _selectedVipData.SellValue)
				{
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(287));
				}
				else
				{
					// The delegate reads _selectedVipData when the player confirms, not when the
					// box opens. Request type 1 buys the paid pack, and the buy cooldown starts
					// only after confirmation.
					UICommon.ShowMessageBox(UICommon.GetTextName(90710180), delegate
					{
						PlayerClientCellInvoker.GainVipReward(Player.LocalPlayer, (short)_selectedVipData.VIPLevel, 1);
						this._SetBuyCD();
					});
				}
			}
		}
	}

	private void _RechargeBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollOpenSound();
		_GetController().GetParent().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Recharge);
	}

	protected void _OnRefreshVipCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
	{
		VIPData dat = (VIPData)dataElement;
		UISprite bgSprite = go.transform.Find("Back").GetComponent<UISprite>();
		// A GameIPFlag of 1 selects atlas and any other value selects atlas1, so both atlases need
		// the VIPIcon sprite names.
		bgSprite.atlas = ConstValue.GameIPFlag.Value == 1 ? atlas : atlas1;
		bgSprite.spriteName = dat.VIPIcon;
		go.transform.Find("Vip").GetComponent<UILabel>().text = string.Format("Q{0}", dat.VIPLevel);
		// Needs _selectedVipData to be set; AddReference sets it before the first Begin.
		go.transform.Find("Select").gameObject.SetActive(dat.ID == _selectedVipData.ID);
		UIEventListener.Get(go).onClick = _VipBtnOnClick;
	}

	private void _SetVipData(VIPData data)
	{
		vipLab.text = string.Format(_GetTextName(291), data.VIPLevel);
		vipContent.text = string.Empty;
		// VIPDes is a comma-separated list of text IDs, one line each. Each text is split on
		// braces, and every piece that names a public property of VIPData is replaced by that
		// property's value; other pieces are copied as they are. Example: "Gain {X} more" with X =
		// 5 becomes "Gain 5 more". The property must be an int, because its boxed value is unboxed
		// with (int).
		var contents = data.VIPDes.Split(',');
		for (int i = 0; i < contents.Length; ++i)
		{
			var str = _GetTextName(Convert.ToInt32(contents[i]));
			var splits = str.Split(new char[] {'{', '}'});
			var type = data.GetType();
			for (int j = 0; j < splits.Length; ++j)
			{
				var name = splits[j];
				var property = type.GetProperty(name);
				if (property != null)
				{
					vipContent.text += ((int)property.GetValue(data, null)).ToString();
				}
				else
				{
					vipContent.text += name;
				}
			}

			vipContent.text += '\n';
		}

		// Rebuilds both reward rows from their reward IDs.
		_FillItems(data.FreeRewardId, getPackage);
		_FillItems(data.SellRewardId, buyPackage);
        
		var icon = buyCost.transform.Find("Icon").GetComponent<UISprite>();
		var val = buyCost.transform.Find("Value").GetComponent<UILabel>();
		var lab = buyCost.transform.Find("Label").GetComponent<UILabel>();
		lab.text = _GetTextName(77260);
		val.text = data.SellValue.ToString();
		// Lays the row out leftward from the value label: the icon goes the value's width plus 5
		// to its left, and the label one icon width further. Example: value at x 100 with width 40
		// → icon at 55; icon width 30 → label at 25.
		icon.transform.localPosition = new Vector3((val.transform.localPosition.x - (float)val.width) - 5, icon.transform.localPosition.y);
		lab.transform.localPosition = new Vector3((icon.transform.localPosition.x - (float)icon.width), lab.transform.localPosition.y);

		icon = preCost.transform.Find("Icon").GetComponent<UISprite>();
		val = preCost.transform.Find("Value").GetComponent<UILabel>();
		lab = preCost.transform.Find("Label").GetComponent<UILabel>();
		lab.text = _GetTextName(77259);
		val.text = data.BaseValue.ToString();
		icon.transform.localPosition = new Vector3((val.transform.localPosition.x - (float)val.width) - 5, icon.transform.localPosition.y);
		lab.transform.localPosition = new Vector3((icon.transform.localPosition.x - (float)icon.width), lab.transform.localPosition.y);

		var img = preCost.transform.Find("Sprite").GetComponent<UISprite>();
		// Places the Sprite half the row's total span left of the value. The widths are ints, so
		// the halving truncates: widths 40, 30 and 50 → 125 / 2 = 62, giving x 38 for a value at x
		// 100.
		img.transform.localPosition = new Vector3((val.transform.localPosition.x - ((val.width + icon.width + lab.width + 5) / 2)), img.transform.localPosition.y);
	}

	private void _SetGetBuyState(VIPData data)
	{
		// Each button has three looks. Level reached and bit clear → active sprite and button
		// style. Reached and bit set → grey with the taken text. Level not reached → grey but with
		// the normal text. A grey button still receives clicks, and the click handlers repeat
		// these checks.
		var flag = 1 << data.VIPLevel;
		var lab = getBtn.transform.Find("Label").GetComponent<UILabel>();
		var bg = getBtn.transform.Find("Background").GetComponent<UISprite>();
		if (this._vipLevel >= data.VIPLevel)
		{
			if ((Player.LocalPlayer.Property.VipFreeRewardFlag.Value & flag) != flag)
			{
				lab.text = _GetTextName(458);
				bg.spriteName = "LingQuAnNiu";
                
				UICommon.SetLabEffectByType(lab, LabType.Button);
			}
			else
			{
				lab.text = _GetTextName(461);
				bg.spriteName = "AnNiuHui";
                
				UICommon.SetLabEffectByType(lab, LabType.GreyButton);
			}
		}
		else
		{
			lab.text = _GetTextName(458);
			bg.spriteName = "AnNiuHui";
            
			UICommon.SetLabEffectByType(lab, LabType.GreyButton);
		}

		lab = buyBtn.transform.Find("Label").GetComponent<UILabel>();
		bg = buyBtn.transform.Find("Background").GetComponent<UISprite>();
		if (this._vipLevel >= data.VIPLevel)
		{
			if ((Player.LocalPlayer.Property.VipSellRewardFlag.Value & flag) != flag)
			{
				lab.text = _GetTextName(20018);
				bg.spriteName = "LingQuAnNiu";
                
				UICommon.SetLabEffectByType(lab, LabType.Button);
			}
			else
			{
				lab.text = _GetTextName(77028);
				bg.spriteName = "AnNiuHui";
                
				UICommon.SetLabEffectByType(lab, LabType.GreyButton);
			}
		}
		else
		{
			lab.text = _GetTextName(20018);
			bg.spriteName = "AnNiuHui";
            
			UICommon.SetLabEffectByType(lab, LabType.GreyButton);
		}
	}

	private void _FillItems(int rewardId, GameObject parent)
	{
		// Old item icons are removed through the controller before new ones are added, so
		// refilling the row doesn't stack icons.
		var childrens = UnityAssisstant.GetChildren(parent, "P_UIRoleItemIcon");
		for (int i = 0; i < childrens.Count; i ++)
		{
			_GetController().RemoveItemFromWnd(childrens[i]);
		}
		// If the reward ID isn't found in list 0, the row is left empty.
		var reward = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Find(r => r.ID == rewardId);
		if (reward != null)
		{
			for (int i = 0; i < reward.Items.Count; ++i)
			{
				// Icons are scaled to 0.72 and spaced 100 units apart from x −185, so the third
				// item (i = 2) sits at 15. Each icon shows the item count as text.
				var element = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(reward.Items[i]), Vector3.one * 0.72f, new Vector3(-185 + i * 100, -15, 0), parent.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, reward.Items[i].Num.ToString(), null, false);

				UIEventListener.Get(element).onClick = this._ItemInfoOnClick;

			}
		}
	}

	private void _SetCurVipInfo()
	{
		_vipLevel = Player.LocalPlayer.Property.VIPLevel.Value;
		var cdata = UIDataMgr.Ins.UIChargeData.VipDatas.Find(t => t.VIPLevel == _vipLevel);
		from.text = string.Format("Q{0}", cdata.VIPLevel);

		// On the last entry there is no next level. The bar then shows total VIP exp against this
		// level's points, and the target, value and info texts are hidden.
		if (UIDataMgr.Ins.UIChargeData.VipDatas.IndexOf(cdata) + 1 > UIDataMgr.Ins.UIChargeData.VipDatas.Count - 1)
		{
			to.gameObject.SetActive(false);
			slider.fillAmount = (float)Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_VIP_EXP) / (float)cdata.VIPPoints;
			sliderValue.gameObject.SetActive(false);
			info.gameObject.SetActive(false);
		}
		else
		{
			// Otherwise progress is measured against the next entry: exp 300 with VIPPoints 500
			// gives fill 0.6, the text "300/500" and 200 left. Exp is used as a total, not as
			// progress since the current level.
			var ndata = UIDataMgr.Ins.UIChargeData.VipDatas[UIDataMgr.Ins.UIChargeData.VipDatas.IndexOf(cdata) + 1];
			if (cdata != null && ndata != null)
			{
				to.text = string.Format("Q{0}", ndata.VIPLevel);
				slider.fillAmount = (float)Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_VIP_EXP) / (float)ndata.VIPPoints;
				sliderValue.text = string.Format("{0}/{1}", Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_VIP_EXP), ndata.VIPPoints);
				info.text = string.Format(_GetTextName(77168), ndata.VIPPoints - Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_VIP_EXP), string.Format(_GetTextName(291), ndata.VIPLevel));
			}
		}
	}

	private void _ItemInfoOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
		var uIItemTempleteData = go.GetComponent<UIItemTempleteData>();
		AllWndInstance.Instance.ItemDataWndInstance.SetData(uIItemTempleteData, go.transform);
	}
	private void _SetBuyCD()
	{
		this._inBuyCD = true;
		// Invoke calls _ResetBuyCD by name after one second, so the string has to match the method
		// name.
		Invoke("_ResetBuyCD", 1f);
	}

	private void _ResetBuyCD()
	{
		this._inBuyCD = false;
	}

	private void _SetGetCD()
	{
		this._inGetCD = true;
		Invoke("_ResetGetCD", 1f);
	}

	private void _ResetGetCD()
	{
		this._inGetCD = false;
	}
}
