/*
 * Drives the main-screen HUD window. AddReference resolves every child widget by hierarchy path
 * and starts a one-second SecondCallback loop. AddEventListener binds NGUI click handlers and
 * player-property callbacks. Show refreshes player info, currencies, corner marks and queued
 * popups, then replays the entry tween, while Hide and RemoveEventListener undo the per-show and
 * per-listener work. The fields filled by AddReference must exist before AddEventListener or Show
 * run, because both use them directly. Most click handlers collapse the pop menu and side
 * container through _HideSubMenus and then ask the window controller to switch to a child window,
 * some only after a task- or level-based unlock check.
 */
using HayUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The XLua LuaCallCSharp attribute marks this class for calls from Lua scripts. Several handlers
/// here in turn reach into Lua views or Lua windows by name, so both directions cross the C#/Lua
/// boundary.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class UIMainComponent : BaseWindow
{

    #region 成员变量

    // 地图位置动画器
    public static Animator animator;
    /// <summary>
    /// Normalized playback position, from 0 to 1, of the "MainCamera" state on the static animator.
    /// OnSceneDrag is the only writer here and clamps it into that range. Because it is static,
    /// every instance shares it, so the camera keeps its position across window instances.
    /// </summary>
    public static float animatorTime;
	/// <summary>
	/// Set by PlayTween and cleared by PlayTweenFinish, ResetTweenPosition and ResetToBeginning.
	/// ResetTweenPosition snaps tweens to their end only while this is still true, so a finish
	/// reported first turns the delayed snap into a no-op.
	/// </summary>
	public static bool isTweenPlaying;
	
    #region 主菜单
    private GameObject _fightBtn;        // 推图按钮
    private GameObject _shopBtn;
    private GameObject _sheJiaoBtn;
    private GameObject _lingShouBtn;
    private GameObject _switchBtn;
    private GameObject _firstRechargeBtn;
    private GameObject ChatBtn;
    private GameObject MailBtn;
    private GameObject ChongZhiBtn;
    private GameObject FuLiBtn;
    private GameObject VipBtn;
    private GameObject ExpansionPackBtn;        // 扩充包入口按钮
    private GameObject expansionTalkPopGo;       //扩充包提示

    /// <summary>
    /// 挑战副本按钮
    /// </summary>
    private GameObject TaskBtn;

    /// <summary>
    /// 排行榜按钮
    /// </summary>
    private GameObject RankBtn;

    /// <summary>
    /// 活动按钮
    /// </summary>
    private GameObject ActivityBtn;

    /// <summary>
    /// 完成按钮
    /// </summary>
    private GameObject CompleteBtn;
    /// <summary>
    /// Besides opening player info, this object carries the UITexture that AddEventListener fills
    /// with the avatar icon.
    /// </summary>
    private GameObject PlayerInfoBtn;       // 玩家头像（个人信息按钮）

    private GameObject trumpBtn;            // 法宝按钮

    /// <summary>
    /// AddReference deactivates this button unless PublishVersion.ShowLevelDebugWnd is set. Its
    /// click is bound to _XianTingBtnOnClick, which branches on the same flag.
    /// </summary>
    private GameObject HaoYouBtn;

    private GameObject BankBtn;

    private GameObject BeiBaoBtn;

    /// <summary>
    /// Shown in Show from BagData.IsShowRP, and hidden as soon as the bag button is clicked,
    /// through ShowBeiBaoRedPoint(false).
    /// </summary>
    private GameObject BeiBaoBtnRedPoint;

    private GameObject SystemSetBtn;
    #endregion

    private GameObject _heroBtn;            // 将魂
    private GameObject _pvpBtn;             // 竞技场按钮
    private GameObject _trialBtn;           // 试炼按钮
    private GameObject _barBtn;             // 酒馆
    private GameObject _xianTingBtn;        // 行商按钮
    private GameObject _expeditionBtn;      // 云游按钮
    private GameObject _setBtn;

    /// <summary>
    /// 传功按钮
    /// </summary>
    private GameObject _transBtn;

    /// <summary>
    /// Slid horizontally together with _switchBtn by _SwitchBtnOnClick, and snapped back to a fixed
    /// rest position by _ResetContainer.
    /// </summary>
    private GameObject _container;

    /// <summary>
    /// 限时活动
    /// </summary>
    private GameObject _timeLimitActivityBtn;

    private GameObject _tastsBtn;

    /// <summary>
    /// 公告
    /// </summary>
    private UILabel _lastWordLabel;

    #region scene
    private GameObject SceneDrag;           // 拖动
    #endregion

    #region playerInfo
    private UILabel _NameLabel;            // 玩家名称文本
    private UILabel _LevelLabel;           // 玩家等级文本
    private GameObject _vipGo;             // 玩家vip对象
    private UILabel _VipLabel;             // 玩家vip文本
    private UILabel _FightPowerLabel;      // 玩家战力文本
    private UILabel _RankLabel;            // 玩家排名文本
    /// <summary>
    /// A filled sprite whose fillAmount _SetExp sets from the experience ratio.
    /// </summary>
    private UISprite _expProgressBar;      // 经验进度条
    #endregion

    /// <summary>
    /// Its icon, name sprite and label are chosen by _SetFunctionViewBtn from the function-preview
    /// table when the references are built.
    /// </summary>
    private GameObject _functionViewBtn;    // 功能预览按钮

    #region 三界赤魔
    private GameObject _skyMonsterBtn;
    #endregion

    #region tracer
    private GameObject _treasureMapInfo;    // 寻宝地图icon相关

    /// <summary>
    /// Opens the task window, and its "Icon" child hosts the UIMainMenuBtnComponent2 that the menu
    /// show and hide animations drive.
    /// </summary>
    private GameObject MenuBtn;

    // 正常的图集
    private UIAtlas _normalAtlas;
    private UIAtlas _greyAtlas;
    #endregion

    // 日常按钮
    private GameObject _riChangBtn;

    private GameObject _rongLuBtn;

    private GameObject _lingQiBtn;

    private GameObject _bloodBtn;

    private GameObject _shenShuBtn;

    //跟随按钮
    private GameObject _returnTeamBtn;

    /// <summary>
    /// Only its onPress is bound, and that goes to _TiLiOnPress.
    /// </summary>
    private GameObject _tili;

    /// <summary>
    /// Its icon sprite reflects a reward state read from Lua in SetCiDengReward, and clicking it
    /// opens a Lua window.
    /// </summary>
    private GameObject goCiRiDenglu;

    private GameObject goQuanMinChongCi;
    private GameObject goEightDayActivity;

    /// <summary>
    /// 充值按钮
    /// </summary>
    private GameObject rechargeBtn;

    /// <summary>
    /// 助战争霸赛
    /// </summary>
    private GameObject zhuZaiZhengBaBtn;

    /// <summary>
    /// 幸运转盘
    /// </summary>
    private GameObject luckyWheelBtn;

    /// <summary>
    /// 九宫格
    /// </summary>
    private GameObject jiuGongGeBtn;

    /// <summary>
    /// 幻兽骑乘
    /// </summary>
    private GameObject monsterRideBtn;

    /// <summary>
    /// 跨服祭天按钮
    /// </summary>
    private GameObject crossServerCostBtn;

	#region 决斗
	/// <summary>
	/// 决斗提示
	/// </summary>
	private GameObject JueDouTip;
	
	/// <summary>
	/// 决斗按钮
	/// </summary>
	private GameObject JueDouBtn;
	#endregion

    #region 通用静态动态按钮
    /// <summary>
    /// 通用静态
    /// </summary>
    private GameObject MessageStaticBtn;

    /// <summary>
    /// 通用动态
    /// </summary>
    private GameObject MessageDynamicBtn;

    /// <summary>
    /// Slide tween for the dynamic tip button. StartDynamicBtn enables it, and its finish callback
    /// OnMesTPositionFinished rewinds it and reveals the matching static button.
    /// </summary>
    private TweenPosition MessageDynamicTposition;
    #endregion

    #region ScrollView
    /// <summary>
    /// 这个脚本确保ScrollView在显示得情况下只出现三个按钮 max侦测
    /// </summary>
    public MenuIconManager MenuManager;   
    #endregion    

    /// <summary>
    /// 大小按钮控制脚本
    /// </summary>
    [HideInInspector]
    public UILessMoreButtonPlayTween GroupScript;

    /// <summary>
    /// AddReference does not look these labels up. UpdateResource writes them, and
    /// AddResourceReference hangs click handlers on the parent of the gold, power and diamond
    /// labels.
    /// </summary>
    public UILabel m_pLblGold;
    public UILabel m_pLblDiamond;
    public UILabel m_pLblPower;
    public UILabel m_pLblPowerMax;
    public UILabel m_pLblZhanli;

    private UIPlayTween _playtween;
    /// <summary>
    /// Lazily fetched UIPlayTween on this same GameObject, cached after the first successful
    /// lookup. PlayTween, PlayTweenFinish and the reset methods toggle its enabled flag through
    /// this property.
    /// </summary>
    private UIPlayTween playtween
    {
        get
        {
            if (_playtween == null)
            {
                _playtween = gameObject.GetComponent<UIPlayTween>();
            }
            return _playtween;
        }
    }

    

    [HideInInspector]
    public NQuestGuideComponent TaskScript;
    private int taskid = 0;

    /// <summary>
    /// Static and true only until the first Play coroutine runs, which clears it. As a result the
    /// very first Show waits 1 second before the entry tween, and later Shows wait only 0.03
    /// seconds.
    /// </summary>
    public static bool canMainTweenPlay = true;
    /// <summary>
    /// Cleared when MenuAnimator completes.
    /// </summary>
    private bool isPlayingAnimation = false;

    /// <summary>
    /// When false, the next Show skips the entry tween once and sets this back to true. While it is
    /// false, ResetToBeginning returns without touching any tween.
    /// </summary>
    public static bool displayTweenPlay = true;
    #endregion

    /// <summary>
    /// True while the bottom-right container sits at its rest position. _SwitchBtnOnClick slides
    /// one way or the other depending on it and then flips it, and _ResetContainer forces it back
    /// to true.
    /// </summary>
    private bool _switch = true;
    /// <summary>
    /// AddEventListener binds the scene drag handlers to each object in this list, in addition to
    /// SceneDrag itself.
    /// </summary>
    private List<GameObject> sceneBtns = new List<GameObject>();

    /// <summary>
    /// Records the group last requested through _GetMenuItems. _HideSubMenus and CloseSubMenus
    /// reset it to 0.
    /// </summary>
    private int _menuGroupID;
    private UIPopMenuComponent _popMenuComponent;
    private UIAssetComponent _assertComponent;

    public int id;
    public bool isleft;
    public Vector3 vv;
    /// <summary>
    /// The last UICamera selection that Update has already examined, so the guide-cancel check runs
    /// once per new selection rather than every frame.
    /// </summary>
    private GameObject preSelectObject;

    /// <summary>
    /// The three lists group the main-menu buttons for showAnimation and hideAnimation, and each
    /// button's position in its own list sets its animation stagger. AddReference clears and
    /// refills them.
    /// </summary>
    private List<GameObject> menuBtns = new List<GameObject>();
    private List<GameObject> menuBtns2 = new List<GameObject>();
    private List<GameObject> menuBtns3 = new List<GameObject>();

    /// <summary>
    /// Each ViAsynCallback is a handle that is attached to a player property's CallbackList, so
    /// that the property change reaches the paired handler method. RemoveEventListener ends several
    /// of these handles to detach them.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> EightDayVersionCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _JinBiCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// The local time at which the 0.1-second marquee timer was last armed by _RefleshCDTimes.
    /// </summary>
    private double _LastestUpdateTime = ViTimerInstance.Time;
    /// <summary>
    /// Timer node re-armed every 0.1 seconds by the _RefleshCDTimes and OnStartTime pair. Hide
    /// detaches it, which stops the chain.
    /// </summary>
    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();
    private ViAsynCallback<ViReceiveDataNode, object> _VIPLevelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _expUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _MainArenaInfoCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _RedPointCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _finishTaskCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// menu是否打开过
    /// </summary>
    private bool isOpen = true;

    #region 助战争霸赛复活倒计时数值
    private int duration = 3;   //倒计时时间（秒）
    #endregion

    /// <summary>
    /// 三界赤魔
    /// </summary>
    private UISprite skyMonsterIcon1;

    private UISprite skyMonsterIcon2;

    private UISprite skyMonsterIcon3;

    private UISprite skyMonsterIcon4;

    private UILabel skyMonsterTime;

    private UILabel skyMonsterTips;

    private GameObject skyMonsterObj;

    private GameObject skyMonsterBg;

    private TweenScale skyMonsterTwn;

    private GameObject skyMonsterEffect;

    private GameObject skyMonsterJoinTeam;

    private GameObject godTeamSign;

    private int tempShow = 0;           //临时储存三界赤魔按钮显示隐藏状态

    /// <summary>
    /// Set true by ShowTips while the current time falls inside a live display slot.
    /// _SetSkyMonsterBtn resets it, together with tempShow, whenever the activity is closed or
    /// locked.
    /// </summary>
    private bool isShow = false;        //三界赤魔按钮显示隐藏状态

    /// <summary>
    /// The cached activity 20007 for the sky-monster button. It is looked up lazily in
    /// _SetSkyMonsterBtn and then reused each second, and ShowTimeTips reads its OpenTime.
    /// </summary>
    private Activity ac;

    /// <summary>
    /// 战神之邀 邀请按钮
    /// </summary>
    private GameObject teamInviteBtn;

    /// <summary>
    /// Tip bubble beside the sky-monster button that ShowTeamJoinTips pops in. Its text is set once
    /// in AddReference from GetTeamJoinTipsText.
    /// </summary>
    private GameObject TeamJoinTipsGo;

    private UILabel TeamJoinTipsLbl;

    #region lua获得和设置isMainTweenPlay
    /// <summary>
    /// Called by name through InvokeRepeating in Show once per second, so renaming the method means
    /// changing the string there and in the CancelInvoke call as well.
    /// </summary>
    private void _SetChouKaCornerMaskState()
    {
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eChouKa);
    }

	/// <summary>
	/// 更新资源
	/// </summary>
	public void UpdateResource()
	{
		// 金币
		m_pLblGold.text = UICommon.GetFormateNumStr(Player.LocalPlayer.JinBi);

		// 元宝
		m_pLblDiamond.text = UICommon.GetFormateNumStr(Player.LocalPlayer.YuanBao);

		// 体力
		m_pLblPower.text = Player.LocalPlayer.Tili.ToString();
        // Appends the stamina cap for the player's current level from PlayerLevelStruct, written
        // as "/" followed by m_iStrengthMax, for example "/120".
        m_pLblPowerMax.text = string.Format("/{0}", ViSealedDB<PlayerLevelStruct>.Data(Player.LocalPlayer.Property.Level.Value).m_iStrengthMax);
        // After the texts are set, the current label is moved left by half of the max label's
        // width, and the max label right by half of the current label's width. For example, with
        // widths 30 and 40 the current value sits at x -20 and the cap at x 15. Only the x
        // coordinate changes: y is kept, and z is forced to 0.
        m_pLblPower.transform.localPosition = new Vector3(-m_pLblPowerMax.width / 2, m_pLblPower.transform.localPosition.y, 0.0f);

        m_pLblPowerMax.transform.localPosition = new Vector3(m_pLblPower.width / 2, m_pLblPowerMax.transform.localPosition.y, 0.0f);
	}

    /// <summary>
    /// Wires the currency strips. Clicking the parent of a label opens the bank, stamina purchase
    /// or recharge. Any change in ResValueList re-runs UpdateResource through _JinBiCallback, and a
    /// change in EightDayVersionTime marks the cached eight-day data stale.
    /// </summary>
    private void AddResourceReference()
    {
        UIEventListener.Get(m_pLblGold.transform.parent.gameObject).onClick = OnClickAddGold;
        UIEventListener.Get(m_pLblPower.transform.parent.gameObject).onClick = OnClickAddTiLi;
        UIEventListener.Get(m_pLblDiamond.transform.parent.gameObject).onClick = OnClickDiamondAdd;
        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_JinBiCallback, _On_JinBiCallback);
        Player.LocalPlayer.Property.EightDayVersionTime.CallbackList.Attach(EightDayVersionCallback, OnEightDayVersionCallback);
    }

    private void OnEightDayVersionCallback(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        // With DataIsNew false, the next eight-day click in OnEightDayActivity asks the server for
        // fresh data instead of opening the window with the cached copy.
        UIDataMgr.Ins.EightDayData.DataIsNew = false;
    }

    private void _On_JinBiCallback(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        UpdateResource();
    }

    private void OnClickAddGold(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The click sound plays first, but an already open bank is not switched to again.
        if (AllWndInstance.Instance.BankController.IsOpen())
        {
            return;
        }

        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Bank);
    }

    private void OnClickAddTiLi(GameObject go)
    {
        // 满体力的情况下禁止点击
        if (Player.LocalPlayer.Tili >= 500L)
        {
            // 弹出提示
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            // At 500 or more stamina, the player gets a notice instead of a purchase, and no click
            // sound plays on that path.
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90021040));
        }
        else
        {
            SoundManager.Instance.PlayButtonClickSound();

            // 购买体力
            AllWndInstance.Instance.BuyWndInstance.TryBuyTiLi(-1);
        }
    }

    private void OnClickDiamondAdd(GameObject go)
    {
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Recharge);
    }
	#endregion

    #region Scene Event
    public bool SceneClick()
    {
        return false;
    }


    private void OnSceneClick(GameObject go)
    {
    }


    /// <summary>
    /// Moves the camera along its animation by dragging. A leftward drag (negative x) aims 0.15
    /// ahead and a rightward drag aims 0.15 back, clamped to 0..1, and then eases part of the way
    /// there. For example, from 0.5 dragged left at a frame time of 0.016 s, the target is 0.65 and
    /// the step is 0.5 + 0.15 × 0.16 = 0.524. A purely vertical drag, or one already at an end,
    /// leaves the target equal to the current value and plays nothing. The static animator must be
    /// set before any drag arrives.
    /// </summary>
    private void OnSceneDrag(GameObject go, Vector2 delta)
    {
        float _speed = 10.0f;
        float _moveDelta = 0.15f;
        float _animatorTime = animatorTime;

        if (delta.x < 0.0f)
        {
            _animatorTime = animatorTime + _moveDelta;
        }
        else if (delta.x > 0.0f)
        {
            _animatorTime = animatorTime - _moveDelta;
        }

        // 动画控制
        if (_animatorTime < 0.0f)
        {
            _animatorTime = 0.0f;
        }
        if (_animatorTime > 1.0f)
        {
            _animatorTime = 1.0f;
        }

        // The 0.01 dead zone skips replaying the animator when the clamp has pinned the target to
        // the current value.
        if (Math.Abs(_animatorTime - animatorTime) > 0.01f)
        {
            animatorTime = Mathf.Lerp(animatorTime, _animatorTime, Time.deltaTime * _speed);

            if (animatorTime < 0.0f)
            {
                animatorTime = 0.0f;
            }

            if (animatorTime > 1.0f)
            {
                animatorTime = 1.0f;
            }

            // Animator.Play with a normalized time positions layer 0's "MainCamera" state
            // directly, which scrubs the camera rather than playing it forward.
            animator.Play("MainCamera", 0, animatorTime);
        }
    }


    private void OnSceneDragEnd(GameObject go)
    {
    }
    #endregion

    /// <summary>
    /// 显示任务奖励
    /// </summary>
    private void ShowTaskReward()
    {
        // Queues one TaskReward popup per pending reward entry, then empties the dictionary so the
        // next Show does not queue them again. The title wraps the task name in NGUI color tags,
        // with the chapter prefixed when ChapterID is not blank (for example "3-2" and name X give
        // "3-2-X"). When GameIPFlag is non-zero, the alternate text fields NameID1 and NoteAimID1
        // are used. Progress is written as total/total.
        if (UIDataMgr.Ins.TaskBusinessData.Rewards.Count <= 0)
            return;
        foreach (var entry in UIDataMgr.Ins.TaskBusinessData.Rewards)
        {
            var task = UIDataMgr.Ins.TaskBusinessData.GetTask(entry.Key);
            var str = ConstValue.GameIPFlag.Value == 0 ? task.NameID : task.NameID1;
            PopupShowManager.Instance.Register(WndModuleDefine.WNDMODULE.WND_TaskReward, task.ChapterID.Trim() == string.Empty ? "[391700]" + str + "[-]" : "[391700]" + task.ChapterID + "-" + str + "[-]", string.Format(ConstValue.GameIPFlag.Value == 0 ? task.NoteAimID : task.NoteAimID1, "[87f34b]" + UIDataMgr.Ins.TaskBusinessData.GetTotalNumber(task) + "/" + UIDataMgr.Ins.TaskBusinessData.GetTotalNumber(task) + "[-]"), entry.Value);
        }
        UIDataMgr.Ins.TaskBusinessData.Rewards.Clear();
    }

    /// <summary>
    /// 显示登录通知
    /// </summary>
    private void ShowLoginShow()
    {
        // Queues the login board only once per IsShowLoginShow flag, and only after the PopBoardID
        // task is finished. Clearing the flag keeps later Shows from queuing it again.
        if (AllWndInstance.Instance.LoginShowController.IsShowLoginShow)
        {
            if (Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32(ConstValue.PopBoardID.Value)))
            {
                AllWndInstance.Instance.LoginShowController.IsShowLoginShow = false;
                PopupShowManager.Instance.Register(WndModuleDefine.WNDMODULE.WND_LoginShow);
            }
        }
    }

    /// <summary>
    /// 显示升级
    /// </summary>
    private void ShowLevelUp()
    {
        // Only acts while the level-up window is open. When that window reports it can be shown,
        // the popup is queued, and guide step 1350 also triggers OpenGuide. Otherwise the window
        // is hidden directly and the corner marks are refreshed.
        if (AllWndInstance.Instance.PlayerLevelUpWndInstance.IsOpen())
        {
            if (AllWndInstance.Instance.PlayerLevelUpWndInstance.IsShowEnable())
            {
                if (UIDataMgr.Ins.Guide.GetGuideSept() == 1350)
                {
                    OpenGuide();
                }
                PopupShowManager.Instance.Register(WndModuleDefine.WNDMODULE.WND_PlayerLevelUp);
                if (Player.LocalPlayer.Property.Level.Value >= 40)
                {
                    if (Player.LocalPlayer.GetControlProperty(ControlType.TYPE_GLOBAL_LEVEL).Flag == 0)
                    {
                    }
                }
            }
            else
            {
                OpenGuide();
                AllWndInstance.Instance.PlayerLevelUpWndInstance.HideWnd();
                Excute20106();
                CornerMaskManager.Instance.SetTargetActive();
            }
        }
    }
    
	///显示相应功能开放预览界面
	private void ShowOpenFunction()
	{
        if (UIDataMgr.Ins.OpenFunctionData.ShowFunctionList.Count != 0)
        {
            PopupShowManager.Instance.Register(WndModuleDefine.WNDMODULE.WND_OpenFunction);
        }
	}
	

    /// <summary>
    /// 显示首充
    /// </summary>
    private void ShowFirstCharge()
    {
        // The first-charge popup is considered only when FunctionControlList contains 4. It then
        // needs at least one of first-recharge flag bits 1 and 2 to be clear: a value of 1
        // qualifies, while 3 does not. The task check must be idle and on the configured mission.
        // The PlayerPrefs key built from the player ID makes it pop at most once per player in
        // this client's local storage.
        if (UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(t => t == 4))
        {
            if ((Player.LocalPlayer.Property.FirstRechargeFlag.Value & 1) != 1 || (Player.LocalPlayer.Property.FirstRechargeFlag.Value & 2) != 2)
            {
                if (!UIDataMgr.Ins.Task.StartCheck && UIDataMgr.Ins.Task.CurMissionId == ConstValue.PopFirstChargeID.Value)
                {
                    string key = Player.LocalShowPlayerID() + "PopFirstCharge";
                    if (!PlayerPrefs.HasKey(key))
                    {
                        PlayerPrefs.SetString(key, key);
                        PopupShowManager.Instance.Register(WndModuleDefine.WNDMODULE.WND_UIFirstCharge);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 显示全民重祭
    /// </summary>
    private void ShowQuanMinChongCi()
    {
        // Uses the same PlayerPrefs one-shot key pattern as ShowFirstCharge, with its own suffix,
        // so each player sees this popup at most once in local storage.
        string key = Player.LocalShowPlayerID() + "PopQuanMinChongCi";
        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetString(key, key);
            PopupShowManager.Instance.Register(WndModuleDefine.WNDMODULE.WND_QuanMinChongCi);
        }
    }

    /// <summary>
    /// 弹框显示
    /// </summary>
    public void ShowPopup()
    {
        // Each Show… call only registers popups with PopupShowManager, in this order. They are
        // displayed from here only when no page is waiting in PageTurnMgr.CurPage, so page
        // navigation keeps priority over the queued popups.
        ShowTaskReward();   //显示副本任务奖励
        ShowLevelUp();      //显示升级
        ShowLoginShow();    //登录显示
        ShowFirstCharge();  //显示首冲
        ShowOpenFunction(); //显示功能开放

        //直接弹框显示
        if (PageTurnMgr.CurPage.Count == 0)
        {
            PopupShowManager.Instance.Show();
        }
    }

    /// <summary>
    /// Runs on every display of the main window. It enables the joystick, redraws player info and
    /// the task panel, runs the popup queue, collapses the menus and refreshes corner marks and
    /// currencies. It then starts the entry tween and decides whether the expansion-pack entry is
    /// visible.
    /// </summary>
    public override void Show()
    {
        base.Show();

        JoystickSystem.SetJoystickActive(true);
        initView();
        TaskScript.Show();
        AllWndInstance.Instance.PostipWndInstance.Show();
        AllWndInstance.Instance.ChatMainWndIns.ShowSelf();

        TaskScript.ShowHand();
        TaskScript.SetTreasureInfo();
        _ShowQuestGuideEffect();
        ShowPopup();
        if (AllWndInstance.Instance.SmallChatWndIns.IsOpen())
        {
            AllWndInstance.Instance.SmallChatWndIns.ShowSelf();
        }
        _HideSubMenus();

        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eMainHero);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eMainEquip);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eTask);
		CornerMaskManager.Instance.SetTargetActive(ECornerMark.eMail);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eZhuZai);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eLiLian);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eBeast);

        // Cancelling first keeps repeated Shows from stacking several one-second repeats of the
        // corner-mask refresh.
        CancelInvoke("_SetChouKaCornerMaskState");
        InvokeRepeating("_SetChouKaCornerMaskState", 0.0f, 1.0f);

        UpdateResource();

        MenuManager.InitIcon();

        // Starts the entry tween after a delay: 1 second the first time (while canMainTweenPlay is
        // true) and 0.03 seconds afterwards. When displayTweenPlay was cleared, the tween is
        // skipped for this Show only.
        if (displayTweenPlay)
        {
            if (canMainTweenPlay)
            {
                StartCoroutine(Play());
            }
            else
            {
                StartCoroutine(Play(0.03f));
            }
        }
        else
        {
            displayTweenPlay = true;
        }

        #region 扩充包入口检测
        bool showExpansionBtn = false;
        // Reads the first download entry of the first ExtensionPackagesDatas record, so that table
        // needs at least one record with one entry.
        DownLoadData downLoadData = ViSealedXMLDB<ExtensionPackagesDatas>.GetData(0).Datas[0];
        // The expansion button shows when there is no current task, or when the first current
        // task's ID is greater than OpenTask. For example, with OpenTask 1000 a current task 1005
        // shows it and task 1000 does not. Bit 1 of the DOWNLOAD_REWARD flag, once set, hides it
        // regardless.
        if (UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().Count <= 0)
        {
            showExpansionBtn = true;
        }
        else
        {
            //当前任务的ID大于配置的入口开放的任务ID，显示入口
            if (UIDataMgr.Ins.TaskBusinessData.GetCurrentTask()[0].TableData.ID > downLoadData.OpenTask)
            {
                showExpansionBtn = true;
            }
        }

        if (Player.LocalPlayer.GetBitFlag(FlagType.DOWNLOAD_REWARD, 1))
        {
            showExpansionBtn = false;
        }

        ExpansionPackBtn.SetActive(showExpansionBtn);
        // 调整位置
        ExpansionPackBtn.transform.parent.GetComponent<UITable>().repositionNow = true;
        #endregion
        BeiBaoBtnRedPoint.SetActive(UIDataMgr.Ins.BagData.IsShowRP);
    }

    /// <summary>
    /// Clears canMainTweenPlay before the wait, so even a Show that happens during the wait already
    /// uses the short delay.
    /// </summary>
    private IEnumerator Play(float delta = 1.0f)
    {
        canMainTweenPlay = false;
        yield return new WaitForSeconds(delta);
        PlayTween();
    }

    #region 任务引导
    /// <summary>
    /// 任务引导
    /// </summary>
    private void _ShowQuestGuideEffect()
    {
        TaskScript.PlayEffect();
    }
    #endregion

    private void Excute20106()
    {
    }

    public void SetReturnTeamActive()
    {
        _returnTeamBtn.SetActive(true);
    }
    public void SetReturnTeamDeactive()
    {
        _returnTeamBtn.SetActive(false);
    }

    private void OpenGuide()
    {
    }


    /// <summary>
    /// Undoes Show. It turns off the joystick, detaches the marquee timer so its 0.1-second chain
    /// stops, and hides the chat and position windows. It then returns tweened widgets to their
    /// starting positions through ResetToBeginning.
    /// </summary>
    public override void Hide()
    {
        base.Hide();

        JoystickSystem.SetJoystickActive(false);
        _tipTimerNode.Detach();
        AllWndInstance.Instance.PostipWndInstance.Hide();
        AllWndInstance.Instance.SmallChatWndIns.HideSelf();

        AllWndInstance.Instance.ChatMainWndIns.HideSelf();
        ResetToBeginning();
    }

    /// <summary>
    /// Resolves every widget by its hierarchy path. Transform.Find returns null for a path that
    /// does not exist, so the chained .gameObject or GetComponent call throws, and any prefab
    /// rename must be mirrored here. It also applies the initial visibility from
    /// FunctionControlList and starts the repeating sky-monster update.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        goEightDayActivity = transform.Find("AnchorTopLeft/Root/EightDayActivity").gameObject;

        #region 充值
        rechargeBtn = transform.Find("AnchorTopRight/PanelRoot/Root/ReChargeBtn").gameObject;
        // Runs right after rechargeBtn is assigned, because SetRechargeBtnState looks up its
        // children.
        SetRechargeBtnState();
        #endregion
        #region 助战争霸赛
        zhuZaiZhengBaBtn = transform.Find("AnchorTopLeft/Root/ZhuZaiZhengBaBtn").gameObject;
        #endregion
        #region 幸运转盘
        luckyWheelBtn = transform.Find("AnchorTopLeft/Root/LuckyWheelBtn").gameObject;
        #endregion
        #region 九宫格
        jiuGongGeBtn = transform.Find("AnchorTopLeft/Root/JiuGongGeBtn").gameObject;
        #endregion
        #region 幻兽骑乘
        monsterRideBtn = transform.Find("AnchorTopLeft/Root/MonsterRideBtn").gameObject;
        #endregion
        #region 跨服祭天
        crossServerCostBtn = transform.Find("AnchorTopLeft/Root/CrossServerCostBtn").gameObject;
        #endregion
        #region Main Menu
        _fightBtn = transform.Find("AnchorBottomRight/AnchorFix/FightBtn").gameObject;
        _shopBtn = transform.Find("AnchorTopRight/PanelRoot/Root/ShopBtn").gameObject;
        _sheJiaoBtn = transform.Find("AnchorBottomRight/AnchorFix/Root/SheJiaoBtn").gameObject;
        _lingShouBtn = transform.Find("AnchorBottomRight/AnchorFix/Root/LingShouBtn").gameObject;
        _switchBtn = transform.Find("AnchorBottomRight/AnchorFix/SwitchBtn").gameObject;
        _firstRechargeBtn = transform.Find("AnchorTopRight/FirstRechargeBtn").gameObject;
        ChatBtn = transform.Find("AnchorTopLeft/AnchorFix/ChatBtn").gameObject;
        _transBtn = transform.Find("AnchorTopRight/PanelRoot/Root/TransBtn").gameObject;
        TaskBtn = transform.Find("AnchorTopRight/TaskBtn").gameObject;
        ChongZhiBtn = transform.Find("AnchorTopRight/ChongzhiBtn").gameObject;
        FuLiBtn = transform.Find("AnchorTopRight/FuliBtn").gameObject;
        MenuBtn = transform.Find("AnchorBottomRight/AnchorFix/Root/MenuBtn").gameObject;
        HaoYouBtn = transform.Find("AnchorBottomRight/AnchorFix/Container/HaoYouBtn").gameObject;
        BankBtn = transform.Find("AnchorTopRight/BankBtn").gameObject;
        if (!PublishVersion.ShowLevelDebugWnd)
        {
            HaoYouBtn.SetActive(false);
        }
        trumpBtn = transform.Find("AnchorBottomRight/AnchorFix/Root/TrumpBtn").gameObject;
        BeiBaoBtn = transform.Find("AnchorBottomRight/AnchorFix/Root/BeiBaoBtn").gameObject;
        BeiBaoBtnRedPoint = transform.Find("AnchorBottomRight/AnchorFix/Root/BeiBaoBtn/Btn/Point").gameObject;
        MailBtn = transform.Find("AnchorTopLeft/AnchorFix/MailBtn").gameObject;
        VipBtn = transform.Find("AnchorTopLeft/AnchorFix/VipBtn").gameObject;
        // Visibility here comes from membership in FunctionControlList: 6 controls VIP, 3 controls
        // rank, and 5 controls the time-limited activity button.
        VipBtn.SetActive(UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(t => t == 6));
        RankBtn = transform.Find("AnchorTopLeft/AnchorFix/RankBtn").gameObject;
        RankBtn.SetActive(UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(t => t == 3));
        SystemSetBtn = transform.Find("AnchorTopRight/SystemSetBtn").gameObject;
        ExpansionPackBtn = transform.Find("AnchorTopLeft/AnchorFix/Table/ExpansionPack").gameObject;
        expansionTalkPopGo = transform.Find("AnchorTopLeft/AnchorFix/TalkPop").gameObject;
        PlayerInfoBtn = transform.Find("AnchorTopLeft/AnchorFix/RoleInfoContainer/Icon").gameObject;
        ActivityBtn = transform.Find("AnchorBottomRight/AnchorFix/Root/ActivityBtn").gameObject;
        CompleteBtn = transform.Find("AnchorBottomRight/AnchorFix/Root/CompleteBtn").gameObject;
        _heroBtn = transform.Find("AnchorBottomRight/AnchorFix/Root/HeroBtn").gameObject;
        _pvpBtn = transform.Find("AnchorBottomRight/AnchorFix/PVPBtn").gameObject;
        _trialBtn = transform.Find("AnchorBottomRight/AnchorFix/TrialBtn").gameObject;
        _barBtn = transform.Find("AnchorTopRight/PanelRoot/Root/BarBtn").gameObject;
        _expeditionBtn = transform.Find("AnchorBottomRight/AnchorFix/ExpeditionBtn").gameObject;
        _setBtn = transform.Find("AnchorTopRight/SetBtn").gameObject;
        _timeLimitActivityBtn = transform.Find("AnchorTopRight/PanelRoot/Root/TimeLimitActivityBtn").gameObject;
        _timeLimitActivityBtn.SetActive(UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(t => t == 5));
        _tastsBtn = transform.Find("AnchorTopRight/PanelRoot/Root/TasksBtn").gameObject;
        goCiRiDenglu = transform.Find("AnchorTopLeft/Root/BtnCiRiDengLu").gameObject;
        goQuanMinChongCi = transform.Find("AnchorTopLeft/Root/BtnQuanMinChongCi").gameObject;

        GroupScript = transform.Find("AnchorTopRight").GetComponent<UILessMoreButtonPlayTween>();

        // Each list is cleared before refilling so repeated AddReference calls do not duplicate
        // buttons. After this block, menuBtns holds the bag, hero and bank buttons, menuBtns2 the
        // bar and HaoYou buttons, and menuBtns3 the activity button.
        menuBtns.Clear();
        menuBtns.Add(BeiBaoBtn);
        menuBtns.Add(_heroBtn);
        menuBtns2.Clear();
        menuBtns2.Add(_barBtn);
        menuBtns2.Add(HaoYouBtn);
        menuBtns.Add(BankBtn);
        menuBtns3.Clear();
        menuBtns3.Add(ActivityBtn);

        _expProgressBar = transform.Find("AnchorTopLeft/AnchorFix/RoleInfoContainer/Exp").GetComponent<UISprite>();

        _lastWordLabel = transform.Find("AnchorTopLeft/AnchorFix/MsgLabel").GetComponent<UILabel>();
        // Arms the first 0.1-second marquee tick. OnStartTime then re-arms it each time it fires.
        _RefleshCDTimes();
        #endregion

        #region Scene
        SceneDrag = transform.Find("AnchorCenter/SceneDrag").gameObject;
        #endregion
        #region PlayerInfo Draw
        _NameLabel = transform.Find("AnchorTopLeft/AnchorFix/RoleInfoContainer/RoleNameLabel").GetComponent<UILabel>();
        _LevelLabel = transform.Find("AnchorTopLeft/AnchorFix/RoleInfoContainer/RoleLevelLabel").GetComponent<UILabel>();
        _vipGo = transform.Find("AnchorTopLeft/AnchorFix/RoleInfoContainer/VipBg").gameObject;
        _VipLabel = _vipGo.transform.Find("LblValue").GetComponent<UILabel>();
        _FightPowerLabel = transform.Find("AnchorTopLeft/AnchorFix/RoleInfoContainer/LblZhanValue").GetComponent<UILabel>();
        _FightPowerLabel.text = UICommon.GetFightValueStr(UICommon.GetFightPower(), UICommon.ValType.Image);
        _RankLabel = transform.Find("AnchorTopLeft/AnchorFix/RoleInfoContainer/Rank/Label").GetComponent<UILabel>();
        #endregion

        #region PopMenu
        // The pop menu is handed _OpenWnd as its delegate, so picking a menu entry routes through
        // the same unlock check and window switch as the buttons.
        _popMenuComponent = transform.Find("PopMenus").GetComponent<UIPopMenuComponent>();
        _popMenuComponent.AddReference();
        _popMenuComponent.SetDele(this._OpenWnd);
        _popMenuComponent.InitTemplete(_heroBtn, _popMenuComponent.gameObject);
        #endregion

        #region Asset

        _assertComponent = transform.Find("AnchorTopLeft/AnchorFix/AssetContainer").GetComponent<UIAssetComponent>();
        _assertComponent.AddReference();

        #endregion
        #region 按钮控制
        _container = transform.Find("AnchorBottomRight/AnchorFix/Container").gameObject;
        #endregion

        #region 日常
        _riChangBtn = transform.Find("AnchorTopRight/RiChangBtn").gameObject;

        _rongLuBtn = transform.Find("AnchorBottomRight/AnchorFix/Container/RongLuBtn").gameObject;
        _lingQiBtn = transform.Find("AnchorBottomRight/AnchorFix/LingQiBtn").gameObject;
        _bloodBtn = transform.Find("AnchorBottomRight/AnchorFix/Root/BloodBtn").gameObject;
        _shenShuBtn = transform.Find("AnchorBottomRight/AnchorFix/ShenShuBtn").gameObject;
        _returnTeamBtn = transform.Find("AnchorBottomRight/AnchorFix/ReturnTeamBtn").gameObject;
        #endregion
        _tili = transform.Find("AnchorTopLeft/AnchorFix/AssetContainer/TiLi").gameObject;

		JueDouTip = GetGo(gameObject, "AnchorBottomRight/AnchorFix/JueDouTip");
		JueDouBtn = GetGo(gameObject, "AnchorBottomRight/AnchorFix/JueDouBtn");
		
        #region 静态按钮
        MessageStaticBtn = GetGo(gameObject, "AnchorBottomRight/AnchorFix/MessageTips/StaticBtn");
        MessageDynamicBtn = GetGo(gameObject, "AnchorBottomRight/AnchorFix/MessageTips/DynamicBtn");
        // When the prefab has no TweenPosition, one is added that starts off-screen at x 640 and
        // stays disabled until StartDynamicBtn enables it. The finish callback is attached in
        // either case.
        MessageDynamicTposition = MessageDynamicBtn.GetComponent<TweenPosition>();
        if (MessageDynamicTposition == null)
        {
            MessageDynamicTposition = MessageDynamicBtn.AddComponent<TweenPosition>();
            MessageDynamicTposition.from = new Vector3(640f, 0f, 0f);
            MessageDynamicTposition.enabled = false;
        }
        MessageDynamicTposition.AddOnFinished(OnMesTPositionFinished);
        #endregion

        // Only the static button's "Sprite" child is clickable, and clicks go to OnClickStaticBtn.
        UIEventListener.Get(GetGo(MessageStaticBtn, "Sprite")).onClick = OnClickStaticBtn;
        #region 功能预览按钮
        _functionViewBtn = transform.Find("AnchorTopLeft/AnchorFix/FunctionViewBtn").gameObject;
        _SetFunctionViewBtn();
        #endregion

        #region 宝藏信息
        _treasureMapInfo = transform.Find("AnchorBottomRight/AnchorFix/TreasureMapInfo").gameObject;
        #endregion

        #region 副本任务追踪
        TaskScript = transform.Find("AnchorTopRight/TaskPanel").GetComponent<NQuestGuideComponent>();
        #endregion

        #region 三界赤魔
        _skyMonsterBtn = transform.Find("AnchorBottomRight/AnchorFix/Root/SkyMonsterBtn").gameObject;

        // Caches the sky-monster child widgets that _SetSkyMonsterBtn tints and ShowNewTips
        // toggles each second. The quick-match bubble, effect and join button all start hidden.
        skyMonsterIcon1 = _skyMonsterBtn.transform.FindChild("Btn/Background").GetComponent<UISprite>();
        skyMonsterIcon2 = _skyMonsterBtn.transform.FindChild("Btn/Icon").GetComponent<UISprite>();
        skyMonsterIcon3 = _skyMonsterBtn.transform.FindChild("Btn/Sprite").GetComponent<UISprite>();
        skyMonsterIcon4 = _skyMonsterBtn.transform.FindChild("Btn/Back").GetComponent<UISprite>();
        skyMonsterTime = _skyMonsterBtn.transform.FindChild("Btn/Label").GetComponent<UILabel>();

        skyMonsterBg = _skyMonsterBtn.transform.FindChild("Btn/DoNotUseFind").gameObject;
        skyMonsterTips = _skyMonsterBtn.transform.FindChild("Btn/QiPaoContainer/LblQiPao").GetComponent<UILabel>();
        skyMonsterObj = _skyMonsterBtn.transform.FindChild("Btn/QiPaoContainer").gameObject;
        UIEventListener.Get(skyMonsterObj).onClick = SkyMonsterTipsBtnOnClick;

        skyMonsterEffect = _skyMonsterBtn.transform.FindChild("Btn/Effect_ui_SkyMonster_Icon").gameObject;

        skyMonsterTips.text = UICommon.GetTextName(90320560);
        skyMonsterJoinTeam = _skyMonsterBtn.transform.FindChild("Btn/JoinTeamBtn").gameObject;
        godTeamSign = _skyMonsterBtn.transform.FindChild("Btn/GodTeamSign").gameObject;
        UIEventListener.Get(skyMonsterJoinTeam).onClick = SkyMonsterJoinTeamOnClick;
        skyMonsterObj.SetActive(false);
        skyMonsterEffect.SetActive(false);
        skyMonsterJoinTeam.SetActive(false);
        #endregion

        #region 战神之邀
        teamInviteBtn = transform.Find("AnchorBottom/InviteBtn").gameObject;
        #endregion

        TeamJoinTipsGo = _skyMonsterBtn.transform.FindChild("Btn/TeamJoinTips").gameObject;
        TeamJoinTipsGo.SetActive(false);
        TeamJoinTipsLbl = _skyMonsterBtn.transform.FindChild("Btn/TeamJoinTips/LblQiPao").GetComponent<UILabel>();
        // The text needs the chapter of the second remind task. It is empty when that task is not
        // found.
        TeamJoinTipsLbl.text = GetTeamJoinTipsText();

        AddResourceReference();

        // Runs once right away so the button is correct immediately, then every second starting
        // one second later. CancelInvoke first prevents a second repeating invoke when
        // AddReference runs again.
        SecondCallback();
        CancelInvoke("SecondCallback");
        InvokeRepeating("SecondCallback", 1f, 1f);
    }
    #region 主菜单回调
    /// <summary>
    /// 监听事件
    /// </summary> 
    public override void AddEventListener()
    {
        // Binds NGUI click and drag handlers to the widgets found in AddReference, which therefore
        // must have run first. It also attaches the VIP, experience, arena, red-point and
        // finished-task callbacks to the local player's properties, and then loads the avatar
        // texture.
        base.AddEventListener();

        _assertComponent.AddEventListener();
        _popMenuComponent.AddEventListener();
        
        UIEventListener.Get(ChongZhiBtn).onClick = _ChongZhiBtnOnClick;
        UIEventListener.Get(FuLiBtn).onClick = _FuLiBtnOnClick;
        UIEventListener.Get(MailBtn).onClick = _MailBtnOnClick;
        UIEventListener.Get(VipBtn).onClick = _VipOnClick;

        UIEventListener.Get(ChatBtn).onClick = _ChatBtnOnClick;
        UIEventListener.Get(PlayerInfoBtn).onClick = _PlayerInfoBtnOnClick;
        UIEventListener.Get(ExpansionPackBtn).onClick = _ExpansionPackBtnOnClick;
        UIEventListener.Get(ActivityBtn).onClick = _ActivityBtnOnClick;
        UIEventListener.Get(CompleteBtn).onClick = _CompeleteBtnOnClick;
        UIEventListener.Get(RankBtn).onClick = _RankBtnOnClick;
        UIEventListener.Get(TaskBtn).onClick = _TaskBtnOnClick;
        UIEventListener.Get(_timeLimitActivityBtn).onClick = _TimeLimitActivityBtnOnClick;
        UIEventListener.Get(_tastsBtn).onClick = _TasksBtnOnClick;
        UIEventListener.Get(goQuanMinChongCi).onClick = OnQuanMinChongCi;

        UIEventListener.Get(_firstRechargeBtn).onClick = _FirstRechargeBtnOnClick;
        UIEventListener.Get(trumpBtn).onClick = _TrumpWndBtnOnClick;
        UIEventListener.Get(BeiBaoBtn).onClick = _BeiBaoBtnOnClick;
        UIEventListener.Get(HaoYouBtn).onClick = _XianTingBtnOnClick;
        UIEventListener.Get(BankBtn).onClick = OnOpenBank;
        UIEventListener.Get(SystemSetBtn).onClick = _SystemSetBtnOnClick;
        UIEventListener.Get(MenuBtn).onClick = _MenuBtnOnClick;
        UIEventListener.Get(_heroBtn).onClick = _HeroBtnOnClick;
        UIEventListener.Get(_shopBtn).onClick = _ShopBtnOnClick;
        UIEventListener.Get(_sheJiaoBtn).onClick = _SheJiaoBtnOnClick;
        UIEventListener.Get(_lingShouBtn).onClick = _LingShouBtnOnClick;
        UIEventListener.Get(_switchBtn).onClick = _SwitchBtnOnClick;
        UIEventListener.Get(_pvpBtn).onClick = _TelvarelJiChangBtnOnClick;
        UIEventListener.Get(_trialBtn).onClick = _JiangHuBtnOnClick;
        UIEventListener.Get(_expeditionBtn).onClick = _ShiLianBtnOnClick;
        UIEventListener.Get(_barBtn).onClick = _JiuGuanBtnOnClick;
        UIEventListener.Get(_transBtn).onClick = _TransBtnOnClick;

        UIEventListener.Get(goEightDayActivity).onClick = OnEightDayActivity;
        UIEventListener.Get(rechargeBtn).onClick = _RechargeBtnOnClick;
        UIEventListener.Get(zhuZaiZhengBaBtn).onClick = _ZhuZaiZhengBaBtnOnClick;
        UIEventListener.Get(luckyWheelBtn).onClick = _LuckyWheelBtnOnClick;
        UIEventListener.Get(jiuGongGeBtn).onClick = _JiuGongGeBtnOnClick;
        UIEventListener.Get(monsterRideBtn).onClick = _MonsterRideBtnOnClick;
        UIEventListener.Get(crossServerCostBtn).onClick = _CrossServerCostBtnOnClick;

		UIEventListener.Get(_fightBtn).onClick = _FightBtnOnClick;
        #endregion

        UIEventListener.Get(teamInviteBtn).onClick = _TeamInviteBtnOnClick;

        #region scene
        // Each extra scene object gets the same drag handlers as SceneDrag, so dragging on any of
        // them scrubs the camera.
        for (int i = 0; i < sceneBtns.Count; ++i)
        {
            GameObject _go = sceneBtns[i];

            UIEventListener.Get(_go).onDrag = OnSceneDrag;
            UIEventListener.Get(_go).onDragEnd = OnSceneDragEnd;
        }

        UIEventListener.Get(SceneDrag).onDrag = OnSceneDrag;
        UIEventListener.Get(SceneDrag).onDragEnd = OnSceneDragEnd;
        UIEventListener.Get(SceneDrag).onClick = OnSceneClick;
        #endregion
        #region PlayerInfoCallBack
        // Attaching a handle to a property's CallbackList means each later change to that property
        // calls the paired handler. For example, a VIP level change relabels the portrait through
        // _OnVIPLevelUpdateCallBack.
        Player.LocalPlayer.Property.VIPLevel.CallbackList.Attach(_VIPLevelUpdateCallBack, _OnVIPLevelUpdateCallBack);
        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_expUpdateCallBack, _OnExpUpdateCallBack);
        Player.LocalPlayer.Property.ArenaInfo.CallbackList.Attach(_MainArenaInfoCallback, _OnMainArenaInfoCallback);
        Player.LocalPlayer.Property.ServerRedPoint.CallbackList.Attach(_RedPointCallback, _OnRedPointCallBack);
        Player.LocalPlayer.Property.FinishTask.CallbackList.Attach(_finishTaskCallback, _OnFinishTaskCallBack);
        #endregion
        #region 日常
        UIEventListener.Get(_riChangBtn).onClick = _RiChangBtnOnClick;
        UIEventListener.Get(_rongLuBtn).onClick = _RongLuBtnOnClick;
        UIEventListener.Get(_lingQiBtn).onClick = _LingQiBtnOnClick;
        UIEventListener.Get(_bloodBtn).onClick = _BloodBtnOnClick;
        UIEventListener.Get(_shenShuBtn).onClick = _ShenShuBtnOnClick;
        UIEventListener.Get(_returnTeamBtn).onClick = _ReturnTeamBtnOnClick;
        #endregion
        #region 体力
        UIEventListener.Get(_tili).onPress = _TiLiOnPress;
        #endregion 

        // 头像读图
        HeroStruct _hero = ViSealedDB<HeroStruct>.Data(Player.LocalPlayer.Property.Avartar.Value);
        UITexture _texture = PlayerInfoBtn.GetComponent<UITexture>();
        // The texture name is "R_" plus the second underscore-separated part of the hero's
        // IconName, so "H_1001_x" gives "R_1001". An IconName without an underscore makes the [1]
        // index throw.
        UICommon.GetTextureByName(_texture, "R_" + _hero.IconName.Split('_')[1], true, true);
        if (_texture.mainTexture == null)
        {
            HayUtil.Debug.LogError("呼叫老王，主城头像无法加载,ID:" + _hero.ID + ",Icon:R_" + _hero.IconName.Split('_')[1]);
        }

        // 初始化内容
        transform.parent.GetComponent<UIPanel>().SetDirty();

        UIEventListener.Get(_functionViewBtn).onClick = _FunctionViewBtnOnClick;

        UIEventListener.Get(_skyMonsterBtn).onClick = _TeamBattleBtnOnClick;

        SetCiDengReward();
    }
    #region 日常月卡回调
    /// <summary>
    /// Restyles the daily-login button from a reward state that Lua returns. State 0, 1 or 2 picks
    /// one of three sprites, and any other value keeps the current sprite. The icon is first set to
    /// native size, then locked to its aspect ratio at height 20, and the background is made 9
    /// wider. For example, a native 80×40 icon becomes 40×20 with a background 49 wide.
    /// </summary>
    public void SetCiDengReward()
    {
        UIEventListener.Get(goCiRiDenglu).onClick = OnCiRiDengLu;
        UISprite _iconSprite = goCiRiDenglu.transform.Find("Sprite").GetComponent<UISprite>();
        UISprite _back = goCiRiDenglu.transform.Find("Background").GetComponent<UISprite>();
        CornerMaskComp cornerMark = goCiRiDenglu.transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
        cornerMark.SetTargetActive();
        

        long state = (long)ViLua.CallLuaFunction("TianJiangShenBingHelper.GetRewardState")[0];

        if (state >= 0 && state <=2)
        {
            switch (state)
            {
                case 0:
                    _iconSprite.spriteName = "TianJiangShenBing";
                    break;
                case 1:
                    _iconSprite.spriteName = "DianJiLingQu";
                    break;
                case 2:
                    _iconSprite.spriteName = "YilINGQ";
                    break;
            }
        }
        _iconSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        _iconSprite.MakePixelPerfect();
        _iconSprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
        _iconSprite.height = 20;

        _back.width = _iconSprite.width + 9;
        Transform buttonParent = goCiRiDenglu.transform.parent;
        GameObject grandpa = buttonParent.transform.parent.gameObject;

        // The button's grandparent is asked through Lua to "Refresh" so the surrounding group
        // re-lays out around the new width.
        ViLuaExtensionMethods.CallLuaFunction(grandpa, "Refresh");



    }
    #endregion

    #region 大小按钮回调
    /// <summary>
    /// 对大小按钮状态进行刷新
    /// </summary>
    public void RefreshLessMoreButtonGroup()
    {
        // Triggers the same grandparent "Refresh" that SetCiDengReward ends with, without
        // restyling the login button.
        Transform buttonParent = goCiRiDenglu.transform.parent;
        GameObject grandpa = buttonParent.transform.parent.gameObject;

        ViLuaExtensionMethods.CallLuaFunction(grandpa, "Refresh");
    }

    public void SetQuanMingChongJiRedPoint()
    {
        CornerMaskComp cornerMark = goQuanMinChongCi.transform.Find("UICornerMark").GetComponent<CornerMaskComp>();        
        cornerMark.SetTargetActive();
    }
    #endregion

    /// <summary>
    /// 移除事件监听
    /// </summary> 
    public override void RemoveEventListener()
    {
        //scene
        base.RemoveEventListener();
      
        _assertComponent.RemoveEventListener();
        _VIPLevelUpdateCallBack.End();
        _expUpdateCallBack.End();
        _RedPointCallback.End();
        _finishTaskCallback.End();
        _JinBiCallback.End();
        EightDayVersionCallback.End();
    }
    #region 界面替换
    /// <summary>
    /// 初始化玩家信息
    /// </summary>
    private void initView()
    {
        // 玩家VIP
        _OnVIPLevelUpdateCallBack(0,null,null);

        // 玩家姓名
        _NameLabel.text = Player.LocalPlayer.Property.PlayerName;

        // 玩家等级
        _LevelLabel.text = Player.LocalPlayer.Property.Level.Value.ToString();

        // 玩家排名
        if (UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank <= 0)
            _RankLabel.text = string.Format(_GetTextName(290), _GetTextName(15043));
        else
            _RankLabel.text = string.Format(_GetTextName(290),UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank.ToString());

        // 玩家经验值
        _SetExp();
    }

	/// <summary>
	/// 更新经验条
	/// </summary>
	private void _SetExp()
	{
        // Progress is the experience divided by the level's m_iExp, computed in decimal from the
        // long values. For example, 300 of 1200 gives 0.25 and a fill of 0.25 × 0.92 = 0.23. When
        // the level's m_iExp is 0 or less, progress stays 0.
        long exp = Player.LocalPlayer.Exp;
        int level = Player.LocalPlayer.Property.Level.Value;
		PlayerLevelStruct structLevel = ViSealedDB<PlayerLevelStruct>.Data(level);
		float progress = 0.0f;
		if (structLevel.m_iExp > 0)
			progress = (float)((decimal)exp / (decimal)structLevel.m_iExp);

        _LevelLabel.text = level.ToString();
        _expProgressBar.fillAmount = progress * 0.92f;
    }
    #endregion

    #region 提示信息
    /// <summary>
    /// 更新界面
    /// </summary>
    public void updateTipView()
    {
    }
    #endregion

    #region Event Callback
    /// <summary>
    /// 点击Vip按钮, 打开Vip界面
    /// </summary>
    private void _VipOnClick(GameObject go)
    {
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Vip);
    }
    #endregion

    #region 体力长按回调
    private void _TiLiOnPress(GameObject go, bool isPress)
    {
    }
    #endregion

    #region 功能预览按钮事件
    private void _FunctionViewBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_FunctionView);
    }

    private void _SetFunctionViewBtn()
    {
        // Walks the preview table in order. The first entry whose NeedTask is unfinished and whose
        // NextIcon is not empty sets the icon, the name sprite and a chapter label. The icon is
        // scaled to 0.56 when RollToken is 1 and to 0.8 otherwise. If the walk reaches the last
        // entry without a match, that iteration applies the chest fallback and hides the label. An
        // empty table changes nothing.
        List<FunctionViewData> _datas = ViSealedXMLHashDB<FunctionViewData, FunctionViewDataCollect>.Datas;
        for (int i = 0; i < _datas.Count; i++)
        {                 
            if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(_datas[i].NeedTask) &&
                    _datas[i].NextIcon != string.Empty)
            {
                UISprite _iconSprite = _functionViewBtn.transform.Find("Icon").GetComponent<UISprite>();
                UISprite _sprite;
                _iconSprite.spriteName = _datas[i].NextIcon;
                _iconSprite.MakePixelPerfect();

                if (_datas[i].RollToken == 1)
                {
                    _iconSprite.transform.localScale = Vector3.one * 0.7f*0.8f;
                }
                else
                {
                    _iconSprite.transform.localScale = Vector3.one * 0.8f;
                }

                _sprite = _functionViewBtn.transform.Find("Sprite").GetComponent<UISprite>();
                _sprite.spriteName = _datas[i].NextName;
                _sprite.MakePixelPerfect();
                _sprite.transform.localScale = Vector3.one * 0.8f;

                UILabel _label = _functionViewBtn.transform.Find("Label").GetComponent<UILabel>();
                _sprite = _functionViewBtn.transform.Find("DoNotUseFind").GetComponent<UISprite>();
                _label.gameObject.SetActive(true);
                _label.text = string.Format(_GetTextName(77062), UIDataMgr.Ins.TaskBusinessData.GetTask(_datas[i].NeedTask).ChapterID);
                _sprite.gameObject.SetActive(true);
                break;
            }
            else if (i == _datas.Count - 1)
            {
                UISprite _iconSprite = _functionViewBtn.transform.Find("Icon").GetComponent<UISprite>();
                _iconSprite.spriteName = "BaoXiang";
                _iconSprite.transform.localScale = Vector3.one * 0.8f;
                UISprite _sprite = _functionViewBtn.transform.Find("Sprite").GetComponent<UISprite>();
                _sprite.spriteName = "BaoXiangZi";
                _sprite.MakePixelPerfect();
                _sprite.transform.localScale = Vector3.one * 0.8f;
                UILabel _label = _functionViewBtn.transform.Find("Label").GetComponent<UILabel>();
                _sprite = _functionViewBtn.transform.Find("DoNotUseFind").GetComponent<UISprite>();
                _label.gameObject.SetActive(false);
                _sprite.gameObject.SetActive(false);
                break;
            }
        }
    }
    #endregion

    #region 宝藏按钮事件
	/// <summary>
	/// 显示宝藏信息
	/// </summary>
	/// <param name="property"></param>
	public void ShowTreasureMapInfo(TreasureProperty property)
	{
    }

    /// <summary>
    /// 隐藏宝藏信息
    /// </summary>
    public void HideTreasureMapInfo()
    {
    }
    #endregion

    #region 日常按钮事件
    private void _ReturnTeamBtnOnClick(GameObject go)
    {
    }
    /// <summary>
    /// Plays the scroll sound, collapses the menus and shows only the notice text 74. Several other
    /// handlers here give the same response.
    /// </summary>
    private void _RiChangBtnOnClick(GameObject go)
    {
        // 按钮点击音效
        SoundManager.Instance.PlayBtnScrollOpenSound();
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    private void _RongLuBtnOnClick(GameObject go)
    {
        // 按钮点击音效
        SoundManager.Instance.PlayBtnScrollOpenSound();
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }
    
    public void _LingQiBtnOnClick(GameObject go)
    {
    }

    public void _BloodBtnOnClick(GameObject go)
    {
        // CheckFunctionLock with ID 310 shows the unlock-chapter message and stops here while that
        // function is still locked.
        if (!CheckFunctionLock(310, true))
        {
            return;
        }

        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Master);
    }

    private void _ShenShuBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    private void _GongGaoBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    private void _QianDaoBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    public void _ActivityBtnOnClick(GameObject go)
    {
        // Level-gated through FunctionIsOpen (open ID 19). The activity window then opens on tab
        // one, or on tab two for the complete button, and the tab is set before the window switch.
        if (!FunctionIsOpen(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW, true))
        {
            return;
        }

        _HideSubMenus();
        UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
    }

    public void _CompeleteBtnOnClick(GameObject go)
    {
        if (!FunctionIsOpen(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW, true))
        {
            return;
        }

        _HideSubMenus();
        UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabTwo;
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
    }

    void _TimeLimitActivityBtnOnClick(GameObject go)
    {
        _HideSubMenus();

        // A dynamic activity is requested from the server by ID. A static one opens the Lua
        // activity window and then calls SetActivity on its view, which needs GetLuaView to find
        // "ActivitySystemWnd" once the switch is made.
        ActivityDataStruct activityInfo = UIDataMgr.Ins.AcitivityBusiness.GetFirstActivity();

        if (activityInfo.IsDynamic)     //运营活动
        {
            PlayerClientCellInvoker.GetOperateActivityInfo(Player.LocalPlayer, activityInfo.ID);
        }
        else    //静态活动
        {
            _TryOpenWnd("WND_ActivitySystem_Lua");
            LuaViewController lvc = ViLua.GetLuaView("ActivitySystemWnd");
            lvc.csComp.CallLuaFunction("SetActivity");
        }
    }

    /// <summary>
    /// 全民重祭按钮
    /// </summary>
    private void OnQuanMinChongCi(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], _priority:150);
        cWndManager.Instance.OutCallActiveResidentWnd("WND_UILevelRewardWnd_Lua");
    }

    /// <summary>
    /// 每日登陆
    /// </summary>
    /// <param name="go"></param>
    private void OnCiRiDengLu(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], _priority: 150);
        cWndManager.Instance.OutCallActiveResidentWnd("WND_UITianJiangShenBingWnd_Lua");
    }

    public void _TasksBtnOnClick(GameObject go)
    {
        if (!CheckFunctionLock(140, true))
        {
            return;
        }
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_DailyMainTask);
    }


    /// <summary>
    /// 检查功能是否可用
    /// </summary>
    /// <param name="openID"></param>
    /// <param name="isShowMessage"></param>
    /// <returns></returns>
    private bool CheckFunctionLock(int openID, bool isShowMessage = true)
    {
        // GetTaskID returns -1 when the function is already unlocked. Any other value is the task
        // that unlocks it; that task's chapter is named in message 90100060, and the method
        // returns false. With isShowMessage false the check is silent, as SkyMonsterBtnActive uses
        // it.
        int _taskId = UIDataMgr.Ins.OpenFunctionData.GetTaskID(openID);
        if (_taskId != -1)
        {
            TaskTableData _task = UIDataMgr.Ins.TaskBusinessData.GetTask(_taskId);

            if (isShowMessage)
            {
                UICommon.ShowMessage(string.Format(_GetTextName(90100060), _task.ChapterID));
            }

            return false;
        }

        return true;
    }

    private void _FirstRechargeBtnOnClick(GameObject go)
    {
        // 按钮点击音效
        SoundManager.Instance.PlayBtnScrollOpenSound();
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    private void _PlayerInfoBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_PlayerInfo);
    }

    private void _TaskBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74)); 
    }

    private void _HaoYouBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    private void _ChatBtnOnClick(GameObject go)
    {
        _HideSubMenus();
    }

    private void _MailBtnOnClick(GameObject go)
    {
        // 按钮点击音效
        SoundManager.Instance.PlayBtnScrollOpenSound();
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Mail);
    }

    private void _OpenSetingClick(GameObject go)
    {
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_PLAYERSET);
    }

    /// <summary>
    /// Marks the bank as opened from the main screen only after the switch, so the bank
    /// controller's component must exist by then.
    /// </summary>
    private void OnOpenBank(GameObject go)
    {
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Bank);
        AllWndInstance.Instance.BankController.Comp.IsMainOpen = true;
    }

    public void _TrumpWndBtnOnClick(GameObject go)
    {        
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // Unlike most buttons, this switches to the Lua trump window by name without collapsing
        // the sub menus or the container.
        _GetController().SwitchToChild("WND_UITrumpWnd_Lua");
    }

    private void _BeiBaoBtnOnClick(GameObject go)
    {
        ShowBeiBaoRedPoint(false);
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Bag);
    }

    private void _SystemSetBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_PLAYERSET);
    }

    private void _ExpansionPackBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UIExpansionPackWnd);
    }
    #endregion

    #region 菜单按钮
    private void _ChongZhiBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        Player.LocalPlayer.OnGMExec(".testgve 0");
    }

    private void _FuLiBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        Player.LocalPlayer.OnGMExec(".testgve 1");
    }

    private void _RankBtnOnClick(GameObject go)
    {
        if (!CheckFunctionLock(270, true))
        {
            return;
        }

        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Rank);
        AllWndInstance.Instance.RankWndInstance.Comp.SetData(RankType.RANK_LEVEL);
    }

    private void _FightBtnOnClick(GameObject go)
    {
        _HideSubMenus();

        // The chapter window opens 0.6 seconds after the click, through _openEffect.
        // EnterFromSpaceType is set first so the chapter window knows it came from the main space.
        StartCoroutine(_openEffect());
    }

    private IEnumerator _openEffect()
    {
	    yield return new WaitForSeconds(0.6f);

        AllWndInstance.Instance.LevelChapterWndInstance.EnterFromSpaceType = SpaceType.MAIN_SPACE;

        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_LevelChapter);
    }

    public void _TransBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Map);
    }

    private void OnEightDayActivity(GameObject go)
    {
        // Opens the window immediately while the cached eight-day data is still current. Otherwise
        // it asks the server for the version held in EightDayVersionTime. A change to that
        // property resets DataIsNew through OnEightDayVersionCallback.
        if(UIDataMgr.Ins.EightDayData.DataIsNew)
        {
            OpenEightDay();
        }
        else
        {
            PlayerClientCellInvoker.FesttivalEightDay(Player.LocalPlayer, Player.LocalPlayer.Property.EightDayVersionTime.Value);
        }
    }

    private void _RechargeBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], _priority: 150);
        // Uses the same conditions as SetRechargeBtnState, so the button's look and its target
        // stay consistent. When FunctionControlList contains 4, total recharge below
        // ChargeDatas[2].ChargeNum, or either first-recharge bit clear, sends the player to first
        // charge. Otherwise the daily-charge Lua window opens when available, or else the normal
        // recharge window. ChargeDatas needs at least three entries.
        if (UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(t => t == 4))
        {
            if (Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_ALL_RECHARGE) < UIDataMgr.Ins.UIChargeData.ChargeDatas[2].ChargeNum
                 || (Player.LocalPlayer.Property.FirstRechargeFlag.Value & 1) != 1 || (Player.LocalPlayer.Property.FirstRechargeFlag.Value & 2) != 2)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UIFirstCharge);
                return;
            }
        }
        if(UIDataMgr.Ins.UIMasterData.IsShowDayCharge())
        {
            cWndManager.Instance.OutCallActiveResidentWnd("WND_UIDayChargeWnd_Lua");
        }
        else
        {
            _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Recharge);
        }
    }

    /// <summary>
    /// 设置充值按钮显示状态
    /// </summary>
    public void SetRechargeBtnState()
    {
        // Puts the button in one of three states. The first-charge state uses the ShouChong
        // sprites with the corner mark. The daily-charge state keeps the corner mark and uses the
        // RiChongTuBiao icon. The plain recharge state hides the corner mark and turns the effect
        // on. The checks run in that order and the first match wins.
        GameObject _rechargeEffect = rechargeBtn.transform.Find("Effect_UI_chongzhi").gameObject;
        if (UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(t => t == 4))
        {
            if (Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_ALL_RECHARGE) < UIDataMgr.Ins.UIChargeData.ChargeDatas[2].ChargeNum
                || (Player.LocalPlayer.Property.FirstRechargeFlag.Value & 1) != 1 || (Player.LocalPlayer.Property.FirstRechargeFlag.Value & 2) != 2)
            {
                rechargeBtn.transform.Find("UICornerMark").gameObject.SetActive(true);
                rechargeBtn.transform.Find("Icon").GetComponent<UISprite>().spriteName = "ShouChong";
                rechargeBtn.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "ShouChongZi";
                _rechargeEffect.SetActive(false);
                return;
            }
        }
        if(UIDataMgr.Ins.UIMasterData.IsShowDayCharge())
        {
            rechargeBtn.transform.Find("UICornerMark").gameObject.SetActive(true);
            rechargeBtn.transform.Find("Icon").GetComponent<UISprite>().spriteName = "RiChongTuBiao";
            rechargeBtn.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "ShouChongZi";
            _rechargeEffect.SetActive(false);
        }
        else
        {
            rechargeBtn.transform.Find("UICornerMark").gameObject.SetActive(false);
            rechargeBtn.transform.Find("Icon").GetComponent<UISprite>().spriteName = "ChongZhi";
            rechargeBtn.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "ChongZhiZi";
            _rechargeEffect.SetActive(true);
        }
    }

    private void _ZhuZaiZhengBaBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], _priority: 150);
        if(UIDataMgr.Ins.UIMasterData.TryGetZhuZaiZhengBaOperateActivityBase())
        {
            // The window opens from PreviewTime days before StartTime until FinishTime. For
            // example, with a preview of 2, it opens from StartTime minus two days. Before
            // StartTime the waiting window opens, and afterwards the main one. A hit returns here,
            // so the element activity below is only considered when this one is outside its
            // window.
            if(ViTimerInstance.SeverTime >= UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.StartTime
                - ConstValue.ZhengBaPreviewTime.Value * ViTickCount.DAY)
            {
                if(ViTimerInstance.SeverTime <= UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.FinishTime)
                {
                    if(ViTimerInstance.SeverTime < UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.StartTime)
                    {
                        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_MasterSupremacyWait);
                    }
                    else
                    {
                        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_MasterSupremacy);
                    }
                    return;
                }
            }
        }
        //新增元素争霸赛活动
        if (UIDataMgr.Ins.UIMasterData.TryGetElementOperateActivityBase())
        {
            // Same timing as above with the element preview length, plus a level gate. Below
            // ElementOpenLevel, the player gets message 90700710 with the required level and
            // nothing opens.
            if (ViTimerInstance.SeverTime >= UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.StartTime
                - ConstValue.ElementPreviewTime.Value * ViTickCount.DAY)
            {
                if (ViTimerInstance.SeverTime <= UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.FinishTime)
                {
                    if (Player.LocalPlayer.Property.Level.Value < ConstValue.ElementOpenLevel.Value)
                    {
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(90700710), ConstValue.ElementOpenLevel.Value));
                        return;
                    }
                    if (ViTimerInstance.SeverTime < UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.StartTime)
                    {
                        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_MasterSupremacyWait);
                    }
                    else
                    {
                        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_MasterElementWnd);
                    }
                        
                }
            }
        }
    }
    /// <summary>
    /// 幸运转盘
    /// </summary>
    private void _LuckyWheelBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_LuckyWheelWnd);
    }

    /// <summary>
    /// 八日活动
    /// </summary>
    public void OpenEightDay()
    {
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_EightDay);
        AllWndInstance.Instance.EightDayActivity.Comp.Init();
    }

    private void _JiuGongGeBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], _priority: 150);
        if (UIDataMgr.Ins.UIMasterData.TryGetJiuGongGeOperateActivityBase())
        {
            // Opens the Lua treasure window only between StartTime and FinishTime inclusive.
            // Outside that range, or without activity data, only the click sound plays.
            if (ViTimerInstance.SeverTime >= UIDataMgr.Ins.UIMasterData.JiuGongGeOperateActivityBase.StartTime )
            {
                if (ViTimerInstance.SeverTime <= UIDataMgr.Ins.UIMasterData.JiuGongGeOperateActivityBase.FinishTime)
                {
                    _TryOpenWnd("WND_UILingZangTreasuresWnd_Lua");
                }
            }
        }
    }

    /// <summary>
    /// 幻兽骑乘
    /// </summary>
    private void _MonsterRideBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], _priority: 150);
        // The Lua second window opens when the Beast function is already unlocked (checked without
        // a tip), and the C# MonsterRide window otherwise. Either way the red point is cleared and
        // the corner mark refreshed afterwards.
        if(ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Beast, false))
        {
            cWndManager.Instance.OutCallActiveResidentWnd("WND_UIMonsterRideSecondWnd_Lua");
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MonsterRideWnd);
        }
        UIDataMgr.Ins.MonsterRideDataMng.ShowRedPoint = false;
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eMonsterRide);
    }

    /// <summary>
    /// 跨服祭天
    /// </summary>
    private void _CrossServerCostBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], _priority: 150);
        _TryOpenWnd("WND_UICrossServerCostWnd_Lua");
    }



    /// <summary>
    /// 酒馆按钮点击
    /// </summary>
    public void _JiuGuanBtnOnClick(GameObject go)
    {
        if (!CheckFunctionLock(250, true))
        {
            return;
        }

        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ChouKa);
    }

    /// <summary>
    /// 竞技场按钮点击
    /// </summary>
    private void _TelvarelJiChangBtnOnClick(GameObject go)
    {
    }

    /// <summary>
    /// 试炼按钮
    /// </summary>
    private void _ShiLianBtnOnClick(GameObject go)
    {
        _HideSubMenus();
    }

    /// <summary>
    /// 挂机按钮
    /// </summary>
    private void _GuaJiBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }
    /// <summary>
    /// 仙听按钮
    /// </summary>
    private void _XianTingBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        // In builds without ShowLevelDebugWnd this shows the notice text, and with it the button
        // opens the level chapter window directly.
        if (!PublishVersion.ShowLevelDebugWnd)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
        }
        else 
        {
            _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_LevelChapter);
        }
    }
    /// <summary>
    /// 江湖按钮
    /// </summary>
    private void _JiangHuBtnOnClick(GameObject go)
    {
        _HideSubMenus();
    }

    /// <summary>
    /// 机始按钮
    /// </summary>
    private void _JiShiBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    /// <summary>
    /// 帮派按钮
    /// </summary>
    private void _BangPaiBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    /// <summary>
    /// 将魂按钮
    /// </summary>

    public void _HeroBtnOnClick(GameObject go)
    {
        if (!CheckFunctionLock(100, true))
        {
            return;
        }

        _HideSubMenus();

        UIDataMgr.Ins.HeroDataMgr.IsShowHeroListDynamicEffect = true;

        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ReHeroList);
    }

    /// <summary>
    /// 商店按钮
    /// </summary>
    private void _ShopBtnOnClick(GameObject go)
    {
        // The lock check runs before the sound, so a locked shop produces the unlock message but
        // no scroll sound.
        if (!CheckFunctionLock(260, true))
        {
            return;
        }

        // 按钮点击音效
        SoundManager.Instance.PlayBtnScrollOpenSound();

        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Shop);
    }

    /// <summary>
    /// 社交按钮
    /// </summary>
    private void _SheJiaoBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        // A friend-info refresh request is sent to the server before the friend window opens.
        PlayerClientCellInvoker.FriendRefreshFriendInfo(Player.LocalPlayer);
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Friend);
    }

    /// <summary>
    /// 玲兽按钮
    /// </summary>
    public void _LingShouBtnOnClick(GameObject go)
    {
        if (!CheckFunctionLock(160, true))
        {
            return;
        }

        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Beast);
    }

    /// <summary>
    /// 收缩按钮
    /// </summary>
    public void _SwitchBtnOnClick(GameObject go)
    {
        // Slides the bottom-right container by the background sprite's width, and the switch
        // button by 36 less. For example, a width of 300 moves the container 300 and the switch
        // 264, to the left when collapsed and back to the right when expanded. Both moves take 0.5
        // s. The icon is flipped to point the new way.
        SoundManager.Instance.PlayButtonClickSound();

		UISprite _sprite = transform.Find("AnchorBottomRight/AnchorFix/Container/Background").GetComponent<UISprite>();

        if (_switch)
        {
            _switchBtn.transform.Find("Icon").GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;
            // iTween.MoveTo with a position works in world space, so the local offset is converted
            // through the parent's TransformPoint first.
            iTween.MoveTo(_switchBtn, _switchBtn.transform.parent.TransformPoint(_switchBtn.transform.localPosition + new Vector3(-_sprite.width + 36, 0, 0)), 0.5f);
            iTween.MoveTo(_container, _container.transform.parent.TransformPoint(_container.transform.localPosition + new Vector3(-_sprite.width, 0, 0)), 0.5f);
        }
        else
        {
            _switchBtn.transform.Find("Icon").GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
            iTween.MoveTo(_switchBtn, _switchBtn.transform.parent.TransformPoint(_switchBtn.transform.localPosition + new Vector3(_sprite.width - 36, 0, 0)), 0.5f);
            iTween.MoveTo(_container, _container.transform.parent.TransformPoint(_container.transform.localPosition + new Vector3(_sprite.width, 0, 0)), 0.5f);
        }

        _switch = !_switch;
    }

    /// <summary>
    /// Stops any running slide and snaps both widgets to fixed local rest positions, with _switch
    /// back to true. Because _HideSubMenus calls this, almost every button click also collapses the
    /// container.
    /// </summary>
    private void _ResetContainer()
    {
        iTween.Stop(_switchBtn);
        iTween.Stop(_container);

        _switchBtn.transform.Find("Icon").GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
        _switchBtn.transform.localPosition = new Vector3(-34, 315, 0);
        _container.transform.localPosition = new Vector3(267, 315, 0);
        _switch = true;
    }
    #endregion

    #region 菜单响应
    private void _ShowSubMenus(List<MenuItemStruct> list, UIAnchor.Side side, Vector3 localpos, Vector3 position)
    {
        _popMenuComponent.gameObject.SetActive(true);
        _popMenuComponent.SetData(list, side, localpos, position);
    }

    /// <summary>
    /// Resets the group ID, empties and hides the pop menu, and returns the sliding container to
    /// rest.
    /// </summary>
    private void _HideSubMenus()
    {
        _menuGroupID = 0;
        _popMenuComponent.Clear();
        _popMenuComponent.gameObject.SetActive(false);
        _ResetContainer();
    }

    private MenuItemStruct _CreateMenuStruct(WndModuleDefine.WNDMODULE type, string icon, string name, int groupID)
    {
        MenuItemStruct _struct = new MenuItemStruct();
        _struct.Icon = icon;    // 图标
        _struct.Name = name;    // 名称
        _struct.GroupID = groupID;  // 分组ID
        _struct.Type = new ViEnum32<WndModuleDefine.WNDMODULE>((int)type);    // 跳转
        return _struct;
    }

    /// <summary>
    /// Walks the menu table from its last entry downward and appends every entry whose GroupID
    /// matches. The items therefore arrive in reverse table order, and _menuGroupID remembers the
    /// group.
    /// </summary>
    private void _GetMenuItems(int groupID, ref List<MenuItemStruct> items)
    {
        _menuGroupID = groupID;
        for (int i = ViSealedDB<MenuItemStruct>.Datas.Count - 1; i > 0; --i)
        {
            if (ViSealedDB<MenuItemStruct>.Datas[i].GroupID == groupID)
            {
                items.Add(ViSealedDB<MenuItemStruct>.Datas[i]);
            }
        }
    }

    /// <summary>
    /// Entry point for pop-menu items, which pass the window type as an int. The level gate comes
    /// first. Type 0 shows the notice text instead of switching windows.
    /// </summary>
    public void _OpenWnd(int wndType)
    {
        if (!FunctionIsOpen((WndModuleDefine.WNDMODULE)wndType, true))
        {
            return;
        }
        _HideSubMenus();
        if (wndType == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
        }
        else
        {
            _TryOpenWnd((WndModuleDefine.WNDMODULE)wndType);
        }
    }

    /// <summary>
    /// 检测功能是否可用
    /// </summary>
    /// <param name="wndType"></param>
    /// <returns></returns>
    private bool FunctionIsOpen(WndModuleDefine.WNDMODULE wndType, bool isNeedTip = false)
    {
        // Only the new activity window (open ID 19) and the beast list (open ID 15) are
        // level-gated. Every other window type counts as open.
        bool isOpen = true;

        switch (wndType)
        {
            case WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW:
            {
                isOpen = GetOpenStatueById(19, isNeedTip);
                break;
            }
			case WndModuleDefine.WNDMODULE.WND_BEASTLIST:
			{
				isOpen = GetOpenStatueById(15, isNeedTip);
				break;
			}
            default:
                break;
        }

        return isOpen;
    }

    /// <summary>
    /// Scans the first PlayerOpenDatalist record for entries with this ID. A match whose
    /// PlayerLevel is above the player's level returns false and, when asked, shows message 504
    /// with that level. For example, a required level of 30 at player level 25 blocks. An ID
    /// missing from the list counts as open.
    /// </summary>
    private bool GetOpenStatueById(int id, bool isNeedTip)
    {
        bool isOpen = true;

        for (int i = 0; i < ViSealedXMLDB<PlayerOpenDatalist>.GetData(0).list.Count; i++)
        {
            if (ViSealedXMLDB<PlayerOpenDatalist>.GetData(0).list[i].ID == id)
            {
                int level = ViSealedXMLDB<PlayerOpenDatalist>.GetData(0).list[i].PlayerLevel;

                if (Player.LocalPlayer.Property.Level.Value < level)
                {
                    if (isNeedTip)
                    {
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(504), level));
                    }
                    isOpen = false;
                    break;
                }
            }
        }

        return isOpen;
    }

    /// <summary>
    /// Both overloads switch the window controller to the child first and then play the shared UI
    /// sound, 34, at priority 150.
    /// </summary>
    private void _TryOpenWnd(WndModuleDefine.WNDMODULE wndType)
    {
        _GetController().SwitchToChild(wndType);

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], _priority: 150);
    }

    private void _TryOpenWnd(string wnd)
    {

        _GetController().SwitchToChild(wnd);

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], _priority: 150);
    }
    #endregion

    #region 跑马灯
    /// <summary>
    ///  启动跑马灯倒计时
    /// </summary>
    private void OnStartTime(ViTimeNodeInterface node)
    {
        // Fires every 0.1 seconds and immediately re-arms itself through _RefleshCDTimes, forming
        // a repeating chain until Hide detaches _tipTimerNode.
        double delta = ViTimerInstance.LocalTime - _LastestUpdateTime;
        _RefleshCDTimes();
    }

    /// <summary>
    /// 刷新倒计时(状态判别)
    /// </summary>
    private void _RefleshCDTimes()
    {
        ViTimerInstance.SetTime(_tipTimerNode, 0.1f, OnStartTime);
        _LastestUpdateTime = ViTimerInstance.LocalTime;
    }
    #endregion

    void _SetEmailTag()
    {
        // The Tip child under the mail button is shown exactly while MailDAL reports unhandled
        // mail.
        bool show = MailDAL.HasUnHandledMail();
        MailBtn.transform.Find("Tip").gameObject.SetActive(show);
    }

    #region 回调函数
    /// <summary>
    /// 更新VIp等级
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="node"></param>
    /// <param name="oldObject"></param>
    private void _OnVIPLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        // 更新玩家头像上的Vip等级
        _VipLabel.text = UICommon.ConvertVIPText("VIP") + Player.LocalPlayer.Property.VIPLevel.Value.ToString();
    }

    private void _OnExpUpdateCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        _SetExp();
    }

    /// <summary>
    /// 更新玩家排名
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="node"></param>
    /// <param name="oldObject"></param>
    private void _OnMainArenaInfoCallback(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        if (UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank <= 0)
            _RankLabel.text = string.Format(_GetTextName(290), _GetTextName(15043));
        else
            _RankLabel.text = string.Format(_GetTextName(290), UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank.ToString());
    }

    private void _OnRedPointCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        SetQuanMingChongJiRedPoint();
    }

    private void _OnFinishTaskCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eFunctionView);
    }
    #endregion

    #region 左侧菜单按钮
    public void _MenuBtnOnClick(GameObject go)
    {
        _HideSubMenus();
        _TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Task);
    }

    //菜单开启关闭动画
    IEnumerator MenuAnimator()
    {
        // Plays the hide animation when the menu is open and the show animation when it is closed.
        // It waits long enough for the staggered buttons, Count × 0.1 + 0.2 seconds (0.5 s for
        // three), before flipping isOpen.
        if (isOpen)
        {
            hideAnimation();
        }
        else
        {
            showAnimation();
        }
        yield return new WaitForSeconds(menuBtns.Count * 0.1f + 0.2f);
        isOpen = !isOpen;
        isPlayingAnimation = false;
        yield return null;
    }

    /// <summary>
    /// Adds a UIMainMenuBtnComponent to any button that lacks one and starts its open animation
    /// with its list index, so the first button in each list gets index 0. The menu icon's
    /// UIMainMenuBtnComponent2 animates alongside.
    /// </summary>
    void showAnimation()
    {
        for (int i = 0; i < menuBtns.Count; i++)
        {
            GameObject go = menuBtns[i];
            UIMainMenuBtnComponent mmb = go.transform.GetComponent<UIMainMenuBtnComponent>();
            if (mmb == null)
            {
                mmb = go.AddComponent<UIMainMenuBtnComponent>();
            }
            mmb.StartOpenAnimation(i);
        }
        UIMainMenuBtnComponent2 mmb2 = MenuBtn.transform.Find("Icon").GetComponent<UIMainMenuBtnComponent2>();
        if (mmb2 == null)
        {
            mmb2 = MenuBtn.transform.Find("Icon").gameObject.AddComponent<UIMainMenuBtnComponent2>();
        }
        mmb2.StartOpenAnimation();
        for (int i = 0; i < menuBtns2.Count; i++)
        {
            GameObject go = menuBtns2[i];
            UIMainMenuBtnComponent mmb = go.transform.GetComponent<UIMainMenuBtnComponent>();
            if (mmb == null)
            {
                mmb = go.AddComponent<UIMainMenuBtnComponent>();
            }
            mmb.StartOpenAnimation(i);
        }
        for (int i = 0; i < menuBtns3.Count; i++)
        {
            GameObject go = menuBtns3[i];
            UIMainMenuBtnComponent mmb = go.transform.GetComponent<UIMainMenuBtnComponent>();
            if (mmb == null)
            {
                mmb = go.AddComponent<UIMainMenuBtnComponent>();
            }
            mmb.StartOpenAnimation(i);
        }
    }

    void hideAnimation()
    {
        for (int i = 0; i < menuBtns.Count; i++)
        {
            GameObject go = menuBtns[i];
            UIMainMenuBtnComponent mmb = go.transform.GetComponent<UIMainMenuBtnComponent>();
            if (mmb == null)
            {
                mmb = go.AddComponent<UIMainMenuBtnComponent>();
            }
            // Hide indices run in reverse, Count − i: with three buttons they get 3, 2 and 1, so
            // the stagger order is the opposite of showAnimation's.
            mmb.StartHideAnimation((menuBtns.Count - i));
        }
        UIMainMenuBtnComponent2 mmb2 = MenuBtn.transform.Find("Icon").GetComponent<UIMainMenuBtnComponent2>();
        if (mmb2 == null)
        {
            mmb2 = MenuBtn.transform.Find("Icon").gameObject.AddComponent<UIMainMenuBtnComponent2>();
        }
        mmb2.StartHideAnimation();
        for (int i = 0; i < menuBtns2.Count; i++)
        {
            GameObject go = menuBtns2[i];
            UIMainMenuBtnComponent mmb = go.transform.GetComponent<UIMainMenuBtnComponent>();
            if (mmb == null)
            {
                mmb = go.AddComponent<UIMainMenuBtnComponent>();
            }
            mmb.StartHideAnimation((menuBtns2.Count - i));
        }
        for (int i = 0; i < menuBtns3.Count; i++)
        {
            GameObject go = menuBtns3[i];
            UIMainMenuBtnComponent mmb = go.transform.GetComponent<UIMainMenuBtnComponent>();
            if (mmb == null)
            {
                mmb = go.AddComponent<UIMainMenuBtnComponent>();
            }
            mmb.StartHideAnimation((menuBtns3.Count - i));
        }
    }
    #endregion


    #region Page

    /// <summary>
    /// 打开下一页
    /// </summary>
    public void OpenPage()
    {
        // Pops the next queued page and opens it. For example, a queue of [A, B] opens A and
        // leaves [B]. When the queue is empty, it only records WND_None as the opened page. An
        // open cover is flowed out and blacked first, so the switch happens behind it.
        if (PageTurnMgr.CurPage.Count == 0)
        {
            PageTurnMgr.OpenedPage = WndModuleDefine.WNDMODULE.WND_None;
            return;
        }

        _HideSubMenus();

        if (AllWndInstance.Instance.CoverInstance.IsOpen())
        {
            AllWndInstance.Instance.CoverInstance.HudComp.AbsolutelyFlowOut();
            AllWndInstance.Instance.CoverInstance.HudComp.Black();
        }

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], _priority: 150);

        WndModuleDefine.WNDMODULE _module = PageTurnMgr.CurPage[0];

        PageTurnMgr.CurPage.RemoveAt(0);

        if (PageTurnMgr.CurPage.Count == 0)
        {
            PageTurnMgr.CurPage.Clear();
        }

        PageTurnMgr.OpenedPage = _module;

        _GetController().SwitchToChild(_module);
    }
#endregion

    #region tab关闭二级菜单
    public void CloseSubMenus()
    {
        _menuGroupID = 0;
        _HideSubMenus();
    }
#endregion

    #region Atlas
    /// <summary>
    /// 获取图集
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public UIAtlas GetAtlasByType(int type)
    {
        // Type 1 returns the normal menu-icon atlas, and any other value returns the grey one.
        // Each is loaded on first request and then served from the cached field.
        if (type == 1)
        {
            if (_normalAtlas == null)
            {
                _normalAtlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.UIMenuIconAtlas);
            }

            return _normalAtlas;
        }
        else
        {
            if (_greyAtlas == null)
            {
                // 用灰色图集
                _greyAtlas = AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.UIMenuIconAtlas);
            }

            return _greyAtlas;
        }
    }
    #endregion

    #region 决斗

    /// <summary>
    /// 开始武神决斗
    /// </summary>
    public void StartJueDou()
    {
    }

    private void SetDuelApplyTime()
    {
    }

    /// <summary>
    /// 结束武神决斗
    /// </summary>
    public void EndJueDou()
    {
    }

    /// <summary>
    /// 取消武神决斗
    /// </summary>
    /// <param name="go"></param>
    private void OnCancleDuel(GameObject go)
    {
    }

    /// <summary>
    /// 收到武神决斗申请
    /// </summary>
    public void HadNewJueDouTip()
    {
    }
    #endregion

    #region new动静态按钮

    /// <summary>
    /// 新的提示添加
    /// </summary>
    /// <param name="data">添加的数据类型</param>
    public void HadNewMesTip(TipMessageData data)
    {
        // Duel tips are rewrapped with OnRecelveDuel as their click event. The other types are
        // stored unchanged as NewData. The dynamic button then slides in for that type.
        if (data.MesType != MesTipType.JueDou)
            TipMessageMgr.Ins.NewData = data;
        else
            TipMessageMgr.Ins.NewData = new TipMessageData(data.MesType, data.StartTime, OnRecelveDuel);
        StartDynamicBtn(data.MesType);
    }

    /// <summary>
    /// 取消
    /// </summary>
    /// <param name="type">类型</param>
    /// <param name="startime">开始时间</param>
    public void CancleApply(MesTipType type, long startime)
    {
        // When the cancelled tip is the one on display, it is removed and the static button is
        // rebuilt to show the next tip, provided its countdown circle is found. A cancel for any
        // other tip just removes it from TipMessageMgr.
        if (TipMessageMgr.Ins.CurData == null)
        {
            return;
        }

        // 取消的数据和当前正在显示的数据是一样,立马删除
        if (type == TipMessageMgr.Ins.CurData.MesType && startime == TipMessageMgr.Ins.CurData.StartTime)
        {
            TipMessageMgr.Ins.Remove(type, startime);
            MessageCutDown circle = this.GetElement<MessageCutDown>(MessageStaticBtn, "Circle");
            if (circle != null)
                SetStaticBtn();
        }
        else
        {
            TipMessageMgr.Ins.Remove(type, startime);
        }
    }
    
    /// <summary>
    /// 开始动态按钮
    /// </summary>
    /// <param name="type">当前要显示的数据类型</param>
    private void StartDynamicBtn(MesTipType type)
    {
        // Sets the sprite and text for the three known tip types and restarts the countdown from
        // 0. Any other type leaves the previous look. Enabling the tween starts the slide, and its
        // finish callback then moves the tip to the static button.
        UISprite icon = this.GetElement<UISprite>(MessageDynamicBtn, "Sprite");
        MessageCutDown circle = this.GetElement<MessageCutDown>(MessageDynamicBtn, "Circle");
        UILabel desc = this.GetElement<UILabel>(MessageDynamicBtn, "Label");

        switch (type)
        {                
            case MesTipType.JueDou:
                icon.spriteName = "JueDouShenQingAnNiu";
                desc.text = _GetTextName(15594);
                circle.EndCutDown();
                circle.StartCutDown(0);//时间值
                break;
            case MesTipType.HaoYou:
                icon.spriteName = "YaoQingHaoYou";
                desc.text = _GetTextName(15596);
                circle.EndCutDown();
                circle.StartCutDown(0);//时间值
                break;
            case MesTipType.ZuDui:
                icon.spriteName = "HaoYouTianJia";
                desc.text = _GetTextName(15595);
                circle.EndCutDown();
                circle.StartCutDown(0);//时间值  
                break;
        }

        MessageDynamicTposition.enabled = true;
    }

    /// <summary>
    /// 动画结束
    /// </summary>
    private void OnMesTPositionFinished()
    {
        // Rewinds the slide and parks the dynamic button back at x 640 so the next tip slides in
        // from the same place.
        MessageDynamicTposition.ResetToBeginning();
        MessageDynamicTposition.enabled = false;
        MessageDynamicBtn.transform.localPosition = new Vector3(640f, 0, 0);
        // 设置相对应的静态按钮
        SetStaticBtn();
    }

    /// <summary>
    /// 新增静态按钮
    /// </summary>
    private void SetStaticBtn()
    {
        // The button is activated before TipMessageMgr.Add, then hidden again if no current tip
        // results. Otherwise it shows the current tip's icon with an empty caption and a countdown
        // from that tip's StartTime.
        MessageStaticBtn.SetActive(true);
        TipMessageMgr.Ins.Add();
        if (TipMessageMgr.Ins.CurData == null)
        {
            MessageStaticBtn.SetActive(false);
            return;
        }
        UISprite icon = this.GetElement<UISprite>(MessageStaticBtn, "Sprite");
        MessageCutDown circle = this.GetElement<MessageCutDown>(MessageStaticBtn, "Circle");
        UILabel desc = this.GetElement<UILabel>(MessageStaticBtn, "Label");

        switch (TipMessageMgr.Ins.CurData.MesType)
        {                
            case MesTipType.JueDou:
                icon.spriteName = "JueDouShenQingAnNiu";
                desc.text = string.Empty;
                circle.EndCutDown();
                circle.StartCutDown( TipMessageMgr.Ins.CurData.StartTime);
                break;
            case MesTipType.HaoYou:
                icon.spriteName = "YaoQingHaoYou";
                desc.text = string.Empty;
                circle.EndCutDown();
                circle.StartCutDown(TipMessageMgr.Ins.CurData.StartTime);
                break;

            case MesTipType.ZuDui:
                icon.spriteName = "HaoYouTianJia";
                desc.text = string.Empty;
                circle.EndCutDown();
                circle.StartCutDown(TipMessageMgr.Ins.CurData.StartTime);  
                break;
        }
    }

    /// <summary>
    /// 按钮点击时间
    /// </summary>
    /// <param name="go">游戏对象</param>
    private void OnClickStaticBtn(GameObject go)
    {
        // Runs the current tip's click action, then cancels that tip if one is still current,
        // which advances the static button to the next tip.
        TipMessageMgr.Ins.CurData.ClickEvent(null);
        if (TipMessageMgr.Ins.CurData != null)
            CancleApply(TipMessageMgr.Ins.CurData.MesType, TipMessageMgr.Ins.CurData.StartTime);
    }

    /// <summary>
    /// 设置按接受决斗的倒计时
    /// </summary>
    private void SetAcceptDuelTime()
    {
    }

    /// <summary>
    /// 接受决斗
    /// </summary>
    /// <param name="go"></param>
    private void OnRecelveDuel(GameObject go)
    {
    }

    /// <summary>
    /// 好友申请
    /// </summary>
    /// <param name="go"></param>
    public void OnReceiveFriendApply(GameObject go)
    {
        // CurData is captured in a local when the method runs, so both dialog callbacks answer the
        // applicant shown at that moment even if the current tip changes. The literal backslash-n
        // sequences in the text are turned into real line breaks.
        TipMessageData MessageData = TipMessageMgr.Ins.CurData;
        string str = _GetTextName(75040);
        UICommon.ShowMessageBox(string.Format(str, MessageData.FriendProperty.Info.Name).Replace("\\n", "\n"), () =>
        {
            FriendProcessProperty _process = new FriendProcessProperty();
            _process.TargetPlayerID = (long)MessageData.FriendProperty.Info.PlayerID;
            _process.ProcessType = (int)TipMsgReturnType.Agree;            
            PlayerClientCellInvoker.FriendProcessApply(Player.LocalPlayer, new List<FriendProcessProperty> { _process });
        }, () =>
        {
            FriendProcessProperty _process = new FriendProcessProperty();
            _process.TargetPlayerID = (long)MessageData.FriendProperty.Info.PlayerID;
            _process.ProcessType = (int)TipMsgReturnType.Reject;            
            PlayerClientCellInvoker.FriendProcessApply(Player.LocalPlayer, new List<FriendProcessProperty> { _process });
        });
    }

    public void OnReceiveSkyMonsterInviteApply(GameObject go)
    {
        // Team data is cleared before the dialog opens. Accepting joins with flag 1 only when
        // matching is currently possible, and then marks the player as not single. Otherwise, and
        // on refusal, it answers with 0.
        TipMessageData MessageData = TipMessageMgr.Ins.CurData;
       
		string str = _GetTextName(90112620);
		string skyMonsterApply;
		skyMonsterApply = string.Format(str, MessageData.FriendProperty.Info.Name);
		if(skyMonsterApply.Contains("\\n"))
		{
			skyMonsterApply = skyMonsterApply.Replace("\\n", "\n");
		}
        UIDataMgr.Ins.SkyMonsterModel.ClearTeamData();
        UICommon.ShowMessageBox(skyMonsterApply, () =>
        {
            if (UIDataMgr.Ins.SkyMonsterModel.CanMatchingSkyMonster())
            {
                PlayerClientCellInvoker.AgreeGroup(Player.LocalPlayer, (long)MessageData.FriendProperty.Info.PlayerID, 1);
                UIDataMgr.Ins.SkyMonsterModel.bIsSingle = false;
            }
            else
            {
                PlayerClientCellInvoker.AgreeGroup(Player.LocalPlayer, (long)MessageData.FriendProperty.Info.PlayerID, 0);
            }
            
        }, () =>
        {
            PlayerClientCellInvoker.AgreeGroup(Player.LocalPlayer, (long)MessageData.FriendProperty.Info.PlayerID, 0);
        });
    }

    /// <summary>
    /// 设置倒计时提示
    /// </summary>
    private void SetTipUiTime()
    {
    }

    /// <summary>
    /// 拒绝武神决斗申请
    /// </summary>
    private void OnRefuseDuel()
    {
        // Each duel response only cancels a pending SetTipUiTime invoke if one is scheduled.
        if (base.IsInvoking("SetTipUiTime"))
        {
            base.CancelInvoke("SetTipUiTime");
        }
    }

    /// <summary>
    /// 接受武神决斗申请
    /// </summary>
    private void OnAcceptDuel()
    {
        if (base.IsInvoking("SetTipUiTime"))
        {
            base.CancelInvoke("SetTipUiTime");
        }
    }

    /// <summary>
    /// 关闭决斗提示界面
    /// </summary>
    public void ClosedDuelTipUi()
    {
        if (base.IsInvoking("SetTipUiTime"))
        {
            base.CancelInvoke("SetTipUiTime");
        }
    }
    #endregion

    #region 对外接口

    /// <summary>
    /// 给其他界面回调打开人物界面
    /// </summary>
    public void OpenOtherPlayerInfo()
    {
        // These openers switch the controller straight to the named window with no unlock check,
        // menu collapse or click sound, unlike the button handlers.
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_OtherPlayerInfoMain);
    }

    /// <summary>
    /// 给其他界面回调打开阵法
    /// </summary>
    public void OpenUIFormation()
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }

    /// <summary>
    /// 给其他界面回调打开任务
    /// </summary>
    public void OpenUITask()
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Task);
    }

    /// <summary>
    /// 给其他界面回调打开商店
    /// </summary>
    public void OpenUIShop()
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Shop);
    }

    /// <summary>
    /// 给其他界面回调打开社交
    /// </summary>
    public void OpenUIInteraction()
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Interaction);
    }

    /// <summary>
    /// 给其他界面回调打开灵塔
    /// </summary>
    public void OpenUILingZang()
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ReLingZang);
    }

    /// <summary>
    /// 给其他界面回调打开主宰信息
    /// </summary>
    public void OpenUIMasterShow()
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_MasterShowWnd);
    }

    /// <summary>
    /// 给其他界面回调打开背包
    /// </summary>
    public void OpenUIBag()
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bag);
    }
    /// <summary>
    /// 打开指定界面
    /// </summary>
    /// <param name="wnd"></param>
    public void OpenWnd(WndModuleDefine.WNDMODULE wnd)
    {
        _GetController().SwitchToChild(wnd);
    }

    /// <summary>
    /// 销毁决斗标记
    /// </summary>
    public void DestroyDuelFlag()
    {
		Invoke("Test", 15);
    }

	private void Test() 
	{
    }
    #region UI_GUIDE使用的获取按钮位置接口
    /// <summary>
    /// These properties return world positions of specific buttons, and the guide code uses them to
    /// place its pointer.
    /// </summary>
    public Vector3 GetHeroButtonPostion
    {
        get
        {
            return _heroBtn.transform.position;
        }
    }

    public Vector3 GetMapPostion
    {
        get
        {
            return _transBtn.transform.position;
        }
    }

    public Vector3 GetZhaoHuanPostion
    {
        get
        {
            return _barBtn.transform.position;
        }
    }

    public Vector3 GetJuQingPostion
    {
        get
        {
            return MenuBtn.transform.position;
        }
    }

    public Vector3 GetLiLianPostion
    {
        get
        {
            return ActivityBtn.transform.position;
        }
    }

    public Vector3 GetWeaponPostion
    {
        get
        {
            return _lingQiBtn.transform.position;
        }
    }
	#endregion

	/// <summary>
	/// Marks the entry tween as running, plays the UIPlayTween forward and dirties the panel. It
	/// also schedules ResetTweenPositionDelay, which 1.4 seconds later snaps any group-1 position
	/// tweens still flagged as running.
	/// </summary>
	public void PlayTween()
	{
		isTweenPlaying = true;
		playtween.enabled = true;
        if (null != playtween)
        {
            playtween.Play(true);
        }

        transform.parent.GetComponent<UIPanel>().SetDirty();
        StartCoroutine(ResetTweenPositionDelay());
	}

	/// <summary>
	/// Clears the running flag and disables the player. Once the flag is clear, the delayed
	/// ResetTweenPosition only re-dirties the panel.
	/// </summary>
	public void PlayTweenFinish()
	{
		isTweenPlaying = false;
		playtween.enabled = false;
        StopCoroutine(ResetTweenPositionDelay());
    }

    private IEnumerator ResetTweenPositionDelay()
    {
        yield return new WaitForSeconds(1.4f);
        ResetTweenPosition();
    }

	/// <summary>
	/// The panel is always dirtied. Only while the tween is still marked as running does it move
	/// each disabled group-1 TweenPosition to its end value, and then clear the flags.
	/// </summary>
	public void ResetTweenPosition()
	{
        transform.parent.GetComponent<UIPanel>().SetDirty();

        if (!isTweenPlaying)
		{
			return;
		}

        UIPlayTween uiplayTween = gameObject.GetComponent<UIPlayTween>();

        if (uiplayTween != null && uiplayTween.mTweens != null)
        {
            for (int i = 0; i < uiplayTween.mTweens.Length; i++)
            {
                TweenPosition mTween = uiplayTween.mTweens[i] as TweenPosition;
                if (mTween != null && mTween.enabled == false)
                {
                    if (mTween.tweenGroup == 1)
                    {
                        mTween.cachedTransform.localPosition = mTween.to;
                    }
                }
            }
        }

        isTweenPlaying = false;
        playtween.enabled = false;
    }

    /// <summary>
    /// Disabling the component, for example when the window is deactivated, returns the entry tween
    /// to its start so the next Show slides in again.
    /// </summary>
    private void OnDisable()
	{
		ResetToBeginning();
	}

	/// <summary>
	/// Snaps each disabled group-1 TweenPosition to its start value and rewinds it, then clears the
	/// running flags. It does nothing while displayTweenPlay is false, so widgets stay where they
	/// are for a Show that skips the tween.
	/// </summary>
	public void ResetToBeginning()
	{
        if (!displayTweenPlay)
        {
            return;
        }

        UIPlayTween uiplayTween = gameObject.GetComponent<UIPlayTween>();

        if (uiplayTween != null && uiplayTween.mTweens != null)
        {
            for (int i = 0; i < uiplayTween.mTweens.Length; i++)
            {
                TweenPosition mTween = uiplayTween.mTweens[i] as TweenPosition;
                if (mTween != null && mTween.enabled == false)
                {
                    if (mTween.tweenGroup == 1)
                    {
                        mTween.cachedTransform.localPosition = mTween.from;
                        mTween.ResetToBeginning();
                    }
                }
            }
        }

        isTweenPlaying = false;
        playtween.enabled = false;
    }

    /// <summary>
    /// While a way guide is active, the first new UI selection that belongs to this window or to
    /// the main chat ends the guide and stops the manual character move. Task, treasure and
    /// HideForcePanel children are ignored and not remembered, so they are checked again every
    /// frame. Clearing preSelectObject afterwards lets the same object cancel a later guide.
    /// </summary>
    private void Update()
    {
        if (WayGuideManangerN.Instance.IsActive())
        {
            if (UICamera.selectedObject != null)
            {
                if (preSelectObject != UICamera.selectedObject)
                {
                    string name = UICamera.selectedObject.name;
                    if (UICamera.selectedObject.name.Contains("TaskTemp_") || UICamera.selectedObject.name.Contains("TreasureTemp_") ||
                        (UICamera.selectedObject.transform.parent != null && UICamera.selectedObject.transform.parent.name.Contains("HideForcePanel")))
                    {
                        return;
                    }

                    preSelectObject = UICamera.selectedObject;
                    if (NGUITools.FindInParents<UIMainComponent>(UICamera.selectedObject) != null ||
                        NGUITools.FindInParents<MainUIChatComp>(UICamera.selectedObject) != null)
                    {
                        WayGuideManangerN.Instance.End();
                        cCharacterManager.Manual.TerminateMove_AICommand();

                        preSelectObject = null;
                    }
                }
            }
        }
    }
    // 打开日常
    public void SkyMonsterTipsBtnOnClick(GameObject go)
    {
        // Does nothing while an invite is pending. Otherwise it hides the bubble, opens the
        // sky-monster window, and starts quick matching only if that window actually opened.
        if (UIDataMgr.Ins.SkyMonsterModel.data != null)          // 被邀请的情况下
        {
            return;
        }
        HideQuickMatch();
        // 点击头像调出三界赤魔界面
        _SkyMonsterBtnOnClick(null);
        // 已经打开界面屏蔽匹配按钮请求
        if (AllWndInstance.Instance.SkyMonsterWnd.IsOpen())
        {
            AllWndInstance.Instance.SkyMonsterWnd.Comp.QuickMatching();
        }
    }

    public void SkyMonsterJoinTeamOnClick(GameObject go)
    {
        // Accepts the pending invite with flag 1, marks the player as not single and drops the
        // invite, so later SecondCallback ticks hide the join button. It then hides the matching
        // system message.
        if (UIDataMgr.Ins.SkyMonsterModel.data != null)         // 被邀请的情况
        {
            UIDataMgr.Ins.SkyMonsterModel.ClearTeamData();
            PlayerClientCellInvoker.AgreeGroup(Player.LocalPlayer, (long)UIDataMgr.Ins.SkyMonsterModel.data.FriendProperty.Info.PlayerID, 1);
            UIDataMgr.Ins.SkyMonsterModel.bIsSingle = false;
            UIDataMgr.Ins.SkyMonsterModel.data = null;

            AllWndInstance.Instance.SystemMessageWndInstance.Comp.HideSkyMonsterMessage();
        }
        else
        {
            return;
        }
    }

    public void _TeamBattleBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // Outside a team this opens the team-battle Lua window. Inside a team it opens the
        // team-building window and passes it the current team details before asking it to refresh.
        if (UIDataMgr.Ins.TeamData.NotInTeam)
        {
            cWndManager.Instance.OutCallActiveResidentWnd("WND_UITeamBattle_Lua");
        }
        else
        {
            _TryOpenWnd("WND_UIGodMonsterTeamBuildingWnd_Lua");
            LuaViewController lvc = ViLua.GetLuaView("GodMonsterTeamBuildingWnd");
            lvc.csComp.CallLuaFunction("SaveTeammateData", UIDataMgr.Ins.TeamData.CurTeamDetailInfo );
            lvc.csComp.CallLuaFunction("RefreshTeammates");
        }
    }

    public void _SkyMonsterBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // Requires activity 20007. When that activity is closed, the "HH:MM-HH:MM" OpenTime is
        // parsed to tell upcoming from finished. For example, "20:00-21:00" checked at 22:00 gives
        // the ended message instead of the start-time one. An OpenTime without a dash returns
        // silently.
        Activity activity = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20007);
        if (activity == null)
        {
            return;
        }

        // 判断日常是否开了
        if (!UIDataMgr.Ins.ActivityDataNew.IsOpen(activity))
        {
            string[] openTimes = activity.OpenTime.Split('-');
            if (openTimes.Length < 2)
            {
                return;
            }

            // 判断是未开启还是已经结束
            int nowTime = _timeCherp();
            int startTime = _convertStrToNum(openTimes[0]);
            int endTime = _convertStrToNum(openTimes[1]);
            string tips = string.Format(_GetTextName(90320530), openTimes[0]);
            if (nowTime > endTime)
            {
                tips = _GetTextName(90112390);
            }
            // 弹出提示界面
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tips);
            return;
        }

        // With the activity open, the unlock check (showing its tip when locked) decides whether
        // the window opens.
        if (ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.SkyMonster, true))
        {
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
        }
    }

    private void SecondCallback()
    {
        // Skips the work while this object or its parent is inactive, so the repeating invoke
        // costs nothing while the window is hidden.
        if (!gameObject.activeSelf || !transform.parent.gameObject.activeSelf)
        {
            return;
        }

        _SetSkyMonsterBtn();
    }
    private void _SetSkyMonsterBtn()
    {
        if (_skyMonsterBtn == null)
        {
            return;
        }
        // 开启
        if (ac == null)
        {
            ac = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20007);
        }

        if (ac == null)
            return;

        // 处理DoNotUseFind图片
        if (UIDataMgr.Ins.ActivityDataNew.IsOpen(ac) && ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.SkyMonster, false))
        {
            skyMonsterIcon1.color = Color.white;
            skyMonsterIcon2.color = Color.white;
            skyMonsterIcon3.color = Color.white;
            skyMonsterIcon4.color = Color.white;
          
            ShowNewTips();
            
            skyMonsterEffect.SetActive(false);
        }
        else
        {
            skyMonsterIcon1.color = Color.green;
            skyMonsterIcon2.color = Color.green;
            skyMonsterIcon3.color = Color.green;
            skyMonsterIcon4.color = Color.green;
            skyMonsterObj.SetActive(false);
            isShow = false;
            tempShow = 0;
            skyMonsterEffect.SetActive(false);
        }

        ShowTeamJoinTips();
    }

    private void ShowNewTips()
    {
        List<SkyMonsterData> _pcalist = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas;
        PromptSection _section = _pcalist[0].PromptSection;
        // All prompt timings come from the first prompt of the first SkyMonsterData record, so
        // both lists must be non-empty.
        PromptData _data = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].PromptSection.PromptDatas[0];
        // A pending invite takes priority: the join button pops in once and hides itself after
        // Live seconds, but only when the stamina check passes. Without an invite, the join button
        // is hidden and the quick-match bubble, team-size badge and invite button are updated
        // instead.
        if (UIDataMgr.Ins.SkyMonsterModel.data != null)          // 被邀请的情况下
        {
            // 没有过精力限制直接返回不提示
            if (!UIDataMgr.Ins.SkyMonsterModel.GetTelvarelLiNum())
            {
                HideJoinTeam();
                return;
            }
            // 没有显示就显示
            if (!skyMonsterJoinTeam.activeSelf)
            {
                skyMonsterJoinTeam.SetActive(true);
                skyMonsterObj.SetActive(false);
                HideQuickMatch();

                // 播放动画
                skyMonsterJoinTeam.transform.localScale = Vector3.zero;
                // The pop-in starts from zero scale and reaches full size in 0.12 seconds. The
                // activeSelf check above keeps the one-second ticks from restarting it.
                iTween.ScaleTo(skyMonsterJoinTeam, Vector3.one, 0.12f);
                CancelInvoke("HideJoinTeam");
                Invoke("HideJoinTeam", _data.Live);
            }
        }
        else
        {
            HideJoinTeam();

            // 配置和精力可用判断判断是否有快速匹配可用
            if (_data == null || !UIDataMgr.Ins.SkyMonsterModel.GetTelvarelLiNum())
            {
                skyMonsterObj.SetActive(false);
                return;
            }
            if (UIDataMgr.Ins.SkyMonsterModel.bQuickMatch && !skyMonsterObj.activeSelf)
            {
                skyMonsterObj.SetActive(true);

                // 播放动画
                skyMonsterObj.transform.localScale = Vector3.zero;
                iTween.ScaleTo(skyMonsterObj, Vector3.one, 0.12f);
                CancelInvoke("HideQuickMatch");
                Invoke("HideQuickMatch", _data.Live);
            }
            else if (!UIDataMgr.Ins.SkyMonsterModel.bQuickMatch)
            {
                skyMonsterObj.SetActive(false);
            }

            // 匹配
            
            if (!UIDataMgr.Ins.TeamData.NotInTeam)
            {
                godTeamSign.SetActive(true);
                UILabel countLabel = godTeamSign.transform.FindChild("Label").GetComponent<UILabel>();
                countLabel.text = UIDataMgr.Ins.TeamData.CurTeamDetailInfo.MemberList.Count.ToString();
                UISprite back = godTeamSign.transform.FindChild("Back").GetComponent<UISprite>();
                // The badge background widens with the member count label: a label 20 wide gives a
                // background of 45 + 20 = 65.
                back.width = 45 + countLabel.width; 
            }
            else
            {
                godTeamSign.SetActive(false);
            }
            //主界面战神之邀按钮
            SetTeamInviteBtn();
        }
    }
    private void HideQuickMatch()
    {
        skyMonsterObj.SetActive(false);
        UIDataMgr.Ins.SkyMonsterModel.bQuickMatch = false;
    }

    /// <summary>
    /// Clearing the invite data here, not just hiding the button, keeps the next tick from showing
    /// the join button again.
    /// </summary>
    private void HideJoinTeam()
    {
        skyMonsterJoinTeam.SetActive(false);
        UIDataMgr.Ins.SkyMonsterModel.data = null;
    }
    
    private void ShowTeamJoinTips()
    {
        List<SkyMonsterData> _pcalist = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas;
        PromptSection _section = _pcalist[0].PromptSection;
        PromptData _data = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].PromptSection.PromptDatas[0];
    
        //战神之邀开启了但三界赤魔等级未到才显示三界头像旁边提示
        if (LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.SkyMonsterRemind.Value[0])
            && !LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.SkyMonsterRemind.Value[1]))
        {
            if (!TeamJoinTipsGo.activeSelf)
            {
                TeamJoinTipsGo.SetActive(true);
                
                TeamJoinTipsGo.transform.localScale = Vector3.zero;
                iTween.ScaleTo(TeamJoinTipsGo, Vector3.one, 0.12f);
                CancelInvoke("HideTeamJoinTipsGo");
                Invoke("HideTeamJoinTipsGo", _data.Live);
            }
        }
        else
        {
            TeamJoinTipsGo.SetActive(false);
        }
    }
    //战神之邀提示
    private void HideTeamJoinTipsGo()
    {
        List<SkyMonsterData> _pcalist = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas;
        PromptSection _section = _pcalist[0].PromptSection;
        PromptData _data = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].PromptSection.PromptDatas[0];
        TeamJoinTipsGo.transform.localScale = Vector3.one;
        // The shrink to zero scale runs first, and the object is deactivated Live seconds later,
        // so the animation plays before it disappears.
        iTween.ScaleTo(TeamJoinTipsGo, Vector3.zero, 0.12f);
        CancelInvoke("HideTeamJoinTipsActive");
        Invoke("HideTeamJoinTipsActive", _data.Live);
    }

    private void HideTeamJoinTipsActive()
    {
        TeamJoinTipsGo.SetActive(false);
    }

    private string GetTeamJoinTipsText()
    {
        TaskTableData PveTask = UIDataMgr.Ins.TaskBusinessData.GetTask(ConstValue.SkyMonsterRemind.Value[1]);
        if (PveTask != null)
        {
            return string.Format(UICommon.GetTextName(90706150), PveTask.ChapterID);
        }
        return string.Empty;
        
    }
    
    /// <summary>
    /// The open window is split into slots of Interval length. The bubble may show during the first
    /// Live of each slot. For example, with a start of 12:00, an interval of 30 minutes and a live
    /// time of 5 minutes, 12:33 is 3 minutes into its slot and qualifies. The bubble then appears
    /// when Random.Range(0, 100), whose values run 0 to 99, is at most Probability.
    /// </summary>
    private void ShowTips()
    {
        List<SkyMonsterData> _pcalist = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas;
        PromptSection _section = _pcalist[0].PromptSection;
        PromptData _data = ViSealedXMLHashDB<SkyMonsterData, SkyMonsterDataCollect>.Datas[0].PromptSection.PromptDatas[0];

        if (_data == null || !UIDataMgr.Ins.SkyMonsterModel.GetTelvarelLiNum())
        {
            skyMonsterObj.SetActive(false);
            return;
        }
        int liveSeconds = _data.Live;
        int showPro = _data.Probability;
        int intervalSeconds = _data.Interval;
        string startTime = _data.OpenTime;
        string[] times = _data.OpenTime.Split('-');

        if (times.Length < 2)
        {
            skyMonsterObj.SetActive(false);
            return;
        }
        int time = _timeCherp();
        int starttime = _convertStrToNum(times[0]);
        int endtime = _convertStrToNum(times[1]);
        int interval = (int)ViTickCount.GetCount(0, 0, _data.Interval);
        int live = (int)ViTickCount.GetCount(0, 0, _data.Live);
        // An Interval that converts to 0 ticks would make this division, and the modulo below,
        // throw.
        int sum = (endtime - starttime) / interval;
        isShow = false;
        // 开启和结束时间判断
        if (time >= starttime && time <= endtime)
        {
            int showisopen = (time - starttime) % interval;
            if(showisopen >= 0 && showisopen <= live)
            {
                if (!skyMonsterObj.activeSelf && UnityEngine.Random.Range(0, 100) <= _data.Probability)
                {
                    skyMonsterObj.SetActive(true);

                    // 播放动画
                    skyMonsterObj.transform.localScale = Vector3.zero;
                    iTween.ScaleTo(skyMonsterObj, Vector3.one, 0.12f);
                }
                isShow = true;
            }
        }
        if (!isShow)
        {
            skyMonsterObj.SetActive(false);
        }
    }

    /// <summary>
    /// 显示三界赤魔的时间和状态
    /// </summary>
    private void ShowTimeTips()
    {
        string[] openTimes = ac.OpenTime.Split('-');
        if (openTimes.Length < 2)
        {
            skyMonsterTime.gameObject.SetActive(false);
            skyMonsterBg.SetActive(false);
            return;
        }

        int nowTime = _timeCherp();
        int startTime = _convertStrToNum(openTimes[0]);
        int endTime = _convertStrToNum(openTimes[1]);
        // The countdown window is 5 minutes. For example, with a start of 20:00, the time from
        // 19:55 to 19:59 shows hours and minutes to the start. From 20:00 to the end it shows the
        // remaining duration, and outside both the label and background are hidden.
        int nowAddOne = (int)ViTickCount.GetCount(0, 5, 0);

        // 下一次时间范围在传入的5分钟内,显示倒计时
        if (nowTime >= (startTime - nowAddOne) && nowTime < startTime)
        {
            skyMonsterTime.gameObject.SetActive(true);
            skyMonsterBg.SetActive(true);
            int h = 0, m = 0;
            ViTickCount.GetTime(startTime - nowTime, out h, out m);
            skyMonsterTime.text = string.Format(UICommon.GetTextName(90320550), h, m);
        }
            // 当前是开始时间,显示持续时间
        else if (nowTime >= startTime && nowTime <= endTime)
        {
            skyMonsterTime.gameObject.SetActive(true);
            skyMonsterBg.SetActive(true);
            int h = 0, m = 0;
            ViTickCount.GetTime(endTime - nowTime, out h, out m);
            skyMonsterTime.text = string.Format(UICommon.GetTextName(90320540), h, m);
        }
        else
        {
            skyMonsterTime.gameObject.SetActive(false);
            skyMonsterBg.SetActive(false);
        }
    }

    /// <summary>
    /// Accepts "HH:MM:SS" or "HH:MM" and converts it through ViTickCount.GetCount. For example,
    /// "20:30" becomes GetCount(20, 30, 0). Non-numeric parts make int.Parse throw.
    /// </summary>
    private int _convertStrToNum(string str)
    {
        string[] time = str.Split(':');
        if (time.Length == 3)
        {
            return (int)ViTickCount.GetCount(int.Parse(time[0]), int.Parse(time[1]), int.Parse(time[2]));
        }
        else
        {
            return (int)ViTickCount.GetCount(int.Parse(time[0]), int.Parse(time[1]), 0);
        }
    }
    private DateTime _curTime()
    {
        long nowTime = ViTimerInstance.SeverTime;
        return ViTickCount.Date(nowTime);
    }
    /// <summary>
    /// Gives the current server time of day in the same tick units as _convertStrToNum, so it can
    /// be compared directly with parsed open times.
    /// </summary>
    private int _timeCherp()
    {
        return (int)ViTickCount.GetCount( _curTime().Hour, _curTime().Minute, _curTime().Second);
    }
    public void SkyMonsterBtnActive(bool active)
    {
        // While function 400 is still locked, the request is ignored silently and the button keeps
        // its current state.
        if (!CheckFunctionLock(400, false))
        {
            return;
        }
        if (_skyMonsterBtn)
        {
            _skyMonsterBtn.SetActive(active);
        }
    }

    /// <summary>
    /// 隐藏扩充包按钮
    /// </summary>
    public void HideExpansionPackBtn()
    {
        ExpansionPackBtn.SetActive(false);
    }

    /// <summary>
    /// 显示背包红点
    /// </summary>
    public void ShowBeiBaoRedPoint(bool isShow)
    {
        BeiBaoBtnRedPoint.SetActive(isShow);
    }

    /// <summary>
    /// [战神之邀]按钮
    /// </summary>
    private void _TeamInviteBtnOnClick(GameObject go)
    {        
        cWndManager.Instance.OutCallActiveResidentWnd("WND_UIFriendInviteWnd_Lua");
    }

    /// <summary>
    /// 设置邀请按钮与邀请数量
    /// </summary>
    public void SetTeamInviteBtn()
    {
        // The invite button is visible only while there are invites and the player is not in a
        // team. It pops in once, over 0.5 seconds, when it first appears. The background is sized
        // to 35 plus the count label's width, so a label 20 wide gives 55.
        if (UIDataMgr.Ins.TeamData.TeamInviteInfoList.Count > 0
            && UIDataMgr.Ins.TeamData.NotInTeam
            )
        {
            if (!teamInviteBtn.activeSelf)
            {
                teamInviteBtn.SetActive(true);

                teamInviteBtn.transform.localScale = Vector3.zero;
                TweenScale.Begin(teamInviteBtn, 0.5f, Vector3.one);
            }
            UILabel countLabel = teamInviteBtn.transform.Find("Label").GetComponent<UILabel>();
            countLabel.text = UIDataMgr.Ins.TeamData.TeamInviteInfoList.Count.ToString();
            UISprite back = teamInviteBtn.transform.Find("Back").GetComponent<UISprite>();
            back.width = 35 + countLabel.width;
        }
        else
        {
            teamInviteBtn.SetActive(false);
        }
    }
    #endregion
}
