/// <summary>
/// Converts ArenaLogProperty values and count-prefixed lists of them between the project's stream
/// types, using seven fields in one fixed order that Append and both Read paths must share. The
/// ViIStream overloads return no status. The ViStringIStream overloads return false at the first
/// field or element that fails to read.
/// </summary>
public static class ArenaLogPropertySerializer
{
	public static void Append(ViOStream OS, ArenaLogProperty value)
	{
		Int64Serializer.Append(OS, value.Time);
		Int8Serializer.Append(OS, value.Result);
		Int64Serializer.Append(OS, value.AtkID);
		Int32Serializer.Append(OS, value.AtkRank);
		Int64Serializer.Append(OS, value.DefID);
		StringSerializer.Append(OS, value.DefName);
		Int32Serializer.Append(OS, value.DefRank);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<ArenaLogProperty> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (ArenaLogProperty current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out ArenaLogProperty value)
	{
		Int64Serializer.Read(IS, out value.Time);
		Int8Serializer.Read(IS, out value.Result);
		Int64Serializer.Read(IS, out value.AtkID);
		Int32Serializer.Read(IS, out value.AtkRank);
		Int64Serializer.Read(IS, out value.DefID);
		StringSerializer.Read(IS, out value.DefName);
		Int32Serializer.Read(IS, out value.DefRank);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<ArenaLogProperty> list)
	{
		int num;
		IS.Read(out num);
		// A count outside 0..IS.RemainLength yields an empty list and no elements are read. For
		// example, a count of 1000 with RemainLength 40 leaves the stream just past the count.
		if (num >= 0 && num <= IS.RemainLength)
		{
			// The bound above keeps a corrupt count from requesting an oversized preset capacity
			// here.
			list = new System.Collections.Generic.List<ArenaLogProperty>(num);
			for (int i = 0; i < num; i++)
			{
				ArenaLogProperty value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<ArenaLogProperty>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out ArenaLogProperty value)
	{
		// On failure, fields read before the bad one keep their values and later fields stay at
		// default.
		value = default(ArenaLogProperty);
		if (!Int64Serializer.Read(IS, out value.Time))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.Result))
		{
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.AtkID))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.AtkRank))
		{
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.DefID))
		{
			return false;
		}
		if (!StringSerializer.Read(IS, out value.DefName))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.DefRank))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<ArenaLogProperty> list)
	{
		list = null;
		int num;
		if (!IS.Read(out num) || num < 0)
		{
			return false;
		}
		// Unlike the ViIStream path, the count is not checked against the remaining input and no
		// capacity is preset. A failing element returns false with the earlier records still in
		// the non-null list.
		list = new System.Collections.Generic.List<ArenaLogProperty>();
		for (int i = 0; i < num; i++)
		{
			ArenaLogProperty value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
