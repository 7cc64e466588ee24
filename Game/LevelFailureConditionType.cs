/*
 * Failure condition codes are set by hand and out of order: all heroes dead is 100, and the others
 * use 1, 2, 3, 10 and 11.
 */
using UnityEngine;

public enum LevelFailureConditionType   //关卡评估类型
{
    LC_HEROALLDEATH = 100,         //所有英雄死亡
    LC_TIMEOUT = 1,                //限时
    LC_SPECIALIDDEAD = 2,          //指定怪物死亡
	LC_SPECIALIDALIVE = 3,
    LC_EXTERNALFAILFLAG = 10,      //外部设置的失败标识
    LC_UNKOWN = 11,
}
