/*
 * Loads a prefab holding serialized entity asset descriptions and indexes them by entity ID. It
 * also derives cached, deduplicated lists of the skill controllers, buff controllers and effects
 * those entities need that are found locally. BindData must run first: it fills
 * EntityRelevantAssetsDict and AllDescs, which GetDesc, GetAllDescs and the four
 * GetAllEntityRelevant builders read. Each builder computes its result once and caches it in a
 * static field until ReBindData clears everything and loads the prefab again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class EntityRelevantAssetDescSerialization : ConfigDataInterface
{
    public static readonly string ConfigDataPrefab = "EntityRelevantAssetDescData";

    [HideInInspector]
    static EntityRelevantAssetDescSerialization mDataObject = null;

    [HideInInspector]
    [NonSerialized]
    public static Dictionary<int, EntityRelevantAssetDesc> EntityRelevantAssetsDict = new Dictionary<int, EntityRelevantAssetDesc>();

    [HideInInspector]
    [NonSerialized]
    public static EntityRelevantAssetDesc[] AllDescs = null;

    [HideInInspector]
    [NonSerialized]
    public static List<string> AllEntityRelevantSkillController = null;

    [HideInInspector]
    [NonSerialized]
    public static List<string> AllEntityRelevantBuffController = null;

    [HideInInspector]
    [NonSerialized]
    public static Dictionary<string, float> AllEntityRelevantNormalEffectDict = null;

    [HideInInspector]
    [NonSerialized]
    public static Dictionary<string, float> AllEntityRelevantSkillAttackEffectDict = null;

    /// <summary>
    /// Serialized fields on the prefab component; ReBindData blanks them before destroying the
    /// object.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    public int EntityCount = 0;

    [SerializeField]
    [HideInInspector]
    public EntityRelevantAssetDesc[] Descs = null;

    [SerializeField]
    [HideInInspector]
    public string Note = string.Empty;

    public static void BindData()
    {
        if (mDataObject != null)
        {
            return;
        }
        // A failed load leaves mDataObject null, so a later call tries again.
        GameObject assetDescObject = ResourceMoudle.LoadGameObject(EntityRelevantAssetDescSerialization.ConfigDataPrefab, ResType.T_ConfigData);
        if (assetDescObject == null)
        {
            return;
        }
        mDataObject = assetDescObject.GetComponent<EntityRelevantAssetDescSerialization>();
        // If the loaded object lacks the expected component, it is destroyed and nothing is bound.
        if (mDataObject == null)
        {
            GameObject.Destroy(assetDescObject);
            return;
        }
        UnityLayerAndTags.ProcessLogicGameObjectSetting(assetDescObject, "EntityRelevantAssetDescSerialization");
        assetDescObject.transform.parent = ConfigDataModuleManager.Root.transform;
        // The object is parented under the shared config root and deactivated, so its components
        // get no frame callbacks and it only carries data.
        assetDescObject.SetActive(false);

        // Indexing runs only after the object is stored and parented; a prefab with null or empty
        // Descs binds but leaves the lookups empty.
        InitEntityRelevantAssetData(mDataObject.Descs);
    }

    public static void ReBindData()
    {
        // Lists and dictionaries are cleared before being dropped, so callers still holding a
        // result from a builder see it emptied as well.
        EntityRelevantAssetsDict.Clear();
        AllDescs = null;
        if (AllEntityRelevantSkillController != null)
        {
            AllEntityRelevantSkillController.Clear();
        }
        AllEntityRelevantSkillController = null;
        if (AllEntityRelevantBuffController != null)
        {
            AllEntityRelevantBuffController.Clear();
        }
        AllEntityRelevantBuffController = null;
        if (AllEntityRelevantNormalEffectDict != null)
        {
            AllEntityRelevantNormalEffectDict.Clear();
        }
        AllEntityRelevantNormalEffectDict = null;
        if (AllEntityRelevantSkillAttackEffectDict != null)
        {
            AllEntityRelevantSkillAttackEffectDict.Clear();
        }
        AllEntityRelevantSkillAttackEffectDict = null;
        if(mDataObject != null)
        {
            mDataObject.Descs = null;
            mDataObject.EntityCount = 0;
            mDataObject.Note = string.Empty;
            // Destroying the old object and nulling mDataObject lets BindData load a fresh copy
            // below; if that load fails, all lookups stay empty.
            GameObject.Destroy(mDataObject.gameObject);
        }
        mDataObject = null;
        BindData();
    }

    static void InitEntityRelevantAssetData(EntityRelevantAssetDesc[] _descs)
    {
        // Null or empty input leaves AllDescs and the dictionary as they were.
        if (_descs == null)
        {
            return;
        }
        if (_descs.Length == 0)
        {
            return;
        }
        EntityRelevantAssetDesc temp = null;
        for (int i = 0; i < _descs.Length; ++i)
        {
            temp = _descs[i];
            // For duplicate entity IDs the first entry is kept and readied, while later ones are
            // neither readied nor indexed; for example, IDs 7, 9, 7 give two dictionary entries.
            if (EntityRelevantAssetsDict.ContainsKey(temp.EntityID))
            {
                continue;
            }
            temp.Ready();
            EntityRelevantAssetsDict.Add(temp.EntityID, temp);
        }
        // Assigned only after indexing, and it keeps the full array with duplicates included.
        AllDescs = _descs;
    }

    public static EntityRelevantAssetDesc GetDesc(int _entityID)
    {
        EntityRelevantAssetDesc outCome = null;
        // Unknown IDs give null, and so does any ID before BindData has run.
        if (EntityRelevantAssetsDict.TryGetValue(_entityID, out outCome))
        {
            return outCome;
        }
        return null;
    }

    /// <summary>
    /// Returns the stored array itself, not a copy, or null before a successful bind.
    /// </summary>
    public static EntityRelevantAssetDesc[] GetAllDescs()
    {
        return AllDescs;
    }

    public static List<string> GetAllEntityRelevantSkillController()
    {
        if (AllEntityRelevantSkillController != null)
        {
            return AllEntityRelevantSkillController;
        }
        // Calling this before BindData caches an empty list, which is then returned until
        // ReBindData runs.
        AllEntityRelevantSkillController = new List<string>();
        // Used as a set of controller names; only the keys matter.
        Dictionary<string, string> _validRecordDict = new Dictionary<string, string>();
        if (AllDescs != null && AllDescs.Length > 0)
        {
            EntityRelevantAssetDesc temp = null;
            for (int i = 0; i < AllDescs.Length; ++i)
            {
                temp = AllDescs[i];
                // Null array entries are skipped, and a description with no skills adds nothing.
                if (temp == null)
                {
                    continue;
                }
                if (temp.Skills != null && temp.Skills.Length > 0)
                {
                    for (int z = 0; z < temp.Skills.Length; ++z)
                    {
                        AssetIDDesc skillItem = temp.Skills[z];
                        // Each skill ID must pass four filters in order: it is valid in the skill
                        // controller context, it has a non-empty main controller name, that name
                        // is found locally as a skill primary controller resource, and the name is
                        // not already recorded.
                        if (!SkillControllerContextManager.Valid(skillItem.ID))
                        {
                            continue;
                        }
                        string controllerName = SkillControllerContextManager.GetSkillMainControllerName(skillItem.ID);
                        if (string.IsNullOrEmpty(controllerName))
                        {
                            continue;
                        }
                        if (!LocalValidResourceDescSerialization.VerifyLocalRes(controllerName, ResType.T_Inner_SkillPrimaryController))
                        {
                            continue;
                        }
                        // A controller shared by several skills or entities is recorded once.
                        if (_validRecordDict.ContainsKey(controllerName))
                        {
                            continue;
                        }
                        _validRecordDict.Add(controllerName, controllerName);
                    }
                }
            }
        }
        // With nothing recorded, the cached list stays empty but non-null, so later calls do not
        // rescan.
        if (_validRecordDict.Count > 0)
        {
            // Copies the recorded names into the cached list; their order follows the dictionary's
            // enumeration.
            foreach (KeyValuePair<string, string> tempItem in _validRecordDict)
            {
                AllEntityRelevantSkillController.Add(tempItem.Key);
            }
        }
        return AllEntityRelevantSkillController;
    }

    public static List<string> GetAllEntityRelevantBuffController()
    {
        if (AllEntityRelevantBuffController != null)
        {
            return AllEntityRelevantBuffController;
        }
        // Uses the same lazy caching, and the same empty-before-bind rule, as the skill builder.
        AllEntityRelevantBuffController = new List<string>();
        Dictionary<string, string> _validRecordDict = new Dictionary<string, string>();
        if (AllDescs != null && AllDescs.Length > 0)
        {
            EntityRelevantAssetDesc temp = null;
            for (int i = 0; i < AllDescs.Length; ++i)
            {
                temp = AllDescs[i];
                if (temp == null)
                {
                    continue;
                }
                if (temp.Buffs != null && temp.Buffs.Length > 0)
                {
                    for (int z = 0; z < temp.Buffs.Length; ++z)
                    {
                        AssetIDDesc skillItem = temp.Buffs[z];
                        // Uses the same filter chain as for skills, but through the buff
                        // controller context singleton, and checks the name as a buff controller
                        // resource type.
                        if (!BuffControllerContextManager.Instance.Valid(skillItem.ID))
                        {
                            continue;
                        }
                        string controllerName = BuffControllerContextManager.Instance.GetBuffMainControllerName(skillItem.ID);
                        if (string.IsNullOrEmpty(controllerName))
                        {
                            continue;
                        }
                        if (!LocalValidResourceDescSerialization.VerifyLocalRes(controllerName, ResType.T_Inner_BuffController))
                        {
                            continue;
                        }
                        // A buff controller name found across several buffs or entities is
                        // recorded once.
                        if (_validRecordDict.ContainsKey(controllerName))
                        {
                            continue;
                        }
                        _validRecordDict.Add(controllerName, controllerName);
                    }
                }
            }
        }
        if (_validRecordDict.Count > 0)
        {
            foreach (KeyValuePair<string, string> tempItem in _validRecordDict)
            {
                AllEntityRelevantBuffController.Add(tempItem.Key);
            }
        }
        return AllEntityRelevantBuffController;
    }

    public static Dictionary<string, float> GetAllEntityRelevantNormalEffect()
    {
        if (AllEntityRelevantNormalEffectDict != null)
        {
            // Returns the cached dictionary object itself, so all callers share one instance.
            return AllEntityRelevantNormalEffectDict;
        }
        // Merges three effect arrays from each description into one map from effect name to size.
        AllEntityRelevantNormalEffectDict = new Dictionary<string, float>();
        Dictionary<string, float> _validRecordDict = new Dictionary<string, float>();
        if (AllDescs != null && AllDescs.Length > 0)
        {
            EntityRelevantAssetDesc temp = null;
            for (int i = 0; i < AllDescs.Length; ++i)
            {
                temp = AllDescs[i];
                if (temp == null)
                {
                    continue;
                }
                if (temp.EntityEffects != null && temp.EntityEffects.Length > 0)
                {
                    for (int z = 0; z < temp.EntityEffects.Length; ++z)
                    {
                        AssetResDesc effectItem = temp.EntityEffects[z];
                        string effectName = effectItem.AssetName;
                        // Each effect must have a name and must be found locally as a skill effect
                        // resource.
                        if (string.IsNullOrEmpty(effectName))
                        {
                            continue;
                        }
                        if (!LocalValidResourceDescSerialization.VerifyLocalRes(effectName, ResType.T_SkillEffect))
                        {
                            continue;
                        }
                        if (_validRecordDict.ContainsKey(effectName))
                        {
                            // A repeated name keeps the largest size seen across all descriptions
                            // and all three arrays.
                            _validRecordDict[effectName] = Mathf.Max(_validRecordDict[effectName], effectItem.AssetSize);
                        }
                        else
                        {
                            // New names start at no less than 1, and later maxima cannot drop
                            // below that: sizes 0.3 then 2.5 give 1 then 2.5, while sizes 4 then
                            // 0.2 stay at 4.
                            _validRecordDict.Add(effectItem.AssetName, Mathf.Clamp(effectItem.AssetSize, 1f, float.MaxValue));
                        }
                    }
                }
                // Skill normal effects go into the same map, so a name shared with an entity
                // effect merges with it.
                if (temp.SkillNormalEffects != null && temp.SkillNormalEffects.Length > 0)
                {
                    for (int z = 0; z < temp.SkillNormalEffects.Length; ++z)
                    {
                        AssetResDesc effectItem = temp.SkillNormalEffects[z];
                        string effectName = effectItem.AssetName;
                        if (string.IsNullOrEmpty(effectName))
                        {
                            continue;
                        }
                        if (!LocalValidResourceDescSerialization.VerifyLocalRes(effectName, ResType.T_SkillEffect))
                        {
                            continue;
                        }
                        if (_validRecordDict.ContainsKey(effectName))
                        {
                            _validRecordDict[effectName] = Mathf.Max(_validRecordDict[effectName], effectItem.AssetSize);
                        }
                        else
                        {
                            _validRecordDict.Add(effectItem.AssetName, Mathf.Clamp(effectItem.AssetSize, 1f, float.MaxValue));
                        }
                    }
                }
                // Buff normal effects merge the same way and are also checked as skill effect
                // resources.
                if (temp.BuffNormalEffects != null && temp.BuffNormalEffects.Length > 0)
                {
                    for (int z = 0; z < temp.BuffNormalEffects.Length; ++z)
                    {
                        AssetResDesc effectItem = temp.BuffNormalEffects[z];
                        string effectName = effectItem.AssetName;
                        if (string.IsNullOrEmpty(effectName))
                        {
                            continue;
                        }
                        if (!LocalValidResourceDescSerialization.VerifyLocalRes(effectName, ResType.T_SkillEffect))
                        {
                            continue;
                        }
                        if (_validRecordDict.ContainsKey(effectName))
                        {
                            _validRecordDict[effectName] = Mathf.Max(_validRecordDict[effectName], effectItem.AssetSize);
                        }
                        else
                        {
                            _validRecordDict.Add(effectItem.AssetName, Mathf.Clamp(effectItem.AssetSize, 1f, float.MaxValue));
                        }
                    }
                }
            }
        }
        // Copied into the cached dictionary, which is what callers receive.
        if (_validRecordDict.Count > 0)
        {
            foreach (KeyValuePair<string, float> tempItem in _validRecordDict)
            {
                AllEntityRelevantNormalEffectDict.Add(tempItem.Key, tempItem.Value);
            }
        }
        return AllEntityRelevantNormalEffectDict;
    }

    public static Dictionary<string, float> GetAllEntityRelevantSkillAttackEffect()
    {
        if (AllEntityRelevantSkillAttackEffectDict != null)
        {
            return AllEntityRelevantSkillAttackEffectDict;
        }
        // Attack effects come only from the AttackEffects arrays, are checked as skill attack
        // object resources, and follow the same clamp-then-max size rule as normal effects.
        AllEntityRelevantSkillAttackEffectDict = new Dictionary<string, float>();
        Dictionary<string, float> _validRecordDict = new Dictionary<string, float>();
        if (AllDescs != null && AllDescs.Length > 0)
        {
            EntityRelevantAssetDesc temp = null;
            for (int i = 0; i < AllDescs.Length; ++i)
            {
                temp = AllDescs[i];
                if (temp == null)
                {
                    continue;
                }
                if (temp.AttackEffects != null && temp.AttackEffects.Length > 0)
                {
                    for (int z = 0; z < temp.AttackEffects.Length; ++z)
                    {
                        AssetResDesc effectItem = temp.AttackEffects[z];
                        string effectName = effectItem.AssetName;
                        if (string.IsNullOrEmpty(effectName))
                        {
                            continue;
                        }
                        if (!LocalValidResourceDescSerialization.VerifyLocalRes(effectName, ResType.T_Skill_AttackObject))
                        {
                            continue;
                        }
                        // Repeated names keep the larger size, so two entities using one attack
                        // object record it once, at its biggest size.
                        if (_validRecordDict.ContainsKey(effectName))
                        {
                            _validRecordDict[effectName] = Mathf.Max(_validRecordDict[effectName], effectItem.AssetSize);
                        }
                        else
                        {
                            _validRecordDict.Add(effectItem.AssetName, Mathf.Clamp(effectItem.AssetSize, 1f, float.MaxValue));
                        }
                    }
                }
            }
        }
        if (_validRecordDict.Count > 0)
        {
            foreach (KeyValuePair<string, float> tempItem in _validRecordDict)
            {
                AllEntityRelevantSkillAttackEffectDict.Add(tempItem.Key, tempItem.Value);
            }
        }
        return AllEntityRelevantSkillAttackEffectDict;
    }
}
