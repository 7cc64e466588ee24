using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lets xLua scripts call into this class; InitLuaContext hands each instance to its own Lua
/// environment as csContext, so the public methods below are what Lua buff actions can reach.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class BuffControllerContext : iManagedObjectInterface
{
    private static readonly float mDefaultSkillAliveTime = 1f;

    private static readonly int BuffDelayStopTimeFrameCount = 1;
    /// <summary>
    /// Pool resource type for the controller prefab requested in InitObject and returned in
    /// Destory.
    /// </summary>
    public static readonly ResType BuffControllerResType = ResType.T_Inner_BuffController;
    /// <summary>
    /// Resource type passed with every effect request, whether point, line or animator effect.
    /// </summary>
    public static readonly ResType SkillEffectObjectType = ResType.T_SkillEffect;

    public static readonly string mFsmMainControllerName = "MainController";
    public static readonly string mFsmActionControllerName = "ActionController";
    public static readonly string mFsmCharacterPositionControllerName = "CharacterPositionController";
    public static readonly string mFsmSpecialEventHandlerName = "SpecialEventHandler";
    // 四控制器内嵌变量名
    public static readonly string mFsmVar_MainController_Fsm_Name = "MainController_Fsm";
    /// <summary>
    /// These names are the FSM variables that InitComponentInnerLink fills with the other
    /// controllers' references, so the controller prefabs' FSMs need variables with exactly these
    /// names for the links to land.
    /// </summary>
    public static readonly string mFsmVar_ActionController_Fsm_Name = "ActionController_Fsm";
    public static readonly string mFsmVar_CharacterPositionController_Fsm_Name = "CharacterPositionController_Fsm";
    public static readonly string mFsmVar_SpecialEventHandler_Fsm_Name = "SpecialEventHandler_Fsm";

    #region ***** FSM BackupContext *****
    /// <summary>
    /// Keyed by buff template ID string and shared by every instance. The first instance of a
    /// template records its state machines' initial variables here, and every later Start restores
    /// them, so values left by an earlier run never carry over.
    /// </summary>
    private static Dictionary<string, BuffControllerDataBackup> mBuffControllerContextDataBackupDict = new Dictionary<string, BuffControllerDataBackup>();
    #endregion

    #region ***** BUFF CommonShareData *****
    /// <summary>
    /// Static store shared across all effects of every template. Entries stay until
    /// CleanBuffShareData clears all four dictionaries; no per-effect cleanup touches them.
    /// </summary>
    private static Dictionary<string, Vector3> mBuffShareDataDictVec3 = new Dictionary<string, Vector3>();
    private static Dictionary<string, Vector2> mBuffShareDataDictVec2 = new Dictionary<string, Vector2>();
    private static Dictionary<string, int> mBuffShareDataDictInt = new Dictionary<string, int>();
    private static Dictionary<string, string> mBuffShareDataDictString = new Dictionary<string, string>();
    #endregion

    #region >>>>>> BUFF ExportAction Request <<<<<<
    /// <summary>
    /// 接收技能输出事件请求时,如果会改变BUFF内相关数据,可使用此方法生成SHAREDATA词条KEY
    /// 使用示例()
    /// string finallyKey = GenerateShareDataKey(true,true,true,false,"StaticDataKey","");
    /// </summary>
    /// <param name="_includeCampKey">KEY的生成和当前BUFF区域有关(阵营关系)</param>
    /// <param name="_includeMasterTemplate">KEY的生成和当前BUFF所有者有关(BUFF所有者ID或BUFF所有者的模板ID)</param>
    /// <param name="_includeBuffTemplate">KEY的生成和当前BUFF控制器有关(BUFF的模板ID)</param>
    /// <param name="_UserCustomKey1">KEY的生成与发送技能或BUFF的ID有关</param>
    /// <param name="_UserCustomKey2">KEY的生成的动态支持</param>
    public string GenerateShareDataKey(bool _includeCampKey, bool _isHostileCamp, bool _includeMasterTemplate, bool _includeBuffTemplate, string _UserCustomKey1, string _UserCustomKey2)
    {
        // Callers get this fixed sentinel while the effect is not running, so keys built during
        // that time all collide on one entry.
        if (!mBuffIsRunning) { return "__ErrorKey__"; }

        // Parts are concatenated with no separator, so different combinations can produce the same
        // key. For example, custom keys "AB" + "" and "A" + "B" both give "...AB".
        string tempKey = string.Empty;
        // With _isHostileCamp the camp part comes from the opposing camp returned by GetHostile,
        // so a buff can build keys that address the other side's data.
        if (_includeCampKey) { tempKey += CharacterConfigDefine.GenerateShareDataKey(_isHostileCamp ? CharacterConfigDefine.GetHostile(mBufferRef.Camp) : mBufferRef.Camp); }
        // The owner's template ID is appended as decimal text. For example, with a camp part P,
        // owner template 1001, buff template string B7 and custom key X, the result is P1001B7X.
        if (_includeMasterTemplate) { tempKey += mBufferRef.TemplateID.ToString(); }
        if (_includeBuffTemplate) { tempKey += mBuffTemplateIDString; }
        if (!string.IsNullOrEmpty(_UserCustomKey1)) { tempKey += _UserCustomKey1; }
        if (!string.IsNullOrEmpty(_UserCustomKey2)) { tempKey += _UserCustomKey2; }
        return tempKey;
    }

    /// <summary>
    /// 技能作用到目标后,SEND一次事件到此BUFF监听的目标(一个技能可以对多个目标释放,那么将有多个SEND事件到此BUFF监听器)
    /// </summary>
    /// <param name="_isDamaged">当前接收的技能输出行为是否是损伤</param>
    /// <param name="_importValue">当前接收的技能输出行为表现数值</param>
    /// <param name="_SkillerHostID">当前接受的技能输出是由什么ID的技能发出</param>
    public void HostImportSkillExportEvent(bool _isDamaged, int _importValue, ulong _SkillerHostID)
    {
        if (!mBuffIsRunning) { return; }
        // This matches Start, which registers for these events with the hit receiver only when
        // EnableDamageMonitor is set, and Stop, which unregisters under the same check.
        if (!EnableDamageMonitor) { return; }

        // The FSMs only hold string IDs, so the numeric ID is converted before it is stored.
        string skillerIDStr = cCharacterManager.GetCharacterStringIDFromUlongID(_SkillerHostID);
        // Both parameters are written before the event is sent, so the FSM state that handles the
        // event reads this hit's values rather than the previous one's.
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_HostReceiveSkillExport_Value_int, _importValue);
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_HostReceiveSkillExport_SkillerID_string, skillerIDStr);
        // Damage and cure go to separate FSM events, and only one is ever sent per call.
        if (_isDamaged)
        {
            SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_HostReceiveSkillExportEvent_Damage);
            return;
        }
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_HostReceiveSkillExportEvent_Cure);
    }

    /// <summary>
    /// Same as the skill version, but it fills the buff-export variables. A handler that reads the
    /// skill-export variables here would see stale values.
    /// </summary>
    public void HostImportBuffExportEvent(bool _isDamaged, int _importValue, ulong _BuffMasterID)
    {
        if (!mBuffIsRunning) { return; }
        if (!EnableDamageMonitor) { return; }

        string buffMasterIDStr = cCharacterManager.GetCharacterStringIDFromUlongID(_BuffMasterID);
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_HostReceiveBuffExport_Value_int, _importValue);
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_HostReceiveBuffExport_BuffMasterID_string, buffMasterIDStr);
        // Damage and cure are again exclusive, so exactly one of the two buff-export events goes
        // out for each call that passes the gates.
        if (_isDamaged)
        {
            SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_HostReceiveBuffExportEvent_Damage);
            return;
        }
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_HostReceiveBuffExportEvent_Cure);
    }
    /// <summary>
    /// This event is not gated by EnableDamageMonitor, unlike the two import events above; it only
    /// requires the effect to be running.
    /// </summary>
    public void BuffAbosorbHPEvent(int AbosorbHPValue, bool _isSkillExport)
    {
        if (!mBuffIsRunning) { return; }
        // The absorbed value and the skill-or-buff origin flag are both written before the single
        // absorb event, so a handler reads this call's pair rather than a mix of calls.
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buff_AbosorbHPValue_int, AbosorbHPValue);
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buff_AbosorbHPIsSkillExport_bool, _isSkillExport);
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_AbosorbHPEvent);
    }
    #endregion

    #region Debuff Buff与Passive Skill Detect
    /// <summary>
    /// Group checks are delegated to the owner. While stopped they answer false, so an FSM
    /// condition never sees groups through a buff that is not running.
    /// </summary>
    public bool HasBuffGroup(int eIdx)
    {
        if (!mBuffIsRunning) { return false; }
        return mBufferRef.HasBuffGroup(eIdx);
    }

    public bool HasBuffTemplateGroup(int eIdx)
    {
        if (!mBuffIsRunning) { return false; }
        return mBufferRef.HasBuffTemplateGroup(eIdx);
    }
    /// <summary>
    /// Same running gate as the group checks: a stopped buff reports every passive skill as
    /// inactive, whatever the owner holds.
    /// </summary>
    public bool VerifyPassiveSkillAvtived(int _PassiveSkill)
    {
        if (!mBuffIsRunning) { return false; }
        return mBufferRef.VerifyPassiveSkillAvtived(_PassiveSkill);
    }
    #endregion

    #region BUFF Indirect ControlCharacter interface
    public float GetBufferMoveSpeed()
    {
        // 1 is the neutral speed returned when the effect is not running or has no owner.
        if (!mBuffIsRunning) { return 1f; }
        if (mBufferRef != null)
        {
            return mBufferRef.BattleEntitySpeed;
        }
        return 1f;
    }

    /// <summary>
    /// The out position is left unchanged on every false return. The radius is written before the
    /// running check, so it reads mBufferRef and needs a bound character even while the effect is
    /// stopped.
    /// </summary>
    public bool GetBufferCharmID(ref Vector3 _charmPosition, ref float _charmRadius)
    {
        _charmRadius = mBufferRef.CharacterRadius;
        if (!mBuffIsRunning) { return false; }
        // A charm ID of 0 means no charm source.
        if (mBufferRef.BattleEntityCharmID == 0) { return false; }
        // The charm source is looked up in the battle group by its numeric ID. A source that has
        // left that group, or that is not an available target, counts as no charm.
        iCharacterControllerBaseInterface temp = cCharacterManager.GetCharacterInBattleAllGroup(mBufferRef.BattleEntityCharmID);
        if (temp == null) { return false; }
        if (!temp.AvailableTarget) { return false; }
        _charmPosition = temp.AveWorldPosition;
        // The height is taken from the target's last valid ground height, so an airborne target
        // still yields a point on the ground.
        _charmPosition.y = temp.LastStandValidGroundHeight;
        // On success the radius is replaced by the charm source's radius, so the caller gets the
        // source's ground position and size together. Every false return after the running check
        // keeps the owner's radius written at the top.
        _charmRadius = temp.CharacterRadius;
        return true;
    }

    /// <summary>
    /// Returns null both when stopped and when unbound; otherwise the owner resolves the dummy
    /// object by its name.
    /// </summary>
    public GameObject GetDummyObjectFromBuffer(string dummobjectName)
    {
        if (!mBuffIsRunning) { return null; }
        if (mBufferRef != null)
        {
            return mBufferRef.GetDummyObject(dummobjectName);
        }
        return null;
    }

    #region Common BUFF Logic Method

    public void BuffExportAction()
    {
        if (!mBuffIsRunning) { return; }
        // A delta of 0 skips the call entirely, so no zero-damage hit or floating text is
        // produced.
        if (Config.BuffExportDeltaValue != 0)
        {
            // The signed config delta goes to the owner's HitDamage with a null second argument
            // and TOP floating text; this method does not itself decide between damage and
            // healing.
            mBufferRef.HitDamage(Config.BuffExportDeltaValue, null, FutterTextType.TOP);
        }
    }

    /// <summary>
    /// An empty string is also the stopped answer, so a caller cannot tell a stopped buff from an
    /// empty action name.
    /// </summary>
    public string GetCurrentActionSequenceActionName()
    {
        if (!mBuffIsRunning) { return string.Empty; }
        return mBufferRef.AnimationModuleAgent.GetCurrentActionSequenceActionName();
    }

    #region BindingSkill Data API

    /// <summary>
    /// 绑定技能的DATA获得
    /// </summary>
    public Vector3 GetBindingSkillDataVector3(string _key, Vector3 _errorData)
    {
        // int.MinValue marks "no owning skill". It is the value set when the effect is loaded onto
        // a character and again by OwnedSkillFinished.
        if (OwnerSkillUniqueID == int.MinValue) return _errorData;
        if (string.IsNullOrEmpty(_key)) return _errorData;
        // The skill context is fetched by ID on every call rather than cached, so once the manager
        // no longer holds it the fallback is returned.
        SkillControllerContext skillControllerContextRef = SkillControllerContextManager.GetSkillControllerContext(OwnerSkillUniqueID);
        if (skillControllerContextRef == null) return _errorData;
        return skillControllerContextRef.GetSkillDataVector3(_key, _errorData);
    }
    public Vector2 GetBindingSkillDataVector2(string _key, Vector2 _errorData)
    {
        // Same chain as the Vector3 getter: an unbound owner ID, an empty key or a missing skill
        // context each return _errorData unchanged.
        if (OwnerSkillUniqueID == int.MinValue) return _errorData;
        if (string.IsNullOrEmpty(_key)) return _errorData;
        SkillControllerContext skillControllerContextRef = SkillControllerContextManager.GetSkillControllerContext(OwnerSkillUniqueID);
        if (skillControllerContextRef == null) return _errorData;
        return skillControllerContextRef.GetSkillDataVector2(_key, _errorData);
    }
    public int GetBindingSkillDataInt(string _key, int _errorData)
    {
        if (OwnerSkillUniqueID == int.MinValue) return _errorData;
        if (string.IsNullOrEmpty(_key)) return _errorData;
        SkillControllerContext skillControllerContextRef = SkillControllerContextManager.GetSkillControllerContext(OwnerSkillUniqueID);
        if (skillControllerContextRef == null) return _errorData;
        return skillControllerContextRef.GetSkillDataInt(_key, _errorData);
    }
    #endregion

    #endregion

    #region 伤害查询接口
    public int RequestBuffDamaged()
    {
        // Both paths return 0.
        if (!mBuffIsRunning) { return 0; }
        return 0;
    }
    #endregion
    #endregion

    #region BUFF Indirect ControlCharacter interface

    /// <summary>
    /// Moves the owner directly. Unlike the action methods it needs no animation control, only a
    /// running buff.
    /// </summary>
    public void SetBufferPosition(Vector3 position)
    {
        if (!mBuffIsRunning) { return; }
        mBufferRef.SetPosition(position);
    }

    /// <summary>
    /// 通知开始下一个动作
    /// </summary>
    public void PlayNextBuffAction()
    {
        if (!mBuffIsRunning) { return; }
        if (!mIsHasBufferControl) { return; }
        // A next-action request does nothing until AddBuffAction or PlayBuffAction has queued the
        // first buff action.
        if (IsBuffIsFirstActionFlag) { return; }
        // UniqueID tells the animation agent which buff's sequence to advance, so one buff cannot
        // step another's sequence.
        mBufferRef.AnimationModuleAgent.PlayNextSequenceActionFromBuff(UniqueID);
    }
    /// <summary>
    /// 给BUFF添加一个动作
    /// </summary>
    public void AddBuffAction(string _actionSlotName, float _speed, bool _OnceMode, float _actionPlayLenght, bool _ActionStopMode, bool _crossMode, float _duration, float _destNormalizedTime)
    {
        if (!mBuffIsRunning) { return; }
        if (!mIsHasBufferControl) { return; }
        if (string.IsNullOrEmpty(_actionSlotName)) { return; }
        // A negative play length rejects the request before any state changes, while 0 passes
        // through to AddActionFromBuff.
        if (_actionPlayLenght < 0) { return; }

        // The first action this effect adds first stops whatever sequence the character was
        // playing. Later adds append to the effect's own sequence instead.
        if (IsBuffIsFirstActionFlag)
        {
            StopBuffActionManual(false);
            IsBuffIsFirstActionFlag = false;
        }
        // The same UniqueID ties the queued action to this buff, as in PlayNextBuffAction and
        // StopBuffActionManual.
        mBufferRef.AnimationModuleAgent.AddActionFromBuff(_actionSlotName, _speed, _OnceMode, _actionPlayLenght, _ActionStopMode, _crossMode, _duration, _destNormalizedTime, UniqueID);
    }
    #region On_Off Buffer Effect Handle
    public void StartIceEffect()
    {
        if (!mBuffIsRunning) { return; }
        // The flag makes start and stop idempotent, so the receiver gets each call at most once,
        // in pairs.
        if (mIceEffectFlag) { return; }
        // HitedReceiverAgentRef is taken from the character when the buff is loaded, so these
        // calls reach the owner's receiver.
        HitedReceiverAgentRef.StartBuffIceEffect();
        mIceEffectFlag = true;
    }
    public void StopIceEffect()
    {
        if (!mBuffIsRunning) { return; }
        if (!mIceEffectFlag) { return; }
        HitedReceiverAgentRef.StopBuffIceEffect();
        mIceEffectFlag = false;
    }
    /// <summary>
    /// The OnExit variants skip the running check, because Stop runs after mBuffIsRunning has
    /// already been cleared and the normal Stop methods would return early.
    /// </summary>
    public void StopIceEffectOnExit()
    {
        if (!mIceEffectFlag) { return; }
        HitedReceiverAgentRef.StopBuffIceEffect();
        mIceEffectFlag = false;
    }

    /// <summary>
    /// Same flag pairing as the ice effect. A freeze color still on when the buff stops is turned
    /// off by Stop through StopFreezeBuffColorEffectOnExit.
    /// </summary>
    public void StartFreezeBuffColorEffect()
    {
        if (!mBuffIsRunning) { return; }
        if (mFreezeBuffColorEffectFlag) { return; }
        HitedReceiverAgentRef.StartFreezeBuffColorEffect();
        mFreezeBuffColorEffectFlag = true;
    }
    public void StopFreezeBuffColorEffect()
    {
        if (!mBuffIsRunning) { return; }
        if (!mFreezeBuffColorEffectFlag) { return; }
        HitedReceiverAgentRef.StopFreezeBuffColorEffect();
        mFreezeBuffColorEffectFlag = false;
    }
    public void StopFreezeBuffColorEffectOnExit()
    {
        if (!mFreezeBuffColorEffectFlag) { return; }
        HitedReceiverAgentRef.StopFreezeBuffColorEffect();
        mFreezeBuffColorEffectFlag = false;
    }

    /// <summary>
    /// The slow color has its own flag, so it can be on together with the others, and each is
    /// turned off once at stop.
    /// </summary>
    public void StartSlowBuffColorEffect()
    {
        if (!mBuffIsRunning) { return; }
        if (mSlowBuffColorEffectFlag) { return; }
        HitedReceiverAgentRef.StartSlowBuffColorEffect();
        mSlowBuffColorEffectFlag = true;
    }
    public void StopSlowBuffColorEffect()
    {
        if (!mBuffIsRunning) { return; }
        if (!mSlowBuffColorEffectFlag) { return; }
        HitedReceiverAgentRef.StopSlowBuffColorEffect();
        mSlowBuffColorEffectFlag = false;
    }
    public void StopSlowBuffColorEffectOnExit()
    {
        if (!mSlowBuffColorEffectFlag) { return; }
        HitedReceiverAgentRef.StopSlowBuffColorEffect();
        mSlowBuffColorEffectFlag = false;
    }

    /// <summary>
    /// Poison is the fourth independent flag; Stop checks each of the four flags separately and
    /// calls only the matching OnExit method.
    /// </summary>
    public void StartPoisonBuffColorEffect()
    {
        if (!mBuffIsRunning) { return; }
        if (mPoisonColorEffectFlag) { return; }
        HitedReceiverAgentRef.StartPoisonBuffColorEffect();
        mPoisonColorEffectFlag = true;
    }
    public void StopPoisonBuffColorEffect()
    {
        if (!mBuffIsRunning) { return; }
        if (!mPoisonColorEffectFlag) { return; }
        HitedReceiverAgentRef.StopPoisonBuffColorEffect();
        mPoisonColorEffectFlag = false;
    }
    public void StopPoisonBuffColorEffectOnExit()
    {
        if (!mPoisonColorEffectFlag) { return; }
        HitedReceiverAgentRef.StopPoisonBuffColorEffect();
        mPoisonColorEffectFlag = false;
    }

    #endregion

    #region Effect Object Handle

    // 临时特效对象GameObject创建
    public GameObject CreateEffectObject(string EffectObjectPrefabName, float _scaleFactor)
    {
        if (!mBuffIsRunning) { return null; }
        // A scale of zero or less falls back to 1.
        if (_scaleFactor <= 0f) { _scaleFactor = 1f; }
        // Looked up by prefab name and the shared skill-effect resource type. A null result
        // returns before anything is tagged or listed.
        EffectInstanceController tempRef = DynamicEffectManager.Instance.GetObject(EffectObjectPrefabName, SkillEffectObjectType);
        if (tempRef == null) { return null; }
        // Tagging the object with this effect's unique ID and the owner ID ties it back to the
        // effect and its character.
        tempRef.BundingGlobalSkillControllerContextUniqueID = mUniqueBuffControllerContextID;
        tempRef.OwnerID = mBufferID;
        // Uniform scale: a factor of 0.5 gives (0.5, 0.5, 0.5), and a factor of -2 has already
        // become 1 above, giving (1, 1, 1).
        tempRef.transform.localScale = Vector3.one * _scaleFactor;
        // Objects listed here are discarded directly when the effect clears, so they do not
        // outlive the effect.
        DynamicNormalEffectObjects.Add(tempRef.UniqueID);
        // Activation happens only when the object is inactive, so an already active pooled object
        // is returned as it is.
        if (!tempRef.gameObject.activeSelf)
        {
            tempRef.gameObject.SetActive(true);
        }
        return tempRef.gameObject;
    }

    /// <summary>
    /// Unlike CreateEffectObject, the line effect is neither scaled nor tagged with context and
    /// owner IDs, but it is still listed and so discarded when the buff clears.
    /// </summary>
    public GameObject CreateLineEffectObject(string LineEffectObjectPrefabName)
    {
        if (!mBuffIsRunning) { return null; }
        LineEffectInstanceController tempRef = LineEffectManager.Instance.GetObject(LineEffectObjectPrefabName, SkillEffectObjectType);
        if (tempRef == null) { return null; }
        DynamicNormalEffectObjects.Add(tempRef.UniqueID);
        if (!tempRef.gameObject.activeSelf)
        {
            tempRef.gameObject.SetActive(true);
        }
        return tempRef.gameObject;
    }

    /// <summary>
    /// Animator effects get the scale fallback and the cleanup list but, unlike CreateEffectObject,
    /// no context or owner tagging.
    /// </summary>
    public GameObject CreateAnimatorEffectObject(string EffectObjectPrefabName, float _scaleFactor)
    {
        if (!mBuffIsRunning) { return null; }
        if (_scaleFactor <= 0f) { _scaleFactor = 1f; }
        AnimatorEffectInstanceController tempRef = AnimatorEffectManager.Instance.GetObject(EffectObjectPrefabName, SkillEffectObjectType);
        if (tempRef == null) { return null; }
        tempRef.transform.localScale = Vector3.one * _scaleFactor;
        DynamicNormalEffectObjects.Add(tempRef.UniqueID);
        if (!tempRef.gameObject.activeSelf)
        {
            tempRef.gameObject.SetActive(true);
        }
        return tempRef.gameObject;
    }

    public void SetAnimatorEffectSpeed(GameObject _object, float _speed = 1f)
    {
        if (!mBuffIsRunning) { return; }
        if (_object == null) { return; }
        // Only objects carrying an AnimatorEffectInstanceController get past this point; any other
        // object returns here.
        AnimatorEffectInstanceController tempRef = _object.GetComponent<AnimatorEffectInstanceController>();
        if (tempRef == null) { return; }
        // The speed is clamped to at least 0.1, but the clamped value is never applied to tempRef.
        _speed = Mathf.Max(0.1f, _speed);
    }

    public void SetEffectObjectMaxAliveTime(GameObject _object, float MaxAliveTime, bool keepAlive)
    {
        if (!mBuffIsRunning) { return; }
        // The object is expected to carry an EffectInstanceController, as the objects from
        // CreateEffectObject and PlayEffectOnce do; objects without one return at the next check.
        if (_object == null) { return; }
        EffectInstanceController tempRef = _object.GetComponent<EffectInstanceController>();
        if (tempRef == null) { return; }
        // Removing the object from the list hands its lifetime to its own max-alive timer, so
        // clearing the effect no longer discards it.
        DynamicNormalEffectObjects.Remove(tempRef.UniqueID);
        tempRef.SetMaxAliveTime(MaxAliveTime);
    }

    public void DeleteEffectObject(GameObject _object, float DelayTime)
    {
        if (!mBuffIsRunning) { return; }
        if (_object == null) { return; }
        EffectInstanceController tempRef = _object.GetComponent<EffectInstanceController>();
        if (tempRef != null)
        {
            // Once unlisted, the object is no longer discarded when the effect clears. A delay of
            // zero or less discards it now; a positive delay defers destruction.
            DynamicNormalEffectObjects.Remove(tempRef.UniqueID);
            // An object that is already discarded is only unlisted, so a repeated delete call does
            // not discard it a second time or give it a delay.
            if (!tempRef.Discarded)
            {
                if (DelayTime > 0f)
                {
                    tempRef.SetDestoryTimeDelay(DelayTime);
                }
                else
                {
                    tempRef.Discard();
                }
            }
        }
    }

    public GameObject PlayLineEffectOnce(Vector3 _effectStartPos, Vector3 _effectEndPos, string _effectName, float _effectTimeLenght, bool keepAlive)
    {
        if (!mBuffIsRunning) { return null; }
        // The line effect is neither tagged nor listed, so clearing the buff leaves it alone and
        // only its play length ends it.
        LineEffectInstanceController tempEffectControllerRef = LineEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (tempEffectControllerRef == null) { return null; }
        tempEffectControllerRef.SetStartPos(_effectStartPos);
        tempEffectControllerRef.SetEndPos(_effectEndPos);
        // Both endpoints are set before activation and play, so the line appears at the requested
        // positions.
        tempEffectControllerRef.gameObject.SetActive(true);
        // Here a length of exactly 0 is kept, and only negative lengths become 1. The point-effect
        // methods below also replace 0.
        _effectTimeLenght = _effectTimeLenght >= 0.0f ? _effectTimeLenght : 1.0f;
        tempEffectControllerRef.PlayEffectOnce(_effectTimeLenght);
        return tempEffectControllerRef.gameObject;
    }

    /// <summary>
    /// No running check, so this can be called from finish handlers after mBuffIsRunning is
    /// cleared. The object is not listed, so it outlives the effect.
    /// </summary>
    public GameObject PlayEffectOnceOnBuffFinishEvent(Vector3 _effectPos, string _effectName, float _effectTimeLenght, float _scaleFactor)
    {
        if (_scaleFactor <= 0) { _scaleFactor = 1f; }
        EffectInstanceController tempEffectControllerRef = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (tempEffectControllerRef == null) { return null; }
        tempEffectControllerRef.BundingGlobalSkillControllerContextUniqueID = mUniqueBuffControllerContextID;
        tempEffectControllerRef.OwnerID = mBufferID;
        tempEffectControllerRef.transform.localScale = Vector3.one * _scaleFactor;
        tempEffectControllerRef.gameObject.transform.position = _effectPos;
        tempEffectControllerRef.gameObject.SetActive(true);
        // For example 0 or -3 becomes 1 second and 2.5 stays 2.5; PlayEffectOnce and the stick
        // variants apply the same rule.
        _effectTimeLenght = _effectTimeLenght > 0.0f ? _effectTimeLenght : 1.0f;
        uint tempID = tempEffectControllerRef.PlayEffectOnce(_effectTimeLenght);
        return tempEffectControllerRef.gameObject;
    }

    public GameObject PlayEffectOnce(Vector3 _effectPos, string _effectName, float _effectTimeLenght, bool keepAlive, float _scaleFactor)
    {
        if (!mBuffIsRunning) { return null; }

        if (_scaleFactor <= 0f) { _scaleFactor = 1f; }
        EffectInstanceController tempEffectControllerRef = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (tempEffectControllerRef == null) { return null; }
        tempEffectControllerRef.BundingGlobalSkillControllerContextUniqueID = mUniqueBuffControllerContextID;
        tempEffectControllerRef.OwnerID = mBufferID;
        tempEffectControllerRef.transform.localScale = Vector3.one * _scaleFactor;
        tempEffectControllerRef.gameObject.transform.position = _effectPos;
        tempEffectControllerRef.gameObject.SetActive(true);
        _effectTimeLenght = _effectTimeLenght > 0.0f ? _effectTimeLenght : 1.0f;
        uint tempID = tempEffectControllerRef.PlayEffectOnce(_effectTimeLenght);
        // keepAlive leaves the object off the cleanup list, so it stays past the effect's end
        // until its own play time runs out.
        if (!keepAlive)
        {
            DynamicNormalEffectObjects.Add(tempEffectControllerRef.UniqueID);
        }
        return tempEffectControllerRef.gameObject;
    }

    /// <summary>
    /// Only queues the request. The effects play in Stop, after the effect has ended, and each
    /// pooled event object is returned once it has been played.
    /// </summary>
    public void AutoPlayEffectOnceStickCharacterDummyOnBuffFinishEvent(bool _useSpecifyID, string _targetIDStr, string _dummyName, Vector3 _errorPosition, Vector3 _offset, bool _stickFlag, bool _isGound, string _effectName, float _effectTimeLenght, float _scaleFactor)
    {
        // The queue is created on first use and kept;
        // ProcessAutoPlayEffectOnceStickCharacterDummyOnBuffFinishEvents empties it at every Stop.
        if (_AutoPlayEffectOnceStickCharacterDummyEvents == null)
        {
            _AutoPlayEffectOnceStickCharacterDummyEvents = new List<PlayEffectOnceStickCharacterDummyEvent>();
        }
        // The event object comes from a pool, so every field is written here instead of relying on
        // values left from its previous use.
        PlayEffectOnceStickCharacterDummyEvent timerObject = PlayEffectOnceStickCharacterDummyEvent.GetInstance();
        timerObject._useSpecifyID = _useSpecifyID;
        timerObject._targetIDStr = _targetIDStr;
        timerObject._dummyName = _dummyName;
        timerObject._errorPosition = _errorPosition;
        timerObject._offset = _offset;
        timerObject._stickFlag = _stickFlag;
        timerObject._isGound = _isGound;
        timerObject._effectName = _effectName;
        timerObject._effectTimeLenght = _effectTimeLenght;
        timerObject._scaleFactor = _scaleFactor;
        _AutoPlayEffectOnceStickCharacterDummyEvents.Add(timerObject);
    }
    private void ProcessAutoPlayEffectOnceStickCharacterDummyOnBuffFinishEvents()
    {
        if (_AutoPlayEffectOnceStickCharacterDummyEvents != null && _AutoPlayEffectOnceStickCharacterDummyEvents.Count > 0)
        {
            for (int i = 0; i < _AutoPlayEffectOnceStickCharacterDummyEvents.Count; ++i)
            {
                PlayEffectOnceStickCharacterDummyEvent tempTimeEvent = _AutoPlayEffectOnceStickCharacterDummyEvents[i];
                // Each queued request runs the immediate finish-event variant with the arguments
                // stored when it was queued.
                PlayEffectOnceStickCharacterDummyOnBuffFinishEvent(tempTimeEvent._useSpecifyID, tempTimeEvent._targetIDStr, tempTimeEvent._dummyName, tempTimeEvent._errorPosition, tempTimeEvent._offset, tempTimeEvent._stickFlag, tempTimeEvent._isGound, tempTimeEvent._effectName, tempTimeEvent._effectTimeLenght, tempTimeEvent._scaleFactor);
                // The event object goes back to its pool right after use. The list is cleared once
                // the loop finishes, so it never holds returned instances.
                PlayEffectOnceStickCharacterDummyEvent.Discard(tempTimeEvent);
            }
            _AutoPlayEffectOnceStickCharacterDummyEvents.Clear();
        }
    }

    /// <summary>
    /// Finish-event version of PlayEffectOnceStickCharacterDummy: it has no running check and never
    /// adds the object to DynamicNormalEffectObjects, so the effect outlives the buff and ends on
    /// its own play time.
    /// </summary>
    public GameObject PlayEffectOnceStickCharacterDummyOnBuffFinishEvent(bool _useSpecifyID, string _targetIDStr, string _dummyName, Vector3 _errorPosition, Vector3 _offset, bool _stickFlag, bool _isGound, string _effectName, float _effectTimeLenght, float _scaleFactor)
    {
        GameObject effectObjectRef = null;
        if (_scaleFactor <= 0f) { _scaleFactor = 1f; }
        EffectInstanceController tempEffectControllerRef = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (tempEffectControllerRef == null) { return null; }
        tempEffectControllerRef.BundingGlobalSkillControllerContextUniqueID = mUniqueBuffControllerContextID;
        tempEffectControllerRef.OwnerID = mBufferID;
        effectObjectRef = tempEffectControllerRef.gameObject;
        _effectTimeLenght = _effectTimeLenght <= 0.0f ? 1.0f : _effectTimeLenght;
        // The effect is already placed at _errorPosition and playing, so every early return below
        // still leaves a visible effect at that fallback point.
        tempEffectControllerRef.gameObject.transform.position = _errorPosition;
        tempEffectControllerRef.transform.localScale = Vector3.one * _scaleFactor;
        tempEffectControllerRef.transform.eulerAngles = Vector3.zero;
        tempEffectControllerRef.gameObject.SetActive(true);
        uint tempID = tempEffectControllerRef.PlayEffectOnce(_effectTimeLenght);
        if (string.IsNullOrEmpty(_dummyName)) { return effectObjectRef; }
        ulong targetCharacterID = 0L;
        // With _useSpecifyID the target comes from a string ID that must be non-empty and pass
        // ValidUniqueIDStr before conversion; otherwise the owner is the target.
        if (_useSpecifyID)
        {
            if (string.IsNullOrEmpty(_targetIDStr)) { return effectObjectRef; }
            if (!cCharacterManager.ValidUniqueIDStr(_targetIDStr)) { return effectObjectRef; }
            targetCharacterID = cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr);
        }
        else
        {
            targetCharacterID = mBufferID;
        }
        // An ID of 0 stands for no character, which is what mBufferID holds after
        // UnloadBufferControllerContext clears it.
        if (targetCharacterID == 0L) { return effectObjectRef; }
        iCharacterControllerBaseInterface targetCharacter = null;
        // The owner is used directly rather than looked up in the manager.
        if (targetCharacterID == mBufferID)
        {
            targetCharacter = mBufferRef;
        }
        else
        {
            targetCharacter = cCharacterManager.GetCharacterInAllGroup(targetCharacterID);
        }
        if (targetCharacter == null) { return effectObjectRef; }
        // A target that exists but is not available for effects leaves the effect playing at
        // _errorPosition with zero rotation.
        if (!targetCharacter.AvailableEffect) { return effectObjectRef; }
        Vector3 tempPosition = Vector3.zero;
        Vector3 tempEuler = Vector3.zero;
        // Position and rotation come from the named dummy, with _offset and _isGound passed
        // through, and replace the fallback placement.
        targetCharacter.GetDummyPositionAndEuler(_dummyName, _offset, _isGound, ref tempPosition, ref tempEuler);
        tempEffectControllerRef.transform.position = tempPosition;
        tempEffectControllerRef.transform.eulerAngles = tempEuler;
        // Without the stick flag the effect is placed once at the dummy and does not follow the
        // target afterward.
        if (!_stickFlag) { return effectObjectRef; }
        ObjectAutoStickCharacterDummy tempStick = tempEffectControllerRef.GetComponent<ObjectAutoStickCharacterDummy>();
        // Pooled objects may already carry the component from a previous use, so it is reused
        // rather than added twice.
        if (tempStick == null) { tempStick = tempEffectControllerRef.gameObject.AddComponent<ObjectAutoStickCharacterDummy>(); }
        // The last argument, false, means finish-event effects never get the rotation-sync option
        // that PlayEffectOnceStickCharacterDummy passes through.
        tempStick.StartAction(targetCharacterID, _dummyName, _offset, _isGound, false);
        return effectObjectRef;
    }

    /// <summary>
    /// Running-gated version of the finish-event method with two extra inputs: keepAlive decides
    /// whether the object joins the cleanup list, and _disableSyncRotation is handed to the stick
    /// component.
    /// </summary>
    public GameObject PlayEffectOnceStickCharacterDummy(bool _useSpecifyID, string _targetIDStr, string _dummyName, Vector3 _errorPosition, Vector3 _offset, bool _stickFlag, bool _isGound, string _effectName, float _effectTimeLenght, bool keepAlive, float _scaleFactor, bool _disableSyncRotation)
    {
        GameObject effectObjectRef = null;
        // A stopped buff gets the still-null reference, the same null the pool-failure path
        // returns.
        if (!mBuffIsRunning) { return effectObjectRef; }
        if (_scaleFactor <= 0f) { _scaleFactor = 1f; }
        EffectInstanceController tempEffectControllerRef = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (tempEffectControllerRef == null) { return null; }
        tempEffectControllerRef.BundingGlobalSkillControllerContextUniqueID = mUniqueBuffControllerContextID;
        tempEffectControllerRef.OwnerID = mBufferID;
        effectObjectRef = tempEffectControllerRef.gameObject;
        _effectTimeLenght = _effectTimeLenght <= 0.0f ? 1.0f : _effectTimeLenght;
        tempEffectControllerRef.gameObject.transform.position = _errorPosition;
        tempEffectControllerRef.transform.localScale = Vector3.one * _scaleFactor;
        tempEffectControllerRef.transform.eulerAngles = Vector3.zero;
        tempEffectControllerRef.gameObject.SetActive(true);
        uint tempID = tempEffectControllerRef.PlayEffectOnce(_effectTimeLenght);
        // Listing happens before target resolution, so even when a later check returns early, a
        // non-keepAlive effect is discarded when the buff clears.
        if (!keepAlive)
        {
            DynamicNormalEffectObjects.Add(tempEffectControllerRef.UniqueID);
        }
        if (string.IsNullOrEmpty(_dummyName)) { return effectObjectRef; }
        ulong targetCharacterID = 0L;
        if (_useSpecifyID)
        {
            if (string.IsNullOrEmpty(_targetIDStr)) { return effectObjectRef; }
            if (!cCharacterManager.ValidUniqueIDStr(_targetIDStr)) { return effectObjectRef; }
            targetCharacterID = cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr);
        }
        else
        {
            targetCharacterID = mBufferID;
        }
        if (targetCharacterID == 0L) { return effectObjectRef; }
        iCharacterControllerBaseInterface targetCharacter = null;
        if (targetCharacterID == mBufferID)
        {
            targetCharacter = mBufferRef;
        }
        else
        {
            targetCharacter = cCharacterManager.GetCharacterInAllGroup(targetCharacterID);
        }
        if (targetCharacter == null) { return effectObjectRef; }
        if (!targetCharacter.AvailableEffect) { return effectObjectRef; }
        Vector3 tempPosition = Vector3.zero;
        Vector3 tempEuler = Vector3.zero;
        targetCharacter.GetDummyPositionAndEuler(_dummyName, _offset, _isGound, ref tempPosition, ref tempEuler);
        tempEffectControllerRef.transform.position = tempPosition;
        tempEffectControllerRef.transform.eulerAngles = tempEuler;
        if (!_stickFlag) { return effectObjectRef; }
        ObjectAutoStickCharacterDummy tempStick = tempEffectControllerRef.GetComponent<ObjectAutoStickCharacterDummy>();
        if (tempStick == null) { tempStick = tempEffectControllerRef.gameObject.AddComponent<ObjectAutoStickCharacterDummy>(); }
        tempStick.StartAction(targetCharacterID, _dummyName, _offset, _isGound, _disableSyncRotation);
        return effectObjectRef;
    }

    public void SetLineEffectPosition(GameObject _lineEffect, Vector3 _StartPosition, Vector3 _EndPosition)
    {
        if (!mBuffIsRunning) { return; }
        if (_lineEffect == null) { return; }
        // Only objects carrying a LineEffectInstanceController respond; any other GameObject is
        // ignored.
        LineEffectInstanceController tempRef = _lineEffect.GetComponent<LineEffectInstanceController>();
        if (tempRef == null) { return; }
        tempRef.SetStartPos(_StartPosition);
        tempRef.SetEndPos(_EndPosition);
    }


    #endregion

    #region BUFF AttackEvent Callback Handle
    public void AttackTargetEvent(Collider other, int GlobalAttackObjectUniqueID, GameObject DynamicAttackObjectRef = null)
    {
        if (!mBuffIsRunning) { return; }
        // This handler does nothing past finding the HitedAgent, so the round-attack path below
        // ends here.
        HitedAgent tempAgent = other.GetComponent<HitedAgent>();
        if (tempAgent == null) { return; }
    }

    public void DynamicObjectEvent(DynamicObjectEvent _event, GameObject _dynamicObject)
    {
        if (!mBuffIsRunning) { return; }
        if (_dynamicObject == null) { return; }

        // The FSM parameter is set before the event is sent, so handlers can read which object
        // sent the event.
        SetBuffFsmParameter(FSM_DynamicObjectEvent_Variable_Name.DynamicObjectEvent_FsmVarName_HostDynamicObject_Root_GameObject, _dynamicObject);

        // Only BeizerPathReachEnd maps to an FSM event. Any other value still sets the object
        // parameter above but sends no event.
        switch (_event)
        {
            case global::DynamicObjectEvent.BeizerPathReachEnd:
                {
                    SendBuffFsmEvent(FSM_DynamicObjectEvent_Event_Name.DynamicObjectEvent_BeizerPathIsEnd);
                }
                break;
        }
    }
    #endregion

    #region Character Visible Control
    /// <summary>
    /// 隐藏宿主
    /// </summary>
    public void HiddenCharacter()
    {
        // Visibility changes need control of the character, but there is no running check.
        // ReleaseBufferOnExit and ReleaseBuffer show the character again whenever control is
        // dropped.
        if (!mIsHasBufferControl) { return; }
        // The hidden flag turns repeated hide calls into no-ops and tells ReleaseBuffer and
        // ReleaseBufferOnExit whether a Show is owed.
        if (mCharacterIsHidden) { return; }
        mBufferRef.Hidden();
        mCharacterIsHidden = true;
    }

    /// <summary>
    /// 显示宿主
    /// </summary>
    public void ShowCharacter()
    {
        if (!mIsHasBufferControl) { return; }
        // Show runs only after this context hid the character, since mCharacterIsHidden is set
        // only by HiddenCharacter.
        if (!mCharacterIsHidden) { return; }
        mBufferRef.Show();
        mCharacterIsHidden = false;
    }


    #endregion

    #region BUFF Character Action Play Control

    /// <summary>
    /// 播放在UNITY中ACTION层预设 by name
    /// </summary>
    public void PlayBuffAction(string BuffActionSlotName, float _speed, bool playOnce = true)
    {
        if (!mBuffIsRunning) { return; }
        if (!mIsHasBufferControl) { return; }
        // Same first-action handling as AddBuffAction: the character's current sequence is stopped
        // once, before this buff's first action.
        if (IsBuffIsFirstActionFlag)
        {
            StopBuffActionManual(false);
            IsBuffIsFirstActionFlag = false;
        }
        // playOnce defaults to true; UniqueID ties the played action to this buff for later next
        // and stop calls.
        mBufferRef.AnimationModuleAgent.PlayActionFromBuff(BuffActionSlotName, _speed, playOnce, UniqueID);
    }

    /// <summary>
    /// 停止播放当前动作
    /// </summary>
    public void StopBuffActionManual(bool _keepNowAction)
    {
        if (!mBuffIsRunning) { return; }
        if (!mIsHasBufferControl) { return; }
        // _keepNowAction is passed through unchanged; AddBuffAction and PlayBuffAction call this
        // with false before their first action.
        mBufferRef.AnimationModuleAgent.StopSequenceActionManualFromBuff(UniqueID, _keepNowAction);
    }
    #endregion
    #endregion

    #region BUFF Controller Method

    private void InitLuaContext()
    {
        // Each context gets its own Lua environment. csContext exposes this object to Lua, and the
        // metatable supplies the shared buff actions.
        luaContext = ViLua.GetNewEnv();
        luaContext.Set("csContext", this);
        luaContext.SetMetaTable(ViLua.LuaBuffActionMetatable);
    }

    private void DisposeLuaContext()
    {
        if (luaContext != null)
        {
            luaContext.Dispose();
        }
        // The reference is cleared even when it was already null, so a second call finds nothing
        // to dispose.
        luaContext = null;
    }

    /// <summary>
    /// 初始化对象
    /// </summary>
    public override void InitObject(string BuffTemplateID, iManagedObjectInterface cloneRef)
    {
        InitLuaContext();
        // A clone copies template data from the source instead of looking up config again. A
        // missing config returns early and leaves the lookup unfinished and the main controller
        // null, so Start will report BuffHasError.
        if (cloneRef == null)
        {
            mBuffControllerContextConfigDataRef = BuffControllerContextManager.Instance.GetBuffControllerContextConfigData(BuffTemplateID);
            if (mBuffControllerContextConfigDataRef == null) { return; }
            mBuffTemplateIDString = BuffTemplateID;
            mBuffTemplateID = mBuffControllerContextConfigDataRef.BuffTemplateID;
            mBuffControllerPrefabName = mBuffControllerContextConfigDataRef.BuffControllerName;
        }
        else
        {
            // cloneRef is expected to be a BuffControllerContext; the as cast gives null for any
            // other type, and the field reads below would then throw.
            BuffControllerContext buffControllerContext = cloneRef as BuffControllerContext;
            mBuffTemplateID = buffControllerContext.mBuffTemplateID;
            mBuffTemplateIDString = buffControllerContext.mBuffTemplateIDString;
            mBuffControllerContextConfigDataRef = buffControllerContext.mBuffControllerContextConfigDataRef;
            mBuffControllerPrefabName = buffControllerContext.mBuffControllerPrefabName;
        }
        // Compared with string.Empty, so a null prefab name is not caught here.
        if (mBuffControllerPrefabName == string.Empty) { return; }
        // The controller prefab comes from the object pool under the buff-controller resource type
        // and is returned to it in Destory.
        mBuffPrimaryController = GameObjectPoolManager.Instance.GetObject(mBuffControllerPrefabName, BuffControllerResType);
        if (mBuffPrimaryController == null)
        {
            // The failure is logged with the prefab name and the realtime clock, and init ends
            // with the controller still null, which Start later reports through BuffHasError for a
            // controlling buff.
            HayUtil.Debug.LogError("<<|BUFF 出现错误|>> --  < BUFF 主控创建失败 ><BUFF PRIMARY CONTROLLER NAME : " + mBuffControllerPrefabName + "><时间点 : " + Time.realtimeSinceStartup + ">");
            return;
        }
        // The binding agent must exist on the pooled controller so the FSM actions can reach this
        // context.
        BindContextActionInterfaceAgent tempInterfaceAgent = mBuffPrimaryController.GetComponent<BindContextActionInterfaceAgent>();
        if (tempInterfaceAgent == null)
        {
            mBuffPrimaryController.AddComponent<BindContextActionInterfaceAgent>();
        }
        // The controller is parented under the manager's helper object; Destory detaches it again
        // before returning it to the pool.
        mBuffPrimaryController.transform.parent = BuffControllerContextManager.mBuffControllerContextManagerHelperRef.transform;
        // Order matters: the FSM references are fetched first, then cross-linked, then seeded with
        // config values. Only after that is the initial state backed up, so the backup includes
        // the config values.
        GetBuffController();
        InitBuffControllerHelper();
        InitComponentInnerLink();
        InitUserDefineData();
        BackupBuffControllerInitData();
        // Registering for lookup happens last, so a failed init is never registered.
        base.InitObject(BuffTemplateID, cloneRef);
        BuffControllerContextManager.Instance.AddInLookBackDict(this);
    }

    /// <summary>
    /// 挂载给特定实体
    /// </summary>
    public void LoadBuffControllerContextToCharacter(iCharacterControllerBaseInterface _character)
    {
        // A null character returns at once, leaving the previous binding and every flag as they
        // were.
        if (_character == null) return;
        mBufferRef = _character;
        mBufferID = _character.ID;
        HitedReceiverAgentRef = _character.HitedReceiverAgent;
        mSkillExecModuleAgentRef = _character.SkillExecModule;
        // Clearing the pause flag makes ResumeCharacterAnimationOnExit return early for this run.
        mPauseCharacter = false;
        // Reset on every load, so values from the previous character do not leak into this run.
        // Binding, if any, has to set OwnerSkillUniqueID after this call and before Start.
        OwnerSkillUniqueID = int.MinValue;
        mExitType = BuffControllerContextConfigData.BuffExitType.NORMALEXIT;
        SkillBindBuffExitMessage = int.MinValue;

        // After a normal Stop these flags are already false, because the OnExit variants clear
        // them. Clearing them again here covers an instance that never went through Stop, without
        // calling the receiver's stop methods.
        mFreezeBuffColorEffectFlag = false;
        mSlowBuffColorEffectFlag = false;
        mPoisonColorEffectFlag = false;
        mIceEffectFlag = false;
        mCharacterIsHidden = false;
        // Loading does not start the effect. It stays inert until Start.
        mBuffIsRunning = false;
        // Restores the first-action state, so this run's first AddBuffAction or PlayBuffAction
        // stops the character's current sequence again.
        IsBuffIsFirstActionFlag = true;
        BuffDelayStopTimerID = 0;
        // Only GlobalShareData_* are reset here. The static share dictionaries are untouched.
        ResetGlobalShareData();
    }

    /// <summary>
    /// 激活UI效果
    /// </summary>
    public void StartUIEffect()
    {
        // Only the BOSSMAINUIEFFECT type drives the owner's ActivedBuff flag; other UI types do
        // nothing. StopUIEffect, called from Stop, clears it under the same check.
        if (Config.UIEffect == BuffControllerContextConfigData.UIEffectType.BOSSMAINUIEFFECT)
        {
            mBufferRef.ActivedBuff = true;
        }
    }

    /// <summary>
    /// 关闭UI效果
    /// </summary>
    public void StopUIEffect()
    {
        if (Config.UIEffect == BuffControllerContextConfigData.UIEffectType.BOSSMAINUIEFFECT)
        {
            mBufferRef.ActivedBuff = false;
        }
    }
    public void SetUIEffectParameter(int _value, int _max)
    {
        // Logs on every call, including when the UI type does not match.
        HayUtil.Debug.LogWarning("SetUIEffectParameter:" + _value + ",_max:" + _max + "Config:"+Config.UIEffect);
        if (Config.UIEffect == BuffControllerContextConfigData.UIEffectType.BOSSMAINUIEFFECT)
        {
            HayUtil.Debug.LogWarning("Config:" + Config.UIEffect);
            mBufferRef.SetUIEffectParameter(_value, _max);
        }
    }
    public void SetUIEffectParameter(string _message)
    {
        
    }

    /// <summary>
    /// 开始控制器
    /// </summary>
    public void Start(bool _hasControl = false)
    {
        // Without a main controller the effect never runs. A controlling buff tells the character
        // there was an error so it does not wait for control that will never be released.
        if (mBuffPrimaryController == null)
        {
            if (BufferControl)
            {
                mBufferRef.CommandInterfaceAgent.BuffHasError();
            }
            return;
        }
        // The initial state must be restored before the per-run parameters below, or the restore
        // would overwrite them.
        ResetBackupDataToBuffController();
        // Joins the manager's instance dictionary; StopBuff and the timeout path remove it again.
        BuffControllerContextManager.Instance.AddInInstanceDict(this);
        // Owner root, string ID, unique ID and template ID are written after the restore, so every
        // run's four FSMs see the current owner and instance.
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buffer_Root_GameObject, mBufferRef.mCharacterRootGameObjectRef);
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buffer_CharacterID_string, cCharacterManager.GetCharacterStringIDFromUlongID(mBufferID));
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buff_UniqueID_int, UniqueID);
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buff_TemplateID_int, mBuffControllerContextConfigDataRef.BuffTemplateID);
        // Registers this buff's UniqueID with the owning skill context, so OwnerSkillUniqueID must
        // already be set when Start is called.
        if (SkillBinding)
        {
            BindingToSkill(OwnerSkillUniqueID);
        }
        // Reset and ShutdownMainController leave the pooled controller inactive, so it is switched
        // on here before any event is sent.
        if (!mBuffPrimaryController.activeSelf)
        {
            mBuffPrimaryController.SetActive(true);
        }
        // Control is taken only when the config wants it and the caller grants it. A config-level
        // non-controlling buff is marked as already released, so BuffReControlValid stays false
        // for it.
        mIsHasBufferControl = BufferControl && _hasControl;
        mManualReleaseBuffControl = !BufferControl;
        if (mIsHasBufferControl)
        {
            // Animation control is registered under this context's unique ID; ReleaseBuffer and
            // ReleaseBufferOnExit unregister with the same ID.
            mBufferRef.AnimationModuleAgent.BuffRegisterCharacterAnimationControl(mUniqueBuffControllerContextID);
        }
        // Set before the start event, so FSM actions fired from BuffEvent_Buff_Start get past the
        // running checks.
        mBuffIsRunning = true;
        // Cleared so DiscardAllTimer finds no start timer to cancel for this run.
        BuffStartExecTimerID = 0;
        StartUIEffect();
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_Buff_Start);
        if (EnableDamageMonitor)
        {
            // Registration comes after the start event, so hits reported while start handlers run
            // are not delivered to this buff.
            HitedReceiverAgentRef.RegisterReceiveSkillExportedEvent(this);
        }
        // The avatar registration is undone first thing in Stop, using the same UniqueID.
        mBufferRef.RegisterAvatarBuff(UniqueID, BuffTemplate);
    }

    private void RegisterBuffAutoStopTimeDelay(float _skillLifeTime)
    {
        // Zero or negative lifetimes use the 1-second default.
        _skillLifeTime = _skillLifeTime <= 0.0f ? mDefaultSkillAliveTime : _skillLifeTime;
        // The timer event object comes from TimerEventCreater and is kept in _AutoFinishedEvent,
        // and the timer ID goes into mUsedTimerIDList, so DiscardAllTimer can return the one and
        // cancel the other if the buff stops first.
        _AutoFinishedEvent = TimerEventCreater.Timer<TimerEventObject>();
        uint tempTimerID = TimeDispatcher.Timer(BuffAutoStopTimerEventHandler, _AutoFinishedEvent, _skillLifeTime, false);
        mUsedTimerIDList.Add(tempTimerID);
    }
    private void BuffAutoStopTimerEventHandler(float time, TimerEventObject _timerEvent)
    {
        // The timer has already fired, so it is removed before the stop runs DiscardAllTimer on
        // the list.
        mUsedTimerIDList.Remove(_timerEvent.UniqueID);
        BuffStopTimeout();
    }

    /// <summary>
    /// The timeout variant of StopBuff. It also detaches from the hit receiver before Stop.
    /// </summary>
    private void BuffStopTimeout()
    {
        if (!mBuffIsRunning) { return; }
        // The exit type goes to the FSMs before the finished event and before mBuffIsRunning is
        // cleared, because the setter ignores changes once the effect stops.
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buff_ExitType_int, (int)ExitType);
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_Buff_Finished);
        mBuffIsRunning = false;
        DiscardAllTimer();
        if (HitedReceiverAgentRef != null)
        {
            // Only the timeout path detaches from the receiver's buff instance here; StopBuff does
            // not make this call.
            HitedReceiverAgentRef.DiscardBuffControllerContextFromBuffInstance(this);
        }
        // Removed from the instance dictionary that Start added it to, before Stop runs.
        BuffControllerContextManager.Instance.DelFromInstanceDict(this);
        Stop();
    }
    public BuffControllerContextConfigData.BuffExitType ExitType
    {
        get { return mExitType; }
        // Writes are ignored while the effect is not running, so the exit type is fixed once the
        // finished event has gone out.
        set { if (mBuffIsRunning) { mExitType = value; } }
    }
    public void StopBuff()
    {
        // A second StopBuff, or one arriving after the timeout path, returns here, so the finished
        // event goes out once per run.
        if (!mBuffIsRunning) { return; }
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buff_ExitType_int, (int)ExitType);
        // The finished event is sent while the effect still counts as running, so finish handlers
        // can still use running-gated calls. The flag is cleared right after, which blocks
        // re-entry.
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_Buff_Finished);
        mBuffIsRunning = false;
        BuffControllerContextManager.Instance.DelFromInstanceDict(this);
        DiscardAllTimer();
        Stop();
    }

    private void BuffDelayStopTimerEventHandler(float time, TimerEventObject _timerEvent)
    {
        // The ID is cleared first because this timer has already fired, so the cancel step in Stop
        // skips it.
        BuffDelayStopTimerID = 0;
        Stop();
    }
    /// <summary>
    /// Discards every timer and timer event this effect still holds, so none can fire into a
    /// stopped or pooled context.
    /// </summary>
    private void DiscardAllTimer()
    {
        if (BuffStartExecTimerID != 0)
        {
            TimeDispatcher.Discard(BuffStartExecTimerID);
            BuffStartExecTimerID = 0;
        }
        if (mUsedTimerIDList.Count > 0)
        {
            for (int i = 0; i < mUsedTimerIDList.Count; ++i)
            {
                TimeDispatcher.Discard(mUsedTimerIDList[i]);
            }
        }
        // The list is emptied after cancelling, so a later call has no old IDs to cancel again.
        mUsedTimerIDList.Clear();

        if (_AutoFinishedEvent != null)
        {
            // Each timer event object is returned to TimerEventCreater and its field nulled, so a
            // second DiscardAllTimer skips it.
            TimerEventCreater.Discard(_AutoFinishedEvent);
            _AutoFinishedEvent = null;
        }

        if (_PauseAnimationTimeEvent != null)
        {
            TimerEventCreater.Discard(_PauseAnimationTimeEvent);
            _PauseAnimationTimeEvent = null;
        }
    }
    private void ShutdownMainController()
    {
        // Called on unload; the next Start switches the controller back on.
        if (mBuffPrimaryController.activeSelf)
        {
            mBuffPrimaryController.SetActive(false);
        }
    }

    /// <summary>
    /// Exit message for skill-bound buffs, reset to int.MinValue on every load and read and written
    /// through BuffExitMessage.
    /// </summary>
    private int SkillBindBuffExitMessage = int.MinValue;
    public int BuffExitMessage
    {
        get { return SkillBindBuffExitMessage; }
        set { SkillBindBuffExitMessage = value; }
    }

    /// <summary>
    /// Runs after mBuffIsRunning is false. It unregisters from the avatar and damage monitor,
    /// restores visuals, plays the queued finish effects, then hands the instance to the discard
    /// list.
    /// </summary>
    private void Stop()
    {
        mBufferRef.UnregisterAvatarBuff(UniqueID);
        if (EnableDamageMonitor)
        {
            HitedReceiverAgentRef.UnregisterReceiveSkillExportedEvent(this);
        }
        // A pending delayed-stop timer is cancelled so it cannot call Stop a second time.
        if (BuffDelayStopTimerID != 0)
        {
            TimeDispatcher.Discard(BuffDelayStopTimerID);
            BuffDelayStopTimerID = 0;
        }

        StopUIEffect();
        // Share data written without keep-alive is removed before the finish effects play.
        DiscardGlobalShareData();
        // Finish effects are played here, after the running flag is cleared, which is why their
        // methods skip the running check.
        ProcessAutoPlayEffectOnceStickCharacterDummyOnBuffFinishEvents();
        if (mFreezeBuffColorEffectFlag)
        {
            StopFreezeBuffColorEffectOnExit();
        }
        if (mSlowBuffColorEffectFlag)
        {
            StopSlowBuffColorEffectOnExit();
        }
        if (mPoisonColorEffectFlag)
        {
            StopPoisonBuffColorEffectOnExit();
        }
        if (mIceEffectFlag)
        {
            StopIceEffectOnExit();
        }
        // A zero-delay hit timer from AttackAllTargetInRound that fires after this finds an empty
        // list and sends nothing; the friend list below is cleared for the same reason.
        if (RoundAttackTargetList != null)
        {
            RoundAttackTargetList.Clear();
        }
        if (mBuffFriendTargetIDList != null)
        {
            mBuffFriendTargetIDList.Clear();
        }
        // Clearing comes last and hands the instance to the receiver's discard list.
        ClearBuffControllerContext();
    }
    private void ResumeCharacterAnimationOnExit()
    {
        // mPauseCharacter is only ever set to false here, so this returns early.
        if (!mPauseCharacter) { return; }
        mBufferRef.AnimationModuleAgent.ResumeAction();
        mPauseCharacter = false;
    }

    public void ClearBuffControllerContext()
    {
        if (DynamicNormalEffectObjects.Count > 0)
        {
            for (int i = 0; i < DynamicNormalEffectObjects.Count; ++i)
            {
                // Each listed ID is discarded through DynamicObjectManager directly, with no
                // delay.
                DynamicObjectManager.DirectDiscard(DynamicNormalEffectObjects[i]);
            }
            DynamicNormalEffectObjects.Clear();
        }
        // The instance is only queued for discard. Unloading and returning it to the pool happen
        // elsewhere.
        HitedReceiverAgentRef.AddDiscardBuffInstanceToDiscardList(this);
    }

    public void UnloadBuffControllerContext()
    {
        // The controller is deactivated first; the next Start reactivates it.
        ShutdownMainController();
        // Control is released here, not in Stop, so the character stays under the buff until
        // unload.
        if (mIsHasBufferControl)
        {
            ReleaseBufferOnExit();
        }
        ClearBuffFsmUnityObjectRef();
        // Clears the owner root reference so pooled FSMs do not hold on to the old character.
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buffer_Root_GameObject, (GameObject)null);
        // The character binding is dropped only after control is released, because
        // ReleaseBufferOnExit still uses mBufferRef and HitedReceiverAgentRef.
        mBufferRef = null;
        mBufferID = 0L;
        HitedReceiverAgentRef = null;
        mSkillExecModuleAgentRef = null;
    }

    /// <summary>
    /// Only deactivates the main controller. Runtime state is rebuilt by
    /// LoadBuffControllerContextToCharacter and Start.
    /// </summary>
    public override void Reset()
    {
        // The null check lets Reset run on an instance whose InitObject returned before a
        // controller existed.
        if (mBuffPrimaryController != null && mBuffPrimaryController.activeSelf)
        {
            mBuffPrimaryController.SetActive(false);
        }
        base.Reset();
    }

    private void ReleaseBufferOnExit()
    {
        if (mIsHasBufferControl)
        {
            // The character is shown again before control is dropped, so a character this buff hid
            // does not stay hidden after release.
            if (mCharacterIsHidden)
            {
                mBufferRef.Show();
                mCharacterIsHidden = false;
            }
            mIsHasBufferControl = false;
            mBufferRef.AnimationModuleAgent.BuffUnregisterCharacterAnimationControl(mUniqueBuffControllerContextID);
            HitedReceiverAgentRef.ReleaseBuffer(this);
        }
    }

    public override void Destory()
    {
        // Removed from lookup first, so nothing can find the context while it is being torn down.
        BuffControllerContextManager.Instance.DelFromLookBackDict(this);
        if (mBuffPrimaryController != null)
        {
            // FSM Unity object references are cleared before the controller goes back to the pool.
            ClearBuffFsmUnityObjectRef();
            BindContextActionInterfaceAgent tempAgent = mBuffPrimaryController.GetComponent<BindContextActionInterfaceAgent>();
            if (tempAgent != null)
            {
                // Unbinding the agent detaches the pooled controller from this context before it
                // can be handed out again.
                tempAgent.Unbind();
            }
            if (mBuffPrimaryController.transform.parent != null)
            {
                // Detached from the manager helper before going back to the pool.
                mBuffPrimaryController.transform.parent = null;
            }
            GameObjectPoolManager.Instance.Discard(mBuffPrimaryController);
        }
        mBuffPrimaryController = null;
        mFsmMainControllerRef = null;
        mFsmActionControllerRef = null;
        mFsmCharacterPositionControllerRef = null;
        mBuffControllerContextConfigDataRef = null;
        // The Lua environment is disposed after the controller references are dropped and before
        // the base teardown.
        DisposeLuaContext();
        base.Destory();
    }

    #region BUFF Controller Method Implements
    /// <summary>
    /// Read from config on every access, so it needs mBuffControllerContextConfigDataRef, which
    /// Destory sets to null.
    /// </summary>
    public bool BufferControl { get { return mBuffControllerContextConfigDataRef.BuffNeedControlCharacter; } }

    public bool ManualReleaseBuffControl { get { return mManualReleaseBuffControl; } }

    /// <summary>
    /// True only for a running, control-needing buff that lost control without a manual release,
    /// i.e. one that may take control back.
    /// </summary>
    public bool BuffReControlValid
    {
        get { return mBuffIsRunning && BufferControl && !mIsHasBufferControl && !ManualReleaseBuffControl; }
    }

    /// <summary>
    /// 当BUFF正常运行时，请求BUFF释放对角色的控制。当BUFF退出时，将自动释放BUFF控制
    /// </summary>
    public void ReleaseBuffer()
    {
        if (!mBuffIsRunning) { return; }
        // The inner check repeats the early return and is always true here. Unlike exit, this sets
        // mManualReleaseBuffControl, which keeps BuffReControlValid false afterward.
        if (!mIsHasBufferControl) { return; }
        if (mIsHasBufferControl)
        {
            if (mCharacterIsHidden)
            {
                mBufferRef.Show();
                mCharacterIsHidden = false;
            }
            mIsHasBufferControl = false;
            mManualReleaseBuffControl = true;
            mBufferRef.AnimationModuleAgent.BuffUnregisterCharacterAnimationControl(mUniqueBuffControllerContextID);
            HitedReceiverAgentRef.ReleaseBuffer(this);
        }
    }
    #endregion

    #region Common BUFF Logic Method
    /// <summary>
    /// 攻击BUFF附近所有区域目标
    /// </summary>
    public void AttackAllTargetInRound(Vector2 _Pos, float _radius)
    {
        if (!mBuffIsRunning) { return; }
        // A radius of 0 or less returns before the list is touched, so the previous target list is
        // kept.
        if (_radius <= 0f) { return; }
        // The list is created once and cleared on reuse, so each accepted call starts from an
        // empty target set.
        if (RoundAttackTargetList == null)
        {
            RoundAttackTargetList = new List<HitedAgent>();
        }
        else
        {
            RoundAttackTargetList.Clear();
        }
        // Only player and hero camps search for enemies. The enemy-camp branch is empty, so an
        // enemy caster collects no targets.
        if (MasterCamp == LocalEntityCamp.Camp_LocalPlayer || MasterCamp == LocalEntityCamp.Camp_LocalHero)
        {
            SeachedAllClosedDamageInEnemyGroupByRound(_Pos, _radius, ref RoundAttackTargetList);
        }
        if (MasterCamp == LocalEntityCamp.Camp_LocalEnemy)
        {
        }
        // When no target is found, no timer is scheduled.
        if (RoundAttackTargetList != null && RoundAttackTargetList.Count > 0)
        {
            // The hits are sent on a zero-delay timer rather than inline, so they happen outside
            // the current FSM call. The timer ID is not recorded, so DiscardAllTimer cannot cancel
            // it.
            TimeDispatcher.Timer(SendAllTargetMessageHandler, null, 0, false);
        }
    }
    private void SendAllTargetMessageHandler(float time, TimerEventObject _timerEvent)
    {
        if (RoundAttackTargetList == null) { return; }
        if (RoundAttackTargetList.Count > 0)
        {
            for (int i = 0; i < RoundAttackTargetList.Count; ++i)
            {
                if (RoundAttackTargetList[i].mColliderRef != null)
                {
                    // Each collected hit agent's collider goes through AttackTargetEvent with
                    // attack ID 0; that call returns at once if the buff has stopped in the
                    // meantime.
                    AttackTargetEvent(RoundAttackTargetList[i].mColliderRef, 0);
                }
            }
        }
    }
    /// <summary>
    /// Same search as the enemy version below but filtered with Camp_LocalHero.
    /// </summary>
    private void SeachedAllClosedDamageInFriendGroupByRound(Vector2 _Pos, float _radius, ref List<HitedAgent> _touchedTarget)
    {
        if (_touchedTarget == null) { return; }
        List<iCharacterControllerBaseInterface> characters = cCharacterManager.BattleAll;
        if (characters.Count > 0)
        {
            for (int i = 0; i < characters.Count; ++i)
            {
                iCharacterController_Damaged_Interface temp = characters[i] as iCharacterController_Damaged_Interface;
                // Characters failing GameWorld.CheckValidGameUnit for the owner's battle camp are
                // skipped before any distance test.
                if (!GameWorld.CheckValidGameUnit(mBufferRef.BattleCamp, temp, LocalEntityCamp.Camp_LocalHero, true, true)) { continue; }
                if (temp.mHitedAgentComponents.Count <= 0) { continue; }
                // Every hit agent is tested on its own, so a character with two agents inside the
                // radius adds two entries.
                for (int j = 0; j < temp.mHitedAgentComponents.Count; ++j)
                {
                    Vector3 tempPosition = temp.mHitedAgentComponents[j].transform.position;
                    // Distance is checked on the ground plane, with world z mapped to the 2D y
                    // axis.
                    Vector2 hitPosition = new Vector2(tempPosition.x, tempPosition.z);
                    if (ArpgAUX.PositionDistanceIsLess(hitPosition, _Pos, _radius))
                    {
                        _touchedTarget.Add(temp.mHitedAgentComponents[j]);
                    }
                }
            }
        }
    }

    private void SeachedAllClosedDamageInEnemyGroupByRound(Vector2 _Pos, float _radius, ref List<HitedAgent> _touchedTarget)
    {
        if (_touchedTarget == null) { return; }
        List<iCharacterControllerBaseInterface> characters = cCharacterManager.BattleAll;
        if (characters.Count > 0)
        {
            for (int i = 0; i < characters.Count; ++i)
            {
                iCharacterController_Damaged_Interface temp = characters[i] as iCharacterController_Damaged_Interface;
                // The enemy search differs from the friend search only in the Camp_LocalEnemy
                // filter passed here.
                if (!GameWorld.CheckValidGameUnit(mBufferRef.BattleCamp, temp, LocalEntityCamp.Camp_LocalEnemy, true, true)) { continue; }
                if (temp.mHitedAgentComponents.Count <= 0) { continue; }
                for (int j = 0; j < temp.mHitedAgentComponents.Count; ++j)
                {
                    Vector3 tempPosition = temp.mHitedAgentComponents[j].transform.position;
                    Vector2 hitPosition = new Vector2(tempPosition.x, tempPosition.z);
                    if (ArpgAUX.PositionDistanceIsLess(hitPosition, _Pos, _radius))
                    {
                        _touchedTarget.Add(temp.mHitedAgentComponents[j]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 给BUFF附近指定区域半径内的角色添加一个子BUFF
    /// </summary>
    public void BuffToFriendInRound(Vector2 _Pos, float _radius)
    {
        if (!mBuffIsRunning) { return; }
        // The clear is repeated below, so a non-positive radius still empties the list from the
        // previous call.
        if (mBuffFriendTargetIDList != null) { mBuffFriendTargetIDList.Clear(); }
        if (_radius <= 0f) { return; }
        if (mBuffFriendTargetIDList == null)
        {
            mBuffFriendTargetIDList = new List<ulong>();
        }
        else
        {
            mBuffFriendTargetIDList.Clear();
        }
        List<iCharacterControllerBaseInterface> characters = cCharacterManager.BattleAll;
        // Only enemy-camp owners collect friendly targets.
        if (MasterCamp == LocalEntityCamp.Camp_LocalEnemy && characters.Count > 0)
        {
            for (int i = 0; i < characters.Count; ++i)
            {
                iCharacterController_Damaged_Interface temp = characters[i] as iCharacterController_Damaged_Interface;
                if (!GameWorld.CheckValidGameUnit(mBufferRef.BattleCamp, temp, LocalEntityCamp.Camp_LocalEnemy, true, true)) { continue; }
                // Distance is measured once per character from its root on the x-z plane, so each
                // character is listed at most once, unlike the hit-agent searches.
                Vector2 tempPos = new Vector2();
                tempPos.x = temp.mCharacterRootGameObjectRef.transform.position.x;
                tempPos.y = temp.mCharacterRootGameObjectRef.transform.position.z;
                if (ArpgAUX.PositionDistanceIsLess(_Pos, tempPos, _radius))
                {
                    mBuffFriendTargetIDList.Add(temp.ID);
                }
            }
        }
        // As with round attacks, the targets are handled on a zero-delay timer rather than inline,
        // and no timer is scheduled for an empty list.
        if (mBuffFriendTargetIDList.Count > 0)
        {
            TimeDispatcher.Timer(SendAllFriendBuffTargetMessageHandler, null, 0, false);
        }
    }
    private void SendAllFriendBuffTargetMessageHandler(float time, TimerEventObject _timerObject)
    {
        // There is no running check here; Stop clears this list, so a timer firing after stop
        // finds it empty.
        if (mBuffFriendTargetIDList.Count > 0)
        {
            for (int i = 0; i < mBuffFriendTargetIDList.Count; ++i)
            {
                BuffAttackFriendTargetEvent(mBuffFriendTargetIDList[i]);
            }
        }
    }
    private void BuffAttackFriendTargetEvent(ulong _friendCharacterID)
    {
        iCharacterControllerBaseInterface friendCharacter = cCharacterManager.GetCharacterInAllGroup(_friendCharacterID);
        // Returns when the character is found, so a live friend is never processed.
        if (friendCharacter != null) { return; }
        string friendCharacterIDStr = cCharacterManager.GetCharacterStringIDFromUlongID(_friendCharacterID);
    }
    #endregion
    #endregion

    #region BUFF Controller Method Implements

    #region 初始化方法
    /// <summary>
    /// 获得BUFF控制器主控
    /// </summary>
    private void GetBuffController()
    {
        BuffControllerDescData temp = mBuffPrimaryController.GetComponent<BuffControllerDescData>();
        // A prefab without BuffControllerDescData leaves all four FSM references null.
        if (temp != null)
        {
            mFsmMainControllerRef = temp.mFsmMainControllerRef;
            mFsmActionControllerRef = temp.mFsmActionControllerRef;
            mFsmCharacterPositionControllerRef = temp.mFsmCharacterPositionControllerRef;
            mFsmSpecialEventHandlerRef = temp.mFsmSpecialEventHandlerRef;
        }
    }

    /// <summary>
    /// 初始化BUFF助手
    /// </summary>
    private void InitBuffControllerHelper()
    {

    }

    /// <summary>
    /// 初始化BUFF控制器内部链接关系
    /// </summary>
    private void InitComponentInnerLink()
    {
        // Every controller gets references to the other three under fixed variable names, so any
        // of them can reach the others directly.
        PMHelper.SetFsmParamter(mFsmMainControllerRef, mFsmVar_ActionController_Fsm_Name, mFsmActionControllerRef);
        PMHelper.SetFsmParamter(mFsmMainControllerRef, mFsmVar_CharacterPositionController_Fsm_Name, mFsmCharacterPositionControllerRef);
        PMHelper.SetFsmParamter(mFsmMainControllerRef, mFsmVar_SpecialEventHandler_Fsm_Name, mFsmSpecialEventHandlerRef);

        PMHelper.SetFsmParamter(mFsmActionControllerRef, mFsmVar_MainController_Fsm_Name, mFsmMainControllerRef);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, mFsmVar_CharacterPositionController_Fsm_Name, mFsmCharacterPositionControllerRef);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, mFsmVar_SpecialEventHandler_Fsm_Name, mFsmSpecialEventHandlerRef);

        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, mFsmVar_MainController_Fsm_Name, mFsmMainControllerRef);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, mFsmVar_ActionController_Fsm_Name, mFsmActionControllerRef);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, mFsmVar_SpecialEventHandler_Fsm_Name, mFsmSpecialEventHandlerRef);

        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, mFsmVar_MainController_Fsm_Name, mFsmMainControllerRef);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, mFsmVar_ActionController_Fsm_Name, mFsmActionControllerRef);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, mFsmVar_CharacterPositionController_Fsm_Name, mFsmCharacterPositionControllerRef);
    }

    /// <summary>
    /// 初始化自定义参数
    /// </summary>
    private void InitUserDefineData()
    {
        // Each value is cast to the declared type, so a mismatched config entry throws an invalid
        // cast exception.
        if (mBuffControllerContextConfigDataRef.GetUserDefineData().Count == 0) { return; }
        List<CustomConfigDataEntry> customDefineData = mBuffControllerContextConfigDataRef.GetUserDefineData();
        for (int i = 0; i < customDefineData.Count; ++i)
        {
            CustomConfigDataEntry tempEntry = customDefineData[i];
            switch (tempEntry.ParamType)
            {
                case CustomConfigDataEntry.UserParamTypes.INT:
                    {
                        SetBuffFsmParameter(tempEntry.ParamName, (int)tempEntry.Paramter);
                    }
                    break;
                case CustomConfigDataEntry.UserParamTypes.FLOAT:
                    {
                        SetBuffFsmParameter(tempEntry.ParamName, (float)tempEntry.Paramter);
                    }
                    break;
                case CustomConfigDataEntry.UserParamTypes.BOOLEAN:
                    {
                        SetBuffFsmParameter(tempEntry.ParamName, (bool)tempEntry.Paramter);
                    }
                    break;
                case CustomConfigDataEntry.UserParamTypes.STRING:
                    {
                        // as string gives null for a non-string value instead of throwing, unlike
                        // the casts in the other cases.
                        SetBuffFsmParameter(tempEntry.ParamName, tempEntry.Paramter as string);
                    }
                    break;
                case CustomConfigDataEntry.UserParamTypes.VECTOR2:
                    {
                        SetBuffFsmParameter(tempEntry.ParamName, (Vector2)tempEntry.Paramter);
                    }
                    break;
                case CustomConfigDataEntry.UserParamTypes.VECTOR3:
                    {
                        SetBuffFsmParameter(tempEntry.ParamName, (Vector3)tempEntry.Paramter);
                    }
                    break;
            }
        }
    }

    #endregion

    #region 基础外部功能
    public Vector3 Position
    {
        get
        {
            // Zero vector without a controller; the setter likewise does nothing then.
            if (mBuffPrimaryController == null) { return Vector3.zero; }
            return mBuffPrimaryController.transform.position;
        }
        set
        {
            if (mBuffPrimaryController != null)
            {
                mBuffPrimaryController.transform.position = value;
            }
        }
    }

    /// <summary>
    /// Config flags are read on each access rather than copied at init.
    /// </summary>
    public bool SkillBinding
    {
        get { return mBuffControllerContextConfigDataRef.SkillBinding; }
    }

    public bool EnableDamageMonitor
    {
        get { return mBuffControllerContextConfigDataRef.EnableDamageMonitor; }
    }

    public int BuffTemplate
    {
        get { return mBuffTemplateID; }
    }

    public BuffControllerContextConfigData Config
    {
        get { return mBuffControllerContextConfigDataRef; }
    }
    /// <summary>
    /// Reads the owner's battle camp, so the buff must be bound to a character.
    /// </summary>
    public LocalEntityCamp MasterCamp
    {
        get { return mBufferRef.BattleCamp; }
    }
    public bool Running { get { return mBuffIsRunning; } }

    /// <summary>
    /// Not gated by the running flag. It clears the binding so later skill-data lookups return
    /// their fallbacks.
    /// </summary>
    public void OwnedSkillFinished()
    {
        // The event goes out before the ID is cleared, so handlers on it can still read the
        // binding data.
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_OwnedSkill_Finished);
        OwnerSkillUniqueID = int.MinValue;
    }
    private void BindingToSkill(int skillUniqueID)
    {
        SkillControllerContext skillControllerContextRef = SkillControllerContextManager.GetSkillControllerContext(skillUniqueID);
        if (skillControllerContextRef != null)
        {
            // Only registers when the skill context exists; a missing one leaves nothing
            // registered on the skill side while OwnerSkillUniqueID still holds the ID.
            skillControllerContextRef.AddOwnedBuff(UniqueID);
        }
    }
    public GameObject MainController
    {
        get { return mBuffPrimaryController; }
    }

    /// <summary>
    /// Backed by mUniqueBuffControllerContextID; the same value keys animation control, effect
    /// tagging, the FSM unique-ID variable and skill binding.
    /// </summary>
    public int UniqueID
    {
        get { return mUniqueBuffControllerContextID; }
    }
    #endregion

    #region 内部功能
    #region BUFF Shell Peroperty

    #region 内部数据

    /// <summary>
    /// Reset to NORMALEXIT on every load; ExitType accepts writes only while the buff is running.
    /// </summary>
    private BuffControllerContextConfigData.BuffExitType mExitType = BuffControllerContextConfigData.BuffExitType.NORMALEXIT;

    /// <summary>
    /// True until the first AddBuffAction or PlayBuffAction of a run; PlayNextBuffAction is ignored
    /// while it is true.
    /// </summary>
    private bool IsBuffIsFirstActionFlag = true;

    private bool mFreezeBuffColorEffectFlag = false;
    private bool mSlowBuffColorEffectFlag = false;
    private bool mPoisonColorEffectFlag = false;
    private bool mIceEffectFlag = false;

    private List<PlayEffectOnceStickCharacterDummyEvent> _AutoPlayEffectOnceStickCharacterDummyEvents;

    private bool mCharacterIsHidden = false;
    public string mBuffTemplateIDString = string.Empty;
    public string mBuffControllerPrefabName = string.Empty;
    public XLua.LuaTable luaContext;
    private uint BuffStartExecTimerID = 0;

    private TimerEventObject _AutoFinishedEvent = null;
    private uint BuffDelayStopTimerID = 0;
    /// <summary>
    /// IDs of timers started by this buff; DiscardAllTimer cancels and clears them.
    /// </summary>
    private List<uint> mUsedTimerIDList = new List<uint>();
    private bool mPauseCharacter = false;
    /// <summary>
    /// Unique IDs of effect objects that ClearBuffControllerContext discards; keepAlive objects and
    /// objects handed to their own timers are not in it.
    /// </summary>
    private List<uint> DynamicNormalEffectObjects = new List<uint>();

    /// <summary>
    /// True while this buff holds animation control of the owner; set in Start and cleared by
    /// ReleaseBuffer or ReleaseBufferOnExit.
    /// </summary>
    private bool mIsHasBufferControl = false;
    /// <summary>
    /// Set by ReleaseBuffer, or at Start for a buff whose config needs no control; while set,
    /// BuffReControlValid stays false.
    /// </summary>
    private bool mManualReleaseBuffControl = false;
    private TimerEventObject _PauseAnimationTimeEvent = null;
    private List<HitedAgent> RoundAttackTargetList = null;
    private List<ulong> mBuffFriendTargetIDList = null;
    /// <summary>
    /// Gate checked by most public calls; set in Start and cleared in StopBuff and BuffStopTimeout
    /// before Stop.
    /// </summary>
    private bool mBuffIsRunning = false;
    #endregion

    public int mBuffTemplateID = int.MinValue;
    public int mUniqueBuffControllerContextID = int.MinValue;

    public int OwnerSkillUniqueID = int.MinValue;
    public BuffControllerContextConfigData mBuffControllerContextConfigDataRef;

    public bool mIsBundingCharacter = false;
    public GameObject mBuffPrimaryController = null;
    public PlayMakerFSM mFsmMainControllerRef;
    public PlayMakerFSM mFsmActionControllerRef;
    public PlayMakerFSM mFsmCharacterPositionControllerRef;
    public PlayMakerFSM mFsmSpecialEventHandlerRef;

    /// <summary>
    /// 0 when no character is bound; UnloadBuffControllerContext resets it to 0.
    /// </summary>
    public ulong mBufferID;
    public iCharacterControllerBaseInterface mBufferRef = null;
    public CharacterHitedReceiverAgent HitedReceiverAgentRef = null;
    public SkillExecModuleAgent mSkillExecModuleAgentRef = null;
    #endregion

    /// <summary>
    /// Each setter writes the same named variable into all four FSMs, so any controller can read
    /// it.
    /// </summary>
    private void SetBuffFsmParameter(string _FsmParaName, int _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SetBuffFsmParameter(string _FsmParaName, float _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SetBuffFsmParameter(string _FsmParaName, bool _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SetBuffFsmParameter(string _FsmParaName, string _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SetBuffFsmParameter(string _FsmParaName, Vector2 _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    /// <summary>
    /// The Vector3 overload is public, the only SetBuffFsmParameter callable from outside this
    /// class.
    /// </summary>
    public void SetBuffFsmParameter(string _FsmParaName, Vector3 _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SetBuffFsmParameter(string _FsmParaName, Color _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SetBuffFsmParameter(string _FsmParaName, Quaternion _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SetBuffFsmParameter(string _FsmParaName, GameObject _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SetBuffFsmParameter(string _FsmParaName, Material _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SetBuffFsmParameter(string _FsmParaName, Texture _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SetBuffFsmParameter(string _FsmParaName, Rect _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    /// <summary>
    /// Overload resolution picks the GameObject, Material and Texture overloads for those types, so
    /// only other Unity objects land here.
    /// </summary>
    private void SetBuffFsmParameter(string _FsmParaName, UnityEngine.Object _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }
    private void SendBuffFsmEvent(string _eventName)
    {
        // Sent to all four controllers in a fixed order, main first; unlike the caller-aware
        // overload, disabled FSMs are not skipped.
        PMHelper.SendEvent(mFsmMainControllerRef, _eventName);
        PMHelper.SendEvent(mFsmActionControllerRef, _eventName);
        PMHelper.SendEvent(mFsmCharacterPositionControllerRef, _eventName);
        PMHelper.SendEvent(mFsmSpecialEventHandlerRef, _eventName);
    }

    private void ClearBuffFsmUnityObjectRef()
    {
        PMHelper.ClearFsmUnityObjectRef(mFsmMainControllerRef);
        PMHelper.ClearFsmUnityObjectRef(mFsmActionControllerRef);
        PMHelper.ClearFsmUnityObjectRef(mFsmCharacterPositionControllerRef);
        PMHelper.ClearFsmUnityObjectRef(mFsmSpecialEventHandlerRef);
    }

    public void SendBuffEventToOther(MonoBehaviour _Caller, string _eventName)
    {
        // Only a running buff relays events between its own controllers.
        if (!mBuffIsRunning) { return; }
        SendBuffFsmEvent(_Caller, _eventName);
    }
    /// <summary>
    /// Skips the sending FSM and any disabled FSM. This dereferences all four references, so none
    /// may be null.
    /// </summary>
    private void SendBuffFsmEvent(MonoBehaviour _Caller, string _eventName)
    {
        if (mFsmMainControllerRef.enabled && mFsmMainControllerRef != _Caller)
        {
            PMHelper.SendEvent(mFsmMainControllerRef, _eventName);
        }
        if (mFsmActionControllerRef.enabled && mFsmActionControllerRef != _Caller)
        {
            PMHelper.SendEvent(mFsmActionControllerRef, _eventName);
        }
        if (mFsmCharacterPositionControllerRef.enabled && mFsmCharacterPositionControllerRef != _Caller)
        {
            PMHelper.SendEvent(mFsmCharacterPositionControllerRef, _eventName);
        }
        if (mFsmSpecialEventHandlerRef.enabled && mFsmSpecialEventHandlerRef != _Caller)
        {
            PMHelper.SendEvent(mFsmSpecialEventHandlerRef, _eventName);
        }
    }

    private void ResetBackupDataToBuffController()
    {
        // Index 0 to 3 map to main, action, position and special controller, matching the backup
        // order. A null slot means that FSM had no variables of that type.
        if (!mBuffControllerContextDataBackupDict.ContainsKey(mBuffTemplateIDString)) { return; }
        // The backup is keyed by template string, so every instance of one template restores the
        // same values.
        BuffControllerDataBackup tempBackup = mBuffControllerContextDataBackupDict[mBuffTemplateIDString];
        PlayMakerFSM tempControllerRef = mFsmMainControllerRef;
        if (tempControllerRef != null)
        {
            // Only bool, int, float, Vector2 and Vector3 variables are backed up and restored;
            // variables of other types keep whatever the previous run left until something writes
            // them.
            if (tempBackup.BuffController_BoolVariables[0] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_BoolVariables[0]);
            }
            if (tempBackup.BuffController_IntVariables[0] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_IntVariables[0]);
            }
            if (tempBackup.BuffController_FloatVariables[0] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_FloatVariables[0]);
            }
            if (tempBackup.BuffController_Vector2Variables[0] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_Vector2Variables[0]);
            }
            if (tempBackup.BuffController_Vector3Variables[0] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_Vector3Variables[0]);
            }
        }
        tempControllerRef = mFsmActionControllerRef;
        if (tempControllerRef != null)
        {
            if (tempBackup.BuffController_BoolVariables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_BoolVariables[1]);
            }
            if (tempBackup.BuffController_IntVariables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_IntVariables[1]);
            }
            if (tempBackup.BuffController_FloatVariables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_FloatVariables[1]);
            }
            if (tempBackup.BuffController_Vector2Variables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_Vector2Variables[1]);
            }
            if (tempBackup.BuffController_Vector3Variables[1] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_Vector3Variables[1]);
            }
        }
        tempControllerRef = mFsmCharacterPositionControllerRef;
        if (tempControllerRef != null)
        {
            if (tempBackup.BuffController_BoolVariables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_BoolVariables[2]);
            }
            if (tempBackup.BuffController_IntVariables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_IntVariables[2]);
            }
            if (tempBackup.BuffController_FloatVariables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_FloatVariables[2]);
            }
            if (tempBackup.BuffController_Vector2Variables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_Vector2Variables[2]);
            }
            if (tempBackup.BuffController_Vector3Variables[2] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_Vector3Variables[2]);
            }
        }
        tempControllerRef = mFsmSpecialEventHandlerRef;
        if (tempControllerRef != null)
        {
            if (tempBackup.BuffController_BoolVariables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_BoolVariables[3]);
            }
            if (tempBackup.BuffController_IntVariables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_IntVariables[3]);
            }
            if (tempBackup.BuffController_FloatVariables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_FloatVariables[3]);
            }
            if (tempBackup.BuffController_Vector2Variables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_Vector2Variables[3]);
            }
            if (tempBackup.BuffController_Vector3Variables[3] != null)
            {
                ParseDataHelper.ResetFsmValue(tempControllerRef, tempBackup.BuffController_Vector3Variables[3]);
            }
        }
    }
    private void BackupBuffControllerInitData()
    {
        // Only the first instance of each template records the backup. Later instances share the
        // same prefab setup, so they reuse it.
        if (mBuffControllerContextDataBackupDict.ContainsKey(mBuffTemplateIDString)) { return; }
        BuffControllerDataBackup temp = new BuffControllerDataBackup();
        mBuffControllerContextDataBackupDict.Add(mBuffTemplateIDString, temp);
        PlayMakerFSM tempControllerRef = mFsmMainControllerRef;
        if (tempControllerRef != null)
        {
            HutongGames.PlayMaker.FsmBool[] tempBoolArray = tempControllerRef.FsmVariables.BoolVariables;
            // An FSM with no variables of a type leaves that slot null, which
            // ResetBackupDataToBuffController then skips.
            if (tempBoolArray.Length > 0)
            {
                temp.BuffController_BoolVariables[0] = ParseDataHelper.CopyFsmData(tempBoolArray);
            }
            HutongGames.PlayMaker.FsmInt[] tempIntArray = tempControllerRef.FsmVariables.IntVariables;
            if (tempIntArray.Length > 0)
            {
                temp.BuffController_IntVariables[0] = ParseDataHelper.CopyFsmData(tempIntArray);
            }
            HutongGames.PlayMaker.FsmFloat[] tempFloatArray = tempControllerRef.FsmVariables.FloatVariables;
            if (tempFloatArray.Length > 0)
            {
                temp.BuffController_FloatVariables[0] = ParseDataHelper.CopyFsmData(tempFloatArray);
            }
            HutongGames.PlayMaker.FsmVector2[] tempVector2Array = tempControllerRef.FsmVariables.Vector2Variables;
            if (tempVector2Array.Length > 0)
            {
                temp.BuffController_Vector2Variables[0] = ParseDataHelper.CopyFsmData(tempVector2Array);
            }
            HutongGames.PlayMaker.FsmVector3[] tempVector3Array = tempControllerRef.FsmVariables.Vector3Variables;
            if (tempVector3Array.Length > 0)
            {
                temp.BuffController_Vector3Variables[0] = ParseDataHelper.CopyFsmData(tempVector3Array);
            }
        }
        tempControllerRef = mFsmActionControllerRef;
        if (tempControllerRef != null)
        {
            HutongGames.PlayMaker.FsmBool[] tempBoolArray = tempControllerRef.FsmVariables.BoolVariables;
            if (tempBoolArray.Length > 0)
            {
                temp.BuffController_BoolVariables[1] = ParseDataHelper.CopyFsmData(tempBoolArray);
            }
            HutongGames.PlayMaker.FsmInt[] tempIntArray = tempControllerRef.FsmVariables.IntVariables;
            if (tempIntArray.Length > 0)
            {
                temp.BuffController_IntVariables[1] = ParseDataHelper.CopyFsmData(tempIntArray);
            }
            HutongGames.PlayMaker.FsmFloat[] tempFloatArray = tempControllerRef.FsmVariables.FloatVariables;
            if (tempFloatArray.Length > 0)
            {
                temp.BuffController_FloatVariables[1] = ParseDataHelper.CopyFsmData(tempFloatArray);
            }
            HutongGames.PlayMaker.FsmVector2[] tempVector2Array = tempControllerRef.FsmVariables.Vector2Variables;
            if (tempVector2Array.Length > 0)
            {
                temp.BuffController_Vector2Variables[1] = ParseDataHelper.CopyFsmData(tempVector2Array);
            }
            HutongGames.PlayMaker.FsmVector3[] tempVector3Array = tempControllerRef.FsmVariables.Vector3Variables;
            if (tempVector3Array.Length > 0)
            {
                temp.BuffController_Vector3Variables[1] = ParseDataHelper.CopyFsmData(tempVector3Array);
            }
        }
        tempControllerRef = mFsmCharacterPositionControllerRef;
        if (tempControllerRef != null)
        {
            HutongGames.PlayMaker.FsmBool[] tempBoolArray = tempControllerRef.FsmVariables.BoolVariables;
            if (tempBoolArray.Length > 0)
            {
                temp.BuffController_BoolVariables[2] = ParseDataHelper.CopyFsmData(tempBoolArray);
            }
            HutongGames.PlayMaker.FsmInt[] tempIntArray = tempControllerRef.FsmVariables.IntVariables;
            if (tempIntArray.Length > 0)
            {
                temp.BuffController_IntVariables[2] = ParseDataHelper.CopyFsmData(tempIntArray);
            }
            HutongGames.PlayMaker.FsmFloat[] tempFloatArray = tempControllerRef.FsmVariables.FloatVariables;
            if (tempFloatArray.Length > 0)
            {
                temp.BuffController_FloatVariables[2] = ParseDataHelper.CopyFsmData(tempFloatArray);
            }
            HutongGames.PlayMaker.FsmVector2[] tempVector2Array = tempControllerRef.FsmVariables.Vector2Variables;
            if (tempVector2Array.Length > 0)
            {
                temp.BuffController_Vector2Variables[2] = ParseDataHelper.CopyFsmData(tempVector2Array);
            }
            HutongGames.PlayMaker.FsmVector3[] tempVector3Array = tempControllerRef.FsmVariables.Vector3Variables;
            if (tempVector3Array.Length > 0)
            {
                temp.BuffController_Vector3Variables[2] = ParseDataHelper.CopyFsmData(tempVector3Array);
            }
        }
        tempControllerRef = mFsmSpecialEventHandlerRef;
        if (tempControllerRef != null)
        {
            HutongGames.PlayMaker.FsmBool[] tempBoolArray = tempControllerRef.FsmVariables.BoolVariables;
            if (tempBoolArray.Length > 0)
            {
                temp.BuffController_BoolVariables[3] = ParseDataHelper.CopyFsmData(tempBoolArray);
            }
            HutongGames.PlayMaker.FsmInt[] tempIntArray = tempControllerRef.FsmVariables.IntVariables;
            if (tempIntArray.Length > 0)
            {
                temp.BuffController_IntVariables[3] = ParseDataHelper.CopyFsmData(tempIntArray);
            }
            HutongGames.PlayMaker.FsmFloat[] tempFloatArray = tempControllerRef.FsmVariables.FloatVariables;
            if (tempFloatArray.Length > 0)
            {
                temp.BuffController_FloatVariables[3] = ParseDataHelper.CopyFsmData(tempFloatArray);
            }
            HutongGames.PlayMaker.FsmVector2[] tempVector2Array = tempControllerRef.FsmVariables.Vector2Variables;
            if (tempVector2Array.Length > 0)
            {
                temp.BuffController_Vector2Variables[3] = ParseDataHelper.CopyFsmData(tempVector2Array);
            }
            HutongGames.PlayMaker.FsmVector3[] tempVector3Array = tempControllerRef.FsmVariables.Vector3Variables;
            if (tempVector3Array.Length > 0)
            {
                temp.BuffController_Vector3Variables[3] = ParseDataHelper.CopyFsmData(tempVector3Array);
            }
        }
    }
    public static void CleanBuffShareData()
    {
        // Each dictionary is cleared only when it has entries; the static data lives until this is
        // called.
        if (mBuffShareDataDictVec3.Count > 0)
        {
            mBuffShareDataDictVec3.Clear();
        }
        if (mBuffShareDataDictVec2.Count > 0)
        {
            mBuffShareDataDictVec2.Clear();
        }
        if (mBuffShareDataDictInt.Count > 0)
        {
            mBuffShareDataDictInt.Clear();
        }
        if (mBuffShareDataDictString.Count > 0)
        {
            mBuffShareDataDictString.Clear();
        }
    }
    public static void SetBuffShareDataVector3(string _key, Vector3 _data)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        // Insert or overwrite: setting key K to 3 and then to 5 leaves 5 under K.
        if (mBuffShareDataDictVec3.ContainsKey(_key))
        {
            mBuffShareDataDictVec3[_key] = _data;
        }
        else
        {
            mBuffShareDataDictVec3.Add(_key, _data);
        }
    }
    public static void SetBuffShareDataVector2(string _key, Vector2 _data)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (mBuffShareDataDictVec2.ContainsKey(_key))
        {
            mBuffShareDataDictVec2[_key] = _data;
        }
        else
        {
            mBuffShareDataDictVec2.Add(_key, _data);
        }
    }
    public static void SetBuffShareDataInt(string _key, int _data)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (mBuffShareDataDictInt.ContainsKey(_key))
        {
            mBuffShareDataDictInt[_key] = _data;
        }
        else
        {
            mBuffShareDataDictInt.Add(_key, _data);
        }
    }
    public static void SetBuffShareDataString(string _key, string _data)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        // An empty or null string value is ignored, so a string entry cannot be cleared by setting
        // it empty.
        if (string.IsNullOrEmpty(_data)) { return; }
        if (mBuffShareDataDictString.ContainsKey(_key))
        {
            mBuffShareDataDictString[_key] = _data;
        }
        else
        {
            mBuffShareDataDictString.Add(_key, _data);
        }
    }
    public static Vector3 GetBuffShareDataVector3(string _key, Vector3 _errorData)
    {
        if (string.IsNullOrEmpty(_key)) { return _errorData; }
        // An empty key or a key never set returns _errorData, so each caller chooses its own
        // default.
        if (mBuffShareDataDictVec3.ContainsKey(_key)) { return mBuffShareDataDictVec3[_key]; }
        return _errorData;
    }
    public static Vector2 GetBuffShareDataVector2(string _key, Vector2 _errorData)
    {
        if (string.IsNullOrEmpty(_key)) { return _errorData; }
        if (mBuffShareDataDictVec2.ContainsKey(_key)) { return mBuffShareDataDictVec2[_key]; }
        return _errorData;
    }
    public static int GetBuffShareDataInt(string _key, int _errorData)
    {
        if (string.IsNullOrEmpty(_key)) { return _errorData; }
        if (mBuffShareDataDictInt.ContainsKey(_key)) { return mBuffShareDataDictInt[_key]; }
        return _errorData;
    }
    public static string GetBuffShareDataString(string _key, string _errorData)
    {
        if (string.IsNullOrEmpty(_key)) { return _errorData; }
        if (mBuffShareDataDictString.ContainsKey(_key)) { return mBuffShareDataDictString[_key]; }
        return _errorData;
    }
    #endregion

    #region BUFF CommonShareData

    /// <summary>
    /// Per-instance write units, created on the first set of each type; reads go through
    /// CommonShareDataModule instead.
    /// </summary>
    private GlobalShareDataAUXUnit<bool> GlobalShareData_Bool;
    private GlobalShareDataAUXUnit<int> GlobalShareData_Int;
    private GlobalShareDataAUXUnit<string> GlobalShareData_String;
    private GlobalShareDataAUXUnit<Vector2> GlobalShareData_Vector2;
    private GlobalShareDataAUXUnit<Vector3> GlobalShareData_Vector3;

    #region SET & QUERY
    public void SetGlobalShareDataBool(string _key, bool _value, bool _KeepAlive)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (GlobalShareData_Bool == null) { GlobalShareData_Bool = new GlobalShareDataAUXUnit<bool>(); }
        // _KeepAlive decides whether DiscardGlobalShareData removes this entry when the buff
        // stops.
        GlobalShareData_Bool.SetData(_key, _value, _KeepAlive);
    }
    public void DelGlobalShareDataBool(string _key)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        // Only keys that this buff's own unit verifies are deleted; a key never set through this
        // unit does nothing.
        if (GlobalShareData_Bool != null && GlobalShareData_Bool.VerifyKey(_key))
        {
            GlobalShareData_Bool.DelData(_key);
        }
    }
    /// <summary>
    /// Reads go through CommonShareDataModule rather than this effect's own unit, so they also see
    /// values written by other effects.
    /// </summary>
    public bool QueryGlobalShareDataBool(string _key, bool _defaultValue)
    {
        if (string.IsNullOrEmpty(_key)) { return _defaultValue; }
        if (CommonShareDataModule.Verify<bool>(_key))
        {
            return CommonShareDataModule.QueryData<bool>(_key);
        }
        return _defaultValue;
    }
    public void SetGlobalShareDataInt(string _key, int _value, bool _KeepAlive)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (GlobalShareData_Int == null) { GlobalShareData_Int = new GlobalShareDataAUXUnit<int>(); }
        // Same pattern as the bool setter: the unit is created on first use, then SetData stores
        // the value with the keep-alive choice.
        GlobalShareData_Int.SetData(_key, _value, _KeepAlive);
    }
    public void DelGlobalShareDataInt(string _key)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (GlobalShareData_Int != null && GlobalShareData_Int.VerifyKey(_key))
        {
            GlobalShareData_Int.DelData(_key);
        }
    }
    public int QueryGlobalShareDataInt(string _key, int _defaultValue)
    {
        if (string.IsNullOrEmpty(_key)) { return _defaultValue; }
        if (CommonShareDataModule.Verify<int>(_key))
        {
            return CommonShareDataModule.QueryData<int>(_key);
        }
        return _defaultValue;
    }
    public void SetGlobalShareDataVector2(string _key, Vector2 _value, bool _KeepAlive)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (GlobalShareData_Vector2 == null) { GlobalShareData_Vector2 = new GlobalShareDataAUXUnit<Vector2>(); }
        GlobalShareData_Vector2.SetData(_key, _value, _KeepAlive);
    }
    public void DelGlobalShareDataVector2(string _key)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (GlobalShareData_Vector2 != null && GlobalShareData_Vector2.VerifyKey(_key))
        {
            GlobalShareData_Vector2.DelData(_key);
        }
    }
    public Vector2 QueryGlobalShareDataVector2(string _key, Vector2 _defaultValue)
    {
        if (string.IsNullOrEmpty(_key)) { return _defaultValue; }
        if (CommonShareDataModule.Verify<Vector2>(_key))
        {
            return CommonShareDataModule.QueryData<Vector2>(_key);
        }
        return _defaultValue;
    }
    public void SetGlobalShareDataVector3(string _key, Vector3 _value, bool _KeepAlive)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (GlobalShareData_Vector3 == null) { GlobalShareData_Vector3 = new GlobalShareDataAUXUnit<Vector3>(); }
        GlobalShareData_Vector3.SetData(_key, _value, _KeepAlive);
    }
    public void DelGlobalShareDataVector3(string _key)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (GlobalShareData_Vector3 != null && GlobalShareData_Vector3.VerifyKey(_key))
        {
            GlobalShareData_Vector3.DelData(_key);
        }
    }
    public Vector3 QueryGlobalShareDataVector3(string _key, Vector3 _defaultValue)
    {
        if (string.IsNullOrEmpty(_key)) { return _defaultValue; }
        if (CommonShareDataModule.Verify<Vector3>(_key))
        {
            return CommonShareDataModule.QueryData<Vector3>(_key);
        }
        return _defaultValue;
    }
    public void SetGlobalShareDataString(string _key, string _value, bool _KeepAlive)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (GlobalShareData_String == null) { GlobalShareData_String = new GlobalShareDataAUXUnit<string>(); }
        GlobalShareData_String.SetData(_key, _value, _KeepAlive);
    }
    public void DelGlobalShareDataString(string _key)
    {
        if (string.IsNullOrEmpty(_key)) { return; }
        if (GlobalShareData_String != null && GlobalShareData_String.VerifyKey(_key))
        {
            GlobalShareData_String.DelData(_key);
        }
    }
    public string QueryGlobalShareDataString(string _key, string _defaultValue)
    {
        if (string.IsNullOrEmpty(_key)) { return _defaultValue; }
        if (CommonShareDataModule.Verify<string>(_key))
        {
            return CommonShareDataModule.QueryData<string>(_key);
        }
        return _defaultValue;
    }
    #endregion

    private void ResetGlobalShareData()
    {
        // Called on every load; each existing unit is Reset and kept rather than recreated.
        if (GlobalShareData_Bool != null) { GlobalShareData_Bool.Reset(); }
        if (GlobalShareData_Int != null) { GlobalShareData_Int.Reset(); }
        if (GlobalShareData_String != null) { GlobalShareData_String.Reset(); }
        if (GlobalShareData_Vector2 != null) { GlobalShareData_Vector2.Reset(); }
        if (GlobalShareData_Vector3 != null) { GlobalShareData_Vector3.Reset(); }
    }
    /// <summary>
    /// Removes the values this effect wrote without keep-alive when the effect stops. Keep-alive
    /// values stay.
    /// </summary>
    private void DiscardGlobalShareData()
    {
        if (GlobalShareData_Bool != null) { GlobalShareData_Bool.DelAllDataWithoutAlive(true); }
        if (GlobalShareData_Int != null) { GlobalShareData_Int.DelAllDataWithoutAlive(true); }
        if (GlobalShareData_String != null) { GlobalShareData_String.DelAllDataWithoutAlive(true); }
        if (GlobalShareData_Vector2 != null) { GlobalShareData_Vector2.DelAllDataWithoutAlive(true); }
        if (GlobalShareData_Vector3 != null) { GlobalShareData_Vector3.DelAllDataWithoutAlive(true); }
    }
    #endregion
    #endregion
}
