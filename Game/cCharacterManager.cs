/*
 * Keeps a shared static registry of the local character controllers and the data they are built
 * from. Registration files each controller under its ID into several dictionary and list pairs,
 * chosen by camp, class, boss, summon and damage flags. The lookup methods read those pairs
 * through one-entry caches, which unregistration and ReleaseAllCharacter must reset. Init and
 * ReInit fill the animation-length, action-sequence, monster-action and template-configuration
 * tables in that order, and later creation, preload, avatar and guardian code reads the
 * configuration table by template ID. The same static state also holds the main-city player
 * controller with its mount, wing and guardian, the manually controlled character, trigger groups,
 * delayed death timers, and the challenge-mode avatar swaps that replace a battle controller while
 * keeping its entity ID.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Nearly all state here is static, so every instance shares it. Instance methods are reached
/// through the lazily created Instance, which also registers the object for memory events when it
/// is created.
/// </summary>
public class cCharacterManager : iMemoryEventInterface {
    /// <summary>
    /// ID 0 is the no-character value. Most lookups below return null or false for it before
    /// touching a dictionary or cache, and the caches use it to mean empty.
    /// </summary>
    public const ulong ErrorUniqueCharacterID = 0UL;
    public const uint ErrorCharacterTemplateID = 0u;

    public cCharacterManager() {
    }

    /// <summary>
    /// Target picked by the user, where 0 means none. TryReleaseUserSelectTarget resets it only
    /// when the released ID is the current one.
    /// </summary>
    private static ulong mUserSelectedTarget = 0ul;
    /// <summary>
    /// Pooled objects made by CloneBattleEntity. They stay here until DiscardCloneBattleEntitys
    /// strips their marked wings, returns them to GameObjectPoolManager and empties the list.
    /// </summary>
    public static List<GameObject> CloneBattleEntitysList = new List<GameObject>();
    /// <summary>
    /// Given as the name of each wing loaded onto a clone, so that DiscardCloneBattleEntitys can
    /// tell those wings apart from the prefab's own children by name alone.
    /// </summary>
    public static readonly string CloneBattleEntityWingName = "@@_CloneBattleEntityWing_chibang_@@";
    public static readonly uint LocalPlayerAvatarRefreshTick = 3u;
    /// <summary>
    /// Dirty flag for RefreshLocalPlayerAvatar. Failed validation leaves it true so the next call
    /// retries, and only a completed refresh or a fast-path sync clears it. The template setters do
    /// not set it, so callers must.
    /// </summary>
    public static bool NeedRefreshLocalPlayerAvatar = true;
    /// <summary>
    /// Used as the character ID when the local player controller is bound, and as both the entity
    /// ID and the master ID of the city guardian.
    /// </summary>
    public static ulong LocalPlayerID = 0ul;
    private static uint mLocalPlayerAvatarTempalte = 0u;
    /// <summary>
    /// Template ID of the city guardian. A value of 0 makes RefreshLocalPlayerGuardian remove any
    /// existing guardian instead of building one.
    /// </summary>
    public static int mLocalPlayerGuardianTemplateID = 0;
    /// <summary>
    /// Must be set for RefreshLocalPlayerGuardian to act. That method clears it on every exit
    /// except when the player controller is missing, where the flag is kept so a later call
    /// retries.
    /// </summary>
    public static bool NeedRefreshLocalPlayerGuardian = false;
    private static uint mLocalPlayerMountTempalte = 0u;
    /// <summary>
    /// Wing resource name for the local player; empty means no wing, and RefreshLocalPlayerAvatar
    /// then takes off any equipped wing.
    /// </summary>
    public static string LocalPlayerWingMainName = string.Empty;
    /// <summary>
    /// Snapshot of where the player stands. RefreshLocalPlayerAvatar refreshes it from the old
    /// controller before rebuilding, with y set to the last valid ground height, so the new
    /// controller spawns in the same place.
    /// </summary>
    public static Vector3 LocalPlayerPosition = Vector3.zero;
    public static string LocalPlayerName = string.Empty;
    public static float LocalPlayerScale = 1f;
    public static float LocalPlayerAngleY = 0f;
    public static sbyte LocalPlayerBadgetId = 0;
    public static bool SuspendRefreshLocalPlayerAvatar = true;
    public static GameObject PlayerCenterDummyObject = null;
    /// <summary>
    /// Frame stamp for the ManualPosition cache. int.MinValue cannot equal Time.frameCount, so the
    /// first read samples the controller.
    /// </summary>
    private static int mManualPositionMarkFrame = int.MinValue;
    private static Vector3 mLastManualPosition = Vector3.zero;
    /// <summary>
    /// Returned by ManualPosition when no character is under manual control, so callers can compare
    /// against it instead of receiving a real-looking position.
    /// </summary>
    public static Vector3 ErrorManualRootPosition = new Vector3(10000f, 10000f, 10000f);
    public static readonly Vector3 PreloadPos = new Vector3(10000f, 10000f, 10000f);

    /// <summary>
    /// One-entry lookup caches, with one ID and controller pair per lookup method. An ID of 0 marks
    /// a pair empty because every lookup returns early for 0, and misses are not cached.
    /// </summary>
    private static ulong _mLastCachedCharacterID_CameraFollower = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_CameraFollower = null;
    private static ulong _mLastCachedCharacterID_HeroTypeGroup = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_HeroTypeGroup = null;
    private static ulong _mLastCachedCharacterID_GuardianBattleEntityGroup = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_GuardianBattleEntityGroup = null;
    private static ulong _mLastCachedCharacterID_NeutralGroup = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_NeutralGroup = null;
    private static ulong _mLastCachedCharacterID_RemoteSlavePlayerGroup = 0ul;
    /// <summary>
    /// Typed as RemotePlayerController because GetRemoteSlavePlayerCharacter returns that type
    /// directly from its own dictionary.
    /// </summary>
    private static RemotePlayerController _mLastCachedCharacterController_RemoteSlavePlayerGroup = null;
    private static ulong _mLastCachedCharacterID_EnemyGroup = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_EnemyGroup = null;
    private static ulong _mLastCachedCharacterID_DamagedEnemyGroup = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_DamagedEnemyGroup = null;
    private static ulong _mLastCachedCharacterID_BattleAllGroup = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_BattleAllGroup = null;
    private static ulong _mLastCachedCharacterID_AllGroup = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_AllGroup = null;
    private static ulong _mLastCachedCharacterID_PlayerCamp = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_PlayerCamp = null;
    private static ulong _mLastCachedCharacterID_DamagedPlayerCamp = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_DamagedPlayerCamp = null;
    private static ulong _mLastCachedCharacterID_Boss = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_Boss = null;
    private static ulong _mLastCachedCharacterID_Summon = 0ul;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_Summon = null;

    /// <summary>
    /// Number of characters in the decimal form of ulong.MaxValue, 18446744073709551615, which is
    /// 20.
    /// </summary>
    public static readonly int CharacterIDStrLenght = ulong.MaxValue.ToString().Length;
    /// <summary>
    /// Backing value for DisplayRemoteSlavePlayer. Already-registered remote players are shown or
    /// hidden only through that setter.
    /// </summary>
    private static bool mDisplayRemoteSlavePlayerFlag = true;

    /// <summary>
    /// Remote slave players are tracked here by
    /// RegisterRemoteSlavePlayerInstanceToLocalRemoteSlavePlayerDict, separately from the
    /// registration that fills the groups below. The dictionary and the list must change together.
    /// </summary>
    private static Dictionary<ulong, RemotePlayerController> mAllLocalRemoteSlavePlayerCharacterDict = new Dictionary<ulong, RemotePlayerController>(new ULongCompare());
    private static List<RemotePlayerController> mAllLocalRemoteSlavePlayerCharacterList = new List<RemotePlayerController>();
    /// <summary>
    /// Each group is a dictionary for lookup by ID plus a list for indexed iteration over the same
    /// members. RegisterCharacterInstanceToLocalActivedDict adds to both and
    /// UnregisterCharacterInstanceFromLocalAcitvedDict removes from both, so they hold the same
    /// members. This all-characters group contains every member of the other registration groups.
    /// </summary>
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedLocalCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalCharacterList = new List<iCharacterControllerBaseInterface>();
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedLocalBattleCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalBattleCharacterList = new List<iCharacterControllerBaseInterface>();
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedLocalGuardianBattleEntityDict = new Dictionary<ulong, iCharacterControllerBaseInterface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalGuardianBattleEntityList = new List<iCharacterControllerBaseInterface>();
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedLocalHeroTypeEntityDict = new Dictionary<ulong, iCharacterControllerBaseInterface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalHeroTypeEntityList = new List<iCharacterControllerBaseInterface>();
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedLocalEnemyCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalEnemyCharacterList = new List<iCharacterControllerBaseInterface>();
    /// <summary>
    /// The dictionary values are typed as the damaged interface while the list keeps the base
    /// interface. Both receive only enemy-camp characters that implement
    /// iCharacterController_Damaged_Interface.
    /// </summary>
    private static Dictionary<ulong, iCharacterController_Damaged_Interface> mAllActivedLocalDamagedEnemyCharacterDict = new Dictionary<ulong, iCharacterController_Damaged_Interface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalDamagedEnemyCharacterList = new List<iCharacterControllerBaseInterface>();
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedLocalNeutralCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalNeutralCharacterList = new List<iCharacterControllerBaseInterface>();
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedLocalPlayerCampCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalPlayerCampCharacterList = new List<iCharacterControllerBaseInterface>();
    private static Dictionary<ulong, iCharacterController_Damaged_Interface> mAllActivedLocalDamagedLocalPlayerCampCharacterDict = new Dictionary<ulong, iCharacterController_Damaged_Interface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalDamagedLocalPlayerCampCharacterList = new List<iCharacterControllerBaseInterface>();
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedLocalEnemyBossDict = new Dictionary<ulong, iCharacterControllerBaseInterface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalEnemyBossList = new List<iCharacterControllerBaseInterface>();
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedLocalSummonEntityDict = new Dictionary<ulong, iCharacterControllerBaseInterface>(new ULongCompare());
    private static List<iCharacterControllerBaseInterface> mAllActivedLocalSummonEntityList = new List<iCharacterControllerBaseInterface>();
    /// <summary>
    /// Count of registered members per trigger group. When DelFromTriggerGroup brings a count to
    /// zero, the entry is removed and LevelMainLogicModule.TriggerGroupInvalidEvent fires for that
    /// group.
    /// </summary>
    private static Dictionary<int, int> mTriggerCharacterGroupDict = new Dictionary<int, int>(new IntCompare());
    /// <summary>
    /// The member controllers of each trigger group. A list is dropped once it empties, so
    /// GetTriggerGroup returns null for a finished group.
    /// </summary>
    private static Dictionary<int, List<iCharacterControllerBaseInterface>> mTriggerCharacterGroupBindCharacterInstanceDict = new Dictionary<int, List<iCharacterControllerBaseInterface>>(new IntCompare());
    /// <summary>
    /// The trigger group is the character ID divided by this factor using integer division; for
    /// example, ID 4321 is in group 43.
    /// </summary>
    public static readonly uint TriggerIDFilterFactor = 100u;
    /// <summary>
    /// Two-way map between a registered ID and its decimal string, filled at registration.
    /// String-based queries resolve only strings produced this way, so "012" does not find
    /// character 12.
    /// </summary>
    private static Dictionary<ulong, string> mActivedCharacterIDulongTostringLookbackDict = new Dictionary<ulong, string>(new ULongCompare());
    private static Dictionary<string, ulong> mActivedCharacterIDstringToulongLookbackDict = new Dictionary<string, ulong>();
    /// <summary>
    /// Used as a set of characters whose death handling is in progress; each key and its value are
    /// the same controller.
    /// </summary>
    private static Dictionary<iCharacterControllerBaseInterface, iCharacterControllerBaseInterface> mDeadActionCharacterDict = new Dictionary<iCharacterControllerBaseInterface, iCharacterControllerBaseInterface>();
    /// <summary>
    /// Lazily built string forms of the two error IDs, created on first use by their properties.
    /// </summary>
    private static string mErrorUniqueCharacterIDStr = null;
    private static string mErrorCharacterTemplateIDStr = null;
    /// <summary>
    /// Fallback timer delay for death handling when the caller supplies no positive delay.
    /// </summary>
    private static readonly uint mCharacterDeadDelayTime = 1u;
    /// <summary>
    /// Next-ID counter for summoned monsters. UniqueSummonMonsterID increments it before returning
    /// and restarts from the initial value after reaching GlobalSummonMonsterIDPoolMAXValue.
    /// </summary>
    private static ulong mGlobalSummonMonsterIDPool = 4294977295ul;
    public static readonly ulong GlobalSummonMonsterIDPoolMAXValue = 4295077295ul;
    /// <summary>
    /// Level-buff IDs start 10000 above the summon maximum and run 100000 further, so the
    /// level-buff range and the summon range never overlap.
    /// </summary>
    private static ulong mGlobalLevelBuffMonsterIDPool = GlobalSummonMonsterIDPoolMAXValue + 10000ul;
    public static readonly ulong GlobalLevelBuffMonsterIDPoolMAXValue = GlobalSummonMonsterIDPoolMAXValue + 10000ul + 100000ul;
    /// <summary>
    /// Replaced by a fixed value in InitFsmGlobal, so this initializer only matters before Init
    /// runs.
    /// </summary>
    public static float LocalMasterForceReportLocalPositionToServerDeltaTimeLenght = 0.1f;
    /// <summary>
    /// Replaced in InitFsmGlobal by the configured value divided by 100.
    /// </summary>
    public static float RemoteSlaveForceSyncRemotePositionMaxDistanceInSkillEventSkillAtkDisFactor = 0.35f;
    private static float RoleMaxMoveSpeedFactor = 5f;
    /// <summary>
    /// Scratch set of skill IDs already visited by GetLinkSkills, used to stop on cycles. Init sets
    /// it to null after building configurations, and ReInit recreates it before rebuilding.
    /// </summary>
    private static Dictionary<int, SkillControllerContext> _linkSkillFilters = new Dictionary<int, SkillControllerContext>();
    /// <summary>
    /// The local player's main-city controller. RefreshLocalPlayerAvatar destroys and recreates it
    /// when the avatar or mount changes, and Player exposes it.
    /// </summary>
    private static cPlayerController mPlayerController = null;
    /// <summary>
    /// Pooled guardian object owned by RefreshLocalPlayerGuardian. It is unbound from its position
    /// unit and disabled before it goes back to the pool.
    /// </summary>
    private static GuardianCityModeController mPlayerGuardianController = null;
    /// <summary>
    /// Character under manual control. Assign it through Manual so that the old and new
    /// controllers' Manual flags stay in step.
    /// </summary>
    private static iCharacterControllerBaseInterface mManualController = null;
    /// <summary>
    /// Created on first access of Instance.
    /// </summary>
    private static cCharacterManager _mInstance = null;
    /// <summary>
    /// Maps template ID to configuration, filled by InitCharacterDict from the hero table and then
    /// the monster table. IDs must be unique across both tables because
    /// AddCharacterConfigDataToDict uses Dictionary.Add, which throws on a repeated key.
    /// </summary>
    private static Dictionary<uint, CharacterConfigDefine> mCharacterConfigDict = new Dictionary<uint, CharacterConfigDefine>(new UIntCompare());
    /// <summary>
    /// MonsterAction rows by ID. InitCharacterDict looks actions up here for monster skill
    /// sections, so this table must be filled first.
    /// </summary>
    private static Dictionary<int, MonsterAction> mMonsterActionDict = new Dictionary<int, MonsterAction>(new IntCompare());
    /// <summary>
    /// Maps the transform of a character's main-controller object back to its controller, with a
    /// one-entry cache in the next two fields.
    /// </summary>
    private static Dictionary<Transform, iCharacterControllerBaseInterface> mLookBackCharacterAndControllerDict = new Dictionary<Transform, iCharacterControllerBaseInterface>();
    /// <summary>
    /// Cache key. DelFromLookBackDict resets it together with the cached controller when that
    /// character leaves.
    /// </summary>
    private static Transform mLastCachedObject = null;
    private static iCharacterControllerBaseInterface mLastCachedController_mLookBackCharacterAndControllerDict = null;
    public static readonly string AnimationConfigDataPrefab = "AnimationConfig";
    /// <summary>
    /// For each character name, the length of each named animation, loaded from the AnimationConfig
    /// prefab by InitAnimationLenghtDict.
    /// </summary>
    public static Dictionary<string, Dictionary<string, float>> CharacterAnimationLenghtDict = new Dictionary<string, Dictionary<string, float>>();
    /// <summary>
    /// Built from CharacterAnimationLenghtDict by InitActionSequenceUnitDict, with one
    /// ActionSequenceUnit per character and action.
    /// </summary>
    public static Dictionary<string, Dictionary<string, ActionSequenceUnit>> CharacterActionSequenceUnitDict = new Dictionary<string, Dictionary<string, ActionSequenceUnit>>();
    /// <summary>
    /// Returned by GetAnimationLenght when the character or action is unknown or empty.
    /// </summary>
    public static readonly float DefaultCharacterAnimationLenght = 0.016666668f;
    /// <summary>
    /// Returned by GetAnimationLenghtWithError for missing data, so callers can tell a miss from
    /// any real length.
    /// </summary>
    public static readonly float ErrorCharacterAnimationLenght = float.MinValue;

    /// <summary>
    /// Clears HeroReturnBackIsReady on every battle-group member. That group covers the
    /// damage-taking characters of both the enemy and hero camps.
    /// </summary>
    public static void ResetAllHeroReturnBackReadyState() {
        if (BattleAll != null && BattleAll.Count > 0) {
            for (int i = 0; i < BattleAll.Count; i++) {
                iCharacterControllerBaseInterface entity = BattleAll[i];
                entity.HeroReturnBackIsReady = false;
            }
        }
    }

    /// <summary>
    /// False outside main-city mode or before the player controller exists; otherwise reports
    /// whether the player is riding.
    /// </summary>
    public static bool LocalPlayerEquipRiderMode {
        get {
            if (!cGameChiefDispatcher.IsMainCityMode) {
                return false;
            }
            if (Player == null) {
                return false;
            }
            return Player.EquipRider;
        }
    }

    /// <summary>
    /// These properties hand out the live internal lists, not copies. Callers see later
    /// registrations and removals, and changing a list from outside would put it out of step with
    /// its dictionary.
    /// </summary>
    public static List<iCharacterControllerBaseInterface> All {
        get {
            return mAllActivedLocalCharacterList;
        }
    }

    public static List<iCharacterControllerBaseInterface> BattleAll {
        get {
            return mAllActivedLocalBattleCharacterList;
        }
    }

    public static List<iCharacterControllerBaseInterface> AllHeroTypeEntity {
        get {
            return mAllActivedLocalHeroTypeEntityList;
        }
    }

    public static List<iCharacterControllerBaseInterface> LocalDamagedEnemyList {
        get {
            return mAllActivedLocalDamagedEnemyCharacterList;
        }
    }

    public static List<iCharacterControllerBaseInterface> LocalEnemyCharactersList {
        get {
            return mAllActivedLocalEnemyCharacterList;
        }
    }

    public static List<iCharacterControllerBaseInterface> LocalEnemyBossList {
        get {
            return mAllActivedLocalEnemyBossList;
        }
    }

    public static List<iCharacterControllerBaseInterface> LocalHeroCampCharactersList {
        get {
            return mAllActivedLocalPlayerCampCharacterList;
        }
    }

    public static List<iCharacterControllerBaseInterface> LocalDamagedHeroCampCharactersList {
        get {
            return mAllActivedLocalDamagedLocalPlayerCampCharacterList;
        }
    }

    /// <summary>
    /// Clears the selection only when the released ID is the selected one, so releasing another
    /// character leaves the user's choice alone.
    /// </summary>
    public static void TryReleaseUserSelectTarget(ulong _id) {
        if (mUserSelectedTarget == _id) {
            mUserSelectedTarget = 0ul;
        }
    }

    public static ulong ManualSelectedTarget {
        get {
            return mUserSelectedTarget;
        }
        set {
            mUserSelectedTarget = value;
        }
    }

    /// <summary>
    /// Calls ResetToSpecialPosition with the group and look-target IDs on every hero-camp member
    /// that is still an available target. Unavailable members are left where they are.
    /// </summary>
    public static void ResetAllHeroToStandedPosoition(int _groupID, ulong _lookTargetID) {
        List<iCharacterControllerBaseInterface> heroes = LocalHeroCampCharactersList;
        if (heroes.Count > 0) {
            for (int i = 0; i < heroes.Count; i++) {
                if (heroes[i].AvailableTarget) {
                    heroes[i].ResetToSpecialPosition(_groupID, _lookTargetID);
                }
            }
        }
    }

    /// <summary>
    /// Returns every clone to the pool after destroying the wings that CloneBattleEntity attached,
    /// so a pooled object does not carry a wing into its next use.
    /// </summary>
    public static void DiscardCloneBattleEntitys() {
        if (CloneBattleEntitysList.Count > 0) {
            foreach (GameObject entity in CloneBattleEntitysList) {
                // Wings were parented to WingLink when the prefab has one and to the root
                // otherwise, so the search starts at the same place.
                Transform wingParent = null;
                CharacterConfigDataDesc desc = entity.GetComponent<CharacterConfigDataDesc>();
                if (desc != null) {
                    if (desc.WingLink != null) {
                        wingParent = desc.WingLink;
                    } else {
                        wingParent = entity.transform;
                    }
                } else {
                    wingParent = entity.transform;
                }
                // Matches are collected first and destroyed afterwards, because detaching a child
                // shifts the indices and the childCount that the loop is reading.
                if (wingParent != null && wingParent.childCount > 0) {
                    List<GameObject> wings = new List<GameObject>();
                    for (int i = 0; i < wingParent.childCount; i++) {
                        Transform child = wingParent.GetChild(i);
                        if (string.IsNullOrEmpty(child.gameObject.name)) {
                            continue;
                        }
                        if (child.gameObject.name == CloneBattleEntityWingName) {
                            wings.Add(child.gameObject);
                        }
                    }
                    if (wings.Count > 0) {
                        foreach (GameObject wing in wings) {
                            // Detached before Destroy because Unity destroys objects later in the
                            // frame. Without this, the wing would still be under the clone when
                            // the clone is pooled.
                            wing.transform.parent = null;
                            Object.Destroy(wing);
                        }
                        wings.Clear();
                    }
                }
                // The pool hand-back happens even for clones that had no wing.
                GameObjectPoolManager.Instance.Discard(entity);
            }
            // Cleared after the foreach, since a List may not be changed while it is being
            // enumerated.
            CloneBattleEntitysList.Clear();
        }
    }

    /// <summary>
    /// Freezes a battle entity into a display pose. It drops the entity out of live play, turns off
    /// its AI, skills and indicator, restores its configured scale, places it on the ground at the
    /// given point and plays the named action. A missing Root returns after the controller-level
    /// steps.
    /// </summary>
    public static void BattleEntityPlayVictoryAction(iCharacterControllerBaseInterface _BattleEntity, Vector3 _Position, float _VictoryEulerY, string _ActionName) {
        if (_BattleEntity == null) {
            return;
        }
        if (_BattleEntity.IsActived) {
            _BattleEntity.Deactived();
        }
        if (_BattleEntity.IsHidenState) {
            _BattleEntity.Show();
        }
        // Control, AI and skills are stopped before repositioning, so nothing drives the entity
        // after it has been placed.
        _BattleEntity.MainControllerState = false;
        _BattleEntity.PauseAI();
        _BattleEntity.UnbindLocalAI();
        _BattleEntity.UnbindSkills();
        _BattleEntity.HideIndicator();
        GameObject root = _BattleEntity.Root;
        if (root == null) {
            return;
        }
        root.transform.localScale = new Vector3(_BattleEntity.BattleEntityConfig.CharacterScale, _BattleEntity.BattleEntityConfig.CharacterScale, _BattleEntity.BattleEntityConfig.CharacterScale);
        RootRigidbodyController rigidbodyController = root.GetComponent<RootRigidbodyController>();
        // The physics and forward-move components are turned off so they cannot shift the root
        // after it is placed below.
        if (rigidbodyController != null && rigidbodyController.enabled) {
            rigidbodyController.enabled = false;
        }
        CharacterForwardMoveController moveController = root.GetComponent<CharacterForwardMoveController>();
        if (moveController != null && moveController.enabled) {
            moveController.enabled = false;
        }
        // Y is taken from the navigation ground height at (x, z). If the lookup returns
        // ERRORGROUNDHEIGHT, the caller's y is kept.
        float groundHeight = NavigationCommon.GetGroundHeight(_Position.x, _Position.z);
        if (groundHeight != NavigationCommon.ERRORGROUNDHEIGHT) {
            _Position.y = groundHeight;
        }
        root.transform.position = _Position;
        if (!root.activeSelf) {
            root.SetActive(true);
        }
        // The rotation is reset before Rotate, so _VictoryEulerY is an absolute yaw rather than an
        // addition to the old one. For example, 90 turns the root from facing +Z to facing +X.
        root.transform.localRotation = Quaternion.identity;
        root.transform.Rotate(Vector3.up, _VictoryEulerY, Space.Self);
        _BattleEntity.PlayAction(_ActionName);
    }

    /// <summary>
    /// Plays the named state on an Animator found on the given object itself; children are not
    /// searched. A null object, an empty name or a missing Animator does nothing.
    /// </summary>
    public static void CloneBattleActionPlayAction(GameObject _entity, string _actionName) {
        if (_entity == null) {
            return;
        }
        if (string.IsNullOrEmpty(_actionName)) {
            return;
        }
        Animator animator = _entity.GetComponent<Animator>();
        if (animator == null) {
            return;
        }
        animator.Play(_actionName);
    }

    /// <summary>
    /// Takes a pooled copy of the source entity's prefab, stops its physics and forward movement,
    /// gives it the source's configured scale and optionally attaches the source's wing. It then
    /// records the clone in CloneBattleEntitysList for later discard. Nothing is recorded when the
    /// prefab name is empty or the pool returns null.
    /// </summary>
    public static void CloneBattleEntity(iCharacterControllerBaseInterface _sourceEntity) {
        if (_sourceEntity == null) {
            return;
        }
        string prefabName = _sourceEntity.BindPrefabName;
        bool equipWing = _sourceEntity.EquipWing;
        string wingName = _sourceEntity.JewelryWingName;
        float wingSize = _sourceEntity.JewelryWingSize;
        if (string.IsNullOrEmpty(prefabName)) {
            return;
        }
        // Taken from GameObjectPoolManager rather than instantiated, so it goes back through
        // DiscardCloneBattleEntitys.
        GameObject clone = GameObjectPoolManager.Instance.GetObject(prefabName, ResType.T_NPC);
        if (clone == null) {
            return;
        }
        if (!clone.activeSelf) {
            clone.SetActive(true);
        }
        RootRigidbodyController rigidbodyController = clone.GetComponent<RootRigidbodyController>();
        if (rigidbodyController != null && rigidbodyController.enabled) {
            rigidbodyController.enabled = false;
        }
        CharacterForwardMoveController moveController = clone.GetComponent<CharacterForwardMoveController>();
        if (moveController != null && moveController.enabled) {
            moveController.enabled = false;
        }
        // If a wing is attached without a WingLink, the branches below reset this root scale to
        // unit scale.
        clone.transform.localScale = new Vector3(_sourceEntity.BattleEntityConfig.CharacterScale, _sourceEntity.BattleEntityConfig.CharacterScale, _sourceEntity.BattleEntityConfig.CharacterScale);
        // If the wing resource is missing, the clone is added to the list without a wing.
        if (equipWing && !string.IsNullOrEmpty(wingName)) {
            string wingResName = wingName;
            if (string.IsNullOrEmpty(wingResName)) {
                return;
            }
            if (!LocalValidResourceDescSerialization.VerifyLocalRes(wingResName, ResType.T_JewelryItem)) {
                CloneBattleEntitysList.Add(clone);
                return;
            }
            // A null load skips the wing, but the clone is still recorded below.
            GameObject wing = ResourceMoudle.LoadGameObject(wingResName, ResType.T_JewelryItem);
            if (wing != null) {
                // This name is what DiscardCloneBattleEntitys searches for.
                wing.name = CloneBattleEntityWingName;
                // The attach point is WingLink when present, with its own scale reset to one;
                // otherwise it is the clone root.
                CharacterConfigDataDesc desc = clone.GetComponent<CharacterConfigDataDesc>();
                if (desc != null) {
                    if (desc.WingLink != null) {
                        desc.WingLink.localScale = Vector3.one;
                        wing.transform.parent = desc.WingLink;
                    } else {
                        clone.transform.localScale = Vector3.one;
                        wing.transform.parent = clone.transform;
                    }
                } else {
                    clone.transform.localScale = Vector3.one;
                    wing.transform.parent = clone.transform;
                }
                // Zeroing the local transform puts the wing exactly on the attach point at unit
                // scale.
                wing.transform.localPosition = Vector3.zero;
                wing.transform.localRotation = Quaternion.identity;
                wing.transform.localScale = Vector3.one;
                if (!wing.activeSelf) {
                    wing.SetActive(true);
                }
                // The particle scale component lives on the attach point. An existing one is
                // reused, so a pooled object that already has one does not get a second, and
                // wingSize is applied to it.
                ParticleScaleComp scaleComp = wing.transform.parent.gameObject.GetComponent<ParticleScaleComp>();
                if (scaleComp == null) {
                    scaleComp = wing.transform.parent.gameObject.AddComponent<ParticleScaleComp>();
                }
                scaleComp.SetScaleParam(wingSize);
            }
        }
        // Reached whether or not a wing was attached.
        CloneBattleEntitysList.Add(clone);
    }

    /// <summary>
    /// Makes a separate Instantiate copy of the player root rather than a pooled one, so the caller
    /// owns and must destroy it. The copy is not tracked in CloneBattleEntitysList. Returns null
    /// when there is no player or root.
    /// </summary>
    public GameObject ClonePlayer() {
        if (Player == null) {
            return null;
        }
        if (Player.Root == null) {
            return null;
        }
        GameObject clone = Object.Instantiate<GameObject>(Player.Root);
        // Passing true includes inactive children, so every object with the main-controller name
        // is switched off even if it is currently inactive.
        Transform[] children = clone.GetComponentsInChildren<Transform>(true);
        foreach (Transform child in children) {
            if (child.gameObject.name == iCharacterControllerBaseInterface.MianControllerObjectName) {
                child.gameObject.SetActive(false);
            }
        }
        // The copy is detached and placed at the world origin with identity rotation.
        clone.transform.parent = null;
        clone.transform.position = Vector3.zero;
        clone.transform.localRotation = Quaternion.identity;
        return clone;
    }

    /// <summary>
    /// Clears the player's identity, templates, wing, pose and name, and marks the avatar for a
    /// rebuild. The guardian template, badge and suspend flag are left as they are.
    /// </summary>
    private static void ResetLocalPlayerInfo() {
        NeedRefreshLocalPlayerAvatar = true;
        LocalPlayerID = 0ul;
        mLocalPlayerAvatarTempalte = 0u;
        mLocalPlayerMountTempalte = 0u;
        LocalPlayerWingMainName = string.Empty;
        LocalPlayerPosition = Vector3.zero;
        LocalPlayerName = string.Empty;
        LocalPlayerScale = 1f;
        LocalPlayerAngleY = 0f;
    }

    /// <summary>
    /// Non-zero values are stored only if a configuration exists for them; otherwise 0 is stored
    /// and an error is logged. For example, setting 5001 with no 5001 configuration stores 0, which
    /// RefreshLocalPlayerAvatar then rejects.
    /// </summary>
    public static uint LocalPlayerAvatarTempalte {
        get {
            return mLocalPlayerAvatarTempalte;
        }
        set {
            // 0 is accepted as is, so the value can be cleared without an error.
            if (value > 0u) {
                mLocalPlayerAvatarTempalte = Instance.ValidTemplate(value) ? value : 0u;
                if (!Instance.ValidTemplate(value)) {
                    HayUtil.Debug.LogError("[严重错误][设置的LocalPlayer Avatar模板号无效][Avatar: " + value.ToString() + " ]");
                }
            } else {
                mLocalPlayerAvatarTempalte = 0u;
            }
        }
    }

    /// <summary>
    /// Same rule as the avatar setter; 0 means the player is not mounted.
    /// </summary>
    public static uint LocalPlayerMountTempalte {
        get {
            return mLocalPlayerMountTempalte;
        }
        set {
            if (value > 0u) {
                mLocalPlayerMountTempalte = Instance.ValidTemplate(value) ? value : 0u;
                if (!Instance.ValidTemplate(value)) {
                    HayUtil.Debug.LogError("[严重错误][设置的Local Mount模板号无效][Avatar: " + value.ToString() + " ]");
                }
            } else {
                mLocalPlayerMountTempalte = 0u;
            }
        }
    }

    /// <summary>
    /// Brings the city guardian in line with mLocalPlayerGuardianTemplateID when
    /// NeedRefreshLocalPlayerGuardian is set. Template 0 removes the guardian; otherwise the look
    /// data, bound monster, prefab name and local resource are validated in turn, and a guardian of
    /// the same template is reused or replaced by a new pooled one. The player controller's
    /// OwnGuardianEntityID is kept matching the result.
    /// </summary>
    public void RefreshLocalPlayerGuardian() {
        if (!NeedRefreshLocalPlayerGuardian) {
            return;
        }
        // Template 0 unbinds, disables and pools any guardian, then clears the player's guardian
        // ID.
        if (mLocalPlayerGuardianTemplateID == 0) {
            if (mPlayerGuardianController != null) {
                mPlayerGuardianController.UnbindGuardianPositionUnit();
                mPlayerGuardianController.enabled = false;
                GameObjectPoolManager.Instance.Discard(mPlayerGuardianController.gameObject);
                mPlayerGuardianController = null;
            }
            if (mPlayerController != null) {
                mPlayerController.OwnGuardianEntityID = 0ul;
            }
            NeedRefreshLocalPlayerGuardian = false;
            return;
        }
        // With no player controller yet, returns with the flag still set so a later call retries.
        if (mPlayerController == null) {
            return;
        }
        // Each failure below ends the same way: the player gets no guardian ID and the flag is
        // cleared, so nothing retries until the flag is set again.
        if (!ViSealedXMLHashDB<TrumpLookData, TrumpLookDataCollect>.Verify(mLocalPlayerGuardianTemplateID)) {
            HayUtil.Debug.LogError("[TrumpLookData ID 无效][ID: " + mLocalPlayerGuardianTemplateID.ToString() + " ]");
            if (mPlayerController != null) {
                mPlayerController.OwnGuardianEntityID = 0ul;
            }
            NeedRefreshLocalPlayerGuardian = false;
            return;
        }
        TrumpLookData lookData = ViSealedXMLHashDB<TrumpLookData, TrumpLookDataCollect>.GetData(mLocalPlayerGuardianTemplateID);
        // The look data's MonsterID must also be a loaded character template.
        if (!Instance.ValidTemplate((uint)lookData.MonsterID)) {
            HayUtil.Debug.LogError("[TrumpLookData 绑定 MonsterID 无效][ID: " + mLocalPlayerGuardianTemplateID.ToString() + " ][MonsterID: " + lookData.MonsterID.ToString() + " ]");
            if (mPlayerController != null) {
                mPlayerController.OwnGuardianEntityID = 0ul;
            }
            NeedRefreshLocalPlayerGuardian = false;
            return;
        }
        string prefabName = lookData.BindMonster.Data.PrefabName;
        if (string.IsNullOrEmpty(prefabName)) {
            HayUtil.Debug.LogError("[TrumpLookData 绑定 Monster Prefab 无效][ID: " + mLocalPlayerGuardianTemplateID.ToString() + " ][MonsterID: " + lookData.MonsterID.ToString() + " ]");
            if (mPlayerController != null) {
                mPlayerController.OwnGuardianEntityID = 0ul;
            }
            NeedRefreshLocalPlayerGuardian = false;
            return;
        }
        // The name is adjusted for the guardian resource type before the local resource check and
        // the pool request, which both use it.
        string resName = HitedColorEffectManager.EntityModelAdaptiveMainName(prefabName, ResType.T_HeroCityGuardian);
        if (!LocalValidResourceDescSerialization.VerifyLocalRes(resName, ResType.T_HeroCityGuardian)) {
            HayUtil.Debug.LogError("[TrumpLookData 绑定 Monster Prefab 资源无效][ID: " + mLocalPlayerGuardianTemplateID.ToString() + " ][MonsterID: " + lookData.MonsterID.ToString() + " ][PrefabName: " + resName + " ]");
            if (mPlayerController != null) {
                mPlayerController.OwnGuardianEntityID = 0ul;
            }
            NeedRefreshLocalPlayerGuardian = false;
            return;
        }
        // If the same template is already present, the player is only re-linked to it. A guardian
        // of a different template is unbound, disabled and pooled before the new one is fetched.
        if (mPlayerGuardianController != null) {
            if (mPlayerGuardianController.GuardianTemplate == mLocalPlayerGuardianTemplateID) {
                if (mPlayerController != null) {
                    mPlayerController.OwnGuardianEntityID = mPlayerGuardianController.GuardianEntityID;
                }
                NeedRefreshLocalPlayerGuardian = false;
                return;
            }
            mPlayerGuardianController.UnbindGuardianPositionUnit();
            mPlayerGuardianController.enabled = false;
            GameObjectPoolManager.Instance.Discard(mPlayerGuardianController.gameObject);
            mPlayerGuardianController = null;
            if (mPlayerController != null) {
                mPlayerController.OwnGuardianEntityID = 0ul;
            }
        }
        // A null pool result logs an error and gives up, leaving no guardian.
        GameObject guardianObject = GameObjectPoolManager.Instance.GetObject(resName, ResType.T_HeroCityGuardian);
        if (guardianObject == null) {
            HayUtil.Debug.LogError("[加载TrumpLookData 绑定 Monster Prefab 资源错误][ID: " + mLocalPlayerGuardianTemplateID.ToString() + " ][MonsterID: " + lookData.MonsterID.ToString() + " ][PrefabName: " + resName + " ]");
            if (mPlayerController != null) {
                mPlayerController.OwnGuardianEntityID = 0ul;
            }
            NeedRefreshLocalPlayerGuardian = false;
            return;
        }
        // The config scale is in hundredths with a floor of 0.1; for example, 150 gives 1.5 and 5
        // gives 0.1.
        float scale = Mathf.Clamp(lookData.BindMonster.Data.Scale / 100f, 0.1f, float.MaxValue);
        Vector3 scaleVector = new Vector3(scale, scale, scale);
        // The pooled object may not have the controller yet, so it is added on demand.
        mPlayerGuardianController = guardianObject.GetComponent<GuardianCityModeController>();
        if (mPlayerGuardianController == null) {
            mPlayerGuardianController = guardianObject.AddComponent<GuardianCityModeController>();
        }
        // Both IDs are the local player's ID, so after success OwnGuardianEntityID equals
        // LocalPlayerID.
        mPlayerGuardianController.GuardianEntityID = LocalPlayerID;
        mPlayerGuardianController.GuardianMasterID = LocalPlayerID;
        // Placed at the player's guardian position, or at the origin if there is no player
        // controller.
        Vector3 guardianPosition = mPlayerController == null ? Vector3.zero : mPlayerController.GuardianPosition;
        mPlayerGuardianController.transform.position = guardianPosition;
        mPlayerGuardianController.transform.localScale = scaleVector;
        // Paired with UnbindGuardianPositionUnit in the removal paths above.
        mPlayerGuardianController.BindGuardianPositionUnit();
        mPlayerGuardianController.enabled = true;
        if (!mPlayerGuardianController.gameObject.activeSelf) {
            mPlayerGuardianController.gameObject.SetActive(true);
        }
        if (mPlayerController != null) {
            mPlayerController.OwnGuardianEntityID = mPlayerGuardianController.GuardianEntityID;
        }
        NeedRefreshLocalPlayerGuardian = false;
    }

    /// <summary>
    /// Makes the main-city player controller match LocalPlayerAvatarTempalte,
    /// LocalPlayerMountTempalte and LocalPlayerWingMainName, after validating templates, prefab
    /// names and resources. If the existing controller already shows the same avatar and mount,
    /// only the wing and mount effects are synced; otherwise the controller is destroyed and
    /// rebuilt at the saved position. Failures keep NeedRefreshLocalPlayerAvatar true for a retry,
    /// and _forceRefresh runs the check even when the flag is clear.
    /// </summary>
    public void RefreshLocalPlayerAvatar(bool _forceRefresh = false) {
        if (!_forceRefresh && !NeedRefreshLocalPlayerAvatar) {
            return;
        }
        // ValidTemplate is false for 0, so nothing happens until a valid avatar template has been
        // set.
        if (!Instance.ValidTemplate(LocalPlayerAvatarTempalte)) {
            HayUtil.Debug.LogError("[严重错误][LocalPlayer Avatar模板号无效][Avatar: " + LocalPlayerAvatarTempalte.ToString() + " ]");
            NeedRefreshLocalPlayerAvatar = true;
            return;
        }
        // The mount is optional, but a non-zero mount must exist and have a usable prefab name and
        // local resource.
        if (mLocalPlayerMountTempalte > 0u && !Instance.ValidTemplate(mLocalPlayerMountTempalte)) {
            HayUtil.Debug.LogError("[严重错误][LocalMount Avatar模板号无效][Avatar: " + mLocalPlayerMountTempalte.ToString() + " ]");
            NeedRefreshLocalPlayerAvatar = true;
            return;
        }
        if (mLocalPlayerMountTempalte > 0u) {
            CharacterConfigDefine mountConfig = mCharacterConfigDict[LocalPlayerMountTempalte];
            if (string.IsNullOrEmpty(mountConfig.mCharacterPrefabName)) {
                HayUtil.Debug.LogError("[严重错误][LocalMount Avatar Prefab资源名称无效][Avatar: " + mLocalPlayerMountTempalte.ToString() + " ]");
                NeedRefreshLocalPlayerAvatar = true;
                return;
            }
            string mountResName = HitedColorEffectManager.EntityModelAdaptiveMainName(mountConfig.mCharacterPrefabName, ResType.T_CityEntity);
            if (!LocalValidResourceDescSerialization.VerifyLocalRes(mountResName, ResType.T_CityEntity)) {
                HayUtil.Debug.LogError("[严重错误][LocalMount Avatar Prefab资源无效][Avatar: " + mLocalPlayerMountTempalte.ToString() + " ][Prefab: " + mountResName + " ]");
                NeedRefreshLocalPlayerAvatar = true;
                return;
            }
        }
        if (LocalPlayerAvatarTempalte > 0u) {
            CharacterConfigDefine avatarConfig = mCharacterConfigDict[LocalPlayerAvatarTempalte];
            if (string.IsNullOrEmpty(avatarConfig.mCharacterPrefabName)) {
                HayUtil.Debug.LogError("[严重错误][LocalPlayer Avatar Prefab资源名称无效][Avatar: " + LocalPlayerAvatarTempalte.ToString() + " ]");
                NeedRefreshLocalPlayerAvatar = true;
                return;
            }
            string avatarResName = HitedColorEffectManager.EntityModelAdaptiveMainName(avatarConfig.mCharacterPrefabName, ResType.T_CityEntity);
            if (!LocalValidResourceDescSerialization.VerifyLocalRes(avatarResName, ResType.T_CityEntity)) {
                HayUtil.Debug.LogError("[严重错误][LocalPlayer Avatar Prefab资源无效][Avatar: " + LocalPlayerAvatarTempalte.ToString() + " ][Prefab: " + avatarResName + " ]");
                NeedRefreshLocalPlayerAvatar = true;
                return;
            }
        }
        // The pose is saved from the old controller first, with y taken from its last valid ground
        // height, so the rebuilt controller appears where the old one stood.
        if (mPlayerController != null) {
            LocalPlayerPosition = mPlayerController.RootPosition;
            LocalPlayerPosition.y = mPlayerController.LastStandValidGroundHeight;
            LocalPlayerAngleY = mPlayerController.eulerAngleY;
        }
        // For an inactive or hidden player, returns without clearing the flag, so the refresh
        // happens once the player is active and visible again.
        if (mPlayerController != null) {
            if (!mPlayerController.IsActived) {
                return;
            }
            if (mPlayerController.IsHidenState) {
                return;
            }
            // Mounted fast path: the controller's own template is the mount and its rider is the
            // avatar, so only the wing and mount effects need updating.
            if (LocalPlayerMountTempalte != 0u) {
                if (mPlayerController.TemplateID == LocalPlayerMountTempalte && mPlayerController.EquipRiderID == LocalPlayerAvatarTempalte) {
                    // Wing sync: an empty name removes any equipped wing, a different wing is
                    // swapped, and the same wing is left alone.
                    if (string.IsNullOrEmpty(LocalPlayerWingMainName)) {
                        if (mPlayerController.EquipWing) {
                            mPlayerController.TakeOffJewelryWing();
                        }
                    } else if (!mPlayerController.VerifyWing(LocalPlayerWingMainName)) {
                        mPlayerController.TakeOffJewelryWing();
                        mPlayerController.AttachJewelryWing(LocalPlayerWingMainName);
                    }
                    // The mount's effects show only when the beast record for the player's
                    // BeastMount has reached that beast's UnlockEffect star level. For example,
                    // star 2 against an unlock of 3 hides them, and a missing beast record also
                    // hides them.
                    DominateBeastBaseData beastBase = ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.GetData((uint)LocalPlayerControler.Instance.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value);
                    ReceiveDataDominateBeastProperty beastData = UIDataMgr.Ins.BeastBusinessData.GetBeastData(beastBase.ID);
                    if (beastData != null && beastData.StarLevel.Value >= beastBase.UnlockEffect) {
                        mPlayerController.ShowAllLQEffects();
                    } else {
                        mPlayerController.HideAllLQEffects();
                    }
                    NeedRefreshLocalPlayerAvatar = false;
                    return;
                }
            } else if (mPlayerController.TemplateID == LocalPlayerAvatarTempalte) {
                if (string.IsNullOrEmpty(LocalPlayerWingMainName)) {
                    if (mPlayerController.EquipWing) {
                        mPlayerController.TakeOffJewelryWing();
                    }
                } else if (!mPlayerController.VerifyWing(LocalPlayerWingMainName)) {
                    mPlayerController.TakeOffJewelryWing();
                    mPlayerController.AttachJewelryWing(LocalPlayerWingMainName);
                }
                NeedRefreshLocalPlayerAvatar = false;
                return;
            }
        }
        // Rebuild path: remembers manual control and the guardian link, then tears the old
        // controller down.
        bool wasManual = false;
        ulong guardianEntityID = 0ul;
        if (mPlayerController != null) {
            wasManual = mPlayerController.Manual;
            guardianEntityID = mPlayerController.OwnGuardianEntityID;
            // Manual is released before the controller is destroyed, so mManualController does not
            // keep pointing at it.
            if (mPlayerController.Manual) {
                mPlayerController.Manual = false;
                Manual = null;
            }
            // The wing and rider are removed while the controller is still bound, before
            // UnbindCharacter and Destory.
            if (mPlayerController.EquipWing) {
                mPlayerController.TakeOffJewelryWing();
            }
            if (mPlayerController.EquipRider) {
                mPlayerController.Unrider();
            }
            mPlayerController.LocalPlayer = false;
            mPlayerController.UnbindCharacter();
            mPlayerController.Destory();
            mPlayerController = null;
        }
        // Mounted case: the controller is built from the mount's configuration and scale, and the
        // avatar template then rides it.
        if (LocalPlayerMountTempalte != 0u) {
            CharacterConfigDefine mountConfig = mCharacterConfigDict[LocalPlayerMountTempalte];
            LocalPlayerScale = mountConfig.CharacterScale;
            mPlayerController = new cPlayerController();
            string mountResName = HitedColorEffectManager.EntityModelAdaptiveMainName(mountConfig.mCharacterPrefabName, ResType.T_CityEntity);
            mPlayerController.InitObject(mountResName, null);
            // Bound in the local player camp under local-master control, with commands synced to
            // the server.
            mPlayerController.BindToCharacter(mountConfig, LocalPlayerID, LocalPlayerPosition, LocalPlayerScale, LocalPlayerAngleY, 0, LocalEntityCamp.Camp_LocalPlayer, true, LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER, false);
            mPlayerController.LocalPlayer = true;
            mPlayerController.MainCityMode = true;
            // Manual control moves to the new controller only if the old one had it.
            if (wasManual) {
                Manual = mPlayerController;
            }
            // Rider receives the avatar template as an int.
            mPlayerController.Rider((int)LocalPlayerAvatarTempalte);
            DominateBeastBaseData beastBase = ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.GetData((uint)LocalPlayerControler.Instance.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value);
            ReceiveDataDominateBeastProperty beastData = UIDataMgr.Ins.BeastBusinessData.GetBeastData(beastBase.ID);
            if (beastData != null && beastData.StarLevel.Value >= beastBase.UnlockEffect) {
                mPlayerController.ShowAllLQEffects();
            } else {
                mPlayerController.HideAllLQEffects();
            }
        } else {
            // Unmounted case: the controller is built straight from the avatar configuration.
            CharacterConfigDefine avatarConfig = mCharacterConfigDict[LocalPlayerAvatarTempalte];
            LocalPlayerScale = avatarConfig.CharacterScale;
            mPlayerController = new cPlayerController();
            string avatarResName = HitedColorEffectManager.EntityModelAdaptiveMainName(avatarConfig.mCharacterPrefabName, ResType.T_CityEntity);
            mPlayerController.InitObject(avatarResName, null);
            mPlayerController.BindToCharacter(avatarConfig, LocalPlayerID, LocalPlayerPosition, LocalPlayerScale, LocalPlayerAngleY, 0, LocalEntityCamp.Camp_LocalPlayer, true, LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER, false);
            mPlayerController.LocalPlayer = true;
            mPlayerController.MainCityMode = true;
            if (wasManual) {
                Manual = mPlayerController;
            }
        }
        // The guardian link saved from the old controller is carried over unchanged.
        mPlayerController.OwnGuardianEntityID = guardianEntityID;
        if (!string.IsNullOrEmpty(LocalPlayerWingMainName)) {
            mPlayerController.AttachJewelryWing(LocalPlayerWingMainName);
        }
        if (mPlayerController != null) {
            // The head bar is filled with LocalPlayerName and LocalPlayerBadgetId.
            mPlayerController.RoleHeadbar.InitTitleAndName(HeadNameColorType.JiFang, string.Empty, LocalPlayerName, LocalPlayerBadgetId);
        }
        NeedRefreshLocalPlayerAvatar = false;
    }

    public static GameObject PlayerCenter {
        get {
            return PlayerCenterDummyObject;
        }
        set {
            PlayerCenterDummyObject = value;
        }
    }

    /// <summary>
    /// Position of the manual character, read from the controller at most once per frame. For
    /// example, two reads in frame 10 return the same sample; a set in frame 10 is returned by
    /// later reads in frame 10; and the first read in frame 11 samples the controller again. With
    /// no manual character, ErrorManualRootPosition is returned.
    /// </summary>
    public static Vector3 ManualPosition {
        get {
            if (Manual == null) {
                return ErrorManualRootPosition;
            }
            if (Time.frameCount != mManualPositionMarkFrame) {
                mLastManualPosition = Manual.RootPosition;
                mManualPositionMarkFrame = Time.frameCount;
            }
            return mLastManualPosition;
        }
        // The stored value stands only until the frame counter changes.
        set {
            mLastManualPosition = value;
        }
    }

    /// <summary>
    /// Drops manual control first, then unbinds and destroys the player controller. The guardian,
    /// if any, is not touched.
    /// </summary>
    public void DestoryLocalPlayer() {
        Manual = null;
        if (mPlayerController == null) {
            return;
        }
        mPlayerController.LocalPlayer = false;
        mPlayerController.UnbindCharacter();
        mPlayerController.Destory();
        mPlayerController = null;
    }

    public void LocalPlayerRider(uint _mountID) {
    }

    public void LocalPlayerUnrider() {
    }

    public void SwitchLocalPlayer(uint characterTemplateID, string name) {
    }

    /// <summary>
    /// Warms the object pools for a template by taking instances and handing them straight back.
    /// Does nothing for a count below 1, an unknown template or a missing local resource.
    /// </summary>
    public void PreLoadCharacter(uint characterTemplateID, uint preLoadCount) {
        if (preLoadCount < 1u) {
            return;
        }
        if (!mCharacterConfigDict.ContainsKey(characterTemplateID)) {
            return;
        }
        CharacterConfigDefine config = mCharacterConfigDict[characterTemplateID];
        string resName = HitedColorEffectManager.EntityModelAdaptiveMainName(config.mCharacterPrefabName, ResType.T_NPC);
        if (!LocalValidResourceDescSerialization.VerifyLocalRes(resName, ResType.T_NPC)) {
            return;
        }
        List<iCharacterControllerBaseInterface> instances = new List<iCharacterControllerBaseInterface>();
        // A transformed-avatar template may be used by any of the three battle controller classes,
        // so one of each is taken, and the count is not used.
        if (config.IsBattleEntityTranAvatar) {
            cStandardBattleCharacterController standardController = PoolManager.Instance.GetObject<cStandardBattleCharacterController>(resName, 2, 2, 0);
            iCharacterControllerBaseInterface instance = standardController;
            if (instance != null) {
                instances.Add(instance);
            }
            cHeroController heroController = PoolManager.Instance.GetObject<cHeroController>(resName, 2, 2, 0);
            instance = heroController;
            if (instance != null) {
                instances.Add(instance);
            }
            cSummonBattleCharacterController summonController = PoolManager.Instance.GetObject<cSummonBattleCharacterController>(resName, 2, 2, 0);
            instance = summonController;
            if (instance != null) {
                instances.Add(instance);
            }
        } else {
            // Otherwise takes preLoadCount instances of the class chosen by category. All of them
            // are held before any is returned, so the pool is asked for that many at once.
            for (int i = 0; i < preLoadCount; i++) {
                iCharacterControllerBaseInterface instance = CreateAICharacterInstance(mCharacterConfigDict[characterTemplateID]);
                if (instance == null) {
                    return;
                }
                instances.Add(instance);
            }
        }
        // Every instance taken goes back through DiscardCharacterInstance.
        if (instances.Count > 0) {
            for (int i = 0; i < instances.Count; i++) {
                DiscardCharacterInstance(instances[i]);
            }
        }
    }

    /// <summary>
    /// Resolves the resource name for the NPC type, checks that the resource exists locally, and
    /// lets DummyGameObjectPoolManager preload that many copies.
    /// </summary>
    public void PreLoadDummyNPCCharacter(string _dummyCharacterName, uint PreLoadCount) {
        if (string.IsNullOrEmpty(_dummyCharacterName)) {
            return;
        }
        if (PreLoadCount < 1u) {
            return;
        }
        _dummyCharacterName = HitedColorEffectManager.EntityModelAdaptiveMainName(_dummyCharacterName, ResType.T_NPC);
        if (!LocalValidResourceDescSerialization.VerifyLocalRes(_dummyCharacterName, ResType.T_NPC)) {
            return;
        }
        DummyGameObjectPoolManager.Instance.PreLoad(_dummyCharacterName, ResType.T_NPC, PreLoadCount);
    }

    /// <summary>
    /// Reactivates the root of every registered neutral character.
    /// </summary>
    public void ShowMainCityNpc() {
        if (mAllActivedLocalNeutralCharacterDict == null) {
            return;
        }
        for (int i = 0; i < mAllActivedLocalNeutralCharacterList.Count; i++) {
            mAllActivedLocalNeutralCharacterList[i].Root.SetActive(true);
        }
    }

    /// <summary>
    /// Deactivates every neutral character's root, then tells level logic to invalidate its next
    /// trigger group.
    /// </summary>
    public void HideMainCityNpc() {
        if (mAllActivedLocalNeutralCharacterDict == null) {
            return;
        }
        for (int i = 0; i < mAllActivedLocalNeutralCharacterList.Count; i++) {
            mAllActivedLocalNeutralCharacterList[i].Root.SetActive(false);
        }
        LevelMainLogicModule.TriggerNextGroupInvalidEvent();
    }

    /// <summary>
    /// Replaces a live battle character's controller with one for another template under the same
    /// ID. It keeps the grounded position, yaw, camp, control and sync modes, and manual control.
    /// Returns false for the local player, for an unknown, non-battle or dead character, or for an
    /// unknown template.
    /// </summary>
    public bool ChangeLocalBattleEntity(ulong CharacterID, uint characterTemplateID) {
        if (Player != null && Player.ID == CharacterID) {
            return false;
        }
        iCharacterControllerBaseInterface character = GetCharacterInBattleAllGroup(CharacterID);
        if (character == null) {
            return false;
        }
        if (!character.IsBattleEntity) {
            return false;
        }
        if (character.IsDead) {
            return false;
        }
        Vector3 position = character.RootPosition;
        position.y = character.LastStandValidGroundHeight;
        float angleY = character.eulerAngleY;
        LocalEntityCamp camp = character.Camp;
        LocalEntityControlMode controlMode = character.EntityControlMode;
        LocalEntityCommandSyncMode syncMode = character.EntityCommandSyncMode;
        // Manual control is carried over only for a locally controlled hero.
        bool wasManual = character.LocalControledHero && character.Manual;
        CharacterConfigDefine config = Instance.GetCharacterConfig(characterTemplateID);
        if (config == null) {
            return false;
        }
        // The old controller is unbound and pooled before the new one is created, because
        // CreateLocalCharacter and its helpers return without doing anything while the ID is still
        // in the all-characters dictionary.
        character.UnbindCharacter();
        DiscardCharacterInstance(character);
        // Scale and born skill come from the new template, the bar is shown and AI is bound.
        CreateLocalCharacter(CharacterID, characterTemplateID, position, config.CharacterScale, angleY, config.BornSkill, camp, true, true, controlMode, syncMode);
        // Manual control is restored by ID once the new controller exists.
        if (wasManual) {
            SwitchManualToLocalEntity(CharacterID);
        }
        return true;
    }

    /// <summary>
    /// Builds the bracketed detail string used by the avatar-swap error logs.
    /// </summary>
    private static string TranAvatarLogInfo(ulong _entityID, uint _avatar, GameBattleEntity _entity) {
        return "[EntityID: " + _entityID + " ][Avatar: " + _avatar + " ][Name: " + _entity.Name + " ][Template: " + _entity.TemplateID + " ][Avatar: " + _entity.MasterBindAvatar + " ]";
    }

    /// <summary>
    /// Challenge mode only. Turns a transformed battle entity back into its own template,
    /// GameBattleEntity.TemplateID. The old controller is checked, its pose, camp, manual state,
    /// summon link and head-bar settings are saved, and it is pooled. A controller of the same
    /// class is then bound to the same ID and given the entity's speed, HP, name and element. Each
    /// failed step logs an error and returns false.
    /// </summary>
    public bool BattleEntityRestoreAvatarFromTranAvatar(ulong _entityID) {
        if (!cGameChiefDispatcher.IsChallengeMode) {
            HayUtil.Debug.LogError("[变身逻辑只能ChallengeMode下生效][EntityID: " + _entityID + " ]");
            return false;
        }
        GameBattleEntity entity = GameEntityManager.Get(_entityID);
        if (entity == null) {
            HayUtil.Debug.LogError("[BattleEntity属性实例不存在][EntityID: " + _entityID + " ]");
            return false;
        }
        // The target of a restore is the template recorded on the GameBattleEntity.
        uint avatarTemplate = entity.TemplateID;
        if (!entity.IsBattleEntity) {
            HayUtil.Debug.LogError("[BattleEntity不是战斗实例]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
            return false;
        }
        iCharacterControllerBaseInterface oldController = GetCharacterInBattleAllGroup(_entityID);
        if (oldController == null) {
            HayUtil.Debug.LogError("[Avatar实例不存在]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
            return false;
        }
        // There is nothing to restore when the controller already shows that template.
        if (oldController.TemplateID == avatarTemplate) {
            HayUtil.Debug.LogError("[Avatar实例已是目标Avatar]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
            return false;
        }
        if (!oldController.IsBattleEntity) {
            HayUtil.Debug.LogError("[Avatar实例不是战斗实例类型]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
            return false;
        }
        if (!oldController.BattleEntityCanExecTranAvatarAction) {
            HayUtil.Debug.LogError("[Avatar实例当前状态不能执行变身操作]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
            return false;
        }
        // Only these three classes have a matching rebuild branch below.
        if (!(oldController is cHeroController) && !(oldController is cSummonBattleCharacterController) && !(oldController is cStandardBattleCharacterController)) {
            HayUtil.Debug.LogError("[Avatar类型不支持变身]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
            return false;
        }
        Vector3 position = oldController.BattleEntityValidPosition;
        float angleY = oldController.eulerAngleY;
        LocalEntityCamp camp = oldController.Camp;
        // The manual flag is captured so it can be restored on the new controller, then cleared on
        // the old one.
        bool wasManual = oldController.LocalControledHero && oldController.Manual;
        if (oldController.LocalControledHero && oldController.Manual) {
            oldController.Manual = false;
        }
        // Summon and head-bar data are read now because the old controller is discarded before the
        // new one is bound.
        SummonMonsterStruct summonConfig = oldController.SummonConfig;
        bool showBloodBar = oldController.ShowBloodBar;
        HeadNameColorType nameColor = HeadNameColorType.DuiYou;
        int hpLevel = 0;
        BloodColor bloodColor = BloodColor.Green;
        bool showHp = true;
        string hpName = null;
        // The defaults above hold if there is no head bar.
        if (oldController.RoleHeadbar != null) {
            oldController.RoleHeadbar.GetHpPproperty(out nameColor, out hpLevel, out bloodColor, out showHp, out hpName);
        }
        LocalEntityControlMode summonMasterControlMode = oldController.SummonMasterEntityControlMode;
        ulong summonMasterID = oldController.SummonMasterID;
        CharacterConfigDefine config = Instance.GetCharacterConfig(avatarTemplate);
        if (config == null) {
            HayUtil.Debug.LogError("[MonsterAvatar模板配置数据不存在]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
            return false;
        }
        // A restore target must be a regular template, the reverse of the check in
        // BattleEntityTranToMonsterAvatar.
        if (config.IsBattleEntityTranAvatar) {
            HayUtil.Debug.LogError("[MonsterAvatar模板配置类型不能是TranAvatar类别]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
            return false;
        }
        // The old controller stops taking manual commands, is hidden, unbound and pooled. After
        // this it is used only for its class test.
        oldController.ExecManualCommand = false;
        oldController.Root.SetActive(false);
        oldController.UnbindCharacter();
        DiscardCharacterInstance(oldController);
        string resName = HitedColorEffectManager.EntityModelAdaptiveMainName(config.mCharacterPrefabName, ResType.T_NPC);
        iCharacterControllerBaseInterface newController = null;
        // The new controller has the same class as the old one, so a hero stays a hero controller
        // and a summon stays a summon controller.
        if (oldController is cHeroController) {
            newController = PoolManager.Instance.GetObject<cHeroController>(resName, 2, 2, 0);
            if (newController == null) {
                HayUtil.Debug.LogError("[MonsterAvatar实例创建失败]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
                return false;
            }
            newController.BindToCharacter(config, _entityID, position, config.CharacterScale, angleY, 0, camp, true, entity.EntityControlType, entity.CommandSyncMode, false);
            // Only the hero branch puts the entity's wing back on.
            if (!string.IsNullOrEmpty(entity.WingMainName)) {
                newController.AttachJewelryWing(entity.WingMainName);
            }
        } else if (oldController is cStandardBattleCharacterController) {
            newController = PoolManager.Instance.GetObject<cStandardBattleCharacterController>(resName, 2, 2, 0);
            if (newController == null) {
                HayUtil.Debug.LogError("[MonsterAvatar实例创建失败]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
                return false;
            }
            newController.BindToCharacter(config, _entityID, position, config.CharacterScale, angleY, 0, camp, true, entity.EntityControlType, entity.CommandSyncMode, false);
        } else if (oldController is cSummonBattleCharacterController) {
            newController = PoolManager.Instance.GetObject<cSummonBattleCharacterController>(resName, 2, 2, 0);
            if (newController == null) {
                HayUtil.Debug.LogError("[MonsterAvatar实例创建失败]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
                return false;
            }
            newController.BindToCharacter(config, _entityID, position, config.CharacterScale, angleY, 0, camp, true, entity.EntityControlType, entity.CommandSyncMode, false);
            // Summon config, master control mode and master ID are copied so the summon keeps its
            // link to its master.
            newController.SummonConfig = summonConfig;
            newController.SummonMasterEntityControlMode = summonMasterControlMode;
            newController.SummonMasterID = summonMasterID;
        } else {
            HayUtil.Debug.LogError("[Avatar类型不支持变身]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
            return false;
        }
        if (newController == null) {
            HayUtil.Debug.LogError("[MonsterAvatar实例创建失败]" + TranAvatarLogInfo(_entityID, avatarTemplate, entity));
            return false;
        }
        // Speed, HP limit, current HP and name come from the GameBattleEntity, so the swap does
        // not reset health.
        newController.HostSpeed = entity.GetSpeed();
        newController.SetMaxHP(entity.GetHPMax());
        newController.SetHP(entity.HP);
        newController.SetCharacterName(entity.Name);
        newController.SetElement((int)config.mElementType);
        if (newController.RoleHeadbar != null) {
            // An empty HP name is replaced by a single space.
            newController.RoleHeadbar.InitHPBar(nameColor, string.IsNullOrEmpty(hpName) ? " " : hpName, hpLevel, bloodColor, showHp, true);
        }
        newController.ShowBloodBar = showBloodBar;
        // AI is resumed on the new controller if it has one.
        if (newController.AI != null) {
            newController.AI.ExecAI = true;
        }
        // Manual control is handed over by ID through SwitchManualToLocalEntity.
        if (wasManual) {
            SwitchManualToLocalEntity(_entityID);
        }
        return true;
    }

    /// <summary>
    /// Challenge mode only. The forward form of the swap above, giving a battle entity the
    /// transformed-avatar template _avatarTemplate. The checks, saved state and rebuild follow
    /// BattleEntityRestoreAvatarFromTranAvatar step for step, except that the target configuration
    /// must be a transformed-avatar template and the hero branch does not attach a wing.
    /// </summary>
    public bool BattleEntityTranToMonsterAvatar(ulong _entityID, uint _avatarTemplate) {
        if (!cGameChiefDispatcher.IsChallengeMode) {
            HayUtil.Debug.LogError("[变身逻辑只能ChallengeMode下生效][EntityID: " + _entityID + " ][Avatar: " + _avatarTemplate + " ]");
            return false;
        }
        GameBattleEntity entity = GameEntityManager.Get(_entityID);
        if (entity == null) {
            HayUtil.Debug.LogError("[BattleEntity属性实例不存在][EntityID: " + _entityID + " ][Avatar: " + _avatarTemplate + " ]");
            return false;
        }
        if (!entity.IsBattleEntity) {
            HayUtil.Debug.LogError("[BattleEntity不是战斗实例]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
            return false;
        }
        iCharacterControllerBaseInterface oldController = GetCharacterInBattleAllGroup(_entityID);
        if (oldController == null) {
            HayUtil.Debug.LogError("[Avatar实例不存在]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
            return false;
        }
        // Fails when the controller already shows the requested template.
        if (oldController.TemplateID == _avatarTemplate) {
            HayUtil.Debug.LogError("[Avatar实例已是目标Avatar]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
            return false;
        }
        if (!oldController.IsBattleEntity) {
            HayUtil.Debug.LogError("[Avatar实例不是战斗实例类型]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
            return false;
        }
        if (!oldController.BattleEntityCanExecTranAvatarAction) {
            HayUtil.Debug.LogError("[Avatar实例当前状态不能执行变身操作]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
            return false;
        }
        if (!(oldController is cHeroController) && !(oldController is cSummonBattleCharacterController) && !(oldController is cStandardBattleCharacterController)) {
            HayUtil.Debug.LogError("[Avatar类型不支持变身]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
            return false;
        }
        Vector3 position = oldController.BattleEntityValidPosition;
        float angleY = oldController.eulerAngleY;
        LocalEntityCamp camp = oldController.Camp;
        bool wasManual = oldController.LocalControledHero && oldController.Manual;
        if (oldController.LocalControledHero && oldController.Manual) {
            oldController.Manual = false;
        }
        SummonMonsterStruct summonConfig = oldController.SummonConfig;
        bool showBloodBar = oldController.ShowBloodBar;
        HeadNameColorType nameColor = HeadNameColorType.DuiYou;
        int hpLevel = 0;
        BloodColor bloodColor = BloodColor.Green;
        bool showHp = true;
        string hpName = null;
        if (oldController.RoleHeadbar != null) {
            oldController.RoleHeadbar.GetHpPproperty(out nameColor, out hpLevel, out bloodColor, out showHp, out hpName);
        }
        LocalEntityControlMode summonMasterControlMode = oldController.SummonMasterEntityControlMode;
        ulong summonMasterID = oldController.SummonMasterID;
        CharacterConfigDefine config = Instance.GetCharacterConfig(_avatarTemplate);
        if (config == null) {
            HayUtil.Debug.LogError("[MonsterAvatar模板配置数据不存在]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
            return false;
        }
        // The target must be a transformed-avatar template.
        if (!config.IsBattleEntityTranAvatar) {
            HayUtil.Debug.LogError("[MonsterAvatar模板配置类型不是TranAvatarlei类别]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
            return false;
        }
        oldController.ExecManualCommand = false;
        oldController.Root.SetActive(false);
        oldController.UnbindCharacter();
        DiscardCharacterInstance(oldController);
        string resName = HitedColorEffectManager.EntityModelAdaptiveMainName(config.mCharacterPrefabName, ResType.T_NPC);
        iCharacterControllerBaseInterface newController = null;
        // Same-class rebuild as in the restore method.
        if (oldController is cHeroController) {
            newController = PoolManager.Instance.GetObject<cHeroController>(resName, 2, 2, 0);
            if (newController == null) {
                HayUtil.Debug.LogError("[MonsterAvatar实例创建失败]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
                return false;
            }
            newController.BindToCharacter(config, _entityID, position, config.CharacterScale, angleY, 0, camp, true, entity.EntityControlType, entity.CommandSyncMode, false);
        } else if (oldController is cStandardBattleCharacterController) {
            newController = PoolManager.Instance.GetObject<cStandardBattleCharacterController>(resName, 2, 2, 0);
            if (newController == null) {
                HayUtil.Debug.LogError("[MonsterAvatar实例创建失败]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
                return false;
            }
            newController.BindToCharacter(config, _entityID, position, config.CharacterScale, angleY, 0, camp, true, entity.EntityControlType, entity.CommandSyncMode, false);
        } else if (oldController is cSummonBattleCharacterController) {
            newController = PoolManager.Instance.GetObject<cSummonBattleCharacterController>(resName, 2, 2, 0);
            if (newController == null) {
                HayUtil.Debug.LogError("[MonsterAvatar实例创建失败]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
                return false;
            }
            newController.BindToCharacter(config, _entityID, position, config.CharacterScale, angleY, 0, camp, true, entity.EntityControlType, entity.CommandSyncMode, false);
            newController.SummonConfig = summonConfig;
            newController.SummonMasterEntityControlMode = summonMasterControlMode;
            newController.SummonMasterID = summonMasterID;
        } else {
            HayUtil.Debug.LogError("[Avatar类型不支持变身]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
            return false;
        }
        if (newController == null) {
            HayUtil.Debug.LogError("[MonsterAvatar实例创建失败]" + TranAvatarLogInfo(_entityID, _avatarTemplate, entity));
            return false;
        }
        newController.HostSpeed = entity.GetSpeed();
        newController.SetMaxHP(entity.GetHPMax());
        newController.SetHP(entity.HP);
        newController.SetCharacterName(entity.Name);
        newController.SetElement((int)config.mElementType);
        if (newController.RoleHeadbar != null) {
            newController.RoleHeadbar.InitHPBar(nameColor, string.IsNullOrEmpty(hpName) ? " " : hpName, hpLevel, bloodColor, showHp, true);
        }
        newController.ShowBloodBar = showBloodBar;
        if (newController.AI != null) {
            newController.AI.ExecAI = true;
        }
        if (wasManual) {
            SwitchManualToLocalEntity(_entityID);
        }
        return true;
    }

    /// <summary>
    /// Creates and binds a controller for a character ID unless that ID is already registered or
    /// the template is unknown. Neutral camp goes to CreateLocalNeutralCharacter. Hero-camp
    /// templates that are not summon, spirit beast or hero guardian go to CreateLocalHeroCharacter,
    /// and everything else gets the class picked by the template's category.
    /// </summary>
    public void CreateLocalCharacter(ulong CharacterID, uint characterTemplateID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _showBar, bool _bindAI = true, LocalEntityControlMode _entityControlMode = LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode _entityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL) {
        if (_camp == LocalEntityCamp.Camp_LocalNeutral) {
            CreateLocalNeutralCharacter(CharacterID, characterTemplateID, _Position, scale, eulerAngleY, BornSkill, _camp, _showBar, _bindAI, _entityControlMode, _entityCommandSyncMode);
            return;
        }
        // A hero-camp summon, spirit beast or guardian falls through to the category-based
        // creation below.
        if (_camp == LocalEntityCamp.Camp_LocalHero && !IsSummonEntityType(characterTemplateID) && !IsSpiritBeastEntityType(characterTemplateID) && !IsHeroGuardianBattleEntityType(characterTemplateID)) {
            CreateLocalHeroCharacter(CharacterID, characterTemplateID, _Position, scale, eulerAngleY, BornSkill, _camp, _showBar, _bindAI, _entityControlMode, _entityCommandSyncMode);
            return;
        }
        // For an existing ID the call is ignored rather than replacing the character.
        if (mAllActivedLocalCharacterDict.ContainsKey(CharacterID)) {
            return;
        }
        iCharacterControllerBaseInterface character = null;
        if (!mCharacterConfigDict.ContainsKey(characterTemplateID)) {
            return;
        }
        // Null when the category maps to no class, which includes player templates.
        character = CreateAICharacterInstance(mCharacterConfigDict[characterTemplateID]);
        if (character == null) {
            return;
        }
        character.BindToCharacter(mCharacterConfigDict[characterTemplateID], CharacterID, _Position, scale, eulerAngleY, BornSkill, _camp, _bindAI, _entityControlMode, _entityCommandSyncMode, false);
        character.ShowBloodBar = _showBar;
        // A boss also becomes the battle HUD's boss if the HUD exists.
        if (character.Boss && AllWndInstance.Instance.BattleWndInstance.HudComp != null) {
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetBossID(CharacterID);
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetBossTemplete(characterTemplateID);
        }
    }

    /// <summary>
    /// Neutral characters get the function-NPC controller whatever their category, and their AI is
    /// paused right after binding.
    /// </summary>
    public void CreateLocalNeutralCharacter(ulong CharacterID, uint characterTemplateID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _showBar, bool _bindAI = true, LocalEntityControlMode _entityControlMode = LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode _entityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL) {
        if (mAllActivedLocalCharacterDict.ContainsKey(CharacterID)) {
            return;
        }
        iCharacterControllerBaseInterface character = null;
        if (!mCharacterConfigDict.ContainsKey(characterTemplateID)) {
            return;
        }
        CharacterConfigDefine config = mCharacterConfigDict[characterTemplateID];
        string resName = HitedColorEffectManager.EntityModelAdaptiveMainName(config.mCharacterPrefabName, ResType.T_NPC);
        character = PoolManager.Instance.GetObject<cFunctionNpcCharacterController>(resName, 2, 2, 0);
        if (character == null) {
            return;
        }
        character.BindToCharacter(mCharacterConfigDict[characterTemplateID], CharacterID, _Position, scale, eulerAngleY, BornSkill, _camp, _bindAI, _entityControlMode, _entityCommandSyncMode, false);
        character.PauseAI();
        character.ShowBloodBar = _showBar;
    }

    /// <summary>
    /// Hero-camp characters get a cHeroController. ShowBloodBar is not set on this path.
    /// </summary>
    public void CreateLocalHeroCharacter(ulong CharacterID, uint characterTemplateID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _showBar, bool _bindAI = true, LocalEntityControlMode _entityControlMode = LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode _entityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL) {
        if (mAllActivedLocalCharacterDict.ContainsKey(CharacterID)) {
            return;
        }
        iCharacterControllerBaseInterface character = null;
        if (!mCharacterConfigDict.ContainsKey(characterTemplateID)) {
            return;
        }
        CharacterConfigDefine config = mCharacterConfigDict[characterTemplateID];
        string resName = HitedColorEffectManager.EntityModelAdaptiveMainName(config.mCharacterPrefabName, ResType.T_NPC);
        character = PoolManager.Instance.GetObject<cHeroController>(resName, 2, 2, 0);
        if (character == null) {
            return;
        }
        character.BindToCharacter(mCharacterConfigDict[characterTemplateID], CharacterID, _Position, scale, eulerAngleY, BornSkill, _camp, _bindAI, _entityControlMode, _entityCommandSyncMode, false);
    }

    /// <summary>
    /// Convenience wrapper that defaults to the enemy camp. The bar is shown whatever _showBar
    /// says.
    /// </summary>
    public void CreateLocalEnemyCharacter(ulong CharacterID, uint characterTemplateID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp = LocalEntityCamp.Camp_LocalEnemy, bool _showBar = true, bool _bindAI = true, LocalEntityControlMode _entityControlMode = LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode _entityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL) {
        CreateLocalCharacter(CharacterID, characterTemplateID, _Position, scale, eulerAngleY, BornSkill, _camp, true, _bindAI, _entityControlMode, _entityCommandSyncMode);
    }

    /// <summary>
    /// Pattern shared by the lookups below: ID 0 returns null, a repeat of the last hit returns the
    /// cached controller, and a dictionary hit refreshes the cache. Misses return null and leave
    /// the cache as it was. This one searches the all-characters group with its own cache and,
    /// unlike GetCharacterInAllGroup, does not check the local player first.
    /// </summary>
    public static iCharacterControllerBaseInterface QueryCameraFollowerCharacter(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_CameraFollower == characterID) {
            return _mLastCachedCharacterController_CameraFollower;
        }
        iCharacterControllerBaseInterface character = null;
        if (mAllActivedLocalCharacterDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_CameraFollower = characterID;
            _mLastCachedCharacterController_CameraFollower = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// Hero-type group: characters whose controller is a cHeroController.
    /// </summary>
    public static iCharacterControllerBaseInterface GetHeroTypeEntityCharacter(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_HeroTypeGroup == characterID) {
            return _mLastCachedCharacterController_HeroTypeGroup;
        }
        iCharacterControllerBaseInterface character = null;
        if (mAllActivedLocalHeroTypeEntityDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_HeroTypeGroup = characterID;
            _mLastCachedCharacterController_HeroTypeGroup = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// Characters registered with a GuardianBattleEntityController.
    /// </summary>
    public static iCharacterControllerBaseInterface GetGuardianBattleEntity(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_GuardianBattleEntityGroup == characterID) {
            return _mLastCachedCharacterController_GuardianBattleEntityGroup;
        }
        iCharacterControllerBaseInterface character = null;
        if (mAllActivedLocalGuardianBattleEntityDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_GuardianBattleEntityGroup = characterID;
            _mLastCachedCharacterController_GuardianBattleEntityGroup = character;
            return character;
        }
        return null;
    }

    public static iCharacterControllerBaseInterface GetNeutralCharacter(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_NeutralGroup == characterID) {
            return _mLastCachedCharacterController_NeutralGroup;
        }
        iCharacterControllerBaseInterface character = null;
        if (mAllActivedLocalNeutralCharacterDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_NeutralGroup = characterID;
            _mLastCachedCharacterController_NeutralGroup = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// Remote slave players, looked up in their own registry.
    /// </summary>
    public static RemotePlayerController GetRemoteSlavePlayerCharacter(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_RemoteSlavePlayerGroup == characterID) {
            return _mLastCachedCharacterController_RemoteSlavePlayerGroup;
        }
        RemotePlayerController character = null;
        if (mAllLocalRemoteSlavePlayerCharacterDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_RemoteSlavePlayerGroup = characterID;
            _mLastCachedCharacterController_RemoteSlavePlayerGroup = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// No cache and no 0 check; a plain membership test.
    /// </summary>
    public static bool VerifyRemoteSlavePlayer(ulong characterID) {
        return mAllLocalRemoteSlavePlayerCharacterDict.ContainsKey(characterID);
    }

    public static iCharacterControllerBaseInterface GetEnemyCharacter(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_EnemyGroup == characterID) {
            return _mLastCachedCharacterController_EnemyGroup;
        }
        iCharacterControllerBaseInterface character = null;
        if (mAllActivedLocalEnemyCharacterDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_EnemyGroup = characterID;
            _mLastCachedCharacterController_EnemyGroup = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// Enemy characters that implement the damaged interface.
    /// </summary>
    public static iCharacterControllerBaseInterface GetDamagedEnemyCharacter(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_DamagedEnemyGroup == characterID) {
            return _mLastCachedCharacterController_DamagedEnemyGroup;
        }
        iCharacterController_Damaged_Interface character = null;
        if (mAllActivedLocalDamagedEnemyCharacterDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_DamagedEnemyGroup = characterID;
            _mLastCachedCharacterController_DamagedEnemyGroup = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// Ground position of a battle-group character, with x and z from its root and y from its last
    /// valid ground height. Returns Vector3.zero when the character is not found, which callers
    /// cannot tell apart from a real origin.
    /// </summary>
    public static Vector3 GetBattleEntityRootPosition(ulong characterID) {
        if (characterID == 0ul) {
            return Vector3.zero;
        }
        iCharacterControllerBaseInterface character = GetCharacterInBattleAllGroup(characterID);
        if (character == null) {
            return Vector3.zero;
        }
        Vector3 position = character.RootPosition;
        position.y = character.LastStandValidGroundHeight;
        return position;
    }

    public static iCharacterControllerBaseInterface GetCharacterInBattleAllGroup(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_BattleAllGroup == characterID) {
            return _mLastCachedCharacterController_BattleAllGroup;
        }
        iCharacterControllerBaseInterface character = null;
        if (mAllActivedLocalBattleCharacterDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_BattleAllGroup = characterID;
            _mLastCachedCharacterController_BattleAllGroup = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// The local player controller is matched by ID before the cache and dictionary, so it is found
    /// even when it is not in the all-characters dictionary.
    /// </summary>
    public static iCharacterControllerBaseInterface GetCharacterInAllGroup(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (mPlayerController != null && Player.ID == characterID) {
            return Player;
        }
        if (_mLastCachedCharacterID_AllGroup == characterID) {
            return _mLastCachedCharacterController_AllGroup;
        }
        iCharacterControllerBaseInterface character = null;
        if (mAllActivedLocalCharacterDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_AllGroup = characterID;
            _mLastCachedCharacterController_AllGroup = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// Hero-camp group.
    /// </summary>
    public static iCharacterControllerBaseInterface GetCharacterInOwnCamp(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_PlayerCamp == characterID) {
            return _mLastCachedCharacterController_PlayerCamp;
        }
        iCharacterControllerBaseInterface character = null;
        if (mAllActivedLocalPlayerCampCharacterDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_PlayerCamp = characterID;
            _mLastCachedCharacterController_PlayerCamp = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// Hero-camp characters that implement the damaged interface.
    /// </summary>
    public static iCharacterControllerBaseInterface GetDamagedCharacterInOwnCamp(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_DamagedPlayerCamp == characterID) {
            return _mLastCachedCharacterController_DamagedPlayerCamp;
        }
        iCharacterController_Damaged_Interface character = null;
        if (mAllActivedLocalDamagedLocalPlayerCampCharacterDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_DamagedPlayerCamp = characterID;
            _mLastCachedCharacterController_DamagedPlayerCamp = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// Enemy bosses.
    /// </summary>
    public iCharacterControllerBaseInterface GetEnemyBoss(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_Boss == characterID) {
            return _mLastCachedCharacterController_Boss;
        }
        iCharacterControllerBaseInterface character = null;
        if (mAllActivedLocalEnemyBossDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_Boss = characterID;
            _mLastCachedCharacterController_Boss = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// Summoned characters.
    /// </summary>
    public iCharacterControllerBaseInterface GetSummonEntity(ulong characterID) {
        if (characterID == 0ul) {
            return null;
        }
        if (_mLastCachedCharacterID_Summon == characterID) {
            return _mLastCachedCharacterController_Summon;
        }
        iCharacterControllerBaseInterface character = null;
        if (mAllActivedLocalSummonEntityDict.TryGetValue(characterID, out character)) {
            _mLastCachedCharacterID_Summon = characterID;
            _mLastCachedCharacterController_Summon = character;
            return character;
        }
        return null;
    }

    /// <summary>
    /// Tests registration only; says nothing about whether the character can be targeted.
    /// </summary>
    public static bool HasCharacter(ulong _id) {
        if (_id != 0ul) {
            return mAllActivedLocalCharacterDict.ContainsKey(_id);
        }
        return false;
    }

    /// <summary>
    /// True when the character is registered and currently an AvailableTarget.
    /// </summary>
    public static bool ValidCharacter(ulong _id) {
        if (_id != 0ul) {
            if (mAllActivedLocalCharacterDict.ContainsKey(_id)) {
                return mAllActivedLocalCharacterDict[_id].AvailableTarget;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Resolves the string through the registration lookback map, so only IDs written exactly as
    /// ulong.ToString produced them at registration are recognised.
    /// </summary>
    public static bool ValidCharacter(string _id) {
        if (string.IsNullOrEmpty(_id)) {
            return false;
        }
        if (mActivedCharacterIDstringToulongLookbackDict.ContainsKey(_id)) {
            ulong id = mActivedCharacterIDstringToulongLookbackDict[_id];
            return ValidCharacter(id);
        }
        return false;
    }

    /// <summary>
    /// Despite the name, checks the all-characters group: true when the character is registered and
    /// not IsDead. Unregistered IDs count as not alive.
    /// </summary>
    public static bool VerifyBattleEntityIsAlive(ulong _id) {
        if (_id != 0ul) {
            if (mAllActivedLocalCharacterDict.ContainsKey(_id)) {
                return !mAllActivedLocalCharacterDict[_id].IsDead;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// String form, resolved through the lookback map first.
    /// </summary>
    public static bool VerifyBattleEntityIsAlive(string _id) {
        if (string.IsNullOrEmpty(_id)) {
            return false;
        }
        if (mActivedCharacterIDstringToulongLookbackDict.ContainsKey(_id)) {
            ulong id = mActivedCharacterIDstringToulongLookbackDict[_id];
            return VerifyBattleEntityIsAlive(id);
        }
        return false;
    }

    /// <summary>
    /// The target must be in the battle group and available. With _verifyCondition, a non-null
    /// skiller is also required and GameWorld.VerifyTargetConditionAvailable must accept the pair.
    /// </summary>
    public static bool SkillValidCharacter(iCharacterControllerBaseInterface _skiller, ulong _id, bool _verifyCondition = true) {
        if (_id != 0ul) {
            iCharacterControllerBaseInterface target = GetCharacterInBattleAllGroup(_id);
            if (target == null) {
                return false;
            }
            if (_verifyCondition) {
                if (_skiller == null) {
                    return false;
                }
                return target.AvailableTarget && GameWorld.VerifyTargetConditionAvailable(_skiller, target);
            }
            return target.AvailableTarget;
        }
        return false;
    }

    /// <summary>
    /// Hidden state of a battle-group character; false when the ID is 0 or not found.
    /// </summary>
    public static bool CharacterIsHiden(ulong _id) {
        if (_id != 0ul) {
            iCharacterControllerBaseInterface character = GetCharacterInBattleAllGroup(_id);
            if (character == null) {
                return false;
            }
            return character.IsHidenState;
        }
        return false;
    }

    /// <summary>
    /// An unknown string leaves id at 0, which gives false.
    /// </summary>
    public static bool CharacterIsHiden(string _id) {
        ulong id = 0ul;
        if (string.IsNullOrEmpty(_id)) {
            return false;
        }
        if (mActivedCharacterIDstringToulongLookbackDict.ContainsKey(_id)) {
            id = mActivedCharacterIDstringToulongLookbackDict[_id];
        }
        if (id != 0ul) {
            iCharacterControllerBaseInterface character = GetCharacterInBattleAllGroup(id);
            if (character == null) {
                return false;
            }
            return character.IsHidenState;
        }
        return false;
    }

    /// <summary>
    /// Membership only, with no cache and no 0 check.
    /// </summary>
    public static bool ValidEnemyCharacter(ulong _id) {
        return mAllActivedLocalEnemyCharacterDict.ContainsKey(_id);
    }

    public static bool ValidHeroCharacter(ulong _id) {
        return mAllActivedLocalPlayerCampCharacterDict.ContainsKey(_id);
    }

    /// <summary>
    /// These four methods pass the call to every registered character in list order.
    /// </summary>
    public static void Hide() {
        if (mAllActivedLocalCharacterList.Count > 0) {
            for (int i = 0; i < mAllActivedLocalCharacterList.Count; i++) {
                mAllActivedLocalCharacterList[i].Hidden();
            }
        }
    }

    public static void Show() {
        if (mAllActivedLocalCharacterList.Count > 0) {
            for (int i = 0; i < mAllActivedLocalCharacterList.Count; i++) {
                mAllActivedLocalCharacterList[i].Show();
            }
        }
    }

    public static void UIHide() {
        if (mAllActivedLocalCharacterList.Count > 0) {
            for (int i = 0; i < mAllActivedLocalCharacterList.Count; i++) {
                mAllActivedLocalCharacterList[i].UIHidden();
            }
        }
    }

    public static void UIShow() {
        if (mAllActivedLocalCharacterList.Count > 0) {
            for (int i = 0; i < mAllActivedLocalCharacterList.Count; i++) {
                mAllActivedLocalCharacterList[i].UIShow();
            }
        }
    }

    /// <summary>
    /// True when at least one character is registered.
    /// </summary>
    public static bool HasValidCharacter {
        get {
            return mAllActivedLocalCharacterDict.Count > 0;
        }
    }

    public static bool HasValidBattleCharacter {
        get {
            return mAllActivedLocalBattleCharacterDict.Count > 0;
        }
    }

    /// <summary>
    /// Forwards ResetBattleEntity to each non-null registered character.
    /// </summary>
    public static void ResetBattleEntity() {
        if (mAllActivedLocalCharacterList.Count > 0) {
            for (int i = 0; i < mAllActivedLocalCharacterList.Count; i++) {
                if (mAllActivedLocalCharacterList[i] != null) {
                    mAllActivedLocalCharacterList[i].ResetBattleEntity();
                }
            }
        }
    }

    /// <summary>
    /// Setting a new value shows or hides every registered remote player, and setting the current
    /// value does nothing. Players registered later are not changed by it.
    /// </summary>
    public static bool DisplayRemoteSlavePlayer {
        get {
            return mDisplayRemoteSlavePlayerFlag;
        }
        set {
            if (mDisplayRemoteSlavePlayerFlag == value) {
                return;
            }
            mDisplayRemoteSlavePlayerFlag = value;
            if (mAllLocalRemoteSlavePlayerCharacterList.Count == 0) {
                return;
            }
            for (int i = 0; i < mAllLocalRemoteSlavePlayerCharacterList.Count; i++) {
                if (mAllLocalRemoteSlavePlayerCharacterList[i] == null) {
                    continue;
                }
                if (mDisplayRemoteSlavePlayerFlag) {
                    mAllLocalRemoteSlavePlayerCharacterList[i].Show();
                } else {
                    mAllLocalRemoteSlavePlayerCharacterList[i].Hidden();
                }
            }
        }
    }

    /// <summary>
    /// Maps a character ID to its trigger group. 0 and IDs at or above int.MaxValue give
    /// int.MinValue, meaning no group; others give ID / TriggerIDFilterFactor, so 4321 gives 43 and
    /// 1 to 99 give 0. IDs from the summon and level-buff pools exceed int.MaxValue and so have no
    /// group.
    /// </summary>
    public static int GetTriggerGroupID(ulong _id) {
        if (_id <= 0ul) {
            return int.MinValue;
        }
        if (_id >= int.MaxValue) {
            return int.MinValue;
        }
        return (int)(_id / TriggerIDFilterFactor);
    }

    /// <summary>
    /// Int form, where only non-positive IDs have no group.
    /// </summary>
    public static int GetTriggerGroupID(int _id) {
        if (_id <= 0) {
            return int.MinValue;
        }
        return (int)(_id / TriggerIDFilterFactor);
    }

    /// <summary>
    /// Returns the live member list, or null when the group has no members.
    /// </summary>
    public static List<iCharacterControllerBaseInterface> GetTriggerGroup(int _triggerID) {
        if (mTriggerCharacterGroupBindCharacterInstanceDict.ContainsKey(_triggerID)) {
            return mTriggerCharacterGroupBindCharacterInstanceDict[_triggerID];
        }
        return null;
    }

    /// <summary>
    /// Adds a character to its trigger group unless it is a summon, is in the hero camp, or has no
    /// group. It increments the group count, appends to the member list, and marks the character so
    /// DelFromTriggerGroup removes it only once.
    /// </summary>
    public static void AddToTriggerGroup(iCharacterControllerBaseInterface _character) {
        if (_character.IsSummon) {
            return;
        }
        if (_character.LocalHeroCamp) {
            return;
        }
        int groupID = GetTriggerGroupID(_character.ID);
        if (groupID == int.MinValue) {
            return;
        }
        _character.EntityIsInTriggerGroupDict = true;
        if (mTriggerCharacterGroupDict.ContainsKey(groupID)) {
            mTriggerCharacterGroupDict[groupID]++;
        } else {
            mTriggerCharacterGroupDict.Add(groupID, 1);
        }
        if (mTriggerCharacterGroupBindCharacterInstanceDict.ContainsKey(groupID)) {
            mTriggerCharacterGroupBindCharacterInstanceDict[groupID].Add(_character);
        } else {
            mTriggerCharacterGroupBindCharacterInstanceDict.Add(groupID, new List<iCharacterControllerBaseInterface>());
            mTriggerCharacterGroupBindCharacterInstanceDict[groupID].Add(_character);
        }
    }

    /// <summary>
    /// Removes a character from its trigger group if it was marked as a member. When the group's
    /// count falls to 0, the group is dropped and LevelMainLogicModule.TriggerGroupInvalidEvent
    /// fires; for example, a group with two members fires on the second removal.
    /// </summary>
    public static void DelFromTriggerGroup(iCharacterControllerBaseInterface _character) {
        if (_character.IsSummon) {
            return;
        }
        if (_character.LocalHeroCamp) {
            return;
        }
        int groupID = GetTriggerGroupID(_character.ID);
        if (groupID == int.MinValue) {
            return;
        }
        // Both DeadMe and unregistration call this method. The flag makes the second call a no-op,
        // so the count is not decremented twice.
        if (!_character.EntityIsInTriggerGroupDict) {
            return;
        }
        _character.EntityIsInTriggerGroupDict = false;
        if (mTriggerCharacterGroupDict.ContainsKey(groupID)) {
            mTriggerCharacterGroupDict[groupID]--;
            if (mTriggerCharacterGroupDict[groupID] <= 0) {
                mTriggerCharacterGroupDict.Remove(groupID);
                LevelMainLogicModule.TriggerGroupInvalidEvent(groupID);
            }
        }
        if (mTriggerCharacterGroupBindCharacterInstanceDict.ContainsKey(groupID)) {
            mTriggerCharacterGroupBindCharacterInstanceDict[groupID].Remove(_character);
            if (mTriggerCharacterGroupBindCharacterInstanceDict[groupID].Count == 0) {
                mTriggerCharacterGroupBindCharacterInstanceDict.Remove(groupID);
            }
        }
    }

    /// <summary>
    /// Records a character whose death handling is running; repeats are ignored.
    /// </summary>
    public void AddCharacterToDeadProcessDict(iCharacterControllerBaseInterface _character) {
        if (_character == null) {
            return;
        }
        if (mDeadActionCharacterDict.ContainsKey(_character)) {
            return;
        }
        mDeadActionCharacterDict.Add(_character, _character);
    }

    public void DelCharacterFromDeadProcessDict(iCharacterControllerBaseInterface _character) {
        if (_character == null) {
            return;
        }
        if (mDeadActionCharacterDict.ContainsKey(_character)) {
            mDeadActionCharacterDict.Remove(_character);
        }
    }

    /// <summary>
    /// Makes every recorded character finish its death handling now, then forgets them all.
    /// </summary>
    public void ForceReleaseAllDeadProcessCharacter() {
        if (mDeadActionCharacterDict.Count > 0) {
            // Removing entries from this dictionary during the loop would break the enumeration,
            // so a single Clear follows it.
            foreach (KeyValuePair<iCharacterControllerBaseInterface, iCharacterControllerBaseInterface> pair in mDeadActionCharacterDict) {
                pair.Key.ForceFinishDeadProcess();
            }
        }
        mDeadActionCharacterDict.Clear();
    }

    /// <summary>
    /// Files a character under every group it belongs to; an ID that is already registered is
    /// ignored. For example, an enemy boss with DamagedTarget set that implements the damaged
    /// interface lands in the all, battle, enemy, damaged-enemy and boss groups, plus its trigger
    /// group.
    /// </summary>
    public void RegisterCharacterInstanceToLocalActivedDict(iCharacterControllerBaseInterface _character) {
        if (_character == null) {
            return;
        }
        if (mAllActivedLocalCharacterDict.ContainsKey(_character.ID)) {
            return;
        }
        // Trigger-group membership is recorded before the group dictionaries are filled.
        AddToTriggerGroup(_character);
        mAllActivedLocalCharacterDict.Add(_character.ID, _character);
        mAllActivedLocalCharacterList.Add(_character);
        // The string made here is stored in both lookback maps, so string queries and
        // unregistration use the same text.
        mActivedCharacterIDulongTostringLookbackDict.Add(_character.ID, _character.ID.ToString());
        mActivedCharacterIDstringToulongLookbackDict.Add(mActivedCharacterIDulongTostringLookbackDict[_character.ID], _character.ID);
        // The battle group takes damage-taking characters of the enemy and hero camps only;
        // neutral ones are left out.
        if (_character.DamagedTarget) {
            switch (_character.Camp) {
            case LocalEntityCamp.Camp_LocalEnemy:
                mAllActivedLocalBattleCharacterDict.Add(_character.ID, _character);
                mAllActivedLocalBattleCharacterList.Add(_character);
                break;
            case LocalEntityCamp.Camp_LocalHero:
                mAllActivedLocalBattleCharacterDict.Add(_character.ID, _character);
                mAllActivedLocalBattleCharacterList.Add(_character);
                break;
            }
        }
        // Class-based groups are independent of camp.
        if (_character is GuardianBattleEntityController) {
            mAllActivedLocalGuardianBattleEntityDict.Add(_character.ID, _character);
            mAllActivedLocalGuardianBattleEntityList.Add(_character);
        }
        if (_character is cHeroController) {
            mAllActivedLocalHeroTypeEntityDict.Add(_character.ID, _character);
            mAllActivedLocalHeroTypeEntityList.Add(_character);
        }
        if (_character.IsSummon) {
            mAllActivedLocalSummonEntityDict.Add(_character.ID, _character);
            mAllActivedLocalSummonEntityList.Add(_character);
        }
        // Camp groups. A hero-camp character also goes into the damaged hero-camp group when it
        // implements the damaged interface.
        switch (_character.Camp) {
        case LocalEntityCamp.Camp_LocalEnemy:
            mAllActivedLocalEnemyCharacterDict.Add(_character.ID, _character);
            mAllActivedLocalEnemyCharacterList.Add(_character);
            if (_character is iCharacterController_Damaged_Interface) {
                mAllActivedLocalDamagedEnemyCharacterDict.Add(_character.ID, _character as iCharacterController_Damaged_Interface);
                mAllActivedLocalDamagedEnemyCharacterList.Add(_character);
            }
            if (_character.Boss) {
                mAllActivedLocalEnemyBossDict.Add(_character.ID, _character);
                mAllActivedLocalEnemyBossList.Add(_character);
            }
            break;
        case LocalEntityCamp.Camp_LocalNeutral:
            mAllActivedLocalNeutralCharacterDict.Add(_character.ID, _character);
            mAllActivedLocalNeutralCharacterList.Add(_character);
            break;
        case LocalEntityCamp.Camp_LocalHero:
            if (_character is iCharacterController_Damaged_Interface) {
                mAllActivedLocalDamagedLocalPlayerCampCharacterDict.Add(_character.ID, _character as iCharacterController_Damaged_Interface);
                mAllActivedLocalDamagedLocalPlayerCampCharacterList.Add(_character);
            }
            mAllActivedLocalPlayerCampCharacterDict.Add(_character.ID, _character);
            mAllActivedLocalPlayerCampCharacterList.Add(_character);
            break;
        }
    }

    /// <summary>
    /// Duplicate IDs are ignored.
    /// </summary>
    public void RegisterRemoteSlavePlayerInstanceToLocalRemoteSlavePlayerDict(RemotePlayerController _character) {
        if (_character == null) {
            return;
        }
        if (!mAllLocalRemoteSlavePlayerCharacterDict.ContainsKey(_character.ID)) {
            mAllLocalRemoteSlavePlayerCharacterDict.Add(_character.ID, _character);
            mAllLocalRemoteSlavePlayerCharacterList.Add(_character);
        }
    }

    /// <summary>
    /// Releases every registered character except the local player controller. Pending deaths are
    /// finished first, the rest are unbound and pooled, and the group caches are cleared.
    /// </summary>
    public void ReleaseAllCharacter() {
        ForceReleaseAllDeadProcessCharacter();
        if (mAllActivedLocalCharacterList.Count == 0) {
            return;
        }
        // A copy is iterated so that the release loop is not affected if unbinding removes entries
        // from the live list.
        List<iCharacterControllerBaseInterface> releaseList = new List<iCharacterControllerBaseInterface>();
        for (int i = 0; i < mAllActivedLocalCharacterList.Count; i++) {
            if (mAllActivedLocalCharacterList[i] != Player) {
                releaseList.Add(mAllActivedLocalCharacterList[i]);
            }
        }
        if (releaseList.Count > 0) {
            for (int i = 0; i < releaseList.Count; i++) {
                releaseList[i].UnbindCharacter();
                DiscardCharacterInstance(releaseList[i]);
            }
        }
        // Caches are reset after the release so that none of them returns a controller that has
        // gone back to a pool.
        _mLastCachedCharacterID_NeutralGroup = 0ul;
        _mLastCachedCharacterController_NeutralGroup = null;
        _mLastCachedCharacterID_CameraFollower = 0ul;
        _mLastCachedCharacterController_CameraFollower = null;
        _mLastCachedCharacterID_HeroTypeGroup = 0ul;
        _mLastCachedCharacterController_HeroTypeGroup = null;
        _mLastCachedCharacterID_EnemyGroup = 0ul;
        _mLastCachedCharacterController_EnemyGroup = null;
        _mLastCachedCharacterID_DamagedEnemyGroup = 0ul;
        _mLastCachedCharacterController_DamagedEnemyGroup = null;
        _mLastCachedCharacterID_AllGroup = 0ul;
        _mLastCachedCharacterController_AllGroup = null;
        _mLastCachedCharacterID_BattleAllGroup = 0ul;
        _mLastCachedCharacterController_BattleAllGroup = null;
        _mLastCachedCharacterID_PlayerCamp = 0ul;
        _mLastCachedCharacterController_PlayerCamp = null;
        _mLastCachedCharacterID_DamagedPlayerCamp = 0ul;
        _mLastCachedCharacterController_DamagedPlayerCamp = null;
        _mLastCachedCharacterID_Boss = 0ul;
        _mLastCachedCharacterController_Boss = null;
        _mLastCachedCharacterID_Summon = 0ul;
        _mLastCachedCharacterController_Summon = null;
        _mLastCachedCharacterID_RemoteSlavePlayerGroup = 0ul;
        _mLastCachedCharacterController_RemoteSlavePlayerGroup = null;
    }

    /// <summary>
    /// Clears the all-group and remote caches if they hold this player, then removes it from the
    /// remote registry.
    /// </summary>
    public void UnregisterRemoteSlavePlayerInstanceToLocalRemoteSlavePlayerDict(RemotePlayerController _character) {
        if (_character == null) {
            return;
        }
        if (_mLastCachedCharacterID_AllGroup == _character.ID) {
            _mLastCachedCharacterID_AllGroup = 0ul;
            _mLastCachedCharacterController_AllGroup = null;
        }
        if (_mLastCachedCharacterID_RemoteSlavePlayerGroup == _character.ID) {
            _mLastCachedCharacterID_RemoteSlavePlayerGroup = 0ul;
            _mLastCachedCharacterController_RemoteSlavePlayerGroup = null;
        }
        if (mAllLocalRemoteSlavePlayerCharacterDict.ContainsKey(_character.ID)) {
            mAllLocalRemoteSlavePlayerCharacterDict.Remove(_character.ID);
            mAllLocalRemoteSlavePlayerCharacterList.Remove(_character);
        }
    }

    /// <summary>
    /// Undoes RegisterCharacterInstanceToLocalActivedDict. It releases manual control if this
    /// character has it, notifies level logic, leaves the trigger group, clears every cache that
    /// holds its ID, and removes it from each group it is in. ID 0 is ignored.
    /// </summary>
    public void UnregisterCharacterInstanceFromLocalAcitvedDict(iCharacterControllerBaseInterface _character) {
        if (_character == null) {
            return;
        }
        if (_character.ID == 0ul) {
            return;
        }
        if (Manual == _character) {
            Manual = null;
        }
        // Level logic is told before any removal, while the character is still registered.
        LevelMainLogicModule.CharacterInvalidEvent(_character.ID);
        DelFromTriggerGroup(_character);
        if (_mLastCachedCharacterID_NeutralGroup == _character.ID) {
            _mLastCachedCharacterID_NeutralGroup = 0ul;
            _mLastCachedCharacterController_NeutralGroup = null;
        }
        if (_mLastCachedCharacterID_CameraFollower == _character.ID) {
            _mLastCachedCharacterID_CameraFollower = 0ul;
            _mLastCachedCharacterController_CameraFollower = null;
        }
        if (_mLastCachedCharacterID_HeroTypeGroup == _character.ID) {
            _mLastCachedCharacterID_HeroTypeGroup = 0ul;
            _mLastCachedCharacterController_HeroTypeGroup = null;
        }
        if (_mLastCachedCharacterID_EnemyGroup == _character.ID) {
            _mLastCachedCharacterID_EnemyGroup = 0ul;
            _mLastCachedCharacterController_EnemyGroup = null;
        }
        if (_mLastCachedCharacterID_DamagedEnemyGroup == _character.ID) {
            _mLastCachedCharacterID_DamagedEnemyGroup = 0ul;
            _mLastCachedCharacterController_DamagedEnemyGroup = null;
        }
        if (_mLastCachedCharacterID_AllGroup == _character.ID) {
            _mLastCachedCharacterID_AllGroup = 0ul;
            _mLastCachedCharacterController_AllGroup = null;
        }
        if (_mLastCachedCharacterID_BattleAllGroup == _character.ID) {
            _mLastCachedCharacterID_BattleAllGroup = 0ul;
            _mLastCachedCharacterController_BattleAllGroup = null;
        }
        if (_mLastCachedCharacterID_PlayerCamp == _character.ID) {
            _mLastCachedCharacterID_PlayerCamp = 0ul;
            _mLastCachedCharacterController_PlayerCamp = null;
        }
        if (_mLastCachedCharacterID_DamagedPlayerCamp == _character.ID) {
            _mLastCachedCharacterID_DamagedPlayerCamp = 0ul;
            _mLastCachedCharacterController_DamagedPlayerCamp = null;
        }
        if (_mLastCachedCharacterID_Boss == _character.ID) {
            _mLastCachedCharacterID_Boss = 0ul;
            _mLastCachedCharacterController_Boss = null;
        }
        if (_mLastCachedCharacterID_Summon == _character.ID) {
            _mLastCachedCharacterID_Summon = 0ul;
            _mLastCachedCharacterController_Summon = null;
        }
        if (_mLastCachedCharacterID_GuardianBattleEntityGroup == _character.ID) {
            _mLastCachedCharacterID_GuardianBattleEntityGroup = 0ul;
            _mLastCachedCharacterController_GuardianBattleEntityGroup = null;
        }
        if (mAllActivedLocalCharacterDict.ContainsKey(_character.ID)) {
            mAllActivedLocalCharacterDict.Remove(_character.ID);
            mAllActivedLocalCharacterList.Remove(_character);
            // The string key is read from the ulong map before that entry is removed; swapping
            // these two lines would lose the key.
            mActivedCharacterIDstringToulongLookbackDict.Remove(mActivedCharacterIDulongTostringLookbackDict[_character.ID]);
            mActivedCharacterIDulongTostringLookbackDict.Remove(_character.ID);
        }
        // Each group is checked separately because membership depends on the camp, class and flags
        // decided at registration.
        if (mAllActivedLocalEnemyCharacterDict.ContainsKey(_character.ID)) {
            mAllActivedLocalEnemyCharacterDict.Remove(_character.ID);
            mAllActivedLocalEnemyCharacterList.Remove(_character);
        }
        if (mAllActivedLocalGuardianBattleEntityDict.ContainsKey(_character.ID)) {
            mAllActivedLocalGuardianBattleEntityDict.Remove(_character.ID);
            mAllActivedLocalGuardianBattleEntityList.Remove(_character);
        }
        if (mAllActivedLocalNeutralCharacterDict.ContainsKey(_character.ID)) {
            mAllActivedLocalNeutralCharacterDict.Remove(_character.ID);
            mAllActivedLocalNeutralCharacterList.Remove(_character);
        }
        if (mAllActivedLocalHeroTypeEntityDict.ContainsKey(_character.ID)) {
            mAllActivedLocalHeroTypeEntityDict.Remove(_character.ID);
            mAllActivedLocalHeroTypeEntityList.Remove(_character);
        }
        if (mAllActivedLocalBattleCharacterDict.ContainsKey(_character.ID)) {
            mAllActivedLocalBattleCharacterDict.Remove(_character.ID);
            mAllActivedLocalBattleCharacterList.Remove(_character);
        }
        if (mAllActivedLocalEnemyBossDict.ContainsKey(_character.ID)) {
            mAllActivedLocalEnemyBossDict.Remove(_character.ID);
            mAllActivedLocalEnemyBossList.Remove(_character);
        }
        if (mAllActivedLocalSummonEntityDict.ContainsKey(_character.ID)) {
            mAllActivedLocalSummonEntityDict.Remove(_character.ID);
            mAllActivedLocalSummonEntityList.Remove(_character);
        }
        if (mAllActivedLocalDamagedEnemyCharacterDict.ContainsKey(_character.ID)) {
            mAllActivedLocalDamagedEnemyCharacterDict.Remove(_character.ID);
            mAllActivedLocalDamagedEnemyCharacterList.Remove(_character);
        }
        if (mAllActivedLocalPlayerCampCharacterDict.ContainsKey(_character.ID)) {
            mAllActivedLocalPlayerCampCharacterDict.Remove(_character.ID);
            mAllActivedLocalPlayerCampCharacterList.Remove(_character);
        }
        if (mAllActivedLocalDamagedLocalPlayerCampCharacterDict.ContainsKey(_character.ID)) {
            mAllActivedLocalDamagedLocalPlayerCampCharacterDict.Remove(_character.ID);
            mAllActivedLocalDamagedLocalPlayerCampCharacterList.Remove(_character);
        }
    }

    /// <summary>
    /// Registered IDs give their stored string, and 0 gives the error-ID string. Any other
    /// unregistered ID gives an empty string rather than its decimal form.
    /// </summary>
    public static string GetCharacterStringIDFromUlongID(ulong _id) {
        if (_id == 0ul) {
            return ErrorUniqueCharacterIDStr;
        }
        string idStr = null;
        if (mActivedCharacterIDulongTostringLookbackDict.TryGetValue(_id, out idStr)) {
            return idStr;
        }
        return string.Empty;
    }

    /// <summary>
    /// Empty input, the error-ID string and unknown strings all give 0.
    /// </summary>
    public static ulong GetCharacterUlongIDFromStringID(string _id) {
        if (string.IsNullOrEmpty(_id)) {
            return 0ul;
        }
        if (_id == ErrorUniqueCharacterIDStr) {
            return 0ul;
        }
        ulong id = 0ul;
        if (mActivedCharacterIDstringToulongLookbackDict.TryGetValue(_id, out id)) {
            return id;
        }
        return 0ul;
    }

    /// <summary>
    /// Built on first read and reused afterwards.
    /// </summary>
    public static string ErrorUniqueCharacterIDStr {
        get {
            if (mErrorUniqueCharacterIDStr == null) {
                mErrorUniqueCharacterIDStr = 0ul.ToString();
            }
            return mErrorUniqueCharacterIDStr;
        }
    }

    /// <summary>
    /// Only tests for a non-empty string; it does not check that the string is a registered or
    /// numeric ID.
    /// </summary>
    public static bool ValidUniqueIDStr(string _idStr) {
        if (string.IsNullOrEmpty(_idStr)) {
            return false;
        }
        return true;
    }

    public static string ErrorCharacterTemplateIDStr {
        get {
            if (mErrorCharacterTemplateIDStr == null) {
                mErrorCharacterTemplateIDStr = 0u.ToString();
            }
            return mErrorCharacterTemplateIDStr;
        }
    }

    /// <summary>
    /// Returns a controller to the PoolManager pool of its own class by testing the classes in
    /// turn. A class not listed here is only logged and is not pooled.
    /// </summary>
    public void DiscardCharacterInstance(iCharacterControllerBaseInterface _character) {
        if (_character == null) {
            return;
        }
        if (_character is cStandardBattleCharacterController) {
            PoolManager.Instance.Discard<cStandardBattleCharacterController>(_character as cStandardBattleCharacterController);
            return;
        }
        if (_character is cHeroController) {
            PoolManager.Instance.Discard<cHeroController>(_character as cHeroController);
            return;
        }
        if (_character is RemotePlayerController) {
            PoolManager.Instance.Discard<RemotePlayerController>(_character as RemotePlayerController);
            return;
        }
        if (_character is StaticDamagedAttackable_EnemyNPC) {
            PoolManager.Instance.Discard<StaticDamagedAttackable_EnemyNPC>(_character as StaticDamagedAttackable_EnemyNPC);
            return;
        }
        if (_character is StaticNoDamagedAttackable_EnemyNPC) {
            PoolManager.Instance.Discard<StaticNoDamagedAttackable_EnemyNPC>(_character as StaticNoDamagedAttackable_EnemyNPC);
            return;
        }
        if (_character is cResourceCharacterController) {
            PoolManager.Instance.Discard<cResourceCharacterController>(_character as cResourceCharacterController);
            return;
        }
        if (_character is cGuardCharacterController) {
            PoolManager.Instance.Discard<cGuardCharacterController>(_character as cGuardCharacterController);
            return;
        }
        if (_character is cFunctionNpcCharacterController) {
            PoolManager.Instance.Discard<cFunctionNpcCharacterController>(_character as cFunctionNpcCharacterController);
            return;
        }
        if (_character is cSummonBattleCharacterController) {
            PoolManager.Instance.Discard<cSummonBattleCharacterController>(_character as cSummonBattleCharacterController);
            return;
        }
        if (_character is SpiritBeastController) {
            PoolManager.Instance.Discard<SpiritBeastController>(_character as SpiritBeastController);
            return;
        }
        if (_character is GuardianBattleEntityController) {
            PoolManager.Instance.Discard<GuardianBattleEntityController>(_character as GuardianBattleEntityController);
            return;
        }
        HayUtil.Debug.LogError("[Discard AI Character严重错误][角色Class类别无法识别]");
    }

    /// <summary>
    /// Picks the controller class for a template's category and takes one from PoolManager under
    /// the NPC resource name. The instance comes back unbound, and player or unknown categories
    /// give null.
    /// </summary>
    private iCharacterControllerBaseInterface CreateAICharacterInstance(CharacterConfigDefine _config) {
        iCharacterControllerBaseInterface character = null;
        string resName = HitedColorEffectManager.EntityModelAdaptiveMainName(_config.mCharacterPrefabName, ResType.T_NPC);
        switch (_config.mCharacterCategory) {
        case CharacterConfigDefine.CharacterCategory.CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC:
        case CharacterConfigDefine.CharacterCategory.CATE_HERO_NPC:
            character = PoolManager.Instance.GetObject<cStandardBattleCharacterController>(resName, 2, 2, 0);
            return character;
        case CharacterConfigDefine.CharacterCategory.CATE_STATIC_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC:
            character = PoolManager.Instance.GetObject<StaticDamagedAttackable_EnemyNPC>(resName, 2, 2, 0);
            return character;
        case CharacterConfigDefine.CharacterCategory.CATE_STATIC_NODAMAGED_ATTACKABLE_ENEMY_NPC:
            character = PoolManager.Instance.GetObject<StaticNoDamagedAttackable_EnemyNPC>(resName, 2, 2, 0);
            return character;
        case CharacterConfigDefine.CharacterCategory.CATE_FUNCTION_NPC:
            character = PoolManager.Instance.GetObject<cFunctionNpcCharacterController>(resName, 2, 2, 0);
            return character;
        case CharacterConfigDefine.CharacterCategory.CATE_RESOURCE_NPC:
            character = PoolManager.Instance.GetObject<cResourceCharacterController>(resName, 2, 2, 0);
            return character;
        case CharacterConfigDefine.CharacterCategory.CATE_GUARD_NPC:
            character = PoolManager.Instance.GetObject<cGuardCharacterController>(resName, 2, 2, 0);
            return character;
        case CharacterConfigDefine.CharacterCategory.CATE_SUMMON_NPC:
            character = PoolManager.Instance.GetObject<cSummonBattleCharacterController>(resName, 2, 2, 0);
            return character;
        case CharacterConfigDefine.CharacterCategory.CATE_BATTLEBEAST:
            character = PoolManager.Instance.GetObject<SpiritBeastController>(resName, 2, 2, 0);
            return character;
        case CharacterConfigDefine.CharacterCategory.CATE_HEROGUARDIAN:
            character = PoolManager.Instance.GetObject<GuardianBattleEntityController>(resName, 2, 2, 0);
            return character;
        case CharacterConfigDefine.CharacterCategory.CATE_PLAYER:
            return null;
        default:
            return null;
        }
    }

    /// <summary>
    /// Skipped while cGameChiefDispatcher.IsSellte is set. A live character's string ID is
    /// converted and passed to the ulong overload.
    /// </summary>
    public void RequestCharacterDirectDead(string _characterIDStr, float _deadDelay) {
        if (cGameChiefDispatcher.IsSellte) {
            return;
        }
        if (string.IsNullOrEmpty(_characterIDStr)) {
            return;
        }
        if (!VerifyBattleEntityIsAlive(_characterIDStr)) {
            return;
        }
        ulong characterID = GetCharacterUlongIDFromStringID(_characterIDStr);
        RequestCharacterDirectDead(characterID, _deadDelay);
    }

    /// <summary>
    /// Schedules a direct death for a live character after _deadDelay, or after
    /// mCharacterDeadDelayTime when the delay is 0 or negative. For example, 0.5 waits 0.5 and 0
    /// waits 1.
    /// </summary>
    public void RequestCharacterDirectDead(ulong _characterID, float _deadDelay) {
        if (cGameChiefDispatcher.IsSellte) {
            return;
        }
        if (_characterID == 0ul) {
            return;
        }
        if (!VerifyBattleEntityIsAlive(_characterID)) {
            return;
        }
        CharacterDestroyEvent destroyEvent = TimerEventCreater.Timer<CharacterDestroyEvent>();
        if (destroyEvent != null) {
            destroyEvent.mCharacterID = _characterID;
            if (_deadDelay > 0f) {
                TimeDispatcher.Timer(new TimeDispatcher.TimerEvent(RequestCharacterDirectDeadHandler), destroyEvent, _deadDelay, false);
            } else {
                TimeDispatcher.Timer(new TimeDispatcher.TimerEvent(RequestCharacterDirectDeadHandler), destroyEvent, mCharacterDeadDelayTime, false);
            }
        }
    }

    /// <summary>
    /// Runs when the timer fires. The event object goes back to TimerEventCreater first, then the
    /// character is checked again because it may have died or left during the delay. If it is still
    /// alive, the death is passed to SkillExportDataSerializeModule.DirectDead and applied to the
    /// GameBattleEntity.
    /// </summary>
    private void RequestCharacterDirectDeadHandler(float time, BaseEventObject _deadEvent) {
        CharacterDestroyEvent destroyEvent = _deadEvent as CharacterDestroyEvent;
        ulong characterID = destroyEvent.mCharacterID;
        TimerEventCreater.Discard<CharacterDestroyEvent>(destroyEvent);
        if (!VerifyBattleEntityIsAlive(characterID)) {
            return;
        }
        GameBattleEntity entity = GameEntityManager.Get(characterID);
        if (entity == null) {
            return;
        }
        if (entity.IsDead) {
            return;
        }
        SkillExportDataSerializeModule.DirectDead(characterID, entity.EntityControlType, entity.eFaction, entity.IsSummon, entity.SummonMasterID, entity.SummonMasterEntityType);
        if (entity != null && !entity.IsDead) {
            entity.Dead(false);
        }
    }

    /// <summary>
    /// Takes the character out of its trigger group now and schedules its controller release after
    /// the larger of its DeadDelayTime and _deadDelay; for example, 2 and 0.5 give 2. When neither
    /// is positive, mCharacterDeadDelayTime is used.
    /// </summary>
    public void DeadMe(iCharacterControllerBaseInterface _character, float _deadDelay = 0f) {
        if (_character == null) {
            return;
        }
        // Leaving the trigger group here makes a group end when its last member dies, not when
        // that member is pooled.
        DelFromTriggerGroup(_character);
        CharacterDestroyEvent destroyEvent = TimerEventCreater.Timer<CharacterDestroyEvent>();
        if (destroyEvent != null) {
            destroyEvent.mCharacterID = _character.mCharacterID;
            if (_character.DeadDelayTime > 0f || _deadDelay > 0f) {
                TimeDispatcher.Timer(new TimeDispatcher.TimerEvent(DeadCharacterHandler), destroyEvent, Mathf.Max(_character.DeadDelayTime, _deadDelay), false);
            } else {
                TimeDispatcher.Timer(new TimeDispatcher.TimerEvent(DeadCharacterHandler), destroyEvent, mCharacterDeadDelayTime, false);
            }
        }
    }

    /// <summary>
    /// Looks the character up again at release time, so an ID that is no longer registered does
    /// nothing.
    /// </summary>
    private void DeadCharacterProcess(ulong _id) {
        if (!mAllActivedLocalCharacterDict.ContainsKey(_id)) {
            return;
        }
        iCharacterControllerBaseInterface character = mAllActivedLocalCharacterDict[_id];
        character.UnbindCharacter();
        DiscardCharacterInstance(character);
    }

    /// <summary>
    /// The ID is read before the event object is returned to its pool.
    /// </summary>
    private void DeadCharacterHandler(float time, BaseEventObject _deadEvent) {
        CharacterDestroyEvent destroyEvent = _deadEvent as CharacterDestroyEvent;
        DeadCharacterProcess(destroyEvent.mCharacterID);
        TimerEventCreater.Discard<CharacterDestroyEvent>(destroyEvent);
    }

    /// <summary>
    /// Restarts summon IDs from the pool's initial value.
    /// </summary>
    public static void ResetSummonMonsterIDPool() {
        mGlobalSummonMonsterIDPool = 4294977295ul;
    }

    /// <summary>
    /// Yields start+1 up to GlobalSummonMonsterIDPoolMAXValue in steps of 1. Once the counter
    /// reaches the maximum, the next read resets it and yields start+1 again, so IDs repeat after a
    /// full cycle.
    /// </summary>
    public static ulong UniqueSummonMonsterID {
        get {
            if (mGlobalSummonMonsterIDPool >= GlobalSummonMonsterIDPoolMAXValue) {
                ResetSummonMonsterIDPool();
            }
            return mGlobalSummonMonsterIDPool = mGlobalSummonMonsterIDPool + 1ul;
        }
    }

    /// <summary>
    /// Restarts level-buff IDs at 10000 above the summon maximum.
    /// </summary>
    public static void ResetLevelBuffMonsterIDPool() {
        mGlobalLevelBuffMonsterIDPool = GlobalSummonMonsterIDPoolMAXValue + 10000ul;
    }

    /// <summary>
    /// Yields the level-buff start+1 up to GlobalLevelBuffMonsterIDPoolMAXValue, then wraps back to
    /// start+1.
    /// </summary>
    public static ulong UniqueLevelBuffMonsterID {
        get {
            if (mGlobalLevelBuffMonsterIDPool >= GlobalLevelBuffMonsterIDPoolMAXValue) {
                ResetLevelBuffMonsterIDPool();
            }
            return mGlobalLevelBuffMonsterIDPool = mGlobalLevelBuffMonsterIDPool + 1ul;
        }
    }

    /// <summary>
    /// Clears the data tables and rebuilds them in the order Init uses. Local player info, the main
    /// controller module and the FSM globals are left alone.
    /// </summary>
    public void ReInit() {
        CharacterAnimationLenghtDict.Clear();
        CharacterActionSequenceUnitDict.Clear();
        mCharacterConfigDict.Clear();
        mMonsterActionDict.Clear();
        // InitCharacterDict needs the scratch set for GetLinkSkills, and Init leaves it null.
        if (_linkSkillFilters == null) {
            _linkSkillFilters = new Dictionary<int, SkillControllerContext>();
        }
        // The order matters: action units are built from the animation lengths, and monster
        // configurations read the monster actions.
        InitAnimationLenghtDict();
        InitActionSequenceUnitDict();
        InitMonsterActionDict();
        InitCharacterDict();
        SkillControllerContextManager.ProcessSkillChainCoolDownTime();
        SkillControllerContextManager.ProcessSkillSummonConfig();
    }

    /// <summary>
    /// First-time setup. It resets the local player info and initialises the main controller module
    /// and FSM globals. It then fills the tables in the same order as ReInit and processes skill
    /// chains and summon configs.
    /// </summary>
    public void Init() {
        ResetLocalPlayerInfo();
        MainControllerModule.Instance.Init();
        InitFsmGlobal();
        InitAnimationLenghtDict();
        InitActionSequenceUnitDict();
        InitMonsterActionDict();
        InitCharacterDict();
        SkillControllerContextManager.ProcessSkillChainCoolDownTime();
        SkillControllerContextManager.ProcessSkillSummonConfig();
        // The scratch set is released once configurations are built; ReInit recreates it.
        _linkSkillFilters = null;
    }

    /// <summary>
    /// Pushes the global animation-state parameters and movement constants that the controllers
    /// read.
    /// </summary>
    private static void InitFsmGlobal() {
        // Names and values are paired by index, so the values array must be at least as long as
        // the names array.
        if (GlobalDataDefine.GlobalMecanimaStateVarsName.Length > 0) {
            for (int i = 0; i < GlobalDataDefine.GlobalMecanimaStateVarsName.Length; i++) {
                PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalMecanimaStateVarsName[i], GlobalDataDefine.GlobalMecanimaStateVarsValue[i]);
            }
        }
        // Sets scene-wide physics gravity, which affects every rigidbody, not just characters.
        Physics.gravity = RootRigidbodyController.DefaultGravityValue;
        LocalMasterForceReportLocalPositionToServerDeltaTimeLenght = 0.033333335f;
        // Configured values in this method are stored in hundredths and divided by 100; for
        // example, 35 becomes 0.35.
        RemoteSlaveForceSyncRemotePositionMaxDistanceInSkillEventSkillAtkDisFactor = ConstValue.RemoteSlaveForceSyncRemotePositionMaxDistanceInSkillEventSkillAtkDisFactor.Value / 100f;
        CharacterConfigDefine.EnableRemoteSlaveSyncPositionInHitAction = ConstValue.EnableRemoteSlaveSyncPositionInHitAction.Value;
        CharacterConfigDefine.EnableRemoteSlaveSyncPositionSpeedFactorInHitAction = ConstValue.EnableRemoteSlaveSyncPositionSpeedFactorInHitAction.Value / 100f;
        // Fixed indices into GlobalVarsName are paired with fixed values, and they must stay in
        // step with that table's layout.
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[21], 0);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[17], 1);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[18], 2);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[19], 4);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[15], 6);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[20], 5);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[74], 0);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[71], 1);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[66], 2);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[63], 3);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[70], 4);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[67], 5);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[73], 6);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[72], 7);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[68], 8);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[65], 20);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[61], 30);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[64], 150);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[69], 200);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[62], 10000);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[6], 0.1f);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[4], 0.1f);
        // Maps navigation space layer names 0 to 19 onto a fixed set of global parameter slots.
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[213], NavigationDataDefine.SpaceLayer_Name[0]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[214], NavigationDataDefine.SpaceLayer_Name[1]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[225], NavigationDataDefine.SpaceLayer_Name[2]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[226], NavigationDataDefine.SpaceLayer_Name[3]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[227], NavigationDataDefine.SpaceLayer_Name[4]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[228], NavigationDataDefine.SpaceLayer_Name[5]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[229], NavigationDataDefine.SpaceLayer_Name[6]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[230], NavigationDataDefine.SpaceLayer_Name[7]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[231], NavigationDataDefine.SpaceLayer_Name[8]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[232], NavigationDataDefine.SpaceLayer_Name[9]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[215], NavigationDataDefine.SpaceLayer_Name[10]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[216], NavigationDataDefine.SpaceLayer_Name[11]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[217], NavigationDataDefine.SpaceLayer_Name[12]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[218], NavigationDataDefine.SpaceLayer_Name[13]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[219], NavigationDataDefine.SpaceLayer_Name[14]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[220], NavigationDataDefine.SpaceLayer_Name[15]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[221], NavigationDataDefine.SpaceLayer_Name[16]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[222], NavigationDataDefine.SpaceLayer_Name[17]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[223], NavigationDataDefine.SpaceLayer_Name[18]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[224], NavigationDataDefine.SpaceLayer_Name[19]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[2], ConstValue.JoystickMaxRotationSpeed.Value / 100f);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[13], ConstValue.RemoteSlaveForceSyncRemotePositionMaxDistanceInSkillEvent.Value / 100f);
        CharacterConfigDefine.EntityMoveRotationSpeed_LocalMaster = ConstValue.EntityMoveRotationSpeed_LocalMaster.Value / 100f;
        CharacterConfigDefine.EntityMoveRotationSpeed_RemoteSlave = ConstValue.EntityMoveRotationSpeed_RemoteSlave.Value / 100f;
    }

    /// <summary>
    /// Follows LinkSkill links from the start skill and returns the chain, beginning with the start
    /// skill. It stops at ErrorSkillTemplateID, an invalid skill, a skill already in the chain, or
    /// a skill of a different type. For example, 101 to 102 to 103 and back to 101 gives [101, 102,
    /// 103]. An invalid start gives an empty list.
    /// </summary>
    public static List<int> GetLinkSkills(int _startSkillTemplate, uint _characterTemplateID) {
        // The shared scratch set is emptied first, so only one chain walk can use it at a time.
        if (_linkSkillFilters.Count > 0) {
            _linkSkillFilters.Clear();
        }
        List<int> linkSkills = new List<int>();
        if (!SkillControllerContextManager.Valid(_startSkillTemplate)) {
            return linkSkills;
        }
        int skillID = _startSkillTemplate;
        SkillControllerContextConfigData.SkillType skillType = SkillControllerContextManager.SkillType(skillID);
        linkSkills.Add(skillID);
        _linkSkillFilters.Add(skillID, null);
        while (true) {
            skillID = SkillControllerContextManager.LinkSkill(skillID);
            if (skillID == SkillControllerContextManager.ErrorSkillTemplateID) {
                break;
            }
            if (!SkillControllerContextManager.Valid(skillID)) {
                return linkSkills;
            }
            // A repeat ends the walk, which keeps cyclic links from looping forever.
            if (_linkSkillFilters.ContainsKey(skillID)) {
                return linkSkills;
            }
            // Chains stay within the start skill's type.
            if (SkillControllerContextManager.SkillType(skillID) != skillType) {
                return linkSkills;
            }
            linkSkills.Add(skillID);
            _linkSkillFilters.Add(skillID, null);
        }
        return linkSkills;
    }

    /// <summary>
    /// Builds a CharacterConfigDefine for each usable row of the hero table, then of the monster
    /// table, and adds each to mCharacterConfigDict. Both passes convert hundredth-based table
    /// values and check death effect and sound resources. They also expand each skill slot into its
    /// link chain, drop repeated skills and fill the AI settings.
    /// </summary>
    private void InitCharacterDict() {
        CharacterConfigDefine config = null;
        List<HeroStruct> heroes = ViSealedDB<HeroStruct>.Datas;
        // An empty hero table ends the method before the monster table is read.
        if (heroes.Count == 0) {
            return;
        }
        foreach (HeroStruct hero in heroes) {
            // Rows need a positive ID and a real prefab name.
            if (hero.ID > 0 && !string.IsNullOrEmpty(hero.PrefabName) && hero.PrefabName != CharacterConfigDefine.EmptyResName) {
                config = new CharacterConfigDefine((uint)hero.ID, hero.PrefabName);
                // The radius is in hundredths. SECTIONCELLLENGTHHALF is added, the sum is
                // truncated to a whole number and the result is kept at least 1; for example, a
                // sum of 2.7 becomes 2.
                config.mCharacterRadius = hero.Radius / 100f;
                config.mCharacterRadius = (int)((config.mCharacterRadius + SectionCell.SECTIONCELLLENGTHHALF) / 1f) * 1f;
                config.mCharacterRadius = Mathf.Clamp(config.mCharacterRadius, 1f, float.MaxValue);
                config.JewelryWingSize = hero.WingField / 100f;
                config.EntityName = UICommon.GetTextName(hero.NameID);
                config.EntityNote = hero.Note;
                config.ChararcterType = CharacterConfigDefine.MonsterType.MonsterType_Hero;
                // A speed of 0 or below marks the hero as unable to move.
                config.mCharacterBaseMoveSpeed = hero.BattleAtt.MoveSpeed / 100f;
                if (config.mCharacterBaseMoveSpeed <= 0f) {
                    config.mCharacterBaseMoveSpeed = 0f;
                    config.mEntityCanMove = false;
                } else {
                    config.mEntityCanMove = true;
                }
                // Each death effect or sound is kept only if it is set, is not the placeholder
                // name and is present locally; otherwise it is empty.
                if (string.IsNullOrEmpty(hero.DeathEffect1) || hero.DeathEffect1 == CharacterConfigDefine.EmptyResName) {
                    config.mCharacterDeadEffectName_Standard = string.Empty;
                } else if (LocalValidResourceDescSerialization.VerifyLocalRes(hero.DeathEffect1, ResType.T_SkillEffect)) {
                    config.mCharacterDeadEffectName_Standard = hero.DeathEffect1;
                } else {
                    config.mCharacterDeadEffectName_Standard = string.Empty;
                }
                config.mCharacterDeadEffectTimeLenght_Standard = CharacterConfigDefine.DeadEffectDefaultTimeLenght;
                if (string.IsNullOrEmpty(hero.DeathSound1) || hero.DeathSound1 == CharacterConfigDefine.EmptyResName) {
                    config.mCharacterDeadSoundName_Standard = string.Empty;
                } else if (LocalValidResourceDescSerialization.VerifyLocalRes(hero.DeathSound1, ResType.T_EffectSound)) {
                    config.mCharacterDeadSoundName_Standard = hero.DeathSound1;
                } else {
                    config.mCharacterDeadSoundName_Standard = string.Empty;
                }
                if (string.IsNullOrEmpty(hero.DeathEffect2) || hero.DeathEffect2 == CharacterConfigDefine.EmptyResName) {
                    config.mCharacterDeadEffectName_HeavyHit = string.Empty;
                } else if (LocalValidResourceDescSerialization.VerifyLocalRes(hero.DeathEffect2, ResType.T_SkillEffect)) {
                    config.mCharacterDeadEffectName_HeavyHit = hero.DeathEffect2;
                } else {
                    config.mCharacterDeadEffectName_HeavyHit = string.Empty;
                }
                config.mCharacterDeadEffectTimeLenght_HeavyHit = CharacterConfigDefine.DeadEffectDefaultTimeLenght;
                if (string.IsNullOrEmpty(hero.DeathSound2) || hero.DeathSound2 == CharacterConfigDefine.EmptyResName) {
                    config.mCharacterDeadSoundName_HeavyHit = string.Empty;
                } else if (LocalValidResourceDescSerialization.VerifyLocalRes(hero.DeathSound2, ResType.T_EffectSound)) {
                    config.mCharacterDeadSoundName_HeavyHit = hero.DeathSound2;
                } else {
                    config.mCharacterDeadSoundName_HeavyHit = string.Empty;
                }
                config.AutoReviveCount = 0;
                config.ReviveEffectName = string.Empty;
                config.ReviveEffectTimeLenght = CharacterConfigDefine.DeadEffectDefaultTimeLenght;
                config.ReviveSoundName = string.Empty;
                config.DeathDisappearDelayTime = 0f;
                config.PlayTurnAction = false;
                config.EntityRotateSpeed = 30f;
                // ServantType 1 marks a player hero.
                config.IsPlayer = hero.ServantType == 1;
                config.HitEffectScale = hero.EffectScale / 100f;
                // Only the lower bound applies: a value below MinHitEffectScaleLimit is raised to
                // it and larger values are kept.
                config.HitEffectScale = Mathf.Clamp(config.HitEffectScale, CharacterConfigDefine.MinHitEffectScaleLimit, config.HitEffectScale);
                config.mAntiHeavyHitDownEvent = false;
                config.mAntiPush = false;
                config.mAntiIdleHit = false;
                config.mEnableHitLookAtAction = true;
                config.mEnableHitColorEffect = true;
                config.EnableDeadBodyDownEffect = hero.DeathType == 0;
                config.mDeadBodyDownSpeed = CharacterConfigDefine.DeadBodyDownSpeedDefault;
                config.mDeadBodyDownDistance = CharacterConfigDefine.DeadBodyDownDistanceDefault;
                // Hero templates use the player category, so CreateAICharacterInstance returns
                // null for them and heroes are built through CreateLocalHeroCharacter.
                config.mCharacterCategory = CharacterConfigDefine.CharacterCategory.CATE_PLAYER;
                config.mCharacterTableType = CharacterConfigDefine.CharacterTableType.TABLE_HERO;
                config.mIsMeleeCareer = hero.DistanceType == 0;
                config.mElementType = CharacterConfigDefine.ElementTypeTran(hero.ElementType);
                config.mAttackType = CharacterConfigDefine.AttackTypeTran(hero.ATKType);
                config.mDefinitionType = CharacterConfigDefine.DefinitionTypeTran(hero.DefinitionType);
                config.CharacterScale = hero.Scale / 100f;
                // Slots start as ErrorSkillTemplateID, so empty slots keep that value.
                List<int> slotSkills = new List<int>();
                for (int i = 0; i < CharacterConfigDefine.MaxSkillSlot; i++) {
                    slotSkills.Add(SkillControllerContextManager.ErrorSkillTemplateID);
                }
                // Up to MaxSkillSlot hero skills fill their own slot index. Invalid IDs and IDs
                // already in an earlier slot leave the slot empty.
                List<int> heroSkills = AttributeControler.Instance.GetHeroSkillList(hero.ID);
                int skillCount = Mathf.Min(heroSkills.Count, CharacterConfigDefine.MaxSkillSlot);
                for (int i = 0; i < skillCount; i++) {
                    int skillID = heroSkills[i];
                    if (skillID > 0 && SkillControllerContextManager.Valid(skillID) && !slotSkills.Contains(skillID)) {
                        slotSkills[i] = skillID;
                    }
                }
                // Eleven skill groups exist, and heroes use only group 0.
                config.BindSkills = new int[11][][];
                List<List<int>> linkSkillsList = new List<List<int>>();
                if (slotSkills.Count > 0) {
                    Dictionary<int, int> usedSkills = new Dictionary<int, int>();
                    List<List<int>> filteredList = new List<List<int>>();
                    for (int i = 0; i < slotSkills.Count; i++) {
                        if (slotSkills[i] == SkillControllerContextManager.ErrorSkillTemplateID) {
                            linkSkillsList.Add(null);
                        } else {
                            // Each filled slot expands to its link chain.
                            List<int> linkSkills = GetLinkSkills(slotSkills[i], (uint)hero.ID);
                            linkSkillsList.Add(linkSkills);
                        }
                    }
                    bool hasSkill = false;
                    // A skill already placed in an earlier slot's chain is dropped from later
                    // chains, so chains [10, 11] and [11, 12] become [10, 11] and [12]. A chain
                    // left empty becomes null.
                    for (int i = 0; i < linkSkillsList.Count; i++) {
                        List<int> chain = new List<int>();
                        if (linkSkillsList[i] != null) {
                            for (int j = 0; j < linkSkillsList[i].Count; j++) {
                                if (!usedSkills.ContainsKey(linkSkillsList[i][j])) {
                                    chain.Add(linkSkillsList[i][j]);
                                    usedSkills.Add(linkSkillsList[i][j], linkSkillsList[i][j]);
                                }
                            }
                        }
                        if (chain.Count > 0) {
                            hasSkill = true;
                            filteredList.Add(chain);
                        } else {
                            filteredList.Add(null);
                        }
                    }
                    linkSkillsList = filteredList;
                    // With no skills at all, group 0 stays null.
                    if (hasSkill) {
                        config.BindSkills[0] = new int[CharacterConfigDefine.MaxSkillSlot][];
                        for (int i = 0; i < linkSkillsList.Count; i++) {
                            if (linkSkillsList[i] == null) {
                                config.BindSkills[0][i] = null;
                            } else if (linkSkillsList[i].Count > 0) {
                                config.BindSkills[0][i] = linkSkillsList[i].ToArray();
                            } else {
                                config.BindSkills[0][i] = null;
                            }
                            // Each slot's chain, including a null one, is passed to AddSkillChain.
                            SkillControllerContextManager.AddSkillChain(config.BindSkills[0][i]);
                        }
                    } else {
                        config.BindSkills[0] = null;
                    }
                }
                // Heroes get no born skill.
                config.BornSkill = SkillControllerContextManager.ErrorSkillTemplateID;
                // A dead skill must be valid and flagged as a dead skill; otherwise the error ID
                // is used.
                if (hero.DeadSkill > 0) {
                    if (SkillControllerContextManager.Valid(hero.DeadSkill) && SkillControllerContextManager.DeadSkill(hero.DeadSkill)) {
                        config.DeadSkill = hero.DeadSkill;
                    } else {
                        config.DeadSkill = SkillControllerContextManager.ErrorSkillTemplateID;
                    }
                } else {
                    config.DeadSkill = SkillControllerContextManager.ErrorSkillTemplateID;
                }
                // RollSkill becomes the sprint skill when it is valid.
                if (hero.RollSkill.Value > 0) {
                    if (SkillControllerContextManager.Valid(hero.RollSkill.Value)) {
                        config.SprintSkill = hero.RollSkill.Value;
                    } else {
                        config.SprintSkill = SkillControllerContextManager.ErrorSkillTemplateID;
                    }
                } else {
                    config.SprintSkill = SkillControllerContextManager.ErrorSkillTemplateID;
                }
                config.CameraDistance = CharacterConfigDefine.DefaultCharacterRadius;
                config.HitedEffectName = string.Empty;
                config.HitedEffectTiemLenght = 0f;
                config.HitDownIdleTimeLenght = CharacterConfigDefine.DefaultHitDownIdleTimeLenght;
                if (config.mCharacterCategory != CharacterConfigDefine.CharacterCategory.CATA_UNKOWN) {
                    config.AIConfig = new AIConfigDataDefine();
                    config.AIConfig.AI = CharacterConfigDefine.GetAIType(config.ChararcterType);
                    config.AIConfig.Skip_SpecialEvent = AIConfigDataDefine.Skip_SpecialEvent_Default;
                    config.AIConfig.Skip_FriendBlock1 = AIConfigDataDefine.Skip_FriendBlock1_Default;
                    config.AIConfig.SkillTypeFilter_FriendBlock1 = AIConfigDataDefine.SkillTypeFilter_FriendBlock1_Default;
                    config.AIConfig.Skip_FriendBlock2 = AIConfigDataDefine.Skip_FriendBlock2_Default;
                    config.AIConfig.SkillTypeFilter_FriendBlock2 = AIConfigDataDefine.SkillTypeFilter_FriendBlock2_Default;
                    config.AIConfig.Skip_FriendBlock3 = AIConfigDataDefine.Skip_FriendBlock3_Default;
                    config.AIConfig.SkillTypeFilter_FriendBlock3 = AIConfigDataDefine.SkillTypeFilter_FriendBlock3_Default;
                    config.AIConfig.Skip_FriendBlock4 = AIConfigDataDefine.Skip_FriendBlock4_Default;
                    config.AIConfig.SkillTypeFilter_FriendBlock4 = AIConfigDataDefine.SkillTypeFilter_FriendBlock4_Default;
                    config.AIConfig.Skip_FriendBlock5 = AIConfigDataDefine.Skip_FriendBlock5_Default;
                    config.AIConfig.SkillTypeFilter_FriendBlock5 = AIConfigDataDefine.SkillTypeFilter_FriendBlock5_Default;
                    // The manual field is in hundredths. It is raised to at least radius + 1, then
                    // 1 is added and the result truncated, so 3.4 gives 4 and 3.0 gives 4.
                    config.AIConfig.ManualField = hero.View / 100f;
                    config.AIConfig.ManualField = Mathf.Clamp(config.AIConfig.ManualField, config.mCharacterRadius + 1f, config.AIConfig.ManualField);
                    config.AIConfig.ManualField = (int)((config.AIConfig.ManualField + 1f) / 1f) * 1f;
                    config.AIConfig.AIDisposition_EnableHitAndRun = hero.HitAndRun != 0;
                    // A positive safe range is measured from the character's edge by adding the
                    // radius, so 200 with radius 1 gives 3. A zero or negative value turns it off.
                    config.AIConfig.AIDisposition_SafeRang = hero.SafeRange / 100f;
                    if (config.AIConfig.AIDisposition_SafeRang > 0f) {
                        config.AIConfig.AIDisposition_SafeRang = config.mCharacterRadius + config.AIConfig.AIDisposition_SafeRang;
                    } else {
                        config.AIConfig.AIDisposition_SafeRang = 0f;
                    }
                    // AI disposition is skipped when neither hit-and-run nor a safe range is on.
                    config.AIConfig.Skip_AIDisposition = !(config.AIConfig.AIDisposition_EnableHitAndRun || config.AIConfig.AIDisposition_SafeRang > 0f);
                    // Dodge works the same way: a positive range enables dodging and adds the
                    // radius.
                    config.AIConfig.AIDisposition_DodgeRang = hero.DodgeRang / 100f;
                    if (config.AIConfig.AIDisposition_DodgeRang > 0f) {
                        config.AIConfig.AIDisposition_EnableDodge = true;
                        config.AIConfig.AIDisposition_DodgeRang = config.mCharacterRadius + config.AIConfig.AIDisposition_DodgeRang;
                    } else {
                        config.AIConfig.AIDisposition_EnableDodge = false;
                        config.AIConfig.AIDisposition_DodgeRang = 0f;
                    }
                    config.AIConfig.Skip_EnemyBlock1 = AIConfigDataDefine.Skip_EnemyBlock1_Default;
                    config.AIConfig.SkillTypeFilter_EnemyBlock1 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock1_Default;
                    config.AIConfig.Skip_EnemyBlock2 = AIConfigDataDefine.Skip_EnemyBlock2_Default;
                    config.AIConfig.SkillTypeFilter_EnemyBlock2 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock2_Default;
                    config.AIConfig.Skip_EnemyBlock3 = AIConfigDataDefine.Skip_EnemyBlock3_Default;
                    config.AIConfig.SkillTypeFilter_EnemyBlock3 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock3_Default;
                    config.AIConfig.Skip_EnemyBlock4 = AIConfigDataDefine.Skip_EnemyBlock4_Default;
                    config.AIConfig.SkillTypeFilter_EnemyBlock4 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock4_Default;
                    config.AIConfig.Skip_EnemyBlock5 = AIConfigDataDefine.Skip_EnemyBlock5_Default;
                    config.AIConfig.SkillTypeFilter_EnemyBlock5 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock5_Default;
                    AddCharacterConfigDataToDict(config);
                }
            }
        }
        // Monster pass; an empty table skips it.
        List<MonsterBasic> monsters = ViSealedDB<MonsterBasic>.Datas;
        if (monsters.Count == 0) {
            return;
        }
        foreach (MonsterBasic monster in monsters) {
            if (monster.ID > 0 && !string.IsNullOrEmpty(monster.PrefabName) && monster.PrefabName != CharacterConfigDefine.EmptyResName) {
                config = new CharacterConfigDefine((uint)monster.ID, monster.PrefabName);
                // Same radius rounding as heroes, but without the minimum of 1.
                config.mCharacterRadius = monster.Radius / 100f;
                config.mCharacterRadius = (int)((config.mCharacterRadius + SectionCell.SECTIONCELLLENGTHHALF) / 1f) * 1f;
                config.EntityName = monster._Name;
                config.EntityNote = monster.Note;
                // Unknown monster types are skipped.
                config.ChararcterType = CharacterConfigDefine.MonsterTypeTran(monster.MonsterType);
                if (config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Unknown) {
                    continue;
                }
                config.JewelryWingSize = 1f;
                // MoveType 0 means the monster runs.
                bool isRun = monster.MoveType == 0;
                config.m_bIsRun = isRun;
                config.mCharacterBaseMoveSpeed = monster.MoveSpeed / 100f;
                if (config.mCharacterBaseMoveSpeed <= 0f) {
                    config.mCharacterBaseMoveSpeed = 0f;
                    config.mEntityCanMove = false;
                } else {
                    config.mEntityCanMove = true;
                }
                if (string.IsNullOrEmpty(monster.DeathEffect1) || monster.DeathEffect1 == CharacterConfigDefine.EmptyResName) {
                    config.mCharacterDeadEffectName_Standard = string.Empty;
                } else if (LocalValidResourceDescSerialization.VerifyLocalRes(monster.DeathEffect1, ResType.T_SkillEffect)) {
                    config.mCharacterDeadEffectName_Standard = monster.DeathEffect1;
                } else {
                    config.mCharacterDeadEffectName_Standard = string.Empty;
                }
                config.mCharacterDeadEffectTimeLenght_Standard = CharacterConfigDefine.DeadEffectDefaultTimeLenght;
                if (string.IsNullOrEmpty(monster.DeathSound1) || monster.DeathSound1 == CharacterConfigDefine.EmptyResName) {
                    config.mCharacterDeadSoundName_Standard = string.Empty;
                } else if (LocalValidResourceDescSerialization.VerifyLocalRes(monster.DeathSound1, ResType.T_EffectSound)) {
                    config.mCharacterDeadSoundName_Standard = monster.DeathSound1;
                } else {
                    config.mCharacterDeadSoundName_Standard = string.Empty;
                }
                if (string.IsNullOrEmpty(monster.DeathEffect2) || monster.DeathEffect2 == CharacterConfigDefine.EmptyResName) {
                    config.mCharacterDeadEffectName_HeavyHit = string.Empty;
                } else if (LocalValidResourceDescSerialization.VerifyLocalRes(monster.DeathEffect2, ResType.T_SkillEffect)) {
                    config.mCharacterDeadEffectName_HeavyHit = monster.DeathEffect2;
                } else {
                    config.mCharacterDeadEffectName_HeavyHit = string.Empty;
                }
                config.mCharacterDeadEffectTimeLenght_HeavyHit = CharacterConfigDefine.DeadEffectDefaultTimeLenght;
                if (string.IsNullOrEmpty(monster.DeathSound2) || monster.DeathSound2 == CharacterConfigDefine.EmptyResName) {
                    config.mCharacterDeadSoundName_HeavyHit = string.Empty;
                } else if (LocalValidResourceDescSerialization.VerifyLocalRes(monster.DeathSound2, ResType.T_EffectSound)) {
                    config.mCharacterDeadSoundName_HeavyHit = monster.DeathSound2;
                } else {
                    config.mCharacterDeadSoundName_HeavyHit = string.Empty;
                }
                config.AutoReviveCount = 0;
                config.ReviveEffectName = string.Empty;
                config.ReviveEffectTimeLenght = CharacterConfigDefine.DeadEffectDefaultTimeLenght;
                config.ReviveSoundName = string.Empty;
                // Disappear delay, turn action, rotation speed (30 when not positive, otherwise
                // hundredths), knockback and idle-hit resistance, and hit turning all come
                // straight from the row.
                config.DeathDisappearDelayTime = monster.DeathTime / 100f;
                config.PlayTurnAction = monster.TurnAction == 1;
                config.EntityRotateSpeed = monster.Palstance <= 0f ? 30f : monster.Palstance / 100f;
                // A non-zero KnockBack sets both heavy-hit-down resistance and push resistance.
                config.mAntiHeavyHitDownEvent = monster.KnockBack != 0;
                config.mAntiPush = monster.KnockBack != 0;
                config.mAntiIdleHit = monster.IdleHit == 1;
                // HitTurn 0 enables the look-at reaction.
                config.mEnableHitLookAtAction = monster.HitTurn == 0;
                config.mEnableHitColorEffect = monster.HitWhiteLight != 0;
                config.mDeadBodyDownSpeed = monster.DeathFallSpeed / 100f;
                config.mDeadBodyDownDistance = monster.DeathFallDis / 100f;
                // The body-sinking effect needs DeathType 0 and a positive speed and distance.
                config.EnableDeadBodyDownEffect = monster.DeathType == 0 && config.mDeadBodyDownSpeed > 0f && config.mDeadBodyDownDistance > 0f;
                config.IsPlayer = false;
                config.HitEffectScale = monster.EffectScale / 100f;
                config.HitEffectScale = Mathf.Clamp(config.HitEffectScale, CharacterConfigDefine.MinHitEffectScaleLimit, config.HitEffectScale);
                config.mIsMeleeCareer = monster.DistanceType == 0;
                config.mElementType = CharacterConfigDefine.ElementTypeTran(monster.Element);
                config.mAttackType = CharacterConfigDefine.AttackTypeTran(monster.ATKType);
                config.CharacterScale = monster.Scale / 100f;
                config.mDefinitionType = HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ATTACK;
                // A type with no category mapping is skipped.
                config.mCharacterCategory = CharacterConfigDefine.CharacterCategoryTran(config.ChararcterType);
                if (config.mCharacterCategory == CharacterConfigDefine.CharacterCategory.CATA_UNKOWN) {
                    continue;
                }
                config.mCharacterTableType = CharacterConfigDefine.CharacterTableType.TABLE_MONSTER;
                // Group 0 holds the monster's own skills; group 1 onward holds one group per
                // MonsterAction section.
                List<List<List<int>>> skillGroups = new List<List<List<int>>>();
                List<int> slotSkills = new List<int>();
                for (int i = 0; i < CharacterConfigDefine.MaxSkillSlot; i++) {
                    slotSkills.Add(SkillControllerContextManager.ErrorSkillTemplateID);
                }
                List<List<int>> linkSkillsList = new List<List<int>>();
                // Only the first five slots come from SkillID, so it must have at least five
                // entries. Invalid or repeated IDs leave a slot empty.
                for (int i = 0; i < 5; i++) {
                    if (monster.SkillID[i] > 0 && SkillControllerContextManager.Valid(monster.SkillID[i]) && !slotSkills.Contains(monster.SkillID[i])) {
                        slotSkills[i] = monster.SkillID[i];
                    }
                }
                if (slotSkills.Count > 0) {
                    for (int i = 0; i < slotSkills.Count; i++) {
                        if (slotSkills[i] == SkillControllerContextManager.ErrorSkillTemplateID) {
                            linkSkillsList.Add(null);
                        } else {
                            List<int> linkSkills = GetLinkSkills(slotSkills[i], (uint)monster.ID);
                            linkSkillsList.Add(linkSkills);
                        }
                    }
                    skillGroups.Add(linkSkillsList);
                } else {
                    skillGroups.Add(null);
                }
                // With a valid action, MAX_SECTION section groups follow; without one, ten null
                // groups are added. Either way the total is meant to match the 11 BindSkills
                // entries.
                if (monster.ActionID.Value > 0) {
                    if (ValidMonsterAction(monster.ActionID.Value)) {
                        config.BindMonsterActionID = monster.ActionID.Value;
                        config.BindMonsterAction = GetMonsterAction(config.BindMonsterActionID);
                        MonsterAction monsterAction = monster.ActionID.Data;
                        // 1 + MAX_SECTION groups must fit in the 11 BindSkills entries, and
                        // MAX_SKILL must not exceed MaxSkillSlot for the slot list below.
                        for (int sectionIndex = 0; sectionIndex < MonsterAction.MAX_SECTION; sectionIndex++) {
                            List<int> sectionSkills = new List<int>();
                            for (int i = 0; i < CharacterConfigDefine.MaxSkillSlot; i++) {
                                sectionSkills.Add(SkillControllerContextManager.ErrorSkillTemplateID);
                            }
                            List<List<int>> sectionLinkSkills = new List<List<int>>();
                            MonsterAction.MonsterActionNode section = monsterAction.Sections[sectionIndex];
                            // Unset nodes, invalid IDs and repeats within the section leave their
                            // slot empty.
                            for (int skillIndex = 0; skillIndex < MonsterAction.MAX_SKILL; skillIndex++) {
                                if (!section.Skills[skillIndex].kNode.Verify) {
                                    continue;
                                }
                                if (section.Skills[skillIndex].kNode.Data.ID > 0 && SkillControllerContextManager.Valid(section.Skills[skillIndex].kNode.Data.ID) && !sectionSkills.Contains(section.Skills[skillIndex].kNode.Data.ID)) {
                                    sectionSkills[skillIndex] = section.Skills[skillIndex].kNode.Data.ID;
                                }
                            }
                            if (sectionSkills.Count > 0) {
                                for (int i = 0; i < sectionSkills.Count; i++) {
                                    if (sectionSkills[i] == SkillControllerContextManager.ErrorSkillTemplateID) {
                                        sectionLinkSkills.Add(null);
                                    } else {
                                        List<int> linkSkills = GetLinkSkills(sectionSkills[i], (uint)monster.ID);
                                        sectionLinkSkills.Add(linkSkills);
                                    }
                                }
                                skillGroups.Add(sectionLinkSkills);
                            } else {
                                skillGroups.Add(null);
                            }
                        }
                    } else {
                        for (int i = 1; i < 11; i++) {
                            skillGroups.Add(null);
                        }
                    }
                } else {
                    for (int i = 1; i < 11; i++) {
                        skillGroups.Add(null);
                    }
                }
                // Repeats are removed within each group only, unlike the hero pass with its single
                // group. A group with no skills left becomes null.
                if (skillGroups.Count > 0) {
                    List<List<List<int>>> filteredGroups = new List<List<List<int>>>();
                    for (int groupIndex = 0; groupIndex < skillGroups.Count; groupIndex++) {
                        if (skillGroups[groupIndex] != null) {
                            if (skillGroups[groupIndex].Count > 0) {
                                // Reset for each group, so the same skill can appear in different
                                // sections.
                                Dictionary<int, int> usedSkills = new Dictionary<int, int>();
                                List<List<int>> filteredGroup = new List<List<int>>();
                                bool hasSkill = false;
                                for (int chainIndex = 0; chainIndex < skillGroups[groupIndex].Count; chainIndex++) {
                                    List<int> filteredChain = new List<int>();
                                    if (skillGroups[groupIndex][chainIndex] != null) {
                                        for (int i = 0; i < skillGroups[groupIndex][chainIndex].Count; i++) {
                                            if (!usedSkills.ContainsKey(skillGroups[groupIndex][chainIndex][i])) {
                                                filteredChain.Add(skillGroups[groupIndex][chainIndex][i]);
                                                usedSkills.Add(skillGroups[groupIndex][chainIndex][i], skillGroups[groupIndex][chainIndex][i]);
                                            }
                                        }
                                    }
                                    if (filteredChain.Count > 0) {
                                        hasSkill = true;
                                        filteredGroup.Add(filteredChain);
                                    } else {
                                        filteredGroup.Add(null);
                                    }
                                }
                                if (filteredGroup.Count > 0) {
                                    if (hasSkill) {
                                        filteredGroups.Add(filteredGroup);
                                    } else {
                                        filteredGroups.Add(null);
                                    }
                                } else {
                                    filteredGroups.Add(null);
                                }
                            } else {
                                filteredGroups.Add(null);
                            }
                        } else {
                            filteredGroups.Add(null);
                        }
                    }
                    skillGroups = filteredGroups;
                }
                // Null groups leave their BindSkills entry null, and non-empty chains are
                // registered with AddSkillChain. Unlike the hero pass, null slots are not passed
                // to it.
                if (skillGroups.Count > 0) {
                    config.BindSkills = new int[11][][];
                    for (int groupIndex = 0; groupIndex < skillGroups.Count; groupIndex++) {
                        List<List<int>> group = skillGroups[groupIndex];
                        if (group != null && group.Count > 0) {
                            config.BindSkills[groupIndex] = new int[CharacterConfigDefine.MaxSkillSlot][];
                            for (int chainIndex = 0; chainIndex < group.Count; chainIndex++) {
                                if (group[chainIndex] != null) {
                                    if (group[chainIndex].Count > 0) {
                                        config.BindSkills[groupIndex][chainIndex] = group[chainIndex].ToArray();
                                        SkillControllerContextManager.AddSkillChain(config.BindSkills[groupIndex][chainIndex]);
                                    } else {
                                        config.BindSkills[groupIndex][chainIndex] = null;
                                    }
                                } else {
                                    config.BindSkills[groupIndex][chainIndex] = null;
                                }
                            }
                        }
                    }
                }
                // A born skill is used only if it is valid.
                if (monster.BornSkill > 0) {
                    if (SkillControllerContextManager.Valid(monster.BornSkill)) {
                        config.BornSkill = monster.BornSkill;
                    } else {
                        config.BornSkill = SkillControllerContextManager.ErrorSkillTemplateID;
                    }
                } else {
                    config.BornSkill = SkillControllerContextManager.ErrorSkillTemplateID;
                }
                if (monster.DeadSkill > 0) {
                    if (SkillControllerContextManager.Valid(monster.DeadSkill) && SkillControllerContextManager.DeadSkill(monster.DeadSkill)) {
                        config.DeadSkill = monster.DeadSkill;
                    } else {
                        config.DeadSkill = SkillControllerContextManager.ErrorSkillTemplateID;
                    }
                } else {
                    config.DeadSkill = SkillControllerContextManager.ErrorSkillTemplateID;
                }
                // Monsters have no sprint or passive skills.
                config.SprintSkill = SkillControllerContextManager.ErrorSkillTemplateID;
                config.PassiveSkills = null;
                config.CameraDistance = CharacterConfigDefine.DefaultCharacterRadius;
                config.HitedEffectName = string.Empty;
                config.HitedEffectTiemLenght = 3f;
                config.HitDownIdleTimeLenght = CharacterConfigDefine.DefaultHitDownIdleTimeLenght;
                if (config.mCharacterCategory != CharacterConfigDefine.CharacterCategory.CATA_UNKOWN) {
                    config.AIConfig = new AIConfigDataDefine();
                    // Monsters use the default AI and manual field.
                    config.AIConfig.AI = AIConfigDataDefine.AI_Default;
                    config.AIConfig.Skip_SpecialEvent = AIConfigDataDefine.Skip_SpecialEvent_Default;
                    config.AIConfig.Skip_FriendBlock1 = AIConfigDataDefine.Skip_FriendBlock1_Default;
                    config.AIConfig.SkillTypeFilter_FriendBlock1 = AIConfigDataDefine.SkillTypeFilter_FriendBlock1_Default;
                    config.AIConfig.Skip_FriendBlock2 = AIConfigDataDefine.Skip_FriendBlock2_Default;
                    config.AIConfig.SkillTypeFilter_FriendBlock2 = AIConfigDataDefine.SkillTypeFilter_FriendBlock2_Default;
                    config.AIConfig.Skip_FriendBlock3 = AIConfigDataDefine.Skip_FriendBlock3_Default;
                    config.AIConfig.SkillTypeFilter_FriendBlock3 = AIConfigDataDefine.SkillTypeFilter_FriendBlock3_Default;
                    config.AIConfig.Skip_FriendBlock4 = AIConfigDataDefine.Skip_FriendBlock4_Default;
                    config.AIConfig.SkillTypeFilter_FriendBlock4 = AIConfigDataDefine.SkillTypeFilter_FriendBlock4_Default;
                    config.AIConfig.Skip_FriendBlock5 = AIConfigDataDefine.Skip_FriendBlock5_Default;
                    config.AIConfig.SkillTypeFilter_FriendBlock5 = AIConfigDataDefine.SkillTypeFilter_FriendBlock5_Default;
                    config.AIConfig.ManualField = AIConfigDataDefine.ManualFieldDefault;
                    config.AIConfig.AIDisposition_EnableHitAndRun = monster.HiAndRun != 0;
                    // A positive safe range adds the radius. Other values are kept as they are and
                    // count as off in Skip_AIDisposition.
                    config.AIConfig.AIDisposition_SafeRang = monster.SafeRand / 100f;
                    if (config.AIConfig.AIDisposition_SafeRang > 0f) {
                        config.AIConfig.AIDisposition_SafeRang = config.mCharacterRadius + config.AIConfig.AIDisposition_SafeRang;
                    }
                    config.AIConfig.Skip_AIDisposition = !(config.AIConfig.AIDisposition_EnableHitAndRun || config.AIConfig.AIDisposition_SafeRang > 0f);
                    config.AIConfig.AIDisposition_DodgeRang = monster.DodgeRang / 100f;
                    if (config.AIConfig.AIDisposition_DodgeRang > 0f) {
                        config.AIConfig.AIDisposition_EnableDodge = true;
                        config.AIConfig.AIDisposition_DodgeRang = config.mCharacterRadius + config.AIConfig.AIDisposition_DodgeRang;
                    } else {
                        config.AIConfig.AIDisposition_EnableDodge = false;
                        config.AIConfig.AIDisposition_DodgeRang = 0f;
                    }
                    config.AIConfig.Skip_EnemyBlock1 = AIConfigDataDefine.Skip_EnemyBlock1_Default;
                    config.AIConfig.SkillTypeFilter_EnemyBlock1 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock1_Default;
                    config.AIConfig.Skip_EnemyBlock2 = AIConfigDataDefine.Skip_EnemyBlock2_Default;
                    config.AIConfig.SkillTypeFilter_EnemyBlock2 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock2_Default;
                    config.AIConfig.Skip_EnemyBlock3 = AIConfigDataDefine.Skip_EnemyBlock3_Default;
                    config.AIConfig.SkillTypeFilter_EnemyBlock3 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock3_Default;
                    config.AIConfig.Skip_EnemyBlock4 = AIConfigDataDefine.Skip_EnemyBlock4_Default;
                    config.AIConfig.SkillTypeFilter_EnemyBlock4 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock4_Default;
                    config.AIConfig.Skip_EnemyBlock5 = AIConfigDataDefine.Skip_EnemyBlock5_Default;
                    config.AIConfig.SkillTypeFilter_EnemyBlock5 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock5_Default;
                    AddCharacterConfigDataToDict(config);
                }
            }
        }
        // The scratch set is emptied after the last chain walk.
        if (_linkSkillFilters.Count > 0) {
            _linkSkillFilters.Clear();
        }
    }

    /// <summary>
    /// Null is ignored. Dictionary.Add throws on a template ID that is already present.
    /// </summary>
    private void AddCharacterConfigDataToDict(CharacterConfigDefine _configData) {
        if (_configData == null) {
            return;
        }
        mCharacterConfigDict.Add(_configData.mCharacterTemplateID, _configData);
    }

    /// <summary>
    /// This and the following getters return a default when the template is unknown: null, an empty
    /// name, wing size 1, the error skill ID, or the default radius.
    /// </summary>
    public CharacterConfigDefine GetCharacterConfig(uint _characterTemplateID) {
        CharacterConfigDefine config = null;
        if (mCharacterConfigDict.TryGetValue(_characterTemplateID, out config)) {
            return config;
        }
        return null;
    }

    public string GetCharacterConfigPrefabName(uint _characterTemplateID) {
        CharacterConfigDefine config = null;
        if (mCharacterConfigDict.TryGetValue(_characterTemplateID, out config)) {
            return config.mCharacterPrefabName;
        }
        return string.Empty;
    }

    public float GetCharacterConfigJewelryWingSize(uint _characterTemplateID) {
        CharacterConfigDefine config = null;
        if (mCharacterConfigDict.TryGetValue(_characterTemplateID, out config)) {
            return config.JewelryWingSize;
        }
        return 1f;
    }

    public int GetBornSkill(uint _characterTemplateID) {
        CharacterConfigDefine config = null;
        if (mCharacterConfigDict.TryGetValue(_characterTemplateID, out config)) {
            return config.BornSkill;
        }
        return SkillControllerContextManager.ErrorSkillTemplateID;
    }

    public int GetSprintSkill(uint _characterTemplateID) {
        CharacterConfigDefine config = null;
        if (mCharacterConfigDict.TryGetValue(_characterTemplateID, out config)) {
            return config.SprintSkill;
        }
        return SkillControllerContextManager.ErrorSkillTemplateID;
    }

    public float GetCharacterCameraFactor(uint _characterTemplateID) {
        CharacterConfigDefine config = null;
        if (mCharacterConfigDict.TryGetValue(_characterTemplateID, out config)) {
            return config.CameraDistance;
        }
        return CharacterConfigDefine.DefaultCharacterRadius;
    }

    /// <summary>
    /// Moves the player to the world's entry position when its x and z are off the valid navigation
    /// grid. Entry coordinates are in hundredths, so 1250 becomes 12.5.
    /// </summary>
    public static void ValidPlayerPosition() {
        if (Player == null) {
            return;
        }
        Vector3 position = Player.RootPosition;
        if (NavigationCommon.IsValidGrid(position.x, position.z)) {
            return;
        }
        Vector3 enterPosition = new Vector3(GameWorld.Instance.Info.EnterPosition.Data.Pos.X / 100f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Y / 100f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Z / 100f);
        Player.SetPosition(enterPosition);
    }

    /// <summary>
    /// Same test as VerifyLocalPlayer.
    /// </summary>
    public static bool HasPlayer {
        get {
            return Player != null;
        }
    }

    public static cPlayerController Player {
        get {
            return mPlayerController;
        }
    }

    public static bool HasManual {
        get {
            return Manual != null;
        }
    }

    /// <summary>
    /// Switching to a new controller clears the old one's Manual flag, sets the new one's, and
    /// copies the current auto-play flag. Assigning the current controller again changes nothing,
    /// including Auto.
    /// </summary>
    public static iCharacterControllerBaseInterface Manual {
        get {
            return mManualController;
        }
        set {
            if (value != null) {
                if (mManualController != value) {
                    if (mManualController != null) {
                        mManualController.Manual = false;
                    }
                    mManualController = value;
                    mManualController.Manual = true;
                    mManualController.Auto = ManualAutoPlayModuleManager.mAutoPlayFlag;
                }
            } else {
                // Null releases the current controller's flag and clears the field.
                if (mManualController != null) {
                    mManualController.Manual = false;
                }
                mManualController = null;
            }
        }
    }

    public void Enterfield(ulong _friendID, Vector3 _position, float eulerAngleY = 0f, int BattleSkill = 0, bool isManual = false) {
    }

    public void EnterBattlefield(ulong _friendID, Vector3 _position, float eulerAngleY = 0f, int BattleSkill = 0, bool isManual = false) {
    }

    public void ExitBattlefield(ulong _friendID) {
    }

    /// <summary>
    /// Gives manual control to the character with this ID, found through GetCharacterInAllGroup so
    /// the local player's ID also works; an unknown ID logs a warning. If the character is not
    /// already manual, it also sets the regroup flag, shows a green indicator and updates the HUD.
    /// </summary>
    public void SwitchManualToLocalEntity(ulong _friendID) {
        if (_friendID == 0ul) {
            return;
        }
        iCharacterControllerBaseInterface friendCharacter = GetCharacterInAllGroup(_friendID);
        if (friendCharacter == null) {
            HayUtil.Debug.LogWarning("_friendCharacter==null:" + _friendID);
            return;
        }
        if (Manual != friendCharacter) {
            CameraProxyController.EnableSmoothCameraMoveFlag = false;
            Manual = friendCharacter;
            ManualAutoPlayModuleManager.HeroMasterExecReGroupAction = true;
            ShowIndicator(_friendID, Color.green);
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null) {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetControlledID(friendCharacter.ID, friendCharacter.TemplateID);
            }
        }
    }

    /// <summary>
    /// Unknown IDs are ignored.
    /// </summary>
    public void ShowIndicator(ulong _id, Color _maskColor) {
        iCharacterControllerBaseInterface character = GetCharacterInAllGroup(_id);
        if (character != null) {
            character.ShowIndicator(_maskColor);
        }
    }

    public void HideIndicator(ulong _id) {
        iCharacterControllerBaseInterface character = GetCharacterInAllGroup(_id);
        if (character != null) {
            character.HideIndicator();
        }
    }

    /// <summary>
    /// Gives manual control to the local player. Player must exist, since its ID is read whenever
    /// Manual differs from it.
    /// </summary>
    public void SwitchManualToLocalPlayer() {
        if (Manual == Player) {
            return;
        }
        Manual = Player;
        ManualAutoPlayModuleManager.HeroMasterExecReGroupAction = true;
        CameraProxyController.EnableSmoothCameraMoveFlag = false;
        ShowIndicator(Player.ID, Color.green);
        if (AllWndInstance.Instance.BattleWndInstance.HudComp != null) {
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetControlledID(Player.ID, Player.TemplateID);
        }
    }

    /// <summary>
    /// Hands manual control back to the player. The field is cleared directly so the setter does
    /// not write Manual = false to the departing controller; _friend is not used.
    /// </summary>
    public void ManualFriendIsDestory(iCharacterControllerBaseInterface _friend) {
        if (Manual == Player) {
            return;
        }
        mManualController = null;
        Manual = Player;
    }

    /// <summary>
    /// Same test as HasPlayer.
    /// </summary>
    public static bool VerifyLocalPlayer {
        get {
            return mPlayerController != null;
        }
    }

    /// <summary>
    /// Created on first access and registered for memory events at that moment.
    /// </summary>
    public static cCharacterManager Instance {
        get {
            if (_mInstance == null) {
                _mInstance = new cCharacterManager();
                _mInstance.RegisterListenMemoryEvent();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public static Dictionary<uint, CharacterConfigDefine> ConfigDict {
        get {
            return mCharacterConfigDict;
        }
    }

    /// <summary>
    /// This and the type checks below return false when no configurations are loaded or the
    /// template is unknown.
    /// </summary>
    public static bool IsNormalEnemy(uint _templateID) {
        if (mCharacterConfigDict == null) {
            return false;
        }
        if (mCharacterConfigDict.Count == 0) {
            return false;
        }
        if (mCharacterConfigDict.ContainsKey(_templateID)) {
            return mCharacterConfigDict[_templateID].ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Normal;
        }
        return false;
    }

    public static bool IsSummonEntityType(uint _templateID) {
        if (mCharacterConfigDict == null) {
            return false;
        }
        if (mCharacterConfigDict.Count == 0) {
            return false;
        }
        if (mCharacterConfigDict.ContainsKey(_templateID)) {
            return mCharacterConfigDict[_templateID].ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Summon;
        }
        return false;
    }

    public static bool IsSpiritBeastEntityType(uint _templateID) {
        if (mCharacterConfigDict == null) {
            return false;
        }
        if (mCharacterConfigDict.Count == 0) {
            return false;
        }
        if (mCharacterConfigDict.ContainsKey(_templateID)) {
            return mCharacterConfigDict[_templateID].IsBattleBeast;
        }
        return false;
    }

    public static bool IsHeroGuardianBattleEntityType(uint _templateID) {
        if (mCharacterConfigDict == null) {
            return false;
        }
        if (mCharacterConfigDict.Count == 0) {
            return false;
        }
        if (mCharacterConfigDict.ContainsKey(_templateID)) {
            return mCharacterConfigDict[_templateID].IsHeroGuardian;
        }
        return false;
    }

    public static bool IsHeroEntityType(uint _templateID) {
        if (mCharacterConfigDict == null) {
            return false;
        }
        if (mCharacterConfigDict.Count == 0) {
            return false;
        }
        if (mCharacterConfigDict.ContainsKey(_templateID)) {
            return mCharacterConfigDict[_templateID].IsHeroTable;
        }
        return false;
    }

    public static bool IsMainCityNPCType(uint _templateID) {
        if (mCharacterConfigDict == null) {
            return false;
        }
        if (mCharacterConfigDict.Count == 0) {
            return false;
        }
        if (mCharacterConfigDict.ContainsKey(_templateID)) {
            return mCharacterConfigDict[_templateID].ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_MainCityNPC;
        }
        return false;
    }

    /// <summary>
    /// Uses a single TryGetValue lookup.
    /// </summary>
    public static bool IsBattleEntityTranAvatar(uint _templateID) {
        if (mCharacterConfigDict == null) {
            return false;
        }
        if (mCharacterConfigDict.Count == 0) {
            return false;
        }
        CharacterConfigDefine config = null;
        if (mCharacterConfigDict.TryGetValue(_templateID, out config)) {
            return config.IsBattleEntityTranAvatar;
        }
        return false;
    }

    /// <summary>
    /// False for 0 or for an unloaded template. The template setters and the avatar refresh depend
    /// on this check.
    /// </summary>
    public bool ValidTemplate(uint _templateID) {
        if (_templateID == 0u) {
            return false;
        }
        return mCharacterConfigDict.ContainsKey(_templateID);
    }

    public bool ValidMonsterAction(int _actionID) {
        return mMonsterActionDict.ContainsKey(_actionID);
    }

    public MonsterAction GetMonsterAction(int _actionID) {
        MonsterAction action = null;
        if (mMonsterActionDict.TryGetValue(_actionID, out action)) {
            return action;
        }
        return null;
    }

    /// <summary>
    /// Loads MonsterAction rows; when IDs repeat, the first row is kept.
    /// </summary>
    public void InitMonsterActionDict() {
        List<MonsterAction> actions = ViSealedDB<MonsterAction>.Datas;
        if (actions.Count == 0) {
            return;
        }
        foreach (MonsterAction action in actions) {
            if (!mMonsterActionDict.ContainsKey(action.ID)) {
                mMonsterActionDict.Add(action.ID, action);
            }
        }
    }

    /// <summary>
    /// Only characters with a main-controller object are added. Adding the same transform twice
    /// throws, since Dictionary.Add does.
    /// </summary>
    public void AddInLookBackDict(iCharacterControllerBaseInterface _character) {
        if (_character == null) {
            return;
        }
        if (_character.MainControllerObject == null) {
            return;
        }
        mLookBackCharacterAndControllerDict.Add(_character.MainControllerObject.transform, _character);
    }

    /// <summary>
    /// The cache is reset when it holds this character, so GetCharacterFromMainController cannot
    /// return it afterwards.
    /// </summary>
    public void DelFromLookBackDict(iCharacterControllerBaseInterface _character) {
        if (_character == null) {
            return;
        }
        if (_character.MainControllerObject == null) {
            return;
        }
        if (mLastCachedController_mLookBackCharacterAndControllerDict == _character) {
            mLastCachedObject = null;
            mLastCachedController_mLookBackCharacterAndControllerDict = null;
        }
        if (mLookBackCharacterAndControllerDict.ContainsKey(_character.MainControllerObject.transform)) {
            mLookBackCharacterAndControllerDict.Remove(_character.MainControllerObject.transform);
        }
    }

    /// <summary>
    /// Repeated queries for the same transform are answered from the one-entry cache. Null and
    /// unknown transforms give null without touching the cache.
    /// </summary>
    public iCharacterControllerBaseInterface GetCharacterFromMainController(Transform _obj) {
        if (_obj != null) {
            if (mLastCachedObject == _obj) {
                return mLastCachedController_mLookBackCharacterAndControllerDict;
            }
            iCharacterControllerBaseInterface character = null;
            if (mLookBackCharacterAndControllerDict.TryGetValue(_obj, out character)) {
                mLastCachedObject = _obj;
                mLastCachedController_mLookBackCharacterAndControllerDict = character;
                return character;
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// Builds one ActionSequenceUnit per character and action from the animation lengths, so
    /// InitAnimationLenghtDict must run first.
    /// </summary>
    public void InitActionSequenceUnitDict() {
        foreach (KeyValuePair<string, Dictionary<string, float>> characterPair in CharacterAnimationLenghtDict) {
            Dictionary<string, ActionSequenceUnit> unitDict = new Dictionary<string, ActionSequenceUnit>();
            // Add throws if the character name already has units, so the table must be cleared
            // before a rebuild, as ReInit does.
            CharacterActionSequenceUnitDict.Add(characterPair.Key, unitDict);
            Dictionary<string, float> lenghtDict = characterPair.Value;
            foreach (KeyValuePair<string, float> actionPair in lenghtDict) {
                ActionSequenceUnit unit = new ActionSequenceUnit();
                unit.ActionName = actionPair.Key;
                // Each unit plays once from the start, returns to idle when done, and begins with
                // its full length remaining. AdditionParameter is set to float.MinValue.
                unit.AdditionParameter = float.MinValue;
                unit.OnceMode = true;
                unit.StopToIdleMode = true;
                unit.AnimationStartTime = 0f;
                unit.AnimationSourceLenght = actionPair.Value;
                unit.AnimationLenghtRemaind = actionPair.Value;
                unit.FullActionName = MecanimaControlParameter.GetFullMecanimaStateName(actionPair.Key);
                unitDict.Add(actionPair.Key, unit);
            }
        }
    }

    /// <summary>
    /// Loads the AnimationConfig prefab and merges every clip description into
    /// CharacterAnimationLenghtDict by character and action name. The loaded object is destroyed on
    /// every path after the load, and later entries overwrite earlier ones with the same names.
    /// </summary>
    public static void InitAnimationLenghtDict() {
        GameObject configObject = ResourceMoudle.LoadGameObject(AnimationConfigDataPrefab, ResType.T_ConfigData);
        if (configObject == null) {
            return;
        }
        AnimationDescDataSerialization descData = configObject.GetComponent<AnimationDescDataSerialization>();
        if (descData == null) {
            Object.Destroy(configObject);
            return;
        }
        if (descData.CharacterAnimationClipDataDesc == null) {
            Object.Destroy(configObject);
            return;
        }
        if (descData.CharacterAnimationClipDataDesc.Length == 0) {
            Object.Destroy(configObject);
            return;
        }
        foreach (CharacterAnimationClipDesc clipDesc in descData.CharacterAnimationClipDataDesc) {
            if (clipDesc == null) {
                continue;
            }
            if (clipDesc.ClipAttribute == null) {
                continue;
            }
            if (clipDesc.ClipAttribute.Length == 0) {
                continue;
            }
            // Descriptions with no attributes were skipped above; new character names get an empty
            // table here.
            if (!CharacterAnimationLenghtDict.ContainsKey(clipDesc.Name)) {
                CharacterAnimationLenghtDict.Add(clipDesc.Name, new Dictionary<string, float>());
            }
            Dictionary<string, float> lenghtDict = CharacterAnimationLenghtDict[clipDesc.Name];
            foreach (CharacterAnimationClipAttribute clipAttribute in clipDesc.ClipAttribute) {
                if (lenghtDict.ContainsKey(clipAttribute.Name)) {
                    lenghtDict[clipAttribute.Name] = clipAttribute.Lenght;
                } else {
                    lenghtDict.Add(clipAttribute.Name, clipAttribute.Lenght);
                }
            }
        }
        Object.Destroy(configObject);
    }

    /// <summary>
    /// Null when the character has no entry.
    /// </summary>
    public Dictionary<string, ActionSequenceUnit> GetActionSequenceUnitDict(string _name) {
        Dictionary<string, ActionSequenceUnit> unitDict = null;
        if (CharacterActionSequenceUnitDict.TryGetValue(_name, out unitDict)) {
            return unitDict;
        }
        return null;
    }

    public Dictionary<string, float> GetAnimationLenghtDict(string _name) {
        Dictionary<string, float> lenghtDict = null;
        if (CharacterAnimationLenghtDict.TryGetValue(_name, out lenghtDict)) {
            return lenghtDict;
        }
        return null;
    }

    /// <summary>
    /// Gives the stored length, or DefaultCharacterAnimationLenght when either name is empty or
    /// missing.
    /// </summary>
    public static float GetAnimationLenght(string _characterName, string _actionName) {
        if (string.IsNullOrEmpty(_characterName) || string.IsNullOrEmpty(_actionName)) {
            return DefaultCharacterAnimationLenght;
        }
        Dictionary<string, float> lenghtDict = null;
        if (CharacterAnimationLenghtDict.TryGetValue(_characterName, out lenghtDict)) {
            float lenght = DefaultCharacterAnimationLenght;
            if (lenghtDict.TryGetValue(_actionName, out lenght)) {
                return lenght;
            }
            return DefaultCharacterAnimationLenght;
        }
        return DefaultCharacterAnimationLenght;
    }

    /// <summary>
    /// Same lookup, but misses give ErrorCharacterAnimationLenght so they can be told apart from
    /// real lengths.
    /// </summary>
    public static float GetAnimationLenghtWithError(string _characterName, string _actionName) {
        if (string.IsNullOrEmpty(_characterName) || string.IsNullOrEmpty(_actionName)) {
            return ErrorCharacterAnimationLenght;
        }
        Dictionary<string, float> lenghtDict = null;
        if (CharacterAnimationLenghtDict.TryGetValue(_characterName, out lenghtDict)) {
            float lenght = ErrorCharacterAnimationLenght;
            if (lenghtDict.TryGetValue(_actionName, out lenght)) {
                return lenght;
            }
            return ErrorCharacterAnimationLenght;
        }
        return ErrorCharacterAnimationLenght;
    }
}
