/*
 * Serializes HeroDetailList as exactly four hero records, Element0 through Element3, each handled
 * by HeroPropertySerializer, with no count of its own. Only lists of HeroDetailList get an Int32
 * count. GlobalExpeditionPropertySerializer embeds one HeroDetailList in each property.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class HeroDetailListSerializer
{
	public static void Append(ViOStream OS, HeroDetailList value)
	{
		// All four elements are always written, in order 0 to 3, and the Read overloads take them
		// back by position.
		HeroPropertySerializer.Append(OS, value.Element0);
		HeroPropertySerializer.Append(OS, value.Element1);
		HeroPropertySerializer.Append(OS, value.Element2);
		HeroPropertySerializer.Append(OS, value.Element3);
	}

	public static void Append(ViOStream OS, List<HeroDetailList> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (HeroDetailList temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out HeroDetailList value)
	{
		HeroPropertySerializer.Read(IS, out value.Element0);
		HeroPropertySerializer.Read(IS, out value.Element1);
		HeroPropertySerializer.Read(IS, out value.Element2);
		HeroPropertySerializer.Read(IS, out value.Element3);
	}

	public static void Read(ViIStream IS, out List<HeroDetailList> list)
	{
		Int32 count;
		IS.Read(out count);

		// A count that is negative or above IS.RemainLength gives an empty list. Each accepted
		// entry consumes four hero records.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<HeroDetailList>();
			return;
		}

		list = new List<HeroDetailList>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			HeroDetailList temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out HeroDetailList value)
	{
		// value is reset first, so a failure at Element2, for example, returns false with Element0
		// and Element1 filled and the rest at their defaults.
		value = new HeroDetailList();
		if (!HeroPropertySerializer.Read(IS, out value.Element0))
			{ return false; }

		if (!HeroPropertySerializer.Read(IS, out value.Element1))
			{ return false; }

		if (!HeroPropertySerializer.Read(IS, out value.Element2))
			{ return false; }

		if (!HeroPropertySerializer.Read(IS, out value.Element3))
			{ return false; }

		return true;
	}

	/// <summary>
	/// list is null if the count cannot be read or is negative, otherwise it holds the records
	/// parsed before any failure.
	/// </summary>
	public static bool Read(ViStringIStream IS, out List<HeroDetailList> list)
	{
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<HeroDetailList>();
		for (Int32 i = 0; i < count; ++i)
		{
			HeroDetailList temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
