/*
 * Serializable enum of three tabs numbered from 1, so 0 names no tab.
 */
using System;

[Serializable]
public enum ActivityTab
{
	tabOne = 1,
	tabTwo,
	tabThree
}
