/*
 * Keeps a static pool of T arrays for each exact length, one stack per length shared by all
 * callers using the same T. GetCollection clamps the requested length, refills an empty or missing
 * stack with two new arrays, and pops one. Discard resets every element to default and pushes the
 * array back under its own Length. CleanPool drops all stacks at once, so later requests start
 * from freshly allocated arrays.
 */
using System.Collections.Generic;
using UnityEngine;

//提供根据数据元素大小条件的CSharp数组池对象
public class CSharpBasicObjectArrayCollectionCachePool<T> where T : new()
{
	public const int DEFAULE_POOL_INCREASE_DEFAULT_SIZE = 2;
    public const int CACHE_POOL_MAX_SIZE = 64;

	static Dictionary<int, Stack<T[]>> _AvailableArrayObjectDictStack = new Dictionary<int, Stack<T[]>>(new IntCompare());

    //----------------------------------------------
    public static T[] GetCollection(int _lenght)
    {
		// A request of 0 or less gets a 1-element array, and one above 65535 is cut to 65535, so
		// the array can be shorter than asked.
		_lenght = Mathf.Clamp(_lenght, 1, ushort.MaxValue);
		Stack<T[]> ownedstack = null;
		if (_AvailableArrayObjectDictStack.TryGetValue(_lenght,out ownedstack)) {
			if (ownedstack.Count == 0) {
				// Two arrays are made per refill, so after the Pop below one spare stays in the
				// stack for the next request of this length.
				for (int i = 0; i < DEFAULE_POOL_INCREASE_DEFAULT_SIZE; i++) {
					T[] collection = new T[_lenght];
					ownedstack.Push(collection);
				}
			}
		}
		else {
			ownedstack = new Stack<T[]>();
			for (int i = 0; i < DEFAULE_POOL_INCREASE_DEFAULT_SIZE; i++) {
				T[] collection = new T[_lenght];
				ownedstack.Push(collection);
			}
			_AvailableArrayObjectDictStack.Add(_lenght,ownedstack);
		}
		
		T[] returnObject = ownedstack.Pop();
		return returnObject;
    }
	public static void Discard(T[] _arrayInstance)
    {
		if(_arrayInstance == null){
			HayUtil.Debug.LogError("[CSharpBasicObjectArrayPool][Discard Array Instance Is NULL][POOL INDICATOR: "  + typeof(T).FullName + " ]");
			return;
		}
		if(_arrayInstance.Length == 0){
			HayUtil.Debug.LogError("[CSharpBasicObjectArrayPool][Discard Array Instance Lenght Is ZERO][POOL INDICATOR: "  + typeof(T).FullName + " ]");
			return;
		}
		// Elements are reset before pooling, so the next caller of GetCollection receives an array
		// holding only default values.
		for (int i = 0; i < _arrayInstance.Length;i++ ){
			_arrayInstance[i] = default(T);
		}
		Stack<T[]> ownedstack = null;
		if (_AvailableArrayObjectDictStack.TryGetValue(_arrayInstance.Length,out ownedstack)) {
            // The size check comes before the push, so a stack can reach 65 arrays: at 64 one more
            // is pushed, and at 65 the array is dropped and left to the garbage collector.
            if (ownedstack.Count > CACHE_POOL_MAX_SIZE)
            {
                return;
            }
			ownedstack.Push(_arrayInstance);
		}
		else {
			ownedstack = new Stack<T[]>();
			ownedstack.Push(_arrayInstance);
			_AvailableArrayObjectDictStack.Add(_arrayInstance.Length,ownedstack);
		}
    }

	public static void CleanPool(){
		if(_AvailableArrayObjectDictStack.Count > 0){
			_AvailableArrayObjectDictStack.Clear();
		}
	}
}
