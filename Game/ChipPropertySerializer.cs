/*
 * Serializes a chip record that mixes unsigned counters and identifiers with a player name string.
 * PlayerName sits between fixed-width fields, so every field after it depends on StringSerializer
 * reading exactly what it wrote. Append and both readers share one field order, and the list
 * overloads add an int count in front of the records.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ChipPropertySerializer {
	public static void Append (ViOStream OS, ChipProperty value) {
		UInt32Serializer.Append(OS, value.ChipTemplateID);
		UInt32Serializer.Append(OS, value.ChipCount);
		UInt64Serializer.Append(OS, value.PlayerID);
		UInt32Serializer.Append(OS, value.ShowTemplateID);
		// The only variable-length field in this record, so a bad string read shifts PlayerLevel,
		// FightPower and FreezeTime.
		StringSerializer.Append(OS, value.PlayerName);
		UInt16Serializer.Append(OS, value.PlayerLevel);
		UInt32Serializer.Append(OS, value.FightPower);
		UInt64Serializer.Append(OS, value.FreezeTime);
	}
	 public static void Append (ViOStream OS, List<ChipProperty > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(ChipProperty v in list) {
			Append(OS, v);
		}
	} 
	public static void Read (ViIStream IS, out ChipProperty value) {
		UInt32Serializer.Read(IS, out value.ChipTemplateID);
		UInt32Serializer.Read(IS, out value.ChipCount);
		UInt64Serializer.Read(IS, out value.PlayerID);
		UInt32Serializer.Read(IS, out value.ShowTemplateID);
		StringSerializer.Read(IS, out value.PlayerName);
		UInt16Serializer.Read(IS, out value.PlayerLevel);
		UInt32Serializer.Read(IS, out value.FightPower);
		UInt64Serializer.Read(IS, out value.FreezeTime);
	}
	 public static void Read (ViIStream IS, out List<ChipProperty > list) {
		int count;
		IS.Read(out count);
		// Guards the capacity below against a negative or oversized count and returns an empty
		// list in that case, without reading any chip.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<ChipProperty >();
			return;
		}
		list = new List<ChipProperty >(count);
		for(int i = 0; i < count; ++i) {
			ChipProperty v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out ChipProperty value) {
		// Zeroing value first lets the method return false at any step with every field already
		// assigned.
		value = new ChipProperty();
		if (!UInt32Serializer.Read(IS, out value.ChipTemplateID)) {
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.ChipCount)) {
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.PlayerID)) {
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.ShowTemplateID)) {
			return false;
		}
		if (!StringSerializer.Read(IS, out value.PlayerName)) {
			return false;
		}
		if (!UInt16Serializer.Read(IS, out value.PlayerLevel)) {
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.FightPower)) {
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.FreezeTime)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<ChipProperty > list) {
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		// Each chip is added only after its full read succeeds, so a partial chip never enters the
		// list.
		list = new List<ChipProperty >();
		for(int i = 0; i < count; ++i) {
			ChipProperty v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
