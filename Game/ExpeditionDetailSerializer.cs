/*
 * Serializes ExpeditionDetail, whose only field NodeList goes through the
 * ExpeditionNodeClientSerializer list overloads. Each detail is therefore a count followed by node
 * records.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ExpeditionDetailSerializer
{
	public static void Append(ViOStream OS, ExpeditionDetail value)
	{
		ExpeditionNodeClientSerializer.Append(OS, value.NodeList);
	}

	public static void Append(ViOStream OS, List<ExpeditionDetail> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (ExpeditionDetail temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out ExpeditionDetail value)
	{
		// NodeList goes through the bounded list reader, so a nested count that is negative or
		// above IS.RemainLength gives this detail an empty NodeList.
		ExpeditionNodeClientSerializer.Read(IS, out value.NodeList);
	}

	public static void Read(ViIStream IS, out List<ExpeditionDetail> list)
	{
		Int32 count;
		IS.Read(out count);

		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<ExpeditionDetail>();
			return;
		}

		list = new List<ExpeditionDetail>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			ExpeditionDetail temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out ExpeditionDetail value)
	{
		value = new ExpeditionDetail();
		// If the nested count cannot be read, NodeList stays null and this returns false. If a
		// node fails, NodeList holds the nodes read before it.
		if (!ExpeditionNodeClientSerializer.Read(IS, out value.NodeList))
			{ return false; }

		return true;
	}

	public static bool Read(ViStringIStream IS, out List<ExpeditionDetail> list)
	{
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<ExpeditionDetail>();
		for (Int32 i = 0; i < count; ++i)
		{
			ExpeditionDetail temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
