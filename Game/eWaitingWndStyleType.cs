/// <summary>
/// 统一风格的等待窗口 的显示方式
/// </summary>
public enum eWaitingWndStyleType
{
	/// <summary>
	/// ShowIconAtOnce is 0 and therefore the default style.
	/// </summary>
	ShowIconAtOnce,		// 立刻显示加载图标
	ShowIconWithWaitTime,	// 等待一段时间后，显示加载图标
	DontShowIcon,	// 不显示加载图标
}
