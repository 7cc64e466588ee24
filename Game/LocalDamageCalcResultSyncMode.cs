/*
 * Damage results stay local (1) or need a server sync (2); a default zero matches neither.
 */
using UnityEngine;

public enum LocalDamageCalcResultSyncMode 
{
	LDCRSM_ONLYLOCAL = 1,
	LDCRSM_NEEDSYNCSERVER = 2
}
