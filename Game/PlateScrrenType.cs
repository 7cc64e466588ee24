using UnityEngine;

public enum PlateScrrenType
{
	/// <summary>
	/// GongMing is 0, and the others follow as 1 to 3.
	/// </summary>
	GongMing,			// 选择的时候把工名数据传入
  Bag,   // 背包
  Strength,  // 强化标签
  ReplaceBag,  // 背包更换
}
