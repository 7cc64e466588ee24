/*
 * Serializable enum of three colors with implicit values 0 to 2.
 */
using System;

[Serializable]
public enum ArtiFactColorType
{
	BLUE,
	PURPLE,
	YELLOW
}
