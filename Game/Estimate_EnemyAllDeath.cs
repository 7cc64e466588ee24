/*
 * Star condition judged only once the level is won: before victory it reports LE_CANGET, and at
 * victory it reports LE_GET only if every enemy has been born and all are dead.
 */
using UnityEngine;

public class Estimate_EnemyAllDeath : Estimate
{
    private bool _estimateOver;

    public Estimate_EnemyAllDeath()
    {
    }

    public override LevelEstimateType EstimateType
    {
        get { return LevelEstimateType.LE_ENEMYALLDEATH; }
    }

    /// <summary>
    /// 三星条件状态
    /// </summary>
    public override LevelEstimateState EstimateState
    {
        get
        {
            // 关卡胜利了, 需要判断什么都没有做
            if (LevelConditionManager.LevelIsVictory)
            {
                // 关卡的敌人是否全部出生并全部死亡
                if (LevelConditionManager.AllEnemyBorn && LevelConditionManager.EnemyAllDeath)
                    return LevelEstimateState.LE_GET;
                else
                    return LevelEstimateState.LE_CANNOTGET;
            }
            // Every state before victory stays open, so the manager's ticker never finalizes this
            // condition early.
            return LevelEstimateState.LE_CANGET;
        }
    }

    /// <summary>
    /// 星级判断是否已经结束
    /// </summary>
    public override bool EstimateOver
    {
        get { return _estimateOver; }
        set { _estimateOver = value; }
    }
}
