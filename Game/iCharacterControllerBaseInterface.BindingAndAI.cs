public abstract partial class iCharacterControllerBaseInterface : iManagedObjectInterface {
    /// <summary>
    /// Moves each FSM controller that is not null (AI, Hero, Manual, RemoteSlave) under
    /// MainControllerObject. It resets each one's local position, rotation and scale, so the
    /// controller sits exactly at that object's origin. It then writes the character root into two
    /// FSM variables. MainControllerObject must be set before any controller is present, because
    /// its transform is read for every controller that is not null.
    /// </summary>
    private void ConfigBindFsmController() {
        // The cast to UnityEngine.Object makes the comparison use Unity's overloaded equality, so
        // a destroyed component also counts as null and is skipped.
        if ((UnityEngine.Object)AI_FsmController != (UnityEngine.Object)null) {
            ((UnityEngine.Component)AI_FsmController).transform.parent = MainControllerObject.transform;
            ((UnityEngine.Component)AI_FsmController).transform.localPosition = UnityEngine.Vector3.zero;
            ((UnityEngine.Component)AI_FsmController).transform.localRotation = UnityEngine.Quaternion.identity;
            ((UnityEngine.Component)AI_FsmController).transform.localScale = UnityEngine.Vector3.one;
        }
        if ((UnityEngine.Object)Hero_FsmController != (UnityEngine.Object)null) {
            ((UnityEngine.Component)Hero_FsmController).transform.parent = MainControllerObject.transform;
            ((UnityEngine.Component)Hero_FsmController).transform.localPosition = UnityEngine.Vector3.zero;
            ((UnityEngine.Component)Hero_FsmController).transform.localRotation = UnityEngine.Quaternion.identity;
            ((UnityEngine.Component)Hero_FsmController).transform.localScale = UnityEngine.Vector3.one;
        }
        if ((UnityEngine.Object)Manual_FsmController != (UnityEngine.Object)null) {
            ((UnityEngine.Component)Manual_FsmController).transform.parent = MainControllerObject.transform;
            ((UnityEngine.Component)Manual_FsmController).transform.localPosition = UnityEngine.Vector3.zero;
            ((UnityEngine.Component)Manual_FsmController).transform.localRotation = UnityEngine.Quaternion.identity;
            ((UnityEngine.Component)Manual_FsmController).transform.localScale = UnityEngine.Vector3.one;
        }
        if ((UnityEngine.Object)RemoteSlave_FsmController != (UnityEngine.Object)null) {
            ((UnityEngine.Component)RemoteSlave_FsmController).transform.parent = MainControllerObject.transform;
            ((UnityEngine.Component)RemoteSlave_FsmController).transform.localPosition = UnityEngine.Vector3.zero;
            ((UnityEngine.Component)RemoteSlave_FsmController).transform.localRotation = UnityEngine.Quaternion.identity;
            ((UnityEngine.Component)RemoteSlave_FsmController).transform.localScale = UnityEngine.Vector3.one;
        }
        // The animator-object variable and the root-object variable both get the same root
        // GameObject. DiscardFsmControllers later clears exactly these two variables.
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.mFsmCharacterAnimatorObjectVariableName, mCharacterRootGameObjectRef);
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.mFsmCharacterRootObjectVariableName, mCharacterRootGameObjectRef);
    }

    /// <summary>
    /// This is the tear-down counterpart of ConfigBindFsmController. The two FSM object variables
    /// are cleared while the controller fields are still set. Each controller that is not null is
    /// then handed back to MainControllerModule, and only after that are all four fields nulled.
    /// </summary>
    private void DiscardFsmControllers() {
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.mFsmCharacterAnimatorObjectVariableName, (UnityEngine.GameObject)null);
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.mFsmCharacterRootObjectVariableName, (UnityEngine.GameObject)null);
        // The active-controller reference is dropped before the controllers are discarded, so it
        // never points at a controller that has already been returned.
        AcitvedFsmController = null;
        if ((UnityEngine.Object)AI_FsmController != (UnityEngine.Object)null) {
            MainControllerModule.DiscardMainController(AI_FsmController);
        }
        if ((UnityEngine.Object)Hero_FsmController != (UnityEngine.Object)null) {
            MainControllerModule.DiscardMainController(Hero_FsmController);
        }
        if ((UnityEngine.Object)Manual_FsmController != (UnityEngine.Object)null) {
            MainControllerModule.DiscardMainController(Manual_FsmController);
        }
        if ((UnityEngine.Object)RemoteSlave_FsmController != (UnityEngine.Object)null) {
            MainControllerModule.DiscardMainController(RemoteSlave_FsmController);
        }
        // The fields are nulled on every path, so a second call finds nothing left to discard.
        AI_FsmController = null;
        Hero_FsmController = null;
        Manual_FsmController = null;
        RemoteSlave_FsmController = null;
    }

    /// <summary>
    /// Turns off every low-quality effect object that is currently active. Objects that are already
    /// inactive are not touched, which avoids redundant SetActive calls. On an empty list the Count
    /// check skips the loop entirely.
    /// </summary>
    private void DeactiveAllLQEffects() {
        if (mEffectLqObjectList.Count > 0) {
            for (int i = 0; i < mEffectLqObjectList.Count; i++) {
                UnityEngine.GameObject effectObject = mEffectLqObjectList[i];
                if (effectObject.activeSelf) {
                    effectObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Uses the same pattern as DeactiveAllLQEffects, applied to the character stick effect
    /// objects.
    /// </summary>
    private void DeactiveAllCharacterStickEffects() {
        if (mCharacterStickEffectObjectList.Count > 0) {
            for (int i = 0; i < mCharacterStickEffectObjectList.Count; i++) {
                UnityEngine.GameObject effectObject = mCharacterStickEffectObjectList[i];
                if (effectObject.activeSelf) {
                    effectObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Returns the transform of the helper object that InitObject takes from
    /// CommonHelperObjectManager and parents under the character root.
    /// </summary>
    public UnityEngine.Transform CalcHelper {
        get {
            return CalcHelpObjectRef.transform;
        }
    }

    /// <summary>
    /// Returns the list object itself, not a copy, so callers see and change the same list that
    /// NearestHitDummy searches.
    /// </summary>
    public System.Collections.Generic.List<DummyDesc> HitDummys {
        get {
            return mHitDummyObjectList;
        }
    }

    /// <summary>
    /// True as soon as the list holds any entry, even if that entry's DummyObject is null.
    /// </summary>
    public bool HasHitDummy {
        get {
            return mHitDummyObjectList.Count > 0;
        }
    }

    /// <summary>
    /// Returns the key of the hit dummy whose object lies closest to _center, and passes that
    /// object out through _hitDummy. With an empty list, or when no entry has a live object, it
    /// returns string.Empty and null.
    /// </summary>
    public string NearestHitDummy(UnityEngine.Vector3 _center, out UnityEngine.GameObject _hitDummy) {
        _hitDummy = null;
        string nearestKey = string.Empty;
        if (!HasHitDummy) {
            return nearestKey;
        }
        // The search starts at float.MaxValue, so the first live dummy always wins its comparison.
        // The strict < keeps the earlier entry on a tie: from center (0,0,0), dummies at (3,0,4)
        // and (0,5,0) both give 25, and the first one is kept.
        float minSqrDistance = float.MaxValue;
        // With exactly one entry the distance math is skipped. The result matches what the loop
        // would give for that single entry.
        if (mHitDummyObjectList.Count > 1) {
            for (int i = 0; i < mHitDummyObjectList.Count; i++) {
                DummyDesc dummy = mHitDummyObjectList[i];
                if ((UnityEngine.Object)dummy.DummyObject != (UnityEngine.Object)null) {
                    UnityEngine.Vector3 dummyPosition = dummy.DummyObject.transform.position;
                    float dx = _center.x - dummyPosition.x;
                    float dy = _center.y - dummyPosition.y;
                    float dz = _center.z - dummyPosition.z;
                    // Squared distance is enough for ordering, so no square root is taken.
                    // Example: center (1,2,3) and dummy (4,6,3) give dx=-3, dy=-4, dz=0, so
                    // sqrDistance=25.
                    float sqrDistance = dx * dx + dy * dy + dz * dz;
                    if (sqrDistance < minSqrDistance) {
                        minSqrDistance = sqrDistance;
                        nearestKey = dummy.key;
                        _hitDummy = dummy.DummyObject;
                    }
                }
            }
        } else {
            // Count is exactly 1 here, because the empty case already returned through
            // HasHitDummy.
            DummyDesc singleDummy = mHitDummyObjectList[0];
            if ((UnityEngine.Object)singleDummy.DummyObject != (UnityEngine.Object)null) {
                nearestKey = singleDummy.key;
                _hitDummy = singleDummy.DummyObject;
            }
        }
        return nearestKey;
    }

    /// <summary>
    /// The getter returns the stored value. The setter snaps the position onto the navigation
    /// ground before storing it.
    /// </summary>
    public UnityEngine.Vector3 SyncPosition {
        get {
            return mCharacterSyncPosition;
        }
        set {
            UnityEngine.Vector3 groundedPosition = value;
            // Only x and z of the incoming value are used to sample the ground height, and the
            // incoming y is discarded.
            groundedPosition.y = NavigationCommon.GetGroundHeight(new UnityEngine.Vector2(value.x, value.z));
            // When no ground is found, the last valid height is reused. Example: with
            // LastStandValidGroundHeight at 2.5 and a lookup returning ERRORGROUNDHEIGHT, the
            // stored y becomes 2.5 and the remembered height stays 2.5.
            if (groundedPosition.y == NavigationCommon.ERRORGROUNDHEIGHT) {
                groundedPosition.y = LastStandValidGroundHeight;
            }
            // The remembered height is then used as y by SyncFutureSectionCellPosition,
            // SyncRemotePresentPosition and both report methods.
            LastStandValidGroundHeight = groundedPosition.y;
            mCharacterSyncPosition = groundedPosition;
        }
    }

    /// <summary>
    /// Holds the Time.time stamp of the last future-cell update, written by
    /// SyncFutureSectionCellPosition.
    /// </summary>
    public float FutureSectionCellTime {
        get {
            return mFutureSectionCellUpdateTime;
        }
        set {
            mFutureSectionCellUpdateTime = value;
        }
    }

    public UnityEngine.Vector3 FutureSectionCellPosition {
        get {
            return mFutureSectionCellPosition;
        }
        set {
            mFutureSectionCellPosition = value;
        }
    }

    /// <summary>
    /// Returns the root position flattened to y = 0, the same plane that
    /// SyncFutureSectionCellPosition flattens incoming positions onto.
    /// </summary>
    public UnityEngine.Vector3 PresentSectionCellPosition {
        get {
            UnityEngine.Vector3 position = RootPosition;
            position.y = 0f;
            return position;
        }
    }

    /// <summary>
    /// Flattens _pos and, if asked, stamps the current time. When the position moved further than
    /// SpaceBlockPositionSyncDistanceMinLimit from the stored future position, or when forced, it
    /// stores the new position at the last valid ground height, stamps the time and sends it
    /// through SyncLocalPosition.
    /// </summary>
    public void SyncFutureSectionCellPosition(UnityEngine.Vector3 _pos, bool _forceNewPosition = false, bool _forceNewTime = false) {
        _pos.y = 0f;
        if (_forceNewTime) {
            mFutureSectionCellUpdateTime = UnityEngine.Time.time;
        }
        // A move within the limit, without _forceNewPosition, leaves the stored position unchanged
        // and sends nothing. The time then changes only if _forceNewTime stamped it above.
        if (ArpgAUX.PositionDistanceIsGreater(_pos, mFutureSectionCellPosition, SpaceBlockPositionSyncDistanceMinLimit) || _forceNewPosition) {
            mFutureSectionCellPosition = _pos;
            // The flattened y is replaced by the remembered ground height before the position is
            // stored and sent.
            mFutureSectionCellPosition.y = LastStandValidGroundHeight;
            mFutureSectionCellUpdateTime = UnityEngine.Time.time;
            SyncLocalPosition(mFutureSectionCellPosition);
        }
    }

    /// <summary>
    /// Sends the current root position, with y set to the remembered ground height, through
    /// ForceSyncLocalPosition. Unlike SyncFutureSectionCellPosition, it applies no distance check.
    /// </summary>
    public void SyncRemotePresentPosition() {
        UnityEngine.Vector3 position = RootPosition;
        position.y = LastStandValidGroundHeight;
        ForceSyncLocalPosition(position);
    }

    /// <summary>
    /// Does nothing outside online mode. Otherwise it reports the root position, with y set to the
    /// remembered ground height.
    /// </summary>
    public void ReportLocalBattleEntityPositionToServer() {
        if (!GameWorld.Instance.IsOnlineGameMode()) {
            return;
        }
        UnityEngine.Vector3 position = RootPosition;
        position.y = LastStandValidGroundHeight;
        ReportLocalEntityPosition(position);
    }

    /// <summary>
    /// Uses the same online guard and ground-height substitution as
    /// ReportLocalBattleEntityPositionToServer, but reports through
    /// ForceReportLocalEntityStandPosition.
    /// </summary>
    public void ForceReportLocalBattleEntityStandPositionToServer() {
        if (!GameWorld.Instance.IsOnlineGameMode()) {
            return;
        }
        UnityEngine.Vector3 position = RootPosition;
        position.y = LastStandValidGroundHeight;
        ForceReportLocalEntityStandPosition(position);
    }

    /// <summary>
    /// Takes MainControllerObjects from the config component when one exists. If ConfigDataDescRef
    /// is null, MainControllerObject keeps whatever it held before. The object is activated only if
    /// it is currently inactive.
    /// </summary>
    private void InitMainController() {
        if ((UnityEngine.Object)ConfigDataDescRef != (UnityEngine.Object)null) {
            MainControllerObject = ConfigDataDescRef.MainControllerObjects;
        }
        if ((UnityEngine.Object)MainControllerObject != (UnityEngine.Object)null && !MainControllerObject.activeSelf) {
            MainControllerObject.SetActive(true);
        }
    }

    /// <summary>
    /// Selects the active FSM controller from EntityControlMode. Remote-slave mode uses the
    /// RemoteSlave controller, and every other mode uses the AI controller. This base version never
    /// selects the Hero or Manual controller.
    /// </summary>
    public virtual void AcitvedCharacterController() {
        switch (EntityControlMode) {
            case LocalEntityControlMode.LECM_REMOTESLAVE: {
                    AcitvedFsmController = RemoteSlave_FsmController;
                    break;
                }
            default: {
                    AcitvedFsmController = AI_FsmController;
                    break;
                }
        }
    }

    /// <summary>
    /// Takes an instance from HitedColorEffectManager by prefab name and ResType.
    /// DiscardCharacterGameObject returns it to the same manager.
    /// </summary>
    public virtual UnityEngine.GameObject GetCharacterGameObject() {
        return HitedColorEffectManager.Instance.GetObject(mCharacterPrefabName, this.ResType);
    }

    /// <summary>
    /// The object is deactivated before it is handed back, and the reference is then nulled, so
    /// repeated calls do nothing.
    /// </summary>
    public virtual void DiscardCharacterGameObject() {
        if ((UnityEngine.Object)mCharacterRootGameObjectRef != (UnityEngine.Object)null) {
            if (mCharacterRootGameObjectRef.activeSelf) {
                mCharacterRootGameObjectRef.SetActive(false);
            }
            HitedColorEffectManager.Instance.Discard(mCharacterRootGameObjectRef);
            mCharacterRootGameObjectRef = null;
        }
    }

    /// <summary>
    /// Builds the character from its prefab. It stops early when the name is empty, when no
    /// instance comes back, or when no main controller object is found. Otherwise it ensures the
    /// context agent component, attaches the calc helper, runs the setup steps in a fixed order,
    /// and loads the animation length table last.
    /// </summary>
    public override void InitObject(string _characterPrefabName, iManagedObjectInterface cloneRef) {
        mCharacterPrefabName = _characterPrefabName;
        // An empty prefab name records the name and builds nothing further.
        if (_characterPrefabName == string.Empty) {
            return;
        }
        mCharacterRootGameObjectRef = GetCharacterGameObject();
        if ((UnityEngine.Object)mCharacterRootGameObjectRef == (UnityEngine.Object)null) {
            // Logs the prefab name and realtimeSinceStartup, then returns without setting
            // ConfigDataDescRef or anything after it.
            HayUtil.Debug.LogError((object)("<<|角色创建错误|>> --  < 加载角色Prefab错误 ><角色资源名 : " + mCharacterPrefabName + "><时间点 : " + UnityEngine.Time.realtimeSinceStartup.ToString() + ">"));
            return;
        }
        // ConfigDataDescRef is null when the prefab has no CharacterConfigDataDesc.
        // InitMainController then leaves MainControllerObject unchanged.
        ConfigDataDescRef = mCharacterRootGameObjectRef.GetComponent<CharacterConfigDataDesc>();
        InitMainController();
        if ((UnityEngine.Object)MainControllerObject == (UnityEngine.Object)null) {
            return;
        }
        // The agent component is added only when it is missing, so initialising the same object
        // again does not add a second one.
        BindContextActionInterfaceAgent contextAgent = MainControllerObject.GetComponent<BindContextActionInterfaceAgent>();
        if ((UnityEngine.Object)contextAgent == (UnityEngine.Object)null) {
            MainControllerObject.AddComponent<BindContextActionInterfaceAgent>();
        }
        // The helper is parented under the character root so that it follows the character.
        // CalcHelper exposes its transform.
        CalcHelpObjectRef = CommonHelperObjectManager.Instance.GetInstance();
        CalcHelpObjectRef.transform.parent = mCharacterRootGameObjectRef.transform;
        // These steps run in a fixed sequence. The object and component scans come first, then the
        // executor setups, and AgentInitObject, InitComponentData, AddToLookBackDict and
        // BindRootRigidbodyController come only after all of them.
        PorcessPickAgentObject();
        ProcessDamageObjects();
        ProcessDummyObject();
        ProcessLQEffectObject();
        ProcessCharacterStickEffectObject();
        GetBloodDummyObject();
        GetCameraMovie();
        GetMountAndRiderAndWingLinkNode();
        ProcessRenderObject();
        ProcessCharacterHitedEffect();
        ProcessRootMoveRigibody();
        ProcessAnimationEventSystem();
        ProcessDeadActionController();
        GetCharacterAgentComponent();
        ProcessComponentInnerRefence();
        ProcessEvniDataSupportExecutor();
        ProcessSkillExecExecutor();
        ProcessBuffEffectExecutor();
        ProcessCharacterHitedReceiverExcutor();
        ProcessCharacterCommandInterfaceExecutor();
        ProcessCharacterAnimationExecutor();
        ProcessCharacterPositionSyncExecutor();
        AgentInitObject();
        InitComponentData();
        AddToLookBackDict();
        BindRootRigidbodyController();
        // The animation length table is looked up in cCharacterManager by the same prefab name.
        AnimationLenghtDict = cCharacterManager.Instance.GetAnimationLenghtDict(mCharacterPrefabName);
    }

    public SkillSelectHandler SkillSelectHandler {
        get {
            return mSkillSelectHandler;
        }
        set {
            mSkillSelectHandler = value;
        }
    }

    /// <summary>
    /// Valid simply means not null. UnbindSkills sets the handler to null, which turns this false.
    /// </summary>
    public bool SkillSelectHandlerValid {
        get {
            return !(mSkillSelectHandler == null);
        }
    }

    /// <summary>
    /// Returns false whenever no passive handler is bound.
    /// </summary>
    public bool VerifyPassiveSkillAvtived(int _PassiveSkill) {
        if (PassiveSkillHandlerValid) {
            return this.PassiveSkillHandler.VerifyPassiveSkillAvtived(_PassiveSkill);
        }
        return false;
    }

    /// <summary>
    /// Resets the skill chains and passive skills of whichever handlers are bound. A handler that
    /// is missing is skipped.
    /// </summary>
    public void ResetEntitySkill() {
        if (SkillSelectHandlerValid) {
            this.SkillSelectHandler.ResetSkillChains();
        }
        if (PassiveSkillHandlerValid) {
            this.PassiveSkillHandler.ResetPassiveSkills();
        }
    }

    public PassiveSkillHandler PassiveSkillHandler {
        get {
            return mPassiveSkillHandler;
        }
        set {
            mPassiveSkillHandler = value;
        }
    }

    public bool PassiveSkillHandlerValid {
        get {
            return !(mPassiveSkillHandler == null);
        }
    }

    /// <summary>
    /// Every PassiveSkillTriggerEvent overload forwards only when the entity is not a remote slave
    /// (which includes spectator mode), AvailableSkiller holds, and a passive handler is bound.
    /// When it does not forward, both ref flags stay exactly as the caller passed them.
    /// </summary>
    public void PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum _TriggerType, ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, BuffStruct3 _BuffInfo) {
        if (IsRemoteSlave) {
            return;
        }
        if (AvailableSkiller && PassiveSkillHandlerValid) {
            this.PassiveSkillHandler.PassiveSkillTriggerEvent(_TriggerType, ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, _BuffInfo);
        }
    }

    /// <summary>
    /// This overload carries spell information only and uses the same three guards.
    /// </summary>
    public void PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum _TriggerType, ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, SpellStruct3 _SpellInfo) {
        if (IsRemoteSlave) {
            return;
        }
        if (AvailableSkiller && PassiveSkillHandlerValid) {
            this.PassiveSkillHandler.PassiveSkillTriggerEvent(_TriggerType, ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, _SpellInfo);
        }
    }

    /// <summary>
    /// This overload has no spell or buff information and uses the same guards.
    /// </summary>
    public void PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum _TriggerType, ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost) {
        if (IsRemoteSlave) {
            return;
        }
        if (AvailableSkiller && PassiveSkillHandlerValid) {
            this.PassiveSkillHandler.PassiveSkillTriggerEvent(_TriggerType, ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost);
        }
    }

    /// <summary>
    /// This overload carries both spell and buff information and uses the same guards.
    /// </summary>
    public void PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum _TriggerType, ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, SpellStruct3 _SpellInfo, BuffStruct3 _BuffInfo) {
        if (IsRemoteSlave) {
            return;
        }
        if (AvailableSkiller && PassiveSkillHandlerValid) {
            this.PassiveSkillHandler.PassiveSkillTriggerEvent(_TriggerType, ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, _SpellInfo, _BuffInfo);
        }
    }

    /// <summary>
    /// PassiveSkillTriggerEvents passes the whole params array of trigger types to the handler in
    /// one call, under the same guards. An empty array is also forwarded.
    /// </summary>
    public void PassiveSkillTriggerEvents(ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, BuffStruct3 _BuffInfo, params PassiveSkillStruct.TriggerTypeEnum[] _TriggerTypes) {
        if (IsRemoteSlave) {
            return;
        }
        if (AvailableSkiller && PassiveSkillHandlerValid) {
            this.PassiveSkillHandler.PassiveSkillTriggerEvents(ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, _BuffInfo, _TriggerTypes);
        }
    }

    /// <summary>
    /// The batch overload carrying spell information, with the same guards.
    /// </summary>
    public void PassiveSkillTriggerEvents(ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, SpellStruct3 _SpellInfo, params PassiveSkillStruct.TriggerTypeEnum[] _TriggerTypes) {
        if (IsRemoteSlave) {
            return;
        }
        if (AvailableSkiller && PassiveSkillHandlerValid) {
            this.PassiveSkillHandler.PassiveSkillTriggerEvents(ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, _SpellInfo, _TriggerTypes);
        }
    }

    /// <summary>
    /// The batch overload with no spell or buff information, with the same guards.
    /// </summary>
    public void PassiveSkillTriggerEvents(ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, params PassiveSkillStruct.TriggerTypeEnum[] _TriggerTypes) {
        if (IsRemoteSlave) {
            return;
        }
        if (AvailableSkiller && PassiveSkillHandlerValid) {
            this.PassiveSkillHandler.PassiveSkillTriggerEvents(ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, _TriggerTypes);
        }
    }

    /// <summary>
    /// The base version binds nothing. BindToCharacter calls it, when not preloading, for a local
    /// master or remote slave that is not a battle beast.
    /// </summary>
    public virtual void BindSkills() {
    }

    /// <summary>
    /// Returns each bound handler to its manager and nulls it. Both Valid flags then turn false,
    /// and later skill calls skip.
    /// </summary>
    public void UnbindSkills() {
        if (SkillSelectHandlerValid) {
            SkillSelectHandlerManager.Instance.UnbindSkills(this.SkillSelectHandler);
            this.SkillSelectHandler = null;
        }
        if (PassiveSkillHandlerValid) {
            PassiveSkillHandlerManager.Instance.UnbindPassiveSkills(this.PassiveSkillHandler);
            this.PassiveSkillHandler = null;
        }
    }

    /// <summary>
    /// Forces an AI decision pass, but only when an AI context is bound.
    /// </summary>
    public void ManualThink() {
        if (AI != null) {
            AI.ForceThink();
        }
    }

    /// <summary>
    /// AI reads and writes LocalAI directly, so the two names refer to the same context.
    /// </summary>
    public AIDecisionRuntimeContext AI {
        get {
            return LocalAI;
        }
        set {
            LocalAI = value;
        }
    }

    /// <summary>
    /// The ID is cached lazily, with 0 meaning not yet looked up. The first read asks GameWorld for
    /// the nearest enemy and stores the result. If GameWorld returns 0, every later read asks
    /// again. ResetNearestEnemy clears the cache.
    /// </summary>
    public ulong NearestEnemy {
        get {
            if (mNearestEnemyID == 0ul) {
                mNearestEnemyID = GameWorld.Instance.GetNearestEnemy(ID);
            }
            return mNearestEnemyID;
        }
        set {
            mNearestEnemyID = value;
        }
    }

    public void ResetNearestEnemy() {
        mNearestEnemyID = 0ul;
    }

    /// <summary>
    /// Returns false when no AI is bound. Otherwise it reports the AI's ExecAI flag.
    /// </summary>
    public bool ExecAIState {
        get {
            if (AI == null) {
                return false;
            }
            return AI.ExecAI;
        }
    }

    /// <summary>
    /// Stops AI execution and pauses the skill handler's time ticker. ResumeAI undoes the same two
    /// steps in reverse order. Either step is skipped when its object is missing.
    /// </summary>
    public void PauseAI() {
        if (AI != null) {
            AI.ExecAI = false;
        }
        if (SkillSelectHandlerValid) {
            this.SkillSelectHandler.PauseTimeTicker = true;
        }
    }

    public void ResumeAI() {
        if (SkillSelectHandlerValid) {
            this.SkillSelectHandler.PauseTimeTicker = false;
        }
        if (AI != null) {
            AI.ExecAI = true;
        }
    }

    /// <summary>
    /// The base version binds no AI. BindToCharacter calls it when _bindAI is set and the entity is
    /// neither a hero guardian nor a battle beast, and it sets ExecAI afterwards.
    /// </summary>
    public virtual void BindLocalAI() {
    }

    /// <summary>
    /// Returns the context to AIDecisionManager and clears LocalAI, so IsBindLocalAI becomes false.
    /// </summary>
    public void UnbindLocalAI() {
        if (LocalAI != null) {
            AIDecisionManager.Instance.UnbindAIContext(LocalAI);
            LocalAI = null;
        }
    }

    public bool IsBindLocalAI {
        get {
            return !(AI == null);
        }
    }

    /// <summary>
    /// In online mode it sets the entity's control mode and summon-master control mode to local
    /// master, and its command sync mode to LCCSM_NEEDSYNCSERVER. Offline it changes nothing.
    /// </summary>
    public void EntitySwitchToLocalMaster() {
        if (!GameWorld.Instance.IsOnlineGameMode()) {
            return;
        }
        if (mEntityControlMode != LocalEntityControlMode.LECM_LOCALMASTER) {
            mEntityControlMode = LocalEntityControlMode.LECM_LOCALMASTER;
        }
        if (mEntityCommandSyncMode != LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER) {
            mEntityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER;
        }
        if (mSummonMasterEntityControlMode != LocalEntityControlMode.LECM_LOCALMASTER) {
            mSummonMasterEntityControlMode = LocalEntityControlMode.LECM_LOCALMASTER;
        }
    }

    public LocalEntityControlMode EntityControlMode {
        get {
            return mEntityControlMode;
        }
        set {
            mEntityControlMode = value;
        }
    }

    /// <summary>
    /// Spectator mode makes every entity count as a remote slave whatever its control mode. This
    /// blocks all passive skill triggers.
    /// </summary>
    public bool IsRemoteSlave {
        get {
            return mEntityControlMode == LocalEntityControlMode.LECM_REMOTESLAVE || GameWorld.SpectatorMode;
        }
    }

    /// <summary>
    /// An entity in LECM_LOCALMASTER still reports false unless GameWorld.CombatantMode is set.
    /// </summary>
    public bool IsLocalMaster {
        get {
            return mEntityControlMode == LocalEntityControlMode.LECM_LOCALMASTER && GameWorld.CombatantMode;
        }
    }

    /// <summary>
    /// This compares only the stored summon-master mode, without the world-mode checks that
    /// IsRemoteSlave and IsLocalMaster add.
    /// </summary>
    public bool SummonMasterIsRemoteSlave {
        get {
            return mSummonMasterEntityControlMode == LocalEntityControlMode.LECM_REMOTESLAVE;
        }
    }

    public bool SummonMasterIsLocalMaster {
        get {
            return mSummonMasterEntityControlMode == LocalEntityControlMode.LECM_LOCALMASTER;
        }
    }

    public LocalEntityControlMode SummonMasterEntityControlMode {
        get {
            return mSummonMasterEntityControlMode;
        }
        set {
            mSummonMasterEntityControlMode = value;
        }
    }

    /// <summary>
    /// For a summon, setting the ID stores it and registers this entity under that master, on every
    /// set including a repeat of the same value. For a non-summon, the value is ignored and 0 is
    /// stored.
    /// </summary>
    public ulong SummonMasterID {
        get {
            return mSummonMasterID;
        }
        set {
            if (IsSummon) {
                mSummonMasterID = value;
                cLocalSummonBattleEntityManager.RegisterLocalSummon(mSummonMasterID, ID);
            } else {
                mSummonMasterID = 0ul;
            }
        }
    }

    public LocalEntityCommandSyncMode EntityCommandSyncMode {
        get {
            return mEntityCommandSyncMode;
        }
        set {
            mEntityCommandSyncMode = value;
        }
    }

    /// <summary>
    /// True only when the sync mode is LCCSM_NEEDSYNCSERVER, IsLocalMaster holds, and combatant
    /// mode is on.
    /// </summary>
    public bool NeedSyncLocalEntityCommand {
        get {
            return mEntityCommandSyncMode == LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER && IsLocalMaster && GameWorld.CombatantMode;
        }
    }

    public ulong OwnGuardianEntityID {
        get {
            return mOwnGuardianEntityID;
        }
        set {
            mOwnGuardianEntityID = value;
        }
    }

    /// <summary>
    /// While a rider is equipped, the rider's guardian node is used instead of the character's own
    /// node.
    /// </summary>
    public UnityEngine.Vector3 GuardianPosition {
        get {
            if (EquipRider) {
                return mBindRider.RiderGuardianPositionNode.position;
            }
            return GuardianPositionNode.position;
        }
    }

    /// <summary>
    /// Sends GuardianPosition to the module only when a guardian ID is set, with 0 meaning none.
    /// </summary>
    private void SyncGuardianMasterPosition() {
        if (mOwnGuardianEntityID != 0ul) {
            BattleGuardianEntityPositionModule.SyncGuardianEntityPosition(mOwnGuardianEntityID, GuardianPosition);
        }
    }

    /// <summary>
    /// Binds this controller to a character. It resets per-binding state, binds the FSM, places the
    /// character, binds its agents, activates it, sets AI and skills, optionally fires the born
    /// skill, and registers with the level and sync modules. Hero guardians and battle beasts skip
    /// the FSM, facing, local AI, space section and position sync steps.
    /// </summary>
    public virtual void BindToCharacter(CharacterConfigDefine _config, ulong _characterID, UnityEngine.Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _bindAI, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode, bool _isPreLoad = false) {
        mCharacterCamp = _camp;
        ResetExecSkill();
        // The following fields are reset so that a reused controller carries nothing over. The IDs
        // are set to 0, which NearestEnemy treats as not yet cached.
        mLastHurter = 0ul;
        mLastHurtTime = float.MinValue;
        mCharacterID = _characterID;
        mCharacterIDStr = string.Empty;
        mCharaceterConfig = _config;
        kEntity = null;
        // kEntity is looked up only for battle entities. The last step of this method reads it to
        // bind hero controllers.
        if (IsBattleEntity) {
            kEntity = GameEntityManager.Get(_characterID);
        }
        mBindNormalSkillDistance = float.MinValue;
        mBindNormalSkillMaxDistance = float.MinValue;
        mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        mLockSkillIsFriend = false;
        mExecManualCommand = true;
        mHeroPos = HeroPosEnum.Inf;
        mBindLocalAI = _bindAI;
        mIsManualControl = false;
        mIsBornState = false;
        mIsSummonDestory = false;
        mManualMoveState = false;
        mFreeManualMoveState = false;
        mKnockActionIsProcessing = false;
        mEnableManualSkillCommand = true;
        ManualTargetID = 0u;
        LastSkillExportTargetID = 0u;
        mNearestEnemyID = 0u;
        mSummonMasterID = 0u;
        mRoleState = ROLECONTROLSTATE.IDLE;
        AveWorldPosition = UnityEngine.Vector3.zero;
        mMasterActiveMoveVector = UnityEngine.Vector3.zero;
        mDisableSyncBossCameraPositionAction = false;
        mBornStateShowHPFlag = true;
        mAvailableTargetToEnemyCamp = true;
        mAvailableTargetToOwnerCamp = true;
        mHeroReturnBackGroundIsReady = false;
        mBindRider = null;
        mEquipRider = false;
        mEquipRiderID = 0u;
        AnimationEventRecived = false;
        mDeadActionName = string.Empty;
        mBindBossCameraName = null;
        mEntityControlMode = _entityControlMode;
        mEntityCommandSyncMode = _entityCommandSyncMode;
        IsForceTerminateDeadProcess = false;
        MasterExecuteControlSkillType = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
        // AcitvedCharacterController reads the control mode assigned just above, so that
        // assignment has to come first.
        if (!IsHeroGuardian && !IsBattleBeast) {
            BindFsmController();
            AcitvedCharacterController();
        }
        Scale = scale;
        mHostSpeed = _config.mCharacterBaseMoveSpeed;
        mIsLocalPlayer = false;
        LastStandValidGroundHeight = 0f;
        isFreeMode = false;
        mAutoReviveCount = _config.AutoReviveCount;
        // With a valid born skill, the character is first placed at mDefaultSkillPosition, but
        // SyncPosition still uses _Position. LastStandValidGroundHeight was reset to 0 just
        // before, so if no ground is found at _Position, the synced y becomes 0.
        if (BornSkill > 0 && SkillControllerContextManager.Valid(BornSkill) && !IsHeroGuardian && !IsBattleBeast) {
            SetPosition(mDefaultSkillPosition);
        } else {
            SetPosition(_Position);
        }
        SyncPosition = _Position;
        InitCharacterAttribute(_config);
        SetCharacterCamp();
        EvniDataSupportSyncModule.BindToCharacter();
        CommandInterfaceAgent.BindToCharacter();
        AnimationModuleAgent.BindToCharacter();
        PositionSyncAgent.BindToCharacter();
        MasterForwardMoveController.BindToCharacter();
        HitedReceiverAgent.BindToCharacter();
        SkillExecModule.BindToCharacter();
        // The optional controllers are bound only when they exist.
        if (HasDeadBodyDownEffectController) {
            DeadBodyDownController.BindToCharacter();
        }
        if (HasScaleEffectController) {
            ScaleEffectController.BindToCharacter();
        }
        if ((UnityEngine.Object)mRootRigidbodyController != (UnityEngine.Object)null) {
            mRootRigidbodyController.BindToCharacter();
        }
        if ((UnityEngine.Object)EyeController != (UnityEngine.Object)null) {
            EyeController.IsDead = false;
        }
        DropItemList.Clear();
        // A preload skips creating the head bar and binding the battle entity.
        if (!_isPreLoad) {
            InitRoleHeadBar();
        }
        if (!_isPreLoad) {
            BindBattleEntity();
        }
        // Sets the hit color effect's enabled flag to match EnableHitColorEffect, changing it only
        // when the two differ.
        if ((UnityEngine.Object)mHitedColorEffectRef != (UnityEngine.Object)null) {
            if (EnableHitColorEffect) {
                if (!((UnityEngine.Behaviour)mHitedColorEffectRef).enabled) {
                    ((UnityEngine.Behaviour)mHitedColorEffectRef).enabled = true;
                }
            } else if (((UnityEngine.Behaviour)mHitedColorEffectRef).enabled) {
                ((UnityEngine.Behaviour)mHitedColorEffectRef).enabled = false;
            }
        }
        mIsDeadState = false;
        mIsDeactivedState = false;
        mEnableAutoLocked = true;
        mIsSwitchState = false;
        MainControllerState = true;
        ActiveCharacter();
        // Enemy-camp entities in arena space get a fixed facing. The cast to int drops any
        // fraction of SelfDirectionOfAneraSpace.
        if (LocalEnemyCamp && GameWorld.Instance.IsArenaSpace()) {
            eulerAngleY = (int)ConstValue.SelfDirectionOfAneraSpace;
        }
        if (!IsHeroGuardian && !IsBattleBeast) {
            SetDirect(eulerAngleY);
        }
        if (!_isPreLoad) {
            // For a local master, only an enemy-camp AI is set: it runs in PvP space, for summons,
            // or when IsOnlineGVsBossMode holds, so a plain PvE enemy gets false. An own-camp
            // local master AI keeps its existing flag. Every other AI is set to run.
            if (_bindAI) {
                if (!IsHeroGuardian && !IsBattleBeast) {
                    BindLocalAI();
                }
                if (AI != null) {
                    if (IsLocalMaster) {
                        if (LocalEnemyCamp) {
                            AI.ExecAI = GameWorld.Instance.IsPvpSpace() || IsSummon || GameWorld.Instance.IsOnlineGVsBossMode();
                        }
                    } else {
                        AI.ExecAI = true;
                    }
                }
            }
            // Skills are bound only for a local master or a remote slave. With neither, for
            // example LECM_LOCALMASTER without combatant mode and without spectator mode, no
            // skills are bound.
            if (IsLocalMaster || IsRemoteSlave) {
                if (!IsBattleBeast) {
                    BindSkills();
                }
            }
        }
        // The born skill fires only in challenge mode, outside preload, and for a valid skill. The
        // AI is first put into its wait-for-command state, then the skill is issued with a fresh
        // unique ID and _Position as both positions.
        if (BornSkill > 0 && !_isPreLoad && cGameChiefDispatcher.IsChallengeMode && !IsHeroGuardian && !IsBattleBeast && SkillControllerContextManager.Valid(BornSkill)) {
            if (AI != null) {
                AI.AI_Enter_WAIT_EXEC_COMMAND();
            }
            Attack_AICommand(BornSkill, SkillControllerContextManager.DistributeSkillUniqueID(int.MinValue), _Position, _Position, (int[])null, 0, false);
        }
        if (!IsHeroGuardian && !IsBattleBeast) {
            BindSpaceSectionUnit();
        }
        InitIndicator();
        // A boss-type character switches on the battle window's boss HP bar.
        if (_config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Boss) {
            AllWndInstance.Instance.BattleWndInstance.SetBossHPActive(true);
        }
        if (LocalMasterHero) {
            HeroPos = HeroPosDAL.Instance.GetPosByHeroID(_characterID);
        }
        // The two registrations filter differently: settle data excludes beasts, avatars and
        // guardians, while level conditions also exclude summons.
        if (!IsBattleBeast && !IsBattleEntityAvatar && !IsHeroGuardian) {
            LevelSettleDataMoudle.RegisterCharacter(_characterID, BattleEntityTemplate, Camp);
        }
        if (!IsSummon && !IsBattleBeast && !IsBattleEntityAvatar && !IsHeroGuardian) {
            LevelConditionManager.RegisterCharacter(_characterID, BattleEntityTemplate, Camp);
        }
        RegisterInstanceToActivedDict();
        if (!IsHeroGuardian && !IsBattleBeast) {
            BindLocalSyncUnit();
        }
        if (!IsHeroGuardian && !IsBattleBeast) {
            BindRemotePositionSyncDataReceiver();
        }
        if (!IsBattleBeast) {
            BindRemoteSkillSyncDataReceiver();
        }
        if (!IsBattleEntityAvatar && !IsHeroGuardian) {
            LevelSettleDataMoudle.RegisterBattleEntityTemplate(_characterID, (int)BattleEntityTemplate);
        }
        // Only a hero that is not a guardian registers this controller with the guardian dispatch
        // module. kEntity is null for entities that are not battle entities, so those never reach
        // this call.
        if (kEntity != null && kEntity.IsHero && !kEntity.EntityAvatarConfig.IsHeroGuardian) {
            BattleGuardianEntityDispatchModule.BindHeroBattleEntityController(kEntity.ID, this);
        }
    }

    /// <summary>
    /// Acts only when the entity is deactivated, so a call on an active entity does nothing. It
    /// reactivates the modules, shows the head bar, re-enables manual and skill commands, leaves
    /// free mode, and notifies the AI.
    /// </summary>
    public void Actived_Command() {
        if (!mIsDeactivedState) {
            return;
        }
        EntityActived = true;
        ProcessActived();
        if ((UnityEngine.Object)RoleHeadbar != (UnityEngine.Object)null) {
            RoleHeadbar.SetActive(true);
        }
        mIsDeactivedState = false;
        mExecManualCommand = true;
        mEnableManualSkillCommand = true;
        isFreeMode = false;
        if (AI != null) {
            AI.AIActived();
        }
    }

    /// <summary>
    /// Activates each agent and module, reactivates the root object if it is inactive, and sets
    /// MainControllerState. Actived_Command calls it before clearing mIsDeactivedState, so an
    /// override still sees the deactivated flag.
    /// </summary>
    public virtual void ProcessActived() {
        AnimationModuleAgent.Actived();
        CommandInterfaceAgent.Actived();
        HitedReceiverAgent.Actived();
        PositionSyncAgent.Actived();
        MasterForwardMoveController.Actived();
        EvniDataSupportSyncModule.Actived();
        SkillExecModule.Actived();
        if ((UnityEngine.Object)mCharacterRootGameObjectRef != (UnityEngine.Object)null && !mCharacterRootGameObjectRef.activeSelf) {
            mCharacterRootGameObjectRef.SetActive(true);
        }
        MainControllerState = true;
    }
}
