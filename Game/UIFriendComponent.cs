/*
 * Shows the local player's social lists (friends, friends who sent energy, incoming applications
 * and the blacklist) in one tabbed panel and sends the player's friend actions to the server. A
 * tab click copies the matching synced dictionary from Player.LocalPlayer.Property into
 * _friendList, sorts it, and hands it to the drag panel, which calls _OnRefreshFriendListCallback
 * to fill each row. Row and toolbar buttons send requests through PlayerClientCellInvoker and set
 * _refresh. The four sync callbacks rebuild the visible list only while that flag is set, so the
 * flag is shared state between the action handlers and the callbacks. AddReference must run before
 * AddEventListener, because it fills _tabbedBtns, which AddEventListener loops over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIFriendComponent : BaseSubPanelComp
{
    /// <summary>
    /// Cleared on the first AddReference, so the title and container slide-in plays once per
    /// instance even if AddReference runs again.
    /// </summary>
    private bool _once = true;
    public GameObject tabbedBtn;
    public GameObject giveBtn;
    public GameObject getBtn;
    public GameObject funcBtns;
    public GameObject aroundBtn;
    public GameObject recommendBtn;
    public GameObject addBtn;
    public UILabel info1;
    public UILabel info2;
    public UIDragPanelOptimise listPanel;
    public GameObject addFriendPanel;
    public GameObject afBackBtn;
    public GameObject afInput;
    public UILabel afInputLabel;
    public UILabel afTitle;
    public GameObject afConfirmBtn;
    public GameObject afCancelBtn;
    public UILabel infoLabel1;
    public UILabel infoLabel2;
    public GameObject infoSp;

    public UIAtlas atlas;
    public UIAtlas greyAtlas;

    public UITexture bg;
    public GameObject tabContainer;
    public GameObject contentContainer;

    /// <summary>
    /// The list currently shown. _SetInfo, _SetInfoLabel, the row binder and every refresh callback
    /// branch on this value, so it must be set before any of them runs.
    /// </summary>
    private FriendListType _curType = FriendListType.Type_Apply;
    private UITopTitleComp _title;
    private List<GameObject> _tabbedBtns;
    /// <summary>
    /// Count of friends whose SelfGetEnergy is nonzero, recomputed by _SetInfo only for the energy
    /// tab; the header shows the cap minus this count.
    /// </summary>
    private int _getTiLiNum;
    /// <summary>
    /// Per-VIP-level cap from _vipData. With a cap of 10 and 3 entries counted, the energy header
    /// shows "7/10".
    /// </summary>
    private int _getTiLiMaxNum;
    /// <summary>
    /// Replaced with a new list on every rebuild rather than edited in place, then passed to
    /// listPanel.Begin as the row data source.
    /// </summary>
    private List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>> _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>();
    /// <summary>
    /// Set by each action handler after a request is sent. The refresh callbacks rebuild only while
    /// it is true and clear it on their first matching rebuild, so one action triggers one rebuild,
    /// done by whichever matching callback fires first.
    /// </summary>
    private bool _refresh;
    private VIPData _vipData;

    /// <summary>
    /// One holder per synced list, attached in AddEventListener and ended in RemoveEventListener;
    /// the same holder instance has to be used in both places.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _FriendListRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _FriendAppliedListRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _FriendBlackListRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _FriendSelfPropertyListRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Lets other code arm the next callback-driven rebuild, just as the local action handlers do.
    /// </summary>
    public bool Refresh
    {
        set { _refresh = value; }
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
        // The title bar is loaded on every AddReference; the slide-in animation below runs only
        // the first time.
        _title = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold_Tili, "HaoYou", _BackBtnOnClick)
            .GetComponent<UITopTitleComp>();
        if (_once)
        {
            _once = false;
            _title.ShowTitleMove(0.5f, 0.1f);

            // Camera aspect times the UI root's manual height gives the UI width in root units.
            // With a 16:9 aspect and a height of 640 that is about 1138, which pushes each
            // container fully off one side.
            var moveLength = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect* cWndManager.mUIRootAgentRef.manualHeight;
            var originPos = tabContainer.transform.localPosition;
            // Tabs start one width to the left and content one width to the right. Both tween back
            // to their saved local position, converted with the parent's TransformPoint because
            // iTween's "position" is in world space unless told otherwise.
            tabContainer.transform.localPosition -= new Vector3(moveLength, 0, 0);
            iTween.MoveTo(tabContainer,
                iTween.Hash("position", tabContainer.transform.parent.TransformPoint(originPos), "time", 0.7F, "delay",
                    0.1f));
            originPos = contentContainer.transform.localPosition;
            contentContainer.transform.localPosition += new Vector3(moveLength, 0, 0);
            iTween.MoveTo(contentContainer,
                iTween.Hash("position", contentContainer.transform.parent.TransformPoint(originPos), "time", 0.7F, "delay",
                    0.1f));
        }

        // Tab buttons are the children found by the name "Btn". Tab i takes text id 75012 + i, so
        // four tabs use 75012 to 75015. Both the checked and unchecked labels get the same text.
        _tabbedBtns = UnityAssisstant.GetChildren(tabbedBtn, "Btn");
        for (int i = 0; i < _tabbedBtns.Count; ++i)
        {
            _tabbedBtns[i].transform.Find("Checkmark/Label").GetComponent<UILabel>().text = _GetTextName(75012 + i);
            _tabbedBtns[i].transform.Find("Background/Label").GetComponent<UILabel>().text = _GetTextName(75012 + i);
        }

        giveBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(75016);
        getBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(75017);
        aroundBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(75018);
        recommendBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(75019);
        addBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(75020);

        afTitle.text = _GetTextName(75020);
        afInputLabel.text = _GetTextName(75021);
        // Clears any text left in the add-friend input from the last time the panel was open.
        afInputLabel.transform.parent.GetComponent<UIInput>().value = string.Empty;
        afConfirmBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(15317);
        afCancelBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(184);

        infoLabel2.text = _GetTextName(75042);
        listPanel.DragEffect = UIDragPanelOptimise.DragEffectType.Momentum;
        listPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 2;

        // The VIP level row supplies the friend cap, blacklist cap and energy-claim cap used in
        // the headers. It is read once here, so a VIP change takes effect only on the next
        // AddReference.
        _vipData = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel(Player.LocalPlayer.Property.VIPLevel);
        _getTiLiMaxNum = _vipData.FriendGetEnergyNum;
        // Together with the guard in _TabbedBtnOnClick, this forces the friends tab to rebuild. It
        // also plays the button click sound, because the handler is called directly.
        _curType = FriendListType.Type_Apply;
        _TabbedBtnOnClick(_tabbedBtns[0]);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Relies on _tabbedBtns having been filled by AddReference.
        for (int i = 0; i < _tabbedBtns.Count; ++i)
            UIEventListener.Get(_tabbedBtns[i]).onClick = _TabbedBtnOnClick;

        UIEventListener.Get(giveBtn).onClick = _OneKeyGiveTiLiBtnOnClick;
        UIEventListener.Get(getBtn).onClick = _OneKeyGetTiLiBtnOnClick;
        UIEventListener.Get(aroundBtn).onClick = _AroundFriendBtnOnClick;
        UIEventListener.Get(recommendBtn).onClick = _RecommendFriendBtnOnClick;
        UIEventListener.Get(addBtn).onClick = _AddFriendBtnOnClick;

        UIEventListener.Get(afBackBtn).onClick = _AddFriendCloseBtnOnClick;
        UIEventListener.Get(addFriendPanel.transform.Find("Shader").gameObject).onClick = _AddFriendCloseBtnOnClick;
        UIEventListener.Get(afInput).onClick = _AddFriendInputBtnOnClick;
        UIEventListener.Get(afConfirmBtn).onClick = _AddFriendConfirmBtnOnClick;
        UIEventListener.Get(afCancelBtn).onClick = _AddFriendCloseBtnOnClick;
        // Each synced list raises its own callback. All four route into the _refresh-gated
        // rebuilds below.
        Player.LocalPlayer.Property.FriendList.CallbackList.Attach(_FriendListRefreshCallback, _OnFriendListRefreshCallBack);
        Player.LocalPlayer.Property.FriendAppliedList.CallbackList.Attach(_FriendAppliedListRefreshCallback, _OnFriendAppliedListRefreshCallBack);
        Player.LocalPlayer.Property.FriendBlackList.CallbackList.Attach(_FriendBlackListRefreshCallback, _OnFriendBlackListRefreshCallBack);
        Player.LocalPlayer.Property.FriendSelfPropertyList.CallbackList.Attach(_FriendSelfPropertyListRefreshCallback, _OnFriendSelfPropertyListRefreshCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Ends the holders attached in AddEventListener, so a hidden panel no longer rebuilds on
        // sync updates.
        _FriendListRefreshCallback.End();
        _FriendAppliedListRefreshCallback.End();
        _FriendBlackListRefreshCallback.End();
        _FriendSelfPropertyListRefreshCallback.End();
    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Closing goes back through the controller's parent rather than hiding this component
        // directly.
        _GetController().GetParent().Back();
    }

    private void _TabbedBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        FriendListType index;
        // Tab position decides the list type: 0 friends, 1 energy, 2 applications, 3 blacklist. A
        // button not in _tabbedBtns (index -1) falls to the default and is treated as the friends
        // tab.
        switch (_tabbedBtns.IndexOf(go))
        {
            case 0:
                index = FriendListType.Type_Friend;
                break;
            case 1:
                index = FriendListType.Type_GetTiLi;
                break;
            case 2:
                index = FriendListType.Type_Apply;
                break;
            case 3:
                index = FriendListType.Type_Black;
                break;
			default :
				index = FriendListType.Type_Friend; 
				break;
        }
        // Clicking the tab that is already shown does nothing. AddReference sets _curType to
        // Type_Apply first, so its call with tab 0 (Friend) always passes this check and rebuilds
        // the list.
        if (_curType == index)
            return;

        _curType = index;
        // Runs before the list is built. It sets the header, toolbar and clip region for the new
        // _curType, and for the energy tab it also recomputes _getTiLiNum.
        _SetInfo();
        switch (_curType)
        {
            case FriendListType.Type_Friend:
                _friendList.Clear();
                // A fresh copy of the dictionary's values, so sorting never reorders the synced
                // data.
                _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendList.Array.Values);
                _friendList.Sort(_FriendCompare);
                break;
            case FriendListType.Type_GetTiLi:
                _friendList.Clear();
                // The energy tab keeps only friends whose OtherSendEnergy is exactly 1.
                _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendList.Array.Values).FindAll(friend => friend.Property.OtherSendEnergy.Value == 1);
                _friendList.Sort(_FriendCompare);
                break;
            case FriendListType.Type_Apply:
                _friendList.Clear();
                _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendAppliedList.Array.Values);
                _friendList.Sort(_ApplyAndBlackCompare);
                break;
            case FriendListType.Type_Black:
                _friendList.Clear();
                _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendBlackList.Array.Values);
                _friendList.Sort(_ApplyAndBlackCompare);
                break;
        }

        // The same Begin call is used by every rebuild. Only a tab switch follows it with
        // ForceScroll(0); the refresh callbacks do not call it.
        listPanel.Begin(_friendList, _OnRefreshFriendListCallback, 4);
        listPanel.ForceScroll(0);
        // Runs after Begin so the empty-state hint reflects the count of the list just bound.
        _SetInfoLabel(_friendList.Count);
    }

    /// <summary>
    /// Shows the empty-state hint only when count is 0; any other count hides both labels and the
    /// sprite. The text depends on the tab, and the blacklist tab hides the second label.
    /// </summary>
    private void _SetInfoLabel(int count)
    {
        if (count == 0)
        {
            infoLabel1.gameObject.SetActive(true);
            infoLabel2.gameObject.SetActive(true);
            infoSp.SetActive(true);
            switch (_curType)
            {
                case FriendListType.Type_Friend:
                    infoLabel1.text = _GetTextName(75045);
                    break;
                case FriendListType.Type_GetTiLi:
                    infoLabel1.text = _GetTextName(76003);
                    break;
                case FriendListType.Type_Apply:
                    infoLabel1.text = _GetTextName(75046);
                    break;
                case FriendListType.Type_Black:
                    infoLabel1.text = _GetTextName(75044);
                    infoLabel2.gameObject.SetActive(false);
                    break;
            }
        }
        else
        {
            infoLabel1.gameObject.SetActive(false);
            infoLabel2.gameObject.SetActive(false);
            infoSp.SetActive(false);
        }
    }

    /// <summary>
    /// Builds the header lines, toggles the toolbar buttons and sizes the list's clip region for
    /// _curType.
    /// </summary>
    private void _SetInfo()
    {
        // Counts come straight from the synced dictionaries, so they can differ from
        // _friendList.Count; for example, the energy tab's list is filtered.
        int friendNum = Player.LocalPlayer.Property.FriendList.Array.Count;
        int blackNum = Player.LocalPlayer.Property.FriendBlackList.Array.Count;
        var panel = listPanel.GetComponent<UIPanel>();
        switch (_curType)
        {
            case FriendListType.Type_Friend:
                // "[-]" ends the NGUI colour opened by UICommon.BrownStr, so only the caption is
                // brown. The counts read as, for example, "12/50" against the VIP friend cap.
                info1.text = UICommon.BrownStr + _GetTextName(75008) + "[-]" + friendNum + "/" + _vipData.FriendNum + "[-]";
                info2.gameObject.SetActive(false);
                funcBtns.SetActive(true);
                giveBtn.SetActive(true);
                getBtn.SetActive(false);
                // Only the friends tab shows funcBtns, so its list is clipped to 392 high. The
                // other tabs use 462 with a -35 offset to fill the space the toolbar would take.
                panel.baseClipRegion = new Vector4(0, 0, 902, 392);
                panel.clipOffset = new Vector2(0, 0);
                break;
            case FriendListType.Type_GetTiLi:
                _getTiLiNum = _GetGetTiLiNum();
                // The first format argument is the remaining claims out of the cap, not the number
                // already claimed.
                info1.text = string.Format(_GetTextName(75009),
                    (_getTiLiMaxNum - _getTiLiNum).ToString() + "/" + _getTiLiMaxNum);
                info2.gameObject.SetActive(false);
                funcBtns.SetActive(false);
                giveBtn.SetActive(false);
                getBtn.SetActive(true);
                panel.baseClipRegion = new Vector4(0, 0, 902, 462);
                panel.clipOffset = new Vector2(0, -35);
                break;
            case FriendListType.Type_Apply:
                info1.text = UICommon.BrownStr + _GetTextName(75008) + "[-]" + friendNum + "/" + _vipData.FriendNum +
                             "[-]";
                info2.gameObject.SetActive(true);
                info2.text = UICommon.BrownStr + _GetTextName(75010) + "[-]";
                funcBtns.SetActive(false);
                giveBtn.SetActive(false);
                getBtn.SetActive(false);
                panel.baseClipRegion = new Vector4(0, 0, 902, 462);
                panel.clipOffset = new Vector2(0, -35);
                break;
            case FriendListType.Type_Black:
                info1.text = UICommon.BrownStr + _GetTextName(75011) + "[-]" + blackNum + "/" + _vipData.BlackFriendNum;
                info2.gameObject.SetActive(true);
                info2.text = UICommon.BrownStr + _GetTextName(77287) + "[-]";
                funcBtns.SetActive(false);
                giveBtn.SetActive(false);
                getBtn.SetActive(false);
                panel.baseClipRegion = new Vector4(0, 0, 902, 462);
                panel.clipOffset = new Vector2(0, -35);
                break;
        }
    }

    /// <summary>
    /// Counts the self-property entries whose SelfGetEnergy is nonzero, one per friend entry in
    /// that dictionary.
    /// </summary>
    private int _GetGetTiLiNum()
    {
        var res = 0;
        foreach (var pair in Player.LocalPlayer.Property.FriendSelfPropertyList.Array)
        {
            if (pair.Value.Property.SelfGetEnergy != 0)
                ++res;
        }
        return res;
    }

    /// <summary>
    /// Online friends (OffLineTime 0) sort before offline ones. Two offline friends sort by the
    /// more recent OffLineTime first: l at 100 and r at 250 gives 150, a positive result, so r
    /// comes first. Two online friends sort by later AddFriendTime first, looked up in FriendList
    /// by PlayerID, so every entry sorted this way must be present in FriendList.
    /// </summary>
    private int _FriendCompare(ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty> l, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty> r)
    {
        if (l.Property.Info.OffLineTime.Value != 0 && r.Property.Info.OffLineTime.Value != 0)
            return (int)(r.Property.Info.OffLineTime.Value - l.Property.Info.OffLineTime.Value);
        if(l.Property.Info.OffLineTime.Value == 0 && r.Property.Info.OffLineTime.Value == 0)
            return (int)(Player.LocalPlayer.Property.FriendList.Array[r.Property.Info.PlayerID.Value].Property.AddFriendTime.Value - Player.LocalPlayer.Property.FriendList.Array[l.Property.Info.PlayerID.Value].Property.AddFriendTime.Value);
        return l.Property.Info.OffLineTime.Value == 0 ? -1 : 1;
    }

    /// <summary>
    /// Sorts by descending Index, so for l.Index 3 and r.Index 7 the result is 4 and r comes first.
    /// </summary>
    private int _ApplyAndBlackCompare(ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty> l, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty> r)
    {
        return r.Property.Index.Value - l.Property.Index.Value;
    }

    /// <summary>
    /// Binds one row. The row may be a reused object, so the FriendData component is fetched or
    /// added once and overwritten with this row's data. Click handlers then read the data back by
    /// walking up from their button.
    /// </summary>
    protected void _OnRefreshFriendListCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        var data = ((ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>)dataElement).Property;
        var childData = go.GetComponent<FriendData>();
        if (null == childData)
        {
            childData = go.AddComponent<FriendData>();
        }
        childData.PlayerProperty = data;

        var online = data.Info.OffLineTime.Value == 0;
        var photo = go.transform.Find("Photo").gameObject;
        UIEventListener.Get(go).onClick = _PlayerCheckBtnOnClick;
        var icon = photo.transform.Find("P_UIRoleItemIcon");
        // If the row already has an icon it is passed as the last argument to be reused; otherwise
        // the factory creates one under Photo.
        icon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems((int)data.Info.ServantTemplateID.Value, 102), Vector3.one * 0.72f, Vector3.zero, photo.transform, 7, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, icon == null ? null : icon.gameObject).transform;
        // The icon's collider is disabled so clicks reach the row's own _PlayerCheckBtnOnClick.
        icon.GetComponent<BoxCollider>().enabled = false;
        var levelLabel = photo.transform.Find("Level").GetComponent<UILabel>();
        levelLabel.text = string.Format(_GetTextName(94), data.Info.Level.Value);
        var time = go.transform.Find("Time").GetComponent<UILabel>();
        time.gameObject.SetActive(!online);
        // Online rows use the normal shader and colour atlas; offline rows switch the icon, frame,
        // level text and level sprite to their grey versions.
        if (online)
        {
            UIItemTempleteFactory.GetTexture(icon).shader = Shader.Find("Unlit/Transparent Colored");
            UIItemTempleteFactory.ResetFrame(icon.gameObject);
            levelLabel.color = UICommon.White;
            levelLabel.transform.Find("Sprite").GetComponent<UISprite>().atlas = atlas;
        }
        else
        {
            UIItemTempleteFactory.GetTexture(icon).shader = Shader.Find("Unlit/Transparent Greyed");
            UIItemTempleteFactory.SetFrameGrey(icon.gameObject);
            levelLabel.color = UICommon.Grey;
            levelLabel.transform.Find("Sprite").GetComponent<UISprite>().atlas = greyAtlas;
            // Elapsed offline span is server time minus OffLineTime, split by ViTickCount.GetTime.
            // The result uses only the largest nonzero unit among hours and minutes, otherwise
            // seconds.
            var rawTime = ViTimerInstance.SeverTime - data.Info.OffLineTime.Value;
            int hour;
            int min;
            int sec;
            int msec;
            ViTickCount.GetTime(rawTime, out hour, out min, out sec, out msec);
            if (hour == 0 && min == 0)
            {
                // A zero-second span is shown as 1, so the text never reads 0.
                if (sec == 0)
                    sec = 1;
                // The text template stores a literal backslash-n, which is replaced with a real
                // line break.
                time.text = string.Format(_GetTextName(75000), sec).Replace(@"\n", "\n");
            }
            else if (hour == 0)
            {
                time.text = string.Format(_GetTextName(75001), min).Replace(@"\n", "\n");
            }
            else
            {
                time.text = string.Format(_GetTextName(75002), hour).Replace(@"\n", "\n");
            }
        }

        UILabel vipLabel = go.transform.Find("Vip/Label").GetComponent<UILabel>();
        vipLabel.text = UICommon.ConvertVIPText("VIP");
        UILabel vipNumLabel = go.transform.Find("Vip/Num").GetComponent<UILabel>();
        vipNumLabel.text = data.Info.VIP.Value.ToString();
        // Places "VIP" just left of the number, at the number's x minus its width plus 3, so it
        // moves with the digit count.
        vipLabel.transform.localPosition = new Vector3(vipNumLabel.transform.localPosition.x - vipNumLabel.width + 3,
            vipLabel.transform.localPosition.y, 0);

        go.transform.Find("Info/Name").GetComponent<UILabel>().text = data.Info.Name.Value;
        go.transform.Find("Info/Force").GetComponent<UILabel>().text = _GetTextName(77263);
        go.transform.Find("Info/ForceValue").GetComponent<UILabel>().text = data.Info.Power.Value.ToString();
        go.transform.Find("Info/Group").GetComponent<UILabel>().text = _GetTextName(77264);
        // An empty guild name shows placeholder text instead of a blank label.
        go.transform.Find("Info/GroupName").GetComponent<UILabel>().text = data.GuildName.Value == string.Empty ? _GetTextName(75041) : data.GuildName.Value;

        var tiLiBtn = go.transform.Find("Btn/TiLiBtn").gameObject;
        var cancelBtn = go.transform.Find("Btn/CancelBtn").gameObject;
        var agreeBtn = go.transform.Find("Btn/Apply/AgreeBtn").gameObject;
        var disagreeBtn = go.transform.Find("Btn/Apply/DisagreeBtn").gameObject;

        // Only one button set is visible per tab: energy button on friends and energy tabs, cancel
        // on blacklist, agree and disagree on applications.
        tiLiBtn.SetActive(_curType == FriendListType.Type_Friend || _curType == FriendListType.Type_GetTiLi);
        cancelBtn.SetActive(_curType == FriendListType.Type_Black);
        agreeBtn.SetActive(_curType == FriendListType.Type_Apply);
        disagreeBtn.SetActive(_curType == FriendListType.Type_Apply);

        // Reset on every bind because a reused row may still hold true from an earlier energy-tab
        // bind. Only the energy tab's claimable branch sets it true again.
        childData.CanGetTiLi = false;
        switch (_curType)
        {
            case FriendListType.Type_Friend:
                UIEventListener.Get(tiLiBtn).onClick = _GiveTiLiBtnOnClick;
                UILabel tiLiLabel = tiLiBtn.transform.Find("Label").GetComponent<UILabel>();
                GameObject arrow = tiLiBtn.transform.Find("Sprite").gameObject;
                // The give button is active when there is no self-property entry for this friend
                // or its SelfSendEnergy is 0; otherwise the greyed "sent" style is shown. The
                // click handler stays attached in both cases.
                if (!Player.LocalPlayer.Property.FriendSelfPropertyList.Array.ContainsKey(data.Info.PlayerID.Value) || Player.LocalPlayer.Property.FriendSelfPropertyList.Array[data.Info.PlayerID.Value].Property.SelfSendEnergy == 0)
                {
                    tiLiLabel.text = _GetTextName(75005);
                    UICommon.SetLabEffectByType(tiLiLabel, LabType.Button);
                    // The active style shifts the label 17 left to make room for the arrow sprite;
                    // the grey style centres it and hides the arrow.
                    tiLiLabel.transform.localPosition = new Vector3(-17, 0, 0);
                    arrow.SetActive(true);
                    tiLiBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "LingQuAnNiu";
                }
                else
                {
                    tiLiLabel.text = _GetTextName(75006);
                    UICommon.SetLabEffectByType(tiLiLabel, LabType.GreyButton);
                    tiLiLabel.transform.localPosition = new Vector3(0, 0, 0);
                    arrow.SetActive(false);
                    tiLiBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuHui";
                }
                break;
            case FriendListType.Type_GetTiLi:
                UIEventListener.Get(tiLiBtn).onClick = _GetTiLiBtnOnClick;
                UILabel getTiLiLabel = tiLiBtn.transform.Find("Label").GetComponent<UILabel>();
                GameObject arrowGet = tiLiBtn.transform.Find("Sprite").gameObject;
                // The claim button is active when there is no entry or its SelfGetEnergy is 0.
                // Only then is CanGetTiLi set, which _GetTiLiBtnOnClick checks before sending.
                if (!Player.LocalPlayer.Property.FriendSelfPropertyList.Array.ContainsKey(data.Info.PlayerID.Value) ||
                    Player.LocalPlayer.Property.FriendSelfPropertyList.Array[data.Info.PlayerID.Value].Property.
                        SelfGetEnergy == 0)
                {
                    getTiLiLabel.text = _GetTextName(458);
                    UICommon.SetLabEffectByType(getTiLiLabel, LabType.Button);
                    getTiLiLabel.transform.localPosition = new Vector3(-17, 0, 0);
                    arrowGet.SetActive(true);
                    tiLiBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "LingQuAnNiu";
                    childData.CanGetTiLi = true;
                }
                else
                {
                    getTiLiLabel.text = _GetTextName(461);
                    UICommon.SetLabEffectByType(getTiLiLabel, LabType.GreyButton);
                    getTiLiLabel.transform.localPosition = new Vector3(0, 0, 0);
                    arrowGet.SetActive(false);
                    tiLiBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuHui";
                }
                break;
            case FriendListType.Type_Apply:
                UIEventListener.Get(agreeBtn).onClick = _AgreeApplyBtnOnClick;
                UIEventListener.Get(disagreeBtn).onClick = _DisagreeApplyBtnOnClick;
                break;
            case FriendListType.Type_Black:
                UIEventListener.Get(cancelBtn).onClick = _CancelShieldBtnOnClick;
                cancelBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(75007);
                break;
        }
    }

    /// <summary>
    /// Uses ProcessType 1, the same value as the per-row give request, with TargetPlayerID 0
    /// instead of a friend's ID.
    /// </summary>
    private void _OneKeyGiveTiLiBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        PlayerClientCellInvoker.FriendEnergy(Player.LocalPlayer,
            new FriendProcessProperty { TargetPlayerID = 0, ProcessType = 1 });
        _refresh = true;
    }

    /// <summary>
    /// Uses ProcessType 2, the same value as the per-row claim request, with TargetPlayerID 0.
    /// </summary>
    private void _OneKeyGetTiLiBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        PlayerClientCellInvoker.FriendEnergy(Player.LocalPlayer,
            new FriendProcessProperty { TargetPlayerID = 0, ProcessType = 2 });
        _refresh = true;
    }

    private void _AroundFriendBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The player-list window's type is set before the request (2 here, 1 for recommended) and
        // before the window opens, then its title is set after opening.
        AllWndInstance.Instance.PlayerListWndInstance.playerListType = PlayerListType.Type_Around;
        PlayerClientCellInvoker.FriendFriendList(Player.LocalPlayer, 2);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerList);
        AllWndInstance.Instance.PlayerListWndInstance.Comp.SetTitle(_GetTextName(75029));
    }

    private void _RecommendFriendBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.PlayerListWndInstance.playerListType = PlayerListType.Type_Recommend;
        PlayerClientCellInvoker.FriendFriendList(Player.LocalPlayer, 1);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerList);
        AllWndInstance.Instance.PlayerListWndInstance.Comp.SetTitle(_GetTextName(75030));
    }

    private void _AddFriendBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        addFriendPanel.gameObject.SetActive(true);
    }

    private void _AddFriendInputBtnOnClick(GameObject go)
    {
    }

    private void _AddFriendConfirmBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // The returned value is the key for AckCallback, so the dialog resets and closes only when
        // the server acknowledges this request. If no ack arrives, it stays open.
        var count = PlayerClientCellInvoker.FriendAddFriendApply(Player.LocalPlayer, afInputLabel.text);
        GameApplication.Instance.CellConn.AckCallback(count, () =>
        {
            // Restores the prompt text and clears the input, matching the close handler.
            afInputLabel.text = _GetTextName(75021);
            afInputLabel.transform.parent.GetComponent<UIInput>().value = string.Empty;
            addFriendPanel.gameObject.SetActive(false);

        });
    }

    private void _AddFriendCloseBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        afInputLabel.text = _GetTextName(75021);
        afInputLabel.transform.parent.GetComponent<UIInput>().value = string.Empty;
        addFriendPanel.gameObject.SetActive(false);
    }

    private void _PlayerCheckBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        var data = go.GetComponent<FriendData>().PlayerProperty;
        // Clicking your own row does nothing, so the check window never opens on the local player.
        if (data.Info.PlayerID == Player.LocalPlayer.ID)
            return;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerCheck);
        // Opens the player-check window with this row's data and the controller.
        AllWndInstance.Instance.PlayerCheckWndInstance.Comp.SetData(data,_GetController(),301,202);
    }

    private void _GetTiLiBtnOnClick(GameObject go)
    {
        // The energy button sits at Btn/TiLiBtn, so two parent steps reach the row that holds
        // FriendData.
        var data = go.transform.parent.parent.GetComponent<FriendData>();
        if(data.CanGetTiLi)
        {
            FriendProcessProperty prop = new FriendProcessProperty();
            var friendInfo = data.PlayerProperty;
            prop.TargetPlayerID = (long)friendInfo.Info.PlayerID;
            prop.ProcessType = 2;
            PlayerClientCellInvoker.FriendEnergy(Player.LocalPlayer, prop);
            _refresh = true;
        }
    }

    private void _GiveTiLiBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        FriendProcessProperty prop = new FriendProcessProperty();
        // Same two-step walk up from Btn/TiLiBtn to the row's FriendData.
        var friendInfo = go.transform.parent.parent.GetComponent<FriendData>().PlayerProperty;
        prop.TargetPlayerID = (long)friendInfo.Info.PlayerID;
        prop.ProcessType = 1;
        PlayerClientCellInvoker.FriendEnergy(Player.LocalPlayer, prop);
        _refresh = true;
    }

    private void _CancelShieldBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        var friendData = go.transform.parent.parent.GetComponent<FriendData>();
        var str = _GetTextName(75028);
        var friendInfo = friendData.PlayerProperty;
        // The request is sent only if the message box is confirmed, and _refresh is armed inside
        // that confirmation so cancelling changes nothing.
        UICommon.ShowMessageBox(string.Format(str, friendInfo.Info.Name), () =>
        {
            FriendProcessProperty prop = new FriendProcessProperty();
            var friendInfo2 = friendData.PlayerProperty;
            prop.TargetPlayerID = (long)friendInfo2.Info.PlayerID;
            // ProcessType 1 on FriendBlackList is the request sent when the player confirms
            // cancelling a block.
            prop.ProcessType = 1;
            PlayerClientCellInvoker.FriendBlackList(Player.LocalPlayer, prop);
            _refresh = true;
        });
    }

    private void _AgreeApplyBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        FriendProcessProperty prop = new FriendProcessProperty();
        // Agree and disagree sit one level deeper, at Btn/Apply/..., so three parent steps reach
        // the row.
        var friendInfo = go.transform.parent.parent.parent.GetComponent<FriendData>().PlayerProperty;
        prop.TargetPlayerID = (long)friendInfo.Info.PlayerID;
        prop.ProcessType = (int)TipMsgReturnType.Agree;
        // Sends a one-item batch. The casts turn TipMsgReturnType.Agree or Reject into the
        // ProcessType value.
        PlayerClientCellInvoker.FriendProcessApply(Player.LocalPlayer, new List<FriendProcessProperty> { prop });
        _refresh = true;
    }

    private void _DisagreeApplyBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        FriendProcessProperty prop = new FriendProcessProperty();
        var friendInfo = go.transform.parent.parent.parent.GetComponent<FriendData>().PlayerProperty;
        prop.TargetPlayerID = (long)friendInfo.Info.PlayerID;
        prop.ProcessType = (int)TipMsgReturnType.Reject;
        PlayerClientCellInvoker.FriendProcessApply(Player.LocalPlayer, new List<FriendProcessProperty> { prop });
        _refresh = true;
    }

    /// <summary>
    /// Acts only when an action armed _refresh and the friends or energy tab is showing. It
    /// rebuilds as a tab switch would but keeps the scroll position, then updates the friend-list
    /// corner mark.
    /// </summary>
    private void _OnFriendListRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (_refresh)
        {
            // Updates while another tab is shown leave _refresh set, so a later matching callback
            // can still consume it.
            if (_curType == FriendListType.Type_Friend || _curType == FriendListType.Type_GetTiLi)
            {
                _refresh = false;
                _SetInfo();
                _friendList.Clear();
                if (_curType == FriendListType.Type_Friend)
                {
                    _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendList.Array.Values);
                }
                else if (_curType == FriendListType.Type_GetTiLi)
                {
                    _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendList.Array.Values).FindAll(friend => friend.Property.OtherSendEnergy.Value == 1);
                }
                _friendList.Sort(_FriendCompare);
                listPanel.Begin(_friendList, _OnRefreshFriendListCallback, 4);
                _SetInfoLabel(_friendList.Count);

                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eFriendList);
            }
        }
    }

    /// <summary>
    /// Same gated rebuild for the applications tab, followed by the application corner mark.
    /// </summary>
    private void _OnFriendAppliedListRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (_refresh)
        {
            if (_curType == FriendListType.Type_Apply)
            {
                _refresh = false;
                _SetInfo();
                _friendList.Clear();
                _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendAppliedList.Array.Values);
                _friendList.Sort(_ApplyAndBlackCompare);
                listPanel.Begin(_friendList, _OnRefreshFriendListCallback, 4);
                _SetInfoLabel(_friendList.Count);

                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eFriendApplyList);
            }
        }
    }

    /// <summary>
    /// Same gated rebuild for the blacklist tab. This one updates no corner mark.
    /// </summary>
    private void _OnFriendBlackListRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (_refresh)
        {
            if (_curType == FriendListType.Type_Black)
            {
                _refresh = false;
                _SetInfo();
                _friendList.Clear();
                _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendBlackList.Array.Values);
                _friendList.Sort(_ApplyAndBlackCompare);
                listPanel.Begin(_friendList, _OnRefreshFriendListCallback, 4);
                _SetInfoLabel(_friendList.Count);
            }
        }
    }

    /// <summary>
    /// Self-property changes carry the sent and claimed energy states, so this rebuild refreshes
    /// the give and claim buttons and the energy header count.
    /// </summary>
    private void _OnFriendSelfPropertyListRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (_refresh)
        {
            if (_curType == FriendListType.Type_Friend || _curType == FriendListType.Type_GetTiLi)
            {
                _refresh = false;
                _SetInfo();
                _friendList.Clear();
                if (_curType == FriendListType.Type_Friend)
                {
                    _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendList.Array.Values);
                }
                else if (_curType == FriendListType.Type_GetTiLi)
                {
                    _friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendList.Array.Values).FindAll(friend => friend.Property.OtherSendEnergy.Value == 1);
                }
                _friendList.Sort(_FriendCompare);
                listPanel.Begin(_friendList, _OnRefreshFriendListCallback, 4);
                _SetInfoLabel(_friendList.Count);

                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eFriendList);
            }
        }
    }

    /// <summary>
    /// Reloads the title bar alone, without the slide-in or a list rebuild.
    /// </summary>
    public void RefreshTitle()
    {
        _title = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold_Tili, "HaoYou", _BackBtnOnClick)
            .GetComponent<UITopTitleComp>();
    }
}
