/*
 * Does the same job as PoolManager, but keeps a single pool per managed type, keyed only by the
 * type's full name and built on cSimpleObjectPool. _GetObjectPool creates, registers and starts
 * pools when they are first needed, and Discard finds an object's pool through the reverse table.
 * SpawnPool and DiscardPool raise and lower an owned count that protects a pool from cleanup. Init
 * must run before any pool starts, because each started pool places its own helper object under
 * the root that Init creates. The timed cleanup first shuts down idle pools and removes them on a
 * later check, while KillAllUnusedPool removes every unowned idle pool at once.
 */
using System.Collections.Generic;

public class SimpleObjectPoolManager : iMemoryEventInterface {
	
    /// <summary>
    /// One pool per type full name, with no parameter level.
    /// </summary>
    static Dictionary<string, iSimpleObjectPoolInterface> mPoolManagerDict = new Dictionary<string, iSimpleObjectPoolInterface>();
    /// <summary>
    /// Maps each registered pool to itself, so Discard can check by reference that a pool is still
    /// registered.
    /// </summary>
    static Dictionary<iSimpleObjectPoolInterface, iSimpleObjectPoolInterface> mPoolLookbackDict = new Dictionary<iSimpleObjectPoolInterface, iSimpleObjectPoolInterface>();
    
	/// <summary>
	/// Set by Init. iSimpleObjectPoolInterface.StartPool places each pool's helper object under
	/// this root, so it must exist before any pool starts.
	/// </summary>
	static public UnityEngine.GameObject mPoolManagerRootObjectRef = null;
	static public string mPoolRootName = "SimplePoolRoot";
    static SimpleObjectPoolManager _mInstance = null;

    /// <summary>
    /// cAutoSimplePoolFreeHelper does not read this field; it waits for
    /// PoolManager.mAutoCheckPoolTimeLenght instead.
    /// </summary>
    static public float mAutoCheckPoolTimeLenght = 300f;
    /// <summary>
    /// Number of seconds a started pool must have been unowned and idle before a check shuts it
    /// down.
    /// </summary>
    static public float mAutoShutDownPoolTimeLenght = 298f;
	/// <summary>
	/// Number of seconds a pool must stay shut down before a check removes it from both tables.
	/// </summary>
	static public float mAutoDestoryPoolTimeLenght = 298f;

	#region //------------------ Func ------------------
	
	//-------------------------------------------------------------------------------------------------------------
	public TYPE_ManagedObject GetObject<TYPE_ManagedObject>( int PoolIncreaseNum = iSimpleObjectPoolInterface.DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolInitNum = iSimpleObjectPoolInterface.DEFAULT_POOL_MIN_SIZE, int PoolMaxLimit = 0 ) 
		where TYPE_ManagedObject : iSimpleManagedObjectInterface, new() {
		
		cSimpleObjectPool<TYPE_ManagedObject> Pool = _GetObjectPool<TYPE_ManagedObject>( PoolInitNum, PoolIncreaseNum, PoolMaxLimit );
		if ( Pool == null ) {
			// Reached only when the registered pool cannot be cast to this generic type. A pool
			// that has passed its limit returns null from its own GetObject instead.
			return ( TYPE_ManagedObject )null;
		}
		return Pool.GetObject();

	}

	public void Discard<TYPE_ManagedObject>( TYPE_ManagedObject _object ) where TYPE_ManagedObject : iSimpleManagedObjectInterface, new() {

		if ( _object == null ) {
			return;
		}

		// With no pool reference there is nothing to return the object to, so it is reset and
		// destroyed.
		if ( _object.miObjectPoolInterfaceRef == null) {
			_object.Reset();
			_object.Destory();
			return;
		}

		// Null when cleanup has already removed the pool or when the pool has another generic
		// type. The object is then destroyed instead of being pushed into a pool that is no longer
		// tracked.
		cSimpleObjectPool<TYPE_ManagedObject> Pool = GetPoolFromBaseInterfaceRef<TYPE_ManagedObject> ( _object.miObjectPoolInterfaceRef );
		if ( Pool == null ) {
			_object.Reset();
			_object.Destory();
			return;
		}
		// Pool.Discard pushes the object back onto the free stack and lowers the use count.
		Pool.Discard( _object );

	}

	//-------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Call by manager object, Make userowned Pool Object.
	///	Notice: You Will Will need To Take Care Release By Self.
	/// </summary>
	public cSimpleObjectPool<TYPE_ManagedObject> SpawnPool<TYPE_ManagedObject>( int PoolInitNum = iSimpleObjectPoolInterface.DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum = iSimpleObjectPoolInterface.DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit = 0) where TYPE_ManagedObject : iSimpleManagedObjectInterface, new() {

		// Returns the same shared pool that GetObject uses for this type. The raised owned count
		// keeps both cleanup methods from touching it until DiscardPool brings the count back to
		// zero.
		cSimpleObjectPool<TYPE_ManagedObject> UserPool = _GetObjectPool<TYPE_ManagedObject>( PoolInitNum, PoolIncreaseNum, PoolMaxLimit );
		UserPool._mPoolUserOwnedCount ++;
		return UserPool;

	}

	//-------------------------------------------------------------------------------------------------------------
	private cSimpleObjectPool<TYPE_ManagedObject> _GetObjectPool<TYPE_ManagedObject>( int PoolInitNum = iSimpleObjectPoolInterface.DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum = iSimpleObjectPoolInterface.DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit = 0 ) where TYPE_ManagedObject : iSimpleManagedObjectInterface, new() {
			
		iSimpleObjectPoolInterface ObjectPool = null;
		string TypeFullName = typeof( TYPE_ManagedObject ).FullName;
		if ( mPoolManagerDict.ContainsKey ( TypeFullName ) ) {
			ObjectPool = mPoolManagerDict[TypeFullName];
		} else {
			ObjectPool = new cSimpleObjectPool<TYPE_ManagedObject>();
			mPoolManagerDict.Add( TypeFullName, ObjectPool );
			mPoolLookbackDict.Add( ObjectPool, ObjectPool );
		}
		// The sizes only apply when the pool is created or restarted after a shutdown. Example: a
		// first request with init 32 builds 32 objects, and a later request with init 64 gets that
		// same 32-object pool.
		if ( ObjectPool.PoolIsStarted == false) {
			ObjectPool.StartPool( PoolInitNum, PoolIncreaseNum, PoolMaxLimit );
		}
		return ObjectPool as cSimpleObjectPool<TYPE_ManagedObject>;

	}

	//-------------------------------------------------------------------------------------------------------------
	public void DiscardPool<TYPE_ManagedObject>( cSimpleObjectPool<TYPE_ManagedObject> Pool ) where TYPE_ManagedObject : iSimpleManagedObjectInterface, new() {
		if ( Pool == null ) {
			return;
		}
		// Only the type is checked here. The count change applies to whichever pool was passed in.
		if ( mPoolManagerDict.ContainsKey ( typeof( TYPE_ManagedObject ).FullName ) ) {
			// Each call lowers the count by one, so calls must pair with SpawnPool. An extra call
			// leaves the count negative, and PoolIsUserOwned still reports a negative count as
			// owned.
			Pool._mPoolUserOwnedCount --;
			if ( Pool.PoolIsUserOwned == false && Pool.ManagedObjectIsUsing == false) {
				// Starts the idle clock that AutoShutdownAndDestoryPool measures.
				Pool._mLastNoOwnedAndNoManagerObjectUsedTime = UnityEngine.Time.realtimeSinceStartup;
			}
		}
	}

	//-------------------------------------------------------------------------------------------------------------
	private cSimpleObjectPool<TYPE_ManagedObject> GetPoolFromBaseInterfaceRef<TYPE_ManagedObject>( iSimpleObjectPoolInterface _poolRef ) where TYPE_ManagedObject : iSimpleManagedObjectInterface, new() {
		if ( mPoolLookbackDict.ContainsKey ( _poolRef ) ) {
			return mPoolLookbackDict[_poolRef] as cSimpleObjectPool<TYPE_ManagedObject>;
		} else {
			return null;
		}
	}

	#endregion //------------------ Func ------------------
	
	#region //------------------ System Manager ------------------
	//-------------------------------------------------------------------------------------------------------------
	public static SimpleObjectPoolManager Instance {
		get {
			if ( _mInstance == null ) {
				// Created on first access. The tables are static, so every instance shares them.
				_mInstance = new SimpleObjectPoolManager();
			}
			return _mInstance;
		}
	}
	
	//-------------------------------------------------------------------------------------------------------------
	public void Init() {

        // Each call creates another root object and another helper coroutine.
        mPoolManagerRootObjectRef = new UnityEngine.GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting( mPoolManagerRootObjectRef, mPoolRootName );

		// The helper calls AutoShutdownAndDestoryPool on a timer.
		cAutoSimplePoolFreeHelper PoolAutoFree = mPoolManagerRootObjectRef.AddComponent<cAutoSimplePoolFreeHelper>();
		PoolAutoFree.mPoolManagerRef = this;
		PoolAutoFree.StartAutoFree();

		mPoolManagerDict.Clear();

	}

	//-------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Execute When The New Level Is Loaded,
	/// Make Public Call This Function To Kill All Pools And Release Memory Up.
	/// Usually Or Manual Call This Will Extraly Consume CPU.
	/// NOTICE: Default Use AutoShutdownAndDestoryPool, Do Not Manual Call Them.
	/// </summary>
	public void ClearAllPool() {

		// Removes every unowned idle pool right away, no matter how long it has been idle.
		KillAllUnusedPool();

	}
	
	//-------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// This Function Has CPU Consume, Please Do not Call Frequency.
	/// </summary>
	public void KillAllUnusedPool() {
		
		if ( mPoolManagerDict.Count == 0 ) {
			return;
		}
		
		// Keys are collected and removed after the loop, because changing a Dictionary while
		// enumerating it throws InvalidOperationException.
		List<string> RemoveTypeKeyList = new List<string>();
		foreach ( var KVPPoolItem in mPoolManagerDict ) {
			iSimpleObjectPoolInterface Pool = KVPPoolItem.Value;
			if ( Pool.PoolIsUserOwned == false && Pool.ManagedObjectIsUsing == false ) {
				// A pool the timed pass has already shut down is removed without calling
				// ShutdownPool again.
				if ( Pool.PoolIsStarted ) {
					Pool.ShutdownPool();
				}
				RemoveTypeKeyList.Add(  KVPPoolItem.Key );
			}
		}

		if ( RemoveTypeKeyList.Count > 0 ) {
			for ( int Index = 0; Index < RemoveTypeKeyList.Count; Index ++ ) {
				iSimpleObjectPoolInterface Pool = mPoolManagerDict[ RemoveTypeKeyList[ Index ] ];
				mPoolManagerDict.Remove( RemoveTypeKeyList[ Index ] );
				// Keeps the reverse table in step with the main table.
				mPoolLookbackDict.Remove( Pool );
			}
		}

	}

	//-------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Auto Shutdown Unused Pool By Current Time And Pool LastTime Comparsion.
	/// For Release Memory Use, Which Is Load Heavy.
	/// </summary>
    public void AutoShutdownAndDestoryPool() {

		// No pool is shut down or removed while the dispatcher is in CHALLENGEMODESTATE.
		if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE) {
			return;
		}

		if ( mPoolManagerDict.Count == 0 ) {
			return;
		}
		
		List<string> RemoveTypeKeyList = new List<string>();
		foreach ( var KVPPoolItem in mPoolManagerDict ) {
			iSimpleObjectPoolInterface Pool = KVPPoolItem.Value;
			if ( Pool.PoolIsUserOwned == false && Pool.ManagedObjectIsUsing == false ) {
				if ( Pool.PoolIsStarted ) {
					// GetObject sets the idle time to float.MaxValue, so this difference stays
					// negative until Discard, DiscardPool or ShutdownPool stamps a real time. A
					// started pool that has never handed out an object still holds float.MinValue
					// and is shut down at the first check.
					if ( UnityEngine.Time.realtimeSinceStartup - Pool._mLastNoOwnedAndNoManagerObjectUsedTime > mAutoShutDownPoolTimeLenght ) {
						Pool.ShutdownPool();
					}
				} else {
					// The if/else means one pass never both shuts down and removes the same pool.
					// ShutdownPool stamps _mPoolShutDownTime, and a later check removes the pool
					// once more than mAutoDestoryPoolTimeLenght has passed since then.
					if ( UnityEngine.Time.realtimeSinceStartup - Pool._mPoolShutDownTime > mAutoDestoryPoolTimeLenght ) {
						RemoveTypeKeyList.Add(  KVPPoolItem.Key );
					}
				}
			}
		}

		if ( RemoveTypeKeyList.Count > 0 ) {
			for ( int Index = 0; Index < RemoveTypeKeyList.Count; Index ++ ) {
				iSimpleObjectPoolInterface Pool = mPoolManagerDict[ RemoveTypeKeyList[ Index ] ];
				mPoolManagerDict.Remove( RemoveTypeKeyList[ Index ] );
				mPoolLookbackDict.Remove( Pool );
			}
		}
		
	}
	#endregion //------------------ System Manager ------------------
	
}//Class_end
