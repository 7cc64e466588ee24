// Construction parameters of the remaining tree nodes: the main-city branches, the remote-entity
// sync replay block, and the dodge, show, return-back and special-event processes.

public abstract class AIDecisionNodeConstructionParameter_MainCityBlock_Base : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Holds the construction parameter of the node for this block's move branch. All three
    /// main-city block kinds below inherit this field together with NextNodeSTBY.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNodeMove;
    /// <summary>
    /// Holds the construction parameter of the standby branch, which all three main-city block
    /// kinds share.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNodeSTBY;
}

/// <summary>
/// Builds into the same node class, AIDecisionNode_MainCityBlock, as the manual and remote-slave
/// blocks. Self is therefore the only thing that tells those three nodes apart.
/// </summary>
public class AIDecisionNodeConstructionParameter_MainCityFriendBlock : AIDecisionNodeConstructionParameter_MainCityBlock_Base
{
    /// <summary>
    /// AIDecisionNodeCreater.NewNode switches on this value, so changing it changes which node
    /// class is built.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityFriendBlock; } }
}

public class AIDecisionNodeConstructionParameter_MainCityManualBlock : AIDecisionNodeConstructionParameter_MainCityBlock_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityManualBlock; } }
}

/// <summary>
/// This is the third kind that the creater's switch sends, through the shared case on its three
/// labels, to AIDecisionNode_MainCityBlock.
/// </summary>
public class AIDecisionNodeConstructionParameter_MainCityRemoteSlavePlayerBlock : AIDecisionNodeConstructionParameter_MainCityBlock_Base
{
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityRemoteSlavePlayerBlock; } }
}

/// <summary>
/// Has one link for each AI type branch, including one for an unknown type. It derives straight
/// from the base, so it has neither the move link nor the standby link of the block kinds above.
/// </summary>
public class AIDecisionNodeConstructionParameter_MainCityAITypeModeBlock : AIDecisionNodeConstructionParameterBase
{
    public AIDecisionNodeConstructionParameterBase NextNode_Manual;
    public AIDecisionNodeConstructionParameterBase NextNode_Friend;
    public AIDecisionNodeConstructionParameterBase NextNode_RemoteSlavePlayer;
    public AIDecisionNodeConstructionParameterBase NextNode_AIUnknown;
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityAITypeModeBlock; } }
}

/// <summary>
/// Holds the five links of the remote replay block: three skill command forms, a move command and
/// standby.
/// </summary>
public class AIDecisionNodeConstructionParameter_LocalRemoteBattleEntitySyncDataExecModule_Block : AIDecisionNodeConstructionParameterBase
{
    public AIDecisionNodeConstructionParameterBase NextNode_SkillCommand_Character;
    public AIDecisionNodeConstructionParameterBase NextNode_SkillCommand_Position;
    public AIDecisionNodeConstructionParameterBase NextNode_SkillCommand_Local;
    public AIDecisionNodeConstructionParameterBase NextNode_MoveCommand;
    public AIDecisionNodeConstructionParameterBase NextNode_STBY;
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_LocalRemoteBattleEntitySyncDataExecModule_Block; } }
}

/// <summary>
/// The dodge process has a single onward link, to a move action.
/// </summary>
public class AIDecisionNodeConstructionParameter_AIDodgeProcess : AIDecisionNodeConstructionParameterBase
{
    public AIDecisionNodeConstructionParameterBase NextNode_MoveAction;
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIDodgeProcess; } }
}

public class AIDecisionNodeConstructionParameter_ShowBlock : AIDecisionNodeConstructionParameterBase
{
    public AIDecisionNodeConstructionParameterBase NextNode_DirectExecLocalSkill;
    public AIDecisionNodeConstructionParameterBase NextNode_Empty;
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ShowBlock; } }
}

/// <summary>
/// Has five onward links. Two of them are alternative ways back, by move or by direct position
/// sync.
/// </summary>
public class AIDecisionNodeConstructionParameter_ReturnBackProcess : AIDecisionNodeConstructionParameterBase
{
    public AIDecisionNodeConstructionParameterBase NextNode_ContinueFollowStep;
    public AIDecisionNodeConstructionParameterBase NextNode_ReturnBackByMove;
    public AIDecisionNodeConstructionParameterBase NextNode_ReturnBackByDirectSyncPosition;
    public AIDecisionNodeConstructionParameterBase NextNode_STBY;
    public AIDecisionNodeConstructionParameterBase NextNode_DirectExecSkillLocal;
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ReturnBackProcess; } }
}

/// <summary>
/// A special event either runs its skill or continues the follow step.
/// </summary>
public class AIDecisionNodeConstructionParameter_SpecialEventProcess : AIDecisionNodeConstructionParameterBase
{
    public AIDecisionNodeConstructionParameterBase NextNode_ExecSpecialEventSkill;
    public AIDecisionNodeConstructionParameterBase NextNode_ContinueFollowStep;
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SpecialEventProcess; } }
}
