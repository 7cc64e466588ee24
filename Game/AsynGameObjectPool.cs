/*
 * Pools clones of one prefab that is loaded asynchronously through ResourceMoudle. StartPool sets
 * up a hidden holder GameObject with an auto-free helper and starts the load. AsynLoadCompleted
 * stores the loaded object as an inactive seed, and only after that does GetInstance clone it.
 * Free instances sit on two stacks, one for the GameObject and one for its
 * GameObjectPoolIndication, which are always pushed and popped together, while mObjectInstanceList
 * lists every created instance. The helper periodically calls AutoFree to trim an idle pool, and
 * ShutdownPool cancels any load and destroys everything so that StartPool can reuse the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class AsynGameObjectPool : GameObjectPoolInterface
{
    /// <summary>
    /// GetInstance returns null while a load is running or no seed exists.
    /// </summary>
    public bool PoolIsReady
    {
        get { return mPoolIsStarted && (!AsynLoadIsProcess) && _mSourceSeedObject != null; }
    }

    public GameObject GetInstance()
    {
        if (AsynLoadIsProcess)
        {
            return null;
        }
        if (_mSourceSeedObject == null)
        {
            return null;
        }
        // An empty free stack means a new clone. It survives scene loads, starts inactive, gets an
        // indication pointing back to this pool so the manager can route it home, and is parked
        // under the free holder.
        if (mAvailableObjectStack.Count == 0)
        {
            GameObject newInstance = Object.Instantiate(_mSourceSeedObject) as GameObject;
            Object.DontDestroyOnLoad(newInstance);
            if (newInstance.activeSelf)
            {
                newInstance.SetActive(false);
            }
            GameObjectPoolIndication indication = newInstance.GetComponent<GameObjectPoolIndication>();
            if (indication == null)
            {
                indication = newInstance.AddComponent<GameObjectPoolIndication>();
            }
            indication.OwnedPool = this;
            newInstance.name = mPrefabName;
            newInstance.transform.parent = mAutoGameObjectPoolFree.transform;
            mObjectInstanceList.Add(newInstance);
            mAvailableObjectStack.Push(newInstance);
            mAvailableObjectPoolFlagStack.Push(indication);
        }
        // The user count rises for each handed-out instance and falls in Discard; the returned
        // object is still inactive.
        _mPoolUserCount++;
        mAvailableObjectPoolFlagStack.Pop().mIsUsing = true;
        GameObject result = mAvailableObjectStack.Pop();
        return result;
    }
    /// <summary>
    /// Reverses GetInstance: reparents under the free holder, puts the instance and its flag back
    /// on the stacks and lowers the user count. No deactivation happens here; the manager's Discard
    /// does that before queueing.
    /// </summary>
    public override void Discard(GameObject instance, GameObjectPoolIndication _flag)
    {
        instance.transform.parent = mAutoGameObjectPoolFree.transform;
        mAvailableObjectPoolFlagStack.Push(_flag);
        mAvailableObjectStack.Push(instance);
        _flag.mIsUsing = false;
        _mPoolUserCount--;
    }
}

partial class AsynGameObjectPool
{
    string mPrefabName = string.Empty;
    ResType mPrefabType = ResType.T_UnkownType;
    //asyn load
    uint mAsynID = ResourceMoudle.ErrorAsynLoadUniqueID;

    //runtime created object stack, for GetObject usage.
    Stack<GameObject> mAvailableObjectStack = new Stack<GameObject>();

    Stack<GameObjectPoolIndication> mAvailableObjectPoolFlagStack = new Stack<GameObjectPoolIndication>();

    //cache all created instance.
    List<GameObject> mObjectInstanceList = new List<GameObject>();

    /// <summary>
    /// pool's asset seed object
    /// clone from this object
    /// </summary>
    GameObject _mSourceSeedObject = null;

    /// <summary>
    /// save to use free
    /// a game object for 
    /// hold unused pool GameObject instance.alloc from system.
    /// </summary>
    public GameObject mAutoGameObjectPoolFree;

    /// <summary>
    /// Base interval in seconds between AutoFree calls; StartPool adds a random 0 to 30 seconds,
    /// giving 90 to 120.
    /// </summary>
    public float mAutoGameObjectPoolFreeTimeLenght = 90.0f;

    static readonly float mAutoGameObjectPoolFreeTimeLenghtRandomRange = 30f;
}

//asynload group
partial class AsynGameObjectPool
{
    bool mAsynLoadIsProcess = false;
    /// <summary>
    /// asyn load run start up.
    /// 
    /// </summary>
    bool StartAsynLoad()
    {
        // Without a name and type there is nothing to load; StartPool ignores the false result.
        if (mPrefabName == string.Empty || mPrefabType == ResType.T_UnkownType)
        {
            return false;
        }
        // Any earlier request is cancelled so that only one completion can set the seed.
        if (mAsynID != ResourceMoudle.ErrorAsynLoadUniqueID)
        {
            ResourceMoudle.CancleAsynLoad(this.mAsynID);
        }
        mAsynID = ResourceMoudle.AsynLoadGameObject(mPrefabName, mPrefabType, AsynLoadCompleted);
        if (mAsynID == ResourceMoudle.ErrorAsynLoadUniqueID)
        {
            return false;
        }
        mAsynLoadIsProcess = true;
        return true;
    }

    public bool AsynLoadIsProcess
    {
        get { return mAsynLoadIsProcess; }
    }

    /// <summary>
    /// A null instance is ignored. The loaded object becomes the seed: it is kept inactive under
    /// the free holder and never handed out, and clearing the flag and ID marks the pool ready.
    /// </summary>
    public void AsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        if (_instance == null)
        {
            return;
        }
        _mSourceSeedObject = _instance;
        Object.DontDestroyOnLoad(_mSourceSeedObject);
        _mSourceSeedObject.name = mPrefabName;
        if (_mSourceSeedObject.activeSelf)
        {
            _mSourceSeedObject.SetActive(false);
        }
        _mSourceSeedObject.transform.parent = mAutoGameObjectPoolFree.transform;
        mAsynLoadIsProcess = false;
        mAsynID = ResourceMoudle.ErrorAsynLoadUniqueID;
    }
}

//run time pool function implement
partial class AsynGameObjectPool
{
    public void StartPool(string prefabName, ResType resType)
    {
        // Restarting destroys the old seed and clears the loading flag; StartAsynLoad below
        // cancels any earlier request by its ID.
        if(_mSourceSeedObject!=null)
        {
            GameObject.Destroy(_mSourceSeedObject);
        }
        _mSourceSeedObject = null;
        mAsynLoadIsProcess = false;

        mPrefabName = prefabName;
        mPrefabType = resType;

        // Free instances are dropped from the list because destroying the old holder destroys them
        // as its children; instances still handed out stay listed.
        if(mAutoGameObjectPoolFree!=null)
        {
            foreach (GameObject freeInstance in mAvailableObjectStack)
            {
                mObjectInstanceList.Remove(freeInstance);
            }
            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();
            Object.Destroy(mAutoGameObjectPoolFree);
        }
        mAutoGameObjectPoolFree = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mAutoGameObjectPoolFree, mPrefabName);
        AsynAutoGameObjectPoolFreeHelper pollhelper = mAutoGameObjectPoolFree.AddComponent<AsynAutoGameObjectPoolFreeHelper>();
        pollhelper.mGameObjectObjectPoolRef = this;
        // The random extra spreads out the AutoFree calls of pools that started together.
        pollhelper.mAutoGameObjectPoolFreeTimeLenght = mAutoGameObjectPoolFreeTimeLenght + Random.Range(0, mAutoGameObjectPoolFreeTimeLenghtRandomRange);
        // Needs the manager's root object, which AsynGameObjectPoolManager.Init creates.
        mAutoGameObjectPoolFree.transform.parent = AsynGameObjectPoolManager.mGameObjectPoolManagerRootObjectRef.transform;

        StartAsynLoad();

        pollhelper.StartAutoFree();
        mPoolIsStarted = true;
    }

    /// <summary>
    /// shut down the pool.
    /// </summary>
    public void ShutdownPool()
    {
        // The load is cancelled first so that a late completion cannot set a seed on a shut-down
        // pool.
        if (mAsynID != ResourceMoudle.ErrorAsynLoadUniqueID)
        {
            ResourceMoudle.CancleAsynLoad(mAsynID);
            mAsynID = ResourceMoudle.ErrorAsynLoadUniqueID;
            mAsynLoadIsProcess = false;
        }
        if(_mSourceSeedObject!=null)
        {
            GameObject.Destroy(_mSourceSeedObject);
        }
        _mSourceSeedObject = null;
        mPoolIsStarted = false;
        mAvailableObjectStack.Clear();
        mAvailableObjectPoolFlagStack.Clear();
        // Destroys every instance, including any still handed out.
        if (mObjectInstanceList.Count > 0)
        {
            for (int i = 0; i < mObjectInstanceList.Count; i++)
            {
                Object.Destroy(mObjectInstanceList[i]);
            }
            mObjectInstanceList.Clear();
        }
        // Destroying the holder also stops the helper's AutoFree coroutine, which runs on it.
        Object.Destroy(mAutoGameObjectPoolFree);
        mAutoGameObjectPoolFree = null;
        _mPoolShutDownTime = Time.realtimeSinceStartup;

        mPrefabName = string.Empty;
        mPrefabType = ResType.T_UnkownType;
    }

    public void AutoFree()
    {
        if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }
        // Trims only when more than one instance exists and all are free. With more than two, the
        // first count/2 list entries are kept: for 5 instances destoryFrom is 2, so indices 2 to 4
        // are destroyed and 2 remain. With exactly 2, index 1 is destroyed and 1 remains.
        if ((mObjectInstanceList.Count > 1) && (mAvailableObjectStack.Count == mObjectInstanceList.Count))
        {
            if(mObjectInstanceList.Count > 2)
            {
                int destoryFrom = mAvailableObjectStack.Count / 2;
                for (int i = destoryFrom; i < mObjectInstanceList.Count; i++)
                {
                    Object.Destroy(mObjectInstanceList[i]);
                }
                mObjectInstanceList.RemoveRange(destoryFrom, mObjectInstanceList.Count - destoryFrom);
            }
            else
            {
                Object.Destroy(mObjectInstanceList[1]);
                mObjectInstanceList.RemoveAt(1);
            }

            // Both stacks are rebuilt from the surviving list, because their old contents include
            // destroyed instances.
            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();
            for (int i = 0; i < mObjectInstanceList.Count; i++)
            {
                mAvailableObjectStack.Push(mObjectInstanceList[i]);
                mAvailableObjectPoolFlagStack.Push(mObjectInstanceList[i].GetComponent<GameObjectPoolIndication>());
            }
        }
    }

    public void ClearPool()
    {
        if (mAsynID != ResourceMoudle.ErrorAsynLoadUniqueID)
        {
            ResourceMoudle.CancleAsynLoad(mAsynID);
            mAsynLoadIsProcess = false;
            mAsynID = ResourceMoudle.ErrorAsynLoadUniqueID;
        }
        // Instances are destroyed only if none is handed out; the seed and holder stay, so the
        // pool keeps working.
        if ((mObjectInstanceList.Count > 0) && (mAvailableObjectStack.Count == mObjectInstanceList.Count))
        {
            for (int i = 0; i < mObjectInstanceList.Count; i++)
            {
                Object.Destroy(mObjectInstanceList[i]);
            }
            mObjectInstanceList.Clear();
            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();
        }
    }
}

public class AsynAutoGameObjectPoolFreeHelper : MonoBehaviour
{
    public AsynGameObjectPool mGameObjectObjectPoolRef;
    public float mAutoGameObjectPoolFreeTimeLenght = 60;

    public void StartAutoFree()
    {
        StartCoroutine(AutoFreePool());
    }

    /// <summary>
    /// Calls AutoFree after each interval for as long as the holder GameObject exists.
    /// </summary>
    IEnumerator AutoFreePool()
    {
        while (true)
        {
            // timelenght
            yield return new WaitForSeconds(mAutoGameObjectPoolFreeTimeLenght);
            mGameObjectObjectPoolRef.AutoFree();
        }
    }
}
