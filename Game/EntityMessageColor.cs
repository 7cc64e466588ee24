/*
 * Serializable message colors: ORANGE at 0 and RED at 1.
 */
using System;

[Serializable]
public enum EntityMessageColor
{
	ORANGE,
	RED
}
