/*
 * Entity control modes: local master is 0 and remote slave is 1.
 */
using UnityEngine;

public enum LocalEntityControlMode
{
	LECM_LOCALMASTER = 0,
	LECM_REMOTESLAVE = 1
}
