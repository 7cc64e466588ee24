/*
 * Runs the sky-monster team panel. It shows the local player and the other group members in fixed
 * rows, gives the captain a list of friends to invite, and offers match and leave actions.
 * AddReference wires the click and drag handlers, then calls Initialize, which loads the avatar
 * model, fills the rows and starts the talk-bubble timer. It then asks the server for friend
 * states and, on its first run only, slides three blocks in from off-screen. Show lifts the small
 * chat window above this window, and Hide puts it back. Sent invites are remembered until a
 * refresh, and refreshes are limited by a one-second countdown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISkyMonsterTeamCpt : BaseSubPanelComp
{
    public Transform m_Main;
    public GameObject m_PlayerSelfObj;
    public GameObject[] m_PlayersObj;
    public GameObject m_Modle;
    public GameObject m_TalkObj;
    public UILabel m_TalkLbl;
    public TweenScale m_TalkTwn;
    public GameObject m_StartMatchBtn;
    public UIDragPanelOptimise m_DragPanel;
    public GameObject mBoxForModel;
    public GameObject m_BtnRefresh;
    public UILabel m_BtnRefreshLbl;
    public GameObject m_NoFriendList;
    public UILabel m_NoFriendLbl;
    GameObject myBackGo;
    private GameObject _modGo;
    private GameObject _fsmGo;
    private ReHero _heroInfo;
    private int curDepth = 280;
    int preDepth;
    private UIPanel chatPanel;
    private UIPanel chatUpPanel;
    private UIPanel chatInnerPanel;
    /// <summary>
    /// Every captain check and group lookup below reads through this reference, which is taken when
    /// the component is created.
    /// </summary>
    private SkyMonsterModel DataMng = UIDataMgr.Ins.SkyMonsterModel;
    /// <summary>
    /// Stays true only until the first AddReference, so a later call does not offset the blocks and
    /// animate them a second time.
    /// </summary>
    private bool _once = true;
    public override void AddReference()
    {
        base.AddReference();
        // The title bar's back button goes to _BackBtnOnClick, which asks for confirmation before
        // leaving. The bar is then pushed to z -900, in front of the panel content.
        this.myBackGo = UICommon.LoadTopTitleBySpecifyTrans(this.m_Main, base.Controller, ETopType.E_Diamond_Gold_TelvarelLi, "TianShouZhan", new UIEventListener.VoidDelegate(this._BackBtnOnClick), null);
        this.myBackGo.transform.localPosition = new Vector3(0f, 0f, -900f);

        UIEventListener.Get(mBoxForModel).onClick = OnClickPlay;
        UIEventListener.Get(mBoxForModel).onDrag = RoleBgBtnOnDrag;
        UIEventListener.Get(m_StartMatchBtn).onClick = StartMatchOnClick;
        UIEventListener.Get(this.m_BtnRefresh).onClick = this.RefreshFriendListOnClick;
        Initialize();
        // Requests friend states for this group's type. The invite list itself is drawn from
        // DataMng.FriendList in RefreshFriendList.
        PlayerClientCellInvoker.GetFriendState(Player.LocalPlayer, DataMng.GroupDetailInfo.GroupType);
        if (_once)
        {
            _once = false;
            // Screen width in UI units is the camera aspect times the root's manual height. For
            // example, 1.78 × 720 ≈ 1280, so each block starts a full screen away.
            float length = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
            Transform trans = m_PlayerSelfObj.transform.parent;
            Vector3 pos = trans.localPosition;
            // The member column starts one width to the left and tweens back to its saved
            // position. iTween MoveTo expects a world position, hence TransformPoint on the
            // parent.
            trans.localPosition -= new Vector3(length, 0f, 0f);
            iTween.MoveTo(trans.gameObject, iTween.Hash("position", trans.parent.TransformPoint(pos), "time", 0.7f, "delay", 0.1f));

            // The refresh button's grandparent block enters from the right, and the start button
            // enters from below.
            trans = m_BtnRefresh.transform.parent.parent;
            pos = trans.localPosition;
            trans.localPosition += new Vector3(length, 0f, 0f);
            iTween.MoveTo(trans.gameObject, iTween.Hash("position", trans.parent.TransformPoint(pos), "time", 0.7f, "delay", 0.1f));

            pos = m_StartMatchBtn.transform.localPosition;
            m_StartMatchBtn.transform.localPosition -= new Vector3(0f, length, 0f);
            iTween.MoveTo(m_StartMatchBtn, iTween.Hash("position", m_StartMatchBtn.transform.parent.TransformPoint(pos), "time", 0.7f, "delay", 0.1f));
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
        if (AllWndInstance.Instance.SmallChatWndIns.IsOpen())
            AllWndInstance.Instance.SmallChatWndIns.ShowSelf();
        // The original chat depth is saved in preDepth. The chat goes 20 above this window, and
        // its inner scroll panel one above that. For example, window depth 100 gives 120 and 121.
        chatPanel = AllWndInstance.Instance.SmallChatWndIns.WndRootGameobject.transform.GetComponent<UIPanel>();
        chatInnerPanel = AllWndInstance.Instance.SmallChatWndIns.WndRootGameobject.transform.FindChild("AnchorBottomLeft/ChatContainer/PanelContainer/Panel").GetComponent<UIPanel>();
        UIPanel pannel = AllWndInstance.Instance.SkyMonsterTeamWnd.WndRootGameobject.transform.GetComponent<UIPanel>();
        preDepth = chatPanel.depth;
        curDepth = pannel.depth + 20;
        chatPanel.depth = curDepth;
        chatInnerPanel.depth = curDepth + 1;
    }

    public override void Hide()
    {
        base.Hide();
        // chatPanel is assigned in Show, so Hide relies on Show having run first.
        chatPanel.depth = preDepth;
        chatInnerPanel.depth = preDepth + 1;
    }

    /// <summary>
    /// The model is loaded first, then the row contents, then the bubble timer.
    /// </summary>
    private void Initialize()
    {
        LoadMod();
        Refresh();
        ShowBoxTweenScale();
    }

    public void Refresh()
    {
        // The icon sprite is "L_" plus the second '_'-separated part of the hero's IconName, so
        // "X_abc" gives "L_abc". A name without '_' makes the [1] index throw.
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(Player.LocalPlayer.Property.Avartar.Value);
        UISprite playerIcon = m_PlayerSelfObj.transform.FindChild("Background/HeroIcon").GetComponent<UISprite>();
        playerIcon.spriteName = "L_" + hero.IconName.Split('_')[1];
        UILabel playerName = m_PlayerSelfObj.transform.FindChild("Background/HeroName").GetComponent<UILabel>();
        playerName.text = Player.LocalPlayer.Property.PlayerName;
        GameObject _captain = m_PlayerSelfObj.transform.FindChild("Background/Background").gameObject;
        // The captain badge, the start button and the refresh button are shown only for the
        // captain, and the start button's label text differs by role.
        _captain.SetActive(DataMng.IsCaptain((long)Player.LocalPlayerID));
        m_StartMatchBtn.SetActive(DataMng.IsCaptain((long)Player.LocalPlayerID));
        RefreshPlayerList();

        m_BtnRefresh.SetActive(DataMng.IsCaptain((long)Player.LocalPlayerID));
        UILabel lbl = m_StartMatchBtn.transform.Find("Label").GetComponent<UILabel>();
        lbl.text = DataMng.IsCaptain((long)Player.LocalPlayerID) ? "开始匹配" : UICommon.GetTextName(15241);
    }

    public void RefreshFriendList()
    {
        // Only the captain fills the drag panel. Everyone else sees the placeholder with a
        // different message.
        if (DataMng.IsCaptain((long)Player.LocalPlayerID))
            m_DragPanel.Begin(DataMng.FriendList, _OnRefreshFriendListCallback);
        // The placeholder shows when the list is null or empty, or when the local player is not
        // captain.
        if (DataMng.FriendList == null || DataMng.FriendList.Count <= 0 || !DataMng.IsCaptain((long)Player.LocalPlayerID))
        {
            m_NoFriendList.SetActive(true);
            m_NoFriendLbl.text = DataMng.IsCaptain((long)Player.LocalPlayerID) ? UICommon.GetTextName(90112570) : UICommon.GetTextName(90112580);
        }
        else
            m_NoFriendList.SetActive(false);
    }

    void RefreshPlayerList()
    {
        // These are the other members in group order, and they fill m_PlayersObj slot by slot.
        var list = DataMng.GroupDetailInfo.PlayerList.FindAll(p => p.PlayerID != (long)Player.LocalPlayerID);
        var memberCount = list != null ? list.Count : 0;
        for (int i = 0; i < m_PlayersObj.Length; i++)
        {
            UILabel name = m_PlayersObj[i].transform.FindChild("Background/HeroName").GetComponent<UILabel>();
            UISprite icon = m_PlayersObj[i].transform.FindChild("Background/HeroIcon").GetComponent<UISprite>();
            GameObject captain = m_PlayersObj[i].transform.FindChild("Background/Background").gameObject;
            GameObject nullObj = m_PlayersObj[i].transform.FindChild("Background/Null").gameObject;
            // A slot beyond the member count shows the Null marker and a grey name made of a text
            // plus its 1-based slot number, so slot index 2 ends in "3".
            if (i < memberCount)
            {
                icon.gameObject.SetActive(true);
                name.text = list[i].PlayerName;
                nullObj.SetActive(false);
                captain.SetActive(DataMng.IsCaptain(list[i].PlayerID));
                HeroStruct hero = ViSealedDB<HeroStruct>.Data(list[i].ShowID);
                icon.spriteName = "L_" + hero.IconName.Split('_')[1];
                name.color = new Color(255f / 255f, 232f / 255f, 202f / 255f);
            }
            else
            {
                icon.gameObject.SetActive(false);
                name.text = string.Format("{0}{1}", UICommon.GetTextName(90710170), i + 1);
                nullObj.SetActive(true);
                captain.SetActive(false);
                name.color = new Color(180f / 255f, 180f / 255f, 180f / 255f);
            }
        }
        // index is the local player's position in the full PlayerList. It is the last match found,
        // or 0 if the player is absent. It decides which row the self card takes.
        int index = 0;
        for (int i = 0; i < DataMng.GroupDetailInfo.PlayerList.Count; i++)
        {
            if (DataMng.GroupDetailInfo.PlayerList[i].PlayerID == (long)Player.LocalPlayerID)
            {
                index = i;
            }
        }
        UpdatePosition(index);
    }

    /// <summary>
    /// There are four rows near y 163, 80, 1 and -78. The self card takes the row at index, and the
    /// three other slots fill the remaining rows top to bottom. For example, index 2 puts self at y
    /// 1 and the others at 163, 84 and -82. An index outside 0–3 leaves all positions as they are.
    /// </summary>
    void UpdatePosition(int index)
    {
        switch (index)
        {
            case 0:
                m_PlayerSelfObj.transform.localPosition = new Vector3(27.5f, 163f, 0f);
                m_PlayersObj[0].transform.localPosition = new Vector3(27.5f, 80f, 0f);
                m_PlayersObj[1].transform.localPosition = new Vector3(27.5f, 1f, 0f);
                m_PlayersObj[2].transform.localPosition = new Vector3(27.5f, -78f, 0f);
                break;
            case 1:
                m_PlayerSelfObj.transform.localPosition = new Vector3(27.5f, 80f, 0f);
                m_PlayersObj[0].transform.localPosition = new Vector3(27.5f, 163f, 0f);
                m_PlayersObj[1].transform.localPosition = new Vector3(27.5f, -3f, 0f);
                m_PlayersObj[2].transform.localPosition = new Vector3(27.5f, -82f, 0f);
                break;
            case 2:
                m_PlayerSelfObj.transform.localPosition = new Vector3(27.5f, 1f, 0f);
                m_PlayersObj[0].transform.localPosition = new Vector3(27.5f, 163f, 0f);
                m_PlayersObj[1].transform.localPosition = new Vector3(27.5f, 84f, 0f);
                m_PlayersObj[2].transform.localPosition = new Vector3(27.5f, -82f, 0f);
                break;
            case 3:
                m_PlayerSelfObj.transform.localPosition = new Vector3(27.5f, -78f, 0f);
                m_PlayersObj[0].transform.localPosition = new Vector3(27.5f, 163f, 0f);
                m_PlayersObj[1].transform.localPosition = new Vector3(27.5f, 84f, 0f);
                m_PlayersObj[2].transform.localPosition = new Vector3(27.5f, 5f, 0f);
                break;
        }
    }

    /// <summary>
    /// Called by m_DragPanel for each friend row it draws. The row's existing icon child, if found,
    /// is passed to the factory, and the returned icon's collider is disabled so the icon takes no
    /// clicks.
    /// </summary>
    protected void _OnRefreshFriendListCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        var p = (ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>)dataElement;
        var data = p.Property;
        Transform rewards = go.transform.Find("Rewards");
        Transform item = rewards.transform.Find("P_UIRoleItemIcon");
        item = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems((int)(data.Info.ServantTemplateID.Value), 102, 0, String.Empty), Vector3.one * 0.72f, Vector3.zero, rewards.transform, 7, 0, false, String.Empty, String.Empty, String.Empty, String.Empty,
            item == null ? null : item.gameObject, false).transform;
        item.GetComponent<BoxCollider>().enabled = false;
        GameObject btnGet = go.transform.Find("btnGet").gameObject;
        UILabel state = go.transform.Find("LblState").GetComponent<UILabel>();
        var fState = DataMng.GetFriendStateByPlayerID((long)data.Info.PlayerID.Value);
        state.text = GetStateString(fState);
        // Invite is enabled only if the friend is Online, the local player is captain, and this
        // friend has not been invited since the last refresh. The row's data element rides on the
        // button as its parameter for InviteOnClick.
        bool canInvite = fState == eSkyMonsterFriendState.Online && DataMng.IsCaptain((long)Player.LocalPlayerID) && !HadInvoteDic.ContainsKey(data.Info.PlayerID.Value);
        if (canInvite)
        {
            UICommon.SetButtonSpr(btnGet, "LingQuAnNiu");
            UILabel lblGet = btnGet.transform.Find("lblGet").GetComponent<UILabel>();

            UICommon.SetLabelEffectNewVer(lblGet, LabType.ButtonNoramlLabelGradient);
            UIEventListener.Get(btnGet).onClick = InviteOnClick;
            UIEventListener.Get(btnGet).parameter = dataElement;
            lblGet.text = UICommon.GetTextName(75035);
        }
        else
        {
            UICommon.SetButtonSpr(btnGet, "AnNiuHui");
            UILabel lblGet = btnGet.transform.Find("lblGet").GetComponent<UILabel>();
            UICommon.SetLabelEffectNewVer(lblGet, LabType.GreyLabelGradient);
            lblGet.text = UICommon.GetTextName(75035);
            // A friend who was already invited gets a different label on the grey button.
            if (HadInvoteDic.ContainsKey(data.Info.PlayerID.Value))
                lblGet.text = UICommon.GetTextName(75034);
        }
        UILabel name = go.transform.Find("LblName").GetComponent<UILabel>();
        name.text = data.Info.Name.Value;
    }

    /// <summary>
    /// canRefresh blocks clicks while iTempCooling counts down once per second from
    /// SMFriendRefreshTime.
    /// </summary>
    bool canRefresh = true;
    int iTempCooling = (int)ConstValue.SMFriendRefreshTime;
    void RefreshFriendListOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
        // The click sound plays before this check, so it sounds even while the button is cooling
        // down.
        if (!canRefresh)
            return;
        canRefresh = false;
        m_BtnRefreshLbl.text = string.Format(UICommon.GetTextName(15052), iTempCooling);
        UICommon.SetButtonSpr(m_BtnRefresh, "AnNiuHui");
        UICommon.SetLabelEffectNewVer(m_BtnRefreshLbl, LabType.GreyLabelGradient);
        CancelInvoke("InvokeRepeatCooling");
        // Cancelling first keeps repeated starts from stacking two timers. The first tick comes
        // after one second.
        InvokeRepeating("InvokeRepeatCooling", 1f, 1f);
        PlayerClientCellInvoker.GetFriendState(Player.LocalPlayer, DataMng.GroupDetailInfo.GroupType);
        // Emptying the invite record re-enables invites to everyone once the friend list is
        // redrawn.
        HadInvoteDic.Clear();
    }

    /// <summary>
    /// With SMFriendRefreshTime 5, the click shows 5 and the next ticks show 4, 3, 2 and 1. The
    /// fifth tick reaches 0, restores the button look and text, resets the counter to 5, stops the
    /// timer and allows clicks again.
    /// </summary>
    void InvokeRepeatCooling()
    {
        iTempCooling--;
        if (iTempCooling > 0)
        {
            m_BtnRefreshLbl.text = string.Format(UICommon.GetTextName(15052), iTempCooling);
        }
        else
        {
            UICommon.SetButtonSpr(m_BtnRefresh, "GotoAnNiu");
            UICommon.SetLabelEffectNewVer(m_BtnRefreshLbl, LabType.ButtonNoramlLabelGradient);
            iTempCooling = (int)ConstValue.SMFriendRefreshTime;
            m_BtnRefreshLbl.text = UICommon.GetTextName(90112690);
            CancelInvoke("InvokeRepeatCooling");
            canRefresh = true;
        }
    }

    /// <summary>
    /// The bubble toggles every iTempBoxCooling seconds, starting after 0.5 s. With the value 3 it
    /// is visible for 3 s, then hidden for 3 s.
    /// </summary>
    void ShowBoxTweenScale()
    {
        CancelInvoke("InvokeRepeatBoxTween");
        InvokeRepeating("InvokeRepeatBoxTween", 0.5f, iTempBoxCooling);
    }

    int iTempBoxCooling = 3;
    void InvokeRepeatBoxTween()
    {
        if (m_TalkObj.activeSelf)
        {
            m_TalkObj.SetActive(false);
            m_TalkTwn.enabled = false;
        }
        else
        {
            m_TalkObj.SetActive(true);
            // Rewinding before PlayForward makes each appearance replay the scale tween from its
            // start. The text is re-read each time from DataMng.
            m_TalkTwn.ResetToBeginning();
            m_TalkTwn.PlayForward();
            m_TalkLbl.text = DataMng.GetBoxDisplayString();
        }
    }

    /// <summary>
    /// Keyed and valued by the friend's player ID and used only as a set. It is cleared by
    /// RefreshFriendListOnClick.
    /// </summary>
    Dictionary<ulong, ulong> HadInvoteDic = new Dictionary<ulong, ulong>();
    void InviteOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
        var p = UIEventListener.Get(go).parameter;
        var data = ((ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>)p).Property;
        var fState = DataMng.GetFriendStateByPlayerID((long)data.Info.PlayerID.Value);
        // The state is checked again because it can change between drawing the row and the click.
        if (HadInvoteDic.ContainsKey(data.Info.PlayerID.Value) || fState != eSkyMonsterFriendState.Online)
            return;
        // The invite carries this group's type as its arena; a sky-monster group has no battle sub type (0, chosen here).
        PlayerClientCellInvoker.TeamInvite(Player.LocalPlayer, (long)data.Info.PlayerID.Value, DataMng.GroupDetailInfo.GroupType, 0);
        if (!HadInvoteDic.ContainsKey(data.Info.PlayerID.Value))
        {
            HadInvoteDic.Add(data.Info.PlayerID.Value, data.Info.PlayerID.Value);
        }
        // Redraws the list so the invited row switches to the grey button.
        RefreshFriendList();
    }

    /// <summary>
    /// One button with two roles: the captain starts matching, and any other member goes to the
    /// leave confirmation.
    /// </summary>
    void StartMatchOnClick(GameObject go)
    {
        if (DataMng.IsCaptain((long)Player.LocalPlayerID))
        {
            PlayerClientCellInvoker.StartGroupMatch(Player.LocalPlayer);
        }
        else
            CancelMatchTipsBox();
    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        CancelMatchTipsBox();
    }

    /// <summary>
    /// The prompt depends on group size, with a separate text when the group has one member. The
    /// confirm callback closes this panel and goes back in the parent window. It then restores the
    /// chat depths, destroys the main chat window if open, hides the small chat and quits the
    /// group.
    /// </summary>
    private void CancelMatchTipsBox()
    {
        int textID = 90112590;
        if (DataMng.GroupDetailInfo.PlayerList != null && DataMng.GroupDetailInfo.PlayerList.Count == 1)
        {
            textID = 90112790;
        }
        UICommon.ShowMessageBox(UICommon.GetTextName(textID), () =>
        {
            _ClientClose();
            _GetController().GetParent().Back();
            chatPanel.depth = preDepth;
            chatInnerPanel.depth = preDepth + 1;
            if (AllWndInstance.Instance.ChatMainWndIns.IsOpen())
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ChatMain, true);
                UIDataMgr.Ins.ChatData.ShowChatView(false);
            }
            AllWndInstance.Instance.SmallChatWndIns.HideSelf();
            PlayerClientCellInvoker.QuitGroup(Player.LocalPlayer);
        });
    }

    /// <summary>
    /// None and any state not listed show the same text as Online.
    /// </summary>
    string GetStateString(eSkyMonsterFriendState state)
    {
        string str = "[87F34BFF]在线[-]";
        switch (state)
        {
            case eSkyMonsterFriendState.None:
                str = "[87F34BFF]在线[-]";
                break;
            case eSkyMonsterFriendState.Matching:
                str = "[FFEB66FF]组队中[-]";
                break;
            case eSkyMonsterFriendState.Fighting:
                str = "[FFBF44FF]战斗中[-]";
                break;
            case eSkyMonsterFriendState.Online:
                str = "[87F34BFF]在线[-]";
                break;
            case eSkyMonsterFriendState.LackTelvarelLi:
                str = "[FFBF44FF]精力不足[-]";
                break;
            default:
                str = "[87F34BFF]在线[-]";
                break;
        }
        return str;
    }

    /// <summary>
    /// Picks the first non-null HeroInfoList entry whose hero ID equals the local avatar. If none
    /// matches, _heroInfo keeps whatever an earlier call set.
    /// </summary>
    private void LoadMod()
    {
        for (int i = 0; i < UIDataMgr.Ins.HeroDataMgr.HeroInfoList.Count; i++)
        {
            ReHero herotemp = UIDataMgr.Ins.HeroDataMgr.HeroInfoList[i];

            if (null == herotemp || null == herotemp.Hero)
            {
                continue;
            }

            if (herotemp.Hero.ID == Player.LocalPlayer.Property.Avartar.Value)
            {
                _heroInfo = UIDataMgr.Ins.HeroDataMgr.HeroInfoList[i];
                break;
            }
        }

        // Old objects are destroyed before the checks below, so a load that stops early leaves no
        // model at all.
        if (_fsmGo != null) { GameObject.Destroy(_fsmGo); }
        if (_modGo != null) { GameObject.Destroy(_modGo); }

        if (null == _heroInfo)
        {
            return;
        }

        if (string.IsNullOrEmpty(_heroInfo.Hero.PrefabName))
        {
            return;
        }

        _modGo = ResourceMoudle.LoadGameObject(_heroInfo.Hero.PrefabName, UICommon.QueryUIShowModeResType(_heroInfo.Hero.PrefabName));
        if (null == _modGo)
        {
            return;
        }

        _modGo.transform.parent = m_Modle.transform;

        // The model is turned 180° about Y, placed below and in front of m_Modle, and scaled by
        // the hero's UIScale.
        _modGo.transform.localEulerAngles = new Vector3(0, 180, 0);
        _modGo.transform.localPosition = new Vector3(0, -220, -400);
        _modGo.transform.localScale = Vector3.one * _heroInfo.Hero.UIScale;

        // Sets the layer on every descendant, so the whole model shares m_Modle's layer, which
        // Unity camera culling masks select by.
        SeLayerRecursively(_modGo, m_Modle.layer);
        _modGo.gameObject.SetActive(true);

        // The FSM object is loaded for the hero ID against the model and parented under m_Modle
        // too. OnClickPlay passes it to UICommon.ClickUIPerfab.
        _fsmGo = UICommon.LoadFsm((uint)_heroInfo.Hero.ID, _modGo);

        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = m_Modle.transform;
        }

        if (_fsmGo != null)
        {
            _fsmGo.SetActive(true);
        }
    }

    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform ts2 = obj.transform.GetChild(i);
            SeLayerRecursively(ts2.gameObject, value);
        }
    }

    void OnClickPlay(GameObject go)
    {
        UICommon.ClickUIPerfab(_fsmGo);
    }

    /// <summary>
    /// Each drag event turns the model a fixed 6° about Y whatever its length: positive for a
    /// leftward drag, negative for a rightward one, and none for zero.
    /// </summary>
    void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        if (delta.x < 0)
        {
            _modGo.transform.Rotate(new Vector3(0, 6, 0));
        }
        else if (delta.x > 0)
        {
            _modGo.transform.Rotate(new Vector3(0, -6, 0));
        } 
    }
}
