/*
 * Each event bit equals 1 shifted left by the matching NPCAIEvent value, so END_AUTO_ATTACK takes
 * 2 implicitly, between 1 and 4.
 */
using UnityEngine;

public enum NPCAIEventMask
{
	START_AUTO_ATTACK = 1, 
	END_AUTO_ATTACK, 
	ATTACK = 4, 
	ATTACKED = 8, 
	KILL = 16, 
	KILLED = 32, 
	DIE = 64, 
	REVIVAL = 128, 
}
