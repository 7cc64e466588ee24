/*
 * Runs the hero-selection screen of a room: it builds a filtered, scrollable list of the local
 * player's heroes, draws every member slot, counts down an automatic-ready timer and fills a boss
 * detail popup. AddReference wires the buttons and then runs the refresh methods in a fixed order.
 * RefreshHeroListForSelf fills mHeroInfoList and mStarUp, and the slot views and hero cells need
 * both. Hero picks and ready requests go out through PlayerClientCellInvoker.
 * RefreshPlayerViewByIndex is the entry point when one member changes; it rebuilds the list and
 * redraws the cells when the local ready state flips.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISkyMonsterShangZhenComp : BaseSubPanelComp
{
    /// <summary>
    /// Page size of the hero scroll panel: it goes to PanelOptimise, decides when the arrow buttons
    /// appear, and sets how far the right arrow scrolls.
    /// </summary>
    private const int VisibleHeroCount = 7;

    public GameObject Mask;
    public UILabel[] LblTabSelects;
    public UILabel[] LblTabUnselects;
    public UIToggle[] TabBars;

    public UITexture BossIcon;
    public UILabel LblAutoReadyTime;
    public UILabel LblBossName;
    public GameObject BossTips;

    public UISkyMonsterPlayerTemplateView[] PlayerViews;

    public GameObject BtnLeft;
    public UISprite BtnLeftSprite;
    public GameObject BtnRight;
    public UISprite BtnRightSprite;
    public UIDragPanelOptimise PanelOptimise;
    public UISprite GreyAtlasCommonSprite;
    public GameObject BtnReady;
    public UISprite BtnReadySprite;
    public UILabel LblBtnReady;

    public GameObject MessageBtns;
    public SkyMonsterSelfConfirmComp SelfConfirmComp;
    //Boss tips
    public GameObject infoPanel;

    /// <summary>
    /// Role filter chosen by the tabs; RefreshHeroListForSelf filters only when its int value is
    /// above zero.
    /// </summary>
    private HeroStruct.DefinitionTypeEnum mSelectType = HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_All;
    /// <summary>
    /// Both shaders are looked up once by GetGreyedShader and GetColoredShader and cleared in
    /// _ClientClose.
    /// </summary>
    private Shader mGreyedShader;
    private Shader mColoredShader;
    /// <summary>
    /// Captured in AddReference from two sprites and swapped onto cell sprites to draw heroes as
    /// selectable (normal) or not (grey).
    /// </summary>
    private UIAtlas mNormalAtlasCommon;
    private UIAtlas mGreyAtlasCommon;
    private GateInfoData mGateInfoData;
    /// <summary>
    /// Heroes currently listed, rebuilt on each refresh; AutoSetHero also picks from it, so the
    /// active tab filter affects the automatic choice.
    /// </summary>
    List<HeroInfo> mHeroInfoList = new List<HeroInfo>();
    /// <summary>
    /// Label pool for popup lines; it only grows, and every entry is hidden before the popup is
    /// filled again.
    /// </summary>
    private List<UILabel> _infoContents = new List<UILabel>();
    /// <summary>
    /// Star-up row for the gate's ViewHeroStar; its Rank feeds hero icons and slot views, and while
    /// it is null the list and slot refreshes return early.
    /// </summary>
    private StarUp mStarUp;
    /// <summary>
    /// Mirrors the local member's ready state, set only by RefreshReadyView; when true, cells are
    /// drawn grey and hero clicks are refused.
    /// </summary>
    private bool mIsReadyForSelf = false;

    /// <summary>
    /// Drops cached references and empties the hero list, so the next open rebuilds everything from
    /// the model.
    /// </summary>
    protected override void _ClientClose()
    {
        base._ClientClose();

        mGreyedShader = null;
        mColoredShader = null;

        mNormalAtlasCommon = null;
        mGreyAtlasCommon = null;

        mGateInfoData = null;
        mHeroInfoList.Clear();
        mStarUp = null;
    }

    public override void AddReference()
    {
        base.AddReference();
        // OnMaskClick is the title's back handler, so leaving through the title asks before
        // cancelling the match.
        GameObject topTitle = UICommon.LoadTopTitle(this, ETopType.E_None, "TianShouZhan", OnMaskClick, null);
        topTitle.transform.localPosition = new Vector3(topTitle.transform.localPosition.x, topTitle.transform.localPosition.y, -800);
        UIEventListener.Get(MessageBtns).onClick = _ChatMainOpenClick;
        UIEventListener.Get(BtnLeft).onClick = LeftOrRightOnClick;
        UIEventListener.Get(BtnRight).onClick = LeftOrRightOnClick;

        // The normal atlas is borrowed from the right arrow sprite; GreyAtlasCommonSprite serves
        // only as the source of the grey atlas.
        mNormalAtlasCommon = BtnRightSprite.atlas;
        mGreyAtlasCommon = GreyAtlasCommonSprite.atlas;

        // Order matters: RefreshReadyView sets mIsReadyForSelf before cells are drawn, and
        // RefreshHeroListForSelf sets mStarUp, without which RefreshPlayerView returns without
        // drawing.
        RefreshReadyView();
        RefreshConfirmView();
        RefreshHeroListForSelf();
        RefreshPlayerView();
        RefreshBossInfoAndAutoTime();
    }

    /// <summary>
    /// Resets the countdown to ConstValue.WaitChooseTime on every call, shows the boss icon and
    /// name, and starts the one-second tick.
    /// </summary>
    void RefreshBossInfoAndAutoTime()
    {
        UIDataMgr.Ins.SkyMonsterModel.AutoReadyTime = ConstValue.WaitChooseTime.Value;
        MonsterBasic monsterBasic = ViSealedDB<MonsterBasic>.GetData(UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.BossID);
        if (monsterBasic != null)
        {
            UICommon.GetTextureByName(BossIcon, monsterBasic.IconName, true, true);
        }

        LblAutoReadyTime.text = GetRemainTimeStr();
        LblBossName.text = monsterBasic._Name;

        // Cancelling first keeps a repeated call from running two timer chains at once.
        CancelInvoke("OnTimerCallback");
        Invoke("OnTimerCallback", 1);
    }

    /// <summary>
    /// Formats the remaining seconds as mm:ss, e.g. 125 gives 2 and 5, shown as "02:05".
    /// </summary>
    private string GetRemainTimeStr()
    {
        int minute = UIDataMgr.Ins.SkyMonsterModel.AutoReadyTime / 60;
        int second = UIDataMgr.Ins.SkyMonsterModel.AutoReadyTime % 60;
        return minute.ToString("00") + ":" + second.ToString("00");
    }

    /// <summary>
    /// Ticks once a second by re-invoking itself; the count is clamped at 0, and on reaching 0 the
    /// chain stops and AutoSetHero runs once.
    /// </summary>
    void OnTimerCallback()
    {
        UIDataMgr.Ins.SkyMonsterModel.AutoReadyTime--;
        UIDataMgr.Ins.SkyMonsterModel.AutoReadyTime = System.Math.Max(UIDataMgr.Ins.SkyMonsterModel.AutoReadyTime, 0);

        LblAutoReadyTime.text = GetRemainTimeStr();

        if (UIDataMgr.Ins.SkyMonsterModel.AutoReadyTime > 0)
        {
            Invoke("OnTimerCallback", 1);
        }
        else
        {
            AutoSetHero();
        }
    }

    /// <summary>
    /// Acts only for an empty list or an unready local member. With no hero chosen it sends the
    /// first listed hero not taken by another member, then the ready state; if every listed hero is
    /// taken, nothing is sent. With a hero already chosen it only sends ready.
    /// </summary>
    public void AutoSetHero()
    {
        if (mHeroInfoList.Count <= 0)
        {
            return;
        }

        RoomMemberClient roomMemberClient = UIDataMgr.Ins.SkyMonsterModel.GetRoomMemberClientForSelf();
        eSkyMonsterPlayerState state = (eSkyMonsterPlayerState)roomMemberClient.State;
        if (state != eSkyMonsterPlayerState.eUnready)
        {
            return;
        }

        if (roomMemberClient.HeroInfo.TemplateId == 0)
        {
            HeroInfo heroInfo;
            for (int i = 0; i < mHeroInfoList.Count; i++)
            {
                heroInfo = mHeroInfoList[i];
                if (!UIDataMgr.Ins.SkyMonsterModel.CheckShangZhenHeroForOther(heroInfo.HeroStruct.ID))
                {
                    PlayerClientCellInvoker.ChangeRoomHero(Player.LocalPlayer, heroInfo.HeroStruct.ID);
                    PlayerClientCellInvoker.ChangeRoomState(Player.LocalPlayer, (int)eSkyMonsterPlayerState.eReady);
                    break;
                }
            }
        }
        else {
            PlayerClientCellInvoker.ChangeRoomState(Player.LocalPlayer, (int)eSkyMonsterPlayerState.eReady);
        }
    }

    void RefreshConfirmView()
    {
        SelfConfirmComp.Refresh();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // Tab i is bound to types[i], so the order here must match the TabBars order and TabBars
        // may hold at most five tabs.
        HeroStruct.DefinitionTypeEnum[] types = new HeroStruct.DefinitionTypeEnum[] {
			HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_All,
			HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE,
			HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSASSIN,
			HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_EXPORT,
			HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSIST,
		};

        for (int i = 0; i < TabBars.Length; i++)
        {
            GameObject go = TabBars[i].gameObject;
            UIEventListener.Get(go).onClick = OnTabBarClick;
            UIBindData.AddData(go, types[i]);
        }

        // Selected and unselected labels of each tab get the same text, so a tab reads the same in
        // either state.
        LblTabSelects[0].text = UICommon.GetTextName(370);
        LblTabSelects[1].text = UICommon.GetTextName(15365);
        LblTabSelects[2].text = UICommon.GetTextName(15367);
        LblTabSelects[3].text = UICommon.GetTextName(15368);
        LblTabSelects[4].text = UICommon.GetTextName(15369);
        LblTabUnselects[0].text = UICommon.GetTextName(370);
        LblTabUnselects[1].text = UICommon.GetTextName(15365);
        LblTabUnselects[2].text = UICommon.GetTextName(15367);
        LblTabUnselects[3].text = UICommon.GetTextName(15368);
        LblTabUnselects[4].text = UICommon.GetTextName(15369);
        UIEventListener.Get(BossTips).onClick = OnBossTipsClick;
        // Both the BackBtn and the Shader child of the popup close it.
        UIEventListener.Get(infoPanel.transform.Find("BackBtn").gameObject).onClick = InfoPanelCloseBtnOnClick;
        UIEventListener.Get(infoPanel.transform.Find("Shader").gameObject).onClick = InfoPanelCloseBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    void OnMaskClick(GameObject go)
    {
        // Passed to the message box; when called it cancels the room match for the local player
        // and steps the parent controller back.
        UIDelegate.Dele failCallBack =   delegate()
        {
             Player p = Player.LocalPlayer;
             PlayerClientCellInvoker.CancelMatchRoom(p);
             _GetController().GetParent().Back();
        };

         UICommon.ShowMessageBox(UICommon.GetTextName(90112710), failCallBack);
    }

    /// <summary>
    /// Opens the popup, resolves the boss through GetTrueBossInfo, then stacks skill lines and,
    /// below a moved second title, weakness lines, top to bottom.
    /// </summary>
    void OnBossTipsClick(GameObject go)
    {
        infoPanel.SetActive(true);

        int bossID = UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.BossID;
        BOSSInfoData bossInfoData = UIDataMgr.Ins.SkyMonsterModel.GetTrueBossInfo(bossID);

        MonsterBasic monsterBasic = ViSealedDB<MonsterBasic>.GetData(bossInfoData.BOSSID);
        if (monsterBasic == null)
        {
            return;
        }
        infoPanel.transform.Find("Title/Label").GetComponent<UILabel>().text = monsterBasic._Name;

        // Section titles take consecutive text IDs from 77074 in child order.
        List<GameObject> titles = UnityAssisstant.GetChildren(infoPanel.transform.Find("ContentPanel").gameObject, "Title");
        for (int i = 0; i < titles.Count; i++)
        {
            titles[i].GetComponent<UILabel>().text = _GetTextName(77074 + i);
        }

        // Hiding the whole pool first keeps lines from an earlier boss with more entries from
        // staying visible.
        for (int i = 0; i < _infoContents.Count; i++)
        {
            _infoContents[i].gameObject.SetActive(false);
        }

        #region 技能
        // BossSkill holds two text IDs separated by a comma, one for names and one for
        // descriptions; each text is split on '|' into entries, the name count drives the loop and
        // descriptions are read at the same index.
        string[] arrSkill = bossInfoData.BossSkill.Split(',');
        string[] skillName = _GetTextName(System.Convert.ToInt32(arrSkill[0])).Split('|');  //技能名称
        string[] skillDesc = _GetTextName(System.Convert.ToInt32(arrSkill[1])).Split('|');  //技能描述

        GameObject goContent = infoPanel.transform.Find("ContentPanel/Content").gameObject;
        float baseY = goContent.transform.localPosition.y;
        for (int i = 0; i < skillName.Length; i++)
        {
            // Pool entries are clones of the Content label, created only when the pool runs short
            // and reused afterwards.
            if (i >= _infoContents.Count)
            {
                GameObject o = GameObject.Instantiate(goContent) as GameObject;
                o.transform.parent = goContent.transform.parent;
                o.transform.localRotation = goContent.transform.localRotation;
                o.transform.localScale = goContent.transform.localScale;
                o.transform.localPosition = goContent.transform.localPosition;
                _infoContents.Add(o.GetComponent<UILabel>());
            }
            _infoContents[i].text = skillDesc[i];
            _infoContents[i].gameObject.SetActive(true);

            // The first line keeps the template's y; later lines sit at the running baseY.
            if (i != 0)
            {
                _infoContents[i].transform.localPosition = new Vector3(_infoContents[i].transform.localPosition.x, baseY, 0);
            }

            // Each line moves baseY down by 30 plus its height beyond one font row, e.g. height 60
            // and fontSize 24 move it 66.
            baseY -= 30 + _infoContents[i].height - _infoContents[i].fontSize;
        }

        // A 10-unit gap, then the second title moves there, and 34 more units leave room under it.
        baseY -= 10;
        titles[1].transform.localPosition = new Vector3(titles[1].transform.localPosition.x, baseY, 0);

        baseY -= 34;

        #endregion

        #region 弱点
        string[] arrWeakness = bossInfoData.BossWeakness.Split(',');
        string[] weaknessName = _GetTextName(System.Convert.ToInt32(arrWeakness[0])).Split('|');  //弱点名称
        string[] weaknessDesc = _GetTextName(System.Convert.ToInt32(arrWeakness[1])).Split('|');  //弱点描述

        // Weakness lines continue in the same pool after the skill lines, e.g. three skills and
        // two weaknesses use slots 3 and 4.
        for (int i = skillName.Length; i < skillName.Length + weaknessName.Length; i++)
        {
            if (i >= _infoContents.Count)
            {
                GameObject o = GameObject.Instantiate(goContent) as GameObject;
                o.transform.parent = goContent.transform.parent;
                o.transform.localRotation = goContent.transform.localRotation;
                o.transform.localScale = goContent.transform.localScale;
                o.transform.localPosition = goContent.transform.localPosition;
                _infoContents.Add(o.GetComponent<UILabel>());
            }
            _infoContents[i].text = weaknessDesc[i - skillName.Length];
            _infoContents[i].gameObject.SetActive(true);
            _infoContents[i].transform.localPosition = new Vector3(_infoContents[i].transform.localPosition.x, baseY, 0);

            baseY -= 30 + _infoContents[i].height - _infoContents[i].fontSize;
        }
        #endregion
    }

    void OnTabBarClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // The tab's bound filter type replaces the current one and the list is rebuilt at once.
        HeroStruct.DefinitionTypeEnum type = (HeroStruct.DefinitionTypeEnum)UIBindData.GetData(go);
        mSelectType = type;
        RefreshHeroListForSelf();
    }

    //打开聊天窗口
    void _ChatMainOpenClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // The chat opens on the eArmy channel, and the mKuaFuRedShow flag and its corner mark are
        // updated before the chat window is shown.
        UIDataMgr.Ins.ChatData.OpenChannel = EChatChannel.eArmy;
        UIDataMgr.Ins.ChatData.mKuaFuRedShow = false;
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eKuaFuRedShow);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ChatMain);
    }

    /// <summary>
    /// Keeps heroes whose Star meets the gate's NeedHeroStar, whose template exists and which match
    /// the filter, tagging each as taken by self, taken by another or free. The list reaches the
    /// panel only after mStarUp loads; if it is null, mHeroInfoList is rebuilt but not shown.
    /// </summary>
    void RefreshHeroListForSelf()
    {
        GateInfoData gd = UIDataMgr.Ins.SkyMonsterModel.GetGateInfoDataByType(UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.GroupType);
        mGateInfoData = gd;
        if (gd != null)
        {
            int defType = (int)mSelectType;

            mHeroInfoList.Clear();

            HeroProperty heroProperty;
            HeroStruct heroStruct;
            HeroInfo heroInfo;
            foreach (var v in Player.LocalPlayer.Property.HeroPropertyList.Array)
            {
                heroProperty = (HeroProperty)v.Value.Property;
                if (heroProperty.Star < mGateInfoData.NeedHeroStar)
                {
                    continue;
                }
                heroStruct = ViSealedDB<HeroStruct>.GetData(heroProperty.TemplateId);
                if (heroStruct == null)
                {
                    continue;
                }
                if (defType > 0)
                {
                    if (heroStruct.DefinitionType != defType)
                    {
                        continue;
                    }
                }
                else
                {
                    heroStruct = ViSealedDB<HeroStruct>.GetData(heroProperty.TemplateId);
                } 

                heroInfo = new HeroInfo();
                heroInfo.Property = heroProperty;
                heroInfo.HeroStruct = heroStruct;
                // The self check runs first, so a hero matching both checks counts as eSelf.
                if (UIDataMgr.Ins.SkyMonsterModel.CheckShangZhenHeroForSelf(heroProperty.TemplateId))
                {
                    heroInfo.State = HeroInfo.eState.eSelf;
                }
                else if (UIDataMgr.Ins.SkyMonsterModel.CheckShangZhenHeroForOther(heroProperty.TemplateId))
                {
                    heroInfo.State = HeroInfo.eState.eOther;
                }
                else
                {
                    heroInfo.State = HeroInfo.eState.eNone;
                }

                mHeroInfoList.Add(heroInfo);
            }

            StarUp data = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(mGateInfoData.ViewHeroStar);
            mStarUp = data;

            if (mStarUp == null)
            {
                return;
            }

            // The panel draws each visible cell through _OnRefreshHeroCallback and updates the
            // arrows through _OnHeroIndexChangeCallback.
            PanelOptimise.Begin(mHeroInfoList, _OnRefreshHeroCallback, VisibleHeroCount, "0", 0f, null, _OnHeroIndexChangeCallback);
        }
    }

    Shader GetGreyedShader()
    {
        if (mGreyedShader == null)
        {
            mGreyedShader = Shader.Find("Unlit/Transparent Greyed");
        }
        return mGreyedShader;
    }

    Shader GetColoredShader()
    {
        if (mColoredShader == null)
        {
            mColoredShader = Shader.Find("Unlit/Transparent Colored");
        }
        return mColoredShader;
    }

    /// <summary>
    /// Both arrows hide when the list fits in one page; e.g. with 10 heroes and 7 visible, index 0
    /// shows only right, index 3 or more shows only left, and 1 or 2 shows both.
    /// </summary>
    void _OnHeroIndexChangeCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        if (PanelOptimise.DataList.Count <= VisibleHeroCount)
        {
            BtnLeft.SetActive(false);
            BtnRight.SetActive(false);
        }
        else
        {
            if (index == 0)
            {
                BtnLeft.SetActive(false);
                BtnRight.SetActive(true);
            }
            else if (index >= PanelOptimise.DataList.Count - VisibleHeroCount)
            {
                BtnLeft.SetActive(true);
                BtnRight.SetActive(false);
            }
            else
            {
                BtnLeft.SetActive(true);
                BtnRight.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Reuses the cell's P_UIRoleItemIcon if present, otherwise creates one at 0.88 scale with
    /// mStarUp.Rank; then picks normal or grey styling, the marks and the click binding.
    /// </summary>
    void _OnRefreshHeroCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UISkyMonsterHeroTemplateView view = go.GetComponent<UISkyMonsterHeroTemplateView>();
        HeroInfo heroInfo = ( HeroInfo)dataElement;
        if (mStarUp == null)
        {
            return;
        }
        Transform from = view.RoleContainer.transform.Find("P_UIRoleItemIcon");
        from = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(heroInfo.Property.TemplateId, 102)
        , Vector3.one * 0.88f
        , new Vector3(0, 0)
        , view.RoleContainer.transform, mStarUp.Rank, 0
        , true, string.Empty, string.Empty, string.Empty, string.Empty, from == null ? null : from.gameObject).transform;

        UILabel label = from.Find("Label").GetComponent<UILabel>();
        label.gameObject.transform.localPosition = new Vector3(0, 67, 0);
        // With its collider off, the icon takes no clicks, and the cell's own handler is used.
        from.GetComponent<BoxCollider>().enabled = false;

        //名字
        string LinshiName = label.text;
        // A hero looks selectable unless another member holds it or the local member is already
        // ready; the local member's own hero stays coloured.
        bool bCanFight = (heroInfo.State != HeroInfo.eState.eOther) && (!mIsReadyForSelf);

        if (bCanFight)
        {
            UIItemTempleteFactory.GetTexture(from).shader = GetColoredShader(); //名字正常显示
            UIItemTempleteFactory.ResetFrame(from.gameObject);

            List<GameObject> lstCorner = UIItemTempleteFactory.GetCorners(from.gameObject);
            for (int i = 0; i < lstCorner.Count; i++)
            {
                lstCorner[i].GetComponent<UISprite>().atlas = mNormalAtlasCommon;
            }

            view.Element.atlas = mNormalAtlasCommon;
            view.Job.atlas = mNormalAtlasCommon;
            view.Hook.atlas = mNormalAtlasCommon;

            // Replaces the [b4b4b4] colour tag in the name with the rank colour.
            if (LinshiName.IndexOf("[b4b4b4]") != -1)
            {
                LinshiName = LinshiName.Replace("[b4b4b4]", UICommon.GetNameColorByRank(mStarUp.Rank, SystemType.item));
                label.text = LinshiName;
            }
            
        }
        else
        {
            UIItemTempleteFactory.GetTexture(from).shader = GetGreyedShader();
            UIItemTempleteFactory.SetFrameGrey(from.gameObject);

            List<GameObject> lstCorner = UIItemTempleteFactory.GetCorners(from.gameObject);
            for (int i = 0; i < lstCorner.Count; i++)
            {
                lstCorner[i].GetComponent<UISprite>().atlas = mGreyAtlasCommon;
            }

            view.Element.atlas = mGreyAtlasCommon;
            view.Job.atlas = mGreyAtlasCommon;
            view.Hook.atlas = mGreyAtlasCommon;
            
            // Greyed names keep the text after the first ']' behind the [b4b4b4] tag, e.g.
            // "[ff0000]Name[-]" splits into "[ff0000", "Name[-" and "" and becomes
            // "[b4b4b4]Name[-]"; a name with no tag is wrapped whole.
            string[] strarr= LinshiName.Split(']');
            if (strarr.Length>=2)
            {
                label.text = "[b4b4b4]"+strarr[1]+"]";
            }
            else
            {
                label.text = "[b4b4b4]" + LinshiName + "[-]";
            }
           
        }

        // The hook shows only on the hero the local member holds.
        view.Hook.gameObject.SetActive(heroInfo.State == HeroInfo.eState.eSelf);

        view.Element.spriteName = UICommon.GetHeroElementSpr(heroInfo.HeroStruct.ElementType);
        view.Job.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)heroInfo.HeroStruct.DefinitionType);

        // Handler and HeroInfo are bound on every draw because the panel reuses cell objects for
        // other heroes.
        UIEventListener.Get(go).onClick = OnHeroItemClick;
        UIBindData.AddData(go, heroInfo);

        // The in-use label shows for any taken hero, whoever holds it.
        if (heroInfo.State == HeroInfo.eState.eSelf ||
            heroInfo.State == HeroInfo.eState.eOther)
        {
            view.LblUsing.gameObject.SetActive(true);
            view.LblUsing.text = UICommon.GetTextName(20073);
        }
        else
        {
            view.LblUsing.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Refused while ready; only a free hero is requested, and the list itself is not changed here.
    /// </summary>
    void OnHeroItemClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        if (mIsReadyForSelf)
        {
            UICommon.ShowMessage(UICommon.GetTextName(90112270));
            return;
        }

        HeroInfo heroInfo = UIBindData.GetData(go) as HeroInfo;
        if (heroInfo != null)
        {
            HeroInfo.eState state = heroInfo.State;
            if (state == HeroInfo.eState.eNone)
            {
                PlayerClientCellInvoker.ChangeRoomHero(Player.LocalPlayer, heroInfo.HeroStruct.ID);
            }
            else
            {
                UICommon.ShowMessage(UICommon.GetTextName(20072));
            }
        }
    }

    /// <summary>
    /// Resets and redraws every slot with its index and the rank; it needs both the member list and
    /// mStarUp.
    /// </summary>
    void RefreshPlayerView()
    {
        if (UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.List == null)
        {
            return;
        }

        if (mStarUp == null)
        {
            return;
        }

        UISkyMonsterPlayerTemplateView playerView;
        for (int i = 0; i < PlayerViews.Length; i++)
        {
            playerView = PlayerViews[i];
            playerView.Reset();
            playerView.Show(i, mStarUp.Rank);
        }
    }

    /// <summary>
    /// Forwards the chat info to every slot view, under the same preconditions as
    /// RefreshPlayerView.
    /// </summary>
    public void ShowQiPao(ChatInfo info)
    {
        if (UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.List == null)
        {
            return;
        }

        if (mStarUp == null)
        {
            return;
        }

        UISkyMonsterPlayerTemplateView playerView;
        for (int i = 0; i < PlayerViews.Length; i++)
        {
            playerView = PlayerViews[i];
            playerView.ShowQiPao(info);
        }
    }

    /// <summary>
    /// Any state at or above eReady counts as ready; the click handler is removed then, so ready
    /// cannot be sent twice from this button.
    /// </summary>
    void RefreshReadyView()
    {
        RoomMemberClient roomMemberClient = UIDataMgr.Ins.SkyMonsterModel.GetRoomMemberClientForSelf();
        if (roomMemberClient.State >= (int)eSkyMonsterPlayerState.eReady)
        {
            LblBtnReady.text = UICommon.GetTextName(15355);
            UIEventListener.Get(BtnReady).onClick = null;
            mIsReadyForSelf = true;
            BtnReadySprite.spriteName = "AnNiuHui";
            UICommon.SetLabelEffectNewVer(LblBtnReady, LabType.GreyLabelGradient);
        }
        else
        {
            LblBtnReady.text = UICommon.GetTextName(5010);
            UIEventListener.Get(BtnReady).onClick = OnBtnReadyClick;
            mIsReadyForSelf = false;
            BtnReadySprite.spriteName = "LingQuAnNiu";
            UICommon.SetLabelEffectNewVer(LblBtnReady, LabType.ButtonNoramlLabelGradient);
        }
    }

    /// <summary>
    /// A TemplateId of 0 means no hero chosen, so the request is refused with a message instead.
    /// </summary>
    void OnBtnReadyClick(GameObject go)
    {
        RoomMemberClient roomMemberClient = UIDataMgr.Ins.SkyMonsterModel.GetRoomMemberClientForSelf();
        if (roomMemberClient.HeroInfo.TemplateId == 0)
        {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(UICommon.GetTextName(90112280));
        }
        else
        {
            SoundManager.Instance.PlayBtnScrollOpenSound();
            PlayerClientCellInvoker.ChangeRoomState(Player.LocalPlayer, (int)eSkyMonsterPlayerState.eReady);
        }
    }

    /// <summary>
    /// The list is rebuilt because taken states may have changed. When the member is local (matched
    /// by name), confirm and ready views refresh too. Cells were just drawn with the old ready
    /// flag, so they are drawn again only if that flag flipped.
    /// </summary>
    public void RefreshPlayerViewByIndex(int index)
    {
        if (UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.List == null)
        {
            return;
        }

        if (mStarUp == null)
        {
            return;
        }

        RefreshHeroListForSelf();

        PlayerViews[index].Show(index, mStarUp.Rank);

        // index must be valid in both RoomDetailInfo.List and PlayerViews.
        RoomMemberClient roomMemberClient = UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.List[index];
        if (roomMemberClient.PlayerName == Player.LocalPlayer.Name)
        {
            RefreshConfirmView();

            bool oldReady = mIsReadyForSelf;
            RefreshReadyView();
            if (oldReady != mIsReadyForSelf)
            {
                if (mStarUp != null)
                {
                    PanelOptimise.Begin(mHeroInfoList, _OnRefreshHeroCallback, VisibleHeroCount, "0", 0f, null, _OnHeroIndexChangeCallback);
                }
            }
        }
    }

    private void InfoPanelCloseBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        infoPanel.SetActive(false);
    }

    /// <summary>
    /// The direction comes from the button's GameObject name: left jumps to the start, right to the
    /// last full page, e.g. 10 heroes scroll to index 3.
    /// </summary>
    void LeftOrRightOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        if (go.name.Contains("Left"))
        {
            PanelOptimise.ForceScroll(0);
        }
        else if (go.name.Contains("Right"))
        {
            int idx = mHeroInfoList.Count - VisibleHeroCount;
            PanelOptimise.ForceScroll(idx);
        }
    }

    /// <summary>
    /// Row data for one hero cell: its property, its template and whether it is held by the local
    /// member, by another member or by no one.
    /// </summary>
    public class HeroInfo
    {
        public enum eState
        {
            eNone = 0,
            eSelf = 1,
            eOther = 2,
        }
        public HeroProperty Property;
        public HeroStruct HeroStruct;
        public eState State;
    }
}
