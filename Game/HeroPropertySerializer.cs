/*
 * Serializes HeroProperty records together with count-prefixed lists of them. Each record holds
 * scalar fields plus three nested parts: SpellList and EnchantList, handled by fixed-list
 * serializers, and Wing, handled by HeroWingPropertySerializer. Append writes the fields in one
 * fixed order, and both Read overloads consume them in that same order, so each nested part is
 * read from the point where the previous field ended. The ViStringIStream reader stops at the
 * first part that fails.
 */
using System.Collections.Generic;

public static class HeroPropertySerializer
{
	public static void Append(ViOStream OS, HeroProperty value)
	{
		Int64Serializer.Append(OS, value.ID);
		Int32Serializer.Append(OS, value.TemplateId);
		Int32Serializer.Append(OS, value.Exp);
		Int16Serializer.Append(OS, value.Level);
		Int8Serializer.Append(OS, value.Rank);
		Int8Serializer.Append(OS, value.Star);
		// SpellList and EnchantList are written by their own serializers in the middle of the
		// record. The flags and later fields are located only after those bytes have been
		// consumed.
		SpellPropertyFixedListSerializer.Append(OS, value.SpellList);
		Int8Serializer.Append(OS, value.RankSlotFlag);
		Int8Serializer.Append(OS, value.FateFlag);
		EnchantFixedListSerializer.Append(OS, value.EnchantList);
		HeroWingPropertySerializer.Append(OS, value.Wing);
		Int32Serializer.Append(OS, value.BasePower);
	}

	public static void Append(ViOStream OS, List<HeroProperty> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (HeroProperty value in list)
		{
			Append(OS, value);
		}
	}

	/// <summary>
	/// This reader returns nothing on failure. It relies on the stream holding exactly what the
	/// Append above wrote, field for field.
	/// </summary>
	public static void Read(ViIStream IS, out HeroProperty value)
	{
		Int64Serializer.Read(IS, out value.ID);
		Int32Serializer.Read(IS, out value.TemplateId);
		Int32Serializer.Read(IS, out value.Exp);
		Int16Serializer.Read(IS, out value.Level);
		Int8Serializer.Read(IS, out value.Rank);
		Int8Serializer.Read(IS, out value.Star);
		SpellPropertyFixedListSerializer.Read(IS, out value.SpellList);
		Int8Serializer.Read(IS, out value.RankSlotFlag);
		Int8Serializer.Read(IS, out value.FateFlag);
		EnchantFixedListSerializer.Read(IS, out value.EnchantList);
		HeroWingPropertySerializer.Read(IS, out value.Wing);
		Int32Serializer.Read(IS, out value.BasePower);
	}

	public static void Read(ViIStream IS, out List<HeroProperty> list)
	{
		int num;
		IS.Read(out num);
		// A count that is negative or above RemainLength produces an empty list without reading
		// any heroes.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<HeroProperty>();
			return;
		}
		list = new List<HeroProperty>(num);
		for (int i = 0; i < num; i++)
		{
			HeroProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out HeroProperty value)
	{
		// The value starts at default. If SpellList fails, for example, ID through Star keep their
		// parsed values, and SpellList and the fields after it are left as they stood when reading
		// stopped.
		value = default(HeroProperty);
		if (!Int64Serializer.Read(IS, out value.ID))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.TemplateId))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Exp))
		{
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.Level))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.Rank))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.Star))
		{
			return false;
		}
		if (!SpellPropertyFixedListSerializer.Read(IS, out value.SpellList))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.RankSlotFlag))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.FateFlag))
		{
			return false;
		}
		if (!EnchantFixedListSerializer.Read(IS, out value.EnchantList))
		{
			return false;
		}
		if (!HeroWingPropertySerializer.Read(IS, out value.Wing))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.BasePower))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<HeroProperty> list)
	{
		// The list stays null only if the count is missing or negative. A failed item returns false
		// with the earlier heroes kept.
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		list = new List<HeroProperty>();
		for (int i = 0; i < count; i++)
		{
			HeroProperty item;
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
