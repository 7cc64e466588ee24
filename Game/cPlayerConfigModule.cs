/*
 * Static entry points for player settings. SetDefaultSetting runs
 * cSystemAttribute.CheckSystemLevel.
 */
using UnityEngine;
public class cPlayerConfigModule
{
    public static void CheckPlayerSettingData()
    {
    }


    public static void SetDefaultSetting()
    {
        cSystemAttribute.CheckSystemLevel();
    }
    public static void SavePlayerConfigData()
    {
    }
    public static void LoadPlayerConfigData()
    {
    }
}
