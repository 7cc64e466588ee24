// The fixed-size lists of the synced records (HeroProperty, GlobalFormation, TrumpItemProperty, JiuGongGeProperty).

/// <summary>
/// The synced form of SpellPropertyFixedList: 8 elements of ViReceiveDataUInt16.
/// </summary>
public class ReceiveDataSpellPropertyFixedList : ViReceiveDataFixedList<ViReceiveDataUInt16>
{
	public static readonly int Count = 8;

	public ReceiveDataSpellPropertyFixedList() : base(Count) { }

	public static implicit operator SpellPropertyFixedList(ReceiveDataSpellPropertyFixedList data)
	{
		SpellPropertyFixedList value = new SpellPropertyFixedList();
		value.Element0 = data[0];
		value.Element1 = data[1];
		value.Element2 = data[2];
		value.Element3 = data[3];
		value.Element4 = data[4];
		value.Element5 = data[5];
		value.Element6 = data[6];
		value.Element7 = data[7];
		return value;
	}
}

/// <summary>
/// The synced form of EnchantFixedList: 4 elements of ReceiveDataEnchantProperty.
/// </summary>
public class ReceiveDataEnchantFixedList : ViReceiveDataFixedList<ReceiveDataEnchantProperty>
{
	public static readonly int Count = 4;

	public ReceiveDataEnchantFixedList() : base(Count) { }

	public static implicit operator EnchantFixedList(ReceiveDataEnchantFixedList data)
	{
		EnchantFixedList value = new EnchantFixedList();
		value.Element0 = data[0];
		value.Element1 = data[1];
		value.Element2 = data[2];
		value.Element3 = data[3];
		return value;
	}
}

/// <summary>
/// The synced form of GlobalHeroList: 4 elements of ReceiveDataGlobalSaveHero.
/// </summary>
public class ReceiveDataGlobalHeroList : ViReceiveDataFixedList<ReceiveDataGlobalSaveHero>
{
	public static readonly int Count = 4;

	public ReceiveDataGlobalHeroList() : base(Count) { }

	public static implicit operator GlobalHeroList(ReceiveDataGlobalHeroList data)
	{
		GlobalHeroList value = new GlobalHeroList();
		value.Element0 = data[0];
		value.Element1 = data[1];
		value.Element2 = data[2];
		value.Element3 = data[3];
		return value;
	}
}
