/*
 * Serializable elements: ELEMENT_TYPE_NULL at 0 and four elements valued 1 to 4.
 */
using System;

[Serializable]
public enum ElementTypeEnum
{
	ELEMENT_TYPE_NULL,
	ELEMENT_TYPE_EARTH,
	ELEMENT_TYPE_WATER,
	ELEMENT_TYPE_FIRE,
	ELEMENT_TYPE_WIND
}
