/*
 * Drives the arena main panel. The first AddReference binds the buttons, loads the player's avatar
 * model, fills the header and builds the opponent list. Later entries only reload the top title
 * bar. Opponents come from UIDataMgr.Ins.ArenaDataNew.ArenaPlayerList: the list is sorted by
 * PvpRank and handed to a UIDragPanelOptimise, which calls back once per row into FillItem.
 * fightManager links each row's Fight button to that row's opponent. Three ViAsynCallback fields
 * are attached in AddEventListener and ended in RemoveEventListener; each refreshes the header
 * through FillUp. The remaining-attempt count HadTimes decides whether fighting, buying or
 * sweeping proceeds.
 */
using Client;
using System;
using System.Collections.Generic;
using UnityEngine;
using WndModuleDefine;
using WND = WndModuleDefine.WNDMODULE;

public class UIArenaMainCpt : BaseSubPanelComp
{
    /// <summary>
    /// Init binds these by position, from index 0 to index 8. OnClickPageTurn parses the clicked
    /// object's name as an integer, so the page buttons must be named with the digits its switch
    /// expects.
    /// </summary>
    public GameObject[] _btnGos = new GameObject[6];
    public GameObject _upGo;
    public GameObject _middleGo;
    public GameObject _myItem;

    public UIDragPanelOptimise _panelGo;

    public UILabel lblPower;

    public UIRankReward ScRankReward;
    public UIScroeRankReward ScScroeReward;
    public UITexture _iconTex;
    public UILabel _TiaoZhanTittle;
    public GameObject goHeroHead;
    public GameObject HeroBtn;

    public UIFont GoldFont;
    public UIFont SliverFont;

    private readonly int _itemGap = 140;
    private readonly int _iconGap = 72;
    private readonly int _starGap = 13;
    private bool _isFirst = true; //由于切换状态框架的原因， 需要加个标记，第一次进来和第二次进来逻辑有点不一样
    private ViAsynCallback<ViReceiveDataNode, object> _ResValueCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _MainArenaInfoCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _TimeCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _SpaceCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private Dictionary<GameObject, AckPvpTargetProperty> players = new Dictionary<GameObject, AckPvpTargetProperty>();
    /// <summary>
    /// Row objects are recycled by the drag panel. FillItem therefore replaces the entry for a
    /// Fight button each time its row is refilled, and OnClickFight always finds the opponent
    /// currently shown.
    /// </summary>
    private Dictionary<GameObject, AckPvpTargetProperty> fightManager = new Dictionary<GameObject, AckPvpTargetProperty>();
    private List<GameObject> _itemList = new List<GameObject>();
    /// <summary>
    /// This is the same list object as ArenaPlayerList, sorted in place by FillOther. ShowInfoPanel
    /// indexes into it with the number taken from a row's name.
    /// </summary>
    List<AckPvpTargetProperty> aps;
    HeroStruct heroStruct;
    GameObject goHeadTemp;
    GameObject herohead;
    /// <summary>
    /// Throttle flag for OnClickRefresh. It is cleared on click and set back by SetStatue one
    /// second later through Invoke, whether or not the request has answered.
    /// </summary>
    bool _mesIsBack = true;

    private GameObject _heroModel;
    private GameObject _fsmGo; //角色动作文件

    private GameObject _topGo;
    private GameObject _leftGo;
    private GameObject _bottomGo;
    private GameObject _backgroundGo;
    private GameObject sweepBtnGo;
    private UILabel _fightTime;
    /// <summary>
    /// On the first entry, Init must run before FillContent, because FillUp toggles sweepBtnGo and
    /// only Init assigns it from _btnGos[8]. Both branches reload the title bar with OnClickExit as
    /// its close handler.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        if (_isFirst)
        {
            Init();
            FillContent();
            _isFirst = false;
            UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold_Daqian, "WuDaoHui", OnClickExit);
        }
        else
        {
            UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold_Daqian, "WuDaoHui", OnClickExit);
        }
    }
    /// <summary>
    /// Each Attach here is paired with an End on the same callback field in RemoveEventListener.
    /// Player data changes therefore only reach this panel between the two calls.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(HeroBtn).onClick = _HeroOnClick;
        UIEventListener.Get(HeroBtn).onDrag = _HeroOnDrag;
        Player.LocalPlayer.Property.ArenaInfo.CallbackList.Attach(_MainArenaInfoCallback, _OnMainArenaInfoCallback);
        Player.LocalPlayer.Property.ControlList.CallbackList.Attach(_TimeCallback, _OnTimeCallback);
        Player.LocalPlayer.Property.SpaceServantPropertyList.CallbackList.Attach(_SpaceCallback,_OnSpaceCallback);
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _MainArenaInfoCallback.End();
        _TimeCallback.End();
        _SpaceCallback.End();
    }

    /// <summary>
    /// Sums the fight power of every hero in the arena battle form; for example, heroes worth 1000,
    /// 1200 and 800 give 3000. Child panel depths are then set from the parent window's depth: a
    /// parent at 50 puts the list at 60, rank rewards at 70 and score rewards at 80, so both reward
    /// popups draw above the list.
    /// </summary>
    public override void Show()
    {
        base.Show();
        BattleForm bf = new BattleForm();
        int power = 0;
        LocalPlayerControler.Instance.TryGetBattleForm(IntercationType.BATTLE_ARENA, ref bf);
        for (int i = 0; i < bf.HeroList.Count ; i++)
        {
            var hero = (HeroProperty)LocalPlayerControler.Instance.LocalPlayer.GetHero(bf.HeroList[i]);
            power += UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(bf.HeroList[i]);
        }
        lblPower.text = UICommon.GetFightValueStr(power , UICommon.ValType.Image);
        int depth = transform.parent.GetComponent<UIPanel>().depth;//取得父节点WND的深度，根据这个深度来修改其它控件深度
        _panelGo.GetComponent<UIPanel>().depth = depth + 10;
        ScRankReward.GetComponent<UIPanel>().depth = depth + 20;
        ScScroeReward.GetComponent<UIPanel>().depth = depth + 30;
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// The rank button is shown only when FunctionControlList contains 3. Both reward popups start
    /// hidden; OnGetRewards and OnRewards are the only places that show them.
    /// </summary>
    private void Init()
    {
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(Player.LocalPlayer.Property.Avartar.Value);
        UIEventListener.Get(GetGo(_upGo, "AddBtn")).onClick = OnClickTimes; //购买次数按钮
        UIEventListener.Get(_btnGos[0]).onClick = OnClickPageTurn; //商城按钮
        UIEventListener.Get(_btnGos[1]).onClick = OnClickPageTurn; //战斗记录按钮
        UIEventListener.Get(_btnGos[2]).onClick = OnClickPageTurn;//排行榜按钮  
        _btnGos[2].SetActive(UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(t => t == 3));

        UIEventListener.Get(_btnGos[3]).onClick = OnClickPageTurn;//奖励一览按钮
        UIEventListener.Get(_btnGos[4]).onClick = OnClickRefresh;//刷新对手按钮
        UIEventListener.Get(_btnGos[5]).onClick = OnClickTiaoZhengZhenRong;//调整阵容按钮
        UIEventListener.Get(_btnGos[6]).onClick = OnGetRewards;//领取排名奖励
        UIEventListener.Get(_btnGos[7]).onClick = OnRewards;//领取声望奖励

        sweepBtnGo = _btnGos[8];
        UIEventListener.Get(sweepBtnGo).onClick = OnSweepBtnClick;//扫荡按钮

        _ShowHeroModel();

        ScRankReward.gameObject.SetActive(false);
        ScScroeReward.gameObject.SetActive(false);
    }

    private void FillContent()
    {
        FillLeft();
        FillRight();
        OpenRewardUI();
    }

    /// <summary>
    /// One-shot popup. The flag is cleared before the window opens, so a later FillContent does not
    /// reopen it for the same new rank.
    /// </summary>
    private void OpenRewardUI()
    {
        if (!UIDataMgr.Ins.ArenaDataNew.IsHadNewRank)
        {
            return;
        }
        UIDataMgr.Ins.ArenaDataNew.IsHadNewRank = false;
        cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_ArenaLiShiXinGao);
    }

    private void FillLeft()
    {
        FillUp();
    }

    /// <summary>
    /// Rank and best rank at zero or below show text 15043 instead of a number. The sweep button
    /// needs a nonzero rank, plus either rank ≤ ArenaSweep1 or (rank ≤ ArenaSweep2[0] and level ≥
    /// ArenaSweep2[1]). For example, with ArenaSweep1 = 50 and ArenaSweep2 = [200, 40]: rank 30
    /// shows it, rank 150 at level 45 shows it, and rank 150 at level 30 hides it.
    /// </summary>
    private void FillUp()
    {
        UILabel lab = GetElement<UILabel>(_upGo, "MyRankWord");
        lab.text = string.Format(_GetTextName(15001), UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank <= 0 ? "[ffe8ca]" + _GetTextName(15043) + "[-]" :
            "[ffe8ca]" + UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank + "[-]");
        lab.text += "    " + string.Format(_GetTextName(15002), UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.TopRank <= 0 ? "[ffe8ca]" + _GetTextName(15043) + "[-]" :
                                                                "[ffe8ca]" + UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.TopRank + "[-]");

        lab = GetElement<UILabel>(_upGo, "TopRankWord");
        lab.gameObject.SetActive(false);

        lab = GetElement<UILabel>(_upGo, "CanJoinTimeWord");
        // Shows remaining attempts over the base count. With ArenaNum 5, one bought and three
        // used, it reads 3/5.
        lab.text = string.Format(_GetTextName(15006), "[ffe8ca]" +
            string.Format("{0}/{1}", HadTimes, ConstValue.ArenaNum.Value) + "[-]");

        if (UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank != 0 &&
            (ConstValue.ArenaSweep1.Value >= UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank ||
             (ConstValue.ArenaSweep2.Value[0] >= UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank && ConstValue.ArenaSweep2.Value[1] <= Player.LocalPlayer.Property.Level.Value)))
        {
            sweepBtnGo.SetActive(true);
        }
        else
        {
            sweepBtnGo.SetActive(false);
        }
    }

    /// <summary>
    /// Writes the next settlement time and the three reward amounts from MyShowReward into the
    /// middle block, applying the matching label effect to each amount.
    /// </summary>
    private void FillMiddle()
    {
        UILabel lab = GetElement<UILabel>(_middleGo, "JieSuanTime");
        lab.text = string.Format(_GetTextName(15005), UIDataMgr.Ins.ArenaDataNew.NextOpenTime);

        ArenaRewardStruct ars = UIDataMgr.Ins.ArenaDataNew.MyShowReward;
        lab = GetElement<UILabel>(_middleGo, "JinBi/Label");
        lab.text = ars.Coin.ToString();
        UICommon.SetLabEffectByType(lab, LabType.JinBi);

        lab = GetElement<UILabel>(_middleGo, "DaQianBi/Label");
        lab.text = ars.DqBi.ToString();
        UICommon.SetLabEffectByType(lab, LabType.DaQianBi);

        lab = GetElement<UILabel>(_middleGo, "ZuanShi/Label");
        lab.text = ars.ZuanShi.ToString();
        UICommon.SetLabEffectByType(lab, LabType.ZuanShi);
    }

    private void FillRight()
    {
        FillOther();
    }

    /// <summary>
    /// Adds up the fight power of the servants stored under key 202 in SpaceServantPropertyList,
    /// skipping slot ids of zero or below. It returns 0 when that entry is absent.
    /// </summary>
    private int GetFightNum()
    {
        int fightNum = 0;
        ViStreamInt32 streamInt32 = new ViStreamInt32(202);
        ReceiveDataSpaceServantProperty data;
        LocalPlayerControler.Instance.LocalPlayer.Property.SpaceServantPropertyList.TryGetValue(streamInt32, out data);
        if (data != null)
        {
            for (int i = 0; i < ReceiveDataServantList.Count; i++)
            {
                int servantId = data.Servants[i].Value;
                if (servantId <= 0)
                {
                    continue;
                }
                HeroProperty herop = (HeroProperty)Player.LocalPlayer.GetHero(servantId);

                fightNum += UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(servantId);
            }
        }

        return fightNum;
    }

    /// <summary>
    /// A null list leaves the panel untouched. Otherwise the list is sorted ascending by PvpRank in
    /// place and passed to the drag panel, which fills rows through OnListCallback.
    /// </summary>
    private void FillOther()
    {
        aps = UIDataMgr.Ins.ArenaDataNew.ArenaPlayerList;
        if (aps == null)
        {
            return;
        }
        aps.Sort(RankSort);

        _panelGo.Begin(aps, OnListCallback);
        return;
    }

    /// <summary>
    /// Called by the drag panel for each row it fills, with the row object and that row's element
    /// from the list given to Begin.
    /// </summary>
    private void OnListCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        FillItem(go, (AckPvpTargetProperty)dataElement);
    }


    /// <summary>
    /// Fills one recycled opponent row: name, power, level, rank badge, emblem, fight button and up
    /// to four formation slots. Everything shown is overwritten on each call, because the row may
    /// have held another opponent before.
    /// </summary>
    private void FillItem(GameObject goParent, AckPvpTargetProperty gp)
    {
        UILabel lab = GetElement<UILabel>(goParent, "Name");
        lab.text = UICommon.LightBrownStr + gp.Info.PlayerName + "[-]";
        lab = GetElement<UILabel>(goParent, "FightNum");
        lab.text = string.Format(_GetTextName(15597), UICommon.GetFightValueStr(gp.PvpPower, UICommon.ValType.Image));
        lab = GetElement<UILabel>(goParent, "Label");
        lab.text = string.Format(_GetTextName(94), gp.Info.Level);
        UICommon.SetLabEffectByType(lab,LabType.Level);

        GameObject go = GetGo(goParent, "Rank");
        int type = (int)gp.PvpRank;
        UISprite lv_back = go.transform.Find("Sprite").GetComponent<UISprite>();
        UISprite lv_Qzi = go.transform.Find("Back").GetComponent<UISprite>();
        UILabel lv_label = go.transform.Find("Label").GetComponent<UILabel>();

        // PvpRank 1, 2 and 3 each get their own frame and flag sprites, and every other rank gets
        // the HuiKuang/QiZi_4 pair.
        switch (type)
        {
            case 1:
                {
                    lv_back.spriteName = "JinKuang";
                    lv_Qzi.spriteName = "QiZi_1";
                    break;
                }
            case 2:
                {
                    lv_back.spriteName = "YinKuang";
                    lv_Qzi.spriteName = "QiZi_2";
                    break;
                }
            case 3:
                {
                    lv_back.spriteName = "TongKuang";
                    lv_Qzi.spriteName = "QiZi_3";
                    break;
                }
            default:
                {
                    lv_back.spriteName = "HuiKuang";
                    lv_Qzi.spriteName = "QiZi_4";
                    break;
                }
        }

        // Digit font depends on rank: 10 or below uses GoldFont, above 10 uses SliverFont. Rank 7
        // gets a gray frame with gold digits; rank 12 gets a gray frame with silver digits.
        if (type > 10)
        {
            lv_label.bitmapFont = SliverFont;
        }
        else
        {
            lv_label.bitmapFont = GoldFont;
        }
        lv_label.text = type.ToString();

        UISprite sprite = GetElement<UISprite>(goParent, "NameIcon");
        // EquipedBadget is offset by one, so badge 0 selects HuiZhang_1.
        sprite.spriteName = "HuiZhang_" + (gp.Info.EquipedBadget + 1);

        GameObject goBtn = GetGo(goParent, "Fight");
        // The click handler is added only once per button, since rows are reused; the opponent is
        // looked up in fightManager at click time. Removing before Add keeps Dictionary.Add from
        // throwing on the reused key.
        if (goBtn.GetComponent<UIEventListener>() == null)
        {
            UIEventListener.Get(goBtn).onClick = OnClickFight;
        }
        fightManager.Remove(goBtn);
        fightManager.Add(goBtn, gp);
        lab = GetElement<UILabel>(goBtn, "Label");
        lab.text = _GetTextName(90300050);


        HeroStruct heroInfo = ViSealedDB<HeroStruct>.Data(gp.Info.ShowID);
        UIEventListener.Get(GetGo(goParent, "Texture")).onClick = OnClickShowInfo;

        Transform trans = GetGo(goParent, "Format").transform;
        // Clears the icon built for the previous occupant from each slot, so refilled rows do not
        // pile up icons.
        for (int i = 0; i < trans.childCount; i++)
        {
            if (trans.GetChild(i).transform.Find("P_UIRoleItemIcon") == null)
            {
                continue;
            }
            _GetController().RemoveItemFromWnd((trans.GetChild(i).transform.Find("P_UIRoleItemIcon")).gameObject);
            NGUIGameObjectPoolManager.Instance.ProcessAllDiscardGameObject();
        }

        // Hides the template, then makes sure four slots named template name plus 0 to 3 exist.
        // Missing slots are cloned, and all four are reset to the empty look (SpriteNull on,
        // Element and Type off).
        goHeroHead.SetActive(false);

        for (int j = 0; j < 4; j++)
        {
            Transform trans1 = trans.FindChild(string.Format("{0}{1}", goHeroHead.name, j));
            if (trans1 == null)
            {
                goHeadTemp = Instantiate(goHeroHead) as GameObject;
                goHeadTemp.transform.parent = trans;
                goHeadTemp.transform.localScale = Vector3.one;
                goHeadTemp.transform.localPosition = Vector3.zero;
                goHeadTemp.SetActive(true);
                goHeadTemp.name = string.Format("{0}{1}", goHeroHead.name, j);
                goHeadTemp.transform.Find("Element").gameObject.SetActive(false);
                goHeadTemp.transform.Find("Type").gameObject.SetActive(false);
                goHeadTemp.transform.Find("SpriteNull").gameObject.SetActive(true);
            }
            else
            {
                trans1.Find("Element").gameObject.SetActive(false);
                trans1.Find("Type").gameObject.SetActive(false);
                trans1.Find("SpriteNull").gameObject.SetActive(true);
            }
        }

        // Fills the first HeroList.Count slots with element and class sprites and a new hero icon.
        // Slots past that count stay in the empty state set above.
        for (int i = 0; i < gp.Info.HeroList.Count; i++)
        {
            goHeadTemp = trans.FindChild(string.Format("{0}{1}", goHeroHead.name, i)).gameObject;
            goHeadTemp.transform.parent = trans;
            goHeadTemp.transform.localScale = Vector3.one;
            goHeadTemp.transform.localPosition = Vector3.zero;
            goHeadTemp.SetActive(true);

            heroStruct = ViSealedDB<HeroStruct>.Data(gp.Info.HeroList[i].TemplateId);
            goHeadTemp.transform.Find("Element").gameObject.SetActive(true);
            goHeadTemp.transform.Find("Type").gameObject.SetActive(true);
            goHeadTemp.transform.Find("SpriteNull").gameObject.SetActive(false);
            goHeadTemp.transform.Find("Element").GetComponent<UISprite>().spriteName = UICommon.GetHeroElementSpr(heroStruct.ElementType);
            goHeadTemp.transform.Find("Type").GetComponent<UISprite>().spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)heroStruct.DefinitionType);
            StarUp starInfo = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData((int)gp.Info.HeroList[i].Star);

            // Icon at 0.6 scale. The star count is forced to 0 while the formation window's type
            // is BATTLE_EXPEDITION; otherwise it comes from the StarUp entry.
            herohead = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(gp.Info.HeroList[i].TemplateId, 102), Vector3.one * 0.6f, Vector3.zero, goHeadTemp.transform, starInfo.Rank,
                (AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_EXPEDITION) ? 0 : starInfo.StarNum, false, "", "",
                string.Format(UICommon.GetTextName(94), gp.Info.HeroList[i].Level), "", null, false);
            // Dragging on the icon scrolls _panelGo through the added content component. The
            // icon's collider is disabled so it takes no clicks.
            herohead.AddComponent<UIDragPanelOptimiseContent>().uiDragPanelOptimise = _panelGo;
            herohead.GetComponent<BoxCollider>().enabled = false;

           
            UILabel lv_lab = herohead.transform.Find("RightUp").GetComponent<UILabel>();
            if (lv_lab != null)
            {
                lv_lab.fontSize = 26;              
            }
        }
        // Asks the UIGrid to lay the slots out again after children were added or reset.
        trans.GetComponent<UIGrid>().repositionNow = true;

        UIEventListener.Get(GetGo(goParent, "Sprite")).onClick = ShowInfoPanel;

    }


    /// <summary>
    /// The row index follows the '_' in the parent's name; for example, Item_4 picks aps[4].
    /// Clicking your own entry does nothing. Otherwise the opponent's brief info is copied, with
    /// casts, into a FriendBaseProperty for the player-check window.
    /// </summary>
    private void ShowInfoPanel(GameObject go)
    {
        AckPvpTargetProperty gp = new AckPvpTargetProperty();
        if (go.name == "Sprite")
        {
            gp = aps[System.Convert.ToInt32(go.transform.parent.name.Split('_')[1])];
        }
        if (gp.Info.PlayerID == (long)Player.LocalPlayer.ID)
        {
            return;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_PlayerCheck);

        FriendBaseProperty friendpro = new FriendBaseProperty();
        friendpro.GuildName = string.Empty;
        friendpro.Info = new GlobalPlayerBriefProperty();
        friendpro.Info.Level = (uint)gp.Info.Level;
        friendpro.Info.Name = gp.Info.PlayerName;
        friendpro.Info.PlayerID = (ulong)gp.Info.PlayerID;
        friendpro.Info.Power = (uint)gp.Info.FightPower;
        friendpro.Info.ServantTemplateID = (uint)gp.Info.ShowID;
        friendpro.Info.VIP = (byte)gp.Info.VipLv;
        friendpro.Info.EquipedBadget = gp.Info.EquipedBadget;

        AllWndInstance.Instance.PlayerCheckWndInstance.Comp.SetData(friendpro, _GetController(), 301, 300);
    }

    /// <summary>
    /// int.Parse requires the clicked object's name to be a plain integer. The rank page also
    /// checks OpenFunctionType.Rank and returns without switching when that function is closed. The
    /// shop opens on tag 3.
    /// </summary>
    private void OnClickPageTurn(GameObject go)
    {
        int btnIndex = int.Parse(go.name);

        SoundManager.Instance.PlayBtnScrollOpenSound();

        switch (btnIndex)
        {
            case 0://商店按钮
                _GetController().SwitchToChild(WND.WND_Shop);
                AllWndInstance.Instance.ShopWndInstance.Comp.SetCurTag(3);
                break;

            case 1://战斗记录按钮
                cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_ARENARECORD);
                break;

            case 2: //排行榜按钮
                if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Rank))
                    return;
                _GetController().SwitchToChild(WND.WND_Rank);
                AllWndInstance.Instance.RankWndInstance.Comp.SetData(RankType.RANK_ARENA);
                break;

            case 3:
                cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_ARENAREWARDNEW);
                break;
            case 4:
                break;
            default:
                break;
        }
    }

    private void OnClickTiaoZhengZhenRong(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // Opens the formation window in arena defence mode with the defence config ID, rather than
        // for an attack on an opponent.
        AllWndInstance.Instance.FormationWndInstance.SetData(IntercationType.BATTLE_ARENA_DEFENCE, ConstValue.ArenaSpaceDefenceConfigID.Value);
        _GetController().SwitchToChild(WND.WND_FORMATION);
    }

    //领取排名奖励
    private void OnGetRewards(GameObject go)
    {
        // Shows the rank reward popup and has it load its content. OnRewards does the same for the
        // score popup.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1);
        ScRankReward.gameObject.SetActive(true);
        ScRankReward.FormLoad();
    }

    //领取声望奖励
    private void OnRewards(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1);
        ScScroeReward.gameObject.SetActive(true);
        ScScroeReward.FormLoad();
    }

    private void OnClickExit(GameObject go)
    {
        // Cancels any pending Invoke of ShowTime, then closes this panel and steps the parent
        // controller back.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1);
        CancelInvoke("ShowTime");
        _ClientClose();
        _GetController().GetParent().Back();
    }

    private void OnClickTimes(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // With exactly 5 attempts remaining, this shows text 15036 and does not offer a purchase.
        if (HadTimes == 5)
        {
            string str = _GetTextName(15036);
            cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
            return;
        }

        BuyTimes();
    }

    public void BuyTimes()
    {
        // Takes one of three paths. If BuyCount is below ResetMaxTimes, it shows a paid confirm
        // whose OK runs OnSureCallBack. Else, if the VIP level equals the last VipDatas entry, it
        // only shows a notice. Otherwise it offers the VIP page for the next level: with resetMax
        // 2, BuyCount 2 and VIP 3 below the top level, the text names VIP 4.
        int resetMax = UIDataMgr.Ins.ArenaDataNew.ResetMaxTimes;
        //是否还可以购买次数
        if (UIDataMgr.Ins.ArenaDataNew._ControlProperty.BuyCount < resetMax)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_COMMOMTIP);
            CommonTipStruct cts = new CommonTipStruct();
            cts.CloseWndType = CloseWndType.WaitControlList;
            cts.OnOk = OnSureCallBack;
            cts.Content = string.Format(_GetTextName(15037), resetMax, UIDataMgr.Ins.ArenaDataNew._ControlProperty.BuyCount,UIDataMgr.Ins.ArenaDataNew.RsetCost);
            AllWndInstance.Instance.ComTipIns.SetData(cts);
        }
        //是否已经购买到vip等级满级
        else if (Player.LocalPlayer.Property.VIPLevel == UIDataMgr.Ins.UIChargeData.VipDatas[UIDataMgr.Ins.UIChargeData.VipDatas.Count - 1].VIPLevel)
        {
            string str = string.Format(_GetTextName(15033), resetMax, UIDataMgr.Ins.ArenaDataNew._ControlProperty.BuyCount);
            cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_COMMOMTIP);
            CommonTipStruct cts = new CommonTipStruct();
            cts.CloseWndType = CloseWndType.WaitControlList;
            cts.OkName = _GetTextName(15034);
            cts.OnOk = OnChaKanCallBack;
            cts.Content = string.Format(_GetTextName(15035), (int)Player.LocalPlayer.Property.VIPLevel + 1);
            AllWndInstance.Instance.ComTipIns.SetData(cts);
        }
    }

    private void OnClickRefresh(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // A second click within one second of the last accepted one is ignored, so at most one
        // base-info request is sent per second.
        if (_mesIsBack == false)
        {
            return;
        }
        _mesIsBack = false;

        Invoke("SetStatue", 1);
        UIDataMgr.Ins.ArenaDataNew.RequestArenaBaseInfo();

    }

    void SetStatue()
    {
        _mesIsBack = true; 
    }
 

    private void OnClickFight(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        OnFight(fightManager[go]);
    }

    private void OnFight(AckPvpTargetProperty data)
    {
        // The current opponent, the player's rank and the opponent's rank are stored first. They
        // stay set even when the attempt check below stops the fight.
        UIDataMgr.Ins.ArenaDataNew.CurArenaPlayer = data;

        UIDataMgr.Ins.ArenaDataNew.LastRankNum = (uint)UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank;

        UIDataMgr.Ins.ArenaDataNew.TargetLaskRankNum =  UIDataMgr.Ins.ArenaDataNew.CurArenaPlayer.PvpRank;

        FormationBaseData b = new FormationBaseData();
        b.FormationType = IntercationType.BATTLE_ARENA;
        b.LevelID = (uint)ConstValue.ArenaSpaceID.Value;


        int resetMax = UIDataMgr.Ins.ArenaDataNew.ResetMaxTimes;
        //是否有次数
        if (HadTimes == 0)
        {
            //是否还可以购买次数
            if (UIDataMgr.Ins.ArenaDataNew._ControlProperty.BuyCount < resetMax)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_COMMOMTIP);
                CommonTipStruct cts = new CommonTipStruct();
                cts.CloseWndType = CloseWndType.WaitControlList;
                cts.OnOk = OnSureCallBack;
                cts.Content = string.Format(_GetTextName(15037), resetMax, UIDataMgr.Ins.ArenaDataNew._ControlProperty.BuyCount, UIDataMgr.Ins.ArenaDataNew.RsetCost);
                AllWndInstance.Instance.ComTipIns.SetData(cts);
            }
            //是否已经购买到vip等级满级
            else
            {
                ShowTipMessage(_GetTextName(91));
            }

            return;
        }
        // Opens the formation window for an arena attack on this opponent, passing the opponent's
        // player ID and rank.
        AllWndInstance.Instance.FormationWndInstance.SetData(b, (ulong)data.Info.PlayerID, (int)data.PvpRank);
        _GetController().SwitchToChild(WND.WND_FORMATION);
    }

    private void OnClickShowInfo(GameObject go)
    {
        // The parent item name has the form "prefix_index", as for ShowInfoPanel: "Item_3" picks
        // ArenaPlayerList[3].
        int index = System.Convert.ToInt32(go.transform.parent.name.Split('_')[1]);
        // Indexes ArenaPlayerList directly. This is the same sorted list the rows were built from,
        // so the index matches the row.
        UIDataMgr.Ins.ArenaDataNew.CurArenaPlayer = UIDataMgr.Ins.ArenaDataNew.ArenaPlayerList[index];

        SoundManager.Instance.PlayButtonClickSound();
        PlayerClientCellInvoker.ShowOtherDetail(Player.LocalPlayer, (ulong)UIDataMgr.Ins.ArenaDataNew.CurArenaPlayer.Info.PlayerID, 300, 300);
        return;
    }

    public void ShowPlayerinfo()
    {
        // Pops the other-player info window as a child and clears its data with null.
        _GetController().PopChild(WND.WND_OtherPlayerInfoMain);
        AllWndInstance.Instance.OtherPlayerInfoMainIns.Comp.SetData(null);
    }

    //刷新主界面显示信息
    private void _OnMainArenaInfoCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Redraws only the header. The opponent list is rebuilt only by OnArenaBaseInfoBack.
        FillLeft();
    }

    //玩家信息数据控制变更
    private void _OnTimeCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        FillUp();
    }

    //刷新布阵数据
    private void _OnSpaceCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        FillUp();
    }

    private void OnSureCallBack()
    {
        // Requires YuanBao to be at least RsetCost; if it is short, a notice is shown and no
        // request is sent. The shown count changes only when a later callback runs FillUp.
        if (Player.LocalPlayer.YuanBao <  UIDataMgr.Ins.ArenaDataNew.RsetCost)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(15038));
            return;
        }

        UIDataMgr.Ins.ArenaDataNew.RequestBuyArenaCount();
    }

    private void OnChaKanCallBack()
    {
        _GetController().SwitchToChild(WND.WND_Vip);
    }

    //刷新对战列表信息
    public void OnArenaBaseInfoBack()
    {
        // Rebuilds the opponent list from the current ArenaPlayerList, sorting it again before
        // handing it to the drag panel.
        FillOther();
    }

    private int HadTimes
    {
        get{
            // Base attempts plus bought ones minus used ones. For example, 5 + 2 − 6 = 1
            // remaining.
            return (int)ConstValue.ArenaNum + UIDataMgr.Ins.ArenaDataNew._ControlProperty.BuyCount - UIDataMgr.Ins.ArenaDataNew._ControlProperty.UseCount;
        }
    }

    //排序
    int RankSort(AckPvpTargetProperty left, AckPvpTargetProperty right)
    {
        // Orders by PvpRank ascending, so rank 1 comes first. Equal ranks return 1.
        if (left.PvpRank >= right.PvpRank)
        {
            return 1;
        }
        return -1;
    }

    /// <summary>
    /// Loads the avatar prefab under HeroBtn. It returns early and leaves _heroModel null if
    /// loading fails. The layer is copied to every child so the whole model renders with this
    /// panel. AlwaysAnimate keeps the Show animation playing regardless of visibility culling.
    /// Placement and rotation are fixed, and the scale comes from the hero's UIScale.
    /// </summary>
    private void _ShowHeroModel()
    {
        HeroStruct heroInfo = ViSealedDB<HeroStruct>.Data(Player.LocalPlayer.Property.Avartar.Value);
        _heroModel = ResourceMoudle.LoadGameObject(heroInfo.PrefabName, UICommon.QueryUIShowModeResType(heroInfo.PrefabName));
        if (_heroModel == null)
        {
            return;
        }
        _heroModel.transform.parent = HeroBtn.transform;
        SeLayerRecursively(_heroModel.gameObject, gameObject.layer);
        _heroModel.gameObject.SetActive(true);
        var ani = _heroModel.GetComponent<Animator>();
        ani.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        ani.Play("Show");
        _heroModel.transform.localPosition = new Vector3(0, -215, -300);
        _heroModel.transform.localEulerAngles = new Vector3(2.5f, 180, 0);
        _heroModel.transform.localScale = Vector3.one * (float)heroInfo.UIScale;
    }

    /// <summary>
    /// Depth-first walk that assigns the same layer to an object and all of its descendants.
    /// </summary>
    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            var tObj = obj.transform.GetChild(i);
            SeLayerRecursively(tObj.gameObject, value);
        }
    }
    private void _HeroOnClick(GameObject go)
    {
        // The first click loads the action object for the avatar and parents it to HeroBtn. Later
        // clicks forward to ClickUIPerfab on that object.
        if (_fsmGo == null && _heroModel != null)
        {
            _fsmGo = UICommon.LoadFsm((uint)Player.LocalPlayer.Property.Avartar.Value, _heroModel);
            _fsmGo.transform.parent = HeroBtn.transform;
            _fsmGo.SetActive(true);
        }
        else
        {
            UICommon.ClickUIPerfab(_fsmGo);
        }
    }
    private void _HeroOnDrag(GameObject go, Vector2 delta)
    {
        // Rotates 6 degrees per drag event against the horizontal direction, whatever the drag's
        // size. A drag with zero horizontal movement does nothing.
        if (delta.x < 0)
        {
            _heroModel.transform.Rotate(new Vector3(0, 6, 0));
        }
        else if (delta.x > 0)
        {
            _heroModel.transform.Rotate(new Vector3(0, -6, 0));
        }
    }

    //扫荡按钮点击回调
    void OnSweepBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // With no attempts, this goes to the purchase flow. Otherwise a confirm box opens; its
        // callback reads HadTimes again at confirm time, opens the sweep window with that count
        // and the current rank, and starts the sweep immediately.
        if (HadTimes == 0)
        {
            BuyTimes();
        }
        else
        {
            UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(90200201), HadTimes, HadTimes), delegate
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_SaoDang);
                AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(UICommon.GetTextName(15577));
                AllWndInstance.Instance.SaoDangWndInstance.Comp.SetSaoDangInfo(HadTimes, SaoDangType.Type_Arena, UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank);
                AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangYiBtnOnClick(null);
            });
        }

    }
}
