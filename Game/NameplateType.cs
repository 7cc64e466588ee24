using UnityEngine;

public enum NameplateType
{
	/// <summary>
	/// The numbers in these comments are the implicit values 0 to 3.
	/// </summary>
	None = 0,			// 确定锦囊素质类型null,0-无色 
	Red_Middle_Dmg,		// 1-红 - 物理攻强 - 型
	Green_Left_Defence,	// 2-绿 - 基础属性 - 安
	Blue_Right_MagicDef,// 3-蓝 - 基础属性 - 灵
}
