/*
 * Tracks other players' mirror units by player ID, fed by add, remove and position or action sync
 * calls, along with a display cap chosen from render quality. Removing a player sends its unit
 * back to the pool and moves its character root object to a discard list without destroying it.
 * Those objects are destroyed only when CleanAllDiscardCharacterController runs, which
 * ExitMainCity calls. The field initializer reads the quality level once, so EnterMainCity reads
 * it again.
 */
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

    /// <summary>
    /// May hold objects already destroyed elsewhere; the clean pass skips them through Unity's null
    /// check.
    /// </summary>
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
                // Any level other than the two named ones gets 5.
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
    static readonly Dictionary<ulong, RemoteSlavePlayerUnit> mRemoteSlaveUnits = new Dictionary<ulong, RemoteSlavePlayerUnit>();

    public static RemoteSlavePlayerUnit GetRemoteSlavePlayerUnit(ulong playerID)
    {
        RemoteSlavePlayerUnit unit;
        return mRemoteSlaveUnits.TryGetValue(playerID, out unit) ? unit : null;
    }

    /// <summary>
    /// 服务器通知同屏出现的玩家: 同一玩家再次通知时刷新原来的镜像
    /// </summary>
    public static void AddRemoteSlave(PlayerSpaceProperty property)
    {
        // A repeat add for a known player reuses its unit, keeping its SlaveID and any bound
        // character, and only overwrites the shown properties. RefreshPlayerName is raised on
        // every add.
        RemoteSlavePlayerUnit unit = GetRemoteSlavePlayerUnit(property.PlayerID);
        if (unit == null)
        {
            unit = RemoteSlavePlayerUnit.GetInstance();
            unit.SlaveID = property.PlayerID;
            mRemoteSlaveUnits[property.PlayerID] = unit;
        }
        unit.PlayerName = property.PlayerName;
        unit.RefreshPlayerName = true;
        unit.PlayerLevel = property.PlayerLevel;
        unit.SlavePosition = MathConvert.Convert(property.Pos);
        unit.SlaveHeroTemplate = property.TemplateID;
        unit.SlaveAction = property.ActionType;
        unit.SlaveMountID = property.Mount;
        unit.SlaveMountStar = property.MountStar;
        unit.GuardianTemplateID = property.TrumpTemplateID;
        unit.PlayerBadgetId = property.EquipedBadget;
    }

    /// <summary>
    /// 玩家离开视野: 镜像回池, 它的角色留待清理
    /// </summary>
    public static void DelRemoteSlave(ulong playerID)
    {
        RemoteSlavePlayerUnit unit = GetRemoteSlavePlayerUnit(playerID);
        if (unit == null)
            return;
        mRemoteSlaveUnits.Remove(playerID);
        // Only the root object is kept for later destruction. The binding is cleared before the
        // unit goes back to the pool, so a reused unit starts with no character.
        if (unit.BindSlaveCharacter != null && unit.BindSlaveCharacter.mCharacterRootGameObjectRef != null)
            mDiscardCharacterControllers.Add(unit.BindSlaveCharacter.mCharacterRootGameObjectRef);
        unit.BindSlaveCharacter = null;
        RemoteSlavePlayerUnit.Discard(unit);
    }

    public static void SyncRemoteSlavePos(ulong playerID, ViVector3 pos)
    {
        // An update for an unknown ID, such as one arriving after DelRemoteSlave, is dropped.
        RemoteSlavePlayerUnit unit = GetRemoteSlavePlayerUnit(playerID);
        if (unit != null)
            unit.SlavePosition = MathConvert.Convert(pos);
    }

    public static void SyncRemoteSlaveAction(ulong playerID, short action)
    {
        RemoteSlavePlayerUnit unit = GetRemoteSlavePlayerUnit(playerID);
        if (unit != null)
            unit.SlaveAction = action;
    }
}
