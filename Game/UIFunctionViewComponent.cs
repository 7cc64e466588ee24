/*
 * Lists the function-unlock entries from FunctionViewDataCollect in a scrolling panel, marks each
 * as locked, claimable or claimed, and lets the player claim the reward. AddReference binds the
 * panel, picks a target index and force-scrolls to it. When the panel calls ForceScrollEnd, the
 * panel is rebound with _showFunctions set. Each refresh then queues items from the target onward,
 * hides them and schedules _StartShowFunctions, which slides them in while the panel is disabled.
 * Refreshes record each entry's state in _functionViewDic for the click handler, and
 * OpenFunctionReward changes recompute the target and rebind.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFunctionViewComponent : BaseSubPanelComp
{
    public UIDragPanelOptimise funcPanel;
    public UIAtlas systemIconAtlas;
    public UIAtlas systemIconGreyAtlas;
    public UIAtlas activitySystemAtlas;
    public UIAtlas activitySystemGreyAtlas;

    private List<FunctionViewData> _functionViewDatas = null;
    /// <summary>
    /// State written by each refresh: 0 locked, 1 finished but unclaimed, 2 claimed.
    /// </summary>
    private Dictionary<FunctionViewData, int> _functionViewDic = new Dictionary<FunctionViewData, int>();
    /// <summary>
    /// Lets ForceScrollEnd react only to the scroll started by _FuncPanelForceScroll.
    /// </summary>
    private bool _forceScroll = false;
    /// <summary>
    /// Target entry for the initial scroll and for the reward effect; -1 until computed.
    /// </summary>
    private int _functionIndex = -1;
    /// <summary>
    /// ID of the first locked entry ever refreshed; it is never reset, and only that entry hides
    /// its Limit marker.
    /// </summary>
    private int _nextFunctionId = -1;
    private bool _showFunctions = false;
    private FunctionViewData _showFunctionData;
    private List<GameObject> _showFunctionList = new List<GameObject>();
    /// <summary>
    /// Items beyond this many are placed without animation; the queueing check uses &lt;=, so up to
    /// 6 items are queued.
    /// </summary>
    private int _showFunctionsNum = 5;
    private bool _once = true;

    private UITopTitleComp _title;

    private ViAsynCallback<ViReceiveDataNode, object> _FunctionViewPropertyListCallback = new ViAsynCallback<ViReceiveDataNode, object>();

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

        _title = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold, "GongNengKaiQi", new UIEventListener.VoidDelegate(_BackBtnOnClick), null).GetComponent<UITopTitleComp>();
        // The title loads on every call, but its move animation and everything below run only on
        // the first call.
        if (_once)
        {
            _once = false;
            _title.ShowTitleMove(0.5f, 0.1f);
        }
        else 
        {
            return;
        }

        _functionViewDatas = ViSealedXMLHashDB<FunctionViewData, FunctionViewDataCollect>.Datas;
        funcPanel.coroutineUpdateData = false;
        // Hooking ForceScrollEnd lets the slide-in follow the scroll this method starts.
        funcPanel.ForceScrollEnd = ForceScrollEnd;
        funcPanel.Begin<FunctionViewData>(_functionViewDatas, _OnRefreshFunctionViewCallback, 5);

        // Target is the first finished-but-unclaimed entry or, if a locked entry comes first, the
        // entry just before it. Example: 0 and 1 claimed, 2 locked gives 1; 0 and 1 claimed, 2
        // unclaimed gives 2. A locked entry at 0 yields -1, which leaves the search open for later
        // entries.
        for (int i = 0; i < _functionViewDatas.Count; i++)
        {
            if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(_functionViewDatas[i].NeedTask))
            {
                if (_functionIndex == -1)
                {
                    _functionIndex = _functionViewDatas.IndexOf(_functionViewDatas[i]) - 1;
                }
                continue;
            }

            if (!Player.LocalPlayer.Property.OpenFunctionReward.Contain(new ViStreamInt32(_functionViewDatas[i].NeedTask)) && _functionIndex == -1)
            {
                _functionIndex = _functionViewDatas.IndexOf(_functionViewDatas[i]);
            }
        }
        // Clamp: fewer than 5 entries use 0. A target past Count-5 jumps to the last entry, e.g.
        // Count 12 and target 9 gives 11. If nothing was found, -1 becomes 0.
        if (_functionViewDatas.Count < 5)
        {
            _functionIndex = 0;
        }
        else 
        {
            if (_functionIndex > _functionViewDatas.Count - 5) 
            {
                _functionIndex = _functionViewDatas.Count - 1;
            }
            else 
            {
                _functionIndex = _functionIndex == -1 ? 0 : _functionIndex;
            }
        }
        _FuncPanelForceScroll(_functionIndex);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        Player.LocalPlayer.Property.OpenFunctionReward.CallbackList.Attach(_FunctionViewPropertyListCallback, _OnFunctionViewPropertyListCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _FunctionViewPropertyListCallback.End();
    }

    private void _OnFunctionViewPropertyListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Retargets the first finished-but-unclaimed entry, keeping the old target if none
        // remains, then rebinds so items redraw with the new states.
        for (int i = 0; i < _functionViewDatas.Count; i++)
        {
            if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(_functionViewDatas[i].NeedTask))
            {
                continue;
            }

            if (!Player.LocalPlayer.Property.OpenFunctionReward.Contain(new ViStreamInt32(_functionViewDatas[i].NeedTask)))
            {
                _functionIndex = i;
                break;
            }
        }
        funcPanel.Begin<FunctionViewData>(_functionViewDatas, _OnRefreshFunctionViewCallback, 5);
    }

    private void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// Draws one entry and records its claim state; after the forced scroll it also queues items
    /// for the slide-in.
    /// </summary>
    protected void _OnRefreshFunctionViewCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        FunctionViewData fvd = dataElement as FunctionViewData;
        UILabel level = go.transform.Find("Level").GetComponent<UILabel>();
        UISprite icon = go.transform.Find("Icon").GetComponent<UISprite>();
        icon.spriteName = fvd.IconName;
        icon.MakePixelPerfect();
        icon.transform.localScale = Vector3.one * 1.06f;
        UILabel funcName = go.transform.Find("Name").GetComponent<UILabel>();
        funcName.text = fvd.Note;
        UILabel desc = go.transform.Find("Desc").GetComponent<UILabel>();
        UILabel rewardName = go.transform.Find("Reward").GetComponent<UILabel>();
        rewardName.text = _GetTextName(77081);
        UIWidget widget = go.GetComponent<UIWidget>();
        GameObject limit = go.transform.Find("Limit").gameObject;
        GameObject got = go.transform.Find("Got").gameObject;
        List<GameObject> spriteList = UnityAssisstant.GetChildren(go, "Sprite");
        List<GameObject> textureList = UnityAssisstant.GetChildren(go,"Texture");
        GameObject effect = go.transform.Find("Effect_UI_FunctionOpenReward").gameObject;
        effect.SetActive(false);
        int haveReward = 0;
        bool greyMode;

        // Locked (task unfinished): grey atlases, greyed shader, white text, state stays 0.
        if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(fvd.NeedTask))
        {
			greyMode = true;
			funcName.applyGradient = false;
            level.text = UICommon.WhiteStr + string.Format(_GetTextName(77062), UIDataMgr.Ins.TaskBusinessData.GetTask(fvd.NeedTask).ChapterID) + "[-]";
            desc.text = UICommon.WhiteStr + _GetTextName(fvd.FunctionNote) + "[-]";
            rewardName.applyGradient = false;
            icon.atlas = systemIconGreyAtlas;

            for (int i = 0; i < spriteList.Count; i++)
            {
                spriteList[i].GetComponent<UISprite>().atlas = activitySystemGreyAtlas;
            }
            for (int i = 0; i < textureList.Count; i++)
            {
                textureList[i].GetComponent<UITexture>().shader = Shader.Find("Unlit/Transparent Greyed");
            }

            limit.SetActive(true);
            got.SetActive(false);
            if (_nextFunctionId == -1) 
            {
                _nextFunctionId = fvd.ID;
            }
            if (fvd.ID == _nextFunctionId) 
            {
                limit.SetActive(false);
            }
        }
        else
        {
			greyMode =false;
			funcName.applyGradient = true;
            level.text = UICommon.GreenStr + string.Format(_GetTextName(77062), UIDataMgr.Ins.TaskBusinessData.GetTask(fvd.NeedTask).ChapterID) + "[-]";
            desc.text = UICommon.BrownStr + _GetTextName(fvd.FunctionNote) + "[-]";
            rewardName.applyGradient = true;
            icon.atlas = systemIconAtlas;
            for (int i = 0; i < spriteList.Count; i++)
            {
                spriteList[i].GetComponent<UISprite>().atlas = activitySystemAtlas;
            }
            for (int i = 0; i < textureList.Count; i++)
            {
                textureList[i].GetComponent<UITexture>().shader = Shader.Find("Unlit/Transparent Colored");
            }

            // Claimed when OpenFunctionReward holds NeedTask (state 2, Got shown); otherwise state
            // 1, and only the target index shows the effect.
            if (Player.LocalPlayer.Property.OpenFunctionReward.Contain(new ViStreamInt32(fvd.NeedTask)))
            {
                limit.SetActive(false);
                got.SetActive(true);
                haveReward = 2;

            }
            else 
            {
                limit.SetActive(false);
                got.SetActive(false);
                haveReward = 1;
                if (index == _functionIndex) 
                {
                    effect.SetActive(true);
                }
            }
        }
        _functionViewDic[fvd] = haveReward;

        UIEventListener.Get(go).onClick = _FuncBtnOnClick;

        List<Item> rewardItems = new List<Item>();
        // Finds the mission in the first RewardDatalist whose ID equals FunctionReward; with no
        // match rewardItems stays empty.
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            RewardData rd = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i];
            if (rd.ID == fvd.FunctionReward)
            {
                rewardItems = rd.Items;
                break;
            }
        }

        var itemIcon = go.transform.Find("RewardItem");
        var itemIconPre = itemIcon.Find("P_UIRoleItemIcon");

        // Reuses the existing P_UIRoleItemIcon child. The count shown is the number of reward
        // items for entries 201 and 211, and the first item's Num for any other entry; e.g. 201
        // with three items shows 3.
        itemIconPre = UIItemTempleteFactory.CreateItemTemplete(
                UICommon.GetConsumeItems(rewardItems[0]),
                Vector3.one * 0.69f,
                Vector3.zero,
                itemIcon, 0, 0, false, string.Empty, string.Empty,
                string.Empty,
                (fvd.ID == 201 || fvd.ID == 211) ? rewardItems.Count.ToString() : rewardItems[0].Num.ToString(),
                itemIconPre == null ? null : itemIconPre.gameObject, greyMode).transform;
        itemIconPre.Find("RightDown").GetComponent<UILabel>().fontSize = 26;
        UIDragPanelOptimiseContent dragContent = itemIconPre.GetComponent<UIDragPanelOptimiseContent>();
        if (dragContent == null)
        {
            dragContent = itemIconPre.gameObject.AddComponent<UIDragPanelOptimiseContent>();
        }
        dragContent.uiDragPanelOptimise = _itemPanel;
        if (rewardItems[0].Type == 106)
        {
            UIEventListener.Get(itemIconPre.gameObject).onClick = _EquipInfoOnClick;
        }
        else
        {
            UIEventListener.Get(itemIconPre.gameObject).onClick = _ItemInfoOnClick;
        }


        // Each refresh cancels and re-schedules _StartShowFunctions, so only the last scheduling
        // in the rebind survives. Entries at or after the target are hidden, their colliders
        // disabled, and queued once each.
        if (_showFunctions == true)
        {
            CancelInvoke("_StartShowFunctions");
            Invoke("_StartShowFunctions", 0f);
            if (_showFunctionList.Count <= _showFunctionsNum && _functionViewDatas.IndexOf(fvd) >= _functionViewDatas.IndexOf(_showFunctionData) && !_showFunctionList.Contains(go))
            {
                go.GetComponent<BoxCollider>().enabled = false;
                go.SetActive(false);
                _showFunctionList.Add(go);
            }
        }
    }

    /// <summary>
    /// Remembers the target for the slide-in filter and puts the list panel 10 below its parent
    /// panel's depth during the scroll.
    /// </summary>
    private void _FuncPanelForceScroll(int index) 
    {
        _forceScroll = true;
        funcPanel.GetComponent<UIPanel>().depth = transform.parent.GetComponent<UIPanel>().depth - 10;
        _showFunctionData = _functionViewDatas[index];
        funcPanel.ForceScroll(index);
    }

    public void ForceScrollEnd() 
    {
        if (_forceScroll == true)
        {
            _forceScroll = false;
            _showFunctions = true;
            funcPanel.Begin<FunctionViewData>(_functionViewDatas, _OnRefreshFunctionViewCallback, 5);
        }
    }

    /// <summary>
    /// Raises the panel 10 above its parent and disables it. Each queued item goes to its slot,
    /// whose x is the number after '_' in its name times HorMargin.
    /// </summary>
    private void _StartShowFunctions()
    {
        if (_showFunctions == true)
        {
            _showFunctions = false;
            funcPanel.GetComponent<UIPanel>().depth = transform.parent.GetComponent<UIPanel>().depth + 10;
            funcPanel.enabled = false;
            float rightViewOffset = funcPanel.GetComponent<UIPanel>().GetViewSize().x;
            for(int i = 0; i < _showFunctionList.Count; i++) 
            {
                _showFunctionList[i].SetActive(true);
                _showFunctionList[i].GetComponent<BoxCollider>().enabled = true;
                iTween.Stop(_showFunctionList[i]);
                // The first five items start one view width to the right and tween into their
                // slots over 0.3 s, each delayed 0.1 s more. Example: view 1000, HorMargin 200,
                // item "X_3" moves from 1600 to 600.
                if(i < _showFunctionsNum)
                {
                    _showFunctionList[i].transform.localPosition = new Vector3(rightViewOffset + int.Parse(_showFunctionList[i].name.Split('_')[1]) * funcPanel.Gc.HorMargin, 0.0f, 0.0f);
                    iTween.MoveTo(_showFunctionList[i], iTween.Hash("position", _showFunctionList[i].transform.parent.TransformPoint(_showFunctionList[i].transform.localPosition + new Vector3(-rightViewOffset, 0.0f, 0.0f)), "time", 0.3f, "delay", 0.1f * (i + 1)));
                }
                else 
                {
                    _showFunctionList[i].transform.localPosition = new Vector3(int.Parse(_showFunctionList[i].name.Split('_')[1]) * funcPanel.Gc.HorMargin, 0.0f, 0.0f);
                }
            }
            // Re-enables the panel after 0.3 + 0.1 × count seconds (0.9 s for 6 items), after the
            // last tween has ended; clearing the list starts the next slide-in empty.
            Invoke("_ResetFuncPanel", 0.3f + 0.1f * _showFunctionList.Count);
            _showFunctionList.Clear();
        }
    }

    private void _ResetFuncPanel()
    {
        funcPanel.enabled = true;
    }

    private void _FuncBtnOnClick(GameObject go) 
    {
        // The number after '_' in the item name indexes _functionViewDatas.
        var fvd = _functionViewDatas[int.Parse(go.name.Split('_')[1])];

        if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(fvd.NeedTask))

        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(360));
            return;
        }

        // State 0 with a finished task means the item was last drawn before the task finished.
        if (_functionViewDic[fvd] == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77083));
            return;
        }

        if (_functionViewDic[fvd] == 2)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(461));
            return;
        }

        // Only state 1 reaches here; a later OpenFunctionReward change redraws the list through
        // _OnFunctionViewPropertyListCallBack.
        PlayerClientCellInvoker.GainOpenFunctionReward(Player.LocalPlayer, fvd.NeedTask);
        return;
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    /// <summary>
    /// Passes the clicked icon's UIItemTempleteData and transform to the item detail window.
    /// </summary>
    private void _ItemInfoOnClick(GameObject go) 
    {
        SoundManager.Instance.PlayButtonClickSound();
        var data = go.GetComponent<UIItemTempleteData>();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }
}
