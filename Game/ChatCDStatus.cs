/*
 * Serializable chat cooldown state: None at 0 and ProcessIng at 1.
 */
using System;

[Serializable]
public enum ChatCDStatus
{
	None,
	ProcessIng
}
