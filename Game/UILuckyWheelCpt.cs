/*
 * Runs the lucky wheel screen: ticket and diamond costs, the reward slots, a countdown, and the
 * spin whose result comes from the server. AddReference either requests activity info or calls
 * Initialize at once, and Initialize starts a one-second timer for the countdown. A click goes
 * through StartRoll, which locks bCanRoll and sends TurnLuckyWheel. GetRewardData, which must run
 * after LuckyWheelMng's EndPosition and Reward are set, then either shows the reward right away or
 * tweens the pointer. After the tween, OnFinishTween, the finish effects and RollFinish show the
 * reward and unlock. While bCanRoll is false, new spins and leaving the screen are refused, and
 * rank replies go to the rank or look panel according to LuckyWheelMng.IsRank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//-----------------------------------------------------------------
public class UILuckyWheelCpt : BaseSubPanelComp
{
    public GameObject HelpInfoBtn;
    public GameObject ScoreBtn;
    public GameObject ScoreObj;
    public UILuckyWheelScoreCpt ScoreCpt;
    public GameObject RankBtn;
    public GameObject RankObj;
    public UILuckyWheelRankCpt RankCpt;
    public GameObject RollOnceBtn;
    public UISprite RollOnceIcon;
    public UISprite RollOnceIconItem;
    public UILabel RollOnceValue;
    public GameObject RollTenthBtn;
    public UISprite RollTenthIcon;
    public UISprite RollTenthIconItem;
    public UILabel RollTenthValue;
    public GameObject WheelPointer;
    public TweenRotation WheelTweenRotation;
    public UILabel ItemInfoTitle;
    public GameObject ItemInfoRoot;
    public GameObject ToggleBtn;
    public UILabel TimeInfoValue;
    public GameObject HelpPanel;
    public GameObject EffectRoll;
    public GameObject EffectDuration;
    public GameObject EffectFinish;
    public GameObject[] ListItems;
    public GameObject LookBtn;
    public GameObject LookObj;
    public UILuckyWheelRankRewardCpt LookCpt;

    /// <summary>
    /// The number of full turns the pointer makes before stopping on its slot.
    /// </summary>
    public int RotationValue = 5;
    public float RotationDuration = 4f;

    private UITopTitleComp _title;
    /// <summary>
    /// Debounce flag for the skip-animation toggle; it stays false during the 0.3 second lock.
    /// </summary>
    private bool m_bOnClick = true;
    private bool IsSkipAnimation = false;
    /// <summary>
    /// False from the moment a spin is sent until its reward is shown; while false it blocks new
    /// spins and exit.
    /// </summary>
    private bool bCanRoll = true;
    /// <summary>
    /// The slot the pointer rests on, 0 to 11, which is the start of the next spin's arc;
    /// EndPosition is the slot the current spin lands on.
    /// </summary>
    private int CurrentPosition;
    private int EndPosition;


    private LuckyWheelMng DataMng;
    /// <summary>
    /// Handle for the control-list subscription made in AddEventListener and ended in
    /// RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> listCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddReference()
    {
        base.AddReference();

        DataMng = UIDataMgr.Ins.LuckyWheelMng;

        //创建基本背景
        _title = UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold, "XingYunZhuanPan", OnClickExit).GetComponent<UITopTitleComp>();

        //请求协议数据
        if (DataMng.bReqData)
        {
            // Info is requested only while an activity is open; with none open, nothing is built
            // here.
            if (DataMng.GetActivityIndexCurrent() != -1)
            {
                PlayerClientCellInvoker.GetOperateActivityInfo(Player.LocalPlayer, DataMng.GetActivityIndexCurrent());
            }
        }
        else
        {
            // The data is already held, so the view is built immediately.
            Initialize();
        }
    }

    //-----------------------------------------------------------------
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(HelpInfoBtn).onClick = OnClickHelpInfo;
        UIEventListener.Get(ScoreBtn).onClick = OnClickScore;
        UIEventListener.Get(RankBtn).onClick = OnClickRank;
        UIEventListener.Get(LookBtn).onClick = OnClickLook;
        UIEventListener.Get(ToggleBtn).onClick = OnClickSkipAnimation;

        UIEventListener.Get(RollOnceBtn).onClick = OnClickOnce;
        UIEventListener.Get(RollTenthBtn).onClick = OnClickTenth;

        ((ViEventAsynList<ViReceiveDataNode, object>) Player.LocalPlayer.Property.ControlList.CallbackList).Attach(listCallback, OnControllListCallback);
    }

    //-----------------------------------------------------------------
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Ends listCallback, the handle attached to the control list in AddEventListener.
        listCallback.End();
    }
    
    //-----------------------------------------------------------------
    public override void Show()
    {
        base.Show();
    }

    //-----------------------------------------------------------------
    public override void Hide()
    {
        base.Hide();
        // Effects left on by a spin are turned off so they do not show when the screen returns.
        EffectDuration.SetActive(false);
        EffectFinish.SetActive(false);
        EffectRoll.SetActive(false);
    }

	/// <summary>
	/// Builds the view, then starts InvokeCallback after one second and every second after that;
	/// OnClickExit cancels the timer. LuckyWheelMng.ShowWnd calls this again to rebuild an open
	/// screen.
	/// </summary>
	public void Initialize()
    {
        Refresh();

        //启动刷新
        InvokeRepeating("InvokeCallback", 1, 1);

        ScoreObj.SetActive(false);
        RankObj.SetActive(false);
    }

    /// <summary>
    /// Rebuilds costs, ticket count and reward slots from current data. The control-list callback
    /// calls it on every change, so the ticket counts follow the server.
    /// </summary>
    public void Refresh()
    {
        RefreshRollInfo();
        RefreshItemTickets();
        RefreshRewardItemsList();
        CornerMaskManager.Instance.SetTargetActive();
    }

    //-----------------------------------------------------------------
    private void RefreshRollInfo()
    {
        // With enough tickets, the once button shows the ticket icon and x1. Otherwise it shows
        // the diamond price CostValue, in red when YuanBao is below it.
        int materialOnce = 1;
        if (materialOnce <= DataMng.GetMaterialNum())
        {
            RollOnceIcon.gameObject.SetActive(false);
            RollOnceIconItem.gameObject.SetActive(true);
            RollOnceValue.text = string.Format("x{0}", materialOnce);
            UICommon.SetLabEffectByType(RollOnceValue, LabType.ZuanShi);
        }
        else
        {
            RollOnceIcon.gameObject.SetActive(true);
            RollOnceIconItem.gameObject.SetActive(false);
            RollOnceValue.text = DataMng.DetailData.CostValue.ToString();
            if (Player.LocalPlayer.YuanBao < DataMng.DetailData.CostValue)
            {
                UICommon.SetLabEffectByType(RollOnceValue, LabType.RedLabel);
            }
            else
            {
                UICommon.SetLabEffectByType(RollOnceValue, LabType.ZuanShi);
            }
        }

        // The ten-spin button works the same way with 10 tickets or CostValue times 10 diamonds,
        // so a CostValue of 50 shows 500.
        int materialTenth = 10;
        if (materialTenth <= DataMng.GetMaterialNum())
        {
            RollTenthIcon.gameObject.SetActive(false);
            RollTenthIconItem.gameObject.SetActive(true);
            RollTenthValue.text = string.Format("x{0}", materialTenth);
            UICommon.SetLabEffectByType(RollTenthValue, LabType.ZuanShi);
        }
        else
        {
            RollTenthIcon.gameObject.SetActive(true);
            RollTenthIconItem.gameObject.SetActive(false);
            RollTenthValue.text = (DataMng.DetailData.CostValue*10).ToString();
            if (Player.LocalPlayer.YuanBao < DataMng.DetailData.CostValue*10)
            {
                UICommon.SetLabEffectByType(RollTenthValue, LabType.RedLabel);
            }
            else
            {
                UICommon.SetLabEffectByType(RollTenthValue, LabType.ZuanShi);
            }
        }

        
        TimeInfoValue.text = GetAcitivityEndDateTime(DataMng.GetEndTime());

        //附加按钮特效
        //需要材料数量方式判断
        RollOnceBtn.transform.Find("Effect_Anniu").gameObject.SetActive(DataMng.CanRoll(1));
        // As with the once button above, each button's glow follows CanRoll, which counts tickets
        // only, so it stays off when a spin would be paid in diamonds.
        RollTenthBtn.transform.Find("Effect_Anniu").gameObject.SetActive(DataMng.CanRoll(10));
    }

    //-----------------------------------------------------------------
    private void RefreshRewardItemsList()
    {
        // Slots past the end of the reward list are skipped and keep whatever they showed before.
        for (int i = 0; i < ListItems.Length; ++i)
        {
            if (i >= DataMng.DetailData.LuckyWheelList.RewardList.Count)
            {
                continue;
            }

            Transform itemIcon = ListItems[i].transform.Find("P_UIRoleItemIcon");

            ConsumeItems itemData = DataMng.DetailData.LuckyWheelList.RewardList[i];
            string count = itemData.ItemCount.ToString();
            // The slot's existing P_UIRoleItemIcon child, or null when there is none, is passed to
            // the factory, and the returned icon replaces the local reference.
            itemIcon = UIItemTempleteFactory.CreateItemTemplete(itemData, Vector3.one*0.6f, Vector3.zero, ListItems[i].transform, 0, 0, false, string.Empty, string.Empty, string.Empty, count, itemIcon == null? null : itemIcon.gameObject, false).transform;

            itemIcon.gameObject.SetActive(true);
            UIEventListener.Get(itemIcon.gameObject).onClick = OnClickRewardCallback;
        }
    }

    //-----------------------------------------------------------------
    private void InvokeCallback()
    {
        // Runs once a second from Initialize's timer.
        TimeInfoValue.text = GetAcitivityEndDateTime(DataMng.GetEndTime());

        //检查是否需要允许转动
        if (IsTimeOut())
        {
            // After the activity has ended, the spin lock is released, which also lets OnClickExit
            // close the screen.
            bCanRoll = true;
        }
    }

    //-----------------------------------------------------------------
    private bool IsTimeOut()
    {
        // Days truncates toward zero, so this is true only when the end lies a full day or more
        // before the server time.
        TimeSpan timeSpan = ViTickCount.Date(DataMng.GetEndTime()) - ViTickCount.Date(ViTimerInstance.SeverTime);
        return timeSpan.Days < 0;
    }

    //-----------------------------------------------------------------
    private void RefreshItemTickets()
    {
        Transform itemIcon = ItemInfoRoot.transform.Find("P_UIRoleItemIcon");
        var count = DataMng.GetMaterialNum().ToString();
        // The ticket icon shows the current BuyCount as its count.
        itemIcon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(9010008, 104, DataMng.GetMaterialNum(), string.Empty), Vector3.one * 0.7f, Vector3.zero, ItemInfoRoot.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, count, itemIcon == null ? null : itemIcon.gameObject, false).transform;

        itemIcon.gameObject.SetActive(true);
        UIEventListener.Get(itemIcon.gameObject).onClick = OnClickTicketCallback;
        ItemInfoTitle.text = UIItemTempleteFactory.GetName(itemIcon.gameObject);

        // Both roll buttons reuse the ticket template's sprite as their ticket icon.
        RollOnceIconItem.spriteName = UIItemTempleteFactory.GetIcon(itemIcon.gameObject).spriteName;
        RollTenthIconItem.spriteName = UIItemTempleteFactory.GetIcon(itemIcon.gameObject).spriteName;
    }

    //-----------------------------------------------------------------
    private void StartRoll(int type)
    {
        // Refused while a previous spin is still running or its reward is not yet shown.
        if (!bCanRoll)
        {
            UICommon.ShowMessage(90350004);
            return;
        }
        int needMaterial = type;
        int curMaterial = DataMng.GetMaterialNum();

        // When tickets fall short, the spin is paid in diamonds: 3 tickets against a ten spin with
        // CostValue 50 needs 500 YuanBao. Having enough tickets skips the diamond check.
        if (needMaterial > curMaterial)
        {
            if (Player.LocalPlayer.YuanBao < DataMng.DetailData.CostValue * type)
            {
                UICommon.ShowMessage(287);//元宝
                return;
            }
        }
        
        // Locked before the request goes out, so a second click cannot send another spin.
        bCanRoll = false;
        // type, 1 or 10, is sent as the spin count.
        PlayerClientCellInvoker.TurnLuckyWheel(Player.LocalPlayer, (short)type);
    }
    
    //-----------------------------------------------------------------
    public void GetRewardData()
    {
        // Reads the result from LuckyWheelMng, so EndPosition and Reward must already be set.
        if (!IsSkipAnimation)
        {
            EndPosition = DataMng.EndPosition;

            //--根据选中位置计算倾斜度---
            CalcRotationAngle();
        }
        else
        {
            // Skipping the animation shows the reward and unlocks at once.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowReward);
            AllWndInstance.Instance.ShowRewardWndInstance.Comp.SetData(DataMng.Reward);
            bCanRoll = true;
            Refresh();
        }
    }

    //-----------------------------------------------------------------
    private int GetMaterialNum(int materialId)
    {
        ItemProperty itemProperty;

        // The stack count of the item with this id, or 0 when the player holds none.
        return LocalPlayerControler.Instance.TryGetItemProperty(materialId, out itemProperty) ? itemProperty.StackCount : 0;
    }

    //-----------------------------------------------------------------
    string GetAcitivityEndDateTime(long Endtime)
    {
        // Fills text 77243 with the days, hours and minutes left. More than one day shows whole
        // days, so 2 days 5 hours 30 minutes gives 2, 5 and 30; shorter spans show 0 days with
        // their hours and minutes.
        TimeSpan timeSpan = ViTickCount.Date(Endtime) - ViTickCount.Date(ViTimerInstance.SeverTime);

        if (timeSpan.Days < 0)
        {
            // An end a full day or more in the past shows all zeros.
            return string.Format(UICommon.GetTextName(77243), "0", "0", "0");
        }
        System.String t = "";

        if (timeSpan.TotalDays > 1)
        {
            t = string.Format(UICommon.GetTextName(77243), (int)timeSpan.TotalDays, timeSpan.Hours, timeSpan.Minutes);
        }
        else
        {
            t = string.Format(UICommon.GetTextName(77243), 0, timeSpan.Hours, timeSpan.Minutes);
        }

        return t;
    }
    
    //-----------------------------------------------------------------
    private void CalcRotationAngle()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_e_zhaohuan, 150, 1);
        // Twelve slots of 30 degrees each; the pointer's z angle for slot n is -30 times n.
        float angle = 30;
        float angleCurrent = -angle * CurrentPosition;
        
        WheelPointer.transform.localEulerAngles = new Vector3(0, 0, angleCurrent);
        WheelTweenRotation.from = new Vector3(0, 0, angleCurrent);

        // The number of slots to move forward, wrapping past 11: from 10 to 2 gives 2 - 10 + 12 =
        // 4.
        int value = EndPosition < CurrentPosition ? EndPosition - CurrentPosition + 12 : EndPosition - CurrentPosition;
        // Adds RotationValue full turns. From slot 10 (-300) to slot 2 with 5 turns this gives
        // -(1800 + 300 + 120) = -2220, which is -60 modulo 360, the angle of slot 2.
        float angleEnd = -(360 * RotationValue - angleCurrent + angle * value);
        WheelTweenRotation.to = new Vector3(0, 0, angleEnd);
        WheelTweenRotation.duration = RotationDuration;

        // Rewinds the tween so PlayForward starts at from, even after an earlier spin.
        WheelTweenRotation.ResetToBeginning();

        WheelTweenRotation.PlayForward();
        
        // Turning it off first makes this a fresh activation, even if the effect was still on.
        EffectDuration.SetActive(false);
        EffectDuration.SetActive(true);
    }

    //-----------------------------------------------------------------
    public void OnFinishTween()
    {
        // Meant to run when the tween ends; the landed slot becomes the start of the next spin's
        // arc.
        CurrentPosition = EndPosition;
        
        RollFinishFirst();
    }

    //-----------------------------------------------------------------
    private void RollFinishFirst()
    {
        EffectFinish.transform.localRotation = WheelPointer.transform.localRotation;
        EffectFinish.SetActive(false);
        EffectFinish.SetActive(true);
        // Pending calls are cancelled so only one RollFinish and one RollFinishSecond run per
        // spin: the second effect at 0.8 seconds and the reward at 1.6.
        CancelInvoke("RollFinish");
        Invoke("RollFinish", 1.6f);

        CancelInvoke("RollFinishSecond");
        Invoke("RollFinishSecond", 0.8f);
    }

    //-----------------------------------------------------------------
    private void RollFinishSecond()
    {
        EffectRoll.SetActive(false);
        EffectRoll.SetActive(true);
    }

    //-----------------------------------------------------------------
    private void RollFinish()
    {
        // Unlocks spins, shows LuckyWheelMng.Reward in the reward window and redraws costs and
        // tickets.
        bCanRoll = true;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowReward);
        AllWndInstance.Instance.ShowRewardWndInstance.Comp.SetData(DataMng.Reward);
        Refresh();
    }

    //-----------------------------------------------------------------
    public void OnClickExit(GameObject go)
    {
        //正在转圈也不能关闭界面
        if (!bCanRoll)
        {
            UICommon.ShowMessage(90350004); //抽奖过程不能退出
            return;
        }
        // Stops the countdown timer started in Initialize before leaving.
        CancelInvoke("InvokeCallback");

        DataMng.CleanCurrentIndex();

        _GetController().GetParent().Back();
    }

    //-----------------------------------------------------------------
    public void OnClickHelpInfo(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The rule text stores line breaks as a backslash followed by n, which are turned into
        // real newlines here.
        UIRuleDescriptionWnd.OpenWnd(_GetTextName(77073), _GetTextName(90350003).Replace("\\n", "\n"), Controller);
    }

    //-----------------------------------------------------------------
    public void OnClickRank(GameObject go)
    {
        // The flag is set before the request because OnPlayerRankInfo reads it to pick the panel;
        // rank and look ask for the same first 20 entries.
        DataMng.IsRank = true;
        PlayerClientCellInvoker.ReqRankInfo(Player.LocalPlayer, (int)RankType.RANK_LUCKYWHEEL, 0, 20);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1);
    }

    public void OnClickLook(GameObject go)
    {
        // Same request as OnClickRank; false sends the reply to LookCpt.
        DataMng.IsRank = false;
        PlayerClientCellInvoker.ReqRankInfo(Player.LocalPlayer, (int)RankType.RANK_LUCKYWHEEL, 0, 20);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1);
    }
    //-----------------------------------------------------------------
    public void OnClickScore(GameObject go)
    {
        ScoreCpt.gameObject.SetActive(true);
        ScoreCpt.FormLoad();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1);
    }
    
    //-----------------------------------------------------------------
    public void OnClickSkipAnimation(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Clicks within 0.3 seconds of the last one are ignored, though the click sound still
        // plays.
        if (!m_bOnClick)
        {
            return;
        }
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null)
        {
            IsSkipAnimation = toggle.value;
        }

        // The collider stays off until CanOnClick re-enables it, so the toggle cannot change
        // during the lock.
        go.GetComponent<Collider>().enabled = false;

        m_bOnClick = false;
        StartCoroutine(CanOnClick());
    }
    
    //-----------------------------------------------------------------
    IEnumerator CanOnClick()
    {
        yield return new WaitForSeconds(0.3f);
        ToggleBtn.GetComponent<Collider>().enabled = true;
        m_bOnClick = true;
    }
    //-----------------------------------------------------------------
    public void OnClickOnce(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
        StartRoll(1);
    }

    //-----------------------------------------------------------------
    public void OnClickTenth(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
        StartRoll(10);
    }

    //-----------------------------------------------------------------
    public void OnClickTicketCallback(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        var command = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(command, go.transform);

    }

    //-----------------------------------------------------------------
    public void OnClickRewardCallback(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        var command = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(command, go.transform);
    }

    //-----------------------------------------------------------------
    private void OnControllListCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        //刷新UI
        Refresh();
    }

    public void OnPlayerRankInfo(PlayerRankList RankList)
    {
        // Replies for other rank types, or replies that arrive while the wheel window is closed,
        // are ignored.
        if (RankList.RankType != (int)RankType.RANK_LUCKYWHEEL || !AllWndInstance.Instance.LuckyWheelWnd.IsOpen())
        {
            return;
        }

        if (UIDataMgr.Ins.LuckyWheelMng.IsRank)
        {
            // The panel is reset only when it opens; a reply while it is shown (the near-self
            // request) keeps its mode, so Refresh files it under that mode.
            if (!RankCpt.gameObject.activeSelf)
            {
                RankCpt.gameObject.SetActive(true);
                RankCpt.FormLoad();
            }
            RankCpt.Refresh(RankList);
        }
        else
        {
            // The look panel is reset and reloaded on every reply, unlike the rank panel.
            LookCpt.gameObject.SetActive(true);
            LookCpt.FormLoad();
            LookCpt.Refresh(RankList);
        }
    }
}
