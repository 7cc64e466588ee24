/*
 * Keeps a static pool of List<T> instances for each capacity, one stack per capacity shared by all
 * callers using the same T. GetCollection clamps the requested size to 1..65535, refills an empty
 * or missing stack with two lists created with that capacity, pops one and empties it. Discard
 * empties the list and files it under its current Capacity, capping each stack like the array
 * pool. CleanPool forgets every stack.
 */
using System.Collections.Generic;
using UnityEngine;

//提供根据数据元素大小条件的CSharp ListCollection池对象

public class CSharpBasicObjectListCollectionCachePool<T> where T : new()
{
	public const int DEFAULE_POOL_INCREASE_DEFAULT_SIZE = 2;
    public const int CACHE_POOL_MAX_SIZE = 64;

	static Dictionary<int, Stack<List<T>>> _AvailableListCollectionObjectDictStack = new Dictionary<int, Stack<List<T>>>(new IntCompare());

    //----------------------------------------------
    public static List<T> GetCollection(int _lenght)
    {
		_lenght = Mathf.Clamp(_lenght, 1, ushort.MaxValue);
		Stack<List<T>> ownedstack = null;
		if (_AvailableListCollectionObjectDictStack.TryGetValue(_lenght,out ownedstack)) {
			if (ownedstack.Count == 0) {
				for (int i = 0; i < DEFAULE_POOL_INCREASE_DEFAULT_SIZE; i++) {
				    List<T> collection = new List<T>(_lenght);
					ownedstack.Push(collection);
				}
			}
		}
		else {
			ownedstack = new Stack<List<T>>();
			for (int i = 0; i < DEFAULE_POOL_INCREASE_DEFAULT_SIZE; i++) {
                List<T> collection = new List<T>(_lenght);
				ownedstack.Push(collection);
			}
			_AvailableListCollectionObjectDictStack.Add(_lenght,ownedstack);
		}
		
		List<T> returnObject = ownedstack.Pop();
		// Cleared again on retrieval, so the caller gets Count 0 even if the list was changed
		// after it was discarded.
		if(returnObject.Count > 0){
			returnObject.Clear();
		}
		return returnObject;
    }
	public static void Discard(List<T> _arrayInstance)
    {
		if(_arrayInstance == null){
			HayUtil.Debug.LogError("[CSharpBasicObjectListCollectionCachePool][Discard List Array Instance Is NULL][POOL INDICATOR: "  + typeof(T).FullName + " ]");
			return;
		}
		// A list with Capacity 0, such as a new List<T>() that never held items, is rejected and
		// not pooled.
		if(_arrayInstance.Capacity == 0){
			HayUtil.Debug.LogError("[CSharpBasicObjectListCollectionCachePool][Discard List Array Instance Lenght Is ZERO][POOL INDICATOR: "  + typeof(T).FullName + " ]");
			return;
		}

		if(_arrayInstance.Count > 0){
			_arrayInstance.Clear();
		}
        
        
		Stack<List<T>> ownedstack = null;
		// The key is the current Capacity, not the size first requested: a list from
		// GetCollection(10) that grew past 10 items comes back under its larger capacity and is
		// only handed out for requests of that size.
		if (_AvailableListCollectionObjectDictStack.TryGetValue(_arrayInstance.Capacity,out ownedstack)) {
            if (ownedstack.Count > CACHE_POOL_MAX_SIZE)
            {
                return;
            }
			ownedstack.Push(_arrayInstance);
		}
		else {
			// When no stack exists for this capacity, a new empty list of the same capacity is
			// stored, and the instance passed in is not kept.
			ownedstack = new Stack<List<T>>();
            List<T> collection = new List<T>(_arrayInstance.Capacity);
			ownedstack.Push(collection);
			_AvailableListCollectionObjectDictStack.Add(_arrayInstance.Capacity,ownedstack);
		}
    }

	public static void CleanPool(){
		if(_AvailableListCollectionObjectDictStack.Count > 0){
			_AvailableListCollectionObjectDictStack.Clear();
		}
	}
}
