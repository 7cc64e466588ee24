/*
 * Handles DominateStonePutOnInfo, a Slot and ID pair, in binary and text streams. Append writes
 * Slot then ID, and every Read overload expects that order. Lists add a leading Int32 count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class DominateStonePutOnInfoSerializer
{
	public static void Append(ViOStream OS, DominateStonePutOnInfo value)
	{
		Int8Serializer.Append(OS, value.Slot);
		Int32Serializer.Append(OS, value.ID);
	}

	public static void Append(ViOStream OS, List<DominateStonePutOnInfo> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (DominateStonePutOnInfo temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out DominateStonePutOnInfo value)
	{
		Int8Serializer.Read(IS, out value.Slot);
		Int32Serializer.Read(IS, out value.ID);
	}

	public static void Read(ViIStream IS, out List<DominateStonePutOnInfo> list)
	{
		Int32 count;
		IS.Read(out count);

		// A count below zero or above IS.RemainLength produces an empty list without consuming the
		// records, leaving the stream just after the count.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<DominateStonePutOnInfo>();
			return;
		}

		list = new List<DominateStonePutOnInfo>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			DominateStonePutOnInfo temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out DominateStonePutOnInfo value)
	{
		// value is reset first, so an ID failure leaves the Slot already read and ID at its
		// default.
		value = new DominateStonePutOnInfo();
		if (!Int8Serializer.Read(IS, out value.Slot))
			{ return false; }

		if (!Int32Serializer.Read(IS, out value.ID))
			{ return false; }

		return true;
	}

	/// <summary>
	/// Stops at the first bad record and returns false; list is null only if the count cannot be
	/// read or is negative.
	/// </summary>
	public static bool Read(ViStringIStream IS, out List<DominateStonePutOnInfo> list)
	{
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		// No capacity is preset, and the count is not checked against the remaining input.
		list = new List<DominateStonePutOnInfo>();
		for (Int32 i = 0; i < count; ++i)
		{
			DominateStonePutOnInfo temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
