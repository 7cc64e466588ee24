/*
 * Tracks the local player's commission tasks and sends the player to wherever a task can be done.
 * The constructor builds a per-chapter table of the highest turn from the static task table, then
 * subscribes to the player's FinishTask property. GetCurrentTask joins the player's live task list
 * with the table rows and sorts the result. DoTask records the chosen task ID in curTaskId and
 * opens the matching window, guide or battle. When a finish notification arrives for that recorded
 * ID, the finish callback queues a function-open popup and clears the ID. Clear ends the
 * subscription and should be called once this object is no longer used.
 */
using System;
using System.Collections.Generic;



/// <summary>
/// 委托逻辑类 defines the <see cref="TaskBusiness" />
/// </summary>
public class TaskBusiness
{
    /// <summary>
    /// Maps each ChapterSquenceID to the largest TurnSquenceID found in the task table, filled once
    /// in the constructor.
    /// </summary>
    public Dictionary<int, int> ChapterTurnInfo = new Dictionary<int, int>();

    /// <summary>
    /// ID of the task last started through DoTask; zero means no finish is being waited for.
    /// </summary>
    private int curTaskId = 0;

    private bool m_IsDoingTask;
    public bool IsDoingTask
    {
        get { return m_IsDoingTask; }
        set { m_IsDoingTask = value; }
    }

    public Dictionary<int, RewardProperty> Rewards = new Dictionary<int, RewardProperty>();

    private TaskTableData m_CurrentTask;
    public TaskTableData CurrentTask
    {
        get { return m_CurrentTask; }
        set { m_CurrentTask = value; }
    }

    /// <summary>
    /// Receives FinishTask change notifications; attached in the constructor and ended in Clear.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, System.Object> _finishTaskCallBack = new ViAsynCallback<ViReceiveDataNode, System.Object>();

    public TaskBusiness()
    {
        // Keeps the maximum turn per chapter: rows in chapter 1 with turns 1, 3 and 2 leave
        // ChapterTurnInfo[1] = 3, whatever their order in the table.
        var allTasks = ViSealedXMLHashDB<TaskTableData, TaskTableDataCollect>.Datas;
        for (int i = 0; i < allTasks.Count; i++)
        {
            if (!ChapterTurnInfo.ContainsKey(allTasks[i].ChapterSquenceID) || ChapterTurnInfo[allTasks[i].ChapterSquenceID] < allTasks[i].TurnSquenceID)
            {
                ChapterTurnInfo[allTasks[i].ChapterSquenceID] = allTasks[i].TurnSquenceID;
            }
        }
        // Subscribing here means every finish update goes to _OnFinishTaskCallBack until Clear
        // ends the callback.
        Player.LocalPlayer.Property.FinishTask.CallbackList.Attach(_finishTaskCallBack , _OnFinishTaskCallBack);
    }

    public void Clear()
    {
        _finishTaskCallBack.End();
    }

    /// <summary>
    /// Does nothing unless a task was started through DoTask and the player property now marks that
    /// task as finished.
    /// </summary>
    private void _OnFinishTaskCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {        
        if (curTaskId != 0 && LocalPlayerControler.Instance.HaveFinishTaskProperty(curTaskId))
        {
            UIDataMgr.Ins.OpenFunctionData.AddShowFunction(curTaskId);

            // The popup is registered only if the show list is non-empty after the add.
            if (UIDataMgr.Ins.OpenFunctionData.ShowFunctionList.Count != 0)
            {
                PopupShowManager.Instance.Register(WndModuleDefine.WNDMODULE.WND_OpenFunction);
            }
            // Resetting to zero stops later finish notifications from queuing the same task's
            // popup again.
            curTaskId = 0;
        }
    }

    /// <summary>
    /// Linear scan of the task table that returns the first row whose ID matches, or null when none
    /// does.
    /// </summary>
    public TaskTableData GetTask(int taskID)
    {
        var allTasks = ViSealedXMLHashDB<TaskTableData, TaskTableDataCollect>.Datas;
        for (int i = 0; i < allTasks.Count; i++)
        {
            if (allTasks[i].ID == taskID) return allTasks[i];
        }

        return null;
    }

    /// <summary>
    /// Builds one entry per player task: the key gives the table ID and the value gives the current
    /// progress count.
    /// </summary>
    public List<TaskDataStruct> GetCurrentTask()
    {
        TaskTableData task = null;
        List<TaskDataStruct> lstTask = new List<TaskDataStruct>(Player.LocalPlayer.Property.TaskList.Array.Count);
        foreach (var p in Player.LocalPlayer.Property.TaskList.Array)
        {
            task = GetTask(p.Key.Value);
            // Player tasks whose ID has no row in the table are dropped, so the list can be
            // shorter than TaskList.
            if (task == null) continue;
            
            lstTask.Add(new TaskDataStruct() 
            { 
                TableData = task ,
                CurrentCount = p.Value.Property.Value.Value
            }
            );
        }

        lstTask.Sort(SortList);

        return lstTask;
    }

    
    /// <summary>
    /// Orders by TableData.Type ascending, then by ID descending within a type. Type 1 against type
    /// 2 gives -1, so type 1 comes first. For two type-1 tasks with IDs 5 and 7, the call with
    /// right = 5 and left = 7 returns 7 - 5 = 2, so ID 7 is placed before ID 5.
    /// </summary>
    private int SortList(TaskDataStruct right, TaskDataStruct left)
    {
        if (right.TableData.Type != left.TableData.Type)
        {
            return (right.TableData.Type - left.TableData.Type);
        }
        return (left.TableData.ID - right.TableData.ID);
    }


    /// <summary>
    /// 做委托
    /// </summary>
    /// <param name="ts"></param>
    public void DoTask(TaskDataStruct ts)
    {
        // State goes onto the TaskBusinessData held by UIDataMgr, and the task ID onto this
        // instance, before any window is opened. This happens even for condition types with no
        // case below and for the early return in the skill case.
        UIDataMgr.Ins.TaskBusinessData.IsDoingTask = true;
        UIDataMgr.Ins.TaskBusinessData.CurrentTask = ts.TableData;

        curTaskId = ts.TableData.ID;

        // The Condition text is mapped to a TaskConditionType, and that type picks the UI route.
        // Param1 and Param2 carry case-specific values such as a trigger, hero, skill or
        // equipment-part ID.
        switch (TypeNameControl.Instance.GetCondtionType(UIDataMgr.Ins.TaskBusinessData.CurrentTask.Condition)) 
        {
            case TaskConditionType.CONDITION_TALK:
                TriggerBack(ts.TableData.Param1);
                break;
            case TaskConditionType.CONDITION_BATTLE:
                // A Param1 of "0" (surrounding spaces ignored) means a direct battle using the ID
                // in Param2. Any other value is treated as a guide trigger ID.
                if (ts.TableData.Param1.Trim() == "0")
                {
                    DoBattle(Convert.ToUInt32(ts.TableData.Param2));
                }
                else
                {
                    TriggerBack(ts.TableData.Param1);
                }
                break;
            case TaskConditionType.CONDITION_HERO:
                if(!string.IsNullOrEmpty(ts.TableData.UI ))
                   AllWndInstance.Instance.MainWndInstance.SwitchToChild(cWndManager.Instance.GetWndEnumByName(ts.TableData.UI));
                break;
            case TaskConditionType.CONDITION_HERO_STAR:
                // Each hero case opens the hero screen, selects the hero whose ID is in Param1,
                // and then presses the matching action button. This order is needed because the
                // later calls act on the hero windows opened first.
                AllWndInstance.Instance.MainWndInstance.Comp._HeroBtnOnClick(null);
                AllWndInstance.Instance.ReHeroListIns.Comp.OnClickHeroItem(Convert.ToInt32(ts.TableData.Param1));
                AllWndInstance.Instance.ReHeroMainIns.Comp.ClickShengXing();
                break;
            case TaskConditionType.CONDITION_HERO_BREAK:
                AllWndInstance.Instance.MainWndInstance.Comp._HeroBtnOnClick(null);
                AllWndInstance.Instance.ReHeroListIns.Comp.OnClickHeroItem(Convert.ToInt32(ts.TableData.Param1));
                AllWndInstance.Instance.ReHeroMainIns.Comp.ClickTuPo();
                break;
            case TaskConditionType.CONDITION_HERO_LEVEL:
                AllWndInstance.Instance.MainWndInstance.Comp._HeroBtnOnClick(null);
                AllWndInstance.Instance.ReHeroListIns.Comp.OnClickHeroItem(Convert.ToInt32(ts.TableData.Param1));
                AllWndInstance.Instance.ReHeroMainIns.Comp.ClickShengJi();
                break;
            case TaskConditionType.CONDITION_GOD_LEVEL:
            case TaskConditionType.CONDITION_HERO_BREAK_NUM:
            case TaskConditionType.CONDITION_HERO_STAR_NUM:
            case TaskConditionType.CONDITION_HERO_LEVEL_NUM:
            case TaskConditionType.CONDITION_SKILL_LEVEL_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._HeroBtnOnClick(null);
                break;
            case TaskConditionType.CONDITION_SKILL_LEVEL:
                AllWndInstance.Instance.MainWndInstance.Comp._HeroBtnOnClick(null);
                
                // Param1 holds a skill ID. The hero to select is taken from that skill's row
                // instead of from Param1.
                var skillData= ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas.Find(obj => obj.ID == Convert.ToInt32(ts.TableData.Param1));
                if (skillData == null)
                {
                    HayUtil.Debug.LogWarning("张工，任务ID为：" + ts.TableData.ID + "的数据Param1配置的技能ID错误！");
                    // Returns after the hero screen is already open, so the player is left on that
                    // screen with no hero selected.
                    return;
                }

                AllWndInstance.Instance.ReHeroListIns.Comp.OnClickHeroItem(skillData.HeroID);
                AllWndInstance.Instance.ReHeroMainIns.Comp.ClickJiNeng();
                break;
            case TaskConditionType.CONDITION_TREASURE:
                AllWndInstance.Instance.MainWndInstance.Comp.TaskScript._TreasureBtnOnClick(null);
                break;
            case TaskConditionType.CONDITION_ARENA_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._ActivityBtnOnClick(null);
                AllWndInstance.Instance.ActivityNew.Comp.OnClickTab2(null);
                AllWndInstance.Instance.ActivityNew.Comp.OpenWuDaoHui();
                break;
            case TaskConditionType.CONDITION_TOWER_FLOOR:
            case TaskConditionType.CONDITION_TOWER_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._ActivityBtnOnClick(null);
                AllWndInstance.Instance.ActivityNew.Comp.OpenJiuTianTi();
                break;
            case TaskConditionType.CONDITION_DALUO_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._ActivityBtnOnClick(null);
                AllWndInstance.Instance.ActivityNew.Comp.OpenDaLuoJinChi();
                break;
            case TaskConditionType.CONDITION_LEIYU_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._ActivityBtnOnClick(null);
                AllWndInstance.Instance.ActivityNew.Comp.OpenLeiYu();
                break;
            case TaskConditionType.CONDITION_BAILONG_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._ActivityBtnOnClick(null);
                AllWndInstance.Instance.ActivityNew.Comp.OpenBaiLongDian();
                break;
            case TaskConditionType.CONDITION_LINGSHOU_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._ActivityBtnOnClick(null);
                AllWndInstance.Instance.ActivityNew.Comp.OpenLingShouGu();
                break;
            case TaskConditionType.CONDITION_LIESHOU_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._ActivityBtnOnClick(null);
                AllWndInstance.Instance.ActivityNew.Comp.OpenHunter();
                break;
            case TaskConditionType.CONDITION_EQUIP_STRENGTH:
                AllWndInstance.Instance.MainWndInstance.Comp._BloodBtnOnClick(null);
                break;
            case TaskConditionType.CONDITION_EXPEDITION:
                AllWndInstance.Instance.MainWndInstance.Comp._ActivityBtnOnClick(null);
                AllWndInstance.Instance.ActivityNew.Comp.OnClickTab2(null);
                AllWndInstance.Instance.ActivityNew.Comp.OpenLingluJiZhani();

                break;
            case TaskConditionType.CONDITION_EQUIP_STAR:
                AllWndInstance.Instance.MainWndInstance.Comp._BloodBtnOnClick(null);
                // Param1 is lowered by one before it is passed on, so a Param1 of "3" selects part
                // 2.
                AllWndInstance.Instance.MasterWndInstance.Comp.equip.SetByEquipUpTypeAndEquipPartType(2, Convert.ToInt32(ts.TableData.Param1)-1);
                break;
            case TaskConditionType.CONDITION_EQUIP_UPGRADE:
                AllWndInstance.Instance.MainWndInstance.Comp._BloodBtnOnClick(null);
                AllWndInstance.Instance.MasterWndInstance.Comp.equip.SetByEquipUpTypeAndEquipPartType(0, Convert.ToInt32(ts.TableData.Param1) - 1);
                break;
            case TaskConditionType.CONDITION_LINGQI_LEVEL:
                UIDataMgr.Ins.MasterTreasureModel.OpenTreasure(Convert.ToInt32(ts.TableData.Param1), null);
                break;
            case TaskConditionType.CONDITION_BEAST_LEVEL:
                AllWndInstance.Instance.MainWndInstance.Comp._LingShouBtnOnClick(null);
                AllWndInstance.Instance.BeastController.UILogic.SelectBeast(Convert.ToInt32(ts.TableData.Param1));
                break;
            case TaskConditionType.CONDITION_LOOK:
                // This condition is completed at once by telling the server, without opening any
                // window.
                PlayerClientCellInvoker.FinishLookTask(Player.LocalPlayer, ts.TableData.ID);
                break;
            case TaskConditionType.CONDITION_SKYMONSTER_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._SkyMonsterBtnOnClick(null);
                break;
            case TaskConditionType.CONDITION_SHENSHI_LEVEL_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._BloodBtnOnClick(null);
                AllWndInstance.Instance.MasterWndInstance.Comp.SetMasterType(MasterType.Type_Tone.GetHashCode());
                break;
            case TaskConditionType.CONDITION_TEAM_LEVEL:
                AllWndInstance.Instance.MainWndInstance.Comp._TasksBtnOnClick(null);
                break;
            case TaskConditionType.CONDITION_ZHUJI_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp._HeroBtnOnClick(null);
                break;
            case TaskConditionType.CONDITION_ITEM_CONSUME_NUM:
                AllWndInstance.Instance.MainWndInstance.Comp.OpenUIBag();
                break;
            case TaskConditionType.CONDITION_FINISH_DOWNLOAD:
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UIExpansionPackWnd);
                break;
        }
    }

    /// <summary>
    /// Starts the way-guide and registers a task trigger for the same numeric ID parsed from the
    /// string.
    /// </summary>
    private void TriggerBack(string TriggerID)
    {
        // The guide starts and the trigger is added only when TriggerID is non-empty.
        if (TriggerID != string.Empty)
        {
            WayGuideManangerN.Instance.Start(Convert.ToInt32(TriggerID));
            TriggerMnanager.Instance.AddTaskTrigger(Convert.ToInt32(TriggerID));
        }
    }

    /// <summary>
    /// 获取总次数
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public string GetTotalNumber(TaskTableData data)
    {
        return data.Param3;
    }

    /// <summary>
    /// 执行对话
    /// </summary>
    public void DoTalk(string talkID)
    {
        // Loads a movie controller by the given ID.
        MovieControllerModule.LoadMovieController(talkID);
    }

    /// <summary>
    ///执行战斗
    ///<param name="taskID">战斗ID</param>
    /// </summary>
    public void DoBattle(uint taskID)
    { 
        //如果是新手引导death1
        if (GetCurrentTask()[0].TableData.ID == 100040)
        {
            // The hero list and the battle value used here are fixed in code.
            List<int> heroids = new List<int>() { 1001 };
            LocalPlayerControler.Instance.StartBattleWithoutFormation(heroids, 10103);
            return;
        }

        // The main window opens the task UI first, so TaskWndInstance is available before
        // OpenInTheTask is called on it.
        AllWndInstance.Instance.MainWndInstance.Comp.OpenUITask();
        AllWndInstance.Instance.TaskWndInstance.Comp.OpenInTheTask((int)taskID, false);
    }
}

/// <summary>
/// 委托数据结构体
/// </summary>
public class TaskDataStruct
{
    private TaskTableData m_TableData;
    public TaskTableData TableData 
    {
        get { return m_TableData; }
        set { m_TableData = value; }
    }

    /// <summary>
    /// Progress copied from the player's task list at the time GetCurrentTask runs; later progress
    /// changes do not update it.
    /// </summary>
    private int m_CurrentCount;
    public int CurrentCount 
    {
        get { return m_CurrentCount; }
        set { m_CurrentCount = value; }
    }

    
}
