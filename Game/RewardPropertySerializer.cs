/*
 * Wraps RewardList in a record by handing it to ConsumeItemsSerializer. The list overloads put an
 * int count before the rewards, and the text readers return false as soon as any nested read
 * fails.
 */
using System.Collections.Generic;
using UnityEngine;

public static class RewardPropertySerializer {
	public static void Append (ViOStream OS, RewardProperty value) {
		ConsumeItemsSerializer.Append(OS, value.RewardList);
	}
	 public static void Append (ViOStream OS, List<RewardProperty > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(RewardProperty v in list) {
			Append(OS, v);
		}
	} 
	public static void Read (ViIStream IS, out RewardProperty value) {
		ConsumeItemsSerializer.Read(IS, out value.RewardList);
	}
	 public static void Read (ViIStream IS, out List<RewardProperty > list) {
		int count;
		IS.Read(out count);
		// An out-of-range count yields an empty list, and none of the nested item data after it is
		// read.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<RewardProperty >();
			return;
		}
		list = new List<RewardProperty >(count);
		for(int i = 0; i < count; ++i) {
			RewardProperty v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out RewardProperty value) {
		value = new RewardProperty();
		// The result of this one nested read is the result for the whole reward.
		if (!ConsumeItemsSerializer.Read(IS, out value.RewardList)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<RewardProperty > list) {
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		list = new List<RewardProperty >();
		for(int i = 0; i < count; ++i) {
			RewardProperty v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
