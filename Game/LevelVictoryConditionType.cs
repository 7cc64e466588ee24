using UnityEngine;

/// <summary>
/// Ids 1 to 11 are explicit, and LC_UNKOWN at 12 is one past the last real condition.
/// </summary>
public enum LevelVictoryConditionType   //关卡胜利类型
{
    LC_VICTORYEVENT = 1,        //触发胜利事件
    LC_ENEMYALLDEATH = 2,          //所有怪物死亡
    LC_SPECIALIDDEADCOUNT = 3,     //指定怪物死亡达到个数
    LC_ENEMYDEADCOUNT = 4,         //怪物死亡达到个数
    LC_HEROISALIVE = 5,            //英雄存活
    LC_SPECIALIDREACHED = 6,       //角色存活
    LC_SPECIALISALIVE = 7,         //指定怪物存活
    LC_SPECIALITEMCOUNT = 8,       //指定材料个数 
    LC_SPECIALIDREACHEDCOUNT = 9,  //多个角色到达指定位置
    /// <summary>
    /// The failure enum has a member with this name whose value is 100, not 10.
    /// </summary>
    LC_HEROALLDEATH = 10,          //所有英雄死亡
    LC_TIMERISOVER = 11,           //限时结束
    LC_UNKOWN = 12,
}
