/// <summary>
/// Converts SyncPosInfo values and count-prefixed lists of them between the project's streams. A
/// record holds DeltaTime, TargetID, two ViVector3 positions (Pos and NowPos) and Speed, in that
/// order on every path. The string-stream list reader differs from the other serializers here in
/// how it reports a negative count.
/// </summary>
public static class SyncPosInfoSerializer
{
	public static void Append(ViOStream OS, SyncPosInfo value)
	{
		Int64Serializer.Append(OS, value.DeltaTime);
		UInt64Serializer.Append(OS, value.TargetID);
		ViVector3Serializer.Append(OS, value.Pos);
		// Pos and NowPos share one encoding, so swapping them on only one side parses cleanly but
		// exchanges the positions.
		ViVector3Serializer.Append(OS, value.NowPos);
		Int32Serializer.Append(OS, value.Speed);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<SyncPosInfo> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (SyncPosInfo current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out SyncPosInfo value)
	{
		Int64Serializer.Read(IS, out value.DeltaTime);
		UInt64Serializer.Read(IS, out value.TargetID);
		ViVector3Serializer.Read(IS, out value.Pos);
		ViVector3Serializer.Read(IS, out value.NowPos);
		Int32Serializer.Read(IS, out value.Speed);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<SyncPosInfo> list)
	{
		int num;
		IS.Read(out num);
		// A count outside 0..IS.RemainLength yields an empty list, with the stream left just past
		// the count.
		if (num >= 0 && num <= IS.RemainLength)
		{
			list = new System.Collections.Generic.List<SyncPosInfo>(num);
			for (int i = 0; i < num; i++)
			{
				SyncPosInfo value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<SyncPosInfo>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out SyncPosInfo value)
	{
		// Fields read before a failure keep their values, and later ones stay at default.
		value = default(SyncPosInfo);
		if (!Int64Serializer.Read(IS, out value.DeltaTime))
		{
			return false;
		}
		if (!UInt64Serializer.Read(IS, out value.TargetID))
		{
			return false;
		}
		if (!ViVector3Serializer.Read(IS, out value.Pos))
		{
			return false;
		}
		if (!ViVector3Serializer.Read(IS, out value.NowPos))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Speed))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<SyncPosInfo> list)
	{
		list = null;
		int num;
		if (!IS.Read(out num))
		{
			return false;
		}
		// The list is created before the sign check, so a negative count returns false with an
		// empty, non-null list rather than null.
		list = new System.Collections.Generic.List<SyncPosInfo>();
		if (num < 0)
		{
			return false;
		}
		for (int i = 0; i < num; i++)
		{
			SyncPosInfo value;
			// A failing element returns false, and the records already added stay in the list.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
