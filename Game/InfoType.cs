/*
 * Info kinds with None at zero, followed by six success entries numbered 1 to 6.
 */
using UnityEngine;

public enum InfoType
{
	None,
	//神佑
	GodBlessSuccess,
	//奥义
	MasterEquipUpSuccess,
	MasterEquipGongMingActiveSuccess,
	MasterEquipRankGongMingActiveSuccess,
	TianYouSuccess,
	MasterPlateGongMingActiveSuccess,
}
