using UnityEngine;

public enum OperateActivityType
{
	/// <summary>
	/// The explicit ids run from 100 to 111 without gaps. The next free id is 112.
	/// </summary>
	SINGLE_RECHARGE = 100,      // 累计充值
	SUM_ACTIVITY = 101,         // 累计登录
	ITEM_EXCHANGE = 102,        // 橙装兑换
	ZHUZAIZHENGBA = 103,        // 主宰争霸
	EIGHT_DAY = 104,            // 神将八天乐
	DOUBLE_REWARD = 105,        // 双倍产出
	LUCKY_WHEEL = 106,          // 幸运转盘
	ACTIVITY_DROP = 107,        // 双倍掉落
	ELEMENT_BATTLE = 108,		// 五行降世
	ACTIVITY_JIUGONGGE = 109,   // 九宫格抽奖
	ACTIVITY_RECHARGEDAILY = 110,//当日活动
	CROSSSERVERCOST = 111,      // 跨服消费 
}
