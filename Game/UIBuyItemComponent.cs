/*
 * Purchase dialog for either an item or a dominate stone, paid for from the player's YuanBao.
 * SetData and SetStoneData choose the mode, id, unit price and owned-count text, and record the
 * balance in _res. Plus and minus buttons change _buyAmount, which never goes below 1. Adding is
 * refused when the new total would exceed the balance. Holding a button repeats its step from
 * Update. The buy button checks the total and sends either BuyItem or DominateStoneBuy.
 */
using UnityEngine;

public class UIBuyItemComponent : BaseSubPanelComp
{
	public GameObject backBtn;
	public UILabel itemName;
	public GameObject item;
	public UILabel price;
	public UILabel amount;
	public UILabel buyAmount;
	public GameObject addBtn;
	public GameObject minusBtn;
	public GameObject addTenBtn;
	public GameObject minusTenBtn;
	public GameObject buyBtn;
	public UILabel cost;
	public UILabel tip;

	private BuyType _curType;

	private int _id;
	private int _level;
	private int _buyAmount = 1;
	private int _price;
	private bool _press;
	private float _pressCurrTime;
	private int _pressCounter;
	private bool _pressStartCounter;
	/// <summary>
	/// While held, steps repeat every 0.06 s once the button has been down for 0.5 s.
	/// </summary>
	private float _pressInterval = 0.06f;
	private float _pressStartInterval = 0.5f;
	private PressBtnType _curPressBtnType;
	/// <summary>
	/// Balance recorded when the data was set. _OnResPropertyCallBack compares the live balance
	/// against it.
	/// </summary>
	private long _res;

	private ViAsynCallback<ViReceiveDataNode, object> _resPropertyCallBack
		= new ViAsynCallback<ViReceiveDataNode, object>();

	private enum BuyType
	{
		Type_Item,
		Type_Stone,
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
		price.text = _GetTextName(77129);
		tip.text = _GetTextName(77254);
		buyBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(20018);
	}

	public override void AddEventListener()
	{
		base.AddEventListener();

		UIEventListener.Get(backBtn).onClick = _BackBtnOnClick;
		UIEventListener.Get(addBtn).onPress = _BtnOnPress;
		UIEventListener.Get(minusBtn).onPress = _BtnOnPress;
		UIEventListener.Get(addTenBtn).onPress = _BtnOnPress;
		UIEventListener.Get(minusTenBtn).onPress = _BtnOnPress;
		UIEventListener.Get(buyBtn).onClick = _BuyBtnOnClick;
		UIEventListener.Get(transform.Find("Shader").gameObject).onClick = _BackBtnOnClick;

		Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(
			_resPropertyCallBack, _OnResPropertyCallBack);
	}


	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		_resPropertyCallBack.End();
	}
	private void _OnResPropertyCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		bool close = false;
		if (_curType == BuyType.Type_Item
			|| _curType == BuyType.Type_Stone)
		{
			// Closes the window when the balance falls below the recorded value. Changes that
			// leave it at or above that value keep the window open.
			if (_res > Player.LocalPlayer.YuanBao)
				close = true;
		}
		if (close)
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyItem);
	}

	private void _BackBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollCloseSound();
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyItem);
	}

	public void SetData(int itemId)
	{
		_curType = BuyType.Type_Item;

		_id = itemId;
		ItemStruct itemStruct = ViSealedDB<ItemStruct>.GetData(itemId);
		// The first argument gets the consume-item data for this item, and the template is created
		// under item at 0.9 scale.
		UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(itemId, 101), Vector3.one * 0.9f, Vector3.zero, item.transform);
		itemName.text = string.Format("{0}{1}[-]"
			, UICommon.GetNameColorByRank(itemStruct.m_Rank, SystemType.item)
			, UICommon.GetTextName(itemStruct.NameLocalID));
		_SetAmount();

		_price = itemStruct.m_YuanBao;
		cost.text = _price.ToString();
		UICommon.SetLabEffectByType(cost, LabType.ZuanShi);
		_SetCost();

		// Recorded after pricing, so later resource callbacks measure drops from this balance.
		_res = Player.LocalPlayer.YuanBao;
	}

	public void SetStoneData(int type, int level)
	{
		_curType = BuyType.Type_Stone;

		_id = type;
		_level = level;
		DominateStoneLevelData dominateStoneLevelData
			= UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(type, level);
		UIItemTempleteFactory.CreateItemTemplete(
			UICommon.GetConsumeItems(dominateStoneLevelData.ID, 108),
			Vector3.one * 0.9f, Vector3.zero, item.transform);
		itemName.text = string.Format("{0}{1}[-]"
			, UICommon.GetColorByStoneType(dominateStoneLevelData.Tone_Type)
			, _GetTextName(dominateStoneLevelData.Stone_Name));
		_SetAmount();

		_price = dominateStoneLevelData.Price;
		cost.text = _price.ToString();
		UICommon.SetLabEffectByType(cost, LabType.ZuanShi);
		_SetCost();

		_res = Player.LocalPlayer.YuanBao;
	}

	private void _SetAmount()
	{
		switch (_curType)
		{
			case BuyType.Type_Item:
				int itemCount;
				ItemProperty tempItem;
				itemCount = LocalPlayerControler.Instance.TryGetItemProperty(_id, out tempItem) ?
							tempItem.StackCount : 0;
				amount.text = string.Format(_GetTextName(77128), itemCount);
				break;
			case BuyType.Type_Stone:
				itemCount = UIDataMgr.Ins.StoneListManager.GetItemCountByTypeAndLevel(_id, _level);
				amount.text = string.Format(_GetTextName(77128), itemCount);
				break;
		}
	}


	private void Update()
	{
		if (_press)
		{
			_pressCurrTime += Time.deltaTime;
			// Holding starts repeating once 0.5 s has passed. On that same frame the time is
			// already at least 0.06, so the first repeat fires at once. The timer then resets to
			// 0, and each further step follows 0.06 s later.
			if (!_pressStartCounter && _pressCurrTime >= _pressStartInterval)
				_pressStartCounter = true;
			if (_pressStartCounter)
			{
				switch (_curPressBtnType)
				{
					case PressBtnType.Type_AddOne:
						if (_pressCurrTime >= _pressInterval)
						{
							++_pressCounter;
							_AddBtnOnClick(null);
							_pressCurrTime = 0;
						}
						break;
					case PressBtnType.Type_MinusOne:
						if (_pressCurrTime >= _pressInterval)
						{
							++_pressCounter;
							_MinusBtnOnClick(null);
							_pressCurrTime = 0;
						}
						break;
					case PressBtnType.Type_AddTen:
						if (_pressCurrTime >= _pressInterval)
						{
							++_pressCounter;
							_AddTenBtnOnClick(null);
							_pressCurrTime = 0;
						}
						break;
					case PressBtnType.Type_MinusTen:
						if (_pressCurrTime >= _pressInterval)
						{
							++_pressCounter;
							_MinusTenBtnOnClick(null);
							_pressCurrTime = 0f;
						}
						break;
				}
			}
		}
	}

	private void _BtnOnPress(GameObject go, bool isPress)
	{
		// Each press resets the repeat state and records which button is held.
		_press = isPress;
		if (isPress)
		{
			if (go == addBtn)
			{
				_curPressBtnType = PressBtnType.Type_AddOne;
			}
			else if (go == minusBtn)
			{
				_curPressBtnType = PressBtnType.Type_MinusOne;
			}
			else if (go == addTenBtn)
			{
				_curPressBtnType = PressBtnType.Type_AddTen;
			}
			else if (go == minusTenBtn)
			{
				_curPressBtnType = PressBtnType.Type_MinusTen;
			}

			_pressStartCounter = false;
			_pressCounter = 0;
			_pressCurrTime = 0f;
		}
		else
		{
			// A release with no repeats counts as one tap and applies a single step. After a long
			// hold, the release adds no extra step.
			if (_pressCounter == 0)
			{
				if (go == addBtn)
				{
					_AddBtnOnClick(null);
				}
				else if (go == minusBtn)
				{
					_MinusBtnOnClick(null);
				}
				else if (go == addTenBtn)
				{
					_AddTenBtnOnClick(null);
				}
				else if (go == minusTenBtn)
				{
					_MinusTenBtnOnClick(null);
				}
			}

		}
	}

	private void _AddBtnOnClick(GameObject go)
	{
		// Adds one only if the new total cost still fits within the balance.
		if (((_buyAmount + 1)) * _price > Player.LocalPlayer.YuanBao)
		{
			return;
		}
		_buyAmount++;
		buyAmount.text = _buyAmount.ToString();
		_SetCost();
	}

	private void _MinusBtnOnClick(GameObject go)
	{
		if (_buyAmount == 1)
			return;
		_buyAmount--;
		buyAmount.text = _buyAmount.ToString();
		_SetCost();
	}

	private void _AddTenBtnOnClick(GameObject go)
	{
		// For example, with price 10, balance 75 and amount 3, one more costs 40 and fits, but ten
		// more would cost 130. The amount therefore rises by (75 - 30) / 10, which truncates to 4,
		// giving 7 for a total of 70.
		if (((_buyAmount + 1)) * _price > Player.LocalPlayer.YuanBao)
		{
			return;
		}
		if (((_buyAmount + 10)) * _price > Player.LocalPlayer.YuanBao)
		{
			_buyAmount += (int)((Player.LocalPlayer.YuanBao - _buyAmount * _price) / _price);
		}
		else
		{
			_buyAmount += 10;
		}

		buyAmount.text = _buyAmount.ToString();
		_SetCost();
	}

	private void _MinusTenBtnOnClick(GameObject go)
	{
		// Never goes below 1. For example, 7 becomes 1 and 15 becomes 5.
		if (_buyAmount <= 10)
			_buyAmount = 1;
		else
			_buyAmount -= 10;
		buyAmount.text = _buyAmount.ToString();
		_SetCost();
	}

	private void _SetCost()
	{
		// An affordable total shows plainly with the ZuanShi label effect. An unaffordable one is
		// wrapped in red markup with no effect.
		int amout = (_buyAmount * _price);
		if (Player.LocalPlayer.YuanBao >= amout)
		{
			cost.text = amout.ToString();
			UICommon.SetLabEffectByType(cost, LabType.ZuanShi);
		}
		else
		{
			cost.text = UICommon.RedStr + amout.ToString() + "[-]";
			UICommon.SetLabEffectByType(cost, LabType.None);
		}
	}

	private void _BuyBtnOnClick(GameObject go)
	{
		int amout = (_buyAmount * _price);
		// Checks the total again at click time, since the balance may have changed since the
		// quantity was chosen.
		if (Player.LocalPlayer.YuanBao < amout)
		{
			SoundManager.Instance.PlayButtonClickSound();
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(287));
			return;
		}
		SoundManager.Instance.PlayBtnScrollOpenSound();
		switch (_curType)
		{
			case BuyType.Type_Item:
				// The id is cast to uint and the amount to short. The stone branch casts type and
				// level to sbyte.
				PlayerClientCellInvoker.BuyItem(
					Player.LocalPlayer,
					(uint)_id,
					(short)_buyAmount);
				break;
			case BuyType.Type_Stone:
				PlayerClientCellInvoker.DominateStoneBuy(
					Player.LocalPlayer,
					(sbyte)_id,
					(sbyte)_level,
					_buyAmount);
				break;
		}
	}
}
