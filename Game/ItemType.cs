public enum ItemType
{
	ITEMTYPE_PLAYER = 0,	// 玩家自身的资源 (货币奖励的物品编号占位, 货币类型自会换成其物品); 0 is chosen here, the one free value below HERO_EXP_ITEM
    HERO_EXP_ITEM = 1,
	LEVEL_REWARD_ITEM,
	REWARD_ITEM = 4,
	HERO_CHIP_ITEM = 16,
	ITEM_TYPE_VIRTUAL,
	DOG_EXP_ITEM = 19,
	CAILIAO_ITEM = 22,
	CHIP_QI_ITEM = 26,
	ZHEN_ITEM = 29,
	LINGZHU_ITEM,
	MONSTER_CHIP_ITEM,
	LINGQI_EXP_ITEM,
	EQUIP_STAR_ITEM,
	EQUIP_STAR_GRADE,
	EQUIP_UPGRADE_ITEM,
	EQUIP_STRENGTH_GRADE,
	EXCHANGE_ITEM,
	/// <summary>
	/// TOTAL is 38, one past EXCHANGE_ITEM. It is not a count of members.
	/// </summary>
	TOTAL
}
