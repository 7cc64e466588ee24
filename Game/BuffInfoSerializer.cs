/// <summary>
/// Converts BuffInfo values and count-prefixed lists of them between the project's streams. Each
/// record is six fields: two 64-bit values, three 32-bit values and a 16-bit BuffLevel, always in
/// one order. BuffResultSerializer writes its UpdateList through this class, so a layout change
/// here also changes BuffResult's encoding.
/// </summary>
public static class BuffInfoSerializer
{
	public static void Append(ViOStream OS, BuffInfo value)
	{
		Int64Serializer.Append(OS, value.SrcIndex);
		Int32Serializer.Append(OS, value.SrcBuff);
		Int32Serializer.Append(OS, value.BuffIndex);
		Int32Serializer.Append(OS, value.BuffTemplate);
		Int16Serializer.Append(OS, value.BuffLevel);
		Int64Serializer.Append(OS, value.FinishTime);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<BuffInfo> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (BuffInfo current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out BuffInfo value)
	{
		// Reads mirror Append exactly. BuffIndex and BuffTemplate are both 32-bit, so a reorder on
		// one side alone would silently swap them rather than fail.
		Int64Serializer.Read(IS, out value.SrcIndex);
		Int32Serializer.Read(IS, out value.SrcBuff);
		Int32Serializer.Read(IS, out value.BuffIndex);
		Int32Serializer.Read(IS, out value.BuffTemplate);
		Int16Serializer.Read(IS, out value.BuffLevel);
		Int64Serializer.Read(IS, out value.FinishTime);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<BuffInfo> list)
	{
		int num;
		IS.Read(out num);
		// Out-of-range counts give an empty list. For example, a count of 5 with RemainLength 3
		// reads nothing past the count.
		if (num >= 0 && num <= IS.RemainLength)
		{
			list = new System.Collections.Generic.List<BuffInfo>(num);
			for (int i = 0; i < num; i++)
			{
				BuffInfo value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<BuffInfo>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out BuffInfo value)
	{
		// Fields left unread after a failure remain at their default values.
		value = default(BuffInfo);
		if (!Int64Serializer.Read(IS, out value.SrcIndex))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.SrcBuff))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.BuffIndex))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.BuffTemplate))
		{
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.BuffLevel))
		{
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.FinishTime))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<BuffInfo> list)
	{
		list = null;
		int num;
		if (!IS.Read(out num) || num < 0)
		{
			return false;
		}
		// No capacity is preset because the count is unchecked against remaining input here. A
		// failure partway returns false with the partial list.
		list = new System.Collections.Generic.List<BuffInfo>();
		for (int i = 0; i < num; i++)
		{
			BuffInfo value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
