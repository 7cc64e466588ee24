/*
 * Serializes BattleAttr records, an 8-bit Type followed by a 32-bit Value, either one at a time or
 * as count-prefixed lists. Append writes to a ViOStream, and the Read overloads read back from a
 * ViIStream or a ViStringIStream. Every overload must visit the fields in the same order, because
 * each field is read back by its position.
 */
using System.Collections.Generic;

public static class BattleAttrSerializer
{
	public static void Append(ViOStream OS, BattleAttr value)
	{
		Int8Serializer.Append(OS, value.Type);
		Int32Serializer.Append(OS, value.Value);
	}

	public static void Append(ViOStream OS, List<BattleAttr> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (BattleAttr value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out BattleAttr value)
	{
		Int8Serializer.Read(IS, out value.Type);
		Int32Serializer.Read(IS, out value.Value);
	}

	public static void Read(ViIStream IS, out List<BattleAttr> list)
	{
		int num;
		IS.Read(out num);
		// The count is checked against IS.RemainLength before it sets the list's capacity, so a
		// bad count cannot request a huge allocation.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<BattleAttr>();
			return;
		}
		list = new List<BattleAttr>(num);
		for (int i = 0; i < num; i++)
		{
			BattleAttr value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out BattleAttr value)
	{
		// Zeroing the value first keeps the out parameter assigned on every early return. If the
		// Value read fails, Type still holds what was parsed.
		value = default(BattleAttr);
		if (!Int8Serializer.Read(IS, out value.Type))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Value))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<BattleAttr> list)
	{
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		list = new List<BattleAttr>();
		for (int i = 0; i < count; i++)
		{
			BattleAttr item;
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
