/*
 * Battle mode of the local client: combatant is 0 and spectator is 1.
 */
using UnityEngine;

public enum LocalClientBattleMainMode
{
	LCBMM_CombatantMode = 0,
	LCBMM_SpectatorMode,
}
