/*
 * Provides a base pool class whose cAutoFreeHelper coroutine calls AutoFree every
 * mAutoFreePoolTimeLenght seconds, plus a generic pool of plain managed objects built on it.
 * cObjectPool<T> keeps every instance in a list and the free ones in an array used as a stack,
 * with mAvailableIndex as its count. GetObject grows both by mPoolIncreaseNum when nothing is
 * free, and Discard pushes an object back. The shared use count and time stamps let ShutdownPool
 * refuse while objects are out and let AutoFree shrink only an idle pool. StartPool must run
 * before GetObject, since it builds the list and the array.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class iObjectPoolInterface : iMemoryEventInterface
{
    /// <summary>
    /// 自动释放时间间隔(一般一次就够了,如果有需要的话,可以降低释放频率)
    /// </summary>
    public static float mAutoFreePoolTimeLenght = 240;
    

    /// <summary>
    /// 池种子初始个数最小值
    /// </summary>
    public const int DEFAULT_POOL_MIN_SIZE = 2;                 

    /// <summary>
    /// 池种子递增个数最小值
    /// </summary>
    public const int DEFAULE_POOL_INCREASE_MIN_SIZE = 2;

    /// <summary>
    /// 池种子递增个数默认值
    /// </summary>
    public const int DEFAULE_POOL_INCREASE_DEFAULT_SIZE = 2;

    /// <summary>
    /// 池内存保留价位(相对于递增个数的倍数)
    /// </summary>
    public const int DEAFULE_POOL_INC_RETAIN_FACTOR = 4;

    /// <summary>
    /// 池内存自动释放线程创建对象
    /// </summary>
    private GameObject mAutoFreeHelperObject = null;

    /// <summary>
    /// 表示池已初始化
    /// </summary>
    protected bool mPoolIsStarted = false;

    /// <summary>
    /// 表示当前对象池中被管理对象的个数
    /// </summary>
    public int _mManagedObjectUseCount = 0;


    /// <summary>
    /// 对象池归属对象拥有者(如果不设置的话,又会变成自动管理模式)
    /// </summary>
    public int _mPoolUserOwnedCount = 0;

    /// <summary>
    /// 对象池对象实例初始化参数
    /// </summary>
    protected string mUserDefineParameter = "_DefaultParameter_";
    
    /// <summary>
    /// 最后一次池对象被用户获取的最后时间
    /// </summary>
    public float _mLastNoOwnedAndNoManagerObjectUsedTime = float.MinValue;

    /// <summary>
    /// 对象池关闭时间戳
    /// </summary>
    public float _mPoolShutDownTime = float.MinValue;




    /// <summary>
    /// 初始化池
    /// </summary>
    /// <param name="PoolInitNum">池原始个数</param>
    /// <param name="PoolIncreaseNum">池每次自动扩充大小</param>
    /// <param name="PoolMaxLimit">池最大个数</param>
    public virtual void StartPool( int PoolInitNum = DEFAULT_POOL_MIN_SIZE,
                                    int PoolIncreaseNum = DEFAULE_POOL_INCREASE_DEFAULT_SIZE,
                                    int PoolMaxLimit = 0)
    {
        // Made when none exists; ShutdownPool destroys it and sets it to null, so a restart makes
        // a new one.
        if (mAutoFreeHelperObject == null)
        {
            mAutoFreeHelperObject = new GameObject();

            cAutoFreeHelper aHelper = mAutoFreeHelperObject.AddComponent<cAutoFreeHelper>();
            aHelper.mObjectPoolRef = this;

            aHelper.StartAutoFree();

            UnityLayerAndTags.ProcessLogicGameObjectSetting(mAutoFreeHelperObject, this.ToString());
            // PoolManager.mPoolManagerRootObjectRef must exist by the time a pool first starts.
            mAutoFreeHelperObject.transform.parent = PoolManager.mPoolManagerRootObjectRef.transform;
        }

        mPoolIsStarted = true;
        // MaxValue marks the pool as running; ShutdownPool replaces it with the real closing time.
        _mPoolShutDownTime = float.MaxValue;
    }

    /// <summary>
    /// 关闭池
    /// </summary>
    public virtual void ShutdownPool()
    {
        mPoolIsStarted = false;
        if (mAutoFreeHelperObject != null)
        {
            // Deactivating first fires the helper's OnDisable, which stops its coroutine at once
            // instead of when Destroy takes effect at the end of the frame.
            if (mAutoFreeHelperObject.activeSelf) mAutoFreeHelperObject.SetActive(false);
            GameObject.Destroy(mAutoFreeHelperObject);
            mAutoFreeHelperObject = null;
        }

        _mPoolShutDownTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 自动释放内存池对象
    /// </summary>
    public virtual void AutoFree(){}


    /// <summary>
    /// 一律释放
    /// </summary>
    public virtual void ClearPool() {}

	


    /// <summary>
    /// 获取或者设置池对象创建参数
    /// </summary>
    public string UserParameter
    {
        get { return mUserDefineParameter; }
        set { mUserDefineParameter = value; }
    }

    /// <summary>
    /// 被用户实例化的托管对象个数
    /// </summary>
    public bool PoolIsUserOwned 
    {
        get { return _mPoolUserOwnedCount == 0 ? false : true; }
    }

    /// <summary>
    /// 被语言实例化的托管对象个数
    /// </summary>
    public bool ManagedObjectIsUsing 
    {
        get { return _mManagedObjectUseCount == 0 ? false : true; }
    }

    /// <summary>
    /// 内存池启动了吗?
    /// </summary>
    public bool PoolIsStarted 
    {
        get { return mPoolIsStarted; }
    }
   
}


/// <summary>
/// 支持池管理的对象访问器
/// </summary>
public class cObjectPool<T> : iObjectPoolInterface where T : iManagedObjectInterface ,new()
{

    private List<T> mObjectInstanceRefList = null;
    /// <summary>
    /// Free objects as a stack: slots 0 to mAvailableIndex - 1 are free, and GetObject takes the
    /// top.
    /// </summary>
    private T[] mAvailableObjectRefList = null;
    private int mAvailableIndex = 0;
    /// <summary>
    /// 0 means no limit; StartPool raises any positive limit to at least the initial size.
    /// </summary>
    private int mMaxLimit = 0;

    private int mPoolInitNum = DEFAULT_POOL_MIN_SIZE;
    private int mPoolIncreaseNum = DEFAULE_POOL_INCREASE_DEFAULT_SIZE;


    public void Discard(T ObjectRef)
    {
        if (ObjectRef != null) 
        {
            ObjectRef.Reset();
            ObjectRef.mIsUsing = false;

            // One Discard per GetObject is expected, since the array holds each instance only once
            // when all are free.
            mAvailableObjectRefList[mAvailableIndex++] = ObjectRef;

            --_mManagedObjectUseCount;

            // 被程序托管的对象已经是0，且未被用户获取
            if (!PoolIsUserOwned && !ManagedObjectIsUsing)
            {
                // 更新最后一次池对象被用户获取的最后时间
                _mLastNoOwnedAndNoManagerObjectUsedTime = Time.realtimeSinceStartup;
        }
    }
    }

    public T GetObject() 
    {
        // Any fetch marks the pool busy: the MaxValue stamps mean it counts as neither idle nor
        // shut down.
        _mLastNoOwnedAndNoManagerObjectUsedTime = float.MaxValue;
        _mPoolShutDownTime = float.MaxValue;

        if (mAvailableIndex == 0)
        {
            // 无剩余时,应该要进行紧急扩充
            if (mMaxLimit > 0)
            {// 说明这里主动设定过池最大上限,去检查是否达到这个阈值了

                // mMaxLimit is set from the clamped limit in StartPool; 0 means no limit.
                if (mObjectInstanceRefList.Count > mMaxLimit) return null; 
            }
            
            // 如果实际数量行大于池可容留的数量则扩充一次
            if (mAvailableObjectRefList.Length <= (mObjectInstanceRefList.Count + mPoolIncreaseNum))
            {
                // Growth: with init 2 and increase 2 the array starts with 10 slots; once the list
                // reaches 8, 10 <= 8 + 2 holds and a 16-slot array replaces it. No free object is
                // lost, because none is free here.
                Array.Clear(mAvailableObjectRefList, 0, mAvailableObjectRefList.Length);
                mAvailableObjectRefList = new T[mObjectInstanceRefList.Count + mPoolIncreaseNum * DEAFULE_POOL_INC_RETAIN_FACTOR];
            }


            // Adds mPoolIncreaseNum new objects as free; one of them is then handed out below.
            for (int j = 0; j < mPoolIncreaseNum; ++j)
            {

                T tmp = new T();

                tmp.miObjectPoolInterfaceRef = this;
                // New objects are built from the first instance, which is the template made with a
                // null source in StartPool, or here when the pool was cleared.
                tmp.InitObject(mUserDefineParameter, mObjectInstanceRefList.Count > 0 ? mObjectInstanceRefList[0] : default(T))
                    ;

                mObjectInstanceRefList.Add(tmp);
                mAvailableObjectRefList[mAvailableIndex++]= tmp;
            }
        }
        
        // Pops the most recently freed or created object.
        T ret = mAvailableObjectRefList[--mAvailableIndex];
        ret.mIsUsing = true;
        ++_mManagedObjectUseCount;
        
        return ret;
    }



    /// <summary>
    /// 关闭池
    /// </summary>
    public override void ShutdownPool()
    {

        // Shutdown is refused while any object is out or the pool is user owned, leaving
        // everything as it is.
        if (PoolIsUserOwned || ManagedObjectIsUsing) return;

        for (int i = 0; i < mObjectInstanceRefList.Count; ++i)
        {
            // ALT_ObjectPool
             mObjectInstanceRefList[i].Destory();
        }
        
        mObjectInstanceRefList.Clear();

        Array.Clear(mAvailableObjectRefList, 0, mAvailableObjectRefList.Length);

        _mManagedObjectUseCount = 0;
        mAvailableIndex = 0;
        mMaxLimit= 0;
        mPoolInitNum = DEFAULT_POOL_MIN_SIZE;
        mPoolIncreaseNum = DEFAULE_POOL_INCREASE_DEFAULT_SIZE;

        // With the storage set to null, StartPool must run again before GetObject.
        mObjectInstanceRefList = null;
        mAvailableObjectRefList = null;

        // 更新最后一次池对象被用户获取的最后时间
        _mLastNoOwnedAndNoManagerObjectUsedTime = Time.realtimeSinceStartup;

        base.ShutdownPool();
    }

    /// <summary>
    /// 启动池
    /// </summary>
    /// <param name="PoolInitNum"></param>
    /// <param name="PoolIncreaseNum"></param>
    /// <param name="PoolMaxLimit"></param>
    public override void StartPool(int PoolInitNum = DEFAULT_POOL_MIN_SIZE,
                          int PoolIncreaseNum = DEFAULE_POOL_INCREASE_DEFAULT_SIZE,
                          int PoolMaxLimit = 0)
    {

        // Starting a running pool does nothing, so the sizes from the first call stay.
        if (PoolIsStarted) return;
        base.StartPool(PoolInitNum, PoolIncreaseNum, PoolMaxLimit);

        // Sizes are raised to the minimums: StartPool(1, 1, 1) gives init 2, increase 2 and limit
        // 2.
        mPoolInitNum = PoolInitNum > DEFAULT_POOL_MIN_SIZE ? PoolInitNum : DEFAULT_POOL_MIN_SIZE;
        mPoolIncreaseNum = PoolIncreaseNum > DEFAULE_POOL_INCREASE_MIN_SIZE ? PoolIncreaseNum : DEFAULE_POOL_INCREASE_MIN_SIZE;
        if (PoolMaxLimit > 0)
        {
            // The limit is raised to at least the initial size and stored in mMaxLimit below.
            PoolMaxLimit = PoolMaxLimit > mPoolInitNum ? PoolMaxLimit : mPoolInitNum;
        }
        else
        {
            PoolMaxLimit = 0;
        }

        _mManagedObjectUseCount = 0;
        mAvailableIndex = 0;
        mMaxLimit = PoolMaxLimit;

        mObjectInstanceRefList = new List<T>();
        mAvailableObjectRefList = new T[mPoolInitNum + mPoolIncreaseNum * DEAFULE_POOL_INC_RETAIN_FACTOR];
       
        // 构建池中初始对象
        T tmp = new T();
        tmp.miObjectPoolInterfaceRef = this;
        // Only the first object gets a null source; the rest are built from it.
        tmp.InitObject(mUserDefineParameter, null);

        mObjectInstanceRefList.Add(tmp);
        mAvailableObjectRefList[mAvailableIndex++] = tmp;
      
        for (int i = 1; i < mPoolInitNum; ++i) 
        {

            tmp = new T();

            tmp.miObjectPoolInterfaceRef = this;
            tmp.InitObject(mUserDefineParameter, mObjectInstanceRefList[0]);

            mObjectInstanceRefList.Add(tmp);
            mAvailableObjectRefList[mAvailableIndex++] = tmp;
        }
    }


    /// <summary>
    /// 自动释放池对象
   /// </summary>
    public override void AutoFree() 
    {
        // Nothing is freed during the challenge mode state.
        if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE) return;
        
        base.AutoFree();

        // 用户没有未还回的对象
        if (_mManagedObjectUseCount == 0)
        {
            // 释放池中超标的部分
            if (mObjectInstanceRefList.Count >= mPoolInitNum + mPoolIncreaseNum)
            {
                // Frees one growth step from the end per call, keeping the first object as
                // template. With init 2 and increase 2, 6 objects become 4 on one tick and 2 on
                // the next; then 2 < 4 stops it.
                for (int i = mObjectInstanceRefList.Count - mPoolIncreaseNum; i < mObjectInstanceRefList.Count; ++i)
                {
                    T tmp = mObjectInstanceRefList[i];
                    // ALT_ObjectPool
                    tmp.Destory();

                    mObjectInstanceRefList[i] = null;
                }

                mObjectInstanceRefList.RemoveRange(mObjectInstanceRefList.Count - mPoolIncreaseNum, mPoolIncreaseNum);

                // The free array is rebuilt from the list, which is valid because no object is
                // out.
                mAvailableIndex = 0;
                for (int j = 0; j < mObjectInstanceRefList.Count; ++j)
                    mAvailableObjectRefList[mAvailableIndex++] = mObjectInstanceRefList[j];
            }
        }
    }

    /// <summary>
    /// 清空对象池
    /// </summary>
    public override void ClearPool()
    {
        base.ClearPool();
        // Destroys every object, the first included, but only when none is out; the next GetObject
        // then builds again from a null source.
        if (_mManagedObjectUseCount == 0)
        {
                for (int i = 0; i < mObjectInstanceRefList.Count; ++i)
                {
                    mObjectInstanceRefList[i].Destory();
                    mObjectInstanceRefList[i] = null;
                }
                mObjectInstanceRefList.Clear();
                mAvailableIndex = 0;
            }
    }
}

// 自动对象池自动释放助手类
public class cAutoFreeHelper : MonoBehaviour
{
    /// <summary>
    /// 内存池引用
    /// </summary>
    public iObjectPoolInterface mObjectPoolRef;

    public void StartAutoFree()
    {
        // No guard here: each call starts another coroutine.
        StartCoroutine(AutoFreePool());
    }

    private void OnDisable()
    {
        // Stops the AutoFree loop when the helper is deactivated, as the base ShutdownPool does
        // before destroying it.
        StopAllCoroutines();
    }

    /// <summary>
    /// 自动释放内存池对象
    /// </summary>
    /// <returns></returns>
    IEnumerator AutoFreePool()
    {
        while (true)
        {
            // Reads the static interval on each loop, so a change applies from the next wait.
            yield return new WaitForSeconds(iObjectPoolInterface.mAutoFreePoolTimeLenght);
            mObjectPoolRef.AutoFree();
        }
    }
}
