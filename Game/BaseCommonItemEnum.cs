/// <summary>
/// Common item categories with explicit values 0 to 12, Common being 0.
/// </summary>
public enum BaseCommonItemEnum
{
	Common = 0,
	Item = 1,
	JinBi = 2,
	EXP = 3,
	Weapon = 4,
	Hero = 5,
	Beast = 6,
	Monster = 7,
	Mail = 8,
	YuanBao = 9,
	Honour = 10,
	Score = 11,
	Equip = 12
}
