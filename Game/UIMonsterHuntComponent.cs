/*
 * Runs a boss-hunt panel. It lists hunt campaigns in a recycled drag list and selects the furthest
 * unlocked one. For the selected campaign it shows the boss model and name, element, challenges
 * left, recommended power against the team's own power, and rewards. AddReference sums _selfForce,
 * fills the list through _SetMonsterList, then sets the treasure box, whose state depends on the
 * _curGateNum that the list pass counts. Each row is filled by _OnRefreshMonsterListCallback, and
 * selection flows through _SetCurMonsterHunt into _SetBattleInfo, which copies the row into the
 * shared _curMonsterHunt that the hunt, info and reward code read. A hunter-list callback attached
 * in AddEventListener rebuilds the list with _refresh set, so the selected campaign's info is
 * redrawn after server changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 狩猎怪物正文
public class UIMonsterHuntComponent : BaseSubPanelComp
{
    // 背景图片
    public UITexture background;
    // 怪物列表
    public UIDragPanelOptimise monsterListPanel;
    public GameObject main;
    // 推荐战力
    public UILabel forceLabel;
    public GameObject forceValue;
    public UILabel recommedForce;
    public UISprite forceArrow;
    public UILabel deltaForce;
    // 奖励列表
    public UILabel rewardLabel;
    public UIDragPanelOptimise rewardPanel;
    // 挑战Boss按钮
    public GameObject huntBtn;
    // Boss展示模型根节点
    public GameObject monsterRoot;
    // Boss信息
    public GameObject huntSign;
    public UISprite monsterElement;
    public UILabel monsterName;
    // 宝箱
    public GameObject treasureBoxBtn;
    public UILabel gateNum;
    // 剩余挑战次数
    public UILabel lastTimes;
    // 帮助按钮
    public GameObject helpBtn;
    // 信息按钮
    public GameObject infoBtn;
    // 扫荡按钮
    public GameObject saoDangBtn;
    // 信息面板
    public GameObject infoPanel;
    /// <summary>
    /// Pool of labels cloned from ContentPanel/Content for the info panel; kept between openings
    /// and reused by index, growing only when a boss has more lines than before.
    /// </summary>
    private List<UILabel> _infoContents = new List<UILabel>();
    // List的换皮
    public UIAtlas atlas;
    public UIAtlas greyAtlas;
    // 当前怪物的下标
    private int _initMonsterIndex;
    // 当前怪物狩猎数据
    private MonsterHunt _curMonsterHunt;
    // 当前选择的怪物按钮
    private GameObject _curMonsterBtn;
    // Boss模型
    private GameObject _curBossModel;
    // FSM预制物
    private GameObject _fsmGo;
    // 当前Boss名字
    private string _curBossName;
    // 宝箱奖励的数值
    private int _hunterBoxReward;
    // 当前打的关卡数
    private int _curGateNum;
    // 领取宝箱的最小关卡数
    private int _needGateNum;
    // 挑战次数
    private int _challengeNum;
    // 自己的战力
    private int _selfForce;
    // 奖励物品
    private List<Item> _rewardItems;
    // 是否刷新
    private bool _refresh;

    // 监听窗口刷新
    private ViAsynCallback<ViReceiveDataNode, object> _hunterListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    // 窗口打开
    public override void Show()
    {
        base.Show();
    }

    // 窗口关闭
    public override void Hide()
    {
        base.Hide();
    }

    // 资源引用
    public override void AddReference()
    {
        base.AddReference();

        // 设置标签
        forceLabel.text = _GetTextName(77064);
        rewardLabel.text = _GetTextName(77065);
        huntBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77066);

        // 设置列表属性
        _curMonsterHunt = monsterListPanel.GetComponent<MonsterHunt>();
        monsterListPanel.coroutineUpdateData = false;
        monsterListPanel.DragEffect = UIDragPanelOptimise.DragEffectType.Momentum;
        monsterListPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 1;

        rewardPanel.coroutineUpdateData = false;
        rewardPanel.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;
        rewardPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 1;

        BattleForm battleForm = new BattleForm();
        _selfForce = 0;
        // The hunter formation is tried first; an empty hero list there falls back to the mission
        // formation.
        LocalPlayerControler.Instance.TryGetBattleForm(IntercationType.BATTLE_HUNTER, ref battleForm);
        if (battleForm.HeroList.Count == 0)
        {
            LocalPlayerControler.Instance.TryGetBattleForm(IntercationType.BATTLE_MISSION, ref battleForm);
        }
        // Sums the fight power of each formation hero, e.g. heroes at 1000, 1200 and 800 give
        // _selfForce 3000.
        for (int i = 0; i < battleForm.HeroList.Count; i++)
        {
            HeroProperty heroProperty = (HeroProperty)LocalPlayerControler.Instance.LocalPlayer.GetHero(battleForm.HeroList[i]);
            _selfForce += UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(battleForm.HeroList[i]);
        }

        // Must run before the background line below, because it sets _initMonsterIndex.
        _SetMonsterList();

        // 设置背景
        background.mainTexture = (Texture)ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(UIDataMgr.Ins.MonsterHuntData.MonsterList[_initMonsterIndex].BGpricture), ResType.T_UIDynamicTexture);
        background.mbReleaseResWhenDestroyManualFlag = true;

        // 宝箱
        SetTreasureBoxOpen();

        // 加载顶部
        UICommon.LoadTopTitleBySpecifyTrans(main.transform, Controller, ETopType.E_Diamond_Gold_Tili, "LieShouZhan", _BackBtnOnClick);
    }

    // 按钮监听
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(huntBtn).onClick = _HuntBtnOnClick;
        UIEventListener.Get(treasureBoxBtn).onClick = _TreasureBoxBtnOnClick;
        UIEventListener.Get(helpBtn).onClick = _HelpBtnOnClick;
        UIEventListener.Get(infoBtn).onClick = _InfoBtnOnClick;
        UIEventListener.Get(saoDangBtn).onClick = _SaoDangBtnOnClick;

        UIEventListener.Get(monsterRoot).onClick = _BossRootOnClick;
        UIEventListener.Get(monsterRoot).onDrag = _BossRootOnDrag;

        UIEventListener.Get(infoPanel.transform.Find("BackBtn").gameObject).onClick = _InfoPanelCloseBtnOnClick;
        UIEventListener.Get(infoPanel.transform.Find("Shader").gameObject).onClick = _InfoPanelCloseBtnOnClick;

        Player.LocalPlayer.Property.HunterList.CallbackList.Attach(_hunterListUpdateCallBack, _OnHunterListUpdateCallBack);
    }

    // 监听清空
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _hunterListUpdateCallBack.End();
    }

    // 狩猎副本开启回调
    private void _OnHunterListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Set before Begin so the rows it refills schedule a redraw of the selected campaign.
        _refresh = true;
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eLieShouZhanSaoDang);
        monsterListPanel.Begin<HunterCampaign>(UIDataMgr.Ins.MonsterHuntData.MonsterList, _OnRefreshMonsterListCallback, 4);
    }

    // 返回按钮监听
    private void _BackBtnOnClick(GameObject go)
    {
        // 播放关闭音效
        SoundManager.Instance.PlayBtnScrollCloseSound();

        _ClientClose();
        _GetController().GetParent().Back();
    }

    // 设置怪物列表
    private void _SetMonsterList()
    {
        _initMonsterIndex = 0;
        _curGateNum = 0;
        for (int i = 0; i < UIDataMgr.Ins.MonsterHuntData.MonsterList.Count; i++)
        {
            // A campaign is unlocked if it is the first or its predecessor is finished; the last
            // unlocked one wins. With five campaigns and the first two finished, indexes 0 to 2
            // qualify, so _initMonsterIndex is 2 and _curGateNum is 2.
            if (i == 0 || (i != 0 && LocalPlayerControler.Instance.HaveFinishMonsterHunt(UIDataMgr.Ins.MonsterHuntData.MonsterList[i - 1].ID)))
            {
                _initMonsterIndex = i;
            }
            if (LocalPlayerControler.Instance.HaveFinishMonsterHunt(UIDataMgr.Ins.MonsterHuntData.MonsterList[i].ID))
            {
                _curGateNum++;
            }
        }
        int index;
        // Scrolls to two entries before the initial one, clamped at 0: index 2 gives 0, index 5
        // gives 3.
        if (_initMonsterIndex < 2)
        {
            index = 0;
        }
        else
        {
            index = _initMonsterIndex - 2;
        }
        monsterListPanel.Begin<HunterCampaign>(UIDataMgr.Ins.MonsterHuntData.MonsterList, _OnRefreshMonsterListCallback, 4);
        // Called after Begin, so the data is already bound when the scroll happens.
        monsterListPanel.ForceScroll(index);
    }

    // 刷新怪物列表
    protected void _OnRefreshMonsterListCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        HunterCampaign hunterCampaign = (HunterCampaign)dataElement;
        MonsterHunt monsterHunt = go.GetComponent<MonsterHunt>();
        if (monsterHunt == null)
        {
            monsterHunt = go.AddComponent<MonsterHunt>();
        }
        monsterHunt.HunterCampaign = hunterCampaign;
        // Same unlock rule as _SetMonsterList, applied per row.
        monsterHunt.Lock = !(index == 0 || (index != 0 && LocalPlayerControler.Instance.HaveFinishMonsterHunt(UIDataMgr.Ins.MonsterHuntData.MonsterList[index - 1].ID)));
        // First means not yet finished, so the first-clear reward and marks apply.
        monsterHunt.First = !(LocalPlayerControler.Instance.HaveFinishMonsterHunt(hunterCampaign.ID));
        monsterHunt.ChallengeNum = LocalPlayerControler.Instance.GetHunterCampaignChallengeNum(hunterCampaign.ID);

        // 怪物头像
        MonsterBasic monster = ViSealedDB<MonsterBasic>.GetData(hunterCampaign.BossID);
        go.transform.Find("Photo").GetComponent<UITexture>().mainTexture = (Texture)ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(monster.IconName), ResType.T_UIDynamicTexture);
        go.transform.Find("Photo").GetComponent<UITexture>().mbReleaseResWhenDestroyManualFlag = true;
        // 编号
        UILabel no = go.transform.Find("No/Label").GetComponent<UILabel>();
        // Locked rows switch to the grey atlas and greyed shader, and the one-based number is
        // wrapped in the grey colour tag closed by "[-]".
        if (monsterHunt.Lock)
        {
            go.transform.Find("Frame").GetComponent<UISprite>().atlas = greyAtlas;
            go.transform.Find("Photo").GetComponent<UITexture>().shader = Shader.Find("Unlit/Transparent Greyed");
            go.transform.Find("Lock").gameObject.SetActive(true);
            no.text = UICommon.GreyStr + (index + 1).ToString() + "[-]";
            no.applyGradient = false;
            go.transform.Find("No/Sprite").GetComponent<UISprite>().atlas = greyAtlas;
        }
        else
        {
            go.transform.Find("Frame").GetComponent<UISprite>().atlas = atlas;
            go.transform.Find("Photo").GetComponent<UITexture>().shader = Shader.Find("Unlit/Transparent Colored");
            go.transform.Find("Lock").gameObject.SetActive(false);
            no.text = (index + 1).ToString();
            no.applyGradient = true;
            go.transform.Find("No/Sprite").GetComponent<UISprite>().atlas = atlas;
        }
        // Rows are recycled, so the Chosen mark is recomputed from the stored selection, once one
        // exists.
        if (_curMonsterHunt.HunterCampaign != null)
        {
            go.transform.Find("Chosen").gameObject.SetActive(_curMonsterHunt.HunterCampaign.ID == hunterCampaign.ID);
        }
        // 怪物名字
        go.transform.Find("Name").GetComponent<UILabel>().text = _GetTextName(hunterCampaign.CampaignName);

        UIEventListener.Get(go).onClick = _MonsterBtnOnClick;
        // 判断是否存放第一个元素
        if (_curBossModel == null && index == _initMonsterIndex)
        {
            _SetCurMonsterHunt(go);
        }

        // 判断是否需要刷新
        if (_refresh)
        {
            CancelInvoke("_SetBattleInfo");
            Invoke("_SetBattleInfo", 0.0f);
        }
    }

    private void _MonsterBtnOnClick(GameObject go)
    {
        // 播放点击滚轮选中音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click);

        _SetCurMonsterHunt(go);
    }

    // 设置当前怪物狩猎闯关
    private void _SetCurMonsterHunt(GameObject go)
    {
        MonsterHunt monsterHunt = go.GetComponent<MonsterHunt>();
        // Clicking the already selected campaign does nothing.
        if ((_curMonsterHunt.HunterCampaign != null) && (_curMonsterHunt.HunterCampaign.ID == monsterHunt.HunterCampaign.ID))
        {
            return;
        }

        // Locked campaigns show a notice and leave the current selection unchanged.
        if (monsterHunt.Lock)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77072));
            return;
        }

        if (_curMonsterBtn != null)
        {
            _curMonsterBtn.transform.Find("Chosen").gameObject.SetActive(false);
        }
        _curMonsterBtn = go;
        _curMonsterBtn.transform.Find("Chosen").gameObject.SetActive(true);

        // 设置顶部信息
        _SetBattleInfo();
    }

    // 设置打击信息
    private void _SetBattleInfo()
    {
        _refresh = false;
        // Passes the row's MonsterHunt to the shared holder; every line below reads the selection
        // through _curMonsterHunt.
        _curMonsterHunt.SetMonsterHunt(_curMonsterBtn.GetComponent<MonsterHunt>());
        UIDataMgr.Ins.MonsterHuntData.CurHunterCampaign = _curMonsterHunt.HunterCampaign;
        // StartCoroutine runs the body up to its first yield at once, so _curBossName is already
        // updated when the name label is set below.
        StartCoroutine(_CreateBossModel(_curMonsterHunt.HunterCampaign.BossID));
        huntSign.SetActive(!_curMonsterHunt.First);
        monsterElement.spriteName = UICommon.GetHeroElementSpr(_curMonsterHunt.HunterCampaign.ElementType);
        monsterName.text = _curBossName;
        // E.g. a limit of 5 with 2 used leaves 3.
        _challengeNum = _curMonsterHunt.HunterCampaign.ChallengeNum - _curMonsterHunt.ChallengeNum;
        lastTimes.text = UICommon.LightBrownStr + _GetTextName(90021110) + "[-]" + UICommon.WhiteStr + _challengeNum.ToString() + "[-]";
        recommedForce.text = UICommon.GreenStr + UICommon.GetFightValueStr(_curMonsterHunt.HunterCampaign.NeedPower) + "[-]";
        // Reaching the recommended power gets the up arrow; falling short gets the vertically
        // flipped one. E.g. self 3000 against need 3500 shows the down arrow and 500.
        if (_selfForce >= _curMonsterHunt.HunterCampaign.NeedPower)
        {
            forceArrow.spriteName = "LvJiaHao";
            forceArrow.flip = UIBasicSprite.Flip.Nothing;
            UICommon.SetLabEffectByType(deltaForce,LabType.Up);
        }
        else
        {
            forceArrow.spriteName = "HongJiaHao";
            forceArrow.flip = UIBasicSprite.Flip.Vertically;
            UICommon.SetLabEffectByType(deltaForce,LabType.Down);
        }
        // Lays out label, arrow and difference in a row with 10-unit gaps.
        forceArrow.transform.localPosition = new Vector3(recommedForce.transform.localPosition.x + recommedForce.width + 10, forceArrow.transform.localPosition.y, 0);
        deltaForce.text = UICommon.GetFightValueStr(Mathf.Abs(_curMonsterHunt.HunterCampaign.NeedPower - _selfForce));
        deltaForce.transform.localPosition = new Vector3(forceArrow.transform.localPosition.x + forceArrow.width + 10, deltaForce.transform.localPosition.y, 0);
        // Centres that row on x 296: widths 100, 20 and 60 give a total of 200, so x is 296 - 100
        // = 196.
        forceValue.transform.localPosition = new Vector3(296 - (recommedForce.width + 10 + forceArrow.width + 10 + deltaForce.width) / 2, forceValue.transform.localPosition.y, 0);
        // Looks up reward list 0 for the entry whose ID is the first-clear reward while uncleared,
        // otherwise the regular reward.
        _rewardItems = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Find(delegate(RewardData rewardDataList)
        {
            return rewardDataList.ID == (_curMonsterHunt.First ? _curMonsterHunt.HunterCampaign.FirstReward : _curMonsterHunt.HunterCampaign.Reward);
        }).Items;
        rewardPanel.enabled = true;
        rewardPanel.Begin<Item>(_rewardItems, _OnRefreshRewardListCallback, 3);
        // Runs after the reward list is replaced, since it depends on _rewardItems.Count.
        _SetPosition();
        background.mainTexture = (Texture)ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(_curMonsterHunt.HunterCampaign.BGpricture), ResType.T_UIDynamicTexture);
        background.mbReleaseResWhenDestroyManualFlag = true;
    }

    // 卸载Boss模型和它的Fsm
    public void UnLoad()
    {
        // Removes the current boss model and its FSM object; _CreateBossModel calls this before
        // loading a new one.
        if (_curBossModel != null)
        {
            Destroy(_curBossModel);
        }
        if (_fsmGo != null)
        {
            Destroy(_fsmGo);
        }
    }

    // 创建模型
    private IEnumerator _CreateBossModel(int bossId)
    {
        UnLoad();
        MonsterBasic monsterBasic = ViSealedDB<MonsterBasic>.GetData(bossId);
        _curBossName = monsterBasic._Name;
        // First loads with the resource type chosen for UI display; if that returns null, loads
        // again as T_NPC.
        _curBossModel = ResourceMoudle.LoadGameObject(monsterBasic.PrefabName, UICommon.QueryUIShowModeResType(monsterBasic.PrefabName));
        // 如果预制物缓存池没有加载成功就重新加载
        if (null == _curBossModel)
        {
       		_curBossModel = ResourceMoudle.LoadGameObject(monsterBasic.PrefabName, ResType.T_NPC);
        }
        NGUITools.SetLayer(_curBossModel, LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI));
        _curBossModel.SetActive(true);
        _curBossModel.transform.SetParent(monsterRoot.transform);
        // x, y, rotation and scale come from the campaign, with z fixed at -500; Size 1.5 gives
        // scale (1.5, 1.5, 1.5).
        _curBossModel.transform.localPosition = new Vector3(_curMonsterHunt.HunterCampaign.Xsite,
                                                            _curMonsterHunt.HunterCampaign.Ysite,
                                                            -500);
        _curBossModel.transform.localRotation = Quaternion.Euler(_curMonsterHunt.HunterCampaign.Xface, _curMonsterHunt.HunterCampaign.Yface, 0);
        _curBossModel.transform.localScale = Vector3.one * _curMonsterHunt.HunterCampaign.Size;
        UICommon.HideModelEffect(_curBossModel);
        // Sets the model's effect render queue against the main UIPanel.
        UICommon.SetPrefabEffectRenderQueue(_curBossModel, main.GetComponent<UIPanel>(), 0);
        yield return 0;
    }

    // Boss模型根节点监听
    private void _BossRootOnClick(GameObject go)
    {
        // The first click builds the boss FSM under the model root; later clicks forward to
        // ClickUIPerfab on it.
        if (_fsmGo == null && _curBossModel != null)
        {
            _fsmGo = UICommon.LoadFsm((uint)_curMonsterHunt.HunterCampaign.BossID, _curBossModel);
            _fsmGo.transform.parent = monsterRoot.transform;
            _fsmGo.SetActive(true);
        }
        else
        {
            UICommon.ClickUIPerfab(_fsmGo);
        }
    }

    // Boss模型动作设置监听
    private void _BossRootOnDrag(GameObject go, Vector2 delta)
    {
        if (_curBossModel == null)
            return;

        // Each drag event turns the model by a fixed 6 degrees about Y whatever its length:
        // dragging left adds 6, right subtracts 6, and a purely vertical drag does nothing.
        if (delta.x < 0)
        {
            _curBossModel.transform.Rotate(new Vector3(0, 6, 0));
        }
        else if (delta.x > 0)
        {
            _curBossModel.transform.Rotate(new Vector3(0, -6, 0));
        }
    }

    /////////////////  奖励列表  //////////////////

    // 刷新奖励列表
    protected void _OnRefreshRewardListCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        Item item = (Item)dataElement;
        // An icon already under the recycled row is passed in for reuse, so refills do not stack
        // icons.
        Transform t = go.transform.Find("P_UIRoleItemIcon");
        t = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(item), Vector3.one * 0.7f, Vector3.zero, go.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, item.Num.ToString(), t == null ? null : t.gameObject).transform;
        // Makes sure the icon carries a drag-content component linked to rewardPanel.
        UIDragPanelOptimiseContent dragContent = t.GetComponent<UIDragPanelOptimiseContent>();
        if (dragContent == null)
        {
            dragContent = t.gameObject.AddComponent<UIDragPanelOptimiseContent>();
        }
        dragContent.uiDragPanelOptimise = rewardPanel;
        UIEventListener.Get(t.gameObject).onClick = _ItemInfoOnClick;
        // Every reward shows the Sign mark while first-clear rewards are listed.
        go.transform.Find("Sign").gameObject.SetActive(_curMonsterHunt.First);
    }

    // 设置位置
    private void _SetPosition()
    {
        // Fewer than three rewards shift the panel right by half the empty slots: one item with
        // HorMargin 100 gives x = 2 * 100 / 2 = 100.
        if (_rewardItems.Count < 3)
        {
            rewardPanel.transform.localPosition = new Vector3((3 - _rewardItems.Count) * rewardPanel.transform.Find("gc").GetComponent<UIGridContainer>().HorMargin / 2, rewardPanel.transform.localPosition.y, 0);
        }
        else
        {
            rewardPanel.transform.localPosition = new Vector3(0, rewardPanel.transform.localPosition.y, 0);
        }
    }

    // 物品信息查看
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // Reads the item data attached to the icon that was clicked.
        UIItemTempleteData itemData = go.GetComponent<UIItemTempleteData>();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        AllWndInstance.Instance.ItemDataWndInstance.SetData(itemData, go.transform);
    }

    /////////////////  其他按钮  ////////////////////

    // 狩猎Boss按钮监听
    private void _HuntBtnOnClick(GameObject go)
    {
        // 播放打开音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);

        // Only cleared campaigns are blocked at zero challenges; uncleared ones go ahead whatever
        // the count.
        if (!_curMonsterHunt.First && _challengeNum <= 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77069));
            return;
        }

        // 弹出强制战力提示
        if (_selfForce < _curMonsterHunt.HunterCampaign.NeedPower)
        {
            // 判断是否有存储key
            string forceCheckBoxKey = Player.LocalShowPlayerID().ToString() + "MonsterHuntForceCheckBox";
            long nowTime = ViTimerInstance.SeverTime;
            DateTime now = ViTickCount.Date(nowTime);
            // 计算当前时间到次日凌晨3点的时长
            long endTime = ViTickCount.GetCount(27, 0, 0) - ViTickCount.GetCount(now.Hour, now.Minute, now.Second);
            // The stored string is a server time until which the prompt is skipped; a missing or
            // past value shows it.
            if (!PlayerPrefs.HasKey(forceCheckBoxKey) || Convert.ToInt64(PlayerPrefs.GetString(forceCheckBoxKey)) < nowTime)
            {
                // Confirming opens the formation; the last delegate stores the skip time of now
                // plus endTime.
                UICommon.ShowMessageBox(_GetTextName(77101), delegate
                {
                    _OpenFormation();
                }, null, false, UIMessageBoxMng.ItemType.TYPE_CHOOSE, true, () =>
                {
                    PlayerPrefs.SetString(forceCheckBoxKey, (nowTime + endTime).ToString());
                });
                // Returns so the formation opens only through the box's confirm path.
                return;
            }
        }

        _OpenFormation();
    }

    // 打开编队
    private void _OpenFormation()
    {
        // Puts the formation window into hunt mode before switching to it.
        AllWndInstance.Instance.FormationWndInstance.SetMonsterHuntData();
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }

    // 帮助按钮监听
    private void _HelpBtnOnClick(GameObject go)
    {
        // 播放点击音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click);

        // Turns literal backslash-n pairs in the rule text into real line breaks.
        UIRuleDescriptionWnd.OpenWnd(_GetTextName(77073), _GetTextName(90100010).Replace("\\n", "\n"), Controller);
    }

    // 信息按钮监听
    private void _InfoBtnOnClick(GameObject go)
    {
        // 播放点击音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click);
        infoPanel.SetActive(true);
        infoPanel.transform.Find("Title/Label").GetComponent<UILabel>().text = _curBossName;
        // Title children take consecutive text ids starting at 77074; labels[1] is later moved
        // below the skill lines.
        List<GameObject> labels = UnityAssisstant.GetChildren(infoPanel.transform.Find("ContentPanel").gameObject, "Title");
        for (int i = 0; i < labels.Count; i++)
        {
            labels[i].GetComponent<UILabel>().text = _GetTextName(77074 + i);
        }
        // Hides every pooled label first, so lines from a boss with more entries do not linger.
        for (int i = 0; i < _infoContents.Count; i++)
        {
            _infoContents[i].gameObject.SetActive(false);
        }
        // BossSkill holds two comma-separated text ids: the first text's '|' pieces set the line
        // count, the second's pieces give each line.
        string[] bossSkill = _curMonsterHunt.HunterCampaign.BossSkill.Split(',');
        string[] contentIdStrs = _GetTextName(Convert.ToInt32(bossSkill[0])).Split('|');
        string[] contentStrs = _GetTextName(Convert.ToInt32(bossSkill[1])).Split('|');
        GameObject content = infoPanel.transform.Find("ContentPanel/Content").gameObject;
        float deltaY = content.transform.localPosition.y;
        for (int i = 0; i < contentIdStrs.Length; i++)
        {
            if (i >= _infoContents.Count)
            {
                // The pool grows by cloning the template, which places the clone at the template's
                // position.
                GameObject newContent = GameObject.Instantiate(content);
                newContent.transform.parent = content.transform.parent;
                newContent.transform.localRotation = content.transform.localRotation;
                newContent.transform.localScale = content.transform.localScale;
                newContent.transform.localPosition = content.transform.localPosition;
                _infoContents.Add(newContent.GetComponent<UILabel>());
            }
            _infoContents[i].text = contentStrs[i];
            _infoContents[i].gameObject.SetActive(true);
            // The first line keeps its position; each later line goes to the running deltaY.
            if (i != 0)
            {
                _infoContents[i].transform.localPosition = new Vector3(_infoContents[i].transform.localPosition.x, deltaY, 0);
            }
            // Steps down 30 plus any height beyond one line: height 60 with fontSize 24 moves 66.
            deltaY -= 30 + _infoContents[i].height - _infoContents[i].fontSize;
        }
        deltaY -= 10;
        labels[1].transform.localPosition = new Vector3(labels[1].transform.localPosition.x, deltaY, 0);
        deltaY -= 34;
        string[] bossWeakness = _curMonsterHunt.HunterCampaign.BossWeakness.Split(',');
        string[] weaknessIdStrs = _GetTextName(Convert.ToInt32(bossWeakness[0])).Split('|');
        string[] weaknessStrs = _GetTextName(Convert.ToInt32(bossWeakness[1])).Split('|');
        // Weakness lines continue in the same pool right after the skill lines, each positioned
        // explicitly.
        for (int i = contentIdStrs.Length; i < contentIdStrs.Length + weaknessIdStrs.Length; i++)
        {
            if (i >= _infoContents.Count)
            {
                GameObject newContent = GameObject.Instantiate(content);
                newContent.transform.parent = content.transform.parent;
                newContent.transform.localRotation = content.transform.localRotation;
                newContent.transform.localScale = content.transform.localScale;
                newContent.transform.localPosition = content.transform.localPosition;
                _infoContents.Add(newContent.GetComponent<UILabel>());
            }
            _infoContents[i].text = weaknessStrs[i - contentIdStrs.Length];
            _infoContents[i].gameObject.SetActive(true);
            _infoContents[i].transform.localPosition = new Vector3(_infoContents[i].transform.localPosition.x, deltaY, 0);
            deltaY -= 30 + _infoContents[i].height - _infoContents[i].fontSize;
        }
    }

    // 信息面板关闭
    private void _InfoPanelCloseBtnOnClick(GameObject go)
    {
        // 播放点击滚轮关闭
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close);

        infoPanel.SetActive(false);
    }

    // 扫荡按钮监听
    private void _SaoDangBtnOnClick(GameObject go)
    {
        // 播放打开音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);

        // A notice appears if no stage is finished yet; another appears if sweeping is not
        // allowed. Only then is the sweep request sent.
        if (!UIDataMgr.Ins.MonsterHuntData.HaveFinishedGate)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77070));
            return;
        }

        if (!UIDataMgr.Ins.MonsterHuntData.CanSaoDang)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77069));
            return;
        }

        PlayerClientCellInvoker.HunterSweep(Player.LocalPlayer, 0);
    }

    // 设置宝箱的
    private bool _SetHunterBoxReward()
    {
        bool _hunterBoxLastOne = false;
        // The next box is the claimed count plus one; if the table has no such key, every box is
        // claimed, so the last one is used and true is returned. E.g. 3 claimed with keys 1 to 3
        // gives box 3 and true.
        _hunterBoxReward = Player.LocalPlayer.Property.HunterBoxReward.Value + 1;
        if (!UIDataMgr.Ins.MonsterHuntData.HuntRewardDatas.ContainsKey(_hunterBoxReward))
        {
            _hunterBoxLastOne = true;
            _hunterBoxReward--;
        }
        // The required gate count comes from the chosen box, so after all claims it is the last
        // box's requirement.
        _needGateNum = UIDataMgr.Ins.MonsterHuntData.HuntRewardDatas[_hunterBoxReward].GateNum;
        return _hunterBoxLastOne;
    }

    // 领取宝箱监听
    private void _TreasureBoxBtnOnClick(GameObject go)
    {
        // 播放点击滚轮选中音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click);
        
        // Items of the current box's reward, used for the preview window.
        Item[] data = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Find(delegate(RewardData rewardDataList)
        {
            return rewardDataList.ID == UIDataMgr.Ins.MonsterHuntData.HuntRewardDatas[_hunterBoxReward].Reward;
        }).Items.ToArray();
        bool canGetTreasure = _curGateNum >= _needGateNum;
        bool noTreasureCanGet = !UIDataMgr.Ins.MonsterHuntData.HuntRewardDatas.ContainsKey(Player.LocalPlayer.Property.HunterBoxReward.Value + 1);
        // Claims only with enough finished gates and an unclaimed box left; otherwise the preview
        // opens with both flags.
        if (canGetTreasure && !noTreasureCanGet)
        {
            UIDataMgr.Ins.MonsterHuntData.DoGetHunterReward();
            PlayerClientCellInvoker.HunterBoxReward(Player.LocalPlayer);
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GetStoryTreasureBox);
            AllWndInstance.Instance.GetStoryTreasureBoxWndInstance.Comp.SetData(data, canGetTreasure, noTreasureCanGet);
        }
    }

    // 设置表现
    public void SetTreasureBoxOpen()
    {
        // 设置奖励领取
        bool _hunterBoxLastOne = _SetHunterBoxReward();
        // 设置表现
        UISprite treasureBoxBg = treasureBoxBtn.transform.Find("Background").GetComponent<UISprite>();
        // Three looks: enough gates with all boxes claimed, enough gates with a box to claim, or
        // not enough gates.
        if (_curGateNum >= _needGateNum)
        {
            if (_hunterBoxLastOne)
            {
                treasureBoxBg.spriteName = "YiLingQu";
            }
            else
            {
                treasureBoxBg.spriteName = "KeLingQu";
            }
        }
        else
        {
            treasureBoxBg.spriteName = "WeiDaChen";
        }
        treasureBoxBg.MakePixelPerfect();
        // The star effect shows only in the claimable state.
        treasureBoxBtn.transform.Find("Effect_UI_baoxiangstar").gameObject.SetActive(treasureBoxBg.spriteName == "KeLingQu");
        // Shows finished/needed, e.g. 3/5, with the count red while short and green once reached.
        gateNum.text = UICommon.LightBrownStr + _GetTextName(77067) + "[-]" +
                                (_curGateNum < _needGateNum ? UICommon.RedStr : UICommon.GreenStr) + _curGateNum.ToString() + "[-]" + UICommon.LightBrownStr + "/" + _needGateNum.ToString() + "[-]";
    }
}
