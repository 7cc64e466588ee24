/// <summary>
/// Target filter of a skill block (EnemyBlock1-5, FriendBlock1-5): the block skill's own target
/// filters pick the target (AIDecisionNode_TargetFilter_Base).
/// </summary>
public class AIDecisionNode_TargetFilter : AIDecisionNode_TargetFilter_Base
{
    private AIDecisionNodeDefine.AIDecision mSelf = AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock1;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return mSelf; } }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        mSelf = _nodeDesc.Self;
        base.SelfConstruction(_nodeDesc);
    }
}
