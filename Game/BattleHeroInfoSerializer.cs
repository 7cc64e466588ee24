/*
 * Serializes the hero part of a battle group: HeroList, the two attribute lists, the beast entry
 * and the trump fields. Each one goes to its own serializer in a fixed order. The binary Read has
 * no failure signal and writes each field of the out struct directly, while the text Read stops at
 * the first field that fails. A field added to Append needs its matching read at the same position
 * in both single-record Read methods.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BattleHeroInfoSerializer {
	public static void Append (ViOStream OS, BattleHeroInfo value) {
		HeroPropertySerializer.Append(OS, value.HeroList);
		BattleAttrListSerializer.Append(OS, value.HeroAttr);
		Int16Serializer.Append(OS, value.BuffPercent);
		BattleAttrListSerializer.Append(OS, value.DominateAttr);
		BattleBeastSerializer.Append(OS, value.BeastSkill);
		Int32Serializer.Append(OS, value.PlayerLevel);
		Int32Serializer.Append(OS, value.TrumpTemplateID);
		UInt64Serializer.Append(OS, value.TrumpIndex);
		TrumpSkillSerializer.Append(OS, value.TrumpSkillList);
	}
	 public static void Append (ViOStream OS, List<BattleHeroInfo > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(BattleHeroInfo v in list) {
			Append(OS, v);
		}
	} 
	/// <summary>
	/// value is an out parameter that is never assigned as a whole, so every field must receive an
	/// out write here for the method to compile.
	/// </summary>
	public static void Read (ViIStream IS, out BattleHeroInfo value) {
		HeroPropertySerializer.Read(IS, out value.HeroList);
		BattleAttrListSerializer.Read(IS, out value.HeroAttr);
		Int16Serializer.Read(IS, out value.BuffPercent);
		BattleAttrListSerializer.Read(IS, out value.DominateAttr);
		BattleBeastSerializer.Read(IS, out value.BeastSkill);
		Int32Serializer.Read(IS, out value.PlayerLevel);
		Int32Serializer.Read(IS, out value.TrumpTemplateID);
		UInt64Serializer.Read(IS, out value.TrumpIndex);
		TrumpSkillSerializer.Read(IS, out value.TrumpSkillList);
	}
	 public static void Read (ViIStream IS, out List<BattleHeroInfo > list) {
		int count;
		IS.Read(out count);
		// Bounds the count before it becomes the list capacity. A negative capacity would make the
		// List constructor throw, so an out-of-range count returns an empty list instead.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<BattleHeroInfo >();
			return;
		}
		list = new List<BattleHeroInfo >(count);
		for(int i = 0; i < count; ++i) {
			BattleHeroInfo v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out BattleHeroInfo value) {
		value = new BattleHeroInfo();
		if (!HeroPropertySerializer.Read(IS, out value.HeroList)) {
			return false;
		}
		if (!BattleAttrListSerializer.Read(IS, out value.HeroAttr)) {
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.BuffPercent)) {
			return false;
		}
		if (!BattleAttrListSerializer.Read(IS, out value.DominateAttr)) {
			return false;
		}
		if (!BattleBeastSerializer.Read(IS, out value.BeastSkill)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.PlayerLevel)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.TrumpTemplateID)) {
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.TrumpIndex)) {
			return false;
		}
		if (!TrumpSkillSerializer.Read(IS, out value.TrumpSkillList)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<BattleHeroInfo > list) {
		list = null;
		int count;
		// A failed count read or a negative count returns false with list still null, while a
		// count of zero yields an empty list and true.
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		// No RemainLength bound applies on this path, and the list grows as elements are added
		// instead of being pre-sized.
		list = new List<BattleHeroInfo >();
		for(int i = 0; i < count; ++i) {
			BattleHeroInfo v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
