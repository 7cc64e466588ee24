/*
 * Runs the leaderboard sub-panel. Seven tab buttons each choose a board type. The board is either
 * redrawn from a cached reply or requested from the server starting at rank 1. Replies come back
 * through SetPlayerRankList, SetHeroRankList and SetBeastRankList; each caches its list and draws
 * it only while that board is still current. rankPanel then calls _OnRefreshRankListCallback for
 * every row it shows. That callback fills the row by _curType and binds a click that opens hero
 * details or the player check window. On first use the tab and content containers start a screen
 * width off to each side and slide back once. AddReference must run before AddEventListener or
 * SetData, since it builds _tabbedBtns.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRankComponent : BaseSubPanelComp
{
	public GameObject tabbedBtn;
	public UILabel myRank;
	public UILabel myValue;
	public UIDragPanelOptimise rankPanel;
	public UITexture bg;
	public GameObject tabContainer;
	public GameObject contentContainer;

	/// <summary>
	/// Lets AddReference set up the intro slide and title animation only on its first run.
	/// </summary>
	private bool _once1 = true;
	/// <summary>
	/// Lets _EnterMove start the slide-back only once.
	/// </summary>
	private bool _once2 = true;
	private UITopTitleComp _title;
	/// <summary>
	/// The containers' layout positions, saved before they are pushed off-screen; _EnterMove moves
	/// them back here.
	/// </summary>
	private Vector3 _leftPrePos;
	private Vector3 _rightPrePos;
	private List<GameObject> _tabbedBtns;
	private HeroRankList _heroRankList;
	private PlayerBeastRankList _beastRankList;
    /// <summary>
    /// Starts at RANK_NONE so the first tab click always passes the same-tab check in
    /// _TabbedBtnOnClick.
    /// </summary>
    private RankType _curType = RankType.RANK_NONE;
    /// <summary>
    /// Holds replies for the level, strong, power, arena and ladder boards, keyed by the board each
    /// reply names. Nothing here clears it, so returning to a board redraws the cached list without
    /// a new request.
    /// </summary>
    private Dictionary<RankType, PlayerRankList> _playerRankDic = new Dictionary<RankType, PlayerRankList>();
    /// <summary>
    /// First rank of the page being requested; it is reset to 1 before every request.
    /// </summary>
    private short _curBegin = 0;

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

		// The title is loaded on every AddReference; its back callback returns to the parent
		// controller.
		_title = UICommon.LoadTopTitle(this, ETopType.E_None, "PaiHang", _BackBtnOnClick).GetComponent<UITopTitleComp>();
		if (_once1)
		{
			_once1 = false;
			_title.ShowTitleMove(0.5f, 0.1f);

			// Screen width in UI-root units, found as camera aspect times the root's manual
			// height. For example, an aspect of 16/9 with height 720 gives 1280. Moving each
			// container by this width puts the tabs fully off the left edge and the content fully
			// off the right.
			float width = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
			_leftPrePos = tabContainer.transform.localPosition;
			tabContainer.transform.localPosition -= new Vector3(width, 0, 0);
			_rightPrePos = contentContainer.transform.localPosition;
			contentContainer.transform.localPosition += new Vector3(width, 0, 0);
		}

		// The child order of these buttons fixes the tab index. Both switches in _TabbedBtnOnClick
		// and SetData depend on that order. Labels use text ids 77191 plus the index, so tab 3
		// shows text 77194 in both its normal and checked states.
		_tabbedBtns = UnityAssisstant.GetChildren(tabbedBtn, "Btn");
		for (int i = 0; i < _tabbedBtns.Count; i++)
		{
			var background_label = _tabbedBtns[i].transform.Find("Background/Label").GetComponent<UILabel>();
			var checkmark_label = _tabbedBtns[i].transform.Find("Checkmark/Label").GetComponent<UILabel>();
			background_label.text = _GetTextName(77191 + i);
			checkmark_label.text = _GetTextName(77191 + i);
		}
		// Cleared until a board's reply fills them.
		myRank.text = string.Empty;
		myValue.text = string.Empty;
	}

	public override void AddEventListener()
	{
		base.AddEventListener();

		for (int i = 0; i < _tabbedBtns.Count; i++)
		{
			// Every tab shares one handler, which tells the tabs apart by their position in
			// _tabbedBtns.
			UIEventListener.Get(_tabbedBtns[i]).onClick = _TabbedBtnOnClick;
		}
	}

	private void _BackBtnOnClick(GameObject go)
	{
		_GetController().GetParent().Back();
	}

	private void _TabbedBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		RankType rankType = RankType.RANK_LEVEL;
		// IndexOf gives -1 for a button not in the list, which lands on the default level board.
		switch (_tabbedBtns.IndexOf(go))
		{
			case 0: rankType = RankType.RANK_LEVEL; break;
			case 1: rankType = RankType.RANK_STRONG; break;
			case 2: rankType = RankType.RANK_POWER; break;
			case 3: rankType = RankType.RANK_HERO; break;
			case 4: rankType = RankType.RANK_BEAST; break;
			case 5: rankType = RankType.RANK_ARENA; break;
			case 6: rankType = RankType.RANK_LADDER; break;
			default: rankType = RankType.RANK_LEVEL; break;
		}

        // Clicking the tab that is already active sends no request and does not redraw.
        if (_curType == rankType)
        {
            return;
        }
        // _curType is set before the request goes out. The Set*RankList callbacks cache each reply
        // under the board it names, and draw it only if that board is still active.
        _curType = rankType;

		switch (_curType)
		{
			case RankType.RANK_LEVEL:
			case RankType.RANK_POWER:
			case RankType.RANK_ARENA:
			case RankType.RANK_STRONG:
            case RankType.RANK_LADDER:
                // With no cached reply, it requests the first page from rank 1, with 50 as the
                // last argument. The board type is cast to sbyte for the request.
                if (!_playerRankDic.ContainsKey(_curType))
				{
					_curBegin = 1;
					PlayerClientCellInvoker.ReqRankInfo(Player.LocalPlayer, (sbyte)_curType, _curBegin, 50);
				}
				else
				{
					_SetPlayerRankList(_playerRankDic[_curType]);
				}
				break;
			case RankType.RANK_HERO:
				// A list still equal to its default value means no hero reply has been cached yet.
				if (_heroRankList.Equals(default(HeroRankList)))
				{
					_curBegin = 1;
					PlayerClientCellInvoker.ReqRankInfo(Player.LocalPlayer, (sbyte)_curType, _curBegin, 50);
				}
				else
				{
					_SetHeroRankList(_heroRankList);
				}
				break;
			case RankType.RANK_BEAST:
				if (_beastRankList.Equals(default(PlayerBeastRankList)))
				{
					_curBegin = 1;
					PlayerClientCellInvoker.ReqRankInfo(Player.LocalPlayer, (sbyte)_curType, _curBegin, 50);
				}
				else
				{
					_SetBeastRankList(_beastRankList);
				}
				break;
		}
	}

	/// <summary>
	/// Maps a board type to its tab index, the reverse of the switch in _TabbedBtnOnClick; unknown
	/// types fall back to tab 0. It clears tab 0's toggle and sets the target's. It then calls the
	/// click handler directly, because setting a toggle value does not raise the button's click. If
	/// that board is already current, the handler returns early and nothing is redrawn.
	/// </summary>
	public void SetData(RankType rankType)
	{
		int index = 0;
		switch (rankType)
		{
			case RankType.RANK_LEVEL: index = 0; break;
			case RankType.RANK_POWER: index = 2; break;
			case RankType.RANK_ARENA: index = 5; break;
			case RankType.RANK_STRONG: index = 1; break;
			case RankType.RANK_HERO: index = 3; break;
			case RankType.RANK_LADDER: index = 6; break;
			case RankType.RANK_BEAST: index = 4; break;
			default: break;
		}

		UIToggle temp = _tabbedBtns[0].GetComponent<UIToggle>();
		temp.value = false;
		temp = _tabbedBtns[index].GetComponent<UIToggle>();
		temp.value = true;
		_TabbedBtnOnClick(_tabbedBtns[index]);
	}

	/// <summary>
	/// Takes the board type from the reply itself, so a late reply for an inactive board is still
	/// cached under the right key.
	/// </summary>
	public void SetPlayerRankList(PlayerRankList playerRankList)
	{
		// Cached under the board the reply names; drawn only if that board is still active.
		RankType type = (RankType)playerRankList.RankType;
		_playerRankDic[type] = playerRankList;
		if (type == _curType) _SetPlayerRankList(playerRankList);
	}
	/// <summary>
	/// Restarts the panel from the top with the new list. An empty list produces no rows, so the
	/// row callback never runs. _EnterMove is therefore called here so the intro slide still
	/// happens.
	/// </summary>
	private void _SetPlayerRankList(PlayerRankList playerRankList)
	{
		rankPanel.Begin(playerRankList.List, _OnRefreshRankListCallback, 4, 0);
		rankPanel.ForceScroll(0);
		_SetMyRank(playerRankList.SelfRank);
		myValue.gameObject.SetActive(true);
		_SetMyValue(playerRankList.SelfValue);
		if (playerRankList.List.Count == 0)
		{
			_EnterMove();
		}
	}

	/// <summary>
	/// The hero board keeps only one cached reply, which each new reply replaces.
	/// </summary>
	public void SetHeroRankList(HeroRankList heroRankList)
	{
		_heroRankList = heroRankList;
		if (_curType == RankType.RANK_HERO) _SetHeroRankList(heroRankList);
	}
	private void _SetHeroRankList(HeroRankList heroRankList)
	{
		rankPanel.Begin(heroRankList.List, _OnRefreshRankListCallback, 4, 0);
		rankPanel.ForceScroll(0);
		_SetMyRank(heroRankList.SelfRank);
		// The hero board has no own-value figure, so the value label is hidden and _SetMyValue is
		// not called.
		myValue.gameObject.SetActive(false);

		if (heroRankList.List.Count == 0)
		{
			_EnterMove();
		}
	}

	public void SetBeastRankList(PlayerBeastRankList beastRankList)
	{
		_beastRankList = beastRankList;
		if (_curType == RankType.RANK_BEAST) _SetBeastRankList(beastRankList);
	}
	private void _SetBeastRankList(PlayerBeastRankList beastRankList)
	{
		rankPanel.Begin(beastRankList.List, _OnRefreshRankListCallback, 4, 0);
		rankPanel.ForceScroll(0);
		_SetMyRank(beastRankList.SelfRank);
		myValue.gameObject.SetActive(true);
		_SetMyValue(beastRankList.SelfValue);
		if (beastRankList.List.Count == 0)
		{
			_EnterMove();
		}
	}

	/// <summary>
	/// A rank of 0 is treated as unranked. That case fills the same format with text 15043, wrapped
	/// in an NGUI colour tag.
	/// </summary>
	private void _SetMyRank(int rank)
	{
		if (rank != 0)
		{
			myRank.text = string.Format(_GetTextName(76000), rank);
		}
		else
		{
			myRank.text = string.Format(_GetTextName(76000), "[ff5a5a]" + _GetTextName(15043) + "[-]");
		}
	}

	/// <summary>
	/// Chooses the value format by _curType; arena and strong share one format. Types not listed
	/// leave the text unchanged.
	/// </summary>
	private void _SetMyValue(int value)
	{
		switch (_curType)
		{
			case RankType.RANK_LEVEL:
				myValue.text = string.Format(_GetTextName(77278), value);
				break;
			case RankType.RANK_POWER:
				myValue.text = string.Format(_GetTextName(77277), value);
				break;
			case RankType.RANK_ARENA:
			case RankType.RANK_STRONG:
				myValue.text = string.Format(_GetTextName(77275), value);
				break;
			case RankType.RANK_LADDER:
				myValue.text = string.Format(_GetTextName(77274), value);
				break;
			case RankType.RANK_BEAST:
				myValue.text = string.Format(_GetTextName(77279), value);
				break;
		}
		// Places the value label 30 units past the rank label's width. For example, a rank label
		// at x 100 with width 120 puts the value at x 250.
		myValue.transform.localPosition = myRank.transform.localPosition + new Vector3(myRank.width + 30, 0, 0);
	}

	/// <summary>
	/// Called by rankPanel for each row it fills. dataElement is cast by _curType, which matches
	/// because every redraw hands Begin the list of the current board.
	/// </summary>
	protected void _OnRefreshRankListCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
	{
		switch (_curType)
		{
			case RankType.RANK_LEVEL:
			case RankType.RANK_POWER:
			case RankType.RANK_ARENA:
			case RankType.RANK_STRONG:
            case RankType.RANK_LADDER:
                _SetPlayerRank(go, (PlayerRank)dataElement);
                break;

			case RankType.RANK_HERO:
				_SetHeroRank(go, (HeroRank)dataElement);
				break;

			case RankType.RANK_BEAST:
				_SetBeastRank(go, (PlayerBeastRank)dataElement);
				break;
		}
		UIEventListener.Get(go).onClick = _RankInfoOnClick;

		// Cancelling before invoking keeps only one pending _EnterMove, however many rows refresh
		// together. That call then runs after the batch instead of once per row.
		CancelInvoke("_EnterMove");
		Invoke("_EnterMove", 0f);
	}

	/// <summary>
	/// The saved positions are local, so they are turned into world points through each parent
	/// before going to iTween. Both containers move over 0.7 seconds after a 0.1 second delay.
	/// </summary>
	private void _EnterMove()
	{
		if (_once2)
		{
			_once2 = false;
			iTween.MoveTo(tabContainer, iTween.Hash(
				"position", tabContainer.transform.parent.TransformPoint(_leftPrePos),
				"time", 0.7f,
				"delay", 0.1f));
			iTween.MoveTo(contentContainer, iTween.Hash(
				"position", contentContainer.transform.parent.TransformPoint(_rightPrePos),
				"time", 0.7f,
				"delay", 0.1f));
		}
	}

	/// <summary>
	/// The displayed rank is the entry's position in the cached list plus one, so the first entry
	/// shows as rank 1. Ranks 1 to 3 get their own frame and flag sprites.
	/// </summary>
	private void _SetPlayerRank(GameObject go, PlayerRank rank)
	{
		GameObject rankItem = go.transform.Find("Rank").gameObject;
		int index = _playerRankDic[_curType].List.IndexOf(rank) + 1;
		UISprite Sprite = rankItem.transform.Find("Sprite").GetComponent<UISprite>();
		Sprite.spriteName = GetRankGoIcon(index);
		Sprite.MakePixelPerfect();
		rankItem.transform.Find("Back").GetComponent<UISprite>().spriteName = GetRankBackIcon(index);
		UILabel RankLabel = rankItem.transform.Find("Label").GetComponent<UILabel>();
		RankLabel.text = index.ToString();

		UISprite sprite = go.transform.Find("Info/BadgetFront").GetComponent<UISprite>();
		// A badge's Image field must hold exactly two comma-separated sprite names, front then
		// back. For example, "a,b" sets front to a and back to b. Any other count logs an error
		// and leaves both sprites as the row last had them. A player with no known badge gets the
		// default pair of sprites.
		if (ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData((int)rank.Info.EquipedBadget))
		{
			BadgetData badgetData = ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.Data((int)rank.Info.EquipedBadget);
			string[] strs = badgetData.Image.Split(new char[] { ',' });
			if (strs.Length == 2)
			{
				sprite.spriteName = strs[0];
				sprite.MakePixelPerfect();
				sprite.transform.localScale = Vector3.one * 0.9f;
				sprite = go.transform.Find("Info/BadgetBack").GetComponent<UISprite>();
				sprite.gameObject.SetActive(true);
				sprite.spriteName = strs[1];
				sprite.MakePixelPerfect();
				sprite.transform.localScale = Vector3.one * 0.9f;
			}
			else
			{
				HayUtil.Debug.LogError("呼叫阿明，Image配错，ID：" + badgetData.ID);
			}
		}
		else
		{
			sprite.spriteName = "HuiZhangWeiYouZhuanTai";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = Vector3.one * 0.9f;
			sprite = go.transform.Find("Info/BadgetBack").GetComponent<UISprite>();
			sprite.gameObject.SetActive(true);
			sprite.spriteName = "XinXueYuan_Di";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = Vector3.one * 0.9f;
		}

		UILabel RoleLevelTitle = go.transform.Find("Info/RoleLevelTitle").GetComponent<UILabel>();
		RoleLevelTitle.text = _GetTextName(76019);
		UILabel RoleLevel = go.transform.Find("Info/RoleLevel").GetComponent<UILabel>();
		RoleLevel.text = rank.Info.Level.ToString();
		// Puts the level value just past the title's width so the two read as one line.
		RoleLevel.transform.localPosition = RoleLevelTitle.transform.localPosition + new Vector3((float)RoleLevelTitle.width, 0, 0);
		go.transform.Find("Info/RoleName").GetComponent<UILabel>().text = rank.Info.PlayerName;
		UILabel Vip = go.transform.Find("Vip/Label").GetComponent<UILabel>();
		Vip.text = string.Format(UICommon.ConvertVIPText(_GetTextName(291)), rank.Info.VipLv);

		GameObject heros = go.transform.Find("Heros").gameObject;
		heros.SetActive(true);
		List<GameObject> children = UnityAssisstant.GetChildren(heros, "Hero");
		// Slot i shows the player's i-th hero, or the placeholder Sprite once the player has fewer
		// heroes than slots.
		for (int i = 0; i < children.Count; i++) 
		{
			Transform item = children[i].transform.Find("P_UIRoleItemIcon"); ;
			if (i < rank.Info.HeroList.Count)
			{
				children[i].transform.Find("Sprite").gameObject.SetActive(false);
                StarUp starUp = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData((int)rank.Info.HeroList[i].Star);
                // Passes the slot's existing icon object, or null if it has none, along with scale
                // 0.65 and the star data for the hero's star level.
                item = UIItemTempleteFactory.CreateItemTemplete(
                    UICommon.GetConsumeItems(rank.Info.HeroList[i].TemplateId),
                    Vector3.one * 0.65f,
                    Vector3.zero,
                    children[i].transform,
                    starUp.Rank,
                    starUp.StarNum, false, string.Empty,
                    string.Empty,
                    string.Format(_GetTextName(94), rank.Info.HeroList[i].Level),
                                                              string.Empty, item == null ? null : item.gameObject).transform;
				// Turns off the icon's collider so the icon itself takes no clicks.
				item.GetComponent<BoxCollider>().enabled = false;
				item.gameObject.SetActive(true);
				Transform roleHead = children[i].transform.Find("RoleHead"); roleHead.gameObject.SetActive(true);
				HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(rank.Info.HeroList[i].TemplateId);
				roleHead.Find("Element").GetComponent<UISprite>().spriteName = UICommon.GetHeroElementSpr(heroStruct.ElementType);
				roleHead.Find("Type").GetComponent<UISprite>().spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)heroStruct.DefinitionType);
			}
			else
			{
				children[i].transform.Find("Sprite").gameObject.SetActive(true);
				children[i].transform.Find("RoleHead").gameObject.SetActive(false);
				if (item != null) item.gameObject.SetActive(false);
			}
		}

		go.transform.Find("MostPowerHero").gameObject.SetActive(false);
		UILabel RoleInfoTitle = go.transform.Find("Info/RoleInfoTitle").GetComponent<UILabel>();
		UILabel RoleInfoValue = go.transform.Find("Info/RoleInfoValue").GetComponent<UILabel>();
		// The right-hand figure depends on the board. Level and power show fight power, while
		// arena and strong show the entry's Value under text 76018. Ladder shows Value under text
		// 76010.
		switch (_curType)
		{
			case RankType.RANK_LEVEL:
			case RankType.RANK_POWER:
			case RankType.RANK_BEAST:
				RoleInfoTitle.text = _GetTextName(76006);
				RoleInfoValue.text = UICommon.GetFightValueStr(rank.Info.FightPower, UICommon.ValType.Text);
				break;
			case RankType.RANK_ARENA:
			case RankType.RANK_STRONG:
				RoleInfoTitle.text = _GetTextName(76018);
				RoleInfoValue.text = UICommon.GetFightValueStr(rank.Value, UICommon.ValType.Text);
				break;
            case RankType.RANK_LADDER:
                RoleInfoTitle.text = _GetTextName(76010);
                RoleInfoValue.text = UICommon.GetFightValueStr(rank.Value, UICommon.ValType.Text);
                break;
		}
		RoleInfoValue.transform.localPosition = RoleInfoTitle.transform.localPosition + new Vector3(RoleInfoTitle.width, 0, 0);
	}

	/// <summary>
	/// The list index is read from the part of the row's name after the first underscore. For
	/// example, a name ending in "_7" picks entry 7. This assumes rows are named with their data
	/// index.
	/// </summary>
	private void _RankInfoOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		switch (_curType)
		{
			// On the hero board any entry, the local player's included, opens that hero's detail.
			case RankType.RANK_HERO:
				HeroRank heros = _heroRankList.List[System.Convert.ToInt32(go.name.Split(new char[] { '_' })[1])];
				PlayerClientCellInvoker.ShowHeroDetail(Player.LocalPlayer, heros.PlayerInfo.PlayerID, heros.Info.TemplateId);
				break;
			case RankType.RANK_BEAST:
                PlayerBeastRank beastRank = _beastRankList.List[System.Convert.ToInt32(go.name.Split(new char[] { '_' })[1])];
				// Clicking the local player's own entry does nothing.
				if (beastRank.Info.PlayerID == (long)Player.LocalPlayer.ID) return;
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerCheck);
				FriendBaseProperty friend = new FriendBaseProperty();
				friend.GuildName = string.Empty;
				friend.Info = new GlobalPlayerBriefProperty();
				friend.Info.Level = (uint)beastRank.Info.Level;
				friend.Info.Name = beastRank.Info.PlayerName;
				friend.Info.PlayerID = (ulong)beastRank.Info.PlayerID;
				friend.Info.Power = (uint)beastRank.Info.FightPower;
				friend.Info.ServantTemplateID = (uint)beastRank.Info.ShowID;
				friend.Info.VIP = (byte)beastRank.Info.VipLv;
				friend.Info.EquipedBadget = beastRank.Info.EquipedBadget;
				short texid = 202;
				if (_curType == RankType.RANK_ARENA) texid = 300;
				AllWndInstance.Instance.PlayerCheckWndInstance.Comp.SetData(friend, _GetController(), 301, texid);
				break;
			default:
				// The remaining boards read from the dictionary under the current type. That entry
				// exists because rows are only drawn from a cached reply.
				PlayerRank rank = _playerRankDic[_curType].List[System.Convert.ToInt32(go.name.Split(new char[] { '_' })[1])];
				if (rank.Info.PlayerID == (long)Player.LocalPlayer.ID) return;
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerCheck);
				friend = new FriendBaseProperty();
				friend.GuildName = string.Empty;
				friend.Info = new GlobalPlayerBriefProperty();
				friend.Info.Level = (uint)rank.Info.Level;
				friend.Info.Name = rank.Info.PlayerName;
				friend.Info.PlayerID = (ulong)rank.Info.PlayerID;
				friend.Info.Power = (uint)rank.Info.FightPower;
				friend.Info.ServantTemplateID = (uint)rank.Info.ShowID;
				friend.Info.VIP = (byte)rank.Info.VipLv;
				friend.Info.EquipedBadget = rank.Info.EquipedBadget;
				texid = 202;
				if (_curType == RankType.RANK_ARENA) texid = 300;
				AllWndInstance.Instance.PlayerCheckWndInstance.Comp.SetData(friend, _GetController(), 301, texid);
				break;
		}
	}

	private string _GetRankBack(int rank)
	{
		switch (rank)
		{
			case 1: return "DiYi";
			case 2: return "DiEr";
			case 3: return "DiSan";
			default: return "PuTongPaiMing";
		}
	}

	/// <summary>
	/// Hero rows hide the hero slots and show the MostPowerHero block instead. That block holds the
	/// hero's name, a name from BreakData looked up by the hero's Rank, its power and an icon. The
	/// rank index is found the same way as for player rows, but from _heroRankList.
	/// </summary>
	private void _SetHeroRank(GameObject go, HeroRank rank)
	{
		GameObject rankItem = go.transform.Find("Rank").gameObject;
		int index = _heroRankList.List.IndexOf(rank) + 1;
		UISprite Sprite = rankItem.transform.Find("Sprite").GetComponent<UISprite>();
		Sprite.spriteName = GetRankGoIcon(index);
		rankItem.transform.Find("Back").GetComponent<UISprite>().spriteName = GetRankBackIcon(index);
		UILabel RankLabel = rankItem.transform.Find("Label").GetComponent<UILabel>();
		RankLabel.text = index.ToString();

		HeroStruct hero = ViSealedDB<HeroStruct>.Data(rank.Info.TemplateId);

		UISprite sprite = go.transform.Find("Info/BadgetFront").GetComponent<UISprite>();
		if (ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData((int)rank.PlayerInfo.EquipedBadget))
		{
			BadgetData badgetData = ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.Data((int)rank.PlayerInfo.EquipedBadget);
			string[] strs = badgetData.Image.Split(new char[] { ',' });
			if (strs.Length == 2)
			{
				sprite.spriteName = strs[0];
				sprite.MakePixelPerfect();
				sprite.transform.localScale = Vector3.one * 0.9f;
				sprite = go.transform.Find("Info/BadgetBack").GetComponent<UISprite>();
				sprite.gameObject.SetActive(true);
				sprite.spriteName = strs[1];
				sprite.MakePixelPerfect();
				sprite.transform.localScale = Vector3.one * 0.9f;
			}
			else
			{
				HayUtil.Debug.LogError("呼叫阿明，Image配错，ID：" + badgetData.ID);
			}
		}
		else
		{
			sprite.spriteName = "HuiZhangWeiYouZhuanTai";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = Vector3.one * 0.9f;
			sprite = go.transform.Find("Info/BadgetBack").GetComponent<UISprite>();
			sprite.gameObject.SetActive(true);
			sprite.spriteName = "XinXueYuan_Di";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = Vector3.one * 0.9f;
		}

		UILabel RoleLevelTitle = go.transform.Find("Info/RoleLevelTitle").GetComponent<UILabel>();
		RoleLevelTitle.text = _GetTextName(76019);
		UILabel RoleLevel = go.transform.Find("Info/RoleLevel").GetComponent<UILabel>();
		RoleLevel.text = rank.Info.Level.ToString();
		RoleLevel.transform.localPosition = RoleLevelTitle.transform.localPosition + new Vector3((float)RoleLevelTitle.width, 0, 0);
		go.transform.Find("Info/RoleName").GetComponent<UILabel>().text = rank.PlayerInfo.PlayerName;
		UILabel Vip = go.transform.Find("Vip/Label").GetComponent<UILabel>();
		Vip.text = string.Format(UICommon.ConvertVIPText(_GetTextName(291)), rank.PlayerInfo.VipLv);

		// The row objects are shared between boards, so each fill must set the visibility of both
		// the Heros and the MostPowerHero blocks.
		go.transform.Find("Heros").gameObject.SetActive(false);
		UILabel RoleInfoTitle = go.transform.Find("Info/RoleInfoTitle").GetComponent<UILabel>();
		UILabel RoleInfoValue = go.transform.Find("Info/RoleInfoValue").GetComponent<UILabel>();
		RoleInfoTitle.text = _GetTextName(76006);
		RoleInfoValue.text = UICommon.GetFightValueStr(rank.PlayerInfo.FightPower, UICommon.ValType.Text);
		RoleInfoValue.transform.localPosition = RoleInfoTitle.transform.localPosition + new Vector3(RoleInfoTitle.width, 0, 0);

		GameObject mostPowerHero = go.transform.Find("MostPowerHero").gameObject;
		mostPowerHero.SetActive(true);
		mostPowerHero.transform.Find("HeroNameValue").GetComponent<UILabel>().text = UICommon.GetTextName(hero.NameID);
		UILabel HeroInfoValue = mostPowerHero.transform.Find("HeroInfoValue").GetComponent<UILabel>();
		BreakData temp = ViSealedXMLHashDB<BreakData, BreakDataCollect>.Data((int)rank.Info.Rank);
		HeroInfoValue.text = temp.Name;
		mostPowerHero.transform.Find("HeroFightValue").GetComponent<UILabel>().text = rank.Power.ToString();
		Transform item = mostPowerHero.transform.Find("Hero");
		Transform child = item.Find("P_UIRoleItemIcon");
        StarUp starUp = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData((int)rank.Info.Star);
        child = UIItemTempleteFactory.CreateItemTemplete(
                    UICommon.GetConsumeItems(rank.Info.TemplateId),
					Vector3.one * 0.65f,
                    Vector3.zero,
                    item,
                    starUp.Rank,
                    starUp.StarNum, false, string.Empty,
                    string.Empty,
                    string.Format(_GetTextName(94), rank.Info.Level),
                                                              string.Empty, child == null ? null : child.gameObject).transform;
		child.GetComponent<BoxCollider>().enabled = false;
		child.gameObject.SetActive(true);
		Transform roleHead = item.Find("RoleHead"); roleHead.gameObject.SetActive(true);
		roleHead.Find("Element").GetComponent<UISprite>().spriteName = UICommon.GetHeroElementSpr(hero.ElementType);
		roleHead.Find("Type").GetComponent<UISprite>().spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)hero.DefinitionType);
	}

	/// <summary>
	/// Beast rows follow the player-row layout, with the slots filled from BeastList.
	/// </summary>
	private void _SetBeastRank(GameObject go, PlayerBeastRank rank)
	{
		GameObject rankItem = go.transform.Find("Rank").gameObject;
		int index = _beastRankList.List.IndexOf(rank) + 1;
		UISprite Sprite = rankItem.transform.Find("Sprite").GetComponent<UISprite>();
		Sprite.spriteName = GetRankGoIcon(index);
        Sprite.MakePixelPerfect();
		rankItem.transform.Find("Back").GetComponent<UISprite>().spriteName = GetRankBackIcon(index);
		UILabel RankLabel = rankItem.transform.Find("Label").GetComponent<UILabel>();
		RankLabel.text = index.ToString();

		UISprite sprite = go.transform.Find("Info/BadgetFront").GetComponent<UISprite>();
		if (ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData((int)rank.Info.EquipedBadget))
		{
			BadgetData badgetData = ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.Data((int)rank.Info.EquipedBadget);
			string[] strs = badgetData.Image.Split(new char[] { ',' });
			if (strs.Length == 2)
			{
				sprite.spriteName = strs[0];
				sprite.MakePixelPerfect();
				sprite.transform.localScale = Vector3.one * 0.9f;
				sprite = go.transform.Find("Info/BadgetBack").GetComponent<UISprite>();
				sprite.gameObject.SetActive(true);
				sprite.spriteName = strs[1];
				sprite.MakePixelPerfect();
				sprite.transform.localScale = Vector3.one * 0.9f;
			}
			else
			{
				HayUtil.Debug.LogError("呼叫阿明，Image配错，ID：" + badgetData.ID);
			}
		}
		else
		{
			sprite.spriteName = "HuiZhangWeiYouZhuanTai";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = Vector3.one * 0.9f;
			sprite = go.transform.Find("Info/BadgetBack").GetComponent<UISprite>();
			sprite.gameObject.SetActive(true);
			sprite.spriteName = "XinXueYuan_Di";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = Vector3.one * 0.9f;
		}

		UILabel RoleLevelTitle = go.transform.Find("Info/RoleLevelTitle").GetComponent<UILabel>();
		RoleLevelTitle.text = _GetTextName(76019);
		UILabel RoleLevel = go.transform.Find("Info/RoleLevel").GetComponent<UILabel>();
		RoleLevel.text = rank.Info.Level.ToString();
		RoleLevel.transform.localPosition = RoleLevelTitle.transform.localPosition + new Vector3((float)RoleLevelTitle.width, 0, 0);
		go.transform.Find("Info/RoleName").GetComponent<UILabel>().text = rank.Info.PlayerName;
		UILabel Vip = go.transform.Find("Vip/Label").GetComponent<UILabel>();
		Vip.text = string.Format(UICommon.ConvertVIPText(_GetTextName(291)), rank.Info.VipLv);

		GameObject heros = go.transform.Find("Heros").gameObject;
		heros.SetActive(true);
		List<GameObject> children = UnityAssisstant.GetChildren(heros, "Hero");
		for (int i = 0; i < children.Count; i++)
		{
			Transform item = children[i].transform.Find("P_UIRoleItemIcon");
			if (i < rank.BeastList.Count)
			{
				children[i].transform.Find("Sprite").gameObject.SetActive(false);
				// Star data comes from the beast's star level. The icon's rank argument is that
				// data's Type plus one, and the icon image comes from the monster id of the
				// beast's template.
				DominateBeastStarUpData beastStarData = UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(rank.BeastList[i].StarLevel);
                item = UIItemTempleteFactory.CreateItemTemplete(
					UICommon.GetConsumeItems(ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.GetData(rank.BeastList[i].TemplateID).MonsterID, 105),
                    Vector3.one * 0.65f,
                    Vector3.zero,
                    children[i].transform,
                    beastStarData.Type + 1,
                    beastStarData.Star, false, string.Empty,
                    string.Empty,
                    string.Format(_GetTextName(94), rank.BeastList[i].Level),
                                                              string.Empty, item == null ? null : item.gameObject).transform;
				item.GetComponent<BoxCollider>().enabled = false;
				item.gameObject.SetActive(true);
				// Beasts have no element or class badge, so RoleHead stays hidden even for filled
				// slots.
				Transform roleHead = children[i].transform.Find("RoleHead"); roleHead.gameObject.SetActive(false);
			}
			else
			{
				children[i].transform.Find("Sprite").gameObject.SetActive(true);
				children[i].transform.Find("RoleHead").gameObject.SetActive(false);
				if (item != null) item.gameObject.SetActive(false);
			}
		}

		go.transform.Find("MostPowerHero").gameObject.SetActive(false);
		UILabel RoleInfoTitle = go.transform.Find("Info/RoleInfoTitle").GetComponent<UILabel>();
		UILabel RoleInfoValue = go.transform.Find("Info/RoleInfoValue").GetComponent<UILabel>();
		// The beast board shows the entry's Value under text 76004 rather than fight power.
		RoleInfoTitle.text = _GetTextName(76004);
		RoleInfoValue.text = UICommon.GetFightValueStr(rank.Value, UICommon.ValType.Text);
		RoleInfoValue.transform.localPosition = RoleInfoTitle.transform.localPosition + new Vector3(RoleInfoTitle.width, 0, 0);
	}

	private void _SetStars(List<GameObject> stars, int star, int rank)
	{
		for (int i = 0; i < stars.Count; i++)
		{
			stars[i].transform.localPosition = new Vector3(-60 + i * 30, 0, 0);
			if (i + 1 <= star)
			{
				stars[i].SetActive(true);
				stars[i].GetComponent<UISprite>().spriteName = UICommon.GetStarName(rank);
				stars[i].transform.localPosition += new Vector3((5 - star) * 15, 0, 0);
			}
			else
			{
				stars[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Returns a special frame sprite for ranks 1, 2 and 3 and a shared one for every other rank.
	/// An entry missing from its list gives index 0 and so also gets the shared frame.
	/// </summary>
	private string GetRankGoIcon(int index)
	{
		string icon = "HuiKuang";
		switch (index)
		{
			case 1: icon = "JinKuang"; break;
			case 2: icon = "YinKuang"; break;
			case 3: icon = "TongKuang"; break;
			default: break;
		}
		return icon;
	}

	/// <summary>
	/// Works like GetRankGoIcon, but picks the flag sprite behind the rank number.
	/// </summary>
	private string GetRankBackIcon(int index)
	{
		string icon = "QiZi_4";
		switch (index)
		{
			case 1: icon = "QiZi_1"; break;
			case 2: icon = "QiZi_2"; break;
			case 3: icon = "QiZi_3"; break;
			default: break;
		}
		return icon;
	}
}
