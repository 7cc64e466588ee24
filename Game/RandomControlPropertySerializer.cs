/*
 * Serializes RandomControlProperty, whose only field Count goes through Int16Serializer. Lists of
 * it are prefixed by an Int32 count and work over binary and text streams.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class RandomControlPropertySerializer
{
	public static void Append(ViOStream OS, RandomControlProperty value)
	{
		Int16Serializer.Append(OS, value.Count);
	}

	public static void Append(ViOStream OS, List<RandomControlProperty> list)
	{
		// This list count is written as an Int32 and is separate from each element's Count field,
		// which goes through Int16Serializer.
		int count = list.Count;
		OS.Append(count);

		foreach (RandomControlProperty temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out RandomControlProperty value)
	{
		Int16Serializer.Read(IS, out value.Count);
	}

	public static void Read(ViIStream IS, out List<RandomControlProperty> list)
	{
		Int32 count;
		IS.Read(out count);

		// For example, a count of 5 with IS.RemainLength 10 reads five entries, while a count of
		// -1 or 11 returns an empty list.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<RandomControlProperty>();
			return;
		}

		list = new List<RandomControlProperty>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			RandomControlProperty temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out RandomControlProperty value)
	{
		value = new RandomControlProperty();
		if (!Int16Serializer.Read(IS, out value.Count))
			{ return false; }

		return true;
	}

	/// <summary>
	/// Any parse failure returns false at once; list is null only if the count could not be read
	/// or is negative.
	/// </summary>
	public static bool Read(ViStringIStream IS, out List<RandomControlProperty> list)
	{
		list = null;
		Int32 count;
		// The count is not compared with the remaining input here, and the list is created without
		// a preset capacity.
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<RandomControlProperty>();
		for (Int32 i = 0; i < count; ++i)
		{
			RandomControlProperty temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
