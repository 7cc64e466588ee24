/*
 * Wraps a Unity-serialized array. Its static constructor registers length, get and set callbacks
 * with ViArrayParser for each closed type, so code holding only an object can read and write
 * elements by index.
 */
using System;
using UnityEngine;

[Serializable]
public class ViStaticArray<T> where T : new()
{
	[SerializeField]
	private T[] _values;

	/// <summary>
	/// Runs once per closed type T, so each element type gets its own registration.
	/// </summary>
	static ViStaticArray()
	{
		ViArrayParser.Register(typeof(ViStaticArray<T>), new ViArrayParser.LengthParser(GetLength));
		ViArrayParser.Register(typeof(ViStaticArray<T>), new ViArrayParser.GetObjectParser(GetObject));
		ViArrayParser.Register(typeof(ViStaticArray<T>), new ViArrayParser.SetObjectParser(SetObject));
	}

	public ViStaticArray()
	{
	}

	/// <summary>
	/// A fixed array of count elements, each a new T, so rows of a table read their slots without null checks.
	/// </summary>
	public ViStaticArray(long count)
	{
		_values = new T[count];
		for (int i = 0; i < count; ++i)
		{
			_values[i] = new T();
		}
	}

	public T this[int index]
	{
		get
		{
			return _values[index];
		}
		set
		{
			_values[index] = value;
		}
	}

	public int Length
	{
		get
		{
			return _values.Length;
		}
	}

	public T[] Array
	{
		get
		{
			return _values;
		}
	}

	internal static int GetLength(object obj)
	{
		if (obj is ViStaticArray<T>)
		{
			ViStaticArray<T> viStaticArray = (ViStaticArray<T>)obj;
			return viStaticArray.Length;
		}
		return 0;
	}

	internal static object GetObject(object obj, int index)
	{
		if (obj is ViStaticArray<T>)
		{
			ViStaticArray<T> viStaticArray = (ViStaticArray<T>)obj;
			// An index at or past Length yields default(T) instead of throwing, as does an object
			// of another type.
			if (index >= viStaticArray.Length)
			{
				return default(T);
			}
			return viStaticArray[index];
		}
		return default(T);
	}

	internal static bool SetObject(object obj, int index, object newValue)
	{
		if (obj is ViStaticArray<T>)
		{
			ViStaticArray<T> viStaticArray = (ViStaticArray<T>)obj;
			// Returns false and leaves the array unchanged when the object is another type or the
			// index is past the end.
			if (index < viStaticArray.Length)
			{
				viStaticArray[index] = (T)newValue;
				return true;
			}
		}
		return false;
	}
}
