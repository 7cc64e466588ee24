/*
 * Queues popup windows and opens them one at a time in a fixed priority order. Register gives each
 * supported window type a sort index, ignores unsupported types, keeps at most one queued entry
 * for the level-up and open-function windows, and re-sorts the queue in ascending order. Show,
 * which Finish also reaches, hides the main window's task panel, opens the window of the front
 * entry and removes that entry. When the queue is empty, Show brings the task panel back and
 * clears the working flag. Each Show call handles at most one entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 弹窗管理器，注意排序
/// </summary>
public class PopupShowManager  {

    static PopupShowManager m_Instance;
    List<PopupShowDataStruc> wndList = new List<PopupShowDataStruc>();
    /// <summary>
    /// m_wndModule and m_sortIndex are scratch fields that each Register call overwrites.
    /// </summary>
    PopupShowDataStruc m_wndModule;
    int m_sortIndex = -1;

    /// <summary>
    /// Set true once Show gets past its early checks and opens an entry. Set false when Show finds
    /// the queue empty or before it tries a new entry. It also picks the delay used to bring back
    /// the task panel.
    /// </summary>
    bool m_IsWorking;
    /// <summary>
    /// 弹窗管理器
    /// </summary>
    public static PopupShowManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new PopupShowManager();
                
            }
            return m_Instance;
        }

    }
    /// <summary>
    /// 弹窗管理器工作状态
    /// </summary>
    public bool IsWorking {
        get { return m_IsWorking; }
    }
    /// <summary>
    /// 注册一个窗口类型
    /// </summary>
    /// <param name="wndModule">具体的窗口类型</param>
    /// <param name="goData">具体的列表类型  注意数据放置顺序</param>
    public void Register(WndModuleDefine.WNDMODULE wndModule, params object[] goData)
    {
        m_sortIndex = GetSrotIndex(wndModule);

        // Types without a sort index get -1 and are never queued.
        if (m_sortIndex == -1)
            return;

        // Only these two types are kept to one entry; every other type can be queued several
        // times.
        if (wndModule == WndModuleDefine.WNDMODULE.WND_PlayerLevelUp || wndModule == WndModuleDefine.WNDMODULE.WND_OpenFunction ) {
            m_wndModule = wndList.Find(a => a.WndModule == wndModule);
            if (m_wndModule != null)
                return;
        }

        // The argument array is stored as given. A TaskReward entry needs at least three items:
        // two values that are turned into strings, then a RewardProperty at index 2.
        wndList.Add(new PopupShowDataStruc() { WndModule = wndModule, Data = goData, SortID = m_sortIndex });

        // List.Sort is not stable, so two entries with the same SortID, such as repeats of one
        // type, may change their relative order.
        wndList.Sort(SortListByType);
    }

    /// <summary>
    /// 启动管理器
    /// </summary>
    /// <param name="waitTime">自动等待弹窗时间</param>
    public void Finish(float waitTime = 0)
    {
        Show();
    }
    /// <summary>
    /// 按照顺序显示
    /// </summary>
    public void Show()
    {
        // The task panel is hidden on every call, including calls that find the queue empty.
        if (AllWndInstance.Instance.MainWndInstance.Comp.TaskScript != null) {
            AllWndInstance.Instance.MainWndInstance.Comp.TaskScript.HideForce();
        }
        

        if (wndList.Count == 0)
        {
            if (AllWndInstance.Instance.MainWndInstance.Comp.TaskScript != null) { 
                if (m_IsWorking)
                {
                    // The panel comes back after 0.1 when an entry was just being shown, and after
                    // 0.5 otherwise.
                    AllWndInstance.Instance.MainWndInstance.Comp.TaskScript.ShowForce(0.1f);
                }
                else
                {
                    AllWndInstance.Instance.MainWndInstance.Comp.TaskScript.ShowForce(0.5f);
                }
            }
            m_IsWorking = false;
            return;
        }
        m_IsWorking = false;
        // An open SaoDang window is closed through its back-button handler before any popup is
        // shown.
        if (AllWndInstance.Instance.SaoDangWndInstance.IsOpen())
        {
            AllWndInstance.Instance.SaoDangWndInstance.Comp._BackBtnOnClick(null);
        }
        if (m_IsWorking)
            return;

        // While the task reward window is open, Show returns with the entry still queued, so a
        // later Show call tries it again.
        if (AllWndInstance.Instance.TaskRewardController.IsOpen())
        {
            return;
        }

        m_IsWorking = true;
        // The front entry has the lowest SortID. For example, with PlayerLevelUp (30) and
        // LoginShow (0) queued, LoginShow opens first.
        switch (wndList[0].WndModule)
        {
            case WndModuleDefine.WNDMODULE.WND_LoginShow:
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LoginShow);
                
                break;
            case WndModuleDefine.WNDMODULE.WND_ShowReward:
               
                break;
            case WndModuleDefine.WNDMODULE.WND_TaskReward:
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TaskReward);
                AllWndInstance.Instance.TaskRewardController.Comp.Init(wndList[0].Data[0].ToString(), wndList[0].Data[1].ToString(), (RewardProperty)wndList[0].Data[2]);
                break;
            case WndModuleDefine.WNDMODULE.WND_PlayerLevelUp:
                AllWndInstance.Instance.PlayerLevelUpWndInstance.ShowWnd();
                break;
            case WndModuleDefine.WNDMODULE.WND_UIFirstCharge:
                cWndManager.Instance.OutCallActiveResidentWnd(wndList[0].WndModule);
                break;
            case WndModuleDefine.WNDMODULE.WND_OpenFunction:
                // An open-function entry with an empty ShowFunctionList is removed without opening
                // a window, yet m_IsWorking stays true.
                if (UIDataMgr.Ins.OpenFunctionData.ShowFunctionList.Count == 0)
                {
                    break;
                }
                else { 
                    cWndManager.Instance.OutCallActiveResidentWnd(wndList[0].WndModule);
                }
                break;
            case WndModuleDefine.WNDMODULE.WND_QuanMinChongCi:
                cWndManager.Instance.OutCallActiveResidentWnd(wndList[0].WndModule);
                break;
            default:
                break;
        }
        // The front entry is removed whichever branch ran, including the default branch.
        wndList.RemoveAt(0);
       
    }

    int SortListByType(PopupShowDataStruc x, PopupShowDataStruc y)
    {
        // SortIDs range from 0 to 60, so the subtraction cannot overflow. A negative result puts x
        // first.
        return x.SortID - y.SortID;
    }

    /// <summary>
    /// 获得具体窗口的排序序号
    /// </summary>
    /// <param name="wndModule">具体窗口类型</param>
    int GetSrotIndex(WndModuleDefine.WNDMODULE wndModule)
    {
        // Lower numbers are shown first. The gaps of 10 make the order plain from the numbers.
        switch (wndModule)
        {
            case WndModuleDefine.WNDMODULE.WND_LoginShow:
                return 0;
            case WndModuleDefine.WNDMODULE.WND_ShowReward:
                return 10;
            case WndModuleDefine.WNDMODULE.WND_TaskReward:
                return 20;
            case WndModuleDefine.WNDMODULE.WND_PlayerLevelUp:
                return 30;
            case WndModuleDefine.WNDMODULE.WND_UIFirstCharge:
                return 40;
            case WndModuleDefine.WNDMODULE.WND_QuanMinChongCi:
                return 50;
            case WndModuleDefine.WNDMODULE.WND_OpenFunction:
                return 60;
            default:
                return -1;
        }
    }

    //获得当前队列数量
    public int GetCurrentPopupCount()
    {
        return wndList.Count;
    }
}
/// <summary>
/// Holds one queued popup: its window type, its sort index and the argument array passed to
/// Register.
/// </summary>
class PopupShowDataStruc
{
    int m_SortID;
    object[] m_Data;
    WndModuleDefine.WNDMODULE m_WndModule;

    /// <summary>
    /// 排序ID
    /// </summary>
    public int SortID
    {
        get { return m_SortID; }
        set { m_SortID = value; }
    }
    /// <summary>
    /// 数据列表
    /// </summary>
    public object[] Data
    {
        get { return m_Data; }
        set { m_Data = value; }
    }
    /// <summary>
    /// 弹窗类型
    /// </summary>
    public WndModuleDefine.WNDMODULE WndModule
    {
        get { return m_WndModule; }
        set { m_WndModule = value; }
    }
}
