/*
 * Serializable levels 0 to 5, where HEAVY_HIT_EFFECT_MAX is 6, one past the highest level.
 */
using System;

[Serializable]
public enum HeavyHitEffectLevel
{
	HEAVY_HIT_EFFECT_0,
	HEAVY_HIT_EFFECT_1,
	HEAVY_HIT_EFFECT_2,
	HEAVY_HIT_EFFECT_3,
	HEAVY_HIT_EFFECT_4,
	HEAVY_HIT_EFFECT_5,
	HEAVY_HIT_EFFECT_MAX
}
