/// <summary>
/// Head name color kinds: None at 0, then fifteen kinds valued 1 to 15.
/// </summary>
public enum HeadNameColorType
{
	None,
	JiFang,
	TaRen,
	DuiYou,
	HaoYou,
	GongHuiChengYuan,
	NPC,
	TianShouOrShiJieBoss,
	LingZangPVEOrBox,
	LingZangPVP,
	FightJiFang,
	FightYouFang,
	FightDiFang,
	FightMonster,
	FightBoss,
	LingZhen
}
