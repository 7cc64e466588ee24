/*
 * Serializes GlobalPlayerBriefProperty records, which mix widths: a 64-bit PlayerID, a Name
 * string, three unsigned 32-bit fields, a 64-bit OffLineTime, an unsigned 8-bit VIP and a signed
 * 8-bit EquipedBadget. Lists are written as a count followed by the records. The writer and both
 * readers walk the fields in the same order. Only the ViStringIStream reader reports failure.
 */
using System.Collections.Generic;

public static class GlobalPlayerBriefPropertySerializer
{
	public static void Append(ViOStream OS, GlobalPlayerBriefProperty value)
	{
		UInt64Serializer.Append(OS, value.PlayerID);
		// Name sits between numeric fields, so every field after it can only be found once
		// StringSerializer has consumed the string. Reordering it in one overload misaligns all
		// later fields.
		StringSerializer.Append(OS, value.Name);
		UInt32Serializer.Append(OS, value.Power);
		UInt32Serializer.Append(OS, value.Level);
		UInt32Serializer.Append(OS, value.ServantTemplateID);
		Int64Serializer.Append(OS, value.OffLineTime);
		UInt8Serializer.Append(OS, value.VIP);
		Int8Serializer.Append(OS, value.EquipedBadget);
	}

	public static void Append(ViOStream OS, List<GlobalPlayerBriefProperty> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (GlobalPlayerBriefProperty value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out GlobalPlayerBriefProperty value)
	{
		UInt64Serializer.Read(IS, out value.PlayerID);
		StringSerializer.Read(IS, out value.Name);
		UInt32Serializer.Read(IS, out value.Power);
		UInt32Serializer.Read(IS, out value.Level);
		UInt32Serializer.Read(IS, out value.ServantTemplateID);
		Int64Serializer.Read(IS, out value.OffLineTime);
		UInt8Serializer.Read(IS, out value.VIP);
		Int8Serializer.Read(IS, out value.EquipedBadget);
	}

	public static void Read(ViIStream IS, out List<GlobalPlayerBriefProperty> list)
	{
		int num;
		IS.Read(out num);
		// A count that is negative or above IS.RemainLength returns an empty list and leaves the
		// stream after the count.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<GlobalPlayerBriefProperty>();
			return;
		}
		list = new List<GlobalPlayerBriefProperty>(num);
		for (int i = 0; i < num; i++)
		{
			GlobalPlayerBriefProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out GlobalPlayerBriefProperty value)
	{
		// Starting from default means a failure at, say, Level leaves PlayerID, Name and Power
		// parsed and the later fields at their defaults.
		value = default(GlobalPlayerBriefProperty);
		if (!UInt64Serializer.Read(IS, out value.PlayerID))
		{
			return false;
		}
		if (!StringSerializer.Read(IS, out value.Name))
		{
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.Power))
		{
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.Level))
		{
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.ServantTemplateID))
		{
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.OffLineTime))
		{
			return false;
		}
		if (!UInt8Serializer.Read(IS, out value.VIP))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.EquipedBadget))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<GlobalPlayerBriefProperty> list)
	{
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		// A failed entry returns false with the players read so far kept.
		list = new List<GlobalPlayerBriefProperty>();
		for (int i = 0; i < count; i++)
		{
			GlobalPlayerBriefProperty item;
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
