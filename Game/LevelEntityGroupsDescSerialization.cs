/*
 * Loads the level entity groups prefab and indexes its group descriptions by space ID for GetDesc.
 * BindData runs once, and ReBindData clears the index, destroys the loaded object and binds again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class LevelEntityGroupsDescSerialization : ConfigDataInterface
{
    public static readonly string ConfigDataPrefab = "LevelEntityGroupsDescData";

    [HideInInspector]
    static LevelEntityGroupsDescSerialization mDataObject = null;

    [HideInInspector]
    [NonSerialized]
    public static Dictionary<int, LevelEntityGroupDesc> LevelEntityGroupsDict = new Dictionary<int, LevelEntityGroupDesc>();

    [SerializeField]
    [HideInInspector]
    public int EntityCount = 0;

    [SerializeField]
    [HideInInspector]
    public LevelEntityGroupDesc[] EntityGroupsDesc = null;

    [SerializeField]
    [HideInInspector]
    public string Note = string.Empty;

    public static void BindData()
    {
        if (mDataObject != null)
        {
            return;
        }
        // A failed load or a missing component leaves mDataObject null, so a later BindData tries
        // again; in the missing-component case the unusable object is destroyed.
        GameObject assetDescObject = ResourceMoudle.LoadGameObject(LevelEntityGroupsDescSerialization.ConfigDataPrefab, ResType.T_ConfigData);
        if (assetDescObject == null)
        {
            return;
        }
        mDataObject = assetDescObject.GetComponent<LevelEntityGroupsDescSerialization>();
        if (mDataObject == null)
        {
            GameObject.Destroy(assetDescObject);
            return;
        }
        UnityLayerAndTags.ProcessLogicGameObjectSetting(assetDescObject, "LevelEntityGroupsDescSerialization");
        assetDescObject.transform.parent = ConfigDataModuleManager.Root.transform;
        // The object is parented under the shared config root and deactivated; it stays only as a
        // data holder.
        assetDescObject.SetActive(false);

        InitLevelData(mDataObject.EntityGroupsDesc);
    }

    public static void ReBindData()
    {
        // The index is cleared first, so if the reload fails, GetDesc returns null for every space
        // ID.
        LevelEntityGroupsDict.Clear();
        if (mDataObject != null)
        {
            mDataObject.EntityGroupsDesc = null;
            mDataObject.EntityCount = 0;
            mDataObject.Note = string.Empty;
            GameObject.Destroy(mDataObject.gameObject);
        }
        mDataObject = null;
        BindData();
    }

    static void InitLevelData(LevelEntityGroupDesc[] EntityGroupsDesc)
    {
        if (EntityGroupsDesc == null)
        {
            return;
        }
        if (EntityGroupsDesc.Length == 0)
        {
            return;
        }
        LevelEntityGroupDesc temp = null;
        for (int i = 0; i < EntityGroupsDesc.Length; ++i)
        {
            temp = EntityGroupsDesc[i];
            // The first group for each space ID wins and later duplicates are skipped; for
            // example, space IDs 3, 5, 3 leave two entries, pointing at the first and second
            // groups.
            if (LevelEntityGroupsDict.ContainsKey(temp.SpaceID))
            {
                continue;
            }
            LevelEntityGroupsDict.Add(temp.SpaceID, temp);
        }
    }

    public static LevelEntityGroupDesc GetDesc(int _spaceID)
    {
        LevelEntityGroupDesc outCome = null;
        // Unknown space IDs give null, and so does any lookup before binding.
        if (LevelEntityGroupsDict.TryGetValue(_spaceID, out outCome))
        {
            return outCome;
        }
        return null;
    }
}
