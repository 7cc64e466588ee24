/// <summary>
/// Extension methods writing a ViVector3 as x, y, z in order and a list as an int count then each
/// vector. Binary list reads give an empty list when the count is negative or above
/// IS.RemainLength, otherwise they read exactly that many vectors. String-stream reads return false
/// at the first failed component or on a negative count, a list keeping the items read so far.
/// Plain-string parsing splits on single spaces and fills components only for exactly three parts;
/// its list overload always returns an empty list. PrintTo appends text like "((1, 2, 3),)" for a
/// one-item list, with a comma after each item.
/// </summary>
public static class ViVector3Serialize
{
	public static void Append(this ViOStream OS, ViVector3 value)
	{
		OS.Append(value.x);
		OS.Append(value.y);
		OS.Append(value.z);
		return;
	}
	public static void Read(this ViIStream IS, out ViVector3 value)
	{
		IS.Read(out value.x);
		IS.Read(out value.y);
		IS.Read(out value.z);
		return;
	}
	public static bool Read(this ViStringIStream IS, out ViVector3 value)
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
	public static void Read(this string strValue, out ViVector3 value)
	{
		string[] parts = strValue.Split(new System.Char[1]
		{
			' ',
		});
		value = new ViVector3();
		if (parts.Length == 3)
		{
			value.x = System.Convert.ToSingle(parts[0]);
			value.y = System.Convert.ToSingle(parts[1]);
			value.z = System.Convert.ToSingle(parts[2]);
		}
	}
	public static void Append(this ViOStream OS, System.Collections.Generic.List<ViVector3> list)
	{
		int _l_ = list.Count;
		OS.Append(_l_);
		foreach (ViVector3 item in list)
		{
			ViVector3Serialize.Append(OS, item);
		}
		return;
	}
	public static void Read(this ViIStream IS, out System.Collections.Generic.List<ViVector3> list)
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
	public static bool Read(this ViStringIStream IS, out System.Collections.Generic.List<ViVector3> list)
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
	public static void Read(this string strValue, out System.Collections.Generic.List<ViVector3> list)
	{
		list = new System.Collections.Generic.List<ViVector3>();
		return;
	}
	public static void PrintTo(this ViVector3 value, ref string strValue)
	{
		strValue = strValue + "(";
		strValue = strValue + value.x;
		strValue = strValue + ", ";
		strValue = strValue + value.y;
		strValue = strValue + ", ";
		strValue = strValue + value.z;
		strValue = strValue + ")";
		return;
	}
	public static void PrintTo(this System.Collections.Generic.List<ViVector3> list, ref string strValue)
	{
		strValue = System.String.Concat(strValue, "(");
		foreach (ViVector3 item in list)
		{
			item.PrintTo(ref strValue);
			strValue = System.String.Concat(strValue, ",");
		}
		strValue = System.String.Concat(strValue, ")");
		return;
	}
}
