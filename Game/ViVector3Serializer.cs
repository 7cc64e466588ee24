/// <summary>
/// Static, non-extension counterpart using the same layout: x, y, z for a vector, and an int count
/// followed by the vectors for a list. AppendList, ReadViVector3 and ReadListViVector3 only forward
/// to the matching Append or Read overload. The list paths encode and decode each element through
/// ViVector3Serialize, so both classes must keep one element format. The binary list read returns
/// an empty list when the count is negative or above IS.RemainLength. String-stream reads return
/// false at the first failure or on a negative count, a list keeping the items read so far.
/// </summary>
public static class ViVector3Serializer
{
	public static void Append(ViOStream OS, ViVector3 value)
	{
		OS.Append(value.x);
		OS.Append(value.y);
		OS.Append(value.z);
		return;
	}
	public static void AppendList(ViOStream OS, System.Collections.Generic.List<ViVector3> list)
	{
		ViVector3Serializer.Append(OS, list);
		return;
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<ViVector3> list)
	{
		int _l_ = list.Count;
		OS.Append(_l_);
		foreach (ViVector3 item in list)
		{
			ViVector3Serialize.Append(OS, item);
		}
		return;
	}
	public static void ReadViVector3(ViIStream IS, out ViVector3 value)
	{
		ViVector3Serializer.Read(IS, out value);
		return;
	}
	public static void Read(ViIStream IS, out ViVector3 value)
	{
		IS.Read(out value.x);
		IS.Read(out value.y);
		IS.Read(out value.z);
		return;
	}
	public static void ReadListViVector3(ViIStream IS, out System.Collections.Generic.List<ViVector3> list)
	{
		ViVector3Serializer.Read(IS, out list);
		return;
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<ViVector3> list)
	{
		int _l_;
		IS.Read(out _l_);
		if (_l_ < 0 || _l_ > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<ViVector3>();
			return;
		}
		list = new System.Collections.Generic.List<ViVector3>(_l_);
		int _i_ = 0;
		while (_i_ < _l_)
		{
			ViVector3 item;
			ViVector3Serialize.Read(IS, out item);
			list.Add(item);
			_i_++;
			continue;
		}
		return;
	}
	public static bool ReadViVector3(ViStringIStream IS, out ViVector3 value)
	{
		return ViVector3Serializer.Read(IS, out value);
	}
	public static bool Read(ViStringIStream IS, out ViVector3 value)
	{
		value = ViVector3.ZERO;
		if (!(IS.Read(out value.x)))
		{
			return false;
		}
		if (!(IS.Read(out value.y)))
		{
			return false;
		}
		if (!(IS.Read(out value.z)))
		{
			return false;
		}
		return true;
	}
	public static bool ReadListViVector3(ViStringIStream IS, out System.Collections.Generic.List<ViVector3> list)
	{
		return ViVector3Serializer.Read(IS, out list);
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<ViVector3> list)
	{
		int _l_;
		IS.Read(out _l_);
		list = new System.Collections.Generic.List<ViVector3>();
		if (_l_ < 0)
		{
			return false;
		}
		for (int _i_ = 0; _i_ < _l_; _i_++)
		{
			ViVector3 item;
			if (!(ViVector3Serialize.Read(IS, out item)))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
