/*
 * Writes DominateLingQiProperty records and lists of them in a binary form, and parses them from
 * binary streams or a ViStringIStream. Append and every Read overload share the field order
 * TemplateID, Active, UnlockState, Level, Exp. Lists carry an Int32 count before the records.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 主宰灵脉
public static class DominateLingQiPropertySerializer
{
	public static void Append(ViOStream OS, DominateLingQiProperty value)
	{
		Int32Serializer.Append(OS, value.TemplateID);
		Int8Serializer.Append(OS, value.Active);
		Int16Serializer.Append(OS, value.UnlockState);
		Int32Serializer.Append(OS, value.Level);
		Int32Serializer.Append(OS, value.Exp);
	}

	/// <summary>
	/// The list's Count is written before any element because the list Read overloads consume it
	/// first.
	/// </summary>
	public static void Append(ViOStream OS, List<DominateLingQiProperty> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (DominateLingQiProperty temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out DominateLingQiProperty value)
	{
		Int32Serializer.Read(IS, out value.TemplateID);
		Int8Serializer.Read(IS, out value.Active);
		Int16Serializer.Read(IS, out value.UnlockState);
		Int32Serializer.Read(IS, out value.Level);
		Int32Serializer.Read(IS, out value.Exp);
	}

	public static void Read(ViIStream IS, out List<DominateLingQiProperty> list)
	{
		Int32 count;
		IS.Read(out count);

		// The count is bounded by IS.RemainLength; an out-of-range count returns an empty list
		// instead of reading records.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<DominateLingQiProperty>();
			return;
		}

		list = new List<DominateLingQiProperty>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			DominateLingQiProperty temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out DominateLingQiProperty value)
	{
		value = new DominateLingQiProperty();
		if (!Int32Serializer.Read(IS, out value.TemplateID))
			{ return false; }

		if (!Int8Serializer.Read(IS, out value.Active))
			{ return false; }

		if (!Int16Serializer.Read(IS, out value.UnlockState))
			{ return false; }

		if (!Int32Serializer.Read(IS, out value.Level))
			{ return false; }

		if (!Int32Serializer.Read(IS, out value.Exp))
			{ return false; }

		return true;
	}

	public static bool Read(ViStringIStream IS, out List<DominateLingQiProperty> list)
	{
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<DominateLingQiProperty>();
		for (Int32 i = 0; i < count; ++i)
		{
			DominateLingQiProperty temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
