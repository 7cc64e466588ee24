using HutongGames.PlayMaker;

/// <summary>
/// The starting values of a skill template's FSM variables, one slot per controller FSM indexed by
/// SkillFsmIndicator (main, hit event, action, skill effect, skill attribute, character position);
/// a null slot holds nothing for that FSM and type.
/// </summary>
public class SkillPrimaryControllerDataBackup
{
    public const int FsmCount = (int)SkillFsmIndicator.CharacterPositionController + 1;

    public FsmBool[][] SkillPrimaryController_BoolVariables = new FsmBool[FsmCount][];
    public FsmInt[][] SkillPrimaryController_IntVariables = new FsmInt[FsmCount][];
    public FsmFloat[][] SkillPrimaryController_FloatVariables = new FsmFloat[FsmCount][];
    public FsmVector2[][] SkillPrimaryController_Vector2Variables = new FsmVector2[FsmCount][];
    public FsmVector3[][] SkillPrimaryController_Vector3Variables = new FsmVector3[FsmCount][];
}
