/// <summary>
/// Identifies each kind of AI decision node; a construction parameter names the node it builds by
/// its Self value, and AIDecisionNodeCreater makes the node for it.
/// </summary>
public class AIDecisionNodeDefine
{
    public enum AIDecision
    {
        AIDECISION_FORCEEMPTYNODE,
        AIDECISION_START,
        AIDECISION_MainStateSwitch,
        AIDECISION_LocalBattleEntityControlAIType_Switch,
        AIDECISION_ManualFieldProcess,
        AIDECISION_AlgorithmBlockSwitch_AIDisposition,
        AIDECISION_AIDispositionProcess,
        AIDECISION_COMMAND_EMPTY,
        AIDECISION_COMMAND_MoveToPosition,
        AIDECISION_COMMAND_RotateTo,
        AIDECISION_COMMAND_SkillLocal,
        AIDECISION_COMMAND_SkillToCharacter,
        AIDECISION_COMMAND_SkillToPosition,
        AIDECISION_COMMAND_DirectSyncPosition,
    }
}
