/*
 * Plain data holder pairing knock-up and knock-back flags with their amounts.
 */
using UnityEngine;

public class HitEffectPar{
	
	public bool EnableKnockUp;
	public float KnockUpHeight;
	public bool EnableKnockBack;
	public bool IsHeavyHit;
	public float KnockBackDis;
	
}
