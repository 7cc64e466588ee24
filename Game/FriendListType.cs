/*
 * Serializable friend list kinds valued 0 to 3, where Type_Friend is the default value.
 */
using System;

[Serializable]
public enum FriendListType
{
	Type_Friend,
	Type_Apply,
	Type_Black,
	Type_GetTiLi
}
