/*
 * Serializes four int fields, Element0 through Element3, always in that order and with no count of
 * its own. SpaceServantPropertySerializer embeds one of these per servant record, so its size
 * stays fixed.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ServantListSerializer {
	public static void Append (ViOStream OS, ServantList value) {
		// Writes exactly four values with no length prefix, so a reader must take all four to stay
		// aligned.
		Int32Serializer.Append(OS, value.Element0);
		Int32Serializer.Append(OS, value.Element1);
		Int32Serializer.Append(OS, value.Element2);
		Int32Serializer.Append(OS, value.Element3);
	}
	 public static void Append (ViOStream OS, List<ServantList > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(ServantList v in list) {
			Append(OS, v);
		}
	} 
	public static void Read (ViIStream IS, out ServantList value) {
		Int32Serializer.Read(IS, out value.Element0);
		Int32Serializer.Read(IS, out value.Element1);
		Int32Serializer.Read(IS, out value.Element2);
		Int32Serializer.Read(IS, out value.Element3);
	}
	 public static void Read (ViIStream IS, out List<ServantList > list) {
		int count;
		IS.Read(out count);
		// An out-of-range count returns an empty list, and for any accepted count the list is
		// pre-sized to it.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<ServantList >();
			return;
		}
		list = new List<ServantList >(count);
		for(int i = 0; i < count; ++i) {
			ServantList v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out ServantList value) {
		// Returns false at the first element that fails, and the elements after it stay zero.
		value = new ServantList();
		if (!Int32Serializer.Read(IS, out value.Element0)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Element1)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Element2)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Element3)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<ServantList > list) {
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		list = new List<ServantList >();
		for(int i = 0; i < count; ++i) {
			ServantList v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
