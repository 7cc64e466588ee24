/*
 * Keeps one registry of object pools for the whole process. Pools are keyed first by the managed
 * type's full name and then by a parameter string the caller chooses, so one type can have several
 * separate pools. GetObject and SpawnPool both go through _GetObjectPool, which creates, registers
 * and starts a pool the first time it is asked for. Discard finds an object's pool through the
 * reverse table and hands the object back to it. Init builds the root GameObject whose helper
 * calls AutoShutdownAndDestoryPool on a timer; that pass shuts down idle pools and later removes
 * them, while KillAllUnusedPool removes them at once.
 */
using System.Collections.Generic;

public class PoolManager : iMemoryEventInterface
{
	/// <summary>
	/// The outer key is typeof(T).FullName and the inner key is the UserParameter, with one pool
	/// per parameter. Both cleanup methods delete inner dictionaries once they become empty.
	/// </summary>
	static private Dictionary<string, Dictionary<string, iObjectPoolInterface>> mPoolManagerDict = new Dictionary<string, Dictionary<string, iObjectPoolInterface>>();
    /// <summary>
    /// Maps each registered pool to itself, so Discard can check by reference whether an object's
    /// pool is still registered. Entries are added and removed in step with mPoolManagerDict.
    /// </summary>
    static private Dictionary<iObjectPoolInterface, iObjectPoolInterface> mPoolLookbackDict = new Dictionary<iObjectPoolInterface, iObjectPoolInterface>();
    /// <summary>
    /// Created by Init. It carries the cAutoPoolFreeHelper whose coroutine drives the timed
    /// cleanup.
    /// </summary>
    static public UnityEngine.GameObject mPoolManagerRootObjectRef = null;
    static public string mPoolRootName = "PoolRoot";
	static private PoolManager _mInstance = null;

    /// <summary>
    /// Number of seconds the helper coroutine waits between calls to AutoShutdownAndDestoryPool.
    /// </summary>
    static public float mAutoCheckPoolTimeLenght = 300f;
    /// <summary>
    /// A pool must have been unowned and idle for more than this many seconds before a check shuts
    /// it down. Example: with checks every 300 s, a pool that went idle 290 s before a check
    /// survives that check and is shut down at the next one, when it has been idle for 590 s.
    /// </summary>
    static public float mAutoShutDownPoolTimeLenght = 298f;
	/// <summary>
	/// Number of seconds a pool must stay shut down before a check removes it from both tables, so
	/// removal always happens on a later check than the shutdown.
	/// </summary>
	static public float mAutoDestoryPoolTimeLenght = 298f;
	
	#region //------------------ Func ------------------
	//-------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Make Public Access Pool Object.
	/// </summary>
	public TYPE_ManagedObject GetObject<TYPE_ManagedObject>(string UserParameter = "_DefaultParameter_", int PoolIncreaseNum = 2, int PoolInitNum = 2, int PoolMaxLimit = 0) where TYPE_ManagedObject : iManagedObjectInterface, new() {
		// The arguments are passed by meaning, not by position. This method lists PoolIncreaseNum
		// before PoolInitNum, while _GetObjectPool lists them the other way round.
		cObjectPool<TYPE_ManagedObject> Pool = _GetObjectPool<TYPE_ManagedObject>( UserParameter, PoolInitNum, PoolIncreaseNum, PoolMaxLimit );
		if ( Pool == null ) {
			// Reached only when the registered pool cannot be cast to this generic pool type.
			return ( TYPE_ManagedObject )null;
		}
		return Pool.GetObject();
	}

	public void Discard<TYPE_ManagedObject>( TYPE_ManagedObject _object ) where TYPE_ManagedObject : iManagedObjectInterface, new() {

		if ( _object == null ) {
			return;
		}

		// With no pool reference there is nowhere to return the object, so it is reset and
		// destroyed instead.
		if ( _object.miObjectPoolInterfaceRef == null) {
			_object.Reset();
			_object.Destory();
			return;
		}

		// Null when a cleanup pass has already removed the pool or when the pool has another
		// generic type. In that case the object is destroyed rather than pushed into a pool that
		// is no longer tracked.
		cObjectPool<TYPE_ManagedObject> Pool = GetPoolFromBaseInterfaceRef<TYPE_ManagedObject> ( _object.miObjectPoolInterfaceRef );
		if ( Pool == null ) {
			_object.Reset();
			_object.Destory();
			return;
		}
		Pool.Discard( _object );
	}

	//-------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Call by manager object, Make userowned Pool Object.
	///	Notice: You Will Will need To Take Care Release By Self.
	/// </summary>
	public cObjectPool<TYPE_ManagedObject> SpawnPool<TYPE_ManagedObject>(string UserParameter = "_DefaultParameter_", int PoolInitNum = 2, int PoolIncreaseNum = 2, int PoolMaxLimit = 0) where TYPE_ManagedObject : iManagedObjectInterface, new() {
		// Returns the same shared pool that GetObject uses for this type and parameter. The raised
		// owned count stops both cleanup methods from shutting it down until a matching
		// DiscardPool call brings the count back to zero.
		cObjectPool<TYPE_ManagedObject> UserPool = _GetObjectPool<TYPE_ManagedObject>( UserParameter, PoolInitNum, PoolIncreaseNum, PoolMaxLimit );
		UserPool._mPoolUserOwnedCount ++;
		return UserPool;
	}

	//-------------------------------------------------------------------------------------------------------------
	private cObjectPool<TYPE_ManagedObject> _GetObjectPool<TYPE_ManagedObject>( string UserParameter = "_DefaultParameter_", int PoolInitNum = 2, int PoolIncreaseNum = 2, int PoolMaxLimit = 0) where TYPE_ManagedObject : iManagedObjectInterface, new() {
			
		iObjectPoolInterface ObjectPool = null;
		// The type's full name is the first-level key.
		string TypeFullName = typeof( TYPE_ManagedObject ).FullName;
		if ( mPoolManagerDict.ContainsKey ( TypeFullName ) ) {

			Dictionary<string, iObjectPoolInterface> ObjectPoolDict = mPoolManagerDict[ TypeFullName ];
			// A new parameter for a type that is already known gets its own pool next to the
			// existing ones.
			if ( ObjectPoolDict.ContainsKey ( UserParameter ) ) {
				ObjectPool = ObjectPoolDict[ UserParameter ];
			} else {
				ObjectPool = new cObjectPool<TYPE_ManagedObject>();
				ObjectPool.UserParameter = UserParameter;
				ObjectPoolDict.Add( UserParameter, ObjectPool );
				// Registering the pool in the reverse table lets Discard find it later from an
				// object's pool reference.
				mPoolLookbackDict.Add( ObjectPool, ObjectPool );
			}

		} else {
			
			ObjectPool = new cObjectPool<TYPE_ManagedObject>();
			ObjectPool.UserParameter = UserParameter;

			Dictionary<string, iObjectPoolInterface> ObjectPoolDict = new Dictionary<string, iObjectPoolInterface>();
			ObjectPoolDict.Add( UserParameter, ObjectPool );

			mPoolManagerDict.Add( TypeFullName, ObjectPoolDict );
			mPoolLookbackDict.Add( ObjectPool, ObjectPool );

		}
		
		// The size arguments only matter when the pool is created or restarted after a shutdown. A
		// pool that is already running keeps its first sizes and ignores these values.
		if ( ObjectPool.PoolIsStarted == false) {
			ObjectPool.StartPool( PoolInitNum, PoolIncreaseNum, PoolMaxLimit );
		}
		return ObjectPool as cObjectPool<TYPE_ManagedObject>;

	}

	//-------------------------------------------------------------------------------------------------------------
	public void DiscardPool<TYPE_ManagedObject>( cObjectPool<TYPE_ManagedObject> Pool ) where TYPE_ManagedObject : iManagedObjectInterface, new() {
		if ( Pool == null ) {
			return;
		}
		// Only a pool that is still registered under this type and parameter is released. A pool
		// that cleanup has already removed is left as it is.
		if ( mPoolManagerDict.ContainsKey ( typeof ( TYPE_ManagedObject ).FullName ) && mPoolManagerDict[ typeof ( TYPE_ManagedObject ).FullName ].ContainsKey ( Pool.UserParameter ) ) {
			// Each call lowers the owned count by one, so SpawnPool and DiscardPool calls must
			// pair up before the pool can be released.
			Pool._mPoolUserOwnedCount --;
			if ( Pool.PoolIsUserOwned == false && Pool.ManagedObjectIsUsing == false) {
				// Stamping the current time starts the idle clock that AutoShutdownAndDestoryPool
				// compares against mAutoShutDownPoolTimeLenght.
				Pool._mLastNoOwnedAndNoManagerObjectUsedTime = UnityEngine.Time.realtimeSinceStartup;
			}
		}
	}

	//-------------------------------------------------------------------------------------------------------------
	private cObjectPool<TYPE_ManagedObject> GetPoolFromBaseInterfaceRef<TYPE_ManagedObject>( iObjectPoolInterface _poolRef ) where TYPE_ManagedObject : iManagedObjectInterface, new() {
		if ( mPoolLookbackDict.ContainsKey ( _poolRef ) ) {
			// The as cast returns null if the pool's generic type differs from TYPE_ManagedObject.
			return mPoolLookbackDict[_poolRef] as cObjectPool<TYPE_ManagedObject>;
		} else {
			return null;
		}
	}
	
	#endregion //------------------ Func ------------------
	
	#region //------------------ System Manager ------------------
	//-------------------------------------------------------------------------------------------------------------
	public static PoolManager Instance {
		get {
			if ( _mInstance == null ) {
				// Created on first access. All tables are static, so every instance shares the
				// same state.
				_mInstance = new PoolManager();
			}
			return _mInstance;
		}
	}
	
	//-------------------------------------------------------------------------------------------------------------
	public void Init() {

		// Each call creates another root object and another helper coroutine.
		mPoolManagerRootObjectRef = new UnityEngine.GameObject();
		UnityLayerAndTags.ProcessLogicGameObjectSetting( mPoolManagerRootObjectRef, mPoolRootName );

		cAutoPoolFreeHelper PoolAutoFree = mPoolManagerRootObjectRef.AddComponent<cAutoPoolFreeHelper>();
		PoolAutoFree.mPoolManagerRef = this;
		// Starts the coroutine that calls AutoShutdownAndDestoryPool every
		// mAutoCheckPoolTimeLenght seconds.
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

		// Unlike the timed pass, this removes every unowned idle pool right away, no matter how
		// long it has been idle.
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

		// Keys are collected here and removed after the loop, because changing a Dictionary while
		// enumerating it throws InvalidOperationException.
		List<string> RemoveTypeKeyList = new List<string>();
		Dictionary<string, iObjectPoolInterface> ObjectPoolDict = null;
		foreach ( var KVPObjectPool in mPoolManagerDict ) {
			if ( KVPObjectPool.Value.Count == 0 ) {
				continue;
			}
			ObjectPoolDict = KVPObjectPool.Value;
			RemoveTypeKeyList.Clear();
			foreach ( var KVPPoolItem in KVPObjectPool.Value ) {
				iObjectPoolInterface Pool = KVPPoolItem.Value;
				// Pools that are user-owned or still have objects handed out are kept.
				if ( Pool.PoolIsUserOwned == false && Pool.ManagedObjectIsUsing == false ) {
					// A pool the timed pass has already shut down skips ShutdownPool but is still
					// removed.
					if ( Pool.PoolIsStarted ) {
						Pool.ShutdownPool();
					}
					RemoveTypeKeyList.Add( KVPPoolItem.Key );
				}
			}
			if ( RemoveTypeKeyList.Count > 0 ) {
				for ( int Index = 0; Index < RemoveTypeKeyList.Count; Index ++ ) {
					// The pool reference is read before its key is removed, because it is needed
					// to remove the pool from mPoolLookbackDict.
					iObjectPoolInterface Pool = ObjectPoolDict[ RemoveTypeKeyList[ Index ] ];
					ObjectPoolDict.Remove( RemoveTypeKeyList[ Index ] );
					mPoolLookbackDict.Remove( Pool );
				}
			}
		}
		RemoveTypeKeyList.Clear();

		// A second pass removes types whose inner dictionary is now empty. It runs separately
		// because the first pass is still enumerating mPoolManagerDict.
		foreach ( var KVPObjectPool in mPoolManagerDict ) {
			if ( KVPObjectPool.Value.Count == 0 ) {
				RemoveTypeKeyList.Add ( KVPObjectPool.Key );
			}
		}
		if ( RemoveTypeKeyList.Count > 0 ) {
			for ( int Index = 0; Index < RemoveTypeKeyList.Count; Index ++ ) {
				mPoolManagerDict.Remove( RemoveTypeKeyList[ Index ] );
			}
		}

	}

	//-------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Auto Shutdown Unused Pool By Current Time And Pool LastTime Comparsion.
	/// For Release Memory Use, Which Is Load Heavy.
	/// </summary>
	public void AutoShutdownAndDestoryPool() {
		
		// No pool is shut down or removed while the dispatcher is in CHALLENGEMODESTATE; the work
		// waits for a later check.
		if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE) {
			return;
		}

		if ( mPoolManagerDict.Count == 0 ) {
			return;
		}

		List<string> RemoveTypeKeyList = new List<string>();
		Dictionary<string, iObjectPoolInterface> ObjectPoolDict = null;
		foreach ( var KVPObjectPool in mPoolManagerDict ) {
			if ( KVPObjectPool.Value.Count == 0 ) {
				continue;
			}
			ObjectPoolDict = KVPObjectPool.Value;
			RemoveTypeKeyList.Clear();
			foreach ( var KVPPoolItem in KVPObjectPool.Value ) {
				iObjectPoolInterface Pool = KVPPoolItem.Value;
				if ( Pool.PoolIsUserOwned == false && Pool.ManagedObjectIsUsing == false ) {
					if ( Pool.PoolIsStarted ) {
						// Shutting down only stops the pool. It stays registered and can be
						// removed on a later check through the else branch.
						if ( UnityEngine.Time.realtimeSinceStartup - Pool._mLastNoOwnedAndNoManagerObjectUsedTime > mAutoShutDownPoolTimeLenght ) {
							Pool.ShutdownPool();
						}
					} else {
						// Example: a pool shut down at t=600 s is removed at the t=900 s check,
						// because 300 is greater than 298.
						if ( UnityEngine.Time.realtimeSinceStartup - Pool._mPoolShutDownTime > mAutoDestoryPoolTimeLenght ) {
							RemoveTypeKeyList.Add( KVPPoolItem.Key );
						}
					}
				}
			}
			if ( RemoveTypeKeyList.Count > 0 ) {
				for ( int Index = 0; Index < RemoveTypeKeyList.Count; Index ++ ) {
					iObjectPoolInterface Pool = ObjectPoolDict[ RemoveTypeKeyList[ Index ] ];
					ObjectPoolDict.Remove( RemoveTypeKeyList[ Index ] );
					mPoolLookbackDict.Remove( Pool );
				}
			}
		}
		RemoveTypeKeyList.Clear();
		
		// Removes types left with no pools after the removals above.
		foreach ( var KVPObjectPool in mPoolManagerDict ) {
			if ( KVPObjectPool.Value.Count == 0 ) {
				RemoveTypeKeyList.Add ( KVPObjectPool.Key );
			}
		}
		if ( RemoveTypeKeyList.Count > 0 ) {
			for ( int Index = 0; Index < RemoveTypeKeyList.Count; Index ++ ) {
				mPoolManagerDict.Remove( RemoveTypeKeyList[ Index ] );
			}
		}

	}

	#endregion //------------------ System Manager ------------------
	
}//Class_end
