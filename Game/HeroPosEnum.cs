/*
 * Four hero positions numbered 0 to 3; Inf is -1 and POS_MAX, at 4, counts them.
 */
using UnityEngine;

public enum HeroPosEnum
{
	Inf = -1,
	POS1,
	POS2,
	POS3,
	POS4,
	POS_MAX,
}
