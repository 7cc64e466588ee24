/*
 * Drives a boss selection and matchmaking panel. Show calls Initialize, which builds ten page dots
 * once, loads the title bar and starts a one-second repeating TimeCutDown. Refresh then fills the
 * reward slots, boss model, dots and labels for the current _curDiffState and _curIndex.
 * TimeCutDown both counts matching seconds and rotates through the bosses on its own after a
 * period with no input, and _ResetAutoTime restarts that idle wait after each interaction. The
 * matching button runs a chain of checks before sending a request; ShowMatchingUI,
 * DelayHideMatchingUI and HideMatchingUI are called from outside, and they share the _bAuto,
 * _bMatching and OpenShangZhenUI flags with TimeCutDown and Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISkyMonsterMainCpt : BaseSubPanelComp
{
    /// <summary>
    /// Sprite names for the page dots: IconDian1 marks the dot at _curIndex and IconDian2 marks
    /// every other visible dot.
    /// </summary>
    private const string IconDian1 = "Dian_1";
    private const string IconDian2 = "Dian_2";

    /// <summary>
    /// Counted in TimeCutDown ticks, which come once a second. After a reset the panel waits
    /// AutoOpenDuration ticks plus one more before the first advance, so the first advance comes 11
    /// seconds after a reset.
    /// </summary>
    private const int AutoOpenDuration = 10;
    /// <summary>
    /// After each advance _curAutoDuration is set to this value and counts down to zero before the
    /// next advance, so later advances come every AutoDuration + 1 = 6 seconds.
    /// </summary>
    private const int AutoDuration = 5;

    /// <summary>
    /// Both callbacks are attached in AddEventListener and ended in RemoveEventListener, so model
    /// updates only reach this panel between those two calls.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> BuyCountCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViStreamUInt16, ReceiveDataInt64Property> _JinLiCallback = new ViAsynCallback<ViStreamUInt16, ReceiveDataInt64Property>();

    /// <summary>
    /// Remaining count read from the model. _AddCountBtnOnClick only offers a purchase when this is
    /// exactly 0.
    /// </summary>
    private int _curCleanTimes = 3;

    /// <summary>
    /// Whole seconds spent matching. TimeCutDown adds one per tick while _bMatching is set,
    /// ShowMatchingUI and InvokeCancelMatching reset it, and CanMatchingEnter compares it against
    /// 2.
    /// </summary>
    private int _curMatchingCost = 0;

    /// <summary>
    /// Set by CanMatchingEnter. While it is true and matching is running, Update counts fDuration
    /// down and then ends the matching display.
    /// </summary>
    public bool isMatch = false;
    /// <summary>
    /// Index of the shown boss, kept in 0.._maxIndex-1. The arrows and the auto-rotation wrap it at
    /// both ends.
    /// </summary>
    private int _curIndex;
    private int _maxIndex = 5;

    /// <summary>
    /// Gates auto-rotation in TimeCutDown. It is cleared while the boss info panel is open and
    /// while matching, and it is set again when these end.
    /// </summary>
    public bool _bAuto = true;
    private int _curAutoOpenTimer = AutoOpenDuration;
    private int _curAutoDuration;
    /// <summary>
    /// Selected difficulty group. It is cast to int for every model lookup, and
    /// _DifficultyStateBtnOnClick only lets NORMAL_SKY_MONSTER be chosen.
    /// </summary>
    private eSkyMonsterGroupType _curDiffState = eSkyMonsterGroupType.NORMAL_SKY_MONSTER;

    private bool _bMatching = false;

    private GameObject myBackGo;

    /// <summary>
    /// Fixed pool of ten page dots, filled once in Initialize. Refresh shows only the first
    /// _maxIndex of them.
    /// </summary>
    private GameObject[] _arrDotList = new GameObject[10];
    /// <summary>
    /// Boss models loaded so far, keyed by boss ID. Returning to a boss reactivates its cached
    /// model instead of loading it again.
    /// </summary>
    private Dictionary<int, GameObject> _dicMonster = new Dictionary<int, GameObject>();

    #region 采集UI组件

    public UILabel m_LblCurrentName;
    public UILabel m_LblTotalCount;

    public GameObject m_BtnAddCount;
    public UILabel m_LblCleanInfo;

    public GameObject m_ObjRewardRoot;
    public GameObject m_BtnSoloMatching;
    public GameObject m_BtnPartyMatching;
    public GameObject m_BtnHelper;

    public UILabel m_LblBottomInfo1;
    public UILabel m_LblBottomInfo2;

    public GameObject m_ObjModel;

    public GameObject m_ObjTableBtnRoot;
    public GameObject m_BtnNormal;
    public GameObject m_BtnDifficulty;

    public GameObject m_ObjDotListRoot;
    public GameObject m_BtnLeftArrow;
    public GameObject m_BtnRightArrow;

    public Transform m_Main;

    public GameObject m_ObjHelperInfo;
    public GameObject m_HelperShader;
    public GameObject m_HelperBackBtn;

    public GameObject m_ObjDotItem;
    
    public GameObject m_RewardGc;

    public GameObject m_MatchingRoot;
    public UILabel m_LblMatchingCost;
    public UILabel m_LblMatchingPreCost;
    public GameObject m_BtnCancelMatch;

    public TweenPosition m_MatchingTwn;
    public TweenAlpha m_MatchingAlpha;
    public UIPlayTween m_PlayTween;

    public GameObject[] matchPoint;

    public UIPanel OwnerPanel;

    public GameObject infoPanel;

    public GameObject m_HelpTips;

    public GameObject m_BuyItem;
    public GameObject m_BossItem;
    public UILabel m_BossName;

    public UISkyMonsterScroeRankReward m_RankObj;

    public GameObject WorldInviteBtn;

    public UILabel m_LblCoolingTips;

    /// <summary>
    /// Set by InvokeOpenShangZhenUI and consumed by the next Update, which switches to the
    /// ShangZhen child window. HideMatchingUI and ShowMatchingUI clear it, which drops a pending
    /// switch.
    /// </summary>
    private bool OpenShangZhenUI = false;

    /// <summary>
    /// Makes the world invite a one-shot. It is set on the first click and cleared by
    /// InvokeCancelMatching and ShowMatchingUI.
    /// </summary>
    private bool HadInvite = false;

    #endregion

    /// <summary>
    /// Read-only view of the elapsed matching seconds counted by TimeCutDown.
    /// </summary>
    public int CurMatchingCost
    {
        get { return _curMatchingCost; }
    }

    public override void AddReference()
    {
        base.AddReference();
    }

    /// <summary>
    /// Both matching buttons share _MatchingBtnOnClick, which tells them apart by the words "solo"
    /// and "party" in the button name. The two difficulty buttons share one handler and carry their
    /// group as the listener parameter.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(m_BtnHelper).onClick = GetRewardOnClick;

        UIEventListener.Get(m_HelperShader).onClick = _HelpPanelCloseBtnOnClick;
        UIEventListener.Get(m_HelperBackBtn).onClick = _HelpPanelCloseBtnOnClick;

        UIEventListener.Get(m_BtnAddCount).onClick = _AddCountBtnOnClick;
        UIEventListener.Get(m_BtnSoloMatching).onClick = _MatchingBtnOnClick;
        UIEventListener.Get(m_BtnPartyMatching).onClick = _MatchingBtnOnClick;

        UIEventListener.Get(m_BtnNormal).onClick = _DifficultyStateBtnOnClick;
        UIEventListener.Get(m_BtnNormal).parameter = eSkyMonsterGroupType.NORMAL_SKY_MONSTER;
        UIEventListener.Get(m_BtnDifficulty).onClick = _DifficultyStateBtnOnClick;
        UIEventListener.Get(m_BtnDifficulty).parameter = eSkyMonsterGroupType.ELIT_SKY_MONSTER;

        UIEventListener.Get(m_BtnLeftArrow).onClick = _ChangeLeftOrRightBtnOnClick;
        UIEventListener.Get(m_BtnRightArrow).onClick = _ChangeLeftOrRightBtnOnClick;

        UIEventListener.Get(m_BtnCancelMatch).onClick = _CancelMatchingBtnOnClick;

        // The info panel's close controls are looked up by the child names "BackBtn" and "Shader",
        // so renaming those children breaks closing the panel.
        UIEventListener.Get(infoPanel.transform.Find("BackBtn").gameObject).onClick = InfoPanelCloseBtnOnClick;
        UIEventListener.Get(infoPanel.transform.Find("Shader").gameObject).onClick = InfoPanelCloseBtnOnClick;

        UIEventListener.Get(m_HelpTips).onClick = HelpBtnOnClick;

        UIEventListener.Get(m_BuyItem).onClick = BuyBtnOnClick;

        UIEventListener.Get(m_BossItem).onClick = _HelpBtnOnClick;

        UIEventListener.Get(WorldInviteBtn).onClick = WorldInviteBtnOnClcik;

        m_LblCoolingTips.text = UICommon.GetTextName(90112810);

        // Purchases trigger BuyCountUpdate and resource array updates trigger _On_JinLiCallback.
        // Both stay attached until RemoveEventListener ends them.
        Player.LocalPlayer.Property.ControlList.CallbackList.Attach(BuyCountCallback, BuyCountUpdate);
        Player.LocalPlayer.Property.ResValueList.UpdateArrayCallbackList.Attach(_JinLiCallback, _On_JinLiCallback);

        // The add-count button and the rank reward panel start hidden. GetRewardOnClick is what
        // shows the rank panel.
        m_BtnAddCount.SetActive(false);
        m_RankObj.gameObject.SetActive(false);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        BuyCountCallback.End();
        _JinLiCallback.End();
    }

    /// <summary>
    /// Initialize must run before Refresh, because Refresh reads every entry of _arrDotList and
    /// Initialize creates those entries on the first Show.
    /// </summary>
    public override void Show()
    {
        base.Show();

        Initialize();
        Refresh();
    }

    public override void Hide()
    {
        base.Hide();
        // Stops the per-second tick that Initialize starts, so matching seconds and auto-rotation
        // pause while hidden; the next Show starts it again.
        CancelInvoke("TimeCutDown");
    }

    #region function

    private void Initialize()
    {
        // Resets the view to the first boss with matching off and auto-rotation on. _curDiffState
        // is kept across Shows.
        m_MatchingRoot.SetActive(false);

        _curIndex = 0;
        _bMatching = false;
        _bAuto = true;

        myBackGo = UICommon.LoadTopTitleBySpecifyTrans(m_Main, Controller, ETopType.E_Diamond_Gold_TelvarelLi, "TianShouZhan", _BackBtnOnClick, null);
        // Moves the loaded title bar to z = -900 in m_Main's local space.
        myBackGo.transform.localPosition = new Vector3(0, 0, -900);

        Transform TemplateGc = m_ObjDotListRoot.transform.Find("PageTemplate");
        Transform PageGc = m_ObjDotListRoot.transform.Find("PageGrid");

        // Uses the first slot as the marker for whether the dots exist. Later Shows reuse the ten
        // dots instead of adding more children to PageGrid.
        if (_arrDotList[0] == null)
        {
            GameObject itemGameObject;
            for (int i = 0; i < _arrDotList.Length; ++i)
            {
                itemGameObject = NGUITools.AddChild(PageGc.gameObject, TemplateGc.gameObject);
                _arrDotList[i] = itemGameObject;
                itemGameObject.transform.localScale = Vector3.one;
            }
        }

        HideBuyButton();

        // First tick after one second, then one tick every second. Hide cancels it, so Show does
        // not stack a second repeating call.
        InvokeRepeating("TimeCutDown", 1, 1);

    }

    private void Refresh()
    {
        // The boss count depends on the difficulty. _curIndex is not clamped here, so callers that
        // change the difficulty reset it to 0 first.
        _maxIndex = UIDataMgr.Ins.SkyMonsterModel.GetMaxUIBossCount((int)_curDiffState);

        _curCleanTimes = UIDataMgr.Ins.SkyMonsterModel.GetRemainNum();

        m_LblTotalCount.text = ConstValue.CostTelvarelLi.Value.ToString();

        FillRewardJinChi();
        GetMonsterModel(m_ObjModel);

        #region 波次
        // Example: with _maxIndex 3 and _curIndex 1, dots 0 to 2 are active, dot 1 gets Dian_1 and
        // dots 0 and 2 get Dian_2, and dots 3 to 9 are hidden.
        for (int i = 0; i < _arrDotList.Length; i++)
        {
            _arrDotList[i].SetActive(i < _maxIndex);
            if (i < _maxIndex)
            {
                _arrDotList[i].transform.Find("Bg").GetComponent<UISprite>().spriteName = (i == _curIndex) ? IconDian1 : IconDian2;
            }
        }

        GameObject PageGrid = m_ObjDotListRoot.transform.Find("PageGrid").gameObject;
        // Repositions the grid right away and also sets repositionNow, so the grid lays out again
        // for the dots just shown or hidden.
        PageGrid.GetComponent<UIGrid>().Reposition();
        PageGrid.GetComponent<UIGrid>().repositionNow = true;
        #endregion

        #region 底部信息
        m_LblBottomInfo1.text = UICommon.GetTextName(UIDataMgr.Ins.SkyMonsterModel.GetHelpTextID((int)_curDiffState));
        #endregion

        #region 按钮区域
        // Picks the normal or elite tip text from the current difficulty.
        m_LblCleanInfo.text = _curDiffState == eSkyMonsterGroupType.NORMAL_SKY_MONSTER
            ? UICommon.GetTextName((int) TextDefine.TEXT_ID_UI_SKYMONSTER_NORMMAL_TIP)
            : UICommon.GetTextName((int) TextDefine.TEXT_ID_UI_SKYMONSTER_ELIT_TIP);

        #endregion
    }

    /// <summary>
    /// Closing the boss info panel resumes auto-rotation, with a full idle wait first.
    /// </summary>
    private void InfoPanelCloseBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();

        infoPanel.SetActive(false);

        _bAuto = true;
        _ResetAutoTime();
    }

    /// <summary>
    /// Fills the reward slots from the model's reward list for the current difficulty. Slots beyond
    /// the list length are hidden, and rewards beyond the slot count are not shown.
    /// </summary>
    void FillRewardJinChi()
    {
        List<GameObject> listChildGo = UnityAssisstant.GetChildren(m_RewardGc, "Item");

        List<Item> rewardIDList = UIDataMgr.Ins.SkyMonsterModel.GetRewardIDList((int)_curDiffState);
        int RewardCount = rewardIDList.Count;

        for (int i = 0; i < listChildGo.Count; ++i)
        {
            if (i < RewardCount)
            {
                // Each shown slot gets the multiplier marker only while the double reward rate for
                // this mode is above 1.
                listChildGo[i].transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_SKY_MONSTER) > 1);                
                listChildGo[i].SetActive(true);
                Transform childTransform = listChildGo[i].transform.Find("P_UIRoleItemIcon");

                // Inscription rewards pass their own Num to GetConsumeItems, while every other
                // reward is built as a plain item with a count of 0.
                if (rewardIDList[i].Type == (byte)ItemAtt.EN_ITEM_TYPE.EN_EX_TYPE_INSCRIPTION)
                {
                    // Passes the existing P_UIRoleItemIcon child, or null when there is none, to
                    // CreateItemTemplete, and takes the returned template's transform for the
                    // click binding below.
                    childTransform = UIItemTempleteFactory.CreateItemTemplete(
                        UICommon.GetConsumeItems(rewardIDList[i].ID, (int)ItemAtt.EN_ITEM_TYPE.EN_EX_TYPE_INSCRIPTION, rewardIDList[i].Num),
                        Vector3.one * 0.63f, Vector3.zero, listChildGo[i].transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, childTransform == null ? null : childTransform.gameObject
                        ).transform;
                }
                else
                {
                    childTransform = UIItemTempleteFactory.CreateItemTemplete(
                        UICommon.GetConsumeItems(rewardIDList[i].ID, (int)ItemAtt.EN_ITEM_TYPE.EN_EX_TYPE_ITEM, 0),
                        Vector3.one * 0.63f, Vector3.zero, listChildGo[i].transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, childTransform == null ? null : childTransform.gameObject
                        ).transform;
                }

                childTransform.gameObject.SetActive(true);

                UIEventListener.Get(childTransform.gameObject).onClick = _ItemInfoOnClick;
            }
            else
            {
                listChildGo[i].SetActive(false);
            }

            // Centers the row by reward count: 3 rewards give x = -80, 2 give -40 and 1 gives 0.
            // The value is the same on every pass of the loop.
            m_RewardGc.transform.localPosition = new Vector3((-80 + (3 - RewardCount) * 40), -106, 0);
        }
    }


    /// <summary>
    /// Opens the resident item data window for the clicked reward, using the UIItemTempleteData
    /// that is on the template.
    /// </summary>
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);

        UIItemTempleteData itemData = go.GetComponent<UIItemTempleteData>();

        // The window gets both the data and the clicked transform, so it can place itself next to
        // the reward.
        AllWndInstance.Instance.ItemDataWndInstance.SetData(itemData, go.transform);
    }

    /// <summary>
    /// Runs once a second. The matching counter advances even while auto-rotation is off. Trace
    /// after _ResetAutoTime: ticks 1 to 10 count the open timer down, tick 11 advances because the
    /// duration is 0 and then sets it to 5, and ticks 12 to 16 count that down before tick 17
    /// advances again.
    /// </summary>
    void TimeCutDown()
    {
        if (_bMatching)
        {
            _curMatchingCost++;
            _RefreshMatchingInfo();
        }

        if (!_bAuto)
        {
            return;
        }

        if (_curAutoOpenTimer > 0)
        {
            _curAutoOpenTimer--;
            return;
        }

        if (_curAutoDuration > 0)
        {
            _curAutoDuration--;
            return;
        }

        // Auto-rotation only moves forward and wraps to 0. With _maxIndex 5 the order is 0, 1, 2,
        // 3, 4, 0.
        _curIndex++;
        if (_curIndex >= _maxIndex)
            _curIndex = 0;
        Refresh();
        _curAutoDuration = AutoDuration;
        
    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();

        // Closes this panel on the client before telling the parent controller to go back. The
        // chat window is closed as well if it is open.
        _ClientClose();
        _GetController().GetParent().Back();

        if (AllWndInstance.Instance.ChatMainWndIns.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ChatMain, true);

            UIDataMgr.Ins.ChatData.ShowChatView(false);
        }
    }

    /// <summary>
    /// There are three outcomes. A nonzero remaining count gives a notice. Bought fewer than
    /// VipMaxNum gives a confirm dialog. At the cap, VIP level 14 gets a notice, and any lower
    /// level gets a dialog whose text is formatted with the next VIP level.
    /// </summary>
    private void _AddCountBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (_curCleanTimes != 0)
        {
            string msg = _GetTextName((int) TextDefine.TEXT_ID_Tianshouzhan_NoBuy + 1);

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, msg);

            return;
        }
        int VipMaxNum = UIDataMgr.Ins.SkyMonsterModel.VipMaxNum;
        if (UIDataMgr.Ins.SkyMonsterModel.BuyCount < VipMaxNum)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);

            CommonTipStruct struc = new CommonTipStruct();
            struc.OnOk = _OnOKCallBack;

            // The confirm text is formatted with the cap, the count already bought and the price,
            // and OK leads to _OnOKCallBack.
            struc.Content = string.Format(_GetTextName((int)TextDefine.TEXT_ID_Tianshouzhan_CanBuyTip), VipMaxNum, UIDataMgr.Ins.SkyMonsterModel.BuyCount, UIDataMgr.Ins.SkyMonsterModel.BuyCost);
            AllWndInstance.Instance.ComTipIns.SetData(struc, false, false, null);
        }
        else
        {
            if (Player.LocalPlayer.Property.VIPLevel == (short)14)
            {
                //显示当前次数已经全部购买
                var dec = string.Format(_GetTextName((int) TextDefine.TEXT_ID_Tianshouzhan_CanNotBuyTip1), VipMaxNum, UIDataMgr.Ins.ArenaDataNew._ControlProperty.BuyCount);
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,dec);
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);
                CommonTipStruct struc = new CommonTipStruct();
                struc.OkName = _GetTextName((int)TextDefine.TEXT_ID_Common_500);
                struc.OnOk = _OnChaKanCallBack;

                struc.Content = string.Format(
                    _GetTextName((int) TextDefine.TEXT_ID_Tianshouzhan_CanNotBuyTip),
                    (Player.LocalPlayer.Property.VIPLevel + 1)
                );


                AllWndInstance.Instance.ComTipIns.SetData(struc, false, false, null);
            }
        }
    }

    private void _OnOKCallBack()
    {
        // Checks the player's YuanBao against BuyCost before sending any request. The new count
        // comes back later through BuyCountUpdate.
        if (Player.LocalPlayer.YuanBao < UIDataMgr.Ins.SkyMonsterModel.BuyCost)
        {
            //元宝不足
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(
                string.Empty,
                _GetTextName((int) TextDefine.TEXT_ID_UI_INSUFFICIENT_YUANBAO));
            
            return;
        }
        UIDataMgr.Ins.SkyMonsterModel.ReqBuyGVECount();
    }

    private void _OnChaKanCallBack()
    {
    }

    private void _ChangeLeftOrRightBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Arrow buttons are told apart by a case-insensitive match on "left" or "right" in their
        // name. Example with _maxIndex 5: left from index 0 wraps to 4, and right from 4 wraps to
        // 0.
        if (go.name.ToString().ToLower().Contains("left"))
        {
            _curIndex--;
            if (_curIndex < 0)
                _curIndex = _maxIndex - 1;
        }
        else if (go.name.ToString().ToLower().Contains("right"))
        {
            _curIndex++;
            if (_curIndex >= _maxIndex)
                _curIndex = 0;
        }

        Refresh();

        // A manual page change restarts the idle wait, so auto-rotation does not move away from
        // the page the user just picked.
        _ResetAutoTime();
    }

    private void _ResetAutoTime()
    {
        // Restarts the idle wait at its full length. The duration is set to 0, so the first auto
        // step after the wait advances at once.
        _curAutoOpenTimer = AutoOpenDuration;
        _curAutoDuration = 0;
    }

    public void QuickMatching()
    {
        // Runs the full matching check chain as a solo request.
        _MatchingBtnOnClick(m_BtnSoloMatching);
    }

    /// <summary>
    /// The checks run in this order and the first one that fails returns: activity 20007 exists and
    /// is open, enough resource, blacklist or cooldown, difficulty unlocked, and network state.
    /// Only then is a request sent, type 1 for solo and type 2 for party.
    /// </summary>
    private void _MatchingBtnOnClick(GameObject go)
    {
        _ResetAutoTime();
        Activity activity = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20007);
        if (activity == null)
        {
            return;
        }
        if (!UIDataMgr.Ins.ActivityDataNew.IsOpen(activity))
        {
            // OpenTime is expected in the form start-end. With fewer than two parts the click does
            // nothing.
            string[] TimeArray = activity.OpenTime.Split('-');
            if (TimeArray.Length < 2)
            {
                return;
            }
            // The server clock and both bounds are turned into ViTickCount counts so they can be
            // compared directly. After the end time the notice uses a different text; otherwise it
            // shows the start time.
            int curTime = _timeCherp();
            int beigin = _convertStrToNum(TimeArray[0]);
            int end = _convertStrToNum(TimeArray[1]);
            string dec = string.Format(_GetTextName(90320530), TimeArray[0]);
            if (curTime > end)
                dec = _GetTextName(90112390);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, dec);
            return;
        }
        if (!UIDataMgr.Ins.SkyMonsterModel.GetTelvarelLiNum())
        {
            SoundManager.Instance.PlayButtonClickSound();
            // When GetTelvarelLiNum returns false, a buy window opens instead of starting a match.
            AllWndInstance.Instance.BuyWndInstance.TryBuyTelvarelLi(-1);

            return;
        }

        // The limit value -1 means blacklisted and a positive value is the remaining cooldown.
        // Matching goes on only when it is 0.
        var limit = UIDataMgr.Ins.SkyMonsterModel.IsLimitMatching();
        if (limit == -1)
        {
            //黑名单
            string str = UICommon.GetTextName((int) TextDefine.TEXT_ID_UI_SKYMONSTER_MACHING_BLACKLIST);
            SoundManager.Instance.PlayButtonClickSound();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
            return;
        }
        else if (limit > 0)
        {
            //时间冷却
            int minute = 0, second = 0;
            ViTickCount.GetTime(limit, out minute, out second);
            // Minutes are rounded up when there are leftover seconds, for example 2 min 30 s shows
            // 3 in the minute text. Under a minute, the seconds text is used, for example 45.
            string timeStr = string.Format(UICommon.GetTextName(minute > 0 ? (int)eTextTag.E_MIN : (int)eTextTag.E_SEC), minute > 0 ? minute + (second > 0 ? 1 : 0) : second);
            string str = string.Format(UICommon.GetTextName(90112260), timeStr);
            SoundManager.Instance.PlayButtonClickSound();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
            return;
        }
        if (!UIDataMgr.Ins.SkyMonsterModel.CheckConditionState(_curDiffState))
        {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(UICommon.GetTextName(_curDiffState == eSkyMonsterGroupType.NORMAL_SKY_MONSTER
                ? (int) eTextAppendText.EN_NORMAL_LOCKED_TEXT
                : (int) eTextAppendText.EN_ELIT_LOCKED_TEXT));

            return;
        }

        // When bNetWorkState is false, the message box's confirm sends a type 1 request for any
        // button, including the party button.
        if (!UIDataMgr.Ins.SkyMonsterModel.bNetWorkState)
        {
            SoundManager.Instance.PlayButtonClickSound();
            //弹框
            UICommon.ShowMessageBox(
                UICommon.GetTextName((int) TextDefine.TEXT_ID_UI_SKYMONSTER_NETWORK_TIP),
                ()=>UIDataMgr.Ins.SkyMonsterModel.ReqStartGVEMatch(_curDiffState, 1),
                null
                );
            return;
        }

        if (go.name.ToString().ToLower().Contains("solo"))
        {
            // The solo path checks the activity again before sending. The party path skips that
            // check and sends its request directly.
            Activity a = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20007);
            if (a == null)
            {
                return;
            }
            if (!UIDataMgr.Ins.ActivityDataNew.IsOpen(a))
            {
                SoundManager.Instance.PlayButtonClickSound();
                UICommon.ShowMessage(90112390);
                return;
            }
            UIDataMgr.Ins.SkyMonsterModel.ReqStartGVEMatch(_curDiffState, 1);
        }
        else if (go.name.ToString().ToLower().Contains("party"))
        {
            UIDataMgr.Ins.SkyMonsterModel.ReqStartGVEMatch(_curDiffState, 2);
        }
    }

    /// <summary>
    /// Accepts "H:M:S" or "H:M" and passes the parts to ViTickCount.GetCount, with seconds set to 0
    /// for the short form. Any part that is not a number makes int.Parse throw.
    /// </summary>
    int _convertStrToNum(string str)
    {
        var timeArray = str.Split(':');
        if (timeArray.Length == 3)
        {
            return (int)ViTickCount.GetCount(int.Parse(timeArray[0]), int.Parse(timeArray[1]), int.Parse(timeArray[2]));
        }
        return (int)ViTickCount.GetCount(int.Parse(timeArray[0]), int.Parse(timeArray[1]),0);
    }

    DateTime _curTime()
    {
        // Turns the server time in ViTimerInstance.SeverTime into a DateTime through
        // ViTickCount.Date.
        long a = ViTimerInstance.SeverTime;
        DateTime time = ViTickCount.Date(a);
        return ViTickCount.Date(a);
    }

    int _timeCherp()
    {
        // Builds a count from the server clock's hour, minute and second, in the same units that
        // _convertStrToNum returns.
        return (int)ViTickCount.GetCount(_curTime().Hour, _curTime().Minute, _curTime().Second);
    }

    void Update()
    {
        // The window switch asked for by InvokeOpenShangZhenUI happens here on the next frame, and
        // the matching overlay and dots are hidden with it.
        if (OpenShangZhenUI)
        {
            OpenShangZhenUI = false;
            AllWndInstance.Instance.SkyMonsterWnd.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterShangZhenWnd);
            if (m_MatchingRoot != null)
            {
                m_MatchingRoot.SetActive(false);
                _HideMatchPoint();
            }

        }

        // After CanMatchingEnter sets isMatch, this waits fDuration (2 s of frame time), then ends
        // matching and asks the parent window to hide the matching UI. fDuration is reset to 2 for
        // the next time.
        if (isMatch && _bMatching)
        {
            fDuration -= Time.deltaTime;

            if (fDuration < 0)
            {
                isMatch = false;
                fDuration = 2f;

                _bMatching = false;
                if (AllWndInstance.Instance.SkyMonsterWnd.IsOpen())
                    AllWndInstance.Instance.SkyMonsterWnd.HideMatchingUI(true);
            }
        }
    }

    /// <summary>
    /// Returns true only after more than 2 matching seconds. Example: a cost of 2 sets isMatch and
    /// returns false, while a cost of 3 clears it and returns true.
    /// </summary>
    public bool CanMatchingEnter()
    {
        isMatch = _curMatchingCost <= 2;

        return !isMatch;
    }

    private void _DifficultyStateBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        
        _ResetAutoTime();
        var cmdID = UIEventListener.Get(go).parameter;
        // A missing parameter, or a click on the group already selected, changes nothing.
        if (cmdID == null || _curDiffState == (eSkyMonsterGroupType)cmdID)
            return;
        // Elite is refused with message 692 and the normal toggle is switched back on, so only
        // normal can be selected here.
        if (cmdID == null || ((eSkyMonsterGroupType)cmdID) == eSkyMonsterGroupType.ELIT_SKY_MONSTER)
        {
            UICommon.ShowMessage(692);
            m_BtnNormal.GetComponent<UIToggle>().value = true;
            return;
        }
        _curDiffState = (eSkyMonsterGroupType)cmdID;
        // The index is reset before Refresh because the new group may have fewer bosses.
        _curIndex = 0;
        Refresh();


    }

    private void GetRewardOnClick(GameObject go)
    {
        // The rank panel loads its data each time it is opened.
        m_RankObj.gameObject.SetActive(true);
        m_RankObj.FormLoad();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1f);
    }

    /// <summary>
    /// Pauses auto-rotation and opens the info panel for the shown boss. It then lays out skill
    /// entries and weakness entries as labels from the _infoContents pool, placed one below
    /// another.
    /// </summary>
    private void _HelpBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        _bAuto = false;
        _ResetAutoTime();
        infoPanel.SetActive(true);

        var curBossID = UIDataMgr.Ins.SkyMonsterModel.GetBossID((int)_curDiffState, _curIndex);
        BOSSInfoData bossInfo = UIDataMgr.Ins.SkyMonsterModel.GetBossInfo(curBossID);

        MonsterBasic eData = ViSealedDB<MonsterBasic>.GetData(curBossID);

        // With no MonsterBasic row the panel stays open but is left unfilled.
        if (eData == null)
            return;

        var Title = infoPanel.transform.Find("Title/Label").GetComponent<UILabel>();//头表题

        Title.text = eData._Name;

        var Names = UnityAssisstant.GetChildren(infoPanel.transform.Find("ContentPanel").gameObject, "Title");

        for (int i = 0; i < Names.Count; i++)
        {
            // Section titles take consecutive text IDs starting at TEXT_ID_Task_SkyMonterSkill.
            Names[i].GetComponent<UILabel>().text = _GetTextName((int)TextDefine.TEXT_ID_Task_SkyMonterSkill + i);
        }
        //初始化
        for (int i = 0; i < _infoContents.Count; i++)
        {
            // Hides every pooled label first, so entries left over from a boss with more entries
            // do not show.
            _infoContents[i].gameObject.SetActive(false);
        }

        // BossSkill holds two text IDs separated by a comma. The first text split on '|' sets the
        // number of entries and the second gives their text, so the second needs at least as many
        // parts.
        var bossSkillIds = bossInfo.BossSkill.Split(new char[] {','});
        var bossSkillDetailIDs = _GetTextName(Convert.ToInt32(bossSkillIds[0])).Split('|');
        var bossSkillInfos = _GetTextName(Convert.ToInt32(bossSkillIds[1])).Split('|');

        var Prefab = infoPanel.transform.Find("ContentPanel/Content").gameObject;

        float posy = Prefab.transform.localPosition.y;//开始位置

        for (int i = 0; i < bossSkillDetailIDs.Length; i++)
        {
            // The pool grows only when needed. A new label is cloned from the Content prefab under
            // the same parent, with its rotation, scale and position.
            if (_infoContents.Count <= i)
            {
                var item = GameObject.Instantiate(Prefab) as GameObject;
                item.transform.parent = Prefab.transform.parent;
                item.transform.localRotation = Prefab.transform.localRotation;
                item.transform.localScale = Prefab.transform.localScale;
                item.transform.localPosition = Prefab.transform.localPosition;

                _infoContents.Add(item.GetComponent<UILabel>());
            }
            _infoContents[i].text = bossSkillInfos[i];
            _infoContents[i].gameObject.SetActive(true);
            // The first entry keeps the prefab's position. Each entry moves posy down by 30 +
            // height - fontSize, for example 34 for height 24 and font size 20.
            if (i != 0)
                _infoContents[i].transform.localPosition = new Vector3(_infoContents[i].transform.localPosition.x, posy, 0f);
            posy -= 30 + _infoContents[i].height - _infoContents[i].fontSize;
        }
        posy -= 10;
        // The weakness title (Names[1]) goes 10 below the last skill entry, and its entries start
        // 34 further down.
        Names[1].transform.localPosition = new Vector3(Names[1].transform.localPosition.x, posy, 0f);
        posy -= 34;

        var bossWeaknessIds = bossInfo.BossWeakness.Split(new char[] { ',' });
        var bossWeaknessDetailIDs = _GetTextName(Convert.ToInt32(bossWeaknessIds[0])).Split('|');
        var bossWeaknessInfos = _GetTextName(Convert.ToInt32(bossWeaknessIds[1])).Split('|');

        // Weakness entries take the pool slots right after the skill entries, so the two sections
        // never share a label.
        for (int i = bossSkillDetailIDs.Length; i < bossSkillDetailIDs.Length + bossWeaknessDetailIDs.Length; i++)
        { 
            if (_infoContents.Count <= i)
            {
                var item = GameObject.Instantiate(Prefab) as GameObject;
                item.transform.parent = Prefab.transform.parent;
                item.transform.localRotation = Prefab.transform.localRotation;
                item.transform.localScale = Prefab.transform.localScale;
                item.transform.localPosition = Prefab.transform.localPosition;

                _infoContents.Add(item.GetComponent<UILabel>());
            }
            _infoContents[i].text = bossWeaknessInfos[i - bossSkillDetailIDs.Length];
            _infoContents[i].gameObject.SetActive(true);
            _infoContents[i].transform.localPosition = new Vector3(_infoContents[i].transform.localPosition.x, posy, 0f);
            posy -= 30 + _infoContents[i].height - _infoContents[i].fontSize;
        }
    }

    /// <summary>
    /// Closing the helper info resumes auto-rotation, with a full idle wait first.
    /// </summary>
    private void _HelpPanelCloseBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        m_ObjHelperInfo.SetActive(false);
        _bAuto = true;
        _ResetAutoTime();
    }
    /// <summary>
    /// Hides the buttons and plays the tween backwards. The cancel request waits until the tween
    /// has finished plus 0.3 s, and cancelling any pending call first means repeated clicks send
    /// only one request.
    /// </summary>
    private void _CancelMatchingBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        m_BtnCancelMatch.SetActive(false);
        WorldInviteBtn.SetActive(false);
        m_PlayTween.Play(false);
        CancelInvoke("InvokeCancelMatching");
        Invoke("InvokeCancelMatching", m_MatchingTwn.duration + 0.3f);
    }

    /// <summary>
    /// Sends the cancel to the server, then restores auto-rotation, resets the counter and labels,
    /// hides the overlay and dots, and allows a new invite.
    /// </summary>
    void InvokeCancelMatching()
    {
        PlayerClientCellInvoker.CancelMatchRoom(Player.LocalPlayer);

        _bAuto = true;
        _bMatching = false;
        _curMatchingCost = 0;
        _RefreshMatchingInfo();
        m_MatchingRoot.SetActive(false);
        _HideMatchPoint();
        HadInvite = false;

        UICommon.SetButtonSpr(WorldInviteBtn, "LingQuAnNiu");
    }

    /// <summary>
    /// The world notice can be sent once per matching session. Later clicks only play the click
    /// sound.
    /// </summary>
    void WorldInviteBtnOnClcik(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);

        if (HadInvite)
        {
            return;
        }

        HadInvite = true;
        UICommon.SetButtonSpr(WorldInviteBtn, "AnNiuHui");

        var label = WorldInviteBtn.transform.Find("Label").GetComponent<UILabel>();

        UICommon.SetLabelEffectNewVer(label, LabType.GreyLabelGradient);
        label.text = "已邀请";

        PlayerClientCellInvoker.SkyMonsterNotice(Player.LocalPlayer);
    }



    /// <summary>
    /// Both second counts are scaled by 100 before ViTickCount.GetTime and shown as two-digit
    /// minutes and seconds. For example, 1 minute 5 seconds shows as "01 : 05".
    /// </summary>
    private void _RefreshMatchingInfo()
    {
        int iMinute;
        int iSecond;

        ViTickCount.GetTime(_curMatchingCost * 100, out iMinute, out iSecond);

        m_LblMatchingCost.text = string.Format("{0:00} : {1:00}", iMinute, iSecond);

        ViTickCount.GetTime(UIDataMgr.Ins.SkyMonsterModel.WaitMatchRoomSecond * 100, out iMinute, out iSecond);
        m_LblMatchingPreCost.text = string.Format("{0:00} : {1:00}", iMinute,
            iSecond);
    }

    /// <summary>
    /// Runs ConstValue.MustWaitTime after ShowMatchingUI. It brings back the cancel and invite
    /// buttons and hides the cooling tip.
    /// </summary>
    private void OnShowBtnCanelMatch()
    {
        if (m_BtnCancelMatch != null)
            m_BtnCancelMatch.SetActive(true);
        if (WorldInviteBtn != null)
            WorldInviteBtn.SetActive(true);
        m_LblCoolingTips.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the overlay at once and clears OpenShangZhenUI, which drops a pending window switch.
    /// </summary>
    public void HideMatchingUI()
    {
        if (m_MatchingRoot != null)
        {
            m_MatchingRoot.SetActive(false);
            _HideMatchPoint();
        }
        OpenShangZhenUI = false;
    }

    /// <summary>
    /// Plays the matching tween backwards. After its duration plus 0.1 s, InvokeOpenShangZhenUI
    /// vibrates the device and sets the flag that Update acts on.
    /// </summary>
    public void DelayHideMatchingUI()
    {
        m_BtnCancelMatch.SetActive(false);
        WorldInviteBtn.SetActive(false);
        m_PlayTween.Play(false);
        CancelInvoke("InvokeOpenShangZhenUI");

        Invoke("InvokeOpenShangZhenUI", m_MatchingTwn.duration + 0.1f);
    }

    void InvokeOpenShangZhenUI()
    {
        Handheld.Vibrate();
        OpenShangZhenUI = true;
    }

    /// <summary>
    /// Starts a matching session. The dots animate every second from now on, auto-rotation stops,
    /// the counter restarts from 0, and the cancel and invite buttons stay hidden for MustWaitTime.
    /// </summary>
    public void ShowMatchingUI()
    {
        m_MatchingRoot.SetActive(true);
        InvokeRepeating("_ShowMatchPoint", 0, 1);

        _bAuto = false;
        _bMatching = true;
        _curMatchingCost = 0;
        _RefreshMatchingInfo();
        m_BtnCancelMatch.SetActive(false);
        WorldInviteBtn.SetActive(false);
        // Cancelling first means only one delayed reveal is pending, even if this is called again.
        CancelInvoke("OnShowBtnCanelMatch");
        Invoke("OnShowBtnCanelMatch", ConstValue.MustWaitTime.Value);


        OpenShangZhenUI = false;
        m_PlayTween.Play(true);
        UICommon.SetButtonSpr(WorldInviteBtn, "LingQuAnNiu");
        var label = WorldInviteBtn.transform.Find("Label").GetComponent<UILabel>();

        UICommon.SetLabelEffectNewVer(label, LabType.ButtonNoramlLabelGradient);
        label.text = "世界邀请";


        HadInvite = false;

        // Only in team mode does the cancel button text depend on iCaptainFlag.
        if (!UIDataMgr.Ins.SkyMonsterModel.bIsSingle)
        {
            var a = m_BtnCancelMatch.GetComponentInChildren<UILabel>();

            //0 S中的玩家  非0 S队长
            if (UIDataMgr.Ins.SkyMonsterModel.iCaptainFlag == 0)
            {
                a.text = "退出匹配";
            }
            else
            {
                a.text = "取消匹配";
            }
        }


        m_LblCoolingTips.gameObject.SetActive(true);
    }

    int _matchPointCount;
    float fDuration = 2f;
    /// <summary>
    /// Shows a growing run of dots that cycles through 1, 2 and 3. Counts 0, 1 and 2 show points 0,
    /// 0-1 and 0-2, and the next tick wraps back to 0.
    /// </summary>
    void _ShowMatchPoint()
    {
        _matchPointCount %= 3;
        for (int i = 0; i < matchPoint.Length; ++i)
        {
            matchPoint[i].SetActive(i <= _matchPointCount);
        }

        _matchPointCount++;
    }

    void _HideMatchPoint()
    {
        // Resets the count, so the next session starts again with one dot.
        _matchPointCount = 0;

        for (int i = 0; i < matchPoint.Length; ++i)
        {
            matchPoint[i].SetActive(false);
        }
    }

    private void HelpBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // The help text stores line breaks as a literal backslash followed by n. They are turned
        // into real newlines before the rule window opens.
        UIRuleDescriptionWnd.OpenWnd(_GetTextName(77073),
            _GetTextName((int) TextDefine.TEXT_ID_BOSSHelp).Replace("\\n", "\n"), Controller);
    }

    /// <summary>
    /// Opens the rebuy flow for the item from GetItemPropertyResetBuy. Inscriptions are parsed from
    /// AppendInfo into a ReceiveDataInscriptionItemProperty and shown in the SelfPlate window; any
    /// other item goes to the rebuy window.
    /// </summary>
    private void BuyBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        var data = UIDataMgr.Ins.NameplateDataMng.GetItemPropertyResetBuy();
        if (data != null)
        {
            if (data.Info.ItemType == (Byte)ItemAtt.EN_ITEM_TYPE.EN_EX_TYPE_INSCRIPTION)
            {
                //铭文
                InscriptionItemProperty insProperty;
                ConsumeItemPropertyControl.Instance.InscriptionItemPropertyFormStr((string)data.Info.AppendInfo, out insProperty);

                AllWndInstance.Instance.SkyMonsterWnd.PopChild(WndModuleDefine.WNDMODULE.WND_SelfPlate);

                ReceiveDataInscriptionItemProperty reData = new ReceiveDataInscriptionItemProperty();

                reData.InscriptionID = UICommon.ConvertInt32(insProperty.InscriptionID);
                reData.StrengthNum =UICommon.ConvertInt8(insProperty.StrengthNum);
                reData.StrengthID = UICommon.ConvertInt32(insProperty.StrengthID);
                reData.TemplateID = UICommon.ConvertInt32(insProperty.TemplateID);
                reData.PutOnType = UICommon.ConvertInt8(insProperty.PutOnType);

                reData.PutOnSlot = UICommon.ConvertInt8(insProperty.PutOnSlot);
                reData.StaticConstType = UICommon.ConvertInt8(insProperty.StaticConstType);
                reData.Attr1 = UICommon.ConvertInscriptionAttr(insProperty.Attr1);
                reData.Attr2 = UICommon.ConvertInscriptionAttr(insProperty.Attr2);
                reData.Attr3 = UICommon.ConvertInscriptionAttr(insProperty.Attr3);
                reData.Attr4 = UICommon.ConvertInscriptionAttr(insProperty.Attr4);

                AllWndInstance.Instance.SelfPlateWnd.Comp.SetPlateData(PlateFromType.FromSkyMonster, reData, null, null, null);
            }
            else
            {
                AllWndInstance.Instance.SkyMonsterWnd.PopChild(WndModuleDefine.WNDMODULE.WND_RebuyItemWnd);

                AllWndInstance.Instance.RebuyItemWnd.Comp.SetData(data, MultiBattleType.SKY_MONSTER);
            }
            
           
        }
        else
        {
            UICommon.ShowMessage("没有找到回购的铭文");
        }
    }

    public void HideBuyButton()
    {

        // Only deactivates the buy button when there is no item to rebuy; otherwise the button is
        // left as it is.
        var data = UIDataMgr.Ins.NameplateDataMng.GetItemPropertyResetBuy();
        if (data == null)
        {
            m_BuyItem.SetActive(false);
        }
       
    }

    #endregion


    #region NGUI

    #region 模型
    GameObject _fsmGo;
    GameObject MonsterGo;

    /// <summary>
    /// Shows the current boss model under goParent. The collider and its click and drag handlers
    /// are added only once. The previous model is deactivated, and the current one is taken from
    /// the cache or loaded and cached, then placed using the boss info position, facing and size at
    /// z = -600.
    /// </summary>
    GameObject GetMonsterModel(GameObject goParent)
    {
        var boxCollider = goParent.GetComponent<BoxCollider>();
        if (boxCollider == null)
        {
            boxCollider = goParent.AddComponent<BoxCollider>();
            UIEventListener.Get(goParent).onClick = _RoleBgBtnOnClick;
            UIEventListener.Get(goParent).onDrag = _RoleBgBtnOnDrag;
        }
        boxCollider.center = new Vector3(0.0f, -26, 0.0f);
        boxCollider.size = new Vector3(405.0f, 380.0f, 0.0f);
        var curBossId = UIDataMgr.Ins.SkyMonsterModel.GetBossID((int)_curDiffState, _curIndex);

        MonsterBasic eData = ViSealedDB<MonsterBasic>.GetData(curBossId);
        var bossInfo = UIDataMgr.Ins.SkyMonsterModel.GetBossInfo(curBossId);
        m_BossName.text = eData._Name;
        if (MonsterGo != null)
            MonsterGo.SetActive(false);
        if (_dicMonster.ContainsKey(curBossId))
        {
            _dicMonster.TryGetValue(curBossId, out MonsterGo);
            MonsterGo.SetActive(true);
        }
        else
        {
            MonsterGo = ResourceMoudle.LoadGameObject(eData.PrefabName, UICommon.QueryUIShowModeResType(eData.PrefabName));
            // Falls back to loading the prefab as an NPC resource when the UI show-mode type
            // returns nothing.
            if (MonsterGo == null)
                MonsterGo = ResourceMoudle.LoadGameObject(eData.PrefabName, ResType.T_NPC);
            UICommon.SetPrefabEffectRenderQueue(MonsterGo,OwnerPanel);
            _dicMonster.Add(curBossId, MonsterGo);

        }
        // Sets the layer on the whole model hierarchy so every child renders on goParent's layer.
        SeLayerRecursively(MonsterGo, goParent.layer);
        MonsterGo.SetActive(true);
        MonsterGo.transform.parent = goParent.transform;
        MonsterGo.transform.localPosition = new Vector3((float)bossInfo.Xsite, (float)bossInfo.Ysite, -600);
        MonsterGo.transform.localRotation = Quaternion.Euler(new Vector3((float)bossInfo.Xface, (float)bossInfo.Yface, 0));
        MonsterGo.transform.localScale = Vector3.one * (float)bossInfo.Size;

		UICommon.HideModelEffect (MonsterGo);

        return MonsterGo;
    }

    /// <summary>
    /// Acts on every child of the model's parent that has the model's name. A new FSM is loaded
    /// only when there is none, or when its name before the first '_' is not the current boss ID;
    /// then the FSM is clicked.
    /// </summary>
    void _RoleBgBtnOnClick(GameObject go)
    {
        List<GameObject> listChildGo = UnityAssisstant.GetChildren(MonsterGo.transform.parent.gameObject, MonsterGo.name);
        for (var i = 0; i < listChildGo.Count; i++)
        {
            var curBossId = UIDataMgr.Ins.SkyMonsterModel.GetBossID((int)_curDiffState, _curIndex);
            if (_fsmGo == null || _fsmGo.name.Split('_')[0] != curBossId.ToString())
            {
                Destroy(_fsmGo);
                _fsmGo = UICommon.LoadFsm((uint)curBossId, listChildGo[i]);
                if (_fsmGo != null)
                {
                    _fsmGo.transform.parent = listChildGo[i].transform;
                    _fsmGo.SetActive(true);
                }
            }
            if (_fsmGo != null)
            {
                UICommon.ClickUIPerfab(_fsmGo);

            }
        }
        _ResetAutoTime();
    }

    /// <summary>
    /// Each drag event turns the model 6 degrees around Y, with the sign opposite to the drag
    /// direction. A zero horizontal delta turns nothing but still restarts the idle wait.
    /// </summary>
    private void _RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        List<GameObject> listChildGo = UnityAssisstant.GetChildren(MonsterGo.transform.parent.gameObject, MonsterGo.name);
        if (delta.x < 0)
        {
            for (var i = 0; i < listChildGo.Count; i++)
                listChildGo[i].transform.Rotate(new Vector3(0, 6, 0));
        }
        else if (delta.x > 0)
        {
            for (var i = 0; i < listChildGo.Count; i++)
                listChildGo[i].transform.Rotate(new Vector3(0, -6, 0));
        }
        _ResetAutoTime();
    }



    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);
            SeLayerRecursively(child.gameObject, value);
        }
    }
    #endregion
    #endregion
    /// <summary>
    /// Reusable labels for the boss info entries. It only grows, and unused labels are hidden in
    /// _HelpBtnOnClick.
    /// </summary>
    List<UILabel> _infoContents = new List<UILabel>();

    #region callback

    public void BuyCountUpdate(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Updates the remaining count that _AddCountBtnOnClick checks and rewrites the cost label
        // after a purchase.
        _curCleanTimes = UIDataMgr.Ins.SkyMonsterModel.GetRemainNum();

        m_LblTotalCount.text = ConstValue.CostTelvarelLi.Value.ToString();
    }

    void _On_JinLiCallback(uint eventID, ViStreamUInt16 param0, ReceiveDataInt64Property param1)
    {
        // The flag is cleared after every resource update. The notice therefore shows at most once
        // for each purchase that set bBuyTelvarelLi.
        if (param0.Value == 10 && UIDataMgr.Ins.SkyMonsterModel.bBuyTelvarelLi)
        {
            UICommon.ShowMessage(90112550);
        }
        UIDataMgr.Ins.SkyMonsterModel.bBuyTelvarelLi = false;
    }
    #endregion
}
