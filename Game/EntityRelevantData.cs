/*
 * Serializable descriptors listing the assets that go with a game entity. AssetResDesc carries one
 * asset's size data and preload and delay flags, and its Mark properties turn those flags into a
 * yes-or-no answer that depends on the machine class and on whether the battle space is
 * initializing. EntityRelevantAssetDesc keeps separate effect and sound lists for the entity, its
 * skills and its buffs. Its Ready method combines each kind into one deduplicated runtime array.
 * AttackEffects bypasses that merge and hands back the skill attack list as serialized.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// 标记于角色一起使用到的资源
/// </summary>
[Serializable]
public class AssetResDesc
{
    /// <summary>
    /// Ready uses this as its dictionary key, so effects with the same name in the entity, skill
    /// and buff lists collapse into one merged entry.
    /// </summary>
    public string AssetName;
    public float AssetFactor;
    /// <summary>
    /// Stays 0 unless the data sets it, and Ready's merge keeps the larger of two sizes.
    /// </summary>
    public float AssetSize = 0.0f;
    public int AssetCount;
    /// <summary>
    /// The Mark properties treat any nonzero value as set, but Ready combines these flags with
    /// bitwise AND, so values other than 0 and 1 can cancel out: 1 &amp; 2 gives 0.
    /// </summary>
    public int DisablePreLoad = 0;
    public int DelayLoad = 0;

    /// <summary>
    /// On low-end machines these are the only flags the Mark properties read, and the plain
    /// DisablePreLoad and DelayLoad are ignored there.
    /// </summary>
    public int DisablePreLoadLowEnd = 0;
    public int DelayLoadLowEnd = 0;

    /// <summary>
    /// Low-end machines look only at the low-end flag, while other machines treat either flag as
    /// set.
    /// </summary>
    public bool MarkDisablePreLoad
    {
        get
        {
            // Worked case with DisablePreLoadLowEnd 0 and DisablePreLoad 1: a low-end machine
            // returns false and preloads the asset, while any other machine returns true.
            if (RenderQualityManager.IsLowEndMachine())
            {
                return DisablePreLoadLowEnd != 0;
            }

            return (DisablePreLoadLowEnd != 0) || (DisablePreLoad != 0);
        }
    }

    /// <summary>
    /// While the battle space is initializing, nothing is delayed, so everything loads at once.
    /// </summary>
    public bool MarkDelayLoad { 
        get {
            // This check runs before the machine-class check, so during battle space
            // initialization it overrides both the low-end and the normal delay flags.
            if(PreLoadingModuleBase.IsInitBattleSpace())
            {
                return false;
            }
			
            // Worked case with DelayLoadLowEnd 1 and DelayLoad 0: both low-end and other machines
            // return true, because the low-end flag also counts on normal machines.
            if (RenderQualityManager.IsLowEndMachine())
            {
                return DelayLoadLowEnd != 0;
            }

            return (DelayLoadLowEnd != 0) || (DelayLoad != 0);
        } 
    }
}


/// <summary>
/// Pairs a numeric ID with a factor. In this file it only serves as the element type of the Skills,
/// Buffs, Summons and TranAvatar arrays, which Ready does not touch.
/// </summary>
[Serializable]
public class AssetIDDesc
{
    public int ID;
    public float AssetFactor;
}

/// <summary>
/// Per-entity asset lists. Ready must run before NormalEffecs or Sounds is read, since both stay
/// null until then.
/// </summary>
[Serializable]
public class EntityRelevantAssetDesc
{
    public int EntityID;

    public AssetIDDesc[] Skills;
    public AssetIDDesc[] Buffs;
    public AssetIDDesc[] Summons;
    public AssetIDDesc[] TranAvatar;//character tranfrom avatar change

    /// <summary>
    /// Entity-level effects and sounds. Ready reads them first, so an asset that appears here is
    /// copied from this list before the skill and buff lists are merged into it.
    /// </summary>
    public AssetResDesc[] EntityEffects;
    public string[] EntitySounds;


    /// <summary>
    /// The normal skill effects take part in the merge. SkillAttackEffects does not, so duplicates
    /// in it stay duplicated and AttackEffects returns it unchanged.
    /// </summary>
    public AssetResDesc[] SkillNormalEffects;
    public AssetResDesc[] SkillAttackEffects;
    public string[] SkillSounds;

    public AssetResDesc[] BuffNormalEffects;
    public string[] BuffSounds;

    /// <summary>
    /// The merged arrays are excluded from serialization and exist only after Ready has built them
    /// at runtime.
    /// </summary>
    [NonSerialized]
    private AssetResDesc[] MergedNormalEffects;
    [NonSerialized]
    private string[] MergedSounds;

    /// <summary>
    /// Returns the merged array built by Ready, and not a copy of it, so changes made through it
    /// reach the stored merged entries.
    /// </summary>
    public AssetResDesc[] NormalEffecs
    {
        get
        {
            return MergedNormalEffects;
        }
    }
    public string[] Sounds
    {
        get
        {
            return MergedSounds;
        }
    }
    public AssetResDesc[] AttackEffects
    {
        get
        {
            return SkillAttackEffects;
        }
    }

    /// <summary>
    /// Merges entity, skill and buff effects by asset name, and then the three sound lists, without
    /// duplicates. Entries with an empty name are skipped.
    /// </summary>
    public void Ready()
    {
        //合并 normal effects 只合并资源id就好了
        Dictionary<string, AssetResDesc> _mergedEffects = new Dictionary<string, AssetResDesc>();

        // A null list is skipped and adds nothing, so any of the three effect lists can be left
        // unset in the data.
        if (EntityEffects != null)
        {
            if (EntityEffects.Length > 0)
            {
                // Entity effects go in first, then skill effects, then buff effects. Whichever
                // list holds a name first provides the copy that the later lists merge into.
                for (int _index = 0; _index < EntityEffects.Length; _index++)
                {
                    AssetResDesc _assetdesc = EntityEffects[_index];
                    if (string.IsNullOrEmpty(_assetdesc.AssetName))
                        continue;

                    // A hit updates the stored copy in place, so that entry reflects every source
                    // seen so far with the same name.
                    AssetResDesc _desc = null;
                    if (_mergedEffects.TryGetValue(_assetdesc.AssetName, out _desc))
                    {
                        // Sizes take the larger value: a factor of 1.0 merged with 2.5 keeps 2.5,
                        // and counts of 3 and 5 keep 5.
                        _desc.AssetFactor = Mathf.Max(_assetdesc.AssetFactor, _desc.AssetFactor);
                        _desc.AssetSize = Mathf.Max(_assetdesc.AssetSize, _desc.AssetSize);
                        _desc.AssetCount = Mathf.Max(_assetdesc.AssetCount, _desc.AssetCount);
                        // Flags combine with bitwise AND, so a merged asset stays disabled or
                        // delayed only if every source marks it. For example, 1 & 0 gives 0.
                        _desc.DisablePreLoad = _desc.DisablePreLoad & _assetdesc.DisablePreLoad;
                        _desc.DelayLoad = _desc.DelayLoad & _assetdesc.DelayLoad;
                        _desc.DisablePreLoadLowEnd = _desc.DisablePreLoadLowEnd & _assetdesc.DisablePreLoadLowEnd;
                        _desc.DelayLoadLowEnd = _desc.DelayLoadLowEnd & _assetdesc.DelayLoadLowEnd;
                    }
                    else
                    {
                        // A copy is stored, so merging later entries never changes the serialized
                        // source entries.
                        _desc = new AssetResDesc();
                        _desc.AssetName = _assetdesc.AssetName;
                        _desc.AssetFactor = _assetdesc.AssetFactor;
                        _desc.AssetSize = _assetdesc.AssetSize;
                        _desc.AssetCount = _assetdesc.AssetCount;
                        _desc.DisablePreLoad = _assetdesc.DisablePreLoad;
                        _desc.DelayLoad = _assetdesc.DelayLoad;
                        _desc.DisablePreLoadLowEnd = _assetdesc.DisablePreLoadLowEnd;
                        _desc.DelayLoadLowEnd = _assetdesc.DelayLoadLowEnd;
                        _mergedEffects.Add(_desc.AssetName, _desc);
                    }
                }
            }
        }

        // The same rules as the entity loop apply: unnamed entries are skipped, a repeated name
        // merges by max and AND, and a new name is copied.
        if (SkillNormalEffects != null)
        {
            if (SkillNormalEffects.Length > 0)
            {
                for (int _index = 0; _index < SkillNormalEffects.Length; _index++)
                {
                    AssetResDesc _assetdesc = SkillNormalEffects[_index];
                    if (string.IsNullOrEmpty(_assetdesc.AssetName))
                        continue;

                    AssetResDesc _desc = null;
                    // Worked case: an entity effect with DelayLoad 1 followed by a skill effect of
                    // the same name with DelayLoad 0 leaves the merged DelayLoad at 0, so the
                    // asset is no longer delayed.
                    if (_mergedEffects.TryGetValue(_assetdesc.AssetName, out _desc))
                    {
                        _desc.AssetFactor = Mathf.Max(_assetdesc.AssetFactor, _desc.AssetFactor);
                        _desc.AssetSize = Mathf.Max(_assetdesc.AssetSize, _desc.AssetSize);
                        _desc.AssetCount = Mathf.Max(_assetdesc.AssetCount, _desc.AssetCount);
                        _desc.DisablePreLoad = _desc.DisablePreLoad & _assetdesc.DisablePreLoad;
                        _desc.DelayLoad = _desc.DelayLoad & _assetdesc.DelayLoad;
                        _desc.DisablePreLoadLowEnd = _desc.DisablePreLoadLowEnd & _assetdesc.DisablePreLoadLowEnd;
                        _desc.DelayLoadLowEnd = _desc.DelayLoadLowEnd & _assetdesc.DelayLoadLowEnd;
                    }
                    else
                    {
                        _desc = new AssetResDesc();
                        _desc.AssetName = _assetdesc.AssetName;
                        _desc.AssetFactor = _assetdesc.AssetFactor;
                        _desc.AssetSize = _assetdesc.AssetSize;
                        _desc.AssetCount = _assetdesc.AssetCount;
                        _desc.DisablePreLoad = _assetdesc.DisablePreLoad;
                        _desc.DelayLoad = _assetdesc.DelayLoad;
                        _desc.DisablePreLoadLowEnd = _assetdesc.DisablePreLoadLowEnd;
                        _desc.DelayLoadLowEnd = _assetdesc.DelayLoadLowEnd;
                        _mergedEffects.Add(_desc.AssetName, _desc);
                    }
                }
            }
        }

        // Buff effects merge last, using the same max and AND rules, into entries that may already
        // have been built from the entity and skill lists.
        if (BuffNormalEffects != null)
        {
            if (BuffNormalEffects.Length > 0)
            {
                for (int _index = 0; _index < BuffNormalEffects.Length; _index++)
                {
                    AssetResDesc _assetdesc = BuffNormalEffects[_index];
                    if (string.IsNullOrEmpty(_assetdesc.AssetName))
                        continue;

                    AssetResDesc _desc = null;
                    if (_mergedEffects.TryGetValue(_assetdesc.AssetName, out _desc))
                    {
                        _desc.AssetFactor = Mathf.Max(_assetdesc.AssetFactor, _desc.AssetFactor);
                        _desc.AssetSize = Mathf.Max(_assetdesc.AssetSize, _desc.AssetSize);
                        _desc.AssetCount = Mathf.Max(_assetdesc.AssetCount, _desc.AssetCount);
                        _desc.DisablePreLoad = _desc.DisablePreLoad & _assetdesc.DisablePreLoad;
                        _desc.DelayLoad = _desc.DelayLoad & _assetdesc.DelayLoad;
                        _desc.DisablePreLoadLowEnd = _desc.DisablePreLoadLowEnd & _assetdesc.DisablePreLoadLowEnd;
                        _desc.DelayLoadLowEnd = _desc.DelayLoadLowEnd & _assetdesc.DelayLoadLowEnd;
                    }
                    else
                    {
                        _desc = new AssetResDesc();
                        _desc.AssetName = _assetdesc.AssetName;
                        _desc.AssetFactor = _assetdesc.AssetFactor;
                        _desc.AssetSize = _assetdesc.AssetSize;
                        _desc.AssetCount = _assetdesc.AssetCount;
                        _desc.DisablePreLoad = _assetdesc.DisablePreLoad;
                        _desc.DelayLoad = _assetdesc.DelayLoad;
                        _desc.DisablePreLoadLowEnd = _assetdesc.DisablePreLoadLowEnd;
                        _desc.DelayLoadLowEnd = _assetdesc.DelayLoadLowEnd;
                        _mergedEffects.Add(_desc.AssetName, _desc);
                    }
                }
            }
        }
        
        // When no named effect exists, MergedNormalEffects keeps its previous value, which is null
        // on the first call.
        if (_mergedEffects.Count > 0)
        {
            // The list is filled from the dictionary values and then turned into an array. Each
            // call to Ready builds a new array and does not reuse the earlier one.
            List<AssetResDesc> _descs = new List<AssetResDesc>();
            foreach (KeyValuePair<string, AssetResDesc> _pair in _mergedEffects)
            {
                _descs.Add(_pair.Value);
            }
            MergedNormalEffects = _descs.ToArray();
        }

        // The dictionary is reused as a name set for the sounds, with null values.
        _mergedEffects.Clear();

        //merge sound
        List<string> _soundstrings = new List<string>();

        // Sounds are deduplicated by exact string match with the dictionary's default comparer, so
        // two names that differ only in letter case stay separate.
        if (EntitySounds != null)
        {
            if (EntitySounds.Length > 0)
            {
                for (int _index = 0; _index < EntitySounds.Length; _index++)
                {
                    string _assetdesc = EntitySounds[_index];
                    if (string.IsNullOrEmpty(_assetdesc))
                        continue;
                    // A sound already added from an earlier list is skipped, so the entity list
                    // wins over the skill list and the skill list wins over the buff list for
                    // position.
                    if (_mergedEffects.ContainsKey(_assetdesc))
                        continue;
                    _mergedEffects.Add(_assetdesc, null);
                }
            }
        }

        if (SkillSounds != null)
        {
            if (SkillSounds.Length > 0)
            {
                for (int _index = 0; _index < SkillSounds.Length; _index++)
                {
                    string _assetdesc = SkillSounds[_index];
                    if (string.IsNullOrEmpty(_assetdesc))
                        continue;
                    if (_mergedEffects.ContainsKey(_assetdesc))
                        continue;
                    _mergedEffects.Add(_assetdesc, null);
                }
            }
        }

        if (BuffSounds != null)
        {
            if (BuffSounds.Length > 0)
            {
                for (int _index = 0; _index < BuffSounds.Length; _index++)
                {
                    string _assetdesc = BuffSounds[_index];
                    if (string.IsNullOrEmpty(_assetdesc))
                        continue;
                    if (_mergedEffects.ContainsKey(_assetdesc))
                        continue;
                    _mergedEffects.Add(_assetdesc, null);
                }
            }
        }


        // Sounds keep first-seen order across entity, skill and buff lists only as far as
        // Dictionary enumeration order holds.
        if (_mergedEffects.Count > 0)
        {
            foreach (KeyValuePair<string, AssetResDesc> _pair in _mergedEffects)
            {
                _soundstrings.Add(_pair.Key);
            }
            // Unlike the effects, the sounds carry no per-asset data, so only the keys are kept.
            // As with effects, the previous array remains when no named sound is found.
            MergedSounds = _soundstrings.ToArray();
        }
    }
}
