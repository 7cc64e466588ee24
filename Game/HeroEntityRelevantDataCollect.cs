/*
 * Collects, per hero template, the skill and buff controllers and effect assets that template
 * needs and that exist as local resources, and locks them in the asset pool on demand.
 * BuildEntityRelevantAsset clears earlier results, reads the template's description and passes
 * each valid entry to AddAsset. AddAsset keeps a type-to-name dictionary to drop duplicates and a
 * flat list for iteration. Assets are then locked all at once, locked one by one through
 * EntityRelevantAssetReadyEvent, or handed out by GetBackendLoadAssets while still unlocked, small
 * enough and of a background-load type. Clean, used by release and Reset, unlocks everything
 * before returning units to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroEntityRelevantDataCollect : iSimpleManagedObjectInterface
{
    /// <summary>
    /// Set-like lookup built from BackendLoadTypes on the first IsBackendLoadType call; each key
    /// maps to itself.
    /// </summary>
    private static Dictionary<ResType, ResType> BackendLoadTypeDict = null;
    public static readonly ResType[] BackendLoadTypes = 
    {
        ResType.T_Inner_SkillPrimaryController, 
        ResType.T_Inner_BuffController, 
        ResType.T_SkillEffect,
        ResType.T_Skill_AttackObject,
    };

    /// <summary>
    /// Negative until BackendLoadMaxSize first computes it; a computed limit of zero or less is
    /// recomputed on every read.
    /// </summary>
    private static float mBackendLoadMaxSize = -1.0f;

    /// <summary>
    /// Zero makes BuildEntityRelevantAsset return before Clean, so assets from an earlier build
    /// stay in place.
    /// </summary>
    public uint EntityTemplate;
    public float EnterBattleTimeMark = float.MinValue;

    /// <summary>
    /// Type-to-asset-name index used to keep one unit per name within a type; it holds the same
    /// units as EntityRelevantAssetList, and AddAsset and Clean update both together.
    /// </summary>
    private Dictionary<ResType, Dictionary<string, HeroEntityRelevantDataUnit>> EntityRelevantAssetDict =
            new Dictionary<ResType, Dictionary<string, HeroEntityRelevantDataUnit>>();

    private List<HeroEntityRelevantDataUnit> EntityRelevantAssetList = new List<HeroEntityRelevantDataUnit>();

    public void BuildEntityRelevantAsset(bool _lockAsset)
    {
        if (EntityTemplate == 0)
        {
            return;
        }

        // Clearing happens before the description lookup, so a template without a description ends
        // with an empty collection and everything unlocked.
        Clean();
        string sn = string.Empty;
        EntityRelevantAssetDesc e1 = EntityRelevantAssetDescSerialization.GetDesc((int)EntityTemplate);
        if (e1 == null)
        {
            return;
        }

        // Skills
        if (e1.Skills != null && e1.Skills.Length > 0)
        {
            for (int i = 0; i < e1.Skills.Length; ++i)
            {
                AssetIDDesc ct = e1.Skills[i];
                // Controllers are added only for IDs the skill context accepts and whose main
                // controller name passes the local resource check; their size is recorded as 0, so
                // the size limit in GetBackendLoadAssets never excludes them unless that limit is
                // negative.
                if (SkillControllerContextManager.Valid(ct.ID))
                {
                    sn = SkillControllerContextManager.GetSkillMainControllerName(ct.ID);
                    if (string.IsNullOrEmpty(sn))
                    {
                        continue;
                    }
                    else if (!LocalValidResourceDescSerialization.VerifyLocalRes(sn, ResType.T_Inner_SkillPrimaryController))
                    {
                        continue;
                    }

                    AddAsset(ResType.T_Inner_SkillPrimaryController, sn, 0.0f);
                }
            }
        }

        // Buffs
        if (e1.Buffs != null && e1.Buffs.Length > 0)
        {
            for (int i = 0; i < e1.Buffs.Length; ++i)
            {
                AssetIDDesc ct = e1.Buffs[i];
                if (BuffControllerContextManager.Instance.Valid(ct.ID))
                {
                    sn = BuffControllerContextManager.Instance.GetBuffMainControllerName(ct.ID);
                    if (string.IsNullOrEmpty(sn))
                    {
                        continue;
                    }
                    else if (!LocalValidResourceDescSerialization.VerifyLocalRes(sn, ResType.T_Inner_BuffController))
                    {
                        continue;
                    }
                    AddAsset(ResType.T_Inner_BuffController, sn, 0.0f);
                }
            }
        }

        // Skill Normal Effects
        if (e1.SkillNormalEffects != null && e1.SkillNormalEffects.Length > 0)
        {
            for (int i = 0; i < e1.SkillNormalEffects.Length; ++i)
            {
                AssetResDesc e2 = e1.SkillNormalEffects[i];
                sn = e2.AssetName;
                if (string.IsNullOrEmpty(sn))
                {
                    continue;
                }
                else if (!LocalValidResourceDescSerialization.VerifyLocalRes(sn, ResType.T_SkillEffect))
                {
                    continue;
                }
                AddAsset(ResType.T_SkillEffect, sn, e2.AssetSize);
            }
        }

        // Attack Objects
        if (e1.AttackEffects != null && e1.AttackEffects.Length > 0)
        {
            for (int i = 0; i < e1.AttackEffects.Length; ++i)
            {
                AssetResDesc e2 = e1.AttackEffects[i];
                sn = e2.AssetName;
                if (string.IsNullOrEmpty(sn))
                {
                    continue;
                }
                else if (!LocalValidResourceDescSerialization.VerifyLocalRes(sn, ResType.T_Skill_AttackObject))
                {
                    continue;
                }
                AddAsset(ResType.T_Skill_AttackObject, sn, e2.AssetSize);
            }
        }

        // Entity Effects
        if (e1.EntityEffects != null && e1.EntityEffects.Length > 0)
        {
            for (int i = 0; i < e1.EntityEffects.Length; ++i)
            {
                // Entity effects, like the buff normal effects below, are filed under
                // T_SkillEffect, so a name already collected as a skill normal effect is not added
                // again and keeps its first size.
                AssetResDesc e2 = e1.EntityEffects[i];
                sn = e2.AssetName;
                if (string.IsNullOrEmpty(sn))
                {
                    continue;
                }
                else if (!LocalValidResourceDescSerialization.VerifyLocalRes(sn, ResType.T_SkillEffect))
                {
                    continue;
                }
                AddAsset(ResType.T_SkillEffect, sn, e2.AssetSize);
            }
        }

        // Buff Nomal Effects
        if (e1.BuffNormalEffects != null && e1.BuffNormalEffects.Length > 0)
        {
            for (int i = 0; i < e1.BuffNormalEffects.Length; ++i)
            {
                AssetResDesc e2 = e1.BuffNormalEffects[i];
                sn = e2.AssetName;
                if (string.IsNullOrEmpty(sn))
                {
                    continue;
                }
                else if (!LocalValidResourceDescSerialization.VerifyLocalRes(sn, ResType.T_SkillEffect))
                {
                    continue;
                }
                AddAsset(ResType.T_SkillEffect, sn, e2.AssetSize);
            }
        }

        // Without locking, units stay unlocked until EntityRelevantAssetReadyEvent or
        // MarkEntityRelevantAssets locks them.
        if (_lockAsset)
        {
            MarkEntityRelevantAssets();
        }
    }

    public void ReleaseEntityRelevantAsset()
    {
        Clean();
    }

    public void MarkEntityRelevantAssets()
    {
        LockAssets();
    }

    /// <summary>
    /// Locks the single unit matching type and name when that asset becomes ready; unknown types,
    /// empty names, names never collected and units already locked are ignored.
    /// </summary>
    public void EntityRelevantAssetReadyEvent(ResType _assetType, string _assetName)
    {
        if (_assetType == ResType.T_UnkownType)
        {
            return;
        }

        if (string.IsNullOrEmpty(_assetName))
        {
            return;
        }

        if (EntityRelevantAssetList.Count == 0)
        {
            return;
        }

        Dictionary<string, HeroEntityRelevantDataUnit> c1 = null;
        if (EntityRelevantAssetDict.TryGetValue(_assetType, out c1) && c1 != null)
        {
            HeroEntityRelevantDataUnit r1 = null;
            if (c1.TryGetValue(_assetName, out r1))
            {
                if (r1 == null)
                {
                    return;
                }

                if (r1.AssetPoolLocked)
                {
                    return;
                }

                r1.Lock();
            }
        }
    }

    /// <summary>
    /// Returns null rather than an empty list when nothing qualifies. For example, with a limit of
    /// 1.0 an unlocked T_SkillEffect of size 0.5 is returned, while one of size 1.5, or any locked
    /// unit, is left out.
    /// </summary>
    public List<HeroEntityRelevantDataUnit> GetBackendLoadAssets()
    {
        if (EntityRelevantAssetList.Count == 0)
        {
            return null;
        }

        List<HeroEntityRelevantDataUnit> _listBackendLoad = null;

        for (int i = 0; i < EntityRelevantAssetList.Count; ++i)
        {
            HeroEntityRelevantDataUnit r1 = EntityRelevantAssetList[i];
            if (r1.AssetPoolLocked)
            {
                continue;
            }
        
            if (r1.AssetSize > BackendLoadMaxSize)
            {
                continue;
            }

            if (!IsBackendLoadType(r1.AssetType))
            {
                continue;
            }

            // Low-end machines never background load skill main controllers, even though that type
            // is in BackendLoadTypes.
            if (RenderQualityManager.IsLowEndMachine() && r1.AssetType == ResType.T_Inner_SkillPrimaryController)
            {
                continue;
            }

            if (_listBackendLoad == null)
            {
                _listBackendLoad = new List<HeroEntityRelevantDataUnit>();
            }

            _listBackendLoad.Add(r1);
        }

        return _listBackendLoad;
    }

    /// <summary>
    /// Already locked units are skipped, so this loop never locks a unit twice.
    /// </summary>
    private void LockAssets()
    {
        if (EntityRelevantAssetList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < EntityRelevantAssetList.Count; ++i)
        {
            HeroEntityRelevantDataUnit r1 = EntityRelevantAssetList[i];
            if (r1.AssetPoolLocked)
            {
                continue;
            }
            r1.Lock();
        }
    }

    /// <summary>
    /// Only locked units are unlocked, mirroring LockAssets.
    /// </summary>
    private void UnlockAssets()
    {
        if (EntityRelevantAssetList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < EntityRelevantAssetList.Count; ++i)
        {
            HeroEntityRelevantDataUnit r1 = EntityRelevantAssetList[i];
            if (!r1.AssetPoolLocked)
            {
                continue;
            }
            r1.Unlock();
        }
    }

    /// <summary>
    /// Unlocks before discarding so units go back to the pool unlocked; after this, units from an
    /// earlier GetBackendLoadAssets list have already been passed to Discard.
    /// </summary>
    private void Clean()
    {
        UnlockAssets();
        if (EntityRelevantAssetDict.Count > 0)
        {
            EntityRelevantAssetDict.Clear();
        }

        if (EntityRelevantAssetList.Count > 0)
        {
            for (int i = 0; i < EntityRelevantAssetList.Count; ++i)
            {
                HeroEntityRelevantDataUnit r1 = EntityRelevantAssetList[i];
                HeroEntityRelevantDataUnit.Discard(r1);
            }
            EntityRelevantAssetList.Clear();
        }
    }

    /// <summary>
    /// The first add of a name within a type wins: adding the same type and name with size 1.5 and
    /// then 2.0 keeps one unit of size 1.5. The same name under a different type gets its own unit.
    /// </summary>
    private void AddAsset(ResType _resType, string _assetName, float _assetSize)
    {
        if (_resType == ResType.T_UnkownType)
        {
            return;
        }

        if (string.IsNullOrEmpty(_assetName))
        {
            return;
        }

        if (EntityRelevantAssetDict.ContainsKey(_resType))
        {
            Dictionary<string, HeroEntityRelevantDataUnit> c1 = EntityRelevantAssetDict[_resType];
            if (!c1.ContainsKey(_assetName))
            {
                HeroEntityRelevantDataUnit r1 = HeroEntityRelevantDataUnit.GetInstance();
                EntityRelevantAssetList.Add(r1);
                r1.AssetName = _assetName;
                r1.AssetType = _resType;
                r1.AssetSize = _assetSize;
                r1.AssetPoolLocked = false;
                c1.Add(_assetName, r1);
            }
        }
        else
        {
            // The first asset of a new type creates that type's name dictionary; the unit is
            // filled the same way as in the branch above.
            var _parrentDict = new Dictionary<string, HeroEntityRelevantDataUnit>();
            HeroEntityRelevantDataUnit r1 = HeroEntityRelevantDataUnit.GetInstance();
            EntityRelevantAssetList.Add(r1);
            r1.AssetName = _assetName;
            r1.AssetType = _resType;
            r1.AssetSize = _assetSize;
            r1.AssetPoolLocked = false;
            _parrentDict.Add(_assetName, r1);
            EntityRelevantAssetDict.Add(_resType, _parrentDict);
        }
    }

    /// <summary>
    /// Override of the base Reset; clears assets the same way as ReleaseEntityRelevantAsset.
    /// </summary>
    public override void Reset()
    {
        Clean();
    }

    public static bool IsBackendLoadType(ResType _resType)
    {
        if (_resType == ResType.T_UnkownType)
        {
            return false;
        }

        // Filled once from BackendLoadTypes; a duplicate entry in that array would make Add throw.
        if (BackendLoadTypeDict == null)
        {
            BackendLoadTypeDict = new Dictionary<ResType, ResType>();
            foreach (ResType r in BackendLoadTypes)
            {
                BackendLoadTypeDict.Add(r, r);
            }
        }

        return BackendLoadTypeDict.ContainsKey(_resType);
    }

    public static float BackendLoadMaxSize
    {
        get
        {
            // The limit is chosen once from the machine class: the low-end constant on low-end
            // machines, otherwise the general one.
            if (mBackendLoadMaxSize <= 0.0f)
            {
                mBackendLoadMaxSize = RenderQualityManager.IsLowEndMachine()
                        ? ConstValue.HeroDataBackendLoadSizeLimitLoadEndMachine.Value
                        : ConstValue.HeroDataBackendLoadSizeLimit.Value;
            }
            return mBackendLoadMaxSize;
        }
    }

    public static HeroEntityRelevantDataCollect GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<HeroEntityRelevantDataCollect>(16, 16, 0);
    }

    public static void Discard(HeroEntityRelevantDataCollect _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<HeroEntityRelevantDataCollect>(_obj);
    }
}
