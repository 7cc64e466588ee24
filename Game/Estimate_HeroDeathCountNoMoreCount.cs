/*
 * Star condition capping how many times local heroes die. Init takes the cap from its first
 * parameter, and the getter compares the live death count with that cap both before and after
 * victory.
 */
using UnityEngine;

public class Estimate_HeroDeathCountNoMoreCount : Estimate 
{
    private bool _estimateOver;
    private uint _count;

	public Estimate_HeroDeathCountNoMoreCount()
	{
	}

    public override LevelEstimateType EstimateType
    {
        get { return LevelEstimateType.LE_HERODEATHCOUNTNOMORECOUNT; }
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
                if (LevelConditionManager.LocalHeroDeadCount <= _count)
                    return LevelEstimateState.LE_GET;
                else
                    return LevelEstimateState.LE_CANNOTGET;
            }
            else
            {
                // Going over the cap before victory already reports LE_CANNOTGET, which the
                // manager's ticker then locks in; with a cap of 2, a third death ends the
                // condition mid-level.
                if (LevelConditionManager.LocalHeroDeadCount <= _count)
                    return LevelEstimateState.LE_CANGET;
                else
                    return LevelEstimateState.LE_CANNOTGET;
            }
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

    public override void Init(int _conditionPar1, int _conditionPar2)
    {
        base.Init(_conditionPar1, _conditionPar2);
        // A negative parameter wraps to a very large uint, and the second parameter is ignored.
        _count = (uint)_conditionPar1;
    }
}
