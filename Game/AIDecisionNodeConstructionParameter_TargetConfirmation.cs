// Construction parameters of the target checks: the enemy blocks' Enforcement and Pre stages, the
// friend blocks' Pre stage, and the taunt, manual-target and protection checks in front of them.
// Each is a true/false branch; the Enforcement stage also has a skip branch.

public abstract class AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    /// <summary>
    /// This is a third outcome beside the inherited branches, leaving the block entirely. Only the
    /// five enforcement kinds have it, since only they derive from this base.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkipBlock;
}

/// <summary>
/// NewNode builds EnforcementEnemyTargetConfirmation EnemyBlock1 through EnemyBlock5 into
/// AIDecisionNode_EnforcementEnemyTargetConfirmation through an inclusive enum range.
/// </summary>
public class AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock1 : AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock1; } }
}

/// <summary>
/// Carries the skip link plus the inherited branches. Only Self sets it apart from the other
/// enforcement stages.
/// </summary>
public class AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock2 : AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock2; } }
}

public class AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock3 : AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock3; } }
}

/// <summary>
/// Stays in the enforcement range only while its enum value lies between EnemyBlock1 and
/// EnemyBlock5.
/// </summary>
public class AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock4 : AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock4; } }
}

/// <summary>
/// EnemyBlock5 is the upper bound of the enforcement range.
/// </summary>
public class AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock5 : AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock5; } }
}

/// <summary>
/// The Pre stage derives directly from SkillExecConditionBranch_Base, so it has no skip link.
/// NewNode builds PreEnemy EnemyBlock1 through PreFriend FriendBlock5 into
/// AIDecisionNode_PreTargetConfirmation.
/// </summary>
public class AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock1 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock1; } }
}

public class AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock2 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock2; } }
}

/// <summary>
/// Builds into the same AIDecisionNode_PreTargetConfirmation class as every other Pre stage.
/// </summary>
public class AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock3 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock3; } }
}

public class AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock4 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock4; } }
}

/// <summary>
/// The friend Pre stages share the enemy Pre range. They must therefore follow this value directly
/// in the enum.
/// </summary>
public class AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock5 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock5; } }
}

/// <summary>
/// Friend blocks have a Pre stage but no Enforcement stage.
/// </summary>
public class AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock1 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock1; } }
}

public class AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock2 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock2; } }
}

/// <summary>
/// Builds into AIDecisionNode_PreTargetConfirmation like the enemy Pre stages.
/// </summary>
public class AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock3 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock3; } }
}

public class AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock4 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock4; } }
}

/// <summary>
/// FriendBlock5 closes the Pre range.
/// </summary>
public class AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock5 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock5; } }
}

/// <summary>
/// Sneer, manual target and protection each have their own case in NewNode's switch. That switch
/// runs before any range check, so these values build correctly wherever they sit in the enum.
/// </summary>
public class AIDecisionNodeConstructionParameter_SneerLogicProcess : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SneerLogicProcess; } }
}

/// <summary>
/// Builds into AIDecisionNode_ManualTargetProcess through an explicit case, not a range.
/// </summary>
public class AIDecisionNodeConstructionParameter_ManualTargetProcess : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ManualTargetProcess; } }
}

/// <summary>
/// Builds into AIDecisionNode_ProtectionLogicProcess through an explicit case.
/// </summary>
public class AIDecisionNodeConstructionParameter_ProtectionLogicProcess : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ProtectionLogicProcess; } }
}
