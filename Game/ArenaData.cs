/*
 * Keeps the client-side arena (PvP ranking) state and defines the two arena windows. ArenaData
 * reads config tables, local player properties and server time to produce display values: open
 * times, reset cost, remaining attempts, cooldown text and rank reward tiers. A request sends the
 * target query to the server, and the reply comes back through OnArenaBaseInfoBack, which
 * refreshes the main window if its component exists or else opens it. Battle reports arrive
 * through OnArenaLog into a bounded list and can raise a red-point flag. The window classes find
 * or add their component under the "Anchors" child and register it as a sub panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds arena data derived from config and player state; most properties recompute on every read,
/// while RewardList and OpenTime are cached after the first read.
/// </summary>
public class ArenaData
{
    private List<HeroProperty> _shangZhenHeroIdList;
    private List<HeroProperty> _othershangZhenHeroIdList;
    private bool m_ReportRedPointFlag = false;
    public bool IsPvpLoading;

    public List<HeroProperty> ShangZhenHeroIdList
    {
        get { return _shangZhenHeroIdList; }
        // The previous list, if any, is emptied before the passed reference is stored, so the
        // property ends up holding the caller's list itself.
        set
        {
            if (_shangZhenHeroIdList == null)
            {
                _shangZhenHeroIdList = new List<HeroProperty>();
            }
            else
            {
                _shangZhenHeroIdList.Clear();
            }
            _shangZhenHeroIdList = value;
        }
    }
    public List<HeroProperty> OthershangZhenHeroIdList
    {
        get { return _othershangZhenHeroIdList; }
        set
        {
            if (_othershangZhenHeroIdList == null)
            {
                _othershangZhenHeroIdList = new List<HeroProperty>();
            }
            else
            {
                _othershangZhenHeroIdList.Clear();
            }
            _othershangZhenHeroIdList = value;
        }
    }

    //有玩家对我发起挑战
    public bool ReportRedPointFlag
    {
        get { return m_ReportRedPointFlag; }
        // Every assignment, including one with an unchanged value, asks CornerMaskManager to
        // refresh its indicator.
        set 
        {
            m_ReportRedPointFlag = value;
            CornerMaskManager.Instance.SetTargetActive();
        }
    }

    private string _openTime = string.Empty;
    /// <summary>
    /// Copied from the current activity on first read; while the cached value is still empty it is
    /// read again on each access.
    /// </summary>
    private string OpenTime
    {
        get
        {
            if (_openTime == string.Empty)
            {
                _openTime = UIDataMgr.Ins.ActivityDataNew.CurActivity.OpenTime;
            }
            return _openTime;
        }
    }
    /// <summary>
    /// OpenTime is taken as comma-separated "HH:MM" groups, and each group becomes seconds of day,
    /// e.g. "20:30" gives 20*3600+30*60 = 73800. The first group whose value exceeds _timeCherp()
    /// is returned; if none does, it wraps to the first group.
    /// </summary>
    public string NextOpenTime
    {
        get
        {
            string[] groups = OpenTime.Split(new char[] { ',' });
            for (int i = 0; i < groups.Length; i++)
            {
                string[] hourMin = groups[i].Split(new char[] { ':' });
                int serverTime = int.Parse(hourMin[0]) * 3600 + int.Parse(hourMin[1]) * 60;
                if (_timeCherp() < serverTime)
                {
                    return groups[i];
                }
            }
            return groups[0];
        }
    }

    /// <summary>
    /// Converts the current server time to a date and passes its hour, minute and second to
    /// ViTickCount.GetCount; the result is divided by 100 to give the value NextOpenTime compares
    /// against.
    /// </summary>
    private int _timeCherp()
    {
        long curSeverTime = ViTimerInstance.Time1970;
        DateTime curTime = ViTickCount.Date(curSeverTime);
        return (int)(ViTickCount.GetCount(curTime.Hour, curTime.Minute, curTime.Second)) / 100;
    }

    /// <summary>
    /// Looks in cost table entry ID 4 for the row whose Num equals purchases so far plus one.
    /// Example: BuyCount 2 looks for Num 3; if the rows only go to Num 2, the loop falls through
    /// and the last row's cost is returned. If no ID 4 entry exists, the result is 0.
    /// </summary>
    public int RsetCost
    {
        get
        {
            int resetCost = 0;
            for (int i = 0; i < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; i++)
            {
                if (ViSealedXMLDB<CostDatalist>.GetData(0).list[i].ID == 4)
                {
                    for (int j = 0; j < ViSealedXMLDB<CostDatalist>.GetData(0).list[i].NumCostDatas.Count; j++)
                    {
                        NumCostData temp = ViSealedXMLDB<CostDatalist>.GetData(0).list[i].NumCostDatas[j];
                        if (_ControlProperty.BuyCount + 1 == temp.Num)
                        {
                            return temp.Cost;
                        }
                        resetCost = temp.Cost;
                    }
                }
            }
            return resetCost;
        }
    }

    /// <summary>
    /// Purchasable PvP attempts for the local player's VIP level, or 0 when no VIP row matches.
    /// </summary>
    public int ResetMaxTimes
    {
        get
        {
            #region  VIPDataXml
            for (int i = 0; i < ViSealedXMLDB<VIPDatalist>.GetData(0).list.Count; i++)
            {
                if (ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].VIPLevel == Player.LocalPlayer.Property.VIPLevel.Value)
                {
                    return ViSealedXMLDB<VIPDatalist>.GetData(0).list[i].PVPBuy;
                }
            }
            #endregion
            return 0;
        }
    }

    //判定是否冷却
    private long _coolStartTime = 0;
    /// <summary>
    /// Ready once server time has reached the start stamp plus 1000 in SeverTime's units; with a
    /// start of 0 it is ready at once.
    /// </summary>
    public bool IsCooled
    {
        get 
        {
            long interval = _coolStartTime + 1000 * 1;
            return (ViTimerInstance.SeverTime >= interval) ? true : false;
        }
    }
    public void SetCoolStartTime()
    {
        _coolStartTime = ViTimerInstance.SeverTime;
    }
    /// <summary>
    /// Remaining cooldown as "MM:SS" when at least a minute is left, otherwise just "SS", and empty
    /// once the cooldown is over.
    /// </summary>
    public string CooledTime
    {
        get 
        {
            long interval = _coolStartTime + 1000 * 1;
            int time = (int)(interval - ViTimerInstance.SeverTime);
            if (time > 0)
            {
                DateTime t = ViTickCount.Date(time);
                if (t.Minute != 0)
                {
                    return string.Format("{0}:{1}", NumForMation(t.Minute), NumForMation(t.Second));
                }
                else
                {
                    return NumForMation(t.Second);
                }
            }
            else { return string.Empty; }
        }
    }
    /// <summary>
    /// Pads to at least two digits, so 5 becomes "05".
    /// </summary>
    private string NumForMation(int index)
    {
        return string.Format("{0:00}", index);
    }

    /// <summary>
    /// Ranks of 0 or below get an empty struct. Otherwise the first tier in list order whose rank
    /// is at least the player's is returned: with tiers 1, 3 and 10, rank 5 gets the 10 tier. Ranks
    /// past every tier also get an empty struct.
    /// </summary>
    public ArenaRewardStruct MyShowReward
    {
        get
        {
            if (MyArenaInfo.Rank <= 0)
            {
                return new ArenaRewardStruct();
            }
            for (int i = 0; i < RewardList.Count; i++)
            {
                if (MyArenaInfo.Rank <= RewardList[i].rank)
                {
                    return RewardList[i];
                }
            }
            return new ArenaRewardStruct();
        }
    }

    //得到排行奖励物品数量
    private const int _rewardId = 3000001;
    public List<ArenaRewardStruct> _rewardList;
    /// <summary>
    /// Built once from step reward config _rewardId. If the config is missing, the empty list is
    /// cached and never rebuilt.
    /// </summary>
    public List<ArenaRewardStruct> RewardList
    {
        get
        {
            if (_rewardList == null)
            {
                _rewardList = new List<ArenaRewardStruct>();
                Step last = new Step();
                List<Step> stepRewardStruct = new List<Step>();
                if (ViSealedXMLDB<StepRewardDatalist>.GetData(0).list != null && ViSealedXMLDB<StepRewardDatalist>.GetData(0).list.Count != 0)
                {
                    for (int i = 0; i < ViSealedXMLDB<StepRewardDatalist>.GetData(0).list.Count; i++)
                    {
                        if (ViSealedXMLDB<StepRewardDatalist>.GetData(0).list[i].ID == _rewardId)
                        {
                            stepRewardStruct = ViSealedXMLDB<StepRewardDatalist>.GetData(0).list[i].Steps;
                            break;
                        }
                    }
                }
                // Tip labels depend on the gap to the previous step. For steps 1, 2, 5, 10 they
                // are text 15008 with 1, text 15008 with 2, "3-5" and "11+"; the last step always
                // uses the "+" form.
                for (int i = 0; i < stepRewardStruct.Count; i++)
                {
                    ArenaRewardStruct arenaStruct = new ArenaRewardStruct();
                    Step temp = stepRewardStruct[i];
                    if (i == 0)
                    {
                        arenaStruct.Tip = string.Format(ViSealedDB<UITextStruct>.Data(15008).Name, temp.value);
                    }
                    else if (i == stepRewardStruct.Count - 1)
                    {
                        arenaStruct.Tip = string.Format("{0}+", temp.value + 1);
                    }
                    else
                    {
                        if (temp.value - last.value > 1)
                        {
                            arenaStruct.Tip = string.Format("{0}-{1}", last.value + 1, temp.value);
                        }
                        else
                        {
                            arenaStruct.Tip = string.Format(ViSealedDB<UITextStruct>.Data(15008).Name, temp.value);
                        }
                    }
                    arenaStruct.rank = temp.value;

                    // Copies the coin, diamond and DQB amounts from the step's reward entry; if an
                    // item type appears more than once, the later item overwrites the earlier one.
                    for (int y = 0; y < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; y++)
                    {
                        if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[y].ID == temp.RewardID)
                        {
                            RewardData rewardData = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[y];

                            for (int c = 0; c < rewardData.Items.Count; c++)
                            {
                                Item item = rewardData.Items[c];
                                if (item.Type == (int)Bag.EnumItemType.COIN)
                                {
                                    arenaStruct.Coin = item.Num;
                                }
                                else if (item.Type == (int)Bag.EnumItemType.ZUANSHI)
                                {
                                    arenaStruct.ZuanShi = item.Num;
                                }
                                else if (item.Type == (int)Bag.EnumItemType.DQB)
                                {
                                    arenaStruct.DqBi = item.Num;
                                }

                            }
                        }
                    }
                    _rewardList.Add(arenaStruct);
                    // Remembered so the next step's range can start at last.value + 1.
                    last = temp;
                }
            }
            return _rewardList;
        }
    }

    /// <summary>
    /// Remaining = base attempts + purchased - used. Example: base 5, bought 1, used 6 gives "0/5"
    /// in red; any other count is green. The denominator shows only the base count. The
    /// [rrggbb]...[-] tags are NGUI colour markup.
    /// </summary>
    public string GetCanJoinTimes
    {
        get 
        {
            int maxNum = ConstValue.ArenaNum.Value + _ControlProperty.BuyCount;
            int times = maxNum - _ControlProperty.UseCount;
            if (times == 0)
            {
                return string.Format("[ff0000]{0}/{1}[-]", times, ConstValue.ArenaNum.Value);
            }
            else 
            {
                return string.Format("[00ff00]{0}/{1}[-]", times, ConstValue.ArenaNum.Value);
            }
        }
    }
    /// <summary>
    /// Returns the amount of the first item in the matching reward entry, or 0 if no entry has that
    /// ID.
    /// </summary>
    private int GetRewardNum(int id)
    {
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == id)
            {
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items[0].Num;
            }
        }
        return 0;
    }

    //排位信息
    public ArenaProperty MyArenaInfo
    {
        get
        {
            return (ArenaProperty)Player.LocalPlayer.Property.ArenaInfo;
        }
    }
    //对手信息
    private List<AckPvpTargetProperty> _arenaPlayerList = new List<AckPvpTargetProperty>();
    public List<AckPvpTargetProperty> ArenaPlayerList
    {
        get
        {
            return _arenaPlayerList;
        }
    }
    //排位战报
    private List<GlobalPVPReportProperty> _pvpReports;
    public List<GlobalPVPReportProperty> PvpReports
    {
        get { return _pvpReports; }
    }
    public bool IsHadNewRank = false;
    public int NewTopRewardNum = 0;
    public uint LastRankNum = 0;
    public uint TargetLaskRankNum = 0;
    private readonly uint _maxReport = 30;

    //我当前挑战对方
    public AckPvpTargetProperty CurArenaPlayer;

    //控制变量（战斗次数）
    public ControlProperty _ControlProperty
    {
        get
        {
            // Control counter for PvP; BuyCount and UseCount feed the attempt and cost
            // calculations above.
            return Player.LocalPlayer.GetControlProperty(ControlType.TYPE_CONTROL_PVP_COUNT);
        }
    }

    //请求排位基本信息
    //********************协议以及回调********************//
    private ViewController mViewController;
    /// <summary>
    /// The controller is kept until the reply arrives, so the reply handler can open the main
    /// window from it.
    /// </summary>
    public void RequestArenaBaseInfo(ViewController controller = null)
    {
        mViewController = controller;
        PlayerClientCellInvoker.SelectPvpTargets (Player.LocalPlayer);
    }

    /// <summary>
    /// If the main window's component is already set up it is refreshed in place. Otherwise a
    /// stored controller switches to the arena main child once and is then cleared, so a later
    /// reply does not switch again.
    /// </summary>
    public void OnArenaBaseInfoBack(List<AckPvpTargetProperty> PvpPlayerList)
    {
        _arenaPlayerList = PvpPlayerList;
        if (AllWndInstance.Instance.ArenaMainIns.Comp != null)
        {
            AllWndInstance.Instance.ArenaMainIns.OnArenaBaseInfoBack();
        }
        else if(mViewController != null)
        {
            mViewController.SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENAMAIN);
            mViewController = null;
        }
    }

    //购买竞技场次数
    public void RequestBuyArenaCount()
    {
        PlayerClientCellInvoker.BuyPvpCount (Player.LocalPlayer);
    }

    /// <summary>
    /// Returns true when fewer defense slots are filled than unlocked. Unlocked slots go 1 to 4 as
    /// the second, third and fourth hero tasks finish. Example: third done but fourth not gives 3,
    /// so 2 filled returns true. A missing servant list counts as zero filled.
    /// </summary>
    public bool SettingDefenseFormation()
    {
        bool notFull = false;
        int filledCount = 0;
        var StreamInt = new ViStreamInt32(202);
        ReceiveDataSpaceServantProperty ServantListIndex;
        // Servant list stored under key 202; TryGetValue leaves ServantListIndex null if it is
        // absent.
        LocalPlayerControler.Instance.LocalPlayer.Property.SpaceServantPropertyList.TryGetValue(StreamInt, out ServantListIndex);
        if (ServantListIndex != null)
        {
            for (int servantIndex = 0; servantIndex < ReceiveDataServantList.Count; servantIndex++)
            {
                int servantId = ServantListIndex.Servants[servantIndex].Value;
                if (servantId > 0)
                {
                    filledCount++;
                }
            }
        }
        int maxNum = 4;
        if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.ReleaseSecondHeroTask.Value))
        {
            maxNum = 1;
        }
        else if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.ReleaseThirdHeroTask.Value))
        {
            maxNum = 2;
        }
        else if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.ReleaseFourthHeroTask.Value))
        {
            maxNum = 3;
        }
        if (filledCount < maxNum)
        {
            notFull = true;
        }
        return notFull;
    }

    //请求重置排位CD
    public void RequestResetArenaCD()
    {
    }

    //更新竞技场战报
    public void OnArenaLog(List<GlobalPVPReportProperty> kList)
    {
        if (_pvpReports == null)
        {
            _pvpReports = new List<GlobalPVPReportProperty>();
        }

        // Reports are appended in arrival order. Once the count reaches _maxReport (30) the oldest
        // is removed, so at most 29 remain after each add.
        foreach (GlobalPVPReportProperty report in kList)
        {
            _pvpReports.Add(report);
            if (_pvpReports.Count >= _maxReport)
            {
                _pvpReports.RemoveAt(0);
            }
            //是否有我的战报
            if (ReportRedPointFlag == false && report.PKWay == (uint)GlobalVar.GlobalPVPReportProperty_PKWay.PVP_STRIKEBACK)
            {
                ReportRedPointFlag = true;
            }
        }
    }

}

/// <summary>
/// One rank reward tier; rank is the tier's upper rank bound, and Tip is its display label.
/// </summary>
public class ArenaRewardStruct
{
    public string Tip;
    public int Coin;
    public int ZuanShi;
    public int DqBi;
    public int rank;
}

/// <summary>
/// Main arena window; Comp stays null until AddReference runs, which ArenaData uses to tell whether
/// the window is set up.
/// </summary>
public class UIAreanMainWnd : ViewController
{
    private UIArenaMainCpt _comp;
    public UIArenaMainCpt Comp
    {
        get { return _comp; }
    }

    public UIAreanMainWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    /// <summary>
    /// Reuses a UIArenaMainCpt already on "Anchors" or adds one, then registers it so the base
    /// controller manages it as a sub panel.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIArenaMainCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIArenaMainCpt>();
        }
        AddSubPanel(_comp);
    }

    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }

    public void OnArenaBaseInfoBack()
    {
        _comp.OnArenaBaseInfoBack();
    }
}


/// <summary>
/// Panel shown after a new best rank; reads ArenaData for the previous rank, current rank and
/// reward amount.
/// </summary>
public class UIArenaLiShiXinGaoCpt : BaseSubPanelComp
{
    public GameObject _item;
    public UILabel _tittleLab;
    public GameObject _exitBtn;

    public override void AddReference()
    {
        base.AddReference();

        Init();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    //初始化
    private void Init()
    {
        // LastRankNum is unsigned, so this branch is taken only at 0, and it uses the single-rank
        // text 15377. Otherwise text 15378 is formatted with both the last and current rank.
        // Literal "\n" sequences in the config text become real line breaks.
        if (UIDataMgr.Ins.ArenaDataNew.LastRankNum <= 0)
        {
            _tittleLab.text = string.Format(_GetTextName(15377), UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank).Replace("\\n","\n");
        }
        else
        {
            _tittleLab.text = string.Format(_GetTextName(15378), UIDataMgr.Ins.ArenaDataNew.LastRankNum, UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank).Replace("\\n","\n");
        }
        // Wraps the whole title in the brown colour prefix and closes it with the NGUI [-] tag.
        _tittleLab.text = string.Format("{0}{1}[-]", UICommon.BrownStr, _tittleLab.text);

        UIEventListener.Get(_exitBtn).onClick = OnClickExit;

        GetElement<UILabel>(_exitBtn, "Label").text = _GetTextName(183);

        // Shows item 9010003 as a rank-title drop at 0.7 scale, with NewTopRewardNum passed as the
        // count text. Disabling its collider keeps the icon from reacting to clicks.
        Transform tran = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(9010003, (int)GlobalVar.GlobalItemDropType.TITLE_RANK), Vector3.one * 0.7f, Vector3.zero, _item.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, UIDataMgr.Ins.ArenaDataNew.NewTopRewardNum.ToString()).transform;
        tran.GetComponent<BoxCollider>().enabled = false;
    }

    private void OnClickExit(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Destroys this resident window instead of only hiding it.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ArenaLiShiXinGao);
    }
}



/// <summary>
/// Window for the new-best-rank panel, set up the same way as the main arena window.
/// </summary>
public class UIArenaLiShiXinGaoWnd : ViewController
{
    private UIArenaLiShiXinGaoCpt _comp;
    public UIArenaLiShiXinGaoCpt Comp
    {
        get { return _comp; }
    }

    public UIArenaLiShiXinGaoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    /// <summary>
    /// Finds an existing UIArenaLiShiXinGaoCpt on "Anchors" or adds one, then registers it as a sub
    /// panel; its AddReference then builds the title and reward icon.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIArenaLiShiXinGaoCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIArenaLiShiXinGaoCpt>();
        }
        AddSubPanel(_comp);
    }

    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }
}
