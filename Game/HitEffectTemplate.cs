/// <summary>
/// Effect template codes run upward from DMG at 15, so SUP lands on 29.
/// </summary>
public enum HitEffectTemplate
{
	DMG = 15,
	SUMMON_NPC,
	ADD_ITEM,
	ADD_SPELL,
	ADD_QUEST,
	ADD_CELL_OBJECT,
	TAXI,
	MOD_VALUE_NOTIFY,
	MOD_THREAT,
	GO_HOME,
	TAME_CREATURE,
	CREATE_PET,
	REVIVE_PLAYER,
	REVIVE_NPC,
	SUP
}
