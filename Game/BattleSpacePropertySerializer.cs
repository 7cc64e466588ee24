/*
 * Serializes a battle space record: six scalar fields, then HeroGroupList, which is handed to
 * BattleGroupStructSerializer. One call here therefore writes or reads the groups, their hero info
 * and, through that, their trump skills. Both readers take the fields in the order Append writes
 * them, and any mismatch shifts every later field.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BattleSpacePropertySerializer {
	public static void Append (ViOStream OS, BattleSpaceProperty value) {
		Int32Serializer.Append(OS, value.TransKey);
		Int32Serializer.Append(OS, value.SpaceID);
		Int16Serializer.Append(OS, value.BattleType);
		Int32Serializer.Append(OS, value.Param);
		Int64Serializer.Append(OS, value.BossHP);
		Int16Serializer.Append(OS, value.MonsterLevel);
		// Written last, so the nested group data ends each space record.
		BattleGroupStructSerializer.Append(OS, value.HeroGroupList);
	}
	 public static void Append (ViOStream OS, List<BattleSpaceProperty > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(BattleSpaceProperty v in list) {
			Append(OS, v);
		}
	} 
	public static void Read (ViIStream IS, out BattleSpaceProperty value) {
		Int32Serializer.Read(IS, out value.TransKey);
		Int32Serializer.Read(IS, out value.SpaceID);
		Int16Serializer.Read(IS, out value.BattleType);
		Int32Serializer.Read(IS, out value.Param);
		Int64Serializer.Read(IS, out value.BossHP);
		Int16Serializer.Read(IS, out value.MonsterLevel);
		BattleGroupStructSerializer.Read(IS, out value.HeroGroupList);
	}
	 public static void Read (ViIStream IS, out List<BattleSpaceProperty > list) {
		int count;
		IS.Read(out count);
		// A count of -1, or one above IS.RemainLength, returns an empty list. A count of 0 passes
		// the check and yields an empty list with zero capacity.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<BattleSpaceProperty >();
			return;
		}
		list = new List<BattleSpaceProperty >(count);
		for(int i = 0; i < count; ++i) {
			BattleSpaceProperty v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out BattleSpaceProperty value) {
		value = new BattleSpaceProperty();
		if (!Int32Serializer.Read(IS, out value.TransKey)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.SpaceID)) {
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.BattleType)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Param)) {
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.BossHP)) {
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.MonsterLevel)) {
			return false;
		}
		// A failure anywhere inside the nested groups surfaces here as false, with HeroGroupList
		// left as the inner reader set it.
		if (!BattleGroupStructSerializer.Read(IS, out value.HeroGroupList)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<BattleSpaceProperty > list) {
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		list = new List<BattleSpaceProperty >();
		for(int i = 0; i < count; ++i) {
			BattleSpaceProperty v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
