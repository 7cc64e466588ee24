/*
 * Serializable enum of three artifact kinds numbered from 1, so 0 has no name.
 */
using System;

[Serializable]
public enum ArtiFactType
{
	ARTIFACT_TYPE_WEAPON = 1,
	ARTIFACT_TYPE_FIGURE,
	ARTIFACT_TYPE_PAGE
}
