/*
 * Keeps loaded assets in memory per resource type and drops each one after it has gone unused for
 * a while. The static LoadAsset finds or creates the one pool component for a type and forwards to
 * the instance LoadAsset. All such components live on a single lazily created host GameObject. The
 * instance LoadAsset either returns a cached asset and refreshes its use time, or loads the asset
 * through ResourceMoudle, stores it in a slot array and tracks it with an AssetCacheUnit held in
 * both a name dictionary and a list. LateUpdate evicts units whose idle time reaches the pool's
 * keep time and disables the component once the pool is empty, and loading re-enables it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// assset cache, asset pool
/// </summary>
public class AssetCachePoolModule : MonoBehaviour
{
    /// <summary>
    /// pool start up collection size
    /// </summary>
    public const int AssetPoolStartUPSlotCount = 128;
    /// <summary>
    /// Number of slots added each time the slot array is full; see GetFreeSlot.
    /// </summary>
    public const int AssetPoolSlotIncreaseSize = 64;
    /// <summary>
    /// asset keepalive minimum time length
    /// in seconds
    /// </summary>
    public const float AssetPoolKeepMinTimeLenght = 20f;
    /// <summary>
    /// Name handed to the layer and tag setup of the shared host GameObject.
    /// </summary>
    public const string AssetCachePoolHostName = "AssetCachePoolHostName";

    /// <summary>
    /// do not serialize
    /// object pool stored collection
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    UnityEngine.Object[] AssetSlots;
    /// <summary>
    /// pool asset's AssetLocation.ResType type
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    public ResType PoolResType = ResType.T_UnkownType;

    /// <summary>
    /// asset keep alive length
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    float mAssetPoolKeepTimeLenght = 1f;

    /// <summary>
    /// asset's name to AssetObject.AssetSlot key, to find loaded asset in pool
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    Dictionary<string, AssetCacheUnit> CachedAssetDict = new Dictionary<string, AssetCacheUnit>();

    /// <summary>
    /// AssetObject units, to track asset's last use time 
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    List<AssetCacheUnit> CachedAssets = new List<AssetCacheUnit>();

    /// <summary>
    /// cached
    /// storing asset has timeout, wait to discard
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    List<AssetCacheUnit> DiscardCachedAssets = new List<AssetCacheUnit>();

    //pool hash table
    static Dictionary<ResType, AssetCachePoolModule> AssetCachePoolDict = new Dictionary<ResType, AssetCachePoolModule>();
    /// <summary>
    /// Single GameObject that carries every pool component; created on first use by Host.
    /// </summary>
    static GameObject mHost = null;
    /// <summary>
    /// Cache for the default keep time; a value at or below zero means it has not been read yet.
    /// </summary>
    static float mAssetCachePoolAssetKeepDefaultTime = -1f;
    /// <summary>
    /// load asset from cache pool
    /// </summary>
    /// <typeparam name="T">asset's type</typeparam>
    /// <param name="_AssetName"></param>
    /// <param name="_KeepTime"></param>
    /// <returns></returns>
    public static T LoadAsset<T>(string _AssetName, ResType _Type, float _KeepTime = 0.0f) where T : UnityEngine.Object
    {
        // An unknown type or empty name returns null before any pool is looked up, so no component
        // is added for them.
        if (_Type == ResType.T_UnkownType)
        {
            return null;
        }
        if (string.IsNullOrEmpty(_AssetName))
        {
            return null;
        }
        // Gets or creates the single pool for this type; repeated calls with the same type reach
        // the same component.
        AssetCachePoolModule curModule = SpawnPool(_Type);
        if (curModule == null)
        {
            return null;
        }
        return curModule.LoadAsset<T>(_AssetName, _KeepTime);
    }

    /// <summary>
    /// Empties every pool created so far but leaves each one registered in the type table, so later
    /// loads reuse the same components.
    /// </summary>
    public static void CleanAllAssetPool()
    {
        if (AssetCachePoolDict.Count > 0)
        {
            foreach (var cur in AssetCachePoolDict)
            {
                cur.Value.CleanAssetPool();
            }
        }
    }

    /// <summary>
    /// load asset from disk
    /// or using cached asset
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="_AssetName"></param>
    /// <param name="_KeepTime"></param>
    /// <returns></returns>
    public T LoadAsset<T>(string _AssetName, float _KeepTime = 0.0f) where T : UnityEngine.Object
    {
        if (PoolResType == ResType.T_UnkownType)
        {
            return null;
        }
        if (string.IsNullOrEmpty(_AssetName))
        {
            return null;
        }
        // A keep time of zero or less means use the configured default, which is at least 20
        // seconds.
        if (_KeepTime <= 0f)
        {
            _KeepTime= AssetCachePoolAssetKeepDefaultTime;
        }
        // Keep time is pool-wide, not per asset: each call overwrites it for every cached asset,
        // and the setter clamps it. For example, a call with 5 stores 20, and a later call with 60
        // makes all assets in the pool wait 60 seconds.
        AssetPoolKeepTimeLenght = _KeepTime;
        AssetCacheUnit curUnit = null;
        // A hit refreshes the unit's use time and re-enables LateUpdate, which may have turned
        // itself off; the cast gives null if the cached asset is not a T.
        if (CachedAssetDict.TryGetValue(_AssetName, out curUnit))
        {
            curUnit.MarkUsed();
            if (!this.enabled)
            {
                this.enabled = true;
            }
            return AssetSlots[curUnit.AssetSlot] as T;
        }
        T asset = LoadAssetFromDisk<T>(_AssetName);
        if (asset == null)
        {
            return null;
        }

        // The slot is taken only after a successful disk load, so a failed load leaves no unit or
        // slot behind.
        int targetSlot = GetFreeSlot();
        if (targetSlot < 0)
        {
            return null;
        }

        AssetCacheUnit espUnit = AssetCacheUnit.GetInstance();
        espUnit.AssetSlot = targetSlot;
        espUnit.AssetName = _AssetName;
        espUnit.MarkUsed();
        // Slot, dictionary entry and list entry are written together; LateUpdate and
        // CleanAssetPool rely on all three pointing to the same unit.
        AssetSlots[espUnit.AssetSlot] = asset as UnityEngine.Object;
        CachedAssetDict.Add(espUnit.AssetName, espUnit);
        CachedAssets.Add(espUnit);
        if (!this.enabled)
        {
            this.enabled = true;
        }
        return asset;
    }

    /// <summary>
    /// shut down & clear the pool
    /// </summary>
    public void CleanAssetPool()
    {
        // Units go back to the shared object pool and every slot is nulled, so this pool no longer
        // references the assets; the component is then disabled until the next load.
        if (CachedAssetDict.Count > 0)
        {
            CachedAssetDict.Clear();
        }
        if (CachedAssets.Count > 0)
        {
            for (int i = 0; i < CachedAssets.Count; i++)
            {
                AssetCacheUnit.Discard(CachedAssets[i]);
            }
            CachedAssets.Clear();
        }
        if (AssetSlots != null)
        {
            for (int i = 0; i < AssetSlots.Length; i++)
            {
                AssetSlots[i] = null;
            }
        }
        if (this.enabled)
        {
            this.enabled = false;
        }
    }

    public float AssetPoolKeepTimeLenght
    {
        get
        {
            return mAssetPoolKeepTimeLenght;
        }
        set
        {
            // Any lower value, negatives included, becomes 20.
            mAssetPoolKeepTimeLenght = Mathf.Clamp(value, AssetPoolKeepMinTimeLenght, float.MaxValue);
        }
    }

    /// <summary>
    /// load the asset from disk
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="_AssetName"></param>
    /// <returns></returns>
    T LoadAssetFromDisk<T>(string _AssetName) where T : UnityEngine.Object
    {
        if (PoolResType == ResType.T_UnkownType)
        {
            return null;
        }
        if (string.IsNullOrEmpty(_AssetName))
        {
            return null;
        }
        T asset = ResourceMoudle.LoadAsset<T>(_AssetName,PoolResType);
        return asset;
    }

    /// <summary>
    /// Finds the lowest empty slot, creating the 128-slot array on first use and returning 0. A
    /// slot counts as empty when it holds null or, by Unity's overloaded equality, a destroyed
    /// asset. When all slots are full the array is copied into one 64 slots larger and i + 1 is
    /// returned; with 128 full slots that gives a 192-slot array and index 129.
    /// </summary>
    int GetFreeSlot()
    {
        if (AssetSlots == null)
        {
            AssetSlots = new UnityEngine.Object[AssetPoolStartUPSlotCount];
            return 0;
        }
        int i = 0;
        for (; i < AssetSlots.Length; i++)
        {
            if (AssetSlots[i] == null)
            {
                return i;
            }
        }
        UnityEngine.Object[] tmpAssetSlots = AssetSlots;
        AssetSlots = new UnityEngine.Object[tmpAssetSlots.Length + AssetPoolSlotIncreaseSize];
        for (int t = 0; t < tmpAssetSlots.Length; t++)
        {
            AssetSlots[t] = tmpAssetSlots[t];
        }
        tmpAssetSlots = null;
        return i + 1;
    }

    /// <summary>
    /// Runs each frame only while enabled; it turns itself off when nothing is cached, so an empty
    /// pool does no per-frame work.
    /// </summary>
    void LateUpdate()
    {
        if (CachedAssets.Count == 0)
        {
            if (this.enabled)
            {
                this.enabled = false;
            }
            return;
        }

        if (DiscardCachedAssets.Count > 0)
        {
            DiscardCachedAssets.Clear();
        }

        // Timed-out units are collected first and removed in a second pass, since removing from
        // CachedAssets while indexing through it would skip the element after each removal.
        for (int i = 0; i < CachedAssets.Count; i++)
        {
            var cur = CachedAssets[i];
            if (cur.TimeOut(AssetPoolKeepTimeLenght))
            {
                DiscardCachedAssets.Add(cur);
            }
        }

        if (DiscardCachedAssets.Count > 0)
        {
            for (int i = 0; i < DiscardCachedAssets.Count; i++)
            {
                var cur = DiscardCachedAssets[i];
                // Each expired unit leaves the list, the dictionary and its slot before going back
                // to the object pool, which frees the slot for GetFreeSlot.
                CachedAssets.Remove(cur);
                CachedAssetDict.Remove(cur.AssetName);
                AssetSlots[cur.AssetSlot] = null;
                AssetCacheUnit.Discard(cur);
            }
            DiscardCachedAssets.Clear();
        }

        if (CachedAssets.Count == 0)
        {
            if (this.enabled)
            {
                this.enabled = false;
            }
            return;
        }
    }

    /// <summary>
    /// One component per ResType; a new one is added to the shared host and registered so later
    /// calls find it.
    /// </summary>
    static AssetCachePoolModule SpawnPool(ResType _Type)
    {
        if (_Type == ResType.T_UnkownType)
        {
            return null;
        }
        AssetCachePoolModule _ret = null;
        if (AssetCachePoolDict.TryGetValue(_Type, out _ret))
        {
            return _ret;
        }
        _ret = Host.AddComponent<AssetCachePoolModule>();
        _ret.PoolResType = _Type;
        AssetCachePoolDict.Add(_Type, _ret);
        return _ret;
    }

    static GameObject Host
    {
        get
        {
            if (mHost == null)
            {
                mHost = new GameObject();
                UnityLayerAndTags.ProcessLogicGameObjectSetting(mHost, AssetCachePoolHostName);
            }
            return mHost;
        }
    }

    /// <summary>
    /// Reads the configured default once, clamps it to at least 20 seconds and caches it; since the
    /// cached value is then positive, it is never reread.
    /// </summary>
    static float AssetCachePoolAssetKeepDefaultTime
    {
        get
        {
            if (mAssetCachePoolAssetKeepDefaultTime <= 0f)
            {
                mAssetCachePoolAssetKeepDefaultTime=Mathf.Clamp(ConstValue.AssetCachePoolAssetKeepDefaultTime.Value, AssetPoolKeepMinTimeLenght, float.MaxValue);
            }
            return mAssetCachePoolAssetKeepDefaultTime;
        }
    }
}
