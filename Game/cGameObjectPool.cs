/*
 * Keeps a pool of inactive clones of one prefab. StartPool makes a disabled seed copy, loaded by
 * name or cloned from SeedPrefab. GetInstance makes clones of the seed on demand, and Discard
 * returns them. Free clones and their GameObjectPoolIndication components sit in two parallel
 * stacks that are always pushed, popped, cleared and rebuilt together, while mObjectInstanceList
 * records every clone made. The seed and all clones are children of one root object, whose
 * cAutoGameObjectPoolFreeHelper coroutine calls AutoFree at a delay drawn once per StartPool.
 * StartPool must run before GetInstance, since it creates the root and the seed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class cGameObjectPool : GameObjectPoolInterface
{
    /// <summary>
    /// 预渲染时间
    /// </summary>
    public static readonly float PreRenderTimeLenght = 1;


    /// <summary>
    /// Disabled template that clones are instantiated from; it is null when loading failed or after
    /// ShutdownPool, and GetInstance then returns null.
    /// </summary>
    private GameObject _mSourceSeedObject = null;

    public GameObject Owner;
    /// <summary>
    /// Root that the seed and all clones are parented to; destroying it in StartPool or
    /// ShutdownPool takes its children with it, and its helper component drives AutoFree.
    /// </summary>
    public GameObject mAutoGameObjectPoolFree = null;

    private string mPrefabName = string.Empty;
    private ResType mPrefabType = ResType.T_UnkownType;

    /// <summary>
    /// A prefab the caller already loaded (GameObjectPoolManager.CreatePoolByPrefab): the next seed
    /// is cloned from it instead of being loaded, and it is then dropped.
    /// </summary>
    public GameObject SeedPrefab = null;

    /// <summary>
    /// Above 0, the pool makes at most this many instances; 0 (reset by StartPool) is no limit.
    /// </summary>
    public int InstanceLimit = 0;

    /// <summary>
    /// 实例对象如果未被使用超过这个时间的话,再回收池
    /// </summary>
    public float mAutoGameObjectPoolFreeTimeLenght = 90;


    /// <summary>
    /// Parallel to mAvailableObjectPoolFlagStack: the top of each stack belongs to the same clone,
    /// so both must be pushed and popped in matching order.
    /// </summary>
    private Stack<GameObject> mAvailableObjectStack = new Stack<GameObject>();


    private Stack<GameObjectPoolIndication> mAvailableObjectPoolFlagStack = new Stack<GameObjectPoolIndication>();

    /// <summary>
    /// Every clone made by this pool, free or handed out; SuspendPool and AutoFree treat the pool
    /// as idle only when this count equals the free stack count.
    /// </summary>
    private List<GameObject> mObjectInstanceList = new List<GameObject>();

    /// <summary>
    /// Timer for the end of pre-rendering; 0 means none is pending, so StartPool and ShutdownPool
    /// cancel it only when it is above 0.
    /// </summary>
    private uint PreRenderTimerID;
    /// <summary>
    /// Added to the free delay: with the default 90, the helper waits a fixed time picked between
    /// 90 and 120 seconds.
    /// </summary>
    private static readonly float mAutoGameObjectPoolFreeTimeLenghtRandomRange = 30;

    public GameObject GetInstance()
    {
        // 说明资源没有被成功加载 或者已经被手工释放
        
        if (_mSourceSeedObject == null) return null;

        // A new clone is pushed onto both stacks and popped below, so new and reused clones leave
        // through the same path.
        if (mAvailableObjectStack.Count == 0)
        {
            if (InstanceLimit > 0 && mObjectInstanceList.Count >= InstanceLimit) return null;
            GameObject realPoolobj = GameObject.Instantiate<GameObject>(_mSourceSeedObject);

            // Clones survive scene loads like the seed they come from.
            GameObject.DontDestroyOnLoad(realPoolobj);
            
            if (realPoolobj.activeSelf) realPoolobj.SetActive(false);
            
            // A component already on the prefab is reused, else one is added; either way it points
            // back at this pool so the clone can be returned through Discard.
            GameObjectPoolIndication tmpObjectPoolIndication = realPoolobj.GetComponent<GameObjectPoolIndication>();
            
            if (tmpObjectPoolIndication == null) tmpObjectPoolIndication = realPoolobj.AddComponent<GameObjectPoolIndication>();
            tmpObjectPoolIndication.OwnedPool = this;

            realPoolobj.name = mPrefabName;
            realPoolobj.transform.parent = mAutoGameObjectPoolFree.transform;

            mObjectInstanceList.Add(realPoolobj);
            
            mAvailableObjectStack.Push(realPoolobj);
            mAvailableObjectPoolFlagStack.Push(tmpObjectPoolIndication);
        }

        // Counts clones handed out; Discard lowers it again.
        ++_mPoolUserCount;


        // The flag is popped before the instance; because the stacks are parallel, it is the
        // component of the clone returned.
        mAvailableObjectPoolFlagStack.Pop().mIsUsing = true;
        GameObject obj = mAvailableObjectStack.Pop();
        // Reports the prefab as in use to the resource cache.
        ResMemoryCacheManager.MarkUseEvent(mPrefabType, mPrefabName);


        return obj;
    }


    public override void Discard(GameObject instance, GameObjectPoolIndication _flag)
    {
        // Moving the clone back under the root puts it in reach of root destruction. The caller
        // must pass the flag of this same instance, since the stacks are matched by position.
        instance.transform.parent = mAutoGameObjectPoolFree.transform;
        mAvailableObjectPoolFlagStack.Push(_flag);
        mAvailableObjectStack.Push(instance);
        _flag.mIsUsing = false;
        --_mPoolUserCount;
    }


    /// <summary>
    /// 预渲染池对象定时器
    /// </summary>
    /// <param name="time"></param>
    /// <param name="_deadEvent"></param>
    public void PreRenderTimerHandler(float time, BaseEventObject _deadEvent)
    {
        // The timer has fired, so its ID is cleared to keep StartPool and ShutdownPool from
        // discarding it.
        PreRenderTimerID = 0;

        if (_mSourceSeedObject != null) 
        {
            if (_mSourceSeedObject.activeSelf) _mSourceSeedObject.SetActive(false);
            // The seed is a child of the root, so this returns it to the root's origin after it
            // was shown at the sandbox camera's look position.
            _mSourceSeedObject.transform.localPosition = Vector3.zero;
        }
    }
    
    /// <summary>
    /// 创建池种子实例
    /// </summary>
    /// <returns></returns>
    private bool CreateSeedInstance()
    {

        // 无效的资源索引 和资源类型
        if (mPrefabName == string.Empty || mPrefabType == ResType.T_UnkownType) return false;
        
        // A caller-supplied prefab is used once; clearing SeedPrefab makes the next StartPool load
        // by mPrefabName and mPrefabType.
        _mSourceSeedObject = SeedPrefab != null ? GameObject.Instantiate<GameObject>(SeedPrefab) : ResourceMoudle.LoadGameObject(mPrefabName, mPrefabType);
        SeedPrefab = null;
        
        if (_mSourceSeedObject == null) return false;

        GameObject.DontDestroyOnLoad(_mSourceSeedObject);
        _mSourceSeedObject.name = mPrefabName;
        if (_mSourceSeedObject.activeSelf) _mSourceSeedObject.SetActive(false);

        _mSourceSeedObject.transform.parent = mAutoGameObjectPoolFree.transform;
        

        // 预渲染
        if (ResourceDefine.IsNeedPreRenderResType(mPrefabType) && SanBoxCameraAgent.SanBoxCameraIsEnable)
        {
            // For types needing pre-rendering, the seed is shown at the sandbox camera's look
            // point for PreRenderTimeLenght seconds, after which PreRenderTimerHandler hides it
            // again.
            _mSourceSeedObject.transform.position = SanBoxCameraAgent.SanBoxLookPosition;

            if (!_mSourceSeedObject.activeSelf)
                _mSourceSeedObject.SetActive(true);

            PreRenderTimerID = TimeDispatcher.Timer(PreRenderTimerHandler, null, cGameObjectPool.PreRenderTimeLenght, false);
        }


        return true;
    }
    
    /// <summary>
    /// 预加载池要使用的资源对象索引
    /// </summary>
    /// <param name="prefabName"></param>
    /// <param name="resType"></param>
    public void StartPool(string prefabName, ResType resType)
    {
        // 每次开启池前 先将预渲染定时器停了
        if (PreRenderTimerID > 0)
        {
            // Cancelling here keeps a timer from the previous start from firing early and hiding
            // or moving the new seed.
            TimeDispatcher.Discard(PreRenderTimerID);
            PreRenderTimerID = 0;
        }

        // 池种子实例
        if (_mSourceSeedObject != null) GameObject.Destroy(_mSourceSeedObject);
        _mSourceSeedObject = null;

        mPrefabName=prefabName;
        mPrefabType = resType;

        // 池对象根目录
        if (mAutoGameObjectPoolFree != null)
        {
            // Free clones are children of the old root and die with it, so they are dropped from
            // the list; clones still handed out stay listed.
            foreach (GameObject freeInstance in mAvailableObjectStack) mObjectInstanceList.Remove(freeInstance);
            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();
            GameObject.Destroy(mAutoGameObjectPoolFree);
        }
        // A fresh root is made on every start, so each start gets its own helper and free delay.
        mAutoGameObjectPoolFree = new GameObject();
		UnityLayerAndTags.ProcessLogicGameObjectSetting(mAutoGameObjectPoolFree,mPrefabName);
		
        cAutoGameObjectPoolFreeHelper aHelper = mAutoGameObjectPoolFree.AddComponent<cAutoGameObjectPoolFreeHelper>();
        aHelper.mGameObjectObjectPoolRef = this;
        // Example: 90 plus a draw of 12.5 gives the helper a delay of 102.5 seconds.
        aHelper.mAutoGameObjectPoolFreeTimeLenght = mAutoGameObjectPoolFreeTimeLenght + UnityEngine.Random.Range(0, mAutoGameObjectPoolFreeTimeLenghtRandomRange);
        mAutoGameObjectPoolFree.transform.parent = Owner.transform;

        // 池种子实例
        CreateSeedInstance();

        // 开启池内对象自动释放
        aHelper.StartAutoFree();

        mPoolIsStarted = true;

        // A restart clears the lock count and the instance limit, so InstanceLimit must be set
        // after StartPool.
        LockCount=0;
        InstanceLimit = 0;
    }
    
    /// <summary>
    /// 关闭池
    /// </summary>
    public void ShutdownPool()
    {
	// A locked pool ignores shutdown entirely, keeping its seed, clones and timer.
	if(Locked)return;
	
        // 将预渲染定时器停了
        if (PreRenderTimerID > 0)
        {
            TimeDispatcher.Discard(PreRenderTimerID);
            PreRenderTimerID = 0;
        }


        if (_mSourceSeedObject != null)
            GameObject.Destroy(_mSourceSeedObject);
        _mSourceSeedObject = null;

        
        mPoolIsStarted = false;

        mAvailableObjectStack.Clear();
        mAvailableObjectPoolFlagStack.Clear();

        // Unlike StartPool, this destroys clones that are still handed out as well.
        if (mObjectInstanceList.Count > 0)
        {            
            for (int index = 0; index < mObjectInstanceList.Count; index++) 
            {
                GameObject.Destroy(mObjectInstanceList[index]);
            }
            mObjectInstanceList.Clear();
        }        
        
        GameObject.Destroy(mAutoGameObjectPoolFree);

        mPrefabName = string.Empty;
        mPrefabType = ResType.T_UnkownType;


        mAutoGameObjectPoolFree = null;
        _mPoolShutDownTime = Time.realtimeSinceStartup;
    }


    /// <summary>
    /// 可为池内对象数量大于某个值且无人使用时，将池对象个数降至某个绝对安全值，如警告线。
    /// </summary>
    public void SuspendPool()
    {
        // Trims only an idle pool, one with at least one clone and none handed out.
        if (mObjectInstanceList.Count <= 0) return;

        if (mAvailableObjectStack.Count != mObjectInstanceList.Count) return;

        int tmpSafeCount = ConstValue.SuspendPoolKeepInstanceCount_Android.Value;

        // Destroy count: for example, 10 clones and a keep count of 4 give 6, while a keep count
        // of 12 clamps to 0 and returns.
        int tmpAimCount = Mathf.Clamp(mObjectInstanceList.Count - tmpSafeCount, 0, mObjectInstanceList.Count);


        if (tmpAimCount <= 0) return;

        for (int index = 0; index < tmpAimCount; index++)
        {
            // The oldest clones, at the front of the list, are the ones destroyed.
            GameObject.Destroy(mObjectInstanceList[index]);
            mObjectInstanceList[index] = null;
        }

        if (tmpAimCount == mObjectInstanceList.Count) mObjectInstanceList.Clear();
        else mObjectInstanceList.RemoveRange(0, tmpAimCount);

        // The stacks are rebuilt from the surviving list, so both stay matched and hold only live
        // clones.
        mAvailableObjectStack.Clear();
        mAvailableObjectPoolFlagStack.Clear();
        for (int index = 0; index < mObjectInstanceList.Count; index++)
        {
            mAvailableObjectStack.Push(mObjectInstanceList[index]);
            mAvailableObjectPoolFlagStack.Push(mObjectInstanceList[index].GetComponent<GameObjectPoolIndication>());
        }
    }

    public void AutoFree()
    {
        // Nothing is freed while the game is in the challenge mode state.
        if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE) return;
        
		// Acts only with more than one clone and none handed out.
		if(mObjectInstanceList.Count>1)
		if (mAvailableObjectStack.Count == mObjectInstanceList.Count)
        {
		
			if(mObjectInstanceList.Count>2)
			{	// 释放一半
				// Keeps the first half rounded down: 5 clones give releaseCount 2, so indices 2 to
				// 4 are destroyed and 2 stay.
				int releaseCount=mAvailableObjectStack.Count/2;	
				for (int index = releaseCount; index < mObjectInstanceList.Count; index++) 
				{
					GameObject.Destroy(mObjectInstanceList[index]);
				}					
				mObjectInstanceList.RemoveRange(releaseCount,mObjectInstanceList.Count-releaseCount);
			}
			else
			{//释放一个
			
			
				// With exactly 2 clones, only the second is destroyed, so this path leaves at
				// least one clone.
				GameObject.Destroy(mObjectInstanceList[1]);
				mObjectInstanceList.RemoveAt(1);
			}

            // The stacks are rebuilt from the list as in SuspendPool.
            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();
            for (int index = 0; index < mObjectInstanceList.Count; index++)
            {
                mAvailableObjectStack.Push(mObjectInstanceList[index]);
                mAvailableObjectPoolFlagStack.Push(mObjectInstanceList[index].GetComponent<GameObjectPoolIndication>());
            }
        }
    }

    public override int InstanceCount { get { return mObjectInstanceList.Count; } }
	
	public override void LockPool()
	{
		
		// Comparing the state before and after means auto-free stops only when this call actually
		// locks the pool; calls that leave Locked unchanged do nothing more.
		bool old_lock=Locked;
		base.LockPool();
		if(old_lock==false && Locked ) 
		{
			var lComp=mAutoGameObjectPoolFree.GetComponent<cAutoGameObjectPoolFreeHelper>();
			lComp.StopAutoFree();

		}
	}

	// 可能存在 + >1 
	public override void UnlockPool()
	{
		// Auto-free resumes only when this call turns Locked from true to false.
		bool old_lock=Locked;
		base.UnlockPool();
		if(old_lock==true && !Locked ) 
		{
			var lComp=mAutoGameObjectPoolFree.GetComponent<cAutoGameObjectPoolFreeHelper>();
			lComp.StartAutoFree();
		}
	}

}

// 内存池自动释放助手类
public class cAutoGameObjectPoolFreeHelper : MonoBehaviour
{
    // 轻量化内存池引用
    public cGameObjectPool mGameObjectObjectPoolRef  = null;


    // 自动释放已开启
    private bool mAutoFreeIsRuning = false;

    /// <summary>
    /// Kept so that StopAutoFree can stop exactly this routine.
    /// </summary>
    private IEnumerator mAutoFreeRoutine = null;


    /// <summary>
    /// 实例对象如果未被使用超过这个时间的话,再回收池
    /// </summary>
    public float mAutoGameObjectPoolFreeTimeLenght = 60;


    public bool AutoFreeIsRuning { get { return mAutoFreeIsRuning; }}

    /// <summary>
    /// 开始自动释放检测
    /// </summary>
    public void StartAutoFree()
    {
        // Guard keeps a second coroutine from starting while one runs.
        if (mAutoFreeIsRuning) return;

        mAutoFreeIsRuning = true;

        mAutoFreeRoutine = AutoFreePool();
        StartCoroutine(mAutoFreeRoutine);
    }

    private void OnDisable()
    {
        // Clearing the flag lets StartAutoFree start a new routine later.
        mAutoFreeIsRuning = false;
    }

    /// <summary>
    /// 停止自动释放检测
    /// </summary>
    public void StopAutoFree()
    {
        if (mAutoFreeIsRuning)
        {
            if (mAutoFreeRoutine != null) StopCoroutine(mAutoFreeRoutine);
            mAutoFreeRoutine = null;
            mAutoFreeIsRuning = false;
        }
    }
	
    /// <summary>
    /// 自动释放内存池对象
    /// </summary>
    /// <returns></returns>
    IEnumerator AutoFreePool()
    {
        while (true)
        {
            // Each AutoFree call waits the full delay set by StartPool, so the first check comes
            // one delay after start.
            yield return new WaitForSeconds(mAutoGameObjectPoolFreeTimeLenght);
            mGameObjectObjectPoolRef.AutoFree();
        }
    }


}
