/*
 * Serializes BattleBuff records, an 8-bit BuffType followed by a 16-bit Percent, and
 * count-prefixed lists of them. Values are written through ViOStream and read through ViIStream or
 * ViStringIStream in that same field order.
 */
using System.Collections.Generic;

public static class BattleBuffSerializer
{
	public static void Append(ViOStream OS, BattleBuff value)
	{
		Int8Serializer.Append(OS, value.BuffType);
		Int16Serializer.Append(OS, value.Percent);
	}

	public static void Append(ViOStream OS, List<BattleBuff> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (BattleBuff value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out BattleBuff value)
	{
		Int8Serializer.Read(IS, out value.BuffType);
		Int16Serializer.Read(IS, out value.Percent);
	}

	public static void Read(ViIStream IS, out List<BattleBuff> list)
	{
		int num;
		IS.Read(out num);
		// Out-of-range counts give an empty list and read no entries. For example, a count of 3
		// with RemainLength 2 reads nothing further.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<BattleBuff>();
			return;
		}
		list = new List<BattleBuff>(num);
		for (int i = 0; i < num; i++)
		{
			BattleBuff value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out BattleBuff value)
	{
		value = default(BattleBuff);
		if (!Int8Serializer.Read(IS, out value.BuffType))
		{
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.Percent))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<BattleBuff> list)
	{
		// Null means the count itself was missing or negative. A failed entry instead returns
		// false with a partial list.
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		list = new List<BattleBuff>();
		for (int i = 0; i < count; i++)
		{
			BattleBuff item;
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
