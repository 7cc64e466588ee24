/*
 * Runs one pooled skill instance from setup to stop and gives its Lua script a handle for spawning
 * and steering attack objects. InitObject fills the context from config or from a clone, fetches
 * the pooled primary controller and snapshots its state. LoadSkillControllerContextToCharacter
 * binds an attacker and clears per-cast state. Start restores the snapshot, pushes attacker and
 * target values into the FSM and arms the lifetime timer. Fired, which reads the control flag
 * Start stored, begins tracing, the chant and leading timers and the network send. The three int,
 * string and Vector3 sync lists are filled by the master, sent in Fired and copied in by a remote
 * slave during Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using HayUtil;
using XLua;

public partial class SkillControllerContext : iManagedObjectInterface
{
    //-
    #region Public Func (Lua)

    public GameObject CreateDynamicAttackObject(string AttackObjectPrefabName, bool _actived)
    {
        // Every Lua helper in this region returns early once the skill is no longer running, so a
        // script that calls after stop gets null or nothing and no new objects are created.
        if (!mSkillIsRunning)
            return null;
        // The controller comes from the dynamic attack object pool keyed by prefab name; a null
        // result means no instance could be supplied.
        DynamicAttackObjectController _noneEffectObjectRef = DynamicSkillAttackObjectManager.Instance.GetObject(AttackObjectPrefabName);
        if (_noneEffectObjectRef == null)
            return null;
        // Stamping the context unique ID and attacker ID links later hits from this object back to
        // this skill and its owner.
        _noneEffectObjectRef.BundingGlobalSkillControllerContextUniqueID = mUniqueSkillControllerContextID;
        _noneEffectObjectRef.OwnerID = mAttackerID;
        // Tag and layer are chosen from MasterCamp, so the object's camp follows the skill's camp.
        iCharacterControllerBaseInterface._SetCharacterAttackObjectTagAndLayer(MasterCamp, _noneEffectObjectRef);
        // The object is recorded by UniqueID in the owned set; SetDynamicAttackObjectMaxAliveTime
        // with keepAlive and DeleteDynamicAttackObject both remove it again.
        mOwnedDynamicAttackEffectObjects.Add(_noneEffectObjectRef.UniqueID);
        // The object is switched on only when the caller asks and it is still inactive; otherwise
        // the script can activate the returned GameObject later.
        if (_actived && !_noneEffectObjectRef.gameObject.activeSelf)
            _noneEffectObjectRef.gameObject.SetActive(true);
        return _noneEffectObjectRef.gameObject;
    }

    //示例 : csContext.SetDynamicAttackObjectHitSpecialCharacter(AttackObjectRef, "HERO_1");

    public void SetDynamicAttackObjectHitSpecialCharacter(GameObject _object, string _targetIDStr)
    {
        if (!mSkillIsRunning)
            return;
        if (_object == null)
            return;
        DynamicAttackObjectController _noneEffectObjectRef = _object.GetComponent<DynamicAttackObjectController>();
        if (_noneEffectObjectRef == null)
            return;
        // The string ID is resolved to the numeric character ID; 0 means it did not resolve, and
        // then no special target is set.
        ulong _uTargetID = cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr);
        if (_uTargetID == 0)
            return;
        _noneEffectObjectRef.SetHitSpecialID(_uTargetID);
    }

    //示例 : csContext.SwitchOffAttackObject(AttackObjectRef);

    public void SwitchOffAttackObject(GameObject _object)
    {
        if (!mSkillIsRunning)
            return;
        if (_object == null)
            return;
        DynamicAttackObjectController _noneEffectObjectRef = _object.GetComponent<DynamicAttackObjectController>();
        if (_noneEffectObjectRef == null)
            return;
        // Only the controller's own switch is toggled; the object stays in the owned set and keeps
        // its binding to this context.
        _noneEffectObjectRef.SwitchOff();
    }

    //示例 : csContext.SwitchOnAttackObject(AttackObjectRef);

    public void SwitchOnAttackObject(GameObject _object)
    {
        if (!mSkillIsRunning)
            return;
        if (_object == null)
            return;
        DynamicAttackObjectController _noneEffectObjectRef = _object.GetComponent<DynamicAttackObjectController>();
        if (_noneEffectObjectRef == null)
            return;
        _noneEffectObjectRef.SwitchOn();
    }

    //示例 : csContext.SetDynamicAttackObjectMaxAliveTime(AttackObjectRef, 3.0f, false);

    public void SetDynamicAttackObjectMaxAliveTime(GameObject _object, float MaxAliveTime, bool keepAlive)
    {
        if (!mSkillIsRunning)
            return;
        if (_object == null)
            return;
        DynamicAttackObjectController _noneEffectObjectRef = _object.GetComponent<DynamicAttackObjectController>();
        if (_noneEffectObjectRef == null)
            return;
        var _timerID = _noneEffectObjectRef.SetMaxAliveTime(MaxAliveTime);
        // With keepAlive the object leaves the owned set, so this context no longer tracks it and
        // its life is left to the max alive time just set.
        if (keepAlive)
            mOwnedDynamicAttackEffectObjects.Remove(_noneEffectObjectRef.UniqueID);
    }

    //示例 : csContext.SetDynamicAttackObjectAutoDestoryWithHited(AttackObjectRef，0.3f);

    public void SetDynamicAttackObjectAutoDestoryWithHited(GameObject _object, float AutoDestoryDelayTime)
    {
        if (!mSkillIsRunning)
            return;
        if (_object == null)
            return;
        DynamicAttackObjectController _noneEffectObjectRef = _object.GetComponent<DynamicAttackObjectController>();
        if (_noneEffectObjectRef == null)
            return;
        // The delay is passed straight to the controller; this context does no timing of its own
        // for it.
        _noneEffectObjectRef.SetAutoDestoryWithHited(AutoDestoryDelayTime);
    }

    //示例 : csContext.DeleteDynamicAttackObject(AttackObjectRef,0.3);

    public void DeleteDynamicAttackObject(GameObject _object, float DelayTime = 0.0f)
    {
        if (!mSkillIsRunning)
            return;
        if (_object == null)
            return;
        // Dead tag and layer are applied to any non-null GameObject, even one that has no
        // DynamicAttackObjectController.
        UnityLayerAndTags.SetToDead(_object);
        DynamicAttackObjectController _noneEffectObjectRef = _object.GetComponent<DynamicAttackObjectController>();
        if (_noneEffectObjectRef != null)
        {
            // The ID is removed from the owned set before the object is discarded, so this context
            // will not handle it again.
            mOwnedDynamicAttackEffectObjects.Remove(_noneEffectObjectRef.UniqueID);
            // An already discarded controller is skipped, so deleting the same object twice does
            // not discard it twice.
            if (!_noneEffectObjectRef.Discarded)
            {
                // A positive delay, such as 0.3, schedules a delayed destroy; 0 or any negative
                // value discards at once.
                if (DelayTime > 0.0f)
                    _noneEffectObjectRef.SetDestoryTimeDelay(DelayTime);
                else
                    _noneEffectObjectRef.Discard();
            }
        }
    }

    /// <summary>
    /// Each context gets its own Lua environment; binding "csContext" to this object is what lets
    /// scripts call the helpers above, and the shared metatable is attached afterwards.
    /// </summary>
    public void InitLuaContext()
    {
        luaContext = ViLua.GetNewEnv();
        luaContext.Set("csContext", this);
        luaContext.SetMetaTable(ViLua.LuaSkillActionMetatable);
    }

    #endregion
    //-
    #region Class Init & UnInit

    private void DisposeLuaContext()
    {
        // Disposing and then nulling the field makes a second call do nothing.
        if (luaContext != null)        
            luaContext.Dispose();
        luaContext = null;
    }

    /// <summary>
    /// Sets up a pooled context either from the config table (cloneRef null) or by copying the
    /// template fields of an existing context.
    /// </summary>
    public override void InitObject(string skillID,iManagedObjectInterface cloneRef)
    {
        // The Lua environment is created first, so it exists even when a later step returns early.
        InitLuaContext();
        if (cloneRef == null)
        {
            // A missing config ends init here, before the primary controller is fetched,
            // base.InitObject runs or the context is registered.
            mSkillControllerContextConfigDataRef = SkillControllerContextManager.GetSkillControllerContextConfigData(skillID);
            if (mSkillControllerContextConfigDataRef == null)
                return;

            mSkillTemplateIDString = skillID;
            mSkillTemplateID = mSkillControllerContextConfigDataRef.SkillTemplateID;
            mSkillPrimaryControllerPrefabName = mSkillControllerContextConfigDataRef.SkillPrimaryControllerName;
        }
        else
        {
            // The clone path copies the template IDs, prefab name and config reference from the
            // source context instead of doing a config lookup.
            SkillControllerContext cloneContextObject = cloneRef as SkillControllerContext;
            mSkillTemplateID = cloneContextObject.mSkillTemplateID;
            mSkillTemplateIDString = cloneContextObject.mSkillTemplateIDString;
            mSkillControllerContextConfigDataRef = cloneContextObject.mSkillControllerContextConfigDataRef;
            mSkillPrimaryControllerPrefabName = cloneContextObject.mSkillPrimaryControllerPrefabName;
        }
        // Without a primary controller prefab name, setup stops and the context is never
        // registered.
        if(string.IsNullOrEmpty(mSkillPrimaryControllerPrefabName))
            return;
        // The primary controller GameObject is taken from the shared object pool using the prefab
        // name and resource type.
        SkillPrimaryController = GameObjectPoolManager.Instance.GetObject(mSkillPrimaryControllerPrefabName, SkillPrimaryControllerResType);
        if (SkillPrimaryController == null)
        {
            HayUtil.Debug.LogError("<<|Skill 出现错误|>> --  < SKILL 主控创建失败 ><SKILL主控名 : " + mSkillPrimaryControllerPrefabName.ToString() + "><SKILL模板号 ：" + skillID.ToString() + "><时间点 : " + Time.realtimeSinceStartup.ToString() + ">"); ;
            return;
        }
        // The primary controller is made to carry a BindContextActionInterfaceAgent, adding one
        // when the prefab lacks it.
        BindContextActionInterfaceAgent bindAgent = SkillPrimaryController.GetComponent<BindContextActionInterfaceAgent>();
        if (bindAgent == null)
            SkillPrimaryController.AddComponent<BindContextActionInterfaceAgent>();
        // Parenting under the manager helper's transform keeps every primary controller under one
        // scene object.
        SkillPrimaryController.transform.parent = SkillControllerContextManager.mSkillControllerContextManagerHelperRef.transform;
        // FSM lookup, inner links and user data run before the backup, so the snapshot records the
        // fully prepared state that Start later restores.
        GetSkillControllerFsm();
        InitComponentInnerLink();
        InitUserDefineData();
        BackupSkillPrimaryControllerInitData();
        // Base init and the look-back dictionary entry are reached only when every earlier step
        // succeeded.
        base.InitObject(skillID, cloneRef);
        SkillControllerContextManager.AddInLookBackDict(this);
    }

    /// <summary>
    /// Binds a pooled context to a new attacker and resets all per-cast flags, targets, hit records
    /// and sync data, so nothing carries over from the previous use; a null character leaves the
    /// context unchanged.
    /// </summary>
    public void LoadSkillControllerContextToCharacter(iCharacterControllerBaseInterface _character)
    {
        if (_character == null)
            return;
        
        mAttackerRef = _character;
        mAttackerID = _character.ID;
        SkillIsManualMode = false;        
        // The attacker's modules are cached here; the stop paths use the cached exec module to
        // detach this context.
        mSkillExecModuleAgentRef = _character.SkillExecModule;
        mCharacterCommandInterfaceAgentRef = _character.CommandInterfaceAgent;
        mCharacterHitedReceiverAgentRef = _character.HitedReceiverAgent;
        mEvniDataSupportSyncModuleAgentRef = _character.EvniDataSupportSyncModule;
        mSkillDisplayUTimeProgress = false;
        mDisableSyncBossCameraPositionActionFlag = false;
        mIsAISkillCommand = false;
        mNeedResetDefaultMainCameraCulling = false;
        mPauseCharacter = false;
        mIsEnableWeaponAttackObject = false;
        SkillIsEnableFreeMode = false;
        IsAutoPlayGhostEffect = false;
        mIsActivedWeaponFlag = false;
        mCheckPointIndex = 0;
        mSkillEnableDisTranAvatarMask = false;
        SkillMuteBGMusicFlag = false;
        mSkillTargetCharacterID = 0;
        mSkillTargetCharacterIDStr = string.Empty;
        // The parent skill ID is reset to int.MinValue, not to 0.
        mParentSkillUniqueID = int.MinValue;
        mIsSwicthOffWeapon = false;
        CameraActionIsPlay = false;
        mMasterBindCameraMoiveIsPlay = false;
        mManualLockedTargetID = 0;

        // Collections are cleared only when they hold entries; the stick-effects list is also
        // checked for null first.
        if (HitedTargetDict.Count > 0)
            HitedTargetDict.Clear();

        if (SkillActivedCharacterStickEffects!=null && SkillActivedCharacterStickEffects.Count>0)
            SkillActivedCharacterStickEffects.Clear();

        ResetGlobalShareData();
        mSkillIsFirstPlayActionFlag = true;
        mIsHasAttackerControl = false;
        DisableManualCommandFlag = false;
        mDisableManualCommandFlag = false;
        ReleaseActtackerInManualStop = false;
        mDisableAvailableToEnemyCamp = false;
        mDisableAvailableToOwnerCamp = false;
        IsFirstValidHit = false;        
        // The attack speed factor is fixed at load time and later divides every duration; for
        // example, an alive time of 2.0 with factor 2.0 gives a 1.0 second timer.
        ATKSpeedScaleFactor = _character.ATKSpeedScaleFactor;

        mWeaponTrailIsStart = false;
        // Key 0 is the value RemoteSlaveQuerySkillSyncData treats as "no sync data", and clearing
        // the lists makes indexes start again at 0 for this cast.
        SkillSyncDataKey = 0;
        SyncData_IntType.Clear();
        SyncData_StringType.Clear();
        SyncData_Vector3Type.Clear();

        NotifiyIsRegister = false;
        HideCharcter.Clear();
    }


    #endregion
    //-
    #region Skill SyncData -> Local And Remote Net Sync

    /// <summary>
    /// SLAVE QUERY DATA , MASTER SET DATA
    /// </summary>
    public bool AttackerControl 
    {
        get
        {
            // Control is set in Fired and counts only while the skill is running, so this reads
            // false before Fired and after any stop.
            return mIsHasAttackerControl && mSkillIsRunning;
        }
    }

    /// <summary>
    /// Appends the value and returns its index: the first call on an empty list returns 0, the next
    /// returns 1. A slave that copies the lists in the same order reads each value back at the same
    /// index.
    /// </summary>
    public int SetSkillSyncData_Int(int _value)
    {
        SyncData_IntType.Add(_value);
        return SyncData_IntType.Count - 1;
    }

    public int QuerySkillSyncData_Int(int _index)
    {
        // Out-of-range indexes return 0, which looks the same as a stored 0;
        // VerifySkillSyncData_Int tells the two apart.
        if (_index < 0)
            return 0;
        if (_index >= SyncData_IntType.Count)
            return 0;
        return SyncData_IntType[_index];
    }

    public int QuerySkillSyncDataCount_Int()
    {
        return SyncData_IntType.Count;
    }

    /// <summary>
    /// True only for an index that QuerySkillSyncData_Int would read from the list.
    /// </summary>
    public bool VerifySkillSyncData_Int(int _index)
    {
        if (_index < 0 || _index >= SyncData_IntType.Count)
            return false;
        return true;
    }

    public int SetSkillSyncData_String(string _value)
    {
        // Null is stored as an empty string, so string queries never return null.
        if (_value == null)
            _value = string.Empty;
        SyncData_StringType.Add(_value);
        return SyncData_StringType.Count - 1;
    }

    public string QuerySkillSyncData_String(int _index)
    {
        // Out-of-range indexes return an empty string, the same value a null input is stored as.
        if (_index < 0)
            return string.Empty;
        if (_index >= SyncData_StringType.Count)
            return string.Empty;
        return SyncData_StringType[_index];
    }

    public int QuerySkillSyncDataCount_String()
    {
        return SyncData_StringType.Count;
    }

    public bool VerifySkillSyncData_String(int _index)
    {
        if (_index < 0 || _index >= SyncData_StringType.Count)
            return false;
        return true;
    }

    public int SetSkillSyncData_Vector3(Vector3 _value)
    {
        // Same append-and-return-index scheme as the int list, in its own index space.
        SyncData_Vector3Type.Add(_value);
        return SyncData_Vector3Type.Count - 1;
    }

    public Vector3 QuerySkillSyncData_Vector3(int _index)
    {
        // Out-of-range indexes return Vector3.zero, which looks the same as a stored zero vector.
        if (_index < 0)
            return Vector3.zero;
        if (_index >= SyncData_Vector3Type.Count)
            return Vector3.zero;
        return SyncData_Vector3Type[_index];
    }

    public int QuerySkillSyncDataCount_Vector3()
    {
        return SyncData_Vector3Type.Count;
    }

    public bool VerifySkillSyncData_Vector3(int _index)
    {
        if (_index < 0 || _index >= SyncData_Vector3Type.Count)
            return false;
        return true;
    }   

    /// <summary>
    /// Runs only for a non-local-master attacker with a nonzero sync key; it appends the master's
    /// recorded values to the local lists and then returns the sync unit to its manager.
    /// </summary>
    private void RemoteSlaveQuerySkillSyncData()
    {
        if (mAttackerRef == null)
            return;
        if (mAttackerRef.IsLocalMaster)
            return;
        if (SkillSyncDataKey == 0)
            return;
        // A key with no stored unit leaves the local lists untouched.
        SkillSyncDataUnit _sSyncData = SkillSyncDataUnitManager.QuerySkillSyncData(SkillSyncDataKey);
        if (_sSyncData == null)
            return;       

        if (_sSyncData.SyncData_IntType != null && _sSyncData.SyncData_IntType.Count > 0)
        {
            // Elements are appended rather than the list being replaced; after the clear in
            // LoadSkillControllerContextToCharacter the local indexes match the master's.
            List<int> _cacheInt = _sSyncData.SyncData_IntType;            
            for (int i=0;i<_cacheInt.Count;i++)                            
                SyncData_IntType.Add(_cacheInt[i]);            
        }

        if (_sSyncData.SyncData_StringType != null && _sSyncData.SyncData_StringType.Count > 0)
        {
            List<string> _cacheInt = _sSyncData.SyncData_StringType;
            for (int i = 0; i < _cacheInt.Count; i++)
                SyncData_StringType.Add(_cacheInt[i]);
        }

        if (_sSyncData.SyncData_Vector3Type != null && _sSyncData.SyncData_Vector3Type.Count > 0)
        {
            List<Vector3> _cacheInt = _sSyncData.SyncData_Vector3Type;
            for (int i = 0; i < _cacheInt.Count; i++)
                SyncData_Vector3Type.Add(_cacheInt[i]);
        }
        // The unit is discarded only after every element has been copied into this context's own
        // lists.
        SkillSyncDataUnitManager.Discard(_sSyncData);
    }
    #endregion
    //-
    #region SKill Control Func

    public void Start(bool _hasAttackerControl, bool _aiSkillCommand)
    {
        // A context whose primary controller was never obtained cannot start.
        if (SkillPrimaryController == null)
            return;

        // The AI flag and start frame are recorded first, and the snapshot restore returns the
        // reused primary controller to the state saved by InitObject.
        mIsAISkillCommand = _aiSkillCommand;
        SkillStartTimeFrameMark = Time.frameCount;
        ResetBackupDataToSkillPrimaryController();
        SkillControllerContextManager.AddInInstanceDict(this);
        // The control flag is only stored here; Fired copies it into mIsHasAttackerControl.
        _AttackerControl = _hasAttackerControl;

        // These calls read mAttackerRef, so LoadSkillControllerContextToCharacter must have bound
        // an attacker before Start.
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Attacker_Root_GameObject, mAttackerRef.mCharacterRootGameObjectRef);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Attacker_CharacterID_string, cCharacterManager.GetCharacterStringIDFromUlongID(mAttackerID));
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Attacker_Radius_float, mAttackerRef.CharacterRadius);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Skill_UniqueID_int, UniqueID);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Config_Skill_TemplateID_int, mSkillControllerContextConfigDataRef.SkillTemplateID);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_CharacterID_String, mSkillTargetCharacterIDStr);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_Position_Vec3, mSkillTargetPosition);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_GroundPosition_Vec3, mSkillTargetGroundPosition);

        // A remote slave feeds the synced target positions into the sync FSM slots, while the
        // local side fills them with its own target positions, so the FSM reads the same variables
        // either way.
        if (mAttackerRef.IsRemoteSlave)
        {
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_SyncPosition_Vec3, mSyncSkillTargetPosition);
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_SyncGroundPosition_Vec3, mSyncSkillTargetGroundPosition);
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HostIsLocalMaster_bool, false);
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HostIsRemoteSlave_bool, true);

            // The slave pulls the master's sync data before any FSM event is sent, so the first
            // actions can query it.
            this.RemoteSlaveQuerySkillSyncData();
        }
        else
        {
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_SyncPosition_Vec3, mSkillTargetPosition);
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_SyncGroundPosition_Vec3, mSkillTargetGroundPosition);
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HostIsLocalMaster_bool, true);
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HostIsRemoteSlave_bool, false);
        }

        // The lifetime is scaled by attack speed: alive time 3.0 with factor 1.5 gives a 2.0
        // second auto stop, and a result of 0 or less falls back to the default alive time.
        RegisterSkillAutoStopTimeDelay(SkillAliveTime / ATKSpeedScaleFactor);
        
        if (!SkillPrimaryController.activeSelf)        
            SkillPrimaryController.SetActive(true);
        
        // The running flag is set only after the timer and activation; from here the Lua helpers
        // and AttackerControl respond.
        mSkillIsRunning = true;
        // Born skills also put the attacker into born state and trigger the boss-appear UI when
        // the attacker is a boss.
        if (mSkillControllerContextConfigDataRef.IsBornSkill)
        {
            mAttackerRef.BornState = true;
            GameBattleEntity bornEntity = GameEntityManager.Get(mAttackerID);
            if (bornEntity != null)
                bornEntity.StartBornSpell();

            if (UIBattleWndDAL.Instance.IsBoss(mAttackerID))
                UIBattleWndDAL.Instance.StartBossAppear();
        }

        //执行Skill的监听事件        
        if (Config.PublishExecuteEvent)
        {
            // Passive and active skills report execution through different attacker callbacks,
            // both given the template ID and control flag.
            if (IsPassiveSkill)
                mAttackerRef.PassiveSkillIsExecuted(mSkillTemplateID, _AttackerControl);
            else
                mAttackerRef.SkillIsExecuted(mSkillTemplateID, _AttackerControl);
        }

        // Born and sprint skills are left out of the skill exec event.
        if (!IsBornSkill && !IsSprintSkill)        
            mAttackerRef.ExportSkillExecEvent(mSkillTemplateID);

        // A self-controlled local hero using an initiative enemy skill on a real target reports
        // that target to the AI decision manager.
        if(AIDecisionManager.SelfControlAIHeroPriorityAttackMainHeroEnemyTarget && mSkillTargetCharacterID != 0 && IsInitiactiveEnemySkill && 
            mAttackerRef.SelfControlHero && mAttackerRef.BattleCamp == LocalEntityCamp.Camp_LocalHero)
            AIDecisionManager.SelfControlHeroSkillEnemyTarget(mAttackerRef.ID, mSkillTargetCharacterID);
        // The start-ready event is the last step, after every FSM variable and sync list is in
        // place.
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_StartReadyFired);
    }

    public bool SkillTargetValid()
    {
        // Validity is decided by the character manager from the attacker and the current numeric
        // target ID.
        return cCharacterManager.SkillValidCharacter(mAttackerRef, mSkillTargetCharacterID);
    }

    //序列化成NetEngine需要的数据
    public void SetSkillAuxParameters(int[] _parameters)
    {
        // All slots are zeroed first, so a null or empty input leaves every parameter at 0.
        for (int i = 0; i < mSkillAuxParameters.Length; i++)        
            mSkillAuxParameters[i] = 0;
        if (_parameters == null)
            return;
        if (_parameters.Length == 0)
            return;
        // Only the overlap is copied: 3 values into 5 slots set the first 3 and leave 2 at zero,
        // and 7 values into 5 slots keep the first 5.
        int _len = Mathf.Min(_parameters.Length, mSkillAuxParameters.Length);
        for (int i = 0; i < _len; i++)
            mSkillAuxParameters[i] = _parameters[i];

        // A non-empty input array goes back to the int array cache pool, so the caller must not
        // use it after this call.
        CSharpBasicObjectArrayCollectionCachePool<int>.Discard(_parameters);
    }
    public int[] SkillAuxParameters
    {
        get
        {
            // The internal array is returned itself, so changes made by a caller reach this
            // context.
            return mSkillAuxParameters;
        }
    }

    public void SetSkillTarget(string targetCharacterID)
    {
        // The target is reset to 0 and the error ID string first; an empty input or one equal to
        // the error string keeps that reset state.
        mSkillTargetCharacterID = 0;
        mSkillTargetCharacterIDStr = cCharacterManager.ErrorUniqueCharacterIDStr;
        if (string.IsNullOrEmpty(targetCharacterID) || targetCharacterID == mSkillTargetCharacterIDStr)
            return;
        // An ID that does not resolve leaves the numeric target 0 with the error string, and the
        // input string is stored only when it resolves.
        mSkillTargetCharacterID = cCharacterManager.GetCharacterUlongIDFromStringID(targetCharacterID);
        if (mSkillTargetCharacterID != 0)
            mSkillTargetCharacterIDStr = targetCharacterID;
    }

    public void SetSkillTarget(ulong targetCharacterID)
    {
        // The numeric ID is stored without checks, and the string form comes from the character
        // manager.
        mSkillTargetCharacterID = targetCharacterID;
        mSkillTargetCharacterIDStr = cCharacterManager.GetCharacterStringIDFromUlongID(targetCharacterID);
    }

    public void SetSkillTarget(Vector3 TargetPosition)
    {
        mSkillTargetPosition = TargetPosition;
        // The ground position keeps the target's x and z but takes its height from the attacker's
        // last valid standing height.
        mSkillTargetGroundPosition = TargetPosition;
        mSkillTargetGroundPosition.y = mAttackerRef.LastStandValidGroundHeight;
    }

    public void SetSyncSkillTarget(Vector3 _SyncTargetPosition)
    {
        mSyncSkillTargetPosition = _SyncTargetPosition;
        mSyncSkillTargetGroundPosition = _SyncTargetPosition;
        // The nav grid height is used when available; the error value falls back to the attacker's
        // last valid ground height.
        float _groundHeight = NavigationCommon.GetNavGroundHeightWithGrid(_SyncTargetPosition.x, _SyncTargetPosition.z);
        if (_groundHeight == NavigationCommon.ERRORGROUNDHEIGHT)
            mSyncSkillTargetGroundPosition.y = mAttackerRef.LastStandValidGroundHeight;
        else
            mSyncSkillTargetGroundPosition.y = _groundHeight;
    }

    /// <summary>
    /// Moves a started skill into its active phase: it applies control, starts target tracing, arms
    /// the chant or leading timer, applies CD effects, sends the network fire message and raises
    /// the fired events.
    /// </summary>
    public void Fired()
    {
        if (SkillPrimaryController == null)
            return;

        // Only a controlling instance sets the master skill type and registers for animation event
        // notifications.
        mIsHasAttackerControl = _AttackerControl;
        if (mIsHasAttackerControl)
        {            
            mAttackerRef.MasterSkillType = Config.mSkillType;
            HostSkillExecModule.RegisterAnimationEventNotify(this);
        }

        ChantProcessFlag = false;
        LeadingProcessFlag = false;

        // Born, sprint and dead skills never trace; other skills trace only with control and when
        // the target is not the attacker itself.
        if (IsBornSkill || IsSprintSkill || IsDeadSkill)
            TraceSkillTargetProcessFlag = false;
        else
        {
            if (_AttackerControl && mSkillTargetCharacterID != mAttackerID)
            {
                mAttackerRef.StartTraceTarget(mSkillTargetCharacterID);
                TraceSkillTargetProcessFlag = true;
            }
            else
                TraceSkillTargetProcessFlag = false;
        }

        // Chant and leading are chained: with a chant time, leading starts from the chant handler;
        // with none, chant end is reported at once and leading starts now. For example, chant 1.0
        // with factor 2.0 gives a 0.5 second chant.
        if (SkillChantTime > 0.0f)
            RegisterSkillAutoChantTimeDelay(SkillChantTime / ATKSpeedScaleFactor);
        else
        {
            ChantProcessFlag = false;
            mAttackerRef.SkillChantIsEnd(mSkillTemplateID);
            if (SkillLeadingTime > 0.0f)
                RegisterSkillAutoLeadingTimeDelay(SkillLeadingTime / ATKSpeedScaleFactor);
        }

        // A controlling instance claims animation control under this context's unique ID.
        if (mIsHasAttackerControl)
            mAttackerRef.AnimationModuleAgent.SkillRegisterCharacterAnimationControl(mUniqueSkillControllerContextID);

        // The CD effect is applied only when the bound spell data's CDReduce equals 1.
        if (Config.BindSkillSpellData.CDReduce == 1)
            mAttackerRef.ExecSkillCDEffect(this.SkillTemplate, Config.BindSkillSpellData.CDReduceTarget, Config.BindSkillSpellData.CDReduceTime, Config.BindSkillSpellData.CDReducePercent);

        // Skill events are reported to level settlement only for a local master in the local hero
        // camp.
        if (mAttackerRef.IsLocalMaster && mAttackerRef.LocalHeroCamp)
            LevelSettleDataMoudle.ReportLocalMasterBattleHeroEntitySkillEvent(mAttackerRef.ID, SkillType);
        //Local Net Sync        
        if (this.NeedSyncSkill)
        {            
            FireSkillStruct _sFireSkill = new FireSkillStruct();
            _sFireSkill.ID = UniqueID;
            _sFireSkill.SourceID = mAttackerID;
            _sFireSkill.SourcePos.x = mAttackerRef.RootPosition.x;
            // The source height is the attacker's last valid ground height rather than its root y.
            _sFireSkill.SourcePos.y = mAttackerRef.LastStandValidGroundHeight;
            _sFireSkill.SourcePos.z = mAttackerRef.RootPosition.z;
            _sFireSkill.SkillID = SkillTemplate;
            _sFireSkill.TargetID = mSkillTargetCharacterID;
            _sFireSkill.TargetPos.x = mSkillTargetPosition.x;
            _sFireSkill.TargetPos.y = mSkillTargetPosition.y;
            _sFireSkill.TargetPos.z = mSkillTargetPosition.z;
            _sFireSkill.GroundPos.x = mSkillTargetGroundPosition.x;
            _sFireSkill.GroundPos.y = mSkillTargetGroundPosition.y;
            _sFireSkill.GroundPos.z = mSkillTargetGroundPosition.z;
            _sFireSkill.DeltaTime = 0;            
            _sFireSkill.Direction = 0;
            _sFireSkill.IsControlMode = mIsHasAttackerControl ? (sbyte)1 : (sbyte)0;
            // SpellParam is a pooled list sized to the aux array, and each aux parameter is
            // narrowed to sbyte when added below.
            _sFireSkill.SpellParam = CSharpBasicObjectListCollectionCachePool<sbyte>.GetCollection(SkillAuxParameters.Length);
            // The int and string sync lists are assigned by reference, while the Vector3 list is
            // rebuilt as ViVector3 values for the network type.
            _sFireSkill.SyncData_Int = SyncData_IntType;
            _sFireSkill.SyncData_String = SyncData_StringType;
            _sFireSkill.SyncData_Vector3 = new List<ViVector3>();
            if (SyncData_Vector3Type.Count>0)
            {
                for (int i=0;i<SyncData_Vector3Type.Count;i++)
                {
                    Vector3 _VecUnity = SyncData_Vector3Type[i];
                    _sFireSkill.SyncData_Vector3.Add(new ViVector3(_VecUnity.x,_VecUnity.y,_VecUnity.z));
                }
            }
            for (int i = 0; i < SkillAuxParameters.Length; i++)
                _sFireSkill.SpellParam.Add((sbyte)SkillAuxParameters[i]);

            // When the room is not connected, the message is not sent and the local player's room
            // error handler is called instead.
            if (GameApplication.Instance.IsRoomConnect())
                PlayerClientRoomInvoker.FireSkill(Player.LocalPlayer, _sFireSkill);
            else
                Player.LocalPlayer.OnRoomError(10, 0);            

            // The pooled SpellParam list is returned after the send attempt, whichever branch ran.
            if (_sFireSkill.SpellParam != null)
                CSharpBasicObjectListCollectionCachePool<sbyte>.Discard(_sFireSkill.SpellParam);
        }

        // The target position refresh runs before the fired and action-check events, which the FSM
        // receives in that order.
        AutoRefreshSkillTargetPositionAction();
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_Fired);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillEvent_ActionCheck);
    }

    public bool NeedSyncSkill
    {
        get
        {
            // Sync requires both that the attacker syncs its local commands and that this skill is
            // marked for remote sync.
            return mAttackerRef.NeedSyncLocalEntityCommand && IsRemoteSyncSkill;
        }
    }
  
    private void RegisterSkillAutoStopTimeDelay(float _skillLifeTime)
    {
        // A life time of 0 or less uses mDefaultSkillAliveTime, so every started skill gets an
        // auto stop timer.
        _skillLifeTime = _skillLifeTime <= 0.0f ? mDefaultSkillAliveTime : _skillLifeTime;
        _AutoFinishedEvent = TimerEventCreater.Timer<TimerEventObject>();
        // Each timer ID goes into mUsedTimerIDList so DiscardAllTimer can cancel any pending
        // timers when the skill stops.
        mUsedTimerIDList.Add(TimeDispatcher.Timer(new TimeDispatcher.TimerEvent(SkillAutoStopTimerEventHandler), _AutoFinishedEvent, _skillLifeTime, false));
    }

    private void RegisterSkillAutoChantTimeDelay(float _chantTime)
    {
        // A non-positive time registers nothing and leaves ChantProcessFlag unchanged.
        if (_chantTime <= 0.0f)
            return;        
        _SkillChantEvent = TimerEventCreater.Timer<TimerEventObject>();
        ChantProcessFlag = true;
        mUsedTimerIDList.Add(TimeDispatcher.Timer(new TimeDispatcher.TimerEvent(SkillAutoChantTimerEventHandler), _SkillChantEvent, _chantTime, false));
        if (Config.mSendChantEvent)
            mAttackerRef.SkillEvent_ChantStart(mSkillTemplateID);
    }

    private void RegisterSkillAutoLeadingTimeDelay(float _leadingTime)
    {
        // As with chant, a non-positive time registers nothing and leaves LeadingProcessFlag
        // unchanged.
        if (_leadingTime <= 0.0f)
            return;        
        _SkillLeadingEvent = TimerEventCreater.Timer<TimerEventObject>();
        LeadingProcessFlag = true;
        mUsedTimerIDList.Add(TimeDispatcher.Timer(new TimeDispatcher.TimerEvent(SkillAutoLeadingTimerEventHandler), _SkillLeadingEvent, _leadingTime, false));
        if (Config.mSendLeadingEvent)
            mAttackerRef.SkillEvent_LeadingStart(mSkillTemplateID);
    }    

    private void SkillAutoStopTimerEventHandler(float time, TimerEventObject _timerEvent)
    {
        // The fired timer removes its own ID before stopping, so DiscardAllTimer does not try to
        // cancel it.
        mUsedTimerIDList.Remove(_timerEvent.UniqueID);
        SkillStopTimeout();
    }

    private void SkillAutoChantTimerEventHandler(float time, TimerEventObject _timerEvent)
    {
        // At chant end the flag is cleared and target tracing stops before the FSM and attacker
        // are told, and then leading, if any, begins.
        ChantProcessFlag = false;
        mUsedTimerIDList.Remove(_timerEvent.UniqueID);
        StopTraceSkillTarget();
        mAttackerRef.SkillChantIsEnd(mSkillTemplateID);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillChantIsEnd);
        if (Config.mSendChantEvent)
            mAttackerRef.SkillEvent_ChantEnd(mSkillTemplateID);
        if (SkillLeadingTime > 0.0f)
            RegisterSkillAutoLeadingTimeDelay(SkillLeadingTime / ATKSpeedScaleFactor);
    }

    private void SkillAutoLeadingTimerEventHandler(float time, TimerEventObject _timerEvent)
    {
        // Leading end clears its flag and removes its timer ID before raising the FSM event.
        LeadingProcessFlag = false;
        mUsedTimerIDList.Remove(_timerEvent.UniqueID);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillLeadingIsEnd);
        if (Config.mSendLeadingEvent)
            mAttackerRef.SkillEvent_LeadingEnd(mSkillTemplateID);
    }

    /// <summary>
    /// Sends end notifications for a chant or leading phase still in progress when the skill exits,
    /// only when the config enables them, and clears each flag so the end is reported once.
    /// </summary>
    private void ChantLeadingEndEventOnExit()
    {
        if (Config.mSendChantEvent)
        {
            if (ChantProcessFlag)
            {
                mAttackerRef.SkillEvent_ChantEnd(mSkillTemplateID);
                ChantProcessFlag = false;
            }
        }

        if (Config.mSendLeadingEvent)
        {
            if (LeadingProcessFlag)
            {
                mAttackerRef.SkillEvent_LeadingEnd(mSkillTemplateID);
                LeadingProcessFlag = false;
            }
        }
    }

    /// <summary>
    /// The running check makes this and the other stop paths no-ops after the first stop; Finished
    /// is sent while the context still counts as running.
    /// </summary>
    private void SkillStopTimeout()
    {
        if (!mSkillIsRunning)
            return;
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_Finished);
        mSkillIsRunning = false;
        DiscardAllTimer();
        if (mSkillExecModuleAgentRef != null)
            mSkillExecModuleAgentRef.DiscardSkillControllerContextFromSkillInstance(this);
        SkillControllerContextManager.DelFromInstanceDict(this);
        Stop();
    }

    public void SkillRequestStop()
    {
        // Same sequence as SkillStopTimeout, started from outside instead of by the lifetime
        // timer.
        if (!mSkillIsRunning)
            return;        
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_Finished);
        mSkillIsRunning = false;
        DiscardAllTimer();
        if (mSkillExecModuleAgentRef != null)
            mSkillExecModuleAgentRef.DiscardSkillControllerContextFromSkillInstance(this);
        SkillControllerContextManager.DelFromInstanceDict(this);
        Stop();
    }

    public void EnableReleaseActionInManualStop()
    {
        // The release-on-manual-stop flag can be turned on only while the skill runs, but it can
        // be cleared at any time.
        if (!mSkillIsRunning)
            return;
        ReleaseActtackerInManualStop = true;
    }

    public void DisableReleaseActionInManualStop()
    {
        ReleaseActtackerInManualStop = false;
    }

    private bool ExecReleaseActionCondition
    {
        get
        {
            // The release action condition is whether the attacker is in manual mode.
            return Attacker.Manual;
        }
    }

    public bool ExecManualReleaseAction
    {
        get
        {
            // The release action runs only when the flag was enabled and the attacker is manual.
            return ReleaseActtackerInManualStop && ExecReleaseActionCondition;
        }
    }

    public void StopSkill()
    {
        // Unlike the other stop paths, this one does not detach the context from the attacker's
        // exec module, and it removes the context from the instance dictionary before discarding
        // timers.
        if (!mSkillIsRunning)
            return;
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_Finished);
        mSkillIsRunning = false;
        SkillControllerContextManager.DelFromInstanceDict(this);
        DiscardAllTimer();
        Stop();
    }

    #endregion
}
