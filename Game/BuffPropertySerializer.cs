/*
 * Serializes a buff record of twelve scalar fields, mixing signed and unsigned primitive
 * serializers. The binary format carries no field markers, so each reader must use the same
 * serializer at the same position as Append. For example, reading EndTime with a 32-bit reader
 * would misalign every field after it. The text reader mirrors the binary one but returns false at
 * the first field it cannot parse.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BuffPropertySerializer {
	/// <summary>
	/// The order of these calls defines the record layout, and both single-record Read methods
	/// below follow it field for field.
	/// </summary>
	public static void Append (ViOStream OS, BuffProperty value) {
		Int32Serializer.Append(OS, value.ID);
		UInt32Serializer.Append(OS, value.Template);
		Int64Serializer.Append(OS, value.EndTime);
		UInt32Serializer.Append(OS, value.Duration);
		Int32Serializer.Append(OS, value.CycleTime);
		UInt16Serializer.Append(OS, value.PropertyIndex);
		Int32Serializer.Append(OS, value.Value);
		Int32Serializer.Append(OS, value.AbsorbDamageMax);
		Int32Serializer.Append(OS, value.AbsorbDamage);
		UInt32Serializer.Append(OS, value.SpellTemplateID);
		UInt32Serializer.Append(OS, value.SpellEntityID);
		UInt8Serializer.Append(OS, value.EndType);
	}
	 public static void Append (ViOStream OS, List<BuffProperty > list) {
		int count = list.Count;
		OS.Append(count);
		foreach(BuffProperty v in list) {
			Append(OS, v);
		}
	} 
	/// <summary>
	/// Checks nothing and returns nothing, so a short or damaged stream is not reported by this
	/// method itself.
	/// </summary>
	public static void Read (ViIStream IS, out BuffProperty value) {
		Int32Serializer.Read(IS, out value.ID);
		UInt32Serializer.Read(IS, out value.Template);
		Int64Serializer.Read(IS, out value.EndTime);
		UInt32Serializer.Read(IS, out value.Duration);
		Int32Serializer.Read(IS, out value.CycleTime);
		UInt16Serializer.Read(IS, out value.PropertyIndex);
		Int32Serializer.Read(IS, out value.Value);
		Int32Serializer.Read(IS, out value.AbsorbDamageMax);
		Int32Serializer.Read(IS, out value.AbsorbDamage);
		UInt32Serializer.Read(IS, out value.SpellTemplateID);
		UInt32Serializer.Read(IS, out value.SpellEntityID);
		UInt8Serializer.Read(IS, out value.EndType);
	}
	 public static void Read (ViIStream IS, out List<BuffProperty > list) {
		int count;
		IS.Read(out count);
		// The count is consumed before the check, so an out-of-range value leaves the stream just
		// past it with no buff read.
		if (count < 0 || count > IS.RemainLength) {
			list = new List<BuffProperty >();
			return;
		}
		list = new List<BuffProperty >(count);
		for(int i = 0; i < count; ++i) {
			BuffProperty v;
			Read(IS, out v);
			list.Add(v);
		}
	} 
	public static bool Read (ViStringIStream IS, out BuffProperty value) {
		// A false result can come from any of the twelve steps, and the fields before that step
		// keep what was parsed.
		value = new BuffProperty();
		if (!Int32Serializer.Read(IS, out value.ID)) {
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.Template)) {
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.EndTime)) {
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.Duration)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.CycleTime)) {
			return false;
		}
		if (!UInt16Serializer.Read(IS, out value.PropertyIndex)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Value)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.AbsorbDamageMax)) {
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.AbsorbDamage)) {
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.SpellTemplateID)) {
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.SpellEntityID)) {
			return false;
		}
		if (!UInt8Serializer.Read(IS, out value.EndType)) {
			return false;
		}
		return true;
	}
	 public static bool Read (ViStringIStream IS, out List<BuffProperty > list) {
		list = null;
		int count;
		// Negative counts are rejected here without consulting any remaining-length bound.
		if (!IS.Read(out count) || count < 0) {
			return false;
		}
		list = new List<BuffProperty >();
		for(int i = 0; i < count; ++i) {
			BuffProperty v;
			if (!Read(IS, out v)) {
				return false;
			}
			list.Add(v);
		}
		return true;
	} 
}
