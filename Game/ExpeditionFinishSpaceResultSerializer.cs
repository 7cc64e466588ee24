/*
 * Carries ExpeditionFinishSpaceResult, made of IsWin and SelfHeroHP, through binary and text
 * streams. Both fields use Int8Serializer, and lists carry a leading Int32 count. Append and each
 * Read overload must agree on that order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ExpeditionFinishSpaceResultSerializer
{
	public static void Append(ViOStream OS, ExpeditionFinishSpaceResult value)
	{
		Int8Serializer.Append(OS, value.IsWin);
		Int8Serializer.Append(OS, value.SelfHeroHP);
	}

	public static void Append(ViOStream OS, List<ExpeditionFinishSpaceResult> list)
	{
		int count = list.Count;
		// The count is written even for an empty list, so an empty list is encoded as just the
		// count 0.
		OS.Append(count);

		foreach (ExpeditionFinishSpaceResult temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out ExpeditionFinishSpaceResult value)
	{
		Int8Serializer.Read(IS, out value.IsWin);
		Int8Serializer.Read(IS, out value.SelfHeroHP);
	}

	public static void Read(ViIStream IS, out List<ExpeditionFinishSpaceResult> list)
	{
		Int32 count;
		IS.Read(out count);

		// A count outside the range 0 to IS.RemainLength returns an empty list and leaves the
		// record data unread.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<ExpeditionFinishSpaceResult>();
			return;
		}

		list = new List<ExpeditionFinishSpaceResult>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			ExpeditionFinishSpaceResult temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out ExpeditionFinishSpaceResult value)
	{
		// A failure on SelfHeroHP returns false with IsWin already set and SelfHeroHP at its
		// default.
		value = new ExpeditionFinishSpaceResult();
		if (!Int8Serializer.Read(IS, out value.IsWin))
			{ return false; }

		if (!Int8Serializer.Read(IS, out value.SelfHeroHP))
			{ return false; }

		return true;
	}

	/// <summary>
	/// Any parse failure returns false immediately; list is null only when the count is unreadable
	/// or negative.
	/// </summary>
	public static bool Read(ViStringIStream IS, out List<ExpeditionFinishSpaceResult> list)
	{
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<ExpeditionFinishSpaceResult>();
		for (Int32 i = 0; i < count; ++i)
		{
			ExpeditionFinishSpaceResult temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
