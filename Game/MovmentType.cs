/*
 * Movement kinds: None is 0, the dig action is 1 and the duel action is 2.
 */
using UnityEngine;

public enum MovmentType
{
	None = 0,
	Dig_Action,       //发掘的动作
	JueDou_Action,    //竞技场的动作
}
