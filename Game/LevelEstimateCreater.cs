/*
 * Turns a level-estimate type into a new goal object of the matching Estimate subclass, then hands
 * it the level's two parameters through Init. The static factory keeps no state of its own, and
 * each call builds a separate object. DisposeLevelEstimate calls it once for each star condition
 * and stores the results in order.
 */
using UnityEngine;

/// <summary>
/// 关评级条件创建
/// </summary>
public class LevelEstimateCreater   
{
    #region api

    /// <summary>
    /// 创建评级评估条件
    /// </summary>
    public static Estimate CreateEstimate(LevelEstimateType _condition, int _conditionPar1, int _conditionPar2)
    {
        // Types without a case, such as LE_UNKOWN, leave this null, and the caller must handle
        // null.
        Estimate _estimateCondition = null;

        // Each case only constructs the object. The two parameters are not read here, so what they
        // mean is up to each subclass's Init.
        switch (_condition)
        {
            case LevelEstimateType.LE_LEVELISVICTORY:
                {
                    _estimateCondition = new Estimate_LevelIsVictory();
                    break;
                }
            case LevelEstimateType.LE_ALLHEROALIVE:
                {
                    _estimateCondition = new Estimate_AllHeroAlive();
                    break;
                }
            case LevelEstimateType.LE_SPECIALIDHPNOLESSCOUNT:
                {
                    _estimateCondition = new Estimate_SpecialIdHpNoLessCount();
                    break;
                }
            case LevelEstimateType.LE_HEROTOTALCOUNTNOMORECOUNT:
                {
                    _estimateCondition = new Estimate_HeroTotalCountNoMoreCount();
                    break;
                }
            case LevelEstimateType.LE_INTIME:
                {
                    _estimateCondition = new Estimate_InTime();
                    break;
                }
            case LevelEstimateType.LE_ENEMYALLDEATH:
                {
                    _estimateCondition = new Estimate_EnemyAllDeath();
                    break;
                }
            case LevelEstimateType.LE_HERODEATHCOUNTNOMORECOUNT:
                {
                    _estimateCondition = new Estimate_HeroDeathCountNoMoreCount();
                    break;
                }
        }

        // Init is called only after construction, so subclasses get their parameters before the
        // first tick.
        if (_estimateCondition != null)
            _estimateCondition.Init(_conditionPar1, _conditionPar2);
        // DisposeLevelEstimate skips a null result, so a type with no case here simply adds no
        // goal for that level.
        return _estimateCondition;
    }
    #endregion
}
