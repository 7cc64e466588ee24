/*
 * Gives a running skill a set of operations on its attacking character and on several key/value
 * stores. Nearly every method first checks mSkillIsRunning, and many also check
 * mIsHasAttackerControl; it then forwards to mAttackerRef, the animation agent, or a scene or
 * timer manager. Target selection filters enemies by distance on the ground plane and picks the
 * one closest to the attacker's facing, then keeps that choice through mManualLockedTargetID. Data
 * lives at three scopes: static dictionaries shared by all instances, per-instance dictionaries
 * created on first write, and GlobalShareDataAUXUnit wrappers whose values are read back through
 * CommonShareDataModule. Flags such as mCharacterIsHidden, mPauseCharacter and mWeaponTrailIsStart
 * make paired start and stop calls take effect once, and pause timers are tracked in
 * mUsedTimerIDList.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class SkillControllerContext : iManagedObjectInterface
{
    // 获取技能施放距离内当前角度的目标
    public Vector3 GetEnemyTargetDependAngleAndSkillDistanceCondition() 
    {
        if (!mSkillIsRunning)
            return Vector3.zero;

        if (!mIsHasAttackerControl)
            return Vector3.zero;

        // A locked target is returned as is, with no new distance or angle check. The lock is
        // dropped only when the character manager can no longer find that ID, and then a fresh
        // search runs.
        if (mManualLockedTargetID != 0)
        {
            iCharacterControllerBaseInterface manualLockedTarget =
                cCharacterManager.GetCharacterInAllGroup(mManualLockedTargetID);
            if (manualLockedTarget == null)
                mManualLockedTargetID = 0;
            else
                return manualLockedTarget.RootPosition;
        }

        // The first pass keeps only the characters that GameWorld.CheckValidGameUnit accepts as
        // local enemies relative to the attacker's battle camp.
        List<iCharacterControllerBaseInterface> allCharacters = new List<iCharacterControllerBaseInterface>();
        List<iCharacterControllerBaseInterface> battleAll = cCharacterManager.BattleAll;
        for (int i = 0; i < battleAll.Count; ++i)
        {
            if (!GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, battleAll[i],
                    LocalEntityCamp.Camp_LocalEnemy, true, true))
                continue;
            allCharacters.Add(battleAll[i]);
        }

        // With no candidate, the aim point is DefaultForwardDistance ahead of the attacker along
        // its transform forward.
        if (allCharacters.Count == 0)
            return mAttackerRef.RootPosition + mAttackerRef.Root.transform.forward*DefaultForwardDistance;

        var maxSkillDistance = MaxSkillDistance;
        iCharacterController_Damaged_Interface damagedInterface = null;

        // The list is kept on the instance and reused across calls. Clearing it here means it only
        // ever holds the result of the latest search.
        if (_enemyTargets == null)
            _enemyTargets = new List<iCharacterController_Damaged_Interface>();
        else
            _enemyTargets.Clear();

        // All distance and angle work happens on the XZ ground plane: Vector2.x takes world x and
        // Vector2.y takes world z, so height differences are ignored.
        var selfCharacterPos = mAttackerRef.RootPosition;
        Vector2 selfCharacterPosFor2d = Vector2.zero;
        selfCharacterPosFor2d.x = selfCharacterPos.x;
        selfCharacterPosFor2d.y = selfCharacterPos.z;

        for (int i = 0; i < allCharacters.Count; ++i)
        {
            iCharacterControllerBaseInterface enemy = allCharacters[i];
            // Candidates must also be flagged AvailableTarget and pass GameWorld's target
            // condition check before range is tested.
            if (!enemy.AvailableTarget)
                continue;
            if (!GameWorld.VerifyTargetConditionAvailable(mAttackerRef, enemy))
                continue;

            var rootPos = allCharacters[i].RootPosition;
            Vector2 pos2d = Vector2.zero;
            pos2d.x = rootPos.x;
            pos2d.y = rootPos.z;

            // Only enemies within MaxSkillDistance of the attacker on the ground plane go on to
            // the angle pass.
            if (ArpgAUX.PositionDistanceIsLessEqual(selfCharacterPosFor2d, pos2d, maxSkillDistance))
            {
                _enemyTargets.Add(allCharacters[i] as iCharacterController_Damaged_Interface);
            }
        }

        if (_enemyTargets.Count == 0)
            return mAttackerRef.RootPosition + mAttackerRef.Root.transform.forward*DefaultForwardDistance;

        // The limit starts at 360, above any Vector2.Angle result (0 to 180), so the first
        // candidate always becomes the current best.
        var offsetAngleMax = 360.0f;
        // Yaw is turned into a ground-plane forward vector as (sin, cos), so yaw 0 faces +Z and
        // yaw 90 faces +X. Mapping to (-180, 180] leaves sin and cos unchanged. For example, yaw
        // 270 becomes -90, which gives (-1, 0), facing -X.
        var forward = mAttackerRef.Root.transform.eulerAngles.y;
        var tempForward = forward > 180.0f ? forward - 360.0f : forward;
        Vector2 forwardDirection = Vector2.zero;
        forwardDirection.x = Mathf.Sin(tempForward*Mathf.PI/180.0f);
        forwardDirection.y = Mathf.Cos(tempForward*Mathf.PI/180.0f);

        for (int i = 0; i < _enemyTargets.Count; ++i)
        {
            var rootPos = _enemyTargets[i].RootPosition;
            Vector2 pos2d = Vector2.zero;
            pos2d.x = rootPos.x;
            pos2d.y = rootPos.z;
            Vector2 direction = pos2d - selfCharacterPosFor2d;

            // Vector2.Angle is unsigned, so a target 30 degrees left and one 30 degrees right tie.
            // Because the test is <=, the later one in the list wins a tie.
            var curOffsetAngle = Vector2.Angle(direction.normalized, forwardDirection.normalized);
            if (curOffsetAngle <= offsetAngleMax)
            {
                offsetAngleMax = curOffsetAngle;
                damagedInterface = _enemyTargets[i];
            }
        }

        if (damagedInterface == null)
            return mAttackerRef.RootPosition + mAttackerRef.Root.transform.forward*DefaultForwardDistance;

        // Storing the winner's ID sends later calls during this skill through the lock branch at
        // the top.
        mManualLockedTargetID = damagedInterface.ID;
        return damagedInterface.RootPosition;
    }


    public void SkillPlayCameraMovie(string _movieKey)
    {
        if (!mSkillIsRunning)
            return;
        if (string.IsNullOrEmpty(_movieKey))
            return;

        // The flag is set before playback starts. SkillStopCameraMovie clears it, and
        // SkillPlayCameraMovieWithoutGround sets it the same way.
        mMasterBindCameraMoiveIsPlay = true;

        mAttackerRef.PlayBindCameraMovie(_movieKey);
    }
    public void SkillPlayCameraMovieWithoutGround(string _movieKey, bool _hideUICamera, float _hideUICameraTime,
        bool _sameAsAnimationLenght)
    {
        if (!mSkillIsRunning)
            return;
        if (string.IsNullOrEmpty(_movieKey))
            return;

        mMasterBindCameraMoiveIsPlay = true;

        mAttackerRef.PlayBindCameraMovieWithoutGround(_movieKey, _hideUICamera, _hideUICameraTime,
            _sameAsAnimationLenght);
    }
    public void SkillStopCameraMovie()
    {
        if (!mSkillIsRunning)
            return;

        mMasterBindCameraMoiveIsPlay = false;

        mAttackerRef.StopBindCameraMovie();
    }

    public void SkillActivedSkinMesh(string _deactiveSkinMeshKey, string _activeSkinMeshKey)
    {
        // Both mesh keys must be non-empty; if either is missing, the whole swap is skipped.
        if (!mSkillIsRunning)
            return;

        if (string.IsNullOrEmpty(_activeSkinMeshKey))
            return;
        if (string.IsNullOrEmpty(_deactiveSkinMeshKey))
            return;

        mAttackerRef.ActivedSkinMesh(_deactiveSkinMeshKey, _activeSkinMeshKey);
    }

    public void PlayCameraAction()
    {
        if (!mSkillIsRunning)
            return;

        // CameraActionIsPlay records that this skill started a scene camera action for
        // mAttackerID.
        CameraActionIsPlay = true;

        SceneLogicObjectManager.Instance.PlayCameraAction(mAttackerID);
    }
    public void StopCameraAction()
    {
        // Unlike PlayCameraAction, this does not check mSkillIsRunning, so the camera action can
        // be stopped after the skill has ended.
        SceneLogicObjectManager.Instance.StopCameraAction();

        CameraActionIsPlay = false;
    }

    public void HiddenCharacter()
    {
        if (!mSkillIsRunning)
            return;

        // mCharacterIsHidden makes hiding idempotent: repeated calls forward Hidden only once
        // until ShowCharacter resets the flag.
        if (mCharacterIsHidden)
            return;

        mAttackerRef.Hidden();

        mCharacterIsHidden = true;
    }
    public void ShowCharacter()
    {
        if (!mSkillIsRunning)
            return;

        if (!mCharacterIsHidden)
            return;

        mAttackerRef.Show();

        mCharacterIsHidden = false;
    }

    public string GetCurrentActionSequenceActionName()
    {
        // Returns an empty string rather than querying the animation agent when the skill is not
        // running.
        if (!mSkillIsRunning)
            return string.Empty;
        return mAttackerRef.AnimationModuleAgent.GetCurrentActionSequenceActionName();
    }

    public void EnableBeAutoLocked()
    {
        if (!mSkillIsRunning)
            return;

        // Enable and Disable set AutoLocked and EntityValid together and mirror the state in
        // mDisableBeAutoLockedFlag.
        mDisableBeAutoLockedFlag = false;
        mAttackerRef.AutoLocked = true;
        mAttackerRef.EntityValid = true;
    }
    public void DisableBeAutoLocked()
    {
        if (!mSkillIsRunning)
            return;

        mDisableBeAutoLockedFlag = true;
        mAttackerRef.AutoLocked = false;
        mAttackerRef.EntityValid = false;
    }

    public void LookToPlayer()
    {
        if (!mSkillIsRunning)
            return;

        // Rotates only when a manually controlled character exists and is not the attacker.
        // Transform.LookAt aims at the full 3D position, so a height difference also tilts the
        // root.
        if (cCharacterManager.Manual != null && cCharacterManager.Manual != mAttackerRef)
        {
            mAttackerRef.mCharacterRootGameObjectRef.transform.LookAt(
                cCharacterManager.Manual.mCharacterRootGameObjectRef.transform.position);
        }
    }

    public void OwnedBuffHasControl(int _uniqueBuffID)
    {
        if (!mSkillIsRunning)
            return;

        // The buff ID parameter is written before the event is sent, so the FSM can read it while
        // handling SkillEvent_OwnedBuff_HasCharacterControl.
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_OwnedBuff_UniqueID_int, _uniqueBuffID);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_OwnedBuff_HasCharacterControl);
    }

    // 技能替换内的数据统一管理接口
    // 目前写死，便于lua的接入
    // 后续数据类型扩展要注意同步改动下面其他的相关接口的数据参数类型
    // 通用组件池

    // 统一清理依据技能实例为单位的共享数据
    // 仅能在 SkillInstanceControllerSubSystemManager.cs中
    // 进行技能切换时进行本技能的缓存数据清除
    // 不要依据技能ID来进行共享数据的清除
    public static void CleanSkillShareData()
    {
        // These dictionaries are static and shared by every SkillControllerContext. The Count
        // checks only skip Clear on stores that are already empty.
        if (mSkillShareDataDictVec3.Count > 0)
            mSkillShareDataDictVec3.Clear();
        if (mSkillShareDataDictVec2.Count > 0)
            mSkillShareDataDictVec2.Clear();
        if (mSkillShareDataDictInt.Count > 0)
            mSkillShareDataDictInt.Clear();
        if (mSkillShareDataDictString.Count > 0)
            mSkillShareDataDictString.Clear();
    }

    /// <summary>
    /// Each static setter silently ignores an empty key, overwrites an existing key, and otherwise
    /// adds it, so the store holds one value per key.
    /// </summary>
    public static void SetSkillShareDataVector3(string _key, Vector3 _data)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        if (mSkillShareDataDictVec3.ContainsKey(_key))
            mSkillShareDataDictVec3[_key] = _data;
        else
            mSkillShareDataDictVec3.Add(_key, _data);
    }
    public static void SetSkillShareDataVector2(string _key, Vector2 _data)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        if (mSkillShareDataDictVec2.ContainsKey(_key))
            mSkillShareDataDictVec2[_key] = _data;
        else
            mSkillShareDataDictVec2.Add(_key, _data);
    }
    public static void SetSkillShareDataInt(string _key, int _data)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        if (mSkillShareDataDictInt.ContainsKey(_key))
            mSkillShareDataDictInt[_key] = _data;
        else
            mSkillShareDataDictInt.Add(_key, _data);
    }
    public static void SetSkillShareDataString(string _key, string _data)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        // An empty or null value is also rejected. Setting "" leaves any earlier string for that
        // key in place instead of clearing it.
        if (string.IsNullOrEmpty(_data))
        {
            // error
            return;
        }

        if (mSkillShareDataDictString.ContainsKey(_key))
            mSkillShareDataDictString[_key] = _data;
        else
            mSkillShareDataDictString.Add(_key, _data);
    }

    /// <summary>
    /// Each static getter returns the caller's _errorData for an empty or absent key. For example,
    /// GetSkillShareDataInt("k", -1) returns -1 before any SetSkillShareDataInt("k", ...) and again
    /// after CleanSkillShareData.
    /// </summary>
    public static Vector3 GetSkillShareDataVector3(string _key, Vector3 _errorData)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _errorData;
        }

        if (mSkillShareDataDictVec3.ContainsKey(_key))
            return mSkillShareDataDictVec3[_key];

        return _errorData;
    }
    public static Vector2 GetSkillShareDataVector2(string _key, Vector2 _errorData)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _errorData;
        }

        if (mSkillShareDataDictVec2.ContainsKey(_key))
            return mSkillShareDataDictVec2[_key];

        return _errorData;
    }
    public static int GetSkillShareDataInt(string _key, int _errorData)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _errorData;
        }

        if (mSkillShareDataDictInt.ContainsKey(_key))
            return mSkillShareDataDictInt[_key];

        return _errorData;
    }
    public static string GetSkillShareDataString(string _key, string _errorData)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _errorData;
        }

        if (mSkillShareDataDictString.ContainsKey(_key))
            return mSkillShareDataDictString[_key];

        return _errorData;
    }

    // 组件技能替换内的共享数据存取接口
    // 仅在技能实例中使用，程序与lua共用
    private void ClearSkillData()
    {
        // The per-instance dictionaries stay null until a setter first writes to them, so each
        // needs a null check. There is no per-instance string store.
        if (SkillDataDictVector3 != null && SkillDataDictVector3.Count > 0)
            SkillDataDictVector3.Clear();
        if (SkillDataDictVector2 != null && SkillDataDictVector2.Count > 0)
            SkillDataDictVector2.Clear();
        if (SkillDataDictInt != null && SkillDataDictInt.Count > 0)
            SkillDataDictInt.Clear();
    }
    public void SetSkillDataVector3(string _key, Vector3 _data)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        // The dictionary is created on first write, so a skill that never stores a Vector3
        // allocates nothing.
        if (SkillDataDictVector3 == null)
            SkillDataDictVector3 = new Dictionary<string, Vector3>();

        if (SkillDataDictVector3.ContainsKey(_key))
            SkillDataDictVector3[_key] = _data;
        else
            SkillDataDictVector3.Add(_key, _data);
    }
    public void SetSkillDataVector2(string _key, Vector2 _data)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        if (SkillDataDictVector2 == null)
            SkillDataDictVector2 = new Dictionary<string, Vector2>();

        if (SkillDataDictVector2.ContainsKey(_key))
            SkillDataDictVector2[_key] = _data;
        else
            SkillDataDictVector2.Add(_key, _data);
    }
    public void SetSkillDataInt(string _key, int _data)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        if (SkillDataDictInt == null)
            SkillDataDictInt = new Dictionary<string, int>();

        if (SkillDataDictInt.ContainsKey(_key))
            SkillDataDictInt[_key] = _data;
        else
            SkillDataDictInt.Add(_key, _data);
    }

    public Vector3 GetSkillDataVector3(string _key, Vector3 _errorData)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _errorData;
        }

        // A null dictionary means nothing has been written yet, so the caller's default is
        // returned.
        if (SkillDataDictVector3 != null)
        {
            if (SkillDataDictVector3.ContainsKey(_key))
                return SkillDataDictVector3[_key];
            else
                return _errorData;
        }
        else
            return _errorData;
    }
    public Vector2 GetSkillDataVector2(string _key, Vector2 _errorData)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _errorData;
        }

        if (SkillDataDictVector2 != null)
        {
            if (SkillDataDictVector2.ContainsKey(_key))
                return SkillDataDictVector2[_key];
            else
                return _errorData;
        }
        else
            return _errorData;
    }
    public int GetSkillDataInt(string _key, int _errorData)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _errorData;
        }

        if (SkillDataDictInt != null)
        {
            if (SkillDataDictInt.ContainsKey(_key))
                return SkillDataDictInt[_key];
            else
                return _errorData;
        }
        else
            return _errorData;
    }

    // 通用技能宏HayFSM层面的全局数据
    // GlobalShareData
    public void SetGlobalShareDataBool(string _key, bool _value, bool _KeepAlive)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        // The bool unit is created on first write. _KeepAlive is passed to SetData with the value,
        // and DiscardGlobalShareData later removes entries through DelAllDataWithoutAlive.
        if (GlobalShareData_Bool == null)
            GlobalShareData_Bool = new GlobalShareDataAUXUnit<bool>();

        GlobalShareData_Bool.SetData(_key, _value, _KeepAlive);
    }
    public void DelGlobalShareDataBool(string _key)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }
        // Deletion only touches this instance's unit, and only after VerifyKey confirms the key is
        // there.
        if (GlobalShareData_Bool != null && GlobalShareData_Bool.VerifyKey(_key))
        {
            GlobalShareData_Bool.DelData(_key);
        }
    }

    public bool QueryGlobalShareDataBool(string _key, bool _defaultValue)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _defaultValue;
        }

        // Reads go through the static CommonShareDataModule, not GlobalShareData_Bool, so the
        // query works even while this instance's unit is still null. The default is returned when
        // Verify fails.
        if (CommonShareDataModule.Verify<bool>(_key))
        {
            return CommonShareDataModule.QueryData<bool>(_key);
        }
        else
            return _defaultValue;
    }

    public void SetGlobalShareDataInt(string _key, int _value, bool _KeepAlive)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        // Like the other typed units, the int unit is created lazily. Set, Del and Query for int,
        // Vector2, Vector3 and string follow the same pattern as bool.
        if (GlobalShareData_Int == null)
            GlobalShareData_Int = new GlobalShareDataAUXUnit<int>();

        GlobalShareData_Int.SetData(_key, _value, _KeepAlive);
    }
    public void DelGlobalShareDataInt(string _key)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }
        if (GlobalShareData_Int != null && GlobalShareData_Int.VerifyKey(_key))
        {
            GlobalShareData_Int.DelData(_key);
        }
    }
    /// <summary>
    /// Returns _defaultValue for an empty key or when CommonShareDataModule has no int under that
    /// key.
    /// </summary>
    public int QueryGlobalShareDataInt(string _key, int _defaultValue)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _defaultValue;
        }

        if (CommonShareDataModule.Verify<int>(_key))
        {
            return CommonShareDataModule.QueryData<int>(_key);
        }
        else
            return _defaultValue;
    }

    public void SetGlobalShareDataVector2(string _key, Vector2 _value, bool _KeepAlive)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        if (GlobalShareData_Vector2 == null)
            GlobalShareData_Vector2 = new GlobalShareDataAUXUnit<Vector2>();

        GlobalShareData_Vector2.SetData(_key, _value, _KeepAlive);
    }
    public void DelGlobalShareDataVector2(string _key)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }
        if (GlobalShareData_Vector2 != null && GlobalShareData_Vector2.VerifyKey(_key))
        {
            GlobalShareData_Vector2.DelData(_key);
        }
    }
    public Vector2 QueryGlobalShareDataVector2(string _key, Vector2 _defaultValue)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _defaultValue;
        }

        if (CommonShareDataModule.Verify<Vector2>(_key))
        {
            return CommonShareDataModule.QueryData<Vector2>(_key);
        }
        else
            return _defaultValue;
    }

    public void SetGlobalShareDataVector3(string _key, Vector3 _value, bool _KeepAlive)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }

        if (GlobalShareData_Vector3 == null)
            GlobalShareData_Vector3 = new GlobalShareDataAUXUnit<Vector3>();

        GlobalShareData_Vector3.SetData(_key, _value, _KeepAlive);
    }
    public void DelGlobalShareDataVector3(string _key)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }
        if (GlobalShareData_Vector3 != null && GlobalShareData_Vector3.VerifyKey(_key))
        {
            GlobalShareData_Vector3.DelData(_key);
        }
    }
    public Vector3 QueryGlobalShareDataVector3(string _key, Vector3 _defaultValue)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _defaultValue;
        }
        if (CommonShareDataModule.Verify<Vector3>(_key))
        {
            return CommonShareDataModule.QueryData<Vector3>(_key);
        }
        else
            return _defaultValue;
    }

    public void SetGlobalShareDataString(string _key, string _value, bool _KeepAlive)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }
        // A null or empty _value is not rejected here, unlike SetSkillShareDataString, so it
        // reaches SetData as given.
        if (GlobalShareData_String == null)
            GlobalShareData_String = new GlobalShareDataAUXUnit<string>();

        GlobalShareData_String.SetData(_key, _value, _KeepAlive);
    }
    public void DelGlobalShareDataString(string _key)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return;
        }
        if (GlobalShareData_String != null && GlobalShareData_String.VerifyKey(_key))
        {
            GlobalShareData_String.DelData(_key);
        }
    }
    public string QueryGlobalShareDataString(string _key, string _defaultValue)
    {
        if (string.IsNullOrEmpty(_key))
        {
            // error
            return _defaultValue;
        }
        if (CommonShareDataModule.Verify<string>(_key))
        {
            return CommonShareDataModule.QueryData<string>(_key);
        }
        else
            return _defaultValue;
    }

    /// <summary>
    /// Every unit may be null because each is created on first write. Reset is applied to whichever
    /// units exist.
    /// </summary>
    private void ResetGlobalShareData()
    {
        if (GlobalShareData_Bool != null)
            GlobalShareData_Bool.Reset();
        if (GlobalShareData_Int != null)
            GlobalShareData_Int.Reset();
        if (GlobalShareData_String != null)
            GlobalShareData_String.Reset();
        if (GlobalShareData_Vector2 != null)
            GlobalShareData_Vector2.Reset();
        if (GlobalShareData_Vector3 != null)
            GlobalShareData_Vector3.Reset();
    }
    /// <summary>
    /// Removes entries from each existing unit through DelAllDataWithoutAlive(true), a different
    /// call from the Reset used by ResetGlobalShareData.
    /// </summary>
    private void DiscardGlobalShareData()
    {
        if (GlobalShareData_Bool != null)
            GlobalShareData_Bool.DelAllDataWithoutAlive(true);
        if (GlobalShareData_Int != null)
            GlobalShareData_Int.DelAllDataWithoutAlive(true);
        if (GlobalShareData_String != null)
            GlobalShareData_String.DelAllDataWithoutAlive(true);
        if (GlobalShareData_Vector2 != null)
            GlobalShareData_Vector2.DelAllDataWithoutAlive(true);
        if (GlobalShareData_Vector3 != null)
            GlobalShareData_Vector3.DelAllDataWithoutAlive(true);
    }


    public void PlayNextSkillAction()
    {
        if (!mSkillIsRunning)
            return;

        if (!mIsHasAttackerControl)
            return;

        // While mSkillIsFirstPlayActionFlag is set, advancing the sequence does nothing.
        // AddSkillAction clears the flag when the first action is queued.
        if (mSkillIsFirstPlayActionFlag)
            return;

        if (IsDeadSkill)
            return;

        mAttackerRef.AnimationModuleAgent.PlayNextSequenceActionFromSkill(UniqueID);
    }
    public void AddSkillAction(string _actionSlotName, float _speed, bool _OnceMode, float _actionPlayLenght,
        bool _ActionStopMode, bool _crossMode, float _duration, float _destNormalizedTime)
    {
        if (!mSkillIsRunning)
            return;

        if (!mIsHasAttackerControl)
            return;

        if (IsDeadSkill)
            return;

        if (string.IsNullOrEmpty(_actionSlotName))
            return;

        // A negative play length is rejected; zero is accepted.
        if (_actionPlayLenght < 0)
            return;

        // On the first added action, the current actions are stopped before the flag is cleared.
        // Later calls skip this, so only the first add interrupts what was playing.
        if (mSkillIsFirstPlayActionFlag)
        {
            StopSkillActionManual();
            mSkillIsFirstPlayActionFlag = false;
        }

        // IsNormalSkill and UniqueID are passed along so the animation agent can tie the queued
        // action to this skill instance.
        mAttackerRef.AnimationModuleAgent.AddActionFromSkill(_actionSlotName, _speed, IsNormalSkill, _OnceMode,
            _actionPlayLenght, _ActionStopMode, _crossMode, _duration, _destNormalizedTime, UniqueID);
    }

    public void SetAttackerPosition(Vector3 position)
    {
        if (!mSkillIsRunning)
            return;

        mAttackerRef.SetPosition(position);
    }

    public Vector3 GetWeaponShootPosition()
    {
        // Falls back to the root position when the skill is not running or the attacker has no
        // shoot transform at index 0.
        if (!mSkillIsRunning)
            return mAttackerRef.mCharacterRootGameObjectRef.transform.position;

        Transform weaponShootTransform = mAttackerRef.GetSkillShootPosition(0);
        if (weaponShootTransform == null)
            return mAttackerRef.mCharacterRootGameObjectRef.transform.position;

        return weaponShootTransform.position;
    }

    public void ChangeWeapon(string _weaponName)
    {
        if (!mSkillIsRunning)
            return;
        if (!mIsHasAttackerControl)
            return;

        // mIsActivedWeaponFlag marks that this skill swapped the weapon. It is set before the
        // change here and cleared only after RestoreDefaultWeapon.
        mIsActivedWeaponFlag = true;
        mAttackerRef.ChangeWeapon(_weaponName);
    }

    public void RestoreDefaultWeapon()
    {
        if (!mSkillIsRunning)
            return;
        if (!mIsHasAttackerControl)
            return;

        mAttackerRef.RestoreDefaultWeapon();
        mIsActivedWeaponFlag = false;
    }

    public void ActivedRightHandWeapon()
    {
        if (!mSkillIsRunning)
            return;
        if (!mIsHasAttackerControl)
            return;

        mAttackerRef.ActivedRightHandWeapon();
    }
    public void ActivedLeftHandWeapon()
    {
        if (!mSkillIsRunning)
            return;
        if (!mIsHasAttackerControl)
            return;

        mAttackerRef.ActivedLeftHandWeapon();
    }
    public void DeactivedRightHandWeapon()
    {
        if (!mSkillIsRunning)
            return;
        if (!mIsHasAttackerControl)
            return;

        mAttackerRef.DeactivedRightHandWeapon();
    }

    public GameObject GetHandWeaponDummyObject(bool isRight)
    {
        // Returns null when the skill is not running. Unlike the activate and deactivate calls, it
        // does not require attacker control.
        if (!mSkillIsRunning)
            return null;

        return isRight
            ? mAttackerRef.GetRightHandWeaponLinkDummy()
            : mAttackerRef.GetLeftHandWeaponLinkDummy();
    }

    public void DeactivedLeftHandWeapon()
    {
        if (!mSkillIsRunning)
            return;
        if (!mIsHasAttackerControl)
            return;

        mAttackerRef.DeactivedLeftHandWeapon();
    }

    public void PauseEffect(GameObject _effectobj, int FrameCount)
    {
        if (!mSkillIsRunning)
            return;

        if (_effectobj == null)
            return;
        EffectInstanceController effectCtrl = _effectobj.GetComponent<EffectInstanceController>();
        if (effectCtrl == null)
            return;

        // A frame count below 1 is rejected after the component lookup, so nothing is paused or
        // scheduled.
        if (FrameCount < 1)
            return;
        // The timer event is taken from the pool before pausing. If none is available, the method
        // returns with the effect still playing, so it is never paused without a resume scheduled.
        EffectResumeEvent _event = TimerEventCreater.Timer<EffectResumeEvent>();
        if (_event == null)
            return;
        effectCtrl.Pause();
        _event.mEffectInstanceControllerRef = effectCtrl;

        // The timer ID is recorded in mUsedTimerIDList, and AutoResumeEffectHandler resumes the
        // effect referenced by the event when the timer fires.
        mUsedTimerIDList.Add(TimeDispatcher.Timer(AutoResumeEffectHandler, _event, (float) FrameCount, false));
    }

    void AutoResumeEffectHandler(float time, TimerEventObject _event)
    {
        // The event must be an EffectResumeEvent still holding a controller; otherwise nothing is
        // resumed.
        EffectResumeEvent ev = _event as EffectResumeEvent;
        if (ev != null && ev.mEffectInstanceControllerRef != null)
            ev.mEffectInstanceControllerRef.Resume();
    }

    public void PauseEffect(GameObject _effectobj)
    {
        if (!mSkillIsRunning)
            return;

        if (_effectobj == null)
            return;
        EffectInstanceController effectCtrl = _effectobj.GetComponent<EffectInstanceController>();
        if (effectCtrl == null)
            return;

        // This overload pauses with no timer, so the effect stays paused until ResumeEffect is
        // called.
        effectCtrl.Pause();
    }

    public void StopEffect(GameObject _effectobj)
    {
        if (!mSkillIsRunning)
            return;

        if (_effectobj == null)
            return;
        EffectInstanceController effectCtrl = _effectobj.GetComponent<EffectInstanceController>();
        if (effectCtrl == null)
            return;
        effectCtrl.Stop();
    }

    public void StopEmission(GameObject _effectobj)
    {
        if (!mSkillIsRunning)
            return;

        if (_effectobj == null)
            return;
        EffectInstanceController effectCtrl = _effectobj.GetComponent<EffectInstanceController>();
        if (effectCtrl == null)
            return;
        effectCtrl.StopEmission();
    }

    public void ResumeEffect(GameObject _effectobj)
    {
        //args:(effectobj)
        if (_effectobj == null)
            return;

        EffectInstanceController effectCtrl = _effectobj.GetComponent<EffectInstanceController>();
        if (effectCtrl == null)
            return;

        effectCtrl.Resume();
    }

    public void PauseCharacterAnimation(int FrameCount)
    {
        if (!mSkillIsRunning)
            return;

        if (!mIsHasAttackerControl)
            return;

        if (FrameCount < 1)
            return;

        // If the character is already paused, no timer is scheduled, so an earlier pause is not
        // extended.
        if (mPauseCharacter)
            return;

        // The pooled event is kept in _PauseAnimationTimeEvent and its timer ID added to
        // mUsedTimerIDList before the animation is paused.
        _PauseAnimationTimeEvent = TimerEventCreater.Timer<TimerEventObject>();
        mUsedTimerIDList.Add(TimeDispatcher.Timer(AutoResumeCharacterAnimationHandler, _PauseAnimationTimeEvent,
            (uint) FrameCount, false));

        PauseCharacterAnimation();
    }

    void AutoResumeCharacterAnimationHandler(float time, TimerEventObject _event)
    {
        // The handler removes its own timer ID, returns the event to the pool and clears the field
        // before resuming the animation.
        mUsedTimerIDList.Remove(_event.UniqueID);
        TimerEventCreater.Discard<TimerEventObject>(_event);
        _PauseAnimationTimeEvent = null;

        ResumeCharacterAnimation();
    }

    /// <summary>
    /// 暂停角色动画
    /// </summary>
    public void PauseCharacterAnimation()
    {
        if (!mSkillIsRunning)
            return;

        if (!mIsHasAttackerControl)
            return;

        if (mPauseCharacter)
            return;

        // The flag is set before PauseAction, and ResumeCharacterAnimation clears it only after
        // ResumeAction, so each runs once per pause.
        mPauseCharacter = true;

        mAttackerRef.AnimationModuleAgent.PauseAction();
    }

    /// <summary>
    /// 恢复角色动画
    /// </summary>
    public void ResumeCharacterAnimation()
    {
        if (!mSkillIsRunning)
            return;

        if (!mIsHasAttackerControl)
            return;

        if (!mPauseCharacter)
            return;

        mAttackerRef.AnimationModuleAgent.ResumeAction();

        mPauseCharacter = false;
    }

    public void AddOwnedBuff(int buffUniqueID)
    {
        if (!mSkillIsRunning)
            return;

        // Records the buff as owned by this skill. OwnedBuffFinished removes it again.
        mOwnedBuffs.Add(buffUniqueID);
    }
    public void OwnedBuffFinished(int buffUniqueID, int _message)
    {
        if (!mSkillIsRunning)
            return;

        // The exit message is written before the finish event, so the FSM reads it while handling
        // SkillEvent_OwnedBuff_Finished. The ID is removed only when present.
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_OwnedBuff_ExitMessage_int, _message);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_OwnedBuff_Finished);

        if (mOwnedBuffs.Contains(buffUniqueID))
            mOwnedBuffs.Remove(buffUniqueID);
    }

    public void StartWeaponTrail()
    {
        if (!mSkillIsRunning)
            return;

        if (!mIsHasAttackerControl)
            return;

        if (mWeaponTrailIsStart)
            return;

        mWeaponTrailIsStart = true;

        mAttackerRef.StartWeaponTrail();
    }
    public void StopWeaponTrail()
    {
        // Unlike StartWeaponTrail, there is no mSkillIsRunning check here, but attacker control is
        // still required.
        if (!mIsHasAttackerControl)
            return;

        if (!mWeaponTrailIsStart)
            return;

        mWeaponTrailIsStart = false;

        mAttackerRef.StopWeaponTrail();
    }

    public void ShowCharacterStickEffect(string _effectName, bool _keepAlive = false)
    {
        if (!mSkillIsRunning)
            return;

        if (string.IsNullOrEmpty(_effectName))
            return;

        // The dictionary maps effect name to its keep-alive flag. All three branches end with the
        // name mapped to the latest _keepAlive value.
        if (SkillActivedCharacterStickEffects == null)
        {
            SkillActivedCharacterStickEffects = new Dictionary<string, bool>();
            SkillActivedCharacterStickEffects.Add(_effectName, _keepAlive);
        }
        else if (SkillActivedCharacterStickEffects.Count > 0)
        {
            if (SkillActivedCharacterStickEffects.ContainsKey(_effectName))
                SkillActivedCharacterStickEffects[_effectName] = _keepAlive;
            else
                SkillActivedCharacterStickEffects.Add(_effectName, _keepAlive);
        }
        else
        {
            SkillActivedCharacterStickEffects.Add(_effectName, _keepAlive);
        }

        mAttackerRef.ShowCharacterStickEffect(_effectName);
    }
    public void HideCharacterStickEffect(string _effectName)
    {
        if (!mSkillIsRunning)
            return;

        if (string.IsNullOrEmpty(_effectName))
            return;
        // The name is dropped from tracking whether or not it was there, and the hide call is
        // forwarded either way.
        if (SkillActivedCharacterStickEffects != null)
            SkillActivedCharacterStickEffects.Remove(_effectName);

        mAttackerRef.HideCharacterStickEffect(_effectName);
    }

    public void HideAllCharacterStickEffectOnExit()
    {
        if (SkillActivedCharacterStickEffects != null && SkillActivedCharacterStickEffects.Count > 0)
            foreach (var pair in SkillActivedCharacterStickEffects)
            {
                // On exit, effects shown with keep-alive true stay visible and all others are
                // hidden. The dictionary itself is not cleared here.
                if (pair.Value)
                    continue;

                mAttackerRef.HideCharacterStickEffect(pair.Key);
            }
    }
}
