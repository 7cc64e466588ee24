/*
 * Drives the daily and main task screen: two tabs with a scrolling task list each, plus the daily
 * and weekly activity boxes. Show reads the selected tab and the timed tasks from the task manager
 * and builds the tabs. AddEventListener subscribes to the player's daily task, main task and
 * control property lists, so later changes re-sort the lists through RefreshSV or repaint the
 * boxes through RefreshBox. A box's state comes from its control property: UseCount holds the
 * activity total and BuyCount a bitmask of claimed rewards. Clicking a box either claims a ready
 * reward at once or opens the UIDailyBoxReward popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDailyMainTaskComp : BaseSubPanelComp
{
    public UIGridContainer titleGc;
    public UIDragPanelOptimise dailySv;
    public UIDragPanelOptimise mainSv;
    public UISlider achieveSlider;
    public UISlider dailySlider;
    public UILabel showAcheiveMent;
    public GameObject[] TaskObjContainers;
    public UIDailyBoxReward BoxReward;


    #region 新加的
    public UILabel dailyDayValue;
    public UILabel dailyWeekValue;
    public GameObject[] dailyDayBoxes;      //活跃度领取框
    public GameObject[] dailyWeekBoxes;     //活跃度领取框
    public UITexture bg;
    public GameObject tabContainer;
    public GameObject contentContainer;

    /// <summary>
    /// The first five entries are the day box thresholds. Entries 5 and 6 are the week box
    /// thresholds, so week box i uses BoxValues[i + 5].
    /// </summary>
    private int[] BoxValues = new int[] { 20, 40, 60, 80, 100, 500, 700 };
    /// <summary>
    /// The "ToIcon" sprites of the boxes, filled in AddEventListener and renamed by RefreshBox to
    /// show the opened or closed state.
    /// </summary>
    private UISprite[] dailyDayBackBoxes = new UISprite[5];
    private UISprite[] dailyWeekBackBoxes = new UISprite[2];
    #endregion

    private ETaskType eType;
    /// <summary>
    /// Tasks whose completion depends on an open time; Update re-checks them.
    /// </summary>
    private List<DailyMainTaskInfo> calcTimeTaskInfos;
    private bool mIsCalcTime = false;
    /// <summary>
    /// Seconds gathered since the last timed check in Update.
    /// </summary>
    private float mTime = 0f;
    /// <summary>
    /// Lets the slide-in animation in AddReference run only the first time.
    /// </summary>
    private bool _once = true;

    private GameObject _boxEffect;
    private GameObject boxEffect
    {
        get
        {
            // The effect prefab is loaded once and kept. It serves only as the source that
            // RefreshBoxEffect clones.
            if (_boxEffect == null)
            {
                _boxEffect = ResourceMoudle.LoadGameObject("Effect_ui_barichest", ResType.T_DynamicUIPrefab);
                _boxEffect.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
                // Iterating a Transform visits only its direct children, so deeper descendants
                // keep their own layer.
                foreach (Transform o in _boxEffect.transform)
                    o.gameObject.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
            }
            return _boxEffect;
        }
    }

    public override void Show()
    {
        base.Show();
        // The tab is read before Init, because InitTab selects the toggle and container whose
        // index equals eType.
        eType = UIDataMgr.Ins.DailyMainTaskMgr.TaskType;
        calcTimeTaskInfos = UIDataMgr.Ins.DailyMainTaskMgr.GetCalcTimeTaskInfos();
        Init();

        CornerMaskManager.Instance.SetTargetActive();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // The top title is loaded on every AddReference; only the animation below is limited to
        // the first call.
        _title = UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold_Tili, "RiChangZi", OnCloseClick).GetComponent<UITopTitleComp>();
        if (_once)
        {
            _once = false;
            _title.ShowTitleMove(0.5f, 0.1f);

            // Screen width in UI units is the camera aspect times the root's manual height, for
            // example 16/9 × 720 = 1280. Shifting by this much puts the containers fully off
            // screen.
            float width = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
            Vector3 targetPos = tabContainer.transform.localPosition;
            // Tabs start one screen to the left and content one screen to the right. Both tween
            // back to their saved positions over 0.7 s after a 0.1 s delay.
            tabContainer.transform.localPosition -= new Vector3(width, 0, 0);
            // iTween's "position" is in world space by default, so the local target is converted
            // with the parent's TransformPoint.
            iTween.MoveTo(tabContainer, iTween.Hash("position", tabContainer.transform.parent.TransformPoint(targetPos), "time", 0.7f, "delay", 0.1f));

            targetPos = contentContainer.transform.localPosition;
            contentContainer.transform.localPosition += new Vector3(width, 0, 0);
            iTween.MoveTo(contentContainer, iTween.Hash("position", contentContainer.transform.parent.TransformPoint(targetPos), "time", 0.7f, "delay", 0.1f));
        }
    }

    UITopTitleComp _title;

    private ViAsynCallback<ViReceiveDataNode, object> DailyTaskCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> MainTaskCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _TimesCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    

    public override void AddEventListener()
    {
        base.AddEventListener();

        ((ViEventAsynList<ViReceiveDataNode, object>)Player.LocalPlayer.Property.DailyTaskPropertyList.CallbackList).Attach(DailyTaskCallback, OnDailyTaskCallBack);
        ((ViEventAsynList<ViReceiveDataNode, object>)Player.LocalPlayer.Property.MainTaskPropertyList.CallbackList).Attach(MainTaskCallback, OnMainTaskCallBack);
        ((ViEventAsynList<ViReceiveDataNode, object>)Player.LocalPlayer.Property.ControlList.CallbackList).Attach(_TimesCallback, _OnTimesCallback);
        // The cached task lists are rebuilt from the player data before the first refresh.
        UIDataMgr.Ins.DailyMainTaskMgr.ResetDailyTask();
        UIDataMgr.Ins.DailyMainTaskMgr.ResetMainTask();

        // The click parameter of each box carries its threshold, which the click handlers read
        // back. The day box array drives this loop, so week box i is wired only while i is below
        // the week box count.
        for (int i = 0; i < dailyDayBoxes.Length; i++)
        {
            UIEventListener.Get(dailyDayBoxes[i]).onClick = OnShowBoxRewardDay;
            UIEventListener.Get(dailyDayBoxes[i]).parameter = BoxValues[i];
            dailyDayBackBoxes[i] = dailyDayBoxes[i].transform.Find("ToIcon").GetComponent<UISprite>();
            if (i < dailyWeekBoxes.Length)
            {
                UIEventListener.Get(dailyWeekBoxes[i]).onClick = OnShowBoxRewardWeek;
                // Week box 0 gets 500 and week box 1 gets 700. An index past the end of BoxValues
                // gives 0.
                UIEventListener.Get(dailyWeekBoxes[i]).parameter = (i + 5) < BoxValues.Length ? BoxValues[i + 5] : 0;
                dailyWeekBackBoxes[i] = dailyWeekBoxes[i].transform.Find("ToIcon").GetComponent<UISprite>();
            }
        }
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Ending the callbacks stops the property lists from calling this panel after it is
        // hidden.
        DailyTaskCallback.End();
        MainTaskCallback.End();
        _TimesCallback.End();
    }

    private void Init()
    {
        InitTab();
    }

    private void InitTab()
    {
        List<GameObject> tabs = titleGc.controlList;
        for (int i = 0, count = tabs.Count; i < count; i++)
        {
            GameObject go = tabs[i];
            UIChatTabComp comp = go.GetComponent<UIChatTabComp>();
            // Tab labels use consecutive text ids starting at 80115, one per tab index.
            comp.unSelLabel.text = _GetTextName(80115 + i);
            comp.selLabel.text = _GetTextName(80115 + i);
            // The tab index is bound to the tab object so OnTabClick can map it back to an
            // ETaskType.
            UIBindData.AddData(go, i);
            UIEventListener.Get(go).onClick = OnTabClick;
            UIToggle toggle = go.GetComponent<UIToggle>();
            if (i == (int)eType)
            {
                toggle.value = true;
                TaskObjContainers[i].SetActive(true);
            }
            else
            {
                toggle.value = false;
                TaskObjContainers[i].SetActive(false);
            }
        }
        RefreshSV();
        // Soft clipping of 1 × 20 is reapplied to both scroll panels after each refresh.
        dailySv.GetComponent<UIPanel>().clipSoftness = new Vector2(1, 20);
        mainSv.GetComponent<UIPanel>().clipSoftness = new Vector2(1, 20);
    }

    private void OnTabClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        ETaskType index = (ETaskType)(int)UIBindData.GetData(go);
        // Clicking the tab that is already selected does nothing apart from the sound.
        if (eType == index)
        {
            return;
        }
        TaskObjContainers[(int)eType].SetActive(false);
        eType = index;
        TaskObjContainers[(int)eType].SetActive(true);
        RefreshSV();
        dailySv.GetComponent<UIPanel>().clipSoftness = new Vector2(1, 20);
        mainSv.GetComponent<UIPanel>().clipSoftness = new Vector2(1, 20);
    }

    void Update()
    {
        // calcTimeTaskInfos is set in Show, which has to run before this first check.
        if (calcTimeTaskInfos.Count > 0)
        {
            mTime += Time.deltaTime;
            bool needRefresh = false;
            // Checks run at most every two seconds; mTime resets to 0 instead of carrying over the
            // excess.
            if (mTime >= 2f)
            {
                mTime = 0f;
                foreach (DailyMainTaskInfo info in calcTimeTaskInfos)
                {
                    int overTime = UIDataMgr.Ins.DailyMainTaskMgr.IsInTime(info.OpenTime);
                    // A return of 0 from IsInTime marks the task as over; any other value clears
                    // the flag. Only a flag that actually flips requests a refresh.
                    if (overTime == 0)
                    {
                        if (info.IsOverTask == false)
                        {
                            needRefresh = true;
                            info.IsOverTask = true;
                        }
                    }
                    else
                    {
                        if (info.IsOverTask == true)
                        {
                            needRefresh = true;
                            info.IsOverTask = false;
                        }
                    }
                }
                // The main tab has no timed tasks to show, so flips only refresh the list while
                // the daily tab is visible.
                if (needRefresh && eType == ETaskType.eDaily)
                {
                    RefreshSV();
                }
            }
        }
    }

    private void RefreshSV()
    {

        if (eType == ETaskType.eDaily)
        {
            RefreshSV(dailySv, UIDataMgr.Ins.DailyMainTaskMgr.DailyTaskInfos);
            RefreshBox();
            dailyDayValue.text = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_DAYACTIVE).UseCount.ToString();
            dailyWeekValue.text = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_WEEKACTIVE).UseCount.ToString();
            int value = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_DAYACTIVE).UseCount;
            // The slider is scaled to the last day threshold (100), so a day activity of 60 gives
            // 0.6.
            int total = BoxValues[4];
            dailySlider.value = value * 1f / (total * 1f);
        }
        else if (eType == ETaskType.eMain)
        {
            RefreshSV(mainSv, UIDataMgr.Ins.DailyMainTaskMgr.MainTaskInfos);
            int cur = UIDataMgr.Ins.DailyMainTaskMgr.CurAchieveNum;
            int total = UIDataMgr.Ins.DailyMainTaskMgr.TotalAchieveNum;
            achieveSlider.value = cur * 1f / (total * 1f);
            // The bracketed hex codes set the NGUI text color, and "[-]" ends each colored run.
            showAcheiveMent.text = "[dfbe86]" + _GetTextName(80138) + "[-] [ffe8ca]" + cur.ToString() + "/" + total.ToString() + "[-]";
        }
    }

    private void RefreshSV(UIDragPanelOptimise sv, List<DailyMainTaskInfo> infos)
    {
        // Sort order: completed but unclaimed tasks first, then unfinished tasks, then claimed
        // tasks, each group by ascending ID. Example: claimable ID 7, unfinished ID 2 and claimed
        // ID 1 end up as 7, 2, 1.
        infos.Sort(delegate(DailyMainTaskInfo t1, DailyMainTaskInfo t2)
        {
            int t1State = (t1.IsOverTask && !t1.IsReceiveState) ? 0 : 1;
            int t2State = (t2.IsOverTask && !t2.IsReceiveState) ? 0 : 1;
            if (t1State != t2State)
            {
                return t1State - t2State;
            }

            int t1OverTask = (t1.IsOverTask && t1.IsReceiveState) ? 0 : 1;
            int t2OverTask = (t2.IsOverTask && t2.IsReceiveState) ? 0 : 1;

            if (t1State == 0)
            {
                return t1.ID - t2.ID;
            }
            else
            {
                if (t1OverTask != t2OverTask)
                {
                    // A claimed task (0) against an unfinished one (1) returns positive, which
                    // places the claimed task later.
                    return t2OverTask - t1OverTask;
                }
                else
                {
                    return t1.ID - t2.ID;
                }
            }
        });
        // The list is rebuilt with the tab name as key, and the current ScrollValue is passed back
        // in. OnRefresh fills each item.
        sv.Begin<DailyMainTaskInfo>(infos, OnRefresh, 4, eType.ToString(), sv.ScrollValue);
    }

    /// <summary>
    /// Refresh Daily/Week ActiveValue BoxState
    /// </summary>
    public void RefreshBox()
    {
        ControlProperty dayProperty = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_DAYACTIVE);
        ControlProperty weekProperty = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_WEEKACTIVE);

        for (int i = 0; i < dailyDayBoxes.Length; i++)
        {
            // Box i is checked against bit i + 1 of BuyCount. For example, box 0 tests mask 2.
            int box = dayProperty.BuyCount & (1 << (i + 1));
            string boxName = dailyDayBackBoxes[i].spriteName;
            if (box == 0)
            {
                // An unclaimed box drops every "Kai" in its sprite name. A claimed box gains one
                // "Kai" suffix unless it already has one, so "Box1" becomes "Box1Kai" and stays
                // that way on later refreshes.
                boxName = boxName.Replace("Kai", string.Empty);
            }
            else
            {
                boxName = boxName.Contains("Kai") ? boxName : string.Format("{0}Kai", boxName);
            }

            // The glow effect is decided separately by GetBoxStatus, through the matching reward
            // record's ID bit.
            RefreshBoxEffect(dailyDayBoxes[i], true, BoxValues[i]);
            dailyDayBackBoxes[i].spriteName = boxName;
            if (i < dailyWeekBoxes.Length)
            {
                box = weekProperty.BuyCount & (1 << (i + 1));
                boxName = dailyWeekBackBoxes[i].spriteName;
                if (box == 0)
                {
                    boxName = boxName.Replace("Kai", string.Empty);
                }
                else
                {
                    boxName = boxName.Contains("Kai") ? boxName : string.Format("{0}Kai", boxName);
                }

                dailyWeekBackBoxes[i].spriteName = boxName;
                RefreshBoxEffect(dailyWeekBoxes[i], false, BoxValues[i + 5]);
            }
        }
    }

    private void RefreshBoxEffect(GameObject box, bool IsDaily, int CurValue)
    {
        int value = GetBoxStatus(IsDaily, CurValue);
        // The lookup name has to match the name of the clone made below, because Unity appends
        // "(Clone)" to the source's name. This lets a later refresh reuse the clone instead of
        // making another.
        Transform t = box.transform.Find("Effect_ui_barichest(Clone)(Clone)");
        if (value == 0)
        {
            if (t == null)
            {
                GameObject effectObj = Object.Instantiate(boxEffect) as GameObject;
                effectObj.transform.parent = box.transform;
                effectObj.transform.localPosition = Vector3.zero;
                effectObj.transform.localScale = Vector3.one;
                UIRenderQueue[] uIRenders = effectObj.GetComponentsInChildren<UIRenderQueue>();
                for (int i = 0; i < uIRenders.Length; i++)
                {
                    // The effect renderers are tied to the box's parent panel, so their render
                    // order follows that panel.
                    uIRenders[i].RenderRoot = box.transform.parent.GetComponent<UIPanel>();
                    uIRenders[i].renderQueue = 0;
                }
                effectObj.SetActive(true);
            }
            else
            {
                t.gameObject.SetActive(true);
            }
        }
        else
            if (t != null)
                t.gameObject.SetActive(false);
    }

    /// <summary>
    /// -1: No Reward Data
    /// 0: ActiveValue Is Enough And Not Get
    /// 1: ActiveValue Not Enough
    /// 2: Already Get
    /// </summary>
    public int GetBoxStatus(bool IsDaily, int CurValue)
    {
        ControlProperty property = IsDaily ? Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_DAYACTIVE) : Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_WEEKACTIVE);
        TaskDailyRewardData rewardData = null;
        List<TaskDailyRewardData> datas = ViSealedXMLHashDB<TaskDailyRewardData, DailyTaskRewardDataCollect>.Datas;
        if (datas == null) return -1;
        // The lookup is the same as in UIDailyBoxReward.GetCurRewardData, but the first match is
        // kept in a local. A missing table or record gives -1.
        for (int i = 0; i < datas.Count; i++)
        {
            if (IsDaily && datas[i].DayActivity == CurValue)
            {
                rewardData = datas[i];
                break;
            }
            else if (!IsDaily && datas[i].WeekActivity == CurValue)
            {
                rewardData = datas[i];
                break;
            }
        }

        if (rewardData == null) return -1;

        int value = IsDaily ? rewardData.DayActivity : rewardData.WeekActivity;
        // Same bitmask rule as in UIDailyBoxReward.GetBoxStatus: the record ID picks the claimed
        // bit, and UseCount is compared with the threshold.
        int status = property.BuyCount & (1 << rewardData.ID);
        if (status == 0)
        {
            if (property.UseCount >= value)
                return 0;
            else
                return 1;
        }
        else
            return 2;
    }

    private void OnRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // Called by the scroll view for each item it shows; the element is cast to
        // DailyMainTaskInfo.
        DailyMainTaskInfo info = (DailyMainTaskInfo)dataElement;
        DailyMainTaskItemComp comp = go.GetComponent<DailyMainTaskItemComp>();
        comp.SetData(info);
    }

    public void OnCloseClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // The task lists are reset before going back, as in Close, which does the same without the
        // sound.
        UIDataMgr.Ins.DailyMainTaskMgr.ResetDailyTask();
        UIDataMgr.Ins.DailyMainTaskMgr.ResetMainTask();
        _GetController().GetParent().Back();
    }

    public void Close()
    {
        UIDataMgr.Ins.DailyMainTaskMgr.ResetDailyTask();
        UIDataMgr.Ins.DailyMainTaskMgr.ResetMainTask();
        _GetController().GetParent().Back();
    }

    private void OnShowBoxRewardDay(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        int value = (int)UIEventListener.Get(go).parameter;
        TaskDailyRewardData data = BoxReward.GetCurRewardData(value, true);
        if (data == null)
        {
            HayUtil.Debug.LogError("TaskDailyRewardData Null");
            return;
        }
        // A ready reward (status 0) is claimed at once with reward type 1 and no popup. Status 1
        // or 2 opens the popup, drawn 50 depth units above the parent panel.
        int status = BoxReward.GetBoxStatus(data, true);
        if (status == 0)
        {
            PlayerClientCellInvoker.FestivalActiveReward(Player.LocalPlayer, 1, (sbyte)data.ID);
            return;
        }

        BoxReward.WinLoad(value, transform.parent.GetComponent<UIPanel>().depth + 50, data, status);
    }

    private void OnShowBoxRewardWeek(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        int value = (int)UIEventListener.Get(go).parameter;
        TaskDailyRewardData data = BoxReward.GetCurRewardData(value, false);
        if (data == null)
        {
            HayUtil.Debug.LogError("TaskDailyRewardData Null");
            return;
        }
        int status = BoxReward.GetBoxStatus(data, false);
        if (status == 0)
        {
            // Week boxes claim with reward type 2 and open the popup with isDaily false.
            PlayerClientCellInvoker.FestivalActiveReward(Player.LocalPlayer, 2, (sbyte)data.ID);
            return;
        }

        BoxReward.WinLoad(value, transform.parent.GetComponent<UIPanel>().depth + 50, data, status, false);
    }

    private void OnDailyTaskCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // A daily task change rebuilds the cached list and refreshes whichever tab is selected.
        UIDataMgr.Ins.DailyMainTaskMgr.ResetDailyTask();
        RefreshSV();

        CornerMaskManager.Instance.SetTargetActive();
    }

    private void OnMainTaskCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        UIDataMgr.Ins.DailyMainTaskMgr.ResetMainTask();
        RefreshSV();
        CornerMaskManager.Instance.SetTargetActive();
    }

    private void _OnTimesCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Control property changes, such as new activity totals or claimed bits, repaint only the
        // boxes and not the task lists.
        RefreshBox();

        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eDailyTask);
    }
}
