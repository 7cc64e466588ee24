/*
 * Writes and reads GlobalRankInfo, an Int32 Value and an Int64 ChangeTime, either alone or as
 * lists prefixed by an Int32 count. It works over binary ViOStream/ViIStream and text
 * ViStringIStream, using the same layout as GhostRankInfoSerializer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GlobalRankInfoSerializer
{
	public static void Append(ViOStream OS, GlobalRankInfo value)
	{
		Int32Serializer.Append(OS, value.Value);
		Int64Serializer.Append(OS, value.ChangeTime);
	}

	/// <summary>
	/// Each list is written as list.Count followed by the records in list order, and the list
	/// readers restore them in that order.
	/// </summary>
	public static void Append(ViOStream OS, List<GlobalRankInfo> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (GlobalRankInfo temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out GlobalRankInfo value)
	{
		Int32Serializer.Read(IS, out value.Value);
		Int64Serializer.Read(IS, out value.ChangeTime);
	}

	public static void Read(ViIStream IS, out List<GlobalRankInfo> list)
	{
		Int32 count;
		IS.Read(out count);

		// Example: a count of 10 with IS.RemainLength 5 returns an empty list, leaving the records
		// unread.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<GlobalRankInfo>();
			return;
		}

		list = new List<GlobalRankInfo>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			GlobalRankInfo temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out GlobalRankInfo value)
	{
		// If ChangeTime fails, Value keeps what was read and ChangeTime stays at its default.
		value = new GlobalRankInfo();
		if (!Int32Serializer.Read(IS, out value.Value))
			{ return false; }

		if (!Int64Serializer.Read(IS, out value.ChangeTime))
			{ return false; }

		return true;
	}

	/// <summary>
	/// Returns false as soon as the count or any record fails to parse; list stays null only when
	/// the count itself is unreadable or negative.
	/// </summary>
	public static bool Read(ViStringIStream IS, out List<GlobalRankInfo> list)
	{
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<GlobalRankInfo>();
		for (Int32 i = 0; i < count; ++i)
		{
			GlobalRankInfo temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
