/*
 * Runs a map's level logic. It loads a controller prefab whose PlayMaker FSMs drive the level,
 * then passes game events and their parameters to those FSMs. Init indexes the trigger records
 * from the sealed database three ways: by trigger ID, by group and by map. It also binds weighted
 * monster groups to trigger groups, and RefreshLevelRandomMonster later draws from those bindings.
 * Trigger and group IDs carry the map ID in their upper digits, and TranMapID writes the current
 * map into the loaded FSM variables. The static methods share the controller, its FSM array, the
 * trigger indexes and a dictionary of pooled dummy objects that UnloadLevelController clears out.
 */
using System.Collections.Generic;
using HayUtil;

/// <summary>
/// LEVEL主关卡逻辑控制器模块
/// </summary>
public class LevelMainLogicModule : iMemoryEventInterface
{
	/// <summary>
	/// LEVEL级别变量
	/// </summary>
	/// 
	#region LEVEL级别变量
	//当前关卡控制器对象
    static UnityEngine.GameObject mLevelController = null;
    /// <summary>
    /// Holds the controller object that LoadLevelController instantiated; it is null after an
    /// unload, after an empty name or after a failed load.
    /// </summary>
    public static UnityEngine.GameObject Level
    {
        get
        {
            return mLevelController;
        }
    }

	//激活关卡控制器FMS
	private static PlayMakerFSM[] mActivedFsmControllers = null;
    /// <summary>
    /// Holds every PlayMakerFSM component on the controller, or null when none were found; each
    /// send and parameter method below checks for null before looping.
    /// </summary>
    public static PlayMakerFSM[] Controllers
    {
        get
        {
            return mActivedFsmControllers;
        }
    }
	
	//关卡描述字段定义//
	public static readonly string TriggerObjectIDPrefix = "Trigger_";
	/// <summary>
	/// An FSM int variable whose name contains one of these prefixes is rewritten by TranMapID. The
	/// trigger prefix is tested first, so a name containing both prefixes is treated as a trigger
	/// ID.
	/// </summary>
	public static readonly string GroupIDPrefix = "Group_";
	
	/// <summary>
	/// Maps a trigger group ID from the random-monster config to the monster groups it may spawn.
	/// Groups with a weight of zero or less are left out, so every stored weight is positive.
	/// </summary>
	private static Dictionary<int, List<MonsterGroup>> mGroupTriggerBindRandomMonsterGroupDict = new Dictionary<int, List<MonsterGroup>>();
	/// <summary>
	/// Groups trigger records by full group ID, which is the trigger ID divided by 100; for
	/// example, triggers 30512 and 30501 both fall under 305.
	/// </summary>
	private static Dictionary<int, List<TriggerObjectStruct>> mGroupTriggerObjectDict = new Dictionary<int, List<TriggerObjectStruct>>();
	/// <summary>
	/// Groups trigger records by map ID, which is the trigger ID divided by 10000; for example,
	/// 30512 falls under map 3.
	/// </summary>
	private static Dictionary<int, List<TriggerObjectStruct>> mMapTriggerObjectDict = new Dictionary<int, List<TriggerObjectStruct>>();
	/// <summary>
	/// Indexes trigger records by their ID; when two records share an ID, the first one read is
	/// kept.
	/// </summary>
	private static Dictionary<int, TriggerObjectStruct> mTriggerObjectDict = new Dictionary<int, TriggerObjectStruct>();
	
	/// <summary>
	/// Set once, when Instance first creates the logic root object.
	/// </summary>
	public static LevelMainLogicModuleHelper Helper = null;
	
    //通过传入的配置文件载入Level控制器
    public static void LoadLevelController(string _controllerName)
    {
		// Autoplay is turned off before any loading, so it happens even when the name is empty or
		// the load fails.
		ManualAutoPlayModuleManager.ForceAutoPlay = false;

        // Any previous controller is destroyed first, so at most one level controller exists.
        // Unity's Destroy finishes at the end of the frame, but the reference is cleared at once.
        if (mLevelController != null)
        {
            UnityEngine.Object.Destroy(mLevelController);
			mLevelController = null;
        }
		
		mActivedFsmControllers = null;
		
		// An empty name only tears down the old controller. Unlike UnloadLevelController, it
		// leaves dummy objects and level objects in place.
		if(string.IsNullOrEmpty(_controllerName))
		{
			return;
		}
		
        // A null result leaves the module with no controller and no FSMs, so every later send or
        // parameter call does nothing.
        mLevelController = ResourceMoudle.LoadGameObject(_controllerName, ResType.T_Inner_LevelMainLogicController);
		
		if(mLevelController == null)
		{
			return;
		}
        mLevelController.SetActive(true);
		
		// The controller is activated before its FSMs are collected. Only components on the root
		// object are read; FSMs on child objects are not gathered.
		PlayMakerFSM[] t_comps = mLevelController.GetComponents<PlayMakerFSM>();
		if(t_comps != null && t_comps.Length > 0)
		{
			mActivedFsmControllers = t_comps;
		}
		
		if(mActivedFsmControllers == null)
		{
			return;
		}
		
		// Map IDs are written into the FSM variables before the camera is handed over, so the FSMs
		// have map-correct IDs from the first event onward.
		TranMapID();

		//主角色摄像机赋值给关卡FMS//
        SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_MainCamera_GameObject, cMainCameraManager.MainCamera.gameObject);
    }
	
	/// <summary>
	/// Puts the current map ID into the upper digits of trigger and group IDs stored in the
	/// controller FSMs. Repeating the call with the same MapID gives the same values, because the
	/// old map digits are cut off first.
	/// </summary>
	public static void TranMapID()
	{
		if (mActivedFsmControllers == null)
		{
			return;
		}

		for(int i =0; i < mActivedFsmControllers.Length; ++i)
		{
			PlayMakerFSM t_Controller = mActivedFsmControllers[i];
			HutongGames.PlayMaker.FsmInt[] t_IntArr = t_Controller.FsmVariables.IntVariables;
			if(t_IntArr == null || t_IntArr.Length == 0)
			{
				continue;
			}
			for(int j = 0; j < t_IntArr.Length; ++j)
			{
				// Contains matches the prefix anywhere in the variable name, not only at its
				// start.
				if(t_IntArr[j].Name.Contains(TriggerObjectIDPrefix))
				{
					int val = t_IntArr[j].Value;
					// Keeps the lower four digits and replaces the rest with the map. For example,
					// with MapID 3, 10512 becomes 512 + 30000 = 30512.
					val = val%10000 + cGameChiefDispatcher.MapID * 10000;
					t_IntArr[j].Value = val;
				}
				else if(t_IntArr[j].Name.Contains(GroupIDPrefix))
				{
					int val = t_IntArr[j].Value;
					// Keeps the lower two digits as the group number. For example, with MapID 3,
					// 205 becomes 5 + 300 = 305, which is the full group ID form used by
					// mGroupTriggerObjectDict.
					val = val%100 + cGameChiefDispatcher.MapID * 100;
					t_IntArr[j].Value = val;
				}
			}
		}
	}

    /// <summary>
    /// Unlike ShutDownLevelController, this destroys the controller and also releases every dummy
    /// object and level object the level created.
    /// </summary>
    public static void UnloadLevelController()
    {
        if (mLevelController != null)
        {
            UnityEngine.Object.Destroy(mLevelController);
			mLevelController = null;
        }
		
		mActivedFsmControllers = null;

		//销毁LEVEL释放的所有非代理对象
		DestoryAllDummyObject();
        LevelObjectManager.CleanAllLevelObjects();
    }

	//关闭关卡逻辑控制器,不销毁控制器
    public static void ShutDownLevelController()
    {
		// Only deactivates the controller. Its FSM array stays set, so parameter and event calls
		// still reach the inactive components.
		if(mLevelController != null)
		{
			if(mLevelController.activeSelf == true)
			{
				mLevelController.SetActive(false);
			}
		}
    }
	
	/// <summary>
	/// Starts the level conditions before the settle module records the level start; the other
	/// event methods below just forward to LevelConditionManager.
	/// </summary>
	public static void StartLevelCondition()
	{
		LevelConditionManager.StartLevelCondition();
        LevelSettleDataMoudle.LevelStartEvent();
	}
	
	
	public static void LevelVictoryEvent()
	{
		LevelConditionManager.LevelVictoryEvent();
	}

    public static void LevelEndEvent()
    {
        LevelConditionManager.LevelEndEvent();
    }

    public static void AllEnemyIsBornedEvent()
    {
        LevelConditionManager.AllEnemyIsBornedEvent();
    }

    public static void LevelAutoVictorySettleEvent()
    {
        LevelConditionManager.LevelAutoVictorySettleEvent();
    }
	#endregion
    
    /// <summary>
    /// Drops the cached space-ID lookup, so the next GetLevelResDependDesc call rebuilds it from
    /// the current ResDependDesc array.
    /// </summary>
    public void ReInit()
    {
        if (LevelResDependDescDict != null)
        {
            LevelResDependDescDict.Clear();
        }
        LevelResDependDescDict = null;
	}
	
	#region EVENT相关
	//从XML表格中整理有关Trigger信息定义
	public void Init()
	{
		// The global FSM values are set before any trigger data is indexed.
		InitFsmGlobal();

		// The indexing dictionaries are static and are appended to here without being cleared,
		// while the gateway manager below is reset on every call.
		List<TriggerObjectStruct> triggerObjects = ViSealedDB<TriggerObjectStruct>.Datas;
        SpaceGateWaymanager.Instance.Reset();
		if(triggerObjects.Count > 0)
		{
			foreach(var t_Object in triggerObjects)
			{
				// For example, ID 30512 gives full group 305 and map 3.
				int groupFullID = GetTriggerGroupFullID( t_Object.ID);
                int mapID = GetMapID(t_Object.ID);
                // Common triggers and transfer-matrix triggers are also registered with the
                // gateway manager under their map; every other type is only indexed.
                if (t_Object.Type == (int)TRIGGERTYPE.TRIGGER_TYPE_COMMON)
                {
                    SpaceGateWaymanager.Instance.AddItem(mapID, (ulong)t_Object.ID);
                }
                if (t_Object.Type == (int)TRIGGERTYPE.TRIGGER_TYPE_TRANSFERMATRIX)
                {
                    SpaceGateWaymanager.Instance.AddTransTrigger(mapID, (uint)t_Object.ID);
                }
				if(mGroupTriggerObjectDict.ContainsKey(groupFullID))
				{
					mGroupTriggerObjectDict[groupFullID].Add(t_Object);
				}
				else
				{
					List<TriggerObjectStruct> groupTriggerList = new List<TriggerObjectStruct>();
					groupTriggerList.Add(t_Object);
					mGroupTriggerObjectDict.Add(groupFullID, groupTriggerList);
				}

				if (mMapTriggerObjectDict.ContainsKey(mapID))
				{
					mMapTriggerObjectDict[mapID].Add(t_Object);
				}
				else
				{
					List<TriggerObjectStruct> groupTriggerList = new List<TriggerObjectStruct>();
					groupTriggerList.Add(t_Object);
					mMapTriggerObjectDict.Add(mapID, groupTriggerList);
				}
				
				// A duplicate ID is still added to the group and map lists above. Only the ID
				// index keeps the first record.
				if(mTriggerObjectDict.ContainsKey(t_Object.ID))
				{
					continue;
				}
				else
				{
					mTriggerObjectDict.Add(t_Object.ID, t_Object);
				}
			}
		}
		
		//刷怪策略//
		if(ViSealedXMLHashDB<RandomMonsterStruct, RandomMonsterStructCollect>.Datas == null)
		{
			// Without random-monster data, no trigger group gets monster bindings, and
			// RefreshLevelRandomMonster skips every group.
			return;
		}

		for(int i = 0; i < ViSealedXMLHashDB<RandomMonsterStruct, RandomMonsterStructCollect>.Datas.Count; ++i)
		{
			var t_ele = ViSealedXMLHashDB<RandomMonsterStruct, RandomMonsterStructCollect>.Datas[i];
			// Entries with no trigger groups or no optional monsters add nothing.
			if(t_ele.TriggerGroups == null)
			{
				continue;
			}
			
			if(t_ele.TriggerGroups.Length == 0)
			{
				continue;
			}
			
			if(t_ele.OptionalMonsters == null)
			{
				continue;
			}
			
			if(t_ele.OptionalMonsters.Length == 0)
			{
				continue;
			}
			
			// Each listed trigger group gets every positive-weight monster group of this entry.
			// When two entries name the same trigger group, their monster groups are merged into
			// one list.
			foreach(var t_Trigger in t_ele.TriggerGroups)
			{
				if(!mGroupTriggerBindRandomMonsterGroupDict.ContainsKey(t_Trigger.TriggerGroupID))
				{
					mGroupTriggerBindRandomMonsterGroupDict.Add(t_Trigger.TriggerGroupID,new List<MonsterGroup>());
				}
				
				foreach(var t_group in t_ele.OptionalMonsters)
				{
					if(t_group.GroupWeight <= 0)
					{
						continue;
					}
					
					mGroupTriggerBindRandomMonsterGroupDict[t_Trigger.TriggerGroupID].Add(t_group);
				}
			}
		}
	}

	/// <summary>
	/// Writes fixed integers into PlayMaker globals picked by index from
	/// GlobalDataDefine.GlobalVarsName.
	/// </summary>
	private static void InitFsmGlobal()
	{
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[37], 0);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[38], 1);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[44], 0);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[43], 1);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[47], 2);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[45], 3);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[42], 5);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[41], 6);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[40], 7);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[39], 8);
	}
	
	
	/// <summary>
	/// Returns the live list stored in the index, not a copy, so a caller that changes it changes
	/// the index. Returns null for an unknown full group ID.
	/// </summary>
	public List<TriggerObjectStruct> GetTriggersByGroup(int _groupID)
	{
		if(mGroupTriggerObjectDict.ContainsKey(_groupID))
		{
			return mGroupTriggerObjectDict[_groupID];
		}
		return null;
	}

	/// <summary>
	/// Returns null when no trigger with that ID was indexed by Init.
	/// </summary>
	public TriggerObjectStruct GetTrigger(int _triggerID)
	{
		if (mTriggerObjectDict.ContainsKey(_triggerID))
		{
			return mTriggerObjectDict[_triggerID];
		}
		return null;
	}
	#endregion

	#region 单实例相关
	/// <summary>
	/// Parent object for level logic. It is created together with the first Instance and placed
	/// under the dispatcher's main root.
	/// </summary>
	static UnityEngine.GameObject _levelLogicRoot = null;
	public static UnityEngine.GameObject Root
	{
		get
		{
			return _levelLogicRoot;
		}
	}


	static LevelMainLogicModule _mInstance = null;
    /// <summary>
    /// Built lazily on first access; construction also registers the memory-event listener.
    /// </summary>
    public static LevelMainLogicModule Instance
    {
        get
        {
            if (_mInstance == null)
            {
				_mInstance = new LevelMainLogicModule();
				_mInstance.RegisterListenMemoryEvent();
                // The root and Helper are created only when no root exists yet, so the component
                // is added once.
                if (_levelLogicRoot == null)
                {
                    _levelLogicRoot = new UnityEngine.GameObject();
                    UnityLayerAndTags.ProcessLogicGameObjectSetting(_levelLogicRoot, "LevelLogicRoot");
                    _levelLogicRoot.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;

                    Helper = _levelLogicRoot.AddComponent<LevelMainLogicModuleHelper>();
                }
            }
            return _mInstance;
        }
    }
	#endregion
	
	#region 传递参数到激活关卡FSM
	/// <summary>
	/// This overload and the ones below differ only in value type: each writes the named variable
	/// on every active controller FSM, and does nothing when there are none.
	/// </summary>
	public static void SetLevelFsmParameter(string _FsmParaName, int _Paramter)
	{
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
	}

    public static void SetLevelFsmParameter(string _FsmParaName, float _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    public static void SetLevelFsmParameter(string _FsmParaName, bool _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    public static void SetLevelFsmParameter(string _FsmParaName, string _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    public static void SetLevelFsmParameter(string _FsmParaName, UnityEngine.Vector2 _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    public static void SetLevelFsmParameter(string _FsmParaName, UnityEngine.Vector3 _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    public static void SetLevelFsmParameter(string _FsmParaName, UnityEngine.Color _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    public static void SetLevelFsmParameter(string _FsmParaName, UnityEngine.Quaternion _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    public static void SetLevelFsmParameter(string _FsmParaName, UnityEngine.GameObject _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    public static void SetLevelFsmParameter(string _FsmParaName, UnityEngine.Material _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    public static void SetLevelFsmParameter(string _FsmParaName, UnityEngine.Texture _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    public static void SetLevelFsmParameter(string _FsmParaName, UnityEngine.Rect _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }

    /// <summary>
    /// C# picks the most specific overload, so GameObject, Material and Texture values use their
    /// own overloads, and any other Unity object comes here.
    /// </summary>
    public static void SetLevelFsmParameter(string _FsmParaName, UnityEngine.Object _Paramter)
    {
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
			}
		}
    }
	#endregion
	
	#region 发送事件到激活关卡FSM
	/// <summary>
	/// The event goes to each FSM in array order; FSMs that need a parameter should have it set
	/// before this call.
	/// </summary>
	public static void SendLevelFsmEvent(string _eventName)
	{
		if(mActivedFsmControllers != null)
		{
			for(int i = 0; i < mActivedFsmControllers.Length; ++i)
			{
				PMHelper.SendEvent(mActivedFsmControllers[i], _eventName);
			}
		}
	}
	
	/// <summary>
	/// Writes to every active FSM except the caller. The caller is not a PlayMakerFSM, nothing is
	/// written.
	/// </summary>
	public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, int _Paramter)
	{
		if(_Caller is PlayMakerFSM)
		{		
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					// This is a reference comparison, so only the calling component itself is
					// skipped; other FSMs on the same controller still receive the value.
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
	}

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, float _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, bool _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, string _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Vector2 _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Vector3 _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Color _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Quaternion _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.GameObject _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Material _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Texture _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Rect _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    public static void SetLevelFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Object _Paramter)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SetFsmParamter(mActivedFsmControllers[i], _FsmParaName, _Paramter);
				}
			}
		}
    }

    /// <summary>
    /// Lets one level FSM send an event to its sibling FSMs without sending it back to itself; the
    /// caller must be a PlayMakerFSM.
    /// </summary>
    public static void SendLevelFsmEventOther(UnityEngine.MonoBehaviour _Caller, string _eventName)
    {
		if(_Caller is PlayMakerFSM)
		{
			if(mActivedFsmControllers != null)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					if(_Caller != mActivedFsmControllers[i])
						PMHelper.SendEvent(mActivedFsmControllers[i], _eventName);
				}
			}
		}
    }
	#endregion
	
	#region ID相关
	/// <summary>
	/// Takes the digits above the lowest four. For example, 30512 gives map 3; zero and negative
	/// IDs give 0.
	/// </summary>
	public static int GetMapID(int _triggerObjID)
	{
		if(_triggerObjID <= 0)
		{
			return 0;
		}
		
		return _triggerObjID/10000;
	}
	
	/// <summary>
	/// Keeps only the lowest two digits. For example, 30512 gives 12.
	/// </summary>
	public static int GetTriggerObjectID(int _triggerObjID)
	{
		if(_triggerObjID <= 0)
		{
			return 0;
		}
		
		return _triggerObjID % 100;
	}
	
	/// <summary>
	/// 关卡内全部触发组ID，包含地图索引
	/// </summary>
	/// <returns>The trigger group I.</returns>
	/// <param name="_triggerObjID">Trigger object I.</param>
	public static int GetTriggerGroupID(int _triggerObjID)
	{
		if(_triggerObjID <= 0)
		{
			return 0;
		}

		// Returns the group number without the map. For example, 30512 gives (305) % 100 = 5.
		return (_triggerObjID / 100) % 100;
	}
	
	/// <summary>
	/// 全局触发组ID
	/// </summary>
	/// <returns>The trigger group full I.</returns>
	/// <param name="_triggerObjID">Trigger object I.</param>
	public static int GetTriggerGroupFullID(int _triggerObjID)
	{
		if(_triggerObjID <= 0)
		{
			return 0;
		}

		// Keeps both the map and the group digits. For example, 30512 gives 305, the key used by
		// mGroupTriggerObjectDict and by RefreshLevelRandomMonster.
		return _triggerObjID / 100;
	}
	#endregion

	/// <summary>
	/// The values match the integers stored in TriggerObjectStruct.Type, and the code compares
	/// against them with an int cast.
	/// </summary>
	public enum TRIGGERTYPE : int
    {
        /// <summary>
        /// 怪物出生点
        /// </summary>
        TRIGGER_BIRTH = 1,
        /// <summary>
        /// 普通导航点，方格导航
        /// </summary>
        TRIGGER_CUBENAVPOINT = 2,
        /// <summary>
        /// 跳跃节点（怪物在跳跃点会直接执行跳跃）
        /// </summary>
        TRIGGER_JUMPINGPOINT = 3,
        /// <summary>
        /// 通用的Trigger
        /// </summary>
        TRIGGER_TYPE_COMMON = 4,
        /// <summary>
        /// 传送阵
        /// </summary>
        TRIGGER_TYPE_TRANSFERMATRIX = 5,
        /// <summary>
        /// 圆形导航
        /// </summary>
        TRIGGER_CIRCLENAVPOINT = 21,
        /// <summary>
        /// 随机怪物出生点
        /// </summary>
        TRIGGER_RANDOMBIRTH = 11,

        /// <summary>
        /// 未知类型
        /// </summary>
        TRIGGER_UNKOWN = 12,
    }

	/// <summary>
	/// 将配置文件类型转换为实际逻辑类型
	/// </summary>
	/// <returns>The trigger type.</returns>
	/// <param name="_typeIndicator">Type indicator.</param>
	public static TRIGGERTYPE TranTriggerType(int _typeIndicator)
	{
		// Any value not listed, including 12, falls to the default and gives TRIGGER_UNKOWN.
		switch(_typeIndicator)
		{
			case 1:
				return TRIGGERTYPE.TRIGGER_BIRTH;
			case 2:
				return TRIGGERTYPE.TRIGGER_CUBENAVPOINT;
			case 3:
				return TRIGGERTYPE.TRIGGER_JUMPINGPOINT;
			case 4:
				return TRIGGERTYPE.TRIGGER_TYPE_COMMON;
			case 5:
			    return TRIGGERTYPE.TRIGGER_TYPE_TRANSFERMATRIX;
			case 21:
				return TRIGGERTYPE.TRIGGER_CIRCLENAVPOINT;
			case 11:
				return TRIGGERTYPE.TRIGGER_RANDOMBIRTH;
			default:
				return TRIGGERTYPE.TRIGGER_UNKOWN;
		}
	}

    /// <summary>
    /// Counts birth triggers on a map, grouped by the two-digit group number and then by monster
    /// ID. For example, three birth points in group 5 that spawn monster 7 give re[5][7] = 3.
    /// </summary>
    public static Dictionary<int, Dictionary<int,int>> GetReloadObject(int spaceId)
    {
        Dictionary<int, Dictionary<int, int>> re = new Dictionary<int, Dictionary<int, int>>();
        List<TriggerObjectStruct> trg = GetTriggerObjectListByMap(spaceId);
        if (trg == null)
        {
            return re;
        }
        if (trg.Count == 0)
        {
            return re;
        }
        foreach (TriggerObjectStruct I in trg)
        {
            if (I == null) continue;
            // Only TRIGGER_BIRTH records are counted; random birth points are counted separately
            // in GetReloadRandomMonster.
            if (I.Type != (int)TRIGGERTYPE.TRIGGER_BIRTH) continue;
            int gId = GetTriggerGroupID(I.ID);
            if (gId < 0) continue;
            if (!re.ContainsKey(gId))
            {
                re.Add(gId, new Dictionary<int, int>());
            }
            Dictionary<int, int> tmpAdd = re[gId];
            // The inner dictionary keeps one count per monster ID, so every repeat of the same
            // monster increases its count by one.
            if (tmpAdd.ContainsKey(I.MonsterID))
            {
                tmpAdd[I.MonsterID]++;
            }
            else
            {
                tmpAdd.Add(I.MonsterID, 1);
            }
        }
        return re;
    }
    /// <summary>
    /// Gives all random-birth triggers that share a full group ID the same monster group, chosen
    /// once per group on each call.
    /// </summary>
    public static void RefreshLevelRandomMonster(int spaceId)
    {
        List<TriggerObjectStruct> trg = GetTriggerObjectListByMap(spaceId);
        if (trg == null)
        {
            return;
        }
        if (trg.Count == 0)
        {
            return;
        }
        // Groups by full group ID, which includes the map digits; the monster binding lookup below
        // uses the same key.
        Dictionary<int, List<TriggerObjectStruct>> RandomStruts = new Dictionary<int, List<TriggerObjectStruct>>();
        foreach (TriggerObjectStruct I in trg)
        {
            if (I == null) continue;
            if (I.Type != (int)TRIGGERTYPE.TRIGGER_RANDOMBIRTH) continue;
            int gId = GetTriggerGroupFullID(I.ID);
            if (gId < 0) continue;
            if (!RandomStruts.ContainsKey(gId))
            {
                RandomStruts.Add(gId, new List<TriggerObjectStruct>());
            }
            RandomStruts[gId].Add(I);
        }
        foreach (KeyValuePair<int, List<TriggerObjectStruct>> kv in RandomStruts)
        {
            List<TriggerObjectStruct> frush = kv.Value;
            if (frush == null) continue;
            if (frush.Count == 0) continue;
            // A group with no binding in mGroupTriggerBindRandomMonsterGroupDict keeps whatever
            // monsters its triggers already have.
            if (!mGroupTriggerBindRandomMonsterGroupDict.ContainsKey(kv.Key)) continue;
            List<MonsterGroup> m_Group = mGroupTriggerBindRandomMonsterGroupDict[kv.Key];
            if (m_Group == null) continue;
            if (m_Group.Count == 0) continue;
            // With a single candidate, the draw is skipped and that group is applied directly.
            if (m_Group.Count == 1)
            {
                for (int i = 0; i < frush.Count; i++)
                {
                    frush[i].RefreshMonster(m_Group[0]);
                }
                continue;
            }
            //根据权重随机
            int TotalWeight = 0;
            // Init stores only positive weights, so the total is above zero whenever two or more
            // groups are bound.
            for (int i = 0; i < m_Group.Count; i++)
            {
                TotalWeight += m_Group[i].GroupWeight;
            }
            // The int overload of Range excludes the upper bound, so RandomNum lies between 0 and
            // TotalWeight - 1.
            int RandomNum = UnityEngine.Random.Range(0, TotalWeight);
            MonsterGroup selectGroup = null;
            for (int i = 0; i < m_Group.Count; i++)
            {
                // Weights are subtracted in list order until the remainder drops below zero. For
                // example, with weights 3, 5 and 2 and a draw of 7: 7 - 3 = 4, then 4 - 5 = -1, so
                // the second group is chosen.
                RandomNum -= m_Group[i].GroupWeight;
                if (RandomNum < 0)
                {
                    selectGroup = m_Group[i];
                    break;
                }
            }
            // Every trigger in the group gets the same selected monster group.
            if (selectGroup != null)
            {
                for (int i = 0; i < frush.Count; i++)
                {
                    frush[i].RefreshMonster(selectGroup);
                }
            }

        }
    }
    /// <summary>
    /// Works like GetReloadObject, but counts random-birth triggers; the counts reflect MonsterID
    /// as it stands after any earlier RefreshLevelRandomMonster call.
    /// </summary>
    public static Dictionary<int, Dictionary<int, int>> GetReloadRandomMonster(int spaceId)
    {
        Dictionary<int, Dictionary<int, int>> re = new Dictionary<int, Dictionary<int, int>>();
        List<TriggerObjectStruct> trg = GetTriggerObjectListByMap(spaceId);
        if (trg == null)
        {
            return re;
        }
        if (trg.Count == 0)
        {
            return re;
        }
        foreach (TriggerObjectStruct I in trg)
        {
            if (I == null) continue;
            if (I.Type != (int)TRIGGERTYPE.TRIGGER_RANDOMBIRTH) continue;
            // The key is the two-digit group number, unlike the full group ID that the refresh
            // method uses.
            int gId = GetTriggerGroupID(I.ID);
            if (gId < 0) continue;
            if (!re.ContainsKey(gId))
            {
                re.Add(gId, new Dictionary<int, int>());
            }
            Dictionary<int, int> tmpAdd = re[gId];
            if (tmpAdd.ContainsKey(I.MonsterID))
            {
                tmpAdd[I.MonsterID]++;
            }
            else
            {
                tmpAdd.Add(I.MonsterID, 1);
            }
        }
        return re;
    }
    /// <summary>
    /// Returns the live list built by Init for that map, or null when the map has no triggers.
    /// </summary>
    public static List<TriggerObjectStruct> GetTriggerObjectListByMap(int spaceID)
    {
        if (mMapTriggerObjectDict.ContainsKey(spaceID))
        {
            return mMapTriggerObjectDict[spaceID];
        }
        return null;
    }
    public static List<TriggerObjectStruct> GetTriggerObjectListByFullGroupID(int _fullGroupID)
    {
        // Going through Instance builds the singleton, with its root object and helper, if it does
        // not exist yet.
        return Instance.GetTriggersByGroup(_fullGroupID);
    }
	
	#region 自定义事件
    public static void CharacterInvalidEvent(ulong _id)
    {
        //发送CHARACTER无效的通知
        if (_id >= (ulong)int.MaxValue)
        {
            // IDs at or above int.MaxValue do not fit the int parameter, so they are sent as a
            // string through the character manager; smaller IDs are cast to int.
            string t_IDStr = cCharacterManager.GetCharacterStringIDFromUlongID(_id);
            SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterInvalidIDStr_string, t_IDStr);
        }
        else
        {
            SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterInvalidID_int, (int)_id);
        }
        SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_CharacterIsInvalid);
    }

    /// <summary>
    /// The parameters are written first and the event is sent last, so FSM states reading them
    /// during the event see values for this character.
    /// </summary>
    public static void CharacterStartDeadEvent(ulong _id, int _deadEntityTemplate, CharacterConfigDefine.MonsterType _deadEntityMonsterType)
    {
		if (_id >= (ulong)int.MaxValue)
        {
            string t_IDStr = cCharacterManager.GetCharacterStringIDFromUlongID(_id);
            // Both the int and the string parameter are written on each call: the field that is
            // not in use gets 0 or the error string, so an earlier death's value does not remain.
            SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterStartDeadEventID_int, 0);
            SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterStartDeadEventIDStr_string, t_IDStr);
        }
        else
        {
            SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterStartDeadEventID_int, (int)_id);
            SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterStartDeadEventIDStr_string, cCharacterManager.ErrorUniqueCharacterIDStr);
        }
        //发送CHARACTER出现死亡的通知
        SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterStartDeadEventTemplate_int, _deadEntityTemplate);
        SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterStartDeadEventCharacterType_int, (int)_deadEntityMonsterType);
        // Template and monster type are set on both ID paths before the event is sent.
        SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_CharacterStartDeadEvent);
    }

    /// <summary>
    /// Only the int or the string ID parameter is written, not both, so FSMs read whichever one
    /// matches the ID size.
    /// </summary>
    public static void CharacterDeadEvent(ulong _id)
    {
        if (_id >= (ulong)int.MaxValue)
        {
            string t_IDStr = cCharacterManager.GetCharacterStringIDFromUlongID(_id);
            SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterDeadIDStr_string, t_IDStr);
        }
        else
        {
            SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterDeadID_int, (int)_id);
        }
        //发送CHARACTER死亡的通知
        SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_CharacterDead);
    }

    /// <summary>
    /// FSMs tell custom events apart by the integer parameter written just before the event.
    /// </summary>
    public static void SendCustomLevelEvent(int _eventPar)
    {
        SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CustomEventParameter_int, _eventPar);
        SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_CustomLevelEvent);
    }

    public static void TriggerNextGroupInvalidEvent()
    {
    }

    /// <summary>
    /// Passes the trigger ID to the FSMs, then signals that every character tied to that trigger
    /// has become invalid.
    /// </summary>
    public static void TriggerGroupInvalidEvent(int _triggerID)
    {
        SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterIsAllInvalidTriggerID_int, _triggerID);
        SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TriggerCharacterIsAllInvalid);
	}

    /// <summary>
    /// Sends the start event only; the condition tracking is started separately by
    /// StartLevelCondition.
    /// </summary>
    public static void LevelStartExecEvent()
    {
        //发送开始执行的通知
        SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_LevelStart);
    }
	
	public static void MovieSkipEvent()
	{
		//发送屏蔽演出的通知
		SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_ManualSkipMovie);
		// The level FSMs are told about the skip before the movie controller handles it.
		MovieControllerModule.MovieSkipEvent();
	}

    public static void MovieDialogsFinishedEvent()
    {
        SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_MovieDialogIsFinished);
        // The level FSMs are notified before the movie controller, in the same order as
        // MovieSkipEvent.
        MovieControllerModule.MovieDialogsFinishedEvent();
    }
    
	/// <summary>
	/// Unlike the skip and dialog methods, this one does not also call the movie controller.
	/// </summary>
	public static void MoiveIsFinished()
	{
		//发送演出结束的通知
		SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_MovieIsFinished);
	}
	
	public static void PreBattleFinish()
	{
	}
	#endregion;

	#region BindObject相关

	//LEVEL绑定的游戏对象数据推送地
	private static Dictionary<UnityEngine.GameObject, UnityEngine.GameObject> mLevelBindDummyGameObjectDict = new Dictionary<UnityEngine.GameObject, UnityEngine.GameObject>();
	
	//强制销毁所有Dummy对象
	public static void DestoryAllDummyObject()
	{
		// Each object still tracked at unload is logged as a warning and returned to the pool; the
		// dictionary is then emptied.
		if(mLevelBindDummyGameObjectDict.Count > 0)
		{
			foreach(var t_ele in mLevelBindDummyGameObjectDict)
			{
				// A Unity object that was destroyed elsewhere compares equal to null, so it is
				// skipped without a warning or a discard.
				if(t_ele.Key != null)
				{
					HayUtil.Debug.LogWarning("[LEVEL没有正确销毁][GAMEOBJECT: "+ t_ele.Key.name  +" ]");
					DummyGameObjectPoolManager.Instance.Discard(t_ele.Key);
				}
			}
			
			mLevelBindDummyGameObjectDict.Clear();
		}
	}
	
	//延迟销毁Dummy对象
	public static void DelayDestroySceneDummyObjectHandler(float time, BaseEventObject _discardEvent)
	{
		// Timer callback used by the two delayed-destroy methods; it expects a
		// DummyDiscardEventObject and ignores any other payload.
		if(_discardEvent == null)
		{
			return;
		}
			
		DummyDiscardEventObject t_DiscardEvent = _discardEvent as DummyDiscardEventObject;
		if(t_DiscardEvent == null)
		{		
			return;
		}

		if(t_DiscardEvent.DiscardObject != null)
		{
			DummyGameObjectPoolManager.Instance.Discard(t_DiscardEvent.DiscardObject);
			// The reference is cleared after the discard, so a second run with the same event
			// object does nothing.
			t_DiscardEvent.DiscardObject = null;
		}
	}
	
	//LEVEL接口: 创建场景内需要的特效对象
    public static UnityEngine.GameObject CreateSceneEffectObject(string _effectObjectPrefabName)
    {
		// Returns null for an empty name or when the pool has no such object; otherwise the
		// returned object is tracked until it is destroyed or the level is unloaded.
		if(string.IsNullOrEmpty(_effectObjectPrefabName))
		{
			return null;
		}
		
		// The name is adapted before the pool lookup, so the pool key is the adapted name, not the
		// name the caller passed in.
		_effectObjectPrefabName = DynamicEffectManager.EffectAdaptiveMainName(_effectObjectPrefabName, ResType.T_SkillEffect);
	
		//从LEVEL特效创建池中拿特效对象
		UnityEngine.GameObject t_effectObject = DummyGameObjectPoolManager.Instance.GetObject(_effectObjectPrefabName, ResType.T_SkillEffect);
		
		if(t_effectObject == null)
		{
			return null;
		}
		
		// An object that is already tracked is returned as it is, without setting the dummy layer
		// again.
		if(mLevelBindDummyGameObjectDict.ContainsKey(t_effectObject))
		{
			return t_effectObject;
		}
		else
		{
			mLevelBindDummyGameObjectDict.Add(t_effectObject, t_effectObject);
		}

		// The layer is set only for newly tracked objects.
		MovieControllerModule.SetDummyLayer(t_effectObject);

		return t_effectObject;
    }
	
	//LEVEL接口: 延迟销毁场景内需要的特效对象
	public static bool DestroySceneEffectObject(UnityEngine.GameObject _effectObject, float _delayTime)
	{
		// Returns false for null or untracked objects, so only objects created through this module
		// are returned to the pool here.
		if(_effectObject == null)
		{
			return false;
		}
		
		//当前GameObject没有绑定在LEVEL的索引字典中
		if(!mLevelBindDummyGameObjectDict.ContainsKey(_effectObject))
		{
			return false;
		}
		
        // Tracking ends at once, even with a delay, so a second call on the same object returns
        // false, and an unload before the timer fires does not discard the object twice.
        mLevelBindDummyGameObjectDict.Remove(_effectObject);
        // A delay of zero or less discards the object at once; a positive delay goes through
        // DelayDestroySceneDummyObjectHandler.
        if (_delayTime > 0)
        {
            TimeDispatcher.Timer(DelayDestroySceneDummyObjectHandler,
                new DummyDiscardEventObject() { DiscardObject = _effectObject },
                _delayTime, false);
        }
        else
        {
            DummyGameObjectPoolManager.Instance.Discard(_effectObject);
        }
		return true;
	}
	
	//LEVEL接口: 创建场景内需要的自定义演出人物
	public static UnityEngine.GameObject CreateSceneDummyCharacterSpecialMovieModel(string _characterName)
	{
		// Always loads from the movie-model resources; CreateSceneDummyCharacter lets the caller
		// choose.
		if(string.IsNullOrEmpty(_characterName))
		{
			return null;
		}
		
		_characterName = HitedColorEffectManager.EntityModelAdaptiveMainName(_characterName, ResType.T_MovieModel);
		
		//从LEVEL Dummy人物创建池中拿人物对象
		UnityEngine.GameObject t_movieCharacterObject = DummyGameObjectPoolManager.Instance.GetObject(_characterName, ResType.T_MovieModel);
		
		if(t_movieCharacterObject == null)
		{
			return null;
		}
		
		// When the object is already tracked, the animator speed and layer are left as they are.
		if(mLevelBindDummyGameObjectDict.ContainsKey(t_movieCharacterObject))
		{
			return t_movieCharacterObject;
		}
		
		if(t_movieCharacterObject != null)
        {
            // Animator speed is reset to 1 on every new pickup from the pool.
            UnityEngine.Animator t_animator = t_movieCharacterObject.GetComponent<UnityEngine.Animator>();
            if (t_animator != null)
            {
                t_animator.speed = 1.0f;
            }
        }
		
		MovieControllerModule.SetDummyLayer(t_movieCharacterObject);
		mLevelBindDummyGameObjectDict.Add(t_movieCharacterObject, t_movieCharacterObject);

		return t_movieCharacterObject;
	}

	public static UnityEngine.GameObject CreateSceneDummyCharacter(string _characterName, bool _useMovieModel)
	{
		// With _useMovieModel false, the NPC resource type is used and the object's animation
		// event receiver is disabled.
		if(string.IsNullOrEmpty(_characterName))
		{
			return null;
		}
		ResType resType = _useMovieModel ? ResType.T_MovieModel : ResType.T_NPC;
		_characterName = HitedColorEffectManager.EntityModelAdaptiveMainName(_characterName, resType);
		
		//从LEVEL Dummy人物创建池中拿人物对象
		UnityEngine.GameObject t_movieCharacterObject = DummyGameObjectPoolManager.Instance.GetObject(_characterName, resType);
		
		if(t_movieCharacterObject == null)
		{
			return null;
		}
		
		if(mLevelBindDummyGameObjectDict.ContainsKey(t_movieCharacterObject))
		{
			return t_movieCharacterObject;
		}
		
		if(t_movieCharacterObject != null)
        {
			// Only NPC models have their animation event receiver turned off; movie models keep
			// theirs.
			if(_useMovieModel == false)
			{
				AnimationEventReciverInterface t_animationEventReciver = t_movieCharacterObject.GetComponent<AnimationEventReciverInterface>();
				if(t_animationEventReciver != null)
				{
					t_animationEventReciver.enabled = false;
				}
			}

            UnityEngine.Animator t_animator = t_movieCharacterObject.GetComponent<UnityEngine.Animator>();
            if (t_animator != null)
            {
                t_animator.speed = 1.0f;
            }
        }
		
		MovieControllerModule.SetDummyLayer(t_movieCharacterObject);
		mLevelBindDummyGameObjectDict.Add(t_movieCharacterObject, t_movieCharacterObject);

		return t_movieCharacterObject;
	}

	//LEVEL接口: 延迟销毁场景内需要的自定义演出人物对象
	public static bool DestroySceneDummyCharacter(UnityEngine.GameObject _effectObject, float _delayTime)
	{
		// Behaves like DestroySceneEffectObject, and uses the same tracking dictionary and the
		// same delay rule.
		if(_effectObject == null)
		{
			return false;
		}
		
		//当前GameObject没有绑定在LEVEL的索引字典中
		if(!mLevelBindDummyGameObjectDict.ContainsKey(_effectObject))
		{
			return false;
		}
			
        // The object is untracked before the optional delay, the same as for effects.
        mLevelBindDummyGameObjectDict.Remove(_effectObject);
        if (_delayTime > 0)
        {
            TimeDispatcher.Timer(DelayDestroySceneDummyObjectHandler,
                new DummyDiscardEventObject() { DiscardObject = _effectObject },
                _delayTime, false);
        }
        else 
        {
            DummyGameObjectPoolManager.Instance.Discard(_effectObject);
        }
		
		return true;
	}
	#endregion;

	#region LEVEL资源预加载相关
	//关卡资源描述字段//
	public static LevelResDepDesc[] ResDependDesc = null;
	/// <summary>
	/// Built on demand from ResDependDesc and cleared by ReInit; until then, later changes to
	/// ResDependDesc do not show up here.
	/// </summary>
	private static Dictionary<int, LevelResDepDesc> LevelResDependDescDict = null;
	
	//LEVEL给定对应的资源描述
	public static LevelResDepDesc GetLevelResDependDesc(int _spaceID)
	{
		// The lookup is built on the first call only; when ResDependDesc is null or empty, it
		// stays empty and every lookup returns null.
		if(LevelResDependDescDict == null)
		{
			LevelResDependDescDict = new Dictionary<int, LevelResDepDesc>();
			if(ResDependDesc != null && ResDependDesc.Length > 0)
			{
				for(int i = 0; i < ResDependDesc.Length; ++i)
				{
					// On a repeated SpaceID, the first entry is kept and an error is logged for
					// the rest.
					if(LevelResDependDescDict.ContainsKey(ResDependDesc[i].SpaceID))
					{
						HayUtil.Debug.LogError("[严重错误,发现<LEVEL预加载配置表>存在重复SpaceID][SpaceID : "+ ResDependDesc[i].SpaceID.ToString() +" ]");
						continue;
					}
					else
					{
						LevelResDependDescDict.Add(ResDependDesc[i].SpaceID , ResDependDesc[i]);
					}
				}
			}
		}

		if(LevelResDependDescDict.ContainsKey(_spaceID))
		{
			return LevelResDependDescDict[_spaceID];
		}
		
		return null;
	}
	#endregion;
	
	/// <summary>
	/// True only for the exact root object of the loaded controller; child objects and null give
	/// false.
	/// </summary>
	public static bool IsLevelController(UnityEngine.GameObject _fsmHost)
	{
		if(_fsmHost == null)
		{
			return false;
		}
		
		return _fsmHost == mLevelController;
	}

	public static void LevelDebugInfo()
	{
		string t_Info = "- NO LEVEL INFO -";
		
		// Prints the controller name, the last PlayMaker error and, for each FSM, its enabled
		// flag, FSM name and active state. With no FSMs, it prints only the placeholder text.
		if(mActivedFsmControllers != null)
		{
			// This branch runs only when FSMs were found, and LoadLevelController sets them only
			// after mLevelController was loaded. Unloading clears both.
			t_Info = "**[LEVEL]["+ mLevelController.name +"]**["+ HutongGames.PlayMaker.Fsm.LastError +"]";
		
			if(mActivedFsmControllers.Length > 0)
			{
				for(int i = 0; i < mActivedFsmControllers.Length; ++i)
				{
					PlayMakerFSM t_fsm = mActivedFsmControllers[i];
					t_Info += "-[ " + t_fsm.enabled.ToString() + " | " + t_fsm.FsmName + " | " + t_fsm.ActiveStateName + " ]";
				}
			}
		}

        UnityEngine.Debug.LogWarning(t_Info);
	}
}
