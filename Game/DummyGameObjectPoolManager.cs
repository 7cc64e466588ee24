using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// GameObjectPoolManager
/// Provide the gameObject with a basic interface to be memory-managed
/// </summary>
/// <remarks>
/// Description:
///	The gameObject pool is composed of a manager and sub pools.
///	The manager is the root pool entry, and it has a map to index the sub pools by prefabName and ResType.
///	The sub pools store special prefab for special ResType.
///	If sub havn't pool created,the root pool create a new one.
///	If the sub pool is created, the root pool will get it to instance gameOjbect.
/// 
/// 	Root Pool --+--> sub pool 1 (prefab 1)
/// 				|
/// 				|--> sub pool 2 (prefab 2)
/// 				|
/// 				|--> ...
/// 				|
/// 				`--> sub pool n (prefab n)
/// 
/// All functions (prefab instance and destory) in cGameObjectPool are Atom.
/// All operation in DummyGameObjectPoolManager should be Atom.
/// 
/// This DummyGameObjectPoolManager is for internal logical(not UI) to use.
/// </remarks>
public class DummyGameObjectPoolManager : iMemoryEventInterface
{
	/// <summary>
	/// gameObject pool manager
	/// </summary>
	
	#region discard object list
	private static List<GameObject>			mDiscardGameObjectList = new List<GameObject>(); // need to be discarded
	#endregion
	
	#region object pool manager real object in game
	/// <summary>
	/// Root GameObject created by Init(); every freshly built pool takes it as Owner, so Init()
	/// must run before the first GetObject().
	/// </summary>
	public static GameObject				mGameObjectPoolManagerRootObjectRef = null;
	
	/// <summary>
	/// Name handed to UnityLayerAndTags.ProcessLogicGameObjectSetting for the root object in
	/// Init().
	/// </summary>
	public static string					mGameObjectPoolRootName = "GamePoolRootDummy";
	#endregion
	
	#region pool Dic
	/// <summary>
	///  pool dictionary
	///  | 
	/// 	ResType -|(1)
	/// 			 | |(2)
	/// 			 | |-- {Dictionary<string,cGameObjectPool>}
	/// 			 |   |(1) 			|(2)					|(3)
	/// 			 |   |-- {gameObjcetName} - {cGameObjectPool}
	/// </summary>
	private static Dictionary<ResType, Dictionary<string, cGameObjectPool>> mGameObjectPoolDict = new Dictionary<ResType, Dictionary<string, cGameObjectPool>>();
	
	/// <summary>
	/// the pool stored which can be used to new pool
	/// </summary>
	private static Stack<cGameObjectPool>	mDiscardPoolStack = new Stack<cGameObjectPool>(); // quote the recycle pool usage pattern
	#endregion
	
	#region singleton
	/// <summary>
	/// Gets the DummyGameObjectPoolManager singleton <seealso cref="DummyGameObjectPoolManager"/>
	/// </summary>
	/// <value>
	/// The <see cref="DummyGameObjectPoolManager"/> singleton <seealso cref="DummyGameObjectPoolManager"/> .
	/// </value>
	private static DummyGameObjectPoolManager _mInstance = null;
	
	/// <summary>
	/// Lazily created on first access; no locking, so the first access must come from a single
	/// thread.
	/// </summary>
	public static DummyGameObjectPoolManager Instance
	{
		get
		{
			if (_mInstance == null)
				_mInstance = new DummyGameObjectPoolManager();
			return _mInstance;
		}
	}
	#endregion
	
	#region Free Pool strategy Related
	/// <summary>
	/// Seconds between AutoShutdownPool() runs of the helper coroutine.
	/// </summary>
	public static float mAutoCheckGameObjectPoolTimeLenght = 90.0f;
	
	/// <summary>
	/// Seconds between AutoDestoryPool() runs, which trim the stack of reusable pools.
	/// </summary>
	public static float mAutoDestoryPoolTimeLenght = 300.0f;
	
	/// <summary>
	/// KillAllDestoryGameObject() runs on frames where Time.frameCount is a multiple of this; with
	/// 20 that is one frame in twenty. It must not be zero, since the modulo would divide by zero.
	/// </summary>
	public static uint mAutoDestoryGameObjectTimeTicker = 20;
	
	/// <summary>
	/// A pool idle for more than 5 * 60 = 300 seconds since its last return is shut down at the
	/// next check.
	/// </summary>
	public static float mAutoShutDownGameObjectPoolTimeLenght = 5.0f * 60; 
	#endregion
	
	#region destory gameObject Related
	/// <summary>
	/// Objects queued by DestoryGameObject(), destroyed in one batch by KillAllDestoryGameObject().
	/// </summary>
	private static List<GameObject>				mDestoryGameObjects = new List<GameObject>();
	
	/// <summary>
	/// Set of queued objects, so the same object is queued at most once and Destroy is not called
	/// twice on it.
	/// </summary>
	private static Dictionary<GameObject,GameObject>				mDestoryGameObjectsFilter = new Dictionary<GameObject, GameObject>();
	#endregion
	
	/// <summary>
	/// Pres the load.
	/// </summary>
	/// <param name='prefabName'>
	/// Prefab name.
	/// </param>
	/// <param name='prefabType'>
	/// Prefab type.
	/// </param>
	/// <param name='preLoadCount'>
	/// Pre load count.
	/// </param>
	public void PreLoad(string prefabName,ResType prefabType = ResType.T_UnkownType,uint preLoadCount = 5)
	{
		// Null, empty, unknown-type or zero-count requests do nothing.
		if (string.IsNullOrEmpty(prefabName))
			return;
		if (prefabType == ResType.T_UnkownType)
			return;
		if (preLoadCount < 1)
			return;
				
		// All instances are taken first and discarded afterwards, so each GetInstance() call
		// builds a new object instead of getting back the one just returned.
		List<GameObject> list = new List<GameObject>();
		for (int i = 0; i < preLoadCount; ++i)
		{
			GameObject obj = GetObject(prefabName,prefabType);
			if (null != obj)
			{
				list.Add(obj);
			}
		} // end for
		if (list.Count > 0)
		{
			for (int i = 0; i < list.Count; ++i)
			{
				Discard(list[i]);
			} // end for
		} // end if
	} // end PreLoad()
	
	/// <summary>
	/// Gets the object.
	/// </summary>
	/// <returns>
	/// The object.
	/// </returns>
	/// <param name='prefabName'>
	/// Prefab name.
	/// </param>
	/// <param name='prefabType'>
	/// Prefab type.
	/// </param>
	public GameObject GetObject(string prefabName,ResType prefabType = ResType.T_UnkownType)
	{
		// A null name passes this check and reaches the dictionary lookups in SpawnPool.
		if (prefabName == string.Empty)
			return null;
		if (prefabType == ResType.T_UnkownType)
			return null;
		
		// spawn pool
		cGameObjectPool pool = SpawnPool(prefabName,prefabType);
		
		// get new gameObject instance
		return pool.GetInstance();
	} // end GetObject()
	
	/// <summary>
	/// Discards the object.
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	/// <description>
	///Put the discard obj in mDiscardGameObjects,
	///Wait the Update() to process mDiscardGameObjects.
	///</description>
	public void Discard(GameObject obj)
	{
		if (null == obj)
			return;
		
		if (obj.activeSelf)
			obj.SetActive(false);
		
		mDiscardGameObjectList.Add(obj);
	} // end Discard()
	
	/// <summary>
	/// Spawns the pool.
	/// </summary>
	/// <returns>
	/// The pool.
	/// </returns>
	/// <param name='prefabName'>
	/// Prefab name.
	/// </param>
	/// <param name='prefabType'>
	/// Prefab type.
	/// </param>
	/// <description>
	/// Spwan a new pool,this is atom operation.
	/// </description>
	private cGameObjectPool SpawnPool(string prefabName,ResType prefabType = ResType.T_UnkownType)
	{
		// Finds the pool for (prefabType, prefabName), or creates one, registering the type's
		// inner dictionary on first use.
		Dictionary<string,cGameObjectPool> poolDict = null;
		// there is a protion of prefabType have sub pool
		if (mGameObjectPoolDict.ContainsKey(prefabType))
		{
			poolDict = mGameObjectPoolDict[prefabType];

			// if the prefab pool exists, return it
			if (poolDict.ContainsKey(prefabName))
				return poolDict[prefabName];
		}
		// there is no protion of prefabType has sub pool
		else
		{
			// create a new resType pool
			poolDict = new Dictionary<string, cGameObjectPool>();
			mGameObjectPoolDict.Add(prefabType,poolDict);
		}
		
		// spawn pool
		// if the prefabName pool not exists,create it
		cGameObjectPool newPool = null;
		// A recycled pool from the stack already has an Owner and only needs restarting; a new
		// pool gets the root object as Owner.
		if (mDiscardPoolStack.Count > 0)
			newPool = mDiscardPoolStack.Pop();
		else
		{
			newPool = new cGameObjectPool();
			newPool.Owner = mGameObjectPoolManagerRootObjectRef;
		}
		
		// Registered before StartPool, so if StartPool throws, the entry stays in the dictionary.
		poolDict.Add(prefabName,newPool);
		if (!newPool.PoolIsStarted)
			newPool.StartPool(prefabName,prefabType);
		
		return newPool;
	} // end SpawnPool()

	/// <summary>
	/// Processes all discard game object.
	/// </summary>
	/// <description>
	/// If this operation is used duoble Discard() can't process its tree of hierarchy.
	/// </description>
	public void ProcessAllDiscardGameObject()
	{
		// Runs every frame from the helper's Update(), so discarded objects return to their pools
		// one frame after Discard().
		if (0 == mDiscardGameObjectList.Count)
			return;
		for (int i = 0; i < mDiscardGameObjectList.Count; ++i)
		{
			GameObject obj = mDiscardGameObjectList[i];
			if (null == obj)
				continue;
			// get the reference indication to owned pool information to hold it here
			// note: if can't get indication then system will destory it right now
			GameObjectPoolIndication index = obj.GetComponent<GameObjectPoolIndication>();
			
			// the gameObject maybe is the poolManagerRootObjectRef destory it
			if (null == index)
				GameObject.Destroy(obj);
			// else do normal operation process in manager
			else
			{
				// to avoid the MonoScript hold this(like SingleNGUIPanel's discard process !!). Missing ...
				// this case will happened at referenced this -> Script.Missing
				index.DetachParent();
				// if the orginal owner pool destory or someother data loss, then destory it 
				if (null == index.OwnedPool)
					GameObject.Destroy(obj);
				else
				{
					// The pool takes the object back; once the pool is no longer in use, the idle
					// timer that AutoShutdownPool compares against starts from this moment.
					index.OwnedPool.Discard(obj,index);
					
					// if the pool not be used, update this last return to pool manager time
					if (false == index.OwnedPool.PoolIsUsing)
						index.OwnedPool._mLastReturnToPoolManagerTime = Time.realtimeSinceStartup;
				}
			} // end if
		} // end for
		// Cleared after the loop, so objects discarded during this pass are dropped without
		// processing.
		mDiscardGameObjectList.Clear();
	} // end ProcessAllDiscardGameObject()
	
	/// <summary>
	/// Init ggmeObjectPool
	/// </summary>
	public void Init() {
		// create real GameObject Object
		mGameObjectPoolManagerRootObjectRef = new GameObject();
		
		// is local dummy object ?
		UnityLayerAndTags.ProcessLogicGameObjectSetting(mGameObjectPoolManagerRootObjectRef, mGameObjectPoolRootName);
		
		// The helper drives the per-frame discard processing and the periodic shutdown and trim
		// coroutines; it lives on the root object and stops with it.
		cAutoDummyGameObjectPoolManagerFreeHelper co = mGameObjectPoolManagerRootObjectRef.AddComponent<cAutoDummyGameObjectPoolManagerFreeHelper>();
		co.mGameObjectPoolManagerRef = this;
		
		co.StartAutoFree();
	}
	
	/// <summary>
	/// Clears all pool.
	/// </summary>
	public void ClearAllPool() {
		// Same as KillAllUnusedPool().
		KillAllUnusedPool();
	}
	
	/// <summary>
	/// Kills all unused pool.
	/// </summary>
	/// <description>
	/// remove all pool not be used
	/// </description>
	public void KillAllUnusedPool() {
		// 1. go through the all the pools and remove all pool not using
		// 2. reset the discard pool list
		if (0 == mGameObjectPoolDict.Count)
			return;
		
		// record the of remove key
		List<string> removekeyList = new List<string>();
		// Keys to remove are gathered first and removed after each inner loop, because a
		// Dictionary cannot be changed while it is being enumerated.
		foreach (ResType resType in mGameObjectPoolDict.Keys)
		{
			Dictionary<string,cGameObjectPool> pool = mGameObjectPoolDict[resType];
			foreach (string key in pool.Keys)
			{
				cGameObjectPool subPool = pool[key];
				// Pools still in use are kept. Removed pools are not pushed for reuse, and the
				// whole reuse stack is emptied afterwards.
				if (false == subPool.PoolIsUsing)
				{
					// shutdown the pool
					if (subPool.PoolIsStarted)
						subPool.ShutdownPool();
					// put the key to reomve-list to be removed...
					removekeyList.Add(key);
				}
			} // end foreach
			
			// remove ...
			if (removekeyList.Count > 0)
			{
				for (int i = 0; i < removekeyList.Count; ++i)
				{
					pool.Remove(removekeyList[i]);
				} // end for
			} // end if
			
			// clean the un-need key list
			removekeyList.Clear();
		} // end foreach
		
		// clear the discard pool
		mDiscardPoolStack.Clear();
	} // end KillAllUnusedPool()
	
	/// <summary>
	/// Autoes the shutdown pool.
	/// </summary>
	public void AutoShutdownPool() {
		// Nothing is shut down while the game is in CHALLENGEMODESTATE.
		if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
			return;
		// go through the pool triger to shutdown unused pool
		if (0 == mGameObjectPoolDict.Count)
			return;
		
		// record the of remove key
		List<string> removekeyList = new List<string>();
		foreach (ResType resType in mGameObjectPoolDict.Keys)
		{
			Dictionary<string,cGameObjectPool> pool = mGameObjectPoolDict[resType];
			foreach (string key in pool.Keys)
			{
				cGameObjectPool subPool = pool[key];
				// Only started, unused pools whose last return is older than
				// mAutoShutDownGameObjectPoolTimeLenght are shut down.
				if (false == subPool.PoolIsUsing && subPool.PoolIsStarted)
				{
					// if over the auto check time, then shut it down
					if (Time.realtimeSinceStartup - subPool._mLastReturnToPoolManagerTime > mAutoShutDownGameObjectPoolTimeLenght)
					{
						subPool.ShutdownPool();
						// put the key to reomve-list to be removed...
						removekeyList.Add(key);
					}
				}
			} // end foreach
			
			// remove ...
			if (removekeyList.Count > 0)
			{
				// Each shut-down pool is pushed onto the reuse stack before it leaves the
				// dictionary, so SpawnPool can restart it for any prefab.
				for (int i = 0; i < removekeyList.Count; ++i)
				{
					// recore the used pool to be used next time...
					mDiscardPoolStack.Push(pool[removekeyList[i]]);
					// be remove
					pool.Remove(removekeyList[i]);
				} // end for
			} // end if
			
			// clean the un-need key list
			removekeyList.Clear();
		} // end foreach
	} // end AutoShutdownPool()
	
	/// <summary>
	/// Autoes the destory pool.
	/// </summary>
	/// <description>
	/// It used for avoid a lot of short time used pool are reserved as a disable pool stack(mDiscardPoolStack).
	/// </description>
	public void AutoDestoryPool() {
		// half the discard pool stack -> avoid lots of promp-option stack item destory
		if (mDiscardPoolStack.Count > 1)
		{
			// Drops half of the stack, rounded down (7 becomes 4); a stack of one or zero is
			// cleared. Repeated runs shrink it step by step.
			int halfCount = mDiscardPoolStack.Count / 2;
			for (int i = 0; i < halfCount; ++i)
				mDiscardPoolStack.Pop();
		} // end if
		else
		{
			mDiscardPoolStack.Clear();
		} // end if
	} // end AutoDestoryPool()
	
	/// <summary>
	/// Destories the game object.
	/// </summary>
	/// <param name='_obj'>
	/// If set.
	/// </param>
	public static void DestoryGameObject(GameObject _obj)
	{		
		// Deactivated at once and destroyed later in a batch on a frame-tick boundary; a repeat
		// call for the same object is ignored.
		if (null == _obj)
			return;
		if (_obj.activeSelf)
			_obj.SetActive(false);
		
		// prevent the image in mDestoryGameObjects
		if (!mDestoryGameObjectsFilter.ContainsKey(_obj))
		{
			mDestoryGameObjects.Add(_obj);
			mDestoryGameObjectsFilter.Add(_obj,_obj);
		}
	} // end DestoryGameObject()
	
	/// <summary>
	/// Kills all destory game object.
	/// </summary>
	public static void KillAllDestoryGameObject()
	{
		// Destroys the whole batch, then resets the list and the filter together so both stay in
		// step.
		if (mDestoryGameObjects.Count > 0)
		{
			for (int i = 0; i < mDestoryGameObjects.Count; ++i)
			{
				GameObject.Destroy(mDestoryGameObjects[i]);
			}
			mDestoryGameObjects.Clear();
			mDestoryGameObjectsFilter.Clear();
		}
	}
} // end of DummyGameObjectPoolManager
