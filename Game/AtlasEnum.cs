
/// <summary>
/// Atlas identifiers with explicit values 0 to 18, so reordering the members leaves each number
/// unchanged.
/// </summary>
public enum AtlasEnum
{
	NormalAtlas = 0,
	Item = 1,
	Hero = 2,
	BattleFont = 3,
	Skill = 4,
	NPCFang = 5,
	RankBox = 6,
	UIActivityAtlas = 7,
	SkillYuan = 8,
	Trial = 9,
	UIMenuIconAtlas = 10,
	BeastDaZhuZai = 11,
	Common = 12,
	LingZang = 13,
	UIGuideAtlas = 14,
	UILiLian = 15,
	Equip = 16,
	MasterEquip = 17,
	Stone = 18
}
