/*
 * Serializable mail kinds: reward at 0 and notify at 1.
 */
using System;

[Serializable]
public enum EMailType
{
	Email_Type_Rewawrd,
	Email_Type_Notify
}
