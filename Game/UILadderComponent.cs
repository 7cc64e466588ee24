/*
 * Builds a scrolling map of tower floors grouped into columns, shows the player's today and
 * yesterday floors, and opens the resource, help, rank-reward and rank views. AddReference sets
 * _topFloor and _height, groups the floor data by column and passes it to mapPanel. Each visible
 * column then comes back through _OnRefreshMapCallback, which reuses or creates tower children and
 * lays each one out in _SetTowerInfo. Both callbacks read _topFloor and _height, so AddReference
 * must run before the map refreshes. SetPlayerRankList fills the rank widget and records _myRank,
 * which the rank-reward panel and rank rules text read later.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILadderComponent : BaseSubPanelComp {
    public UIDragPanelOptimise mapPanel;
    public GameObject towerTemplete;
    
    public GameObject panel;

    public GameObject challengeBtn;
    public GameObject resourceBtn;
    public GameObject shopBtn;
    public GameObject rankBtn;
    public GameObject helpBtn;

    public GameObject rank;

    public GameObject resourcePanel;
    public GameObject resourcePanelBackBtn;

    public GameObject helpPanel;
    public GameObject helpPanelBackBtn;

    public GameObject goDoubleReward;
    public UIFont goldFont;
    public UIFont silverFont;
    public UILabel cur;
    public UILabel next;

    /// <summary>
    /// Column width in map units, read from the grid's HorMargin. Xsite / _height picks the column
    /// and Xsite % _height gives the x offset inside it: with 600, an Xsite of 1450 lands in column
    /// 2 at x 250.
    /// </summary>
    int _height;
    /// <summary>
    /// Highest floor the player has reached. Floors with ID at or below it use the cleared sprites,
    /// the equal floor shows TopSign, and higher floors show their force requirement.
    /// </summary>
    int _topFloor;

    /// <summary>
    /// Rows of the reward table in the help panel. They are created on the first _SetRulePanel call
    /// and only repositioned after that.
    /// </summary>
    List<GameObject> _items;

    /// <summary>
    /// Set after the first AddReference, so the one-time setup at its end runs only once per
    /// component.
    /// </summary>
    bool _once;

    /// <summary>
    /// Stays -1 until _SetRank runs. Afterwards 0 means not ranked (shown with text 15043) and any
    /// positive value is the rank itself.
    /// </summary>
    int _myRank  = -1;

    public UIDragPanelOptimise rankListDragPanel;
    public GameObject rankListBackGo;
    public GameObject rankPanel;
    public UILabel selfTxt;

    public override void Show()
    {
        base.Show();

        // The rank-reward panel is hidden on every Show, so it never reopens already visible. The
        // double-reward marker appears only when the tower rate is above 1.
        rankPanel.SetActive(false);
        goDoubleReward.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_TOWER) > 1);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Without a panel the top title bar is skipped, but the rest of the setup still runs.
        if (panel != null)
        {
            UICommon.LoadTopTitleBySpecifyTrans(panel.transform, 
                Controller, ETopType.E_Diamond_Gold_Tower, "JiuTianTizi", _BackBtnOnClick,
                null);
        }
        // A ladder rank request is sent on every AddReference, not only on the first.
        PlayerClientCellInvoker.ReqRankInfo(Player.LocalPlayer, (int)RankType.RANK_LADDER, 1, 1);

        _topFloor = (int)Player.LocalPlayer.Property.TowerInfo.MaxFloor;
        // The grid's HorMargin serves as the column width for both the grouping below and the x
        // offsets in _SetTowerInfo.
        _height = mapPanel.transform.Find("gc").GetComponent<UIGridContainer>().HorMargin;
        List<TowerLevelData> datas = ViSealedXMLHashDB<TowerLevelData, TowerLevelDataCollect>.Datas;
        List<List<TowerLevelData>> spiritDatas = new List<List<TowerLevelData>>();
        int index = 0;
        int pos = 0;
        // Each entry goes into the list for its column. Only one new list is added per step, so
        // entries must reach a column index no more than one past the last list created.
        for (int i=0; i<datas.Count; i++)
        {
            index = datas[i].Xsite / _height;
            if (spiritDatas.Count < index + 1)
            {
                spiritDatas.Add(new List<TowerLevelData>());
            }
            spiritDatas[index].Add(datas[i]);
            // Records the column that holds the top floor. If no ID matches, pos stays 0 and the
            // map scrolls to the first column.
            if (datas[i].ID == _topFloor)
            {
                pos = index;
            }
        }
        // Each element passed to the map is one column's list, and the callback receives it as
        // dataElement.
        mapPanel.Begin(spiritDatas, _OnRefreshMapCallback, 2);
        mapPanel.ForceScroll(pos);
        // Both labels are rewritten on every AddReference, so they follow the current tower info.
        cur.text = string.Format(_GetTextName(77284), Player.LocalPlayer.Property.TowerInfo.TodayFloor.Value);
        next.text = string.Format(_GetTextName(77285), Player.LocalPlayer.Property.TowerInfo.YesterdayFloor.Value);

        // Everything above runs on each AddReference so the map and labels stay current. The
        // settings below only need applying once.
        if (_once)
        {
            return;
        }
        _once = true;
        mapPanel.DragEffect = UIDragPanelOptimise.DragEffectType.Momentum;
        // One column list per grid cell, matching the grouping done above.
        mapPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 1;

        rank.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77043);

        // The rank widget is visible only when the open-function list contains the rank window.
        rank.SetActive(UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(t => t == (int)WndModuleDefine.SubPanel.WND_Rank));
    }

    /// <summary>
    /// Each panel's Shader child acts as a backdrop and closes its panel, just like that panel's
    /// back button.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(this.challengeBtn).onClick = new UIEventListener.VoidDelegate(this._ChallengeBtnOnClick);
        UIEventListener.Get(this.resourceBtn).onClick = new UIEventListener.VoidDelegate(this._ResourceBtnOnClick);
        UIEventListener.Get(this.shopBtn).onClick = new UIEventListener.VoidDelegate(this._ShopBtnOnClick);
        UIEventListener.Get(this.helpBtn).onClick = new UIEventListener.VoidDelegate(this._HelpBtnOnClick);
        UIEventListener.Get(this.resourcePanelBackBtn).onClick = new UIEventListener.VoidDelegate(this._ResourcePanelBackBtnOnClick);
        UIEventListener.Get(this.resourcePanel.transform.Find("Shader").gameObject).onClick = _ResourcePanelBackBtnOnClick;
        UIEventListener.Get(this.helpPanelBackBtn).onClick = this._HelpPanelBackBtnOnClick;
        UIEventListener.Get(this.helpPanel.transform.Find("Shader").gameObject).onClick = this._HelpPanelBackBtnOnClick;
        UIEventListener.Get(rankBtn).onClick = OnRankBtnClick;
        UIEventListener.Get(rankListBackGo).onClick = OnRankListBackBtnClick;
        UIEventListener.Get(rankPanel.transform.Find("Anchors/Shader").gameObject).onClick = OnRankListBackBtnClick;
        UIEventListener.Get(this.rank).onClick = this._RankOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// Called by mapPanel for each visible column, with dataElement holding that column's floors.
    /// The background picks one of four textures by index, so index 5 gives 5 % 4 + 1 = 2.
    /// </summary>
    protected void _OnRefreshMapCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, System.Object dataElement)
    {
        List<TowerLevelData> daos = (List<TowerLevelData>)dataElement;

        UITexture texture = go.GetComponent<UITexture>();
        texture.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName((index % 4 + 1).ToString()), ResType.T_UIDynamicTexture);
        texture.mbReleaseResWhenDestroyManualFlag = true;

        // Only instantiated towers carry this name, because Unity adds "(Clone)" to instantiated
        // objects.
        List<GameObject> towers = UnityAssisstant.GetChildren(texture.gameObject, "Tower(Clone)");
        // With fewer children than floors, the existing towers are reused and the rest are
        // created. Otherwise the surplus is hidden. For example, 3 children and 5 floors reuse 3
        // and create 2, while 5 children and 3 floors hide the last 2.
        if (towers.Count < daos.Count)
        {
            GameObject tower = null;
            for (int i = 0; i < daos.Count; i++)
            {
                if (i < towers.Count)
                {
                    tower = towers[i];
                }
                else
                {
                    tower = GameObject.Instantiate(towerTemplete) as GameObject;
                    // The parent is set first so that the copied local rotation and scale apply
                    // relative to the texture.
                    tower.transform.parent = texture.transform;
                    tower.transform.localRotation = towerTemplete.transform.localRotation;
                    tower.transform.localScale = towerTemplete.transform.localScale;
                }
                tower.SetActive(true);
                _SetTowerInfo(tower, daos[i]);
            }
        }
        else
        {
            for (int i = 0; i < towers.Count; i++)
            {
                if (i < daos.Count)
                {
                    towers[i].SetActive(true);
                    _SetTowerInfo(towers[i], daos[i]);
                }
                else
                {
                    towers[i].SetActive(false);
                }
            }
        }
    }

    void _SetTowerInfo(GameObject tower, TowerLevelData data)
    {
        // x is the offset within this column, and y comes straight from the data.
        tower.transform.localPosition = new Vector3(data.Xsite % _height, data.Ysite, 0);

        UILabel floor = tower.transform.Find("Floor").GetComponent<UILabel>();
        // The text may contain a literal backslash-n, which is turned into a real line break here.
        floor.text = string.Format(_GetTextName(77059), data.ID).Replace("\\n", "\n");

        UILabel forceLab = tower.transform.Find("Force").GetComponent<UILabel>();
        forceLab.text = _GetTextName(77041);
        UICommon.SetLabEffectByType(forceLab, LabType.SecondContent);

        UILabel force = tower.transform.Find("ForceValue").GetComponent<UILabel>();
        force.text = UICommon.GetFightValueStr(data.SkipCapacity, UICommon.ValType.Text);
        UICommon.SetLabEffectByType(force, LabType.FightPower);

        // Places the label and value side by side and sizes the backing to fit both. With a label
        // width of 80 and a value width of 120, the label goes to x -60, the value to x 40, and
        // the backing is 200 wide.
        forceLab.transform.localPosition = new Vector3(-force.width / 2f, forceLab.transform.localPosition.y, 0);
        force.transform.localPosition = new Vector3(forceLab.width / 2f, force.transform.localPosition.y, 0);
        GameObject forceBack = tower.transform.Find("ForceBack").gameObject;
        forceBack.GetComponent<UISprite>().width = forceLab.width + force.width;

        UISprite towerImg = tower.transform.Find("Sprite").GetComponent<UISprite>();
        UISprite shadow = tower.transform.Find("Shadow").GetComponent<UISprite>();
        GameObject topSign = tower.transform.Find("TopSign").gameObject;
        // LadderType 1 to 3 picks the sprite size and the heights for the shadow, top sign and
        // force row. The ".1" sprites are used for floors above _topFloor. Any other type leaves
        // these untouched, so a reused tower keeps its previous look.
        switch (data.LadderType)
        {
            case 3:
                towerImg.spriteName = _topFloor >= data.ID ? "T-1" : "T-1.1";
                towerImg.MakePixelPerfect();
                shadow.transform.localPosition = new Vector3(0, -70, 0);
                topSign.transform.localPosition = new Vector3(0, 128, 0);

                forceLab.transform.localPosition = new Vector3(forceLab.transform.localPosition.x, 93, 0);
                force.transform.localPosition = new Vector3(force.transform.localPosition.x, 93, 0);
                forceBack.transform.localPosition = new Vector3(0, 95, 0);

                break;
            case 2:
                towerImg.spriteName = _topFloor >= data.ID ? "T-2" : "T-2.1";
                towerImg.MakePixelPerfect();
                shadow.transform.localPosition = new Vector3(0, -62, 0);
                topSign.transform.localPosition = new Vector3(0, 109, 0);

                forceLab.transform.localPosition = new Vector3(forceLab.transform.localPosition.x, 74, 0);
                force.transform.localPosition = new Vector3(force.transform.localPosition.x, 74, 0);
                forceBack.transform.localPosition = new Vector3(0, 76, 0);
                
                break;
            case 1:
                towerImg.spriteName = _topFloor >= data.ID ? "T-3" : "T-3.1";
                towerImg.MakePixelPerfect();
                shadow.transform.localPosition = new Vector3(0, -56, 0);
                towerImg.transform.localScale = Vector3.one * 0.9f;
                topSign.transform.localPosition = new Vector3(0, 92, 0);

                forceLab.transform.localPosition = new Vector3(forceLab.transform.localPosition.x, 57, 0);
                force.transform.localPosition = new Vector3(force.transform.localPosition.x, 57, 0);
                forceBack.transform.localPosition = new Vector3(0, 59, 0);
                
                break;
        }
        // One random phase is shared by the tower bob, the shadow scale and the arrow, so they
        // move together on one tower while towers differ from each other.
        float value = Random.Range(0f, 1f);
        TweenPosition tp = towerImg.GetComponent<TweenPosition>();
        tp.tweenFactor = value;
        TweenScale ts = shadow.GetComponent<TweenScale>();
        ts.tweenFactor = value;

        // The top sign appears only on the exact top floor. The force requirement shows only on
        // floors not yet reached.
        topSign.SetActive(_topFloor == data.ID);
        tp = topSign.transform.Find("Arrow").GetComponent<TweenPosition>();
        tp.tweenFactor = value;

        forceLab.gameObject.SetActive(_topFloor < data.ID);
        force.gameObject.SetActive(_topFloor < data.ID);
        forceBack.gameObject.SetActive(_topFloor < data.ID);
    }

    void _ChallengeBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1.0f);
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_LadderReady);
    }

    /// <summary>
    /// Fills the resource panel on every open. The code reads types[0] to types[2] as gold, diamond
    /// and tower coin, so the Resource object needs at least three "Res" children.
    /// </summary>
    void _ResourceBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        resourcePanel.SetActive(true);
        resourcePanel.transform.Find("Info1").GetComponent<UILabel>().text = 
            string.Format(_GetTextName(90301060), Player.LocalPlayer.Property.TowerInfo.YesterdayFloor.Value);
        resourcePanel.transform.Find("Info2").GetComponent<UILabel>().text = 
            _GetTextName(90301070);
        List<GameObject> types = UnityAssisstant.GetChildren(resourcePanel.transform.Find("Resource").gameObject, "Res");
        UILabel lab = types[0].transform.Find("Label").GetComponent<UILabel>();
        lab.text = Player.LocalPlayer.Property.TowerInfo.CurGold.Value + "/" + UIDataMgr.Ins.UILadderDataMgr.GoldLimit;
        UICommon.SetLabEffectByType(lab, LabType.JinBiGold);
        lab = types[1].transform.Find("Label").GetComponent<UILabel>();
        lab.text = Player.LocalPlayer.Property.TowerInfo.CurDiamond.Value + "/" + UIDataMgr.Ins.UILadderDataMgr.DiamondLimit;
        UICommon.SetLabEffectByType(lab, LabType.ZuanShi);
        lab = types[2].transform.Find("Label").GetComponent<UILabel>();
        lab.text = Player.LocalPlayer.Property.TowerInfo.CurCoin.Value + "/" + UIDataMgr.Ins.UILadderDataMgr.TowerCoinLimit;
        UICommon.SetLabEffectByType(lab, LabType.DaQianBi);
    }

    void _ShopBtnOnClick(GameObject go)
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Shop);
        // The shop tag is set only after switching to the shop window.
        AllWndInstance.Instance.ShopWndInstance.Comp.SetCurTag(4);
    }

    /// <summary>
    /// Reuses the help panel to show the rank rules. _myRank fills the format: -1 gives an empty
    /// string, 0 gives text 15043, and any other value gives the number.
    /// </summary>
    void _RankBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        helpPanel.SetActive(true);
        _SetRulePanel(_GetTextName(90301040), 
                    string.Format(_GetTextName(90301050),
                   _myRank == -1 ? string.Empty : _myRank == 0 ? _GetTextName(15043):_myRank.ToString()));
    }

    void OnRankBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        UpdateRankPanelUI();
    }

    void _HelpBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        UIRuleDescriptionWnd.OpenWnd(_GetTextName(77073), 
            _GetTextName(77003).Replace("\\n", "\n"), Controller);
    }

    void UpdateRankPanelUI()
    {
        // The self line is blank until a rank has been received. Otherwise it uses the same
        // 0-versus-number rule as the rank rules text.
        selfTxt.text = _myRank == -1 ? string.Empty : 
            string.Format(_GetTextName(77199), 
            _myRank == 0 ? _GetTextName(15043): _myRank.ToString());
        List<LadderRankReward> datas = UIDataMgr.Ins.UILadderDataMgr.RankRewardDatas;
        rankListDragPanel.Begin(datas, UpdateRankRewardItem, 4);
        rankPanel.SetActive(true);
    }

    /// <summary>
    /// Builds one reward row, with an icon for each currency whose amount is above zero. With gold
    /// 0, jiubi 50 and diamond 10, two icons are placed at x 0 and 100, and any third existing icon
    /// is hidden.
    /// </summary>
    void UpdateRankRewardItem(UIDragPanelOptimise itemPanel, int index, GameObject go, System.Object dataElement)
    {
        LadderRankReward data = dataElement as LadderRankReward;

        UILabel titleLabel = go.transform.FindChild("TitleTxt").GetComponent<UILabel>();
        titleLabel.text =  UICommon.LightBrownStr + data.RankNum + "[-]";

        GameObject itemsPanel = go.transform.FindChild("RewardParentPanel").gameObject;
        List<ConsumeItems> consumeItems = new List<ConsumeItems>();
        if (data.GoldReward > 0)
        {
            consumeItems.Add(UICommon.GetConsumeItems((int)ItemType.ITEMTYPE_PLAYER, (int)CurrencyType.CURRENCY_GOLD, data.GoldReward, string.Empty));
        }
        if (data.JiuBiReward > 0)
        {
            consumeItems.Add(UICommon.GetConsumeItems((int)ItemType.ITEMTYPE_PLAYER, (int)CurrencyType.CURRENCY_JIUBI, data.JiuBiReward, string.Empty));
        }
        if(data.DiamondReard>0)
        {
            consumeItems.Add(UICommon.GetConsumeItems((int)ItemType.ITEMTYPE_PLAYER, (int)CurrencyType.CURRENCY_DIAMOND, data.DiamondReard, string.Empty));
        }
        
        List<GameObject> icons = UnityAssisstant.GetChildren(itemsPanel, "P_UIRoleItemIcon");

        // Looping to the larger count lets surplus icons from an earlier, longer row be hidden.
        int iconCount = Mathf.Max(consumeItems.Count, icons.Count);
        for (int i = 0; i < iconCount; i++)
        {
            if (i < consumeItems.Count)
            {
                ConsumeItems itemInfo = consumeItems[i];

                // The icon already at position i is passed in, or null when there is none. The
                // click handler goes on whatever object the factory returns.
                UIEventListener.Get(UIItemTempleteFactory.CreateItemTemplete(itemInfo, Vector3.one * 0.65f, 
                    new Vector3(i * 100, 0.0f, 0.0f), itemsPanel.transform, 0, 0, false, string.Empty, string.Empty, string.Empty,
                    consumeItems[i].ItemCount.ToString(), i < icons.Count ? icons[i] : null, false)).onClick = this._ItemInfoOnClick;

                if (i < icons.Count)
                    icons[i].SetActive(true);
            }
            else if (i < icons.Count)
            {
                icons[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens the item data window and hands it this icon's UIItemTempleteData and transform.
    /// </summary>
    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }

    /// <summary>
    /// Stacks the rule text, the reward heading and the reward rows downward. The heading sits 11
    /// below the rule label's bottom edge, and each row sits 30 lower. For a label at y 0 with
    /// height 200, the heading goes to -211 and the first row to -241.
    /// </summary>
    void _SetRulePanel(string title, string rule)
    {
        UILabel lab;

        lab = helpPanel.transform.Find("Title/Label").GetComponent<UILabel>();
        lab.text = title;

        lab = helpPanel.transform.Find("RulePanel/Label").GetComponent<UILabel>();
        lab.text = rule;
        float y = lab.transform.localPosition.y - lab.height - 11;

        lab = helpPanel.transform.Find("RulePanel/RankReward").GetComponent<UILabel>();
        lab.text = _GetTextName(77053);
        lab.transform.localPosition = new Vector3(lab.transform.localPosition.x, y, 0);
        y -= 30;

        // On the first call the existing Item object becomes row 0 and the other rows are clones
        // of it. Later calls only move the rows, because the rule text height can change. Row
        // texts keep the reward data from the first call.
        if (_items == null)
        {
            _items = new List<GameObject>();
            GameObject item = helpPanel.transform.Find("RulePanel/Item").gameObject;
            List<LadderRankReward> data = UIDataMgr.Ins.UILadderDataMgr.RankRewardDatas;
            for (int i = 0; i < data.Count; i++)
            {
                if (i == 0)
                {
                    _items.Add(item);
                }
                else
                {
                    _items.Add(GameObject.Instantiate(item) as GameObject);
                }
                _items[i].transform.parent = item.transform.parent;
                _items[i].transform.localRotation = item.transform.localRotation;
                _items[i].transform.localScale = item.transform.localScale;
                _items[i].transform.localPosition = new Vector3(item.transform.localPosition.x, y, 0);

                lab = _items[i].transform.Find("RankNum").GetComponent<UILabel>();
                lab.text = UICommon.LightBrownStr + data[i].RankNum + "[-]";

                lab = _items[i].transform.Find("JinBi/Num").GetComponent<UILabel>();
                lab.text = UICommon.GetFormateNumStr(data[i].GoldReward);
                UICommon.SetLabEffectByType(lab, LabType.JinBiGold);

                lab = _items[i].transform.Find("DaQianBi/Num").GetComponent<UILabel>();
                lab.text = UICommon.GetFormateNumStr(data[i].JiuBiReward);
                UICommon.SetLabEffectByType(lab, LabType.DaQianBi);

                lab = _items[i].transform.Find("YuanBao/Num").GetComponent<UILabel>();
                lab.text = UICommon.GetFormateNumStr(data[i].DiamondReard);
                UICommon.SetLabEffectByType(lab, LabType.ZuanShi);

                y -= 30;
            }
        }
        else
        {
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].transform.localPosition = new Vector3(_items[i].transform.localPosition.x, y, 0);
                y -= 30;
            }
        }
        // Scrolls the rule view back to its start after the layout changes.
        helpPanel.transform.Find("RulePanel").GetComponent<UIScrollView>().ResetPosition();
    }

    void _ResourcePanelBackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1.0f);
        resourcePanel.SetActive(false);
    }

    void _HelpPanelBackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1.0f);
        helpPanel.SetActive(false);
    }

    void OnRankListBackBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1.0f);

        rankPanel.SetActive(false);
    }

    void _RankOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Rank);
        AllWndInstance.Instance.RankWndInstance.Comp.SetData(RankType.RANK_LADDER);
    }

    /// <summary>
    /// The player's own row is always shown. The top entry row is shown only when the list has
    /// entries, and the own row moves to -24 when it stands alone or -43 when it sits below the top
    /// entry.
    /// </summary>
    public void SetPlayerRankList(PlayerRankList playerRankList)
    {
        GameObject myGo = rank.transform.Find("Num1").gameObject;
        GameObject selfGo = rank.transform.Find("Self").gameObject;
        selfGo.SetActive(true);
        _SetRank(selfGo, playerRankList);
        if (playerRankList.List.Count == 0)
        {
            selfGo.transform.localPosition = new Vector3(0, -24, 0);
        }
        else
        {
            selfGo.transform.localPosition = new Vector3(0, -43, 0);
            myGo.SetActive(true);
            _SetRank(myGo, playerRankList);
        }
    }

    /// <summary>
    /// The branch is chosen by comparing go with the Self child. The other branch reads List[0], so
    /// it needs a non-empty list, which SetPlayerRankList checks before calling it.
    /// </summary>
    void _SetRank(GameObject go, PlayerRankList playerRankList)
    {
        UILabel lab;
        if (go == rank.transform.Find("Self").gameObject)
        {
            // This stored rank is what the rank rules text and the rank-reward panel read later.
            _myRank = playerRankList.SelfRank;
            if (playerRankList.SelfRank != 0)
            {
                go.transform.Find("Not").gameObject.SetActive(false);
                lab = go.transform.Find("Rank").GetComponent<UILabel>();
                lab.gameObject.SetActive(true);
                lab.text = playerRankList.SelfRank.ToString();
                UIFont _font;
                // Ranks 1 to 99 use the gold font and higher ranks use the silver one, so rank 100
                // shows in silver.
                if (playerRankList.SelfRank <= 99)
                {
                    _font = goldFont;
                }
                else
                {
                    _font = silverFont;
                }
                lab.bitmapFont = _font;
            }
            else
            {
                // A rank of 0 hides the number and shows text 15043 in the Not label instead.
                go.transform.Find("Rank").gameObject.SetActive(false);
                lab = go.transform.Find("Not").GetComponent<UILabel>();
                lab.gameObject.SetActive(true);
                lab.text = _GetTextName(15043);
            }

            lab = go.transform.Find("Name").GetComponent<UILabel>();
            lab.text = _GetTextName(76022);
            lab = go.transform.Find("Score").GetComponent<UILabel>();
            lab.text = UICommon.GetFormateNumStr(playerRankList.SelfValue);
        }
        else
        {
            lab = go.transform.Find("Name").GetComponent<UILabel>();
            lab.text = playerRankList.List[0].Info.PlayerName;
            lab = go.transform.Find("Score").GetComponent<UILabel>();
            lab.text = UICommon.GetFormateNumStr(playerRankList.List[0].Value);
        }
    }
}
