/// <summary>
/// Makes the decision node a construction parameter names by its Self value, from the simple
/// object pool. A kind with no node class here gives null, and the link stays empty.
/// </summary>
public static class AIDecisionNodeCreater
{
    public static AIDecisionNodeBaseInterface CreateNode(AIDecisionNodeDefine.AIDecision _decision, bool _globalShareNode)
    {
        SimpleObjectPoolManager pool = SimpleObjectPoolManager.Instance;
        switch (_decision)
        {
            case AIDecisionNodeDefine.AIDecision.AIDECISION_START: return pool.GetObject<AIDecisionNode_Start>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_MainStateSwitch: return pool.GetObject<AIDecisionNode_MainStateSwitch>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_ManualFieldProcess: return pool.GetObject<AIDecisionNode_ManualFieldProcess>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_AIDisposition: return pool.GetObject<AIDecisionNode_AlgorithmBlockSwitch_AIDispostion>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_AIDispositionProcess: return pool.GetObject<AIDecisionNode_AIDispositionProcess>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_EMPTY: return pool.GetObject<AIDecisionNode_Command_Empty>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_MoveToPosition: return pool.GetObject<AIDecisionNode_Command_Move>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_RotateTo: return pool.GetObject<AIDecisionNode_Command_RotateTo>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_SkillLocal: return pool.GetObject<AIDecisionNode_Command_SkillLocal>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_SkillToCharacter: return pool.GetObject<AIDecisionNode_Command_SkillToCharacter>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_SkillToPosition: return pool.GetObject<AIDecisionNode_Command_SkillToPosition>();
            case AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_DirectSyncPosition: return pool.GetObject<AIDecisionNode_Command_DirectSyncPosition>();
        }
        return null;
    }
}
