/*
 * Serializes GhostRankInfo, an Int32 Value followed by an Int64 ChangeTime, and count-prefixed
 * lists of it, over binary and text streams. The layout matches GlobalRankInfoSerializer field for
 * field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GhostRankInfoSerializer
{
	public static void Append(ViOStream OS, GhostRankInfo value)
	{
		Int32Serializer.Append(OS, value.Value);
		Int64Serializer.Append(OS, value.ChangeTime);
	}

	public static void Append(ViOStream OS, List<GhostRankInfo> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (GhostRankInfo temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out GhostRankInfo value)
	{
		Int32Serializer.Read(IS, out value.Value);
		Int64Serializer.Read(IS, out value.ChangeTime);
	}

	public static void Read(ViIStream IS, out List<GhostRankInfo> list)
	{
		Int32 count;
		IS.Read(out count);

		// A count that is negative or above IS.RemainLength gives an empty list, with the records
		// left unread.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<GhostRankInfo>();
			return;
		}

		list = new List<GhostRankInfo>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			GhostRankInfo temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out GhostRankInfo value)
	{
		value = new GhostRankInfo();
		if (!Int32Serializer.Read(IS, out value.Value))
			{ return false; }

		if (!Int64Serializer.Read(IS, out value.ChangeTime))
			{ return false; }

		return true;
	}

	public static bool Read(ViStringIStream IS, out List<GhostRankInfo> list)
	{
		list = null;
		Int32 count;
		// A negative count is rejected like an unreadable one. A record failure returns false with
		// the records read so far left in list.
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<GhostRankInfo>();
		for (Int32 i = 0; i < count; ++i)
		{
			GhostRankInfo temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
