/*
 * Loads the level resource dependency prefab and hands its dependency array straight to
 * LevelMainLogicModule.ResDependDesc; no index is kept here. ReBindData destroys the loaded
 * object, clears that module field and binds again.
 */
using UnityEngine;

public class LevelResDependDescSerialization : ConfigDataInterface
{
    public static readonly string ConfigDataPrefab = "LevelResDependDescData";

    [HideInInspector]
    static LevelResDependDescSerialization mDataObject;

    [SerializeField]
    [HideInInspector]
    public int EntityCount = 0;

    [SerializeField]
    [HideInInspector]
    public LevelResDepDesc[] ResDependDesc = null;

    [SerializeField]
    [HideInInspector]
    public string Note = string.Empty;

    public static void BindData()
    {
        if(mDataObject != null)
        {
            return;
        }
        GameObject assetDescObject = ResourceMoudle.LoadGameObject(LevelResDependDescSerialization.ConfigDataPrefab, ResType.T_ConfigData);
        if (assetDescObject == null)
        {
            return;
        }
        mDataObject = assetDescObject.GetComponent<LevelResDependDescSerialization>();
        // If the component is missing, the loaded object is destroyed and nothing is handed over.
        if(mDataObject == null)
        {
            GameObject.Destroy(assetDescObject);
            return;
        }
        UnityLayerAndTags.ProcessLogicGameObjectSetting(assetDescObject, "LevelResDependDescSerialization");
        assetDescObject.transform.parent = ConfigDataModuleManager.Root.transform;
        assetDescObject.SetActive(false);

        // Assigned only after a successful load that has the expected component; otherwise the
        // module field is left as it was.
        LevelMainLogicModule.ResDependDesc = mDataObject.ResDependDesc;        
    }

    public static void ReBindData()
    {
        if(mDataObject != null)
        {
            mDataObject.ResDependDesc = null;
            mDataObject.EntityCount = 0;
            mDataObject.Note = string.Empty;
            GameObject.Destroy(mDataObject.gameObject);
        }
        mDataObject = null;
        // Cleared before reloading, so a failed reload leaves the module with null instead of the
        // old array.
        LevelMainLogicModule.ResDependDesc = null;
        BindData();
    }
}
