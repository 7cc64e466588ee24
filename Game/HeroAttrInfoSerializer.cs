/// <summary>
/// Converts HeroAttrInfo values, and lists of them, to and from the project's streams. Each record
/// is a 64-bit field named NONE followed by List in BattleAttrSerializer's encoding.
/// CheckBattleResultSerializer writes its HeroAttrList through this class.
/// </summary>
public static class HeroAttrInfoSerializer
{
	public static void Append(ViOStream OS, HeroAttrInfo value)
	{
		Int64Serializer.Append(OS, value.NONE);
		// List is last in the record, and its encoding comes from BattleAttrSerializer. A record's
		// length therefore depends on that nested content.
		BattleAttrSerializer.Append(OS, value.List);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<HeroAttrInfo> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (HeroAttrInfo current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out HeroAttrInfo value)
	{
		Int64Serializer.Read(IS, out value.NONE);
		BattleAttrSerializer.Read(IS, out value.List);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<HeroAttrInfo> list)
	{
		int num;
		IS.Read(out num);
		// A count outside 0..IS.RemainLength yields an empty list, and the stream is left just
		// past the count.
		if (num >= 0 && num <= IS.RemainLength)
		{
			list = new System.Collections.Generic.List<HeroAttrInfo>(num);
			for (int i = 0; i < num; i++)
			{
				HeroAttrInfo value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<HeroAttrInfo>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out HeroAttrInfo value)
	{
		value = default(HeroAttrInfo);
		if (!Int64Serializer.Read(IS, out value.NONE))
		{
			return false;
		}
		// If the nested BattleAttr read fails, NONE keeps its value and false is returned.
		if (!BattleAttrSerializer.Read(IS, out value.List))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<HeroAttrInfo> list)
	{
		list = null;
		int num;
		if (!IS.Read(out num) || num < 0)
		{
			return false;
		}
		// A false return can still hand back the records read before the failure.
		list = new System.Collections.Generic.List<HeroAttrInfo>();
		for (int i = 0; i < num; i++)
		{
			HeroAttrInfo value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
