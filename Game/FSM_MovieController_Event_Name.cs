using UnityEngine;

/// <summary>
/// @brief: key string for FSM MovieControl
/// </summary>
public class FSM_MovieController_Event_Name 
{
	/// <summary>
	/// Movie Start
	/// </summary>
	public static readonly string MovieEvent_MovieStart = "MovieEvent_MovieStart";

	/// <summary>
	/// Movie end
	/// </summary>
	public static readonly string MovieEvent_MovieEnd = "MovieEvent_MovieEnd";
}
