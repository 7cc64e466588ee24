/*
 * Renders one daily or main task row and acts on its button. SetData stores the DailyMainTaskInfo,
 * picks one of four button states from its completion and claim flags, fills the description and
 * progress text, and calls FillRewardJinChi to put reward icons from the reward table into the
 * row's slots. OnGetBtnClick tests the same flags in the same order as SetData, so the button's
 * look matches what a click does. A click sends the claim request, shows a message, or calls
 * JumpView. JumpView checks that a feature is open, selects the matching activity and switches the
 * parent task window to a child window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DailyMainTaskItemComp : MonoBehaviour
{
	public GameObject getBtn;

	public UILabel getBtnLabel;

	public UISprite getBtnSprite;

	public UISprite iconSprite;

	public Transform[] rewardParents;

	public UILabel centerLabel;

	public UILabel processDesLabel;

	public UILabel processInfoLabel;

	public GameObject m_RewardGc;

	/// <summary>
	/// Reward slot objects that FillRewardJinChi fills in order; slots past the number of rewards
	/// shown are hidden.
	/// </summary>
	public List<GameObject> itemsList;

	public UISprite hadGetIcon;

	/// <summary>
	/// Task set by SetData and read by OnGetBtnClick, so SetData must run before the button is
	/// clicked.
	/// </summary>
	private DailyMainTaskInfo mInfo;

	/// <summary>
	/// Full item list of the reward entry last matched in FillRewardJinChi, including items that
	/// are not shown.
	/// </summary>
	private List<Item> itemList;

	/// <summary>
	/// Label gradient for the grey button state; EnableColor is used for both the claim and the
	/// go-to states.
	/// </summary>
	private readonly Color DisColor = new Color(0.7764706f, 0.7764706f, 0.7764706f);

	private readonly Color EnableColor = new Color(0.9411765f, 0.8627451f, 0.54901963f);

	/// <summary>
	/// Called each time the row is bound; it shows the button and hides hadGetIcon first, so a
	/// reused row does not keep the previous task's state.
	/// </summary>
	public void SetData(DailyMainTaskInfo info)
	{
		this.mInfo = info;
		// Assigning onClick rather than adding to it keeps a single handler when SetData runs
		// again on the same row.
		UIEventListener.Get(this.getBtn).onClick = new UIEventListener.VoidDelegate(this.OnGetBtnClick);
		this.getBtn.SetActive(true);
		this.hadGetIcon.gameObject.SetActive(false);
		// States are tested in this order: finished and unclaimed shows the claim button; finished
		// and claimed hides the button and shows hadGetIcon; otherwise ProcessValue 2 or no jump
		// target gives a grey button with the same text 80112; anything else shows text 80114 with
		// the go-to sprite.
		if (info.IsOverTask && !info.IsReceiveState)
		{
			this.getBtnLabel.text = UICommon.GetTextName(80112);
			this.getBtnSprite.spriteName = "LingQuAnNiu";
			this.getBtnLabel.gradientBottom = this.EnableColor;
		}
		else if (info.IsOverTask && info.IsReceiveState)
		{
			this.getBtn.SetActive(false);
			this.hadGetIcon.gameObject.SetActive(true);
		}
		else if (info.ProcessValue == 2 || info.JumpViewType == EJumpViewType.eNone)
		{
			this.getBtnLabel.text = UICommon.GetTextName(80112);
			this.getBtnSprite.spriteName = "AnNiuHui";
			this.getBtnLabel.gradientBottom = this.DisColor;
		}
		else
		{
			this.getBtnLabel.text = UICommon.GetTextName(80114);
			this.getBtnSprite.spriteName = "GotoAnNiu";
			this.getBtnLabel.gradientBottom = this.EnableColor;
		}
		// ProcessValue 1 shows a done/needed counter with done clamped to enoughNum: AchieveValue
		// 7 with enoughNum 5 gives "5/5", and AchieveValue 3 gives "3/5". Any other value shows
		// only the description.
		if (info.ProcessValue == 1)
		{
			this.processDesLabel.text = string.Empty;
			int doneCount = (info.AchieveValue > info.enoughNum) ? info.enoughNum : (int)info.AchieveValue;
			// Turns the two characters backslash and n stored in the data into real line breaks.
			this.centerLabel.text = info.Desc.Replace("\\n", "\n");
			this.processInfoLabel.text = string.Concat(new object[]
			{
				doneCount,
				"/",
				info.enoughNum
			});
		}
		else
		{
			this.processDesLabel.text = string.Empty;
			this.centerLabel.text = info.Desc.Replace("\\n", "\n");
			this.processInfoLabel.text = string.Empty;
		}
		// Replaces the empty text set in both branches above, so processDesLabel ends up showing
		// the task name, or nothing when the name is null or empty.
		this.processDesLabel.text = ((!string.IsNullOrEmpty(info.Name)) ? info.Name : string.Empty);
		this.iconSprite.spriteName = info.Icon;
		this.FillRewardJinChi(info);
		// Daily tasks need children named Hot and HotValue on this row; Find returns null for a
		// missing child and the GetComponent call on it then throws.
		if (info.IsDailyTask)
		{
			UILabel hotLabel = base.transform.Find("Hot").GetComponent<UILabel>();
			hotLabel.text = UICommon.GetTextName(77294);
			UILabel hotValueLabel = base.transform.Find("HotValue").GetComponent<UILabel>();
			hotValueLabel.text = string.Format("x{0}", info.Activity);
			// Each label is offset from x 195 by half the other label's width, using integer
			// division. With HotValue 40 wide and Hot 60 wide, Hot moves to 175 and HotValue to
			// 225.
			hotLabel.transform.localPosition = new Vector3((float)(-hotValueLabel.width / 2 + 195), hotLabel.transform.localPosition.y, 0f);
			hotValueLabel.transform.localPosition = new Vector3((float)(hotLabel.width / 2 + 195), hotValueLabel.transform.localPosition.y, 0f);
		}
	}

	/// <summary>
	/// Opens the item detail window first, then passes it the clicked icon's UIItemTempleteData and
	/// transform; the icon must carry that component.
	/// </summary>
	private void _ItemInfoOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
		UIItemTempleteData itemData = go.GetComponent<UIItemTempleteData>();
		AllWndInstance.Instance.ItemDataWndInstance.SetData(itemData, go.transform);
	}

	private void OnEquipInfoOnClick(GameObject go)
	{
	}

	/// <summary>
	/// Collects the reward items and lays them into the itemsList slots. It scans every entry of
	/// the reward list whose ID equals info.RewardId and takes at most two items from each match.
	/// With one match of five items, only the first two are shown.
	/// </summary>
	private void FillRewardJinChi(DailyMainTaskInfo info)
	{
		// Reads the reward data stored at index 0 of the sealed XML database.
		List<RewardData> missionList = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList;
		List<Item> list = new List<Item>();
		using (List<RewardData>.Enumerator enumerator = missionList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				RewardData rewardData = enumerator.Current;
				if (rewardData.ID == info.RewardId)
				{
					int shownCount = 0;
					this.itemList = rewardData.Items;
					using (List<Item>.Enumerator enumerator2 = rewardData.Items.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							Item item = enumerator2.Current;
							// The counter resets for each matching entry, so the two-item cap
							// applies per entry and not to the whole list.
							if (shownCount >= 2)
							{
								break;
							}
							list.Add(item);
							shownCount++;
						}
					}
				}
			}
		}
		int count = list.Count;
		// Walks every slot, not every reward. Slot i shows reward i when one exists and is hidden
		// otherwise, and rewards beyond the slot count are dropped.
		for (int i = 0; i < this.itemsList.Count; i++)
		{
			if (i < count)
			{
				this.itemsList[i].SetActive(true);
				// Type 106 items get an empty count label and the OnEquipInfoOnClick handler. All
				// other items show Num and open the item detail window.
				bool inShowNum = true;
				if (list[i].Type == 106)
				{
					inShowNum = false;
				}
				// An existing P_UIRoleItemIcon child is handed to the factory for reuse, or null
				// when the slot has none yet; the icon is built at 0.72 scale.
				Transform itemIcon = this.itemsList[i].transform.Find("P_UIRoleItemIcon");
				itemIcon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(list[i]), Vector3.one * 0.72f, Vector3.zero, this.itemsList[i].transform, 0, 0, false, string.Empty, string.Empty, string.Empty, (!inShowNum) ? string.Empty : list[i].Num.ToString(), (!(itemIcon == null)) ? itemIcon.gameObject : null, false).transform;
				// The created template must have a RightDown child with a UILabel, or this line
				// throws.
				itemIcon.Find("RightDown").GetComponent<UILabel>().fontSize = 26;
				itemIcon.gameObject.SetActive(true);
				if (list[i].Type == 106)
				{
					UIEventListener.Get(itemIcon.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnEquipInfoOnClick);
				}
				else
				{
					UIEventListener.Get(itemIcon.gameObject).onClick = new UIEventListener.VoidDelegate(this._ItemInfoOnClick);
				}
			}
			else
			{
				this.itemsList[i].SetActive(false);
			}
			// This position is set inside the loop, so it is applied only when itemsList has at
			// least one slot.
			this.m_RewardGc.transform.localPosition = new Vector3(-183f, -15f, 0f);
		}
	}

	/// <summary>
	/// Builds one reward icon under the given parent with the same count and click rules as
	/// FillRewardJinChi, but leaves the RightDown font size as it is.
	/// </summary>
	private void LoadItem(Item data, Transform parent)
	{
		parent.gameObject.SetActive(true);
		bool inShowNum = true;
		if (data.Type == 106)
		{
			inShowNum = false;
		}
		Transform itemIcon = parent.Find("P_UIRoleItemIcon");
		itemIcon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(data), Vector3.one * 0.72f, Vector3.zero, parent, 0, 0, false, string.Empty, string.Empty, string.Empty, (!inShowNum) ? string.Empty : data.Num.ToString(), (!(itemIcon == null)) ? itemIcon.gameObject : null, false).transform;
		if (data.Type == 106)
		{
			UIEventListener.Get(itemIcon.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnEquipInfoOnClick);
		}
		else
		{
			UIEventListener.Get(itemIcon.gameObject).onClick = new UIEventListener.VoidDelegate(this._ItemInfoOnClick);
		}
	}

	public void OnGetBtnClick(GameObject go)
	{
		if (this.mInfo.IsOverTask && !this.mInfo.IsReceiveState)
		{
			// The claim kind is 1 for daily tasks and 2 otherwise. Step is cast to sbyte, so it
			// arrives unchanged only when it lies within -128 to 127.
			PlayerClientCellInvoker.FestivalGetDailyMainTaskReward(Player.LocalPlayer, (byte)((!this.mInfo.IsDailyTask) ? 2 : 1), this.mInfo.TargetId, (sbyte)this.mInfo.Step);
		}
		else if (this.mInfo.ProcessValue == 2 || this.mInfo.JumpViewType == EJumpViewType.eNone)
		{
			// This is the same condition that gives the grey button in SetData.
			UICommon.ShowMessage(80140);
		}
		else
		{
			this.JumpView(this.mInfo.JumpViewType);
		}
	}

	/// <summary>
	/// Routes a jump target to its window. The scroll sound plays first for every target, and
	/// several cases add a click sound. Most cases call CheckOpenFunctionState with true and return
	/// when the feature is not open.
	/// </summary>
	private void JumpView(EJumpViewType type)
	{
		SoundManager.Instance.PlayBtnScrollOpenSound();
		switch (type)
		{
		case EJumpViewType.eDaLuoJinChi:
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.DaLuoJinChi, true))
			{
				return;
			}
			// Several cases use this pattern: set the tab, fetch its activities and keep the first
			// one whose XiTong and XiTongType match. Resetting curActivity to null on each miss
			// leaves it null when nothing matches, and that null is still stored as CurActivity.
			UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
			List<Activity> activities = new List<Activity>();
			UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activities);
			Activity curActivity = null;
			for (int i = 0; i < activities.Count; i++)
			{
				curActivity = activities[i];
				if (curActivity.XiTong == 1 && curActivity.XiTongType == 1)
				{
					break;
				}
				curActivity = null;
			}
			UIDataMgr.Ins.ActivityDataNew.CurActivity = curActivity;
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
			break;
		}
		// This case makes no open-function check before the buy call.
		case EJumpViewType.eTiLiGouMai:
			SoundManager.Instance.PlayButtonClickSound();
			AllWndInstance.Instance.BuyWndInstance.TryBuyTiLi(-1);
			break;
		case EJumpViewType.eLingLuJiZhan:
		{
			SoundManager.Instance.PlayButtonClickSound();
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Expedition, true))
			{
				return;
			}
			UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabTwo;
			List<Activity> activities = new List<Activity>();
			UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activities);
			Activity curActivity = null;
			for (int j = 0; j < activities.Count; j++)
			{
				curActivity = activities[j];
				if (curActivity.XiTong == 9 && curActivity.XiTongType == 0)
				{
					break;
				}
				curActivity = null;
			}
			UIDataMgr.Ins.ActivityDataNew.CurActivity = curActivity;
			// This case does not switch windows itself; it requests expedition info and passes the
			// task window to the request.
			UIDataMgr.Ins.ExpeditionModel.ReqExpeditionInfo(AllWndInstance.Instance.DailyMainTaskIns);
			break;
		}
		case EJumpViewType.eJiuTianTi:
		{
			SoundManager.Instance.PlayButtonClickSound();
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Ladder, true))
			{
				return;
			}
			UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
			List<Activity> activities = new List<Activity>();
			UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activities);
			Activity curActivity = null;
			for (int k = 0; k < activities.Count; k++)
			{
				curActivity = activities[k];
				if (curActivity.XiTong == 8 && curActivity.XiTongType == 0)
				{
					break;
				}
				curActivity = null;
			}
			UIDataMgr.Ins.ActivityDataNew.CurActivity = curActivity;
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Ladder);
			break;
		}
		case EJumpViewType.eShopBought:
			SoundManager.Instance.PlayButtonClickSound();
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Shop, true))
			{
				return;
			}
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Shop);
			// Both shop targets open the same shop window and differ only in the tag selected
			// after the switch: 1 here and 2 for eZuanShiXiaoHao.
			AllWndInstance.Instance.ShopWndInstance.Comp.SetCurTag(1);
			break;
		case EJumpViewType.eZuanShiXiaoHao:
			SoundManager.Instance.PlayButtonClickSound();
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Shop, true))
			{
				return;
			}
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Shop);
			AllWndInstance.Instance.ShopWndInstance.Comp.SetCurTag(2);
			break;
		case EJumpViewType.eHaoYou:
			// Friend data is refreshed before the switch, and this case makes no open-function
			// check.
			PlayerClientCellInvoker.FriendRefreshFriendInfo(Player.LocalPlayer);
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Friend);
			break;
		case EJumpViewType.eTelvarelYing:
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.TelvarelYing, true))
			{
				return;
			}
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Task);
			AllWndInstance.Instance.TaskWndInstance.Comp.TelvarelYingBtnOnClick(null);
			break;
		// eJuLing and eLinQuTiLi do nothing beyond the sound played at the top.
		case EJumpViewType.eJuLing:
			break;
		case EJumpViewType.eJuQing:
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Task);
			break;
		case EJumpViewType.eLeiYu:
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LeiYu, true))
			{
				return;
			}
			UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
			List<Activity> activities = new List<Activity>();
			UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activities);
			Activity curActivity = null;
			for (int l = 0; l < activities.Count; l++)
			{
				curActivity = activities[l];
				// eDaLuoJinChi, eLeiYu, eLingShouGu and eBaiRongDian all open WND_DALUOJINCHI and
				// differ only in the activity selected: XiTong 1 with XiTongType 1, 2, 3 or 4.
				if (curActivity.XiTong == 1 && curActivity.XiTongType == 2)
				{
					break;
				}
				curActivity = null;
			}
			UIDataMgr.Ins.ActivityDataNew.CurActivity = curActivity;
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
			break;
		}
		case EJumpViewType.eLieShou:
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.MonsterHunt, true))
			{
				return;
			}
			// Monster hunt reads the full activity table rather than the tab's activities; Find returns
			// null when nothing matches.
			Activity ac = ViSealedXMLDB<ActivityStructNewList>.GetData(0).ActivityList.Find((Activity activity) => activity.XiTong == 5 && activity.XiTongType == 0);
			UIDataMgr.Ins.MonsterHuntData.Ac = ac;
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_MonsterHunt);
			break;
		}
		case EJumpViewType.eLingQi:
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LingQi, true))
			{
				return;
			}
			AllWndInstance.Instance.MasterWndInstance.mType = MasterType.Type_Treasure;
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Master);
			break;
		case EJumpViewType.eLingShouGu:
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LingShouGu, true))
			{
				return;
			}
			UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
			List<Activity> activities = new List<Activity>();
			UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activities);
			Activity curActivity = null;
			for (int m = 0; m < activities.Count; m++)
			{
				curActivity = activities[m];
				if (curActivity.XiTong == 1 && curActivity.XiTongType == 3)
				{
					break;
				}
				curActivity = null;
			}
			UIDataMgr.Ins.ActivityDataNew.CurActivity = curActivity;
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
			break;
		}
		case EJumpViewType.eBaiRongDian:
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.BaiLongDian, true))
			{
				return;
			}
			UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
			List<Activity> activities = new List<Activity>();
			UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activities);
			Activity curActivity = null;
			for (int n = 0; n < activities.Count; n++)
			{
				curActivity = activities[n];
				if (curActivity.XiTong == 1 && curActivity.XiTongType == 4)
				{
					break;
				}
				curActivity = null;
			}
			UIDataMgr.Ins.ActivityDataNew.CurActivity = curActivity;
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
			break;
		}
		case EJumpViewType.eLingZang:
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LingZang, true))
			{
				return;
			}
			UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
			List<Activity> activities = new List<Activity>();
			UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activities);
			Activity curActivity = null;
			for (int i = 0; i < activities.Count; i++)
			{
				curActivity = activities[i];
				if (curActivity.XiTong == 4 && curActivity.XiTongType == 0)
				{
					break;
				}
				curActivity = null;
			}
			UIDataMgr.Ins.ActivityDataNew.CurActivity = curActivity;
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_ReLingZang);
			break;
		}
		case EJumpViewType.eLinQuTiLi:
			break;
		case EJumpViewType.eQianZhuan:
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
			break;
		case EJumpViewType.eWuDaoHui:
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Arena, true))
			{
				return;
			}
			UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabTwo;
			List<Activity> activities = new List<Activity>();
			UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activities);
			Activity curActivity = null;
			for (int i = 0; i < activities.Count; i++)
			{
				curActivity = activities[i];
				// Matches on XiTong 2 alone, whatever its XiTongType, and then requests arena info
				// instead of switching windows.
				if (curActivity.XiTong == 2)
				{
					break;
				}
				curActivity = null;
			}
			UIDataMgr.Ins.ActivityDataNew.CurActivity = curActivity;
			UIDataMgr.Ins.ArenaDataNew.RequestArenaBaseInfo(AllWndInstance.Instance.DailyMainTaskIns);
			break;
		}
		case EJumpViewType.eYingXionLieBiao:
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Hero, true))
			{
				return;
			}
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_ReHeroList);
			break;
		case EJumpViewType.eEmeng:
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.EMeng, true))
			{
				return;
			}
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Task);
			AllWndInstance.Instance.TaskWndInstance.Comp.EMengBtnOnClick(null);
			break;
		case EJumpViewType.eZhaoHuan:
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.ChouKa, true))
			{
				return;
			}
			AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_ChouKa);
			break;
		case EJumpViewType.eSkyMonster:
			// This is the same open check written the other way round: the switch happens only
			// when the feature is open.
			if (ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.SkyMonster, true))
			{
				AllWndInstance.Instance.DailyMainTaskIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
			}
			break;
		case EJumpViewType.eMasterShow:
			// Closes the task window before starting the guide.
			AllWndInstance.Instance.DailyMainTaskIns.Comp.Close();
			MasterShowMgr.StartWayGuide();
			break;
		}
	}
}
