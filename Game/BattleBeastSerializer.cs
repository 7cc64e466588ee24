/*
 * Converts BattleBeast records (64-bit Index, 32-bit BeastID, 8-bit Star) to and from a
 * ViOStream/ViIStream pair and a ViStringIStream, either singly or as lists prefixed by their
 * count. The binary reads report no failure. The ViStringIStream reads return false at the first
 * field or entry that fails.
 */
using System.Collections.Generic;

public static class BattleBeastSerializer
{
	public static void Append(ViOStream OS, BattleBeast value)
	{
		UInt64Serializer.Append(OS, value.Index);
		Int32Serializer.Append(OS, value.BeastID);
		Int8Serializer.Append(OS, value.Star);
	}

	public static void Append(ViOStream OS, List<BattleBeast> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (BattleBeast value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out BattleBeast value)
	{
		UInt64Serializer.Read(IS, out value.Index);
		Int32Serializer.Read(IS, out value.BeastID);
		Int8Serializer.Read(IS, out value.Star);
	}

	public static void Read(ViIStream IS, out List<BattleBeast> list)
	{
		int num;
		IS.Read(out num);
		// Checking the count against RemainLength bounds the capacity passed below. A count out of
		// range returns an empty list without reading any entries.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<BattleBeast>();
			return;
		}
		list = new List<BattleBeast>(num);
		for (int i = 0; i < num; i++)
		{
			BattleBeast value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out BattleBeast value)
	{
		value = default(BattleBeast);
		if (!UInt64Serializer.Read(IS, out value.Index))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.BeastID))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.Star))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<BattleBeast> list)
	{
		// The list is null only when the count is missing or negative.
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		list = new List<BattleBeast>();
		for (int i = 0; i < count; i++)
		{
			BattleBeast item;
			// A failed entry ends the loop and returns false, and the entries read so far stay in
			// the list.
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
