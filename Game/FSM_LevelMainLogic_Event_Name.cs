using UnityEngine;

/// <summary>
/// @brief: key string for FSM LevelMainLogicControler
/// </summary>
public class FSM_LevelMainLogic_Event_Name
{
	/// <summary>
	/// Gets the level event_ level start.
	/// </summary>
	public static readonly string LevelEvent_LevelStart = "LevelEvent_LevelStart";

	/// <summary>
	/// Gets the level event_ arrival battle area.
	/// </summary>
	public static readonly string LevelEvent_ArrivalBattleArea = "LevelEvent_ArrivalBattleArea";

	/// <summary>
	///  Gets the level event_ battle finish win.
	/// </summary>
	public static readonly string LevelEvent_BattleFinishWin = "LevelEvent_BattleFinishWin";

	/// <summary>
	/// Gets the level event_ battle finish fail.
	/// </summary>
	public static readonly string LevelEvent_BattleFinishFail = "LevelEvent_BattleFinishFail";

	/// <summary>
	///  Gets the level event_ movie is finished.
	/// </summary>
	public static readonly string LevelEvent_MovieIsFinished = "LevelEvent_MovieIsFinished";

	/// <summary>
	/// Gets the level event_ enemy group is cleaned.
	/// </summary>
	public static readonly string LevelEvent_EnemyGroupIsCleaned = "LevelEvent_EnemyGroupIsCleaned";

	/// <summary>
	/// Gets the level event_ player reach level point.
	/// </summary>
	public static readonly string LevelEvent_PlayerReachLevelPoint = "LevelEvent_PlayerReachLevelPoint";

	/// <summary>
	/// Gets the level event_ nav trigger is fired.
	/// </summary>
	public static readonly string LevelEvent_NavTriggerIsFired = "LevelEvent_NavTriggerIsFired";

	/// <summary>
	/// Gets the level event_ character is invalid.
	/// </summary>
	public static readonly string LevelEvent_CharacterIsInvalid = "LevelEvent_CharacterIsInvalid";

	/// <summary>
	/// Gets the level event_ character dead.
	/// </summary>
	public static readonly string LevelEvent_CharacterDead = "LevelEvent_CharacterDead";

	/// <summary>
	/// Gets the level event_ character start dead event.
	/// </summary>
	public static readonly string LevelEvent_CharacterStartDeadEvent = "LevelEvent_CharacterStartDeadEvent";

	/// <summary>
	/// Gets the level event_ trigger character is all invalid.
	/// </summary>
	public static readonly string LevelEvent_TriggerCharacterIsAllInvalid = "LevelEvent_TriggerCharacterIsAllInvalid";

	/// <summary>
	/// Gets the level event_ manual skip movie.
	/// </summary>
	public static readonly string LevelEvent_ManualSkipMovie = "LevelEvent_ManualSkipMovie";

    /// <summary>
    /// Gets the level event_ movie dialog is finished.
    /// </summary>
    public static readonly string LevelEvent_MovieDialogIsFinished = "LevelEvent_MovieDialogsFinished";
	
	/// <summary>
	/// Gets the level event_ tower result buff.
	/// </summary>
	public static readonly string LevelEvent_TowerResultBuff = "LevelEvent_TowerResultBuff";
	
	/// <summary>
	/// Gets the level event_ tower result chest.
	/// </summary>
	public static readonly string LevelEvent_TowerResultChest = "LevelEvent_TowerResultChest";

    /// <summary>
    /// Gets the level event_ custom level event.
    /// </summary>
    public static readonly string LevelEvent_CustomLevelEvent = "LevelEvent_CustomLevelEvent";
}
