/// <summary>
/// 统计数据的类型
/// </summary>
public enum eStatisticForRepeatType
{
	None = 0,
	/// <summary>
	/// LevelLoading takes the implicit value 1.
	/// </summary>
	LevelLoading,
}
