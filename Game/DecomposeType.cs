/*
 * Serializable decompose kinds numbered 1 to 3, so 0 has no name.
 */
using System;

[Serializable]
public enum DecomposeType
{
	DECOMPOSE_TYPE_STRENGTH = 1,
	DECOMPOSE_TYPE_UPGRADE_STAR,
	DECOMPOSE_TYPE_MAGIC
}
