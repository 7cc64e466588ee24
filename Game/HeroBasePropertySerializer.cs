/*
 * Serializes HeroBaseProperty records (32-bit TemplateId, 16-bit Level, then 8-bit Star, Rank and
 * Wing) and count-prefixed lists of them. PlayerBasePorpertySerializer uses the list overloads for
 * its HeroList field. Binary reads do not report errors, while ViStringIStream reads return false
 * at the first failing field.
 */
using System.Collections.Generic;

public static class HeroBasePropertySerializer
{
	public static void Append(ViOStream OS, HeroBaseProperty value)
	{
		Int32Serializer.Append(OS, value.TemplateId);
		Int16Serializer.Append(OS, value.Level);
		// Star comes before Rank here, the reverse of the order HeroPropertySerializer uses, so
		// the two layouts cannot be swapped.
		Int8Serializer.Append(OS, value.Star);
		Int8Serializer.Append(OS, value.Rank);
		Int8Serializer.Append(OS, value.Wing);
	}

	public static void Append(ViOStream OS, List<HeroBaseProperty> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (HeroBaseProperty value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out HeroBaseProperty value)
	{
		Int32Serializer.Read(IS, out value.TemplateId);
		Int16Serializer.Read(IS, out value.Level);
		Int8Serializer.Read(IS, out value.Star);
		Int8Serializer.Read(IS, out value.Rank);
		Int8Serializer.Read(IS, out value.Wing);
	}

	public static void Read(ViIStream IS, out List<HeroBaseProperty> list)
	{
		int num;
		IS.Read(out num);
		// Checking against RemainLength bounds the capacity. An out-of-range count gives an empty
		// hero list.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<HeroBaseProperty>();
			return;
		}
		list = new List<HeroBaseProperty>(num);
		for (int i = 0; i < num; i++)
		{
			HeroBaseProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out HeroBaseProperty value)
	{
		// The value is zeroed first, so a failure at Rank still leaves TemplateId, Level and Star
		// set.
		value = default(HeroBaseProperty);
		if (!Int32Serializer.Read(IS, out value.TemplateId))
		{
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.Level))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.Star))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.Rank))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.Wing))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<HeroBaseProperty> list)
	{
		// Null means the count failed. A failed entry instead leaves a partial list and returns
		// false.
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		list = new List<HeroBaseProperty>();
		for (int i = 0; i < count; i++)
		{
			HeroBaseProperty item;
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
