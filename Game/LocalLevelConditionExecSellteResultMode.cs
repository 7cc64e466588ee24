/*
 * Level condition results are settled locally (1) or on the server (2); zero has no name.
 */
using UnityEngine;

public enum LocalLevelConditionExecSellteResultMode 
{
	LLCESRM_EXECLOCALSELLTE = 1,
	LLCESRM_EXECSERVERSELLTE = 2
}
