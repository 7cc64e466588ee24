/*
 * Holds the per-character AI working state that decision-tree nodes read and write, and turns
 * their choices into calls on the bound character controller. InitObject builds a think tree,
 * binds every reachable node to this context and creates a hidden helper object. BindCharacter
 * attaches a character, resets state and starts the helper; UnbindCharacter and Destory undo this.
 * During Think, the tree nodes set targets, skill data and one pending command through the
 * AICommand_ methods, which accept or drop the command according to STATE. ExecAICommand then
 * sends that command to Master, usually moving STATE to WAIT_EXEC_COMMAND, and the AI_Enter_
 * methods record the next state, with AI_Enter_STBY starting a fresh think.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIDecisionRuntimeContext : iSimpleManagedObjectInterface
{
    /// <summary>
    /// Lower bound for MoveDelta. The setter raises any smaller value to this, and ResetRuntimeData
    /// restores it.
    /// </summary>
    public static readonly float MoveDefaultDeltaDistance = 0.05f;
    /// <summary>
    /// Half a section cell. MOVEACTION_MINDELTA_DISTANCE below is half of this, so a quarter cell.
    /// Static readonly fields initialise in textual order, so this line must stay above the line
    /// that reads it.
    /// </summary>
    public static readonly float RCALC_PATH_DELTA_DISTANCE = SectionCell.SECTIONCELLLENGTHHALF;
    /// <summary>
    /// Minimum planar distance a new move goal must differ by before AICommand_Move replaces the
    /// command. Closer goals are skipped so that nearly identical targets do not reissue a move.
    /// </summary>
    public static readonly float MOVEACTION_MINDELTA_DISTANCE = RCALC_PATH_DELTA_DISTANCE * 0.5f;
    /// <summary>
    /// Name given to the helper GameObject that CreateHelper builds.
    /// </summary>
    public static readonly string AIContextHelperName = "AIContextHelper";

    /// <summary>
    /// The enforcement target is plain storage; nothing in this class reads its position or radius.
    /// An ID of 0 means no target, which is what EnforcementEnemyIsValid checks.
    /// </summary>
    public ulong EnforcementEnemy                                                { get {return mEnforcementEnemyTarget;} set {mEnforcementEnemyTarget = value;} }
    public Vector3 EnforcementEnemyPosition                                      { get {return mEnforcementEnemyTargetPosition;} set {mEnforcementEnemyTargetPosition = value;} }
    public float EnforcementEnemyRadius                                          { get {return mEnforcementEnemyTargetRadius;} set {mEnforcementEnemyTargetRadius = value;} }
    public bool EnforcementEnemyIsValid                                          { get {return mEnforcementEnemyTarget != 0;} }
    /// <summary>
    /// Resets ID, position and radius together. SetEnforcementEnemyTarget writes only the ID and
    /// leaves any earlier position and radius in place.
    /// </summary>
    public void ClearEnforcementEnemy()
    {
        mEnforcementEnemyTarget = 0;
        mEnforcementEnemyTargetPosition = Vector3.zero;
        mEnforcementEnemyTargetRadius = CharacterConfigDefine.DefaultCharacterRadius;
    }
    public void SetEnforcementEnemyTarget(ulong _enforceTargetID)
    {
        mEnforcementEnemyTarget = _enforceTargetID;
    }
    /// <summary>
    /// The condition mock target is an ID alone, and 0 means none. ResetAILockedTarget and
    /// ClearAllLockedTargetData also zero it.
    /// </summary>
    public void ClearConditionMockTarget()
    {
        mConditionMockTarget = 0;
    }
    public void SetConditionMockTarget(ulong _enforceTargetID)
    {
        mConditionMockTarget = _enforceTargetID;
    }
    public ulong ConditionMock                                                   { get {return mConditionMockTarget;} set {mConditionMockTarget = value;} }
    public bool ConditionMockTargetIsValid                                       { get {return mConditionMockTarget != 0;} }

    /// <summary>
    /// Wipes the current, previous-enemy, previous-friend, enforcement and mock target IDs without
    /// the history shift that ResetAILockedTarget performs. BindCharacter, UnbindCharacter and
    /// Destory use it. It leaves IsEnemy and the enforcement position and radius untouched.
    /// </summary>
    private void ClearAllLockedTargetData()
    {
        mEnforcementEnemyTarget = 0;
        mConditionMockTarget = 0;

        AILockedTarget_PreEnemy = 0;
        AILockedTargetRadius_PreEnemy = CharacterConfigDefine.DefaultCharacterRadius;

        AILockedTarget_PreFriend = 0;
        AILockedTargetRadius_PreFriend = CharacterConfigDefine.DefaultCharacterRadius;

        AILockedTargetController = null;
            
        AILockedTarget = 0;
        AILockedTargetRadius = CharacterConfigDefine.DefaultCharacterRadius;
        AILockedTargetPosition = Vector3.zero;
    }
    //上一个友方目标
    public ulong AITarget_PreFriend                                { get {return AILockedTarget_PreFriend;} set {AILockedTarget_PreFriend = value;} }
    public bool  PreFriendTargetIsValid                            { get {return AILockedTarget_PreFriend != 0;} }
    /// <summary>
    /// Only ResetAILockedTarget fills the previous friend and enemy slots, when it drops the
    /// current target. ClearPreTargets empties them, and ID 0 marks an empty slot.
    /// </summary>
    public float AITargetRadius_PreFriend                          { get {return AILockedTargetRadius_PreFriend;} set {AILockedTargetRadius_PreFriend = value;} }
    //上一个敌方目标
    public ulong AITarget_PreEnemy                                 { get {return AILockedTarget_PreEnemy;} set {AILockedTarget_PreEnemy = value;} }
    public bool  PreEnemyTargetIsValid                             { get {return AILockedTarget_PreEnemy != 0;} }
    public float AITargetRadius_PreEnemy                           { get {return AILockedTargetRadius_PreEnemy;} set {AILockedTargetRadius_PreEnemy = value;} }
    //清空ai锁定目标
    public void ResetAILockedTarget()
    {
        // Step one drops any remembered previous target that cCharacterManager.SkillValidCharacter
        // no longer accepts for Master and resets its radius to the default. This keeps stale IDs
        // out of the history.
        if (AILockedTarget_PreEnemy != 0)
        {
            if (false == cCharacterManager.SkillValidCharacter(Master, AILockedTarget_PreEnemy))
            {
                AILockedTarget_PreEnemy = 0;
                AILockedTargetRadius_PreEnemy = CharacterConfigDefine.DefaultCharacterRadius;
            }
        }

        if (AILockedTarget_PreFriend != 0)
        {
            if (false == cCharacterManager.SkillValidCharacter(Master, AILockedTarget_PreFriend))
            {
                AILockedTarget_PreFriend = 0;
                AILockedTargetRadius_PreFriend = CharacterConfigDefine.DefaultCharacterRadius;
            }
        }

        // Step two moves the current target into the history slot for its side. Example: a locked
        // target 42 with IsEnemy true becomes AITarget_PreEnemy 42 with its radius, and the friend
        // slot is untouched. This runs after the validity check, so the target being dropped is
        // kept even if it would fail that check.
        if (AILockedTarget != 0)
        {
            if (IsEnemy)
            {
                AILockedTarget_PreEnemy = AILockedTarget;
                AILockedTargetRadius_PreEnemy = AILockedTargetRadius;
            }
            else
            {
                AILockedTarget_PreFriend = AILockedTarget;
                AILockedTargetRadius_PreFriend = AILockedTargetRadius;
            }
        }

        // Step three clears the current target back to its defaults (IsEnemy true, default radius,
        // zero position). It also zeroes the enforcement and mock target IDs, but their position
        // and radius are not reset here.
        AILockedTargetController = null;
        AILockedTarget = 0;
        AILockedTargetRadius = CharacterConfigDefine.DefaultCharacterRadius;
        AILockedTargetPosition = Vector3.zero;
        IsEnemy = true;

        mEnforcementEnemyTarget = 0;
        mConditionMockTarget = 0;
    }
    /// <summary>
    /// Forgets both history slots and leaves the current target in place.
    /// </summary>
    public void ClearPreTargets()
    {
        AILockedTarget_PreEnemy = 0;
        AILockedTargetRadius_PreEnemy = CharacterConfigDefine.DefaultCharacterRadius;
        AILockedTarget_PreFriend = 0;
        AILockedTargetRadius_PreFriend = CharacterConfigDefine.DefaultCharacterRadius;
    }
    /// <summary>
    /// Clears only the current target. History, enforcement and mock targets remain.
    /// </summary>
    public void ClearAITarget()
    {
        AILockedTargetController = null;
        AILockedTarget = 0;
        AILockedTargetRadius = CharacterConfigDefine.DefaultCharacterRadius;
        AILockedTargetPosition = Vector3.zero;
        IsEnemy = true;
    }
    

    /// <summary>
    /// Targets a character by ID and reads position and radius from the live controller. Targeting
    /// Master itself sets SelfSkill, marks the target as not an enemy and returns early. If no
    /// group holds the ID, nothing changes and the previous target stays.
    /// </summary>
    public void SetAITarget(ulong _characterID)
    {
        if (_characterID == Master.ID)
        {
            mSelfSkill = true;
            AITargetController = Master;
            AITarget = MasterID;            
            AITargetPosition = Master.RootPosition;
            // In every SetAITarget overload, the remote skill target position is set to the new
            // target position.
            AIRemoteSkillTargetPosition = AITargetPosition;
            AITargetRadius = Master.CharacterRadius;
            IsEnemy = false;
            return;
        }

        iCharacterControllerBaseInterface t_Target = cCharacterManager.GetCharacterInAllGroup(_characterID);
        if (t_Target != null)
        {
            AITargetController = t_Target;
            AITarget = _characterID;            
            AITargetPosition = t_Target.RootPosition;
            AIRemoteSkillTargetPosition = AITargetPosition;
            AITargetRadius = t_Target.CharacterRadius;
            // GameWorld.IsFriend between Master and the target decides the side. Any target that
            // is not a friend counts as an enemy.
            IsEnemy = !GameWorld.IsFriend(Master.ID, AITarget);
            return;
        }

        return;
    }
    /// <summary>
    /// Works like the ID-only overload but takes position and radius from the caller. The
    /// controller lookup can return null, and then AITarget is set but AITargetIsValid stays false.
    /// </summary>
    public void SetAITarget(ulong _characterID, Vector3 _pos, float _radius)
    {
        if (_characterID == Master.ID)
        {
            mSelfSkill = true;
            AITargetController = Master;
            AITarget = MasterID;
            AITargetPosition = Master.RootPosition;
            AIRemoteSkillTargetPosition = AITargetPosition;
            AITargetRadius = Master.CharacterRadius;
            IsEnemy = false;
            return;
        }

        AITargetController = cCharacterManager.GetCharacterInAllGroup(_characterID);
        AITarget = _characterID;
        AITargetPosition = _pos;
        AIRemoteSkillTargetPosition = AITargetPosition;
        AITargetRadius = _radius;
        IsEnemy = !GameWorld.IsFriend(Master.ID, AITarget);
    }
    /// <summary>
    /// Same as the previous overload, except that the caller states the side directly instead of
    /// the GameWorld.IsFriend check.
    /// </summary>
    public void SetAITarget(ulong _characterID, Vector3 _pos, float _radius, bool _isEnemy)
    {
        if (_characterID == Master.ID)
        {
            mSelfSkill = true;
            AITargetController = Master;
            AITarget = MasterID;
            AITargetPosition = Master.RootPosition;
            AIRemoteSkillTargetPosition = AITargetPosition;
            AITargetRadius = Master.CharacterRadius;
            IsEnemy = false;
            return;
        }

        AITargetController = cCharacterManager.GetCharacterInAllGroup(_characterID);
        AITarget = _characterID;
        AITargetPosition = _pos;
        AIRemoteSkillTargetPosition = AITargetPosition;
        AITargetRadius = _radius;
        IsEnemy = _isEnemy;
    }
    /// <summary>
    /// Targets a point instead of a character. The ID is 0 and the controller null, so
    /// AITargetIsValid is false and ValidExecSkill then depends on SelfSkill or ValidMultiSkill.
    /// The radius is fixed at 1.0.
    /// </summary>
    public void SetAITarget(Vector3 _pos)
    {        
        AITargetController = null;
        AITarget = 0;
        AITargetPosition = _pos;
        AIRemoteSkillTargetPosition = AITargetPosition;
        AITargetRadius = 1.0f;
        IsEnemy = true;
    }
    bool Enemy                                                                   { get {return IsEnemy;} }
    public ulong AITarget                                                        { get {return AILockedTarget;} set {AILockedTarget = value;} }
    public iCharacterControllerBaseInterface AITargetController                  { get {return AILockedTargetController;} set {AILockedTargetController = value;} }
    public Vector3 AITargetPosition                                              { get {return AILockedTargetPosition;} set {AILockedTargetPosition = value;} }
    public float AITargetRadius                                                  { get {return AILockedTargetRadius;} set {AILockedTargetRadius = value;} }
    /// <summary>
    /// Needs both a nonzero ID and a resolved controller. SetAITarget(Vector3) and an ID that was
    /// not found both fail this.
    /// </summary>
    public bool AITargetIsValid                                                  { get {return AILockedTarget != 0 && AILockedTargetController != null;} }
    /// <summary>
    /// False whenever the target is invalid, even if the stored ID equals MasterID.
    /// </summary>
    public bool AITargetIsSelf                                                   { get {if (AITargetIsValid == true) {return MasterID == AILockedTarget;} return false;} }

    /// <summary>
    /// Restores movement state for a fresh run: the minimum move delta, the configured speed, no
    /// forced move, and Master's nearest enemy reset. A speed command is sent only when the host
    /// speed differs from the config speed. The remote sync key is zeroed.
    /// </summary>
    public void ResetRuntimeData()
    {
        mMoveDeltaDistance = MoveDefaultDeltaDistance;
        AIMoveSpeed = Master.ConfigSpeed;

        AIForceMoveAction = false;

        Master.ResetNearestEnemy();

        if (Master.HostSpeed != Master.ConfigSpeed)
        {
            Master.ResetMoveSpeed_AICommand(Master.ConfigSpeed);
        }
        mSkillRemoteSyncDataKey = 0;
    }

    /// <summary>
    /// Reads Master each time. This context keeps no nearest-enemy value of its own.
    /// </summary>
    public ulong NearestEnemy                                                    { get {return Master.NearestEnemy;} }
    /// <summary>
    /// Values below MoveDefaultDeltaDistance are raised to it. For example, setting 0.01 stores
    /// 0.05.
    /// </summary>
    public float MoveDelta                                                       { get { return mMoveDeltaDistance; } set { mMoveDeltaDistance = Mathf.Clamp(value, MoveDefaultDeltaDistance, float.MaxValue); } }
    public Vector3 MovePosition                                                  { get {return AIMoveTargetPosition;} set {AIMoveTargetPosition = value;} }
    public float MoveSpeed                                                       { get {return AIMoveSpeed;} set {AIMoveSpeed = value;} }
    /// <summary>
    /// True when the flag is set or the global AI config disables roll skills. Setting it to false
    /// therefore does not guarantee that it reads false.
    /// </summary>
    public bool ForceMove                                                        { get { return AIForceMoveAction || AIConfigDataDefine.GlobalDisableAIRollSkill; } set {AIForceMoveAction = value;} }
    public bool EntityCanMove                                                    { get {return Master.EntityCanMove;} }
    public bool MasterCanAISkill                                                 { get {return Master.CanExecAISkillCommand;} }
    public float Rotate                                                          { get {return AIRotateToEulerY;} set {AIRotateToEulerY = value;} }

    /// <summary>
    /// Asks the config data whether the target fits the current skill's top-priority filter, then
    /// its sub-priority filter; either match is enough. Both checks use the filters and affix
    /// loaded by SetAISkill, so that must run first.
    /// </summary>
    public bool MatchSkillTargetCondition(ulong _targetID, bool _isEnemy)
    {
        bool t_Continue = false;

        t_Continue = SkillControllerContextConfigData.MatchSkillTargetCondition(Master.ID, _targetID, TopPriority, TargetFilterAffix, _isEnemy);
        if (t_Continue) return true;

        t_Continue = SkillControllerContextConfigData.MatchSkillTargetCondition(Master.ID, _targetID, SubPriority, TargetFilterAffix, _isEnemy);
        if (t_Continue) return true;

        return false;
    }
    /// <summary>
    /// Same two-step filter check, with Master's position and AISkillMaxDistance added. SetAISkill
    /// may already have scaled that distance by Master.SkillDistanceFactor.
    /// </summary>
    public bool MatchSkillTargetConditionStrict(ulong _targetID, bool _isEnemy)
    {
        bool t_Continue = false;

        t_Continue = SkillControllerContextConfigData.MatchSkillTargetConditionStrict(Master.ID, Master.RootPosition, _targetID, TopPriority, TargetFilterAffix, AISkillMaxDistance, _isEnemy);
        if (t_Continue) return true;

        t_Continue = SkillControllerContextConfigData.MatchSkillTargetConditionStrict(Master.ID, Master.RootPosition, _targetID, SubPriority, TargetFilterAffix, AISkillMaxDistance, _isEnemy);
        if (t_Continue) return true;

        return false;
    }
    public bool TargetIsSelf(ulong _targetID)
    {
        return _targetID == Master.ID;
    }

    /// <summary>
    /// Loads a skill template into the context. Auxiliary parameters and the remote unique ID are
    /// reset, and AISkillNeedControlSkiller defaults to true before any config is read. For the
    /// error template ID the method returns before AISkill is assigned, so AISkill keeps its
    /// previous value.
    /// </summary>
    public void SetAISkill(int _skillTemplate)
    {
        CleanRemoteSkillAUXParameters();
        mAIRemoteSkillUniqueID = SkillControllerContextManager.ErrorUniqueSkillID;
        mAISkillNeedControlSkiller = true;
        if (_skillTemplate == SkillControllerContextManager.ErrorSkillTemplateID)
        {
            return;
        }

        // GetSkillConfigData receives each skill field by ref. Its boolean result decides whether
        // AISkill becomes this template or the error template ID.
        bool t_IsConfigSkill = SkillControllerContextManager.GetSkillConfigData(_skillTemplate
                                                                                , ref mAISkillType
                                                                                , ref mAISkillMaxDistance
                                                                                , ref mAISkillPerfectDistance
                                                                                , ref mSkillForceNewTarget
                                                                                , ref mSkillAutoMove
                                                                                , ref mManualFroceExec
                                                                                , ref mAntiConditionMock
                                                                                , ref mTopPriorityTarget
                                                                                , ref mSubPriorityTarget
                                                                                , ref mTargetFilterAffixValue
                                                                                , ref mAISkillMinDistanceLimit
                                                                                , ref mAISkillNeedControlSkiller
                                                                                );
        
        AISkill = t_IsConfigSkill ? _skillTemplate : SkillControllerContextManager.ErrorSkillTemplateID;

        //修改一下两个可操作的距离
        if(Master.SkillDistanceFactor > 1.05f || Master.SkillDistanceFactor < 0.95f)
        {
            // Distances are rescaled only when the factor lies outside 0.95 to 1.05. The max
            // distance is multiplied by the factor, half a cell is added, the result is truncated
            // to a whole number, and it is kept at least 1. Example with factor 1.2, max 10 and an
            // illustrative half cell of 0.5: 12, plus 0.5 gives 12.5, truncated to 12.
            mAISkillMaxDistance = mAISkillMaxDistance * Master.SkillDistanceFactor;
            mAISkillMaxDistance = (int)((mAISkillMaxDistance + SectionCell.SECTIONCELLLENGTHHALF)/1.0f) * 1.0f;
            mAISkillMaxDistance = Mathf.Clamp(mAISkillMaxDistance, 1.0f, float.MaxValue);

            // The perfect distance is rebuilt from the new max: max times
            // BestAttackDistanceFactor, truncated, plus half a cell, then clamped to stay at least
            // half a cell below max. Continuing the example with an illustrative factor of 0.8:
            // 9.6 truncates to 9, plus 0.5 gives 9.5, which lies within 0 to 11.5.
            mAISkillPerfectDistance = (int)(mAISkillMaxDistance * SkillControllerContextConfigData.BestAttackDistanceFactor/1.0f) * 1.0f + SectionCell.SECTIONCELLLENGTHHALF;
            mAISkillPerfectDistance = Mathf.Clamp(mAISkillPerfectDistance, 0, mAISkillMaxDistance - SectionCell.SECTIONCELLLENGTHHALF);

            // The minimum limit is only scaled, with no rounding or clamping.
            mAISkillMinDistanceLimit = mAISkillMinDistanceLimit * Master.SkillDistanceFactor;
        }

        // Records the final distances, scaled or not, for LastSkillPerfectDistance and
        // LastSkillMaxDistance.
        mLastSkillPerfectDistance = mAISkillPerfectDistance;
        mLastSkillMaxDistance = mAISkillMaxDistance;
    }
    /// <summary>
    /// Zeroes the buffer, then copies the caller's values into it. A shorter input leaves the tail
    /// at 0 and a longer one is cut off, so 20 values keep only the first 15. Null or empty input
    /// leaves the buffer all zeros.
    /// </summary>
    public void SetRemoteSkillAUXParameters(int[] _remoteSkillAUXParamters)
    {
        CleanRemoteSkillAUXParameters();
        if (_remoteSkillAUXParamters == null)
        {
            return;
        }
        if (_remoteSkillAUXParamters.Length == 0)
        {
            return;
        }
        int t_Length = Mathf.Min(_remoteSkillAUXParamters.Length, mRemoteSkillAUXParameters.Length);
        for (int i = 0; i < t_Length; i++)
        {
            mRemoteSkillAUXParameters[i] = _remoteSkillAUXParamters[i];
        }
    }
    /// <summary>
    /// Each read passes the stored remote ID through DistributeSkillUniqueID instead of returning
    /// the field directly.
    /// </summary>
    public int AISkillUniqueID                                                   { get { return SkillControllerContextManager.DistributeSkillUniqueID(mAIRemoteSkillUniqueID); } }
    public Vector3 AIRemoteSkillTargetPosition                                   { get { return mAIRemoteSkillTargetPosition; } set { mAIRemoteSkillTargetPosition = value; } }
    public int[] RemoteSkillAUXParameters
    {
        get
        {
            // Only remote slaves expose the parameters. Each read takes an array from the shared
            // cache pool and copies the buffer into it, so callers get a copy and not the internal
            // buffer. Other masters get null.
            if (Master.IsRemoteSlave)
            {
                int[] t_Collection = CSharpBasicObjectArrayCollectionCachePool<int>.GetCollection(mRemoteSkillAUXParameters.Length);
                for (int i = 0; i < t_Collection.Length; i++)
                {
                    t_Collection[i] = mRemoteSkillAUXParameters[i];
                }
                return t_Collection;
            }
            else
            {                
                return null;
            }
        }
    }
    /// <summary>
    /// Ignored unless Master is a remote slave. The SetAITarget overloads write the same field
    /// without this check.
    /// </summary>
    public void SetAIRemoteSkillTargetPosition(Vector3 _Position)
    {
        if (Master.IsRemoteSlave)
        {
            mAIRemoteSkillTargetPosition = _Position;
        }
    }
    /// <summary>
    /// Clears the stored ID first, so a rejected value leaves the error ID and not the old one.
    /// Only remote slaves accept an ID, and only one above the global pool limit. A lower ID is
    /// logged with the valid range and dropped. Non-slaves drop the ID silently.
    /// </summary>
    public void SetAIRemoteSkillUniqueID(int _AIRemoteSkillUniqueID)
    {
        mAIRemoteSkillUniqueID = SkillControllerContextManager.ErrorUniqueSkillID;
        if (_AIRemoteSkillUniqueID == SkillControllerContextManager.ErrorUniqueSkillID)
        {
            return;
        }
        if (Master.IsRemoteSlave)
        {
            if (_AIRemoteSkillUniqueID > SkillControllerContextManager.mGlobalUniqueSkillControllerContextIDPoolMaxLimit)
            {
                mAIRemoteSkillUniqueID = _AIRemoteSkillUniqueID;
            }
            else
            {
                HayUtil.Debug.LogError("[指定的Skill实例号无效][有效区间: "
                    + (SkillControllerContextManager.mGlobalUniqueSkillControllerContextIDPoolMaxLimit + 1).ToString()
                    + " - "
                    + int.MaxValue.ToString()
                    + "][SkillTemplate: "
                    + mAISkillID
                    + " ][UniqueID: "
                    + _AIRemoteSkillUniqueID
                    + " ]");
            }
        }
    }
    /// <summary>
    /// Zeroes the buffer in place and reuses the same array.
    /// </summary>
    private void CleanRemoteSkillAUXParameters()
    {
        for (int i = 0; i < mRemoteSkillAUXParameters.Length; i++)
        {
            mRemoteSkillAUXParameters[i] = 0;
        }
    }
    public int SkillRemoteSyncDataKey                                            { get { return mSkillRemoteSyncDataKey; } set { mSkillRemoteSyncDataKey = value; } }
    public float BindNormalSkillDistance                                         { get { return Master.BindNormalSkillDistance; } }
    public float LastSkillPerfectDistance                                        { get {return mLastSkillPerfectDistance;} }
    public float LastSkillMaxDistance                                            { get {return mLastSkillMaxDistance;} }
    public SkillControllerContextConfigData.TargetFilterType TopPriority         { get {return mTopPriorityTarget;} }
    public SkillControllerContextConfigData.TargetFilterType SubPriority         { get {return mSubPriorityTarget;} }
    public SkillControllerContextConfigData.SkillType AISkillType                { get {return mAISkillType;} }
    public bool IsPassiveSkill                                                   { get {return SkillControllerContextConfigData.IsPassiveSpellType(mAISkillType);} }
    public int TargetFilterAffix                                                 { get {return mTargetFilterAffixValue;} }
    public bool ForceNewTarget                                                   { get { return mSkillForceNewTarget; } }
    public int AISkill                                                           { get { return mAISkillID; } set { mAISkillID = value; } }
    public bool SelfSkill                                                        { get { return mSelfSkill; } set { mSelfSkill = value; } }
    public bool ValidMultiSkill                                                  { get { return mValidMultiSkill; } set { mValidMultiSkill = value; } }
    public float AISkillMaxDistance                                              { get { return mAISkillMaxDistance; } set { mAISkillMaxDistance = value; } }
    public bool ManualForceExec                                                  { get {return mManualFroceExec;} }
    public bool AntiConditionMock                                                { get {return mAntiConditionMock;} }
    public float AISkillPerfectDistance                                          { get { return mAISkillPerfectDistance; } set { mAISkillPerfectDistance = value; } }
    public float AISkillMinLimit                                                 { get { return mAISkillMinDistanceLimit; } }
    /// <summary>
    /// A limit of exactly 0, the value ClearSkill sets, means the skill has no minimum distance.
    /// </summary>
    public bool AISkillHasMinLimit                                               { get { return mAISkillMinDistanceLimit > 0.0f; } }
    public bool AISkillAutoMove                                                  { get { return mSkillAutoMove; } }
    public bool SkillIsValid                                                     { get { return AISkill != SkillControllerContextManager.ErrorSkillTemplateID; } }
    public bool AISkillNeedControlSkiller                                        { get { return mAISkillNeedControlSkiller; } }
    /// <summary>
    /// Resets the skill selection to defaults. Max, perfect and last distances, skill type, filter
    /// affix, ForceNewTarget and AISkillNeedControlSkiller keep their last values; SetAISkill
    /// passes them to GetSkillConfigData on the next load.
    /// </summary>
    public void ClearSkill()
    {
        CleanRemoteSkillAUXParameters();
        mAISkillID = SkillControllerContextManager.ErrorSkillTemplateID;
        mAIRemoteSkillUniqueID = SkillControllerContextManager.ErrorUniqueSkillID;
        mAIRemoteSkillTargetPosition = Vector3.zero;
        mSelfSkill = false;
        mSkillAutoMove = true;
        mValidMultiSkill = false;
        mManualFroceExec = false;
        mAntiConditionMock = true;
        mTopPriorityTarget = SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET;
        mSubPriorityTarget = SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET;
        mAISkillMinDistanceLimit = 0.0f;
        mSkillRemoteSyncDataKey = 0;
    }
    /// <summary>
    /// A skill can run when it is loaded and it has a valid character target, targets Master, or is
    /// marked ValidMultiSkill.
    /// </summary>
    public bool ValidExecSkill                                                   { get { return SkillIsValid && (AITargetIsValid || SelfSkill || ValidMultiSkill); } }

    /// <summary>
    /// Hit events store attacker IDs, and 0 means none. A later event overwrites an earlier one.
    /// Think clears all of them after each tree run, so an event is seen by the next pass that
    /// actually runs.
    /// </summary>
    public bool ValidHostHitedEvent                                              { get { return HitHostAttackerID != 0; } }
    public ulong HitHostID                                                       { get { return HitHostAttackerID; } }
    public void AIEventHostHited(ulong attackerID) { HitHostAttackerID = attackerID; }
    public void AIEventLocalPlayerHited(ulong attackerID) { HitLocalPlayerAttackerID = attackerID; }
    public void AIEventFriendHited(ulong _friendID, ulong attackerID) { HitedFriendID = _friendID; HitFriendAttackerID = attackerID; }
    public void ResetHitedEvent()
    {
        HitedFriendID = 0;
        HitHostAttackerID = 0;
        HitLocalPlayerAttackerID = 0;
        HitFriendAttackerID = 0;
    }

    public bool HostManual                                                       { get { return Master.Manual; } }
    public bool HostAuto                                                         { get { return Master.Auto; } }
    public bool DisableHitAndRun                                                 { get { return Master.BattleEntityDisableAIHitAndRunActionMask; } }

    //RUNNING AI THINK TREE
    public void ExecAIDecisionNode(AIDecisionNodeBaseInterface _nextNode)
    {
        // Runs the node's decision step and then its result step, in that order. A null node does
        // nothing.
        if (_nextNode == null)
        {
            return;
        }

        _nextNode.__ExecDecisionProcess();
        _nextNode.__ExecDecisionResult();
    }

    /// <summary>
    /// Queues a skill cast in place; the skill fires only when ExecAICommand consumes the command.
    /// The disable mask blocks all queuing. STBY and MOVE accept the command. Other states replace
    /// it with the empty command, except that a remote slave in SKILL or EXCEPTION still accepts
    /// it.
    /// </summary>
    public void AICommand_ExecSkillLocal(int SkillTemplateID)
    {
        //判断主角是不是处于行号被禁用的状态，如果是也无法释放技能

        if (Master.BattleEntityDisableActivedCommandMask)
        {
            return;
        }
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
            case AIState.State.AISTATE_MOVE:
                {
                    AICommand_Command = AICommand.Command.AICommand_FireSkill_Local;
                    AICommand_SkillID = SkillTemplateID;
                }
                break;
            default:
                {
                    AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                    if (Master.IsRemoteSlave)
                    {
                        switch (STATE)
                        {
                            case AIState.State.AISTATE_SKILL:
                            case AIState.State.AISTATE_EXCEPTION:
                                {                                    
                                    AICommand_Command = AICommand.Command.AICommand_FireSkill_Local;
                                    AICommand_SkillID = SkillTemplateID;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Same acceptance rules as AICommand_ExecSkillLocal. The position goes into AICommand_Position
    /// and is used for the ToPosition attack.
    /// </summary>
    public void AICommand_ExecSkillPosition(int SkillTemplateID, Vector3 Position)
    {        
        if (Master.BattleEntityDisableActivedCommandMask)
        {
            return;
        }
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
            case AIState.State.AISTATE_MOVE:
                {
                    AICommand_Command = AICommand.Command.AICommand_FireSkill_ToPosition;
                    AICommand_SkillID = SkillTemplateID;
                    AICommand_Position = Position;
                }
                break;
            default:
                {
                    AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                    if (Master.IsRemoteSlave)
                    {
                        switch (STATE)
                        {
                            case AIState.State.AISTATE_SKILL:
                            case AIState.State.AISTATE_EXCEPTION:
                                {                                    
                                    AICommand_Command = AICommand.Command.AICommand_FireSkill_ToPosition;
                                    AICommand_SkillID = SkillTemplateID;
                                    AICommand_Position = Position;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Same acceptance rules again. The target ID is checked with SkillValidCharacter only when
    /// ExecAICommand runs, not here.
    /// </summary>
    public void AICommand_ExecSkillCharacter(int SkillTemplateID, ulong targetID)
    {
        if (Master.BattleEntityDisableActivedCommandMask)
        {
            return;
        }
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
            case AIState.State.AISTATE_MOVE:
                {
                    AICommand_Command = AICommand.Command.AICommand_FireSkill_ToCharacter;
                    AICommand_SkillID = SkillTemplateID;
                    AICommand_CharacterID = targetID;
                }
                break;
            default:
                {
                    AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                    if (Master.IsRemoteSlave)
                    {
                        switch (STATE)
                        {
                            case AIState.State.AISTATE_SKILL:
                            case AIState.State.AISTATE_EXCEPTION:
                                {                                    
                                    AICommand_Command = AICommand.Command.AICommand_FireSkill_ToCharacter;
                                    AICommand_SkillID = SkillTemplateID;
                                    AICommand_CharacterID = targetID;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Queues a move. The disable mask blocks it, and so does an entity that cannot move. Distances
    /// are compared on the ground plane, using x and z only.
    /// </summary>
    public void AICommand_Move(Vector3 Position, float _speed, float _distance = 0)
    {
        if (Master.BattleEntityDisableActivedCommandMask)
        {
            return;
        }
        if (EntityCanMove == false)
        {
            return;
        }
        // The stop distance is clamped to be non-negative and stored even when no move command
        // ends up queued.
        AICommand_MoveDistance = Mathf.Clamp(_distance, 0.0f, float.MaxValue);

        Vector2 t_TargetPosition;
        t_TargetPosition.x = Position.x;
        t_TargetPosition.y = Position.z;
        Vector2 t_CurrPosition = Vector2.zero;
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
                {
                    // In STBY the goal is compared with Master's position. A goal within
                    // MOVEACTION_MINDELTA_DISTANCE is skipped, and any pending command is left as
                    // it was.
                    t_CurrPosition.x = Master.RootPosition.x;
                    t_CurrPosition.y = Master.RootPosition.z;
                    
                    if (ArpgAUX.PositionDistanceIsGreater(t_TargetPosition, t_CurrPosition, MOVEACTION_MINDELTA_DISTANCE) == true)
                    {
                        AICommand_Command = AICommand.Command.AICommand_Move;
                        AICommand_Position = Position;
                        AICommand_MoveSpeed = _speed;
                    }
                }
                break;
            case AIState.State.AISTATE_MOVE:
                {
                    // In MOVE the goal is compared with the last commanded position. A moving AI
                    // therefore reissues a move only once the goal has shifted by more than a
                    // quarter cell.
                    t_CurrPosition.x = AICommand_Position.x;
                    t_CurrPosition.y = AICommand_Position.z;
                    
                    if (ArpgAUX.PositionDistanceIsGreater(t_TargetPosition, t_CurrPosition, MOVEACTION_MINDELTA_DISTANCE) == true)
                    {
                        AICommand_Command = AICommand.Command.AICommand_Move;
                        AICommand_Position = Position;
                        AICommand_MoveSpeed = _speed;
                    }
                }
                break;
            default:
                {
                    // Other states clear the command. Remote slaves in SKILL or EXCEPTION compare
                    // with Master's position, as in STBY.
                    AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                    if (Master.IsRemoteSlave)
                    {
                        switch (STATE)
                        {
                            case AIState.State.AISTATE_SKILL:
                            case AIState.State.AISTATE_EXCEPTION:
                                {
                                    t_CurrPosition.x = Master.RootPosition.x;
                                    t_CurrPosition.y = Master.RootPosition.z;
                                    if (ArpgAUX.PositionDistanceIsGreater(t_TargetPosition, t_CurrPosition, MOVEACTION_MINDELTA_DISTANCE) == true)
                                    {
                                        AICommand_Command = AICommand.Command.AICommand_Move;
                                        AICommand_Position = Position;
                                        AICommand_MoveSpeed = _speed;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Snaps the sprint goal's height to the navigation ground height before storing it. Acceptance
    /// follows the same state rules as the skill commands.
    /// </summary>
    public void AICommand_Sprint(Vector3 Position)
    {        
        if (Master.BattleEntityDisableActivedCommandMask)
        {
            return;
        }
        Position.y = NavigationCommon.GetGroundHeight(Position.x, Position.z);
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
            case AIState.State.AISTATE_MOVE:
                {
                    AICommand_Command = AICommand.Command.AICommand_Sprint;
                    AICommand_Position = Position;
                }
                break;
            default:
                {
                    AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                    if (Master.IsRemoteSlave)
                    {
                        switch (STATE)
                        {
                            case AIState.State.AISTATE_SKILL:
                            case AIState.State.AISTATE_EXCEPTION:
                                {                                    
                                    AICommand_Command = AICommand.Command.AICommand_Sprint;
                                    AICommand_Position = Position;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Only STBY accepts a rotation. Every other state clears the pending command.
    /// </summary>
    public void AICommand_RotateTo(float _eulerY, float _rotateSpeed = 30.0f)
    {
        if (Master.BattleEntityDisableActivedCommandMask)
        {
            return;
        }
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
                {
                    AICommand_Command = AICommand.Command.AICommand_RotateTo;
                    AICommand_EulerY = _eulerY;
                }
                break;
            default:
                {
                    AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                }
                break;
        }
    }
    /// <summary>
    /// Unlike the other queuing methods, the disable mask does not block this one. Only STBY and
    /// MOVE accept it, with no remote-slave exception.
    /// </summary>
    public void AICommand_DirectSyncPosition(Vector3 _SyncPosition)
    {
        switch(STATE)
        {
            case AIState.State.AISTATE_STBY:
            case AIState.State.AISTATE_MOVE:
            {
                AICommand_Command = AICommand.Command.AICommand_DirectSyncPosition;
                AICommand_Position = _SyncPosition;
            }
            break;
            default:
            {
                AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
            }
            break;
        }
    }
    public void AICommand_Empty()
    {
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    }
    /// <summary>
    /// Holds at most one pending command. An accepted request overwrites any earlier one, so only
    /// the last accepted request before ExecAICommand takes effect.
    /// </summary>
    private AICommand.Command AICommand_Command                                  { get { return mAICommand_Command; } set { mAICommand_Command = value; } }
    public Vector3 AICommand_MovePosition { get { return AICommand_Position; } }
    /// <summary>
    /// Copies the whole pending command into the Pre_ fields before it is executed and cleared.
    /// BindCharacter resets only the previous command kind.
    /// </summary>
    private void BackupAICommand()
    {
        Pre_AICommand_Command = AICommand_Command;
        Pre_AICommand_Position = AICommand_Position;
        Pre_AICommand_CharacterID = AICommand_CharacterID;
        Pre_AICommand_SkillID = AICommand_SkillID;
        Pre_AICommand_BuffID = AICommand_BuffID;
        Pre_AICommand_SpecialActionName = AICommand_SpecialActionName;
        Pre_AICommand_EulerY = AICommand_EulerY;
        Pre_AICommand_MoveDistance = AICommand_MoveDistance;
        Pre_AICommand_MoveSpeed = AICommand_MoveSpeed;
    }
    private void ClearCommand()
    {
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    }
    /// <summary>
    /// Only these six command kinds pass ExecAICommand's check. Any other command returns before
    /// dispatch and stays pending.
    /// </summary>
    public bool ValidCommand                                                     { get { return AICommand_Command == AICommand.Command.AICommand_FireSkill_Local || AICommand_Command == AICommand.Command.AICommand_FireSkill_ToCharacter || AICommand_Command == AICommand.Command.AICommand_FireSkill_ToPosition || AICommand_Command == AICommand.Command.AICommand_Move || AICommand_Command == AICommand.Command.AICommand_Sprint || AICommand_Command == AICommand.Command.AICommand_RotateTo; } }
    /// <summary>
    /// Runs the pending command once. It needs ExecAI and a valid command, then dispatches on
    /// STATE. STBY and MOVE have their own handlers, and remote slaves also run handlers in SKILL
    /// and EXCEPTION. Every path that reaches a handler or the default branch leaves the command
    /// cleared.
    /// </summary>
    public void ExecAICommand()
    {
        
        if (!ExecAI)
        {
            return;
        }
        if (!ValidCommand)
        {
            return;
        }
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
                {
                    ExecAICommand_STATE_STBY();
                }
                break;
            case AIState.State.AISTATE_MOVE:
                {
                    ExecAICommand_STATE_MOVE();
                }
                break;
            default:
                {
                    if (Master.IsRemoteSlave)
                    {
                        switch (STATE)
                        {
                            case AIState.State.AISTATE_SKILL:
                                {
                                    ExecAICommand_STATE_SKILL();
                                }
                                break;
                            case AIState.State.AISTATE_EXCEPTION:
                                {
                                    ExecAICommand_STATE_EXCEPTION();
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                }
                break;
        }
    }
    /// <summary>
    /// Handles a command in STBY, and each case backs up the command first. Skill, move and sprint
    /// cases set STATE to WAIT_EXEC_COMMAND before calling Master, so any state the call itself
    /// sets is the one that remains. Skills make this change only when AISkillNeedControlSkiller is
    /// true.
    /// </summary>
    private void ExecAICommand_STATE_STBY()
    {
        switch (AICommand_Command)
        {
            case AICommand.Command.AICommand_FireSkill_Local:
                {
                    BackupAICommand();
                    
                    if (AISkillNeedControlSkiller)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    }

                    Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToPosition:
                {
                    BackupAICommand();
                    
                    if (AISkillNeedControlSkiller)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    }

                    Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AICommand_Position, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToCharacter:
                {
                    BackupAICommand();
                    // A character-target skill fires only if the target is still valid for Master
                    // when the command runs. Otherwise the command is only backed up and cleared,
                    // and STATE does not change.
                    if (cCharacterManager.SkillValidCharacter(Master, AICommand_CharacterID))
                    {                        
                        if (AISkillNeedControlSkiller)
                        {
                            STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                        }

                        Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AICommand_CharacterID, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                    }
                }
                break;
            case AICommand.Command.AICommand_SpecialAction:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToSelf:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToCharacter:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_Move:
                {
                    BackupAICommand();
                    // Movement ability is checked again here, at execution time, and not only when
                    // AICommand_Move queued the command. If the entity cannot move, STATE stays as
                    // it is.
                    if (EntityCanMove)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;

                        Master.MoveTo_Logic_AICommand(AICommand_Position, AICommand_MoveSpeed, AICommand_MoveDistance);
                    }
                }
                break;
            case AICommand.Command.AICommand_Sprint:
                {
                    BackupAICommand();
                    
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    
                    Master.Sprint_ManualCommand(AICommand_Position);
                }
                break;
            case AICommand.Command.AICommand_RotateTo:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_DirectSyncPosition:
                {
                    BackupAICommand();
                    // A position sync calls Master directly and does not change STATE.
                    Master.DirectSyncPosoition_AICommand(AICommand_Position);
                }
                break;
        }
        // Clearing at the end keeps the same command from running twice.
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    }
    /// <summary>
    /// Same handling as in STBY, but there is no RotateTo or SpecialAction case, so those commands
    /// are only cleared.
    /// </summary>
    private void ExecAICommand_STATE_MOVE()
    {
        switch (AICommand_Command)
        {
            case AICommand.Command.AICommand_FireSkill_Local:
                {
                    BackupAICommand();
                    
                    if (AISkillNeedControlSkiller)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    }

                    Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToPosition:
                {
                    BackupAICommand();
                    
                    if (AISkillNeedControlSkiller)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    }

                    Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AICommand_Position, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToCharacter:
                {
                    BackupAICommand();
                    if (cCharacterManager.SkillValidCharacter(Master, AICommand_CharacterID))
                    {                        
                        if (AISkillNeedControlSkiller)
                        {
                            STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                        }

                        Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AICommand_CharacterID, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                    }
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToSelf:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToCharacter:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_Move:
                {
                    BackupAICommand();
                    if (EntityCanMove)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;

                        Master.MoveTo_Logic_AICommand(AICommand_Position, AICommand_MoveSpeed, AICommand_MoveDistance);
                    }
                }
                break;
            case AICommand.Command.AICommand_Sprint:
                {
                    BackupAICommand();
                    
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    
                    Master.Sprint_ManualCommand(AICommand_Position);
                }
                break;
            case AICommand.Command.AICommand_DirectSyncPosition:
                {
                    BackupAICommand();
                    Master.DirectSyncPosoition_AICommand(AICommand_Position);
                }
                break;
        }
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    }
    /// <summary>
    /// Reached only for remote slaves in SKILL. The cases match the MOVE handler.
    /// </summary>
    private void ExecAICommand_STATE_SKILL()
    {
        switch (AICommand_Command)
        {
            case AICommand.Command.AICommand_FireSkill_Local:
                {
                    BackupAICommand();
                    
                    if (AISkillNeedControlSkiller)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    }

                    Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToPosition:
                {
                    BackupAICommand();
                    
                    if (AISkillNeedControlSkiller)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    }

                    Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AICommand_Position, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToCharacter:
                {
                    BackupAICommand();
                    if (cCharacterManager.SkillValidCharacter(Master, AICommand_CharacterID))
                    {                        
                        if (AISkillNeedControlSkiller)
                        {
                            STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                        }
                    
                        Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AICommand_CharacterID, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                    }
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToSelf:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToCharacter:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_Move:
                {
                    BackupAICommand();
                    if (EntityCanMove)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;

                        Master.MoveTo_Logic_AICommand(AICommand_Position, AICommand_MoveSpeed, AICommand_MoveDistance);
                    }
                }
                break;
            case AICommand.Command.AICommand_Sprint:
                {
                    BackupAICommand();
                    
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    
                    Master.Sprint_ManualCommand(AICommand_Position);
                }
                break;
            case AICommand.Command.AICommand_DirectSyncPosition:
                {
                    BackupAICommand();
                    Master.DirectSyncPosoition_AICommand(AICommand_Position);
                }
                break;
        }
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    }
    /// <summary>
    /// Reached only for remote slaves in EXCEPTION. The cases match the MOVE handler.
    /// </summary>
    private void ExecAICommand_STATE_EXCEPTION()
    {
        switch (AICommand_Command)
        {
            case AICommand.Command.AICommand_FireSkill_Local:
                {
                    BackupAICommand();
                    
                    if (AISkillNeedControlSkiller)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    }

                    Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToPosition:
                {
                    BackupAICommand();
                    
                    if (AISkillNeedControlSkiller)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    }

                    Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AICommand_Position, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToCharacter:
                {
                    BackupAICommand();
                    if (cCharacterManager.SkillValidCharacter(Master, AICommand_CharacterID))
                    {                        
                        if (AISkillNeedControlSkiller)
                        {
                            STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                        }

                        Master.Attack_AICommand(AICommand_SkillID, AISkillUniqueID, AICommand_CharacterID, AIRemoteSkillTargetPosition, RemoteSkillAUXParameters, SkillRemoteSyncDataKey);
                    }
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToSelf:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToCharacter:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_Move:
                {
                    BackupAICommand();
                    if (EntityCanMove)
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;

                        Master.MoveTo_Logic_AICommand(AICommand_Position, AICommand_MoveSpeed, AICommand_MoveDistance);
                    }
                }
                break;
            case AICommand.Command.AICommand_Sprint:
                {
                    BackupAICommand();
                    
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    
                    Master.Sprint_ManualCommand(AICommand_Position);
                }
                break;
            case AICommand.Command.AICommand_DirectSyncPosition:
                {
                    BackupAICommand();
                    Master.DirectSyncPosoition_AICommand(AICommand_Position);
                }
                break;
        }
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    }


    /// <summary>
    /// The setter records the previous state only when the value changes. Assigning the current
    /// state again keeps mPreActivedState intact.
    /// </summary>
    public AIState.State STATE                                                   { get { return mActivedState; } set { if(mActivedState != value) { mPreActivedState = mActivedState; mActivedState = value; } } }
    /// <summary>
    /// Thinking needs every gate at once: a state that allows thinking, the main controller state,
    /// no exec-control buff, no disable mask, ExecAI, not IsSellte, the global AI switch, and the
    /// hero or enemy AI switch chosen by Master.LocalHeroCamp.
    /// </summary>
    public bool ValidThink                                                       { get { return EntityTypeValidThink && Master.MainControllerState && !Master.BattleEntityHasExecControlTypeBuff && !Master.BattleEntityDisableActivedCommandMask && ExecAI
            && !(cGameChiefDispatcher.IsSellte)
            && AIDecisionManager.GlobalExecAI
            && (Master.LocalHeroCamp ? AIDecisionManager.HeroExecAI : AIDecisionManager.EnemyExecAI); } }
    public bool EntityTypeValidThink
    {
        get 
        {
            //如果不由控制器控制逻辑，那么限定为如下几个状态
            if (Master.IsRemoteSlave == true)
            {
                // Remote slaves and local masters both think only in STBY or MOVE. A master that
                // is neither never thinks.
                switch (STATE)
                {
                    case AIState.State.AISTATE_STBY:
                    case AIState.State.AISTATE_MOVE:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }                
            }

            //如果是控制器控制，则提供反应空间。
            if (Master.IsLocalMaster == true)
            {
                switch (STATE)
                {
                    case AIState.State.AISTATE_STBY:
                    case AIState.State.AISTATE_MOVE:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Needs both the process flag and the activation flag. BindCharacter sets both from _activeAI,
    /// and UnbindCharacter clears both.
    /// </summary>
    public bool ExecAI { get { return mExecAIProcess && IsAIActivedState; } set { mExecAIProcess = value; } }
    /// <summary>
    /// These toggles change only the activation flag and do nothing when it already holds the
    /// requested value. mExecAIProcess is not touched.
    /// </summary>
    public void AIActived()
    {
        if (IsAIActivedState) { return; }
        IsAIActivedState = true;
    }
    public void AIDeactived()
    {
        if (!IsAIActivedState) { return; }
        IsAIActivedState = false;
    }
    /// <summary>
    /// Postpones the next think from AI_Enter_STBY by moving mLastThinkTime into the future.
    /// Example: called at time 10 with 2, it sets mLastThinkTime to 12, so entering STBY at 11 does
    /// not think. Zero or negative times are ignored, and very large ones are capped. Think and
    /// ForceThink do not check this time and overwrite it with the current time.
    /// </summary>
    public void AICoolDown(float _coolDownTime)
    {
        if (_coolDownTime > 0.0f)
        {
            _coolDownTime = Mathf.Clamp(_coolDownTime, 0.0f, 3.4028235e+37f);
            mLastThinkTime = Time.time + _coolDownTime;
        }
    }
    /// <summary>
    /// When ValidThink holds and a root exists, this runs the whole tree from the root, stamps the
    /// think time and frame, and then clears the hit events. In every other case nothing changes,
    /// and pending hit events are kept.
    /// </summary>
    public void Think()
    {
        if (!ValidThink) { return; }
        if(ThinkTreeRoot != null)
        {
            mLastThinkTime = Time.time;
            mLastThinkFrame = Time.frameCount;
            ExecAIDecisionNode(ThinkTreeRoot);
            ResetHitedEvent();
        }
    }
    /// <summary>
    /// Same steps and the same ValidThink and root checks as Think.
    /// </summary>
    public void ForceThink()
    {
        if (!ValidThink) { return; }
        if (ThinkTreeRoot != null)
        {
            mLastThinkTime = Time.time;
            mLastThinkFrame = Time.frameCount;
            ExecAIDecisionNode(ThinkTreeRoot);
            ResetHitedEvent();
        }
    }


    //UNBIND AND BIND BATTLE ENTITY CONTROLLER AND RUNTIME WORK DATA
    public ulong                                MasterID           { get  { return BindCharacterUniqueID; } }
    /// <summary>
    /// In challenge mode the battle camp is reported instead of the ordinary camp.
    /// </summary>
    public LocalEntityCamp                      Camp
    {
        get
        {
            if (cGameChiefDispatcher.IsChallengeMode)
            {
                return Master.BattleCamp;
            }
            else
            {
                return Master.Camp;
            }
        }
    }
    /// <summary>
    /// Null before BindCharacter and after UnbindCharacter. Most members dereference it without a
    /// check, so they need a bound character.
    /// </summary>
    public iCharacterControllerBaseInterface    Master             { get  { return mMaster; } }
    public bool                                 IsManual           { get  { return mMaster.Manual; } }
    public LocalEntityCamp                      BattleCamp         { get  { return mMaster.BattleCamp; } }
    public bool                                 SelfControlHero    { get  { return mMaster.SelfControlHero; } }
    public LocalEntityControlMode               EntityControlType  { get  { return mMaster.EntityControlMode; } }
    public bool IsLocalMaster { get { return mMaster.IsLocalMaster; } }
    public bool IsRemoteSlave { get { return mMaster.IsRemoteSlave; } }
    public bool IsSummon { get { return mMaster.IsSummon; } }
    public ulong SummonMaster { get { return mMaster.SummonMasterID; } }
    public bool HasRemoteSkillReceiver { get { return mMaster.HasRemoteSkillReceiver; } }
    public LocalRemoteBattleEnitySkillSyncDateReceiver RemoteSkillReceiver { get { return mMaster.RemoteSkillReceiver; } }
    public bool HasRemotePositionReceiver { get { return mMaster.HasRemotePositionReceiver; } }
    public LocalRemoteBattleEnityPositionSyncDateReceiver RemotePositionReceiver { get { return mMaster.RemotePositionReceiver; } }
    public bool HeroReturnBackIsReady
    {
        get
        {
            return mMaster.HeroReturnBackIsReady;
        }
        set
        {
            mMaster.HeroReturnBackIsReady = value;
        }
    }
    /// <summary>
    /// Attaches a character and resets its runtime state: IDs, AI config, both states to STBY,
    /// commands empty, targets and hit events cleared, nearest enemy reset. Both AI flags take
    /// _activeAI. Skill data is not cleared here. It relies on InitObject having created Helper,
    /// which is then shown and started. Setting mLastThinkTime to float.MinValue lets the first
    /// STBY entry think at once.
    /// </summary>
    public void BindCharacter(iCharacterControllerBaseInterface _master, bool _activeAI = true)
    {
        mMaster = _master;
        
        BindCharacterUniqueID = mMaster.ID;
        BindCharacterTemplateID = mMaster.TemplateID;

        AIConfig = _master.BattleEntityConfig.AIConfig;
        mActivedState = AIState.State.AISTATE_STBY;
        mPreActivedState = AIState.State.AISTATE_STBY;
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
        Pre_AICommand_Command = AICommand.Command.AICommand_EmptyCommand;

        ClearAllLockedTargetData();
        mLastSkillPerfectDistance = SkillControllerContextConfigData.DefaultBestAttackDis;

        HitedFriendID = 0;
        HitHostAttackerID = 0;
        HitLocalPlayerAttackerID = 0;
        HitFriendAttackerID = 0;

        _master.ResetNearestEnemy();
                
        IsAIActivedState = _activeAI;
        mExecAIProcess = _activeAI;

        mLastThinkTime = float.MinValue;
        mLastThinkFrame = 0;
        Helper.gameObject.SetActive(true);
        Helper.StartThink();
    }
    /// <summary>
    /// Reverses BindCharacter. It stops and hides the helper, zeroes the IDs, sets both states to
    /// UNKOWN, disables AI, clears custom data, skill and targets, and drops the Master reference.
    /// The think tree and the helper are kept for a later BindCharacter.
    /// </summary>
    public void UnbindCharacter()
    {
        Helper.StopThink();
        Helper.gameObject.SetActive(false);
        
        BindCharacterUniqueID = 0;
        BindCharacterTemplateID = 0;

        mActivedState = AIState.State.AISTATE_UNKOWN;
        mPreActivedState = AIState.State.AISTATE_UNKOWN;
        IsAIActivedState = false;
        mExecAIProcess = false;

        ClearCustomData();
        ClearSkill();
        ClearAllLockedTargetData();

        mMaster = null;
    }
    /// <summary>
    /// Each value type has its own dictionary, created on first write, so one key can hold a bool,
    /// an int and a ulong independently. Writing an existing key replaces its value.
    /// </summary>
    public void SetCustomData(string _key, bool _value)
    {
        if (AICustomDataDict_bool == null)
        {
            AICustomDataDict_bool = new Dictionary<string, bool>();
        }
        if (AICustomDataDict_bool.ContainsKey(_key))
        {
            AICustomDataDict_bool[_key] = _value;
        }
        else
        {
            AICustomDataDict_bool.Add(_key, _value);
        }
    }
    public void SetCustomData(string _key, int _value)
    {
        if (AICustomDataDict_int == null)
        {
            AICustomDataDict_int = new Dictionary<string, int>();
        }
        if (AICustomDataDict_int.ContainsKey(_key))
        {
            AICustomDataDict_int[_key] = _value;
        }
        else
        {
            AICustomDataDict_int.Add(_key, _value);
        }
    }
    public void SetCustomData(string _key, ulong _value)
    {
        if (AICustomDataDict_ulong == null)
        {
            AICustomDataDict_ulong = new Dictionary<string, ulong>();
        }
        if (AICustomDataDict_ulong.ContainsKey(_key))
        {
            AICustomDataDict_ulong[_key] = _value;
        }
        else
        {
            AICustomDataDict_ulong.Add(_key, _value);
        }
    }
    /// <summary>
    /// Returns the default when the dictionary was never created or the key is missing.
    /// </summary>
    public int GetCustomData(string _key, int _defaultValue)
    {
        if (AICustomDataDict_int != null)
        {
            if (AICustomDataDict_int.ContainsKey(_key))
            {
                return AICustomDataDict_int[_key];
            }
            else
            {
                return _defaultValue;
            }
        }
        return _defaultValue;
    }
    public ulong GetCustomData(string _key, ulong _defaultValue)
    {
        if (AICustomDataDict_ulong != null)
        {
            if (AICustomDataDict_ulong.ContainsKey(_key))
            {
                return AICustomDataDict_ulong[_key];
            }
            else
            {
                return _defaultValue;
            }
        }
        return _defaultValue;
    }
    public bool GetCustomData(string _key, bool _defaultValue)
    {
        if (AICustomDataDict_bool != null)
        {
            if (AICustomDataDict_bool.ContainsKey(_key))
            {
                return AICustomDataDict_bool[_key];
            }
            else
            {
                return _defaultValue;
            }
        }
        return _defaultValue;
    }
    /// <summary>
    /// The value argument only selects the dictionary through the overload; its value is never
    /// read. A missing dictionary or key is a no-op.
    /// </summary>
    public void DelCustomData(string _key, bool _value)
    {
        if (AICustomDataDict_bool == null) return;
        if (AICustomDataDict_bool.ContainsKey(_key))
        {
            AICustomDataDict_bool.Remove(_key);
        }
    }
    public void DelCustomData(string _key, int _value)
    {
        if (AICustomDataDict_int == null) return;
        if (AICustomDataDict_int.ContainsKey(_key))
        {
            AICustomDataDict_int.Remove(_key);
        }
    }
    public void DelCustomData(string _key, ulong _value)
    {
        if (AICustomDataDict_ulong == null) return;
        if (AICustomDataDict_ulong.ContainsKey(_key))
        {
            AICustomDataDict_ulong.Remove(_key);
        }
    }
    /// <summary>
    /// Empties the dictionaries but keeps them allocated. Destory sets them to null afterwards.
    /// </summary>
    private void ClearCustomData()
    {
        if (AICustomDataDict_bool != null && AICustomDataDict_bool.Count > 0)
        {
            AICustomDataDict_bool.Clear();
        }
        if (AICustomDataDict_ulong != null && AICustomDataDict_ulong.Count > 0)
        {
            AICustomDataDict_ulong.Clear();
        }
        if (AICustomDataDict_int != null && AICustomDataDict_int.Count > 0)
        {
            AICustomDataDict_int.Clear();
        }
    }

    /// <summary>
    /// Entering STBY triggers at most one think per frame, and none before mLastThinkTime has
    /// passed. Both stamps advance even when Think returned early because ValidThink was false, so
    /// a second STBY entry in the same frame does not retry. Max keeps any later time that
    /// AICoolDown set while the tree ran.
    /// </summary>
    public void AI_Enter_STBY()
    {
        STATE = AIState.State.AISTATE_STBY;
        if (Time.time > mLastThinkTime && Time.frameCount > mLastThinkFrame)
        {
            Think();
            mLastThinkTime = Mathf.Max(mLastThinkTime, Time.time);
            mLastThinkFrame = Time.frameCount;
        }
    }
    /// <summary>
    /// The other AI_Enter_ methods only set the state, and STATE's setter keeps the previous one.
    /// </summary>
    public void AI_Enter_SKILL()
    {
        STATE = AIState.State.AISTATE_SKILL;
    }
    public void AI_Enter_MOVE()
    {
        STATE = AIState.State.AISTATE_MOVE;
    }
    public void AI_Enter_EXCEPTION()
    {
        STATE = AIState.State.AISTATE_EXCEPTION;
    }
    public void AI_Enter_PAUSE()
    {
        STATE = AIState.State.AISTATE_PAUSE;
    }
    public void AI_Enter_WAIT_EXEC_COMMAND()
    {
        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
    }
    

    /// <summary>
    /// The helper object's transform, so Helper must exist.
    /// </summary>
    public Transform Transform                                                   { get {return Helper.gameObject.transform;} }
    public AIConfigDataDefine Config                                             { get { return AIConfig; } }

    //RECYCLE LOADED OBJECT RESOURCE
    public override void InitObject()
    {
        // Gets a think tree from AIDecisionManager and binds every node in it to this context. It
        // then creates the helper and leaves it inactive until BindCharacter. If no tree comes
        // back, it stops before creating Helper.
        AIDecisionNodeBaseInterface AIThinkTree = AIDecisionManager.Instance.CreateAIDecisionThinkTree();
        if(AIThinkTree == null)
        {
            return;
        }
        BindAIDecisionNodeThinkTree(AIThinkTree);
        
        Helper = CreateHelper();
        Helper.Master = this;
        Helper.gameObject.SetActive(false);
    }
    /// <summary>
    /// Unbinds every node registered during parsing, empties the registry, and hands the root back
    /// to AIDecisionManager.
    /// </summary>
    private void DiscardAIDecisionNode()
    {
        if (BindAINodeDict.Count > 0)
        {
            foreach (KeyValuePair<AIDecisionNodeBaseInterface, AIDecisionNodeBaseInterface> item in BindAINodeDict)
            {
                item.Key.__UnbindHostContext(this);
            }
            BindAINodeDict.Clear();
        }
        AIDecisionManager.Instance.DiscardThinkTree(ThinkTreeRoot);

        ThinkTreeRoot = null;
    }
    private void BindAIDecisionNodeThinkTree(AIDecisionNodeBaseInterface _thinkStartNode)
    {
        if (_thinkStartNode == null)
        {
            return;
        }

        // Only a node whose identifier is AIDECISION_START becomes the root. Otherwise
        // ThinkTreeRoot keeps its earlier value, and parsing starts from that.
        if (_thinkStartNode.IDENTIFIER == AIDecisionNodeDefine.AIDecision.AIDECISION_START)
        {
            ThinkTreeRoot = _thinkStartNode;
        }

        ParseAIDecisionNodeThinkTree(ThinkTreeRoot);
    }
    /// <summary>
    /// Walks the node links depth first. Each node is bound before its links are visited, and links
    /// already in BindAINodeDict are skipped, so a shared node is bound once and cycles end.
    /// </summary>
    private void ParseAIDecisionNodeThinkTree(AIDecisionNodeBaseInterface _node)
    {
        if (_node != null)
        {
            BindAIDecisionNode(_node);

            List<AIDecisionNodeBaseInterface> t_LinkCollection = _node.Links();
            if (t_LinkCollection != null)
            {
                if (t_LinkCollection.Count > 0)
                {
                    for (int i = 0; i < t_LinkCollection.Count; i++)
                    {
                        if (!NodeIsBinded(t_LinkCollection[i]))
                        {
                            ParseAIDecisionNodeThinkTree(t_LinkCollection[i]);
                        }
                    }
                }
            }
        }
    }
    private bool NodeIsBinded(AIDecisionNodeBaseInterface _nodeInstance)
    {
        return BindAINodeDict.ContainsKey(_nodeInstance);
    }
    private void BindAIDecisionNode(AIDecisionNodeBaseInterface _nodeInstance)
    {
        if (_nodeInstance == null)
        {
            return;
        }

        // Binding is idempotent. The dictionary works as a visited set, with the same node as key
        // and value.
        if (!BindAINodeDict.ContainsKey(_nodeInstance))
        {
            _nodeInstance.__BindHostContext(this);
            BindAINodeDict.Add(_nodeInstance, _nodeInstance);
        }
    }
    
    /// <summary>
    /// Registry of every node bound to this context. The parser uses it as a set, and
    /// DiscardAIDecisionNode iterates it to unbind.
    /// </summary>
    private Dictionary<AIDecisionNodeBaseInterface, AIDecisionNodeBaseInterface> BindAINodeDict = new Dictionary<AIDecisionNodeBaseInterface, AIDecisionNodeBaseInterface>();
    /// <summary>
    /// Final teardown. It destroys the helper GameObject, releases the tree and the node registry,
    /// nulls the custom data dictionaries, and clears skill and target data.
    /// </summary>
    public override void Destory()
    {
        if (Helper != null)
        {
            UnityEngine.Object.Destroy(Helper.gameObject);
        } 

        ThinkTreeRoot = null;
        DiscardAIDecisionNode();
        BindAINodeDict = null;

        ClearCustomData();
        AICustomDataDict_bool = null;
        AICustomDataDict_ulong = null;
        AICustomDataDict_int = null;

        ClearSkill();
        ClearAllLockedTargetData();
    }

    /// <summary>
    /// Creates a new GameObject, applies the logic-object layer and tag settings under
    /// AIContextHelperName, parents it under AIDecisionManager.Root and adds the helper component.
    /// </summary>
    public static AIDecisionRuntimeContextHelper CreateHelper()
    {
        GameObject go = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(go, AIContextHelperName);
        go.transform.parent = AIDecisionManager.Root.transform;
        AIDecisionRuntimeContextHelper t = go.AddComponent<AIDecisionRuntimeContextHelper>();
        return t;
    }

    /// <summary>
    /// In every target ID field, 0 means no target. Radius fields fall back to the default
    /// character radius.
    /// </summary>
    private ulong        mEnforcementEnemyTarget                                = 0;
    private Vector3      mEnforcementEnemyTargetPosition                        = Vector3.zero;
    private float        mEnforcementEnemyTargetRadius                          = CharacterConfigDefine.DefaultCharacterRadius;

    private ulong        mConditionMockTarget                                   = 0;

    //Data Instance
    private ulong        AILockedTarget_PreFriend                               = 0;
    private float        AILockedTargetRadius_PreFriend                         = CharacterConfigDefine.DefaultCharacterRadius;

    private ulong        AILockedTarget_PreEnemy                                = 0;
    private float        AILockedTargetRadius_PreEnemy                          = CharacterConfigDefine.DefaultCharacterRadius;

    private iCharacterControllerBaseInterface                                   
                         AILockedTargetController                               = null;
    private ulong        AILockedTarget                                         = 0;
    private float        AILockedTargetRadius                                   = CharacterConfigDefine.DefaultCharacterRadius;
    private Vector3      AILockedTargetPosition                                 = Vector3.zero;
    private bool         IsEnemy                                                = true;

    /// <summary>
    /// Movement working values. AIMoveTargetPosition and AIRotateToEulerY are only stored and read
    /// back through MovePosition and Rotate.
    /// </summary>
    private float        mMoveDeltaDistance                                     = MoveDefaultDeltaDistance;
    private Vector3      AIMoveTargetPosition                                   = Vector3.zero;
    private float        AIMoveSpeed                                            = 1.0f;
    private bool         AIForceMoveAction                                      = false;
    private float        AIRotateToEulerY                                       = 0.0f;

    private int          mAISkillID                                             = SkillControllerContextManager.ErrorSkillTemplateID;
    private int          mAIRemoteSkillUniqueID                                 = SkillControllerContextManager.ErrorUniqueSkillID;
    /// <summary>
    /// Fixed-size buffer for remote skill parameters. SetRemoteSkillAUXParameters copies into it
    /// and never resizes it.
    /// </summary>
    private int[]        mRemoteSkillAUXParameters                              = new int[15];
    private Vector3      mAIRemoteSkillTargetPosition                           = Vector3.zero;
    private float        mAISkillMaxDistance                                    = SkillControllerContextConfigData.DefaultMaxAttackDis;
    private float        mAISkillPerfectDistance                                = SkillControllerContextConfigData.DefaultBestAttackDis;
    private float        mAISkillMinDistanceLimit                               = 0.0f;
    /// <summary>
    /// Starts true, the same value SetAISkill sets before loading config. Skills therefore move
    /// STATE to WAIT_EXEC_COMMAND unless the loaded config sets it false.
    /// </summary>
    private bool         mAISkillNeedControlSkiller                             = true;
    private bool         mSkillForceNewTarget                                   = false;
    private bool         mSelfSkill                                             = false;
    private bool         mSkillAutoMove                                         = true;
    private bool         mValidMultiSkill                                       = false;
    private bool         mManualFroceExec                                       = false;
    private bool         mAntiConditionMock                                     = true;
    private SkillControllerContextConfigData.SkillType
                         mAISkillType                                           = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
    private SkillControllerContextConfigData.TargetFilterType
                         mTopPriorityTarget                                     = SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET;
    private SkillControllerContextConfigData.TargetFilterType
                         mSubPriorityTarget                                     = SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET;
    private int          mTargetFilterAffixValue                                = -1;
    /// <summary>
    /// Hold the last distances computed by SetAISkill. BindCharacter resets only the perfect
    /// distance.
    /// </summary>
    private float        mLastSkillPerfectDistance                              = SkillControllerContextConfigData.DefaultBestAttackDis;
    private float        mLastSkillMaxDistance                                  = SkillControllerContextConfigData.DefaultMaxAttackDis;
    private int          mSkillRemoteSyncDataKey                                = 0;

    //接收到的事件
    private ulong        HitedFriendID                                          = 0;
    /// <summary>
    /// Attacker IDs set by the AIEvent methods and cleared by ResetHitedEvent.
    /// </summary>
    private ulong        HitHostAttackerID                                      = 0;
    private ulong        HitLocalPlayerAttackerID                               = 0;
    private ulong        HitFriendAttackerID                                    = 0;

    //Runtime Skill Execute Mode
    private AICommand.Command
                         mAICommand_Command                                     = AICommand.Command.AICommand_EmptyCommand;
    /// <summary>
    /// Payload of the pending command. Each field is read only by the command kinds that need it,
    /// and old values stay until they are overwritten.
    /// </summary>
    private ulong        AICommand_CharacterID                                  = 0;
    private Vector3      AICommand_Position                                     = Vector3.zero;
    private float        AICommand_MoveSpeed                                    = 1.0f;
    private float        AICommand_EulerY                                       = 0;
    private float        AICommand_MoveDistance                                 = 0;
    private int          AICommand_SkillID                                      = SkillControllerContextManager.ErrorSkillTemplateID;
    private int          AICommand_BuffID                                       = BuffControllerContextManager.ErrorBuffTemplateID;
    private string       AICommand_SpecialActionName                            = string.Empty;
        
    private AICommand.Command
                         Pre_AICommand_Command                                  = AICommand.Command.AICommand_EmptyCommand;
    /// <summary>
    /// Copy of the last executed command, written by BackupAICommand.
    /// </summary>
    private ulong        Pre_AICommand_CharacterID                              = 0;
    private Vector3      Pre_AICommand_Position                                 = Vector3.zero;
    private float        Pre_AICommand_MoveSpeed                                = 1.0f;
    private float        Pre_AICommand_EulerY                                   = 0;
    private float        Pre_AICommand_MoveDistance                             = 0.0f;
    private int          Pre_AICommand_SkillID                                  = SkillControllerContextManager.ErrorSkillTemplateID;
    private int          Pre_AICommand_BuffID                                   = BuffControllerContextManager.ErrorBuffTemplateID;
    private string       Pre_AICommand_SpecialActionName                        = string.Empty;

    //Runtime State
    private bool         IsAIActivedState                                       = false;
    /// <summary>
    /// UNKOWN until BindCharacter sets STBY, and again after UnbindCharacter.
    /// </summary>
    protected AIState.State
                         mActivedState                                          = AIState.State.AISTATE_UNKOWN;
    protected AIState.State
                         mPreActivedState                                       = AIState.State.AISTATE_UNKOWN;
    /// <summary>
    /// Public think stamps. AI_Enter_STBY compares against them, Think sets them, and AICoolDown
    /// pushes the time forward.
    /// </summary>
    public int           mLastThinkFrame                                        = 0;
    private bool         mExecAIProcess                                         = true;
    public float         mLastThinkTime                                         = float.MinValue;
    
    //Static Attribute
    private uint         BindCharacterTemplateID                                = 0;
    /// <summary>
    /// ID of the bound character, 0 when none is bound. MasterID reads it.
    /// </summary>
    private ulong        BindCharacterUniqueID                                  = 0;

    //Outside Instance By Dependence
    private iCharacterControllerBaseInterface
                         mMaster                                                = null;

    //设计该数据是为了缓存AIDT节点的能力，比如缓存自定义数据等[现在AIDT共享自定义数据，使用的是控制器端的逻辑,在该对象实例中只是起到了一个缓存接口]
    private Dictionary<string, bool>
                         AICustomDataDict_bool                                  = null;
    private Dictionary<string, ulong>
                         AICustomDataDict_ulong                                 = null;
    private Dictionary<string, int> 
                         AICustomDataDict_int                                   = null;

    /// <summary>
    /// Helper component created by InitObject. Its GameObject is active only while a character is
    /// bound.
    /// </summary>
    private AIDecisionRuntimeContextHelper
                                                                                Helper = null;
    /// <summary>
    /// AI config taken from the bound character's battle entity config at bind time and exposed as
    /// Config.
    /// </summary>
    private AIConfigDataDefine                                                  AIConfig = null;
    private AIDecisionNodeBaseInterface
                                                                                ThinkTreeRoot = null;
}
