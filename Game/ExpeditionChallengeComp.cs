/*
 * Drives the expedition challenge popup from the shared expedition model. Show caches the normal
 * and grey atlases and builds the rank-to-corner-sprite table before calling Refresh, which needs
 * both. Refresh reads the challenge node, fills the opponent labels, sets each button to active or
 * to a greyed prompt, and builds one HeroInfo per opposing hero with an HP taken from the node's
 * state. The heroes are sorted so defeated ones come last, and each is drawn into a pooled view in
 * normal or grey style depending on whether its HP is zero. The button handlers set mIsSkipBattle
 * before acting.
 */
using UnityEngine;
using System.Collections.Generic;
using HayUtil;

public class ExpeditionChallengeComp : MonoBehaviour {

    public GameObject BtnClose; // 关闭按钮
    public GameObject Mask;

    public GameObject PlayerIconContainer; // 玩家头像容器
    public UILabel LblQiPaoText; // 玩家气泡文字
    public UILabel LblPlayerName; // 玩家名字
    public UILabel LblLevel; // 玩家等级
    public UILabel LblFightNum;
    public UILabel LblLevelName; // 关卡名字
    public UITexture PlayerIcon; // 玩家头像
    public UISprite HuiZhangIcon; // 徽章图标

    public UISprite BtnSkipSprite;
    public GameObject BtnSkip; // 扫荡按钮
    public UILabel LblBtnSkip; // 扫荡标签
    public GameObject BtnChallenge; // 挑战按钮
    public UILabel LblBtnChallenge; // 挑战标签
    public UISprite BtnChallengeSprite;

    public UILabel LblCost;
    public GameObject CostContainer;

    public UIDragPanelOptimise PanelOptimise;

    public UISprite NormalCommonSprite;
    public UISprite GreyCommonSprite;
    public UISprite NormalHeroSprite;
    public UISprite GreyHeroSprite;

    /// <summary>
    /// Fixed pool of hero views. RefreshViewByList fills them in order and hides any that are left
    /// over.
    /// </summary>
    public ExpeditionHeroTemplateView[] HeroTemplateViews;

    /// <summary>
    /// The four atlases are read once from the template sprites by InitAtlas. RefreshTemplateView
    /// and FillCornerAndKuang swap between them to draw a hero in colour or in grey.
    /// </summary>
    UIAtlas mNormalAtlasHeroNew;
    UIAtlas mGreyAtlasHeroNew;

    UIAtlas mNormalAtlasCommon;
    UIAtlas mGreyAtlasCommon;

    /// <summary>
    /// Maps a StarUp rank (keys 2 through 7) to the sprite name for each CornerType. A rank outside
    /// 2–7 has no entry, and FillCornerAndKuang handles that case separately.
    /// </summary>
    Dictionary<int, Dictionary<ReHeroListCpt.CornerType, string>> _cornerDic = null;

    /// <summary>
    /// Rebuilds the table on every Show. The existing dictionary is cleared first so the Add calls
    /// below do not throw on duplicate keys when the popup is shown again.
    /// </summary>
    void InitCornerDic()
    {
        if (_cornerDic != null)
        {
            _cornerDic.Clear();
        }
        else
        {
            _cornerDic = new Dictionary<int, Dictionary<ReHeroListCpt.CornerType, string>>();
        }
        Dictionary<ReHeroListCpt.CornerType, string> greenDic = new Dictionary<ReHeroListCpt.CornerType, string>();
        greenDic.Add(ReHeroListCpt.CornerType.Kuang, "LvKuang1");
        greenDic.Add(ReHeroListCpt.CornerType.BottomFrame, "LvKuang2");
        greenDic.Add(ReHeroListCpt.CornerType.Point, "LvKuang3");
        greenDic.Add(ReHeroListCpt.CornerType.SmallZS, "LvKuang4");
        greenDic.Add(ReHeroListCpt.CornerType.BigZS, "LvKuang5");
        _cornerDic.Add(2, greenDic);
        Dictionary<ReHeroListCpt.CornerType, string> blueDic = new Dictionary<ReHeroListCpt.CornerType, string>();
        blueDic.Add(ReHeroListCpt.CornerType.Kuang, "LanKuang1");
        blueDic.Add(ReHeroListCpt.CornerType.BottomFrame, "LanKuang2");
        blueDic.Add(ReHeroListCpt.CornerType.Point, "LanKuang3");
        blueDic.Add(ReHeroListCpt.CornerType.SmallZS, "LanKuang4");
        blueDic.Add(ReHeroListCpt.CornerType.BigZS, "LanKuang5");
        _cornerDic.Add(3, blueDic);
        Dictionary<ReHeroListCpt.CornerType, string> violetDic = new Dictionary<ReHeroListCpt.CornerType, string>();
        violetDic.Add(ReHeroListCpt.CornerType.Kuang, "ZiKuang1");
        violetDic.Add(ReHeroListCpt.CornerType.BottomFrame, "ZiKuang2");
        violetDic.Add(ReHeroListCpt.CornerType.Point, "ZiKuang3");
        violetDic.Add(ReHeroListCpt.CornerType.SmallZS, "ZiKuang4");
        violetDic.Add(ReHeroListCpt.CornerType.BigZS, "ZiKuang5");
        _cornerDic.Add(4, violetDic);
        Dictionary<ReHeroListCpt.CornerType, string> orangeDic = new Dictionary<ReHeroListCpt.CornerType, string>();
        orangeDic.Add(ReHeroListCpt.CornerType.Kuang, "ChengKuang1");
        orangeDic.Add(ReHeroListCpt.CornerType.BottomFrame, "ChengKuang2");
        orangeDic.Add(ReHeroListCpt.CornerType.Point, "ChengKuang3");
        orangeDic.Add(ReHeroListCpt.CornerType.SmallZS, "ChengKuang4");
        orangeDic.Add(ReHeroListCpt.CornerType.BigZS, "ChengKuang5");
        _cornerDic.Add(5, orangeDic);
        Dictionary<ReHeroListCpt.CornerType, string> redDic = new Dictionary<ReHeroListCpt.CornerType, string>();
        redDic.Add(ReHeroListCpt.CornerType.Kuang, "HongKuang1");
        redDic.Add(ReHeroListCpt.CornerType.BottomFrame, "HongKuang2");
        redDic.Add(ReHeroListCpt.CornerType.Point, "HongKuang3");
        redDic.Add(ReHeroListCpt.CornerType.SmallZS, "HongKuang4");
        redDic.Add(ReHeroListCpt.CornerType.BigZS, "HongKuang5");
        _cornerDic.Add(6, redDic);
        Dictionary<ReHeroListCpt.CornerType, string> yellowDic = new Dictionary<ReHeroListCpt.CornerType, string>();
        yellowDic.Add(ReHeroListCpt.CornerType.Kuang, "JinKuang1");
        yellowDic.Add(ReHeroListCpt.CornerType.BottomFrame, "JinKuang2");
        yellowDic.Add(ReHeroListCpt.CornerType.Point, "JinKuang3");
        yellowDic.Add(ReHeroListCpt.CornerType.SmallZS, "JinKuang4");
        yellowDic.Add(ReHeroListCpt.CornerType.BigZS, "JinKuang5");
        _cornerDic.Add(7, yellowDic);
    }

    /// <summary>
    /// Passing true returns the normal hero atlas and false returns the grey one. The flag is a
    /// hero's alive state, so callers pass is_normal or isOwn.
    /// </summary>
    UIAtlas GetHeroNewAtlas(bool value)
    {
        if (value)
        {
            return mNormalAtlasHeroNew;
        }
        else
        {
            return mGreyAtlasHeroNew;
        }
    }

    /// <summary>
    /// The order matters. Atlases and the corner table must exist before Refresh, because
    /// RefreshTemplateView and FillCornerAndKuang read them. mIsSkipBattle is reset so a skip flag
    /// from an earlier attempt does not carry over into this one.
    /// </summary>
    public void Show() {
        gameObject.SetActive( true );
        AddEventListeners();
        UIDataMgr.Ins.ExpeditionModel.mIsSkipBattle = false;
        InitAtlas();

        InitCornerDic();

        Refresh();
    }


    /// <summary>
    /// Only deactivates the popup. The cached atlases and the corner table are kept for the next
    /// Show.
    /// </summary>
    public void Hide() {
        gameObject.SetActive( false );
        RemoveEventListeners();
    }

    /// <summary>
    /// Each atlas is cached only while its field is still null, so later Show calls reuse the first
    /// values.
    /// </summary>
    void InitAtlas() {
        if (mNormalAtlasHeroNew == null) {
            mNormalAtlasHeroNew = NormalHeroSprite.atlas;
        }
        if (mGreyAtlasHeroNew == null) {
            mGreyAtlasHeroNew = GreyHeroSprite.atlas;
        }
        if (mNormalAtlasCommon == null) {
            mNormalAtlasCommon = NormalCommonSprite.atlas;
        }
        if (mGreyAtlasCommon == null) {
            mGreyAtlasCommon = GreyCommonSprite.atlas;
        }

    }


    /// <summary>
    /// Both the mask and the close button route to OnMaskClick. These are plain assignments to
    /// onClick, so calling Show again replaces the handler instead of stacking a second one.
    /// </summary>
    void AddEventListeners() {
        UIEventListener.Get( Mask ).onClick = OnMaskClick;
        UIEventListener.Get( BtnClose ).onClick = OnMaskClick;
    }


    void RemoveEventListeners() {

    }

    /// <summary>
    /// Looks up the current gate and compares its JumpCost with the player's YuanBao. If the player
    /// cannot afford it, a message is shown and nothing else changes. Otherwise mIsSkipBattle is
    /// set before the jump request, so code that runs after the request can tell this was a skip
    /// and not a fought battle.
    /// </summary>
    void OnBtnSkipClick( GameObject go) {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        int challenge_id = UIDataMgr.Ins.ExpeditionModel.GetChallengeID();
        ExpeditionGateData gate_data = UIDataMgr.Ins.ExpeditionModel.GetExpeditionGateData( challenge_id );
        if ( gate_data!= null) {
            if (gate_data.JumpCost > Player.LocalPlayer.YuanBao) {
                UICommon.ShowMessage(UICommon.GetTextName(287));
                return;
            }
            UIDataMgr.Ins.ExpeditionModel.mIsSkipBattle = true;
            PlayerClientCellInvoker.JumpExpedition( Player.LocalPlayer );
        } else {
            HayUtil.Debug.LogError( "ExpeditionChallengeComp,OnBtnSkipClick,gate_data == null" );
        }
    }
    /// <summary>
    /// Clears the skip flag, loads expedition data into the formation window, and switches the
    /// expedition window to that child, where the real battle is set up.
    /// </summary>
    void OnBtnChallengeClick( GameObject go) {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        UIDataMgr.Ins.ExpeditionModel.mIsSkipBattle = false;
        AllWndInstance.Instance.FormationWndInstance.SetExpeditionData();
        AllWndInstance.Instance.ExpeditionWnd.SwitchToChild( WndModuleDefine.WNDMODULE.WND_FORMATION );
    }


    /// <summary>
    /// Each prompt handler is bound to a greyed button by Refresh. It plays the click sound and
    /// shows the text with the given ID in place of acting.
    /// </summary>
    void OnBtnSkipPrompt(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        UICommon.ShowMessage( UICommon.GetTextName( 90021320 ) );
    }
    void OnBtnChallengePrompt( GameObject go ) {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        UICommon.ShowMessage( UICommon.GetTextName( 90021330 ) );
    }
    void OnBtnSkipForVipLevelPrompt(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        UICommon.ShowMessage(UICommon.GetTextName(90021460));
    }

    /// <summary>
    /// Finds the challenge node's position in NodeList. If the node is not in the list, only the
    /// two button captions at the end are set and everything else keeps its previous content.
    /// </summary>
    void Refresh() {
        int challenge_node_index = UIDataMgr.Ins.ExpeditionModel.mExpeditionDetail.NodeList.IndexOf( UIDataMgr.Ins.ExpeditionModel.mChallengeNode );
        if ( challenge_node_index != -1 ) {
            // The gate level is one-based. For example, node index 0 is gate level 1, which is
            // used both for the level name and for the gate data lookup below.
            int gate_level = challenge_node_index + 1;
            LblLevelName.text = UIDataMgr.Ins.ExpeditionModel.GetLevelName( gate_level );
            eExpeditionState state = ( eExpeditionState )UIDataMgr.Ins.ExpeditionModel.mChallengeNode.Flag;
            // skip_open records that the VIP check has already greyed the skip button. When it is
            // false, the branches below leave the skip button alone so the VIP prompt stays bound.
            bool skip_open = true;
            if (!UIDataMgr.Ins.ExpeditionModel.IsOpenByVipLevel())
            {
                CostContainer.SetActive(false);
                BtnSkipSprite.spriteName = "AnNiuHui";
                UIEventListener.Get(BtnSkip).onClick = OnBtnSkipForVipLevelPrompt;
                UICommon.SetLabelEffectNewVer(LblBtnSkip, LabType.GreyLabelGradient);
                skip_open = false;
            }
            // A node that has not been attacked greys both buttons. The challenge button shows its
            // own prompt, and the skip button shows the skip prompt unless the VIP prompt already
            // took it.
            if ( state == eExpeditionState.eNotAttacked ) {
                CostContainer.SetActive(false);

                BtnChallengeSprite.spriteName = "AnNiuHui";
                UIEventListener.Get(BtnChallenge).onClick = OnBtnChallengePrompt;
                UICommon.SetLabelEffectNewVer(LblBtnChallenge, LabType.GreyLabelGradient);

                if (skip_open)
                {
                    BtnSkipSprite.spriteName = "AnNiuHui";
                    UIEventListener.Get(BtnSkip).onClick = OnBtnSkipPrompt;
                    UICommon.SetLabelEffectNewVer(LblBtnSkip, LabType.GreyLabelGradient);
                }

            }
            else
            {
                // For any other state the challenge button is active. Because onClick is
                // reassigned on every Refresh, a button that was greyed before works again here.
                BtnChallengeSprite.spriteName = "LingQuAnNiu";
                UICommon.SetLabelEffectNewVer(LblBtnChallenge, LabType.ButtonNoramlLabelGradient);
                UIEventListener.Get(BtnChallenge).onClick = OnBtnChallengeClick;

                if (skip_open)
                {
                    // Skipping is offered only for nodes up to the player's jump slot. For
                    // example, with jump_slot 3, node indices 0 to 3 get an active skip button and
                    // a cost label, index 4 gets the greyed prompt, and a negative slot disables
                    // skipping altogether.
                    int jump_slot = (int)Player.LocalPlayer.Property.ExpeditionJumpSlot;
                    if ( jump_slot >= 0 && challenge_node_index <= jump_slot )
                    {
                        BtnSkipSprite.spriteName = "TuPoAnNiu";
                        UIEventListener.Get(BtnSkip).onClick = OnBtnSkipClick;
                        UICommon.SetLabelEffectNewVer(LblBtnSkip, LabType.ButtonNoramlLabelGradient);
                        CostContainer.SetActive(true);

                        ExpeditionGateData gate_data = UIDataMgr.Ins.ExpeditionModel.GetExpeditionGateData(gate_level);
                        if (gate_data != null)
                        {
                            LblCost.text = gate_data.JumpCost.ToString();
                        }
                        else
                        {
                            // When no gate data exists, the cost shows "0" even though the button
                            // stays active.
                            LblCost.text = "0";
                        }
                    }
                    else
                    {
                        CostContainer.SetActive(false);

                        BtnSkipSprite.spriteName = "AnNiuHui";
                        UIEventListener.Get(BtnSkip).onClick = OnBtnSkipPrompt;
                        UICommon.SetLabelEffectNewVer(LblBtnSkip, LabType.GreyLabelGradient);
                    }
                }
            }

            // The opponent's badge, speech-bubble text, name, level, fight power and portrait all
            // come from the node's Info. The portrait is set only when the hero template for
            // ShowID exists, so it can otherwise keep the image from the previous Refresh.
            PlayerBasePorperty player_info = UIDataMgr.Ins.ExpeditionModel.mChallengeNode.Info;
            HuiZhangIcon.spriteName = UIDataMgr.Ins.ExpeditionModel.GetHuiZhangIconName( player_info.EquipedBadget );
            LblQiPaoText.text = UIDataMgr.Ins.ExpeditionModel.GetQiPaoText( player_info.ShowID );
            LblPlayerName.text = player_info.PlayerName;
            LblLevel.text = string.Format( UICommon.GetTextName(15643), player_info.Level);
            LblFightNum.text = UICommon.GetFightValueStr( player_info.FightPower, UICommon.ValType.Image );
            HeroStruct showHeroStruct = ViSealedDB<HeroStruct>.Data( player_info.ShowID );
            if ( showHeroStruct != null ) {
                UICommon.GetTextureByName( PlayerIcon, showHeroStruct.IconName, true, true );
            }

            HeroBaseProperty hero_base_info;
            List<HeroInfo> info_list = new List<HeroInfo>();
            // HP per hero depends on the node state. A not-attacked node gives every hero 100. A
            // not-passed node uses HPList at the same index as the hero, or 100 when HPList is
            // empty. Any other state gives 0, and an HP of 0 later draws the hero as defeated.
            for ( int i = 0 ; i < UIDataMgr.Ins.ExpeditionModel.mChallengeNode.Info.HeroList.Count ; i++ ) {
                hero_base_info = UIDataMgr.Ins.ExpeditionModel.mChallengeNode.Info.HeroList[i];
                HeroInfo info = new HeroInfo();
                info.mHeroBase = hero_base_info;
                if ( state == eExpeditionState.eNotAttacked ) {
                    info.mHp = 100;
                } else if ( state == eExpeditionState.eNoPass ) {

                    if ( UIDataMgr.Ins.ExpeditionModel.mChallengeNode.HPList.Count > 0 ) {
                        int hp = UIDataMgr.Ins.ExpeditionModel.mChallengeNode.HPList[i];
                        info.mHp = hp;

                    } else {
                        info.mHp = 100;
                    }
                } else {
                    info.mHp = 0;
                }
                info_list.Add( info );
            }
            // The sort moves defeated heroes to the end. List.Sort is not stable, so heroes the
            // comparer treats as equal can come out in any relative order.
            info_list.Sort( _OnCompare );
            RefreshViewByList( info_list );
        }

        // These captions are set even when the node was not found.
        LblBtnSkip.text = UICommon.GetTextName( 90021300 );
        LblBtnChallenge.text = UICommon.GetTextName( 90021310 );

    }

    /// <summary>
    /// The comparer only orders a living hero before a defeated one. For example, HP 40 against 0
    /// returns -1, and 0 against 40 returns 1. Any two living heroes, such as 40 and 80, or two
    /// defeated ones, compare as 0.
    /// </summary>
    int _OnCompare(HeroInfo hero_info1,HeroInfo hero_info2) {
        if ( hero_info1.mHp > hero_info2.mHp ) {
            if ( hero_info2.mHp == 0 ) {
                return -1;
            }
        } else if ( hero_info1.mHp < hero_info2.mHp ) {
            if ( hero_info1.mHp == 0 ) {
                return 1;
            }
        }
        return 0;
    }


    /// <summary>
    /// Pairs a hero's base data with the HP chosen in Refresh. An HP of 0 means the hero is
    /// defeated.
    /// </summary>
    protected class HeroInfo {
        // base 信息
        public HeroBaseProperty mHeroBase;
        //allHp血量
        public int mHp;
    }

    /// <summary>
    /// Fills min(list count, pool size) views. For example, 3 heroes with 5 views shows views 0 to
    /// 2 and hides views 3 and 4. Heroes beyond the pool size are not drawn.
    /// </summary>
    void RefreshViewByList(List<HeroInfo> list) {
        int list_count = list.Count;
        int array_len = HeroTemplateViews.Length;
        int use_count = Mathf.Min( list_count, array_len );
        int array_index = 0;

        for ( ; array_index < use_count ; array_index++ ) {
            ExpeditionHeroTemplateView view = HeroTemplateViews[array_index];
            RefreshTemplateView( array_index, view, list[array_index] );
            view.gameObject.SetActive( true );
        }
        for ( int i = array_index ; i < array_len ; i++ ) {
            HeroTemplateViews[i].gameObject.SetActive( false );
        }
    }
    /// <summary>
    /// Draws one hero. It returns without touching the view if the hero template, the break data
    /// for Rank or the StarUp data for Star cannot be found. is_normal is true for any non-zero HP,
    /// and it selects the colour or grey atlas, texture and text colour for every element.
    /// </summary>
    void RefreshTemplateView(int index, ExpeditionHeroTemplateView view, HeroInfo hero_info) {
        HeroStruct data = ViSealedDB<HeroStruct>.Data( hero_info.mHeroBase.TemplateId );
        if ( null == data ) {

            return;
        }
        BreakData break_data = null;
        if ( ViSealedXMLHashDB<BreakData, BreakDataCollect>.HasData( ( int )hero_info.mHeroBase.Rank ) ) {
            break_data = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData( ( int )hero_info.mHeroBase.Rank );
        }
        if ( null == break_data ) {
            return;
        }
        StarUp star = null;
        if ( ViSealedXMLHashDB<StarUp, StarUpCollect>.HasData( ( int )hero_info.mHeroBase.Star ) ) {
            star = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData( ( int )hero_info.mHeroBase.Star );
        }
        if ( null == star ) {
            return;
        }
        bool is_normal = !( hero_info.mHp == 0 );
        //英雄头像
        UITexture texture_icon = view.HeroIcon;
        UICommon.GetTextureByName(texture_icon, data.YuanHua, is_normal, true);
        //英雄职业
        UISprite sprite_job = view.Job;
        sprite_job.spriteName = UICommon.GetHeroClassSprNameByType( ( HeroStruct.DefinitionTypeEnum )data.DefinitionType );
        if ( is_normal ) {
            sprite_job.atlas = mNormalAtlasCommon;
        } else {
            sprite_job.atlas = mGreyAtlasCommon;
        }
        //英雄元素
        sprite_job = view.Element;
        sprite_job.spriteName = UICommon.GetHeroElementSpr( data.ElementType );
        if ( is_normal ) {
            sprite_job.atlas = mNormalAtlasCommon;
        } else {
            sprite_job.atlas = mGreyAtlasCommon;
        }
        //英雄名字
        view.LblName.text = string.Format( "{0}{1}[-]", UICommon.GetNameColorByRank( GetHeroRank( hero_info.mHeroBase.Star ) , SystemType.item), UICommon.GetTextName( data.NameID ) );
        //英雄等级
        view.LblLevel.text = hero_info.mHeroBase.Level.ToString();
        //信息底图
        UISprite sprite = view.Bg1Di;
        if ( is_normal ) {
            sprite.atlas = mNormalAtlasHeroNew;
        } else {
            sprite.atlas = mGreyAtlasHeroNew;
        }
        sprite = view.Bg2Left;
        if ( is_normal ) {
            sprite.atlas = mNormalAtlasHeroNew;
        } else {
            sprite.atlas = mGreyAtlasHeroNew;
        }

        sprite = view.Bg2Right;
        if ( is_normal ) {
            sprite.atlas = mNormalAtlasHeroNew;
        } else {
            sprite.atlas = mGreyAtlasHeroNew;
        }

        // The white variants are hidden in both styles, so only the atlas-swapped backgrounds
        // show.
        view.Bg2LeftWhite.gameObject.SetActive( false );
        view.Bg2RightWhite.gameObject.SetActive( false );
        //英雄星数
        FillStar( star, is_normal, view.StarIcons );

        //英雄角标与边框
        FillCornerAndKuang( star, break_data, view, is_normal );

        if ( is_normal ) {
            view.LiveContainer.SetActive( true );
            view.FailContainer.SetActive( false );
            // The slider value is HP divided by 100 and capped at 1. For example, HP 75 gives 0.75
            // and the label "75%". A value above 100 fills the slider completely while the label
            // still shows the raw number.
            float slider_value = hero_info.mHp / 100f;
            slider_value = Mathf.Min( slider_value, 1f );
            view.HpSlider.value = slider_value;
            view.LblHpValue.text = hero_info.mHp.ToString() + "%";
        } else {
            view.LiveContainer.SetActive( false );
            view.FailContainer.SetActive( true );
        }

        if ( is_normal ) {
            //进度
            view.LblLevel.color = Color.white;
            view.InfoBg.atlas = mNormalAtlasHeroNew;
            view.StarIconBg.atlas = mNormalAtlasHeroNew;
            view.LblJinDu.text = break_data.Name;
        } else {
            view.LblLevel.color = UICommon.GetColorByNum( 180, 180, 180 );
            view.InfoBg.atlas = mGreyAtlasHeroNew;
            view.StarIconBg.atlas = mGreyAtlasHeroNew;

            // A defeated hero has its break name and its already-coloured name wrapped again in a
            // grey colour tag.
            view.LblJinDu.text = UICommon.GetTextBySpecifyColor( break_data.Name, "[b4b4b4]" );
            view.LblName.text = UICommon.GetTextBySpecifyColor( view.LblName.text, "[b4b4b4]" );
        }
    }

    /// <summary>
    /// Returns the rank stored for a star level, or 0 when there is no row or the row is null.
    /// </summary>
    int GetHeroRank(int star) {
        if ( ViSealedXMLHashDB<StarUp, StarUpCollect>.HasData( star ) ) {
            StarUp star_up = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData( star );
            if ( star_up != null ) {
                return star_up.Rank;
            }
        }
        return 0;
    }

    /// <summary>
    /// If the star rank has no entry in the table, a living hero returns before anything changes,
    /// while a defeated hero falls back to the rank-2 set. All extra decorations are hidden before
    /// FrameStyle turns them back on. This keeps a reused view from showing decorations left over
    /// from an earlier hero.
    /// </summary>
    void FillCornerAndKuang(StarUp star,BreakData data,ExpeditionHeroTemplateView view,bool isOwn) {
        Dictionary<ReHeroListCpt.CornerType, string > infoDic;
        if (!_cornerDic.TryGetValue(star.Rank, out infoDic))
        {
            if (isOwn)
            {
                return;
            }
            else
            {
                if (!_cornerDic.TryGetValue(2, out infoDic))
                {
                    return;
                }
            }
        }

        UISprite kuang = view.CornerLeft;
        kuang.spriteName = infoDic[ReHeroListCpt.CornerType.Kuang];
        kuang.atlas = GetHeroNewAtlas(isOwn);

        kuang = view.CornerRight;
        kuang.spriteName = infoDic[ReHeroListCpt.CornerType.Kuang];
        kuang.atlas = GetHeroNewAtlas(isOwn);

        view.spBottomRightFrame.gameObject.SetActive(false);
        view.spBottomLeftFrame.gameObject.SetActive(false);

        view.spTopLeft.gameObject.SetActive(false);
        view.spTopRight.gameObject.SetActive(false);

        view.spBottomRight.gameObject.SetActive(false);
        view.spBottomLeft.gameObject.SetActive(false);

        view.spBottomZS.gameObject.SetActive(false);
        view.spTopZS.gameObject.SetActive(false);

        // The thresholds add up. FrameStyle 2 adds the bottom frames, 3 adds the four corner
        // points, 4 adds the small bottom ornament and 5 adds the large top ornament. For example,
        // style 3 shows the bottom frames plus all four points.
        if (data.FrameStyle >= 2)
        {
            view.spBottomRightFrame.gameObject.SetActive(true);
            view.spBottomLeftFrame.gameObject.SetActive(true);
            view.spBottomRightFrame.spriteName = infoDic[ReHeroListCpt.CornerType.BottomFrame];
            view.spBottomLeftFrame.spriteName = infoDic[ReHeroListCpt.CornerType.BottomFrame];
            view.spBottomRightFrame.atlas = GetHeroNewAtlas(isOwn);
            view.spBottomLeftFrame.atlas = GetHeroNewAtlas(isOwn);
        }
        if (data.FrameStyle >= 3)
        {
            view.spTopLeft.gameObject.SetActive(true);
            view.spTopRight.gameObject.SetActive(true);
            view.spBottomRight.gameObject.SetActive(true);
            view.spBottomLeft.gameObject.SetActive(true);

            view.spTopLeft.spriteName = infoDic[ReHeroListCpt.CornerType.Point];
            view.spTopRight.spriteName = infoDic[ReHeroListCpt.CornerType.Point];
            view.spBottomRight.spriteName = infoDic[ReHeroListCpt.CornerType.Point];
            view.spBottomLeft.spriteName = infoDic[ReHeroListCpt.CornerType.Point];
            view.spTopLeft.atlas = GetHeroNewAtlas(isOwn);
            view.spTopRight.atlas = GetHeroNewAtlas(isOwn);
            view.spBottomRight.atlas = GetHeroNewAtlas(isOwn);
            view.spBottomLeft.atlas = GetHeroNewAtlas(isOwn);
        }
        if (data.FrameStyle >= 4)
        {
            view.spBottomZS.gameObject.SetActive(true);
            view.spBottomZS.spriteName = infoDic[ReHeroListCpt.CornerType.SmallZS];
            view.spBottomZS.atlas = GetHeroNewAtlas(isOwn);
        }
        if (data.FrameStyle >= 5)
        {
            view.spTopZS.gameObject.SetActive(true);
            view.spTopZS.spriteName = infoDic[ReHeroListCpt.CornerType.BigZS];
            view.spTopZS.atlas = GetHeroNewAtlas(isOwn);
        }
    }

    /// <summary>
    /// For a living hero, the first StarNum icons use the rank's star sprite and the rest are
    /// "HeiXing". For example, StarNum 3 with 5 icons gives 3 lit stars and 2 "HeiXing". A defeated
    /// hero shows "HeiXing" on every icon.
    /// </summary>
    void FillStar(StarUp star,bool is_normal,UISprite[] sp_array) {
        UISprite sprite;
        for ( int i = 0 ; i < sp_array.Length ; i++ ) {
            sprite = sp_array[i];
            if ( is_normal ) {
                if ( star.StarNum > i ) {
                    sprite.spriteName = UICommon.GetStarName( star.Rank );
                } else {
                    sprite.spriteName = "HeiXing";
                }
            } else {
                sprite.spriteName = "HeiXing";
            }
        }
    }


    /// <summary>
    /// Shared by the mask and the close button. It plays the close sound and hides the popup.
    /// </summary>
    void OnMaskClick( GameObject go ) {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1.0f);
        Hide();
    }
}
