/*
 * Serializes BattleMonster records, a 64-bit Index followed by a 32-bit TemplateID, and
 * count-prefixed lists of them. The ViOStream writer and the two readers (ViIStream,
 * ViStringIStream) must agree on this field order. The string reader is the only one that reports
 * failure.
 */
using System.Collections.Generic;

public static class BattleMonsterSerializer
{
	public static void Append(ViOStream OS, BattleMonster value)
	{
		UInt64Serializer.Append(OS, value.Index);
		Int32Serializer.Append(OS, value.TemplateID);
	}

	public static void Append(ViOStream OS, List<BattleMonster> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (BattleMonster value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out BattleMonster value)
	{
		UInt64Serializer.Read(IS, out value.Index);
		Int32Serializer.Read(IS, out value.TemplateID);
	}

	public static void Read(ViIStream IS, out List<BattleMonster> list)
	{
		int num;
		IS.Read(out num);
		// The RemainLength check keeps the capacity below from growing past what the stream could
		// still hold. An out-of-range count yields an empty list.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<BattleMonster>();
			return;
		}
		list = new List<BattleMonster>(num);
		for (int i = 0; i < num; i++)
		{
			BattleMonster value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out BattleMonster value)
	{
		// Starting from default guarantees the out value is assigned. A failed TemplateID read
		// still leaves Index filled in.
		value = default(BattleMonster);
		if (!UInt64Serializer.Read(IS, out value.Index))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.TemplateID))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<BattleMonster> list)
	{
		// The result is null only when the count fails to parse or is negative.
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		list = new List<BattleMonster>();
		for (int i = 0; i < count; i++)
		{
			BattleMonster item;
			// Failure here returns false with the monsters read so far already added.
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
