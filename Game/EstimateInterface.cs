/*
 * Root base offering an Init hook that takes two integer parameters; by default it ignores them.
 */
using UnityEngine;

public abstract class EstimateInterface 
{
    protected EstimateInterface()
    {
    }

    public virtual void Init(int _conditionPar1, int _conditionPar2)
    {
    }
}
