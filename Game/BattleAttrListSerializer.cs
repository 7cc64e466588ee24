/*
 * Writes and reads BattleAttrList values and lists of them in two stream formats, handing each
 * entry's inner List to BattleAttrSerializer. The binary layout therefore nests counts: an outer
 * count, then, for each entry, its own count followed by its attributes.
 */
using System.Collections.Generic;

public static class BattleAttrListSerializer
{
	public static void Append(ViOStream OS, BattleAttrList value)
	{
		BattleAttrSerializer.Append(OS, value.List);
	}

	public static void Append(ViOStream OS, List<BattleAttrList> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (BattleAttrList value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out BattleAttrList value)
	{
		BattleAttrSerializer.Read(IS, out value.List);
	}

	public static void Read(ViIStream IS, out List<BattleAttrList> list)
	{
		int num;
		IS.Read(out num);
		// A negative count, or one above the remaining length, returns an empty list and leaves
		// the stream just past the count. For example, a count of 500 with 40 remaining reads no
		// entries.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<BattleAttrList>();
			return;
		}
		list = new List<BattleAttrList>(num);
		for (int i = 0; i < num; i++)
		{
			BattleAttrList value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out BattleAttrList value)
	{
		value = default(BattleAttrList);
		if (!BattleAttrSerializer.Read(IS, out value.List))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<BattleAttrList> list)
	{
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		list = new List<BattleAttrList>();
		for (int i = 0; i < count; i++)
		{
			BattleAttrList item;
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
