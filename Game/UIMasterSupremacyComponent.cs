/*
 * Runs a four-tab activity panel: daily tasks, daily rank, round (treasure) rank and a preview of
 * tomorrow. AddReference gathers the tab buttons and treasure boxes and plays a slide-in the first
 * time. It then either requests the activity info or, when daily info is already cached, calls
 * Init. Init resolves today's and tomorrow's config records and calls _SetFunction, which toggles
 * widgets for _curType and either draws the tab directly or requests rank data. The public SetRank
 * and SetTreasure store returned lists and redraw only when their tab is current, while a
 * one-second repeating _SetCountDown keeps the timer label updated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMasterSupremacyComponent : BaseSubPanelComp
{
    /// <summary>
    /// The values double as tab indices, because _TabbedBtnOnClick casts a clicked button's
    /// position in _tabbedBtns to this enum. The "Btn" children under left must therefore be
    /// ordered Test, Rank, Treasure, Tomorrow.
    /// </summary>
    public enum Type
    {
        Type_Test = 0,
        Type_Rank = 1,
        Type_Treasure = 2,
        Type_Tomorrow = 3,
    }

    #region 面板组件
    public GameObject left;
    public UILabel treasureInfo;
    public GameObject right;
    public GameObject title;
    public UITexture titleBg;
    public UISprite titleSp1;
    public UISprite titleSp2;
    public UISprite titleSp3;
    public GameObject helpBtn;
    public UILabel time;
    public UIDragPanelOptimise panel;
    public GameObject treasure;
    public UILabel treasureTip;
    public GameObject info;
    public UILabel info1;
    public UILabel info2;
    public UILabel info3;
    public GameObject tip;
    public UILabel tipLabel;
    public UITexture renWu;
    public GameObject treasurePanel;
    public GameObject treasurePanelBackBtn;
    public GameObject treasurePanelShader;
    public UIFont goldFont;
    public UIFont silverFont;

    public UITexture bg;
    public GameObject tabContainer;
    public GameObject contentContainer;
    public ActivityFontMng FontMng;
    #endregion

    private UITopTitleComp _title;
    /// <summary>
    /// Never assigned before the first tab click, so it starts at Type_Test (0), and the first Init
    /// draws the task tab.
    /// </summary>
    private Type _curType;
    private List<GameObject> _tabbedBtns;
    private List<GameObject> _treasureBoxes;

    /// <summary>
    /// Config record whose Condition and Param match today's condition. Init stops early when no
    /// record matches.
    /// </summary>
    private ZhuZaiZhengBaClientData _todayZhuZaiZhengBaClientData;
    /// <summary>
    /// Stays null when TomorrowCondition.Condition is 0; in that case the Tomorrow tab button is
    /// hidden, so _SetTomorrow is not reached from a click.
    /// </summary>
    private ZhuZaiZhengBaClientData _tomorrowZhuZaiZhengBaClientData;
    /// <summary>
    /// Daily rank list in rank order. The rank-mode rows in _OnRefreshItemCallback index it by row
    /// index, so row i shows player i.
    /// </summary>
    private List<PlayerRank> _rankList1;
    /// <summary>
    /// Round rank list; treasure box i shows entry i, and only boxes with an entry get a clickable
    /// player name.
    /// </summary>
    private List<PlayerRank> _rankList2;

    #region 窗口接口
    /// <summary>
    /// Cleared on the first AddReference, so the title move and the slide-in of both containers
    /// play only once per component instance.
    /// </summary>
    private bool _once = true;
    /// <summary>
    /// Attached to the reward-flag property in AddEventListener and ended in RemoveEventListener,
    /// so each listener cycle pairs one attach with one end.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _zhuZaiZhengBaRewardFlagUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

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
        // tab按钮的引用
        _tabbedBtns = UnityAssisstant.GetChildren(left, "Btn");
        // Fixed indices 0 to 3 assume at least four "Btn" children under left.
        _SetTabbedBtnLabel(_tabbedBtns[0], 90340110);
        _SetTabbedBtnLabel(_tabbedBtns[1], 90340120);
        _SetTabbedBtnLabel(_tabbedBtns[2], 90340130);
        _SetTabbedBtnLabel(_tabbedBtns[3], 90340140);

        _treasureBoxes = UnityAssisstant.GetChildren(treasure, "Box");
        
        _title = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold, "ZhuZaiZhengBa", _BackBtnOnClick, null).GetComponent<UITopTitleComp>();

        if (_once)
        {
            _once = false;
            _title.ShowTitleMove(0.5f, 0.1f);

            // Screen width in UI units, taken from the camera aspect times the root's manual
            // height. For example, 16:9 at a height of 720 gives 1280, which is enough to push a
            // container fully off-screen.
            float width = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;

            // The resting local position is saved first. The container is moved one screen width
            // left, then tweened back to the saved point converted to world space through its
            // parent, because the iTween "position" argument is given in world space here.
            var p = tabContainer.transform.localPosition;
            tabContainer.transform.localPosition -= new Vector3(width, 0);
            iTween.MoveTo(tabContainer, iTween.Hash("position", tabContainer.transform.parent.TransformPoint(p), "time", 0.7f, "delay", 0.1f));
            p = contentContainer.transform.localPosition;
            // The content container mirrors the tab container and enters from the right over the
            // same 0.7 s after a 0.1 s delay.
            contentContainer.transform.localPosition += new Vector3(width, 0);
            iTween.MoveTo(contentContainer, iTween.Hash("position", contentContainer.transform.parent.TransformPoint(p), "time", 0.7f, "delay", 0.1f));
        }

        // A daily info equal to the struct default means nothing has been received yet, so a
        // request is sent instead of drawing. Otherwise the cached data is used at once.
        if(UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.Equals(default(ZhuZaiZhengBaDailyInfo)))
            PlayerClientCellInvoker.GetOperateActivityInfo(Player.LocalPlayer, UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.Index);
        else
        {
            Init();
        }

        // A zero delay makes the first timer update run immediately; after that it repeats every
        // second.
        InvokeRepeating("_SetCountDown", 0, 1);

    }


    public override void AddEventListener()
    {
        base.AddEventListener();
        // All tabs share one handler that tells them apart by their list index.
        for (var i = 0; i < _tabbedBtns.Count; i++)
        {
            UIEventListener.Get(_tabbedBtns[i]).onClick = _TabbedBtnOnClick;
        }

        for (var i = 0; i < _treasureBoxes.Count; i++)
        {
            UIEventListener.Get(_treasureBoxes[i]).onClick = _TreasureBoxOnClick;
            // The "Down" label inside a box has its own handler that opens that box's player,
            // separate from the box click that opens the reward panel.
            UIEventListener.Get(_treasureBoxes[i].transform.Find("Down").gameObject).onClick = _TreasurePlayerCheck;
        }

        UIEventListener.Get(helpBtn).onClick = _HelpBtnOnClick;

        // The back button and the shade behind the reward panel both close it.
        UIEventListener.Get(treasurePanelBackBtn).onClick = _TreasurePanelCloseOnClick;
        UIEventListener.Get(treasurePanelShader).onClick = _TreasurePanelCloseOnClick;

        // A change to the claim-flag property runs the callback below, which refreshes the corner
        // mark and, on the Test tab, the task rows.
        Player.LocalPlayer.Property.ZhuZaiZhengBaRewardFlag.CallbackList.Attach(_zhuZaiZhengBaRewardFlagUpdateCallBack, _OnZhuZaiZhengBaRewardFlagUpdateCallBack);
    }

    void _OnZhuZaiZhengBaRewardFlagUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eZhuZaiZhengBaTest);

        // When the claim flags change while the Test tab is showing, the task list is rebuilt so
        // the button states follow the new bits.
        if (_curType != Type.Type_Test) return;
        panel.Begin(UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TaskList, _OnRefreshItemCallback, 3);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        // Ends the flag callback attached in AddEventListener, so a hidden panel no longer
        // rebuilds rows when the flag changes.
        _zhuZaiZhengBaRewardFlagUpdateCallBack.End();
    }
    #endregion


    #region 逻辑方法
    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Closing goes through the parent controller's Back rather than hiding only this sub
        // panel.
        _GetController().GetParent().Back();
    }

    private void _SetTabbedBtnLabel(GameObject go, int index)
    {
        var i = go.transform.Find("Background/Label").GetComponent<UILabel>();
        // Both the unselected and the selected (checkmark) labels get the same text, so the
        // caption does not change when a tab is toggled.
        var i1 = go.transform.Find("Checkmark/Label").GetComponent<UILabel>();
        i.text = _GetTextName(index);
        i1.text = _GetTextName(index);
    }

    private void _HelpBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The configured help text holds literal backslash-n pairs; replacing them with real
        // newlines makes the label break lines.
        UIRuleDescriptionWnd.OpenWnd(_GetTextName(77073), _GetTextName(90340190).Replace("\\n", "\n"), Controller);
    }

    private void _TabbedBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Re-clicking the current tab returns early, so it neither redraws nor sends another rank
        // request.
        var type = (Type)_tabbedBtns.IndexOf(go);
        if (_curType == type) return;
        _curType = type;
        _SetFunction();
    }

    public void Init()
    {
        // todayZhuZaiZhengBaClientData
        var condition = UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TodayCondition;
        // Today's record is found by comparing the condition name from TypeNameControl and the
        // target value against each config entry. When none matches, Init returns before the
        // tomorrow lookup, the treasureInfo label and _SetFunction.
        _todayZhuZaiZhengBaClientData =
            ViSealedXMLHashDB<ZhuZaiZhengBaClientData, ZhuZaiZhengBaClientDataCollect>.Datas.Find(
                t => t.Condition == TypeNameControl.Instance.GetConditionStr((TaskConditionType)condition.Condition) && t.Param == condition.Target);
        HayUtil.Debug.Log(condition.Condition);
        HayUtil.Debug.Log(condition.Target);

        if (_todayZhuZaiZhengBaClientData == null) return;

        // tomorrowZhuZaiZhengBaClientData
        condition = UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TomorrowCondition;

        // The Tomorrow tab is shown only when a tomorrow condition exists, which is a non-zero
        // Condition.
        _tabbedBtns[3].SetActive(UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TomorrowCondition.Condition != 0);
        if (UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TomorrowCondition.Condition != 0)
        {
            // The lambda captures the variable condition, which now holds the tomorrow value. The
            // earlier lookup has already finished, so reusing the variable does not change today's
            // result.
            _tomorrowZhuZaiZhengBaClientData =
                ViSealedXMLHashDB<ZhuZaiZhengBaClientData, ZhuZaiZhengBaClientDataCollect>.Datas.Find(
                    t => t.Condition == TypeNameControl.Instance.GetConditionStr((TaskConditionType)condition.Condition) && t.Param == condition.Target);
        }

        treasureInfo.gameObject.SetActive(true);
        // The activity's target name is formatted into the header text.
        treasureInfo.text = String.Format(_GetTextName(90340090), UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TargetName);

        _SetFunction();
    }

    private void _SetFunction()
    {
        // The title strip is hidden only on the Tomorrow tab.
        title.SetActive(_curType == Type.Type_Test || _curType == Type.Type_Rank || _curType == Type.Type_Treasure);

        panel.gameObject.SetActive(_curType == Type.Type_Test);

        // The treasure area is always hidden here; only _SetTreasure shows it again, so switching
        // away from that tab removes it.
        treasure.SetActive(false);

        info.SetActive(_curType == Type.Type_Test);

        tip.SetActive(_curType == Type.Type_Tomorrow);

        // Test and Tomorrow draw immediately. Rank and Treasure only send a rank request (codes
        // 101 and 102), and their views are drawn when SetRank or SetTreasure receives the list.
        switch (_curType)
        {
            case Type.Type_Test:
                _SetTest();
                break;
            case Type.Type_Rank:
                PlayerClientCellInvoker.ZhuZaiZhengBaRank(Player.LocalPlayer, 101);
                break;
            case Type.Type_Treasure:
                PlayerClientCellInvoker.ZhuZaiZhengBaRank(Player.LocalPlayer, 102);
                break;
            case Type.Type_Tomorrow:
                _SetTomorrow();
                break;
        }
    }

    private void _SetTest()
    {
        var baseUrl = string.Empty;

        SetNewFontMng(_todayZhuZaiZhengBaClientData.Title1Image1, baseUrl, _todayZhuZaiZhengBaClientData.Title1Image2);

        // Rows come straight from the task list, and each row is filled by _OnRefreshItemCallback
        // in its Test branch.
        panel.Begin(UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TaskList, _OnRefreshItemCallback, 3);
        panel.ForceScroll(0);

        info1.fontSize = 22;
        // UIText1 is a format string filled with the player's current daily value.
        info1.text = string.Format(_todayZhuZaiZhengBaClientData.UIText1, Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ZHENGBA_DAILY));
        info2.gameObject.SetActive(false);
        info3.gameObject.SetActive(false);
    }

    public void SetRank(List<PlayerRank> list)
    {
        _rankList1 = list;
        // The list is always stored, but it is drawn only if the Rank tab is still selected when
        // it arrives.
        if (_curType == Type.Type_Rank)
            _SetRank();
    }

    private void _SetRank()
    {
        // The leading comma is part of the font string. SetNewFontMng produces
        // "<Title1Image1>,ZhuZai_BiPin-ZhuZai_WanCheng".
        var baseUrl = ",ZhuZai_BiPin";

        SetNewFontMng(_todayZhuZaiZhengBaClientData.Title1Image1, baseUrl, "ZhuZai_WanCheng");

        var mission = UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TaskList[UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TaskList.Count - 1];

        int curVal = Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ZHENGBA_DAILY);

        panel.gameObject.SetActive(true);

        var zhengBaRankRewards = new List<ZhengBaRankReward>();
        // Expands the reward tiers into one entry per rank position, with each tier's Rank as its
        // exclusive upper bound. For example, tiers with Rank 1, 3 and 10 give entry 0 from tier
        // one, entries 1 to 2 from tier two and entries 3 to 9 from tier three, for ten entries in
        // all.
        for (int i = 0; i < UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.RankReward.Count; i++)
        {
            var zbRankReward = UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.RankReward[i];
            var preRank = i == 0
                              ? 0
                              : UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.RankReward[i - 1].Rank;
            for (int j = preRank; j < zbRankReward.Rank; j++)
            {
                zhengBaRankRewards.Add(zbRankReward);
            }
        }

        // With an empty rank list the scroll panel is hidden and a tip is shown in its place.
        if (_rankList1.Count == 0)
        {
            panel.gameObject.SetActive(false);
            tip.SetActive(true);
            tipLabel.text = _GetTextName(90340250);
        }
        else
        {
            // Only as many reward entries as ranked players are used, so row i pairs the reward
            // for place i+1 with _rankList1[i].
            panel.Begin(zhengBaRankRewards.GetRange(0, _rankList1.Count), _OnRefreshItemCallback, 3);
            panel.ForceScroll(0);
        }


        info.SetActive(true);

        // The local player's place is 1-based; 0 means they are not in the list and red fallback
        // text is shown.
        var rank = 0;
        for (int i = 0; i < _rankList1.Count; i++)
        {
            var item = _rankList1[i];
            if (item.Info.PlayerID == (long)Player.LocalPlayer.ID)
            {
                rank = i + 1;
                break;
            }
        }

        info1.fontSize = 22;
        if (rank == 0)
            info1.text = string.Format("{0}{1}[-]", UICommon.RedStr, _GetTextName(15043));
        else
            info1.text = string.Format(_GetTextName(90340220), rank);
        info2.gameObject.SetActive(true);
        // UIText2 formats the player's daily value through UICommon's number formatting.
        info2.text = String.Format(_todayZhuZaiZhengBaClientData.UIText2, UICommon.GetFormateNumStr(curVal));
        info3.gameObject.SetActive(true);
        info3.text = _GetTextName(90340230);
    }

    public void SetTreasure(List<PlayerRank> list)
    {
        _rankList2 = list;
        // Same rule as SetRank: store always, draw only on the Treasure tab.
        if (_curType == Type.Type_Treasure)
            _SetTreasure();
    }

    private void _SetTreasure()
    {
        string baseUrl = ",ZhuZai_ZhengFeng";

        // Builds the font string "ZhuZai_ZhiZun,ZhuZai_ZhengFeng-ZhuZai_LeiJi".
        SetNewFontMng("ZhuZai_ZhiZun", baseUrl, "ZhuZai_LeiJi");

        treasure.SetActive(true);

        // Boxes beyond the list length show placeholder text and hide their "Down" label. A hidden
        // label cannot be clicked, so _TreasurePlayerCheck only fires for boxes that have a
        // player.
        for (var i = 0; i < _treasureBoxes.Count; i++)
        {
            var item0 = _treasureBoxes[i].transform.Find("Sign").GetComponent<UISprite>();
            if (i < _rankList2.Count)
            {
                var item1 = _treasureBoxes[i].transform.Find("Up").GetComponent<UILabel>();
                var item2 = _treasureBoxes[i].transform.Find("Down").GetComponent<UILabel>();

                item1.text = _rankList2[i].Info.PlayerName;
                item2.gameObject.SetActive(true);
                item2.text = string.Format("{0}{1}", _GetTextName(90340160), _rankList2[i].Value);
            }
            else
            {
                var item1 = _treasureBoxes[i].transform.Find("Up").GetComponent<UILabel>();
                var item2 = _treasureBoxes[i].transform.Find("Down").GetComponent<UILabel>();

                item1.text = _GetTextName(90340240);
                item2.gameObject.SetActive(false);
            }
        }

        // The round's score value is formatted into the tip under the boxes.
        treasureTip.text = String.Format(_GetTextName(90340180), UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.SunShineScore);

        info.SetActive(true);

        info1.fontSize = 20;
        // This tab shows the round rank value, unlike the Test and Rank tabs, which show the daily
        // value.
        info1.text = string.Format("{0}{1}", _GetTextName(90340160), Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ZHENGBA_ROUND));
        info2.gameObject.SetActive(false);
        info3.gameObject.SetActive(true);
        info3.text = _GetTextName(90340170);
    }

    private void _SetTomorrow()
    {
        // Tomorrow's config note is inserted into the tip text.
        tipLabel.text = string.Format(_GetTextName(90340080), _tomorrowZhuZaiZhengBaClientData.Note);
    }

    /// <summary>
    /// Fills one reused row for the scroll panel, where index is the row's data index. The row
    /// layout is switched on _curType, so every position, pivot and handler is set in both branches
    /// to undo what the other mode left.
    /// </summary>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        var info = go.transform.Find("Info").GetComponent<UILabel>();
        var name = go.transform.Find("Name").GetComponent<UILabel>();
        var score = go.transform.Find("Score").GetComponent<UILabel>();
        var flag = go.transform.Find("Flag").gameObject;
        var items = go.transform.Find("Root").gameObject;
        var getBtn = go.transform.Find("GetBtn").gameObject;
        var children = UnityAssisstant.GetChildren(items, "P_UIRoleItemIcon");
        List<ConsumeItems> rewardList;
        if (_curType == Type.Type_Test)
        {
            var activityInfo = (CommonActivityInfo)dataElement;

            info.pivot = UIWidget.Pivot.Left;
            info.transform.localPosition = new Vector3(-257, info.transform.localPosition.y);
            var param = Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ZHENGBA_DAILY);
            // The progress is clamped to the target and turns green when reached. For example,
            // with MaxNum 5, a value of 7 shows "(5/5)" in green and a value of 3 shows "(3/5)" in
            // light brown.
            info.text = string.Format("{0}{1}[-]{2}{3}[-]",
                                      UICommon.LightBrownStr,
                                      String.Format(_todayZhuZaiZhengBaClientData.UIText1, activityInfo.MaxNum),
                                      param >= activityInfo.MaxNum ? UICommon.GreenStr : UICommon.LightBrownStr,
                                      string.Format("（{0}/{1}）", param >= activityInfo.MaxNum ? activityInfo.MaxNum : param, activityInfo.MaxNum));
            name.gameObject.SetActive(false);

            score.text = string.Format("{0}{1}[-]{2}X{3}[-]", UICommon.LightBrownStr, _GetTextName(77061), UICommon.GreenStr, activityInfo.Param);
            score.pivot = UIWidget.Pivot.Left;
            score.transform.localPosition = new Vector3(38, -10);
            flag.SetActive(false);
            items.transform.localPosition = new Vector3(-225, items.transform.localPosition.y);

            rewardList = activityInfo.Reward.RewardList;

            getBtn.SetActive(true);
            var btnBg = getBtn.transform.Find("Background").GetComponent<UISprite>();
            var btnLabel = getBtn.transform.Find("Label").GetComponent<UILabel>();
            // Bit (TaskID % 100) of the flag marks a claimed task; for example, TaskID 1203 checks
            // bit 3. A claimed task shows a grey button, a finished task can be claimed, and any
            // other task shows the go-to button.
            if (((Player.LocalPlayer.Property.ZhuZaiZhengBaRewardFlag.Value >> (activityInfo.TaskID % 100)) & 1) == 1)
            {
                btnBg.spriteName = "AnNiuHui";
                btnLabel.text = _GetTextName(461);
                UICommon.SetLabEffectByType(btnLabel, LabType.GreyButton);
            }
            else if (param >= activityInfo.MaxNum)
            {
                btnBg.spriteName = "LingQuAnNiu";
                btnLabel.text = _GetTextName(458);
                UICommon.SetLabEffectByType(btnLabel, LabType.Button);
            }
            else
            {
                btnBg.spriteName = "GotoAnNiu";
                btnLabel.text = _GetTextName(131);
                UICommon.SetLabEffectByType(btnLabel, LabType.Button);
            }
            // Rows are reused across modes, so the row click set by the rank branch is cleared
            // here. Otherwise a task row could still open a player check.
            UIEventListener.Get(getBtn).onClick = _GetBtnOnClick;
            UIEventListener.Get(go).onClick = null;
        }
        else
        {
            var rank = (ZhengBaRankReward)dataElement;

            info.pivot = UIWidget.Pivot.Center;
            info.transform.localPosition = new Vector3(165, info.transform.localPosition.y);
            // Works because _SetRank passes exactly _rankList1.Count entries, so index is always
            // within _rankList1.
            info.text = String.Format(_todayZhuZaiZhengBaClientData.UIText2, _rankList1[index].Value);
            name.gameObject.SetActive(true);
            name.text = _rankList1[index].Info.PlayerName;

            score.text = string.Format("{0}{1}[-]{2}X{3}[-]", UICommon.LightBrownStr, _GetTextName(77061), UICommon.GreenStr, rank.Score);
            score.pivot = UIWidget.Pivot.Center;
            score.transform.localPosition = new Vector3(165, 7);
            flag.SetActive(true);
            var flagSp = flag.transform.Find("Sign").GetComponent<UISprite>();
            // Places one to three get distinct frames; every later place shares the default frame.
            switch (index)
            {
                case 0:
                    flagSp.spriteName = "JinKuang";
                    break;
                case 1:
                    flagSp.spriteName = "YinKuang";
                    break;
                case 2:
                    flagSp.spriteName = "TongKuang";
                    break;
                case 3:
                default:
                    flagSp.spriteName = "HuiKuang";
                    break;
            }
            var flagLabel = flag.transform.Find("Rank").GetComponent<UILabel>();
            // First place uses the gold bitmap font and all other places use the silver one.
            if (index == 0)
            {
                flagLabel.bitmapFont = goldFont;
            }
            else
            {
                flagLabel.bitmapFont = silverFont;
            }
            flagLabel.text = (index + 1).ToString();
            items.transform.localPosition = new Vector3(-140, items.transform.localPosition.y);

            rewardList = rank.Reward.RewardList;

            getBtn.SetActive(false);
            // The closure captures this refresh's index; the next refresh of the row replaces it.
            UIEventListener.Get(go).onClick = (goo) =>
                {
                    _PlayerCheck(_rankList1[index].Info);
                };
        }

        // Walks the larger of the existing icon count and the reward count. Every existing icon is
        // hidden first, then icon j is reused or a new one is created for reward j. For example, 4
        // icons and 2 rewards leave icons 2 and 3 hidden. Icons sit 80 units apart.
        var rewardNum = Math.Max(children.Count, rewardList.Count);
        for (int j = 0; j < rewardNum; j++)
        {
            if (j < children.Count)
            {
                children[j].SetActive(false);
            }
            if (j < rewardList.Count)
            {
                var item = rewardList[j];
                var itemObj = UIItemTempleteFactory.CreateItemTemplete(item, Vector3.one * 0.6f, Vector3.zero + new Vector3(80 * j, 0), items.transform, 0, 0, false, string.Empty,
                                                                       string.Empty, string.Empty, item.ItemCount.ToString(), j >= children.Count ? null : children[j]);
                itemObj.SetActive(true);
                UIEventListener.Get(itemObj).onClick = _ItemInfoOnClick;
            }
        }
    }

    private void _GetBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // The task index is parsed from the text after the first '_' in the row's name; for
        // example, a row named "Item_2" maps to TaskList[2]. This depends on how the scroll panel
        // names its rows.
        var activityInfo = UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TaskList[Convert.ToInt32(go.transform.parent.name.Split('_')[1])];
        var param = Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ZHENGBA_DAILY);
        // Uses the same three-way test as the row drawing, so the click acts on the state the
        // button shows: a claimed notice, a reward claim or a jump to GoToUi.
        if (((Player.LocalPlayer.Property.ZhuZaiZhengBaRewardFlag.Value >> (activityInfo.TaskID % 100)) & 1) == 1)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(461));
        }
        else if (param >= activityInfo.MaxNum)
        {
            PlayerClientCellInvoker.GainOperateActivityReward(Player.LocalPlayer, UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.Index,
                                                              UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TaskList[Convert.ToInt32(go.transform.parent.name.Split('_')[1])].TaskID);
        }
        else
        {
            UICommon.SwitchWnd(_GetController(), _todayZhuZaiZhengBaClientData.GoToUi);
        }
    }

    private void _TreasureBoxOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        treasurePanel.SetActive(true);

        var index = _treasureBoxes.IndexOf(go);

        // The title text id is offset by the box index; for example, box 2 uses 80165.
        treasurePanel.transform.Find("Title/Label").GetComponent<UILabel>().text = _GetTextName(80163 + index);

        // Round rewards are indexed by box position, so the reward list needs at least as many
        // entries as there are boxes.
        var rp = UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.RoundReward[index];
        var children = UnityAssisstant.GetChildren(treasurePanel, "P_UIRoleItemIcon");
        var rewardNum = Math.Max(children.Count, rp.RewardList.Count);
        for (int j = 0; j < rewardNum; j++)
        {
            if (j < children.Count)
            {
                children[j].SetActive(false);
            }
            if (j < rp.RewardList.Count)
            {
                var item = rp.RewardList[j];
                // Icons are centred on x = 0 with 140 units between them: x = -70*(n-1) + 140*j,
                // so three rewards sit at -140, 0 and 140.
                var itemObj = UIItemTempleteFactory.CreateItemTemplete(item, Vector3.one * 0.8f, Vector3.zero + new Vector3(-70 * (rp.RewardList.Count - 1) + 140 * j, 40), treasurePanel.transform, 0, 0, true,
                                                                       string.Empty, string.Empty, string.Empty, item.ItemCount.ToString(), j >= children.Count ? null : children[j]);
                itemObj.SetActive(true);
                UIEventListener.Get(itemObj).onClick = _ItemInfoOnClick;
            }
        }
    }

    private void _TreasurePlayerCheck(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // The clicked label's parent is the box, whose index selects the player. Only boxes below
        // _rankList2.Count have this label active.
        var index = _treasureBoxes.IndexOf(go.transform.parent.gameObject);
        _PlayerCheck(_rankList2[index].Info);
    }

    private void _PlayerCheck(PlayerBasePorperty player)
    {
        // Clicking the local player's own entry does nothing.
        if (player.PlayerID == (long)Player.LocalPlayer.ID) return;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerCheck);
        // The rank entry's fields are copied into the friend-style structure the check window
        // takes, with casts to its unsigned and byte fields.
        var friendBase = new FriendBaseProperty();
        friendBase.GuildName = player.GuildName;
        friendBase.Info = new GlobalPlayerBriefProperty();
        friendBase.Info.Level = (uint)player.Level;
        friendBase.Info.Name = player.PlayerName;
        friendBase.Info.OffLineTime = player.OffLineTime;
        friendBase.Info.PlayerID = (ulong)player.PlayerID;
        friendBase.Info.Power = (uint)player.FightPower;
        friendBase.Info.ServantTemplateID = (uint)player.ShowID;
        friendBase.Info.VIP = (byte)player.VipLv;
        friendBase.Info.EquipedBadget = player.EquipedBadget;
        AllWndInstance.Instance.PlayerCheckWndInstance.Comp.SetData(friendBase, _GetController(), 301, 202);
    }

    private void _TreasurePanelCloseOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        treasurePanel.SetActive(false);
    }

    private void _SetCountDown()
    {

        var now = ViTimerInstance.SeverTime;
        long leftSecond;
        // Test and Rank count down to the end of the server day. For example, 21:30:15 leaves
        // 2:29:45. The other tabs count down to the activity's FinishTime.
        if (_curType == Type.Type_Test
            || _curType == Type.Type_Rank)
        {
            var date = ViTickCount.Date(now);
            leftSecond = ViTickCount.GetCount(24, 0, 0) - ViTickCount.GetCount(date.Hour, date.Minute, date.Second);
        }
        else
        {
            leftSecond = (UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.FinishTime - now);

            // Once the activity has finished, the panel backs out instead of showing a zero or
            // negative time.
            if (leftSecond <= 0)
            {
                _GetController().GetParent().Back();
                return;
            }
        }

        int h, m, s;
        ViTickCount.GetTime(leftSecond, out h, out m, out s);

        // Only hours and minutes are displayed; seconds are dropped.
        time.text = String.Format(_GetTextName(90340210), _SetTimeStr(h), _SetTimeStr(m));
    }

    private string _SetTimeStr(int i)
    {
        // Pads to two digits, so 5 becomes "05" and 12 stays "12".
        return i < 10
                   ? "0" + i
                   : i.ToString();
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        // The clicked icon's template data is handed to the item detail window with the icon's
        // transform.
        var item = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(item, go.transform);
    }

    private void SetNewFontMng(string str1, string str2, string str3)
    {
        // The text is joined as str1, str2, a dash, then str3, so callers put any separator comma
        // at the start of str2.
        string str = string.Format("{0}{1}-{2}", str1, str2, str3);
        FontMng.Text = str;
    }
    #endregion

}
