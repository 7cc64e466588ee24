using HutongGames.PlayMaker;

/// <summary>
/// The starting values of a buff template's FSM variables, one slot per controller FSM (0 main,
/// 1 action, 2 character position, 3 special event); a null slot holds nothing for that FSM and type.
/// </summary>
public class BuffControllerDataBackup
{
    public const int FsmCount = 4;

    public FsmBool[][] BuffController_BoolVariables = new FsmBool[FsmCount][];
    public FsmInt[][] BuffController_IntVariables = new FsmInt[FsmCount][];
    public FsmFloat[][] BuffController_FloatVariables = new FsmFloat[FsmCount][];
    public FsmVector2[][] BuffController_Vector2Variables = new FsmVector2[FsmCount][];
    public FsmVector3[][] BuffController_Vector3Variables = new FsmVector3[FsmCount][];
}
