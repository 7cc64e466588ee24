using UnityEngine;

public enum LRBESDTD
{
	/// <summary>
	/// Zero is the unknown kind, matching the undefined case in the note below.
	/// </summary>
	LRBESDTD_UNKWON,
	LRBESDTD_POSITION,
	LRBESDTD_SKILL
}

/*
LRBESDTD：英文：LeftRightBottomEffectSpriteDetailTypeDefine
中文：左右底部效果图详细类型定义。

MIS需求说明：
左右战斗详情、底部战斗详情三者战斗详情背后的英文。这些英文分为：
1.职业
2.位置（前排、中排、后排）
3.技能（技能效果，包括：攻击、金、木、水、火、土系统；增加；减少）
4.undefind（未定义，什么都不现实）
 */
