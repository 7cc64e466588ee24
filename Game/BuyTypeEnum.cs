/*
 * Serializable enum of two purchase kinds, valued 0 and 1.
 */
using System;

[Serializable]
public enum BuyTypeEnum
{
	BuyTiLi,
	BuyChallengeNum
}
