/*
 * Serializes BattleForm, whose HeroList and BeastID fields both go through Int32Serializer in that
 * order. Lists are written as a count followed by the entries. Binary reads never fail outwardly,
 * while ViStringIStream reads stop and return false at the first failing field.
 */
using System.Collections.Generic;

public static class BattleFormSerializer
{
	public static void Append(ViOStream OS, BattleForm value)
	{
		Int32Serializer.Append(OS, value.HeroList);
		Int32Serializer.Append(OS, value.BeastID);
	}

	public static void Append(ViOStream OS, List<BattleForm> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (BattleForm value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out BattleForm value)
	{
		Int32Serializer.Read(IS, out value.HeroList);
		Int32Serializer.Read(IS, out value.BeastID);
	}

	public static void Read(ViIStream IS, out List<BattleForm> list)
	{
		int num;
		IS.Read(out num);
		// The count must lie between 0 and IS.RemainLength, or the result is an empty list with
		// the stream left just past the count.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<BattleForm>();
			return;
		}
		list = new List<BattleForm>(num);
		for (int i = 0; i < num; i++)
		{
			BattleForm value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out BattleForm value)
	{
		// The value starts at default, so if BeastID fails, HeroList keeps its parsed number and
		// BeastID stays 0.
		value = default(BattleForm);
		if (!Int32Serializer.Read(IS, out value.HeroList))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.BeastID))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<BattleForm> list)
	{
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		// If an entry fails, false is returned with the earlier forms already added.
		list = new List<BattleForm>();
		for (int i = 0; i < count; i++)
		{
			BattleForm item;
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
