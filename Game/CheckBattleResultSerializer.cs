/// <summary>
/// Converts CheckBattleResult values and lists of them between the project's streams. The thirteen
/// fields are written in one fixed sequence that mixes scalars with nested encodings from
/// HeroHPSerializer, AoyiRecordSerializer, HeroAttrInfoSerializer and Int64PropertySerializer. Each
/// reader must walk that same sequence, because a nested list's length decides where the next field
/// starts. The string-stream overloads stop at the first failing field and report false.
/// </summary>
public static class CheckBattleResultSerializer
{
	public static void Append(ViOStream OS, CheckBattleResult value)
	{
		Int8Serializer.Append(OS, value.IsWin);
		Int8Serializer.Append(OS, value.Star);
		Int16Serializer.Append(OS, value.CostTime);
		Int64Serializer.Append(OS, value.AllHeroDamage);
		// ReliveHeroID and KillNPCID both go through Int64PropertySerializer, whose format is not
		// defined in this class.
		Int64PropertySerializer.Append(OS, value.ReliveHeroID);
		HeroHPSerializer.Append(OS, value.HeroHPList);
		Int64PropertySerializer.Append(OS, value.KillNPCID);
		Int32Serializer.Append(OS, value.ProtectNpcHp);
		Int32Serializer.Append(OS, value.LeftEnergy);
		// AoyiList uses AoyiRecordSerializer's list form, an int count followed by 6-unit records
		// of a 16-bit and a 32-bit field.
		AoyiRecordSerializer.Append(OS, value.AoyiList);
		Int32Serializer.Append(OS, value.SelfLastMonsterSkill);
		Int32Serializer.Append(OS, value.TargetLastMonsterSkill);
		HeroAttrInfoSerializer.Append(OS, value.HeroAttrList);
		return;
	}

	public static void Append(ViOStream OS, System.Collections.Generic.List<CheckBattleResult> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (CheckBattleResult current in list)
		{
			Append(OS, current);
		}
		return;
	}

	public static void Read(ViIStream IS, out CheckBattleResult value)
	{
		Int8Serializer.Read(IS, out value.IsWin);
		Int8Serializer.Read(IS, out value.Star);
		Int16Serializer.Read(IS, out value.CostTime);
		Int64Serializer.Read(IS, out value.AllHeroDamage);
		Int64PropertySerializer.Read(IS, out value.ReliveHeroID);
		// The ViIStream list reader here yields an empty list on a bad count, and the reads after
		// it continue from just past that count.
		HeroHPSerializer.Read(IS, out value.HeroHPList);
		Int64PropertySerializer.Read(IS, out value.KillNPCID);
		Int32Serializer.Read(IS, out value.ProtectNpcHp);
		Int32Serializer.Read(IS, out value.LeftEnergy);
		AoyiRecordSerializer.Read(IS, out value.AoyiList);
		Int32Serializer.Read(IS, out value.SelfLastMonsterSkill);
		Int32Serializer.Read(IS, out value.TargetLastMonsterSkill);
		HeroAttrInfoSerializer.Read(IS, out value.HeroAttrList);
		return;
	}

	public static void Read(ViIStream IS, out System.Collections.Generic.List<CheckBattleResult> list)
	{
		int num;
		IS.Read(out num);
		// A count outside 0..IS.RemainLength gives an empty list. For example, a count of 2 with
		// RemainLength 1 reads no results.
		if (num >= 0 && num <= IS.RemainLength)
		{
			list = new System.Collections.Generic.List<CheckBattleResult>(num);
			for (int i = 0; i < num; i++)
			{
				CheckBattleResult value;
				Read(IS, out value);
				list.Add(value);
			}
		}
		else
		{
			list = new System.Collections.Generic.List<CheckBattleResult>();
		}
		return;
	}

	public static bool Read(ViStringIStream IS, out CheckBattleResult value)
	{
		// On an early return, IsWin, Star and any other fields read so far keep their values, and
		// the rest stay at default.
		value = default(CheckBattleResult);
		if (!Int8Serializer.Read(IS, out value.IsWin))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.Star))
		{
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.CostTime))
		{
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.AllHeroDamage))
		{
			return false;
		}
		if (!Int64PropertySerializer.Read(IS, out value.ReliveHeroID))
		{
			return false;
		}
		if (!HeroHPSerializer.Read(IS, out value.HeroHPList))
		{
			return false;
		}
		if (!Int64PropertySerializer.Read(IS, out value.KillNPCID))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.ProtectNpcHp))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.LeftEnergy))
		{
			return false;
		}
		if (!AoyiRecordSerializer.Read(IS, out value.AoyiList))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.SelfLastMonsterSkill))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.TargetLastMonsterSkill))
		{
			return false;
		}
		// HeroAttrList is the last field, and success here means the whole result, including its
		// nested lists, was consumed.
		if (!HeroAttrInfoSerializer.Read(IS, out value.HeroAttrList))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<CheckBattleResult> list)
	{
		list = null;
		int num;
		if (!IS.Read(out num) || num < 0)
		{
			return false;
		}
		// A false return may still carry the results read before the failure, so check the bool
		// before using the list.
		list = new System.Collections.Generic.List<CheckBattleResult>();
		for (int i = 0; i < num; i++)
		{
			CheckBattleResult value;
			if (!Read(IS, out value))
			{
				return false;
			}
			list.Add(value);
		}
		return true;
	}

}
