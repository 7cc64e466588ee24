/*
 * Holds the online-mode switches for showing battle UI effects and the rates for skill-data and
 * position synchronisation. The fields start with built-in defaults, and InitControlParameter
 * overwrites all of them from ConstValue. It must run before the fields are read for the
 * configured values to apply.
 */
using UnityEngine;

public class OnlineModeControlParameter
{
    public static bool LocalMasterHeroShowBattleUIEffectLocalResult = false;
    public static bool LocalMasterEnemyShowBattleUIEffectLocalResult = true;

    public static bool LocalRemoteHeroShowBattleUIEffectLocalResult = false;
    public static bool LocalRemoteEnemyShowBattleUIEffectLocalResult = true;

    public static bool LocalMasterHeroShowBattleUIEffectServerResult = false;
    public static bool LocalMasterEnemyShowBattleUIEffectServerResult = true;

    public static bool LocalRemoteHeroShowBattleUIEffectServerResult = false;
    public static bool LocalRemoteEnemyShowBattleUIEffectServerResult = true;

    public static float SkillExportDataSyncTimeRate = 0.2f;
    public static int SkillExportDataSyncAmountRate = 20;
    public static float LocalMasterPositionSyncTimeRateMainCityMode = 1f;
    public static float LocalMasterPositionSyncDistanceLimitMainCityMode = 2.0f;
    public static float LocalMasterPositionSyncTimeRateBattleMode = 0.2f;
    public static float LocalMasterPositionSyncDistanceLimitBattleMode = 0.5f;

    public static void InitControlParameter()
    {
        // Any non-zero configured value turns the switch on.
        LocalMasterHeroShowBattleUIEffectLocalResult = ConstValue.LocalMasterHeroShowBattleUIEffectLocalResult.Value != 0 ? true : false;
        LocalMasterEnemyShowBattleUIEffectLocalResult = ConstValue.LocalMasterEnemyShowBattleUIEffectLocalResult.Value != 0 ? true : false;
        LocalRemoteHeroShowBattleUIEffectLocalResult = ConstValue.LocalRemoteHeroShowBattleUIEffectLocalResult.Value != 0 ? true : false;
        LocalRemoteEnemyShowBattleUIEffectLocalResult = ConstValue.LocalRemoteEnemyShowBattleUIEffectLocalResult.Value != 0 ? true : false;
        LocalMasterHeroShowBattleUIEffectServerResult = ConstValue.LocalMasterHeroShowBattleUIEffectServerResult.Value != 0 ? true : false;
        LocalMasterEnemyShowBattleUIEffectServerResult = ConstValue.LocalMasterEnemyShowBattleUIEffectServerResult.Value != 0 ? true : false;
        LocalRemoteHeroShowBattleUIEffectServerResult = ConstValue.LocalRemoteHeroShowBattleUIEffectServerResult.Value != 0 ? true : false;
        LocalRemoteEnemyShowBattleUIEffectServerResult = ConstValue.LocalRemoteEnemyShowBattleUIEffectServerResult.Value != 0 ? true : false;

        // Configured in milliseconds; for example 200 becomes 0.2 seconds, clamped to 0 through
        // 99.
        SkillExportDataSyncTimeRate = Mathf.Clamp(ConstValue.SkillExportDataSyncTimeRate.Value / 1000.0f, 0f, 99f);
        SkillExportDataSyncAmountRate = Mathf.Clamp(ConstValue.SkillExportDataSyncAmountRate.Value, 0, 999);
        // The lower bound of 1.5 is above the default of 1, so InitControlParameter never sets the
        // main-city interval below 1.5 seconds. A configured 800 gives 0.8 and is raised to 1.5.
        LocalMasterPositionSyncTimeRateMainCityMode = Mathf.Clamp((int)ConstValue.LocalMasterPositionSyncTimeRateMainCityMode / 1000.0f, 1.5f, 99f);
        // Distances are configured in hundredths: 300 gives 3.0, and anything under 200 is raised
        // to 2.
        LocalMasterPositionSyncDistanceLimitMainCityMode = Mathf.Clamp((int)ConstValue.LocalMasterPositionSyncDistanceLimitMainCityMode / 100.0f, 2f, 99f);
        LocalMasterPositionSyncTimeRateBattleMode = Mathf.Clamp((int)ConstValue.LocalMasterPositionSyncTimeRateBattleMode / 1000.0f, 0f, 99f);
        // Unlike the main-city values, the battle-mode interval and distance may be set as low as
        // 0.
        LocalMasterPositionSyncDistanceLimitBattleMode = Mathf.Clamp((int)ConstValue.LocalMasterPositionSyncDistanceLimitBattleMode / 100.0f, 0f, 99f);
    }
}
