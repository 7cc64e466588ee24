/// <summary>
/// 摇杆的状态：是否推动(手动移动的条件)，以及手动自由移动时的随机扰动值
/// </summary>
public static class JoystickController
{
    public static bool JoystickIsMoved = false;

    public static float RandomChaosValue = 0.0f;

    public static void ResetRandomChaosValue()
    {
        RandomChaosValue = 0.0f;
    }

    //关闭手动输入时松开摇杆
    public static void Reset()
    {
        JoystickIsMoved = false;
        ResetRandomChaosValue();
    }
}
