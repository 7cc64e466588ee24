/// <summary>
/// Converts BuffResult values and their lists between the project's streams. ObjectIndex comes
/// first as an unsigned 64-bit value, then DelList through Int32Serializer, then UpdateList in
/// BuffInfoSerializer's layout. The field order is shared by Append and both Read paths.
/// </summary>
public static class BuffResultSerializer
{
	public static void Append(ViOStream OS, BuffResult value)
	{
		UInt64Serializer.Append(OS, value.ObjectIndex);
		Int32Serializer.Append(OS, value.DelList);
		// This embeds BuffInfo's encoding, so any field added there lengthens each BuffResult too.
		BuffInfoSerializer.Append(OS, value.UpdateList);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<BuffResult> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (BuffResult current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out BuffResult value)
	{
		UInt64Serializer.Read(IS, out value.ObjectIndex);
		Int32Serializer.Read(IS, out value.DelList);
		// UpdateList is read through BuffInfoSerializer's ViIStream overload, which returns no
		// status, so a short stream is not reported here either.
		BuffInfoSerializer.Read(IS, out value.UpdateList);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<BuffResult> list)
	{
		int num;
		IS.Read(out num);
		// A count beyond IS.RemainLength gives an empty list and leaves the stream right after the
		// count.
		if (num >= 0 && num <= IS.RemainLength)
		{
			list = new System.Collections.Generic.List<BuffResult>(num);
			for (int i = 0; i < num; i++)
			{
				BuffResult value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<BuffResult>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out BuffResult value)
	{
		value = default(BuffResult);
		if (!UInt64Serializer.Read(IS, out value.ObjectIndex))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.DelList))
		{
			return false;
		}
		// Failure inside the nested BuffInfo read propagates as false, and the out value keeps
		// whatever fields were filled before it.
		if (!BuffInfoSerializer.Read(IS, out value.UpdateList))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<BuffResult> list)
	{
		list = null;
		int num;
		if (!IS.Read(out num) || num < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<BuffResult>();
		for (int i = 0; i < num; i++)
		{
			BuffResult value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
