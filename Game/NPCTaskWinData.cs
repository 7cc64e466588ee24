/*
 * Window kinds backed by int and numbered 0 to 8, from RoleBoard to Trial.
 */
using UnityEngine;

public enum NPCTaskWinData : int
{
	RoleBoard = 0,
	Bar,
	Copy,
	PVP,
	Cave,
	Task,
	NameBoard,
	Mail,
	Trial,
}
