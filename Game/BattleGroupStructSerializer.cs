/*
 * Moves a battle group record through a binary stream pair and through a text stream whose reads
 * report success as a bool. Append and each Read visit the fields in one fixed order with nothing
 * marking them, so that shared order is the whole format. Hero info and monsters are handed to
 * their own serializers, which nest further records inside each group.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BattleGroupStructSerializer {
	public static void Append (ViOStream OS, BattleGroupStruct value) {
		Int8Serializer.Append(OS, value.GroupID);
		UInt64Serializer.Append(OS, value.BattleHeroID);
		Int8Serializer.Append(OS, value.Tribe);
		Int64Serializer.Append(OS, value.PlayerID);
		BattleHeroInfoSerializer.Append(OS, value.HeroInfo);
		BattleMonsterSerializer.Append(OS, value.MonsterList);
	}
	 public static void Append (ViOStream OS, List<BattleGroupStruct > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(BattleGroupStruct v in list) {
			Append(OS, v);
		}
	} 
	public static void Read (ViIStream IS, out BattleGroupStruct value) {
		Int8Serializer.Read(IS, out value.GroupID);
		UInt64Serializer.Read(IS, out value.BattleHeroID);
		Int8Serializer.Read(IS, out value.Tribe);
		Int64Serializer.Read(IS, out value.PlayerID);
		BattleHeroInfoSerializer.Read(IS, out value.HeroInfo);
		BattleMonsterSerializer.Read(IS, out value.MonsterList);
	}
	 public static void Read (ViIStream IS, out List<BattleGroupStruct > list) {
		int count;
		IS.Read(out count);
		// A negative count, or one above IS.RemainLength, gives an empty list with only the count
		// consumed. For count 500 and RemainLength 40, no element is read, and the caller's next
		// read starts right after the count.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<BattleGroupStruct >();
			return;
		}
		list = new List<BattleGroupStruct >(count);
		for(int i = 0; i < count; ++i) {
			BattleGroupStruct v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out BattleGroupStruct value) {
		// Starts from a zeroed struct, so when a field fails the fields read before it stay set
		// and the rest keep their defaults.
		value = new BattleGroupStruct();
		if (!Int8Serializer.Read(IS, out value.GroupID)) {
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.BattleHeroID)) {
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.Tribe)) {
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.PlayerID)) {
			return false;
		}
		if (!BattleHeroInfoSerializer.Read(IS, out value.HeroInfo)) {
			return false;
		}
		if (!BattleMonsterSerializer.Read(IS, out value.MonsterList)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<BattleGroupStruct > list) {
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		list = new List<BattleGroupStruct >();
		for(int i = 0; i < count; ++i) {
			BattleGroupStruct v;
			// A failed element returns false, yet list is already non-null and holds the elements
			// read before it.
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
