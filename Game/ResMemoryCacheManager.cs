/*
 * Tracks resources of the configured memory-cache types as they are used, and decides which of
 * them stay pooled. MarkUseEvent registers a locally verified resource and marks it used. Cached
 * then sorts each type's units and marks the leading ones within the per-type limit and idle-time
 * bound as cached. It then locks or unlocks their pools to match. Each resource is held in both a
 * name lookup and an ordered list per type, which AddLocalRes keeps in step.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ResMemoryCacheManager
{
    #region 管理
    /// <summary>
    /// Per type, resource name to unit; used for duplicate checks and lookups by name.
    /// </summary>
    private static Dictionary<ResType, Dictionary<string, ResMemoryCacheUnit>> MemoryCacheUnitDict = new Dictionary<ResType, Dictionary<string, ResMemoryCacheUnit>>();

    /// <summary>
    /// Per type, the same units as an ordered list; Cached sorts it, and cache limits apply by
    /// position in it.
    /// </summary>
    private static Dictionary<ResType, List<ResMemoryCacheUnit>> MemoryCacheUnits = new Dictionary<ResType, List<ResMemoryCacheUnit>>();
    #endregion

    #region 外框

    public static void StartupSystem()
    { }

    /// <summary>
    /// Forgets every tracked unit; pool locks are not touched here.
    /// </summary>
    public static void ReStartupSystem()
    {
        MemoryCacheUnitDict.Clear();

        MemoryCacheUnits.Clear();
    }

    /// <summary>
    /// 标记使用事件，标记某类资源已被使用
    /// </summary>
    public static void MarkUseEvent(ResType _type, string _resName)
    {
        // Empty names, the unknown type and types outside ResourceDefine's memory-cache list are
        // rejected before any state changes.
        if (string.IsNullOrEmpty(_resName))
        {
            return;
        }

        if (_type == ResType.T_UnkownType)
        {
            return;
        }

        if (ResourceDefine.MemoryCacheResTypes == null)
        {
            return;
        }

        if (ResourceDefine.MemoryCacheResTypes.Length == 0)
        {
            return;
        }

        if (!ResourceDefine.VerifyMemoryCacheResType(_type))
        {
            return;
        }

        // Registering first means a resource used for the first time is marked used in the same
        // call.
        AddLocalRes(_type, _resName);

        Dictionary<string, ResMemoryCacheUnit> units = null;

        if (MemoryCacheUnitDict.TryGetValue(_type, out units))
        {
            ResMemoryCacheUnit unit = null;

            if (units.TryGetValue(_resName, out unit))
            {
                unit.MarkUsed();
            }
        }
    }

    /// <summary>
    /// 缓存资源
    /// </summary>
    public static void Cached()
    {
        // Marking picks units by position, so sorting must come first, and locking then follows
        // the marks.
        SortUnits();

        MarkCaches();

        LockPools();
    }
    #endregion

    #region 动态行为管理
    private static void AddLocalRes(ResType _type, string _resName)
    {
        if (string.IsNullOrEmpty(_resName))
        {
            return;
        }

        if (_type == ResType.T_UnkownType)
        {
            return;
        }

        // Only resources that LocalValidResourceDescSerialization accepts for this type are
        // tracked; a name already tracked is ignored.
        if (!LocalValidResourceDescSerialization.VerifyLocalRes(_resName, _type))
        {
            return;
        }

        if (MemoryCacheUnitDict.ContainsKey(_type))
        {
            Dictionary<string, ResMemoryCacheUnit> units = MemoryCacheUnitDict[_type];

            if (units.ContainsKey(_resName))
            {
                return;
            }

            ResMemoryCacheUnit TempUnit = new ResMemoryCacheUnit();

            TempUnit.AssetName = _resName;

            TempUnit.AssetType = _type;

            units.Add(_resName, TempUnit);

            // A type's list is created together with its dictionary, so it exists whenever the
            // dictionary entry does.
            MemoryCacheUnits[_type].Add(TempUnit);
        }
        else
        {
            Dictionary<string, ResMemoryCacheUnit> units = new Dictionary<string, ResMemoryCacheUnit>();

            List<ResMemoryCacheUnit> UnitsByType = new List<ResMemoryCacheUnit>();

            ResMemoryCacheUnit TempUnit = new ResMemoryCacheUnit();

            TempUnit.AssetName = _resName;

            TempUnit.AssetType = _type;

            units.Add(_resName, TempUnit);

            UnitsByType.Add(TempUnit);

            MemoryCacheUnitDict.Add(_type, units);

            MemoryCacheUnits.Add(_type, UnitsByType);
        }
    }

    private static void LockPools()
    {
        if (MemoryCacheUnits.Count == 0)
        {
            return;
        }

        foreach (KeyValuePair<ResType, List<ResMemoryCacheUnit>> keyValue in MemoryCacheUnits)
        {
            List<ResMemoryCacheUnit> UnitsByType = keyValue.Value;

            if (UnitsByType == null)
            {
                continue;
            }

            if (UnitsByType.Count == 0)
            {
                continue;
            }

            for (int i = 0; i < UnitsByType.Count; i ++)
            {
                ResMemoryCacheUnit Temp = UnitsByType[i];

                // Locks follow the marks: marked units get locked and unmarked ones unlocked,
                // while units already in the right state are left alone.
                if (Temp.IsMarkCache)
                {
                    if (!Temp.IsLocked)
                    {
                        Temp.Lock();
                    }
                }
                else
                {
                    if (Temp.IsLocked)
                    {
                        Temp.Unlock();
                    }
                }
            }
        }
    }

    private static void MarkCaches()
    {
        if (MemoryCacheUnits.Count == 0)
        {
            return;
        }

        foreach (KeyValuePair<ResType, List<ResMemoryCacheUnit>> keyValue in MemoryCacheUnits)
        {
            // A type whose limit is zero or less is skipped entirely, so its existing marks stay
            // as they were.
            int MaxCacheLimitation = ResourceDefine.QueryMemoryCacheResTypeMax(keyValue.Key);

            if (MaxCacheLimitation <= 0)
            {
                continue;
            }

            List<ResMemoryCacheUnit> UnitsByType = keyValue.Value;

            if (UnitsByType == null)
            {
                continue;
            }

            if (UnitsByType.Count == 0)
            {
                continue;
            }

            for (int i = 0; i < UnitsByType.Count; i++)
            {
                ResMemoryCacheUnit Temp = UnitsByType[i];

                // Units idle longer than the configured time are uncached wherever they sit; the
                // rest are cached only within the first MaxCacheLimitation positions. Expired
                // units still take up positions, e.g. limit 2 with sorted units A, B, C where B
                // has expired caches only A.
                if (Temp.UnuseTimeLenght > ConstValue.CommonResMemCacheMaxTimeLenght.Value)
                {
                    if (Temp.IsMarkCache)
                    {
                        Temp.MarkUncache();
                    }
                }
                else
                {
                    if (i < MaxCacheLimitation)
                    {
                        if (!Temp.IsMarkCache)
                        {
                            Temp.MarkCache();
                        }
                    }
                    else
                    {
                        if (Temp.IsMarkCache)
                        {
                            Temp.MarkUncache();
                        }
                    }
                }
            }
        }
    }

    private static void SortUnits()
    {
        foreach (KeyValuePair<ResType, List<ResMemoryCacheUnit>> keyValue in MemoryCacheUnits)
        {
            List<ResMemoryCacheUnit> UnitsByType = keyValue.Value;

            if (UnitsByType == null)
            {
                continue;
            }

            if (UnitsByType.Count < 2)
            {
                continue;
            }

            // Types with fewer than two units need no ordering and skip the sort.
            UnitsByType.Sort(ResMemoryCacheUnit.CompareByNewest);
        }
    }
    #endregion
}
