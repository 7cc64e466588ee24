/*
 * Lazily created singleton holding two per-space tables: lists of gateway IDs grouped by space,
 * and one transfer trigger ID per space. Reset clears both tables.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class SpaceGateWaymanager
{
	public static SpaceGateWaymanager Instance
	{
		get
		{
			if (SpaceGateWaymanager._Instance == null)
			{
				SpaceGateWaymanager._Instance = new SpaceGateWaymanager();
			}
			return SpaceGateWaymanager._Instance;
		}
	}

	/// <summary>
	/// On a miss, data is left as passed in and false is returned.
	/// </summary>
	public bool GetGroup(int spaceID, ref SpaceGateWayGroup data)
	{
		if (this._dic.ContainsKey(spaceID))
		{
			data = this._dic[spaceID];
			return true;
		}
		return false;
	}

	/// <summary>
	/// Duplicates are appended too; the first ID for a space creates its group.
	/// </summary>
	public void AddItem(int spaceID, ulong gatewayId)
	{
		if (this._dic.ContainsKey(spaceID))
		{
			SpaceGateWayGroup spaceGateWayGroup = this._dic[spaceID];
			spaceGateWayGroup.GateWayList.Add(gatewayId);
		}
		else
		{
			SpaceGateWayGroup newGroup = new SpaceGateWayGroup();
			newGroup.GateWayList.Add(gatewayId);
			newGroup.SpaceID = spaceID;
			this._dic[spaceID] = newGroup;
		}
	}

	/// <summary>
	/// Returns 0 when the space has no transfer trigger, so a stored 0 cannot be told apart from a
	/// missing entry.
	/// </summary>
	public uint GetTransTrigger(int spaceID)
	{
		uint transTriggerID = 0u;
		if (this._transDic.TryGetValue(spaceID, out transTriggerID))
		{
			return transTriggerID;
		}
		return 0u;
	}

	public void AddTransTrigger(int spaceID, uint transTriggerID)
	{
		// Overwrites any earlier transfer trigger ID for the space.
		this._transDic[spaceID] = transTriggerID;
	}

	public void Reset()
	{
		this._transDic.Clear();
		this._dic.Clear();
	}

	private static SpaceGateWaymanager _Instance;

	private Dictionary<int, uint> _transDic = new Dictionary<int, uint>();

	private Dictionary<int, SpaceGateWayGroup> _dic = new Dictionary<int, SpaceGateWayGroup>();
}
