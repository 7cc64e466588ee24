// Construction parameters of the skill algorithm blocks (five enemy and five friend blocks and the
// special-event block): each block's entry switch, its skill confirmation, target filter and
// skill exec module. AIDecisionAlgorithmDesc sets their links.

public abstract class AIDecisionNodeConstructionParameter_SkillConfirmation_Base : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// This is the link taken to leave the skill block without executing. All ten
    /// skill-confirmation kinds below inherit these five links from this base.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkipBlock;
    /// <summary>
    /// This is the branch for a skill cast on the character itself.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_DirectExecSelfSkill;
    /// <summary>
    /// This is the branch for a local skill, with no character or position target.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_DirectExecLocalSkill;
    /// <summary>
    /// This is the branch into the dodge process instead of a skill.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ExecDodge;
    /// <summary>
    /// This is the branch onward to the block's target filter. Target checks happen there, not in
    /// the confirmation.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ExecSkillTargetFilter;
}

/// <summary>
/// This is one of eleven switch kinds that AIDecisionNodeCreater.NewNode builds into a single
/// class, AIDecisionNode_AlgorithmBlockSwitch_SkillBlock. It does so through an inclusive range
/// check from EnemyBlock1 to SpecialEvent. This value must stay inside that range in
/// AIDecisionNodeDefine.AIDecision, or it no longer builds as a switch.
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock1 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    /// <summary>
    /// CreateNode receives this value, so this enum value alone decides the node class that gets
    /// built.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock1; } }
}

/// <summary>
/// Builds into the same switch class as EnemyBlock1. Only this Self value differs.
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock2 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock2; } }
}

/// <summary>
/// Falls inside the switch range only because of its place between EnemyBlock1 and SpecialEvent in
/// the enum.
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock3 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock3; } }
}

/// <summary>
/// Builds like the other enemy switches. Its fields come from AlgorithmBlockSwitch_Base.
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock4 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock4; } }
}

/// <summary>
/// Reordering this value past SpecialEvent in the enum would take it out of the switch range.
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock5 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock5; } }
}

/// <summary>
/// Friend switches share one range and one node class with the enemy switches. The skill exec
/// modules, by contrast, split enemy and friend into two classes.
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock1 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock1; } }
}

public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock2 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock2; } }
}

/// <summary>
/// Builds into AIDecisionNode_AlgorithmBlockSwitch_SkillBlock like all other switch kinds.
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock3 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock3; } }
}

public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock4 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock4; } }
}

/// <summary>
/// Its value must lie between EnemyBlock1 and SpecialEvent, like every other switch.
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock5 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock5; } }
}

/// <summary>
/// SpecialEvent is the upper bound of the switch range. A value declared after it would not build
/// as a switch, while any value inserted between EnemyBlock1 and it would.
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_SpecialEvent : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_SpecialEvent; } }
}

/// <summary>
/// NewNode builds every kind from SkillConfirmation_EnemyBlock1 through
/// SkillConfirmation_FriendBlock5 into AIDecisionNode_SkillConfirmation. There is no special-event
/// confirmation in that range.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock1 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock1; } }
}

public class AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock2 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock2; } }
}

/// <summary>
/// Adds nothing to the base except its Self value.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock3 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock3; } }
}

public class AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock4 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock4; } }
}

/// <summary>
/// This is the last enemy confirmation. The friend confirmations must follow it in the enum to stay
/// in the same range.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock5 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock5; } }
}

/// <summary>
/// Friend confirmations carry the dodge link too, because it lives in the shared base.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock1 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock1; } }
}

public class AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock2 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock2; } }
}

/// <summary>
/// Builds into AIDecisionNode_SkillConfirmation, the same class as the enemy confirmations.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock3 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock3; } }
}

public class AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock4 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock4; } }
}

/// <summary>
/// FriendBlock5 closes the confirmation range. Any new confirmation kind has to sit before it in
/// the enum.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock5 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock5; } }
}

/// <summary>
/// Every kind from TargetFilter_EnemyBlock1 through TargetFilter_FriendBlock5 builds into
/// AIDecisionNode_TargetFilter. Their links come from TargetFilter_Base.
/// </summary>
public class AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock1 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock1; } }
}

public class AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock2 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock2; } }
}

/// <summary>
/// Differs from the other target filters only in Self.
/// </summary>
public class AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock3 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock3; } }
}

public class AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock4 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock4; } }
}

/// <summary>
/// Enemy and friend filters share one range, so nothing may sit between this value and FriendBlock1
/// except further filters.
/// </summary>
public class AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock5 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock5; } }
}

/// <summary>
/// Friend filters build into the same AIDecisionNode_TargetFilter class as the enemy filters.
/// </summary>
public class AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock1 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock1; } }
}

public class AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock2 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock2; } }
}

public class AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock3 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock3; } }
}

public class AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock4 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock4; } }
}

/// <summary>
/// This is the upper bound of the target-filter range.
/// </summary>
public class AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock5 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock5; } }
}

/// <summary>
/// Kinds EnemyBlock1 through EnemyBlock5 build into AIDecisionNode_SkillExecModule_Enemy. The
/// friend kinds go to a separate class.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock1 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock1; } }
}

public class AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock2 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock2; } }
}

/// <summary>
/// Builds into the enemy exec module class. Its fields come from SkillExecModule_Base.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock3 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock3; } }
}

public class AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock4 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock4; } }
}

/// <summary>
/// EnemyBlock5 ends the enemy exec range. For example, SkillExecModule_FriendBlock1 fails that
/// check and is caught by the next one, the friend check.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock5 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock5; } }
}

/// <summary>
/// Kinds FriendBlock1 through FriendBlock5 build into AIDecisionNode_SkillExecModule_Friend.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock1 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock1; } }
}

public class AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock2 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock2; } }
}

/// <summary>
/// Builds into the friend exec module class.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock3 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock3; } }
}

public class AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock4 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock4; } }
}

/// <summary>
/// This is the upper bound of the friend exec range.
/// </summary>
public class AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock5 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock5; } }
}
