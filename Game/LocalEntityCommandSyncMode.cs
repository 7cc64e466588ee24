/*
 * Entity commands stay local (1) or need a server sync (2); zero has no name.
 */
using UnityEngine;

public enum LocalEntityCommandSyncMode 
{
	LCCSM_ONLYLOCAL = 1,
	LCCSM_NEEDSYNCSERVER = 2
}
