/*
 * Member states numbered 0 to 3: normal, deny, ready and battle.
 */
using UnityEngine;

public enum MemberState
{
	MEMBER_STATE_NORMAL = 0,
	MEMBER_STATE_DENY ,
	MEMBER_STATE_READY,
	MEMBER_STATE_BATTLE,
}
