/// <summary>
/// Converts SummonObjectInfo values and count-prefixed lists of them between the project's streams.
/// A record has eighteen fields: two unsigned 64-bit ids around MonsterID, a ViVector3 Position, a
/// float Direct, then fourteen 32-bit values from LifeTime through CritDefence. Append, the
/// ViIStream Read and the bool-returning ViStringIStream Read must all walk these fields in the
/// same order.
/// </summary>
public static class SummonObjectInfoSerializer
{
	public static void Append(ViOStream OS, SummonObjectInfo value)
	{
		UInt64Serializer.Append(OS, value.Index);
		Int32Serializer.Append(OS, value.MonsterID);
		UInt64Serializer.Append(OS, value.BelongID);
		ViVector3Serializer.Append(OS, value.Position);
		// Direct is the only field written through FloatSerializer. Its position decides where the
		// run of 32-bit values begins.
		FloatSerializer.Append(OS, value.Direct);
		Int32Serializer.Append(OS, value.LifeTime);
		// Level through CritDefence are all 32-bit. Reordering two of them in only Append or only
		// Read would still parse, but silently swap their values.
		Int32Serializer.Append(OS, value.Level);
		Int32Serializer.Append(OS, value.MaxHP);
		Int32Serializer.Append(OS, value.PhyAttack);
		Int32Serializer.Append(OS, value.MagAttack);
		Int32Serializer.Append(OS, value.PhyDefence);
		Int32Serializer.Append(OS, value.MagDefence);
		Int32Serializer.Append(OS, value.PhyDefenceDec);
		Int32Serializer.Append(OS, value.MagDefenceDec);
		Int32Serializer.Append(OS, value.Hit);
		Int32Serializer.Append(OS, value.Dodge);
		Int32Serializer.Append(OS, value.CritVal);
		Int32Serializer.Append(OS, value.CritDefence);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<SummonObjectInfo> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (SummonObjectInfo current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out SummonObjectInfo value)
	{
		UInt64Serializer.Read(IS, out value.Index);
		Int32Serializer.Read(IS, out value.MonsterID);
		UInt64Serializer.Read(IS, out value.BelongID);
		// Position is read with ViVector3Serializer. Its encoded size must match Append for Direct
		// and every later stat to line up.
		ViVector3Serializer.Read(IS, out value.Position);
		FloatSerializer.Read(IS, out value.Direct);
		Int32Serializer.Read(IS, out value.LifeTime);
		Int32Serializer.Read(IS, out value.Level);
		Int32Serializer.Read(IS, out value.MaxHP);
		Int32Serializer.Read(IS, out value.PhyAttack);
		Int32Serializer.Read(IS, out value.MagAttack);
		Int32Serializer.Read(IS, out value.PhyDefence);
		Int32Serializer.Read(IS, out value.MagDefence);
		Int32Serializer.Read(IS, out value.PhyDefenceDec);
		Int32Serializer.Read(IS, out value.MagDefenceDec);
		Int32Serializer.Read(IS, out value.Hit);
		Int32Serializer.Read(IS, out value.Dodge);
		Int32Serializer.Read(IS, out value.CritVal);
		Int32Serializer.Read(IS, out value.CritDefence);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<SummonObjectInfo> list)
	{
		int num;
		IS.Read(out num);
		// A count outside 0..IS.RemainLength gives an empty list. For example, a count of 100 with
		// RemainLength 10 reads no records.
		if (num >= 0 && num <= IS.RemainLength)
		{
			// The range check above keeps a corrupt count from presetting an oversized capacity.
			list = new System.Collections.Generic.List<SummonObjectInfo>(num);
			for (int i = 0; i < num; i++)
			{
				SummonObjectInfo value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<SummonObjectInfo>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out SummonObjectInfo value)
	{
		// When one of the eighteen reads fails, the out struct keeps the fields read so far and
		// the rest stay at default.
		value = default(SummonObjectInfo);
		if (!UInt64Serializer.Read(IS, out value.Index))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.MonsterID))
		{
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.BelongID))
		{
			return false;
		}
		if (!ViVector3Serializer.Read(IS, out value.Position))
		{
			return false;
		}
		if (!FloatSerializer.Read(IS, out value.Direct))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.LifeTime))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Level))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.MaxHP))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.PhyAttack))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.MagAttack))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.PhyDefence))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.MagDefence))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.PhyDefenceDec))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.MagDefenceDec))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Hit))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Dodge))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.CritVal))
		{
			return false;
		}
		// CritDefence is the last field, so passing this check means the full record was consumed.
		if (!Int32Serializer.Read(IS, out value.CritDefence))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<SummonObjectInfo> list)
	{
		list = null;
		int num;
		if (!IS.Read(out num) || num < 0)
		{
			return false;
		}
		// The count is not checked against remaining input here. Elements are added one by one,
		// and a failure returns false with the partial list.
		list = new System.Collections.Generic.List<SummonObjectInfo>();
		for (int i = 0; i < num; i++)
		{
			SummonObjectInfo value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
