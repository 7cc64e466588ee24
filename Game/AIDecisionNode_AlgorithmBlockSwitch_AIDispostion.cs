/*
 * Gives the algorithm-block switch used for AI disposition its own decision ID and never lets it
 * be skipped; its construction parameter reports the same ID.
 */
using UnityEngine;

/// <summary>
///class protoc.
/// </summary>
public class AIDecisionNode_AlgorithmBlockSwitch_AIDispostion : AIDecisionNode_AlgorithmBlockSwitch_Base
{

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_AIDisposition; } }
    public AIDecisionNode_AlgorithmBlockSwitch_AIDispostion() { }

    /// <summary>
    /// Always false, so this switch is never skipped.
    /// </summary>
    public override bool Skip
    {
        get
        {
            return false;
        }
    }
}

/// <summary>
///class Construction parameter.
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_AIDispostion : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_AIDisposition; } }
}
