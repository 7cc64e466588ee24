/*
 * Keeps one static stack of reusable T instances for each T. GetObject creates four new instances
 * whenever the stack is empty and pops one; Discard pushes an instance back, and CleanPool empties
 * the stack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CSharpBasicObjectPool<T> where T : new()
{
    public const int DEFAULE_POOL_INCREASE_DEFAULT_SIZE = 4;

	static Stack<T> _AvailableObjectStack = new Stack<T>();
	
	//----------------------------------------------
	public static T GetObject()
	{
		// Refills four at a time, so a call on an empty pool leaves three spares.
		if(_AvailableObjectStack.Count == 0){
			for(int i = 0; i < DEFAULE_POOL_INCREASE_DEFAULT_SIZE; i++){
				T newInstance = default(T);
				newInstance = new T();
				_AvailableObjectStack.Push(newInstance);
			}
		}
		T returnObject = _AvailableObjectStack.Pop();
		return returnObject;
	}
	public static void Discard(T _instance)
	{
		if(_instance == null){
			HayUtil.Debug.LogError("[CSharpCommonObjectPool][Discard Instance Is NULL][POOL INDICATOR: "  + typeof(T).FullName + " ]");
            return;
		}
		// There is no cap and no duplicate check: discarding the same instance twice puts it on
		// the stack twice.
		_AvailableObjectStack.Push(_instance);
	}
    public static void CleanPool() {
        if (_AvailableObjectStack.Count > 0) {
            _AvailableObjectStack.Clear();
        }
    }
}
