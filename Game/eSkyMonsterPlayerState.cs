/// <summary>
/// 天界试炼组队玩家状态
/// </summary>
public enum eSkyMonsterPlayerState
{
	eUnconnect = 0,	// 无连接(游戏缓存未成功)
	/// <summary>
	/// Implicit after eUnconnect = 0: eUnready is 1 and eReady is 2.
	/// </summary>
	eUnready,		// 缓存成功但没有准备
	eReady			// 已准备
}
