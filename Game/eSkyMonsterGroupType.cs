/// <summary>
/// 天界试炼区域组队类型
/// </summary>
public enum eSkyMonsterGroupType
{
	/// <summary>
	/// Starts at 1, so a default 0 matches neither group.
	/// </summary>
	NORMAL_SKY_MONSTER = 1,	// 普通的,跟剧情对应的
	ELIT_SKY_MONSTER = 2	// 精英的,跟普通的一致
}
