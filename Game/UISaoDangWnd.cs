/*
 * Window controller for the SaoDang screen. It reuses or attaches a UISaoDangComponent on the
 * "Anchors" child, registers it as a sub-panel, and passes reward lists and SaoDang info on to it.
 * SetItemToSaoDang works out the count to send and routes it through the global
 * SaoDangWndInstance, not through this object's _comp.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 扫荡界面管理器
/// </summary>
public class UISaoDangWnd : ViewController
{
    // 扫荡组件
    private UISaoDangComponent _comp = null;

    // 扫荡界面构造器
    public UISaoDangWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) 
        : base(model, wndName, prefabName)
    {

    }

    // 扫荡组件
    public UISaoDangComponent Comp
    {
        get { return _comp; }
    }

    // 打开界面
    public override void Open()
    {
        base.Open();
    }

    // 添加组件
    public override void AddReference()
    {
        // An existing UISaoDangComponent on "Anchors" is reused, and one is added only when none
        // exists, so AddReference works with prefabs that have or lack it.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISaoDangComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISaoDangComponent>();
        }

        // Until this registration runs, _comp stays null and SetData and SetSaoDangInfo silently
        // do nothing.
        AddSubPanel(_comp);
    }

    // 扫荡结束后，设置奖励列表数据
    public void SetData(List<RewardProperty> ClearSpaceResultList)
    {
        if (_comp != null)
        {
            _comp.SetData(ClearSpaceResultList);
        }
    }

    // 扫荡按钮点击后，设置扫荡信息（扫荡喇叭中要显示的必要信息）
    public void SetSaoDangInfo(int chapterId, int missionId, int challengeNum)
    {
        if (_comp != null)
        {
            _comp.SetSaoDangInfo(chapterId, missionId, challengeNum);
        }
    }

    /// <summary>
    /// 设置扫荡需要的数据
    /// </summary>
    public void SetItemToSaoDang(int chapterId, int challengeTimes, uint missionId)
    {
        //与副本中可挑战次数不同
        if (challengeTimes != 0)
        {
            //扫荡数量
            int tempLeftTime = 0;
            //服务器关卡在通过次数
            MissionProperty tempMissionPro;
            // With no recorded MissionProperty, tempLeftTime stays 0 and the full challengeTimes
            // is sent. Example: challengeTimes 5 with Count 2 sends 3.
            if (LocalPlayerControler.Instance.TryGetMissionProperty((int)missionId, out tempMissionPro))
            {
                tempLeftTime = tempMissionPro.Count; ;
            }

            //扫荡数量
            int tempCount = challengeTimes - tempLeftTime;
            AllWndInstance.Instance.SaoDangWndInstance.SetSaoDangInfo(chapterId, (int)missionId, tempCount);
        }
        else
        {
            // A challengeTimes of 0 skips the lookup and sends a fixed 999.
            AllWndInstance.Instance.SaoDangWndInstance.SetSaoDangInfo(chapterId, (int)missionId, 999);
        }
    }
}
