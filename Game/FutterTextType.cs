/*
 * Serializable text positions numbered 1 to 3, so 0 names no position.
 */
using System;

[Serializable]
public enum FutterTextType
{
	TOP = 1,
	RIGHT,
	LEFT
}
