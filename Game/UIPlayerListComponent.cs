/*
 * Drives a scrollable list of player rows for three list kinds: Type_Around, Type_Recommend and
 * Type_Invite. SetData takes the incoming players, or for Type_Invite rebuilds them from the local
 * player's online friends. It then sorts them by level and then ID, and hands them to listPanel,
 * whose row callback fills each row and wires its click handlers. Row buttons and the bottom
 * buttons send friend requests or list requests through PlayerClientCellInvoker. The apply-list
 * and blacklist callbacks attached in AddEventListener redraw the panel when that data changes.
 * _friendAgreeDic holds a per-friend state only for Type_Invite, and SetFriendAgreeDic lets other
 * code change it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPlayerListComponent : BaseSubPanelComp {
	//back btn
	public GameObject backBtn;

	//banner
	public UILabel title;

	//bottom btn
	public GameObject refreshBtn;
	public GameObject applyBtn;

	//list panel
	public UIDragPanelOptimise listPanel;
	public UILabel friendNum;
	public UIAtlas atlas;
	public UIAtlas greyAtlas;

	/// <summary>
	/// Rows shown in the panel, in sorted order; replaced by SetData and shrunk when the last
	/// checked player ends up on the blacklist.
	/// </summary>
	private List<FriendBaseProperty> _data;
	private PlayerListType _type;

	/// <summary>
	/// Last row whose body was clicked, recorded even for the local player's own row; the blacklist
	/// callback reads this entry.
	/// </summary>
	private FriendBaseProperty _curCheckPlayer;

	/// <summary>
	/// State per friend PlayerID: 0 is the clickable state, clicking moves it to 1, and other
	/// values such as -1 come only through SetFriendAgreeDic. Built only for Type_Invite, and only
	/// read on that path.
	/// </summary>
	private Dictionary<ulong, int> _friendAgreeDic;

	/// <summary>
	/// Subscription handles attached in AddEventListener and ended in RemoveEventListener, so the
	/// list callbacks stop redrawing once the panel's listeners are removed.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, object> _FriendApplyListRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _FriendBlackListRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();
	
	public override void Show() {
		base.Show();		
		// Keeps the friend window's title in step when this panel appears over it.
		if (AllWndInstance.Instance.FriendWndInstance.IsOpen()) {
			AllWndInstance.Instance.FriendWndInstance.Comp.RefreshTitle();
		}
	}

	public override void Hide() {
		base.Hide();
	}

	public override void AddReference() {
		base.AddReference ();
		
		listPanel.DragEffect = UIDragPanelOptimise.DragEffectType.Momentum;

		Transform gc=listPanel.transform.Find("gc");
		UIGridContainer container=gc.GetComponent<UIGridContainer>();
		container.PerCount=2;

		Transform btnText=refreshBtn.transform.Find("Label");
		UILabel btnTextLabel=btnText.GetComponent<UILabel>();
		btnTextLabel.text=_GetTextName(15267);

		Transform btnText1=applyBtn.transform.Find("Label");
		UILabel btnTextLabel1=btnText1.GetComponent<UILabel>();
		btnTextLabel1.text=_GetTextName(75031);
	}

	public override void AddEventListener()
	{
		base.AddEventListener();

		UIEventListener.Get(backBtn).onClick=_BackBtnOnClick;

		// A click on the Shader backdrop closes the panel just as the back button does.
		UIEventListener.Get(transform.Find("Shader").gameObject).onClick=_BackBtnOnClick;

		UIEventListener.Get(refreshBtn).onClick=_RefreshBtnOnClick;
		UIEventListener.Get(applyBtn).onClick=_ApplyBtnOnClick;

		// Each apply-list change redraws every row so the button states follow new requests.
		Player.LocalPlayer.Property.FriendApplyList.CallbackList.Attach(_FriendApplyListRefreshCallback, _OnFriendApplyListRefreshCallBack);
		Player.LocalPlayer.Property.FriendBlackList.CallbackList.Attach(_FriendBlackListRefreshCallback,_OnFriendBlackListRefreshCallBack);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener ();
		
		_FriendApplyListRefreshCallback.End();
		_FriendBlackListRefreshCallback.End();
	}

	private void _BackBtnOnClick(GameObject go) {
		SoundManager.Instance.PlayBtnScrollCloseSound();
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerList, true);
	}

	public void SetTitle(string str) {
		title.text=str;
	}

	/// <summary>
	/// PlayerListWnd.playerListType must be set before this call, since the list kind is read from
	/// there.
	/// </summary>
	public void SetData(List<FriendBaseProperty> data) {
		_data=data;
		// applyAll stays true unless some incoming player is missing from the apply list, so an
		// empty list also shows the notice. For Type_Invite this check runs on the passed data
		// before _data is replaced.
		bool applyAll=true;
		for (int i=0;i<_data.Count;i++) {
			var applyList=Player.LocalPlayer.Property.FriendApplyList.Array;
			var item=_data[i];
			if (!applyList.ContainsKey(new ViStreamUInt64(item.Info.PlayerID))) {
				applyAll=false;
				break;
			}
		}
		
		if (applyAll) {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(75038));
		}

		_type=AllWndInstance.Instance.PlayerListWndInstance.playerListType;
		switch (_type) {
			case PlayerListType.Type_Around:
				title.text=_GetTextName(75029);
				break;
			case PlayerListType.Type_Recommend:
				title.text=_GetTextName(75030);
				break;
			case PlayerListType.Type_Invite: {
				// The passed list is discarded and rebuilt from friends whose OffLineTime is 0.
				// The refresh and apply buttons are hidden, and the count label shows how many
				// friends were kept.
				_data=new List<FriendBaseProperty>();
				var iter=Player.LocalPlayer.Property.FriendList.Array.GetEnumerator();
				while (iter.MoveNext()) {
					var item=iter.Current;
					bool isonlive = item.Value.Property.Info.OffLineTime.Value == 0;
					if (isonlive) {
						var playerInfo=(FriendBaseProperty)item.Value.Property;
						_data.Add(playerInfo);
					}
				}
				title.text=_GetTextName(75032);
				refreshBtn.SetActive(false);
				applyBtn.SetActive(false);
				friendNum.gameObject.SetActive(true);
				friendNum.text=string.Format(_GetTextName(75033),_data.Count);

				// Every kept friend starts in state 0, so each row first shows the clickable
				// button.
				_friendAgreeDic=new Dictionary<ulong, int>();
				for (int i=0;i<_data.Count;i++) {
					var item=_data[i];
					_friendAgreeDic[item.Info.PlayerID]=0;
				}
			}
				break;
		}

		// Sorting happens in place on _data, which for Type_Around and Type_Recommend is the
		// caller's own list.
		_data.Sort(_Compare);

		listPanel.Begin(_data, _OnRefreshPlayerListCallback);
	}

	/// <summary>
	/// Higher levels come first and ties go by ascending PlayerID. For example, l at level 30 and r
	/// at level 25 give r-l = -5, so the level-30 player sorts ahead.
	/// </summary>
	private int _Compare(FriendBaseProperty l,FriendBaseProperty r) {
		if (l.Info.Level==r.Info.Level) {
			return (int)(l.Info.PlayerID-r.Info.PlayerID);
		}
		return (int)(r.Info.Level-l.Info.Level);
	}

	/// <summary>
	/// Row callback for listPanel: binds dataElement to the row's FriendData so the click handlers
	/// can find the player again. It then fills the photo, level, offline time, VIP, name, power,
	/// guild and action button, reusing an existing FriendData and icon when present.
	/// </summary>
	protected void _OnRefreshPlayerListCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go,object dataElement) {
		FriendBaseProperty _player=(FriendBaseProperty)dataElement;
		var script=go.GetComponent<FriendData>();
		if (script==null) {
			script=go.AddComponent<FriendData>();
		}
		script.PlayerProperty=_player;
		bool isonlive = _player.Info.OffLineTime == 0;
		
		GameObject photo=go.transform.Find("Photo").gameObject;
		
		UIEventListener.Get(go).onClick=_PlayerCheckBtnOnClick;
		
		Transform photoIcon = photo.transform.Find("P_UIRoleItemIcon");
		// The existing icon, if any, is passed back to the factory on each redraw, and its
		// collider is disabled so the icon does not take the row's clicks.
		photoIcon = UIItemTempleteFactory.CreateItemTemplete(
			UICommon.GetConsumeItems((int)_player.Info.ServantTemplateID),
			Vector3.one * 0.72f,
			Vector3.zero,
			photo.transform,
			7,
			0,
			false,string.Empty, string.Empty, string.Empty, string.Empty,
			photoIcon == null ? null : photoIcon.gameObject).transform;
		photoIcon.GetComponent<BoxCollider>().enabled=false;
		
		UILabel lvLabel=photo.transform.Find("Level").GetComponent<UILabel>();
		lvLabel.text=string.Format(_GetTextName(94),_player.Info.Level);
		
		UILabel time=go.transform.Find("Time").GetComponent<UILabel>();
		time.gameObject.SetActive(!isonlive);
		// Online players get the normal shader, frame and atlas; offline players get the greyed
		// versions plus a time-since-offline label.
		if (isonlive) {
			UIItemTempleteFactory.GetTexture(photoIcon).shader=Shader.Find ("Unlit/Transparent Colored");
			UIItemTempleteFactory.ResetFrame(photoIcon.gameObject);
			lvLabel.color=UICommon.White;
			lvLabel.transform.Find("Sprite").GetComponent<UISprite>().atlas=atlas;
		} else  {
			UIItemTempleteFactory.GetTexture(photoIcon).shader=Shader.Find ("Unlit/Transparent Greyed");
			UIItemTempleteFactory.SetFrameGrey(photoIcon.gameObject);
			lvLabel.color=UICommon.Grey;
			lvLabel.transform.Find("Sprite").GetComponent<UISprite>().atlas=greyAtlas;
			
			// Elapsed time is shown in its largest nonzero unit: 0 d 0 h gives minutes, raised to
			// at least 1 (0 d 0 h 0 m shows 1); 0 d 5 h shows hours; 2 d shows days. Replace turns
			// literal backslash-n sequences in the text into line breaks.
			var offlinetime = ViTimerInstance.SeverTime - _player.Info.OffLineTime;
			int day;
			int hour;
			int min;
			int sec;
			ViTickCount.GetTime(offlinetime, out day, out hour, out min, out sec);
			if (day == 0 && hour == 0) {
				if (min == 0) {
					min = 1;
				}
				
				time.text=string.Format(_GetTextName(75000),min).Replace("\\n","\n");
			} else if (day == 0) {
				time.text=string.Format(_GetTextName(75001),hour).Replace("\\n","\n");
			} else  {
				time.text=string.Format(_GetTextName(75002),day).Replace("\\n","\n");
			}
		}
		
		UILabel vipLabel=go.transform.Find("Vip/Label").GetComponent<UILabel>();
		vipLabel.text=UICommon.ConvertVIPText("VIP");
		
		UILabel vipNumLabel=go.transform.Find("Vip/Num").GetComponent<UILabel>();
		vipNumLabel.text=_player.Info.VIP.ToString();
		
		// Moves the VIP label left of the number by the number's width less 3. For example, a
		// number at x 50 with width 20 puts the label at 33.
		vipLabel.transform.localPosition = new Vector3(vipNumLabel.transform.localPosition.x - vipNumLabel.width +3, vipLabel.transform.localPosition.y, 0);
		
		UILabel nameLabel = go.transform.Find("Info/Name").GetComponent<UILabel>();
		nameLabel.text = _player.Info.Name;
		
		UILabel forceLabel=go.transform.Find("Info/Force").GetComponent<UILabel>();
		forceLabel.text=_GetTextName(77263);
		
		UILabel forceNumLabel=go.transform.Find("Info/ForceValue").GetComponent<UILabel>();
		forceNumLabel.text=_player.Info.Power.ToString();
		
		UILabel groupLabel=go.transform.Find("Info/Group").GetComponent<UILabel>();
		groupLabel.text=_GetTextName(77264);
		
		UILabel groupNameLabel=go.transform.Find("Info/GroupName").GetComponent<UILabel>();
		// An empty guild name shows a fallback text instead.
		groupNameLabel.text=_player.GuildName==string.Empty?_GetTextName(75041):_player.GuildName;
		
		GameObject _funcBtn=go.transform.Find("FuncBtn").gameObject;
		UIEventListener.Get(_funcBtn).onClick=_FuncBtnOnClick;
		
		UILabel _info=_funcBtn.transform.Find("Label").GetComponent<UILabel>();
		UISprite _background=_funcBtn.transform.Find("Background").GetComponent<UISprite>();
		
		// For Type_Around and Type_Recommend the button is active only when the player is neither
		// in the apply list nor a friend. For Type_Invite it follows _friendAgreeDic, whose
		// indexer throws for an ID not seeded in SetData.
		switch (_type) {
			case PlayerListType.Type_Around:
			case PlayerListType.Type_Recommend:
				if (!Player.LocalPlayer.Property.FriendApplyList.Array.ContainsKey(new ViStreamUInt64(_player.Info.PlayerID))
				    && !Player.LocalPlayer.Property.FriendList.Array.ContainsKey(new ViStreamUInt64(_player.Info.PlayerID))) {
					_info.text=_GetTextName(15317);
					UICommon.SetLabEffectByType(_info, LabType.Button);
					_background.spriteName="LingQuAnNiu";
				} else {
					_info.text=_GetTextName(15318);
					UICommon.SetLabEffectByType(_info, LabType.GreyButton);
					_background.spriteName="AnNiuHui";
				}
				break;
			case PlayerListType.Type_Invite:
				switch (_friendAgreeDic[_player.Info.PlayerID]) {
					case 1:
						_info.text=_GetTextName(75034);
						UICommon.SetLabEffectByType(_info, LabType.GreyButton);
						_background.spriteName="AnNiuHui";
						break;
					case 0:
						_info.text=_GetTextName(75035);
						UICommon.SetLabEffectByType(_info, LabType.Button);
						_background.spriteName="LingQuAnNiu";
						break;
					case -1:
						_info.text=_GetTextName(75036);
						UICommon.SetLabEffectByType(_info, LabType.GreyButton);
						_background.spriteName="AnNiuHui";
						break;
				}
				break;
		}
	}

	/// <summary>
	/// Records the clicked player, then opens the player check window unless the row is the local
	/// player's own.
	/// </summary>
	private void _PlayerCheckBtnOnClick(GameObject go) {
		var playerProperty=go.GetComponent<FriendData>().PlayerProperty;
		_curCheckPlayer=playerProperty;
		if (playerProperty.Info.PlayerID==Player.LocalPlayer.ID) {
			return;
		}
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerCheck);
		AllWndInstance.Instance.PlayerCheckWndInstance.Comp.SetData(playerProperty, _GetController(), 301, 202); // the view and form types the friend list (UIFriendComponent) sends
	}

	/// <summary>
	/// The row's FriendData sits on FuncBtn's parent. For Type_Around and Type_Recommend, a one-ID
	/// request is sent unless the ID is already in the apply list; otherwise a notice is shown.
	/// </summary>
	private void _FuncBtnOnClick(GameObject go) {
		var parent=go.transform.parent;
		var playerData=parent.GetComponent<FriendData>();
		var id=playerData.PlayerProperty.Info.PlayerID;
		switch (_type) {
			case PlayerListType.Type_Around:
			case PlayerListType.Type_Recommend:
				if (!Player.LocalPlayer.Property.FriendApplyList.Array.ContainsKey(new ViStreamUInt64(id))) {
					SoundManager.Instance.PlayBtnScrollOpenSound();
					var localplayer=Player.LocalPlayer;
					var sendList=new List<ulong>();
					sendList.Add(id);
					PlayerClientCellInvoker.FriendApply(localplayer, sendList);
				} else {
					SoundManager.Instance.PlayButtonClickSound();
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(15318));
				}
				break;
			case PlayerListType.Type_Invite:
				// State 0 moves to 1 and the rows are redrawn so the button turns grey. States 1
				// and -1 only show their notice, and any other value does nothing.
				if (_friendAgreeDic[id]==0) {
					SoundManager.Instance.PlayBtnScrollOpenSound();
					_friendAgreeDic[id]=1;
					listPanel.Begin(_data, _OnRefreshPlayerListCallback);
				} else if (_friendAgreeDic[id]==1) {
					SoundManager.Instance.PlayButtonClickSound();
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(75034));
				} else if (_friendAgreeDic[id]==-1) {
					SoundManager.Instance.PlayButtonClickSound();
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(75036));
				}
				break;
		}
	}

	/// <summary>
	/// Requires _friendAgreeDic to have been built by a Type_Invite SetData; setting any key
	/// redraws all rows.
	/// </summary>
	public void SetFriendAgreeDic(ulong id,int state) {
		_friendAgreeDic[id]=state;
		listPanel.Begin(_data, _OnRefreshPlayerListCallback);
	}
	
	private void _RefreshBtnOnClick(GameObject go) {
		SoundManager.Instance.PlayBtnScrollCloseSound();
		// Type_Invite sends no request here; its refresh button is hidden in SetData.
		switch (_type) {
			case PlayerListType.Type_Around:
				PlayerClientCellInvoker.FriendFriendList(Player.LocalPlayer,2);
				break;
			case PlayerListType.Type_Recommend:
				PlayerClientCellInvoker.FriendFriendList(Player.LocalPlayer,1);
				break;
		}
	}

	/// <summary>
	/// Sends one request covering every listed player not yet in the apply list, and nothing when
	/// all of them are already there.
	/// </summary>
	private void _ApplyBtnOnClick(GameObject go) {
		var sendList=new List<ulong>();
		for (int i=0;i<_data.Count;i++) {
			var applyList=Player.LocalPlayer.Property.FriendApplyList.Array;
			var item=_data[i];
			if (!applyList.ContainsKey(new ViStreamUInt64(item.Info.PlayerID))) {
				sendList.Add(_data[i].Info.PlayerID);
			}
		}
		if (sendList.Count != 0) {
			SoundManager.Instance.PlayBtnScrollOpenSound();
			var localplayer=Player.LocalPlayer;
			PlayerClientCellInvoker.FriendApply(localplayer, sendList);
		}
	}

	private void _OnFriendApplyListRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		listPanel.Begin(_data, _OnRefreshPlayerListCallback);
	}
	
	/// <summary>
	/// Only _curCheckPlayer is checked, so a blacklist change removes a row only when the last
	/// checked player is now on the blacklist.
	/// </summary>
	private void _OnFriendBlackListRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		var isInBlack=Player.LocalPlayer.Property.FriendBlackList.Array.ContainsKey(new ViStreamUInt64(_curCheckPlayer.Info.PlayerID));
		if (isInBlack) {
			_data.Remove(_curCheckPlayer);
			listPanel.Begin(_data, _OnRefreshPlayerListCallback);
		}
	}

	/// <summary>
	/// Invoke with delay 0 runs the check later rather than in this call. If the Shader texture is
	/// still unset, the object is turned off and on again, which reruns its enable handling.
	/// </summary>
	public void RefreshShader() {
		Invoke("_RefreshShader",0);
	}

	private void _RefreshShader() {
		GameObject shader=transform.Find("Shader").gameObject;
		Texture tex=shader.GetComponent<UITexture>().mainTexture;
		if (tex==null) {
			shader.SetActive(false);
			shader.SetActive(true);
		}
	}
}
