/*
 * Serializes a main space record: SpaceID, then EnterPos through ViVector3Serializer, then NPCList
 * through NPCPropertySerializer. Reading one record therefore also reads its nested NPC data, and
 * the three parts must stay in this order across Append and both readers.
 */
using System.Collections.Generic;
using UnityEngine;

public static class MainSpacePropertySerializer {
	public static void Append (ViOStream OS, MainSpaceProperty value) {
		Int32Serializer.Append(OS, value.SpaceID);
		ViVector3Serializer.Append(OS, value.EnterPos);
		NPCPropertySerializer.Append(OS, value.NPCList);
	}
	 public static void Append (ViOStream OS, List<MainSpaceProperty > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(MainSpaceProperty v in list) {
			Append(OS, v);
		}
	} 
	public static void Read (ViIStream IS, out MainSpaceProperty value) {
		Int32Serializer.Read(IS, out value.SpaceID);
		ViVector3Serializer.Read(IS, out value.EnterPos);
		NPCPropertySerializer.Read(IS, out value.NPCList);
	}
	 public static void Read (ViIStream IS, out List<MainSpaceProperty > list) {
		int count;
		IS.Read(out count);
		// An out-of-range count returns an empty list after consuming only the count.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<MainSpaceProperty >();
			return;
		}
		list = new List<MainSpaceProperty >(count);
		for(int i = 0; i < count; ++i) {
			MainSpaceProperty v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out MainSpaceProperty value) {
		value = new MainSpaceProperty();
		if (!Int32Serializer.Read(IS, out value.SpaceID)) {
			return false;
		}
		if (!ViVector3Serializer.Read(IS, out value.EnterPos)) {
			return false;
		}
		// Fails if any nested NPC read fails, so one bad NPC makes the whole space record return
		// false.
		if (!NPCPropertySerializer.Read(IS, out value.NPCList)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<MainSpaceProperty > list) {
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		list = new List<MainSpaceProperty >();
		for(int i = 0; i < count; ++i) {
			MainSpaceProperty v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
