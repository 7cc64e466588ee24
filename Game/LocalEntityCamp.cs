/*
 * Each camp is a distinct single bit, from 0x1 to 0x80, so combined values stay distinguishable.
 */
using UnityEngine;

public enum LocalEntityCamp
{
	Camp_LocalHero = 0x00000001,
	Camp_LocalEnemy = 0x00000002,
	Camp_LocalPlayer = 0x00000010,
	Camp_LocalNeutral = 0x00000020,
	Camp_Unkown = 0x00000080
}
