/*
 * Drives a campaign screen with two views: a scrolling list of chapter cards and, for one chapter,
 * a row of stage buttons above a paged stage panel, for the three TaskType modes (normal, elite,
 * nightmare). The first AddReference sorts the chapter table, works out the furthest open chapter
 * per mode in _InitInfo, fills chapterPanel and force-scrolls it; ForceScrollEnd then refills the
 * panel with _showChapters set, so the refreshed cards queue for the slide-in in
 * _StartShowChapters. Tapping an unlocked card runs _OpenMission, which lays out the stage buttons
 * and fills missionPanel; the panel's index-change callback keeps _curIndex, the highlighted
 * button and _curMissionData in step. Challenge and sweep buttons check stamina and attempts
 * through the buy window, then start a battle or open the formation screen. A battle started from
 * here saves CurMissionId and StartCheck, and _CheckOpenInTheTask, run at the end of the first
 * AddReference, uses them to reopen the right stage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITaskComponent : BaseSubPanelComp
{
    /// <summary>
    /// Stage buttons under mission/Down, one per stage of the open chapter; the position in this
    /// list is the stage index used with _curMissionDataList and missionPanel pages.
    /// </summary>
    private List<GameObject> _signBtns = new List<GameObject>();

    /// <summary>
    /// Connectors between stage buttons: arrow j sits between button j and button j + 1, so this
    /// list is expected to hold at least one entry fewer than _signBtns.
    /// </summary>
    private List<GameObject> _arrows = new List<GameObject>();

    public GameObject tabbedBtn;

    public GameObject chapter;

    public UIDragPanelOptimise chapterPanel;

    public GameObject mission;

    public UIDragPanelOptimise missionPanel;

    public GameObject leftBtn;

    public GameObject rightBtn;

    /// <summary>
    /// Stage currently in view on missionPanel; challenge, sweep, title and the mission-list
    /// callback all read it, and it is only set through _SetCurMissionData.
    /// </summary>
    private MissionData _curMissionData;

    /// <summary>
    /// Furthest open chapter in normal mode; together with the elite and nightmare values below it
    /// is computed once in _InitInfo and used as the scroll target when a mode's tab is chosen.
    /// </summary>
    private int _nowPuTongChapterId;

    /// <summary>
    /// Selected mode. Its numeric value is also the tab index in DealWithBtnBg and, plus one, the
    /// reward bit and the mode byte sent to the server; it starts at the zero value, the normal
    /// tab.
    /// </summary>
    private TaskType _curTaskType;

    /// <summary>
    /// Stages shown on missionPanel. For normal and elite it becomes the TaskData's own list
    /// object, so sorting it reorders that list; for nightmare it holds the single elite stage.
    /// </summary>
    private List<MissionData> _curMissionDataList = new List<MissionData>();

    private TaskData _curTaskData;

    private GameObject _curChapterBtn;

    private GameObject _curSignBtn;

    /// <summary>
    /// Index of the stage in view, into both _curMissionDataList and _signBtns; set by
    /// _SetCurSignBtn, or to 0 when a nightmare chapter opens.
    /// </summary>
    private int _curIndex;

    /// <summary>
    /// Attempt limit of the current stage from BattleDropData.ChallengeTimes, zero when the stage
    /// has none; SetSaoDangInfo and BuyChallengeNumOver print the remaining count over it.
    /// </summary>
    private int _curTotalChallengeTimes;

    /// <summary>
    /// Remaining attempts for _curMissionData, passed to TryBuyChallengeNum before any challenge or
    /// sweep.
    /// </summary>
    private int _curChanllengeTimes;

    private MissionFormationBaseData _missionFormationBaseData;

    /// <summary>
    /// Chapter table without its element 0, sorted by Sequence then ID; a position in this list is
    /// a position on chapterPanel, which is what _GetShowChapterIndex and ForceScroll work with.
    /// </summary>
    private List<ChapterData> _chapterDataList;

    /// <summary>
    /// Set by ForceScrollEnd so the next batch of chapter refreshes queues cards for the slide-in;
    /// _StartShowChapters, OpenInTheTask and the back button clear it.
    /// </summary>
    private bool _showChapters;

    /// <summary>
    /// ID of the first chapter in view after a forced scroll; in the refresh callback, cards whose
    /// chapter ID is at least this value join the slide-in.
    /// </summary>
    private int _showChapterId;

    /// <summary>
    /// Chapter of a stage opened through OpenInTheTask. While it is nonzero, the back button uses
    /// it to decide where to go, then resets it to 0.
    /// </summary>
    private int _setShowChapterId;

    /// <summary>
    /// Stored by OpenInTheTask; when set, backing out of the stage view leaves the whole screen
    /// instead of returning to the chapter list.
    /// </summary>
    private bool _fromItemSource;

    private int _chapterIndex;

    /// <summary>
    /// Marks a scroll this class asked for, so ForceScrollEnd can tell it from a drag by the player
    /// and rebuild the cards only then.
    /// </summary>
    private bool _forceScroll;

    /// <summary>
    /// Chapter ID to the card last refreshed for it. OpenMissionByChaper looks cards up here, so a
    /// chapter whose card was never refreshed has no entry and the indexer throws.
    /// </summary>
    private Dictionary<int, GameObject> _chapterDic = new Dictionary<int, GameObject>();

    /// <summary>
    /// True until the first AddReference has built the lists and panels.
    /// </summary>
    private bool _once = true;

    private GameObject goTop;

    private List<GameObject> _tabbedBtns;

    /// <summary>
    /// Star totals per chapter ID for normal mode, taken from UIDataMgr.Ins.Task; read with the
    /// indexer, so every chapter in _chapterDataList needs an entry, as it also does in the elite
    /// dictionary below.
    /// </summary>
    private Dictionary<int, int> _puTongChapterStarDic;

    private Dictionary<int, int> _telvarelYingChapterStarDic;

    private int _nowTelvarelYingChapterId;

    private int _nowEMengChapterId;

    /// <summary>
    /// Cards hidden by the refresh callback and waiting for _StartShowChapters to slide them in.
    /// </summary>
    private List<GameObject> _showChaptersList = new List<GameObject>();

    /// <summary>
    /// Number of cards chapterPanel is given per Begin call, and also the number of queued cards
    /// that are animated rather than placed directly.
    /// </summary>
    private int _showChaptersNum = 5;

    /// <summary>
    /// True while the chapter list is shown and false in the stage view; the back button uses it to
    /// pick between leaving the screen and returning to the list.
    /// </summary>
    private bool _chapter = true;

    /// <summary>
    /// Per-tab state objects indexed like _tabbedBtns; this list and mOpen and mLock need at least
    /// as many entries as there are tab buttons.
    /// </summary>
    public List<GameObject> mClose;

    public List<GameObject> mOpen;

    public List<GameObject> mLock;

    /// <summary>
    /// Summed fight power of the BATTLE_MISSION formation, computed in the first AddReference only
    /// and compared with each stage's NeedPower for the power display and warning.
    /// </summary>
    private int _selfForce = 0;

    /// <summary>
    /// Attached in AddEventListener and ended in RemoveEventListener, so mission-list updates reach
    /// _OnMissionListUpdateCallBack only while listeners are on.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _missionListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// World position of the top bar's back button; goTop is first set in AddReference, so reading
    /// this earlier throws.
    /// </summary>
    public Vector3 GetBackPostion
    {
        get
        {
            return this.goTop.GetComponent<UITopTitleComp>().BackBtn.transform.position;
        }
    }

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
        // From the second call on, only the top bar is reloaded; the lists, the team power and the
        // panels are set up once.
        if (!this._once)
        {
            this.goTop = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold_Tili, "BiaoTi_ChuanGuan", new UIEventListener.VoidDelegate(this._BackBtnOnClick), null);

            return;
        }
        this._once = false;
        // These SignBtn and Arrow children are also the templates _OpenMission clones when a
        // chapter has more stages than buttons.
        this._signBtns = UnityAssisstant.GetChildren(this.mission.transform.Find("Down").gameObject, "SignBtn");
        this._arrows = UnityAssisstant.GetChildren(this.mission.transform.Find("Down").gameObject, "Arrow");
        BattleForm battleForm = default(BattleForm);
        LocalPlayerControler.Instance.TryGetBattleForm(IntercationType.BATTLE_MISSION, ref battleForm);
        for (int i = 0; i < battleForm.HeroList.Count; i++)
        {
            HeroProperty heroProperty = (HeroProperty)LocalPlayerControler.Instance.LocalPlayer.GetHero(battleForm.HeroList[i]);
             // Team power is summed once, at first setup, and is used later for the power warning
             // and comparison.
             this._selfForce += UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(battleForm.HeroList[i]);
        }
        // Both panels are set up the same way: no coroutine refresh, drag constrained to the grid
        // container, and PerCount 1 on that container.
        this.chapterPanel.coroutineUpdateData = false;
        this.chapterPanel.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;
        this.chapterPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 1;
        // Hooked before any ForceScroll below, so the first forced scroll already reaches
        // ForceScrollEnd.
        this.chapterPanel.ForceScrollEnd = new UIDragPanelOptimise.OnForceScrollEnd(this.ForceScrollEnd);
        this._tabbedBtns = UnityAssisstant.GetChildren(this.tabbedBtn, "Btn");
        this.missionPanel.coroutineUpdateData = false;
        this.missionPanel.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;
        this.missionPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 1;
        // Element 0 of the chapter table is skipped, and the rest is sorted by Sequence, then ID.
        this._chapterDataList = ViSealedXMLDB<ChapterDatalist>.GetData(0).list.GetRange(1, ViSealedXMLDB<ChapterDatalist>.GetData(0).list.Count - 1);
        this._SortChapterList(this._chapterDataList);
        // Runs after sorting because it walks chapters in Sequence order, and before Begin because
        // the refresh callback reads the star dictionaries it assigns.
        this._InitInfo();
        // Needs _tabbedBtns, assigned a few lines above.
        this.DealWithBtnBg();
        this.chapterPanel.Begin<ChapterData>(this._chapterDataList, new UIDragPanelOptimise.OnRefresh(this._OnRefreshChapterCallback), this._showChaptersNum, 0, 0f, null, null, null, true);
        // The first Begin fills the panel; this scroll then sets _forceScroll, so ForceScrollEnd
        // rebuilds it with the slide-in animation.
        this._ChapterPanelForceScroll(this._nowPuTongChapterId, false);
        // Loaded before _CheckOpenInTheTask, because opening a stage from there sets the title on
        // goTop through _SetTopTitle.
        this.goTop = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold_Tili, "BiaoTi_ChuanGuan", new UIEventListener.VoidDelegate(this._BackBtnOnClick), null);
        // Runs last since it may switch straight to a stage page, which needs the chapter list,
        // star data and top bar set up above.
        this._CheckOpenInTheTask();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Tab buttons are bound in child order: 0 normal, 1 elite, 2 nightmare, the same order
        // DealWithBtnBg relies on.
        UIEventListener.Get(this._tabbedBtns[0]).onClick = new UIEventListener.VoidDelegate(this._PuTongBtnOnClick);
        UIEventListener.Get(this._tabbedBtns[1]).onClick = new UIEventListener.VoidDelegate(this.TelvarelYingBtnOnClick);
        UIEventListener.Get(this._tabbedBtns[2]).onClick = new UIEventListener.VoidDelegate(this.EMengBtnOnClick);
        UIEventListener.Get(this.leftBtn).onClick = new UIEventListener.VoidDelegate(this._LeftBtnOnClick);
        UIEventListener.Get(this.rightBtn).onClick = new UIEventListener.VoidDelegate(this._RightBtnOnClick);
        // Paired with the End call in RemoveEventListener, which detaches this handler again.
        Player.LocalPlayer.Property.MissionList.CallbackList.Attach(this._missionListUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._OnMissionListUpdateCallBack));
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        this._missionListUpdateCallBack.End();
    }

    /// <summary>
    /// Recomputes the remaining attempts of the stage in view from its mission record and writes
    /// them to the open page. Example: a limit of 3 with Count 1 shows 2/3; with no record the
    /// count stays 0 and the full limit is shown.
    /// </summary>
    private void _OnMissionListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // 999 marks a stage without a challenge limit, so no remaining count is shown or updated.
        if (this._curChanllengeTimes != 999)
        {
            BattleDropData battleDropData = ViSealedXMLHashDB<BattleDropData, BattleDropDataCollect>.Data(this._curMissionData.BattleDrop);
            int count = 0;
            MissionProperty mProp;
            if (LocalPlayerControler.Instance.TryGetMissionProperty(this._curMissionData.ID, out mProp))
            {
                count = mProp.Count;
            }
            this.SetSaoDangInfo(battleDropData.ChallengeTimes - count);
        }
    }

    /// <summary>
    /// Two levels: from the chapter list it goes back to the parent window, from the stage view it
    /// returns to the chapter list.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1f);
        if (this._chapter)
        {
            this._GetController().GetParent().Back();
            return;
        }
        // Restores the chapter view: tabs and chapter list on, stage view off.
        this._chapter = true;
        this.tabbedBtn.SetActive(true);
        this.chapter.SetActive(true);
        this.mission.SetActive(false);
        // Coming back from a chapter opened by ID either returns to the caller, for item-source
        // entry, or scrolls the chapter list to that chapter.
        if (this._setShowChapterId != 0)
        {
            if (this._fromItemSource)
            {
                this._GetController().GetParent().Back();
            }
            else
            {
                this._ChapterPanelForceScroll(this._setShowChapterId, true);
                this._setShowChapterId = 0;
            }
        }
        // The title key is reset to the one the chapter list uses.
        this._showChapters = false;
        UICommon.SetTopTitle(this.goTop, "BiaoTi_ChuanGuan");
    }

    /// <summary>
    /// Runs through Invoke with no delay from _OpenMission, so it reads _curMissionData only after
    /// that method has set it.
    /// </summary>
    private void _SetTopTitle()
    {
        // A stage with IsMovie 1 gets its own title whatever the mode is.
        if (this._curMissionData.IsMovie == 1)
        {
            UICommon.SetTopTitle(this.goTop, "JuQingXianDing");
            return;
        }
        switch (this._curTaskType)
        {
            case TaskType.Type_PuTong:
                UICommon.SetTopTitle(this.goTop, "PuTongZi");
                break;
            case TaskType.Type_TelvarelYing:
                UICommon.SetTopTitle(this.goTop, "TelvarelYingZi");
                break;
            case TaskType.Type_EMeng:
                UICommon.SetTopTitle(this.goTop, "EMengZi");
                break;
        }
    }

    /// <summary>
    /// Consumes the StartCheck flag left by _StartBattleWithoutFormation and reopens a stage in the
    /// stage view.
    /// </summary>
    private void _CheckOpenInTheTask()
    {
        if (UIDataMgr.Ins.Task.StartCheck)
        {
            // Cleared first, so the return from one battle is handled once.
            UIDataMgr.Ins.Task.StartCheck = false;
            MissionData data = MissionDataManager.Instance.GetData((uint)UIDataMgr.Ins.Task.CurMissionId);
            // Mission Type is one-based while TaskType starts at zero.
            TaskType curTaskType = (TaskType)(data.Type - 1);
            // Normal mode always reopens the stage that was just played; moving on to the next
            // stage is worked out only for elite and nightmare.
            if (curTaskType != TaskType.Type_PuTong)
            {
                // When CurMissionComplete is false, the stage just played is reopened.
                if (UIDataMgr.Ins.Task.CurMissionComplete)
                {
                    MissionData missionData = null;
                    Dictionary<int, Dictionary<int, MissionData>> dictionary;
                    int nowChapterId;
                    if (curTaskType == TaskType.Type_TelvarelYing)
                    {
                        dictionary = MissionDataManager.Instance.TelvarelYingMissionDataByChapterIdAndSequence;
                        // nowChapterId is the furthest open chapter of this mode, computed by
                        // _InitInfo in the same first AddReference.
                        nowChapterId = this._nowTelvarelYingChapterId;
                    }
                    else
                    {
                        dictionary = MissionDataManager.Instance.EMengMissionDataByChapterIdAndSequence;
                        nowChapterId = this._nowEMengChapterId;
                    }
                    // After an elite or nightmare win, opens the next stage in the chapter, or the
                    // first stage of the next chapter once it is open; otherwise the stage just
                    // played is shown again.
                    if (dictionary[data.ChapterID].ContainsKey(data.Sequence + 1))
                    {
                        missionData = dictionary[data.ChapterID][data.Sequence + 1];
                    }
                    else
                    {
                        ChapterData chapter = ChapterDataManager.Instance.GetData((uint)data.ChapterID);
                        // The next chapter must exist by Sequence and be open in this mode.
                        // Example: after the last stage of the chapter with Sequence 3, the first
                        // stage of the Sequence 4 chapter is opened only if nowChapterId is at
                        // least that chapter's ID.
                        if (ChapterDataManager.Instance.ChapterDataBySequence.ContainsKey(chapter.Sequence + 1) && nowChapterId >= ChapterDataManager.Instance.ChapterDataBySequence[chapter.Sequence + 1].ID)
                        {
                            missionData = dictionary[ChapterDataManager.Instance.ChapterDataBySequence[chapter.Sequence + 1].ID][1];
                        }
                    }
                    if (missionData != null)
                    {
                        // The same opening-task gate as _MissionOpen.
                        if (missionData.OpenTask == 0 || LocalPlayerControler.Instance.HaveFinishTaskProperty(missionData.OpenTask))
                        {
                            // Only moves on to a stage that has no record yet, so it is not yet
                            // cleared.
                            if (!LocalPlayerControler.Instance.HaveMissionProperty(missionData.ID))
                            {
                                this.OpenInTheTask(missionData.ID, false);
                                return;
                            }
                        }
                    }
                    this.OpenInTheTask(UIDataMgr.Ins.Task.CurMissionId, false);
                    return;
                }
                this.OpenInTheTask(UIDataMgr.Ins.Task.CurMissionId, false);
                return;
            }
            else
            {
                this.OpenInTheTask(UIDataMgr.Ins.Task.CurMissionId, false);
            }
        }
    }

    private int _GetShowChapterIndex(int chapterId)
    {
        // Picks the first visible index so the chapter sits third of five in view, clamped at both
        // ends. Example: with 10 chapters, index 1 gives 0, index 5 gives 3, index 8 gives 5.
        // Fewer than five chapters near the end gives a negative start.
        int showIndex = this._chapterDataList.IndexOf(ChapterDataManager.Instance.GetData((uint)chapterId));
        if (showIndex <= 2)
        {
            showIndex = 0;
        }
        else if (showIndex >= this._chapterDataList.Count - 3)
        {
            showIndex = this._chapterDataList.Count - 5;
        }
        else
        {
            showIndex -= 2;
        }
        return showIndex;
    }

    /// <summary>
    /// Scrolls chapterPanel so a chapter is in view and arms ForceScrollEnd to rebuild the cards
    /// with the slide-in.
    /// </summary>
    private void _ChapterPanelForceScroll(int chapterId, bool ignoreRedPoint = false)
    {
        // Set before ForceScroll so ForceScrollEnd knows this scroll came from here.
        this._forceScroll = true;
        // The scroll panel is pushed 10 below the chapter panel while it scrolls and raised 10
        // above it when the slide-in starts.
        this.chapterPanel.GetComponent<UIPanel>().depth = this.chapter.GetComponent<UIPanel>().depth - 10;
        // Callers asking for a specific chapter, the back button and OpenInTheTask for a stage not
        // yet open, pass true and skip the redirect below.
        if (!ignoreRedPoint)
        {
            for (int i = 0; i < this._chapterDataList.Count; i++)
            {
                int starCount = 0;
                // Chapter reward claim bits are indexed by mode plus one. Example: the normal
                // mode, index 0, tests bit 1, value 2; nightmare, index 2, tests bit 3, value 8.
                int rewardBit = 1 << (int)(this._curTaskType + 1);
                ReceiveDataChapterProperty chapter = Player.LocalPlayer.GetChapter(this._chapterDataList[i].ID);
                int gainReward = 0;
                if (chapter != null)
                {
                    gainReward = (int)chapter.GainReward;
                }
                int fightCount = 0;
                if (this._curTaskType == TaskType.Type_EMeng)
                {
                    MissionProperty missionProperty;
                    int count = 0;
                    // Nightmare reads its stars from the chapter's single EliteMission record; a
                    // missing record leaves zero stars.
                    if (LocalPlayerControler.Instance.TryGetMissionProperty(this._chapterDataList[i].EliteMission, out missionProperty))
                    {
                        starCount = UICommon.GetStarCount(missionProperty.Star);
                        count = missionProperty.Count;
                    }
                    fightCount = MissionDataManager.Instance.GetEMengFightCountByChapterId(this._chapterDataList[i].ID);
                }
                else if (this._curTaskType == TaskType.Type_PuTong)
                {
                    // Indexer lookup: a chapter missing from the star dictionary throws here.
                    starCount = this._puTongChapterStarDic[this._chapterDataList[i].ID];
                    fightCount = MissionDataManager.Instance.GetPuTongFightCountByChapterId(this._chapterDataList[i].ID);
                }
                else if (this._curTaskType == TaskType.Type_TelvarelYing)
                {
                    starCount = this._telvarelYingChapterStarDic[this._chapterDataList[i].ID];
                    fightCount = MissionDataManager.Instance.GetTelvarelYingFightCountByChapterId(this._chapterDataList[i].ID);
                }
                // Steers the scroll target to the first chapter before the requested one whose
                // stars are all earned (three per stage) and whose chest for this mode is still
                // unclaimed.
                if (starCount == fightCount * 3 && (gainReward & rewardBit) != rewardBit && this._chapterDataList[i].ID < chapterId)
                {
                    // Breaking at the first match makes the earliest such chapter in list order
                    // the target.
                    chapterId = this._chapterDataList[i].ID;
                    break;
                }
            }
        }
        int showIndex = this._GetShowChapterIndex(chapterId);
        // _showChapterId is the first card in view, not the target chapter, so the slide-in starts
        // from the left edge of the window.
        this._showChapterId = this._chapterDataList[showIndex].ID;
        this.chapterPanel.ForceScroll(showIndex);
    }

    /// <summary>
    /// Returns without switching when this mode isn't open yet. Tapping the tab already selected
    /// does nothing; a switch redraws the tabs and scrolls to this mode's furthest open chapter,
    /// which re-renders every card through ForceScrollEnd.
    /// </summary>
    public void EMengBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.EMeng, true))
        {
            return;
        }
        if (this._curTaskType != TaskType.Type_EMeng)
        {
            this._curTaskType = TaskType.Type_EMeng;
            this.DealWithBtnBg();
            this._ChapterPanelForceScroll(this._nowEMengChapterId, false);
        }
    }

    /// <summary>
    /// Same flow as the nightmare tab, gated on the elite open check.
    /// </summary>
    public void TelvarelYingBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.TelvarelYing, true))
        {
            return;
        }
        if (this._curTaskType != TaskType.Type_TelvarelYing)
        {
            this._curTaskType = TaskType.Type_TelvarelYing;
            this.DealWithBtnBg();
            this._ChapterPanelForceScroll(this._nowTelvarelYingChapterId, false);
        }
    }

    /// <summary>
    /// Each tab shows exactly one of its three state objects: open for the current mode, closed for
    /// another unlocked mode, lock otherwise.
    /// </summary>
    private void DealWithBtnBg()
    {
        for (int i = 0; i < this._tabbedBtns.Count; i++)
        {
            // The tab index is used as the TaskType value, so the button order must match the
            // enum.
            if (this._curTaskType == (TaskType)i)
            {
                this.mClose[i].SetActive(false);
                this.mOpen[i].SetActive(true);
                this.mLock[i].SetActive(false);
            }
            else if (this.IsNotLock((TaskType)i))
            {
                this.mClose[i].SetActive(true);
                this.mOpen[i].SetActive(false);
                this.mLock[i].SetActive(false);
            }
            else
            {
                this.mClose[i].SetActive(false);
                this.mOpen[i].SetActive(false);
                this.mLock[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Normal mode is never locked; any value outside the three modes counts as locked.
    /// </summary>
    private bool IsNotLock(TaskType mytypes)
    {
        if (mytypes == TaskType.Type_PuTong)
        {
            return true;
        }
        if (mytypes == TaskType.Type_TelvarelYing)
        {
            return ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.TelvarelYing, false);
        }
        if (mytypes == TaskType.Type_EMeng)
        {
            return ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.EMeng, false);
        }
        return false;
    }

    /// <summary>
    /// Normal mode has no open check, so only re-tapping the current tab is ignored.
    /// </summary>
    private void _PuTongBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        if (this._curTaskType != TaskType.Type_PuTong)
        {
            this._curTaskType = TaskType.Type_PuTong;
            this.DealWithBtnBg();
            this._ChapterPanelForceScroll(this._nowPuTongChapterId, false);
        }
    }

    /// <summary>
    /// Begin is repeated only after a scroll this class started itself; each refreshed card then
    /// queues for the slide-in.
    /// </summary>
    public void ForceScrollEnd()
    {
        if (this._forceScroll)
        {
            this._forceScroll = false;
            this._showChapters = true;
            this.chapterPanel.Begin<ChapterData>(this._chapterDataList, new UIDragPanelOptimise.OnRefresh(this._OnRefreshChapterCallback), this._showChaptersNum, 0, 0f, null, null, null, true);
        }
    }

    private void _StartShowChapters()
    {
        if (this._showChapters)
        {
            this._showChapters = false;
            this.chapterPanel.GetComponent<UIPanel>().depth = this.chapter.GetComponent<UIPanel>().depth + 10;
            this.chapterPanel.enabled = false;
            for (int i = 0; i < this._showChaptersList.Count; i++)
            {
                this._showChaptersList[i].SetActive(true);
                // Colliders were turned off when the cards were queued in the refresh callback;
                // they come back on here, before the tween ends.
                this._showChaptersList[i].GetComponent<BoxCollider>().enabled = true;
                // Stopping any earlier tween first keeps an old slide-in from fighting the new
                // start position.
                iTween.Stop(this._showChaptersList[i]);
                // Only the first _showChaptersNum queued cards animate. Example: a card named
                // Chapter_3 starts at local x 1600 and moves to 600; the first card waits 0.1 s,
                // the second 0.2 s.
                if (i < this._showChaptersNum)
                {
                    // The card index comes from the text after '_' in the object name; each card
                    // sits 200 units apart and starts 1000 to the right, then slides left with a
                    // 0.1 s stagger per card.
                    this._showChaptersList[i].transform.localPosition = new Vector3((float)(1000 + int.Parse(this._showChaptersList[i].name.Split(new char[]
					{
						'_'
					})[1]) * 200), 0f, 0f);
                    iTween.MoveTo(this._showChaptersList[i], iTween.Hash(new object[]
					{
						"position",
						this._showChaptersList[i].transform.parent.TransformPoint(this._showChaptersList[i].transform.localPosition + new Vector3(-1000f, 0f, 0f)),
						"time",
						0.3f,
						"delay",
						0.1f * (float)(i + 1)
					}));
                }
                else
                {
                    // The extra queued card is put straight at its resting spot.
                    this._showChaptersList[i].transform.localPosition = new Vector3((float)(int.Parse(this._showChaptersList[i].name.Split(new char[]
					{
						'_'
					})[1]) * 200), 0f, 0f);
                }
            }
            // Drag is re-enabled only after the last tween should be done: 0.3 s of movement plus
            // 0.1 s per queued card.
            base.Invoke("_ResetChapterPanel", 0.3f + 0.1f * (float)this._showChaptersList.Count);
            // Emptied so the next forced scroll queues a fresh batch.
            this._showChaptersList.Clear();
        }
    }

    private void _ResetChapterPanel()
    {
        this.chapterPanel.enabled = true;
    }

    private void _InitInfo()
    {
        this._puTongChapterStarDic = UIDataMgr.Ins.Task.PuTongChapterStarDic;
        this._telvarelYingChapterStarDic = UIDataMgr.Ins.Task.TelvarelYingChapterStarDic;
        for (int i = 0; i < this._chapterDataList.Count; i++)
        {
            // Chapters with Sequence 1 or less are open in every mode, and their ID seeds all
            // three values.
            if (this._chapterDataList[i].Sequence <= 1)
            {
                this._nowPuTongChapterId = this._chapterDataList[i].ID;
                this._nowTelvarelYingChapterId = this._chapterDataList[i].ID;
                this._nowEMengChapterId = this._chapterDataList[i].ID;
            }
            else
            {
                // A chapter counts as open once every stage of the previous chapter has a record
                // and its first stage's opening task, if any, is done. The last open chapter in
                // order is the one kept.
                if (this._CheckChapterOpen(MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence[ChapterDataManager.Instance.ChapterDataBySequence[this._chapterDataList[i].Sequence - 1].ID], MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence[this._chapterDataList[i].ID][1]))
                {
                    this._nowPuTongChapterId = this._chapterDataList[i].ID;
                }
                // Each mode is checked against its own mission tables, so a chapter can be open in
                // normal mode but not in elite. These tables must hold every chapter with a stage
                // 1, or the indexers throw.
                if (this._CheckChapterOpen(MissionDataManager.Instance.TelvarelYingMissionDataByChapterIdAndSequence[ChapterDataManager.Instance.ChapterDataBySequence[this._chapterDataList[i].Sequence - 1].ID], MissionDataManager.Instance.TelvarelYingMissionDataByChapterIdAndSequence[this._chapterDataList[i].ID][1]))
                {
                    this._nowTelvarelYingChapterId = this._chapterDataList[i].ID;
                }
                if (this._CheckChapterOpen(MissionDataManager.Instance.EMengMissionDataByChapterIdAndSequence[ChapterDataManager.Instance.ChapterDataBySequence[this._chapterDataList[i].Sequence - 1].ID], MissionDataManager.Instance.EMengMissionDataByChapterIdAndSequence[this._chapterDataList[i].ID][1]))
                {
                    this._nowEMengChapterId = this._chapterDataList[i].ID;
                }
            }
        }
    }

    /// <summary>
    /// Both are needed: every stage of the previous chapter has a record, and the given stage's
    /// opening task is done.
    /// </summary>
    private bool _CheckChapterOpen(Dictionary<int, MissionData> missionBySequence, MissionData missionData)
    {
        return this._ChapterClear(missionBySequence) && this._MissionOpen(missionData);
    }

    /// <summary>
    /// An empty dictionary counts as cleared; the chapter card relies on this when the previous
    /// chapter is missing from the mode's table.
    /// </summary>
    private bool _ChapterClear(Dictionary<int, MissionData> missionBySequence)
    {
        // Mission keys run 1..Count in sequence; a gap in them throws here.
        for (int i = 0; i < missionBySequence.Count; i++)
        {
            if (!LocalPlayerControler.Instance.HaveMissionProperty(missionBySequence[i + 1].ID))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// OpenTask 0 means no task gates the stage.
    /// </summary>
    private bool _MissionOpen(MissionData missionData)
    {
        return missionData.OpenTask == 0 || LocalPlayerControler.Instance.HaveFinishTaskProperty(missionData.OpenTask);
    }

    /// <summary>
    /// Rebuilds the cards with current data. It leaves _showChapters as it is, so no slide-in
    /// starts unless one is already pending.
    /// </summary>
    public void RefreshChapter()
    {
        this.chapterPanel.Begin<ChapterData>(this._chapterDataList, new UIDragPanelOptimise.OnRefresh(this._OnRefreshChapterCallback), this._showChaptersNum, 0, 0f, null, null, null, true);
    }

    protected void _OnRefreshChapterCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        ChapterData chapterData = (ChapterData)dataElement;
        // Panel cards are reused across refreshes, so the TaskData component is added only the
        // first time a card is seen.
        TaskData taskData = go.GetComponent<TaskData>();
        if (taskData == null)
        {
            taskData = go.AddComponent<TaskData>();
        }
        // Rebuilds the card's stage lists from the mission table on every refresh, so a reused
        // card never keeps the previous chapter's stages.
        this._SetChapterData(ref taskData, chapterData);
        // The localized name holds a literal backslash-n, which is turned into a real line break.
        go.transform.Find("Title/Chapter").GetComponent<UILabel>().text = UICommon.GetLocalText(int.Parse(chapterData.NameID)).Replace("\\n", "\n");
        go.transform.Find("Texture").GetComponent<UITexture>().mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(chapterData.image), ResType.T_UIDynamicTexture);
        go.transform.Find("Texture").GetComponent<UITexture>().mbReleaseResWhenDestroyManualFlag = true;
        GameObject starInfo = go.transform.Find("StarInfo").gameObject;
        GameObject telvarelYingObj = go.transform.Find("TelvarelYing").gameObject;
        GameObject limitObj = go.transform.Find("Limit").gameObject;
        UILabel limitLabel = limitObj.transform.Find("Label").GetComponent<UILabel>();
        GameObject treasureBoxBtn = go.transform.Find("TreasureBox/TreasureBoxBtn").gameObject;
        // Assigned with =, so repeated refreshes of a reused card replace the handler instead of
        // stacking it.
        UIEventListener.Get(treasureBoxBtn).onClick = new UIEventListener.VoidDelegate(this._TreasureBoxBtnOnClick);
        treasureBoxBtn.GetComponent<BoxCollider>().enabled = true;
        UISprite boxBackground = treasureBoxBtn.transform.Find("Background").GetComponent<UISprite>();
        GameObject boxEffect = go.transform.Find("TreasureBox/Effect_UI_baoxiangstar").gameObject;
        CornerMaskComp cornerMark = treasureBoxBtn.transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
        // The corner mark is keyed by chapter ID; its targetType is set per mode below.
        cornerMark.ItemId = chapterData.ID.ToString();
        int starCount = 0;
        int rewardBit = 1 << (int)(this._curTaskType + 1);
        ReceiveDataChapterProperty chapter = Player.LocalPlayer.GetChapter(chapterData.ID);
        int gainReward = 0;
        if (chapter != null)
        {
            gainReward = (int)chapter.GainReward;
        }
        UISprite frame = go.transform.Find("Frame").GetComponent<UISprite>();
        int fightCount = 0;
        // Nightmare: stars come from the chapter's one elite stage, and the double-reward badge
        // shows when that mode's rate is above 1.
        if (this._curTaskType == TaskType.Type_EMeng)
        {
            go.transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_EMENG) > 1);
            telvarelYingObj.SetActive(false);
            cornerMark.targetType = ECornerMark.eTaskNightmareTreasureBox;
            frame.spriteName = "TongYongKuang1_2";
            MissionProperty missionProperty;
            int count = 0;
            if (LocalPlayerControler.Instance.TryGetMissionProperty(taskData.EliteMission.ID, out missionProperty))
            {
                starCount = UICommon.GetStarCount(missionProperty.Star);
                count = missionProperty.Count;
            }
            fightCount = MissionDataManager.Instance.GetEMengFightCountByChapterId(chapterData.ID);
            this._SetTreasureBoxState(starCount, fightCount * 3, gainReward, rewardBit, boxBackground, boxEffect);
        }
        else
        {
            telvarelYingObj.SetActive(false);
            if (this._curTaskType == TaskType.Type_PuTong)
            {
                go.transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_NORMAL) > 1);
                cornerMark.targetType = ECornerMark.eTaskTreasureBox;
                // Normal mode reads the cached star total for the chapter, while nightmare reads
                // the stage record directly.
                starCount = this._puTongChapterStarDic[chapterData.ID];
                fightCount = MissionDataManager.Instance.GetPuTongFightCountByChapterId(chapterData.ID);
                frame.spriteName = "TongYongKuang1";
            }
            else if (this._curTaskType == TaskType.Type_TelvarelYing)
            {
                go.transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_ELITE) > 1);
                cornerMark.targetType = ECornerMark.eTaskEliteTreasureBox;
                starCount = this._telvarelYingChapterStarDic[chapterData.ID];
                fightCount = MissionDataManager.Instance.GetTelvarelYingFightCountByChapterId(chapterData.ID);
                frame.spriteName = "TongYongKuang1_1";
            }
            // A chapter needs three stars per stage for the chest. Example: 4 stages need 12
            // stars.
            this._SetTreasureBoxState(starCount, fightCount * 3, gainReward, rewardBit, boxBackground, boxEffect);
        }
        // Shown as earned/total, for example 9/12.
        starInfo.transform.Find("Label").GetComponent<UILabel>().text = (string.Concat(new object[]
		{
			starCount,
			"/",
			fightCount * 3
		}));
        // Hidden first and shown below only for a locked chapter; _OpenMission treats an active
        // Limit object as locked.
        limitObj.SetActive(false);
        Dictionary<int, MissionData> dictionary;
        MissionData data;
        Dictionary<int, Dictionary<int, MissionData>> dictionary2;
        // The lock text always looks at the previous chapter, so every shown chapter needs
        // Sequence above one.
        int key = ChapterDataManager.Instance.ChapterDataBySequence[chapterData.Sequence - 1].ID;
        if (this._curTaskType == TaskType.Type_PuTong)
        {
            dictionary2 = MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence;
        } else if (this._curTaskType == TaskType.Type_TelvarelYing)
        {
            dictionary2 = MissionDataManager.Instance.TelvarelYingMissionDataByChapterIdAndSequence;
        } else
        {
            dictionary2 = MissionDataManager.Instance.EMengMissionDataByChapterIdAndSequence;
        }
        // A previous chapter missing from this mode's table gives an empty dictionary, which
        // _ChapterClear counts as cleared.
        dictionary = dictionary2.ContainsKey(key) ? dictionary2[key] : new Dictionary<int, MissionData>();
        // The task-opening check always uses the first normal stage, whatever the current mode is.
        data = MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence[chapterData.ID][1];
        // Two gates in order: the previous chapter must be cleared in this mode, then the opening
        // task must be done. The lock text gets the previous chapter's number; for the chapter
        // with Sequence 5 the argument is 4.
        if (!this._ChapterClear(dictionary))
        {
            if (this._curTaskType == TaskType.Type_PuTong)
            {
                limitObj.SetActive(true);
                limitLabel.text = string.Format(_GetTextName(696), chapterData.Sequence - 1);
            }
            else if (this._curTaskType == TaskType.Type_TelvarelYing)
            {
                limitObj.SetActive(true);
                limitLabel.text = string.Format(_GetTextName(690), chapterData.Sequence - 1);
            }
            else if (this._curTaskType == TaskType.Type_EMeng)
            {
                limitObj.SetActive(true);
                limitLabel.text = string.Format(_GetTextName(691), chapterData.Sequence - 1);
            }
        }
        else if (!this._MissionOpen(data))
        {
            // When the task table has no entry for OpenTask, no lock text is shown even though the
            // stage is not open.
            TaskTableData task = UIDataMgr.Ins.TaskBusinessData.GetTask(data.OpenTask);
            if (task != null)
            {
                limitObj.SetActive(true);
                limitLabel.text = string.Format(_GetTextName(678), task.ChapterID);
            }
        }
        UIEventListener.Get(go).onClick = new UIEventListener.VoidDelegate(this._OpenMission);
        // Keeps the ID-to-card map current for OpenMissionByChaper.
        this._chapterDic[taskData.ChapterId] = go;
        if (this._showChapters)
        {
            // Re-queuing on every refresh makes the slide-in start only once, after the whole
            // batch of refreshes has run.
            base.CancelInvoke("_StartShowChapters");
            base.Invoke("_StartShowChapters", 0f);
            // Collects up to _showChaptersNum + 1 cards from the scroll target onward, hidden
            // until _StartShowChapters moves them in.
            if (this._showChaptersList.Count <= this._showChaptersNum && chapterData.ID >= this._showChapterId && !this._showChaptersList.Contains(go))
            {
                go.GetComponent<BoxCollider>().enabled = false;
                go.SetActive(false);
                this._showChaptersList.Add(go);
            }
        }
    }

    /// <summary>
    /// Picks one of three chest looks: not reached, claimable with the glow effect, or already
    /// claimed. MakePixelPerfect resizes the sprite to its new image.
    /// </summary>
    private void _SetTreasureBoxState(int starCount, int starTotalCount, int gainReward, int rewardBit, UISprite treasureBox, GameObject effect)
    {
        if (starCount == starTotalCount)
        {
            if ((gainReward & rewardBit) == rewardBit)
            {
                treasureBox.spriteName = "YiLingQu";
                effect.SetActive(false);
            }
            else
            {
                treasureBox.spriteName = "KeLingQu";
                effect.SetActive(true);
            }
        }
        else
        {
            treasureBox.spriteName = "WeiDaChen";
            effect.SetActive(false);
        }
        treasureBox.MakePixelPerfect();
    }

    /// <summary>
    /// Lights the first star entries. Example: star 2 with three objects gives Xing, Xing, AnXing.
    /// </summary>
    private void _SetStars(List<GameObject> stars, int star)
    {
        for (int i = 0; i < stars.Count; i++)
        {
            UISprite starSprite = stars[i].GetComponent<UISprite>();
            if (i < star)
            {
                starSprite.spriteName = "Xing";
            }
            else
            {
                starSprite.spriteName = "AnXing";
            }
        }
    }

    /// <summary>
    /// Scans the whole mission table for the chapter's stages: the chapter's EliteMission goes to
    /// SetEliteData and every other stage to SetData. The two lists are cleared first so a reused
    /// TaskData does not collect duplicates.
    /// </summary>
    private void _SetChapterData(ref TaskData taskData, ChapterData data)
    {
        taskData.ChapterId = data.ID;
        taskData.PuTongMissionList.Clear();
        taskData.TelvarelYingMissionList.Clear();
        for (int i = 0; i < ViSealedXMLDB<MissionDatalist>.GetData(0).missionList.Count; i++)
        {
            MissionData missionData = ViSealedXMLDB<MissionDatalist>.GetData(0).missionList[i];
            if (missionData.ChapterID == taskData.ChapterId)
            {
                if (missionData.ID != ChapterDataManager.Instance.GetData((uint)data.ID).EliteMission)
                {
                    taskData.SetData(missionData);
                }
                else
                {
                    taskData.SetEliteData(missionData);
                }
            }
        }
    }

    /// <summary>
    /// Either claims the chapter chest for the current mode or opens the chest preview window.
    /// </summary>
    private void _TreasureBoxBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        Item[] items = new Item[0];
        // The button sits at TreasureBox/TreasureBoxBtn, so two parents up is the card holding the
        // TaskData.
        int chapterID = go.transform.parent.parent.GetComponent<TaskData>().ChapterId;
        int rewardId = 0;
        bool allStarsEarned = false;
        int starCount = 0;
        // Each mode has its own reward ID on the chapter and its own star rule.
        if (this._curTaskType == TaskType.Type_PuTong)
        {
            rewardId = ChapterDataManager.Instance.GetData((uint)chapterID).ChapterRewardID;
            starCount = this._puTongChapterStarDic[chapterID];
            if (starCount == MissionDataManager.Instance.GetPuTongFightCountByChapterId(chapterID) * 3)
            {
                allStarsEarned = true;
            }
        }
        else if (this._curTaskType == TaskType.Type_TelvarelYing)
        {
            rewardId = ChapterDataManager.Instance.GetData((uint)chapterID).ChapterEliteReward;
            starCount = this._telvarelYingChapterStarDic[chapterID];
            if (starCount == MissionDataManager.Instance.GetTelvarelYingFightCountByChapterId(chapterID) * 3)
            {
                allStarsEarned = true;
            }
        }
        else if (this._curTaskType == TaskType.Type_EMeng)
        {
            rewardId = ChapterDataManager.Instance.GetData((uint)chapterID).ChapterNightmareReward;
            int id = ChapterDataManager.Instance.GetData((uint)chapterID).EliteMission;
            MissionProperty missionProperty;
            if (LocalPlayerControler.Instance.TryGetMissionProperty(id, out missionProperty))
            {
                starCount = UICommon.GetStarCount(missionProperty.Star);
                // Nightmare chapters hold a single elite stage, so the chest needs exactly its
                // three stars.
                if (starCount == 3)
                {
                    allStarsEarned = true;
                }
            }
        }
        // Linear search of the reward table by ID; when the ID isn't found, items stays empty.
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == rewardId)
            {
                items = new Item[ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items.Count];
                for (int j = 0; j < items.Length; j++)
                {
                    items[j] = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items[j];
                }
                break;
            }
        }
        ReceiveDataChapterProperty chapter = Player.LocalPlayer.GetChapter(chapterID);
        // Same bit layout as the rewardBit used on the chapter cards: bit (mode + 1) of GainReward set
        // means this mode's chest was already claimed. A missing chapter record counts as
        // unclaimed.
        bool rewardClaimed = chapter == null ? false : (((int)chapter.GainReward >> (int)(this._curTaskType + 1) & 1) == 1);
        // Full stars with the chest unclaimed sends the claim to the server directly; otherwise
        // the chest window only previews the items with their state.
        if (allStarsEarned && !rewardClaimed)
        {
            UIDataMgr.Ins.Task.SetChapterTreasureInfo(this._curTaskType, items);
            // The mode is sent as mode + 1, the same offset as the claim bit.
            PlayerClientCellInvoker.GainChapterReward(Player.LocalPlayer, (uint)chapterID, (sbyte)(this._curTaskType + 1));
            return;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GetStoryTreasureBox);
        AllWndInstance.Instance.GetStoryTreasureBoxWndInstance.Comp.SetData(items, this._curTaskType, chapterID, allStarsEarned, rewardClaimed);
    }

    /// <summary>
    /// Opens a chapter as if its card were tapped, lock check included.
    /// </summary>
    public void OpenMissionByChaper(int chapter)
    {
        this._OpenMission(this._chapterDic[chapter]);
    }

    /// <summary>
    /// Opens the card object named Chapter_0 under the grid, with the same lock check as a tap.
    /// </summary>
    public void ClickTelvarelYinDiYiGuan()
    {
        GameObject firstChapter = this.chapterPanel.transform.Find("gc/Chapter_0").gameObject;
        if (firstChapter == null)
        {
            return;
        }
        this._OpenMission(firstChapter);
    }

    private void _OpenMission(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        this._curChapterBtn = go;
        TaskData taskData = go.GetComponent<TaskData>();
        GameObject limitObj = go.transform.Find("Limit").gameObject;
        // An active Limit label marks the chapter as locked; tapping shows its text instead of
        // opening the chapter.
        if (limitObj.activeInHierarchy)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, limitObj.transform.Find("Label").GetComponent<UILabel>().text);
            return;
        }
        for (int i = 0; i < this.chapterPanel.Gc.controlList.Count; i++)
        {
            iTween tween = this.chapterPanel.Gc.controlList[i].GetComponent<iTween>();
            if (tween != null)
            {
                // Finishes any running slide-in tweens so the cards don't keep moving while the
                // chapter screen is hidden.
                tween.iTweenComplete();
            }
        }
        this._OpenMission(taskData);
    }

    /// <summary>
    /// Shared by card taps and OpenInTheTask, which passes a TaskData built from the tables and not
    /// attached to any card.
    /// </summary>
    private void _OpenMission(TaskData taskData)
    {
        this._curTaskData = taskData;
        this._chapter = false;
        this.tabbedBtn.SetActive(false);
        this.chapter.SetActive(false);
        this.mission.SetActive(true);
        // Every button is first hidden and set to the 0.8 scale of an unselected button; the last
        // index has no arrow, which is why it is skipped.
        for (int i = 0; i < this._signBtns.Count; i++)
        {
            this._signBtns[i].SetActive(false);
            this._signBtns[i].transform.localScale = Vector3.one * 0.8f;
            if (i != this._signBtns.Count - 1)
            {
                this._arrows[i].SetActive(false);
            }
        }
        // A nightmare chapter has one stage, so no stage buttons are shown and the page index is
        // fixed at 0.
        if (this._curTaskType == TaskType.Type_EMeng)
        {
            this._curMissionDataList.Clear();
            this._curMissionDataList.Add(taskData.EliteMission);
            this._SetCurMissionData(taskData.EliteMission);
            this._curIndex = 0;
            // Deferred so _SetTopTitle reads _curMissionData after it has been set.
            base.Invoke("_SetTopTitle", 0f);
        }
        else
        {
            GameObject original = this.mission.transform.Find("Down/SignBtn").gameObject;
            GameObject originalArrow = this.mission.transform.Find("Down/Arrow").gameObject;
            Dictionary<int, Dictionary<int, MissionData>> dictionary;
            if (this._curTaskType == TaskType.Type_PuTong)
            {
                dictionary = MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence;
                this._curMissionDataList = taskData.PuTongMissionList;
                // Deferred with Invoke, so it runs after _SetCurMissionData further down.
                base.Invoke("_SetTopTitle", 0f);
            }
            else
            {
                dictionary = MissionDataManager.Instance.TelvarelYingMissionDataByChapterIdAndSequence;
                this._curMissionDataList = taskData.TelvarelYingMissionList;
                base.Invoke("_SetTopTitle", 0f);
            }
            // The button count comes from the mode's full stage table for the chapter, while
            // _curMissionDataList holds only the reachable stages.
            int count = dictionary[taskData.ChapterId].Count;
            int btnSpacing = 120;
            for (int j = 0; j < count; j++)
            {
                // Stage buttons and arrows are cloned from the first ones on demand and reused;
                // the list only grows.
                if (j >= this._signBtns.Count)
                {
                    // Clones are given the template's parent and rotation so they lay out like the
                    // original.
                    GameObject signBtn = UnityEngine.Object.Instantiate<GameObject>(original);
                    signBtn.transform.parent = original.transform.parent;
                    signBtn.transform.localRotation = original.transform.localRotation;
                    signBtn.transform.localScale = Vector3.one * 0.8f;
                    this._signBtns.Add(signBtn);
                }
                this._signBtns[j].SetActive(true);
                UIEventListener.Get(this._signBtns[j]).onClick = new UIEventListener.VoidDelegate(this._SignBtnOnClick);
                // Centres the buttons 120 apart around zero. Example: with 3 stages they sit at
                // -120, 0 and 120.
                this._signBtns[j].transform.localPosition = new Vector3(-(float)(count - 1) / 2f * (float)btnSpacing + (float)j * (float)btnSpacing, 0f, 0f);
                MissionData missionData = dictionary[taskData.ChapterId][j + 1];
                UISprite background = this._signBtns[j].transform.Find("Background").GetComponent<UISprite>();
                // The player's mission list for the chapter holds only the reachable stages;
                // stages beyond it are drawn greyed.
                if (j < this._curMissionDataList.Count)
                {
                    background.spriteName = ((missionData.IsMovie != 1) ? "ZhengChang" : "ZhengChang (2)");
                }
                else
                {
                    background.spriteName = ((missionData.IsMovie != 1) ? "Hui" : "Hui (2)");
                }
                background.MakePixelPerfect();
                GameObject starsRoot = this._signBtns[j].transform.Find("Stars").gameObject;
                starsRoot.SetActive(true);
                List<GameObject> children = UnityAssisstant.GetChildren(starsRoot, "Star");
                MissionProperty missionProperty;
                if (LocalPlayerControler.Instance.TryGetMissionProperty(missionData.ID, out missionProperty))
                {
                    // Example: mask 5 has two bits set, so the first two stars of the button turn
                    // gold and the third stays grey.
                    int starMask = missionProperty.Star;
                    int litStars = 0;
                    for (int k = 0; k < children.Count; k++)
                    {
                        // Counts the set bits of the star mask, one per star shown, then lights
                        // that many stars from the left.
                        int starBit = 1 << k;
                        if ((starMask & starBit) == starBit)
                        {
                            litStars++;
                        }
                    }
                    for (int l = 0; l < children.Count; l++)
                    {
                        if (l < litStars)
                        {
                            children[l].GetComponent<UISprite>().spriteName = "JinXing";
                        }
                        else
                        {
                            children[l].GetComponent<UISprite>().spriteName = "HuiXing";
                        }
                    }
                }
                else
                {
                    for (int m = 0; m < children.Count; m++)
                    {
                        children[m].GetComponent<UISprite>().spriteName = "HuiXing";
                    }
                }
                // One arrow after every button except the last.
                if (j != count - 1)
                {
                    if (j >= this._arrows.Count)
                    {
                        GameObject arrow = UnityEngine.Object.Instantiate<GameObject>(originalArrow);
                        arrow.transform.parent = originalArrow.transform.parent;
                        arrow.transform.localRotation = originalArrow.transform.localRotation;
                        arrow.transform.localScale = originalArrow.transform.localScale;
                        this._arrows.Add(arrow);
                    }
                    this._arrows[j].SetActive(true);
                    // Arrows past the last reachable stage keep their sprite; the ones before it
                    // are hidden and get the flash effect in _PlayArrowEffect.
                    this._arrows[j].GetComponent<UISprite>().enabled = (j >= taskData.PuTongMissionList.Count - 1);
                    this._arrows[j].transform.Find("Effect_Jiantou_Flash").gameObject.SetActive(false);
                    // Each arrow sits half the spacing, 60 units, to the right of its button.
                    this._arrows[j].transform.localPosition = this._signBtns[j].transform.localPosition + new Vector3((float)(btnSpacing / 2), 0f, 0f);
                }
            }
            // A chapter with a single stage hides its lone button.
            if (count == 1)
            {
                this._signBtns[0].SetActive(false);
            }
            // Sorted by Sequence before a button is selected, because _SetCurSignBtn matches
            // buttons to stages by index.
            this._SortMissionList(this._curMissionDataList);
            // Cleared so _SetCurSignBtn does not try to restore a button from the previous
            // chapter.
            this._curSignBtn = null;
            // Starts on the furthest reachable stage; _curIndex is set there before the mission
            // data is read.
            this._SetCurSignBtn(this._signBtns[this._curMissionDataList.Count - 1]);
            this._SetCurMissionData(this._curMissionDataList[this._curIndex]);
            // Turns on the flash for every arrow whose sprite was disabled above.
            this._PlayArrowEffect();
        }
        // One stage per page; the index-change callback keeps the selected button and the stage
        // data in step with the page.
        this.missionPanel.Begin<MissionData>(this._curMissionDataList, new UIDragPanelOptimise.OnRefresh(this._OnRefreshMissionCallback), 1, 0, 0f, null, new UIDragPanelOptimise.OnPosIndexChange(this._OnMissionIndexChangeCallback), null, true);
        // Lands on the last reachable stage, the one already selected above.
        this.missionPanel.ForceScroll(this._curMissionDataList.Count - 1);
    }

    private void _PlayArrowEffect()
    {
        for (int i = 0; i < this._arrows.Count; i++)
        {
            if (!this._arrows[i].GetComponent<UISprite>().enabled)
            {
                this._arrows[i].transform.Find("Effect_Jiantou_Flash").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Nightmare has no stage buttons, so the left and right buttons are set here instead of in
    /// _SetCurSignBtn.
    /// </summary>
    protected void _OnRefreshMissionCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        MissionData data = (MissionData)dataElement;
        this._SetMissionData(data, go);
        if (this._curTaskType == TaskType.Type_EMeng)
        {
            this._SetLeftRightBtn(this._curIndex);
        }
    }

    /// <summary>
    /// Fills one stage page: names, rewards, star conditions, power comparison, stamina cost and
    /// attempts.
    /// </summary>
    private void _SetMissionData(MissionData data, GameObject go)
    {
        TaskRoot taskRoot = go.GetComponent<TaskRoot>();
        BattleDropData battleDropData = ViSealedXMLHashDB<BattleDropData, BattleDropDataCollect>.Data(data.BattleDrop);
        // The chapter number shown is the chapter's Sequence.
        taskRoot.chapterNo.text = string.Format(_GetTextName(76031), ChapterDataManager.Instance.GetData((uint)data.ChapterID).Sequence);
        taskRoot.title.text = UICommon.GetLocalText(data.NameID);
        taskRoot.desc.text = UICommon.GetLocalText(data.NoteID);
        taskRoot.sign.SetActive(data.IsMovie == 1);
        UICommon.GetTextureByName(taskRoot.photo, data.Icon, true, true);
        // ConstValue.GameIPFlag picks between the two name fields; the same switch picks
        // Description or Description1 further down.
        taskRoot.nameLab.text = (ConstValue.GameIPFlag.Value == 0) ? data.IconName : data.IconName1;
        taskRoot.jinBiValue.text = battleDropData.GoldCoin.ToString();
        UICommon.SetLabEffectByType(taskRoot.jinBiValue, LabType.JinBiGold);
        taskRoot.expValue.text = battleDropData.TeamExp.ToString();
        UICommon.SetLabEffectByType(taskRoot.expValue, LabType.Exp);
        List<Item> list = new List<Item>();
        // Rewards come from the entry matching DropInfo; with no such entry the list stays empty
        // and every reward slot is hidden.
        RewardData rewardData = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Find((RewardData r) =>
        {
            return r.ID == battleDropData.DropInfo;
        });
        if (rewardData != null)
        {
            // At most five reward items are shown.
            if (rewardData.Items.Count > 5)
            {
                list = rewardData.Items.GetRange(0, 5);
            }
            else
            {
                list = rewardData.Items;
            }
        }
        // Slots past the shown rewards are hidden; the reward count is also bounded by the number
        // of slots.
        for (int i = 0; i < taskRoot.itemRewards.Length; i++)
        {
            if (i < list.Count)
            {
                taskRoot.itemRewards[i].SetActive(true);
                Transform transform = taskRoot.itemRewards[i].transform.Find("P_UIRoleItemIcon");
                switch (this._curTaskType)
                {
                    case TaskType.Type_PuTong:
                        taskRoot.itemRewards[i].transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_NORMAL) > 1);
                        break;
                    case TaskType.Type_TelvarelYing:
                        taskRoot.itemRewards[i].transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_ELITE) > 1);
                        break;
                    case TaskType.Type_EMeng:
                        taskRoot.itemRewards[i].transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_EMENG) > 1);
                        break;
                }
                // Any existing P_UIRoleItemIcon child is handed to the factory at 0.6 scale; the
                // returned transform is the one that gets the click handler.
                transform = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(list[i]), Vector3.one * 0.6f, Vector3.zero, taskRoot.itemRewards[i].transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, (!(transform == null)) ? transform.gameObject : null, false).transform;
                if (list[i].Type == 106)
                {
                    UIEventListener.Get(transform.gameObject).onClick = new UIEventListener.VoidDelegate(this._EquipInfoOnClick);
                }
                else
                {
                    UIEventListener.Get(transform.gameObject).onClick = new UIEventListener.VoidDelegate(this._ItemInfoOnClick);
                }
            }
            else
            {
                taskRoot.itemRewards[i].SetActive(false);
            }
        }
        SpaceData spaceData = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(data.SpaceDataID);
        SpaceCheckData checkData = spaceData.CheckData.Data;
        // The first label is the victory condition, the next two are the two star conditions.
        taskRoot.estimateLabels[0].GetComponent<UILabel>().text = UICommon.GetVictoryEstimateInfoRequest(checkData.VictoryCondition, checkData.VictoryConditionPar1, checkData.VictoryConditionPar2);
        taskRoot.estimateLabels[1].GetComponent<UILabel>().text = UICommon.GetEstimateInfoRequest(checkData.StarCondition1, checkData.StarCondition1Par1, checkData.StarCondition1Par2);
        taskRoot.estimateLabels[2].GetComponent<UILabel>().text = UICommon.GetEstimateInfoRequest(checkData.StarCondition2, checkData.StarCondition2Par1, checkData.StarCondition2Par2);
        int starMask = 0;
        MissionProperty missionProperty;
        int count = 0;
        if (LocalPlayerControler.Instance.TryGetMissionProperty(data.ID, out missionProperty))
        {
            starMask = missionProperty.Star;
            // Each condition star is lit by its own bit, unlike the stage buttons, which count the
            // bits and light from the left. Example: mask 5 lights the first and third star here.
            for (int j = 0; j < taskRoot.estimateStars.Length; j++)
            {
                int starBit = 1 << j;
                if ((starMask & starBit) == starBit)
                {
                    taskRoot.estimateStars[j].GetComponent<UISprite>().spriteName = "JinXing";
                }
                else
                {
                    taskRoot.estimateStars[j].GetComponent<UISprite>().spriteName = "HuiXing";
                }
            }
            count = missionProperty.Count;
        }
        else
        {
            for (int k = 0; k < taskRoot.estimateStars.Length; k++)
            {
                taskRoot.estimateStars[k].GetComponent<UISprite>().spriteName = "HuiXing";
            }
        }
        // Star is a bit mask with one bit per condition; 7 means all three are met, and only then
        // can the stage be swept.
        taskRoot.saoDangBtn.SetActive(starMask == 7);
        taskRoot.saoDangShiBtn.SetActive(starMask == 7);
        if (starMask == 7)
        {
            UIEventListener.Get(taskRoot.saoDangBtn).onClick = new UIEventListener.VoidDelegate(this._SaoDangBtnOnClick);
            UIEventListener.Get(taskRoot.saoDangShiBtn).onClick = new UIEventListener.VoidDelegate(this._SaoDangShiBtnOnClick);
            // A stage without a challenge limit offers a ten-times sweep.
            taskRoot.saoDangShiBtn.transform.Find("Label").GetComponent<UILabel>().text = string.Format(_GetTextName(471), (battleDropData.ChallengeTimes == 0) ? 10 : battleDropData.ChallengeTimes);
        }
        UIEventListener.Get(taskRoot.challengeBtn).onClick = new UIEventListener.VoidDelegate(this._ChallengeBtnOnClick);
        // IsMovie stages show the '|'-separated SpaceHero description instead of a power
        // comparison; only its first two parts are used.
        if (data.IsMovie == 1)
        {
            taskRoot.sprite.gameObject.SetActive(false);
            taskRoot.up.text = _GetTextName(77063);
            SpaceHeroData spaceHeroData = ViSealedXMLDB<SpaceHeroDataList>.GetData(0).list.Find((SpaceHeroData t) =>
            {
                return t.ID == data.SpaceHero;
            });
            string[] descParts = (ConstValue.GameIPFlag.Value == 0) ? spaceHeroData.Description.Split(new char[]
			{
				'|'
			}) : spaceHeroData.Description1.Split(new char[]
			{
				'|'
			});
            taskRoot.middleLeft.effectStyle = UILabel.Effect.None;
            taskRoot.middleRight.applyGradient = false;
            for (int l = 0; l < descParts.Length; l++)
            {
                if (l == 0)
                {
                    taskRoot.middleLeft.text = UICommon.SuperDeepBrownStr + descParts[l] + "[-]";
                }
                else if (l == 1)
                {
                    taskRoot.middleRight.text = descParts[1];
                }
            }
            // Each label is laid out right after the one before it by adding its width, since the
            // widths follow the text.
            taskRoot.middleRight.transform.localPosition = new Vector3(taskRoot.middleLeft.transform.localPosition.x + (float)taskRoot.middleLeft.width, taskRoot.middleRight.transform.localPosition.y, 0f);
        }
        else
        {
            taskRoot.sprite.gameObject.SetActive(true);
            int needPower = data.NeedPower;
            taskRoot.up.text = string.Format(_GetTextName(77103), UICommon.GetFightValueStr(needPower, UICommon.ValType.Text));
            taskRoot.middleLeft.effectStyle = UILabel.Effect.Outline8;
            taskRoot.middleLeft.text = UICommon.GreenStr + string.Format(_GetTextName(77102), UICommon.GetFightValueStr(this._selfForce, UICommon.ValType.Text)) + "[-]";
            // Equal power counts as enough.
            if (this._selfForce >= needPower)
            {
                taskRoot.sprite.spriteName = "LvJiaHao";
                taskRoot.sprite.flip = UIBasicSprite.Flip.Nothing;
                UICommon.SetLabEffectByType(taskRoot.middleRight, LabType.Up);
            }
            else
            {
                taskRoot.sprite.spriteName = "HongJiaHao";
                taskRoot.sprite.flip = UIBasicSprite.Flip.Vertically;
                UICommon.SetLabEffectByType(taskRoot.middleRight, LabType.Down);
            }
            // The row is chained left to right: left label, 10-unit gap, arrow sprite, 10-unit
            // gap, right label.
            taskRoot.sprite.transform.localPosition = new Vector3(taskRoot.middleLeft.transform.localPosition.x + (float)taskRoot.middleLeft.width + 10f, taskRoot.sprite.transform.localPosition.y, 0f);
            taskRoot.middleRight.applyGradient = true;
            // Shows the gap between the two power values; arrow sprite and colour show its
            // direction.
            taskRoot.middleRight.text = UICommon.GetFightValueStr(Mathf.Abs(needPower - this._selfForce), UICommon.ValType.Text);
            taskRoot.middleRight.transform.localPosition = new Vector3(taskRoot.sprite.transform.localPosition.x + (float)taskRoot.sprite.width + 10f, taskRoot.middleRight.transform.localPosition.y, 0f);
        }
        taskRoot.tiLi.text = _GetTextName(472);
        taskRoot.tiLiValue.text = battleDropData.LevelCost.ToString();
        // The cost value is placed right after the stamina label.
        taskRoot.tiLiValue.transform.localPosition = new Vector3(taskRoot.tiLi.transform.localPosition.x + (float)taskRoot.tiLi.width, taskRoot.tiLiValue.transform.localPosition.y, 0f);
        if (battleDropData.ChallengeTimes != 0)
        {
            taskRoot.challengeTimes.gameObject.SetActive(true);
            taskRoot.challengeTimesValue.gameObject.SetActive(true);
            taskRoot.challengeTimes.text = _GetTextName(470);
            taskRoot.challengeTimes.transform.localPosition = new Vector3(taskRoot.tiLiValue.transform.localPosition.x + (float)taskRoot.tiLiValue.width + 10f, taskRoot.challengeTimes.transform.localPosition.y, 0f);
            // Shown as remaining/total, with remaining = limit minus the times already fought.
            taskRoot.challengeTimesValue.text = battleDropData.ChallengeTimes - count + "/" + battleDropData.ChallengeTimes;
            taskRoot.challengeTimesValue.transform.localPosition = new Vector3(taskRoot.challengeTimes.transform.localPosition.x + (float)taskRoot.challengeTimes.width, taskRoot.challengeTimesValue.transform.localPosition.y, 0f);
        }
        else
        {
            taskRoot.challengeTimes.gameObject.SetActive(false);
            taskRoot.challengeTimesValue.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Called when missionPanel changes page, so the button highlight and _curMissionData follow
    /// the page in view.
    /// </summary>
    protected void _OnMissionIndexChangeCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        if (this._curTaskType != TaskType.Type_EMeng)
        {
            // The index sets _curIndex through _SetCurSignBtn; nightmare keeps the index 0 set
            // when the chapter opened.
            this._SetCurSignBtn(this._signBtns[index]);
        }
        this._SetCurMissionData(this._curMissionDataList[this._curIndex]);
    }

    /// <summary>
    /// Example: a limit of 5 with Count 2 leaves 3 attempts; a missing record counts as 0 played.
    /// </summary>
    private void _SetCurMissionData(MissionData data)
    {
        this._curMissionData = data;
        BattleDropData battleDropData = ViSealedXMLHashDB<BattleDropData, BattleDropDataCollect>.Data(data.BattleDrop);
        int count = 0;
        MissionProperty missionProperty;
        if (LocalPlayerControler.Instance.TryGetMissionProperty(data.ID, out missionProperty))
        {
            count = missionProperty.Count;
        }
        this._curTotalChallengeTimes = battleDropData.ChallengeTimes;
        if (battleDropData.ChallengeTimes != 0)
        {
            this._curChanllengeTimes = this._curTotalChallengeTimes - count;
        }
        else
        {
            // 999 stands for unlimited attempts; the mission update callback uses it to skip
            // refreshing the count.
            this._curChanllengeTimes = 999;
        }
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    /// <summary>
    /// Opens the item detail window for the clicked reward icon.
    /// </summary>
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData itemData = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(itemData, go.transform);
    }

    /// <summary>
    /// Same as tapping the stage button at this index, including ignoring stages that are not
    /// reachable.
    /// </summary>
    public void OpenMissionByIndex(int index)
    {
        this._SignBtnOnClick(this._signBtns[index]);
    }

    private void _SignBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Buttons past the reachable stages ignore taps.
        if (this._signBtns.IndexOf(go) > this._curMissionDataList.Count - 1)
        {
            return;
        }
        // Each stage page is HorMargin wide, so scrolling to page n moves the panel to -n ×
        // HorMargin.
        this.missionPanel.MoveTarget(new Vector3((float)(-(float)this._signBtns.IndexOf(go) * this.missionPanel.transform.Find("gc").GetComponent<UIGridContainer>().HorMargin), 0f, 0f), false, false, false);
    }

    /// <summary>
    /// Puts the previous button back to its normal sprite and 0.8 scale, then highlights the new
    /// one at full size; the button's index must be within _curMissionDataList.
    /// </summary>
    private void _SetCurSignBtn(GameObject go)
    {
        UISprite uispriteUiSprite;
        int index;
        if (this._curSignBtn != null)
        {
            uispriteUiSprite = this._curSignBtn.transform.Find("Background").GetComponent<UISprite>();
            index = this._signBtns.IndexOf(this._curSignBtn);
            uispriteUiSprite.spriteName = ((this._curMissionDataList[index].IsMovie != 1) ? "ZhengChang" : "ZhengChang (2)");
            uispriteUiSprite.MakePixelPerfect();
            this._curSignBtn.transform.localScale = Vector3.one * 0.8f;
        }
        this._curSignBtn = go;
        uispriteUiSprite = this._curSignBtn.transform.Find("Background").GetComponent<UISprite>();
        index = this._signBtns.IndexOf(this._curSignBtn);
        uispriteUiSprite.spriteName = ((this._curMissionDataList[index].IsMovie != 1) ? "DianLiang" : "DianLiang (2)");
        uispriteUiSprite.MakePixelPerfect();
        this._curSignBtn.transform.localScale = Vector3.one;
        this._curIndex = index;
        this._SetLeftRightBtn(this._curIndex);
    }

    /// <summary>
    /// Example with 3 stages: index 0 shows only the right button, 1 shows both, 2 shows only the
    /// left; a single stage shows neither.
    /// </summary>
    private void _SetLeftRightBtn(int index)
    {
        if (index == 0 && index == this._curMissionDataList.Count - 1)
        {
            this.leftBtn.SetActive(false);
            this.rightBtn.SetActive(false);
        }
        else if (index == 0)
        {
            this.leftBtn.SetActive(false);
            this.rightBtn.SetActive(true);
        }
        else if (index == this._curMissionDataList.Count - 1)
        {
            this.leftBtn.SetActive(true);
            this.rightBtn.SetActive(false);
        }
        else
        {
            this.leftBtn.SetActive(true);
            this.rightBtn.SetActive(true);
        }
    }

    private void _LeftBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        // Moves one page left from the panel's current page; the left button is hidden on the
        // first page.
        this.missionPanel.MoveTarget(new Vector3((float)(-(float)(this.missionPanel.CurPosIndex - 1) * this.missionPanel.transform.Find("gc").GetComponent<UIGridContainer>().HorMargin), 0f, 0f), false, false, false);
    }

    private void _RightBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        // Moves one page right; the right button is hidden on the last page.
        this.missionPanel.MoveTarget(new Vector3((float)(-(float)(this.missionPanel.CurPosIndex + 1) * this.missionPanel.transform.Find("gc").GetComponent<UIGridContainer>().HorMargin), 0f, 0f), false, false, false);
    }

    /// <summary>
    /// When either TryBuy call returns true the sweep stops there. Otherwise it opens the sweep
    /// window for the current stage and triggers its single-sweep button.
    /// </summary>
    public void _SaoDangBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        BattleDropData battleDropData = ViSealedXMLHashDB<BattleDropData, BattleDropDataCollect>.Data(this._curMissionData.BattleDrop);
        if (AllWndInstance.Instance.BuyWndInstance.TryBuyTiLi(battleDropData.LevelCost))
        {
            return;
        }
        if (AllWndInstance.Instance.BuyWndInstance.TryBuyChallengeNum(this._curChanllengeTimes, this._curMissionData.ID))
        {
            return;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SaoDang);
        AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(UICommon.GetLocalText(this._curMissionData.NameID));
        AllWndInstance.Instance.SaoDangWndInstance.SetItemToSaoDang(this._curMissionData.ChapterID, battleDropData.ChallengeTimes, (uint)this._curMissionData.ID);
        AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangYiBtnOnClick(null);
    }

    /// <summary>
    /// Same checks as the single sweep, then triggers the sweep window's multi-sweep button.
    /// </summary>
    private void _SaoDangShiBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        BattleDropData battleDropData = ViSealedXMLHashDB<BattleDropData, BattleDropDataCollect>.Data(this._curMissionData.BattleDrop);
        if (AllWndInstance.Instance.BuyWndInstance.TryBuyTiLi(battleDropData.LevelCost))
        {
            return;
        }
        if (AllWndInstance.Instance.BuyWndInstance.TryBuyChallengeNum(this._curChanllengeTimes, this._curMissionData.ID))
        {
            return;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SaoDang);
        AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(UICommon.GetLocalText(this._curMissionData.NameID));
        AllWndInstance.Instance.SaoDangWndInstance.SetItemToSaoDang(this._curMissionData.ChapterID, battleDropData.ChallengeTimes, (uint)this._curMissionData.ID);
        AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangShiBtnOnClick(null);
    }

    public void _ChallengeBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        if (AllWndInstance.Instance.BuyWndInstance.TryBuyTiLi(ViSealedXMLHashDB<BattleDropData, BattleDropDataCollect>.Data(this._curMissionData.BattleDrop).LevelCost))
        {
            return;
        }
        if (AllWndInstance.Instance.BuyWndInstance.TryBuyChallengeNum(this._curChanllengeTimes, this._curMissionData.ID))
        {
            return;
        }
        // May be null when the stage has no SpaceHero entry.
        SpaceHeroData spaceHeroData = ViSealedXMLDB<SpaceHeroDataList>.GetData(0).list.Find((SpaceHeroData data) =>
        {
            return data.ID == this._curMissionData.SpaceHero;
        });
        // IsMovie stages skip the power check and the formation screen; without a SpaceHero entry
        // the click does nothing.
        if (this._curMissionData.IsMovie == 1)
        {
            if (spaceHeroData != null)
            {

                List<int> list = new List<int>();
                for (int i = 0; i < spaceHeroData.Datas.Count; i++)
                {
                    // Hero IDs of entries with ReplaceType 3 are collected and saved before the
                    // battle.
                    if (spaceHeroData.Datas[i].ReplaceType == 3)
                    {
                        list.Add(spaceHeroData.Datas[i].HeroID);
                    }
                }

                LocalPlayerControler.Instance.SaveInvisibleServants(list);
                this._StartBattleWithoutFormation(spaceHeroData);
            }
            return;
        }
        // A team power below the stage's NeedPower triggers the warning first; confirming opens
        // the formation screen instead of starting the battle.
        if (this._selfForce < this._curMissionData.NeedPower)
        {
            // The key includes the player ID, so each account on the device keeps its own
            // suppression deadline.
            string key = Player.LocalShowPlayerID().ToString() + "TaskForceCheckBox";
            long curTime = ViTimerInstance.SeverTime;
            DateTime dateTime = ViTickCount.Date(curTime);
            // Ticks from now until 27:00 on the same server day, so the deadline lands at 03:00
            // the next morning. Example: at 22:00 the delta covers 5 hours.
            long deltaTimeCount = ViTickCount.GetCount(27, 0, 0) - ViTickCount.GetCount(dateTime.Hour, dateTime.Minute, dateTime.Second);
            // The stored value is a server-time deadline; the warning is shown only when no
            // deadline is saved or the current server time has passed it.
            if (!PlayerPrefs.HasKey(key) || Convert.ToInt64(PlayerPrefs.GetString(key)) < curTime)
            {
                // Confirming the warning opens the formation screen; the battle is not started
                // from this click.
                UICommon.ShowMessageBox(_GetTextName(77101), delegate
                {
                    this._OpenFormation();
                }, null, false, 2, true, delegate
                {
                    // Runs only on the checkbox path of the message box, suppressing the power
                    // warning until the deadline computed above.
                    PlayerPrefs.SetString(key, (curTime + deltaTimeCount).ToString());
                }, null, null, true, CloseWndType.None, null);
                return;
            }
        }
        // Reached when power is enough or the warning is currently suppressed.
        if (spaceHeroData != null)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < spaceHeroData.Datas.Count; i++)
            {
                if (spaceHeroData.Datas[i].ReplaceType == 3)
                {
                    list.Add(spaceHeroData.Datas[i].HeroID);
                }
            }

            LocalPlayerControler.Instance.SaveInvisibleServants(list);

            // A battle without the formation screen needs a SpaceHero entry whose TaskID is zero
            // or matches the first current task; every other case opens the formation screen.
            if (spaceHeroData.TaskID == 0 || spaceHeroData.TaskID == UIDataMgr.Ins.TaskBusinessData.GetCurrentTask()[0].TableData.ID)
            {
                this._StartBattleWithoutFormation(spaceHeroData);
                return;
            }
        }
        this._OpenFormation();
    }

    private void _StartBattleWithoutFormation(SpaceHeroData spaceHeroData)
    {
        // These two values are what _CheckOpenInTheTask reads to reopen the stage after the
        // battle.
        UIDataMgr.Ins.Task.CurMissionId = this._curMissionData.ID;
        UIDataMgr.Ins.Task.StartCheck = true;
        BattleForm battleForm = default(BattleForm);
        LocalPlayerControler.Instance.TryGetBattleForm(IntercationType.BATTLE_MISSION, ref battleForm);
        LocalPlayerControler.Instance.SaveInfoBeforeBattle(battleForm.HeroList);
        ViVector3 insertPos = new ViVector3();
        // The battle entry point uses the player's root x and z with the last valid ground height
        // as y.
        Vector3 position = cCharacterManager.Player.RootPosition;
        position.y = cCharacterManager.Player.LastStandValidGroundHeight;
        insertPos.x = position.x;
        insertPos.y = position.y;
        insertPos.z = position.z;
        // The mission to open on return is saved before the battle starts, and _CheckOpenInTheTask
        // reads it back.
        PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (int)IntercationType.BATTLE_MISSION, battleForm, insertPos, this._curMissionData.ID, 0);
    }

    /// <summary>
    /// Hands the stage and its SpaceHero ID to the formation window, then switches to it as a child
    /// window.
    /// </summary>
    private void _OpenFormation()
    {
        MissionFormationBaseData missionFormationBaseData = new MissionFormationBaseData();
        missionFormationBaseData.MissionID = (uint)this._curMissionData.ID;
        missionFormationBaseData.FormationID = (uint)this._curMissionData.SpaceHero;
        AllWndInstance.Instance.FormationWndInstance.SetData(missionFormationBaseData);
        this._GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }

    /// <summary>
    /// Public entry that jumps to a stage: it selects the stage's mode and opens its chapter in the
    /// stage view.
    /// </summary>
    public void OpenInTheTask(int missionId, bool fromItemSource = false)
    {
        Debug.Log("OpenInTheTask" + missionId);
        MissionData data = MissionDataManager.Instance.GetData((uint)missionId);
        // Mission Type is one-based, so subtracting one gives the TaskType.
        this._curTaskType = (TaskType)(data.Type - 1);
        this.DealWithBtnBg();
        this._showChapters = false;
        ChapterData data2 = ChapterDataManager.Instance.GetData((uint)MissionDataManager.Instance.GetData((uint)missionId).ChapterID);
        this._setShowChapterId = data2.ID;
        this._fromItemSource = fromItemSource;
        // A stage that cannot be opened yet only scrolls to its chapter.
        if (!UIDataMgr.Ins.Task.CheckMissionOpen(data.ID))
        {
            this._ChapterPanelForceScroll(this._setShowChapterId, true);
            this._setShowChapterId = 0;
            return;
        }
        // A fresh TaskData built from the tables, so this path doesn't depend on the chapter's
        // card having been refreshed.
        TaskData taskData = new TaskData();
        this._SetChapterData(ref taskData, data2);
        this._OpenMission(taskData);
        if (this._curTaskType == TaskType.Type_PuTong)
        {
            // Nightmare is skipped because its panel holds just one stage.
            this.missionPanel.ForceScroll(taskData.PuTongMissionList.IndexOf(MissionDataManager.Instance.GetData((uint)missionId)));
        }
        else if (this._curTaskType == TaskType.Type_TelvarelYing)
        {
            this.missionPanel.ForceScroll(taskData.TelvarelYingMissionList.IndexOf(MissionDataManager.Instance.GetData((uint)missionId)));
        }
    }

    /// <summary>
    /// Stage pages are named Task_ plus their page index, so this writes to the page in view.
    /// Example: 2 remaining of 5 shows 2/5.
    /// </summary>
    public void SetSaoDangInfo(int challengeNum)
    {
        this._curChanllengeTimes = challengeNum;
        this.missionPanel.transform.Find("gc/Task_" + this.missionPanel.CurPosIndex + "/Info/ChallengeTimesValue").GetComponent<UILabel>().text = string.Format("{0}/{1}", this._curChanllengeTimes, this._curTotalChallengeTimes);
    }

    /// <summary>
    /// After buying attempts, the remaining count is reset to the full limit and shown.
    /// </summary>
    public void BuyChallengeNumOver()
    {
        this._curChanllengeTimes = this._curTotalChallengeTimes;
        this.missionPanel.transform.Find("gc/Task_" + this.missionPanel.CurPosIndex + "/Info/ChallengeTimesValue").GetComponent<UILabel>().text = string.Format("{0}/{1}", this._curChanllengeTimes, this._curTotalChallengeTimes);
    }

    /// <summary>
    /// Sorts in place; chapters with equal Sequence are ordered by ID ascending.
    /// </summary>
    private void _SortChapterList(List<ChapterData> list)
    {
        list.Sort(delegate (ChapterData t1, ChapterData t2)
        {
            if (t1.Sequence != t2.Sequence)
            {
                // Sorting by subtracting values works while Sequence and ID stay small enough not
                // to overflow int.
                return t1.Sequence - t2.Sequence;
            }
            return t1.ID - t2.ID;
        });
    }

    /// <summary>
    /// Sorts in place by Sequence only; List.Sort is not stable, so stages sharing a Sequence may
    /// swap.
    /// </summary>
    private void _SortMissionList(List<MissionData> list)
    {
        list.Sort((MissionData t1, MissionData t2) =>
        {
            return t1.Sequence - t2.Sequence;
        });
    }
}
