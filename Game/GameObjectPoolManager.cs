/*
 * Groups GameObject pools by resource type and prefab name, creating a cGameObjectPool on first
 * request and reusing shut-down pools kept in a discard stack. Discard only deactivates an object
 * and queues it; the helper component's Update calls ProcessAllDiscardGameObject each frame, which
 * hands each object to its owning pool through its GameObjectPoolIndication or destroys it.
 * Coroutines on the helper periodically shut down idle unlocked pools, move them to the discard
 * stack and trim that stack. DestoryGameObject queues objects that are destroyed in batches. Init
 * creates the root object that new pools take as Owner and starts the helper, without which queued
 * discards are never processed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameObjectPoolManager : iMemoryEventInterface
{
    /*缓存池管理器类，这个类是一个二级管理器，根据下属的缓存池管理，从而建立缓存GameObject和控制GameObject生命优化GameObject创建效率
	* 用于优化性能,在加载前面景图的时候将一些公用的游戏对象提前加载进缓存管理,防止加载预制件消耗的性能; 方便对游戏对象预制件的操作等等。
	* 属于二级缓存管理：
	* 
	* 二级缓存-->每一个游戏对象预制件都有一个对应的缓存池，这个缓存池内部有属性标识这个对象预制件状态和一些功能可以决定缓存池是否需要停止生成ObjectPoolInstance.
	* 二级缓存-->GameObjectPoolManager是一个管理器对象，负责管理缓存池，没有缓存池类对象GameObjectPoolManager不会知道如何生成某样游戏对象，
	* 二级缓存-->GameObjectPoolManager可以知道一些缓存池的状态以及可以做到自动关闭缓存池对象或者销毁缓存池对象，用于优化性能。
		* 使用方法如下:
		*  
		*	1.使用方法：每一个缓存管理必定有一个Prefabe表示缓存的对象，只需要在会被缓存的对象主体加入GameObjectPoolIndication便可。
    * 		2.  这个类在缓存的对象返回缓存池自动表示那个对象是弹出到游戏里面正在使用的还是打包进缓存还未使用的。
		*	3.  如果是绑定了粒子系统并且使用的时候缓存的ObjectPoolInstance的效果表现不正常，对粒子光效绑定AutoDestoryParticleSys脚本，让它自动重置。
        *   4.  渲染效果无误的前提下，在只操作缓存对象时候尽量不要使用GameObject.SetActive()操作，因为它会让脚本重新初始化造成'断点'式的效果显示。
		*		
		*/
    public GameObjectPoolManager() { }
    //------------------------------------------------------
    //废弃游戏对象
    private static List<GameObject> mDiscardGameObjectList = new List<GameObject>();
    //------------------------------------------------------
    //游戏对象缓存池管理器根游戏对象指向。
    public static GameObject mGameObjectPoolManagerRootObjectRef = null;
    //游戏对象缓存池管理器根游戏对象名称。
    public static string mGameObjectPoolRootName = "GamePoolRootBasic";
    //游戏对象缓存池字典集
    private static Dictionary<ResType, Dictionary<string, cGameObjectPool>> mGameObjectPoolDict = new Dictionary<ResType, Dictionary<string, cGameObjectPool>>();
    //被废弃的游戏缓存池堆栈
    private static Stack<cGameObjectPool> mDiscardPoolStack = new Stack<cGameObjectPool>();
    //--------------------------------------------
    //用于进行缓存池管理器快速实现单件
    private static GameObjectPoolManager _mInstance = null;
    //自动检查开始的时间
    public static float mAutoCheckGameObjectPoolTimeLenght = 180.0f;
    //自动销毁废弃缓存池的时间
    public static float mAutoDestoryPoolTimeLenght = 300.0f;
    //自动延缓销毁游戏对象的帧计时生成因子
    public static uint mAutoDestoryGameObjectTimeTicker = 20;
    //自动关闭缓存池的时间
    public static float mAutoShutDownGameObjectPoolTimeLenght = 300.0f;
    //延缓销毁的游戏对象列表队列
    private static List<GameObject> mDestoryGameObjects = new List<GameObject>();
    //延缓销毁的游戏对象列表过滤重复字段
    private static Dictionary<GameObject, GameObject> mDestoryGameObjectsFilter = new Dictionary<GameObject, GameObject>();
    //-------------------------------------------------
    //---------------------------
    public void PreLoad(string prefabName, ResType prefabType, uint preLoadCount = 5)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            return;
        }
        if (prefabType == ResType.T_UnkownType) {
            return;
        }
        // preLoadCount is unsigned, so only 0 stops here.
        if (preLoadCount < 1)
        {
            return;
        }
        // Every instance is taken before any is discarded, so each GetObject call is served while
        // the others are still out. The discards only queue the objects, and they reach the pool
        // on the next ProcessAllDiscardGameObject.
        List<GameObject> preLoadArray = new List<GameObject>();
        for (int i = 0; i < preLoadCount; i++) {
            GameObject instance = GetObject(prefabName, prefabType);
            if (instance != null) {
                preLoadArray.Add(instance);
            }
        }
        if (preLoadArray.Count > 0) {
            for (int i = 0; i < preLoadArray.Count; i++) {
                Discard(preLoadArray[i]);
            }
        }
    }
	//---------------------------
	public GameObject GetObject(string prefabName,ResType prefabType)
	{
		if(string.IsNullOrEmpty(prefabName)){
			return null;
		}
		if(prefabType == ResType.T_UnkownType){
			return null;
		}
		// SpawnPool creates the pool on first use, so the result is whatever that pool's
		// GetInstance returns.
		cGameObjectPool pool = SpawnPool(prefabName,prefabType);
		return pool.GetInstance();
	}
	public void Discard(GameObject obj)
	{
		if(obj == null){
			return;
		}
        // The object is only deactivated and queued here; it is returned to its pool later by
        // ProcessAllDiscardGameObject. Discarding it twice before that queues it twice.
        if (obj.activeSelf) {
            obj.SetActive(false);
        }
        mDiscardGameObjectList.Add(obj);
	}
    //------------------------------------------
    private cGameObjectPool SpawnPool(string prefabName,ResType prefabType, GameObject seedPrefab = null){
        // Lookup is two levels: resource type first, then prefab name. A missing type gets an
        // empty dictionary even before any pool is added.
        Dictionary<string, cGameObjectPool> ownedDict = null;
        if(mGameObjectPoolDict.ContainsKey(prefabType)){
            ownedDict = mGameObjectPoolDict[prefabType];
            if(ownedDict.ContainsKey(prefabName)){
                return ownedDict[prefabName];
            }
        }
        else{
            ownedDict = new Dictionary<string, cGameObjectPool>();
            mGameObjectPoolDict.Add(prefabType,ownedDict);
        }

        //如果没有满足条件的已经存在创建的缓存池,则从分配的缓存池中获取可以使用的缓存池.

        cGameObjectPool temp = null;
        // A recycled pool is one that AutoShutdownPool shut down and stacked. It keeps its
        // existing Owner, while a new pool gets the root object, which is null if Init has not
        // run.
        if (mDiscardPoolStack.Count > 0) {
            temp = mDiscardPoolStack.Pop();
        }
        else {
            temp = new cGameObjectPool();
            temp.Owner = mGameObjectPoolManagerRootObjectRef;
        }
        ownedDict.Add(prefabName, temp);
        if (!temp.PoolIsStarted) {
            // SeedPrefab is assigned before StartPool so that the start call sees it. GetObject
            // passes no seed, so it is null on that path.
            temp.SeedPrefab = seedPrefab;
            temp.StartPool(prefabName, prefabType);
        }
        return temp;
    }
    //------------------------------------------
    //缓存池公共接口实现
    //------------------------------------------
    public bool VerifyPool(string prefabName,ResType prefabType){
        if(string.IsNullOrEmpty(prefabName)){
            return false;
        }
        if(prefabType == ResType.T_UnkownType){
            return false;
        }
        // Reports only whether a pool is registered, whatever its lock, use or started state.
        if(mGameObjectPoolDict.ContainsKey(prefabType) == true){
            Dictionary<string, cGameObjectPool> ownedDict = mGameObjectPoolDict[prefabType];
            if(ownedDict.ContainsKey(prefabName) == true){
                return true;
            }
            else{
                return false;
            }
        }
        else{
            return false;
        }
    }
    //------------------------------------------
    public cGameObjectPool QueryPool(string prefabName,ResType prefabType){
        // Unlike GetObject, this never creates a pool and returns null for bad input or an
        // unregistered prefab.
        if(string.IsNullOrEmpty(prefabName)){
            return null;
        }
        if(prefabType == ResType.T_UnkownType){
            return null;
        }
        if(mGameObjectPoolDict.ContainsKey(prefabType) == true){
            Dictionary<string, cGameObjectPool> ownedDict = mGameObjectPoolDict[prefabType];
            if(ownedDict.ContainsKey(prefabName) == true){
                return ownedDict[prefabName];
            }
            else{
                return null;
            }
        }
        else{
            return null;
        }
    }
    //------------------------------------------
    //返回指定缓存池的原始对象个数
    public int QueryPoolInstanceCount(string prefabName, ResType prefabType) {
        cGameObjectPool pool = QueryPool(prefabName, prefabType);
        if (pool != null) {
            return pool.InstanceCount;
        }
        return 0;
    }
    //------------------------------------------
    public bool PoolIsLocked(string prefabName,ResType prefabType){
        cGameObjectPool pool = QueryPool(prefabName,prefabType);
        if(pool != null){
            return pool.Locked;
        }
        return false;

    }
    //------------------------------------------
    public void LockPool(string prefabName,ResType prefabType)
    {
        // Locking an unregistered prefab does nothing, so a lock cannot be placed before the
        // pool's first use.
        cGameObjectPool pool = QueryPool(prefabName,prefabType);
        if(pool != null){
            pool.LockPool();
        }
    }
    //------------------------------------------
    public void UnlockPool(string prefabName,ResType prefabType)
    {
        cGameObjectPool pool = QueryPool(prefabName,prefabType);
        if(pool != null){
            pool.UnlockPool();
        }
    }
    //------------------------------------------
    public void ProcessAllDiscardGameObject()
    {
        if (mDiscardGameObjectList.Count == 0) {
            return;
        }
        for (int i = 0; i < mDiscardGameObjectList.Count; i++) {
            GameObject ownedGameObject = mDiscardGameObjectList[i];
            // Unity reports destroyed objects as equal to null, so an object destroyed after it
            // was queued is skipped.
            if (ownedGameObject == null) {
                continue;
            }

            // Objects without the indicator component cannot be pooled and are destroyed.
            GameObjectPoolIndication indicator = ownedGameObject.GetComponent<GameObjectPoolIndication>();
            if (indicator == null) {
                GameObject.Destroy(ownedGameObject);
            }
            else {
                // Detaching first hands the pool an unparented object and lets a
                // PoolGameObjectParentController parent remove it from its children.
                indicator.DetachParent();
                if (indicator.OwnedPool == null) {
                    GameObject.Destroy(ownedGameObject);
                }
                else {
                    indicator.OwnedPool.Discard(ownedGameObject,indicator);
                    // The timestamp is set only when the pool reports no users after this return;
                    // AutoShutdownPool measures idle time from it.
                    if (indicator.OwnedPool.PoolIsUsing == false) {
                        indicator.OwnedPool._mLastReturnToPoolManagerTime = Time.realtimeSinceStartup;
                    }
                }
            }
            
        }
        // The whole queue is handled in one frame and emptied only after the loop.
        mDiscardGameObjectList.Clear();
    }
    //------------------------------------------
    public static GameObjectPoolManager Instance
    {
        get
        {
            // Created lazily on first access; Init is separate and is not called here.
            if (_mInstance == null)
            {
                _mInstance = new GameObjectPoolManager();
            }
            return _mInstance;
        }
    }
    //------------------------------------------
    public void Init()
    {
        //确定游戏对象缓存池管理器基于场景根系统对象下的节点GameObject对象.
        mGameObjectPoolManagerRootObjectRef = new GameObject();
        // Each Init call creates a new root and helper and replaces the static root reference.
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mGameObjectPoolManagerRootObjectRef, mGameObjectPoolRootName);
        //添加GameObject自动释放缓存池资源辅助类
        cAutoGameObjectPoolManagerFreeHelper helper = mGameObjectPoolManagerRootObjectRef.AddComponent<cAutoGameObjectPoolManagerFreeHelper>();
        helper.mGameObjectPoolManagerRef = this;
        helper.StartAutoFree();
    }
    //------------------------------------------
    //清理所有缓存池
    public void ClearAllPool(){
        KillAllUnusedPool();
    }
    //------------------------------------------
    public void KillAllUnusedPool() {
        //全局釋放缓存池,释放下属的缓存池对象资源.
        if (mGameObjectPoolDict.Count == 0) {
            return;
        }

        // Keys are collected and removed after the loop because changing a dictionary while
        // enumerating its Keys throws InvalidOperationException.
        List<string> lockeyList = new List<string>();
		
		foreach (ResType type in mGameObjectPoolDict.Keys){
			Dictionary<string, cGameObjectPool> ownedDict = mGameObjectPoolDict[type];
			
			foreach (string key in ownedDict.Keys) {
				cGameObjectPool pool = ownedDict[key];
				// Locked pools are suspended but stay registered.
				if (pool.Locked == true) {
					pool.SuspendPool();
					continue;
				}
				// Unused pools are shut down if started and then unregistered. Unlike in
				// AutoShutdownPool, they are not pushed to the discard stack.
				if (pool.PoolIsUsing == false) {
					if (pool.PoolIsStarted) {
						pool.ShutdownPool();
					}
					lockeyList.Add(key);
				}
			}
			
			
			if (lockeyList.Count > 0) {
				for (int i = 0; i < lockeyList.Count; i++) {
					ownedDict.Remove(lockeyList[i]);
				}
			}
			
			// Cleared for each type so keys do not carry over into the next type's dictionary.
			lockeyList.Clear();
		}
        
        // Clearing the discard stack as well means the next SpawnPool for any removed prefab
        // builds a new pool. Pools still in use stay registered.
        mDiscardPoolStack.Clear();
    }
    public void AutoShutdownPool(){
        // Pools are never auto-shut while the dispatcher is in the challenge-mode state.
        if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
			return;
		}
        if (mGameObjectPoolDict.Count == 0)
        {
            return;
        }
        
        List<string> lockeyList = new List<string>();
		
		foreach (ResType type in mGameObjectPoolDict.Keys){
			Dictionary<string, cGameObjectPool> ownedDict = mGameObjectPoolDict[type];
			
			foreach (string key in ownedDict.Keys){
				cGameObjectPool pool = ownedDict[key];
				if (pool.Locked == true) {
					continue;
				}
				// Example with the 300 s limit: a pool last returned at 100 s is shut at 401 s but
				// not at exactly 400 s. A pool never returned keeps time 0, so its idle time
				// counts from startup.
				if (pool.PoolIsUsing == false && pool.PoolIsStarted && (Time.realtimeSinceStartup - pool._mLastReturnToPoolManagerTime) > mAutoShutDownGameObjectPoolTimeLenght) {
					pool.ShutdownPool();
					lockeyList.Add(key);
				}
			}
			
			
			if (lockeyList.Count > 0) {
				for (int i = 0; i < lockeyList.Count; i++) {
					// The pool is pushed before removal so SpawnPool can later reuse it for any
					// name or type.
					mDiscardPoolStack.Push(ownedDict[lockeyList[i]]);
					ownedDict.Remove(lockeyList[i]);
				}
			}
			
			lockeyList.Clear();
		}
    }
    public void AutoDestoryPool() {
        // Count is re-read on every pass as the stack shrinks. Starting from 8, the loop pops at
        // i=0 (8/2=4), i=1 (7/2=3) and i=2 (6/2=3), then stops at i=3 (5/2=2), leaving 5. A stack
        // of 1 or 0 is cleared.
        if (mDiscardPoolStack.Count > 1) {
            for (int i = 0; i < mDiscardPoolStack.Count / 2; i++)
                mDiscardPoolStack.Pop();
        }
        else {
            mDiscardPoolStack.Clear();
        }
    }
    public static void DestoryGameObject(GameObject _obj) {
        if (_obj == null) { return; }
        // Deactivated at once, so the object is hidden until the batched destroy.
        if (_obj.activeSelf) {
            _obj.SetActive(false);
        }
        // The filter dictionary keeps an object from being queued twice.
        if (!mDestoryGameObjectsFilter.ContainsKey(_obj)) {
            mDestoryGameObjects.Add(_obj);
            mDestoryGameObjectsFilter.Add(_obj, _obj);
        }
    }
    public static void KillAllDestoryGameObject() {
        if (mDestoryGameObjects.Count > 0) {
            for (int i = 0; i < mDestoryGameObjects.Count;i++ ) {
                GameObject.Destroy(mDestoryGameObjects[i]);
            }
            // The list and the filter are cleared together so that they stay in step.
            mDestoryGameObjects.Clear();
            mDestoryGameObjectsFilter.Clear();
        }
    }
}
/// <summary>
/// Component added to the pool root by Init that drives the manager's maintenance. Two endless
/// coroutines call AutoShutdownPool and AutoDestoryPool after waits read from the manager's static
/// intervals. Update processes the discard queue every frame and runs the batched destroy on frames
/// that are multiples of mAutoDestoryGameObjectTimeTicker.
/// </summary>
public class cAutoGameObjectPoolManagerFreeHelper : MonoBehaviour
{
    /// <summary>
    /// Set by Init right after AddComponent; Update and both coroutines dereference it.
    /// </summary>
    public GameObjectPoolManager mGameObjectPoolManagerRef = null;
    //----------------------------------------------
    public void StartAutoFree(){
        StartCoroutine(AutoShutdownPool());
        StartCoroutine(AutoDestoryPool());
    }
    private IEnumerator AutoShutdownPool(){
        while(true){
            // The interval is read before each wait, so a change takes effect on the next cycle.
            // WaitForSeconds follows Time.timeScale.
            yield return new WaitForSeconds(GameObjectPoolManager.mAutoCheckGameObjectPoolTimeLenght);
            mGameObjectPoolManagerRef.AutoShutdownPool();
        }
    }
    //----------------------------------------------
    private IEnumerator AutoDestoryPool() {
        while (true) {
            yield return new WaitForSeconds(GameObjectPoolManager.mAutoDestoryPoolTimeLenght);
            mGameObjectPoolManagerRef.AutoDestoryPool();
        }
    }
    private void Update()
    {
        mGameObjectPoolManagerRef.ProcessAllDiscardGameObject();
        // The ticker must stay above zero, because a modulo by zero throws. With 20, the destroy
        // runs on every twentieth frame.
        if (Time.frameCount % GameObjectPoolManager.mAutoDestoryGameObjectTimeTicker == 0) {
            GameObjectPoolManager.KillAllDestoryGameObject();
        }
    }
}
