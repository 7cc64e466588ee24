/// <summary>
/// The orders an AI decision leaves in its runtime context for the character to carry out.
/// </summary>
public class AICommand
{
    public enum Command
    {
        AICommand_EmptyCommand,
        AICommand_Move,
        AICommand_Sprint,
        AICommand_RotateTo,
        AICommand_FireSkill_Local,
        AICommand_FireSkill_ToPosition,
        AICommand_FireSkill_ToCharacter,
        AICommand_AttachBuff_ToSelf,
        AICommand_AttachBuff_ToCharacter,
        AICommand_DirectSyncPosition,
        AICommand_SpecialAction,
    }
}
