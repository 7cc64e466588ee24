/*
 * Tracks the tutorial step that is running and hands out its nodes. StartGuideStep looks a step up
 * by ID in the GuideSteps table, clears the record of handed-out nodes, opens the guide window and
 * asks GuideComp to trigger a node. GetGuideNode serves nodes either by polling each node's
 * trigger condition or by explicit ID. It records each node it returns, so polling does not give
 * the same node out twice. The public UI fields and delegates hold no logic here; GuideComp
 * assigns them through UIDataMgr.Ins.Guide. CheckWin limits window-driven triggers to a fixed set,
 * and GuideIsOver compares the player's guide ID with the last table entry.
 */
using System;
using System.Collections.Generic;
using HayUtil;
using UnityEngine;

/// <summary>
/// 
/// 
/// 新手引导系统－数据总控
/// 
/// 
/// 
/// </summary>
/// 
public class GuideBusiness
{

    public delegate void DotingDelegate(Opreation Sobject);

    public delegate void WaitTimeDelegate(Opreation Sobject);

    /// <summary>
    /// 当前是否没有新手引导数据
    /// </summary>
    public bool isInGuide
    {
        // Returns true only when no step is current, which includes after a StartGuideStep call
        // whose ID was not found.
        get
        {
            if (GetGuideSetp() == null)
            {
                return true;
            }
            return false;
        }
    }
    public static bool IsHero = false;
    /// <summary>
    /// 是否NPC
    /// </summary>
    public static bool IsNPC = false;

    public string LevelMessageID = string.Empty;

    public int id = 0;

    /// <summary>
    /// 天尊说话剧情FRONTsTORY 的ID开始
    /// </summary>
    public int TalkStarID = 0;

    /// <summary>
    /// 天尊说话剧情FRONTsTORY 的ID结束
    /// </summary>
    public int TalkEndID = 0;

    /// <summary>
    /// 天尊的DIALOG 的ID
    /// </summary>
    public int DialogID = 0;

    public static int HPRestoreAbsValue = 0;
    public UISprite NullBackGround;

    public UISprite FullBackGround;

    public UISprite CircularBackGround;

    public UISprite SquareBackGround;

    /// <summary>
    /// GuideComp's hideforce operation reaches this collider through this field to deactivate its
    /// object.
    /// </summary>
    public BoxCollider ForceBox;

    public GameObject Hand;

    public GameObject TopLeftHand;

    public GameObject TopRightHand;

    public GameObject BottomLeftHand;

    public GameObject BottomRightHand;

    public Transform tfEmpty;

    public Transform tfTemp;

    public UIEventListener.VoidDelegate HandClick;

    /// <summary>
    /// GuideComp points this at its own WaitEvent, which starts a coroutine that runs one operation
    /// after its delay.
    /// </summary>
    public WaitTimeDelegate WaitTimeEvent;

    public UIDialogGuideComp.OnFinishBack DialogFinishBack;

    /// <summary>
    /// 要检测的窗口开启时触发（目前为以下窗口）
    /// WND_ReHeroList,WND_ReHeroMain,WND_ChouKa,WND_Map,WND_Task,WND_FORMATION,
    /// WND_Master,WND_TuPoSuccess,WND_ItemSourceWnd,WND_SaoDang,WND_HeroShow,
    /// WND_ACTIVITYNEW,WND_ARENAMAIN,WND_Beast,WND_Expedition,WND_LadderReady
    /// WND_Ladder,WND_ReLingZang,WND_DALUOJINCHI,WND_MonsterHunt,WND_SelfPlate
    /// WND_RebuyItemWnd,
    /// </summary>
    private List<WndModuleDefine.WNDMODULE> m_WinChcek = new List<WndModuleDefine.WNDMODULE>();

    /// <summary>
    /// IDs of the current step's nodes already returned by GetGuideNode. Polling skips them, and
    /// StartGuideStep empties the list for each new step.
    /// </summary>
    private List<int> m_currentStepFinishNodes = new List<int>();

    /// <summary>
    /// Replaced on every StartGuideStep call that passes the enable check, and set to null when the
    /// ID is not in the table.
    /// </summary>
    private GuideStep CurrentStep;

    private int m_CurrentNode = 0;

    /// <summary>
    /// Returns the live list rather than a copy, so callers share the record that GetGuideNode
    /// reads and writes.
    /// </summary>
    public List<int> CurrentStepFinishNodes
    {
        get
        {
            return m_currentStepFinishNodes;
        }
    }

    public GuideBusiness()
    {
        // Clear makes the list hold exactly these 22 windows; after this only CheckWin reads it.
        m_WinChcek.Clear();
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_ReHeroList);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_ReHeroMain);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_ChouKa);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_Map);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_Task);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_FORMATION);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_Master);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_TuPoSuccess);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_SaoDang);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_HeroShow);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_ARENAMAIN);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_Beast);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_Expedition);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_LadderReady);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_Ladder);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_ReLingZang);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_MonsterHunt);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_SelfPlate);
        m_WinChcek.Add(WndModuleDefine.WNDMODULE.WND_RebuyItemWnd);
    }


    /// <summary>
    /// 开始执行引导
    /// </summary>
    /// <param name="stepid"></param>
    public void StartGuideStep(int stepid)
    {
        // When the guide is disabled nothing changes: the previous step and its finished-node
        // record stay as they were.
        if (!Client.GameStart.EnableNewUserGuide)
            return;
        // Searches the first GuideSteps record. Find returns null when no step has this ID, and
        // that null is kept in CurrentStep.
        CurrentStep = ViSealedXMLDB<GuideSteps>.GetData(0).DataList.Find(a => a.ID == stepid);
        if (CurrentStep == null)
        {
            HayUtil.Debug.LogWarning("没有找到" + stepid + "的新手步骤");
            return;
        }
        // The record is cleared before GuideComp polls, so the new step's first poll may return
        // any of its nodes whose condition holds.
        m_currentStepFinishNodes.Clear();
        // The guide window is made active before its component is reached through AllWndInstance
        // and asked to trigger a node.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Guide);
        AllWndInstance.Instance.GuideControll.GuideComp.TrigerGuideNode();
    }


    //消息通知执行引导
    public void TrigerGuideByInBattle(int stepID)
    {
        // Treats the argument as a whole step ID and restarts from it.
        // GuideComp.TrigerGuideByInBattle instead passes its argument to GetGuideNode as a node ID
        // within the current step.
        StartGuideStep(stepID);
    }

    /// <summary>
    /// 战斗结束后关闭战斗内引导
    /// </summary>
    public void CloseGuideByInBattle()
    {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Guide,true);
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SmallDialogWnd, true);
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DialogGuide, true);
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BattleTalk, true);
    }


    /// <summary>
    /// 添加完成节点
    /// </summary>
    /// <param name="nodeid"></param>
    private void addFinishNode(int nodeid)
    {
        // Keeps the record free of duplicates, so a node fetched twice by explicit ID is stored
        // once.
        if (m_currentStepFinishNodes.IndexOf(nodeid) != -1)
            return;
        m_currentStepFinishNodes.Add(nodeid);
    }


    /// <summary>
    /// 获取当前可操作的节点,传nodeid就是直接返回那个点
    /// </summary>
    /// <returns></returns>
    public GuideNoteData GetGuideNode(int nodeid = -1)
    {
        // With no current step, both modes log and return null.
        if (CurrentStep == null)
        {
            HayUtil.Debug.LogWarning("当前没有新手引导");
            return null;
        }
        // -1 is the polling sentinel, so a node whose ID is -1 can only be reached by polling.
        if (nodeid == -1)
        {
            //轮询
            for (int i = 0; i < CurrentStep.StepData.Count; i++)
            {
                // Nodes are checked in StepData order, and the first unrecorded node whose
                // TriggerCondition holds wins. E.g. with nodes 1, 2 and 3, node 1 recorded, node
                // 2's condition false and node 3's true, node 3 is returned and recorded. Node 2
                // can still come later once its condition holds.
                if (m_currentStepFinishNodes.IndexOf(CurrentStep.StepData[i].ID) != -1)
                    continue;
                if (ConditionFactroy.Ins.EqualsCondtion(CurrentStep.StepData[i].TriggerCondition))
                {
                    addFinishNode(CurrentStep.StepData[i].ID);
                    return CurrentStep.StepData[i];
                }
            }
        }
        else
        {
            //寻找指定节点
            GuideNoteData node = CurrentStep.StepData.Find(a => a.ID == nodeid);
            // An explicit ID skips both the record check and the trigger condition. The node is
            // still recorded, so later polls pass over it.
            if (node == null)
                return null;
            addFinishNode(node.ID);
            return node;
        }
        // Reached when every node is recorded or no remaining node's condition holds.
        return null;
    }

    /// <summary>
    /// 检测窗口是否符合要求
    /// </summary>
    /// <param name="winModule"></param>
    /// <returns></returns>
    public bool CheckWin(WndModuleDefine.WNDMODULE winModule)
    {
        // Tests membership in the list the constructor fixed; GuideComp uses it to ignore other
        // windows.
        if (m_WinChcek.IndexOf(winModule) != -1)
            return true;
        return false;
    }


    public void SetGuideSept(int step)
    {
    }
    /// <summary>
    /// 获取当前新手引导ID
    /// </summary>
    /// <returns></returns>
    public int GetGuideSept()
    {
        GuideStep step = GetGuideSetp();
        if (step == null)
        {
            // -1 stands for no current step.
            return -1;
        }
        return step.ID;
    }

    /// <summary>
    /// 获取当前新手引导段
    /// </summary>
    /// <returns></returns>
    public GuideStep GetGuideSetp()
    {
        return CurrentStep;
    }

    public void FinishSetp(int ID)
    {
    }

    public void CloseNewGuide()
    {
    }

    /// <summary>
    /// 整个游戏的新手引导是否已经结束
    /// </summary>
    /// <returns></returns>
    public bool GuideIsOver()
    {
        GuideTableData data = ViSealedXMLDB<GuideTableData>.GetData(0);

        // The last entry of the first GuideTableData record marks the end. An empty GuideList
        // makes the index -1, and the List indexer throws ArgumentOutOfRangeException.
        int id = data.GuideList[data.GuideList.Count - 1].ID;

        // Only an exact match counts; any other GuideID returns false.
        if (Player.LocalPlayer.Property.GuideID == id)
            return true;

        return false;

    }

    public void OpenJoy()
    {
    }


    public void CloseJoy()
    {
    }
}
