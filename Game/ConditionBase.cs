/*
 * Empty class whose only member is a no-argument constructor; it has no state.
 */
using UnityEngine;

public class ConditionBase{

    public ConditionBase()
	{
                                                    
	}
}
