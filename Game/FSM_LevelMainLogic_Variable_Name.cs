using UnityEngine;

/// <summary>
/// For FSM variable string define. Must be the same as the name in fsm.
/// </summary>
public class FSM_LevelMainLogic_Variable_Name  
{
	/// <summary>
	/// Gets the level parameter_ movie I.
	/// </summary>
	public static readonly string LevelParameter_MovieID_int = "LevelParameter_MovieID";

	/// <summary>
	/// Gets the level parameter_ enemy group main I.
	/// </summary>
	public static readonly string LevelParameter_EnemyGroupMainID_int = "LevelParameter_EnemyGroupMainID";

	/// <summary>
	/// Gets the level parameter_ enemy group sub I.
	/// </summary>
	public static readonly string LevelParameter_EnemyGroupSubID_int = "LevelParameter_EnemyGroupSubID";

	/// <summary>
	/// Gets the level parameter_ level point I.
	/// </summary>
	public static readonly string LevelParameter_LevelPointID_int = "LevelParameter_LevelPointID";

	/// <summary>
	/// Gets the level parameter_ trigger I.
	/// </summary>
	public static readonly string LevelParameter_TriggerID_int = "LevelParameter_TriggerID";

	/// <summary>
	/// Gets the level parameter_ trigger object I.
	/// </summary>
	public static readonly string LevelParameter_TriggerObjectID_int = "LevelParameter_TriggerObjectID";

	/// <summary>
	/// Gets the level parameter_ main camera.
	/// </summary>
	public static readonly string LevelParameter_MainCamera_GameObject = "LevelParameter_MainCamera";

	/// <summary>
	/// Gets the level parameter_ local player I.
	/// </summary>
	public static readonly string LevelParameter_LocalPlayerID_string = "LevelParameter_LocalPlayerID";

	/// <summary>
	/// Gets the level parameter_ character invalid I.
	/// </summary>
	public static readonly string LevelParameter_CharacterInvalidID_int = "LevelParameter_CharacterInvalidID";

	/// <summary>
	/// Gets the level parameter_ character invalid I d string.
	/// </summary>
	public static readonly string LevelParameter_CharacterInvalidIDStr_string = "LevelParameter_CharacterInvalidIDStr";

	/// <summary>
	/// Gets the level parameter_ character dead I.
	/// </summary>
	public static readonly string LevelParameter_CharacterDeadID_int = "LevelParameter_CharacterDeadID";

	/// <summary>
	/// Gets the level parameter_ character dead I d string.
	/// </summary>
	public static readonly string LevelParameter_CharacterDeadIDStr_string = "LevelParameter_CharacterDeadIDStr";

	/// <summary>
	/// Gets the level parameter_ character start dead event I.
	/// </summary>
	public static readonly string LevelParameter_CharacterStartDeadEventID_int = "LevelParameter_CharacterStartDeadID";

	/// <summary>
	/// Gets the level parameter_ character start dead event I d string.
	/// </summary>
	public static readonly string LevelParameter_CharacterStartDeadEventIDStr_string = "LevelParameter_CharacterStartDeadIDStr";

	/// <summary>
	/// Gets the level parameter_ character start dead event template.
	/// </summary>
	public static readonly string LevelParameter_CharacterStartDeadEventTemplate_int = "LevelParameter_CharacterStartDeadTemplate";

	/// <summary>
	/// Gets the level parameter_ character start dead event character type.
	/// </summary>
	public static readonly string LevelParameter_CharacterStartDeadEventCharacterType_int = "LevelParameter_CharacterStartDeadCharacterType";

	/// <summary>
	/// Gets the level parameter_ character is all invalid trigger I.
	/// </summary>
	public static readonly string LevelParameter_CharacterIsAllInvalidTriggerID_int = "LevelParameter_CharacterIsAllInvalidTriggerID";

	/// <summary>
	/// Gets the level parameter_ custom event parameter_ data I.
	/// </summary>
	public static readonly string LevelParameter_CustomEventParameter_int = "LevelParameter_CustomEventParameter";
}
