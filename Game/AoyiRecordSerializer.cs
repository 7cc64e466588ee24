/// <summary>
/// Converts AoyiRecord values and lists of them to and from the project's streams. A record is
/// Second as a 16-bit value, then HeroTemplate as a 32-bit value. A list is an int count followed
/// by that many records. CheckBattleResultSerializer nests these lists in its own layout.
/// </summary>
public static class AoyiRecordSerializer
{
	public static void Append(ViOStream OS, AoyiRecord value)
	{
		Int16Serializer.Append(OS, value.Second);
		Int32Serializer.Append(OS, value.HeroTemplate);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<AoyiRecord> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (AoyiRecord current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out AoyiRecord value)
	{
		// Filling an out struct field by field compiles only if every field gets assigned, so a
		// field added to AoyiRecord must also be read here.
		Int16Serializer.Read(IS, out value.Second);
		Int32Serializer.Read(IS, out value.HeroTemplate);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<AoyiRecord> list)
	{
		int num;
		IS.Read(out num);
		if (num >= 0 && num <= IS.RemainLength)
		{
			list = new System.Collections.Generic.List<AoyiRecord>(num);
			for (int i = 0; i < num; i++)
			{
				AoyiRecord value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<AoyiRecord>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out AoyiRecord value)
	{
		// Assigning default first lets each early return still hand back a complete out value,
		// with unread fields left at zero.
		value = default(AoyiRecord);
		if (!Int16Serializer.Read(IS, out value.Second))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.HeroTemplate))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<AoyiRecord> list)
	{
		list = null;
		int num;
		if (!IS.Read(out num) || num < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<AoyiRecord>();
		for (int i = 0; i < num; i++)
		{
			AoyiRecord value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
