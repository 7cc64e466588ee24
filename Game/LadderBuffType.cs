/*
 * Ladder buff kinds: none is 0, then attack, defence and HP as 1 to 3.
 */
using UnityEngine;

public enum LadderBuffType
{
	Type_None = 0,
	Type_Atk = 1,
	Type_Def ,
	Type_Hp,
}
