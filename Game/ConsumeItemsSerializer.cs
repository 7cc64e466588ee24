/*
 * Serializes an item entry with a type byte, two 64-bit unsigned values and a trailing AppendInfo
 * string. RewardPropertySerializer passes its RewardList through these methods. The field order in
 * Append is the order both readers expect.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ConsumeItemsSerializer {
	public static void Append (ViOStream OS, ConsumeItems value) {
		UInt8Serializer.Append(OS, value.ItemType);
		UInt64Serializer.Append(OS, value.ItemID);
		UInt64Serializer.Append(OS, value.ItemCount);
		StringSerializer.Append(OS, value.AppendInfo);
	}
	 public static void Append (ViOStream OS, List<ConsumeItems > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(ConsumeItems v in list) {
			Append(OS, v);
		}
	} 
	public static void Read (ViIStream IS, out ConsumeItems value) {
		UInt8Serializer.Read(IS, out value.ItemType);
		UInt64Serializer.Read(IS, out value.ItemID);
		UInt64Serializer.Read(IS, out value.ItemCount);
		StringSerializer.Read(IS, out value.AppendInfo);
	}
	 public static void Read (ViIStream IS, out List<ConsumeItems > list) {
		int count;
		IS.Read(out count);
		// Rejects a negative count and any count larger than IS.RemainLength by returning an empty
		// list. A count of 3 with RemainLength 100 reads three items.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<ConsumeItems >();
			return;
		}
		list = new List<ConsumeItems >(count);
		for(int i = 0; i < count; ++i) {
			ConsumeItems v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out ConsumeItems value) {
		value = new ConsumeItems();
		if (!UInt8Serializer.Read(IS, out value.ItemType)) {
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.ItemID)) {
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.ItemCount)) {
			return false;
		}
		if (!StringSerializer.Read(IS, out value.AppendInfo)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<ConsumeItems > list) {
		list = null;
		int count;
		// The text path returns false on a negative count with list null, and a later failed item
		// leaves a partial list.
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		list = new List<ConsumeItems >();
		for(int i = 0; i < count; ++i) {
			ConsumeItems v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
