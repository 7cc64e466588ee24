/// <summary>
/// Makes the decision node a construction parameter names by its Self value. Each tree gets its
/// own nodes, since a node binds to one host. A kind with no node class here gives null, and the
/// link stays empty.
/// </summary>
public static class AIDecisionNodeCreater
{
    public static AIDecisionNodeBaseInterface CreateNode(AIDecisionNodeDefine.AIDecision _decision, bool _globalShareNode)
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
        }
        return null;
    }

    private static T Make<T>() where T : AIDecisionNodeBaseInterface, new()
    {
        T _node = new T();
        _node.InitObject();
        return _node;
    }
}
