/*
 * Drives a two-tab panel with a task list and a treasure list, each filled through
 * UIDragPanelDOptimise.Begin with a per-row refresh callback. Awake first resolves child objects
 * by fixed paths, then attaches to the local player's TaskList and ControlList callbacks. A task
 * update rebuilds the list. When the first Type 1 task has IsCoercion 1, SetFore is scheduled to
 * place a guide hand and talk bubble over that task's row and raise the panel sorting orders.
 * TaskManager links each row GameObject to its task for clicks and lookups. The show/hide button
 * slides the panel in two chained iTween moves, and canMove blocks new toggles until the second
 * move completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Must sit on the root of the prefab whose children AddReference finds by fixed paths; a missing
/// path throws in Awake because Find returns null before .gameObject or GetComponent is read.
/// </summary>
public class NQuestGuideComponent : MonoBehaviour
{
    GameObject TaskTab, TreasureTab;
    GameObject _effectGo;
    UIDragPanelDOptimise TaskDragPanel;
    Transform tfTaskChildContainer;
    GameObject GoTaskContent;
    private GameObject goTaskList;
    UILabel lblTaskName;
    /// <summary>
    /// True while the task tab is selected; Show, both tab clicks, InitTreasureList and PlayEffect
    /// branch on it, and InitTreasureList does nothing while it is true.
    /// </summary>
    bool IsSelectTask = true;
    UIDragPanelDOptimise TreasureDragPanel;

    GameObject GoTreasureContent;

    private GameObject goGuideHand;
    /// <summary>
    /// Bound in _initTween to the Content and Background objects under ButtonRoot/Button and
    /// started together by _StartTween.
    /// </summary>
    UITweenScale _serialTween = new UITweenScale();
    UITweenScale _serialButtonTween = new UITweenScale();
    private GameObject goForcePanel;
    private GameObject goHideForcePanel;
    TextPrintEffct lblTalk;
    
	/// <summary>
	/// PlayEffect replays the effect only when these two differ and the treasure tab is shown, then
	/// copies current into last so one change plays it once.
	/// </summary>
	private int _lastTreasureTimes = 0;
    private int _curTreasureTimes = 0;
    UILabel lblZS, lblType;
    UISprite spLine;

    private GameObject goNoForcePanel;
    /// <summary>
    /// References must be resolved first, because AddEventListener reads TaskTab, TreasureTab,
    /// goShowOrHide and GoTreasureContent.
    /// </summary>
    void Awake()
    {
        AddReference();
        AddEventListener();
    }

    /// <summary>
    /// Detaches the task and control callbacks and cancels every pending Invoke, the same teardown
    /// OnDestroy runs.
    /// </summary>
    public void Exit()
    {
        Hide();
        RemoveEventListener();
    }

    /// <summary>
    /// Rebuilds the task list, then syncs checkmark alpha and content visibility to IsSelectTask.
    /// TweenAlpha.Begin with duration 0 applies the alpha at once. The treasure list is not rebuilt
    /// here, and only the task branch refreshes the tab labels.
    /// </summary>
    public void Show()
    {
        InitTaskList();
        if (TaskTab != null && TreasureTab != null)
        {
            if (IsSelectTask)
            {
                TweenAlpha.Begin(TaskTab.transform.Find("Checkmark").gameObject, 0, 1);
                TweenAlpha.Begin(TreasureTab.transform.Find("Checkmark").gameObject, 0, 0);
                GoTaskContent.SetActive(true);
                GoTreasureContent.SetActive(false);
                RefreshTabLabel(true);
            }
            else
            {
                TweenAlpha.Begin(TaskTab.transform.Find("Checkmark").gameObject, 0, 0);
                TweenAlpha.Begin(TreasureTab.transform.Find("Checkmark").gameObject, 0, 1);
                GoTaskContent.SetActive(false);
                GoTreasureContent.SetActive(true);
            }
        }
    }

    private GameObject goHand;
    public void ShowHand()
    {
        // The hand hint is shown only below level 18 and hidden at 18 and above.
        if ((int) Player.LocalPlayer.Property.Level < 18)
        {
            goHand.SetActive(true);
        }
        else
        {
            goHand.SetActive(false);
        }
    }

    void Hide()
    {

    }

    void AddReference()
    {
        // Every path here is fixed to the prefab layout, so renaming or moving a child breaks
        // Awake.
        GoTaskContent = transform.Find("AnchorTopRight/TabbedBtn/TaskListPostion").gameObject;
        tfTaskChildContainer = GoTaskContent.transform.Find("TaskList/gc");


        lblTaskName =
            transform.Find("AnchorTopRight/ButtonRoot/Button/Content/NameLabel").GetComponent<UILabel>();
        _effectGo = gameObject.transform.Find("AnchorTopRight/TreasureButtonRoot/Effect_Wabao_Flash").gameObject;
        TaskDragPanel = transform.Find("AnchorTopRight/TabbedBtn/TaskListPostion/TaskList")
            .GetComponent<UIDragPanelDOptimise>();
        goLine = transform.Find("AnchorTopRight/TabbedBtn/Line").gameObject;
        _initTween();
        GoTreasureContent = transform.Find("AnchorTopRight/TabbedBtn/TreasureListPostion").gameObject;
        TreasureDragPanel = GoTreasureContent.transform.Find("TreasureList").GetComponent<UIDragPanelDOptimise>();
        TaskTab = transform.Find("AnchorTopRight/TabbedBtn/LeftBtn").gameObject;
        TreasureTab = transform.Find("AnchorTopRight/TabbedBtn/RightBtn").gameObject;

        goHand = transform.Find("AnchorTopRight/ButtonRoot/HandRight").gameObject;
        goShowOrHide = transform.Find("AnchorTopRight/TabbedBtn/BtnShowOrHide").gameObject;
    

        goGuideHand = transform.Find("ForcePanel/Hand").gameObject;

        // Only when CheckEnableGM is true is the drag-end on the guide hand bound to toggle the GM
        // window, and that state is logged once.
        if (SdkManagerNew.Instance.CheckEnableGM())
        {
            SystemLogModule.ReportLog(string.Empty, "CheckEnableGM() == true", string.Empty);
            UIEventListener.Get(goGuideHand).onDragEnd = OnGoGuideHandDragEnd;
        }

        goForcePanel = transform.Find("ForcePanel").gameObject;
        goHideForcePanel = transform.Find("HideForcePanel").gameObject;
        lblTalk = transform.Find("Talk/TextLabel").GetComponent<TextPrintEffct>();
        
        // Both force panels and the talk bubble start hidden; SetFore, ShowForce and _SpecialStep
        // are what turn them on.
        goForcePanel.SetActive(false);
        goHideForcePanel.SetActive(false);
        
        lblTalk.transform.parent.gameObject.SetActive(false);

        //左边任务列表
        GoTaskContent.SetActive(true);
        GoTreasureContent.SetActive(false);
        // Sorting order 0 is the baseline. SetFore's forced branch raises these to 1 and 2, and
        // TaskClick and SetFore reset them.
        goForcePanel.GetComponent<UIPanel>().sortingOrder = 0;
        TaskDragPanel.GetComponent<UIPanel>().sortingOrder = 0;
    }

    private void OnGoGuideHandDragEnd(GameObject go)
    {
        AllWndInstance.Instance.GMWndInstance.SwicthState();
    }

    /// <summary>
    /// The callbacks are attached through the held ViAsynCallback fields so that
    /// RemoveEventListener can End them. OnTaskUpdated runs on task list changes and
    /// _OnControlListCallBack on control list changes.
    /// </summary>
    void AddEventListener()
    {
        ((ViReceiveDataNode)(Player.LocalPlayer.Property.TaskList)).CallbackList.Attach(TaskCallBack,
                    new ViAsynCallback<ViReceiveDataNode, object>.Callback(OnTaskUpdated));
        ((ViReceiveDataNode)(Player.LocalPlayer.Property.ControlList)).CallbackList.Attach(_ControlListCallback,
                    new ViAsynCallback<ViReceiveDataNode, object>.Callback(_OnControlListCallBack));
        UIEventListener.Get(TaskTab).onClick = TaskTabClick;
        UIEventListener.Get(TreasureTab).onClick = TreasureTabClick;
        UIEventListener.Get(goShowOrHide).onClick = ShowOrHideTask;
        UIEventListener.Get(GoTreasureContent.transform.Find("ClearCD")
            .gameObject).onClick = _ClearCDOnClick;
    }

    /// <summary>
    /// btn动画
    /// </summary>
    void _initTween()
    {
        // Both tweens are reset on their targets, and the Content scale is forced back to one so
        // the button starts at rest size.
        _serialTween.ResetTweener(transform.Find("AnchorTopRight/ButtonRoot/Button/Content").gameObject);
        _serialButtonTween.ResetTweener(
            transform.Find("AnchorTopRight/ButtonRoot/Button/Background").gameObject);
        transform.Find("AnchorTopRight/ButtonRoot/Button/Content").localScale = Vector3.one;
    }

    void _StartTween()
    {
        _serialTween.StartTweener();
        _serialButtonTween.StartTweener();
    }

    void RemoveEventListener()
    {
        // CancelInvoke with no arguments stops every pending Invoke on this component, including
        // SetFore, ShowGuideHand and the repeating _SetCDTime.
        CancelInvoke();
        TaskCallBack.End();
        _ControlListCallback.End();
    }

    void OnDestroy()
    {
        RemoveEventListener();
    }


    void _BtnOnClick(GameObject goo)
    {
        SoundManager.Instance.PlayButtonClickSound();
        InitTaskList();
    }

    //任务列表slot
    void OnRefreshItemCallback(UIDragPanelDOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // Called by TaskDragPanel for each row GameObject with its TaskDataStruct. The talk bubble
        // is hidden because the rows it was placed beside are being refreshed.
        lblTalk.transform.parent.gameObject.SetActive(false);
        TaskDataStruct dataStruct = (TaskDataStruct) dataElement;
        lblZS = go.transform.Find("Content/NameLabel").GetComponent<UILabel>();
        lblType = go.transform.Find("lblType").GetComponent<UILabel>();
        // AimID is chosen when GameIPFlag is 0, otherwise AimID1. Literal backslash-n pairs become
        // newlines, and {0} is filled with a red count such as "[ff1b1b]2/5[-]".
        lblZS.text = String.Format((ConstValue.GameIPFlag.Value == 0 ? dataStruct.TableData.AimID : dataStruct.TableData.AimID1)
            .Replace("\\n", "\n"),
            "[ff1b1b]" + dataStruct.CurrentCount + "/" +
            UIDataMgr.Ins.TaskBusinessData.GetTotalNumber(dataStruct.TableData) + "[-]");

        // A row object can be refreshed with a different task, so the old key is dropped first;
        // Dictionary.Add would throw on the duplicate key.
        if (TaskManager.ContainsKey(go))
        {
            TaskManager.Remove(go);
        }
        goNoForcePanel = go.transform.Find("Guide").gameObject;
        goNoForcePanel.SetActive(false);
        // The Guide marker is shown only for IsCoercion 2; IsCoercion 1 is instead handled by
        // SetFore's forced guide.
        if (dataStruct.TableData.IsCoercion == 2)
        {
            goNoForcePanel.SetActive(true);
        }

        lblType.text = GetTypeName(dataStruct.TableData.Type);
        spLine = go.transform.Find("Sprite").GetComponent<UISprite>();

        spLine.spriteName = "ZhuangBeiDiCao";
        spLine.gameObject.SetActive(true);

        TaskManager.Add(go, dataStruct);
        // Assigning onClick replaces the earlier handler, so repeated refreshes do not stack
        // TaskClick calls.
        UIEventListener.Get(go).onClick = TaskClick;
        go.transform.localPosition = new Vector3(0f, go.transform.localPosition.y, go.transform.localPosition.z);
    }

    /// <summary>
    /// Each tab's Background/Label is visible only when that tab is not selected; passing true
    /// hides the task label and shows the treasure label.
    /// </summary>
    void RefreshTabLabel(bool isTask = true)
    {
        TaskTab.transform.Find("Background/Label").gameObject.SetActive(!isTask);
        TreasureTab.transform.Find("Background/Label").gameObject.SetActive(isTask);

    }
    /// <summary>
    /// Cleared in InitTaskList and refilled by OnRefreshItemCallback. TaskClick and
    /// FindTaskGameObject read it to get from a row to its task and back.
    /// </summary>
    Dictionary<GameObject, TaskDataStruct> TaskManager = new Dictionary<GameObject, TaskDataStruct>();

    void TaskClick(GameObject go)
    {
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click);
        // A player below the task's LevelLimit gets a notice with the limit formatted into text
        // 77052, and nothing else happens.
        if (Player.LocalPlayer.Property.Level.Value < TaskManager[go].TableData.LevelLimit)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                string.Format(UICommon.GetTextName(77052), TaskManager[go].TableData.LevelLimit));
            return;
        }
        lblTalk.transform.parent.gameObject.SetActive(false);
        // Cancelling the pending SetFore keeps an earlier scheduled forced guide from appearing
        // after the player has already picked a task.
        CancelInvoke("SetFore");
        goForcePanel.GetComponent<UIPanel>().sortingOrder = 0;
        TaskDragPanel.GetComponent<UIPanel>().sortingOrder = 0;
        // SetFore checks DoTaskID against TaskFoceOnlyOne, and OnTaskUpdated sets it back to 0.
        DoTaskID = TaskManager[go].TableData.ID;
        // A Type 1 task with a nonzero GuideID starts that guide step instead of DoTask, but only
        // while the new-user guide is enabled.
        if (TaskManager[go].TableData.Type == 1 && TaskManager[go].TableData.GuideID != 0 && Client.GameStart.EnableNewUserGuide == true)
        {
            HayUtil.Debug.Log("开始执行新手！");
            UIDataMgr.Ins.Guide.StartGuideStep(TaskManager[go].TableData.GuideID);
            return;
        }
        // When the public str and parm1 fields are non-empty, they overwrite the task's Condition
        // and Param1 before DoTask runs.
        if(!String.IsNullOrEmpty(str)){
            TaskManager[go].TableData.Condition = str;
        }
        if(!String.IsNullOrEmpty(parm1)){
            TaskManager[go].TableData.Param1 = parm1;
        }
        UIDataMgr.Ins.TaskBusinessData.DoTask(TaskManager[go]);
    }
    public string str = String.Empty;
    public string parm1 = String.Empty;

    void TaskTabClick(GameObject go)
    {
		SoundManager.Instance.PlayButtonClickSound();
        // Clicking the task tab while it is already selected opens the WND_Tasks child window
        // instead of switching tabs.
        if (IsSelectTask)
        {
            AllWndInstance.Instance.MainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Tasks);
            return;
        }

        // The divider line is shown only for four or more current tasks; with zero to three it is
        // hidden.
        if (UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().Count < 4)
        {
            goLine.SetActive(false);
        }
        else
        {
            goLine.SetActive(true);
        }
        TaskTab.GetComponent<UIToggle>().Set(true);
        TreasureTab.GetComponent<UIToggle>().Set(false);
        GoTaskContent.SetActive(true);
        GoTreasureContent.SetActive(false);
        IsSelectTask = true;
        RefreshTabLabel(true);
    }


    /// <summary>
    ///     刷新任务列表
    /// </summary>
    void InitTaskList()
    {
        // A result other than -1 is a task ID that TreasureTabClick reports as the gate, and while
        // it holds, the treasure toggle is disabled.
        var functionid =UIDataMgr.Ins.OpenFunctionData.GetTaskID(240);
        if (functionid != -1)
        {
            TreasureTab.GetComponent<UIToggle>().enabled = false;
        }
        else
        {
            TreasureTab.GetComponent<UIToggle>().enabled = true;
        }

        goForcePanel.SetActive(false);
        // Emptied before Begin so that only rows refreshed from the new task list are registered.
        TaskManager.Clear();
        if (UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().Count < 4)
        {
            goLine.SetActive(false);
        }
        else
        {
            goLine.SetActive(true);
        }
        TaskDragPanel.Begin(UIDataMgr.Ins.TaskBusinessData.GetCurrentTask(), OnRefreshItemCallback, 3);
        // Scrolls back to position 0, so a rebuilt list always opens at its top.
        TaskDragPanel.ForceScroll(0);
    }

    /// <summary>
    /// The UI camera is re-enabled because SetFore may have disabled it for a TaskFoceOnlyOne task.
    /// The list is rebuilt and the first Type 1 task is examined: if it is forced, SetFore runs 0.1
    /// s later and reads that row's position then; otherwise both force panels are hidden.
    /// </summary>
    private void OnTaskUpdated(UInt32 eventID, ViReceiveDataNode param0, object param)
    {
        UIFrameCheck.EnableUICamera(true);
        InitTaskList();
        DoTaskID = 0;
        TaskDataStruct ttt =
            UIDataMgr.Ins.TaskBusinessData.GetCurrentTask()
                .Find((a) =>
                {
                    return a.TableData.Type == 1;
                });
        if (ttt == null || ttt.TableData.IsCoercion != 1)
        {
            HideForce();
        }
        else
        {
            Invoke("SetFore", 0.1f);
        }
    }

    private void _OnControlListCallBack(UInt32 eventID, ViReceiveDataNode node, object oldObject)
    {
        // Sets the corner mark active on any control list change, whichever entry changed.
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eLiLianLingZang);
    }

    /// <summary>
    /// Types 1 and 2 wrap localized text in brackets and colour tags; any other type returns empty
    /// and leaves the label blank.
    /// </summary>
    string GetTypeName(int type)
    {
        switch (type)
        {
            case 1:
                return "[FAEFA3]【" + UICommon.GetTextName(90708430) + "】[-]";
            case 2:
                return "[CAA8E4]【" + UICommon.GetTextName(90708440) + "】[-]";
            default:
                return string.Empty;
        }
    }

    private GameObject goLine;
    private GameObject goShowOrHide;
    
    
    ControlProperty _controlProperty;
    private int DoTaskID;
    
    /// <summary>
    /// show holds the target state of the slide. canMove is false from a toggle until SetMoveFlag
    /// or OnDisable.
    /// </summary>
    bool show = true;
    bool canMove = true;
    public int Param = 300;
    /// <summary>
    /// An x overshoot added to hidePostion; both first legs move to (392,-185,0) before the final
    /// leg.
    /// </summary>
    public int param1 = 45;
    
    /// <summary>
    /// Local positions of TabbedBtn, the parent of goShowOrHide, when shown and when hidden.
    /// </summary>
    private Vector3 showPostion = new Vector3(92, -185, 0);
    private Vector3 hidePostion = new Vector3(347, -185, 0);
    
    ViAsynCallback<ViReceiveDataNode, object> TaskCallBack =
            new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _ControlListCallback =
          new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Input is ignored while a slide runs. The state flips, and the TweenPosition group on
    /// TabbedBtn is set to 1 when shown or 0 when hidden.
    /// </summary>
    private void ShowOrHideTask(GameObject go)
    {
        if(!canMove){
            return ;
        }
        canMove = false;
        if(show){
            hideTaskPanel();
            show = false;
        }
        else{
            show = true;
            showTaskPanel();
        }
        var Tween = transform.Find("AnchorTopRight/TabbedBtn").GetComponent<TweenPosition>();
        if (null != Tween)
        {
            Tween.tweenGroup = show?1:0;
        }
    }
    private void showTaskPanel(){
        
        // First leg: in 0.2 s the panel moves to (392,-185,0), then showComplete runs on this
        // object.
        iTween.MoveTo(goShowOrHide.transform.parent.gameObject,  
                    iTween.Hash(  
                    "position",hidePostion + new Vector3(param1,0,0),
                    "time",0.2f,  
                    "easetype", iTween.EaseType.easeOutQuad,
                    "islocal",true, 
                    "oncompletetarget", gameObject, 
                    "oncomplete","showComplete" 
                    ));
    }

    private void showComplete()
    {
         // The button's rotation is restored for the shown state before the final leg starts.
         goShowOrHide.transform.localRotation = new Quaternion(0,0,0,0);
         // After a 0.2 s delay the panel moves to showPostion (92,-185,0) in 0.2 s, so canMove
         // returns about 0.6 s after the click.
         iTween.MoveTo(goShowOrHide.transform.parent.gameObject,  
                    iTween.Hash(  
                    "position",showPostion,
                    "delay",0.2f,
                    "time",0.2f,  
                    "easetype", iTween.EaseType.easeOutQuad,
                    "islocal",true, 
                    "oncompletetarget", gameObject, 
                    "oncomplete","SetMoveFlag" 
                    ));
    }

    private void hideTaskPanel(){
        // Same first leg as showTaskPanel, except that it ends in hideComplete.
        iTween.MoveTo(goShowOrHide.transform.parent.gameObject,  
                    iTween.Hash(  
                    "position",hidePostion + new Vector3(param1,0,0),
                    "time",0.2f,  
                    "easetype", iTween.EaseType.easeOutQuad,
                    "islocal",true, 
                    "oncompletetarget", gameObject, 
                    "oncomplete","hideComplete" 
                    ));
    }

    private void hideComplete()
    {
         // A quaternion of (0,1,0,0) is a 180° turn about Y, which mirrors the button while the
         // panel is hidden.
         goShowOrHide.transform.localRotation = new Quaternion(0,1,0,0);
         // Settles back from the overshoot to hidePostion (347,-185,0) after the 0.2 s delay, then
         // clears the move lock.
         iTween.MoveTo(goShowOrHide.transform.parent.gameObject,  
                    iTween.Hash(  
                    "position",hidePostion,
                    "delay",0.2f,
                    "time",0.2f,  
                    "easetype", iTween.EaseType.easeOutQuad,
                    "islocal",true, 
                    "oncompletetarget", gameObject, 
                    "oncomplete","SetMoveFlag" 
                    ));
    }

    private void SetMoveFlag(){
        canMove = true;
    }

    private void OnDisable(){
        // If the panel is disabled mid-slide, its iTween is destroyed so no completion fires. The
        // panel and button snap to the final state for show, and canMove is reset, because
        // otherwise SetMoveFlag would never run and the toggle would stay locked.
        if(!canMove){
            Destroy(goShowOrHide.transform.parent.GetComponent<iTween>());
            if(show){
                goShowOrHide.transform.localRotation = new Quaternion(0,0,0,0);
                goShowOrHide.transform.parent.localPosition = showPostion;
            }
            else{
                goShowOrHide.transform.localRotation = new Quaternion(0,1,0,0);
                goShowOrHide.transform.parent.localPosition = hidePostion;
            }
            canMove = true;
        }
    }
    //找到灵脏按钮修改position的依据
    public GameObject LingZangButton()
    {
        // Returns the treasure tab itself, so callers can place things relative to it.
        return TreasureTab;
    }

    public Vector3 GetSceenZone()
    {
        Transform pa = transform.Find("AnchorTopRight");
        Transform ch = pa.Find("TabbedBtn");

        // Negates the summed local x and y of AnchorTopRight and TabbedBtn and keeps the anchor's
        // z. With the anchor at zero and TabbedBtn at (92,-185), the result is (-92,185,0).
        return new Vector3(0 - (pa.localPosition.x + ch.localPosition.x),0-(pa.localPosition.y + ch.localPosition.y),pa.localPosition.z);
    }
	
    public Vector3 MissionWorldPosition
    {
        get
        {
		    // World positions are looked up on each access, so they follow the current slide
		    // position.
		    return transform.Find("AnchorTopRight/ButtonRoot").position;
        }
    }
    public Vector3 MisstionWorldForLZPostion
    {
        get
        {
            return transform.Find("AnchorTopRight/TabbedBtn/TreasureButton").position;
        }
    }

    public void HideHand()
    {
    }
    /// <summary>
    /// 显示强制引导左菜单
    /// </summary>
    /// <param name="time"></param>
    public void ShowForce(float time)
    {
        // The blocking HideForcePanel appears at once, and SetFore builds the forced guide after
        // time seconds.
        goHideForcePanel.SetActive(true);
        Invoke("SetFore", time);
    }

    /// <summary>
    /// 隐藏引导
    /// </summary>
    public void HideForce()
    {
        goForcePanel.SetActive(false);
        goHideForcePanel.SetActive(false);

    }

    void SetFore()
    {
        // While a popup is working, SetFore returns without touching anything, and nothing here
        // schedules a retry.
        if (PopupShowManager.Instance.IsWorking)
            return;
        goForcePanel.SetActive(false);
        goHideForcePanel.SetActive(false);
        if (PageTurnMgr.OpenedPage != WndModuleDefine.WNDMODULE.WND_None)
        {
            PageTurnMgr.OpenedPage = WndModuleDefine.WNDMODULE.WND_None;
        }
        TaskDataStruct ttt =
            UIDataMgr.Ins.TaskBusinessData.GetCurrentTask()
                .Find((a) =>
                {
                    return a.TableData.Type == 1;
                });
        if (ttt == null)
        {
            return;
        }
        // The row is found in TaskManager; if it has not been refreshed yet, there is no guide.
        GameObject lblTask = FindTaskGameObject(ttt.TableData.ID);
        if (lblTask == null)
        {
            return;
        }
        Vector3 vt = lblTask.transform.position;
        // Nudges the anchor 0.9 world units left only when x is above 2; an x of 3.1 becomes 2.2,
        // and 1.5 is left as is.
        vt.x -=vt.x > 2 ? 0.9f : 0;
        goForcePanel.GetComponent<UIPanel>().sortingOrder = 0;
        TaskDragPanel.GetComponent<UIPanel>().sortingOrder = 0;
        //强制
        if (ttt.TableData.IsCoercion == 1)
        {
            // The joystick is disabled for every forced task, before the TaskFoceOnlyOne check.
            // For a listed DoTaskID only the UI camera is switched off, which OnTaskUpdated later
            // turns back on.
            JoystickSystem.SetJoystickActive(false);
            if (ConstValue.TaskFoceOnlyOne.Value.IndexOf(DoTaskID) != -1)
            {
                UIFrameCheck.EnableUICamera(false);
                return;
            }
            goForcePanel.SetActive(true);
            goGuideHand.SetActive(false);
            // The hand is hidden now and shown 0.8 s later by ShowGuideHand.
            Invoke("ShowGuideHand",0.8f);
            // The overlay goes to depth 1000 and sorting order 1, with the task list at 2, so task
            // rows draw above the overlay.
            goForcePanel.GetComponent<UIPanel>().depth = 1000;
            goForcePanel.GetComponent<UIPanel>().sortingOrder = 1;
            TaskDragPanel.GetComponent<UIPanel>().sortingOrder = 2;
            // The world position aligns the hand's height to the row, then its local x is fixed at
            // -112.
            goGuideHand.transform.position = vt;
            goGuideHand.transform.localPosition = new Vector3(-112f, goGuideHand.transform.localPosition.y, goGuideHand.transform.localPosition.z);
            // Clicking the hand swaps to HideForcePanel at depth 1100 and forwards OnClick to the
            // row through UICamera.Notify, so TaskClick runs. _SpecialStep is started only when
            // the object is active, as StartCoroutine fails on an inactive one.
            UIEventListener.Get(goGuideHand).onClick = (a) =>
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150,
                    1f);
                goForcePanel.SetActive(false);
                goHideForcePanel.GetComponent<UIPanel>().depth = 1100;
                goHideForcePanel.SetActive(true);
                UICamera.Notify(lblTask,"OnClick",null);
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(_SpecialStep());
                }
            };
        }

        // No bubble is shown when UItalk is "0" or empty. A task that is not forced still reaches
        // this point when SetFore is called from ShowForce.
        if (ttt.TableData.UItalk == "0")
        {
            return;
        }
        if (String.IsNullOrEmpty(ttt.TableData.UItalk))
            return;
        lblTalk.transform.parent.gameObject.SetActive(true);
        lblTalk.SetTextData(ttt.TableData.UItalk, 0.2f, 0, default(Color));
        lblTalk.transform.parent.transform.GetComponent<UIPanel>().depth = 1110;
        // Placed like the hand: the world position sets the height, then the local x is fixed at
        // -416.
        lblTalk.transform.parent.transform.position = vt;
        lblTalk.transform.parent.transform.localPosition = new Vector3(-416f, lblTalk.transform.parent.transform.localPosition.y, lblTalk.transform.parent.transform.localPosition.z);
    }

    void OnEnable()
    {
        // Runs on every enable; Awake precedes the first OnEnable, so goHideForcePanel is already
        // set.
        StartCoroutine(_SpecialStep());
    }

    IEnumerator _SpecialStep()
    {
        // After 3 s the forced overlay is restored in place of HideForcePanel, unless either guide
        // background is active, WayGuide is active, or HideForcePanel was already hidden.
        yield return new WaitForSeconds(3);
        bool guideBack = false;
        if (UIDataMgr.Ins.Guide.FullBackGround != null 
            && UIDataMgr.Ins.Guide.FullBackGround.gameObject.activeInHierarchy == true)
        {
            guideBack = true;
        }
        if (UIDataMgr.Ins.Guide.NullBackGround != null
            && UIDataMgr.Ins.Guide.NullBackGround.gameObject.activeInHierarchy == true)
        {
            guideBack = true;
        }
        if (goHideForcePanel.activeInHierarchy && !guideBack && !WayGuideManangerN.Instance.IsActive())
        {
            goHideForcePanel.SetActive(false);
            goForcePanel.SetActive(true);
            goForcePanel.GetComponent<UIPanel>().sortingOrder = 1;
            TaskDragPanel.GetComponent<UIPanel>().sortingOrder = 2;
        }
    }

    void OnConfirmReconnect()
    {
        cGameChiefDispatcher.Instance.ExitGameToMainTitle();
    }

    void ShowGuideHand()
    {
        goGuideHand.SetActive(true);
    }

    GameObject FindTaskGameObject(int taskid)
    {
        // A linear scan that returns the first row showing taskid, or null when no refreshed row
        // shows it.
        foreach (var go in TaskManager)
        {
            if (go.Value.TableData.ID == taskid)
            {
                return go.Key;
            }
        }
        return null;
    }
    //灵脏相关
    public void InitTreasureList()
    {
        // Does nothing while the task tab is selected, so a call with the task tab active leaves
        // the treasure list untouched.
        if (IsSelectTask)
            return;
        // The line is decided from the source count, not from LZTresureList with its inserted
        // nulls.
        if (UIDataMgr.Ins.LingZang.TreasurePanelList.Count < 4)
        {
            goLine.SetActive(false);
        }
        else
        {
            goLine.SetActive(true);
        }
        // Works on a copy, so null inserts leave TreasurePanelList unchanged. With the friend box
        // flag on and no panels, the list is [null, null]: a friend row at 0 and an empty-message
        // row at 1.
        List<List<TreasureProperty>> LZTresureList = new List<List<TreasureProperty>>(UIDataMgr.Ins.LingZang.TreasurePanelList);
        if (LocalPlayerControler.Instance.GetServerRedPointState(ServerRedPoint.TYPE_FRIEND_BOX))
        {
            LZTresureList.Insert(0, null);
        }
        if (UIDataMgr.Ins.LingZang.TreasurePanelList.Count == 0)
        {
            LZTresureList.Insert(0, null);
        }
        TreasureDragPanel.Begin(LZTresureList, OnRefreshTreasureCallback, 3);
        TreasureDragPanel.ForceScroll(0);
        GameObject goBt = GoTreasureContent.transform.Find("ClearCD").gameObject;
        if (LZTresureList.Count < 4)
        {
            // The list always has at least one entry here. The button y is -106 + (3 - count) ×
            // 70: a count of 1 gives 34, 2 gives -36 and 3 gives -106, while four or more entries
            // give -146.
            goBt.transform.localPosition = new Vector3(goBt.transform.localPosition.x, -106 + (3 - LZTresureList.Count) * 70, 0);
        }
        else
        {
            goBt.transform.localPosition = new Vector3(goBt.transform.localPosition.x, -146f, 0);
        }

        CancelInvoke("_SetCDTime");
        // Cancelling first keeps exactly one countdown running, ticking now and then once per
        // second.
        InvokeRepeating("_SetCDTime", 0f, 1f);
    }

    //手动寻宝
    long _CheckClearCD()
    {
        // Returns the cooldown target minus server time, which is positive while the treasure
        // cooldown runs, and refreshes _controlProperty.
        long lTime = ViTimerInstance.SeverTime;
        _controlProperty = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TREASURE_CD);
        long targetTime = _controlProperty.Time;
        long newtime = targetTime - lTime;
        return newtime;
    }
    void _ClearCDOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // TryClearCD receives _controlProperty by reference, as last fetched by _SetCDTime or
        // CheckClearCD.
        UIDataMgr.Ins.LingZang.TryClearCD(ref _controlProperty);
    }
    void _SetCDTime()
    {
        // Re-reads the control property on each tick. The button shows only while the target is
        // ahead of server time, as text 77270 plus mm:ss, in red when Flag is above 0.
        UILabel lblTime = GoTreasureContent.transform.Find("ClearCD/Label").GetComponent<UILabel>();

        long lTime = ViTimerInstance.SeverTime;
        DateTime curtime = ViTickCount.Date(lTime);
        _controlProperty = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TREASURE_CD);
        long targetTime = _controlProperty.Time;
        GameObject goBt = lblTime.transform.parent.gameObject;

        if (targetTime > lTime)
        {
            goBt.SetActive(true);
            long newtime = targetTime - lTime;
            int minute, second;
            ViTickCount.GetTime(newtime, out minute, out second);
            string timeColor = UICommon.WhiteStr;
            if (_controlProperty.Flag > 0)
                timeColor = UICommon.RedStr;

            lblTime.text = String.Format("{0}{1}{2}:{3}[-]", UICommon.GetTextName(77270), timeColor, _SetTimeStr(minute), _SetTimeStr(second));
        }
        else
        {
            goBt.SetActive(false);
        }


    }
    string _SetTimeStr(int i)
    {
        // Pads to two digits: 7 gives "07" and 12 gives "12".
        if (i < 10)
            return "0" + i.ToString();
        else
            return i.ToString();
    }

	void OnRefreshTreasureCallback(UIDragPanelDOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UILabel lblZS = go.transform.Find("Content/NameLabel").GetComponent<UILabel>();
        UILabel lblType = go.transform.Find("lblType").GetComponent<UILabel>();
        UILabel lblInfo = go.transform.Find("Content/Info").GetComponent<UILabel>();
        UISprite spLine = go.transform.Find("Sprite").GetComponent<UISprite>();
        GameObject goFriend = go.transform.Find("FriendBox").gameObject;
        List<TreasureProperty> list = (List<TreasureProperty>)dataElement;
        // A null entry is a placeholder row. At index 0 with the friend box flag on it shows the
        // friend text and box; otherwise it shows the empty-list text.
        if (list == null)
        {
            lblZS.gameObject.SetActive(false);
            lblType.gameObject.SetActive(false);
            lblInfo.gameObject.SetActive(true);
            if (index == 0 && LocalPlayerControler.Instance.GetServerRedPointState(ServerRedPoint.TYPE_FRIEND_BOX))
            {
                lblInfo.text =UICommon.GetTextName(77271);
                lblInfo.transform.localPosition = new Vector3(-36f, lblInfo.transform.localPosition.y, 0);
                goFriend.SetActive(true);

            }
            else
            {
                lblInfo.text = UICommon.GetTextName(50035);
                lblInfo.transform.localPosition = new Vector3(-109f, lblInfo.transform.localPosition.y, 0);
                goFriend.SetActive(false);
            }
         
        }
        else
        {
            lblZS.gameObject.SetActive(true);
            lblType.gameObject.SetActive(true);
            lblInfo.gameObject.SetActive(false);

            // Only the first element drives the rank colour and name. Integer division by 10000
            // picks the space data (a TriggerID of 30012 gives 3), and list.Count fills the count.
            lblType.text = UICommon.GetNameColorByRank(list[0].Rank, SystemType.item) + UICommon.GetRankNameByRank(list[0].Rank) + "[-]";
            lblZS.text = String.Format(UICommon.GetTextName(77272).Replace("\\n", "\n"), UIDataMgr.Ins.LingZang.GetSpaceDataById(list[0].TriggerID / 10000).Name, list.Count);
            goFriend.SetActive(false);
        }

        spLine.spriteName = "ZhuangBeiDiCao";
        spLine.gameObject.SetActive(true);

        UIEventListener.Get(go).onClick = _TreasureBtnOnClick;
        go.transform.localPosition = new Vector3(0f, go.transform.localPosition.y, go.transform.localPosition.z);
    }
    public void _TreasureBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The row index comes from the name after the first underscore, so a name like x_2 gives
        // 2. When the friend box flag is on, index 0 opens the LingZang tab, and later indices are
        // shifted down by one: clicking 2 selects TreasurePanelList[1].
        int i = Convert.ToInt32(go.name.Split('_')[1]);
        int a = 0;
        if (LocalPlayerControler.Instance.GetServerRedPointState(ServerRedPoint.TYPE_FRIEND_BOX))
        {
            if (i == 0)
            {
                AllWndInstance.Instance.MainWndInstance.Comp.OpenUILingZang();
                AllWndInstance.Instance.ReLingZangIns.Comp.SelectTab2();
                return;
            }
            else
            {
                a++;
            }
        }
        if (Player.LocalPlayer.Property.TreasureList.Array.Count > 0)
        {
            // CheckClearCD fills _controlProperty by reference. A running cooldown with Flag above
            // 0 turns the click into a clear-CD attempt.
            if ((UIDataMgr.Ins.LingZang.CheckClearCD(ref _controlProperty) > 0) && (_controlProperty.Flag > 0))
            {
                _ClearCDOnClick(null);
                return ;
            }
            // A manual dig starts only when no dig runs (NONE) or the last one ended (END_DIGGING),
            // the states ManualFineTreasure starts from; in any other state the click does nothing.
            if (LingZangMgr.Instance.CurDigState == LingZangMgr.CurDigStateType.NONE
                || LingZangMgr.Instance.CurDigState == LingZangMgr.CurDigStateType.END_DIGGING)
            {
                UIDataMgr.Ins.LingZang.CurTreasureProterty = UIDataMgr.Ins.LingZang.TreasurePanelList[i - a][0];
                LingZangMgr.Instance.ManualFineTreasure();
            }
        }
        else
        {
            // With no treasures, the shop opens on tag 2 instead.
            AllWndInstance.Instance.MainWndInstance.Comp.OpenUIShop();
            AllWndInstance.Instance.ShopWndInstance.Comp.SetCurTag(2);
        }
    }

    void TreasureTabClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // While the treasure function is gated, the player sees the gating task's ChapterID and
        // the toggles are forced back to the task tab.
        int functionid = UIDataMgr.Ins.OpenFunctionData.GetTaskID(240);
        if (functionid != -1)
        {
            TaskTableData tableData = UIDataMgr.Ins.TaskBusinessData.GetTask(functionid);
            UICommon.ShowMessage(string.Format(UICommon.GetTextName(90100060), tableData.ChapterID));
            TaskTab.GetComponent<UIToggle>().Set(true);
            TreasureTab.GetComponent<UIToggle>().Set(false);
            return;
        }
        // Clicking the treasure tab again while it is already selected opens the WND_ReLingZang
        // window.
        if (!IsSelectTask)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.OpenWnd(WndModuleDefine.WNDMODULE.WND_ReLingZang);
            return;
        }
        TaskTab.GetComponent<UIToggle>().Set(false);
        TreasureTab.GetComponent<UIToggle>().Set(true);
        GoTaskContent.SetActive(false);
        GoTreasureContent.SetActive(true);
        IsSelectTask = false;
        // IsSelectTask must be false before this call, since InitTreasureList returns early while
        // it is true.
        SetTreasureInfo();
        RefreshTabLabel(false);
    }

    public void SwitchAndShowTreasureInfo()
    {
        // From the task tab it goes through TreasureTabClick, so the function gate still applies;
        // otherwise only the list is rebuilt.
        if (IsSelectTask)
        {
            TreasureTabClick(null);
        }
        else
        {
            SetTreasureInfo();
        }
    }
    public void SetTreasureInfo()
    {
        InitTreasureList();
    }

    public void PlayEffect()
    {
        if (_lastTreasureTimes != _curTreasureTimes)
        {
			if(!IsSelectTask)
			{
	            _lastTreasureTimes = _curTreasureTimes;
	            // Turning the effect off and on again restarts it from the beginning.
	            _effectGo.SetActive(false);
	            _effectGo.SetActive(true);
			}
        }
    }
}
