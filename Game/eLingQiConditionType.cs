/// <summary>
/// 灵气的升级条件
/// </summary>
public enum eLingQiConditionType
{
	None,
	TeamLevel,//达到战将等级
	HeroNum,//拥有英雄个数
	MapRequire,//地图关卡通过x节
	StrengthMaster,//强化达到x级
	StarMaster,//升星达到x级
	DominateStar,//统御达到x星
	HeroStarNum,//英雄x个达到y星
	LingQiLevel,//灵气达到x级
	DominateRankMaster,//品阶达到x阶
	GodBlessing,
	SkyBlessing,
	/// <summary>
	/// Max is 11, the count of members before it, None included.
	/// </summary>
	Max
}
