using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Enforcement stage of an enemy block (EnemyBlock1-5): a forced enemy (taunt, manual target or
/// protection, set in front of the blocks; or a condition taunt the skill does not resist) must be
/// the block skill's target. True when the skill can be aimed at it; the block is skipped when it
/// cannot, and a locked manual skill reports the taunt; with no forced enemy the Pre check runs.
/// </summary>
public class AIDecisionNode_EnforcementEnemyTargetConfirmation : AIDecisionNode_SkillExecConditionBranch_Base
{
    public AIDecisionNodeBaseInterface NextNode_SkipBlock;

    private AIDecisionNodeDefine.AIDecision mSelf = AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock1;
    private bool mSkipBlock;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return mSelf; } }

    public override bool Condition { get { return Host.AITargetIsValid; } }

    public override void Reset()
    {
        NextNode_SkipBlock = null;
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        base.Links();
        if (false == _linkNodes.Contains(NextNode_SkipBlock))
        {
            _linkNodes.Add(NextNode_SkipBlock);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        mSkipBlock = false;
        Host.ClearAITarget();

        ulong Forced = 0;
        if (Host.EnforcementEnemyIsValid)
        {
            Forced = Host.EnforcementEnemy;
        }
        else if (Host.ConditionMockTargetIsValid && false == Host.AntiConditionMock)
        {
            Forced = Host.ConditionMock;
        }
        if (0 == Forced)
            return;

        if (Host.MatchSkillTargetCondition(Forced, true) && cCharacterManager.SkillValidCharacter(Host.Master, Forced))
        {
            Host.SetAITarget(Forced);
            if (Host.AITargetIsValid)
                return;
        }

        if (0 != GameWorld.Instance.GetMockID(Host.MasterID) && Host.Master.IsLockedManualSkill(Host.AISkill))
        {
            Host.Master.ExecLockedSkillFailed(Host.AISkill, SkillControllerContextConfigData.SkillExecFailType.SNEERSTATE);
        }
        mSkipBlock = true;
    }

    public override void DecisionNodeResultProcess()
    {
        if (true == mSkipBlock)
        {
            if (null != NextNode_SkipBlock)
            {
                Host.ExecAIDecisionNode(NextNode_SkipBlock);
            }
            return;
        }
        base.DecisionNodeResultProcess();
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base;
        if (null == ConstructionParam)
            return;
        mSelf = ConstructionParam.Self;

        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkipBlock, ConstructionParam.NextNode_SkipBlock, ConstructionParam);
        base.SelfConstruction(ConstructionParam);
    }
}

/// <summary>
/// Pre stage of a block (PreEnemy for EnemyBlock1-5, PreFriend for FriendBlock1-5): the target the
/// character aimed at in its last think stays the target while the block skill still fits it,
/// unless the skill asks for a new target; otherwise the target filter runs.
/// </summary>
public class AIDecisionNode_PreTargetConfirmation : AIDecisionNode_SkillExecConditionBranch_Base
{
    private AIDecisionNodeDefine.AIDecision mSelf = AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock1;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return mSelf; } }

    public override bool Condition { get { return Host.AITargetIsValid; } }

    private bool IsEnemy
    {
        get
        {
            return AIDecisionNodeSkillBlock.IsEnemyBlock(AIDecisionNodeSkillBlock.Index(mSelf, AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock1));
        }
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        Host.ClearAITarget();
        if (Host.ForceNewTarget)
            return;

        bool Enemy = IsEnemy;
        ulong PreTarget = Enemy ? Host.AITarget_PreEnemy : Host.AITarget_PreFriend;
        if (0 == PreTarget)
            return;
        if (Host.MatchSkillTargetCondition(PreTarget, Enemy) && cCharacterManager.SkillValidCharacter(Host.Master, PreTarget))
        {
            Host.SetAITarget(PreTarget);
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

/// <summary>
/// Taunt check: a character taunted (strong taunt first) takes the taunter as its forced enemy, and
/// one under a condition taunt keeps it for the skills that do not resist it; either goes straight
/// to the enemy blocks.
/// </summary>
public class AIDecisionNode_SneerLogicProcess : AIDecisionNode_SkillExecConditionBranch_Base
{
    private bool mSneered;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SneerLogicProcess; } }

    public override bool Condition { get { return mSneered; } }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        mSneered = false;

        ulong Mock = GameWorld.Instance.GetStrongMockID(Host.MasterID);
        if (0 == Mock)
        {
            Mock = GameWorld.Instance.GetMockID(Host.MasterID);
        }
        if (0 != Mock && cCharacterManager.SkillValidCharacter(Host.Master, Mock))
        {
            Host.SetEnforcementEnemyTarget(Mock);
            mSneered = true;
            return;
        }

        ulong ConditionMock = GameWorld.Instance.GetConditionMockID(Host.MasterID);
        if (0 != ConditionMock && cCharacterManager.SkillValidCharacter(Host.Master, ConditionMock))
        {
            Host.SetConditionMockTarget(ConditionMock);
            mSneered = true;
        }
    }
}

/// <summary>
/// Manual target check: the enemy the person picked for this character becomes its forced enemy
/// while it is still a valid target.
/// </summary>
public class AIDecisionNode_ManualTargetProcess : AIDecisionNode_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ManualTargetProcess; } }

    public override bool Condition { get { return Host.EnforcementEnemyIsValid; } }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        Vector3 Position = Vector3.zero;
        float Radius = CharacterConfigDefine.DefaultCharacterRadius;
        ulong Target = Host.Master.ManualTarget;
        if (Host.Master.ValidManualTarget(ref Position, ref Radius) && false == GameWorld.IsFriend(Host.MasterID, Target) && cCharacterManager.SkillValidCharacter(Host.Master, Target))
        {
            Host.SetEnforcementEnemyTarget(Target);
            Host.EnforcementEnemyPosition = Position;
            Host.EnforcementEnemyRadius = Radius;
        }
    }
}

/// <summary>
/// Protection check: an AI hero of the person's camp takes the enemy the hand-controlled hero last
/// aimed a skill at as its forced enemy (AIDecisionManager.SelfControlAIHeroPriorityAttackMainHeroEnemyTarget).
/// </summary>
public class AIDecisionNode_ProtectionLogicProcess : AIDecisionNode_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ProtectionLogicProcess; } }

    public override bool Condition { get { return Host.EnforcementEnemyIsValid; } }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        if (false == AIDecisionManager.SelfControlAIHeroPriorityAttackMainHeroEnemyTarget)
            return;
        if (Host.EnforcementEnemyIsValid || false == Host.Master.LocalHeroCamp)
            return;
        iCharacterControllerBaseInterface MainHero = cCharacterManager.Manual;
        if (null == MainHero || MainHero == Host.Master)
            return;
        ulong Target = AIDecisionManager.GetSelfControlHeroSkillEnemyTarget(MainHero.ID);
        if (0 != Target && cCharacterManager.SkillValidCharacter(Host.Master, Target))
        {
            Host.SetEnforcementEnemyTarget(Target);
        }
    }
}
