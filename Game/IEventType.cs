using UnityEngine;

/// <summary>
/// 触发事件类型
/// </summary>
public enum IEventType
{
	/// <summary>
	/// None is 0, so a default IEventType names no event. LevelMessage is 10.
	/// </summary>
	None,
	TalkStart,//对话开始
	TalkEnd,//对话结束
	MoveToTrans,
	UpStar,
	BeginFight,//开始挑战
	HeroPlayEnd,
	BeastPlayEnd,
	TrialMesBack,
	Guide,
	LevelMessage,
}
