using UnityEngine;

//奥义显示类型
public enum MasterType
{
	Type_Equip,//装备奥义
	Type_Treasure,//时装奥义
	Type_Nameplate,//铭牌奥义
	Type_Tone,//声优奥义
	Type_Badget,
	/// <summary>
	/// Type_Max is 5, the number of display types before it.
	/// </summary>
	Type_Max,
}
