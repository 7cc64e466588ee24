/*
 * Star condition capping the local hero total, checked only at victory; until then it always
 * reports LE_CANGET, and the cap comes from Init's first parameter.
 */
using UnityEngine;

public class Estimate_HeroTotalCountNoMoreCount : Estimate  
{
    private bool _estimateOver;
    private uint _count;

	public Estimate_HeroTotalCountNoMoreCount()
	{
	}

    public override LevelEstimateType EstimateType
    {
        get { return LevelEstimateType.LE_HEROTOTALCOUNTNOMORECOUNT; }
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
                // With a cap of 3, a total of 4 at victory reports LE_CANNOTGET and a total of 3
                // reports LE_GET.
                if (LevelConditionManager.TotalLocalHeroCount <= _count)
                    return LevelEstimateState.LE_GET;
                else
                    return LevelEstimateState.LE_CANNOTGET;
            }
            else
            {
                return LevelEstimateState.LE_CANGET;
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
        // The second parameter is ignored; a negative first parameter wraps to a large uint.
        _count = (uint)_conditionPar1;
    }
}
