/// <summary>
/// Entry switch of a skill block (EnemyBlock1-5, FriendBlock1-5) or of the special event: the
/// block is skipped when the character's AIConfig says so.
/// </summary>
public class AIDecisionNode_AlgorithmBlockSwitch_SkillBlock : AIDecisionNode_AlgorithmBlockSwitch_Base
{
    private AIDecisionNodeDefine.AIDecision mSelf = AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock1;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return mSelf; } }

    public override bool Skip
    {
        get
        {
            return AIDecisionNodeSkillBlock.Skip(Host.Config, AIDecisionNodeSkillBlock.Index(mSelf, AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock1));
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        mSelf = _nodeDesc.Self;
        base.SelfConstruction(_nodeDesc);
    }
}
