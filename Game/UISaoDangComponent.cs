/*
 * Runs a sweep panel. It shows how many challenges remain for the current SaoDangType and lays out
 * a single-sweep button, plus a ten-sweep button where it applies. Button clicks send
 * SweepBattleSpace requests. When SetData receives the result list, it builds one row per entry
 * and reveals the rows one at a time in a clipped, scrolling panel. Control runs SetData → Invoke
 * _ShowResult → iTween slide → Invoke _ShowRewards → InvokeRepeating _ShowReward → back to
 * _ShowResult, until every row is shown; then _SaoDangOver re-enables input and fires
 * OnSaoDangOverCallBack. Player-data callbacks attached in AddEventListener recompute
 * _challengeNum and refresh the buttons. AddReference must run before the other methods, which use
 * the transforms it caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static CommonResourceName;
using UnityEngine;
using WndModuleDefine;

public class UISaoDangComponent : BaseSubPanelComp
{
	/// <summary>
	/// Set when an Arena single sweep is clicked with no challenges left. The next control-list
	/// update clears it and retries the sweep.
	/// </summary>
	private bool isBuyTimes;

	private GameObject mDiamondBtn;

	private GameObject _backBtn;

	private GameObject _saoDangYiBtn;

	private GameObject _saoDangShiBtn;

	/// <summary>
	/// Reward slots of the row being revealed; _ShowResult fills it and _ShowReward walks it
	/// through _rewardCount.
	/// </summary>
	private List<GameObject> _rewards;

	private int _chapterId;

	private int _missionId;

	private BattleDropData _battleDropData;

	/// <summary>
	/// Remaining challenges for the current type. For the mission and element types, the value 999
	/// is shown as 10 on the ten-sweep button and caps the ten-sweep count at 10.
	/// </summary>
	private int _challengeNum;

	/// <summary>
	/// Index of the next row that _ShowResult animates; SetData resets it to 0.
	/// </summary>
	private int _resultCount;

	/// <summary>
	/// Index in _rewards of the next slot _ShowReward pops in.
	/// </summary>
	private int _rewardCount;

	/// <summary>
	/// Panel position and clip offset as captured in AddReference; SetData restores both so each
	/// result set starts unscrolled.
	/// </summary>
	private Vector3 _panelPosition;

	private Vector2 _panelClipOffset;

	/// <summary>
	/// Scroll speed in units per second, set so one sprite height takes 0.1 s. For example, a
	/// height of 120 gives a speed of 1200.
	/// </summary>
	private float _speed;

	/// <summary>
	/// Template row that SetData clones once for each result entry except the last.
	/// </summary>
	private GameObject _result;

	/// <summary>
	/// Fixed last row that is reused instead of cloned; it always receives the final entry of the
	/// result list.
	/// </summary>
	private GameObject _extraResult;

	/// <summary>
	/// False from SetData until _SaoDangOver runs; read through the SaoDangOver property.
	/// </summary>
	private bool _saoDangOver = true;

	/// <summary>
	/// Rows with an index below this slide up on their own; from this index on, earlier rows are
	/// pushed up too.
	/// </summary>
	private int _showLine = 2;

	public UISaoDangComponent.SaoDangOverCallBack OnSaoDangOverCallBack;

	/// <summary>
	/// Callback handles attached in AddEventListener and ended in RemoveEventListener.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, object> _resUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	private ViAsynCallback<ViReceiveDataNode, object> _missionListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	private ViAsynCallback<ViReceiveDataNode, object> _ControlListCallback = new ViAsynCallback<ViReceiveDataNode, object>();

	private SaoDangType _curType;

	private UIPanel _resultPanel;

	private UILabel _need;

	/// <summary>
	/// Rows in display order; after SetData the extra row is last.
	/// </summary>
	private List<GameObject> _results = new List<GameObject>();

	private Dictionary<int, List<UIIconTemplete>> _rewardIcons = new Dictionary<int, List<UIIconTemplete>>();

	/// <summary>
	/// Need tracking set by ShowNeed; _ShowReward adds the amounts of matching rewards to _curNum
	/// as they appear.
	/// </summary>
	private bool _showNeed;

	private int _needId;

	private string _needName;

	private int _curNum;

	private int _needNum;

	private UILabel _tiLi;

	/// <summary>
	/// Applies the shared label formatting to the whole panel each time it is shown.
	/// </summary>
	public override void Show()
	{
		base.Show();
		UICommon.SetLabFormate(base.gameObject);
	}

	public override void Hide()
	{
		base.Hide();
	}

	/// <summary>
	/// Caches child objects and derives values from the prefab layout. _panelPosition,
	/// _panelClipOffset and _speed come from the scene before any results are built.
	/// </summary>
	public override void AddReference()
	{
		base.AddReference();
		this._backBtn = base.transform.Find("AnchorCenter/BackBtn").gameObject;
		this._saoDangYiBtn = base.transform.Find("AnchorCenter/SaoDangYiBtn").gameObject;
		this._saoDangYiBtn.transform.Find("Label").GetComponent<UILabel>().text = this._GetTextName(20058);
		this._saoDangShiBtn = base.transform.Find("AnchorCenter/SaoDangShiBtn").gameObject;
		this._saoDangShiBtn.transform.Find("Label").GetComponent<UILabel>().text = string.Format(this._GetTextName(471), 10);
		this._resultPanel = base.transform.Find("AnchorCenter/ResultPanel").GetComponent<UIPanel>();
		this._panelPosition = this._resultPanel.transform.localPosition;
		this._panelClipOffset = this._resultPanel.clipOffset;
		this._result = this._resultPanel.transform.Find("Result").gameObject;
		this._extraResult = this._resultPanel.transform.Find("ExtraResult").gameObject;
		this._speed = this._result.transform.Find("Sprite").GetComponent<UISprite>().height / 0.1f;
		this._need = base.transform.Find("AnchorCenter/Need").GetComponent<UILabel>();
		this._need.gameObject.SetActive(false);
		this._tiLi = base.transform.Find("AnchorCenter/TiLi").GetComponent<UILabel>();
		this.mDiamondBtn = base.transform.Find("AnchorCenter/LblDiamond").gameObject;
		// The current value is wrapped in a colour tag, green when it has reached the level
		// maximum, and "[-]" closes the colour. For example, 120 of 120 shows in green.
		int tili = (int)Player.LocalPlayer.Tili;
		int iStrengthMax = ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value).m_iStrengthMax;
		this._tiLi.text = string.Format("{0}：{1}/{2}", this._GetTextName(20), ((tili >= iStrengthMax) ? UICommon.GreenStr : UICommon.WhiteStr) + tili.ToString() + "[-]", iStrengthMax);
	}

	/// <summary>
	/// Attaches three player-property callbacks so counts update live. Both the back button and the
	/// "Shader" background close the window.
	/// </summary>
	public override void AddEventListener()
	{
		base.AddEventListener();
		((ViEventAsynList<ViReceiveDataNode, object>)((ViReceiveDataNode)Player.LocalPlayer.Property.ResValueList).CallbackList).Attach(this._resUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._OnResUpdateCallBack));
		((ViEventAsynList<ViReceiveDataNode, object>)((ViReceiveDataNode)Player.LocalPlayer.Property.MissionList).CallbackList).Attach(this._missionListUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._OnMissionListUpdateCallBack));
		((ViEventAsynList<ViReceiveDataNode, object>)((ViReceiveDataNode)Player.LocalPlayer.Property.ControlList).CallbackList).Attach(this._ControlListCallback, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._OnControlListCallBack));
		UIEventListener.Get(this._backBtn).onClick = new UIEventListener.VoidDelegate(this._BackBtnOnClick);
		UIEventListener.Get(base.transform.Find("Shader").gameObject).onClick = new UIEventListener.VoidDelegate(this._BackBtnOnClick);
		UIEventListener.Get(this._saoDangYiBtn).onClick = new UIEventListener.VoidDelegate(this.SaoDangYiBtnOnClick);
		UIEventListener.Get(this._saoDangShiBtn).onClick = new UIEventListener.VoidDelegate(this.SaoDangShiBtnOnClick);
		base.transform.Find("AnchorCenter/ResultPanel").GetComponent<UIScrollView>().onDragStarted = new UIScrollView.OnDragNotification(this._DragStart);
	}

	public void SetTitleName(string name)
	{
		base.transform.Find("AnchorCenter/Title/LabelTitle").GetComponent<UILabel>().text = name;
	}

	/// <summary>
	/// Shows "name：current/need" for an item. Current starts at the count held now and rises during
	/// the reveal in _ShowReward.
	/// </summary>
	public void ShowNeed(int id, int need)
	{
		this._needId = id;
		this._needName = UICommon.GetTextName(ViSealedDB<ItemStruct>.GetData(id).NameLocalID);
		this._curNum = LocalPlayerControler.Instance.GetItemCount(id);
		this._needNum = need;
		this._showNeed = true;
		this._need.gameObject.SetActive(true);
		this._need.text = string.Format("{0}：{1}/{2}", this._needName, this._curNum, this._needNum);
	}

	/// <summary>
	/// Runs on resource changes. It refreshes the same label that AddReference builds and starts a
	/// coroutine that hides an effect on the role board after the frame ends.
	/// </summary>
	private void _OnResUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		base.StartCoroutine(this.SetEffectStatue());
		int tili = (int)Player.LocalPlayer.Tili;
		int iStrengthMax = ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value).m_iStrengthMax;
		this._tiLi.text = string.Format("{0}：{1}/{2}", this._GetTextName(20), ((tili >= iStrengthMax) ? UICommon.GreenStr : UICommon.WhiteStr) + tili.ToString() + "[-]", iStrengthMax);
	}

	private void _OnMissionListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// Only mission sweeps track this list, and only when _challengeNum is not 999. Remaining
		// count is ChallengeTimes minus the mission's used Count, or the full ChallengeTimes if no
		// property exists. For example, 3 − 1 = 2.
		if (this._curType == SaoDangType.Type_Mission && this._challengeNum != 999)
		{
			int count = 0;
			MissionProperty missionProperty;
			if (LocalPlayerControler.Instance.TryGetMissionProperty(this._missionId, out missionProperty))
			{
				count = (int)missionProperty.Count;
			}
			this._challengeNum = this._battleDropData.ChallengeTimes - count;
			this._SetSaoDangBtnState();
		}
	}

	private void _OnControlListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// All four trial types share one count: the trial's Times minus its UseCount.
		if (this._curType == SaoDangType.Type_BaiRongDian || this._curType == SaoDangType.Type_DaLuoJinChi || this._curType == SaoDangType.Type_LeiYu || this._curType == SaoDangType.Type_LingShouGu)
		{
			this._challengeNum = UIDataMgr.Ins.TrialDataNew.CurTrial.Times - UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount;
			if (AllWndInstance.Instance.DaLuoJinChi.IsOpen())
			{
				AllWndInstance.Instance.DaLuoJinChi.Comp.DiBuContent();
			}
		}
		// Arena remaining count is ArenaNum + BuyCount − UseCount; for example, 5 + 2 − 3 = 4.
		// After a purchase that SaoDangYiBtnOnClick started, the sweep is retried at once.
		if (this._curType == SaoDangType.Type_Arena)
		{
			if (this.isBuyTimes)
			{
				this.isBuyTimes = false;
				this._challengeNum = ConstValue.ArenaNum + (int)UIDataMgr.Ins.ArenaDataNew._ControlProperty.BuyCount - (int)UIDataMgr.Ins.ArenaDataNew._ControlProperty.UseCount;
				this.SaoDangYiBtnOnClick(null);
			}
			else
			{
				this._challengeNum = ConstValue.ArenaNum + (int)UIDataMgr.Ins.ArenaDataNew._ControlProperty.BuyCount - (int)UIDataMgr.Ins.ArenaDataNew._ControlProperty.UseCount;
			}
		}
		if (this._curType == SaoDangType.Type_Element)
		{
			// The element count comes straight from the control UseCount and is capped at 10; for
			// example, 14 becomes 10.
			this._challengeNum = (int)Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ELEMENT_SCORE).UseCount;
			this._challengeNum = ((this._challengeNum <= 10) ? this._challengeNum : 10);
		}
		// Runs for every event, whatever the type, so the button layout always matches the updated
		// count.
		this._SetSaoDangBtnState();
	}

	public override void RemoveEventListener()
	{
		// Ending each handle detaches the callbacks that AddEventListener attached.
		base.RemoveEventListener();
		this._resUpdateCallBack.End();
		this._missionListUpdateCallBack.End();
		this._ControlListCallback.End();
		base.transform.Find("AnchorCenter/ResultPanel").GetComponent<UIScrollView>().onDragStarted -= new UIScrollView.OnDragNotification(this._DragStart);
	}

	/// <summary>
	/// Rebuilds the result rows from a list of N entries: N − 1 clones of the template plus the
	/// reused extra row. Entry i fills _results[i]. It then locks the buttons and scrolling and
	/// starts the staged reveal.
	/// </summary>
	public void SetData(List<RewardProperty> ClearSpaceResultList)
	{
		this._resultPanel.transform.localPosition = this._panelPosition;
		this._resultPanel.clipOffset = this._panelClipOffset;
		// The extra row is taken out first so the destroy loop below does not destroy it.
		this._results.Remove(this._extraResult);
		for (int i = 0; i < this._results.Count; i++)
		{
			// Item icons are handed back to the controller before their row is destroyed, and
			// discarded pool objects are processed after each row.
			List<GameObject> children = UnityAssisstant.GetChildren(this._results[i].transform.Find("RewardGrid").gameObject, "Reward");
			for (int j = 0; j < children.Count; j++)
			{
				Transform transform = children[j].transform.Find("P_UIRoleItemIcon");
				if (transform != null)
				{
					this._GetController().RemoveItemFromWnd(transform.gameObject);
				}
			}
			NGUIGameObjectPoolManager.Instance.ProcessAllDiscardGameObject();
			UnityEngine.Object.Destroy(this._results[i]);
		}
		// The extra row keeps its object, so only its icons are released.
		List<GameObject> extraRewards = UnityAssisstant.GetChildren(this._extraResult.transform.Find("RewardGrid").gameObject, "Reward");
		for (int k = 0; k < extraRewards.Count; k++)
		{
			Transform extraIcon = extraRewards[k].transform.Find("P_UIRoleItemIcon");
			if (extraIcon != null)
			{
				this._GetController().RemoveItemFromWnd(extraIcon.gameObject);
			}
		}
		NGUIGameObjectPoolManager.Instance.ProcessAllDiscardGameObject();
		this._results.Clear();
		// Parks the row below the visible area: −viewHeight/2 + clipOffset.y − spriteHeight/2. For
		// example, with view 400, offset 0 and sprite 100, y is −250. Each row then slides up from
		// there.
		this._extraResult.transform.localPosition = new Vector3(0f, -this._resultPanel.GetViewSize().y / 2f + this._resultPanel.clipOffset.y - this._extraResult.transform.Find("Sprite").GetComponent<UISprite>().height / 2f, 0f);
		this._resultCount = 0;
		for (int l = 0; l < ClearSpaceResultList.Count - 1; l++)
		{
			this._results.Add(UnityEngine.Object.Instantiate<GameObject>(this._result));
			this._results[l].transform.parent = this._result.transform.parent;
			this._results[l].transform.localRotation = this._result.transform.localRotation;
			this._results[l].transform.localScale = this._result.transform.localScale;
			// Clones start at the same parked position as the extra row, so _ShowResult can
			// measure every slide from below the view.
			this._results[l].transform.localPosition = new Vector3(0f, -this._resultPanel.GetViewSize().y / 2f + this._resultPanel.clipOffset.y - this._result.transform.Find("Sprite").GetComponent<UISprite>().height / 2f, 0f);
		}
		this._results.Add(this._extraResult);
		List<ConsumeItems> list = new List<ConsumeItems>();
		for (int m = 0; m < this._results.Count; m++)
		{
			List<GameObject> rewardSlots = UnityAssisstant.GetChildren(this._results[m].transform.Find("RewardGrid").gameObject, "Reward");
			list.Clear();
			// Every Arena row except the last gets a fixed extra consume item with a count of 2,
			// placed before its rewards.
			if (m < this._results.Count - 1 && this._curType == SaoDangType.Type_Arena)
			{
				ConsumeItems consumeItems = new ConsumeItems();
				consumeItems.ItemType = 111;
				consumeItems.ItemID = 9010009uL;
				consumeItems.ItemCount = 2uL;
				list.Add(consumeItems);
			}
			int rewardIndex = 0;
			while (rewardIndex < ClearSpaceResultList[m].RewardList.Count)
			{
				// ItemType 1 fills the Money label and type 4 fills the Exp label. For
				// DaLuoJinChi, type 1 becomes an icon and type 4 is dropped. For Arena, type 1
				// becomes an icon. Every other item type becomes an icon.
				if (ClearSpaceResultList[m].RewardList[rewardIndex].ItemType == 1)
				{
					if (this._curType == SaoDangType.Type_DaLuoJinChi || this._curType == SaoDangType.Type_Arena)
					{
						this._results[m].transform.Find("Money").gameObject.SetActive(false);
						this._results[m].transform.Find("Exp").gameObject.SetActive(false);
						list.Add(ClearSpaceResultList[m].RewardList[rewardIndex]);
					}
					else
					{
						this._results[m].transform.Find("Money").gameObject.SetActive(true);
						this._results[m].transform.Find("Exp").gameObject.SetActive(true);
						UILabel moneyLabel = this._results[m].transform.Find("Money/Value").GetComponent<UILabel>();
						RewardProperty rewardProperty = ClearSpaceResultList[m];
						ConsumeItems consumeItems2 = rewardProperty.RewardList[rewardIndex];
						moneyLabel.text = consumeItems2.ItemCount.ToString();
						UICommon.SetLabEffectByType(moneyLabel, LabType.JinBi);
					}
				}
				else if (ClearSpaceResultList[m].RewardList[rewardIndex].ItemType == 4)
				{
					if (this._curType == SaoDangType.Type_DaLuoJinChi)
					{
						this._results[m].transform.Find("Money").gameObject.SetActive(false);
						this._results[m].transform.Find("Exp").gameObject.SetActive(false);
					}
					else
					{
						this._results[m].transform.Find("Exp").gameObject.SetActive(true);
						this._results[m].transform.Find("Money").gameObject.SetActive(true);
						UILabel expLabel = this._results[m].transform.Find("Exp/Value").GetComponent<UILabel>();
						RewardProperty rewardProperty = ClearSpaceResultList[m];
						ConsumeItems consumeItems2 = rewardProperty.RewardList[rewardIndex];
						expLabel.text = consumeItems2.ItemCount.ToString();
						UICommon.SetLabEffectByType(expLabel, LabType.Exp);
					}
				}
				else
				{
					list.Add(ClearSpaceResultList[m].RewardList[rewardIndex]);
				}
				rewardIndex++;
			}
			// Sort key is 0 for items whose data has m_viewType 3 or the CHIP_QI_ITEM type, and 1
			// otherwise, including items missing from the table. The comparer subtracts the keys,
			// so key-0 items come first; List.Sort is not stable, so order within each group can
			// change.
			list.Sort((ConsumeItems t1, ConsumeItems t2) => ((ViSealedDB<ItemStruct>.GetData((int)t1.ItemID) != null && (ViSealedDB<ItemStruct>.GetData((int)t1.ItemID).m_viewType == 3 || ViSealedDB<ItemStruct>.GetData((int)t1.ItemID).m_Type.Value == Convert.ToInt32(ItemType.CHIP_QI_ITEM))) ? 0 : 1) - ((ViSealedDB<ItemStruct>.GetData((int)t2.ItemID) != null && (ViSealedDB<ItemStruct>.GetData((int)t2.ItemID).m_viewType == 3 || ViSealedDB<ItemStruct>.GetData((int)t2.ItemID).m_Type.Value == Convert.ToInt32(ItemType.CHIP_QI_ITEM))) ? 0 : 1));
			// All rows but the last are numbered by replacing "{0}" with the 1-based index; for
			// example, the first row gets "1".
			if (m != this._results.Count - 1)
			{
				string text = this._GetTextName(464);
				text = text.Replace("{0}", (m + 1).ToString());
				this._results[m].transform.Find("Number").GetComponent<UILabel>().text = text;
			}
			// Slots that receive an icon are deactivated so _ShowReward can pop them in. Slots
			// past the end of the list are left active, which is what stops the reveal for that
			// row.
			for (int slotIndex = 0; slotIndex < rewardSlots.Count; slotIndex++)
			{
				rewardSlots[slotIndex].transform.Find("RewardBtn").gameObject.SetActive(false);
				if (slotIndex < list.Count)
				{
					ConsumeItems itemInfo = list[slotIndex];
					Vector3 localScale = Vector3.one * 0.65f;
					Vector3 localPosition = Vector3.zero;
					Transform parent = rewardSlots[slotIndex].transform;
					int itemlevel = 0;
					int maxDurlevel = 0;
					string forgingPostfix = string.Empty;
					string forgingPrefix = string.Empty;
					string rightDown;
					// For ItemType 106 the corner label shows "1" instead of the count, and a
					// click goes to _EquipInfoOnClick.
					if (list[slotIndex].ItemType == 106)
					{
						rightDown = "1";
					}
					else
					{
						rightDown = list[slotIndex].ItemCount.ToString();
					}
					GameObject itemIcon = UIItemTempleteFactory.CreateItemTemplete(itemInfo, localScale, localPosition, parent, itemlevel, maxDurlevel, false, forgingPrefix, forgingPostfix, string.Empty, rightDown, null, false);
					itemIcon.transform.Find("RightDown").GetComponent<UILabel>().fontSize = 26;
					// Lets a drag that starts on an icon scroll the result panel.
					itemIcon.AddComponent<UIDragScrollView>();
					UIItemTempleteData itemData = itemIcon.GetComponent<UIItemTempleteData>();
					// Amount is read back in _ShowReward to update the ShowNeed counter.
					itemData.Amount = (int)list[slotIndex].ItemCount;
					if (list[slotIndex].ItemType == 106)
					{
						UIEventListener.Get(itemIcon).onClick = new UIEventListener.VoidDelegate(this._EquipInfoOnClick);
					}
					else
					{
						UIEventListener.Get(itemIcon).onClick = new UIEventListener.VoidDelegate(this._ItemInfoOnClick);
					}
					rewardSlots[slotIndex].SetActive(false);
				}
				else
				{
					rewardSlots[slotIndex].SetActive(true);
				}
			}
		}
		// Buttons and scrolling stay locked until _SaoDangOver. The first row starts after 0.1 s.
		this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = false;
		this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = false;
		this._resultPanel.GetComponent<UIScrollView>().enabled = false;
		base.Invoke("_ShowResult", 0.1f);
		this._saoDangOver = false;
	}

	/// <summary>
	/// Mission setup. The battle-drop data supplies LevelCost for the stamina check and
	/// ChallengeTimes for later recounts.
	/// </summary>
	public void SetSaoDangInfo(int chapterId, int missionId, int challengeNum)
	{
		this._curType = SaoDangType.Type_Mission;
		this._chapterId = chapterId;
		this._missionId = missionId;
		this._battleDropData = ViSealedXMLHashDB<BattleDropData, BattleDropDataCollect>.Data(MissionDataManager.Instance.GetData((uint)this._missionId).BattleDrop);
		this._challengeNum = challengeNum;
		this._SetSaoDangBtnState();
	}

	/// <summary>
	/// Setup for the other types. currentIndex is stored in _missionId and sent as the id of the
	/// sweep request.
	/// </summary>
	public void SetSaoDangInfo(int challengeNum, SaoDangType selftype, int currentIndex = 0)
	{
		this._curType = selftype;
		this._challengeNum = challengeNum;
		this._SetSaoDangBtnState();
		this._missionId = currentIndex;
	}

	public void _BackBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayUISound(UISoundNameIndicator.UISound_scroll_close, 150, 1f);
		cWndManager.Instance.OutCallDestoryResidentWnd(WNDMODULE.WND_SaoDang, true);
	}

	/// <summary>
	/// Each case either hands off to a purchase or notice flow and stops, or sends one
	/// SweepBattleSpace request with its own type code. When a request is sent, both buttons are
	/// disabled until the next SetData finishes its reveal.
	/// </summary>
	public void SaoDangYiBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayUISound(UISoundNameIndicator.UISound_scroll_open, 150, 1f);
		switch (this._curType)
		{
		case SaoDangType.Type_Mission:
			// If either TryBuy check returns true, no sweep request is sent.
			if (AllWndInstance.Instance.BuyWndInstance.TryBuyTiLi(this._battleDropData.LevelCost))
			{
				break;
			}
			if (AllWndInstance.Instance.BuyWndInstance.TryBuyChallengeNum(this._challengeNum, this._missionId))
			{
				break;
			}
			PlayerClientCellInvoker.SweepBattleSpace(Player.LocalPlayer, 200, (uint)this._missionId, 1);
			this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = false;
			this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = false;
			break;
		case SaoDangType.Type_Element:
			if (UIDataMgr.Ins.UIMasterData.TryBuyElementBattleUseCount(this._challengeNum))
			{
				break;
			}
			PlayerClientCellInvoker.SweepBattleSpace(Player.LocalPlayer, 223, (uint)this._missionId, 1);
			this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = false;
			this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = false;
			break;
		case SaoDangType.Type_DaLuoJinChi:
			// With no challenges left, the touch notice window is opened with a message instead of
			// sweeping.
			if (this._challengeNum <= 0)
			{
				cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(77069));
				break;
			}
			// If YuanBao is below the trial's SkipCost, a message box is shown instead of
			// sweeping.
			if (Player.LocalPlayer.YuanBao < UIDataMgr.Ins.TrialDataNew.CurTrial.SkipCost)
			{
				UICommon.ShowMessageBox(UICommon.GetTextName(90095470), delegate
				{
					UICommon.ShowMessage("暂未开放！！！");
				}, null, false, 2, false, null, null, null, true, CloseWndType.None, null);
				break;
			}
			PlayerClientCellInvoker.SweepBattleSpace(Player.LocalPlayer, 206, (uint)this._missionId, 1);
			this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = false;
			this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = false;
			break;
		case SaoDangType.Type_LeiYu:
			if (this._challengeNum <= 0)
			{
				cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(77069));
				break;
			}
			if (Player.LocalPlayer.YuanBao < UIDataMgr.Ins.TrialDataNew.CurTrial.SkipCost)
			{
				UICommon.ShowMessageBox(UICommon.GetTextName(90095470), delegate
				{
					UICommon.ShowMessage("暂未开放！！！");
				}, null, false, 2, false, null, null, null, true, CloseWndType.None, null);
				break;
			}
			PlayerClientCellInvoker.SweepBattleSpace(Player.LocalPlayer, 208, (uint)this._missionId, 1);
			this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = false;
			this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = false;
			break;
		case SaoDangType.Type_LingShouGu:
			if (this._challengeNum <= 0)
			{
				cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(77069));
				break;
			}
			if (Player.LocalPlayer.YuanBao < UIDataMgr.Ins.TrialDataNew.CurTrial.SkipCost)
			{
				UICommon.ShowMessageBox(UICommon.GetTextName(90095470), delegate
				{
					UICommon.ShowMessage("暂未开放！！！");
				}, null, false, 2, false, null, null, null, true, CloseWndType.None, null);
				break;
			}
			PlayerClientCellInvoker.SweepBattleSpace(Player.LocalPlayer, 207, (uint)this._missionId, 1);
			this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = false;
			this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = false;
			break;
		case SaoDangType.Type_BaiRongDian:
			if (this._challengeNum <= 0)
			{
				cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(77069));
				break;
			}
			if (Player.LocalPlayer.YuanBao < UIDataMgr.Ins.TrialDataNew.CurTrial.SkipCost)
			{
				UICommon.ShowMessageBox(UICommon.GetTextName(90095470), delegate
				{
					UICommon.ShowMessage("暂未开放！！！");
				}, null, false, 2, false, null, null, null, true, CloseWndType.None, null);
				break;
			}
			PlayerClientCellInvoker.SweepBattleSpace(Player.LocalPlayer, 209, (uint)this._missionId, 1);
			this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = false;
			this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = false;
			break;
		// With no challenges left, the Arena buy flow opens and isBuyTimes marks that the sweep
		// should be retried once the counts update.
		case SaoDangType.Type_Arena:
			if (this._challengeNum <= 0)
			{
				this.isBuyTimes = true;
				AllWndInstance.Instance.ArenaMainIns.Comp.BuyTimes();
				return;
			}
			// Arena sends every remaining challenge in one request rather than a count of 1.
			PlayerClientCellInvoker.SweepBattleSpace(Player.LocalPlayer, 201, (uint)this._missionId, (ushort)this._challengeNum);
			this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = false;
			this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = false;
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Ten-sweep is handled only for the mission and element types; other types send nothing.
	/// </summary>
	public void SaoDangShiBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayUISound(UISoundNameIndicator.UISound_scroll_open, 150, 1f);
		if (this._curType == SaoDangType.Type_Mission)
		{
			if (AllWndInstance.Instance.BuyWndInstance.TryBuyTiLi(this._battleDropData.LevelCost))
			{
				return;
			}
			if (AllWndInstance.Instance.BuyWndInstance.TryBuyChallengeNum(this._challengeNum, this._missionId))
			{
				return;
			}
			if (this._battleDropData.LevelCost != 0)
			{
				// Sweeps as many runs as stamina allows, capped by the remaining challenges, or by
				// 10 when the count is 999. For example, Tili 55 with LevelCost 6 gives 9 runs; 5
				// remaining challenges give 5, and 999 gives 9.
				ushort runCount = (ushort)(Player.LocalPlayer.Tili / this._battleDropData.LevelCost);
				PlayerClientCellInvoker.SweepBattleSpace(Player.LocalPlayer, 200, (uint)this._missionId, (this._challengeNum == 999) ? ((runCount < 10) ? runCount : (ushort)10) : ((runCount < this._challengeNum) ? runCount : ((ushort)this._challengeNum)));
			}
			else
			{
				// With a LevelCost of 0 the division is skipped: the sweep uses 10 runs for 999,
				// or else the remaining count.
				PlayerClientCellInvoker.SweepBattleSpace(Player.LocalPlayer, 200, (uint)this._missionId, (this._challengeNum == 999) ? (ushort)10 : ((ushort)this._challengeNum));
			}
			this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = false;
			this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = false;
		}
		else if (this._curType == SaoDangType.Type_Element)
		{
			if (UIDataMgr.Ins.UIMasterData.TryBuyElementBattleUseCount(this._challengeNum))
			{
				return;
			}
			// Element sends all remaining challenges, which _OnControlListCallBack caps at 10.
			PlayerClientCellInvoker.SweepBattleSpace(Player.LocalPlayer, 223, (uint)this._missionId, (ushort)this._challengeNum);
			this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = false;
			this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = false;
		}
	}

	/// <summary>
	/// Reveals the row at _resultCount, or finishes when all rows are shown. Each branch slides
	/// rows up over distance/_speed seconds, then schedules _ShowRewards for when the slide ends.
	/// </summary>
	private void _ShowResult()
	{
		if (this._resultCount < this._results.Count)
		{
			// The first row has no row above it, so its previous height is 0.
			float prevHeight = (this._resultCount == 0) ? 0f : this._results[this._resultCount - 1].transform.Find("Sprite").GetComponent<UISprite>().height;
			float rowHeight = this._results[this._resultCount].transform.Find("Sprite").GetComponent<UISprite>().height;
			this._results[this._resultCount].SetActive(true);
			this._rewards = UnityAssisstant.GetChildren(this._results[this._resultCount].transform.Find("RewardGrid").gameObject, "Reward");
			if (this._resultCount < this._showLine)
			{
				// Early rows rise by viewHeight − softness − index × previousHeight, stacking from
				// the top. For example, with view 400, softness 10 and height 100, row 0 rises 390
				// and row 1 rises 290.
				float moveDistance = this._resultPanel.GetViewSize().y - this._resultPanel.clipSoftness.y - (float)this._resultCount * prevHeight;
				iTween.MoveTo(this._results[this._resultCount], iTween.Hash(new object[]
				{
					"position",
					this._results[this._resultCount].transform.parent.TransformPoint(this._results[this._resultCount].transform.localPosition + new Vector3(0f, moveDistance, 0f)),
					"time",
					moveDistance / this._speed,
					"easetype",
					iTween.EaseType.linear
				}));
				base.Invoke("_ShowRewards", moveDistance / this._speed);
			}
			else if (this._resultCount == this._showLine)
			{
				// The row at _showLine rises by its own height plus the softness.
				float moveDistance = rowHeight + this._resultPanel.clipSoftness.y;
				iTween.MoveTo(this._results[this._resultCount], iTween.Hash(new object[]
				{
					"position",
					this._results[this._resultCount].transform.parent.TransformPoint(this._results[this._resultCount].transform.localPosition + new Vector3(0f, moveDistance, 0f)),
					"time",
					moveDistance / this._speed,
					"easetype",
					iTween.EaseType.linear
				}));
				// The earlier rows move by moveDistance − freeSpace. With a delay of (moveDistance
				// − freeSpace)/speed and a duration of freeSpace/speed, they finish exactly when
				// the new row does.
				float freeSpace = this._resultPanel.GetViewSize().y - this._resultPanel.clipSoftness.y - (float)this._resultCount * prevHeight;
				for (int i = 0; i < this._resultCount; i++)
				{
					iTween.MoveTo(this._results[i], iTween.Hash(new object[]
					{
						"position",
						this._results[i].transform.parent.TransformPoint(this._results[i].transform.localPosition + new Vector3(0f, moveDistance - freeSpace, 0f)),
						"time",
						moveDistance / this._speed * (freeSpace / moveDistance),
						"delay",
						moveDistance / this._speed * (1f - freeSpace / moveDistance),
						"easetype",
						iTween.EaseType.linear
					}));
				}
				base.Invoke("_ShowRewards", moveDistance / this._speed);
			}
			else
			{
				// Past _showLine, every shown row and the new one rise together by one row height
				// plus softness, scrolling the list.
				float moveDistance = rowHeight + this._resultPanel.clipSoftness.y;
				for (int j = 0; j <= this._resultCount; j++)
				{
					iTween.MoveTo(this._results[j], iTween.Hash(new object[]
					{
						"position",
						this._results[j].transform.parent.TransformPoint(this._results[j].transform.localPosition + new Vector3(0f, moveDistance, 0f)),
						"time",
						moveDistance / this._speed,
						"easetype",
						iTween.EaseType.linear
					}));
				}
				base.Invoke("_ShowRewards", moveDistance / this._speed);
			}
			// Advances even before the slide finishes; the next call comes from _ShowReward.
			this._resultCount++;
		}
		else
		{
			this._SaoDangOver();
		}
	}

	/// <summary>
	/// Lays out the buttons for the current type and count. Arena does not change the stamina
	/// label's visibility.
	/// </summary>
	private void _SetSaoDangBtnState()
	{
		switch (this._curType)
		{
		case SaoDangType.Type_Mission:
			this._tiLi.gameObject.SetActive(true);
			// With 0 or 1 challenges left, a single centred button is shown, and its label
			// switches to a different text at 0.
			if (this._challengeNum <= 1)
			{
				this._saoDangYiBtn.transform.localPosition = new Vector3(0f, -198f, 0f);
				this._saoDangYiBtn.transform.Find("Label").GetComponent<UILabel>().text = ((this._challengeNum == 0) ? this._GetTextName(469) : this._GetTextName(20058));
				this._saoDangShiBtn.SetActive(false);
			}
			else
			{
				// Mirrors the single-sweep button to the opposite x of the ten-sweep button; for
				// example, a ten-sweep button at x = 150 puts it at −150.
				this._saoDangYiBtn.transform.localPosition = new Vector3(-this._saoDangShiBtn.transform.localPosition.x, -198f, 0f);
				this._saoDangYiBtn.transform.Find("Label").GetComponent<UILabel>().text = this._GetTextName(20058);
				this._saoDangShiBtn.SetActive(true);
				this._saoDangShiBtn.transform.Find("Label").GetComponent<UILabel>().text = string.Format(this._GetTextName(471), (this._challengeNum == 999) ? 10 : this._challengeNum);
			}
			break;
		case SaoDangType.Type_Element:
			if (this._challengeNum <= 1)
			{
				this._saoDangYiBtn.transform.localPosition = new Vector3(0f, -198f, 0f);
				this._saoDangYiBtn.transform.Find("Label").GetComponent<UILabel>().text = ((this._challengeNum == 0) ? this._GetTextName(90700670) : this._GetTextName(20058));
				this._saoDangShiBtn.SetActive(false);
			}
			else
			{
				this._saoDangYiBtn.transform.localPosition = new Vector3(-this._saoDangShiBtn.transform.localPosition.x, -198f, 0f);
				this._saoDangYiBtn.transform.Find("Label").GetComponent<UILabel>().text = this._GetTextName(20058);
				this._saoDangShiBtn.SetActive(true);
				this._saoDangShiBtn.transform.Find("Label").GetComponent<UILabel>().text = string.Format(this._GetTextName(471), (this._challengeNum == 999) ? 10 : this._challengeNum);
			}
			break;
		case SaoDangType.Type_DaLuoJinChi:
		case SaoDangType.Type_LeiYu:
		case SaoDangType.Type_LingShouGu:
		case SaoDangType.Type_BaiRongDian:
			this._tiLi.gameObject.SetActive(false);
			this._saoDangYiBtn.transform.localPosition = new Vector3(0f, -188f, 0f);
			this._saoDangYiBtn.transform.Find("Label").GetComponent<UILabel>().text = this._GetTextName(77076);
			this._saoDangShiBtn.SetActive(false);
			// The diamond cost label is hidden when SkipCost is 0 and otherwise shows the cost.
			if (UIDataMgr.Ins.TrialDataNew.CurTrial.SkipCost == 0)
			{
				this.mDiamondBtn.SetActive(false);
			}
			else
			{
				this.mDiamondBtn.SetActive(true);
				this.mDiamondBtn.transform.Find("Label").GetComponent<UILabel>().text = UIDataMgr.Ins.TrialDataNew.CurTrial.SkipCost.ToString();
			}
			break;
		case SaoDangType.Type_Arena:
			this._saoDangYiBtn.transform.localPosition = new Vector3(0f, -198f, 0f);
			this._saoDangYiBtn.transform.Find("Label").GetComponent<UILabel>().text = this._GetTextName(77076);
			this._saoDangShiBtn.SetActive(false);
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Restores input after the reveal and enables each row's collider, then notifies any listener.
	/// </summary>
	private void _SaoDangOver()
	{
		this._saoDangOver = true;
		this._saoDangYiBtn.GetComponent<UIButton>().isEnabled = true;
		this._saoDangShiBtn.GetComponent<UIButton>().isEnabled = true;
		base.transform.Find("AnchorCenter/ResultPanel").GetComponent<UIScrollView>().enabled = true;
		this._ResetGroupCollider();
		if (this.OnSaoDangOverCallBack != null)
		{
			this.OnSaoDangOverCallBack();
		}
	}

	/// <summary>
	/// Starts a 0.1 s ticker that pops in one slot per tick.
	/// </summary>
	private void _ShowRewards()
	{
		this._rewardCount = 0;
		base.InvokeRepeating("_ShowReward", 0.1f, 0.1f);
	}

	/// <summary>
	/// Each tick pops the next inactive slot from a scale of 1.2 down to 1. It stops when every
	/// slot is done or the next slot is already active, which is an empty slot left active by
	/// SetData, and then schedules the next row.
	/// </summary>
	private void _ShowReward()
	{
		// A row with no reward slots moves straight on to the next row.
		if (this._rewards.Count == 0)
		{
			base.CancelInvoke("_ShowReward");
			base.Invoke("_ShowResult", 0f);
			return;
		}
		if (!this._rewards[this._rewardCount].activeInHierarchy)
		{
			this._rewards[this._rewardCount].SetActive(true);
			this._rewards[this._rewardCount].transform.localScale = Vector3.one * 1.2f;
			iTween.ScaleTo(this._rewards[this._rewardCount], iTween.Hash(new object[]
			{
				"scale",
				Vector3.one,
				"time",
				0.1f,
				"easetype",
				iTween.EaseType.spring
			}));
			// A reward whose Id matches the ShowNeed item adds its Amount to the displayed count.
			UIItemTempleteData rewardItem = this._rewards[this._rewardCount].transform.Find("P_UIRoleItemIcon").GetComponent<UIItemTempleteData>();
			if (this._showNeed && rewardItem.Id == this._needId)
			{
				this._curNum += rewardItem.Amount;
				this._need.text = string.Format("{0}：{1}/{2}", this._needName, this._curNum, this._needNum);
			}
			this._rewardCount++;
		}
		if (this._rewardCount == this._rewards.Count || this._rewards[this._rewardCount].activeInHierarchy)
		{
			base.CancelInvoke("_ShowReward");
			base.Invoke("_ShowResult", 0.1f);
		}
	}

	private void _EquipInfoOnClick(GameObject go)
	{
	}

	/// <summary>
	/// Opens the item detail window for the clicked icon's template data, anchored to the icon's
	/// transform.
	/// </summary>
	private void _ItemInfoOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_ItemData);
		UIItemTempleteData itemData = go.GetComponent<UIItemTempleteData>();
		AllWndInstance.Instance.ItemDataWndInstance.SetData(itemData, go.transform);
	}

	/// <summary>
	/// Closes the item detail window, if it is open, as soon as the result list starts to be
	/// dragged.
	/// </summary>
	private void _DragStart()
	{
		if (AllWndInstance.Instance.ItemDataWndInstance.IsOpen())
		{
			cWndManager.Instance.OutCallDestoryResidentWnd(WNDMODULE.WND_ItemData, true);
		}
	}

	/// <summary>
	/// Needs a BoxCollider on every row, including the extra row.
	/// </summary>
	private void _ResetGroupCollider()
	{
		for (int i = 0; i < this._results.Count; i++)
		{
			this._results[i].GetComponent<BoxCollider>().enabled = true;
		}
	}

	/// <summary>
	/// Waits for the end of the frame before hiding the role board's StarUpEffect, and skips this
	/// when the board component is null.
	/// </summary>
	private IEnumerator SetEffectStatue()
	{
		yield return new WaitForEndOfFrame();
		if (AllWndInstance.Instance.RoleBoardInstance.Comp != null)
		{
			AllWndInstance.Instance.RoleBoardInstance.Comp.StarUpEffect.SetActive(false);
		}
		yield break;
	}

	/// <summary>
	/// True when no result reveal is running.
	/// </summary>
	public bool SaoDangOver
	{
		get
		{
			return this._saoDangOver;
		}
	}

	public delegate void SaoDangOverCallBack();
}
