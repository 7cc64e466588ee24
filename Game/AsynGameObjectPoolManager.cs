/*
 * Singleton that owns every AsynGameObjectPool, keyed by resource type and then prefab name, and
 * routes GameObjects to and from them. GetObject and PoolIsReady create a pool on first request,
 * reusing a shut-down pool from the recycle stack when one is there. Discard only deactivates and
 * queues an object; ProcessAllDiscardGameObject later hands each queued object back to its pool or
 * destroys it. AutoShutdownPool shuts down pools that have been idle too long and moves them to
 * the recycle stack, which AutoDestoryPool halves. DestoryGameObject and KillAllDestoryGameObject
 * defer plain Destroy calls in the same queued way.
 */
using UnityEngine;
using System.Collections.Generic;
public partial class AsynGameObjectPoolManager : iMemoryEventInterface
{
    /// <summary>
    /// Objects queued by Discard until ProcessAllDiscardGameObject runs.
    /// </summary>
    static List<GameObject> mDiscardGameObjectList = new List<GameObject>();
    public static GameObject mGameObjectPoolManagerRootObjectRef = null;
    public static string mGameObjectPoolRootName = "AsynGamePoolRoot";
    //to avoid changing asset cache module and asyn, build the hierarchical structure.
    //add the loadtype key.
    static Dictionary<ResType, Dictionary<string, AsynGameObjectPool>> mGameObjectPoolDict = new Dictionary<ResType, Dictionary<string, AsynGameObjectPool>>();
    /// <summary>
    /// discard pools.
    /// auto fill in.
    /// </summary>
    static Stack<AsynGameObjectPool> mDiscardPoolStack = new Stack<AsynGameObjectPool>();

    public bool PoolIsReady(string prefabName, ResType prefabType = ResType.T_UnkownType)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            return false;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return false;
        }
        // Asking about an unknown prefab creates its pool and starts its load.
        AsynGameObjectPool curPool = SpawnPool(prefabName, prefabType);
        return curPool.PoolIsReady;
    }

    public GameObject GetObject(string prefabName, ResType prefabType = ResType.T_UnkownType)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            return null;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return null;
        }
        AsynGameObjectPool curPool = SpawnPool(prefabName, prefabType);
        // Returns null until the pool's async load has finished.
        return curPool.GetInstance();
    }

    public void Discard(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        if (obj.activeSelf)
        {
            obj.SetActive(false);
        }
        // The object is deactivated at once but goes back on its pool's free stack only in
        // ProcessAllDiscardGameObject, so GetObject cannot hand it out before then.
        mDiscardGameObjectList.Add(obj);
    }

    /// <summary>
    /// A pool taken from the recycle stack was shut down, so PoolIsStarted is false and StartPool
    /// reloads it for the new prefab.
    /// </summary>
    AsynGameObjectPool SpawnPool(string prefabName, ResType prefabType = ResType.T_UnkownType)
    {
        Dictionary<string, AsynGameObjectPool> curDict = null;
        if (mGameObjectPoolDict.ContainsKey(prefabType))
        {
            curDict = mGameObjectPoolDict[prefabType];
            if (curDict.ContainsKey(prefabName))
            {
                return curDict[prefabName];
            }
        }
        else
        {
            curDict = new Dictionary<string, AsynGameObjectPool>();
            mGameObjectPoolDict.Add(prefabType, curDict);
        }
        AsynGameObjectPool ret = null;
        if (mDiscardPoolStack.Count > 0)
        {
            ret = mDiscardPoolStack.Pop();
        }
        else
        {
            ret = new AsynGameObjectPool();
        }
        curDict.Add(prefabName, ret);
        if (!ret.PoolIsStarted)
        {
            ret.StartPool(prefabName, prefabType);
        }

        return ret;
    }

    /// <summary>
    /// destory the pool's free object.
    /// </summary>
    /// <param name="prefabName"></param>
    /// <param name="prefabType"></param>
    void DiscardPool(string prefabName, ResType prefabType = ResType.T_UnkownType)
    {
        if (prefabName == string.Empty)
        {
            return;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return;
        }
        // Indexes both dictionaries directly, so the type and name must already be registered.
        Dictionary<string, AsynGameObjectPool> curDict = mGameObjectPoolDict[prefabType];
        AsynGameObjectPool curPool = curDict[prefabName];
        if (curPool.PoolIsStarted)
        {
            curPool.ShutdownPool();
        }
        // The shut-down pool is kept for reuse by SpawnPool.
        mDiscardPoolStack.Push(curPool);
        curDict.Remove(prefabName);
    }

    /// <summary>
    /// Shuts down every pool, in use or not, and empties each type's dictionary; the type entries
    /// themselves remain.
    /// </summary>
    public void KillAllPool()
    {
        if (mGameObjectPoolDict.Count == 0)
        {
            return;
        }
        // Names are collected and removed after the inner loop because removing from a dictionary
        // while enumerating its keys throws.
        List<string> removedKeyList = new List<string>();
        foreach (ResType curKey in mGameObjectPoolDict.Keys)
        {
            Dictionary<string, AsynGameObjectPool> curDict = mGameObjectPoolDict[curKey];
            foreach (string curKeyName in curDict.Keys)
            {
                AsynGameObjectPool curAsynPool = curDict[curKeyName];
                if (curAsynPool.PoolIsStarted)
                {
                    curAsynPool.ShutdownPool();
                }
                removedKeyList.Add(curKeyName);
            }
            if (removedKeyList.Count > 0)
            {
                for (int i = 0; i < removedKeyList.Count; i++)
                {
                    curDict.Remove(removedKeyList[i]);
                }
            }
            removedKeyList.Clear();
        }
        // Recycled pools are dropped too, so the next SpawnPool builds new ones.
        mDiscardPoolStack.Clear();
    }

    public void ProcessAllDiscardGameObject()
    {
        if (mDiscardGameObjectList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < mDiscardGameObjectList.Count; i++)
        {
            GameObject curDestoryInterface = mDiscardGameObjectList[i];
            // Skips objects destroyed since they were queued, which Unity's null check catches.
            if (curDestoryInterface == null)
            {
                continue;
            }
            // An object without an indication, or whose indication has no owning pool, is
            // destroyed instead of pooled.
            GameObjectPoolIndication indication = curDestoryInterface.GetComponent<GameObjectPoolIndication>();
            if (indication == null)
            {
                GameObject.Destroy(curDestoryInterface);
                continue;
            }
            indication.DetachParent();
            if (indication.OwnedPool == null)
            {
                GameObject.Destroy(curDestoryInterface);
            }
            else
            {
                indication.OwnedPool.Discard(curDestoryInterface, indication);
                // When the pool reports it is no longer in use after this return, the time is
                // stamped; AutoShutdownPool measures idleness from it.
                if (!indication.OwnedPool.PoolIsUsing)
                {
                    indication.OwnedPool._mLastReturnToPoolManagerTime = Time.realtimeSinceStartup;
                }
            }
        }
        mDiscardGameObjectList.Clear();
    }
}

partial class AsynGameObjectPoolManager
{
    static AsynGameObjectPoolManager _mInstance = null;

    /// <summary>
    /// in seconds
    /// 60f
    /// </summary>
    public static float mAutoCheckGameObjectPoolTimeLenght = 60f;

    /// <summary>
    /// in seconds 
    /// </summary>
    public static float mAutoDestoryPoolTimeLenght = 300f;

    public static uint mAutoDestoryGameObjectTimeTicker = 20;

    /// <summary>
    /// Idle seconds after the last return before AutoShutdownPool shuts a pool down.
    /// </summary>
    public static float mAutoShutDownGameObjectPoolTimeLenght = 300f;

    /// <summary>
    /// Created lazily on first access; Init must still be called to create the root object that
    /// pools attach to.
    /// </summary>
    public static AsynGameObjectPoolManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new AsynGameObjectPoolManager();
            }

            return _mInstance;
        }
    }

    /// <summary>
    /// Creates the root GameObject that every pool's free holder is parented under, then starts the
    /// helper component attached to it.
    /// </summary>
    public void Init()
    {
        mGameObjectPoolManagerRootObjectRef = new GameObject();        
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mGameObjectPoolManagerRootObjectRef, mGameObjectPoolRootName);
        cAutoAsynGameObjectPoolManagerFreeHelper autohelper = mGameObjectPoolManagerRootObjectRef.AddComponent<cAutoAsynGameObjectPoolManagerFreeHelper>();
        autohelper.mGameObjectPoolManagerRef = this;
        autohelper.StartAutoFree();
    }

    /// <summary>
    /// clear the pool of  GameObjectPoolManager.
    /// </summary>
    public void ClearAllPool()
    {
        KillAllUnusedPool();
    }

    /// <summary>
    /// destory all poos.
    /// do decrease pool's capacity back to system.
    /// through by GameObject API.
    /// invoke !!!!---sparely---!!!! 
    /// </summary>
    public void KillAllUnusedPool()
    {
        // Unlike KillAllPool, pools with instances handed out stay registered and running; removed
        // pools are not kept for reuse, and the recycle stack is cleared.
        if (mGameObjectPoolDict.Count == 0)
        {
            return;
        }
        List<string> removedKeyList = new List<string>();
        foreach (ResType curKey in mGameObjectPoolDict.Keys)
        {
            Dictionary<string, AsynGameObjectPool> curDict = mGameObjectPoolDict[curKey];
            foreach (string curKeyName in curDict.Keys)
            {
                AsynGameObjectPool curAsynPool = curDict[curKeyName];
                if (!curAsynPool.PoolIsUsing)
                {
                    if (curAsynPool.PoolIsStarted)
                    {
                        curAsynPool.ShutdownPool();
                    }
                    removedKeyList.Add(curKeyName);
                }
            }
            if (removedKeyList.Count > 0)
            {
                for (int i = 0; i < removedKeyList.Count; i++)
                {
                    curDict.Remove(removedKeyList[i]);
                }
            }
            removedKeyList.Clear();
        }
        mDiscardPoolStack.Clear();
    }

    /// <summary>
    /// Skipped entirely in the challenge-mode state. A pool is shut down only if it is started, not
    /// in use and not loading, and its last return was more than 300 seconds ago.
    /// </summary>
    public void AutoShutdownPool()
    {
        if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }
        if (mGameObjectPoolDict.Count == 0)
        {
            return;
        }
        List<string> removedKeyList = new List<string>();
        foreach (ResType curKey in mGameObjectPoolDict.Keys)
        {
            Dictionary<string, AsynGameObjectPool> curDict = mGameObjectPoolDict[curKey];
            foreach (string curKeyName in curDict.Keys)
            {
                AsynGameObjectPool curAsynPool = curDict[curKeyName];
                if ((!curAsynPool.PoolIsUsing) && (curAsynPool.PoolIsStarted))
                {
                    if (curAsynPool.AsynLoadIsProcess)
                    {
                        //jump out
                        continue;
                    }
                    if (Time.realtimeSinceStartup - curAsynPool._mLastReturnToPoolManagerTime > mAutoShutDownGameObjectPoolTimeLenght)
                    {
                        curAsynPool.ShutdownPool();
                        removedKeyList.Add(curKeyName);
                    }
                }
            }
            if (removedKeyList.Count > 0)
            {
                for (int i = 0; i < removedKeyList.Count; i++)
                {
                    // Each shut-down pool goes onto the recycle stack before its name is removed,
                    // so SpawnPool can restart it for any prefab.
                    mDiscardPoolStack.Push(curDict[removedKeyList[i]]);
                    curDict.Remove(removedKeyList[i]);
                }
            }
            removedKeyList.Clear();
        }
    }

    /// <summary>
    /// del all first half count dicart pool.
    /// </summary>
    public void AutoDestoryPool()
    {
        // Pops half the recycled pools, rounded down, from the top: with 5 recycled, 2 are removed
        // and 3 remain; with one or none, the stack is emptied. These pools are already shut down,
        // so only the references go.
        if (mDiscardPoolStack.Count > 1)
        {
            int halfCount = mDiscardPoolStack.Count / 2;
            for (int i = 0; i < halfCount; i++)
            {
                mDiscardPoolStack.Pop();
            }
        }
        else
        {
            mDiscardPoolStack.Clear();
        }
    }

    //destory gameobject group
    static List<GameObject> mDestoryGameObjects = new List<GameObject>();
    /// <summary>
    /// Tracks which objects are already queued so that each is added, and later destroyed, only
    /// once.
    /// </summary>
    static Dictionary<GameObject, GameObject> mDestoryGameObjectsFilter = new Dictionary<GameObject, GameObject>();
    /// <summary>
    /// Deactivates the object now and defers Destroy until KillAllDestoryGameObject; null input is
    /// ignored.
    /// </summary>
    public static void DestoryGameObject(GameObject _obj)
    {
        if (_obj == null)
        {
            return;
        }
        if(_obj.activeSelf)
        {
            _obj.SetActive(false);
        }
        if(!mDestoryGameObjectsFilter.ContainsKey(_obj))
        {
            mDestoryGameObjects.Add(_obj);
            mDestoryGameObjectsFilter.Add(_obj, _obj);
        }
    }
    /// <summary>
    /// Destroys every queued object and resets both the list and the filter, so objects can be
    /// queued again.
    /// </summary>
    public static void KillAllDestoryGameObject()
    {
        if(mDestoryGameObjects.Count>0)
        {
            for (int i = 0; i < mDestoryGameObjects.Count; i++)
            {
                GameObject.Destroy(mDestoryGameObjects[i]);
            }
            mDestoryGameObjects.Clear();
            mDestoryGameObjectsFilter.Clear();
        }
    }
}
