/*
 * Lazily created singleton that spawns gateway trigger objects for a trigger group.
 * TriggerAction_ActiveNavTrigger loads the group's trigger records and, for each record of type 3,
 * instantiates its prefab via Start, attaches a GateWayItem holding the record and keeps the
 * record in _trigList. IsArea tests a position against the kept records.
 * TriggerAction_DeActiveNavTrigger empties the list without touching spawned objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

public class GateWayManager
{
	public static GateWayManager Instance
	{
		get
		{
			if (GateWayManager._Instance == null)
			{
				GateWayManager._Instance = new GateWayManager();
			}
			return GateWayManager._Instance;
		}
	}

	public void Start(TriggerObjectStruct triTarget)
	{
		GameObject prefab = ResourceMoudle.LoadGameObject(triTarget.PrefabName, ResType.T_Trigger);
		if (prefab != null)
		{
			GameObject instance = UnityEngine.Object.Instantiate<GameObject>(prefab);
			// Named from the trigger ID and MonsterID; for example, ID 12 with MonsterID 5 gives
			// "12_5".
			instance.gameObject.name = triTarget.ID.ToString() + "_" + triTarget.MonsterID;
			instance.gameObject.SetActive(true);
			Vector3 position = MathConvert.Convert(triTarget.Pos.ToViVector());
			// The converted position's y and z are swapped before it is used as the world
			// position.
			instance.transform.position = new Vector3(position.x, position.z, position.y);
			GateWayItem gateWayItem = GateWayItem.Get(instance);
			gateWayItem.SetData(triTarget);
		}
	}

	public void OnTrick(ViVector3 pos)
	{
		for (int i = 0; i < this._trigList.Count; i++)
		{
			float distance = ViVector3.Distance2(this._trigList[0].Pos.ToViVector() / 100f, pos);
			float radius = this._trigList[0].Pos.X / 100f;
			radius *= radius;
			if (distance < radius)
			{
				return;
			}
		}
	}

	/// <summary>
	/// Compares Distance2 with the squared radius, taken from Scale.X in hundredths. For example,
	/// Scale.X 300 gives radius 3, so any Distance2 under 9 matches. Writes the first matching
	/// record's ID to triggerIndex and leaves it untouched when nothing matches.
	/// </summary>
	public bool IsArea(ViVector3 pos, ref int triggerIndex)
	{
		for (int i = 0; i < this._trigList.Count; i++)
		{
			ViVector3 triggerPos = this._trigList[i].Pos.ToViVector();
			ViVector3 center = new ViVector3(triggerPos.x, triggerPos.z, triggerPos.y);
			float distance = ViVector3.Distance2(center, pos);
			float radius = this._trigList[i].Scale.X / 100f;
			radius *= radius;
			if (distance < radius)
			{
				triggerIndex = this._trigList[i].ID;
				return true;
			}
		}
		return false;
	}

	public void TriggerAction_ActiveNavTrigger(int triggerGroupFullID)
	{
		List<TriggerObjectStruct> triggerObjectListByFullGroupID = LevelMainLogicModule.GetTriggerObjectListByFullGroupID(triggerGroupFullID);
		// A missing or empty group returns before Clear, so the previously kept records stay in
		// place.
		if (triggerObjectListByFullGroupID == null)
		{
			return;
		}
		if (triggerObjectListByFullGroupID.Count == 0)
		{
			return;
		}
		this._trigList.Clear();
		for (int i = 0; i < triggerObjectListByFullGroupID.Count; i++)
		{
			TriggerObjectStruct triggerObjectStruct = triggerObjectListByFullGroupID[i];
			if (triggerObjectStruct != null)
			{
				// Only records of type 3 become gateways; other records are skipped.
				if (triggerObjectStruct.Type == 3)
				{
					this.Start(triggerObjectStruct);
					this._trigList.Add(triggerObjectStruct);
				}
			}
		}
	}

	public void TriggerAction_DeActiveNavTrigger()
	{
		this._trigList.Clear();
	}

	private static GateWayManager _Instance;

	private List<TriggerObjectStruct> _trigList = new List<TriggerObjectStruct>();
}
