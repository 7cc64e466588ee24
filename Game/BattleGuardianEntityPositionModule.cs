/*
 * Keeps one shared position record per guardian entity id in a static dictionary. A reader binds a
 * record and keeps the reference. Later sync and teleport calls write into that same object, so
 * the reader sees updates without looking the id up again. Writes for an id with no bound record
 * are dropped.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 守护实体跟随主人的位置: 主人每帧同步守护挂点的位置(SyncGuardianEntityPosition), 传送时强制刷新
/// (ForceRefreshGuardianEntityPosition). 守护的表现(GuardianCityModeController)以守护实体ID绑定一个位置单元,
/// 从中读取要跟随的位置; 没有绑定时同步被忽略
/// </summary>
public static class BattleGuardianEntityPositionModule
{
    public class GuardianPositionUnit
    {
        //要跟随到的位置
        public Vector3 TargetPosition;
        //为true时守护应直接放到TargetPosition而不是移过去, 读取者处理后置回false
        public bool ForceRefresh;
    }

    static Dictionary<ulong, GuardianPositionUnit> _units = new Dictionary<ulong, GuardianPositionUnit>(new ULongCompare());

    public static GuardianPositionUnit BindGuardianPositionUnit(ulong guardianEntityID)
    {
        GuardianPositionUnit unit;
        // Binding an id twice returns the existing record, so all readers of one id share it.
        if (!_units.TryGetValue(guardianEntityID, out unit))
        {
            unit = new GuardianPositionUnit();
            _units.Add(guardianEntityID, unit);
        }
        return unit;
    }

    public static void UnbindGuardianPositionUnit(ulong guardianEntityID)
    {
        // Removing an id that is not bound does nothing; a reader still holding the record simply
        // stops getting updates.
        _units.Remove(guardianEntityID);
    }

    public static void SyncGuardianEntityPosition(ulong guardianEntityID, Vector3 position)
    {
        GuardianPositionUnit unit;
        if (_units.TryGetValue(guardianEntityID, out unit))
        {
            unit.TargetPosition = position;
        }
    }

    /// <summary>
    /// Unlike SyncGuardianEntityPosition, this also raises ForceRefresh.
    /// </summary>
    public static void ForceRefreshGuardianEntityPosition(ulong guardianEntityID, Vector3 position)
    {
        GuardianPositionUnit unit;
        if (_units.TryGetValue(guardianEntityID, out unit))
        {
            unit.TargetPosition = position;
            unit.ForceRefresh = true;
        }
    }
}
