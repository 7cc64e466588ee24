/*
 * Runs a multi-view screen for an element battle activity: a main hub, a battle view with a 3D
 * boss model, a task list and a round-ranking treasure view, plus rank and score-reward overlays
 * on top of the hub. AddReference collects the child rows and loads the top title, then calls Init
 * if the activity detail is already cached and asks the server for it if not. AddEventListener
 * wires the clicks and attaches handlers to the local player's property lists, so server pushes
 * refresh whichever view is open. The state that ties it together is _curSceneType: _SetCurScene
 * switches the root objects and schedules the matching fill method, and the once-a-second
 * _SetCountDown reads the same field. Rank and treasure lists arrive later through the public
 * SetRank and SetTreasure, in reply to GetElementRank requests sent with codes 104, 105 and 106.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A sub-panel component whose Show and Hide only defer to the base class; the lifecycle work
/// happens in AddReference, AddEventListener and RemoveEventListener.
/// </summary>
public class UIMasterElementComponent : BaseSubPanelComp
{
    public UITexture bg;

    public GameObject helpBtn;
    public GameObject scoreRewardBtn;

    public GameObject main;
    public GameObject mainRankBtn;
    public GameObject mainBattleBtn;
    public UITexture mainBattleTexture;
    public UISprite mainBattleSign;
    public UILabel mainBattleTime;
    public UILabel mainBattleName;
    public UISprite mainBattleElement;
    public UILabel mainBattleInfo;
    public UISprite mainBattleIcon;
    public GameObject mainTaskBtn;
    public UILabel mainTaskName;
    public UILabel mainTaskInfo;
    public GameObject mainTreasureBtn;
    public UILabel mainTreasureName;
    public UILabel mainTreasureInfo;
    public UILabel mainInfo;

    public GameObject battle;
    public GameObject battleBossRoot;
    public UILabel battleName;
    public UISprite battleElement;
    public UISprite battleTopScoreIcon;
    public UILabel battleTopScoreValue;
    public UILabel battleCost;
    public UISprite battleCostIcon;
    public UILabel battleCostValue;
    public UILabel battleInfo;
    public GameObject battleGoBtn;
    public GameObject battleSaoDangBtn;

    public GameObject task;
    public UILabel taskInfo;
    public GameObject taskRefreshBtn;
    public UISprite taskRefreshCost;
    public UILabel taskRefreshCostValue;
    
    public GameObject treasure;
    public UILabel treasureInfo;
    public UILabel treasureTime;
    public UILabel treasureScore;

    public GameObject rank;
    public UIDragPanelOptimise rankPanel;
    public GameObject rankDailyTabbedBtn;
    public GameObject rankKillNumTabbedBtn;
    public UILabel rankTime;
    public UILabel rankInfo;
    public UILabel rankTip;
    public GameObject rankBackBtn;
    public GameObject rankShader;

    public GameObject treasurePanel;
    public GameObject treasurePanelBackBtn;
    public GameObject treasurePanelShader;

    public GameObject scoreReward;
    public UIDragPanelOptimise scoreRewardPanel;
    public UILabel scoreLab;
    public GameObject scoreRewardBackBtn;
    public GameObject scoreRewardShader;

    public GameObject effectHuo;
    public GameObject effectShui;
    public GameObject effectFeng;
    public GameObject effectHuoArea;
    public GameObject effectShuiArea;
    public GameObject effectFengArea;

    /// <summary>
    /// Top bar loaded in AddReference. Its back button routes to _BackBtnOnClick, which returns to
    /// the hub before it leaves the window.
    /// </summary>
    UITopTitleComp _title;

    /// <summary>
    /// Which view is active. Type_Main is the enum's default value, so a new instance starts on the
    /// hub unless Init switches it to the battle view.
    /// </summary>
    enum SceneType
    {
        Type_Main,
        Type_Battle,
        Type_Task,
        Type_Treasure,
    }

    /// <summary>
    /// Child rows gathered once in AddReference. A row's position in these lists is used as an
    /// index into the task keys and into the treasure rank list.
    /// </summary>
    List<GameObject> _tasks;
    List<GameObject> _treasures;

    /// <summary>
    /// Detail snapshot copied from UIMasterData in Init. The scene fill and reward methods all read
    /// it, so they must not run before Init.
    /// </summary>
    ElementBattleDetail _data;
    HeroStruct.ElementTypeEnum _curElementType;
    SceneType _curSceneType;
    ElementBattleTypeData _curElementBattleTypeData;

    /// <summary>
    /// Refreshed by _OnControlListCallBack. Init calls that handler directly, so both properties
    /// are set before any fill method reads UseCount, BuyCount or Time.
    /// </summary>
    ControlProperty _costControlProperty;
    ControlProperty _taskControlProperty;

    int _curBossId;
    /// <summary>
    /// The boss model and its FSM object now on screen. _CreateBossModel destroys both before it
    /// loads new ones, so at most one pair exists at a time.
    /// </summary>
    GameObject _curBossModel;
    GameObject _fsmGo;

    /// <summary>
    /// Makes the title slide-in animation play only on the first AddReference of this instance.
    /// </summary>
    bool _once = true;

    /// <summary>
    /// Each callback handle is attached in AddEventListener and ended in RemoveEventListener.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _ControlListCallback = new ViAsynCallback<ViReceiveDataNode, object>();    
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
        // Must run before AddEventListener, which loops over these lists to hook up each row's
        // buttons.
        _tasks = UnityAssisstant.GetChildren(task, "Task");
        _treasures = UnityAssisstant.GetChildren(treasure, "Treasure");
        UICommon.SetLabEffectByType(taskRefreshCostValue, LabType.ZuanShi);

        // The time labels stay hidden until _SetCountDown fills the one that belongs to the
        // current view.
        mainBattleTime.gameObject.SetActive(false);
        taskInfo.gameObject.SetActive(false);
        treasureTime.gameObject.SetActive(false);

        // Only the formatted value of ConstValue.ElementSunShineReward goes into the treasure info
        // text; the label is not touched again later.
        treasureInfo.text = string.Format(_GetTextName(90700330), ConstValue.ElementSunShineReward.Value);

        _title = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold_Element, "YuanSuZhengBaZi", _BackBtnOnClick).GetComponent<UITopTitleComp>();
        if (_once)
        {
            _once = false;
            _title.ShowTitleMove(0.5f, 0.1f);
        }

        // A detail equal to a default-constructed ElementBattleDetail is treated as not yet
        // received, so activity info is requested from the server. Otherwise the cached detail
        // goes straight into Init.
        if (UIDataMgr.Ins.UIMasterData.ElementBattleDetail.Equals(new ElementBattleDetail()))
        {
            PlayerClientCellInvoker.GetOperateActivityInfo(Player.LocalPlayer, UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.Index);
        }
        else
        {
            Init();
        }

        // Starts at once with no delay and repeats every second until the component is disabled or
        // the invoke is cancelled.
        InvokeRepeating("_SetCountDown", 0, 1);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Every handler below is assigned with "=", not "+=", so calling this again replaces the
        // handlers instead of stacking them.
        UIEventListener.Get(helpBtn).onClick = _HelpBtnOnClick;
        UIEventListener.Get(mainRankBtn).onClick = _RankBtnOnClick;
        UIEventListener.Get(rankDailyTabbedBtn).onClick = _RankTabbedBtnOnClick;
        UIEventListener.Get(rankKillNumTabbedBtn).onClick = _RankTabbedBtnOnClick;
        UIEventListener.Get(rankBackBtn).onClick = _RankCloseOnClick;
        UIEventListener.Get(rankShader).onClick = _RankCloseOnClick;
        UIEventListener.Get(mainBattleBtn).onClick = _MainBattleBtnOnClick;
        UIEventListener.Get(mainTaskBtn).onClick = _MainTaskBtnOnClick;
        UIEventListener.Get(mainTreasureBtn).onClick = _MainTreasureBtnOnClick;
        UIEventListener.Get(battleBossRoot).onClick = _BossRootOnClick;
        UIEventListener.Get(battleGoBtn).onClick = _BattleGoBtnOnClick;
        UIEventListener.Get(battleSaoDangBtn).onClick = _BattleSaoDangBtnOnClick;
        for (int i = 0; i < _tasks.Count; i++)
        {
            // All task rows share one handler, which finds the row index from the clicked button's
            // parent.
            UIEventListener.Get(_tasks[i].transform.Find("Btn").gameObject).onClick = _TaskBtnOnClick;
        }
        UIEventListener.Get(taskRefreshBtn).onClick = _TaskRefreshBtnOnClick;
        for (int i = 0; i < _treasures.Count; i++)
        {
            UIEventListener.Get(_treasures[i].transform.Find("Btn").gameObject).onClick = _TreasureBtnOnClick;
            // Each treasure row has two targets: its "Btn" child opens a player check, and a click
            // on the row itself opens the reward box panel.
            UIEventListener.Get(_treasures[i]).onClick = _TreasureBoxOnClick;
        }
        UIEventListener.Get(treasurePanelBackBtn).onClick = _TreasurePanelCloseOnClick;
        UIEventListener.Get(treasurePanelShader).onClick = _TreasurePanelCloseOnClick;
        UIEventListener.Get(scoreRewardBtn).onClick = _ScoreRewardBtnOnClick;
        UIEventListener.Get(scoreRewardBackBtn).onClick = _ScoreRewardCloseOnClick;
        UIEventListener.Get(scoreRewardShader).onClick = _ScoreRewardCloseOnClick;

        // These attachments let server-side changes to controls, tasks, rank values and reward
        // flags update the open view without any polling.
        Player.LocalPlayer.Property.ControlList.CallbackList.Attach(_ControlListCallback, _OnControlListCallBack);
        Player.LocalPlayer.Property.ElementTaskList.CallbackList.Attach(_ElementTaskListCallback, _OnElementTaskListCallBack);
        Player.LocalPlayer.Property.ActivityRankValue.CallbackList.Attach(_ActivityRankValueCallback, _OnActivityRankValueCallBack);
        Player.LocalPlayer.Property.RewardFlagList.CallbackList.Attach(_RewardFlagListCallback, _OnRewardFlagListCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ControlListCallback.End();
        _ElementTaskListCallback.End();
        _ActivityRankValueCallback.End();
        _RewardFlagListCallback.End();
    }

    /// <summary>
    /// Looks up the cost and task control entries again and shows the cost use count. Init calls it
    /// with zero and nulls only to fill these fields for the first time.
    /// </summary>
    void _OnControlListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _costControlProperty = Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ELEMENT_SCORE);
        _taskControlProperty = Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ELEMENT_TASK);
        battleCostValue.text = _costControlProperty.UseCount.ToString();
    }

    /// <summary>
    /// Views other than the hub and the task view ignore task list changes. The task view also
    /// rebuilds its rows, which is how it first appears after an expiry-triggered refresh request.
    /// </summary>
    void _OnElementTaskListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (_curSceneType == SceneType.Type_Main)
        {
            _SetMainTaskInfo();
        }
        else if (_curSceneType == SceneType.Type_Task)
        {
            _SetMainTaskInfo();
            _SetTaskScene();
        }
    }

    /// <summary>
    /// Only the view showing the changed value updates: the battle view shows the kill-count rank
    /// value, and the treasure view shows the round rank value.
    /// </summary>
    void _OnActivityRankValueCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (_curSceneType == SceneType.Type_Battle)
        {
            battleTopScoreValue.text = Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ELEMENT_KILLNUM).ToString();
            _title = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold_Element, "YuanSuZhengBaZi", _BackBtnOnClick).GetComponent<UITopTitleComp>();
        }
        else if (_curSceneType == SceneType.Type_Treasure)
        {
            treasureScore.text = string.Format("{0}{1}[-]", UICommon.BrownStr, (string.Format(_GetTextName(90700320), string.Format("{0}{1}[-]", UICommon.LightBrownStr, Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ELEMENT_ROUND)))));
        }
    }

    private ViAsynCallback<ViReceiveDataNode, object> _ElementTaskListCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _ActivityRankValueCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _RewardFlagListCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Rebuilds the score-reward list so rows just claimed switch to their claimed state, then
    /// updates the corner mark.
    /// </summary>
    void _OnRewardFlagListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        scoreRewardPanel.Begin(_data.ScoreReweardList, OnDataCallBack);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eElementScoreReward);
    }

    /// <summary>
    /// From the hub, the parent controller's Back leaves the window. From the battle, task or
    /// treasure view it returns to the hub, and _SetCurScene hides the other roots.
    /// </summary>
    void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        switch (_curSceneType)
        {
            case SceneType.Type_Main:
                _GetController().GetParent().Back();
                break;

            case SceneType.Type_Battle:
            case SceneType.Type_Task:
            case SceneType.Type_Treasure:
                _curSceneType = SceneType.Type_Main;
                _SetCurScene();
                break;
        }
    }

    void _HelpBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        // The help text holds literal backslash-n pairs, which are turned into real line breaks
        // before display.
        UIRuleDescriptionWnd.OpenWnd(_GetTextName(77073), _GetTextName(90700470).Replace("\\n", "\n"), Controller);
    }

    /// <summary>
    /// The first time the overlay opens, the daily rank is requested. Later openings keep whichever
    /// tab was last chosen, because _curRankType keeps its value between openings.
    /// </summary>
    void _RankBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        rank.SetActive(true);
        if (_curRankType == RankType.RANK_NONE)
        {
            _SetRankInfo(RankType.RANK_ELEMENT_DAILY);
        }
        main.SetActive(false);
    }

    void _RankCloseOnClick(GameObject go)
    {
        rank.SetActive(false);
        main.SetActive(true);
    }

    /// <summary>
    /// A GameObject that matches neither tab leaves the type at RANK_NONE, and _SetRankInfo then
    /// sets that type without sending a request.
    /// </summary>
    void _RankTabbedBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        RankType type = RankType.RANK_NONE;
        if (go == rankDailyTabbedBtn)
        {
            type = RankType.RANK_ELEMENT_DAILY;
        }
        if (go == rankKillNumTabbedBtn)
        {
            type = RankType.RANK_ELEMENT_KILLNUM;
        }
        _SetRankInfo(type);
    }

    /// <summary>
    /// The label shows the player's daily rank value. The list is rebuilt from ScoreReweardList and
    /// scrolled to the top each time the overlay opens.
    /// </summary>
    void _ScoreRewardBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        scoreReward.SetActive(true);
        scoreLab.text = string.Format(_GetTextName(90700610), Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ELEMENT_DAILY));
        scoreRewardPanel.Begin(_data.ScoreReweardList, OnDataCallBack);
        scoreRewardPanel.ForceScroll(0);
        main.SetActive(false);
    }

    void _ScoreRewardCloseOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        scoreReward.SetActive(false);
        main.SetActive(true);
    }

    void _ScoreRewardGetBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The row's parent name must contain an index after its first underscore, for example
        // "Item_2" gives 2. That entry's Rank is sent as an sbyte, the same value OnDataCallBack
        // uses as the claimed-flag bit.
        PlayerClientCellInvoker.GainElementScoreReward(Player.LocalPlayer, (sbyte)_data.ScoreReweardList[Convert.ToInt32(go.transform.parent.name.Split('_')[1])].Rank);
    }

    void _MainBattleBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        _curSceneType = SceneType.Type_Battle;
        _SetCurScene();        
    }

    void _MainTaskBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        _curSceneType = SceneType.Type_Task;
        _SetCurScene();
    }

    void _MainTreasureBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        _curSceneType = SceneType.Type_Treasure;
        _SetCurScene();
    }

    /// <summary>
    /// The Go button runs three checks in order. If TryBuyElementBattleUseCount returns true, the
    /// handler stops. If the player has no heroes of this element, a notice is shown. Otherwise the
    /// formation window is set up for this mode and opened as a child.
    /// </summary>
    void _BattleGoBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (UIDataMgr.Ins.UIMasterData.TryBuyElementBattleUseCount(_costControlProperty.UseCount))
        {
            return;
        }
        if (LocalPlayerControler.Instance.TryGetListByElement(_data.Element).Count == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(90700490), UICommon.GetElementStr(_data.Element)));
            return;
        }
        AllWndInstance.Instance.FormationWndInstance.SetMasterElementData();
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }

    /// <summary>
    /// Runs the same use-count check as the Go button. It then opens the SaoDang window with a
    /// title picked by element, sets it to one run of Type_Element, and triggers its button handler
    /// right away with a null sender.
    /// </summary>
    void _BattleSaoDangBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (UIDataMgr.Ins.UIMasterData.TryBuyElementBattleUseCount(_costControlProperty.UseCount))
        {
            return;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SaoDang);
        // Element values other than the three listed leave the SaoDang window's title unchanged.
        switch (_curElementType)
        {
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WATER:
                AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(_GetTextName(90700250));
                break;
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_FIRE:
                AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(_GetTextName(90700240));
                break;
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WIND:
                AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(_GetTextName(90700260));
                break;
        }
        AllWndInstance.Instance.SaoDangWndInstance.Comp.SetSaoDangInfo(1, SaoDangType.Type_Element, 0);
        AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangShiBtnOnClick(null);
    }

    void _TaskBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The key order of the dictionary here is the same order _SetTaskScene uses, so row i
        // always stands for key i.
        List<ViStreamInt32> taskID = new List<ViStreamInt32>(Player.LocalPlayer.Property.ElementTaskList.Array.Keys);
        int index = _tasks.IndexOf(go.transform.parent.gameObject);
        var item = Player.LocalPlayer.Property.ElementTaskList.Array[taskID[index]];
        // RewardState 0 sends an accept request and 2 sends a reward claim. States 1 and 3 do
        // nothing here, which matches _SetTaskScene hiding the button in those states.
        switch (item.Property.RewardState.Value)
        {
            case 0:
                PlayerClientCellInvoker.AcceptElementTask(Player.LocalPlayer, taskID[index].Value);
                break;
            case 1:
                break;
            case 2:
                PlayerClientCellInvoker.GainElementTask(Player.LocalPlayer, taskID[index].Value);
                break;
            case 3:
                break;
        }
    }

    /// <summary>
    /// Both are recomputed by _SetMainTaskInfo: _lastTaskCount counts tasks in states 0 to 2, and
    /// _unGetTaskCount counts tasks in state 0.
    /// </summary>
    int _lastTaskCount;
    int _unGetTaskCount;

    void _TaskRefreshBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // A manual refresh is allowed only while at least one task is still in state 0. The
        // request sends 1, while the automatic refresh on expiry sends 0.
        if (_unGetTaskCount == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(90700680));
            return;
        }
        PlayerClientCellInvoker.RefreshElementTask(Player.LocalPlayer, 1);
    }

    /// <summary>
    /// Round-rank list from SetTreasure. It stays null until the server answers the request sent
    /// with code 106.
    /// </summary>
    List<PlayerRank> _rankList3;

    void _TreasureBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        int index = _treasures.IndexOf(go.transform.parent.gameObject);
        // Guards against a click before the list arrives, and against rows that have no ranked
        // player.
        if (_rankList3 == null || index < 0 || index >= _rankList3.Count)
        {
            return;
        }
        _PlayerCheck(_rankList3[index].Info);
    }

    /// <summary>
    /// Opens the reward box for the clicked row. The title text id is 80163 plus the row index, and
    /// the rewards come from RoundReward at the same index.
    /// </summary>
    void _TreasureBoxOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        treasurePanel.SetActive(true);

        int index = _treasures.IndexOf(go);
        treasurePanel.transform.Find("Title/Label").GetComponent<UILabel>().text = _GetTextName(80163 + index);

        var reawrd = _data.RoundReward[index];
        List<GameObject> items = UnityAssisstant.GetChildren(treasurePanel, "P_UIRoleItemIcon");
        // Runs up to the larger of the existing icon count and the reward count. Every existing
        // icon is hidden first, the icon in the same slot is reused for a reward, and slots beyond
        // the existing icons get new objects.
        for (int i = 0; i < Math.Max(items.Count, reawrd.RewardList.Count); i++)
        {
            if (i < items.Count)
            {
                items[i].SetActive(false);
            }
            if (i < reawrd.RewardList.Count)
            {
                var item = reawrd.RewardList[i];
                // Centres the icons in 140-unit steps at y 40. With three rewards the x values are
                // -140, 0 and 140, and a single reward sits at 0.
                var itemObj = UIItemTempleteFactory.CreateItemTemplete(item, Vector3.one * 0.8f, Vector3.zero + new Vector3(-70 * (reawrd.RewardList.Count - 1) + i * 140, 40, 0), treasurePanel.transform, 0, 0, true, string.Empty, string.Empty, string.Empty, item.ItemCount.ToString(), i < items.Count ? items[i] : null);
                itemObj.SetActive(true);
                UIEventListener.Get(itemObj).onClick = _ItemInfoOnClick;
            }
        }
    }

    void _TreasurePanelCloseOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        treasurePanel.SetActive(false);
    }
    /// <summary>
    /// Loads the detail and the element's type data, maps the stored element integer to the enum
    /// (other values keep the previous element), reads the control properties, then shows a view.
    /// </summary>
    public void Init()
    {
        _data = UIDataMgr.Ins.UIMasterData.ElementBattleDetail;
        _curElementBattleTypeData = ViSealedXMLHashDB<ElementBattleTypeData, ElementBattleTypeDataCollect>.Data((int)_data.Element);
        switch (_data.Element)
        {
            case (int)HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WATER:
                _curElementType = HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WATER;
                break;
            case (int)HeroStruct.ElementTypeEnum.ELEMENT_TYPE_FIRE:
                _curElementType = HeroStruct.ElementTypeEnum.ELEMENT_TYPE_FIRE;
                break;
            case (int)HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WIND:
                _curElementType = HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WIND;
                break;
        }
        // Must come before _SetCurScene, because the scene fills read _costControlProperty and the
        // task branch reads _taskControlProperty.Time.
        _OnControlListCallBack(0, null, null);
        // When this window is the page opened by PageTurnMgr, the battle view is shown instead of
        // the hub.
        if (PageTurnMgr.OpenedPage == WndModuleDefine.WNDMODULE.WND_MasterElementWnd)
        {
            _curSceneType = SceneType.Type_Battle;
        }
        _SetCurScene();
    }

    /// <summary>
    /// The hub and battle roots follow _curSceneType. The task and treasure roots are always hidden
    /// here and are shown only by their fill methods once data is present. The background is reset
    /// to the default, and _SetBattleScene later replaces it per element.
    /// </summary>
    void _SetCurScene()
    {
        main.SetActive(_curSceneType == SceneType.Type_Main);
        battle.SetActive(_curSceneType == SceneType.Type_Battle);
        task.SetActive(false);
        treasure.SetActive(false);
        bg.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("ElementBg"), ResType.T_UIDynamicTexture);

        switch (_curSceneType)
        {
            case SceneType.Type_Main:
                // Invoke with zero delay defers the fill to a later update instead of running it
                // inside this call.
                Invoke("_SetMainScene", 0);
                break;
            case SceneType.Type_Battle:
                Invoke("_SetBattleScene", 0);
                break;
            case SceneType.Type_Task:
                // If the task period has already passed on the server clock, a refresh with 0 is
                // requested, and the view is drawn when the task list callback fires. Otherwise
                // the view is drawn from the current list.
                if (ViTimerInstance.SeverTime > _taskControlProperty.Time)
                {
                    PlayerClientCellInvoker.RefreshElementTask(Player.LocalPlayer, 0);
                }
                else
                {
                    Invoke("_SetTaskScene", 0);
                }
                break;
            case SceneType.Type_Treasure:
                // No local fill here: the treasure view is drawn when SetTreasure receives the
                // answer to this request.
                PlayerClientCellInvoker.GetElementRank(Player.LocalPlayer, 106);
                break;
        }
    }
    /// <summary>
    /// Sets the element art, the effect, the battle name, the use count, the task counter and the
    /// next-element notice on the hub.
    /// </summary>
    void _SetMainScene()
    {
        switch (_curElementType)
        {
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_FIRE:
                mainBattleTexture.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("Huo_SuLingEr"), ResType.T_UIDynamicTexture);
                mainBattleSign.spriteName = "HuoZhiJiTan";
                mainBattleElement.spriteName = "Huo";
                break;
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WATER:
                mainBattleTexture.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("Shui_XueTianHe"), ResType.T_UIDynamicTexture);
                mainBattleSign.spriteName = "ShuiZhiMiTelvarel";
                mainBattleElement.spriteName = "Shui";
                break;
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WIND:
                mainBattleTexture.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("Feng_ShenCangSheng"), ResType.T_UIDynamicTexture);
                mainBattleSign.spriteName = "FengZhiYiJi";
                mainBattleElement.spriteName = "Feng";
                break;
        }
        effectHuo.SetActive(_curElementType == HeroStruct.ElementTypeEnum.ELEMENT_TYPE_FIRE);
        effectShui.SetActive(_curElementType == HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WATER);
        effectFeng.SetActive(_curElementType == HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WIND);

        // Only LimitNumber values 2 and 4 pick a name, from TwoName or FourName. Any other value
        // leaves the label as it was.
        if (_data.LimitNumber == 2)
        {
            mainBattleName.text = _GetTextName(_curElementBattleTypeData.TwoName);
        }
        else if (_data.LimitNumber == 4)
        {
            mainBattleName.text = _GetTextName(_curElementBattleTypeData.FourName);
        }
        // Centres the icon and label as a pair around x 0. With a 100-wide label and a 40-wide
        // icon, the icon goes to -55 and the label to 25.
        mainBattleElement.transform.localPosition = new Vector3(-mainBattleName.width / 2 - 5, mainBattleElement.transform.localPosition.y, 0);
        mainBattleName.transform.localPosition = new Vector3(mainBattleElement.width / 2 + 5, mainBattleName.transform.localPosition.y, 0);

        mainBattleInfo.text = _costControlProperty.UseCount.ToString();
        mainBattleIcon.transform.localPosition = new Vector3(-mainBattleInfo.width / 2 - 5, mainBattleIcon.transform.localPosition.y, 0);
        mainBattleInfo.transform.localPosition = new Vector3(mainBattleIcon.width / 2 + 5, mainBattleInfo.transform.localPosition.y, 0);

        _SetMainTaskInfo();

        // A NextElement of 0 shows a fixed text. Otherwise NextNumber 2 or 4 picks the two- or
        // four-name of that element's type data, both colour-wrapped. Other NextNumber values
        // leave mainInfo unchanged.
        if (_data.NextElement != 0)
        {
            if (_data.NextNumber == 2)
            {
                mainInfo.text = string.Format(_GetTextName(90700650), _GetElementColorStr(_data.NextElement) + UICommon.GetElementStr(_data.NextElement) + _GetTextName(90700720) + "[-]", _GetElementColorStr(_data.NextElement) + _GetTextName(ViSealedXMLHashDB<ElementBattleTypeData, ElementBattleTypeDataCollect>.Data((int)_data.NextElement).TwoName) + "[-]");
            }
            else if (_data.NextNumber == 4)
            {
                mainInfo.text = string.Format(_GetTextName(90700650), _GetElementColorStr(_data.NextElement) + UICommon.GetElementStr(_data.NextElement) + _GetTextName(90700720) + "[-]", _GetElementColorStr(_data.NextElement) + _GetTextName(ViSealedXMLHashDB<ElementBattleTypeData, ElementBattleTypeDataCollect>.Data((int)_data.NextElement).FourName) + "[-]");
            }
        }
        else
        {
            mainInfo.text = _GetTextName(90700660);
        }
        // The backing sprite is kept 20 units wider than the text, whichever branch set it.
        mainInfo.transform.Find("Sprite").GetComponent<UISprite>().width = mainInfo.width + 20;
    }

    /// <summary>
    /// Counts tasks by RewardState over the current list and shows the count against a fixed 3. For
    /// example, states 0, 2 and 3 give an unclaimed count of 1 and a display of "2/3".
    /// </summary>
    void _SetMainTaskInfo()
    {
        _lastTaskCount = 0;
        _unGetTaskCount = 0;
        var taskList = new List<ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataEightDayProperty>>(Player.LocalPlayer.Property.ElementTaskList.Array.Values);
        for (int i = 0; i < taskList.Count; i++)
        {
            if (taskList[i].Property.RewardState == (sbyte)0)
            {
                _unGetTaskCount++;
            }
            if (taskList[i].Property.RewardState < 3)
            {
                _lastTaskCount++;
            }
        }
        mainTaskInfo.text = string.Format("{0}/{1}", _lastTaskCount, 3);
    }

    /// <summary>
    /// First checks the activity end time. Once it is reached, the window steps back and nothing
    /// else updates. Then only the label of the current view is filled, with hours and minutes; the
    /// seconds are computed but never shown.
    /// </summary>
    void _SetCountDown()
    {
        long severTime = ViTimerInstance.SeverTime;
        long leftTime = UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.FinishTime - severTime;
        if (leftTime <= 0)
        {            
            _GetController().GetParent().Back();
            return;
        }

        int h, m, s;

        if (_curSceneType == SceneType.Type_Main)
        {
            DateTime d1 = ViTickCount.Date(severTime);
            // On the hub, the countdown is to the next midnight of the server date, not to the
            // activity end. At server time 22:30:15 the remainder is 1:29:45, shown as "01:29";
            // the rank overlay's time label gets the same value.
            leftTime = ViTickCount.GetCount(24, 0, 0) - ViTickCount.GetCount(d1.Hour, d1.Minute, d1.Second);
            ViTickCount.GetTime(leftTime, out h, out m, out s);
            mainBattleTime.gameObject.SetActive(true);
            mainBattleTime.text = string.Format("{0}{1}[-]{2}{3}:{4}[-]", UICommon.BrownStr, _GetTextName(90700640), UICommon.LightBrownStr, _SetTimeStr(h), _SetTimeStr(m));
            mainBattleTime.transform.Find("Sprite").GetComponent<UISprite>().width = mainBattleTime.width + 20;
            rankTime.text = string.Format("{0}{1}[-]{2}{3}:{4}[-]", UICommon.BrownStr, _GetTextName(90700190), UICommon.LightBrownStr, _SetTimeStr(h), _SetTimeStr(m));
        }
        else if (_curSceneType == SceneType.Type_Task)
        {
            // In the task view, the countdown is to the task period's end time.
            leftTime = _taskControlProperty.Time - severTime;
            ViTickCount.GetTime(leftTime, out h, out m, out s);
            taskInfo.gameObject.SetActive(true);
            taskInfo.text = string.Format("{0}{1}  {2}[-]{3}{4}:{5}[-]", UICommon.BrownStr, _GetTextName(90700370), _GetTextName(90700380), UICommon.LightBrownStr, _SetTimeStr(h), _SetTimeStr(m));
            taskInfo.transform.Find("Sprite").GetComponent<UISprite>().width = taskInfo.width + 20;

            // While the server clock is past the task end, this asks for a refresh again on every
            // tick, until a control update moves _taskControlProperty.Time forward.
            if (ViTimerInstance.SeverTime > _taskControlProperty.Time)
            {
                PlayerClientCellInvoker.RefreshElementTask(Player.LocalPlayer, 0);
            }
        }
        else if (_curSceneType == SceneType.Type_Treasure)
        {
            // The treasure view reuses the time left until the activity ends, computed at the top
            // of the method.
            ViTickCount.GetTime(leftTime, out h, out m, out s);
            treasureTime.gameObject.SetActive(true);
            treasureTime.text = string.Format("{0}{1}[-]{2}{3}:{4}[-]", UICommon.BrownStr, _GetTextName(90700690), UICommon.LightBrownStr, _SetTimeStr(h), _SetTimeStr(m));
        }
    }

    /// <summary>
    /// Pads single-digit values with a leading zero for clock display, so 7 becomes "07" and 12
    /// stays "12".
    /// </summary>
    string _SetTimeStr(int i)
    {
        if (i < 10)
        {
            return "0" + i;
        }
        return i.ToString();
    }

    /// <summary>
    /// Fills the battle view for the current element: the sprite, the colour-wrapped name, the
    /// background and the FSM name. It then starts the boss model coroutine and lays out the score,
    /// the cost and the buttons.
    /// </summary>
    void _SetBattleScene()
    {
        string fsmName = string.Empty;
        // Element values other than the three listed keep the default background from _SetCurScene
        // and leave fsmName empty.
        switch (_curElementType)
        {
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WATER:
                battleElement.spriteName = "Shui";
                battleName.text = _GetElementColorStr((int)_curElementType) + _GetTextName(90700250) + "[-]";
                bg.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("BG_4"), ResType.T_UIDynamicTexture);
                fsmName = "Shui_UIShow";
                break;
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_FIRE:
                battleElement.spriteName = "Huo";
                battleName.text = _GetElementColorStr((int)_curElementType) + _GetTextName(90700240) + "[-]";
                bg.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("LinShouBg"), ResType.T_UIDynamicTexture);
                fsmName = "Huo_UIShow";
                break;
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WIND:
                battleElement.spriteName = "Feng";
                battleName.text = _GetElementColorStr((int)_curElementType) + _GetTextName(90700260) + "[-]";
                bg.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("BG_1"), ResType.T_UIDynamicTexture);
                fsmName = "Lei_UIShow";
                break;
        }
        effectHuoArea.SetActive(_curElementType == HeroStruct.ElementTypeEnum.ELEMENT_TYPE_FIRE);
        effectShuiArea.SetActive(_curElementType == HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WATER);
        effectFengArea.SetActive(_curElementType == HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WIND);
        StartCoroutine(_CreateBossModel(fsmName));
        battleElement.transform.localPosition = new Vector3(-battleName.width / 2 - 5, battleElement.transform.localPosition.y, 0);
        battleName.transform.localPosition = new Vector3(battleElement.width / 2 + 5, battleName.transform.localPosition.y, 0);
        
        int topScore = Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ELEMENT_KILLNUM);
        battleTopScoreValue.text = topScore.ToString();
        // Splits the icon and value around x 0 by half of each other's width, with no gap.
        battleTopScoreIcon.transform.localPosition = new Vector3(-battleTopScoreValue.width / 2, battleTopScoreIcon.transform.localPosition.y, 0);
        battleTopScoreValue.transform.localPosition = new Vector3(battleTopScoreIcon.width / 2, battleTopScoreValue.transform.localPosition.y, 0);

        battleCostValue.text = _costControlProperty.UseCount.ToString();
        // Unlike the centred pairs, cost, icon and value are laid out left to right, each placed
        // at the previous item's x plus its width.
        battleCostIcon.transform.localPosition = new Vector3(battleCost.transform.localPosition.x + battleCost.width, battleCostIcon.transform.localPosition.y, 0);
        battleCostValue.transform.localPosition = new Vector3(battleCostIcon.transform.localPosition.x + battleCostIcon.width, battleCostValue.transform.localPosition.y, 0);

        battleInfo.text = string.Format("{0}{1}[-]{2}{3}[-]", UICommon.BrownStr, _GetTextName(90700280), UICommon.LightBrownStr, _GetTextName(_data.SystemNote));

        // The SaoDang button appears only once the kill-count rank value is non-zero. The Go
        // button is centred when it is alone and moved to x -80 when both are shown.
        if (topScore == 0)
        {
            battleSaoDangBtn.SetActive(false);
            battleGoBtn.transform.localPosition = new Vector3(0, battleGoBtn.transform.localPosition.y, 0);
        }
        else
        {
            battleSaoDangBtn.SetActive(true);
            battleGoBtn.transform.localPosition = new Vector3(-80, battleGoBtn.transform.localPosition.y, 0);
        }
    }

    /// <summary>
    /// All work happens in the first step, before the single yield. It loads the model with the UI
    /// show resource type and falls back to the NPC type if that returns null. It places the model
    /// under the boss root on the NGUI layer, using table values divided by 100 for position and
    /// rotation (150 becomes 1.5) and the scale value as given.
    /// </summary>
    IEnumerator _CreateBossModel(string fsmName)
    {
        if (_curBossModel != null)
        {
            Destroy(_curBossModel);
        }
        if (_fsmGo != null)
        {
            Destroy(_fsmGo);
        }

        _curBossModel = ResourceMoudle.LoadGameObject(_curElementBattleTypeData.Monster, UICommon.QueryUIShowModeResType(_curElementBattleTypeData.Monster));
        if (_curBossModel == null)
        {
            _curBossModel = ResourceMoudle.LoadGameObject(_curElementBattleTypeData.Monster, ResType.T_NPC);
        }
        NGUITools.SetLayer(_curBossModel, LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI));
            _curBossModel.SetActive(true);
            _curBossModel.transform.SetParent(battleBossRoot.transform);
            _curBossModel.transform.localPosition = new Vector3(_curElementBattleTypeData.MonsterShow_X / 100f, _curElementBattleTypeData.MonsterShow_Y / 100f, _curElementBattleTypeData.MonsterShow_Z / 100f);
            _curBossModel.transform.localRotation = Quaternion.Euler(new Vector3(_curElementBattleTypeData.MonsterShow_RX / 100f, _curElementBattleTypeData.MonsterShow_RY / 100f, _curElementBattleTypeData.MonsterShow_RZ / 100f));
            _curBossModel.transform.localScale = Vector3.one * _curElementBattleTypeData.MonsterShow_Scale;

            // The FSM object is optional, and _BossRootOnClick checks that it exists before
            // forwarding clicks to it.
            _fsmGo = UICommon.LoadFsm(fsmName, _curBossModel);
            if (_fsmGo != null)
            {
                _fsmGo.SetActive(true);
            }

            UICommon.HideModelEffect(_curBossModel);

            // Matches the model's effect render queue to the parent UIPanel so the model draws in
            // order with the surrounding UI.
            UICommon.SetPrefabEffectRenderQueue(_curBossModel, transform.parent.GetComponent<UIPanel>());

            yield return 0;
    }

    /// <summary>
    /// Forwards a click on the boss area to the FSM only when both the model and the FSM exist.
    /// </summary>
    void _BossRootOnClick(GameObject go)
    {
        if (_fsmGo != null && _curBossModel != null)
        {
            UICommon.ClickUIPerfab(_fsmGo);
        }
    }

    /// <summary>
    /// Builds one row per task key; rows beyond the key count are hidden. It then sets the refresh
    /// cost from the cost table.
    /// </summary>
    void _SetTaskScene()
    {
        task.SetActive(true);

        List<ViStreamInt32> taskID = new List<ViStreamInt32>(Player.LocalPlayer.Property.ElementTaskList.Array.Keys);
        for (int i = 0; i < _tasks.Count; i++)
        {
            if (i < taskID.Count)
            {
                _tasks[i].SetActive(true);

                var taskData = ViSealedXMLHashDB<ElementTaskData, ElementTaskDataCollect>.Data((int)taskID[i]);

                _tasks[i].transform.Find("Image").GetComponent<UISprite>().spriteName = taskData.TaskImage;
                List<GameObject> grayStarGos = UnityAssisstant.GetChildren(_tasks[i], "Star");
                for (int j = 0; j < grayStarGos.Count; j++)
                {
                    if (j < taskData.TaskRank)
                    {
                        grayStarGos[j].SetActive(true);
                        // Centres the visible stars in 40-unit steps. A rank of 3 places them at
                        // -40, 0 and 40.
                        grayStarGos[j].transform.localPosition = new Vector3(-20 * (taskData.TaskRank - 1) + j * 40, grayStarGos[j].transform.localPosition.y, 0);
                    }
                    else
                    {
                        grayStarGos[j].SetActive(false);
                    }
                }

                // A TaskFinishNum of 0 means the note text is shown unformatted, with no target
                // count.
                if (taskData.TaskFinishNum != 0)
                {
                    _tasks[i].transform.Find("Info").GetComponent<UILabel>().text = string.Format(_GetTextName(taskData.TaskNote), taskData.TaskFinishNum);
                }
                else
                {
                    _tasks[i].transform.Find("Info").GetComponent<UILabel>().text = _GetTextName(taskData.TaskNote);
                }

                Transform Root = _tasks[i].transform.Find("Root");
                List<GameObject> Items = UnityAssisstant.GetChildren(Root.gameObject, "P_UIRoleItemIcon");
                // j holds the loop limit and k the index. Existing icons are reused in slot order,
                // and icons past the reward count are hidden.
                for (int j = Mathf.Max(taskData.TaskRewards.Count, Items.Count), k = 0; k < j; k++)
                {
                    if (k < taskData.TaskRewards.Count)
                    {
                        var item = UICommon.GetConsumeItems(taskData.TaskRewards[k].Item, taskData.TaskRewards[k].ItemType, taskData.TaskRewards[k].ItemNum, string.Empty);
                        // Reward icons are centred in 74-unit steps. Two rewards sit at -37 and
                        // 37.
                        var go = UIItemTempleteFactory.CreateItemTemplete(item, Vector3.one * 0.6f, new Vector3(-37 * (taskData.TaskRewards.Count - 1) + k * 74, 0, 0), Root, 0, 0, false, string.Empty, string.Empty, string.Empty, taskData.TaskRewards[k].ItemNum.ToString(), k < Items.Count ? Items[k] : null);
                        UIEventListener.Get(go).onClick = _ItemInfoOnClick;
                        if (k < Items.Count)
                        {
                            Items[k].SetActive(true);
                        }
                    }
                    else
                    {
                        if (k < Items.Count)
                        {
                            Items[k].SetActive(false);
                        }
                    }
                }

                GameObject btn = _tasks[i].transform.Find("Btn").gameObject;
                UISprite btnBack = btn.transform.Find("Background").GetComponent<UISprite>();
                UILabel btnInfo = btn.transform.Find("Label").GetComponent<UILabel>();

                GameObject get = _tasks[i].transform.Find("Get").gameObject;
                GameObject pBar = _tasks[i].transform.Find("ProgressBar").gameObject;

                var data = Player.LocalPlayer.Property.ElementTaskList.Array[taskID[i]];
                // Button states follow RewardState: 0 shows the accept button, 1 shows a progress
                // bar if there is a target count, 2 shows the claim button, and 3 shows the
                // claimed marker.
                switch (data.Property.RewardState.Value)
                {
                    case 0:
                        btn.SetActive(true);
                        btnBack.spriteName = "GotoAnNiu";
                        btnInfo.text = _GetTextName(90700350);
                        get.SetActive(false);
                        pBar.SetActive(false);
                        break;
                    case 1:
                        btn.SetActive(false);
                        get.SetActive(false);
                        if (taskData.TaskFinishNum != 0)
                        {
                            pBar.SetActive(true);
                            // The progress fraction is the server progress divided by the target.
                            // The division only runs when TaskFinishNum is non-zero, because the
                            // branch above checks it.
                            pBar.GetComponent<UIProgressBar>().value = (float)Player.LocalPlayer.Property.ElementTaskList.Array[taskID[i]].Property.Progress.Value / taskData.TaskFinishNum;
                            pBar.transform.Find("Value").GetComponent<UILabel>().text = string.Format("（{0}/{1}）", Player.LocalPlayer.Property.ElementTaskList.Array[taskID[i]].Property.Progress.Value, taskData.TaskFinishNum);
                        }
                        else
                        {
                            pBar.SetActive(false);
                        }
                        break;
                    case 2:
                        btn.SetActive(true);
                        btnBack.spriteName = "LingQuAnNiu";
                        btnInfo.text = _GetTextName(458);
                        get.SetActive(false);
                        pBar.SetActive(false);
                        break;
                    case 3:
                        btn.SetActive(false);
                        get.SetActive(true);
                        pBar.SetActive(false);
                        break;
                }
            }
            else
            {
                _tasks[i].SetActive(false);
            }
        }

        // Finds cost table entry ID 16 and picks the tier whose Num equals BuyCount + 1, capped at
        // the tier count. BuyCount 0 gives Num 1. BuyCount 10 with five tiers gives Num 5. If no
        // tier matches, the label keeps its old text.
        for (int i = 0; i < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; i++)
        {
            CostData item = ViSealedXMLDB<CostDatalist>.GetData(0).list[i];
            if (item.ID == 16)
            {
                int j = 0;
                if (_taskControlProperty.BuyCount + 1 > item.NumCostDatas.Count)
                {
                    j = item.NumCostDatas.Count;
                }
                else
                {
                    j = _taskControlProperty.BuyCount + 1;
                }
                for (int k = 0; k < item.NumCostDatas.Count; k++)
                {
                    if (item.NumCostDatas[k].Num == j)
                    {
                        taskRefreshCostValue.text = item.NumCostDatas[k].Cost.ToString();
                        break;
                    }
                }
                break;
            }
        }
        taskRefreshCost.transform.localPosition = new Vector3(-taskRefreshCostValue.width / 2, taskRefreshCost.transform.localPosition.y, 0);
        taskRefreshCostValue.transform.localPosition = new Vector3(taskRefreshCost.width / 2, taskRefreshCostValue.transform.localPosition.y, 0);
    }

    /// <summary>
    /// Opens the item detail window using the UIItemTempleteData component on the clicked icon.
    /// </summary>
    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData itemData = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(itemData, go.transform);
    }

    /// <summary>
    /// Always stores the list, so later row clicks can use it. The rows are drawn only while the
    /// treasure view is current.
    /// </summary>
    public void SetTreasure(List<PlayerRank> list)
    {
        _rankList3 = list;
        if (_curSceneType == SceneType.Type_Treasure)
        {
            _SetTreasureScene();
        }
    }


    /// <summary>
    /// Fills one row per ranked player, showing badge, name and value. Rows beyond the list hide
    /// their badges and info and show a placeholder name. The player's own round value is shown
    /// below.
    /// </summary>
    void _SetTreasureScene()
    {
        treasure.SetActive(true);
        for (int i = 0; i < _treasures.Count; i++)
        {
            var frontBadget = _treasures[i].transform.Find("BadgetFront").GetComponent<UISprite>();
            var backBadget = _treasures[i].transform.Find("BadgetBack").GetComponent<UISprite>();
            var name = _treasures[i].transform.Find("Name").GetComponent<UILabel>();
            var info = _treasures[i].transform.Find("Info").GetComponent<UILabel>();
            if (i < _rankList3.Count)
            {
                frontBadget.gameObject.SetActive(true);
                if (ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData((int)_rankList3[i].Info.EquipedBadget))
                {
                    BadgetData badget = ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.Data((int)_rankList3[i].Info.EquipedBadget);
                    // A badge image field must hold exactly two comma-separated sprite names,
                    // front then back. Any other count logs an error and leaves the sprites
                    // unchanged.
                    string[] badgetSprites = badget.Image.Split(',');
                    if (badgetSprites.Length == 2)
                    {
                        frontBadget.spriteName = badgetSprites[0];
                        frontBadget.MakePixelPerfect();
                        backBadget.gameObject.SetActive(true);
                        backBadget.spriteName = badgetSprites[1];
                        backBadget.MakePixelPerfect();
                    }
                    else
                    {
                        HayUtil.Debug.LogError("呼叫阿明，Image配错，ID：" + badget.ID);
                    }
                }
                else
                {
                    frontBadget.spriteName = "HuiZhangWeiYouZhuanTai";
                    frontBadget.MakePixelPerfect();
                    backBadget.gameObject.SetActive(true);
                    backBadget.spriteName = "XinXueYuan_Di";
                    backBadget.MakePixelPerfect();
                }
                name.text = _rankList3[i].Info.PlayerName;
                info.gameObject.SetActive(true);
                info.text = string.Format(_GetTextName(90700320), _rankList3[i].Value);
            }
            else
            {
                frontBadget.gameObject.SetActive(false);
                backBadget.gameObject.SetActive(false);
                name.text = _GetTextName(90340240);
                info.gameObject.SetActive(false);
            }
        }
        treasureScore.text = string.Format("{0}{1}[-]", UICommon.BrownStr, (string.Format(_GetTextName(90700320), string.Format("{0}{1}[-]", UICommon.LightBrownStr, Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ELEMENT_ROUND)))));
    }

    /// <summary>
    /// Does nothing for the local player. For others it copies the rank entry's fields, with casts,
    /// into a FriendBaseProperty and passes it to the player check window.
    /// </summary>
    void _PlayerCheck(PlayerBasePorperty player)
    {
        if (player.PlayerID == (long)Player.LocalPlayer.ID)
        {
            return;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerCheck);
        FriendBaseProperty baseProperty = new FriendBaseProperty();
        baseProperty.GuildName = player.GuildName;
        baseProperty.Info = default(GlobalPlayerBriefProperty);
        baseProperty.Info.Level = (uint)player.Level;
        baseProperty.Info.Name = player.PlayerName;
        baseProperty.Info.OffLineTime = player.OffLineTime;
        baseProperty.Info.PlayerID = (ulong)player.PlayerID;
        baseProperty.Info.Power = (uint)player.FightPower;
        baseProperty.Info.ServantTemplateID = (uint)player.ShowID;
        baseProperty.Info.VIP = (byte)player.VipLv;
        baseProperty.Info.EquipedBadget = player.EquipedBadget;
        AllWndInstance.Instance.PlayerCheckWndInstance.Comp.SetData(baseProperty, _GetController(), 301, 202);
    }

    /// <summary>
    /// _curRankType blocks repeat requests for the tab already shown. _curRankList is what the row
    /// callback reads. _rankList1 and _rankList2 keep the last daily and kill-count lists.
    /// </summary>
    RankType _curRankType = RankType.RANK_NONE;
    List<PlayerRank> _curRankList;
    List<PlayerRank> _rankList1;
    List<PlayerRank> _rankList2;
    /// <summary>
    /// Choosing the tab already shown does nothing, so a repeated click sends no new request.
    /// Otherwise the tip text is set and the matching rank is requested with code 104 or 105.
    /// </summary>
    void _SetRankInfo(RankType type)
    {
        if (_curRankType == type)
        {
            return;
        }
        _curRankType = type;
        switch (_curRankType)
        {
            case RankType.RANK_ELEMENT_DAILY:
                rankTip.text = _GetTextName(90700570);
                PlayerClientCellInvoker.GetElementRank(Player.LocalPlayer, 104);
                break;
            case RankType.RANK_ELEMENT_KILLNUM:
                rankTip.text = _GetTextName(90700580);
                PlayerClientCellInvoker.GetElementRank(Player.LocalPlayer, 105);
                break;
        }
    }

    /// <summary>
    /// Server reply handler: code 104 pairs the daily list with RankRewardList, code 105 pairs the
    /// kill-count list with HighRewardList. Any other code is ignored.
    /// </summary>
    public void SetRank(sbyte type, List<PlayerRank> list)
    {
        switch (type)
        {
            case 104:
                _rankList1 = list;
                _SetRank(list, _data.RankRewardList);
                break;
            case 105:
                _rankList2 = list;
                _SetRank(list, _data.HighRewardList);
                break;
        }
    }
    /// <summary>
    /// Shows the local player's 1-based position, or a fallback text when the player is absent. It
    /// then expands the reward tiers to one entry per rank, so each row pairs a player with the
    /// reward for that rank.
    /// </summary>
    void _SetRank(List<PlayerRank> list, List<ZhengBaRankReward> rewardList)
    {
        int index = 0;
        for (int i = 0; i < list.Count; i++)
        {
            var item = list[i];
            if (item.Info.PlayerID == (long)Player.LocalPlayer.ID)
            {
                index = i + 1;
                break;
            }
        }
        if (index > 0)
        {
            rankInfo.text = string.Format(_GetTextName(77199), index.ToString());
        }
        else
        {
            rankInfo.text = string.Format(_GetTextName(77199), _GetTextName(15043));
        }

        // Must be set before rankPanel.Begin, because _OnRefreshItemCallback indexes this list by
        // row.
        _curRankList = list;

        var rewardNewList = new List<ZhengBaRankReward>();
        // Each tier covers ranks from the previous tier's Rank up to its own Rank. Tier Ranks 1, 3
        // and 10 give tier 0 once, tier 1 twice and tier 2 seven times, ten entries in all.
        for (int i = 0; i < rewardList.Count; i++)
        {
            var reward = rewardList[i];
            int start;
            if (i == 0)
            {
                start = 0;
            }
            else
            {
                start = rewardList[i - 1].Rank;
            }
            for (int j = start; j < reward.Rank; j++)
            {
                rewardNewList.Add(reward);
            }
        }

        // Only the first list.Count expanded entries are shown, so row i gets the reward for rank
        // i + 1.
        rankPanel.Begin(rewardNewList.GetRange(0, list.Count), _OnRefreshItemCallback);
        rankPanel.ForceScroll(0);
    }

    /// <summary>
    /// Fills one rank row from the tier reward and the player at the same index in _curRankList.
    /// The top three ranks get special frame and flag sprites, and the local player's name is
    /// prefixed with a colour tag.
    /// </summary>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        ZhengBaRankReward reward = (ZhengBaRankReward)dataElement;

        UIGrid Rewards = go.transform.Find("Rewards").GetComponent<UIGrid>();
        InitRewards(reward.Reward, Rewards);

        var roleName = go.transform.Find("Info/RoleName").GetComponent<UILabel>();
        var roleLevel = go.transform.Find("Info/RoleLevel").GetComponent<UILabel>();
        var roleInfo = go.transform.Find("Info/RoleInfoValue").GetComponent<UILabel>();
        var rankLabel = go.transform.Find("Rank/Label").GetComponent<UILabel>();
        var rankSprite = go.transform.Find("Rank/Sprite").GetComponent<UISprite>();
        var rankBack = go.transform.Find("Rank/Back").GetComponent<UISprite>();

        roleName.text = string.Format("{0}{1}", _curRankList[index].Info.PlayerID == (long)Player.LocalPlayerID ? "[87f34b]" : string.Empty, _curRankList[index].Info.PlayerName);
        roleLevel.text = _curRankList[index].Info.Level.ToString();
        roleInfo.text = _curRankList[index].Value.ToString();
        rankLabel.text = (index + 1).ToString();
        rankSprite.spriteName = GetRankGoIcon(index + 1);
        rankBack.spriteName = GetRankBackIcon(index + 1);

        var badget = go.transform.Find("Info/BadgetFront").GetComponent<UISprite>();
        // Uses the same badge rule as the treasure rows, a "front,back" image split on a comma,
        // but scales both sprites to 0.9 after MakePixelPerfect.
        if (ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData((int)_curRankList[index].Info.EquipedBadget))
        {
            BadgetData badgetData = ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.Data((int)_curRankList[index].Info.EquipedBadget);
            string[] badgetSprites = badgetData.Image.Split(',');
            if (badgetSprites.Length == 2)
            {
                badget.spriteName = badgetSprites[0];
                badget.MakePixelPerfect();
                badget.transform.localScale = Vector3.one * 0.9f;
                badget = go.transform.Find("Info/BadgetBack").GetComponent<UISprite>();
                badget.gameObject.SetActive(true);
                badget.spriteName = badgetSprites[1];
                badget.MakePixelPerfect();
                badget.transform.localScale = Vector3.one * 0.9f;
            }
            else
            {
                HayUtil.Debug.LogError("呼叫阿明，Image配错，ID：" + badgetData.ID);
            }
        }
        else
        {
            badget.spriteName = "HuiZhangWeiYouZhuanTai";
            badget.MakePixelPerfect();
            badget.transform.localScale = Vector3.one * 0.9f;
            badget = go.transform.Find("Info/BadgetBack").GetComponent<UISprite>();
            badget.gameObject.SetActive(true);
            badget.spriteName = "XinXueYuan_Di";
            badget.MakePixelPerfect();
            badget.transform.localScale = Vector3.one * 0.9f;
        }

        go.transform.Find("Info/Score").GetComponent<UILabel>().text = string.Format(_GetTextName(90700590), reward.Score);
    }

    /// <summary>
    /// A null reward list returns without touching the grid. Otherwise each existing child is
    /// handed to the window's RemoveItemFromWnd, one icon is created per item, and the grid is
    /// repositioned.
    /// </summary>
    private void InitRewards(RewardProperty rewardid, UIGrid parent)
    {
        List<ConsumeItems> Items = rewardid.RewardList;
        if (Items == null)
        {
            return;
        }

        // 移除已经生成的物体
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            AllWndInstance.Instance.MasterElementWnd.RemoveItemFromWnd(parent.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < Items.Count; i++)
        {
            ConsumeItems item = Items[i];
            Vector3 scale = Vector3.one * 0.65f;
            Vector3 pos = Vector3.zero;
            Transform pare = parent.transform;
            int x = 0;
            int y = 0;
            bool watchOnly = false;
            string effect = "";
            string extra = "";

            // Items of type 106 always show a count of 1. Other items show their ItemCount.
            int number = Items[i].ItemType == 106 ? 1 : (int)Items[i].ItemCount;

            GameObject go = UIItemTempleteFactory.CreateItemTemplete(item, scale, pos, pare, x, y, watchOnly, effect, string.Empty, extra, number.ToString(), null, false);
            UIDragPanelDOptimiseContent content = go.AddComponent<UIDragPanelDOptimiseContent>();
            UIEventListener.Get(go).onClick = _ItemInfoOnClick;
            var countLabel = go.transform.Find("RightDown").GetComponent<UILabel>();
            if (countLabel != null)
            {
                countLabel.fontSize = 26;
            }
        }

        parent.Reposition();
        parent.repositionNow = true;
    }

    /// <summary>
    /// Ranks 1 to 3 get their own frame sprite. Every other rank, including 0, gets the default.
    /// </summary>
    string GetRankGoIcon(int index)
    {
        string icon = "HuiKuang";
        switch (index)
        {
            case 1:
                icon = "JinKuang";
                break;
            case 2:
                icon = "YinKuang";
                break;
            case 3:
                icon = "TongKuang";
                break;
        }
        return icon;
    }

    /// <summary>
    /// Same rank-to-sprite rule as GetRankGoIcon, for the row's flag background.
    /// </summary>
    string GetRankBackIcon(int index)
    {
        string icon = "QiZi_4";
        switch (index)
        {
            case 1:
                icon = "QiZi_1";
                break;
            case 2:
                icon = "QiZi_2";
                break;
            case 3:
                icon = "QiZi_3";
                break;
        }
        return icon;
    }

    /// <summary>
    /// Fills one score-reward row. If the player's daily rank value is below the row's Score, the
    /// button is greyed and its click removed. If it meets the Score, the ELEMENT_SCORE bit at the
    /// row's Rank decides between the claimed marker and an active claim button.
    /// </summary>
    void OnDataCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ZhengBaRankReward data = (ZhengBaRankReward)dataElement;
        GameObject btnGet = go.transform.Find("btnGet").gameObject;
        UILabel lblBtnGet = btnGet.transform.Find("lblGet").GetComponent<UILabel>();
        UISprite btnGetBg = btnGet.transform.Find("Background").GetComponent<UISprite>();
        GameObject Geted = go.transform.Find("Geted").gameObject;//已领取
        UILabel Title = go.transform.Find("lblRank").GetComponent<UILabel>();
        UIGrid Rewards = go.transform.Find("Rewards").GetComponent<UIGrid>();

        InitRewards(data.Reward, Rewards);

        go.transform.Find("spMultiple").gameObject.SetActive(false);

        Title.text = string.Format(UICommon.GetTextName(90700620), data.Score);

        lblBtnGet.text = UICommon.GetTextName(458);

        if (Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ELEMENT_DAILY) >= data.Score)
        {
            if (Player.LocalPlayer.GetBitFlag(FlagType.ELEMENT_SCORE, (sbyte)data.Rank))
            {
                Geted.SetActive(true);
                btnGet.SetActive(false);
            }
            else
            {
                Geted.SetActive(false);
                btnGet.SetActive(true);
                btnGetBg.spriteName = "LingQuAnNiu";
                UICommon.SetLabelEffectNewVer(lblBtnGet, LabType.ButtonNoramlLabelGradient);
                UIEventListener.Get(btnGet).onClick = _ScoreRewardGetBtnOnClick;
            }
        }
        else
        {
            Geted.SetActive(false);
            btnGet.SetActive(true);
            btnGetBg.spriteName = "AnNiuHui";
            UICommon.SetLabelEffectNewVer(lblBtnGet, LabType.GreyLabelGradient);
            UIEventListener.Get(btnGet).onClick = null;
        }
    }

    /// <summary>
    /// Returns an NGUI colour tag for an element, with white for any other value. Callers close it
    /// themselves by adding "[-]" after the text.
    /// </summary>
    string _GetElementColorStr(int element)
    {
        switch (element)
        {
            case (int)HeroStruct.ElementTypeEnum.ELEMENT_TYPE_FIRE:
                return "[FFBF44]";
            case (int)HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WATER:
                return UICommon.BlueStr;
            case (int)HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WIND:
                return UICommon.GreenStr;
            default:
                return "[FFFFFF]";
        }
    }
}
