/*
 * A single multi-battle kind that starts at 1; zero has no name.
 */
using UnityEngine;

public enum MultiBattleType
{
	SKY_MONSTER = 1,
}
