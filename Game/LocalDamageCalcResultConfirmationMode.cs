/*
 * Damage results are confirmed locally (1) or by the server (2); zero has no name.
 */
using UnityEngine;

public enum LocalDamageCalcResultConfirmationMode 
{
	LDCRCM_LOCALCONFIRMATION = 1,
	LDCRCM_SERVERCONFIRMATION = 2
}
