/*
 * Converts DominateLingQiLevelUpProperty records, and lists of them, to and from
 * ViOStream/ViIStream binary streams and a ViStringIStream text stream. Each record is Type, Level
 * and Exp in that order. A list is an Int32 count followed by that many records, so Append and
 * Read must change together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 主宰灵脉培养
public static class DominateLingQiLevelUpPropertySerializer
{
	public static void Append(ViOStream OS, DominateLingQiLevelUpProperty value)
	{
		Int8Serializer.Append(OS, value.Type);
		Int16Serializer.Append(OS, value.Level);
		Int32Serializer.Append(OS, value.Exp);
	}

	public static void Append(ViOStream OS, List<DominateLingQiLevelUpProperty> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (DominateLingQiLevelUpProperty temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out DominateLingQiLevelUpProperty value)
	{
		Int8Serializer.Read(IS, out value.Type);
		Int16Serializer.Read(IS, out value.Level);
		Int32Serializer.Read(IS, out value.Exp);
	}

	public static void Read(ViIStream IS, out List<DominateLingQiLevelUpProperty> list)
	{
		Int32 count;
		IS.Read(out count);

		// A count that is negative or larger than IS.RemainLength yields an empty list, and the
		// element data is left unread. For example, a count of 500 with 40 remaining returns an
		// empty list.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<DominateLingQiLevelUpProperty>();
			return;
		}

		list = new List<DominateLingQiLevelUpProperty>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			DominateLingQiLevelUpProperty temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out DominateLingQiLevelUpProperty value)
	{
		// value is reset here first, so fields after a failed read stay at their default values.
		value = new DominateLingQiLevelUpProperty();
		if (!Int8Serializer.Read(IS, out value.Type))
			{ return false; }

		if (!Int16Serializer.Read(IS, out value.Level))
			{ return false; }

		if (!Int32Serializer.Read(IS, out value.Exp))
			{ return false; }

		return true;
	}

	public static bool Read(ViStringIStream IS, out List<DominateLingQiLevelUpProperty> list)
	{
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<DominateLingQiLevelUpProperty>();
		for (Int32 i = 0; i < count; ++i)
		{
			DominateLingQiLevelUpProperty temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
