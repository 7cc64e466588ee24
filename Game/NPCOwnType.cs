/*
 * Owned-state kinds: NONE is 0, damage cooldown is 1, and TOTAL, at 2, counts them.
 */
using UnityEngine;

public enum NPCOwnType
{
	//类型
	NONE,
	DAMAGE_COOLINGDOWN,
	TOTAL
}
