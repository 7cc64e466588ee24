/*
 * Drives a hero screen subview that lists the hero's skills, shows the player's spell points with
 * a recovery countdown, and sends single-skill or one-key level-up requests. Show attaches the
 * control-list and resource callbacks, wires the buttons, and fills the list from the skill table
 * filtered by hero ID and slot type. Hide cancels the timer and ends the callbacks. Each row is
 * drawn by RefreshSpecifyView, which picks normal or grey atlases and a click handler depending on
 * whether the skill is learned, at max level, or capped by hero level. A list of pending upgrades,
 * filled on click, is consumed on the next redraw of that row to decide whether to play the
 * level-up effect.
 */
using System;
using System.Collections.Generic;
using HayUtil;
using UnityEngine;

public class ReSkillUpCpt : HeroSubUiBase, IUINohero {
    public UILabel LblSkillPointPre;
    public UILabel LblSkillPoint;
    public UILabel LblCD;
    public GameObject BtnAddPoint;
    public UIDragPanelOptimise PanelOptimise;
    public BuySkillPointComp BuyComp;
    public SkillDescComp DescComp;
    public UISprite NormalAtlasReHeroMainSp;
    public UISprite GreyAtlasReHeroMainSp;
    public GameObject OneKeyUpdate;

    /// <summary>
    /// Bound to an active row's add button so OnBtnAddClick knows which skill row, SpellList slot
    /// and hero property record to upgrade.
    /// </summary>
    public class GroupData {
        public HeroSkillData mSkillItem;
        public ReceiveDataHeroProperty mReceiveData;
        public int mIndex;
    }

    /// <summary>
    /// Records a slot index and a level captured when its add button was clicked;
    /// CheckPlaySkillEffect consumes it on the next redraw of that slot.
    /// </summary>
    public class HandleSkillUpData {
        public int mIndex;
        public int mCurrLevel;
    }

    #region Property

    /// <summary>
    /// Server-time value at which the next spell point recovers. It is the control property's Time
    /// plus SpellPointRecTime * 100, and 0 makes RefreshTime hide the countdown.
    /// </summary>
    private long mEndCDTime;
    private bool mIsBuying;

    private UIAtlas mNormalAtlasReHeroMain;
    private UIAtlas mGreyAtlasReHeroMain;

    /// <summary>
    /// Skill table rows for the current hero with SlotType 1, in table order; a row's position is
    /// also used as its index into SpellList.
    /// </summary>
    private List<HeroSkillData> mSkillDataList = new List<HeroSkillData>();
    /// <summary>
    /// Number of non-zero SpellList entries; rows whose index is below this count are drawn and
    /// upgraded as learned.
    /// </summary>
    private int mSpellNum;

    /// <summary>
    /// Fight power before the latest change, used as the start value of the power number animation.
    /// </summary>
    private int _lastFightNum;

    private List<HandleSkillUpData> mHandleSkillUpDataList = new List<HandleSkillUpData>();

    #endregion

    #region EventHandle

    /// <summary>
    /// Subscription handles; RemoveEventListener calls End on them to detach the handlers.
    /// </summary>
    private ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty> _ControlListCallback =
        new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>();

    private ViAsynCallback<ViReceiveDataNode, object> _ReceivedHeroPropertyCallback =
        new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _SpellCallback =
        new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _SpellPointCallback =
        new ViAsynCallback<ViReceiveDataNode, object>();

    #endregion

    #region Fix Nohero

    void IUINohero.FixNohero() {
    }

    #endregion

    #region Atlas

    private UIAtlas normalUISkillAtlas;
    /// <summary>
    /// Loads the skill icon atlas prefab on first access and caches it; OnDispose destroys the
    /// loaded object.
    /// </summary>
    protected UIAtlas _normalUISkillAtlas {
        get {
            if (normalUISkillAtlas == null) {
                GameObject go = ResourceMoudle.LoadGameObject("UISkillAtlas", ResType.T_UIWnd);
                normalUISkillAtlas = go.GetComponent<UIAtlas>();
            }
            return normalUISkillAtlas;
        }
    }

    private UIAtlas greyUISkillAtlasGrey;
    /// <summary>
    /// Grey variant of the skill icon atlas, used for unlearned skills and loaded the same way.
    /// </summary>
    protected UIAtlas _greyUISkillAtlasGrey {
        get {
            if (greyUISkillAtlasGrey == null) {
                GameObject go = ResourceMoudle.LoadGameObject("UISkillGreyAtlas", ResType.T_UIWnd);
                greyUISkillAtlasGrey = go.GetComponent<UIAtlas>();
            }
            return greyUISkillAtlasGrey;
        }
    }

    #endregion

    #region Event Handle

    //战力数字滚动
    public void RefreshFightPower() {
        // Animates from the stored value to the current one, then stores the current value so the
        // next change starts from it.
        UICommon.LoadFightEffect(_lastFightNum, _heroData.FightNum);
        _lastFightNum = _heroData.FightNum;
    }

    protected override void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value) {
        base.OnHeroPropertyUpdate(eventID, Key, Value);
        if (CheckEnable()) {
            // Reloads the hero list and re-reads the current hero first, so the redraw below sees
            // the new skill levels and power.
            UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();
            _heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
            RefreshFightPower();
            RefreshDragList();
        }
    }

    private void OnControlListCallback(uint eventID, ViStreamUInt16 param0, ReceiveDataControlProperty param1) {
        // Only the spell point recovery entry affects this view.
        if (param0.Value != (int)ControlType.TYPE_SPELLPOINT_RECOVER) {
            return;
        }
        // Example: a Time of 5000 and a SpellPointRecTime of 30 give an end time of 8000.
        mEndCDTime = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SPELLPOINT_RECOVER).Time +
                     ConstValue.SpellPointRecTime * 100;
        if (CheckEnable()) {
            RefreshPoint();
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroUpSkill);
        }
    }

    private void _OnReceivedHeroPropertyCallback(uint eventID, ViReceiveDataNode node, object oldObject) {
        if (CheckEnable()) {
        }
    }

    private void _OnSpellCallback(uint eventID, ViReceiveDataNode node, object oldObject) {
        if (CheckEnable()) {
        }
    }

    private void _OnSpellPointCallback(uint eventID, ViReceiveDataNode node, object oldObject) {
        if (CheckEnable()) {
            RefreshPoint();
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroUpSkill);
        }
    }

    protected bool CheckEnable() {
        // The comparison with null uses Unity's overloaded equality, so a destroyed component also
        // counts as disabled.
        return this != null && gameObject != null && gameObject.activeSelf;
    }

    #endregion

    #region Function

    public override void Init() {
        // Sets the countdown target before the first Show, using the same formula as
        // OnControlListCallback.
        mEndCDTime = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SPELLPOINT_RECOVER).Time +
                     ConstValue.SpellPointRecTime * 100;
    }

    private void AddEventListener() {
        Player.LocalPlayer.Property.ControlList.UpdateArrayCallbackList.Attach(_ControlListCallback, OnControlListCallback);
        ((ViEventAsynList<ViReceiveDataNode, object>)((ViReceiveDataNode)Player.LocalPlayer.Property.ResValueList).CallbackList).Attach(_SpellPointCallback, _OnSpellPointCallback);
        // onClick is assigned rather than added to, so calling Show again replaces the handlers
        // instead of stacking them.
        UIEventListener.Get(BtnAddPoint).onClick = OnBtnAddPointClick;
        UIEventListener.Get(OneKeyUpdate).onClick = OneKeyUpdateOnClick;
    }

    private void RemoveEventListener() {
        _ReceivedHeroPropertyCallback.End();
        _ControlListCallback.End();
        _SpellPointCallback.End();
    }

    private void OnBtnAddPointClick(GameObject go) {
        CheckBuyPoint();
    }

    private void OneKeyUpdateOnClick(GameObject go) {
        // With no spell points, the button falls through to the purchase flow.
        if (Player.LocalPlayer.SpellPoint <= 0) {
            CheckBuyPoint();
            return;
        }

        bool result = false;
        int minCost = int.MaxValue;
        int length = mSkillDataList.Count;
        // Checks whether any learned skill can still level up, and finds the lowest gold cost
        // among those that can.
        for (int i = 0; i < length; i++) {
            int playerSkillLevel;
            if (i >= mSpellNum) {
                playerSkillLevel = 1;
            }
            else {
                playerSkillLevel = _heroData.PlayerProperty.SpellList[i];
            }

            bool isActivate = i < mSpellNum;
            var item = mSkillDataList[i];
            if (!isActivate) {
                continue;
            }

            var maxLevel = ReHeroHelper.GetSpecifySkillCanUpLevel(item.StartLevel);
            //满级后,不做任何事
            if (playerSkillLevel >= maxLevel) {
                continue;
            }

            // Skills are capped by hero level. Example: hero level 30 with StartLevel 10 gives 21,
            // so a skill already at level 21 is skipped.
            var canUpToLevel = _heroData.CurLevel - item.StartLevel + 1;
            if (playerSkillLevel >= canUpToLevel) {
                continue;
            }

            // The cost row is StartLevel + level - 1. For example, StartLevel 10 at skill level 3
            // reads the cost for level 12.
            var costItem = ReHeroHelper.GetCostItem(item.SkillType, (item.StartLevel + playerSkillLevel - 1));
            if (minCost > costItem.SpellCostGold) {
                minCost = costItem.SpellCostGold;
            }

            result = true;
        }

        if (!result) {
            ShowNoticeMessage(UICommon.GetTextName(90011042));
            return;
        }

        // Only the cheapest eligible upgrade is compared with gold; the request sends just the
        // hero ID and 0, with no level count.
        if (minCost > Player.LocalPlayer.JinBi) {
            // The confirm action switches to the bank window unless the bank is already open.
            UICommon.ShowMessageBox(UICommon.GetTextName(77130), () => {
                SoundManager.Instance.PlayButtonClickSound();
                if (AllWndInstance.Instance.BankController.IsOpen()) {
                    return;
                }
                AllWndInstance.Instance.ReHeroMainIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
            });
            return;
        }
        // Stores the current power so the animation after the update starts from this value.
        _lastFightNum = _heroData.FightNum;
        PlayerClientCellInvoker.HeroSpellLevelUpMax(Player.LocalPlayer,(int)_heroData.ID,0);
    }

    #region

    public override void Show(ReHero reHero) {
        base.Show(reHero);
        _topGo.SetActive(false);
        AddEventListener();

        // Drops pending upgrade records left from an earlier showing, so no stale record can
        // trigger an effect.
        mHandleSkillUpDataList.Clear();

        // Takes the view atlases from the inspector sprites once and reuses them on later Show
        // calls.
        if (mNormalAtlasReHeroMain == null) {
            mNormalAtlasReHeroMain = NormalAtlasReHeroMainSp.atlas;
        }

        if (mGreyAtlasReHeroMain == null) {
            mGreyAtlasReHeroMain = GreyAtlasReHeroMainSp.atlas;
        }

        // _heroData must be set before RefreshDragList, which reads the hero ID, level and
        // SpellList from it.
        _heroData = reHero;
        RefreshPoint();
        RefreshDragList();
    }

    private void RefreshDragList() {
        int pID = _heroData.Hero.ID;
        // Scans the whole skill table each time the list is rebuilt.
        var dataTable = ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas;
        int count = dataTable.Count;
        mSkillDataList.Clear();
        HeroSkillData item;
        //获取技能总个数
        const int slotTypeFlag = 1;
        for (int i = 0; i < count; i++) {
            item = dataTable[i];
            if (item.HeroID == pID && slotTypeFlag == item.SlotType) {
                mSkillDataList.Add(item);
            }
        }
        //计算玩家学习技能的个数
        mSpellNum = 0;
        // Counts only the first HeroSkillMaxNum entries of SpellList.
        for (int i = 0; i < ReHeroHelper.HeroSkillMaxNum; i++) {
            if (_heroData.PlayerProperty.SpellList[i] != 0) {
                mSpellNum++;
            }
        }
        // Hands the rows to the drag panel, which calls _OnRefreshCallback to draw each row.
        PanelOptimise.Begin(mSkillDataList, _OnRefreshCallback,
            4,
            pID.ToString(), 0f);
    }

    private void RefreshPoint() {
        // Shows the current points and starts the countdown only while points are below
        // SPELLPOINT_MAX.
        int spellPoint = Player.LocalPlayer.SpellPoint;
        LblSkillPoint.text = spellPoint.ToString();
        int max = ConstValue.SPELLPOINT_MAX.Value;
        if (spellPoint < max) {
            mIsBuying = true;
            LblCD.gameObject.SetActive(true);

            RefreshTime();
        } else {
            LblCD.gameObject.SetActive(false);
            mIsBuying = false;
        }
        //spellPoint 为0的时候,点击button 生效,其余时候不能点击
        BtnAddPoint.SetActive(spellPoint == 0);
    }

    #endregion

    private void _OnRefreshCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement) {
        // Adapter from the panel's row callback to RefreshSpecifyView, casting the element back to
        // a skill row.
        ReSkillUpTemplateView view = go.GetComponent<ReSkillUpTemplateView>();
        HeroSkillData skill = (HeroSkillData)dataElement;
        RefreshSpecifyView(view, skill, index);
    }

    private bool CheckPlaySkillEffect(int index, int curr_level) {
        // Removes the first record for this index and reports whether the drawn level is greater
        // than the recorded one. With no record it returns false, so each record is used at most
        // once.
        for (int i = 0; i < mHandleSkillUpDataList.Count; i++) {
            HandleSkillUpData item = mHandleSkillUpDataList[i];
            if (item.mIndex == index) {
                mHandleSkillUpDataList.Remove(item);
                return curr_level > item.mCurrLevel;
            }
        }
        return false;
    }

    private void RefreshSpecifyView(ReSkillUpTemplateView view, HeroSkillData skill_item, int index) {
        // Hide sets _heroData to null, so rows redrawn after Hide are left as they are.
        if (_heroData == null) {
            return;
        }

        int playerSkillLevel;
        bool isActivate;
        ReceiveDataHeroProperty receive_data = Player.LocalPlayer.GetHero((int)_heroData.ID);
        // Rows at index -1 or at or beyond mSpellNum are drawn as unlearned at level 1, and their
        // effect is turned off.
        if (index != -1 && index < mSpellNum) {
            playerSkillLevel = _heroData.PlayerProperty.SpellList[index];
            isActivate = true;
            bool effect_skill_up = CheckPlaySkillEffect(index, playerSkillLevel);
            // Turns the effect object off before turning it on, so one that is already active is
            // re-enabled instead of left as it is.
            if (effect_skill_up) {
                view.Effect_UI_SkillUp.SetActive(false);
            }
            view.Effect_UI_SkillUp.SetActive(effect_skill_up);
        }
        else {
            playerSkillLevel = 1;
            isActivate = false;
            view.Effect_UI_SkillUp.SetActive(false);
        }

        view.SkillIcon.spriteName = skill_item.Icon;
        view.LblName.text = _GetTextName(skill_item.SKillName);

        // Reads the cost of the next level with the same StartLevel + level - 1 row as the one-key
        // check; a missing row shows an empty cost.
        var costItem = ReHeroHelper.GetCostItem(skill_item.SkillType,
            (skill_item.StartLevel + playerSkillLevel - 1));
        if (costItem != null) {
            view.LblCostValue.text = costItem.SpellCostGold.ToString();
        }
        else {
            view.LblCostValue.text = string.Empty;
        }

        // The handler and bound skill are set on every redraw, so the detail button always refers
        // to the skill the row currently shows.
        UIEventListener.Get(view.BtnSkill).onClick = OnBtnSkillClick;
        UIBindData.AddData(view.BtnSkill, skill_item);

        if (isActivate) {
            view.BackGround.atlas = _normalAtlasCommon;
            view.SkillBorder.atlas = mNormalAtlasReHeroMain;
            view.SkillIcon.atlas = _normalUISkillAtlas;
            var cost_sp = view.transform.FindChild("CostContainer/Sprite").GetComponent<UISprite>();
            cost_sp.atlas = _normalAtlasCommon;

            GroupData gd = new GroupData();
            gd.mReceiveData = receive_data;
            gd.mSkillItem = skill_item;
            gd.mIndex = index;
            UIBindData.AddData(view.BtnAdd, gd);
            var button_up = UIEventListener.Get(view.BtnAdd);
            // Sets an interval of 0.5 seconds on the add button's clicks.
            button_up.onClickInterval = 0.5f;

            int maxLevel = ReHeroHelper.GetSpecifySkillCanUpLevel(skill_item.StartLevel);

            // The add button has three states: max level (grey, max notice), capped by hero level
            // (grey, prompt notice), or upgradable (normal, sends the request).
            if (playerSkillLevel >= maxLevel) {
                button_up.onClick = OnBtnAddMaxLevelClick;
                view.BtnAddBg.atlas = _greyAtlasCommon;
            }
            else {
                int canUpToLevel = _heroData.CurLevel - skill_item.StartLevel + 1;
                view.BtnAdd.SetActive(true);

                if (playerSkillLevel < canUpToLevel) {
                    button_up.onClick = OnBtnAddClick;
                    view.BtnAddBg.atlas = _normalAtlasCommon;
                }
                else {
                    button_up.onClick = OnBtnAddPromptClick;
                    view.BtnAddBg.atlas = _greyAtlasCommon;
                }
            }
            // Fills text 15643 with the skill level.
            view.LblLvl.text = string.Format(UICommon.GetTextName(15643), playerSkillLevel);
            view.LblLvl.gameObject.SetActive(true);

            view.LblUnlockPrompt.gameObject.SetActive(false);
        }
        else {
            //未激活
            view.BackGround.atlas = _greyAtlasCommon;
            view.SkillBorder.atlas = mGreyAtlasReHeroMain;
            view.SkillIcon.atlas = _greyUISkillAtlasGrey;
            view.BtnAddBg.atlas = _greyAtlasCommon;
            var cost_sp = view.transform.FindChild("CostContainer/Sprite").GetComponent<UISprite>();
            cost_sp.atlas = _greyAtlasCommon;

            view.LblLvl.gameObject.SetActive(false);

            view.LblUnlockPrompt.gameObject.SetActive(true);

            // Unlearned rows show an unlock hint named from the break table entry keyed by the
            // skill's Value, or a fixed text if there is none.
            var breakData = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(skill_item.Value);
            if (breakData != null) {
                view.LblUnlockPrompt.text = string.Format(UICommon.GetTextName(90011040), breakData.Name);
            }
            else {
                view.LblUnlockPrompt.text = "[ff5050]未激活[-]";
            }
        }
    }

    private void OnBtnAddPromptClick(GameObject go) {
        ShowNoticeMessage(UICommon.GetTextName(90011042));
    }

    private void OnBtnAddMaxLevelClick(GameObject go) {
        //技能已经满级
        ShowNoticeMessage(UICommon.GetTextName(90011044));
    }

    private void OnBtnSkillClick(GameObject go) {
        SoundManager.Instance.PlayButtonClickSound();
        // Looks up the row's slot by reference in mSkillDataList and passes that slot's SpellList
        // level to the description panel.
        var skill_item = UIBindData.GetData(go) as HeroSkillData;
        if (skill_item != null) {
            int cur_index = mSkillDataList.IndexOf(skill_item);
            if (cur_index == -1) {
                HayUtil.Debug.LogError("ReSkillUpCpt,OnBtnSkillClick,index == -1, ID:" + skill_item.ID);
                return;
            }
            DescComp.CurrLevel = _heroData.PlayerProperty.SpellList[cur_index];
            DescComp.Show(skill_item);
        }
    }

    /// <summary>
    /// Returns true when YuanBao is below the price and only a notice is shown; returns false after
    /// opening the purchase dialog at that price.
    /// </summary>
    private bool CheckBuyPoint() {
        int cost_num = GetCostValueForBuyPoint();
        if (Player.LocalPlayer.YuanBao < cost_num) {
            SoundManager.Instance.PlayButtonClickSound();
            ShowNoticeMessage(UICommon.GetTextName(287));
            return true;
        }
        BuyComp.Show(cost_num);
        return false;
    }

    private int GetCostValueForBuyPoint() {
        // Price of the next spell point purchase, taken from the entry with ID 6 in cost list 0.
        // Example with tiers Num 1, 2, 3 priced 10, 20, 40: BuyCount 0 gives 10; BuyCount 1 looks
        // for Num 2 and gives 20; BuyCount 2 reaches Num 3, the last tier, and gives 40. If no
        // tier Num matches, the inner loop ends on the last tier's cost, and if no entry has ID 6
        // the result is 0.
        CostData cost_data;
        int cost_value = 0;
        int type = 6;
        int buy_count = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SPELLPOINT_RECOVER).BuyCount;
        int cur_count = buy_count + 1;
        for (int i = 0; i < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; i++) {
            cost_data = ViSealedXMLDB<CostDatalist>.GetData(0).list[i];
            if (cost_data.ID == type) {
                NumCostData max_num_cost = cost_data.NumCostDatas[cost_data.NumCostDatas.Count - 1];
                int num_cost_count = cost_data.NumCostDatas.Count;
                int max_num = max_num_cost.Num;
                if (buy_count == 0) {
                    cost_value = cost_data.NumCostDatas[0].Cost;
                }
                else if (cur_count >= max_num) {
                    cost_value = max_num_cost.Cost;
                }
                else {
                    for (int j = 0; j < num_cost_count; j++) {
                        NumCostData num_cost = cost_data.NumCostDatas[j];
                        cost_value = num_cost.Cost;
                        if (num_cost.Num == cur_count) {
                            break;
                        }
                    }
                }
                break;
            }
        }
        return cost_value;
    }

    private void OnBtnAddClick(GameObject go) {
        GroupData group_data = UIBindData.GetData(go) as GroupData;
        if (group_data == null) {
            return;
        }
        var receive_data = group_data.mReceiveData;
        if (receive_data != null) {
            if (Player.LocalPlayer.SpellPoint == 0) {
                CheckBuyPoint();
            }
            else {
                // Lowers the level by one when it is above zero, so the cost row is StartLevel +
                // level - 1, the same row shown on the button. For example, StartLevel 10 at level
                // 3 gives 12.
                var level = (int) receive_data.SpellList[group_data.mIndex];
                if (level > 0) {
                    level--;
                }
                int cur_level = group_data.mSkillItem.StartLevel + level;
                var costItem = ReHeroHelper.GetCostItem(
                    group_data.mSkillItem.SkillType, cur_level);
                if (costItem != null) {
                    if (costItem.SpellCostGold > Player.LocalPlayer.JinBi) {
                        UICommon.ShowMessageBox(UICommon.GetTextName(77130), () => {
                            SoundManager.Instance.PlayButtonClickSound();
                            if (AllWndInstance.Instance.BankController.IsOpen()) {
                                return;
                            }
                            AllWndInstance.Instance.ReHeroMainIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
                        });
                    }
                    else {
                        // The record is added before the request is sent, so the redraw that
                        // follows the hero property update can compare levels and play the effect.
                        HandleSkillUpData data = new HandleSkillUpData();
                        data.mIndex = group_data.mIndex;
                        data.mCurrLevel = level;
                        mHandleSkillUpDataList.Add(data);
                        _lastFightNum = _heroData.FightNum;
                        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
                        PlayerClientCellInvoker.HeroSpellLevelUp(Player.LocalPlayer, (int)receive_data.ID, (sbyte)group_data.mIndex);
                    }
                }
            }
        }
    }

    private void ShowNoticeMessage(string str_content) {
        // Activates the resident notice window before showing the message in it.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str_content);
    }

    public override void Hide() {
        base.Hide();
        // Stops the countdown and clears the hero and rows before ending the callbacks, so rows
        // drawn after this point do nothing.
        CancelCallback();
        _heroData = null;
        mSkillDataList.Clear();
        RemoveEventListener();

        mHandleSkillUpDataList.Clear();
    }

    private void RefreshTime() {
        // Called again every second while a countdown runs; an empty remaining time stops the
        // repeating call.
        if (mEndCDTime == 0) {
            LblCD.gameObject.SetActive(false);
            return;
        }
        string left_time = GetLeftTime(mEndCDTime);
        LblCD.text = left_time;
        if (string.IsNullOrEmpty(left_time)) {
            if (IsInvoking("RefreshTime")) {
                CancelInvoke("RefreshTime");
            }
            return;
        }

        // Cancels before scheduling, so only one repeating RefreshTime call exists even though
        // each tick calls this method again.
        CancelCallback();
        InvokeRepeating("RefreshTime", 1f, 1f);
    }

    private void CancelCallback() {
        if (IsInvoking("RefreshTime")) {
            CancelInvoke("RefreshTime");
        }
    }

    private string GetLeftTime(long num)
    {
        // Returns an empty string once the end time has passed; otherwise it shows only the Minute
        // and Second fields of the converted date as (mm:ss).
        long time_left = num - ViTimerInstance.SeverTime;
        if (time_left <= 0)
        {
            return string.Empty;
        }
        DateTime target_time = ViTickCount.Date(time_left);
        return "(" + target_time.Minute.ToString("00") + ":" + target_time.Second.ToString("00") + ")";
    }

    protected override void OnDispose() {
        base.OnDispose();
        // Destroys only the skill atlases this class loaded; the view atlases came from inspector
        // sprites and are only dereferenced.
        if (normalUISkillAtlas != null) {
            DestroyImmediate(normalUISkillAtlas.gameObject);
        }

        if (greyUISkillAtlasGrey != null) {
            DestroyImmediate(greyUISkillAtlasGrey.gameObject);
        }
        if (mNormalAtlasReHeroMain != null) {
            mNormalAtlasReHeroMain = null;
        }

        if (mGreyAtlasReHeroMain != null) {
            mGreyAtlasReHeroMain = null;
        }
    }

    #endregion
}
