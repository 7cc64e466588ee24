/*
 * Moves ElementSpaceResult values, made of the three Int32 fields Score, MaxScore and Gold,
 * through binary and text streams, either singly or as count-prefixed lists. Every Read overload
 * consumes the fields in the order Append writes them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 元素试炼战场结算
public static class ElementSpaceResultSerializer
{
	public static void Append(ViOStream OS, ElementSpaceResult value)
	{
		Int32Serializer.Append(OS, value.Score);
		Int32Serializer.Append(OS, value.MaxScore);
		Int32Serializer.Append(OS, value.Gold);
	}

	public static void Append(ViOStream OS, List<ElementSpaceResult> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (ElementSpaceResult temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out ElementSpaceResult value)
	{
		Int32Serializer.Read(IS, out value.Score);
		Int32Serializer.Read(IS, out value.MaxScore);
		Int32Serializer.Read(IS, out value.Gold);
	}

	public static void Read(ViIStream IS, out List<ElementSpaceResult> list)
	{
		Int32 count;
		IS.Read(out count);

		// For example, a count of 2 with IS.RemainLength 24 reads two results, while a count of 30
		// with 24 remaining returns an empty list.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<ElementSpaceResult>();
			return;
		}

		list = new List<ElementSpaceResult>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			ElementSpaceResult temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out ElementSpaceResult value)
	{
		value = new ElementSpaceResult();
		if (!Int32Serializer.Read(IS, out value.Score))
			{ return false; }

		if (!Int32Serializer.Read(IS, out value.MaxScore))
			{ return false; }

		if (!Int32Serializer.Read(IS, out value.Gold))
			{ return false; }

		return true;
	}

	public static bool Read(ViStringIStream IS, out List<ElementSpaceResult> list)
	{
		list = null;
		Int32 count;
		// A failed or negative count leaves list null and returns false. A failed record returns
		// false with the earlier results still in list.
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<ElementSpaceResult>();
		for (Int32 i = 0; i < count; ++i)
		{
			ElementSpaceResult temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
