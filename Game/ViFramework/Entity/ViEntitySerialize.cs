using System.Collections.Generic;

/// <summary>
/// An entity in a call's arguments travels as its ID (0 for none); reading looks the ID up among the
/// live entities of the cell connection (EntityManager, set when the connection starts).
/// A list is an int count, then the IDs.
/// </summary>
public static class ViEntitySerialize
{
	public static ViEntityManager EntityManager;

	public static void Append<T>(ViOStream OS, T value) where T : class, ViEntity
	{
		OS.Append(value != null ? value.ID : 0UL);
	}

	public static void Append<T>(ViOStream OS, List<T> list) where T : class, ViEntity
	{
		OS.Append(list.Count);
		foreach (T value in list)
			Append(OS, value);
	}

	public static void Read<T>(ViIStream IS, out T value) where T : class, ViEntity
	{
		ulong ID;
		IS.Read(out ID);
		value = _Find<T>(ID);
	}

	public static void Read<T>(ViIStream IS, out List<T> list) where T : class, ViEntity
	{
		int count;
		IS.Read(out count);
		list = new List<T>();
		for (int i = 0; i < count; ++i)
		{
			T value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	/// <summary>
	/// False when the text is no ID or names no live entity of type T.
	/// </summary>
	public static bool Read<T>(ViStringIStream IS, out T value) where T : class, ViEntity
	{
		ulong ID;
		value = null;
		if (!IS.Read(out ID))
			return false;
		value = _Find<T>(ID);
		return value != null;
	}

	public static bool Read<T>(ViStringIStream IS, out List<T> list) where T : class, ViEntity
	{
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
			return false;
		list = new List<T>();
		for (int i = 0; i < count; ++i)
		{
			T value;
			if (!Read(IS, out value))
				return false;
			list.Add(value);
		}
		return true;
	}

	static T _Find<T>(ulong ID) where T : class, ViEntity
	{
		if (ID == 0 || EntityManager == null)
			return null;
		return EntityManager.GetEntity(ID) as T;
	}
}
