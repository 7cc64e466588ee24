/// <summary>
/// Converts ArenaProperty values, and int-count-prefixed lists of them, to and from the project's
/// streams. Rank and TopRank are written as 32-bit values and WinCount as an 8-bit value, in that
/// order on every path. The string-stream overloads report success as a bool, while the byte-stream
/// overloads do not.
/// </summary>
public static class ArenaPropertySerializer
{
	public static void Append(ViOStream OS, ArenaProperty value)
	{
		Int32Serializer.Append(OS, value.Rank);
		Int32Serializer.Append(OS, value.TopRank);
		Int8Serializer.Append(OS, value.WinCount);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<ArenaProperty> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (ArenaProperty current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out ArenaProperty value)
	{
		Int32Serializer.Read(IS, out value.Rank);
		Int32Serializer.Read(IS, out value.TopRank);
		// Because Rank and TopRank share a width, swapping their order on only one side would
		// still parse but exchange the two values.
		Int8Serializer.Read(IS, out value.WinCount);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<ArenaProperty> list)
	{
		int num;
		IS.Read(out num);
		// A negative count, such as -1, fails this check and gives an empty list without reading
		// further.
		if (num >= 0 && num <= IS.RemainLength)
		{
			list = new System.Collections.Generic.List<ArenaProperty>(num);
			for (int i = 0; i < num; i++)
			{
				ArenaProperty value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<ArenaProperty>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out ArenaProperty value)
	{
		value = default(ArenaProperty);
		if (!Int32Serializer.Read(IS, out value.Rank))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.TopRank))
		{
			return false;
		}
		// WinCount is the last field, so success here means the whole record was consumed.
		if (!Int8Serializer.Read(IS, out value.WinCount))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<ArenaProperty> list)
	{
		// Callers get null only when the count is unreadable or negative; check the return value
		// before using the list.
		list = null;
		int num;
		if (!IS.Read(out num) || num < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<ArenaProperty>();
		// If an element fails partway, the list returned with false holds only the records read
		// before it.
		for (int i = 0; i < num; i++)
		{
			ArenaProperty value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
