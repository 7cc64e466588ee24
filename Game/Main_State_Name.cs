/// <summary>
/// Each value has to match a state name in the main FSM exactly, because it is compared with
/// ActiveStateName.
/// </summary>
public class Main_State_Name
{
	//主角主状态 idle
	public static readonly string MainState_MainState_Idle = "MainState_Idle";
	//主角主状态 跑步
	public static readonly string MainState_MainState_Run = "MainState_Run";
	//主角主状态 转身 在站立或者奔跑状态都有可能跳转到 CameraRotate
	public static readonly string MainState_MainState_Rotate = "MainState_Rotate";
	//主角主状态 受击状态
	public static readonly string MainState_MainState_Hited = "MainState_Hited";
    //主角主状态 击倒中
    public static readonly string MainState_MainState_HitDown = "MainState_HitDown";
}
