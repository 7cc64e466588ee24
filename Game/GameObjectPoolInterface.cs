/*
 * Abstract base for GameObject pools, holding the bookkeeping the manager reads: a user count, the
 * last time the pool was returned to, a shutdown time and a lock counter. Locks nest, and a pool
 * counts as locked while any lock remains. Derived pools supply Discard and may override
 * InstanceCount.
 */
using System;
using UnityEngine;

public abstract class GameObjectPoolInterface : iMemoryEventInterface
{

    protected bool mPoolIsStarted = false;

    //管理缓存池的管理器对象使用的标记参数，标记有多少个对象在引用该缓存池对象，(pool和pool里面的instance个数是对称的，代表使用这个缓存池生成出来的对象个数)。
    public int _mPoolUserCount = 0;

    //标记这个缓存池对象最后一次返回给缓存池管理器的时间
    public float _mLastReturnToPoolManagerTime = 0.0f;

    //标记这个缓存池对象在返回给缓存池的时间限制到多少就关闭缓存池
    public float _mPoolShutDownTime = 0.0f;

    //缓存池锁定标记，多重锁定可以保证自动释放不会影响该缓存池
    protected int LockCount = 0;
	public bool PoolIsUsing
	{
		get
		{
		    // True for any non-zero count, negative values included.
		    return _mPoolUserCount == 0?false:true;
		}
	}
    public bool PoolIsStarted {
        get {
            return mPoolIsStarted;
        }
    }
	public bool Locked
	{
		get{return LockCount > 0;}
	}
	public virtual void LockPool()
	{
		LockCount++;
	}
	public virtual void UnlockPool()
	{
		LockCount--;
		// The clamp keeps the counter from going below zero, so an extra UnlockPool does nothing;
		// after two locks and one unlock the pool is still locked.
		LockCount = Mathf.Clamp(LockCount,0,Int32.MaxValue);
	}
    //-------------------------------------------------
    public virtual int InstanceCount
    {
        get
        {
            // The base class reports 0; only an override gives a real count.
            return 0;
        }
    }
	//-------------------------------------------------
	//缓存池接口定义，派生类实现了这个构造层次作为子缓存池的一个实现类型
	//-------------------------------------------------
	public abstract void Discard(GameObject instance, GameObjectPoolIndication _flag);
}
