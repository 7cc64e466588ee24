/*
 * Serializes DominateStoneProperty records and lists of them, with each list prefixed by an Int32
 * count. Each record has eight fields written as ID, Type, Level, Exp, PutOnType, PutOnID, Slot
 * and Count. The binary Read overloads return no status, while the ViStringIStream overloads
 * report success and stop at the first field that fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 龙玉
public static class DominateStonePropertySerializer
{
	public static void Append(ViOStream OS, DominateStoneProperty value)
	{
		Int32Serializer.Append(OS, value.ID);
		Int32Serializer.Append(OS, value.Type);
		Int16Serializer.Append(OS, value.Level);
		Int32Serializer.Append(OS, value.Exp);
		// The three placement fields go through Int8Serializer, while Type and Count use
		// Int32Serializer. Any reader must use the same serializers at the same positions.
		Int8Serializer.Append(OS, value.PutOnType);
		Int8Serializer.Append(OS, value.PutOnID);
		Int8Serializer.Append(OS, value.Slot);
		Int32Serializer.Append(OS, value.Count);
	}

	public static void Append(ViOStream OS, List<DominateStoneProperty> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (DominateStoneProperty temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out DominateStoneProperty value)
	{
		Int32Serializer.Read(IS, out value.ID);
		Int32Serializer.Read(IS, out value.Type);
		Int16Serializer.Read(IS, out value.Level);
		Int32Serializer.Read(IS, out value.Exp);
		Int8Serializer.Read(IS, out value.PutOnType);
		Int8Serializer.Read(IS, out value.PutOnID);
		Int8Serializer.Read(IS, out value.Slot);
		Int32Serializer.Read(IS, out value.Count);
	}

	public static void Read(ViIStream IS, out List<DominateStoneProperty> list)
	{
		Int32 count;
		IS.Read(out count);

		// Example: a count of 3 with IS.RemainLength of at least 3 reads three records of eight
		// fields each, while a count of -1 returns an empty list.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<DominateStoneProperty>();
			return;
		}

		list = new List<DominateStoneProperty>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			DominateStoneProperty temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out DominateStoneProperty value)
	{
		value = new DominateStoneProperty();
		if (!Int32Serializer.Read(IS, out value.ID))
			{ return false; }

		if (!Int32Serializer.Read(IS, out value.Type))
			{ return false; }

		if (!Int16Serializer.Read(IS, out value.Level))
			{ return false; }

		if (!Int32Serializer.Read(IS, out value.Exp))
			{ return false; }

		if (!Int8Serializer.Read(IS, out value.PutOnType))
			{ return false; }

		if (!Int8Serializer.Read(IS, out value.PutOnID))
			{ return false; }

		if (!Int8Serializer.Read(IS, out value.Slot))
			{ return false; }

		if (!Int32Serializer.Read(IS, out value.Count))
			{ return false; }

		return true;
	}

	public static bool Read(ViStringIStream IS, out List<DominateStoneProperty> list)
	{
		// list starts as null, so a caller sees null when the count cannot be read or is negative.
		// After a record fails, list keeps the records already added.
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<DominateStoneProperty>();
		for (Int32 i = 0; i < count; ++i)
		{
			DominateStoneProperty temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
