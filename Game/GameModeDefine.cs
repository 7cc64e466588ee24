/// <summary>
/// Converts integer mode indicators into the local battle mode enums, one static method per enum,
/// each a switch that falls back to a fixed default for unrecognized values. The client battle main
/// mode and the entity control mode use 0 and 1, while the other conversions start at 1, so for
/// them 0 is handled like any other unknown value.
/// </summary>
public class GameModeDefine
{
    //Function Begin

    public static LocalClientBattleMainMode TranLocalClientBattleMainMode(int _indicator)
    {
        // 0 or any unlisted value gives combatant mode; only 1 gives spectator mode.
        switch (_indicator)
        {
            case 0:
                return LocalClientBattleMainMode.LCBMM_CombatantMode;
            case 1:
                return LocalClientBattleMainMode.LCBMM_SpectatorMode;
        }
        return LocalClientBattleMainMode.LCBMM_CombatantMode;
    }

    public static LocalLevelControllerActiveMode TranLocalLevelControllerActiveMode(int _indicator)
    {
        // Unknown values, including 0, fall back to no local controller, the same result as 2.
        switch (_indicator)
        {
            case 1:
                return LocalLevelControllerActiveMode.LLCAM_ACTIVELOCALCONTROLLER;
            case 2:
                return LocalLevelControllerActiveMode.LLCAM_NOLOCALCONTROLLER;
        }
        return LocalLevelControllerActiveMode.LLCAM_NOLOCALCONTROLLER;
    }

    /// <summary>
    /// Returns a LocalLevelControllerCommandSyncMode; only 2 selects syncing with the server, and
    /// everything else means local only.
    /// </summary>
    public static LocalLevelControllerCommandSyncMode TranLocalLevelControllerCommandPublishMode(int _indicator)
    {
        switch (_indicator)
        {
            case 1:
                return LocalLevelControllerCommandSyncMode.LLCCSM_ONLYLOCAL;
            case 2:
                return LocalLevelControllerCommandSyncMode.LLCCSM_NEEDSYNCSERVER;
        }
        return LocalLevelControllerCommandSyncMode.LLCCSM_ONLYLOCAL;
    }

    public static LocalLevelControllerCommandExecMode TranLocalLevelControllerCommandExecMode(int _indicator)
    {
        // The one three-way mapping: 3 runs both local and server commands, and anything unlisted
        // runs local commands.
        switch (_indicator)
        {
            case 1:
                return LocalLevelControllerCommandExecMode.LLCCEM_EXECLOCALCOMMAND;
            case 2:
                return LocalLevelControllerCommandExecMode.LLCCEM_EXECSERVERCOMMAND;
            case 3:
                return LocalLevelControllerCommandExecMode.LLCCEM_EXECBOTH;
        }
        return LocalLevelControllerCommandExecMode.LLCCEM_EXECLOCALCOMMAND;
    }

    public static LocalLevelConditionExecSellteResultMode TranLocalLevelConditionExecSellteResultMode(int _indicator)
    {
        switch (_indicator)
        {
            case 1:
                return LocalLevelConditionExecSellteResultMode.LLCESRM_EXECLOCALSELLTE;
            case 2:
                return LocalLevelConditionExecSellteResultMode.LLCESRM_EXECSERVERSELLTE;
        }
        return LocalLevelConditionExecSellteResultMode.LLCESRM_EXECLOCALSELLTE;
    }

    public static LocalDamageCalcResultSyncMode TranLocalDamageCalcResultSyncMode(int _indicator)
    {
        switch (_indicator)
        {
            case 1:
                return LocalDamageCalcResultSyncMode.LDCRSM_ONLYLOCAL;
            case 2:
                return LocalDamageCalcResultSyncMode.LDCRSM_NEEDSYNCSERVER;
        }
        return LocalDamageCalcResultSyncMode.LDCRSM_ONLYLOCAL;
    }

    /// <summary>
    /// As in the neighbouring conversions, anything but 2 yields the local variant.
    /// </summary>
    public static LocalDamageCalcResultConfirmationMode TranLocalDamageCalcResultConfirmationMode(int _indicator)
    {
        switch (_indicator)
        {
            case 1:
                return LocalDamageCalcResultConfirmationMode.LDCRCM_LOCALCONFIRMATION;
            case 2:
                return LocalDamageCalcResultConfirmationMode.LDCRCM_SERVERCONFIRMATION;
        }
        return LocalDamageCalcResultConfirmationMode.LDCRCM_LOCALCONFIRMATION;
    }

    public static LocalEntityCommandSyncMode TranLocalEntityCommandSyncMode(int _indicator)
    {
        switch (_indicator)
        {
            case 1:
                return LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL;
            case 2:
                return LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER;
        }
        return LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL;
    }

    public static LocalEntityControlMode TranLocalEntityControlMode(int _indicator)
    {
        // 0 and any unknown value give local master; only 1 makes the entity a remote slave.
        switch (_indicator)
        {
            case 0:
                return LocalEntityControlMode.LECM_LOCALMASTER;
            case 1:
                return LocalEntityControlMode.LECM_REMOTESLAVE;
        }
        return LocalEntityControlMode.LECM_LOCALMASTER;
    }

    //Function End
}
