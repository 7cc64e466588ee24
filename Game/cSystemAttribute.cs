/*
 * Holds a static system level, one of three SYSTEMLEVEL values, starting at LEVEL_LOW.
 */
using UnityEngine;


public class cSystemAttribute
{
    public enum SYSTEMLEVEL
    {
        LEVEL_LOW,
        LEVEL_MIDDLE,
        LEVEL_HIGH,
    }

    // 状态参数
    public static SYSTEMLEVEL mSystemLevel = SYSTEMLEVEL.LEVEL_LOW;

    public static void CheckSystemLevel()
    {
    }
}
