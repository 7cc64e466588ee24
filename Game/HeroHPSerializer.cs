/// <summary>
/// Converts HeroHP values and count-prefixed lists of them between the project's streams. A record
/// is HeroIndex as a 64-bit value followed by LeftHP as a 32-bit value. CheckBattleResultSerializer
/// embeds these lists as HeroHPList.
/// </summary>
public static class HeroHPSerializer
{
	public static void Append(ViOStream OS, HeroHP value)
	{
		Int64Serializer.Append(OS, value.HeroIndex);
		Int32Serializer.Append(OS, value.LeftHP);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<HeroHP> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (HeroHP current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out HeroHP value)
	{
		// The out struct is filled field by field, so both fields must be read here for the method
		// to compile.
		Int64Serializer.Read(IS, out value.HeroIndex);
		Int32Serializer.Read(IS, out value.LeftHP);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<HeroHP> list)
	{
		int num;
		IS.Read(out num);
		// Counts such as -3, or ones above IS.RemainLength, give an empty list without reading any
		// records.
		if (num >= 0 && num <= IS.RemainLength)
		{
			list = new System.Collections.Generic.List<HeroHP>(num);
			for (int i = 0; i < num; i++)
			{
				HeroHP value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<HeroHP>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out HeroHP value)
	{
		// Starting from default means a failed LeftHP read still returns the HeroIndex already
		// read.
		value = default(HeroHP);
		if (!Int64Serializer.Read(IS, out value.HeroIndex))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.LeftHP))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<HeroHP> list)
	{
		list = null;
		int num;
		if (!IS.Read(out num) || num < 0)
		{
			return false;
		}
		// A failed element ends the loop with false, but the partial list is still returned.
		list = new System.Collections.Generic.List<HeroHP>();
		for (int i = 0; i < num; i++)
		{
			HeroHP value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
