/// <summary>
/// States run from already obtained (0), through obtainable (1), to not obtainable (2).
/// </summary>
public enum LevelEstimateState //关卡评估状态
{
    LE_GET = 0,       //得到
    LE_CANGET = 1,    //可以得到
    LE_CANNOTGET = 2, //不可以得到
}

public enum LevelEstimateType   //关卡评估类型
{
    LE_LEVELISVICTORY = 1,         //关卡是否胜利
    LE_ALLHEROALIVE = 2,           //所有英雄都存活
    LE_SPECIALIDHPNOLESSCOUNT = 3, //指定精灵的血量大于等于指定值
    LE_HEROTOTALCOUNTNOMORECOUNT = 4, //英雄总数小于等于指定值
    LE_INTIME = 5,                    //在指定限时内完成
    LE_ENEMYALLDEATH = 6,             //所有怪物都死亡
    LE_HERODEATHCOUNTNOMORECOUNT = 7, //当前英雄死亡数小于等于限制数
    /// <summary>
    /// LE_UNKOWN is 8, one past the last real check.
    /// </summary>
    LE_UNKOWN = 8,
}
