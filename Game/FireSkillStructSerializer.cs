/// <summary>
/// Converts FireSkillStruct values and count-prefixed lists of them between the project's streams.
/// Each record has fourteen fields in fixed order: ids, four ViVector3 positions, timing, two 8-bit
/// flags or parameters, and three SyncData fields. Append, the ViIStream Read and the
/// bool-returning ViStringIStream Read must all keep the same sequence.
/// </summary>
public static class FireSkillStructSerializer
{
	public static void Append(ViOStream OS, FireSkillStruct value)
	{
		Int32Serializer.Append(OS, value.ID);
		// SourceID and TargetID are unsigned 64-bit, while ID and SkillID are signed 32-bit.
		// Changing a type on one side alone shifts every field after it.
		UInt64Serializer.Append(OS, value.SourceID);
		Int32Serializer.Append(OS, value.SkillID);
		UInt64Serializer.Append(OS, value.TargetID);
		ViVector3Serializer.Append(OS, value.SourcePos);
		ViVector3Serializer.Append(OS, value.TargetPos);
		// SourcePos, TargetPos and GroundPos share one encoding, so reordering them on one side
		// still parses but moves the coordinates into the wrong fields.
		ViVector3Serializer.Append(OS, value.GroundPos);
		Int64Serializer.Append(OS, value.DeltaTime);
		Int8Serializer.Append(OS, value.IsControlMode);
		Int32Serializer.Append(OS, value.Direction);
		Int8Serializer.Append(OS, value.SpellParam);
		Int32Serializer.Append(OS, value.SyncData_Int);
		// SyncData_String goes through StringSerializer. SyncData_Vector3, read after it, depends
		// on that string being decoded with the same format.
		StringSerializer.Append(OS, value.SyncData_String);
		ViVector3Serializer.Append(OS, value.SyncData_Vector3);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<FireSkillStruct> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (FireSkillStruct current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out FireSkillStruct value)
	{
		Int32Serializer.Read(IS, out value.ID);
		UInt64Serializer.Read(IS, out value.SourceID);
		Int32Serializer.Read(IS, out value.SkillID);
		UInt64Serializer.Read(IS, out value.TargetID);
		ViVector3Serializer.Read(IS, out value.SourcePos);
		ViVector3Serializer.Read(IS, out value.TargetPos);
		ViVector3Serializer.Read(IS, out value.GroundPos);
		Int64Serializer.Read(IS, out value.DeltaTime);
		// IsControlMode and SpellParam are both 8-bit, so their positions between DeltaTime and
		// Direction must match Append exactly.
		Int8Serializer.Read(IS, out value.IsControlMode);
		Int32Serializer.Read(IS, out value.Direction);
		Int8Serializer.Read(IS, out value.SpellParam);
		Int32Serializer.Read(IS, out value.SyncData_Int);
		StringSerializer.Read(IS, out value.SyncData_String);
		ViVector3Serializer.Read(IS, out value.SyncData_Vector3);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<FireSkillStruct> list)
	{
		int num;
		IS.Read(out num);
		// A negative count, or one above IS.RemainLength, gives an empty list with nothing read
		// past the count.
		if (num >= 0 && num <= IS.RemainLength)
		{
			list = new System.Collections.Generic.List<FireSkillStruct>(num);
			for (int i = 0; i < num; i++)
			{
				FireSkillStruct value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<FireSkillStruct>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out FireSkillStruct value)
	{
		// If any of the fourteen reads fails, the method returns false and the out struct keeps
		// only the fields read before it.
		value = default(FireSkillStruct);
		if (!Int32Serializer.Read(IS, out value.ID))
		{
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.SourceID))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.SkillID))
		{
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.TargetID))
		{
			return false;
		}
		if (!ViVector3Serializer.Read(IS, out value.SourcePos))
		{
			return false;
		}
		if (!ViVector3Serializer.Read(IS, out value.TargetPos))
		{
			return false;
		}
		if (!ViVector3Serializer.Read(IS, out value.GroundPos))
		{
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.DeltaTime))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.IsControlMode))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Direction))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.SpellParam))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.SyncData_Int))
		{
			return false;
		}
		// A failed string read here stops the record, and SyncData_Vector3 is then left at
		// default.
		if (!StringSerializer.Read(IS, out value.SyncData_String))
		{
			return false;
		}
		if (!ViVector3Serializer.Read(IS, out value.SyncData_Vector3))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FireSkillStruct> list)
	{
		list = null;
		int num;
		if (!IS.Read(out num) || num < 0)
		{
			return false;
		}
		// The count is not bounded by remaining input here. Each element read either succeeds or
		// ends the loop with false and the partial list.
		list = new System.Collections.Generic.List<FireSkillStruct>();
		for (int i = 0; i < num; i++)
		{
			FireSkillStruct value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
