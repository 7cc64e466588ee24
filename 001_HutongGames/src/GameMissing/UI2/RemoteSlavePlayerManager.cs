using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主城里其他玩家的镜像(远程从属角色): 同屏显示的人数上限, 和被丢弃待清理的角色
/// </summary>
public static class RemoteSlavePlayerManager
{
    /// <summary>
    /// 同屏显示的其他玩家数; 0即只显示自己
    /// </summary>
    public static int MaxRemoteSlaveCount = GetMaxRemoteSlaveCountByCurrentRenderLevel();

    static readonly List<GameObject> mDiscardCharacterControllers = new List<GameObject>();

    /// <summary>
    /// 按当前画质定的同屏人数: 低端5 中端10 高端15
    /// </summary>
    public static int GetMaxRemoteSlaveCountByCurrentRenderLevel()
    {
        switch (RenderQualityManager.Level)
        {
            case RenderQualityManager.RenderLevel.HIGHEDN:
                return 15;
            case RenderQualityManager.RenderLevel.MIDDLEEND:
                return 10;
            default:
                return 5;
        }
    }

    /// <summary>
    /// 销毁所有已丢弃的镜像角色(内存告警时)
    /// </summary>
    public static void CleanAllDiscardCharacterController()
    {
        for (int i = 0; i < mDiscardCharacterControllers.Count; i++)
        {
            if (null != mDiscardCharacterControllers[i])
            {
                Object.Destroy(mDiscardCharacterControllers[i]);
            }
        }
        mDiscardCharacterControllers.Clear();
    }

    /// <summary>
    /// 进入主城: 按当前画质重定同屏人数(画质可能在主城外被改过)
    /// </summary>
    public static void EnterMainCity()
    {
        MaxRemoteSlaveCount = GetMaxRemoteSlaveCountByCurrentRenderLevel();
    }

    /// <summary>
    /// 离开主城: 主城外不显示其他玩家, 丢弃的镜像角色一并销毁
    /// </summary>
    public static void ExitMainCity()
    {
        CleanAllDiscardCharacterController();
    }
}
