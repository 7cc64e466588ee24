/// <summary>
/// NPC function codes set explicitly from 0 to 5, running from monster to fire wall.
/// </summary>
public enum NPCFunctionType
{
	/// <summary>
	///
	///普通怪物
	/// </summary>
	NPCFUNCTIONTYPE_MONSTER = 0,
	NPCFUNCTIONTYPE_NPC = 1,
	NPCFUNCTIONTYPE_GUARD = 2,
	NPCFUNCTIONTYPE_RESOURCE = 3,
	NPCFUNCTIONTYPE_CURE_TOWER = 4,
	NPCFUNCTIONTYPE_FIRE_WALL = 5
}
