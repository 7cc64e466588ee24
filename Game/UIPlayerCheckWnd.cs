/*
 * Shows a pop-up card for another player from a FriendBaseProperty and lets the local player chat,
 * request details, send a friend request, delete a friend or use the shield button. The window
 * controller finds or adds the component under its Anchors child and registers it as a sub panel,
 * and SetData must then be called to store the player and fill the card through _Refresh. _Refresh
 * sorts the player into friend, blacklisted or neither by looking up the local player's lists, and
 * that choice sets the button texts and what each click sends. Handlers attached to the friend,
 * apply and black lists re-run _Refresh for certain membership changes, and the handles are ended
 * when listeners are removed.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using WndModuleDefine;

public class UIPlayerCheckComponent : BaseSubPanelComp
{
    public GameObject backBtn;
    public UILabel title;
    public GameObject photo;
    public UILabel vip;
    public UILabel vipLabel;
    public UILabel level;
    public UISprite badget;
    public UILabel name;
    public UILabel force;
    public UILabel forceValue;
    public UILabel group;
    public UILabel groupName;
    
    public UILabel ID;
    public UILabel playerId;
    
    public GameObject chatBtn;
    public GameObject checkBtn;
    public GameObject shieldBtn;
    public GameObject funcBtn;

    /// <summary>
    /// Relation of the shown player to the local player, set only by _Refresh; it stays Type_None
    /// until the first refresh.
    /// </summary>
    private enum PlayerType
    {
        Type_None,
        Type_Friend,
        Type_Black,
    }
    
    private IntercationType _checkType = IntercationType.BATTLE_ARENA_DEFENCE;
    private FriendBaseProperty _data;
    private ViewController _viewController;

    /// <summary>
    /// Subscription handles for the three lists: AddEventListener attaches each one and
    /// RemoveEventListener calls End on each, so the two calls should stay paired.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _FriendListRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _FriendApplyListRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _FriendBlackListRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private PlayerType _type;
    /// <summary>
    /// Both values are kept only to be passed unchanged to ShowOtherDetail by the check button;
    /// they are zero until SetData.
    /// </summary>
    private Int16 _ViewType = 0;
    private Int16 _FormType = 0;
    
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
    }
    
    public override void AddEventListener()
    {
        base.AddEventListener();

        // The back button and the child named Shader both close the card through the same handler.
        UIEventListener.Get(backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(transform.Find("Shader").gameObject).onClick = _BackBtnOnClick;
        UIEventListener.Get(chatBtn).onClick = _ChatBtnOnClick;
        UIEventListener.Get(checkBtn).onClick = _CheckBtnOnClick;
        UIEventListener.Get(shieldBtn).onClick = _ShieldBtnOnClick;
        UIEventListener.Get(funcBtn).onClick = _FuncBtnOnClick;
        // The list handlers read _type and _data, so SetData is expected to run before list events
        // arrive.
        Player.LocalPlayer.Property.FriendList.CallbackList.Attach(_FriendListRefreshCallback, _OnFriendListRefreshCallBack);
        Player.LocalPlayer.Property.FriendApplyList.CallbackList.Attach(_FriendApplyListRefreshCallback, _OnFriendApplyListRefreshCallBack);
        Player.LocalPlayer.Property.FriendBlackList.CallbackList.Attach(_FriendBlackListRefreshCallback, _OnFriendBlackListRefreshCallBack);
    }
    
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _FriendListRefreshCallback.End();
        _FriendApplyListRefreshCallback.End();
        _FriendBlackListRefreshCallback.End();
    }
    
    /// <summary>
    /// Closes this resident window by its module id, then refreshes the player list window's shader
    /// if that window is open. Other handlers call it with null, and go is never read.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WNDMODULE.WND_PlayerCheck, true);
        if (AllWndInstance.Instance.PlayerListWndInstance.IsOpen())
        {
            AllWndInstance.Instance.PlayerListWndInstance.Comp.RefreshShader();
        }
    }
    
    /// <summary>
    /// Stores the player and the controller later used to switch to the detail window, then redraws
    /// the whole card.
    /// </summary>
    public void SetData(FriendBaseProperty data, ViewController controller, Int16 ViewType, Int16 FormType)
    {
        _data = data;
        _viewController = controller;
        _ViewType = ViewType;
        _FormType = FormType;
        
        _Refresh();
    }
    
    private void _Refresh()
    {
        ConsumeItems item = UICommon.GetConsumeItems((int)(_data.Info.ServantTemplateID), 102, 0, string.Empty);
        UIItemTempleteFactory.CreateItemTemplete(item, Vector3.one * 0.72f, Vector3.zero, photo.transform, 7);

        vip.text = UICommon.ConvertVIPText("VIP");
        vipLabel.text = _data.Info.VIP.ToString();
        // Shifts the tag and the number by half of each other's width, each pulled in by 3 units;
        // for example, with a number 20 wide and a tag 30 wide, the tag goes to x = -7 and the
        // number to x = 12.
        vip.transform.localPosition = new Vector3(-vipLabel.width / 2 + 3, vip.transform.localPosition.y, 0);
        vipLabel.transform.localPosition = new Vector3(vip.width / 2 - 3, vipLabel.transform.localPosition.y, 0);
        level.text = string.Format(_GetTextName(94), _data.Info.Level);
        // A badge id found in the badge table shows the first comma-separated entry of its Image;
        // any other id shows a fixed sprite instead. Both paths make the badge visible at 0.8
        // scale.
        if (ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData((int)_data.Info.EquipedBadget))
        {
            BadgetData badge = ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.Data((int)_data.Info.EquipedBadget);
            badget.gameObject.SetActive(true);
            badget.spriteName = badge.Image.Split(',')[0];
            badget.MakePixelPerfect();
            badget.transform.localScale = Vector3.one * 0.8f;
        }
        else
        {
            badget.gameObject.SetActive(true);
            badget.spriteName = "HuiZhangWeiYouZhuanTai";
            badget.MakePixelPerfect();
            badget.transform.localScale = Vector3.one * 0.8f;
        }
        name.text = _data.Info.Name;

        force.text = _GetTextName(497);
        forceValue.text = UICommon.GetFightValueStr(_data.Info.Power, UICommon.ValType.Text);
        group.text = _GetTextName(75003);
        // An empty guild name is replaced by a localized placeholder text.
        groupName.text = _data.GuildName == string.Empty ? _GetTextName(75041) : _data.GuildName;
        ID.text = _GetTextName(75004);
        playerId.text = Player.GetShowPlayerID(_data.Info.PlayerID).ToString();

        chatBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(191);
        checkBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(15034);
        // The friend list is checked before the black list, so an id found in both is treated as a
        // friend. A friend gets a greyed shield button, a blacklisted player gets a greyed
        // function button, and anyone else only gets new texts.
        if (Player.LocalPlayer.Property.FriendList.Array.ContainsKey(new ViStreamUInt64(_data.Info.PlayerID)))
        {
            _type = PlayerType.Type_Friend;
            funcBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(75024);
            UILabel var = shieldBtn.transform.Find("Label").GetComponent<UILabel>();
            var.text = _GetTextName(80076);
            UICommon.SetLabEffectByType(var, LabType.GreyButton);
            shieldBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuHui";
        }
        else if (Player.LocalPlayer.Property.FriendBlackList.Array.ContainsKey(new ViStreamUInt64(_data.Info.PlayerID)))
        {
            _type = PlayerType.Type_Black;
            UILabel var = funcBtn.transform.Find("Label").GetComponent<UILabel>();
            var.text = _GetTextName(75020);
            UICommon.SetLabEffectByType(var, LabType.GreyButton);
            funcBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuHui";
            shieldBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(75007);
        }
        else
        {
            _type = PlayerType.Type_None;
            funcBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(75020);
            shieldBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(80076);
        }
    }

    private void _ChatBtnOnClick(GameObject go)  // 跳到对应聊天界面
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        _GetController().OpenChild(WNDMODULE.WND_ChatMain);
        // The chat window is opened through the controller before its component receives the
        // target's id and name; the card then closes.
        AllWndInstance.Instance.ChatMainWndIns.Comp.SetPrivateOtherData((long)_data.Info.PlayerID, _data.Info.Name);
        _BackBtnOnClick(null);
    }

    private void _CheckBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Only sends the request; nothing in this method opens a window.
        PlayerClientCellInvoker.ShowOtherDetail(Player.LocalPlayer, _data.Info.PlayerID, _ViewType, _FormType);
    }
    
    /// <summary>
    /// Loads the other player's heroes into the hero data manager, switches the stored controller
    /// to the detail window and hides this panel. The delegate handed to that window shows this
    /// panel again, and _viewController must already be set by SetData.
    /// </summary>
    public void OpenOtherPlayerInfoWnd(OtherDetailProperty data)
    {
        SoundManager.Instance.PlayButtonClickSound();
        UIDataMgr.Ins.HeroDataMgr.SetOtherPlayerHeroList(data);
        _viewController.SwitchToChild(WNDMODULE.WND_OtherPlayerInfoMain);
        AllWndInstance.Instance.OtherPlayerInfoMainIns.Comp.SetData(delegate ()
        {
            this.gameObject.SetActive(true);
        });
        this.gameObject.SetActive(false);
    }

    private void _ShieldBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Both confirmed branches send FriendBlackList with a process type chosen by _type (1 when
        // blacklisted, 2 when neither) and then close the card. A friend sends nothing and only
        // gets a notice.
        if (_type == PlayerType.Type_Black)
        {
            UICommon.ShowMessageBox(string.Format(_GetTextName(75028), _data.Info.Name), delegate()
            {
                FriendProcessProperty property = new FriendProcessProperty();
                property.TargetPlayerID = (long)_data.Info.PlayerID;
                property.ProcessType = (int)1;
                PlayerClientCellInvoker.FriendBlackList(Player.LocalPlayer, property);
                
                _BackBtnOnClick(null);
            });
        }
        else if (_type == PlayerType.Type_None)
        {
            UICommon.ShowMessageBox(string.Format(_GetTextName(75039), _data.Info.Name), delegate()
            {
                FriendProcessProperty property = new FriendProcessProperty();
                property.TargetPlayerID = (long)_data.Info.PlayerID;
                property.ProcessType = (int)2;
                PlayerClientCellInvoker.FriendBlackList(Player.LocalPlayer, property);
                
                _BackBtnOnClick(null);
            });
        }
        else if (_type == PlayerType.Type_Friend)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(75025));
        }
    }
    
    private void _FuncBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // For a friend, a confirmation deletes the friend, closes the card and flags an open
        // friend window for refresh. For a player on neither list, a request for this single id is
        // sent at once without confirmation. For a blacklisted player, only a notice is shown.
        if (_type == PlayerType.Type_Friend)
        {
            UICommon.ShowMessageBox(string.Format(_GetTextName(75027), _data.Info.Name), delegate()
            {
                PlayerClientCellInvoker.FriendDelFriend(Player.LocalPlayer, _data.Info.PlayerID);
                
                _BackBtnOnClick(null);
                // The refresh flag is set after the card closes, and only if the friend window is
                // open.
                if (AllWndInstance.Instance.FriendWndInstance.IsOpen())
                {
                    AllWndInstance.Instance.FriendWndInstance.Comp.Refresh = true;
                }
            });
        }
        else if (_type == PlayerType.Type_None)
        {
            Player player = Player.LocalPlayer;
            List<ulong> playerIdNameList = new List<ulong>();
            playerIdNameList.Add(_data.Info.PlayerID);
            PlayerClientCellInvoker.FriendApply(player, playerIdNameList);
            
            _BackBtnOnClick(null);
        }
        else if (_type == PlayerType.Type_Black)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(75026));
        }
    }

    /// <summary>
    /// Redraws only when a shown friend has left the friend list, so _Refresh can sort the player
    /// again.
    /// </summary>
    private void _OnFriendListRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (_type == PlayerType.Type_Friend)
        {
            if (!Player.LocalPlayer.Property.FriendList.Array.ContainsKey(new ViStreamUInt64(_data.Info.PlayerID)))
            {
                _Refresh();
            }
        }
    }

    /// <summary>
    /// Redraws a player on neither list once their id appears in the apply list. _Refresh does not
    /// read the apply list, so the new layout still depends only on the friend and black lists.
    /// </summary>
    private void _OnFriendApplyListRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (_type == PlayerType.Type_None)
        {
            if (Player.LocalPlayer.Property.FriendApplyList.Array.ContainsKey(new ViStreamUInt64(_data.Info.PlayerID)))
            {
                _Refresh();
            }
        }
    }

    /// <summary>
    /// Redraws any non-friend whose id is now on the black list, moving the card to the blacklisted
    /// layout; friends are ignored here.
    /// </summary>
    private void _OnFriendBlackListRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (_type != PlayerType.Type_Friend)
        {
            if (Player.LocalPlayer.Property.FriendBlackList.Array.ContainsKey(new ViStreamUInt64(_data.Info.PlayerID)))
            {
                _Refresh();
            }
        }
    }
}

public class UIPlayerCheckWnd : ViewController
{
    /// <summary>
    /// Null until AddReference runs.
    /// </summary>
    private UIPlayerCheckComponent _comp;
    
    public UIPlayerCheckWnd(WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
        
    }

    public UIPlayerCheckComponent Comp
    {
        get { return _comp; } 
    }
    
    public override void Open()
    {
        base.Open();
    }
    
    public override void AddReference()
    {
        // Uses the component already on the Anchors child, or adds one if there is none, then
        // registers it as a sub panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPlayerCheckComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPlayerCheckComponent>();
        }
        AddSubPanel(_comp);
    }
}
