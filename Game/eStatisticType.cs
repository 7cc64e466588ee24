/// <summary>
/// 统计数据的类型
/// </summary>
public enum eStatisticType
{
	/// <summary>
	/// Explicit values 0 to 3, with None as the default.
	/// </summary>
	None = 0,
	DeviceActivation = 1,
	SendStatisticData = 2,
	SendStatisticDataForRepeat = 3,
}
