/*
 * Runs a buff-purchase panel in one of two modes, chosen by which setter runs last.
 * SetScoreBuyBuff shows three buffs with the same percentage and allows one choice, stored in
 * _curBuffType; confirming sends StartTower with that type. SetStarBuyBuff reads per-button costs
 * and improvements from the first TowerBasicData record. In that mode clicks toggle bits in a mask
 * while keeping a running star total within the player's stars, and confirming sends
 * TowerNextFloor with the mask. AddReference must fill _buffBtns before the listener loop or
 * either setter runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBuyBuffComponent : BaseSubPanelComp
{
	public GameObject backBtn;
	public UILabel title;
	public GameObject confirmBtn;
	public UILabel buffInfo;
	public UILabel buffTip;
	public GameObject lastStar;
	public GameObject buffs;

	/// <summary>
	/// Which of the two modes is active. _BuffBtnOnClick and _ConfirmBtnOnClick both branch on it.
	/// </summary>
	private BuyBuffType _curType;
	private LadderBuffType _curBuffType;
	/// <summary>
	/// Bitmask of the selected buttons in star mode, where bit i is button i. Since it is an sbyte,
	/// bit 7 is the sign bit.
	/// </summary>
	private sbyte _mulBuffType = 0;
	private GameObject _curBuffBtn;
	private StarBuyBuff[] _starBuyBuffDatas;
	private int _curStar;
	/// <summary>
	/// Running sum of Starcost over the selected buttons. It is checked against _curStar, the stars
	/// available.
	/// </summary>
	private int _mulStar = 0;
	private List<GameObject> _buffBtns;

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

		// The button list is gathered once here. The listener loop and both setters index into it.
		_buffBtns = UnityAssisstant.GetChildren(buffs, "BuffBtn");

		confirmBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77015);
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(confirmBtn).onClick = _ConfirmBtnOnClick;
		for (int i = 0, count = _buffBtns.Count; i < count; i++)
			UIEventListener.Get(_buffBtns[i]).onClick = _BuffBtnOnClick;
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	public void SetScoreBuyBuff(int curScore, int buffUp)
	{
		_curType = BuyBuffType.Type_Score;

		title.text = _GetTextName(77000);

		buffInfo.gameObject.SetActive(true);
		buffInfo.text = string.Format(_GetTextName(77004), curScore, buffUp);
		lastStar.SetActive(false);
		for (int i = 0, count = _buffBtns.Count; i < count; i++)
		{
			// In score mode, button i shows buff kind i. Its name and info texts come from
			// consecutive ids starting at 77009 and 77012.
			_buffBtns[i].transform.Find("Icon").GetComponent<UISprite>().spriteName = _GetBuffSp(i);
			UILabel buffName = _buffBtns[i].transform.Find("Name").GetComponent<UILabel>();
			buffName.text = _GetTextName(77009 + i);

			GameObject buffNumBg = _buffBtns[i].transform.Find("Info").gameObject;
			buffNumBg.transform.localPosition = new Vector3(0, -67, 0);
			UILabel buffNum = buffNumBg.transform.Find("Info").GetComponent<UILabel>();
			buffNum.text = _GetTextName(77012 + i);
			UILabel buffNumValue = buffNumBg.transform.Find("InfoValue").GetComponent<UILabel>();
			// The percentage is wrapped in green colour markup and closed with "[-]".
			buffNumValue.text = string.Format("{0}{1}%[-]", UICommon.GreenStr, buffUp);
			// The label and its value are shifted by half of each other's width so the pair sits
			// centred around x = 0.
			buffNum.transform.localPosition = new Vector3(-buffNumValue.width / 2, buffNum.transform.localPosition.y, 0);
			buffNumValue.transform.localPosition = new Vector3(buffNum.width / 2, buffNumValue.transform.localPosition.y, 0);

			_buffBtns[i].transform.Find("Cost").gameObject.SetActive(false);
		}
		buffTip.gameObject.SetActive(true);
		buffTip.text = _GetTextName(77007);
	}

	public void SetStarBuyBuff(List<sbyte> ChooseBuffType, int CurStar)
	{
		_curType = BuyBuffType.Type_Star;

		title.text = _GetTextName(77001);

		buffInfo.gameObject.SetActive(false);
		lastStar.SetActive(true);
		UILabel lastStarValue = lastStar.transform.Find("LastStarValue").GetComponent<UILabel>();
		lastStarValue.text = CurStar.ToString();
		_curStar = CurStar;
		UILabel labLastStar = lastStar.transform.Find("LastStar").GetComponent<UILabel>();
		labLastStar.text = _GetTextName(77006);
		UISprite spStar = lastStar.transform.Find("Star").GetComponent<UISprite>();
		// The three lastStar elements (label, star icon, value) are laid out from their widths so
		// the group stays centred. The fixed offsets of 4 and 2 set the gaps between them.
		labLastStar.transform.localPosition = new Vector3(-spStar.width / 2 + 4 - lastStarValue.width / 2 - 2, labLastStar.transform.localPosition.y, 0);
		spStar.transform.localPosition = new Vector3(-lastStarValue.width / 2 - 4 + labLastStar.width / 2 + 2, spStar.transform.localPosition.y, 0);
		lastStarValue.transform.localPosition = new Vector3(spStar.width / 2 - 4 + labLastStar.width / 2 + 2, lastStarValue.transform.localPosition.y, 0);


		// The cost and improvement data is indexed by button position, while icon and text are
		// chosen by ChooseBuffType.
		_starBuyBuffDatas = ViSealedXMLHashDB<TowerBasicData, TowerBasicDataCollect>.Datas[0].StarBuyBuffSection.StarBuyBuffDatas;
		for (int i = 0, count = _buffBtns.Count; i < count; i++)
		{
			// ChooseBuffType holds 1-based buff kinds, one per button, hence the -1. A value of 2
			// gives index 1, and the buff-1 sprite and text ids.
			_buffBtns[i].transform.Find("Icon").GetComponent<UISprite>().spriteName = _GetBuffSp(ChooseBuffType[i] - 1);
			UILabel buffName = _buffBtns[i].transform.Find("Name").GetComponent<UILabel>();
			buffName.text = _GetTextName(77009 + ChooseBuffType[i] - 1);

			GameObject buffNumBg = _buffBtns[i].transform.Find("Info").gameObject;
			buffNumBg.transform.localPosition = new Vector3(0, -54, 0);
			UILabel buffNum = buffNumBg.transform.Find("Info").GetComponent<UILabel>();
			buffNum.text = _GetTextName(77012 + ChooseBuffType[i] - 1);
			UILabel buffNumValue = buffNumBg.transform.Find("InfoValue").GetComponent<UILabel>();
			buffNumValue.text = string.Format("{0}{1}%[-]", UICommon.GreenStr, _starBuyBuffDatas[i].Improve);
			buffNum.transform.localPosition = new Vector3(-buffNumValue.width / 2, buffNum.transform.localPosition.y, 0);
			buffNumValue.transform.localPosition = new Vector3(buffNum.width / 2, buffNumValue.transform.localPosition.y, 0);

			GameObject goCost = _buffBtns[i].transform.Find("Cost").gameObject;
			goCost.SetActive(true);
			UILabel labCost = goCost.transform.Find("Cost").GetComponent<UILabel>();
			labCost.text = _GetTextName(77008);
			UILabel labCostValue = goCost.transform.Find("CostValue").GetComponent<UILabel>();
			labCostValue.text = _starBuyBuffDatas[i].Starcost.ToString();
			UICommon.SetLabEffectByType(labCostValue, LabType.JinBi);
			UISprite spCost = goCost.transform.Find("Icon").GetComponent<UISprite>();
			labCost.transform.localPosition = new Vector3(-spCost.width / 2 + 3 - labCostValue.width / 2 - 2, labCost.transform.localPosition.y, 0);
			spCost.transform.localPosition = new Vector3(-labCostValue.width / 2 - 3 + labCost.width / 2 + 2, spCost.transform.localPosition.y, 0);
			labCostValue.transform.localPosition = new Vector3(spCost.width / 2 - 3 + labCost.width / 2 + 2, labCostValue.transform.localPosition.y, 0);
		}

		// Colours any cost that cannot be afforded with the current star total and selection.
		_SetBuffBtnState();
		
		buffTip.gameObject.SetActive(true);
		buffTip.text = _GetTextName(77005);
	}

	private string _GetBuffSp(int buff)
	{
		switch (buff)
		{
			case 0:
				return "GongJi";
			case 1:
				return "FangYu";
			case 2:
				return "ShengMing";
			default:
				return "GongJi";
		}
	}

	public void CloseUI()
	{
		// Leaves the panel by calling Back on the controller's parent.
		_GetController().GetParent().Back();
	}

	private void _BuffBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);
		List<GameObject> buffBtns = UnityAssisstant.GetChildren(buffs, "BuffBtn");
		// The clicked button's index is its position among the "BuffBtn" children.
		int curBuff = buffBtns.IndexOf(go);
		switch (_curType)
		{
			case BuyBuffType.Type_Score:
				if (_curBuffBtn != null)
					_curBuffBtn.transform.Find("Chosen").gameObject.SetActive(false);
				_curBuffBtn = go;
				_curBuffBtn.transform.Find("Chosen").gameObject.SetActive(true);
				switch (curBuff)
				{
					case 0:
						_curBuffType = LadderBuffType.Type_Atk;
						break;
					case 1:
						_curBuffType = LadderBuffType.Type_Def;
						break;
					case 2:
						_curBuffType = LadderBuffType.Type_Hp;
						break;
				}
				break;
			case BuyBuffType.Type_Star:
				// Toggles button curBuff in the mask. For example, with costs 3 and 4 on buttons 0
				// and 2 and _curStar 6, picking button 0 makes _mulStar 3 and the mask 1. Picking
				// button 2 next would need 7 > 6, so it shows the notice and returns without
				// changing anything. Deselecting always refunds the cost.
				int bit = 1 << curBuff;
				if ((_mulBuffType & bit) == bit)
				{
					_mulStar -= _starBuyBuffDatas[curBuff].Starcost;
					_mulBuffType &= (sbyte)~bit;
				}
				else
				{
					if (_mulStar + _starBuyBuffDatas[curBuff].Starcost > _curStar)
					{
						cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
						AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77016));
						return;
					}
					_mulStar += _starBuyBuffDatas[curBuff].Starcost;
					_mulBuffType |= (sbyte)bit;
				}
				UILabel lastStarValue = lastStar.transform.Find("LastStarValue").GetComponent<UILabel>();
				// Shows the stars left after the current selection, not the total.
				lastStarValue.text = (_curStar - _mulStar).ToString();
				_SetBuffBtnState();
				break;
		}
	}

	private void _SetBuffBtnState()
	{
		for (int i = 0, count = _buffBtns.Count; i < count; i++)
		{
			// Mathf.Pow(2, i) cast to int is the same bit as 1 << i in _BuffBtnOnClick. Selected
			// buttons show "Chosen". An unselected button whose cost would exceed _curStar on top
			// of _mulStar shows its cost in red.
			if ((_mulBuffType & (int)UnityEngine.Mathf.Pow(2, i)) == (int)UnityEngine.Mathf.Pow(2, i))
				_buffBtns[i].transform.Find("Chosen").gameObject.SetActive(true);
			else
			{
				_buffBtns[i].transform.Find("Chosen").gameObject.SetActive(false);
				if (_mulStar + _starBuyBuffDatas[i].Starcost > _curStar)
					_buffBtns[i].transform.Find("Cost/CostValue").GetComponent<UILabel>().text = UICommon.RedStr + _starBuyBuffDatas[i].Starcost.ToString() + "[-]";
				else
					_buffBtns[i].transform.Find("Cost/CostValue").GetComponent<UILabel>().text = _starBuyBuffDatas[i].Starcost.ToString();
			}
		}
	}

	private void _ConfirmBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);
		switch (_curType)
		{
			case BuyBuffType.Type_Score:
				// Type_None means no boost was picked.
				if (_curBuffType == LadderBuffType.Type_None)
				{
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77039));
					return;
				}
				PlayerClientCellInvoker.StartTower(
					Player.LocalPlayer,
					UIDataMgr.Ins.UILadderDataMgr.BattleForm,
					(short)_curBuffType);
				break;
			case BuyBuffType.Type_Star:
				// Guards the star total again at confirm time before the mask is sent to the
				// server.
				if (_mulStar > _curStar)
				{
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77038));
					return;
				}
				PlayerClientCellInvoker.TowerNextFloor(
					Player.LocalPlayer,
					_mulBuffType);
				break;
		}
	}
}
