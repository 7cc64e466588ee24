/*
 * Serializes GlobalExpeditionProperty as PlayerID (Int64), Power (Int32), DominateAttrStr (a
 * string), then HeroList, a HeroDetailList of four hero records. Lists of these get an Int32
 * count. HeroList has no count of its own because HeroDetailListSerializer writes a fixed four
 * elements.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GlobalExpeditionPropertySerializer
{
	public static void Append(ViOStream OS, GlobalExpeditionProperty value)
	{
		Int64Serializer.Append(OS, value.PlayerID);
		Int32Serializer.Append(OS, value.Power);
		StringSerializer.Append(OS, value.DominateAttrStr);
		// HeroList comes last, so each property ends with the four HeroPropertySerializer records
		// from HeroDetailListSerializer.
		HeroDetailListSerializer.Append(OS, value.HeroList);
	}

	public static void Append(ViOStream OS, List<GlobalExpeditionProperty> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (GlobalExpeditionProperty temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out GlobalExpeditionProperty value)
	{
		Int64Serializer.Read(IS, out value.PlayerID);
		Int32Serializer.Read(IS, out value.Power);
		StringSerializer.Read(IS, out value.DominateAttrStr);
		HeroDetailListSerializer.Read(IS, out value.HeroList);
	}

	public static void Read(ViIStream IS, out List<GlobalExpeditionProperty> list)
	{
		Int32 count;
		IS.Read(out count);

		// A count of 2 with IS.RemainLength 1 is treated as out of range and yields an empty list.
		// A count of 0 also yields an empty list, since the loop never runs.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<GlobalExpeditionProperty>();
			return;
		}

		list = new List<GlobalExpeditionProperty>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			GlobalExpeditionProperty temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out GlobalExpeditionProperty value)
	{
		value = new GlobalExpeditionProperty();
		if (!Int64Serializer.Read(IS, out value.PlayerID))
			{ return false; }

		if (!Int32Serializer.Read(IS, out value.Power))
			{ return false; }

		if (!StringSerializer.Read(IS, out value.DominateAttrStr))
			{ return false; }

		// A failure in any of the four hero records stops the read here, leaving HeroList partly
		// filled.
		if (!HeroDetailListSerializer.Read(IS, out value.HeroList))
			{ return false; }

		return true;
	}

	public static bool Read(ViStringIStream IS, out List<GlobalExpeditionProperty> list)
	{
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<GlobalExpeditionProperty>();
		for (Int32 i = 0; i < count; ++i)
		{
			GlobalExpeditionProperty temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
