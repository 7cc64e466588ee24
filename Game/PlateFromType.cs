using UnityEngine;

public enum PlateFromType
{
	/// <summary>
	/// UnKown is 0, so an unset source reads as unknown. FromSkyMonster is 3.
	/// </summary>
	UnKown = 0,
  FromBag = 1,   // 背包
  FromMain,   // 主面板
  FromSkyMonster, //天眼奥义
}
