/*
 * Serializes an index and value pair of ints. BattleHeroInfoSerializer reaches these methods
 * through TrumpSkillList, and in the binary form each pair is just its two fields after the list's
 * int count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TrumpSkillSerializer {
	public static void Append (ViOStream OS, TrumpSkill value) {
		Int32Serializer.Append(OS, value.Index);
		Int32Serializer.Append(OS, value.Value);
	}
	 public static void Append (ViOStream OS, List<TrumpSkill > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(TrumpSkill v in list) {
			Append(OS, v);
		}
	} 
	public static void Read (ViIStream IS, out TrumpSkill value) {
		Int32Serializer.Read(IS, out value.Index);
		Int32Serializer.Read(IS, out value.Value);
	}
	 public static void Read (ViIStream IS, out List<TrumpSkill > list) {
		int count;
		IS.Read(out count);
		// A count above IS.RemainLength, or below zero, returns an empty list.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<TrumpSkill >();
			return;
		}
		list = new List<TrumpSkill >(count);
		for(int i = 0; i < count; ++i) {
			TrumpSkill v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out TrumpSkill value) {
		value = new TrumpSkill();
		if (!Int32Serializer.Read(IS, out value.Index)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Value)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<TrumpSkill > list) {
		list = null;
		int count;
		// Negative counts fail, and a count of 0 returns an empty list and true.
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		list = new List<TrumpSkill >();
		for(int i = 0; i < count; ++i) {
			TrumpSkill v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
