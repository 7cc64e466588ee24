/*
 * Serializes a servant record as TemplateId, the four-value Servants block from
 * ServantListSerializer, and then BeastID. BeastID comes after the nested block, so it is read
 * only once all four servant values have been consumed.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SpaceServantPropertySerializer {
	public static void Append (ViOStream OS, SpaceServantProperty value) {
		UInt32Serializer.Append(OS, value.TemplateId);
		// This call selects the single-record overload for Servants.
		ServantListSerializer.Append(OS, value.Servants);
		Int32Serializer.Append(OS, value.BeastID);
	}
	 public static void Append (ViOStream OS, List<SpaceServantProperty > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(SpaceServantProperty v in list) {
			Append(OS, v);
		}
	} 
	public static void Read (ViIStream IS, out SpaceServantProperty value) {
		UInt32Serializer.Read(IS, out value.TemplateId);
		ServantListSerializer.Read(IS, out value.Servants);
		Int32Serializer.Read(IS, out value.BeastID);
	}
	 public static void Read (ViIStream IS, out List<SpaceServantProperty > list) {
		int count;
		IS.Read(out count);
		// The list is sized from count only after count passes the sign and RemainLength checks.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<SpaceServantProperty >();
			return;
		}
		list = new List<SpaceServantProperty >(count);
		for(int i = 0; i < count; ++i) {
			SpaceServantProperty v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out SpaceServantProperty value) {
		value = new SpaceServantProperty();
		if (!UInt32Serializer.Read(IS, out value.TemplateId)) {
			return false;
		}
		if (!ServantListSerializer.Read(IS, out value.Servants)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.BeastID)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<SpaceServantProperty > list) {
		list = null;
		int count;
		// A negative count fails this path, while the binary path turns it into an empty list.
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		list = new List<SpaceServantProperty >();
		for(int i = 0; i < count; ++i) {
			SpaceServantProperty v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
