/*
 * Serializes an NPC entry: index, type, trigger, owner, the Str string, map and position.
 * MainSpacePropertySerializer reaches these methods through NPCList. The binary readers trust the
 * stream and report nothing, while the text readers return false at the first field that fails and
 * keep the fields read up to then.
 */
using System.Collections.Generic;
using UnityEngine;

public static class NPCPropertySerializer {
	public static void Append (ViOStream OS, NPCProperty value) {
		Int32Serializer.Append(OS, value.NPCIndex);
		Int16Serializer.Append(OS, value.NPCType);
		Int32Serializer.Append(OS, value.TriggerID);
		UInt64Serializer.Append(OS, value.OwnerID);
		// Str is the one variable-length field, and MapID and Pos are read only after it has been
		// consumed.
		StringSerializer.Append(OS, value.Str);
		Int32Serializer.Append(OS, value.MapID);
		ViVector3Serializer.Append(OS, value.Pos);
	}
	 public static void Append (ViOStream OS, List<NPCProperty > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(NPCProperty v in list) {
			Append(OS, v);
		}
	} 
	public static void Read (ViIStream IS, out NPCProperty value) {
		Int32Serializer.Read(IS, out value.NPCIndex);
		Int16Serializer.Read(IS, out value.NPCType);
		Int32Serializer.Read(IS, out value.TriggerID);
		UInt64Serializer.Read(IS, out value.OwnerID);
		StringSerializer.Read(IS, out value.Str);
		Int32Serializer.Read(IS, out value.MapID);
		ViVector3Serializer.Read(IS, out value.Pos);
	}
	 public static void Read (ViIStream IS, out List<NPCProperty > list) {
		int count;
		IS.Read(out count);
		// Uses IS.RemainLength as an upper bound on count. A count of 10 with RemainLength 4 gives
		// an empty list rather than ten reads.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<NPCProperty >();
			return;
		}
		list = new List<NPCProperty >(count);
		for(int i = 0; i < count; ++i) {
			NPCProperty v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out NPCProperty value) {
		// A fresh zeroed struct is needed because value is an out parameter and the method can
		// return early.
		value = new NPCProperty();
		if (!Int32Serializer.Read(IS, out value.NPCIndex)) {
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.NPCType)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.TriggerID)) {
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.OwnerID)) {
			return false;
		}
		if (!StringSerializer.Read(IS, out value.Str)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.MapID)) {
			return false;
		}
		if (!ViVector3Serializer.Read(IS, out value.Pos)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<NPCProperty > list) {
		list = null;
		int count;
		// Starts from list null, so a false result from the count check leaves the caller with no
		// list at all.
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		list = new List<NPCProperty >();
		for(int i = 0; i < count; ++i) {
			NPCProperty v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
