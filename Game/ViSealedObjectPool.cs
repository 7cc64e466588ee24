/*
 * Keeps one static stack of reusable objects per closed type T. GetObject refills an empty stack
 * with eight new instances, each passed through InitObject, and then pops one. Discard calls Reset
 * on an object and pushes it back.
 */
using System.Collections.Generic;

public class ViSealedPooledObjectInterface
{
	public virtual void InitObject()
	{
	}

	public virtual void Reset()
	{
	}
}

public class ViSealedObjectPool<T> where T : ViSealedPooledObjectInterface, new()
{
	public const int DEFAULE_POOL_INCREASE_DEFAULT_SIZE = 8;

	private static Stack<T> _AvailableObjectStack = new Stack<T>();

	public static T GetObject()
	{
		if (_AvailableObjectStack.Count == 0)
		{
			for (int i = 0; i < 8; i++)
			{
				T val = new T();
				val.InitObject();
				_AvailableObjectStack.Push(val);
			}
		}
		T result = _AvailableObjectStack.Pop();
		return result;
	}

	public static void Discard(T _instance)
	{
		// A null argument is ignored, so null never enters the stack.
		if (_instance != null)
		{
			_instance.Reset();
			_AvailableObjectStack.Push(_instance);
		}
	}
}
