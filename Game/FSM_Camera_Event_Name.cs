/// <summary>
/// Event names for thirty camera shake modes, numbered 1 to 30 without gaps. Each value is exactly
/// its field name, so the event defined in a camera FSM must carry that same text. The strings only
/// select a mode by number. Apart from the note on mode 2, nothing here says how a given mode moves
/// the camera. A new mode needs its own field and a matching FSM event that follows the
/// CameraEvent_Shake_Mode_N pattern. The fields are static readonly, so callers read the text at
/// run time instead of having it copied into their own code.
/// </summary>
public class FSM_Camera_Event_Name
{
	//摄像机事件  抖动
	public static readonly string CameraEvent_Shake_Mode_1 = "CameraEvent_Shake_Mode_1";	
    //摄像机向X轴抖动，时间0.3秒
    public static readonly string CameraEvent_Shake_Mode_2 = "CameraEvent_Shake_Mode_2";
    public static readonly string CameraEvent_Shake_Mode_3 = "CameraEvent_Shake_Mode_3";	
	public static readonly string CameraEvent_Shake_Mode_4 = "CameraEvent_Shake_Mode_4";
	public static readonly string CameraEvent_Shake_Mode_5 = "CameraEvent_Shake_Mode_5";
	public static readonly string CameraEvent_Shake_Mode_6 = "CameraEvent_Shake_Mode_6";
	public static readonly string CameraEvent_Shake_Mode_7 = "CameraEvent_Shake_Mode_7";	
	public static readonly string CameraEvent_Shake_Mode_8 = "CameraEvent_Shake_Mode_8";
	public static readonly string CameraEvent_Shake_Mode_9 = "CameraEvent_Shake_Mode_9";
	public static readonly string CameraEvent_Shake_Mode_10 = "CameraEvent_Shake_Mode_10";
	public static readonly string CameraEvent_Shake_Mode_11 = "CameraEvent_Shake_Mode_11";	
	public static readonly string CameraEvent_Shake_Mode_12 = "CameraEvent_Shake_Mode_12";
	public static readonly string CameraEvent_Shake_Mode_13 = "CameraEvent_Shake_Mode_13";
	public static readonly string CameraEvent_Shake_Mode_14 = "CameraEvent_Shake_Mode_14";
	public static readonly string CameraEvent_Shake_Mode_15 = "CameraEvent_Shake_Mode_15";	
	public static readonly string CameraEvent_Shake_Mode_16 = "CameraEvent_Shake_Mode_16";
	public static readonly string CameraEvent_Shake_Mode_17 = "CameraEvent_Shake_Mode_17";
	public static readonly string CameraEvent_Shake_Mode_18 = "CameraEvent_Shake_Mode_18";	
    public static readonly string CameraEvent_Shake_Mode_19 = "CameraEvent_Shake_Mode_19";	
    public static readonly string CameraEvent_Shake_Mode_20 = "CameraEvent_Shake_Mode_20";
    public static readonly string CameraEvent_Shake_Mode_21 = "CameraEvent_Shake_Mode_21";
    public static readonly string CameraEvent_Shake_Mode_22 = "CameraEvent_Shake_Mode_22";
    public static readonly string CameraEvent_Shake_Mode_23 = "CameraEvent_Shake_Mode_23";
    public static readonly string CameraEvent_Shake_Mode_24 = "CameraEvent_Shake_Mode_24";
    public static readonly string CameraEvent_Shake_Mode_25 = "CameraEvent_Shake_Mode_25";
    public static readonly string CameraEvent_Shake_Mode_26 = "CameraEvent_Shake_Mode_26";
    public static readonly string CameraEvent_Shake_Mode_27 = "CameraEvent_Shake_Mode_27";
    public static readonly string CameraEvent_Shake_Mode_28 = "CameraEvent_Shake_Mode_28";
    public static readonly string CameraEvent_Shake_Mode_29 = "CameraEvent_Shake_Mode_29";
    public static readonly string CameraEvent_Shake_Mode_30 = "CameraEvent_Shake_Mode_30";
}
