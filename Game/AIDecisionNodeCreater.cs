/*
 * Turns a decision kind into a node instance. NewNode first tries an explicit switch, then
 * inclusive enum ranges for the numbered block families, and Make constructs the node and calls
 * InitObject. CreateNode caches shared kinds in a static dictionary that exists only between
 * BeginTree and EndTree. Outside that window, even shared kinds get a fresh node on every call.
 * Because the cache is static, only one tree can be under construction at a time, and a second
 * BeginTree replaces the cache.
 */
using System.Collections.Generic;

/// <summary>
/// Makes the decision node a construction parameter names by its Self value. Each tree gets its
/// own nodes, since a node binds to one host; within the tree being built (BeginTree - EndTree) a
/// shared kind (GlobalShareNode) is made once, and every link to it reaches that node.
/// </summary>
public static class AIDecisionNodeCreater
{
    /// <summary>
    /// Null outside BeginTree/EndTree. CreateNode checks for null before using it.
    /// </summary>
    private static Dictionary<AIDecisionNodeDefine.AIDecision, AIDecisionNodeBaseInterface> mSharedNodes = null;

    public static void BeginTree()
    {
        // Replaces any earlier cache, so nodes from a previous tree are never reused.
        mSharedNodes = new Dictionary<AIDecisionNodeDefine.AIDecision, AIDecisionNodeBaseInterface>();
    }

    public static void EndTree()
    {
        // After this call, shared requests no longer find or store cached nodes.
        mSharedNodes = null;
    }

    /// <summary>
    /// For example, two calls for the same kind with _globalShareNode true inside one tree return
    /// the same instance. With false, every call returns a new node and nothing is stored.
    /// </summary>
    public static AIDecisionNodeBaseInterface CreateNode(AIDecisionNodeDefine.AIDecision _decision, bool _globalShareNode)
    {
        AIDecisionNodeBaseInterface _node = null;
        // TryGetValue fills _node on a hit. On a miss, the node is built below.
        if (_globalShareNode && null != mSharedNodes && mSharedNodes.TryGetValue(_decision, out _node))
        {
            return _node;
        }
        _node = NewNode(_decision);
        // A null from NewNode is not cached, so an unknown kind yields null on every call. The
        // earlier failed lookup keeps Add from meeting a duplicate key.
        if (_globalShareNode && null != mSharedNodes && null != _node)
        {
            mSharedNodes.Add(_decision, _node);
        }
        return _node;
    }

    /// <summary>
    /// Explicit cases are tried first. Then each range is checked in order, and the first that
    /// contains the value wins.
    /// </summary>
    private static AIDecisionNodeBaseInterface NewNode(AIDecisionNodeDefine.AIDecision _decision)
    {
        switch (_decision)
        {
            case AIDecisionNodeDefine.AIDecision.AIDECISION_START: return Make<AIDecisionNode_Start>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_MainStateSwitch: return Make<AIDecisionNode_MainStateSwitch>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_ManualFieldProcess: return Make<AIDecisionNode_ManualFieldProcess>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_AIDisposition: return Make<AIDecisionNode_AlgorithmBlockSwitch_AIDispostion>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AIDispositionProcess: return Make<AIDecisionNode_AIDispositionProcess>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_EMPTY: return Make<AIDecisionNode_Command_Empty>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_MoveToPosition: return Make<AIDecisionNode_Command_Move>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_RotateTo: return Make<AIDecisionNode_Command_RotateTo>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_SkillLocal: return Make<AIDecisionNode_Command_SkillLocal>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_SkillToCharacter: return Make<AIDecisionNode_Command_SkillToCharacter>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_SkillToPosition: return Make<AIDecisionNode_Command_SkillToPosition>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_DirectSyncPosition: return Make<AIDecisionNode_Command_DirectSyncPosition>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_LocalBattleEntityControlAIType_Switch: return Make<AIDecisionNode_LocalBattleEntityAIControlType_Switch>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SneerLogicProcess: return Make<AIDecisionNode_SneerLogicProcess>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_ManualTargetProcess: return Make<AIDecisionNode_ManualTargetProcess>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_ProtectionLogicProcess: return Make<AIDecisionNode_ProtectionLogicProcess>();
            // All three main-city block kinds share one node class.
            case AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityFriendBlock:
            case AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityManualBlock:
            case AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityRemoteSlavePlayerBlock: return Make<AIDecisionNode_MainCityBlock>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityAITypeModeBlock: return Make<AIDecisionNode_MainCityAITypeModeBlock>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_LocalRemoteBattleEntitySyncDataExecModule_Block: return Make<AIDecisionNode_LocalRemoteBattleEntitySyncDataExecModule_Block>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AIDodgeProcess: return Make<AIDecisionNode_AIDodgeProcess>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_ShowBlock: return Make<AIDecisionNode_ShowBlock>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_ReturnBackProcess: return Make<AIDecisionNode_ReturnBackProcess>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_SpecialEventProcess: return Make<AIDecisionNode_SpecialEventProcess>();
        }
        // The numbered blocks: one node class a kind, the block told apart by the parameter's Self.
        if (InKind(_decision, AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock1, AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_SpecialEvent))
            return Make<AIDecisionNode_AlgorithmBlockSwitch_SkillBlock>();
        // The confirmation range covers ten kinds, enemy and friend.
        if (InKind(_decision, AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock1, AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock5))
            return Make<AIDecisionNode_SkillConfirmation>();
        if (InKind(_decision, AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock1, AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock5))
            return Make<AIDecisionNode_TargetFilter>();
        // Exec modules split at the enemy and friend boundary into two node classes.
        if (InKind(_decision, AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock1, AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock5))
            return Make<AIDecisionNode_SkillExecModule_Enemy>();
        if (InKind(_decision, AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock1, AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock5))
            return Make<AIDecisionNode_SkillExecModule_Friend>();
        if (InKind(_decision, AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock1, AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock5))
            return Make<AIDecisionNode_EnforcementEnemyTargetConfirmation>();
        // This one range covers both the enemy and the friend Pre stages.
        if (InKind(_decision, AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock1, AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock5))
            return Make<AIDecisionNode_PreTargetConfirmation>();
        // Reached by any kind that matches neither a case nor a range.
        return null;
    }

    /// <summary>
    /// Both bounds are inclusive. For example, EnemyBlock3 lies in the range
    /// EnemyBlock1..SpecialEvent only because of its declared order in the enum.
    /// </summary>
    private static bool InKind(AIDecisionNodeDefine.AIDecision _decision, AIDecisionNodeDefine.AIDecision _first, AIDecisionNodeDefine.AIDecision _last)
    {
        return _decision >= _first && _decision <= _last;
    }

    /// <summary>
    /// The new() constraint lets Make construct any node class. InitObject runs before the node is
    /// returned, so every node from CreateNode is already initialized.
    /// </summary>
    private static T Make<T>() where T : AIDecisionNodeBaseInterface, new()
    {
        T _node = new T();
        _node.InitObject();
        return _node;
    }
}
