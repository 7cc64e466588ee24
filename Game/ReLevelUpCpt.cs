/*
 * Drives the hero level-up panel. Show stores the hero and calls FillContent, which writes the
 * level labels and the experience bar; below the level cap it also lists the owned experience
 * items and lights the button effects when they cover the next level. Both level-up buttons lock
 * further clicks for one second, check the player's level and the summed item experience, and send
 * a LevelUpHero request. The hero property update that follows refreshes _heroData and schedules
 * RefreshData, SetFlayWord and UpDataData at 1, 1.5 and 2 seconds. Because _isFirst is then false,
 * that later FillContent animates the bar through ShowBarEffect1 and ShowBarEffect2.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReLevelUpCpt : HeroSubUiBase, IUINohero
{
    public UIPanel _ownerPanel;
    public UIRenderQueue[] _renderQueues;
    public UIGrid _grid;
    public GameObject _levelUpOenBtn;                                           // 升一级按钮
    public GameObject _levelUpFiveBtn;

    public UILabel _titleLab;                                                   // 经验道具标题
    public UILabel _maxTip;
    public UILabel _maxLevel;                                              // 已满级
    public UILabel _curLevel;                                                   // 当前级别
    public UILabel _nextLevel;                                                  // 下一级别	
    public UILabel _expNum;                                                     // 距离下一级的经验数量
    public UILabel _piaoZiLab;
    public TweenScale _piaoZiTs;
    public TweenPosition _piaoZiTp;
    public TweenAlpha _piaoZiTa;
    public UISlider _expSlider;                                                 // 当前经验条
    /// <summary>
    /// Built by FillExpItem in the same order as HeroExpItemList. OnClickExpItem indexes it by the
    /// slot's GameObject name parsed as an integer, so slot i must be named with its index.
    /// </summary>
    private List<ItemStruct> itemStructs = new List<ItemStruct>();			// 英雄当前有的经验道具

    /// <summary>
    /// Set by Show so that the next FillExp sets the bar directly. FillExp clears it, and every
    /// later FillExp takes the animated path instead.
    /// </summary>
    private bool _isFirst = true;
    /// <summary>
    /// Set when a level-up request is sent and cleared by SetFlayWord after it shows the floating
    /// text, so other property updates show no text.
    /// </summary>
    private bool _isLevelUp;
    /// <summary>
    /// Hero experience captured just before a request; ShowBarEffect1 uses it as the bar's starting
    /// fraction.
    /// </summary>
    private long _lastExp;

    //特效
    public GameObject _effectFeiGo;
    public Transform mYiDong;
    /// <summary>
    /// Local positions by child index for the copies that ControlTexiao places under mYiDong.
    /// </summary>
    private List<Vector3> Vector3List = new List<Vector3>() { new Vector3(-151, 0, 0), new Vector3(-51, 0, 0), new Vector3(49, 0, 0), new Vector3(149, 0, 0) };
    public GameObject mNotMax;                                                  // 未满级时显示的物体  
    public GameObject mKong;                                                    // 满级时显示的物体
    public List<GameObject> _itemGos = new List<GameObject>();					// 英雄当前有的经验道具
    /// <summary>
    /// False while level-up clicks are locked; each button clears it and schedules SetValue to
    /// restore it after one second.
    /// </summary>
    private bool _mesIsBack = true;

    // For Nohero
    void IUINohero.FixNohero()
    {

    }

    // 是否满级
    private bool IsMax
    {
        get { return _heroData.CurLevel >= ConstValue.HeroMaxLevel.Value; }
    }

    // 当前可用经验总数
    private long HadTotalExpNum
    {
        // Sums count times per-item experience value over every entry of HeroExpItemList; for
        // example, 3 items worth 100 plus 2 worth 500 give 1300. Entries with a count of zero add
        // nothing.
        get
        {
            int totalExp = 0;
            for (int i = 0; i < UIDataMgr.Ins.HeroDataMgr.HeroExpItemList.Count; i++)
            {
                HeroExpItem heroItem = UIDataMgr.Ins.HeroDataMgr.HeroExpItemList[i];
                totalExp += heroItem.Num * heroItem.Item.m_EffectValue;
            }
            return totalExp;
        }
    }

    // 初始化界面
    public override void Init()
    {
        // The _hadInit guard assigns the click handlers and button labels only once, even if Init
        // runs again.
        if (_hadInit) return;
        _hadInit = true;

        base.Init();
        _effectFeiGo.SetActive(false);

        UIEventListener.Get(_levelUpOenBtn).onClick = OnClickLevelUpOne;
        GetElement<UILabel>(_levelUpOenBtn, "Label").text = _GetTextName(20006);
        UIEventListener.Get(_levelUpFiveBtn).onClick = OnClickLevelUpFive;
        GetElement<UILabel>(_levelUpFiveBtn, "Label").text = _GetTextName(15189);

        _maxTip.text = _GetTextName(15190);
    }

    // 界面立即刷新
    public override void Show(ReHero reHero)
    {
        _isLevelUp = false;
        _piaoZiLab.gameObject.SetActive(false);
        // Hides the floating label and moves it to its start position so text from an earlier hero
        // does not linger.
        _piaoZiLab.gameObject.transform.localPosition = new Vector3(-260, -51, -1000);
        // Makes the next FillExp set the bar directly instead of animating from the previous
        // hero's experience.
        _isFirst = true;
        _heroData = reHero;
        base.Show(reHero);
        _effectFeiGo.SetActive(false);
        _topGo.SetActive(true);

        // Baseline for RefreshFightPower, so a later level-up can show the change in fight value.
        mLastFightNum = _heroData.FightNum;
        FillContent();
        // Points each render queue at the owning panel; null entries in the array are skipped.
        foreach (UIRenderQueue renderList in _renderQueues)
        {
            if (renderList != null)
                renderList.RenderRoot = _ownerPanel;
        }
    }

    // 填充包含所有可能改变的内容
    protected override void FillContent()
    {
        base.FillContent();
        FillExp();
        // At the cap, the item area is hidden and mKong shows a text; otherwise the item slots are
        // rebuilt.
        if (IsMax)
        {
            mNotMax.SetActive(false);
            mKong.SetActive(true);
            mKong.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(90300010).Name;
        }
        else
        {
            mNotMax.SetActive(true);
            mKong.SetActive(false);
            FillExpItem();
        }
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroUpLevel);
    }

    // 经验信息
    private void FillExp()
    {
        if (!IsMax)
        {
            _curLevel.transform.parent.gameObject.SetActive(true);
            _curLevel.text = string.Format(_GetTextName(15192), _heroData.CurLevel);                        // 当前级别
            _nextLevel.text = string.Format(_GetTextName(15192), _heroData.CurLevel + 1);                  // 下一级别 			
            _maxLevel.gameObject.SetActive(false);
        }
        else
        {
            _curLevel.transform.parent.gameObject.SetActive(false);
            _maxLevel.gameObject.SetActive(true);
            _maxLevel.text = string.Format(_GetTextName(15192), _heroData.CurLevel);
        }

        if (_isFirst)
        {
            _isFirst = false;
            if (_heroData.CurLevel != ConstValue.HeroMaxLevel.Value)                                // 不是满级就算经验条和剩余经验	
            {
                // Example: 300 of 1200 needed gives a bar value of 0.25 and the text "300/1200".
                _expSlider.value = (float)_heroData.CurExp / (float)_heroData.NeedExpToNextLevel;	 // 经验条的值
                _expNum.text = string.Format("{0}/{1}", _heroData.CurExp, _heroData.NeedExpToNextLevel);
            }
            else
            {
                _expSlider.value = 1;
                _expNum.text = _GetTextName(15188);							// 到了满级   
            }
        }
        else
        {
            // After the first fill, the bar animates from the pre-request experience to full, then
            // from empty to the new ratio.
            ShowBarEffect1();
        }
    }

    // 经验道具信息
    private void FillExpItem()
    {
        itemStructs.Clear();
        _titleLab.text = _GetTextName(15183);					// 经验道具

        // 刷新所有的经验道具信息
        int expItemCount = UIDataMgr.Ins.HeroDataMgr.HeroExpItemList.Count;
        // Iterates the fixed slot list. Slots beyond the item count are hidden, and items beyond
        // the slot count are neither shown nor added to itemStructs.
        for (int i = 0; i < _itemGos.Count; i++)
        {
            if (i < expItemCount)
            {
                _itemGos[i].SetActive(true);
                HeroExpItem heroItem = UIDataMgr.Ins.HeroDataMgr.HeroExpItemList[i];
                itemStructs.Add(heroItem.Item);

                Transform frame = _itemGos[i].transform.Find("P_UIRoleItemIcon");
                // Builds the item icon under the slot at 0.71 scale. It passes the slot's
                // "P_UIRoleItemIcon" child, or null when absent, and the owned count as a string.
                Transform itemTand = UIItemTempleteFactory.CreateItemTemplete(
                     UICommon.GetConsumeItems(heroItem.Item.ID, 101, 0, string.Empty),
                     Vector3.one * 0.71f, Vector3.zero, _itemGos[i].transform, 0, 0,
                     false, string.Empty, string.Empty,
                    string.Empty, heroItem.Num.ToString(), frame == null ? null : frame.gameObject, false).transform;

                // Disabling the icon's collider leaves the click to the slot, whose listener is
                // set to OnClickExpItem below.
                itemTand.GetComponent<BoxCollider>().enabled = false;
                // Items with a count of zero or less get the grey atlas, frame and background.
                // Others are reset to normal, because slots are reused between fills.
                if (heroItem.Num <= 0)
                {
                    UIItemTempleteFactory.GetIcon(itemTand.gameObject).atlas = _greyAtlas;
                    UIItemTempleteFactory.SetFrameGrey(itemTand.gameObject);
                    UIItemTempleteFactory.SetDiGrey(itemTand.gameObject);
                }
                else
                {
                    UIItemTempleteFactory.GetIcon(itemTand.gameObject).atlas = _normalAtlas;
                    UIItemTempleteFactory.ResetFrame(itemTand.gameObject);
                    UIItemTempleteFactory.ResetDi(itemTand.gameObject);
                }

                GetElement<UILabel>(_itemGos[i], "ExpNum").text = string.Format("[87f34b]{0}[-]{1}", UICommon.GetTextName(15386), heroItem.Item.m_EffectValue);
                UIEventListener.Get(_itemGos[i]).onClick = OnClickExpItem;
            }
            else
            {
                _itemGos[i].SetActive(false);
            }
        }

        // Lays out the grid at once, since slots were just shown or hidden.
        _grid.repositionNow = true;
        _grid.Reposition();

        GameObject tempGo = GetGo(_levelUpOenBtn, "Effect_Anniu");
        GameObject tempGo1 = GetGo(_levelUpFiveBtn, "Effect_Anniu");

        Transform moveTrans = tempGo.transform.Find("Move");
        Transform moveTrans1 = tempGo1.transform.Find("Move");
        // GetBtnEffectGameObject runs only when the button effect has no "Move" child yet.
        if (moveTrans == null)
        {
            GetBtnEffectGameObject(tempGo);
        }

        if (moveTrans1 == null)
        {
            GetBtnEffectGameObject(tempGo1);
        }

        // Each button effect shows only when owned item experience covers the next level and the
        // hero is below the player's level.
        tempGo.SetActive(HadTotalExpNum >= _heroData.NeedExpToNextLevel && _heroData.CurLevel < Player.LocalPlayer.Property.Level.Value);
        tempGo1.SetActive(HadTotalExpNum >= _heroData.NeedExpToNextLevel && _heroData.CurLevel < Player.LocalPlayer.Property.Level.Value);
    }

    // 经验条动态效果1
    private void ShowBarEffect1()
    {
        // The start fraction divides _lastExp by GetNeedExpByLevel(CurLevel - 1); for example, 600
        // over 1000 starts the bar at 0.6, and it then fills to 1 in 0.5 s.
        float from = _lastExp / ((float)_heroData.GetNeedExpByLevel(_heroData.CurLevel - 1));				// 满等级 下  当前经验/需要经验
        float to = 1;											// 到100%			
        // iTween calls SetSliderValue by name on this gameObject on each update.
        iTween.ValueTo(gameObject, iTween.Hash("from", (object)from, "to", (object)to, "time", 0.5f, "onupdatetarget", gameObject, "onupdate", "SetSliderValue"));
        // The second stage starts when this 0.5 s tween ends.
        Invoke("ShowBarEffect2", 0.5f);
    }

    // 经验条动态效果2
    private void ShowBarEffect2()
    {
        float from = 0;												// 从空开始
        // Refills from 0 to the new ratio over 0.2 s, or to 1 at the cap, while the label and
        // fight power update at once.
        float to = (float)_heroData.CurExp / (float)_heroData.NeedExpToNextLevel;
        if (_heroData.CurLevel == ConstValue.HeroMaxLevel.Value)
            to = 1;
        iTween.ValueTo(gameObject, iTween.Hash("from", (object)from, "to", (object)to, "time", 0.2f, "onupdatetarget", gameObject, "onupdate", "SetSliderValue"));
        if (_heroData.CurLevel == ConstValue.HeroMaxLevel.Value)
        {
            _expNum.text = _GetTextName(15188);								// 到了满级   
        }
        else
        {
            _expNum.text = string.Format("{0}/{1}", _heroData.CurExp, _heroData.NeedExpToNextLevel);
        }
        RefreshFightPower();
    }

    // 改变数值
    private void SetSliderValue(float value)
    {
        // Reached only through the "onupdate" name in the iTween hashes, so renaming it stops both
        // bar tweens.
        _expSlider.value = value;
    }

    // 控制特效的出现
    private void ControlTexiao()
    {
        // Tops mYiDong up to four children by cloning its first child into the missing indices at
        // the Vector3List positions. With one child, copies go to x = -51, 49 and 149; with zero
        // or at least four children, nothing happens.
        int childCount = mYiDong.childCount;

        if(childCount < 4 && childCount > 0)
        {
            GameObject chilrenObj = mYiDong.GetChild(0).gameObject;
            
            for(int i = 0; i < 4; ++i)
            {
                if(i < childCount)
                    continue;

                GameObject tempObj;
                tempObj = GameObject.Instantiate(chilrenObj) as GameObject;
                tempObj.transform.parent = mYiDong.transform;
                tempObj.transform.localPosition = Vector3List[i];
                tempObj.transform.localScale = Vector3.one;
            }
        }
    }

    public void OnClickLevelUpOne(GameObject go)
    {
        // The lock and its one-second release are set before the checks below, so a refused click
        // also locks both buttons.
        if (!_mesIsBack)
            return;
        _mesIsBack = false;
        Invoke("SetValue", 1f);
        _effectFeiGo.SetActive(false);
        // A hero may not pass the player's level; for example, a hero at 20 with a player at 20 is
        // refused.
        if (_heroData.CurLevel + 1 > Player.LocalPlayer.Property.Level.Value)
        {
            // 自己的等级不够
            SoundManager.Instance.PlayButtonClickSound();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(15186));
            return;
        }

        if (HadTotalExpNum < _heroData.NeedExpToNextLevel)
        {
            // 经验道具不足以升一级
            SoundManager.Instance.PlayButtonClickSound();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(15184));
            return;
        }

        _isLevelUp = true;
        _lastExp = _heroData.CurExp;
        _effectFeiGo.SetActive(false);
        // Cancels pending refresh, effect-hide and floating-text steps from an earlier update, so
        // an old UpDataData cannot hide the effect that is about to start.
        if (IsInvoking("RefreshData"))
        {
            CancelInvoke("RefreshData");
        }
        if (IsInvoking("UpDataData"))
        {
            CancelInvoke("UpDataData");
        }
        if (IsInvoking("SetFlayWord"))
        {
            CancelInvoke("SetFlayWord");
        }
        _effectFeiGo.SetActive(true);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[9], 150, 1f);
        
        // Requests one level. The panel refreshes only when the resulting hero property update
        // arrives.
        PlayerClientCellInvoker.LevelUpHero(Player.LocalPlayer, (ushort)_heroData.Hero.ID, (short)1);
    }

    // 点击升五级
    private void OnClickLevelUpFive(GameObject go)
    {
        if (!_mesIsBack)
            return;
        _mesIsBack = false;
        Invoke("SetValue", 1f);
        SoundManager.Instance.PlayButtonClickSound();

        _effectFeiGo.SetActive(false);
        // This refuses exactly the same cases as the one-level button's CurLevel + 1 test: the
        // hero must be below the player's level.
        if (_heroData.CurLevel >= Player.LocalPlayer.Property.Level.Value)
        {
            // 自己的等级不够
            SoundManager.Instance.PlayButtonClickSound();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(15186));
            return;
        }

        long totalExp = HadTotalExpNum;
        int resultLevel = 0;
        // If all item experience is below GetNeedExpByLevel(CurLevel + 5), the result of
        // GetMaxLevel is sent as the level count, and 0 refuses with a message.
        if (totalExp < _heroData.GetNeedExpByLevel(_heroData.CurLevel + 5))				// 总经验值小于升满5级
        {
            resultLevel = _heroData.GetMaxLevel(totalExp);
            if (resultLevel == 0)														// 此现有经验升一级不够
            {
                SoundManager.Instance.PlayButtonClickSound();
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(15185));
                return;
            }

            _isLevelUp = true;
            _lastExp = _heroData.CurExp;
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[9], 150, 1f);
            PlayerClientCellInvoker.LevelUpHero(Player.LocalPlayer, (ushort)_heroData.Hero.ID, (short)resultLevel);
        }
        else
        {
            _isLevelUp = true;
            _lastExp = _heroData.CurExp;
            // Caps the request at the player's level; for example, a hero at 18 with a player at
            // 20 sends 2, while a hero at 10 sends 5.
            int upLevelCount = System.Math.Min(5, Player.LocalPlayer.Property.Level.Value - _heroData.CurLevel);
            _effectFeiGo.SetActive(false);
            if (IsInvoking("RefreshData"))
            {
                CancelInvoke("RefreshData");
            }
            if (IsInvoking("UpDataData"))
            {
                CancelInvoke("UpDataData");
            }
            if (IsInvoking("SetFlayWord"))
            {
                CancelInvoke("SetFlayWord");
            }
            _effectFeiGo.SetActive(true);
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[9], 150, 1f);
            PlayerClientCellInvoker.LevelUpHero(Player.LocalPlayer, (ushort)_heroData.Hero.ID, (short)upLevelCount);
        }
    }

    // 点击升级道具
    private void OnClickExpItem(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        ItemStruct item = itemStructs[int.Parse(go.name)];
        // Opens the item source window for the clicked item, passing the hero main window instance
        // along with it.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(item, AllWndInstance.Instance.ReHeroMainIns);
    }
    
    // 允许再次点击升级
    private void SetValue()
    {
        _mesIsBack = true;
    }
    
    // 监听道具更新
    protected override void OnItemUpdateCallBack(uint eventID, ViReceiveDataNode node, object val)
    {
        base.OnItemUpdateCallBack(eventID, node, val);
        // Rebuilds the item and hero lists before re-reading CurHeroInfo, so FillExpItem shows
        // current counts.
        UIDataMgr.Ins.HeroDataMgr.UpDateExpItemList();
        UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();
        _heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
       
        FillExpItem();
        // The sound and the corner-mark refresh are skipped while AudioClipManagerIsWaitReady is
        // true.
        if (AudioClipManager.AudioClipManagerIsWaitReady)
            return;
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroUpLevel);
    }

    // 英雄属性更新
    protected override void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
    {
        base.OnHeroPropertyUpdate(eventID, Key, Value);
        UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();
        _heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroUpLevel);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroFuwen);
        // Ordered delays: RefreshData at 1 s refills and animates, SetFlayWord at 1.5 s shows the
        // floating level text, and UpDataData at 2 s hides _effectFeiGo.
        Invoke("RefreshData", 1);
        Invoke("UpDataData", 2);
        Invoke("SetFlayWord", 1.5f);

    }

    // 刷新当前英雄战斗力
    private void RefreshFightPower()
    {
        // Shows the change from the stored fight value to the new one, then keeps the new value as
        // the next baseline.
        UICommon.LoadFightEffect(mLastFightNum, _heroData.FightNum);
        mLastFightNum = _heroData.FightNum;
    }

    // 刷新数据
    private void RefreshData()
    {
        FillContent();
    }

    // 更新数据
    private void UpDataData()
    {
        _effectFeiGo.SetActive(false);
    }

    // 设置飘字
    private void SetFlayWord()
    {
        // Shows text only for a request sent from this panel; clearing the flag afterwards keeps
        // later property updates silent.
        if (_isLevelUp)
        {
            _piaoZiTs.ResetToBeginning();
            _piaoZiTp.ResetToBeginning();
            _piaoZiTa.ResetToBeginning();
            _piaoZiTs.enabled = true;
            _piaoZiTp.enabled = true;
            _piaoZiTa.enabled = true;
            // Clearing earlier finish callbacks keeps OnPiaoZiEnd registered once per showing.
            _piaoZiTa.onFinished.Clear();
            _piaoZiTa.AddOnFinished(OnPiaoZiEnd);
            _piaoZiLab.text = string.Format(_GetTextName(15209), _heroData.CurLevel);
            _piaoZiLab.gameObject.SetActive(true);
            _isLevelUp = false;
        }
    }

    private void OnPiaoZiEnd()
    {
        // Hides the label and rewinds all three tweens so that the next SetFlayWord plays them
        // from the start.
        _piaoZiTa.gameObject.SetActive(false);
        _piaoZiTs.ResetToBeginning();
        _piaoZiTp.ResetToBeginning();
        _piaoZiTa.ResetToBeginning();
        _piaoZiTs.enabled = true;
        _piaoZiTp.enabled = true;
        _piaoZiTa.enabled = true;
    }            
}
