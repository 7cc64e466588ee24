/*
 * Caches NGUI atlas objects loaded by name and counts how many callers hold each one, so several
 * windows share one loaded copy. GetUICommonAtlas loads on a miss through ResourceMoudle, parents
 * the object under this module's GameObject and raises the count. DiscardUICommonAtlas lowers the
 * count and stamps the time it reached zero. Every 30 frames LateUpdate evicts units that have
 * stayed unused for the keep-in-memory time, while ForceReleaseUnusedUICommonAtlas evicts all
 * unused units at once; eviction removes a unit from both dictionaries, destroys its atlas object
 * and returns the unit to the object pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICommonAtlasModule : MonoBehaviour
{
    /// <summary>
    /// Resource type passed to every atlas load.
    /// </summary>
    public static readonly ResType UICommonAtlasResType = ResType.T_UIWnd;
    /// <summary>
    /// Name lookup for GetUICommonAtlas; each loaded unit also sits in the instance map and the
    /// unit list, and eviction removes it from all three.
    /// </summary>
    private static Dictionary<string, UICommonAtlasUnit> UICommonAtlasManageDict = new Dictionary<string, UICommonAtlasUnit>();
    /// <summary>
    /// Maps a returned atlas back to its unit, so DiscardUICommonAtlas can lower the right count.
    /// </summary>
    private static Dictionary<UIAtlas, UICommonAtlasUnit> UICommonAtlasInstanceMapDict = new Dictionary<UIAtlas, UICommonAtlasUnit>();
    private static List<UICommonAtlasUnit> UICommonAtlasUnitList = new List<UICommonAtlasUnit>();
    /// <summary>
    /// Scratch list for eviction: it is filled while UICommonAtlasUnitList is scanned and emptied
    /// at the end of each pass, so units are never removed from the list while it is being indexed.
    /// </summary>
    private static List<UICommonAtlasUnit> DiscardCommonAtlasUnitList = new List<UICommonAtlasUnit>();
    private static readonly string UICommonAtlasModuleRootName = "UICommonAtlasModuleRootName";
    private static UICommonAtlasModule SELF = null;

    /// <summary>
    /// Starts at float.MinValue so the first read of UICommonAtlasKeepInMemoryTimeLenght computes
    /// it from configuration.
    /// </summary>
    private static float mUICommonAtlasKeepInMemoryTimeLenght = float.MinValue;

    // Instance is NGUI Atlas Instance
    public UIAtlas GetUICommonAtlas(string _AssetName)
    {
        if (string.IsNullOrEmpty(_AssetName))
        {
            HayUtil.Debug.LogError("[Get CommonAtlas Fail][CommonAtlas Name Invalid][CommonAtlas: " + _AssetName + " ]");
            return null;
        }

        // Every successful call adds one reference, so each atlas obtained here should be passed
        // back to DiscardUICommonAtlas once.
        UICommonAtlasUnit _CommonAtlasUnit = UICommonAtlasModule.GetUICommonAtlasUnit(_AssetName);
        if (_CommonAtlasUnit == null)
        {
            HayUtil.Debug.LogError("[Get CommonAtlas Fail][CommonAtlas Resource Invalid][CommonAtlas: " + _AssetName + " ]");
            return null;
        }

        return _CommonAtlasUnit.CommonAtlasInstance;
    }

    public void DiscardUICommonAtlas(UIAtlas _Atlas)
    {
        if (_Atlas == null)
        {
            HayUtil.Debug.LogError("[Discard CommonAtlas Error][CommonAtlas Instance IS NULL]");
            return;
        }

        UICommonAtlasUnit _CommonAtlasUnit = null;
        // Only lowers the count; the atlas stays loaded until a refresh finds it timed out or a
        // forced release runs.
        if (UICommonAtlasInstanceMapDict.TryGetValue(_Atlas, out _CommonAtlasUnit))
        {
            _CommonAtlasUnit.MarkDiscard();
        }
        else
        {
            // An atlas that did not come from this module is destroyed right away instead of being
            // counted.
            HayUtil.Debug.LogError("[Discard CommonAtlas Error][Atlas IS NOT Get From UICommonAtlasModule][Atlas: " + _Atlas.name + " ]");
            UnityEngine.Object.Destroy(_Atlas.gameObject);
        }
    }

    static public float TimeMark
    {
        get
        {
            // Unscaled time keeps the eviction delay independent of Time.timeScale, e.g. while the
            // game runs at a scale of 0.
            return Time.unscaledTime;
        }
    }


    static private UICommonAtlasUnit GetUICommonAtlasUnit(string _AssetName)
    {
        if (string.IsNullOrEmpty(_AssetName))
        {
            HayUtil.Debug.LogError("[Get CommonAtlas Fail][CommonAtlas Name Invalid][CommonAtlas: " + _AssetName + " ]");
            return null;
        }

        UICommonAtlasUnit _CommonAtlasUnit = null;
        // A cached unit is reused and counted without loading again.
        if (UICommonAtlasManageDict.TryGetValue(_AssetName, out _CommonAtlasUnit))
        {
            _CommonAtlasUnit.MarkUsed();
            return _CommonAtlasUnit;
        }

        _CommonAtlasUnit = LoadUICommonAtlasFromDisk(_AssetName);
        if (_CommonAtlasUnit == null)
        {
            HayUtil.Debug.LogError("[Get CommonAtlas Fail][CommonAtlas Resource Invalid][CommonAtlas: " + _AssetName + " ]");
            return null;
        }
        _CommonAtlasUnit.MarkUsed();

        return _CommonAtlasUnit;
    }

    static private UICommonAtlasUnit LoadUICommonAtlasFromDisk(string _AssetName)
    {
        if (string.IsNullOrEmpty(_AssetName))
        {
            HayUtil.Debug.LogError("[CommonAtlas Load Fail][CommonAtlas Resource Name Invalid][CommonAtlas: " + _AssetName + " ]");
            return null;
        }

        GameObject _ResourceInstance = ResourceMoudle.LoadGameObject(_AssetName, UICommonAtlasResType);
        if (_ResourceInstance == null)
        {
            HayUtil.Debug.LogError("[CommonAtlas Load Fail][Resource Load Fail][CommonAtlas: " + _AssetName + " ]");
            return null;
        }

        // NGUI Atlas Storage Linked on Resource
        UIAtlas _AtlasInstance = _ResourceInstance.GetComponent<UIAtlas>();
        if (_AtlasInstance == null)
        {
            HayUtil.Debug.LogError("[CommonAtlas Load Fail][Resource Is NOT UIAtlas][CommonAtlas: " + _AssetName + " ]");
            GameObject.Destroy(_ResourceInstance);
            return null;
        }

        // SELF is dereferenced here, so the module must have been created through Instance before
        // the first load; since GetUICommonAtlas is an instance method, a caller normally reaches
        // it through Instance.
        _AtlasInstance.transform.parent = SELF.gameObject.transform;
        _AtlasInstance.transform.localPosition = Vector3.zero;

        UICommonAtlasUnit _UICommonAtlasUnit = UICommonAtlasUnit.GetInstance();
        _UICommonAtlasUnit.CommonAtlasName = _AssetName;
        // The count starts at 0, and the caller adds the first reference.
        _UICommonAtlasUnit.CommonAtlasRefCount = 0;
        _UICommonAtlasUnit.CommonAtlasFreeTimeMark = float.MinValue; ;
        _UICommonAtlasUnit.CommonAtlasInstance = _AtlasInstance;

        // Add throws on a repeated name, but this runs only after the name lookup has missed.
        UICommonAtlasManageDict.Add(_UICommonAtlasUnit.CommonAtlasName, _UICommonAtlasUnit);
        UICommonAtlasInstanceMapDict.Add(_UICommonAtlasUnit.CommonAtlasInstance, _UICommonAtlasUnit);
        UICommonAtlasUnitList.Add(_UICommonAtlasUnit);

        return _UICommonAtlasUnit;
    }

    static private void RefreshUICommonAtlas()
    {
        // Any units left in the discard list are returned to the pool before a new scan.
        if (DiscardCommonAtlasUnitList.Count > 0)
        {
            for (int i = 0; i < DiscardCommonAtlasUnitList.Count; i++)
            {
                UICommonAtlasUnit.Discard(DiscardCommonAtlasUnitList[i]);    
            }
            DiscardCommonAtlasUnitList.Clear();
        }

        if (UICommonAtlasUnitList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < UICommonAtlasUnitList.Count; i++)
        {
            UICommonAtlasUnit _Unit = UICommonAtlasUnitList[i];
            if (_Unit.IsUsed)
            {
                continue;
            }
            // A unit whose count dropped to 0 at time 100, with a keep time of 300, is evicted on
            // the first refresh at 400 or later.
            if (_Unit.IsTimeOut)
            {
                UICommonAtlasManageDict.Remove(_Unit.CommonAtlasName);
                UICommonAtlasInstanceMapDict.Remove(_Unit.CommonAtlasInstance);
                DiscardCommonAtlasUnitList.Add(_Unit);
            }
        }

        // Second phase: removing here rather than inside the scan keeps the loop above from
        // skipping entries.
        if (DiscardCommonAtlasUnitList.Count > 0)
        {
            for (int i = 0; i < DiscardCommonAtlasUnitList.Count; i++)
            {
                UICommonAtlasUnit _Unit = DiscardCommonAtlasUnitList[i];

                UICommonAtlasUnitList.Remove(_Unit);
                // The atlas is destroyed before the unit goes back to the pool.
                _Unit.DestoryCommonAtlas();
                UICommonAtlasUnit.Discard(_Unit);
            }
            DiscardCommonAtlasUnitList.Clear();
        }
    }

    /// <summary>
    /// Same steps as the periodic refresh but without the time-out test, so every unit with no
    /// references is evicted now.
    /// </summary>
    static public void ForceReleaseUnusedUICommonAtlas()
    {
        if (DiscardCommonAtlasUnitList.Count > 0)
        {
            for (int i = 0; i < DiscardCommonAtlasUnitList.Count; i++)
            {
                UICommonAtlasUnit.Discard(DiscardCommonAtlasUnitList[i]);
            }
            DiscardCommonAtlasUnitList.Clear();
        }

        if (UICommonAtlasUnitList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < UICommonAtlasUnitList.Count; i++)
        {
            UICommonAtlasUnit _Unit = UICommonAtlasUnitList[i];
            if (_Unit.IsUsed)
            {
                continue;
            }
            UICommonAtlasManageDict.Remove(_Unit.CommonAtlasName);
            UICommonAtlasInstanceMapDict.Remove(_Unit.CommonAtlasInstance);
            DiscardCommonAtlasUnitList.Add(_Unit);
        }

        if (DiscardCommonAtlasUnitList.Count > 0)
        {
            for (int i = 0; i < DiscardCommonAtlasUnitList.Count; i++)
            {
                UICommonAtlasUnit _Unit = DiscardCommonAtlasUnitList[i];

                UICommonAtlasUnitList.Remove(_Unit);
                _Unit.DestoryCommonAtlas();
                UICommonAtlasUnit.Discard(_Unit);
            }
            DiscardCommonAtlasUnitList.Clear();
        }
    }


    void LateUpdate()
    {
        // The refresh runs only on frames whose count is a multiple of 30.
        if (Time.frameCount % 30 == 0)
        {
            UICommonAtlasModule.RefreshUICommonAtlas();
        }
    }


    static public UICommonAtlasModule Instance
    {
        get
        {
            // Created lazily under the window manager's GameObject and set active so LateUpdate
            // runs.
            if (SELF == null)
            {
                GameObject _NewAppendModuleObject = new GameObject();
                UnityLayerAndTags.ProcessLogicGameObjectSetting(_NewAppendModuleObject, UICommonAtlasModule.UICommonAtlasModuleRootName);
                _NewAppendModuleObject.transform.parent = cWndManager.Instance.mWndManagerGameObjectRef.transform;
                _NewAppendModuleObject.transform.localPosition = Vector3.zero;

                SELF = _NewAppendModuleObject.AddComponent<UICommonAtlasModule>();
                SELF.enabled = true;
                if (!_NewAppendModuleObject.activeSelf)
                {
                    _NewAppendModuleObject.SetActive(true);
                }
            }
            return UICommonAtlasModule.SELF;
        }
    }

    static public float UICommonAtlasKeepInMemoryTimeLenght
    {
        get
        {
            if (mUICommonAtlasKeepInMemoryTimeLenght <= 0)
            {
                // The configured value is divided by 100 and clamped to 1–1800 seconds, e.g. 30000
                // gives 300; the result is at least 1, so it is computed only once.
                mUICommonAtlasKeepInMemoryTimeLenght = Mathf.Clamp(ConstValue.UICommonAtlasKeepInMemoryTimeLenght.Value / 100, 1, 1800);
            }
            return mUICommonAtlasKeepInMemoryTimeLenght;
        }
    }
}
