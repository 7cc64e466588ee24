/*
 * Serializes EquipProperty records of five 32-bit fields (ID, TemplateId, QualityValue,
 * NormalLevel, StengthLevel) and count-prefixed lists of them. ViOStream writes them, and
 * ViIStream or ViStringIStream reads them back in the same order. Only the string reader signals
 * failure.
 */
using System.Collections.Generic;

public static class EquipPropertySerializer
{
	public static void Append(ViOStream OS, EquipProperty value)
	{
		// The order of these five writes defines the layout that both Read overloads below repeat.
		// Changing one without the others shifts every later field.
		Int32Serializer.Append(OS, value.ID);
		Int32Serializer.Append(OS, value.TemplateId);
		Int32Serializer.Append(OS, value.QualityValue);
		Int32Serializer.Append(OS, value.NormalLevel);
		Int32Serializer.Append(OS, value.StengthLevel);
	}

	public static void Append(ViOStream OS, List<EquipProperty> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (EquipProperty value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out EquipProperty value)
	{
		Int32Serializer.Read(IS, out value.ID);
		Int32Serializer.Read(IS, out value.TemplateId);
		Int32Serializer.Read(IS, out value.QualityValue);
		Int32Serializer.Read(IS, out value.NormalLevel);
		Int32Serializer.Read(IS, out value.StengthLevel);
	}

	public static void Read(ViIStream IS, out List<EquipProperty> list)
	{
		int num;
		IS.Read(out num);
		// The count is bounded by RemainLength before it is used as capacity. Out-of-range values
		// return an empty list.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<EquipProperty>();
			return;
		}
		list = new List<EquipProperty>(num);
		for (int i = 0; i < num; i++)
		{
			EquipProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out EquipProperty value)
	{
		// The value is zeroed first, so on a failure the earlier fields keep their parsed values
		// and the rest stay 0.
		value = default(EquipProperty);
		if (!Int32Serializer.Read(IS, out value.ID))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.TemplateId))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.QualityValue))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.NormalLevel))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.StengthLevel))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<EquipProperty> list)
	{
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		// An entry failure returns false with a partially filled list.
		list = new List<EquipProperty>();
		for (int i = 0; i < count; i++)
		{
			EquipProperty item;
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
