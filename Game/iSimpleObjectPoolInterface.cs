/*
 * Holds the shared state and life cycle of simple pools: the started flag, the owned and in-use
 * counters, and the two timestamps the managers compare against when deciding on shutdown and
 * removal. StartPool creates a helper GameObject for each pool, under SimpleObjectPoolManager's
 * root, that calls AutoFree on a timer. ShutdownPool destroys that helper and records the shutdown
 * time.
 */
using UnityEngine;

public class iSimpleObjectPoolInterface : iMemoryEventInterface {
	
	/// <summary>
	/// The smallest initial instance count a pool accepts.
	/// </summary>
	public const int DEFAULT_POOL_MIN_SIZE = 16;
	/// <summary>
	/// The smallest batch size a pool accepts when it grows.
	/// </summary>
	public const int DEFAULE_POOL_INCREASE_MIN_SIZE = 8;
    public const int DEFAULE_POOL_INCREASE_DEFAULT_SIZE = 16;
    /// <summary>
    /// The free-stack array gets room for this many extra batches beyond the instances it holds.
    /// </summary>
    public const int DEAFULE_POOL_INC_RETAIN_FACTOR = 4;

    /// <summary>
    /// Number of seconds between AutoFree calls from each pool's helper.
    /// </summary>
    static public float mAutoFreePoolTimeLenght = 240f;

	GameObject mAutoFreeHelperObject;

	protected bool mPoolIsStarted = false;
	public int _mPoolUserOwnedCount = 0;
	public int _mManagedObjectUseCount = 0;
	/// <summary>
	/// Starts at float.MinValue, so a pool that has never handed out an object counts as idle for
	/// longer than any threshold. GetObject sets it to float.MaxValue.
	/// </summary>
	public float _mLastNoOwnedAndNoManagerObjectUsedTime = float.MinValue;
	/// <summary>
	/// Holds float.MaxValue while the pool is started and the shutdown time once it is stopped.
	/// </summary>
	public float _mPoolShutDownTime = float.MinValue;
	
	#region //------------------ Override ------------------
	
	//-------------------------------------------------------------------------------------------------------------
	public virtual void StartPool( int PoolInitNum = DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum = DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit = 0  ) {

		// Created once per pool object and kept until ShutdownPool.
		if ( mAutoFreeHelperObject == null ) {

			mAutoFreeHelperObject = new GameObject();
			cSimpleObjectPoolAutoFreeHelper AutoFree = mAutoFreeHelperObject.AddComponent<cSimpleObjectPoolAutoFreeHelper>();
			AutoFree.mObjectPoolRef = this;
			AutoFree.StartAutoFree();
			UnityLayerAndTags.ProcessLogicGameObjectSetting( mAutoFreeHelperObject, ToString() );
            // Throws a NullReferenceException if SimpleObjectPoolManager.Init has not run, because
            // the root reference is still null.
            mAutoFreeHelperObject.transform.parent = SimpleObjectPoolManager.mPoolManagerRootObjectRef.transform;

		}
		mPoolIsStarted = true;
		_mPoolShutDownTime = float.MaxValue;

	}

	//-------------------------------------------------------------------------------------------------------------
	public virtual void ShutdownPool() {

		mPoolIsStarted = false;
		
		if ( mAutoFreeHelperObject != null ) {

			// Deactivating first triggers the helper's OnDisable, which stops its coroutine at
			// once; Destroy itself only takes effect at the end of the frame.
			if ( mAutoFreeHelperObject.activeSelf ) {
				mAutoFreeHelperObject.SetActive( false );
			}
			GameObject.Destroy( mAutoFreeHelperObject );
			mAutoFreeHelperObject = null;

		}

		_mPoolShutDownTime = Time.realtimeSinceStartup;

	}

	//-------------------------------------------------------------------------------------------------------------
	public virtual void AutoFree() {
	}

	//-------------------------------------------------------------------------------------------------------------
	public virtual void ClearPool() {
	}
	
	#endregion //------------------ Override ------------------
	
	#region //------------------ Property ------------------

	public bool PoolIsUserOwned {
		get {
			// Any nonzero count, including a negative one, counts as owned.
			if ( _mPoolUserOwnedCount == 0 ) {
				return false;
			}
			return true;
		}
	}

	public bool ManagedObjectIsUsing {
		get {
			// Any nonzero count, including a negative one, counts as in use.
			if ( _mManagedObjectUseCount == 0 ) {
				return false;
			}
			return true;
		}
	}

	public bool PoolIsStarted {
		get {
			return mPoolIsStarted;
		}
	}

	#endregion //------------------ Property ------------------
	
}//Class_end
