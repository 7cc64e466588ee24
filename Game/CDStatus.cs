/*
 * Serializable cooldown states: None at 0, then five others numbered 1 to 5.
 */
using System;

[Serializable]
public enum CDStatus
{
	None,
	Release,
	Reset,
	CoolDown,
	Punish,
	PublicCD
}
