/*
 * Holds the shared runtime state of a battle character and the logic for the most recent attacker,
 * wing accessories, mounts, network position and skill sync, and boss-camera binding. Wing
 * placement depends on mount state: while mounted the wing goes to the bound RiderController,
 * otherwise under the wing link node. The mount routines therefore remove the wing before
 * releasing a rider, and they swap the head bar's anchor between the rider and the character.
 * Remote receivers and the local sync unit are held in fields that must be bound before the sync,
 * report and tick methods do anything. Without a bound receiver or unit, those calls are dropped.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public abstract partial class iCharacterControllerBaseInterface : iManagedObjectInterface
{
    /// <summary>
    /// String keys for guardian-position child nodes. The _Rider variant is a separate key for the
    /// mounted model, so the two never match each other.
    /// </summary>
    public static readonly string GuardianPositionNodeKey_RiderModel = "GuardianPositionNode_Rider";
    public static readonly string GuardianPositionNodeKey = "GuardianPositionNode";
    public static readonly string JewelryWingLinkNodeKeyWord = "JewelryWingLink";
    public static readonly string RiderLinkNodeKeyWord = "RiderLink";

    /// <summary>
    /// Cooldown value used by manual-move and AI switching logic. Kept as a shared static so every
    /// character reads the same value.
    /// </summary>
    public static readonly float ManualMoveAICoolDownTime = 0.5f;

    public static readonly string mWeaponNamePrefix = "Weapon_";
    public static readonly string mPickAgentObjectName = "PickAgent";
    public static readonly string mDamageObjectName = "DamageAgent";
    public static readonly string mHitedEffectPositionObjectName = "HitedEffectAgent";
    public static readonly string mShootPositionAgentObjectName = "ShootAgent";
    public static readonly string mDummyObjectNamePrefix = "dummy_";
    public static readonly string LQEffectObjectNamePrefix = "Effect_LQ_";
    public static readonly string CharacterStickEffectObjectNamePrefix = "Effect_CharacterStick_";

    public static readonly string mRootDummyObjectName = "Root";
    public static readonly string mRootDummyObjectNameLower = "root";
    public static readonly string mBloodDummyObjectName = "TopPoint";
    public static readonly string mBloodDummyObjectName_RiderModel = "TopPoint_Rider";
    public static readonly string mDamageDummyObjectName = "top";
    public static readonly string mTreatDummyObjectName = "right";
    public static readonly string mNameDummyObjectName = "left";

    public static readonly string mManualIndicatorName = "Effect_Checked";

    public static readonly string mCharacterShowName = "Shadow";

    /// <summary>
    /// Static counters shared across every character instance of every subclass, not kept per
    /// character. Both start at 1.
    /// </summary>
    public static int mUniqueHitedAgentID = 1;
    public static int mUniqueAttackAgentID = 1;

    private static readonly string HitDummyObjectKey = "hit_";

    public static readonly float SpaceBlockPositionSyncDistanceMinLimit = 0.5f;

    public static readonly string MianControllerObjectName = "MainPrimaryController";

    /// <summary>
    /// Starts at float.MinValue. QueryHurter only subtracts this time after checking that
    /// mLastHurter is non-zero, and HurtEvent sets the two together.
    /// </summary>
    public float mLastHurtTime = float.MinValue;
    private string mJewelryWingName = string.Empty;
    private float mJewelryWingSize = 1.0f;
    public Vector3 mMasterActiveMoveVector = Vector3.zero;

    private static readonly Vector3 mDefaultSkillPosition = new Vector3(10000.0f, 100000.0f, 10000.0f);
    private bool mDisableSyncBossCameraPositionAction = true;

    public static readonly uint DelayProcessUnloadSkillBuffFrameCount = 2;

    public static readonly float DeadTimeAppendEffectTime = 0.2f;

    public static readonly string AI_MainControllerFsmName = "AI_MainController";
    public static readonly string Hero_MainControllerFsmName = "Hero_MainController";
    public static readonly string Manual_MainControllerFsmName = "Manual_MainController";
    public static readonly string RemoteSlave_MainControllerFsmName = "RemoteSlave_MainController";

    public static readonly string RadialBlurShaderName = "Hidden/radialBlur";

    public static readonly float mDefaultDeadDelayTime = 5.0f;
    public static readonly float mDeadMinDelayTime = 0.20f;

    /// <summary>
    /// Keeps only the most recent hurter. Each call overwrites both the id and the time stamp taken
    /// from HurterDataUnit.TimeMark. Passing 0 makes QueryHurter report no hurter.
    /// </summary>
    public void HurtEvent(ulong _hurtID)
    {
        mLastHurter = _hurtID;
        mLastHurtTime = HurterDataUnit.TimeMark;
    }

    /// <summary>
    /// Returns the last hurter id and writes the seconds since that hit into _timelenght. With no
    /// hurter it returns 0 and leaves float.MaxValue. If cCharacterManager no longer accepts the
    /// stored id as a skill-valid character, the id is cleared to 0 but the elapsed time is still
    /// computed. For example, a hit at TimeMark 12.0 queried at 15.5 yields 3.5.
    /// </summary>
    public ulong QueryHurter(ref float _timelenght)
    {
        _timelenght = float.MaxValue;
        if (mLastHurter == 0x0uL)
        {
            return mLastHurter;
        }
        if (!cCharacterManager.SkillValidCharacter(this, mLastHurter, true))
        {
            mLastHurter = 0x0uL;
        }
        _timelenght = HurterDataUnit.TimeMark - mLastHurtTime;
        return mLastHurter;
    }

    /// <summary>
    /// Id of the most recent character that hurt this one. 0 means none recorded or cleared by
    /// QueryHurter.
    /// </summary>
    public ulong mLastHurter;

    /// <summary>
    /// ----------------------------------------------------------------------------------
    /// 翅膀
    /// </summary>
    private Transform mJewelryWingLinkNode = null;
    /// <summary>
    /// The wing instance this character created and owns. TakeOffJewelryWing detaches and destroys
    /// it.
    /// </summary>
    private GameObject mJewelryWingObject = null;
    /// <summary>
    /// Set true only at the end of a successful AttachJewelryWing, and cleared by
    /// TakeOffJewelryWing.
    /// </summary>
    private bool mEquipWing = false;
    public bool EquipWing
    {
        get { return mEquipWing; }
    }
    public string JewelryWingName
    {
        get { return mJewelryWingName; }
    }

    public float JewelryWingScale
    {
        get
        {
            return mJewelryWingSize;
        }
    }
    /// <summary>
    /// Returns true only when a wing is equipped, its name matches, and its stored size equals the
    /// size the current mount state would give now. That size is the rider config's wing size when
    /// mounted, else JewelryWingSize. Mounting or dismounting can therefore make a still-equipped
    /// wing fail this check.
    /// </summary>
    public bool VerifyWing(string _wingName)
    {
        if (!EquipWing) { return false; }
        if (string.IsNullOrEmpty(_wingName)) { return false; }
        // The default of 1.0 is always replaced by one of the two branches below.
        float _jewelryWingSize = 1.0f;
        if (EquipRider)
        {
            _jewelryWingSize = cCharacterManager.Instance.GetCharacterConfigJewelryWingSize(EquipRiderID);
        }
        else
        {
            _jewelryWingSize = JewelryWingSize;
        }
        return (mJewelryWingName == _wingName) && (mJewelryWingSize == _jewelryWingSize);
    }
    /// <summary>
    /// Equips a wing by resource name. The size is chosen from mount state first. If the same wing
    /// at the same size is already on, nothing happens; otherwise the old wing is removed before
    /// loading. If the resource check or load fails after that removal, the character ends with no
    /// wing.
    /// </summary>
    public void AttachJewelryWing(string _wingName)
    {
        if (string.IsNullOrEmpty(_wingName)) { return; }
        float _jewelryWingSize = 1.0f;
        if (EquipRider)
        {
            _jewelryWingSize = cCharacterManager.Instance.GetCharacterConfigJewelryWingSize(EquipRiderID);
        }
        else
        {
            _jewelryWingSize = JewelryWingSize;
        }

        if (mEquipWing)
        {
            // Exact name and size match means the existing wing already fits, so reloading is
            // skipped.
            if ((mJewelryWingName == _wingName) && (mJewelryWingSize == _jewelryWingSize)) { return; }
            TakeOffJewelryWing();
        }
        string _local_wingName = _wingName;
        if (string.IsNullOrEmpty(_local_wingName)) { return; }
        // Loading is attempted only when the local resource descriptor lists this name as a
        // T_JewelryItem.
        if (!LocalValidResourceDescSerialization.VerifyLocalRes(_local_wingName, global::ResType.T_JewelryItem)) { return; }
        GameObject _newWingObject = ResourceMoudle.LoadGameObject(_local_wingName, global::ResType.T_JewelryItem);
        if (_newWingObject == null) { return; }
        // While mounted, the rider's RiderAttachJewelryWing decides where the wing is parented.
        // Otherwise it goes under this character's wing link node.
        if (EquipRider)
        {
            if (mBindRider != null)
            {
                mBindRider.RiderAttachJewelryWing(_newWingObject);
            }
        }
        else
        {
            // The link node's own scale is reset to one. The wing size is instead passed to a
            // ParticleScaleComp on the wing's parent below.
            mJewelryWingLinkNode.localScale = Vector3.one;
            _newWingObject.transform.parent = mJewelryWingLinkNode;
        }
        // Position and rotation are zeroed after parenting, so the wing sits exactly on whichever
        // node received it.
        _newWingObject.transform.localPosition = Vector3.zero;
        _newWingObject.transform.localRotation = Quaternion.identity;
        if (!_newWingObject.activeSelf)
        {
            _newWingObject.SetActive(true);
        }
        // An existing ParticleScaleComp on the parent is reused. A new one is added only when
        // absent, so repeated attaches do not stack components.
        ParticleScaleComp _pc = _newWingObject.transform.parent.gameObject.GetComponent<ParticleScaleComp>();
        if (_pc == null)
        {
            _pc = _newWingObject.transform.parent.gameObject.AddComponent<ParticleScaleComp>();
        }
        _pc.SetScaleParam(_jewelryWingSize);
        // State is recorded only after the object is placed. Every earlier return leaves
        // mEquipWing false and the wing fields as TakeOffJewelryWing left them.
        mEquipWing = true;
        mJewelryWingName = _wingName;
        mJewelryWingObject = _newWingObject;
        mJewelryWingSize = _jewelryWingSize;
    }
    /// <summary>
    /// When mounted, the rider first drops its own copy of the wing. The character's wing object is
    /// then unparented before Destroy, so it leaves the hierarchy at once. All wing fields reset
    /// even if nothing was equipped, so repeated calls only reset state.
    /// </summary>
    public void TakeOffJewelryWing()
    {
        if (EquipRider)
        {
            if (mBindRider != null)
            {
                mBindRider.RiderTakeOffJewelryWing();
            }
        }
        if (mJewelryWingObject != null)
        {
            mJewelryWingObject.transform.parent = null;
            Object.Destroy(mJewelryWingObject);
        }
        mJewelryWingObject = null;
        mEquipWing = false;
        mJewelryWingName = string.Empty;
        mJewelryWingSize = 1.0f;
    }

    /// <summary>
    /// Set on a successful _Rider or _RiderAsynPool, and cleared by _Unrider or _UnriderAsynPool.
    /// EquipRiderID is 0 whenever no mount is bound.
    /// </summary>
    private bool mEquipRider = false;
    private uint mEquipRiderID = 0;
    public bool EquipRider
    {
        get { return mEquipRider; }
    }
    public uint EquipRiderID
    {
        get { return mEquipRiderID; }
    }
    public void RiderPlayAction(string actionName)
    {
    }
    public void RiderCrossFadeAction(string actionName, float transitionDurationm, float normalizedTime)
    {
    }
    /// <summary>
    /// The mounted RiderController. Wing attachment, wing removal and SyncRiderPosition all route
    /// through it.
    /// </summary>
    private RiderController mBindRider = null;
    public virtual void Rider(int _RiderID)
    {
    }
    public virtual void Unrider()
    {
    }

    /// <summary>
    /// World-space anchor for the mount. Creation places the rider here, and SyncRiderPosition
    /// keeps copying this pose.
    /// </summary>
    public Transform mRiderLinkNode = null;
    /// <summary>
    /// Copies the link node's world position and rotation onto the rider. This is needed because
    /// the rider is parented to Root, not to the link node. Nothing happens when unmounted or when
    /// the link node is null.
    /// </summary>
    public void SyncRiderPosition()
    {
        if (mEquipRider)
        {
            if (mRiderLinkNode != null)
            {
                mBindRider.gameObject.transform.position = mRiderLinkNode.transform.position;
                mBindRider.gameObject.transform.rotation = mRiderLinkNode.transform.rotation;
            }
        }
    }

    /// <summary>
    /// Mounts using pooled rider creation. The chain is: valid template, existing config, non-empty
    /// prefab name, mapped model name, local resource present, and created object non-null. Any
    /// failed step returns, and because an existing mount was already removed, the character is
    /// then left unmounted.
    /// </summary>
    protected void _RiderAsynPool(int _RiderID)
    {
        // Any current mount is removed through the virtual Unrider first, so the subclass's chosen
        // unmount path runs before the new rider is built.
        if (EquipRider)
        {
            Unrider();
        }
        if (!cCharacterManager.Instance.ValidTemplate((uint)_RiderID))
        {
            return;
        }
        CharacterConfigDefine _RiderConfig = cCharacterManager.Instance.GetCharacterConfig((uint)_RiderID);
        if (_RiderConfig == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(_RiderConfig.mCharacterPrefabName))
        {
            return;
        }
        // The model name is derived in two steps: the prefab name is mapped to a rider model name,
        // then adapted by HitedColorEffectManager for RiderResType.
        string _EntityName = ResourceModuleAux.QueryRiderModelMainName(_RiderConfig.mCharacterPrefabName);
        _EntityName = HitedColorEffectManager.EntityModelAdaptiveMainName(_EntityName, RiderController.RiderResType);
        if (!LocalValidResourceDescSerialization.VerifyLocalRes(_EntityName, RiderController.RiderResType))
        {
            return;
        }
        RiderController _RideObject = RiderController.CreateRiderAsynPool(_EntityName);
        if (_RideObject == null)
        {
            return;
        }
        // CharacterScale is clamped to 0.1..100 before applying. A config scale of 0 becomes 0.1
        // and 250 becomes 100.
        UnityAssisstant.SetScale(_RideObject.gameObject, Mathf.Clamp(_RiderConfig.CharacterScale, 0.1f, 100.0f));
        // The rider is parented to Root and then placed at the link node's world pose.
        _RideObject.gameObject.transform.parent = Root.transform;
        _RideObject.gameObject.transform.position = mRiderLinkNode.transform.position;
        _RideObject.gameObject.transform.rotation = mRiderLinkNode.transform.rotation;
        if (!_RideObject.gameObject.activeSelf)
        {
            _RideObject.gameObject.SetActive(true);
        }
        // The head bar's blood anchor is moved to the rider's head-bar node only when both exist.
        // The unmount methods restore it.
        if ((RoleHeadbar != null) && (_RideObject.RiderRoleHeadBar != null))
        {
            RoleHeadbar.mBloodDummyObject = _RideObject.RiderRoleHeadBar;
        }
        mBindRider = _RideObject;
        // _RideObject was checked for null above, so this is always true here.
        mEquipRider = (mBindRider != null);
        mEquipRiderID = (uint)_RiderID;
    }
    /// <summary>
    /// Releases a pooled mount. The wing is taken off while EquipRider is still true, so
    /// TakeOffJewelryWing also asks the rider to drop its wing before the rider is returned. The
    /// wing is not reattached to the character afterwards.
    /// </summary>
    protected void _UnriderAsynPool()
    {
        if (!EquipRider)
        {
            return;
        }
        TakeOffJewelryWing();
        if (mBindRider != null)
        {
            mBindRider.gameObject.transform.parent = null;
            RiderController.DiscardRiderAsynPool(mBindRider.gameObject);
        }

        mBindRider = null;
        mEquipRider = false;
        mEquipRiderID = 0;

        // The head bar anchor goes back to mBloodDummyObjectRef, or stays null if that reference
        // is unset.
        if (RoleHeadbar != null)
        {
            RoleHeadbar.mBloodDummyObject = null;
            if (mBloodDummyObjectRef != null)
            {
                RoleHeadbar.mBloodDummyObject = mBloodDummyObjectRef;
            }
        }
    }

    /// <summary>
    /// Same flow as _RiderAsynPool step for step, but it creates the rider with CreateRider. The
    /// matching release is _Unrider with DiscardRider.
    /// </summary>
    protected void _Rider(int _RiderID)
    {
        if (EquipRider)
        {
            Unrider();
        }
        if (!cCharacterManager.Instance.ValidTemplate((uint)_RiderID))
        {
            return;
        }
        CharacterConfigDefine _RiderConfig = cCharacterManager.Instance.GetCharacterConfig((uint)_RiderID);
        if (_RiderConfig == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(_RiderConfig.mCharacterPrefabName))
        {
            return;
        }
        string _EntityName = ResourceModuleAux.QueryRiderModelMainName(_RiderConfig.mCharacterPrefabName);
        _EntityName = HitedColorEffectManager.EntityModelAdaptiveMainName(_EntityName, RiderController.RiderResType);

        if (!LocalValidResourceDescSerialization.VerifyLocalRes(_EntityName, RiderController.RiderResType))
        {
            return;
        }
        RiderController _RideObject = RiderController.CreateRider(_EntityName);
        if (_RideObject == null)
        {
            return;
        }
        UnityAssisstant.SetScale(_RideObject.gameObject, Mathf.Clamp(_RiderConfig.CharacterScale, 0.1f, 100.0f));
        _RideObject.gameObject.transform.parent = Root.transform;
        _RideObject.gameObject.transform.position = mRiderLinkNode.transform.position;
        _RideObject.gameObject.transform.rotation = mRiderLinkNode.transform.rotation;
        if (!_RideObject.gameObject.activeSelf)
        {
            _RideObject.gameObject.SetActive(true);
        }
        if ((RoleHeadbar != null) && (_RideObject.RiderRoleHeadBar != null))
        {
            RoleHeadbar.mBloodDummyObject = _RideObject.RiderRoleHeadBar;
        }
        mBindRider = _RideObject;
        mEquipRider = (mBindRider != null);
        mEquipRiderID = (uint)_RiderID;
    }

    /// <summary>
    /// Counterpart of _Rider. Order and state reset match _UnriderAsynPool, but the rider goes to
    /// DiscardRider.
    /// </summary>
    protected void _Unrider()
    {
        if (!EquipRider)
        {
            return;
        }
        TakeOffJewelryWing();
        if (mBindRider != null)
        {
            mBindRider.gameObject.transform.parent = null;
            RiderController.DiscardRider(mBindRider.gameObject);
        }

        mBindRider = null;
        mEquipRider = false;
        mEquipRiderID = 0;

        if (RoleHeadbar != null)
        {
            RoleHeadbar.mBloodDummyObject = null;
            if (mBloodDummyObjectRef != null)
            {
                RoleHeadbar.mBloodDummyObject = mBloodDummyObjectRef;
            }
        }
    }

    public virtual short RemotePlayerAction
    {
        get
        {
            return 0;
        }
    }

    public virtual bool HeroReturnBackIsReady
    {
        get
        {
            return true;
        }
        set
        {
            mHeroReturnBackGroundIsReady = value;
        }
    }
    /// <summary>
    /// Written by the HeroReturnBackIsReady setter. It is protected so overriding getters can read
    /// it.
    /// </summary>
    protected bool mHeroReturnBackGroundIsReady = false;

    protected LocalRemoteBattleEnitySkillSyncDateReceiver mRemoteSkillReceiver = null;
    public LocalRemoteBattleEnitySkillSyncDateReceiver RemoteSkillReceiver { get { return mRemoteSkillReceiver; } }
    public bool HasRemoteSkillReceiver { get { return (mRemoteSkillReceiver != null); } }
    /// <summary>
    /// Only remote-slave characters get a skill sync receiver. It is obtained from the generic
    /// receiver manager keyed by this character.
    /// </summary>
    protected void BindRemoteSkillSyncDataReceiver()
    {
        if (!IsRemoteSlave) { return; }
        mRemoteSkillReceiver = LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnitySkillSyncDateReceiver, LocalRemoteBattleEnitySkillSyncDate>.BindLocalBattleRemoteSyncDataReceiver(this);
    }
    /// <summary>
    /// Returns the receiver to the manager and clears the field. A second call does nothing.
    /// </summary>
    protected void UnbindRemoteSkillSyncDataReceiver()
    {
        if (mRemoteSkillReceiver != null)
        {
            LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnitySkillSyncDateReceiver, LocalRemoteBattleEnitySkillSyncDate>.UnbindLocalBattleRemoteSyncDataReceiver(mRemoteSkillReceiver);
            mRemoteSkillReceiver = null;
        }
    }
    /// <summary>
    /// Chooses the rotation speed constant by whether this character is the local master or a
    /// remote slave.
    /// </summary>
    public float MasterMoveRotationSpeed
    {
        get
        {
            if (IsLocalMaster)
            {
                return CharacterConfigDefine.EntityMoveRotationSpeed_LocalMaster;
            }
            return CharacterConfigDefine.EntityMoveRotationSpeed_RemoteSlave;
        }
    }

    /// <summary>
    /// Write-only. Converts a scalar speed into a vector along Root's forward direction at the
    /// moment of the set; a forward of (0,0,1) and a speed of 3 give (0,0,3). Later turns do not
    /// update the vector until it is set again.
    /// </summary>
    public float MasterActiveMoveSpeed
    {
        set
        {
            mMasterActiveMoveVector = Root.transform.forward * value;
        }
    }

    public Vector3 MasterActiveMoveVector
    {
        get
        {
            return mMasterActiveMoveVector;
        }
    }

    /// <summary>
    /// Ticks the remote skill receiver for non-master characters. Local masters and characters
    /// without a receiver are skipped.
    /// </summary>
    public void ProcessRemoteSyncEvent()
    {
        if (IsLocalMaster) { return; }
        if (HasRemoteSkillReceiver)
        {
            RemoteSkillReceiver.ProcessSyncEventTicker();
        }
    }

    /// <summary>
    /// Both remote-slave skill gates check the same state list, written out separately. Changing
    /// one does not change the other.
    /// </summary>
    public bool RemoteSlaveCanExecControlTypePassiveSkillCommand
    {
        get
        {
            return (AvailableSkiller &&
                    (IDLE || STATE == ROLECONTROLSTATE.KNOCK || STATE == ROLECONTROLSTATE.MOVE ||
                    STATE == ROLECONTROLSTATE.SKILL || STATE == ROLECONTROLSTATE.ACTION || STATE == ROLECONTROLSTATE.FREEMANUALMOVE ||
                    STATE == ROLECONTROLSTATE.HEAVYKNOCK || STATE == ROLECONTROLSTATE.KNOCKSTANDPOSE ||
                    STATE == ROLECONTROLSTATE.MANUALMOVE)
                   );
        }
    }

    public bool RemoteSlaveCanExecInitiactiveSkillCommand
    {
        get
        {
            return (AvailableSkiller &&
                    (IDLE || STATE == ROLECONTROLSTATE.KNOCK || STATE == ROLECONTROLSTATE.MOVE ||
                    STATE == ROLECONTROLSTATE.SKILL || STATE == ROLECONTROLSTATE.ACTION || STATE == ROLECONTROLSTATE.FREEMANUALMOVE ||
                    STATE == ROLECONTROLSTATE.HEAVYKNOCK || STATE == ROLECONTROLSTATE.KNOCKSTANDPOSE ||
                    STATE == ROLECONTROLSTATE.MANUALMOVE)
                   );
        }
    }

    protected LocalRemoteBattleEnityPositionSyncDateReceiver mRemotePositionReceiver = null;
    public LocalRemoteBattleEnityPositionSyncDateReceiver RemotePositionReceiver { get { return mRemotePositionReceiver; } }
    public bool HasRemotePositionReceiver { get { return (mRemotePositionReceiver != null); } }
    protected virtual void BindRemotePositionSyncDataReceiver()
    {
    }
    /// <summary>
    /// Returns the position receiver to the manager and clears the field. Binding is left to
    /// overrides of BindRemotePositionSyncDataReceiver.
    /// </summary>
    protected void UnbindRemotePositionSyncDataReceiver()
    {
        if (mRemotePositionReceiver != null)
        {
            LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnityPositionSyncDateReceiver, LocalRemoteBattleEnityPositionSyncDate>.UnbindLocalBattleRemoteSyncDataReceiver(mRemotePositionReceiver);
            mRemotePositionReceiver = null;
        }
    }
    public bool LocalPositionSyncUnitValid { get { return mLocalPositionSyncUnit != null; } }

    /// <summary>
    /// Assigned by overrides of BindLocalSyncUnit. The four sync and report methods below do
    /// nothing while it is null.
    /// </summary>
    protected LocalEntityPositionSyncUnit mLocalPositionSyncUnit = null;

    protected virtual void BindLocalSyncUnit()
    {
    }
    /// <summary>
    /// BindID is zeroed before Discard, so the unit handed back no longer refers to this
    /// character's id.
    /// </summary>
    protected void UnbindLocalSyncUnit()
    {
        if (mLocalPositionSyncUnit != null)
        {
            mLocalPositionSyncUnit.BindID = 0x0ul;
            LocalEntityPositionSyncUnit.Discard(mLocalPositionSyncUnit);
            mLocalPositionSyncUnit = null;
        }
    }

    /// <summary>
    /// Shared gate for all four position sync and report calls. It needs both the
    /// NeedSyncLocalEntityCommand flag and a bound unit, otherwise the call is silently dropped.
    /// </summary>
    private bool ExecLocalPositionSyncAction
    {
        get
        {
            return NeedSyncLocalEntityCommand && (mLocalPositionSyncUnit != null);
        }
    }

    public void SyncLocalPosition(Vector3 _syncPos)
    {
        if (ExecLocalPositionSyncAction)
        {
            mLocalPositionSyncUnit.SyncLocalPosition(ID, _syncPos, Camp, IsRemoteSlave);
        }
    }

    public void ForceSyncLocalPosition(Vector3 _syncPos)
    {
        if (ExecLocalPositionSyncAction)
        {
            mLocalPositionSyncUnit.ForceSyncLocalPosition(ID, _syncPos, Camp, IsRemoteSlave);
        }
    }

    public void ForceReportLocalEntityStandPosition(Vector3 _syncPos)
    {
        if (ExecLocalPositionSyncAction)
        {
            mLocalPositionSyncUnit.ForceReportLocalBattleEntityStandPosition(ID, _syncPos, Camp, IsRemoteSlave);
        }
    }

    /// <summary>
    /// Unlike the other three calls, this one also sends MasterActiveMoveVector, the last vector
    /// set through MasterActiveMoveSpeed.
    /// </summary>
    public void ReportLocalEntityPosition(Vector3 _syncPos)
    {
        if (ExecLocalPositionSyncAction)
        {
            mLocalPositionSyncUnit.ReportLocalBattleEntityPosition(ID, _syncPos, MasterActiveMoveVector, Camp, IsRemoteSlave);
        }
    }

    /// <summary>
    /// A push target must be alive, auto-locked and active, and must not be a battle beast or a
    /// hero guardian.
    /// </summary>
    public bool ValidExecPushTarget
    {
        get
        {
            return !IsDead && AutoLocked && IsActived && !IsBattleBeast && !IsHeroGuardian;
        }
    }

    public virtual bool EnableExecAutoFreeSpaceAction
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Always false in main-city mode. The base EnableExecAutoFreeSpaceAction is false, so only
    /// subclasses that enable it reach the state check.
    /// </summary>
    public bool ExecAutoFreeSpaceAction
    {
        get
        {
            if (cGameChiefDispatcher.IsMainCityMode) { return false; }
            return EnableExecAutoFreeSpaceAction && ((STATE == ROLECONTROLSTATE.IDLE) || (STATE == ROLECONTROLSTATE.BUFF) ||
            (STATE == ROLECONTROLSTATE.ACTION) || (STATE == ROLECONTROLSTATE.MOVE) || (STATE == ROLECONTROLSTATE.FREEMANUALMOVE) || (STATE == ROLECONTROLSTATE.KNOCKSTANDPOSE));
        }
    }

    private ROLECONTROLSTATE mRoleState;

    public ROLECONTROLSTATE STATE
    {
        get
        {
            return mRoleState;
        }
        set
        {
            mRoleState = value;
        }
    }
    /// <summary>
    /// Uses only its arguments, not this instance's state. It forwards the two ids, the skill
    /// template cast to uint, and the context's unique id. Results come back through the ref
    /// parameters and the returned HitRet.
    /// </summary>
    public HitRet CalculateDamage(iCharacterControllerBaseInterface _skiller, iCharacterControllerBaseInterface _skillTarget,
                                 SkillControllerContext _skillContext, List<int> WorkingEffectList, float DamageAddFactor,
                                 ref int iDamage, ref int iCure, ref int iAbsorb, ref int iEffectIdx)
    {
        HitRet _ret = HitRet.HIT_RET_NULL;
        _ret = BattleDamageHelper.CalculateDamage(_skiller.ID, _skillTarget.ID, (uint)_skillContext.SkillTemplate,
                                                _skillContext.UniqueID,
                                                WorkingEffectList, DamageAddFactor, ref iDamage, ref iCure, ref iAbsorb, ref iEffectIdx);
        return _ret;
    }

    /// <summary>
    /// Characters not locally controlled as heroes use 1.0. Otherwise five config factors are
    /// multiplied: if the hero-position factor is 1.2 and the rest are 1.0, the result is 1.2.
    /// </summary>
    public float SkillDistanceFactor
    {
        get
        {
            if (!LocalControledHero)
            {
                return 1.0f;
            }
            return CharacterConfigDefine.HeroPosSkillDistanceFactor(HeroPos) *
                   CharacterConfigDefine.CareerTypeSkillDistanceFactor(IsMeleeCareer) *
                   CharacterConfigDefine.ElementTypeSkillDistanceFactor(ElementType) *
                   CharacterConfigDefine.AttackTypeSkillDistanceFactor(AttackType) *
                   CharacterConfigDefine.DefinitionTypeSkillDistanceFactor(DefinitionType);
        }
    }

    /// <summary>
    /// Becomes true once BindBossCameraParameter accepts a name. Nothing shown here clears it.
    /// </summary>
    public bool HasBindBossCamera
    {
        get
        {
            return !(string.IsNullOrEmpty(mBindBossCameraName));
        }
    }
    private string mBindBossCameraName;

    /// <summary>
    /// Empty or unrecognised camera names are ignored and leave any earlier binding in place. On
    /// success the camera gets this character's radius and a ground-level position sampled at the
    /// root's x and z. If sampling returns ERRORGROUNDHEIGHT, the last valid stand height is used
    /// instead.
    /// </summary>
    public void BindBossCameraParameter(string _bossCameraName)
    {
        if (string.IsNullOrEmpty(_bossCameraName)) { return; }
        if (!CameraControlParameterContainer.ValidBossCameraParameter(_bossCameraName)) { return; }
        mBindBossCameraName = _bossCameraName;
        if (!string.IsNullOrEmpty(mBindBossCameraName))
        {
            CameraControlParameterContainer.SetBossRadius(mBindBossCameraName, CharacterRadius);
            Vector3 _bossPosition = RootPosition;
            _bossPosition.y = NavigationCommon.GetGroundHeight(_bossPosition.x, _bossPosition.z);
            if (_bossPosition.y == NavigationCommon.ERRORGROUNDHEIGHT)
            {
                _bossPosition.y = LastStandValidGroundHeight;
            }
            CameraControlParameterContainer.SyncBossPosition(mBindBossCameraName, _bossPosition);
        }
    }

    /// <summary>
    /// Starts true.
    /// </summary>
    public bool DisableSyncBossCameraPositionAction
    {
        get
        {
            return mDisableSyncBossCameraPositionAction;
        }
        set
        {
            mDisableSyncBossCameraPositionAction = value;
        }
    }

    private CharacterGhostEffectHelper mGhostHelper = null;
    private TileGhost mTileGhost = null;

    public bool mFreeManualMoveState = false;
    public bool mManualMoveState = false;
    private bool mHitActionIsProcess = false;

    private RootRigidbodyController mRootRigidbodyController;

    private bool mKnockActionIsProcessing = false;
    private bool mForceReCalcGroundFlag = false;

    public SpaceSectionUnit mSpaceSectionUnit = null;

    private ulong LastSkillExportTargetID = 0x0uL;
    /// <summary>
    /// Previous and current executed skill templates use ErrorSkillTemplateID and float.MinValue as
    /// the "none yet" values.
    /// </summary>
    private int mPreExecSkill = SkillControllerContextManager.ErrorSkillTemplateID;
    private float mPreExecSkillTime = float.MinValue;
    private int mCurrentExecSkill = SkillControllerContextManager.ErrorSkillTemplateID;
    private float mCurrentExecSkillTime = float.MinValue;
    /// <summary>
    /// Capacity is preallocated to 1024 so the list does not grow through reallocation until that
    /// many entries.
    /// </summary>
    private List<GameObject> mActivedGameObject = new List<GameObject>(1024);
    protected string mCharacterName = string.Empty;
    private ulong ManualTargetID = 0x0uL;
    private bool mExecManualCommand = true;
    private HeroPosEnum mHeroPos = HeroPosEnum.Inf;
    private int mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
    private float mBindNormalSkillDistance = float.MinValue;
    private float mBindNormalSkillMaxDistance = float.MinValue;
    public SkillControllerContextConfigData.SkillType MasterExecuteControlSkillType = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
    public bool IsAISkillCommand = true;
    private bool mLockSkillIsFriend = false;

    private bool mEnableManualSkillCommand = true;
    /// <summary>
    /// HP is held as EncInt32, created by cast from 0, not as a plain int.
    /// </summary>
    protected EncInt32 mCharacterHP = (EncInt32)0;
    protected bool mHideHP = false;
    private bool mWithMaxHP = false;
    private List<BuffInstanceData> BuffInstances = new List<BuffInstanceData>(128);
    protected int mCharacterMaxHP = 0;
    private LocalEntityCamp mCharacterCamp = LocalEntityCamp.Camp_Unkown;
    public bool mEnablePushed = true;
    public bool mEnableDamaged = true;
    public bool mEnableMoved = true;
    public bool mEnableAttack = true;

    private GameBattleEntity kEntity;
    private bool isFreeMode;

    public Vector3 AveWorldPosition = Vector3.zero;
    public Vector3 mWorldDirect = Vector3.forward;

    private bool mEnableAutoLocked = true;
    private bool mAvailableTargetToEnemyCamp = true;
    private bool mAvailableTargetToOwnerCamp = true;

    public Vector3 mBloodDummyObjectLocalPosition = Vector3.zero;
    public string mCharacterPrefabName = string.Empty;
    protected int mElement = 0;
    private Dictionary<string, ActionSequenceUnit> mActionSequenceUnitDict;

    /// <summary>
    /// Low-quality effect objects and character-stick effect objects below are each kept both in a
    /// name-keyed dictionary and in a list.
    /// </summary>
    private Dictionary<string, GameObject> mEffectLqObjectDict = new Dictionary<string, GameObject>(512);
    private List<GameObject> mEffectLqObjectList = new List<GameObject>(512);

    private Dictionary<string, GameObject> mCharacterStickEffectObjectDict = new Dictionary<string, GameObject>(512);
    private List<GameObject> mCharacterStickEffectObjectList = new List<GameObject>(512);

    private Dictionary<string, GameObject> mDummyObjectDict = new Dictionary<string, GameObject>(512);

    private List<DummyDesc> mHitDummyObjectList = new List<DummyDesc>(512);
    private List<GameObject> mRenderObjectList = new List<GameObject>(128);

    private Dictionary<string, GameObject> mSkinRenderObjectDict = new Dictionary<string, GameObject>(128);
    private List<GameObject> mDefaultSkinRenderObjects = new List<GameObject>(128);
    public Vector3 mCharacterSyncPosition = Vector3.zero;

    private Vector3 mFutureSectionCellPosition = Vector3.zero;
    /// <summary>
    /// float.MaxValue is used as the initial update time for the future section cell.
    /// </summary>
    private float mFutureSectionCellUpdateTime = float.MaxValue;
    private LocalEntityCommandSyncMode mEntityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL;

    private List<int> DropItemList = new List<int>(64);
    private string mDeadActionName = string.Empty;

    private bool mIsMainCityMode;

    private bool mIsManualControl;
    private bool mIsLocalPlayer;

    private string mCharacterIDStr = string.Empty;

    protected Vector3 mBattleEntityValidPosition = Vector3.zero;

    private bool HidenState;

    private bool UIHiddenState;
    private RoleHeadBar mRoleHeadbar = null;

    protected bool mIsDeadState = false;
    protected bool mIsDeactivedState = false;
    public bool mIsBornState = false;
    public bool mIsSwitchState = false;
    public readonly bool SwitchState = false;

    private bool mBornStateShowHPFlag = false;

    private float mHostSpeed = 0.0f;

    public bool AnimationEventRecived = false;

    public bool IsCanForceBrokeControlAIHeroSkill = false;

    public CharacterConfigDefine mCharaceterConfig;

    private Dictionary<string, float> AnimationLenghtDict;

    public GameObject mCharacterRootGameObjectRef = null;
    public GameObject MainControllerObject = null;
    public GameObject mBloodDummyObjectRef = null;
    public Transform GuardianPositionNode = null;
    public GameObject ManualIndicator = null;
    public ManualIndicatorAgent[] ManualIndicatorAgents = null;

    public CharacterAnimationAgent AnimationModuleAgent;
    public CharacterCommandInterfaceAgent CommandInterfaceAgent;
    public CharacterHitedReceiverAgent HitedReceiverAgent;
    public CharacterPositionSyncAgent PositionSyncAgent;
    public EvniDataSupportSyncModuleAgent EvniDataSupportSyncModule;
    public SkillExecModuleAgent SkillExecModule;
    public CharacterJoystickController JoyController;
    public CharacterForwardMoveController MasterForwardMoveController;
    public CharacterDeadBodyDownEffectController DeadBodyDownController;
    public CharacterScaleEffectController ScaleEffectController;
    public EyeSwitchController EyeController;

    public float LastStandValidGroundHeight = 0.0f;

    public CharacterConfigDataDesc ConfigDataDescRef;
    public PlayMakerFSM AcitvedFsmController;
    public PlayMakerFSM AI_FsmController;
    public PlayMakerFSM Hero_FsmController;
    public PlayMakerFSM Manual_FsmController;
    public PlayMakerFSM RemoteSlave_FsmController;

    private GameObject CalcHelpObjectRef = null;
    public HitedColorEffect mHitedColorEffectRef = null;

    public ulong mCharacterID;
    private SkillSelectHandler mSkillSelectHandler = null;
    private PassiveSkillHandler mPassiveSkillHandler = null;

    private ulong mNearestEnemyID = 0x0uL;

    private AIDecisionRuntimeContext LocalAI;
    private LocalEntityControlMode mEntityControlMode;
    private LocalEntityControlMode mSummonMasterEntityControlMode;
    private ulong mSummonMasterID = 0x0uL;
    private ulong mOwnGuardianEntityID = 0x0uL;
    public bool EntityIsInTriggerGroupDict;
    private bool mBindLocalAI;


    /// <summary>
    /// Timer ids start at 0 before any dead or dead-effect timer is assigned.
    /// </summary>
    protected uint mDeadTimerID = 0;
    protected uint mDeadEffectTimerID = 0;
    protected bool mIsSummonDestory = false;
    private static Dictionary<string, int> wc = null;
    private bool IsForceTerminateDeadProcess = false;
    private int mAutoReviveCount;
    public GameObject[] SubRootNodes = null;
    private CharacterBindCameraController mBindCamera;
    private GameObject mProjectorController;

    /// <summary>
    /// Starts at 0.
    /// </summary>
    public float mDeactivedTime = 0.0f;
}
