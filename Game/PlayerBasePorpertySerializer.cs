/*
 * Serializes PlayerBasePorperty records: ID and display fields, two strings, level and power
 * values, offline time, two 8-bit fields, and finally a HeroList handled by the
 * HeroBasePropertySerializer list overloads. A single record therefore ends in its own
 * count-prefixed list of heroes. A list of players nests one count inside another. The writer and
 * both readers walk the fields in the same order.
 */
using System.Collections.Generic;

public static class PlayerBasePorpertySerializer
{
	public static void Append(ViOStream OS, PlayerBasePorperty value)
	{
		Int64Serializer.Append(OS, value.PlayerID);
		Int32Serializer.Append(OS, value.ShowID);
		// PlayerName and GuildName are strings, so every field after each one is found only after
		// StringSerializer has read past it.
		StringSerializer.Append(OS, value.PlayerName);
		Int32Serializer.Append(OS, value.Level);
		Int16Serializer.Append(OS, value.VipLv);
		Int32Serializer.Append(OS, value.FightPower);
		StringSerializer.Append(OS, value.GuildName);
		Int64Serializer.Append(OS, value.OffLineTime);
		Int8Serializer.Append(OS, value.EquipUpgradeLevel);
		Int8Serializer.Append(OS, value.EquipedBadget);
		// HeroList comes last as a count followed by HeroBaseProperty records. For two players
		// holding 3 and 0 heroes, the output is the count 2, then player one with count 3 and
		// three heroes, then player two with count 0.
		HeroBasePropertySerializer.Append(OS, value.HeroList);
	}

	public static void Append(ViOStream OS, List<PlayerBasePorperty> list)
	{
		int num = list.Count;
		OS.Append(num);
		foreach (PlayerBasePorperty value in list)
		{
			Append(OS, value);
		}
	}

	public static void Read(ViIStream IS, out PlayerBasePorperty value)
	{
		Int64Serializer.Read(IS, out value.PlayerID);
		Int32Serializer.Read(IS, out value.ShowID);
		StringSerializer.Read(IS, out value.PlayerName);
		Int32Serializer.Read(IS, out value.Level);
		Int16Serializer.Read(IS, out value.VipLv);
		Int32Serializer.Read(IS, out value.FightPower);
		StringSerializer.Read(IS, out value.GuildName);
		Int64Serializer.Read(IS, out value.OffLineTime);
		Int8Serializer.Read(IS, out value.EquipUpgradeLevel);
		Int8Serializer.Read(IS, out value.EquipedBadget);
		// If the inner hero count is out of range, this yields an empty HeroList without reading
		// those heroes. The next player in a list is then read from wherever the stream stands.
		HeroBasePropertySerializer.Read(IS, out value.HeroList);
	}

	public static void Read(ViIStream IS, out List<PlayerBasePorperty> list)
	{
		int num;
		IS.Read(out num);
		if (num < 0 || num > IS.RemainLength)
		{
			list = new List<PlayerBasePorperty>();
			return;
		}
		list = new List<PlayerBasePorperty>(num);
		for (int i = 0; i < num; i++)
		{
			PlayerBasePorperty value;
			Read(IS, out value);
			list.Add(value);
		}
	}

	public static bool Read(ViStringIStream IS, out PlayerBasePorperty value)
	{
		// The value starts at default, so if GuildName fails, the fields before it stay parsed and
		// the later ones stay at their defaults.
		value = default(PlayerBasePorperty);
		if (!Int64Serializer.Read(IS, out value.PlayerID))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.ShowID))
		{
			return false;
		}
		if (!StringSerializer.Read(IS, out value.PlayerName))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.Level))
		{
			return false;
		}
		if (!Int16Serializer.Read(IS, out value.VipLv))
		{
			return false;
		}
		if (!Int32Serializer.Read(IS, out value.FightPower))
		{
			return false;
		}
		if (!StringSerializer.Read(IS, out value.GuildName))
		{
			return false;
		}
		if (!Int64Serializer.Read(IS, out value.OffLineTime))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.EquipUpgradeLevel))
		{
			return false;
		}
		if (!Int8Serializer.Read(IS, out value.EquipedBadget))
		{
			return false;
		}
		// If the inner list fails, false is returned. HeroList is then null when its count failed,
		// or partly filled when one of its heroes failed.
		if (!HeroBasePropertySerializer.Read(IS, out value.HeroList))
		{
			return false;
		}
		return true;
	}

	public static bool Read(ViStringIStream IS, out List<PlayerBasePorperty> list)
	{
		// The result is null only when the outer count is missing or negative.
		list = null;
		int count;
		if (!IS.Read(out count) || count < 0)
		{
			return false;
		}
		list = new List<PlayerBasePorperty>();
		for (int i = 0; i < count; i++)
		{
			PlayerBasePorperty item;
			// A failing player returns false, and the players read before it stay in the list.
			if (!Read(IS, out item))
			{
				return false;
			}
			list.Add(item);
		}
		return true;
	}
}
