/*
 * Serializable kinds valued 0 to 2, where Guid is the default value.
 */
using System;

[Serializable]
public enum GuidType
{
	Guid,
	TelePort,
	Trigger
}
