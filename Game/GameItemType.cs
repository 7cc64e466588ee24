/*
 * Serializable item kinds valued 0 to 5, with GAME_ITEM_TYPE_DEFAULT at 0.
 */
using System;

[Serializable]
public enum GameItemType
{
	GAME_ITEM_TYPE_DEFAULT,
	GAME_ITEM_TYPE_GOLD,
	GAME_ITEM_TYPE_MONEY,
	GAME_ITEM_TYPE_SERVANT,
	GAME_ITEM_TYPE_NORMAL_ITEM,
	GAME_ITEM_TYPE_EQUIP
}
