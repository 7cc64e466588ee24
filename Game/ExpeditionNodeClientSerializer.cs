/*
 * Serializes ExpeditionNodeClient records and lists of them, with an Int32 count before each list.
 * Each record is an Info block from PlayerBasePorpertySerializer, followed by Flag and HPList
 * through Int8Serializer. ExpeditionDetailSerializer uses the list overloads for its NodeList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ExpeditionNodeClientSerializer
{
	public static void Append(ViOStream OS, ExpeditionNodeClient value)
	{
		PlayerBasePorpertySerializer.Append(OS, value.Info);
		Int8Serializer.Append(OS, value.Flag);
		Int8Serializer.Append(OS, value.HPList);
	}

	public static void Append(ViOStream OS, List<ExpeditionNodeClient> list)
	{
		int count = list.Count;
		OS.Append(count);

		foreach (ExpeditionNodeClient temp in list)
		{
			Append(OS, temp);
		}
	}

	public static void Read(ViIStream IS, out ExpeditionNodeClient value)
	{
		// Info is read first, so whatever PlayerBasePorpertySerializer consumes decides where Flag
		// and HPList are read from.
		PlayerBasePorpertySerializer.Read(IS, out value.Info);
		Int8Serializer.Read(IS, out value.Flag);
		Int8Serializer.Read(IS, out value.HPList);
	}

	public static void Read(ViIStream IS, out List<ExpeditionNodeClient> list)
	{
		Int32 count;
		IS.Read(out count);

		// Example: a count of 4 with IS.RemainLength 100 reads four nodes, while a count of 4 with
		// 3 remaining yields an empty list.
		if (count < 0 || count > IS.RemainLength)
		{
			list = new List<ExpeditionNodeClient>();
			return;
		}

		list = new List<ExpeditionNodeClient>(count);
		for (Int32 i = 0; i < count; ++i)
		{
			ExpeditionNodeClient temp;
			Read(IS, out temp);
			list.Add(temp);
		}

	}

	public static bool Read(ViStringIStream IS, out ExpeditionNodeClient value)
	{
		value = new ExpeditionNodeClient();
		// A failure inside Info stops the read here, before Flag or HPList.
		if (!PlayerBasePorpertySerializer.Read(IS, out value.Info))
			{ return false; }

		if (!Int8Serializer.Read(IS, out value.Flag))
			{ return false; }

		if (!Int8Serializer.Read(IS, out value.HPList))
			{ return false; }

		return true;
	}

	public static bool Read(ViStringIStream IS, out List<ExpeditionNodeClient> list)
	{
		list = null;
		Int32 count;
		if (!IS.Read(out count) || count < 0)
			{ return false; }

		list = new List<ExpeditionNodeClient>();
		for (Int32 i = 0; i < count; ++i)
		{
			ExpeditionNodeClient temp;
			if (!Read(IS, out temp))
				{ return false; }
			list.Add(temp);
		}

		return true;
	}

}
