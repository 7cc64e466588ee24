/*
 * Static helpers that read or compare a PlayMakerFSM's active state name; a null machine yields an
 * empty name or no match.
 */
using UnityEngine;

public class FSMStateDefine
{
	public FSMStateDefine()
	{}

	public static string StateName( PlayMakerFSM _fsm )
	{
		if(_fsm == null)
		{
			return string.Empty;
		}

		return _fsm.ActiveStateName;
	}

	public static bool MatchState( PlayMakerFSM _fsm, string _stateName )
	{
		if(_fsm == null)
		{
			return false;
		}
		if(_stateName == string.Empty)
		{
			return false;
		}

		return _fsm.ActiveStateName == _stateName;
	}

	public static bool MatchState( PlayMakerFSM _fsm, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator _index )
	{
		if(_fsm == null)
		{
			return false;
		}

		// The enum's integer value indexes the name table, so their orders must agree.
		return  _fsm.ActiveStateName == CharacterFsmStatesAndEventsDefine.CharacterFsmStatesName[(int)(_index)];
	}
}
