using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the scene's trigger zones (task, treasure, master show and transfer triggers): each is a
/// GameObject carrying a BaseTriggerItem, set up from its TriggerObjectStruct, and answers whether a
/// position lies inside a trigger's radius.
/// </summary>
public class TriggerMnanager
{
	public static TriggerMnanager Instance
	{
		get
		{
			if (TriggerMnanager._Instance == null)
			{
				TriggerMnanager._Instance = new TriggerMnanager();
			}
			return TriggerMnanager._Instance;
		}
	}

	/// <summary>
	/// Forgets and destroys every trigger made so far, ready for the new mission or trigger group.
	/// </summary>
	public void InitTrigger()
	{
		for (int i = 0; i < this._triggerObjList.Count; i++)
		{
			if (this._triggerObjList[i] != null)
			{
				Object.Destroy(this._triggerObjList[i]);
			}
		}
		this._triggerObjList.Clear();
	}

	/// <summary>
	/// Adds a transfer trigger on each gateway of the current space.
	/// </summary>
	public void InitTransTrigger()
	{
		SpaceGateWayGroup group = new SpaceGateWayGroup();
		if (!SpaceGateWaymanager.Instance.GetGroup((int)GameWorld.Instance.SpaceID, ref group))
		{
			return;
		}
		for (int i = 0; i < group.GateWayList.Count; i++)
		{
			int triggerID = (int)group.GateWayList[i];
			TransTriggerItem.Get(this._NewTriggerObject("TransTrigger_", triggerID)).SetData(ViSealedDB<TriggerObjectStruct>.GetData(triggerID));
		}
	}

	/// <summary>
	/// The task's trigger, and the local player sent on the way guide's route to it (TaskBusiness starts
	/// the guide first): the trigger fires once the player stands idle inside it. The current task stays
	/// current after it is done, and each main-city load sets up its trigger again (MainCitySpace); a task
	/// whose Param1 names no trigger (a Look task's 0) gets the table's default row, ID 0, which TaskTrigger
	/// leaves idle.
	/// </summary>
	public void AddTaskTrigger(int triggerID)
	{
		TaskTrigger taskTrigger = this._NewTriggerObject("TaskTrigger_", triggerID).AddComponent<TaskTrigger>();
		taskTrigger.SetData(ViSealedDB<TriggerObjectStruct>.Data(triggerID));
		taskTrigger.IsDoingTask = true;
		Vector3 pos = Vector3.zero;
		float radis = 0f;
		if (cCharacterManager.Player != null && WayGuideManangerN.Instance.TryGetTargetPos(ref pos, ref radis))
		{
			cCharacterManager.Player.MoveTo_Unity_ManualCommand(pos);
		}
	}

	/// <summary>
	/// A treasure's trigger (a dig, the publisher, an elite): LingZangMgr adds it only when it lies in the
	/// current space and then starts the way guide on it, so the local player walks to the trigger, where
	/// the guide leads in this space. The walk is the move's inner part: the manual move command would end
	/// the way guide, and with it the dig the trigger waits for (WayGuideManangerN.End).
	/// </summary>
	public void AddTreasureTrigger(int triggerID, DigTreasureTriggerItem.DigTreasureTriggerType type, int eliteID)
	{
		DigTreasureTriggerItem item = DigTreasureTriggerItem.Get(this._NewTriggerObject("TreasureTrigger_", triggerID));
		TriggerObjectStruct data = ViSealedDB<TriggerObjectStruct>.GetData(triggerID);
		item.SetData(data);
		item.SetDigTriggerData(type, eliteID);
		if (cCharacterManager.Player != null)
		{
			cCharacterManager.Player.Inner_MoveTo_Unity_ManualCommand(MathConvert.Convert(data.Pos.ToViVector()) * 0.01f);
		}
	}

	public void AddMasterShowTrigger(int triggerID)
	{
		MasterShowTriggerItem.Get(this._NewTriggerObject("MasterShowTrigger_", triggerID)).SetData(ViSealedDB<TriggerObjectStruct>.GetData(triggerID));
	}

	/// <summary>
	/// Whether pos is within the radius of the trigger on the ground plane. The table holds Pos and
	/// Radius in centimetres, as GameSence reads them.
	/// </summary>
	public bool IsInArea(ViVector3 pos, int triggerID)
	{
		if (!ViSealedDB<TriggerObjectStruct>.HasData(triggerID))
		{
			return false;
		}
		TriggerObjectStruct data = ViSealedDB<TriggerObjectStruct>.GetData(triggerID);
		float dx = pos.x - data.Pos.X * 0.01f;
		float dz = pos.z - data.Pos.Z * 0.01f;
		float radius = data.Radius * 0.01f;
		return dx * dx + dz * dz < radius * radius;
	}

	/// <summary>
	/// Whether pos has reached targetPos on the ground plane.
	/// </summary>
	public bool IsInArea(Vector3 pos, Vector3 targetPos)
	{
		float dx = pos.x - targetPos.x;
		float dz = pos.z - targetPos.z;
		return dx * dx + dz * dz < TriggerMnanager.PosArriveRadius * TriggerMnanager.PosArriveRadius;
	}

	private GameObject _NewTriggerObject(string prefix, int triggerID)
	{
		GameObject go = new GameObject(prefix + triggerID);
		this._triggerObjList.Add(go);
		return go;
	}

	// The radius of a plain position target is not in any data the client holds; one world unit is
	// the plainest choice.
	private const float PosArriveRadius = 1f;

	private static TriggerMnanager _Instance;

	private List<GameObject> _triggerObjList = new List<GameObject>();
}
