/// <summary>
/// Converts twelve record structs to and from streams: each class writes a record field by field to
/// a ViOStream, reads it back from a ViIStream, and parses it from a ViStringIStream with a success
/// flag. A list is an int count followed by each element, written and read through the
/// single-record methods. Field order and serializer width form the layout, so each Append and its
/// two Reads must name the same fields in the same order. ViIStream readers report no failure and
/// fall back to an empty list on a bad count. ViStringIStream readers stop at the first failed
/// field and return false.
/// </summary>
public static class FestivalReceivePropertySerializer
{
	/// <summary>
	/// Writes TargetID then Step, both as UInt32; both Read overloads below expect exactly this
	/// order.
	/// </summary>
	public static void Append(ViOStream OS, FestivalReceiveProperty value)
	{
		UInt32Serializer.Append(OS, value.TargetID);
		UInt32Serializer.Append(OS, value.Step);
	}
	/// <summary>
	/// A list is written as its Count through OS.Append(int), then the records in list order. For
	/// example, two records give the count 2 followed by TargetID, Step, TargetID, Step. The list
	/// must not be null, because list.Count is read before anything is written.
	/// </summary>
	public static void Append(ViOStream OS, System.Collections.Generic.List<FestivalReceiveProperty> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(FestivalReceiveProperty value in list)
		{
			Append(OS, value);
		}
	}
	/// <summary>
	/// Fields are read in Append's order. Because value is a struct passed as out, passing every
	/// field as out is what makes it definitely assigned, so a field added to the struct but not
	/// read here will not compile. No stream error is reported back.
	/// </summary>
	public static void Read(ViIStream IS, out FestivalReceiveProperty value)
	{
		UInt32Serializer.Read(IS, out value.TargetID);
		UInt32Serializer.Read(IS, out value.Step);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<FestivalReceiveProperty> list)
	{
		int cnt;
		IS.Read(out cnt);
		// A negative count, or one larger than IS.RemainLength, is rejected: an empty list is
		// returned and the stream is left just after the count. For example, a count of 9 with 4
		// remaining gives an empty list.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<FestivalReceiveProperty>();
			return;
		}
		// Capacity comes from the count only after the bound check, so it can never exceed
		// IS.RemainLength.
		list = new System.Collections.Generic.List<FestivalReceiveProperty>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			FestivalReceiveProperty value;
			// Each element is read in place with the single-record overload, so the list keeps the
			// order in which Append wrote the records.
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out FestivalReceiveProperty value)
	{
		// value is set to default first so the out parameter is assigned on every early return.
		// After a failure, the fields behind the failing one stay zero.
		value = default(FestivalReceiveProperty);
		if (!UInt32Serializer.Read(IS, out value.TargetID))
		{
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.Step))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FestivalReceiveProperty> list)
	{
		// list is null if the count cannot be read or is negative. Unlike the ViIStream reader,
		// this one does not compare the count with any remaining length, and the list grows as
		// records are added.
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<FestivalReceiveProperty>();
		for (int i = 0; i < cnt; ++i)
		{
			FestivalReceiveProperty value;
			// On a failed element the method returns false, but list keeps the records already
			// parsed. For example, with a count of 3 and a failing second record, the list holds
			// one record. Callers must check the result, not whether the list is null.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class FestivalSelfStatePropertySerializer
{
	/// <summary>
	/// The widths are mixed: TargetID is UInt32, State is Int8 and Progress is Int32. Changing one
	/// serializer shifts every later field for the reader.
	/// </summary>
	public static void Append(ViOStream OS, FestivalSelfStateProperty value)
	{
		UInt32Serializer.Append(OS, value.TargetID);
		Int8Serializer.Append(OS, value.State);
		Int32Serializer.Append(OS, value.Progress);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<FestivalSelfStateProperty> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(FestivalSelfStateProperty value in list)
		{
			Append(OS, value);
		}
	}
	/// <summary>
	/// Reads the same three fields with the same widths as Append. Every field must appear here for
	/// the out struct to be assigned.
	/// </summary>
	public static void Read(ViIStream IS, out FestivalSelfStateProperty value)
	{
		UInt32Serializer.Read(IS, out value.TargetID);
		Int8Serializer.Read(IS, out value.State);
		Int32Serializer.Read(IS, out value.Progress);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<FestivalSelfStateProperty> list)
	{
		int cnt;
		IS.Read(out cnt);
		// Same bound as the other ViIStream list readers. A negative or oversized count yields an
		// empty list rather than any partial data.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<FestivalSelfStateProperty>();
			return;
		}
		list = new System.Collections.Generic.List<FestivalSelfStateProperty>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			FestivalSelfStateProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	/// <summary>
	/// Returns false at the first field that fails. For example, if State fails, Progress stays 0
	/// from the default.
	/// </summary>
	public static bool Read(ViStringIStream IS, out FestivalSelfStateProperty value)
	{
		value = default(FestivalSelfStateProperty);
		if (!UInt32Serializer.Read(IS, out value.TargetID))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.State))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Progress))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FestivalSelfStateProperty> list)
	{
		list = null;
		int cnt;
		// A missing or negative count returns false with list still null. A later element failure
		// returns false with a partial list.
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<FestivalSelfStateProperty>();
		for (int i = 0; i < cnt; ++i)
		{
			FestivalSelfStateProperty value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class FestivalDailyMainTaskPropertySerializer
{
	/// <summary>
	/// Writes four fields. ReceiveState is the only one written as UInt8; the other three are
	/// UInt32.
	/// </summary>
	public static void Append(ViOStream OS, FestivalDailyMainTaskProperty value)
	{
		UInt32Serializer.Append(OS, value.TargetID);
		UInt32Serializer.Append(OS, value.AchieveValue);
		UInt32Serializer.Append(OS, value.Step);
		UInt8Serializer.Append(OS, value.ReceiveState);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<FestivalDailyMainTaskProperty> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(FestivalDailyMainTaskProperty value in list)
		{
			Append(OS, value);
		}
	}
	/// <summary>
	/// Reads the four fields in Append's order. Reading ReceiveState with a different width would
	/// misalign every following record in a list.
	/// </summary>
	public static void Read(ViIStream IS, out FestivalDailyMainTaskProperty value)
	{
		UInt32Serializer.Read(IS, out value.TargetID);
		UInt32Serializer.Read(IS, out value.AchieveValue);
		UInt32Serializer.Read(IS, out value.Step);
		UInt8Serializer.Read(IS, out value.ReceiveState);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<FestivalDailyMainTaskProperty> list)
	{
		int cnt;
		IS.Read(out cnt);
		// The count is checked against IS.RemainLength before any allocation. Failing the check
		// gives an empty list, not null.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<FestivalDailyMainTaskProperty>();
			return;
		}
		list = new System.Collections.Generic.List<FestivalDailyMainTaskProperty>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			FestivalDailyMainTaskProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out FestivalDailyMainTaskProperty value)
	{
		value = default(FestivalDailyMainTaskProperty);
		// Each field is checked in turn. An early return leaves the later fields at their default
		// zero, and value is always assigned.
		if (!UInt32Serializer.Read(IS, out value.TargetID))
		{
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.AchieveValue))
		{
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.Step))
		{
			return false;
		}
		if (!UInt8Serializer.Read(IS, out value.ReceiveState))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FestivalDailyMainTaskProperty> list)
	{
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<FestivalDailyMainTaskProperty>();
		for (int i = 0; i < cnt; ++i)
		{
			FestivalDailyMainTaskProperty value;
			// A failing record ends the loop with false, and the records added so far stay in the
			// list.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class FestivalShareStatePropertySerializer
{
	/// <summary>
	/// Same field layout as FestivalDailyMainTaskProperty (TargetID, AchieveValue, Step as UInt32,
	/// then ReceiveState as UInt8), but it is a separate struct with its own serializer. Changing
	/// one layout does not change the other.
	/// </summary>
	public static void Append(ViOStream OS, FestivalShareStateProperty value)
	{
		UInt32Serializer.Append(OS, value.TargetID);
		UInt32Serializer.Append(OS, value.AchieveValue);
		UInt32Serializer.Append(OS, value.Step);
		UInt8Serializer.Append(OS, value.ReceiveState);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<FestivalShareStateProperty> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(FestivalShareStateProperty value in list)
		{
			Append(OS, value);
		}
	}
	public static void Read(ViIStream IS, out FestivalShareStateProperty value)
	{
		// Reads in Append's order, and every struct field must be passed as out here.
		UInt32Serializer.Read(IS, out value.TargetID);
		UInt32Serializer.Read(IS, out value.AchieveValue);
		UInt32Serializer.Read(IS, out value.Step);
		UInt8Serializer.Read(IS, out value.ReceiveState);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<FestivalShareStateProperty> list)
	{
		int cnt;
		IS.Read(out cnt);
		// A count below zero or above IS.RemainLength returns an empty list. The stream position
		// then stays just after the count.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<FestivalShareStateProperty>();
			return;
		}
		list = new System.Collections.Generic.List<FestivalShareStateProperty>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			FestivalShareStateProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out FestivalShareStateProperty value)
	{
		value = default(FestivalShareStateProperty);
		// Stops at the first failed field and returns false. Fields not yet reached keep the
		// default zero.
		if (!UInt32Serializer.Read(IS, out value.TargetID))
		{
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.AchieveValue))
		{
			return false;
		}
		if (!UInt32Serializer.Read(IS, out value.Step))
		{
			return false;
		}
		if (!UInt8Serializer.Read(IS, out value.ReceiveState))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FestivalShareStateProperty> list)
	{
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<FestivalShareStateProperty>();
		for (int i = 0; i < cnt; ++i)
		{
			FestivalShareStateProperty value;
			// A failed record returns false with the partially filled list, so a non-null list
			// does not mean success.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class TowerPropertySerializer
{
	public static void Append(ViOStream OS, TowerProperty value)
	{
		// Writes ten fields: RandomBuffID and BeginBuffFlag as Int8, then eight Int32 values. Both
		// Reads repeat this exact order.
		Int8Serializer.Append(OS, value.RandomBuffID);
		Int8Serializer.Append(OS, value.BeginBuffFlag);
		Int32Serializer.Append(OS, value.MaxScore);
		Int32Serializer.Append(OS, value.CurScore);
		Int32Serializer.Append(OS, value.MaxFloor);
		Int32Serializer.Append(OS, value.CurGold);
		Int32Serializer.Append(OS, value.CurDiamond);
		Int32Serializer.Append(OS, value.CurCoin);
		Int32Serializer.Append(OS, value.TodayFloor);
		Int32Serializer.Append(OS, value.YesterdayFloor);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<TowerProperty> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(TowerProperty value in list)
		{
			Append(OS, value);
		}
	}
	public static void Read(ViIStream IS, out TowerProperty value)
	{
		// All ten fields are read as out so the out struct is fully assigned. Their order must
		// match Append field for field.
		Int8Serializer.Read(IS, out value.RandomBuffID);
		Int8Serializer.Read(IS, out value.BeginBuffFlag);
		Int32Serializer.Read(IS, out value.MaxScore);
		Int32Serializer.Read(IS, out value.CurScore);
		Int32Serializer.Read(IS, out value.MaxFloor);
		Int32Serializer.Read(IS, out value.CurGold);
		Int32Serializer.Read(IS, out value.CurDiamond);
		Int32Serializer.Read(IS, out value.CurCoin);
		Int32Serializer.Read(IS, out value.TodayFloor);
		Int32Serializer.Read(IS, out value.YesterdayFloor);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<TowerProperty> list)
	{
		int cnt;
		IS.Read(out cnt);
		// Bound check as in the other list readers. For example, a count of -1 returns an empty
		// list without reading any record.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<TowerProperty>();
			return;
		}
		list = new System.Collections.Generic.List<TowerProperty>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			TowerProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out TowerProperty value)
	{
		value = default(TowerProperty);
		// Ten checks run in sequence. If CurGold fails, for example, CurDiamond through
		// YesterdayFloor stay zero from the default.
		if (!Int8Serializer.Read(IS, out value.RandomBuffID))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.BeginBuffFlag))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.MaxScore))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.CurScore))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.MaxFloor))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.CurGold))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.CurDiamond))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.CurCoin))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.TodayFloor))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.YesterdayFloor))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<TowerProperty> list)
	{
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<TowerProperty>();
		for (int i = 0; i < cnt; ++i)
		{
			TowerProperty value;
			// A failed record ends parsing with false. The list then holds only the towers read
			// before it.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class TowerSpaceInfoSerializer
{
	public static void Append(ViOStream OS, TowerSpaceInfo value)
	{
		// Floor and BuffPercent are Int16 and StartEnergy is Int32. HeroHPList is written by
		// HeroHPSerializer between them, so where BuffPercent lands depends on how much that
		// serializer writes.
		Int16Serializer.Append(OS, value.Floor);
		Int32Serializer.Append(OS, value.StartEnergy);
		// Written in the middle of the record, so HeroHPSerializer's output must be read back at
		// the same point before BuffPercent.
		HeroHPSerializer.Append(OS, value.HeroHPList);
		Int16Serializer.Append(OS, value.BuffPercent);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<TowerSpaceInfo> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(TowerSpaceInfo value in list)
		{
			Append(OS, value);
		}
	}
	public static void Read(ViIStream IS, out TowerSpaceInfo value)
	{
		Int16Serializer.Read(IS, out value.Floor);
		Int32Serializer.Read(IS, out value.StartEnergy);
		// Consumes whatever HeroHPSerializer wrote for HeroHPList, leaving the stream at
		// BuffPercent.
		HeroHPSerializer.Read(IS, out value.HeroHPList);
		Int16Serializer.Read(IS, out value.BuffPercent);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<TowerSpaceInfo> list)
	{
		int cnt;
		IS.Read(out cnt);
		// The count is limited to IS.RemainLength before the list is allocated. An invalid count
		// gives an empty list.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<TowerSpaceInfo>();
			return;
		}
		list = new System.Collections.Generic.List<TowerSpaceInfo>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			TowerSpaceInfo value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out TowerSpaceInfo value)
	{
		value = default(TowerSpaceInfo);
		if (!Int16Serializer.Read(IS, out value.Floor))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.StartEnergy))
		{
			return false;
		}
		// If the nested HeroHPList parse fails, the record returns false and BuffPercent stays at
		// its default.
		if (!HeroHPSerializer.Read(IS, out value.HeroHPList))
		{
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.BuffPercent))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<TowerSpaceInfo> list)
	{
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<TowerSpaceInfo>();
		for (int i = 0; i < cnt; ++i)
		{
			TowerSpaceInfo value;
			// A failed record returns false, and the records parsed so far stay in the list.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class BankRewardInfoPropertySerializer
{
	public static void Append(ViOStream OS, BankRewardInfoProperty value)
	{
		// Writes four Int32 fields: ConsumeDiamond, GainCoin, CritRate, GainExp.
		Int32Serializer.Append(OS, value.ConsumeDiamond);
		Int32Serializer.Append(OS, value.GainCoin);
		Int32Serializer.Append(OS, value.CritRate);
		Int32Serializer.Append(OS, value.GainExp);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<BankRewardInfoProperty> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(BankRewardInfoProperty value in list)
		{
			Append(OS, value);
		}
	}
	public static void Read(ViIStream IS, out BankRewardInfoProperty value)
	{
		// Reads the four Int32 fields in Append's order. Each field passed as out assigns the
		// struct.
		Int32Serializer.Read(IS, out value.ConsumeDiamond);
		Int32Serializer.Read(IS, out value.GainCoin);
		Int32Serializer.Read(IS, out value.CritRate);
		Int32Serializer.Read(IS, out value.GainExp);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<BankRewardInfoProperty> list)
	{
		int cnt;
		IS.Read(out cnt);
		// An invalid count yields an empty list, not null, so callers cannot tell it apart from a
		// real empty list.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<BankRewardInfoProperty>();
			return;
		}
		list = new System.Collections.Generic.List<BankRewardInfoProperty>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			BankRewardInfoProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out BankRewardInfoProperty value)
	{
		value = default(BankRewardInfoProperty);
		// Returns false on the first failed field. For example, a failure on CritRate leaves
		// GainExp at zero.
		if (!Int32Serializer.Read(IS, out value.ConsumeDiamond))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.GainCoin))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.CritRate))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.GainExp))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<BankRewardInfoProperty> list)
	{
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<BankRewardInfoProperty>();
		for (int i = 0; i < cnt; ++i)
		{
			BankRewardInfoProperty value;
			// Element failure returns false with a partial list.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class GiftCardInfoSerializer
{
	public static void Append(ViOStream OS, GiftCardInfo value)
	{
		// RewardID is written as Int32 and PlayerID as Int64; PlayerID is the only 64-bit field
		// among these records.
		Int32Serializer.Append(OS, value.RewardID);
		Int64Serializer.Append(OS, value.PlayerID);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<GiftCardInfo> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(GiftCardInfo value in list)
		{
			Append(OS, value);
		}
	}
	public static void Read(ViIStream IS, out GiftCardInfo value)
	{
		// PlayerID must be read with Int64Serializer. A narrower read would misalign every
		// following record in a list.
		Int32Serializer.Read(IS, out value.RewardID);
		Int64Serializer.Read(IS, out value.PlayerID);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<GiftCardInfo> list)
	{
		int cnt;
		IS.Read(out cnt);
		// A count outside zero to IS.RemainLength returns an empty list.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<GiftCardInfo>();
			return;
		}
		list = new System.Collections.Generic.List<GiftCardInfo>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			GiftCardInfo value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out GiftCardInfo value)
	{
		value = default(GiftCardInfo);
		// RewardID is checked first. If it fails, PlayerID stays zero from the default.
		if (!Int32Serializer.Read(IS, out value.RewardID))
		{
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.PlayerID))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<GiftCardInfo> list)
	{
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<GiftCardInfo>();
		for (int i = 0; i < cnt; ++i)
		{
			GiftCardInfo value;
			// A failed card returns false, and the list keeps the cards already read.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class GlobalLevelPropertySerializer
{
	public static void Append(ViOStream OS, GlobalLevelProperty value)
	{
		// ShowNumber and FinishFlag are Int32, and TopName is a string written last by
		// StringSerializer.
		Int32Serializer.Append(OS, value.ShowNumber);
		Int32Serializer.Append(OS, value.FinishFlag);
		StringSerializer.Append(OS, value.TopName);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<GlobalLevelProperty> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(GlobalLevelProperty value in list)
		{
			Append(OS, value);
		}
	}
	public static void Read(ViIStream IS, out GlobalLevelProperty value)
	{
		Int32Serializer.Read(IS, out value.ShowNumber);
		Int32Serializer.Read(IS, out value.FinishFlag);
		// TopName is read last, matching Append. Any field added after it must also follow it in
		// both Reads.
		StringSerializer.Read(IS, out value.TopName);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<GlobalLevelProperty> list)
	{
		int cnt;
		IS.Read(out cnt);
		// The bound compares the record count with IS.RemainLength. It does not account for the
		// string lengths inside each record.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<GlobalLevelProperty>();
			return;
		}
		list = new System.Collections.Generic.List<GlobalLevelProperty>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			GlobalLevelProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out GlobalLevelProperty value)
	{
		value = default(GlobalLevelProperty);
		if (!Int32Serializer.Read(IS, out value.ShowNumber))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.FinishFlag))
		{
			return false;
		}
		// A failed string parse returns false after both Int32 fields were already filled.
		if (!StringSerializer.Read(IS, out value.TopName))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<GlobalLevelProperty> list)
	{
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<GlobalLevelProperty>();
		for (int i = 0; i < cnt; ++i)
		{
			GlobalLevelProperty value;
			// Stops at the first bad record with false, and the list keeps the earlier records.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class DominateBeastFightInfoSerializer
{
	public static void Append(ViOStream OS, DominateBeastFightInfo value)
	{
		// Three UInt16 values, Element0 to Element2, in index order.
		UInt16Serializer.Append(OS, value.Element0);
		UInt16Serializer.Append(OS, value.Element1);
		UInt16Serializer.Append(OS, value.Element2);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<DominateBeastFightInfo> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(DominateBeastFightInfo value in list)
		{
			Append(OS, value);
		}
	}
	public static void Read(ViIStream IS, out DominateBeastFightInfo value)
	{
		// Reads Element0, Element1, Element2 in the order Append wrote them.
		UInt16Serializer.Read(IS, out value.Element0);
		UInt16Serializer.Read(IS, out value.Element1);
		UInt16Serializer.Read(IS, out value.Element2);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<DominateBeastFightInfo> list)
	{
		int cnt;
		IS.Read(out cnt);
		// An invalid count returns an empty list. This reader is also the one
		// DominatePropertySerializer calls for BeastFightList.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<DominateBeastFightInfo>();
			return;
		}
		list = new System.Collections.Generic.List<DominateBeastFightInfo>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			DominateBeastFightInfo value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out DominateBeastFightInfo value)
	{
		value = default(DominateBeastFightInfo);
		// Each element is checked in order. A failure leaves the remaining elements at zero.
		if (!UInt16Serializer.Read(IS, out value.Element0))
		{
			return false;
		}
		if (!UInt16Serializer.Read(IS, out value.Element1))
		{
			return false;
		}
		if (!UInt16Serializer.Read(IS, out value.Element2))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<DominateBeastFightInfo> list)
	{
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<DominateBeastFightInfo>();
		for (int i = 0; i < cnt; ++i)
		{
			DominateBeastFightInfo value;
			// A failed entry returns false with a partial list.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class DominatePropertySerializer
{
	public static void Append(ViOStream OS, DominateProperty value)
	{
		// Writes twelve fields. BeastFightList is written through DominateBeastFightInfoSerializer
		// after LastBeastMount, so the Int32 and Int8 fields after it come only after that nested
		// output.
		Int8Serializer.Append(OS, value.StrengthActiveLevel);
		Int8Serializer.Append(OS, value.StarActiveLevel);
		Int8Serializer.Append(OS, value.UpgradeActiveLevel);
		Int32Serializer.Append(OS, value.BeastMount);
		Int32Serializer.Append(OS, value.LastBeastMount);
		// Which DominateBeastFightInfoSerializer overload runs depends on the declared type of
		// BeastFightList. The matching Read must resolve the same way to keep the layout aligned.
		DominateBeastFightInfoSerializer.Append(OS, value.BeastFightList);
		Int32Serializer.Append(OS, value.StoneMaxPower);
		Int8Serializer.Append(OS, value.InscriptionActiveLevel);
		Int8Serializer.Append(OS, value.InscriptionLeftSlot);
		Int8Serializer.Append(OS, value.InscriptionMidSlot);
		Int8Serializer.Append(OS, value.InscriptionRightSlot);
		Int32Serializer.Append(OS, value.InscriptionMaxPower);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<DominateProperty> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(DominateProperty value in list)
		{
			Append(OS, value);
		}
	}
	public static void Read(ViIStream IS, out DominateProperty value)
	{
		Int8Serializer.Read(IS, out value.StrengthActiveLevel);
		Int8Serializer.Read(IS, out value.StarActiveLevel);
		Int8Serializer.Read(IS, out value.UpgradeActiveLevel);
		Int32Serializer.Read(IS, out value.BeastMount);
		Int32Serializer.Read(IS, out value.LastBeastMount);
		// Reads BeastFightList at the same position Append wrote it. StoneMaxPower and the
		// inscription fields follow it.
		DominateBeastFightInfoSerializer.Read(IS, out value.BeastFightList);
		Int32Serializer.Read(IS, out value.StoneMaxPower);
		Int8Serializer.Read(IS, out value.InscriptionActiveLevel);
		Int8Serializer.Read(IS, out value.InscriptionLeftSlot);
		Int8Serializer.Read(IS, out value.InscriptionMidSlot);
		Int8Serializer.Read(IS, out value.InscriptionRightSlot);
		Int32Serializer.Read(IS, out value.InscriptionMaxPower);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<DominateProperty> list)
	{
		int cnt;
		IS.Read(out cnt);
		// Bound check on the DominateProperty count only. Nested BeastFightList counts are checked
		// by their own reader.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<DominateProperty>();
			return;
		}
		list = new System.Collections.Generic.List<DominateProperty>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			DominateProperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out DominateProperty value)
	{
		value = default(DominateProperty);
		if (!Int8Serializer.Read(IS, out value.StrengthActiveLevel))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.StarActiveLevel))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.UpgradeActiveLevel))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.BeastMount))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.LastBeastMount))
		{
			return false;
		}
		// A failure inside the nested BeastFightList parse returns false. StoneMaxPower and all
		// inscription fields stay at default.
		if (!DominateBeastFightInfoSerializer.Read(IS, out value.BeastFightList))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.StoneMaxPower))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.InscriptionActiveLevel))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.InscriptionLeftSlot))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.InscriptionMidSlot))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.InscriptionRightSlot))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.InscriptionMaxPower))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<DominateProperty> list)
	{
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<DominateProperty>();
		for (int i = 0; i < cnt; ++i)
		{
			DominateProperty value;
			// A failed record returns false with the records already parsed left in the list.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
public static class DominateEquipSoltInfoSerializer
{
	public static void Append(ViOStream OS, DominateEquipSoltInfo value)
	{
		// Writes seven fields, alternating between Int8 (Type, StrengthBreak, State) and Int32
		// (StrengthLevel, StarLevel, RankLevel, RankUpExp).
		Int8Serializer.Append(OS, value.Type);
		Int32Serializer.Append(OS, value.StrengthLevel);
		Int32Serializer.Append(OS, value.StarLevel);
		Int32Serializer.Append(OS, value.RankLevel);
		Int8Serializer.Append(OS, value.StrengthBreak);
		Int32Serializer.Append(OS, value.RankUpExp);
		Int8Serializer.Append(OS, value.State);
	}
	public static void Append(ViOStream OS, System.Collections.Generic.List<DominateEquipSoltInfo> list)
	{
		int cnt = list.Count;
		OS.Append(cnt);
		foreach(DominateEquipSoltInfo value in list)
		{
			Append(OS, value);
		}
	}
	public static void Read(ViIStream IS, out DominateEquipSoltInfo value)
	{
		// Each field is read with the same width and position as Append. Passing every field as
		// out assigns the struct.
		Int8Serializer.Read(IS, out value.Type);
		Int32Serializer.Read(IS, out value.StrengthLevel);
		Int32Serializer.Read(IS, out value.StarLevel);
		Int32Serializer.Read(IS, out value.RankLevel);
		Int8Serializer.Read(IS, out value.StrengthBreak);
		Int32Serializer.Read(IS, out value.RankUpExp);
		Int8Serializer.Read(IS, out value.State);
	}
	public static void Read(ViIStream IS, out System.Collections.Generic.List<DominateEquipSoltInfo> list)
	{
		int cnt;
		IS.Read(out cnt);
		// A negative count or one above IS.RemainLength yields an empty list.
		if (cnt < 0 || cnt > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<DominateEquipSoltInfo>();
			return;
		}
		list = new System.Collections.Generic.List<DominateEquipSoltInfo>(cnt);
		for (int i = 0; i < cnt; ++i)
		{
			DominateEquipSoltInfo value;
			Read(IS, out value);
			list.Add(value);
		}
	}
	public static bool Read(ViStringIStream IS, out DominateEquipSoltInfo value)
	{
		value = default(DominateEquipSoltInfo);
		// Seven checks run in order. If StrengthBreak fails, for example, RankUpExp and State stay
		// zero.
		if (!Int8Serializer.Read(IS, out value.Type))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.StrengthLevel))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.StarLevel))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.RankLevel))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.StrengthBreak))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.RankUpExp))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.State))
		{
			return false;
		}
		return true;
	}
	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<DominateEquipSoltInfo> list)
	{
		list = null;
		int cnt;
		if (!IS.Read(out cnt) || cnt < 0)
		{
			return false;
		}
		list = new System.Collections.Generic.List<DominateEquipSoltInfo>();
		for (int i = 0; i < cnt; ++i)
		{
			DominateEquipSoltInfo value;
			// A failed slot returns false with the slots read so far left in the list.
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}
}
