using UnityEngine;

public enum NameplateUIType
{
	/// <summary>
	/// The tabs take 0 to 2 in the order listed.
	/// </summary>
	Main,			// 主面板标签
	Strength,		// 强化
	Replace,		// 更换
}
