/*
 * Converts ExpeditionNodeProperty records to and from streams, with fields in the order
 * ExpeditionID, PlayerName, Flag, BoxEvent and HPPercent. PlayerName and HPPercent are strings
 * handled by StringSerializer. Lists are an Int32 count followed by the records, and the text
 * overloads return false at the first field that fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ExpeditionNodePropertySerializer
{
	public static void Append(ViOStream OS, ExpeditionNodeProperty value)
	{
		Int32Serializer.Append(OS, value.ExpeditionID);
		// PlayerName sits between ExpeditionID and Flag; moving it here needs the same change in
		// both Read overloads below.
		StringSerializer.Append(OS, value.PlayerName);
		Int8Serializer.Append(OS, value.Flag);
		Int16Serializer.Append(OS, value.BoxEvent);
		StringSerializer.Append(OS, value.HPPercent);
	}

	public static void Append(ViOStream OS, List<ExpeditionNodeProperty> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (ExpeditionNodeProperty temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out ExpeditionNodeProperty value)
	{
		Int32Serializer.Read(IS, out value.ExpeditionID);
		StringSerializer.Read(IS, out value.PlayerName);
		Int8Serializer.Read(IS, out value.Flag);
		Int16Serializer.Read(IS, out value.BoxEvent);
		StringSerializer.Read(IS, out value.HPPercent);
	}

	public static void Read(ViIStream IS, out List<ExpeditionNodeProperty> list)
	{
		Int32 count;
		IS.Read(out count);

		// A count below zero or above IS.RemainLength returns an empty list without reading any
		// record.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<ExpeditionNodeProperty>();
			return;
		}

		list = new List<ExpeditionNodeProperty>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			ExpeditionNodeProperty temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out ExpeditionNodeProperty value)
	{
		// If a field fails, the fields after it keep the values of a new ExpeditionNodeProperty().
		value = new ExpeditionNodeProperty();
		if (!Int32Serializer.Read(IS, out value.ExpeditionID))
			{ return false; }

		if (!StringSerializer.Read(IS, out value.PlayerName))
			{ return false; }

		if (!Int8Serializer.Read(IS, out value.Flag))
			{ return false; }

		if (!Int16Serializer.Read(IS, out value.BoxEvent))
			{ return false; }

		if (!StringSerializer.Read(IS, out value.HPPercent))
			{ return false; }

		return true;
	}

	public static bool Read(ViStringIStream IS, out List<ExpeditionNodeProperty> list)
	{
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<ExpeditionNodeProperty>();
		for (Int32 i = 0; i < count; ++i)
		{
			ExpeditionNodeProperty temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
