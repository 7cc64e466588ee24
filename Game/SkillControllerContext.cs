using UnityEngine;
using System;
using System.Collections.Generic;
using XLua;

#if UNITY_EDITOR
using UnityEditor;
#endif



/*
 SkillControllerContext
 是技能实体控制器，负责编辑器SkillDesigner导出数据到技能完成播放的过程中的所有逻辑行为控制
*/
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public partial class SkillControllerContext : iManagedObjectInterface
{
    //!Global
    public static int SkillMuteBGMusicCount = 0;
    public readonly static float DefaultForwardDistance = 2f;
    static Dictionary<string, Vector3> mSkillShareDataDictVec3 = new Dictionary<string, Vector3>();
    static Dictionary<string, Vector2> mSkillShareDataDictVec2 = new Dictionary<string, Vector2>();
    static Dictionary<string, int> mSkillShareDataDictInt = new Dictionary<string, int>();
    static Dictionary<string, string> mSkillShareDataDictString = new Dictionary<string, string>();
    public readonly static int AutoRefreshSkillTargetPositionTickLenght = 5;
    readonly static float mDefaultSkillAliveTime = 1.0f;
    //!Data
    List<ulong> HideCharcter = new List<ulong>();
    private List<int> mOwnedBuffs = new List<int>();
    private bool mDisableSyncBossCameraPositionActionFlag = false;
     bool mSkillIsFirstPlayActionFlag = true;

    public bool mSkillDisplayUTimeProgress = false;
    bool mDisableAvailableToEnemyCamp = false;
    bool mDisableAvailableToOwnerCamp = false;
    bool mNeedResetDefaultMainCameraCulling = false;
    private bool SkillMuteBGMusicFlag = false;
    bool NotifiyIsRegister = false;
    private bool mDisableManualCommandFlag = false;
    bool IsAutoPlayGhostEffect = false;
    List<DelayAttackAllTargetInRoundEventObject> mUsedDelayAttackAllTargetInRoundEventObjects = new List<DelayAttackAllTargetInRoundEventObject>();
    Dictionary<ulong, iCharacterControllerBaseInterface> HitedTargetDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
    public readonly static ResType SkillPrimaryControllerResType = ResType.T_Inner_SkillPrimaryController;
    public readonly static ResType SkillAttackObjectResType = ResType.T_Skill_AttackObject;
    public readonly static ResType SkillLogicObjectType = ResType.T_Skill_LogicObject;
    public readonly static ResType SkillEffectObjectType = ResType.T_SkillEffect;
    public readonly static string mFsmMainControllerName = "MainController";
    public readonly static string mFsmHitEventHandlerName = "HitEventHandler";
    public readonly static string mFsmActionControllerName = "ActionController";
    public readonly static string mFsmSkillEffectHandlerName = "SkillEffectHandler";
    public readonly static string mFsmSkillAttributeHandlerName = "SkillAttributeHandler";
    public readonly static string mFsmCharacterPositionControllerName = "CharacterPositionController";
    //Fsm全名
    public readonly static string mFsmVar_SkillPrimaryController_Script_Name = "SkillPrimaryController_Script";
    public readonly static string mFsmVar_MainController_Fsm_Name = "MainController_Fsm";
    public readonly static string mFsmVar_HitEventHandler_Fsm_Name = "HitEventHandler_Fsm";
    public readonly static string mFsmVar_ActionController_Fsm_Name = "ActionController_Fsm";
    public readonly static string mFsmVar_SkillEffectHandler_Fsm_Name = "SkillEffectHandler_Fsm";
    public readonly static string mFsmVar_SkillAttributeHandler_Fsm_Name = "SkillAttributeHandler_Fsm";
    public readonly static string mFsmVar_CharacterPositionController_Fsm_Name = "CharacterPositionController_Fsm";
    //Other Fsm
    static List<PlayMakerFSM> OtherFsms = new List<PlayMakerFSM>();
    private float _minAngleTarget = 180.0f;
    private Vector2 _minAngleTargetPos = Vector2.zero;
    private Vector2 _minAngleMeToTargetDirect = Vector2.zero;
    float ATKSpeedScaleFactor = 1.0f;
    private List<uint> mOwnedNormalEffectObjects = new List<uint>();
    private List<uint> mOwnedDynamicAttackEffectObjects = new List<uint>();
    //!SkillExcute_Sync_Operation
    static Dictionary<int, SkillPrimaryControllerDataBackup> mSkillControllerContextDataBackupDict = new Dictionary<int, SkillPrimaryControllerDataBackup>();
    //!Sync
    private List<int> SyncData_IntType = new List<int>();
    private List<string> SyncData_StringType = new List<string>();
    private List<Vector3> SyncData_Vector3Type = new List<Vector3>();
    //用于导出数据的固定类型缓存列表
    private int[] mSkillAuxParameters = new int[SkillAUXParameterGenerateModule.SkillAUXParametersLenght];
    private string mSkillTargetCharacterIDStr = string.Empty;
    //SkillPosition: 配置表技能目标位置或者是玩家点击的位置
    private Vector3 mSkillTargetPosition = Vector3.zero;
    private Vector3 mSkillTargetGroundPosition = Vector3.zero;
    //SyncPosition： 类似子弹和激光，虽然发射的时候目标位置由SkillPosition指定
    //但是如果第一发命中了目标， 新的目标位置就是被第一个命中的目标的位置
    //子弹根据新目标位置追踪
    private Vector3 mSyncSkillTargetPosition = Vector3.zero;
    private Vector3 mSyncSkillTargetGroundPosition = Vector3.zero;
    private List<uint> mUsedTimerIDList = new List<uint>();
    //上下文数据
    //由关联技能继承下来的从父技能导出的数据
    //AUX
    List<int> _SkillExportTypes = new List<int>();
    public string mSkillTemplateIDString = string.Empty;
    //当前技能瞄点控制器的名字
    public string mSkillPrimaryControllerPrefabName = string.Empty;
    private int mParentSkillUniqueID = int.MinValue;
    //当前技能描点控制器的IDStr
    public int mUniqueSkillControllerContextID = int.MinValue;
    //所有的当前技能的子FSM
    List<PlayMakerFSM> mAllFsms = new List<PlayMakerFSM>();

    private List<iCharacterController_Damaged_Interface> _enemyTargets;
    private bool mMasterBindCameraMoiveIsPlay;
    private bool CameraActionIsPlay;
    private bool mCharacterIsHidden;
    private bool mDisableBeAutoLockedFlag;
    private Dictionary<string, Vector3> SkillDataDictVector3;
    private Dictionary<string, Vector2> SkillDataDictVector2;
    private Dictionary<string, int> SkillDataDictInt;
    private GlobalShareDataAUXUnit<bool> GlobalShareData_Bool;
    private GlobalShareDataAUXUnit<int> GlobalShareData_Int;
    private GlobalShareDataAUXUnit<string> GlobalShareData_String;
    private GlobalShareDataAUXUnit<Vector2> GlobalShareData_Vector2;
    private GlobalShareDataAUXUnit<Vector3> GlobalShareData_Vector3;
    private bool mIsActivedWeaponFlag;
    private bool mPauseCharacter;
    private TimerEventObject _PauseAnimationTimeEvent;
    private bool mWeaponTrailIsStart;
    private bool mIsEnableWeaponAttackObject;
    private bool mIsEnableHitTargetFilter;
    private bool mIsSwicthOffWeapon;
    private bool SkillIsEnableFreeMode;
    private List<ulong> mSkillFriendTargetIDList;
    private List<EnemyTargetData> RoundAttackTargetList;
    public bool mNeedPushMe;
    public XLua.LuaTable luaContext;
    private bool mIsHasAttackerControl;
    private bool ChantProcessFlag;
    private bool LeadingProcessFlag;
    private bool _AttackerControl;
    private bool mIsAISkillCommand;
    public int SkillSyncDataKey;
    private ulong mSkillTargetCharacterID;
    private bool TraceSkillTargetProcessFlag;
    private TimerEventObject _AutoFinishedEvent;
    private TimerEventObject _SkillChantEvent;
    private TimerEventObject _SkillLeadingEvent;
    private bool ReleaseActtackerInManualStop;
    private bool mSkillEnableDisTranAvatarMask;
    private bool IsFirstValidHit;
    private int mCheckPointIndex;
    public int mSkillTemplateID;
    private int SkillStartTimeFrameMark;
    public SkillControllerContextConfigData mSkillControllerContextConfigDataRef;
    public bool mIsBundingCharacter;
    public GameObject SkillPrimaryController;
    public PlayMakerFSM FsmMainController;
    public PlayMakerFSM FsmHitEventHandler;
    public PlayMakerFSM FsmActionController;
    public PlayMakerFSM FsmSkillEffectHandler;
    public PlayMakerFSM FsmSkillAttributeHandler;
    public PlayMakerFSM FsmCharacterPositionController;
    public bool SkillIsManualMode;
    public ulong mAttackerID;
    public ulong mManualLockedTargetID;
    public iCharacterControllerBaseInterface mAttackerRef;
    public SkillExecModuleAgent mSkillExecModuleAgentRef;
    public CharacterCommandInterfaceAgent mCharacterCommandInterfaceAgentRef;
    public CharacterHitedReceiverAgent mCharacterHitedReceiverAgentRef;
    public EvniDataSupportSyncModuleAgent mEvniDataSupportSyncModuleAgentRef;
    private Dictionary<string, bool> SkillActivedCharacterStickEffects;
    private Dictionary<ulong, iCharacterControllerBaseInterface> mSkillValidSelectedTargetsDict;
    private List<iCharacterControllerBaseInterface> mSkillSelectedTargetsList;
    private List<iCharacterControllerBaseInterface> mSkillUnSelectedTargetsList;
    private List<iCharacterControllerBaseInterface> mSkillTotalTargetsList;
    private List<iCharacterControllerBaseInterface> mSkillTotalTargetsExPreList;
    private ulong PreSelectedTargetID;
    private bool mSkillIsRunning;

    public SkillControllerContext()
    {
        mSkillIsFirstPlayActionFlag = true;
    }

    public void SkillerDisableSyncBossCameraPositionAction()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (false == mIsHasAttackerControl)
        {
            return;
        }
        if (mDisableSyncBossCameraPositionActionFlag)
        {
            return;
        }
        mAttackerRef.DisableSyncBossCameraPositionAction = true;
        mDisableSyncBossCameraPositionActionFlag = true;
    }
    public void SkillerEnableSyncBossCameraPositionAction()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (false == mDisableSyncBossCameraPositionActionFlag)
        {
            return;
        }
        mAttackerRef.DisableSyncBossCameraPositionAction = false;
        mDisableSyncBossCameraPositionActionFlag = false;
    }
   
    public bool SkillerIsLocalRemoteSlave()
    {
        if (false == mSkillIsRunning)
        {
            return false;
        }
        return mAttackerRef.IsRemoteSlave;
    }

    #region Share_Data
    public string GenerateShareDataKey(bool _includeCampKey, bool _isHostileCamp,
        bool _includeMasterTemplate, bool _includeSkillTemplate, string _UserCustomKey1, string _UserCustomKey2)
    {
        if (false == mSkillIsRunning)
        {
            return "__ErrorKey__";
        }
        string Key = string.Empty;
        if (_includeCampKey)
        {
            Key += CharacterConfigDefine.GenerateShareDataKey(_isHostileCamp ? CharacterConfigDefine.GetHostile(mAttackerRef.Camp) : mAttackerRef.Camp);
        }
        if (_includeMasterTemplate)
        {
            Key += mAttackerRef.TemplateID.ToString();
        }
        if (_includeSkillTemplate)
        {
            Key += mSkillTemplateIDString;
        }
        if (!string.IsNullOrEmpty(_UserCustomKey1))
        {
            Key += _UserCustomKey1;
        }
        if (!string.IsNullOrEmpty(_UserCustomKey2))
        {
            Key += _UserCustomKey2;
        }
        return Key;
    }

    #endregion Share_Data


    #region ExportFunction
    public void SkillSetTimeProgress(int _Second, int _UIid)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (mSkillDisplayUTimeProgress)
        {
            return;
        }
        mSkillDisplayUTimeProgress = true;
        if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetTimeProgress(_Second, _UIid);
        }
    }

    public void SkillStopTimeProgress()
    {
        if (false == mSkillDisplayUTimeProgress)
        {
            return;
        }
        mSkillDisplayUTimeProgress = false;
        if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetProgressDeactive();
        }
    }

    public ulong QueryLastHurter(ref float _timelenght)
    {
        if (false == mSkillIsRunning)
        {
            return 0;
        }

       return mAttackerRef.QueryHurter(ref _timelenght);
    }

    public bool IsManualControlMode()
    {
        if (false == mSkillIsRunning)
        {
            return false;
        }
        if (true == mAttackerRef.LocalHeroCamp)
        {
            return mAttackerRef.Manual;
        }
        return false;
    }

    public int QueryOwnedSummonCount()
    {
        if (false == mSkillIsRunning)
        {
            return 0;
        }
        return cLocalSummonBattleEntityManager.QueryMasterSummonCount(mAttackerID);
    }

    public void QueryOwnedSummonID(int _indicator, ref string _idStr)
    {
        _idStr = cCharacterManager.ErrorUniqueCharacterIDStr;
        if (false == mSkillIsRunning)
        {
            return;
        }
        cLocalSummonBattleEntityManager.QueryMasterSummonID(mAttackerID, _indicator, ref _idStr);
    }

    public void DisableMasterAvailableToEnemyCamp()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (false == mIsHasAttackerControl)
        {
            return;
        }
        if (mDisableAvailableToEnemyCamp)
        {
            return;
        }
        mAttackerRef.AvailableTargetToEnemyCamp = false;
        mDisableAvailableToEnemyCamp = true;
    }

    public void EnableMasterAvailableToEnemyCamp()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (false == mDisableAvailableToEnemyCamp)
        {
            return;
        }
        mAttackerRef.AvailableTargetToEnemyCamp = true;
        mDisableAvailableToEnemyCamp = false;
    }

    public void DisableMasterAvailableToOwnerCamp()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (false == mIsHasAttackerControl)
        {
            return;
        }
        if (mDisableAvailableToOwnerCamp)
        {
            return;
        }
        mAttackerRef.AvailableTargetToOwnerCamp = false;
        mDisableAvailableToOwnerCamp = true;
    }

    public void EnableMasterAvailableToOwnerCamp()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (false == mDisableAvailableToOwnerCamp)
        {
            return;
        }
        mAttackerRef.AvailableTargetToOwnerCamp = true;
        mDisableAvailableToOwnerCamp = false;
    }

    public void SetToDefaultWithoutGroundCameraCullingMask()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        cMainCameraManager.SetToDefaultWithoutGroundCameraCullingMask();
        mNeedResetDefaultMainCameraCulling = true;
    }

    public void ResetToDefaultCameraCullingMask()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (false == mNeedResetDefaultMainCameraCulling)
        {
            return;
        }
        mNeedResetDefaultMainCameraCulling = false;
        cMainCameraManager.ResetToDefaultCameraCullingMask();
    }

    public bool SkillGetFriendByHPMinValue(ref string _targetIDstr, bool _includeSelf)
    {
        bool bResult = false;
        _targetIDstr = cCharacterManager.ErrorUniqueCharacterIDStr;
        if (false == mSkillIsRunning)
        {
            return bResult;
        }
        ulong _friendID = 0;
        if (_includeSelf)
        {
            _friendID = GameWorld.Instance.GetFriendByHPMinValue(mAttackerID);
        }
        else
        {
            _friendID = GameWorld.Instance.GetFriendByHPMinValue2(mAttackerID);
        }
        if (0 != _friendID)
        {
            _targetIDstr = cCharacterManager.GetCharacterStringIDFromUlongID(_friendID);
            if (cCharacterManager.ErrorUniqueCharacterIDStr != _targetIDstr)
            {
                bResult = true;
            }
        }
        return bResult;
    }

    public bool SkillGetFriendByLostHPPercent(ref string _targetIDstr, bool _includeSelf)
    {
        bool bResult = false;
        _targetIDstr = cCharacterManager.ErrorUniqueCharacterIDStr;
        if (false == mSkillIsRunning)
        {
            return bResult;
        }
        ulong _friendID = 0;
        if (_includeSelf)
        {
            _friendID = GameWorld.Instance.GetFriendByLostHPPercent(mAttackerID);
        }
        else
        {
            _friendID = GameWorld.Instance.GetFriendByLostHPPercent2(mAttackerID);
        }
        if (0 != _friendID)
        {
            _targetIDstr = cCharacterManager.GetCharacterStringIDFromUlongID(_friendID);
            if (cCharacterManager.ErrorUniqueCharacterIDStr != _targetIDstr)
            {
                bResult = true;
            }
        }
        return bResult;
    }

    public bool SkillGetFriendByLostHP(ref string _targetIDstr, bool _includeSelf)
    {
        bool bResult = false;
        _targetIDstr = cCharacterManager.ErrorUniqueCharacterIDStr;
        if (false == mSkillIsRunning)
        {
            return bResult;
        }
        ulong _friendID = 0;
        if (_includeSelf)
        {
            _friendID = GameWorld.Instance.GetFriendByLostHP(mAttackerID);
        }
        else
        {
            _friendID = GameWorld.Instance.GetFriendByLostHP2(mAttackerID);
        }
        if (0 != _friendID)
        {
            _targetIDstr = cCharacterManager.GetCharacterStringIDFromUlongID(_friendID);
            if (cCharacterManager.ErrorUniqueCharacterIDStr != _targetIDstr)
            {
                bResult = true;
            }
        }
        return bResult;
    }

    public void SkillMuteBGMusic()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (SkillMuteBGMusicFlag)
        {
            return;
        }
        SkillMuteBGMusicFlag = true;
        if (SkillMuteBGMusicCount <= 0)
        {
            SkillMuteBGMusicCount = 0;
            SoundManager.Instance.MuteBG(true);
        }
        ++SkillMuteBGMusicCount;
    }

    public void SkillUnMuteBGMusic()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (false == SkillMuteBGMusicFlag)
        {
            return;
        }
        SkillMuteBGMusicFlag = false;
        if (SkillMuteBGMusicCount <= 0)
        {
            return;
        }
        if (SkillMuteBGMusicCount > 1)
        {
            --SkillMuteBGMusicCount;
            return;
        }
        SkillMuteBGMusicCount = 0;
        SoundManager.Instance.MuteBG(false);
    }

    public void BornSummonMonster(Vector3 _bornPosition, float _direct)
    {
        
        //技能本地公式计算/预判计算情况下, 远程角色不应该算召唤怪
        if (GameWorld.DisableConfirmationLocalDamageResult && mAttackerRef.LocalHeroCamp && mAttackerRef.IsRemoteSlave)
        {
            return;
        }
        if (false == mSkillIsRunning)
        {
            return;
        }
       
        if (null == Config.BindSkillSpellData)
        {
            return;
        }
        if (false == Config.BindSkillSpellData.SummonMonsterTemplateID.Verify)
        {
            return;
        }
        SummonMonsterStruct _summonMonster = Config.BindSkillSpellData.SummonMonsterTemplateID.Data;
        if (false == _summonMonster.MonsterID.Verify)
        {
            return;
        }
        MonsterBasic _monsterBasic = _summonMonster.MonsterID.Data;
        if (CharacterConfigDefine.MonsterType.MonsterType_Summon != CharacterConfigDefine.MonsterTypeTran(_monsterBasic.MonsterType))
        {
            return;
        }
        if (!cCharacterManager.Instance.ValidTemplate((uint)_summonMonster.MonsterID.Value))
        {
            return;
        }
        LocalPlayerControler.Instance.CreateSummonMonster(mAttackerRef, _summonMonster.ID, mAttackerID
            , cCharacterManager.UniqueSummonMonsterID, _bornPosition, _direct);
    }

    public bool HasBuffGroup(int eIdx)
    {
        if (false == mSkillIsRunning)
        {
            return false;
        }

        return mAttackerRef.HasBuffGroup(eIdx);
    }

    public bool HasBuffTemplateGroup(int eIdx)
    {
        if (false == mSkillIsRunning)
        {
            return false;
        }

        return mAttackerRef.HasBuffTemplateGroup(eIdx);
    }

    public bool VerifyPassiveSkillAvtived(int _PassiveSkill)
    {
        if (false == mSkillIsRunning)
        {
            return false;
        }
        return mAttackerRef.VerifyPassiveSkillAvtived(_PassiveSkill);
    }
    //!Tools
    public void SendSkillEventToAll(string _eventName)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        SendSkillFsmEvent(_eventName);
    }

    public void SendSkillEventToOther(MonoBehaviour _Caller, string _eventName)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        SendSkillFsmEvent(_Caller, _eventName);
    }

    public void RegisterHPNotifiy()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        if (NotifiyIsRegister)
        {
            return;
        }

        SkillHPOpreation.Register(mAttackerID, UniqueID);
        NotifiyIsRegister = true;
    }

    public void UnRegisterHPNotifiy()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        if (!NotifiyIsRegister)
        {
            return;
        }

        SkillHPOpreation.UnRegister(mAttackerID, UniqueID);
        NotifiyIsRegister = false;
    }

    public int GetSkillHP(bool iscure)
    {
        if (false == mSkillIsRunning)
        {
            return 0;
        }

        if (!NotifiyIsRegister)
            return 0;

        return SkillHPOpreation.GetHP(mAttackerID, UniqueID, iscure);
    }

    public void SkillActiveOtherCharacter(string strID)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        if (string.IsNullOrEmpty(strID))
            return;

        ulong CharcterUlongID = cCharacterManager.GetCharacterUlongIDFromStringID(strID);
        if (CharcterUlongID == 0)
            return;

        var _Character = cCharacterManager.GetCharacterInAllGroup(CharcterUlongID);
        if ((null == _Character))
            return;

        if (CharcterUlongID == mAttackerID)
            return;
        
        if (!HideCharcter.Contains(CharcterUlongID))
            return;

        _Character.Actived_Command();
        HideCharcter.Remove(CharcterUlongID);
    }

    public void SkillDeActiveOtherCharacter(string strID)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        if (string.IsNullOrEmpty(strID))
            return;

        ulong CharcterUlongID = cCharacterManager.GetCharacterUlongIDFromStringID(strID);
        if (CharcterUlongID == 0)
            return;

        var _Character = cCharacterManager.GetCharacterInAllGroup(CharcterUlongID);
        if ((null == _Character))
            return;

        if (!_Character.AvailableTarget)
            return;

        if (CharcterUlongID == mAttackerID)
            return;

        if (HideCharcter.Contains(CharcterUlongID))
            return;

        _Character.Deactived();
        HideCharcter.Add(CharcterUlongID);
    }

    public bool GetMinAngelTargetByEnemy(out string id, out Vector3 postion)
    {
        iCharacterControllerBaseInterface _MinAngleTargetRef = null;
        _MinAngleTargetRef = SkillControllerContextConfigData.DirectFilterTarget(mAttackerRef, float.MaxValue, true);
        if (null == _MinAngleTargetRef)
        {
            id = string.Empty;
            postion = Vector3.zero;
            return false;
        }
        id = _MinAngleTargetRef.IDStr;
        postion = _MinAngleTargetRef.RootPosition;
        postion.y = _MinAngleTargetRef.LastStandValidGroundHeight;
        return true;
    }

    public bool GetFarMinAngelTargetByEnemy(out string id, out Vector3 postion)
    {
        iCharacterControllerBaseInterface _MinAngleTargetRef = null;
        _MinAngleTargetRef = SkillControllerContextConfigData.DirectFilterRemoteCareerTarget(mAttackerRef, float.MaxValue, true);
        if (null == _MinAngleTargetRef)
        {
            id = string.Empty;
            postion = Vector3.zero;
            return false;
        }
        id = _MinAngleTargetRef.IDStr;
        postion = _MinAngleTargetRef.RootPosition;
        postion.y = _MinAngleTargetRef.LastStandValidGroundHeight;
        return true;
    }

    public bool SkillerIsHeavyKnock()
    {
        if (false == mSkillIsRunning)
        {
            return false;
        }
        return mAttackerRef.HeavyKnockState;
    }

    /// <summary>
    /// Get the lenght of sepcifc action
    /// </summary>
    /// <param name="actionName">the action name in the skill </param>
    /// <returns>action lenght</returns>
    public float AnimationLenght(string actionName, bool appendFrame = false)
    {
        if (false == mSkillIsRunning)
        {
            return cCharacterManager.DefaultCharacterAnimationLenght;
        }
        return mAttackerRef.AnimationLenght(actionName, appendFrame);
    }

    /// <summary>
    /// Pre skill
    /// </summary>
    public void PreSkill(ref bool _skillValid, ref int _preSkillTemplate, ref float _preSkillTime)
    {
        _skillValid = false;
        _preSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        _preSkillTime = float.MinValue;
        mAttackerRef.PreSkill(ref _skillValid, ref _preSkillTemplate, ref _preSkillTime);

    }

    /// <summary>
    /// 取消技能使用期间禁止玩家手动控制
    /// </summary>
    public void EnableManualSkillCommand()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        mDisableManualCommandFlag = true;
        mAttackerRef.EnableManualSkillCommand = true;
    }

    /// <summary>
    /// 技能使用期间，禁止玩家手动控制
    /// </summary>
    public void DisableManualSkillCommand()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        if (false == mIsHasAttackerControl)
        {
            return;
        }

        if (mIsAISkillCommand && IsCanForceBrokeControlAIHeroSkill)
        {
            return;
        }
        mDisableManualCommandFlag = false;
        mAttackerRef.EnableManualSkillCommand = false;
    }

    /// <summary>
    /// 一闪
    /// </summary>
    /// <param name="_ghostColor"></param>
    /// <param name="_delayTime"></param>
    /// <param name="_shaderName"></param>
    /// <param name="_keepTime"></param>
    /// <param name="_fadeInTime"></param>
    public void PlayGhostEffectOnce(Color _ghostColor, float _delayTime, string _shaderName, float _keepTime, float _fadeInTime)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }
        Attacker.GhostOnec(_ghostColor, _delayTime, _shaderName, _keepTime, _fadeInTime);
    }

    /// <summary>
    /// 播放残影效果
    /// </summary>
    /// <param name="_ghostColor">残影颜色</param>
    /// <param name="_totalTime">整体时间</param>
    /// <param name="_tickerTime">间隔</param>
    /// <param name="_delayTime">延迟</param>
    /// <param name="_shaderName">着色器名字</param>
    /// <param name="_keepTime">保留时间</param>
    /// <param name="_fadeInTime">淡入时间</param>
    public void PlayGhostEffect(Color _ghostColor, float _totalTime, float _tickerTime, float _delayTime, string _shaderName, float _keepTime, float _fadeInTime)
    {
        if (false == mIsHasAttackerControl)
        {
            return;
        }
        IsAutoPlayGhostEffect = true;
        Attacker.Ghost(_ghostColor, _totalTime, _tickerTime, _delayTime, _shaderName, _keepTime, _fadeInTime); 
    }

    /// <summary>
    /// 停止残影效果
    /// </summary>
    public void StopGhostEffect()
    {
        Attacker.StopGhost();
        IsAutoPlayGhostEffect = false; 
    }

    /// <summary>
    /// 重置英雄位置
    /// </summary>
    /// <param name="_groupID"></param>
    public void ResetHerosPosition(int _groupID)
    {
        cCharacterManager.ResetAllHeroToStandedPosoition(_groupID, mAttackerID);
    }

    private bool DisableManualCommandFlag = false;
    /// <summary>
    /// 禁止手动操作打断
    /// </summary>
    public void DisableManualCommand()
    {
        if (false == mIsHasAttackerControl)
        {
            return;
        }

        if (mIsAISkillCommand && IsCanForceBrokeControlAIHeroSkill)
        {
            return;
        }
        if (false == DisableManualCommandFlag)
        {
            mAttackerRef.ExecManualCommand = false;
            DisableManualCommandFlag = true;
        }
        return;
    }

    /// <summary>
    /// 启用手动操作打断
    /// </summary>
    public void EnableManualCommand()
    {
        if (DisableManualCommandFlag)
        {
            mAttackerRef.ExecManualCommand = true;
            DisableManualCommandFlag = false;
        }
        return;
    }

    /// <summary>
    /// 移动到特定的点
    /// </summary>
    /// <param name="_movePosition">tweenposition</param>
    public void SkillManualMoveCommand(Vector3 _movePosition)
    {
        if (false == mIsHasAttackerControl)
        {
            return;
        }
       _movePosition.y = mAttackerRef.LastStandValidGroundHeight;
       mAttackerRef.MoveTo_Unity_ManualCommand(_movePosition);
    }

    /// <summary>
    /// 播放运镜模糊
    /// </summary>
    /// <param name="blurAmount"></param>
    /// <param name="_onlyManual"></param>
    public void SkillPlayMotionBlurEffect(float blurAmount = 0.8f,bool _extraBlur = false,float _fadeOutSpeed = 0.6f, bool _onlyManual = false)
    {
        if (_onlyManual)
        {
            if(mAttackerRef.Manual)
            {
                cMainCameraManager.Instance.PlayMotionBlurEffect(blurAmount,_extraBlur,_fadeOutSpeed); 
            }
        }
        else
        {
             cMainCameraManager.Instance.PlayMotionBlurEffect(blurAmount,_extraBlur,_fadeOutSpeed);
        }
    }
    /// <summary>
    /// 播放运镜 面模糊
    /// </summary>
    /// <param name="durationTime"></param>
    /// <param name="blurFadeinTime"></param>
    /// <param name="blurFadeOutTime"></param>
    /// <param name="blurStrength"></param>
    public void SkillPlayRadialBlurEffect(float durationTime = 3f, 
        float blurFadeinTime = 1f,
        float blurFadeOutTime = 0f, 
        float blurStrength = 0.8f,
        bool _onlyManual = false)
    {
        if(_onlyManual)
        {
            if(mAttackerRef.Manual)
            {
                cMainCameraManager.Instance.PlayRadialBlurEffect(durationTime, blurFadeinTime, blurFadeOutTime, blurStrength); 
            }

        }
        else
        {
            cMainCameraManager.Instance.PlayRadialBlurEffect(durationTime, blurFadeinTime, blurFadeOutTime, blurStrength);
        }
    
    }

    /// <summary>
    /// 播放施法者绑定相机的面模糊
    /// </summary>
    /// <param name="durationTime"></param>
    /// <param name="blurFadeinTime"></param>
    /// <param name="blurFadeOutTime"></param>
    /// <param name="blurStrength"></param>
    public void SkillPlayMasterBindCameraRadialBlurEffect(float durationTime = 3f,
        float blurFadeinTime = 1f,
        float blurFadeOutTime = 0f,
        float blurStrength = 0.8f)
    {
        mAttackerRef.PlayRadialBlurEffect(durationTime, blurFadeinTime, blurFadeOutTime, blurStrength);
    }

    public void SkillShakeCamera(int _shakeMode, int _shakeCount, bool _useSpecifyID, string _specialIDStr, bool _isBoss, bool _isManual)
    {
        if (!SkillControllerContextManager.EnableSkillShakeCameraAction)
        {
            return;
        }
        ulong _specialID = mAttackerID;
        if (_useSpecifyID)
        {
            if (string.IsNullOrEmpty(_specialIDStr))
            {
                return;
            }
            if (!cCharacterManager.ValidUniqueIDStr(_specialIDStr))
            {
                return;
            }
            _specialID = cCharacterManager.GetCharacterUlongIDFromStringID(_specialIDStr);
            if (0 == _specialID)
            {
                return;
            }
        }
        iCharacterControllerBaseInterface _sepcialCharacter = null;
        if (_useSpecifyID)
        {
            if (_specialID == mAttackerID)
            {
                _sepcialCharacter = mAttackerRef;
            }
            else
            {
                _sepcialCharacter = cCharacterManager.GetCharacterInAllGroup(_specialID);
            }
        }
        else
        {
            _sepcialCharacter = mAttackerRef;
        }
        if (null == _sepcialCharacter)
        {
            return;
        }
        if (!_sepcialCharacter.AvailableTarget)
        {
            return;
        }

        if (_isManual && _sepcialCharacter.Manual)
        {
            cMainCameraManager.Instance.ShakeCamera(_shakeMode, _shakeCount);
            return;
        }
        if (_isBoss && _sepcialCharacter.Boss)
        {
            cMainCameraManager.Instance.ShakeCamera(_shakeMode, _shakeCount);
            return;
        }
        if (_isManual || _isBoss)
        {
            return;
        }
        cMainCameraManager.Instance.ShakeCamera(_shakeMode, _shakeCount);
    }

    public void GetSkillUserConfigData(ref float _dmgTime, ref float _dmgLifeTime,
        ref float _effectPar1,
        ref float _effectPar2,
        ref float _effectPar3,
        ref float _chantLenght, ref float _leadingLenght)
    {
        _dmgTime = mSkillControllerContextConfigDataRef.SkillPar_DmgTime;
        _dmgLifeTime = mSkillControllerContextConfigDataRef.SkillPar_LifeTime;
        _effectPar1 = mSkillControllerContextConfigDataRef.SkillPar_EffectPar1;
        _effectPar2 = mSkillControllerContextConfigDataRef.SkillPar_EffectPar2;
        _effectPar3 = mSkillControllerContextConfigDataRef.SkillPar_EffectPar3;
        _chantLenght = mSkillControllerContextConfigDataRef.mSkillChantTime;
        _leadingLenght = mSkillControllerContextConfigDataRef.mSkillLeadingTime;
    }

    public Vector3 GetNpcConfigDataVector3()
    {
        return Vector3.zero;
    }

    #endregion ExportFunction
}
