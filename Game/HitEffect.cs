/*
 * Hit reactions: knock levels 0 to 2, then interrupt at 100 and be-hit at 101.
 */
using UnityEngine;

public enum HitEffect {
	HIT_EFFECT_NULL = -1,
	HIT_EFFECT_KNOCK0,
	HIT_EFFECT_KNOCK1,
	HIT_EFFECT_KNOCK2,
	HIT_EFFECT_INTERRUT = 100,
	HIT_EFFECT_BE_HIT,
}
