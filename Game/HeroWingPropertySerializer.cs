/*
 * Serializes HeroWingProperty, three 8-bit fields (WingLevel, WingStar, MountWing), and
 * count-prefixed lists of them. HeroPropertySerializer embeds one such value as each hero's Wing
 * field, so changing this layout changes the hero layout as well.
 */
using System.Collections.Generic;

public static class HeroWingPropertySerializer
{
	public static void Append(ViOStream OS, HeroWingProperty value)
	{
		// This write order is the order both Read overloads expect.
		Int8Serializer.Append(OS, value.WingLevel);
		Int8Serializer.Append(OS, value.WingStar);
		Int8Serializer.Append(OS, value.MountWing);
	}

	public static void Append(ViOStream OS, List<HeroWingProperty> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (HeroWingProperty value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out HeroWingProperty value)
	{
		Int8Serializer.Read(IS, out value.WingLevel);
		Int8Serializer.Read(IS, out value.WingStar);
		Int8Serializer.Read(IS, out value.MountWing);
	}

	public static void Read(ViIStream IS, out List<HeroWingProperty> list)
	{
		int num;
		IS.Read(out num);
		// The count is range-checked against IS.RemainLength. An out-of-range count yields an
		// empty list and reads no entries.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<HeroWingProperty>();
			return;
		}
		list = new List<HeroWingProperty>(num);
		for (int i = 0; i < num; i++)
		{
			HeroWingProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out HeroWingProperty value)
	{
		// Zeroing first keeps the out value assigned. A failure at WingStar leaves WingLevel
		// parsed and the other two fields at 0.
		value = default(HeroWingProperty);
		if (!Int8Serializer.Read(IS, out value.WingLevel))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.WingStar))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.MountWing))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<HeroWingProperty> list)
	{
		// Null is returned only when the count itself fails to parse or is negative. Later failures
		// return a partly filled list.
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		list = new List<HeroWingProperty>();
		for (int i = 0; i < count; i++)
		{
			HeroWingProperty item;
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
