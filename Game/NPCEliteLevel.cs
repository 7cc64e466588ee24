public enum NPCEliteLevel
{
	NORMAL,//普通（无名）
	RARE,//稀有（无名）
	ELITE, //猛兽
	BOSS_0, //BOSS0
	BOSS_1, //BOSS1
	BOSS_2, //BOSS2
	BOSS_3, //BOSS3
	BOSS_4, //BOSS4
	BOSS_5, //BOSS5
	BOSS_6, //BOSS6
	BOSS_7, //BOSS7
	BOSS_8, //BOSS8
	BOSS_9, //BOSS9
	WORLD_BOSS, //世界BOSS
	DOTA_SCORE_BOSS, //积分赛BOSS
	/// <summary>
	/// TOTAL is 15. BOSS_0 through BOSS_9 take 3 to 12.
	/// </summary>
	TOTAL
}
