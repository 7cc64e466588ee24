/*
 * Serializes EquipIDPropertyList, a fixed set of six slots Element0 through Element5, each stored
 * by Int32PropertySerializer. A single value carries no count, so its size is always six slot
 * records. Lists of values are prefixed with their count. Binary reads do not report errors, while
 * ViStringIStream reads return false at the first slot that fails.
 */
using System.Collections.Generic;

public static class EquipIDPropertyListSerializer
{
	public static void Append(ViOStream OS, EquipIDPropertyList value)
	{
		// Slots are written in order 0 to 5 with no count. Both Read overloads depend on finding
		// exactly six records in that order.
		Int32PropertySerializer.Append(OS, value.Element0);
		Int32PropertySerializer.Append(OS, value.Element1);
		Int32PropertySerializer.Append(OS, value.Element2);
		Int32PropertySerializer.Append(OS, value.Element3);
		Int32PropertySerializer.Append(OS, value.Element4);
		Int32PropertySerializer.Append(OS, value.Element5);
	}

	public static void Append(ViOStream OS, List<EquipIDPropertyList> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (EquipIDPropertyList value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out EquipIDPropertyList value)
	{
		Int32PropertySerializer.Read(IS, out value.Element0);
		Int32PropertySerializer.Read(IS, out value.Element1);
		Int32PropertySerializer.Read(IS, out value.Element2);
		Int32PropertySerializer.Read(IS, out value.Element3);
		Int32PropertySerializer.Read(IS, out value.Element4);
		Int32PropertySerializer.Read(IS, out value.Element5);
	}

	public static void Read(ViIStream IS, out List<EquipIDPropertyList> list)
	{
		int num;
		IS.Read(out num);
		// A count that is negative or larger than RemainLength produces an empty list, and the
		// entries are not touched.
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<EquipIDPropertyList>();
			return;
		}
		list = new List<EquipIDPropertyList>(num);
		for (int i = 0; i < num; i++)
		{
			EquipIDPropertyList value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out EquipIDPropertyList value)
	{
		// If Element3 fails, Elements 0 to 2 keep their parsed values, Elements 3 to 5 stay
		// default, and false is returned.
		value = default(EquipIDPropertyList);
		if (!Int32PropertySerializer.Read(IS, out value.Element0))
		{
			return false;
		}
		if (!Int32PropertySerializer.Read(IS, out value.Element1))
		{
			return false;
		}
		if (!Int32PropertySerializer.Read(IS, out value.Element2))
		{
			return false;
		}
		if (!Int32PropertySerializer.Read(IS, out value.Element3))
		{
			return false;
		}
		if (!Int32PropertySerializer.Read(IS, out value.Element4))
		{
			return false;
		}
		if (!Int32PropertySerializer.Read(IS, out value.Element5))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<EquipIDPropertyList> list)
	{
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		// A failing entry returns false, leaving the entries read before it in the list.
		list = new List<EquipIDPropertyList>();
		for (int i = 0; i < count; i++)
		{
			EquipIDPropertyList item;
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
