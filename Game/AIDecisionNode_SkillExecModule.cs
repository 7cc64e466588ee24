/// <summary>
/// Skill exec module of an enemy block (EnemyBlock1-5): casts at the target in range, or moves in
/// (AIDecisionNode_SkillExecModule_Base).
/// </summary>
public class AIDecisionNode_SkillExecModule_Enemy : AIDecisionNode_SkillExecModule_EnemyBase
{
    private AIDecisionNodeDefine.AIDecision mSelf = AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock1;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return mSelf; } }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        mSelf = _nodeDesc.Self;
        base.SelfConstruction(_nodeDesc);
    }
}

/// <summary>
/// Skill exec module of a friend block (FriendBlock1-5).
/// </summary>
public class AIDecisionNode_SkillExecModule_Friend : AIDecisionNode_SkillExecModule_Base
{
    private AIDecisionNodeDefine.AIDecision mSelf = AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock1;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return mSelf; } }

    public override bool IsEnemySkill { get { return false; } }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        mSelf = _nodeDesc.Self;
        base.SelfConstruction(_nodeDesc);
    }
}
