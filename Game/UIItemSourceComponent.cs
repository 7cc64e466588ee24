/*
 * Builds and runs a sub-panel that lists the ways to obtain one item. SetItemData fills the header
 * with the icon, the owned count and the tili value. It then sorts the item's source entries and
 * clones one template row per entry. _SetItemSource fills each row and attaches a UIItemSourceData
 * component to it; the button handlers read that component through the button's parent's parent.
 * Listeners attached in AddEventListener refill the rows when the chapter or mission lists change,
 * and update the header labels when item or resource values change. SwitchToWnd checks whether the
 * target function is open and prepares activity state before opening the target window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HayUtil;


public class UIItemSourceComponent : BaseSubPanelComp
{
	/// <summary>
	/// Compared with ItemSourceData.Level to choose how a level row's name is built; any other
	/// Level value takes the third naming branch.
	/// </summary>
	private enum LevelType
	{
		Type_Normal = 1,
		Type_TelvarelYing,
	}
	/// <summary>
	/// Compared with ItemSourceData.ResourceType. It picks which child object a row shows (Level or
	/// System) and which click handler the row's button gets.
	/// </summary>
	private enum ItemSourceType
	{
		Type_Level = 1,
		Type_Text,
		Type_System,
	}
	
	public GameObject getItemSubWnd;//获取途径
	public GameObject itemInfoSubWnd;//道具说明
	/// <summary>
	/// Header template. Its children CurNum, TiLi, Name, Icon, Rank and Sprite2 are looked up by
	/// name, so renaming them in the prefab breaks the header.
	/// </summary>
	public UIIconTemplete item;
	public UILabel itemName;//道具名称
	public UILabel itemNum;//道具数量
	public UILabel tili;//体力值
	/// <summary>
	/// Template for the rows. Each clone takes the template's parent and local transform and is
	/// laid out by grid.Reposition.
	/// </summary>
	public GameObject itemSourceTemplate;
	public UIGrid grid;
	public GameObject itemSourceText;
	public GameObject backBtn;
	public GameObject shader;
	
	/// <summary>
	/// Row clones in creation order. The row at index i shows _itemSourceDatas[i], and _Refresh
	/// depends on that pairing.
	/// </summary>
	private List<GameObject> _itemSourceList = new List<GameObject>();
	/// <summary>
	/// Holds the same List object as the ItemSource returned by ItemSourceDataMgr, so _SortList
	/// reorders that list in place.
	/// </summary>
	private List<ItemSourceData> _itemSourceDatas = null;
	private ViewController _controller = null;
	/// <summary>
	/// Set only by SetNeedNum. The sweep window receives the need count only when this flag is
	/// true.
	/// </summary>
	private bool _showNeed = false;
	private int _needNum = 0;
	private ItemStruct _item = null;
	
	//消息回调绑定
	private ViAsynCallback<ViReceiveDataNode, object> _chapterListCallBack = new ViAsynCallback<ViReceiveDataNode, object>(); 	//关卡数据
	/// <summary>
	/// Each handle stays attached from AddEventListener until RemoveEventListener calls End on it.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, object> _missionListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>(); 	//关卡数据
	private ViAsynCallback<ViReceiveDataNode, object> _itemListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>(); 	//物品数据
	private ViAsynCallback<ViReceiveDataNode, object> _resValueListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>(); 	//资源数据
	
	/// <summary>
	/// SwitchToWnd may have hidden the controller, so it is shown again here. Rows are refilled
	/// only after SetItemData has stored an item.
	/// </summary>
	public override void Show()
	{
		base.Show();
		if (_controller != null && !_controller.IsActive())
		{
			_controller.Show();
		}
		if (_item != null) 
		{
			_Refresh();
		}
	}
	
	public override void Hide()
	{
		base.Hide();
	}
	
	public override void AddReference()
	{
		base.AddReference();
	}
	
	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(backBtn).onClick = _BackBtnOnClick;
		UIEventListener.Get(shader).onClick = _BackBtnOnClick;
		// Chapter and mission changes can alter stars, remaining attempts and open state, so they
		// trigger a full _Refresh.
		Player.LocalPlayer.Property.ChapterList.CallbackList.Attach(_chapterListCallBack, this._OnChapterListCallBack);
		Player.LocalPlayer.Property.MissionList.CallbackList.Attach(_missionListUpdateCallBack, this._OnMissionListUpdateCallBack);
		Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_itemListUpdateCallBack, this._OnItemListUpdateCallBack);
		Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_resValueListUpdateCallBack, this._OnResValueListUpdateCallBack);
	}
	
	void _OnChapterListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		_Refresh();
	}
	
	void _OnMissionListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		_Refresh();
	}
	
	/// <summary>
	/// Updates only the owned-count label. It dereferences _item, so it assumes SetItemData has
	/// already run.
	/// </summary>
	void _OnItemListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		item.transform.Find("CurNum").GetComponent<UILabel>().text = string.Format(_GetTextName(500), Player.LocalPlayer.GetItemCount(_item.ID));
	}
	
	void _OnResValueListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// Shows current tili over the maximum from the PlayerLevelStruct row for the player's
		// level, in the same format SetItemData uses.
		item.transform.Find("TiLi").GetComponent<UILabel>().text = _GetTextName(501) + UICommon.GetFormateNumStr(Player.LocalPlayer.Tili) + "/" + UICommon.GetFormateNumStr(ViSealedDB<PlayerLevelStruct>.Data((int)(Player.LocalPlayer.Property.Level)).m_iStrengthMax);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		// Detaching all four handles stops refreshes after the panel stops listening.
		_chapterListCallBack.End();
		_missionListUpdateCallBack.End();
		_itemListUpdateCallBack.End();
		_resValueListUpdateCallBack.End();
	}
	
	/*设置符文获取途径显示*/
	public void SetFuWenItemData(int index, int heroId, int rank, int heroLevel, ItemStruct itemStruct, ViewController controller = null)
	{
		// Rune mode: shows the info panel beside the source list, then calls SetItemData with the
		// same controller.
		_controller = controller;
		
		// Moves the source list right so it sits beside the info panel.
		getItemSubWnd.transform.localPosition = new Vector3(170f, 0f, 0f);
		itemInfoSubWnd.SetActive(true);
		
		itemInfoSubWnd.transform.Find("Desc").GetComponent<UILabel>().text = UICommon.GetTextName(itemStruct.NoteLocalID);
		GameObject itemObj = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(itemStruct.ID), Vector3.one * 0.81f, Vector3.zero, itemInfoSubWnd.transform.Find("Item"));
		// The title is copied from the Label of the item template just created, so it matches the
		// icon's own name text.
		itemInfoSubWnd.transform.Find("Title").GetComponent<UILabel>().text = itemObj.transform.Find("Label").GetComponent<UILabel>().text;

		// add canSeeUpgrade attribute info.
		BreakData breakData = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(rank);
		// Break hero data is keyed by heroId * 1000 + rank; for example, hero 12 at rank 3 gives
		// key 12003.
		BreakHeroData breakHeroData = ViSealedXMLHashDB<BreakHeroData, BreakHeroDataCollect>.GetData(heroId * 1000 + rank);
		int slotReqLevel = 0;
		string attribute = string.Empty;
		
		// index selects slot 0 to 5. For any other index, slotReqLevel stays 0 and attribute stays
		// empty.
		switch (index)
		{
		case 0:
			slotReqLevel = breakData.SlotReqLevel1;
			attribute = breakHeroData.SlotAttribute1;
			break;
		case 1:
			slotReqLevel = breakData.SlotReqLevel2;
			attribute = breakHeroData.SlotAttribute2;
			break;
		case 2:
			slotReqLevel = breakData.SlotReqLevel3;
			attribute = breakHeroData.SlotAttribute3;
			break;
		case 3:
			slotReqLevel = breakData.SlotReqLevel4;
			attribute = breakHeroData.SlotAttribute4;
			break;
		case 4:
			slotReqLevel = breakData.SlotReqLevel5;
			attribute = breakHeroData.SlotAttribute5;
			break;
		case 5:
			slotReqLevel = breakData.SlotReqLevel6;
			attribute = breakHeroData.SlotAttribute6;
			break;
		}
		
		// attribute holds "name,value" pairs separated by ';'. Pair i fills the i-th Attribute
		// child, so there must be at least as many pairs as children. For example, "A,10;B,20"
		// puts A's display name and "10" into the first child.
		string[] canSeeAttribute = attribute.Split(';');
		
		List<GameObject> attributes = UnityAssisstant.GetChildren(itemInfoSubWnd, "Attribute");
		for (int i = 0; i < attributes.Count; i++)
		{
			string[] aaa = canSeeAttribute[i].Split(',');
			// The name goes through a property index and back, so the label shows the display name
			// for the raw key.
			attributes[i].transform.Find("Name").GetComponent<UILabel>().text = UICommon.GetAttriNameByPropertyIndex(UICommon.GetPropertyIndexByAttriName(aaa[0]));
			attributes[i].transform.Find("Value").GetComponent<UILabel>().text = aaa[1];
		}

		UILabel level = itemInfoSubWnd.transform.Find("Level").GetComponent<UILabel>();
		UILabel levelValue = itemInfoSubWnd.transform.Find("LevelValue").GetComponent<UILabel>();
		UILabel levelInfo = itemInfoSubWnd.transform.Find("LevelInfo").GetComponent<UILabel>();
		// When heroLevel meets the slot requirement, the level shows in green and LevelInfo is
		// hidden. Otherwise the label is grey, the value is red and LevelInfo gets its text.
		if (heroLevel >= slotReqLevel)
		{
			level.text = _GetTextName(77060);
			levelValue.text = UICommon.GreenStr + slotReqLevel.ToString() + "[-]";
			levelInfo.gameObject.SetActive(false);
		}
		else
		{
			level.text = UICommon.GreyStr + _GetTextName(77060) + "[-]";;
			levelValue.text = UICommon.RedStr + slotReqLevel.ToString() + "[-]";
			levelInfo.text = _GetTextName(355);
		}
		
		SetItemData(itemStruct, _controller);
	}
	
	public void SetItemData(ItemStruct itemStruct, ViewController controller = null)
	{
		_controller = controller;
		// Storing the item lets Show, _Refresh and the item-count callback update the header
		// later.
		_item = itemStruct;
		item.AddReference();
		// The header's own Icon and Rank are hidden because a new item template is created under
		// the header to show the item.
		item.transform.Find("Icon").gameObject.SetActive(false);
		item.transform.Find("Rank").gameObject.SetActive(false);
		GameObject itemIcon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(itemStruct.ID), Vector3.one * 0.81f, Vector3.zero, item.transform);
		int itemNum = Player.LocalPlayer.GetItemCount(itemStruct.ID);
		item.transform.Find("CurNum").GetComponent<UILabel>().text = string.Format(_GetTextName(500), itemNum.ToString());
		UILabel tiliLabel = item.transform.Find("TiLi").GetComponent<UILabel>();
		PlayerLevelStruct stru = ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level);
		tiliLabel.text = _GetTextName(501) + UICommon.GetFormateNumStr(Player.LocalPlayer.Tili) + "/" + UICommon.GetFormateNumStr(stru.m_iStrengthMax);
		item.transform.Find("Name").GetComponent<UILabel>().text = itemIcon.transform.Find("Label").GetComponent<UILabel>().text;
		// The background sprite is 30 wider than the name label; a 90-wide name gives a 120 by 28
		// sprite.
		item.transform.Find("Sprite2").GetComponent<UISprite>().SetDimensions(30 + item.transform.Find("Name").GetComponent<UILabel>().width, 28);
		
		ItemSource sou = ItemSourceDataMgr.Instance.GetData(itemStruct.ID);
		// When the item has no source data, only the header is filled. _itemSourceDatas keeps its
		// earlier value (null on the first call), so _Refresh then updates only the count.
		if (sou == null)
		{
			HayUtil.Debug.Log(string.Format("无法显示，ID：{0}",itemStruct.ID));
			return;
		}
		
		_itemSourceDatas = sou.listItems;
		_SortList(_itemSourceDatas);
		
		//生成条目
		for (int index = 0; index < _itemSourceDatas.Count; index++)
		{
			// Each clone copies the template's parent and local transform and is activated.
			GameObject go = GameObject.Instantiate(itemSourceTemplate) as GameObject;
			go.transform.parent = itemSourceTemplate.transform.parent;
			go.transform.localPosition = itemSourceTemplate.transform.localPosition;
			go.transform.localRotation = itemSourceTemplate.transform.localRotation;
			go.transform.localScale = itemSourceTemplate.transform.localScale;
			go.SetActive(true);
			_itemSourceList.Add(go);
			_SetItemSource(_itemSourceDatas[index], go);
		}
		
		// Reposition lays out the new rows, then every row's BoxCollider is enabled.
		grid.Reposition();
		_ResetBoxCollider();
	}
	
	public void SetNeedNum(int need)
	{
		// Call this before a sweep button is clicked so the sweep window gets the need count.
		// Nothing here resets the flag.
		_showNeed = true;
		_needNum = need;
	}
	
	//刷新数据
	private void _Refresh()
	{
		// The count label is updated even when there are no source rows.
		if (_item != null)
		{
			item.transform.Find("CurNum").GetComponent<UILabel>().text = string.Format(_GetTextName(500), Player.LocalPlayer.GetItemCount(_item.ID));
		}
		if (_itemSourceDatas == null)
		{
			return;
		}
		// Rows are refilled in place by index, so _itemSourceList must have at least as many
		// entries as _itemSourceDatas.
		for (int index = 0; index < _itemSourceDatas.Count; index++)
		{
			_SetItemSource(_itemSourceDatas[index], _itemSourceList[index]);
		}
	}
	
	public void _BackBtnOnClick(GameObject go)
	{
		// Both backBtn and shader are bound to this handler in AddEventListener.
		SoundManager.Instance.PlayBtnScrollCloseSound();
		_CloseWnd();
	}
	
	//设置item数据
	private void _SetItemSource(ItemSourceData data, GameObject go)
	{
		// The component is reused on refresh and added on first fill. It stores the per-row state
		// that the click handlers read.
		UIItemSourceData it = go.GetComponent<UIItemSourceData>();
		if (it == null) {
			it = go.AddComponent<UIItemSourceData>();
		}
		it.ItemSourceData = data;

		GameObject levelObj = go.transform.Find("Level").gameObject;
		GameObject systemObj = go.transform.Find("System").gameObject;
		UILabel label;

		if (data.ResourceType == (int)ItemSourceType.Type_Level)
		{
			levelObj.SetActive(true); systemObj.SetActive(false);
			// For level sources, the ChapterID field is used as a mission key; md.ChapterID then
			// gives the real chapter.
			MissionData md = MissionDataManager.Instance.GetData((uint)data.ChapterID);
			if (md == null) { HayUtil.Debug.LogError("MissionID ERROR"); return; }
			ChapterData cd = ChapterDataManager.Instance.GetData((uint)md.ChapterID);
			it.MissionId = md.ID;
			it.BattleDropData = ViSealedXMLHashDB<BattleDropData, BattleDropDataCollect>.Data(MissionDataManager.Instance.GetData((uint)it.MissionId).BattleDrop);

			// get star and count.
			int starCount = 0;
			int count = 0;
			MissionProperty mp;
			// With no mission property the row shows 0 stars, and the used count of 0 leaves all
			// attempts remaining.
			if (LocalPlayerControler.Instance.TryGetMissionProperty(it.MissionId, out mp))
			{
				starCount = UICommon.GetStarCount(mp.Star);
				count = mp.Count;
			}
			// ChallengeTimes 0 is stored as 999, and 999 later hides the attempts label. Otherwise
			// remaining = times - used; for example, 5 - 2 = 3.
			it.LastChallengeNum = (it.BattleDropData.ChallengeTimes == 0) ? 999 : it.BattleDropData.ChallengeTimes - count;
			List<GameObject> stars = UnityAssisstant.GetChildren(levelObj, "Star");
			_SetStars(stars, starCount);

			label = levelObj.transform.Find("TiLi").GetComponent<UILabel>();
			label.text = _GetTextName(472) + it.BattleDropData.LevelCost.ToString();

			GameObject saodangOneBtn = levelObj.transform.Find("Btn1").gameObject;
			GameObject saodangMoreBtn = levelObj.transform.Find("Btn2").gameObject;

			label = levelObj.transform.Find("Name").GetComponent<UILabel>();
			// Normal levels join the first line of the chapter name with the mission name. The
			// other types add a prefix text to the part of that first line after its first '【', so
			// the first line needs at least one '【'.
			if (data.Level == (int)LevelType.Type_Normal) 
			{
				label.text = UICommon.GetLocalText(System.Convert.ToInt32(ChapterDataManager.Instance.GetData((uint)md.ChapterID).NameID)).Split('\n')[0] + UICommon.GetLocalText(md.NameID);
			}
			else if (data.Level == (int)LevelType.Type_TelvarelYing) 
			{
				label.text = "【" + _GetTextName(52) + UICommon.GetLocalText(System.Convert.ToInt32(ChapterDataManager.Instance.GetData((uint)md.ChapterID).NameID)).Split('\n')[0].Split('【')[1] + UICommon.GetLocalText(md.NameID);
			}
			else
			{
				label.text = "【" + _GetTextName(77049) + UICommon.GetLocalText(System.Convert.ToInt32(ChapterDataManager.Instance.GetData((uint)md.ChapterID).NameID)).Split('\n')[0].Split('【')[1] + UICommon.GetLocalText(md.NameID);
			}


			// Open missions get attempt info and buttons. Missions that are not open show only
			// InfoBtn.
			if (UIDataMgr.Ins.Task.CheckMissionOpen(md.ID))
			{
				label = levelObj.transform.Find("ChallengeNum").GetComponent<UILabel>();
				if (it.LastChallengeNum == 999)
				{
					label.gameObject.SetActive(false);
				}
				else
				{
					label.gameObject.SetActive(true);
					label.text = _GetTextName(77250) + it.LastChallengeNum.ToString() + "/" + it.BattleDropData.ChallengeTimes.ToString();
				}

				saodangMoreBtn.SetActive(true);
				// Below 3 stars only Btn2 is shown, relabelled as a go button that jumps to the
				// mission. With 3 stars both buttons sweep, and Btn2's count shows ChallengeTimes,
				// or 10 when it is 0.
				if (starCount != 3) 
				{
					saodangOneBtn.SetActive(false);
					saodangMoreBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "GotoAnNiu";
					saodangMoreBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(20059);
					// Setting onClick replaces the previous handler, so a refresh that changes the
					// star count rebinds the button.
					UIEventListener.Get(saodangMoreBtn).onClick = _GoBtnOnClick;
				}
				else 
				{
					saodangOneBtn.SetActive(true);
					saodangOneBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "LingQuAnNiu";
					saodangOneBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(20058);
					UIEventListener.Get(saodangOneBtn).onClick = _SaoDangBtnOnClick;
					saodangMoreBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "LingQuAnNiu";
					saodangMoreBtn.transform.Find("Label").GetComponent<UILabel>().text = string.Format(_GetTextName(471), it.BattleDropData.ChallengeTimes == 0 ? 10 : it.BattleDropData.ChallengeTimes);
					UIEventListener.Get(saodangMoreBtn).onClick = _SaoDangBtnOnClick;
				}
				levelObj.transform.Find("InfoBtn").gameObject.SetActive(false);

			}
			else
			{
				levelObj.transform.Find("ChallengeNum").gameObject.SetActive(false);
				levelObj.transform.Find("InfoBtn").gameObject.SetActive(true);
				saodangOneBtn.SetActive(false);
				saodangMoreBtn.SetActive(false);
			}

		}
		else if (data.ResourceType == (int)ItemSourceType.Type_Text)
		{
			// Text sources have no button. The text must split on '-' into exactly two parts;
			// "A-B" puts A in Name and B in Middle, between the fixed Left and Right texts.
			levelObj.SetActive(false); systemObj.SetActive(true);
			systemObj.transform.Find("GoBtn").gameObject.SetActive(false);
			string[] nameArr = _GetTextName(data.UITextStructId).Split('-');
			if (nameArr.Length != 2) { HayUtil.Debug.LogError("UITextStructID ERROR"); return; }

			label = systemObj.transform.Find("Name").GetComponent<UILabel>();
			label.text = nameArr[0];
			label = systemObj.transform.Find("Left").GetComponent<UILabel>();
			label.text = _GetTextName(77251);
			UILabel middle = systemObj.transform.Find("Middle").GetComponent<UILabel>();
			middle.gameObject.SetActive(true);
			middle.text = nameArr[1];
			// Middle starts where Left ends (Left.x + Left.width), and Right starts where Middle
			// ends, so the three labels read as one line.
			middle.transform.localPosition = new Vector3(label.transform.localPosition.x + label.width, middle.transform.localPosition.y, 0);
			UILabel right = systemObj.transform.Find("Right").GetComponent<UILabel>();
			right.gameObject.SetActive(true);
			right.text = _GetTextName(77252);
			right.transform.localPosition = new Vector3(middle.transform.localPosition.x + middle.width, right.transform.localPosition.y, 0);
		}
		else if (data.ResourceType == (int)ItemSourceType.Type_System)
		{
			// System sources show GoBtn. Name and Left take the two '-' parts, and Middle and
			// Right are hidden.
			levelObj.SetActive(false); systemObj.SetActive(true);
			GameObject goBtn = systemObj.transform.Find("GoBtn").gameObject;
			goBtn.SetActive(true);
			UIEventListener.Get(goBtn).onClick = _GoBtnOnClick;
			string[] nameArr = _GetTextName(data.UITextStructId).Split('-');
			if (nameArr.Length != 2) { HayUtil.Debug.LogError("UITextStructID ERROR"); return; }

			label = systemObj.transform.Find("Name").GetComponent<UILabel>();
			label.text = nameArr[0];
			label = systemObj.transform.Find("Left").GetComponent<UILabel>();
			label.text = nameArr[1];
			systemObj.transform.Find("Middle").gameObject.SetActive(false);
			systemObj.transform.Find("Right").gameObject.SetActive(false);
		}
	}
	
	private void _ResetBoxCollider()
	{
		// Requires a BoxCollider on every clone, which means the template must carry one.
		for (int index = 0; index < _itemSourceList.Count; index++)
		{
			_itemSourceList[index].GetComponent<BoxCollider>().enabled = true;
		}
	}

	/// <summary>
	/// GetHashCode on these int-based enum values equals their number. The resulting order is Level
	/// first, System second, and every other type (Text) last.
	/// </summary>
	private int _GetResourceTypeSortIndex(int type)
	{
		if (type == ItemSourceType.Type_Level.GetHashCode()) {
			return 1;
		}
		if (type == ItemSourceType.Type_System.GetHashCode()) {
			return 2;
		}
		return 3;
	}

	//排序
	private void _SortList(List<ItemSourceData> list)
	{
		// Compares Seq first, then the type rank. Level entries with different mission keys
		// compare by mission Sequence when both missions are in the same chapter, otherwise by
		// chapter Sequence. Non-level entries with different keys count as equal. Entries with
		// equal keys compare by window module value. Example: equal Seq with Level against System
		// gives 1 - 2 = -1, so the level entry comes first.
		list.Sort(delegate(ItemSourceData t1, ItemSourceData t2)
	         {
			if (t1.Seq != t2.Seq) {
				return t1.Seq - t2.Seq;
			}
			if (t1.ResourceType != t2.ResourceType) {
				return _GetResourceTypeSortIndex(t1.ResourceType) - _GetResourceTypeSortIndex(t2.ResourceType);
			}
			if (t1.ChapterID != t2.ChapterID) {
				if (t1.ResourceType == (int)ItemSourceType.Type_Level) {
					MissionData md1 = MissionDataManager.Instance.GetData((uint)t1.ChapterID);
					MissionData md2 = MissionDataManager.Instance.GetData((uint)t2.ChapterID);
					if (md1.ChapterID == md2.ChapterID) {
						return md1.Sequence - md2.Sequence;
					}
					ChapterData cd1 = ChapterDataManager.Instance.GetData((uint)md1.ChapterID);
					ChapterData cd2 = ChapterDataManager.Instance.GetData((uint)md2.ChapterID);
					return cd1.Sequence - cd2.Sequence;
				}
				else {
					return 0;
				}
			}
			return (int)ItemSourceDataMgr.GetWndModuleDefineByWindow(t1.Window) - (int)ItemSourceDataMgr.GetWndModuleDefineByWindow(t2.Window);
					});
	}
	
	//设置星星
	private void _SetStars(List<GameObject> stars, int star)
	{
		// The first star entries get "Xing" and the rest "HuiXing"; for example, star 2 with three
		// stars lights two of them.
		for (int index = 0; index < stars.Count; index++)
		{
			UISprite sprite = stars[index].GetComponent<UISprite>();
			if (index < star)
			{
				sprite.spriteName = "Xing";
			}
			else
			{
				sprite.spriteName = "HuiXing";
			}
		}
	}
	
	private void _SaoDangBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		// The button sits under the row's Level object, so parent.parent is the row clone that
		// holds UIItemSourceData.
		UIItemSourceData data = go.transform.parent.parent.GetComponent<UIItemSourceData>();
		
		//体力判断
		if (AllWndInstance.Instance.BuyWndInstance.TryBuyTiLi(data.BattleDropData.LevelCost))
		{
			return;
		}
		//次数判断
		if (AllWndInstance.Instance.BuyWndInstance.TryBuyChallengeNum(data.LastChallengeNum, data.MissionId))
		{
			return;
		}
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SaoDang);
		AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(UICommon.GetLocalText(MissionDataManager.Instance.GetData((uint)data.MissionId).NameID));
		AllWndInstance.Instance.SaoDangWndInstance.SetItemToSaoDang(MissionDataManager.Instance.GetData((uint)data.MissionId).ChapterID, data.BattleDropData.ChallengeTimes, (uint)data.MissionId);
		if (_showNeed) 
		{
		    AllWndInstance.Instance.SaoDangWndInstance.Comp.ShowNeed(_item.ID, _needNum);
		}
		// The button name picks the action: Btn1 calls SaoDangYiBtnOnClick and Btn2 calls
		// SaoDangShiBtnOnClick.
		if (go.name == "Btn1") 
		{
 			AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangYiBtnOnClick(null);
		}
		else if (go.name == "Btn2") 
		{
			AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangShiBtnOnClick(null);
		}
		
		//界面关闭
		if (itemInfoSubWnd.activeInHierarchy)
		{
			// Invoke finds the method by its name string, so renaming _CloseWnd breaks this
			// delayed close. It runs only while the info panel is visible.
			this.Invoke("_CloseWnd", 0.1f);
		}
	}
	
	private void _GoBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		// Level rows reach this handler through Btn2 when they have fewer than 3 stars. System
		// rows reach it through GoBtn.
		UIItemSourceData data = go.transform.parent.parent.GetComponent<UIItemSourceData>();
		switch (data.ItemSourceData.ResourceType)
		{
		// Opens the task window, then focuses it on this row's mission.
		case (int)ItemSourceType.Type_Level:
			SwitchToWnd(WndModuleDefine.WNDMODULE.WND_Task, null);
			AllWndInstance.Instance.TaskWndInstance.Comp.OpenInTheTask(data.MissionId, true);
			break;
		case (int)ItemSourceType.Type_System:
			WndModuleDefine.WNDMODULE wnd = ItemSourceDataMgr.GetWndModuleDefineByWindow(data.ItemSourceData.Window);
			SwitchToWnd(wnd, data.ItemSourceData);
			break;
		default:
			break;
		}
	}

	public void SwitchToWnd(WndModuleDefine.WNDMODULE wnd, ItemSourceData data = null)
	{
		// The first chain checks whether the function is open and prepares activity state. The
		// second chain opens the window. Both Shop and WND_DALUOJINCHI read data.Para, so those
		// windows need a non-null data.
		if (wnd == WndModuleDefine.WNDMODULE.WND_Shop)
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Shop, true))
			{
				return;
			}
		}
		else if (wnd == WndModuleDefine.WNDMODULE.WND_MonsterHunt)
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.MonsterHunt, true))
			{
				return;
			}
			// Stores the matching activity (or null) as the monster-hunt activity before the
			// window opens.
			Activity ac = ViSealedXMLDB<ActivityStructNewList>.GetData(0).ActivityList.Find(activity =>
			                                                                                activity.XiTong == (int)ActivitySystemType.ASTChuangTa
			                                                                                && activity.XiTongType == (int)ActivityXiTongType.ASXOne);
			UIDataMgr.Ins.MonsterHuntData.Ac = ac;
		}
		else if (wnd == WndModuleDefine.WNDMODULE.WND_Expedition)
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Expedition, true))
			{
				return;
			}
			UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabTwo;
			List<Activity> activity = new List<Activity>();
			UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activity);
			Activity activity2 = null;
			// activity2 is reset to null after each miss, so it ends as the first match or null.
			// The same loop is used below.
			for (int i = 0; i < activity.Count; i++)
			{
				activity2 = activity[i];
				if (activity2.XiTong == (int)ActivitySystemType.ASTFamilyRobEnemy
				    && activity2.XiTongType == (int)ActivityXiTongType.ASXOne)
				{
					break;
				}
				activity2 = null;
			}
			UIDataMgr.Ins.ActivityDataNew.CurActivity = activity2;
			
			// Expedition hides the controller, requests expedition info and returns without
			// opening a window here.
			if (_controller != null)
			{
				_controller.Hide();
			}
			
			UIDataMgr.Ins.ExpeditionModel.ReqExpeditionInfo(_GetController());
			return;
		}
		else if (wnd == WndModuleDefine.WNDMODULE.WND_ChouKa)
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.ChouKa, true))
			{
				return;
			}
		}
		else if (wnd == WndModuleDefine.WNDMODULE.WND_ReLingZang)
		{
			if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LingZang, true))
			{
				return;
			}
			UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
			List<Activity> activity = new List<Activity>();
			UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activity);
			Activity activity2 = null;
			for (int i = 0; i < activity.Count; i++)
			{
				activity2 = activity[i];
				if (activity2.XiTong == (int)ActivitySystemType.ASTLingZang
				    && activity2.XiTongType == (int)ActivityXiTongType.ASXOne)
				{
					break;
				}
				activity2 = null;
			}
			UIDataMgr.Ins.ActivityDataNew.CurActivity = activity2;
		}
		else if (wnd == WndModuleDefine.WNDMODULE.WND_DALUOJINCHI)
		{
			// Para picks the sub-activity: 0, 3 or 5. Any other Para sets nothing and goes
			// straight to opening the window.
			if (data.Para == 0) {
				if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LeiYu, true))
				{
					return;
				}
				UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
				List<Activity> acts = new List<Activity>();
				UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref acts);
				Activity act = null;
				for (int i = 0; i < acts.Count; i++)
				{
					act = acts[i];
					if (act.XiTong == (int)ActivitySystemType.ASTXinYuanJi
					    && act.XiTongType == (int)ActivityXiTongType.ASXThree)
					{
						break;
					}
					act = null;
				}
				UIDataMgr.Ins.ActivityDataNew.CurActivity = act;
			}
			else if (data.Para == 3) {
				if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LingShouGu, true))
				{
					return;
				}
				UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
				List<Activity> activity = new List<Activity>();
				UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activity);
				Activity activity2 = null;
				for (int i = 0; i < activity.Count; i++)
				{
					activity2 = activity[i];
					if (activity2.XiTong == (int)ActivitySystemType.ASTXinYuanJi
					    && activity2.XiTongType == (int)ActivityXiTongType.ASXFour)
					{
						break;
					}
					activity2 = null;
				}
				UIDataMgr.Ins.ActivityDataNew.CurActivity = activity2;
			}
			else if (data.Para == 5) {
				if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.BaiLongDian, true))
				{
					return;
				}
				UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
				List<Activity> acts = new List<Activity>();
				UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref acts);
				Activity act = null;
				for (int i = 0; i < acts.Count; i++)
				{
					act = acts[i];
					if (act.XiTong == (int)ActivitySystemType.ASTXinYuanJi
					    && act.XiTongType == (int)ActivityXiTongType.ASXFive)
					{
						break;
					}
					act = null;
				}
				UIDataMgr.Ins.ActivityDataNew.CurActivity = act;
			}
		}
		
		if (wnd == WndModuleDefine.WNDMODULE.WND_Shop)
		{
			// check whether is open or not.
			if (AllWndInstance.Instance.ShopWndInstance.CheckShopTypeOpen((ShopType)(data.Para + 1), true))
			{
				if (_controller != null)
				{
					_controller.Hide();
				}
				_OpenWnd(wnd);
				AllWndInstance.Instance.ShopWndInstance.Comp.SetCurTag((sbyte)(data.Para + 1));
			}
		}
		else if (wnd == AllWndInstance.Instance.GetWndModuleEnum("WND_ActivitySystem_Lua"))
		{
			// A dynamic activity only sends an info request. Otherwise the Lua window opens and
			// its SetActivity function is called.
			ActivityDataStruct activity = UIDataMgr.Ins.AcitivityBusiness.GetFirstActivity();
			if (activity.IsDynamic)
			{
				PlayerClientCellInvoker.GetOperateActivityInfo(Player.LocalPlayer, activity.ID);
			}
			else
			{
				if (_controller != null)
				{
					_controller.Hide();
				}
				_OpenWnd(wnd);
				LuaViewController luaView = ViLua.GetLuaView("ActivitySystemWnd");
				luaView.csComp.CallLuaFunction("SetActivity");
			}
		}
		else if (wnd == WndModuleDefine.WNDMODULE.WND_BuyItem) 
		{
			// The buy window opens without hiding the controller and receives the current item's
			// ID.
			_OpenWnd(wnd);
			AllWndInstance.Instance.BuyItemWndInstance.Comp.SetData(_item.ID);
		}
		else
		{
			if (_controller != null)
			{
				_controller.Hide();
			}
			_OpenWnd(wnd);
		}
	}
	
	//打开子窗口
	private void _OpenWnd(WndModuleDefine.WNDMODULE wnd)
	{
		// When the info panel is visible, the item source window is destroyed and the stored
		// _controller switches to the target, so _controller must be non-null. Otherwise the
		// controller from _GetController switches.
		if (itemInfoSubWnd.activeInHierarchy)
		{
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
			_controller.SwitchToChild(wnd);
		}
		else
		{
			_GetController().SwitchToChild(wnd);
		}
	}
	
	//关闭其他窗口
	private void CloseOther()
	{
		
	}
	
	//自动化引导用
	public void SaoDangByNewGuide(int index)
	{
		// Used by the guide. Out-of-range indices and rows without "Level/SaoDangBtn" do nothing.
		if (index < 0 || index >= grid.transform.childCount)
		{
			return;
		}
		Transform parent = grid.GetChild(index);
		Transform btn = parent.FindChild("Level/SaoDangBtn");
		if (btn == null)
		{
			return;
		}
		GameObject go = btn.gameObject;
		// Passing the button keeps the parent.parent lookup in _SaoDangBtnOnClick working.
		_SaoDangBtnOnClick(go);
	}
	
	public void CloseWnd()
	{
		// Goes through the back handler, so the close sound plays as well.
		_BackBtnOnClick(null);
	}
	
	private void _CloseWnd()
	{
		// Both back-button closing and the delayed close after a sweep end here.
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
	}
	
	public Vector3 SaoDangPostion(int index)
	{
		// Returns Vector3.zero when the index is out of range or the button is missing; otherwise
		// the button's world position.
		if (index < 0 || index >= grid.transform.childCount)
		{
			return Vector3.zero;
		}
		Transform parent = grid.GetChild(index);
		Transform btn = parent.FindChild("Level/SaoDangBtn");
		if (btn == null)
		{
			return Vector3.zero;
		}
		GameObject go = btn.gameObject;
		return go.transform.position;
	}

	public Vector3 ClosePostion()
	{
		// World position of the back button, for guide pointers.
		return backBtn.transform.position;
	}
}
