/*
 * Serializable choice of whether damage effects show local results or server results.
 */
using System;

[Serializable]
public enum DamageUIEffectDisplayMode
{
	LocalResult,
	ServerResult
}
