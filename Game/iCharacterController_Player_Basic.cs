/*
 * Attaches weapon objects to a player character's right and left hands and drives their visibility
 * and melee hit state on top of the base attackable controller. InitObject takes the hand link
 * dummies from ConfigDataDescRef. The load paths fetch a weapon from CharacterWeaponManager, snap
 * and parent it to a dummy, set up its AttackAgent and look for a shoot-position child. Activation
 * shows the weapon with agent and collider off, and EnableMeleeWeaponAttackObject and
 * DisableMeleeWeaponAttackObject open and close hit detection. The Actived and Hidden flags let
 * hide/show and deactivate/activate restore only the hands that were active, and unbind or destroy
 * hands both weapons back to the manager before the base cleanup.
 */
using System;
using UnityEngine;

/// <summary>
/// 玩家角色逻辑控制器基础版
/// 
/// 拥有以下复合接口: 
/// (1).Mecanim
/// (2).Attackable
/// </summary>
public class iCharacterController_Player_Basic : iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface
{
    #region HAND_WEAPON
    /// <summary>
    /// Written into each agent's mAttackAgentInnerID so the two hand agents can be told apart: 0
    /// for the right hand, 1 for the left.
    /// </summary>
    private static readonly int _mRightHandWeaponID = 0;
    private static readonly int _mLeftHandWeaponID  = 1;

    public static readonly string _mRightHandWeapomLinkDummyName = "Hand_R";
    public static readonly string _mLeftHandWeapomLinkDummyName  = "Hand_L";

    /// <summary>
    /// Filled by GetHandWeaponDummyObject during InitObject; while a dummy is null, loading a
    /// weapon into that hand returns without doing anything.
    /// </summary>
    private GameObject RightHandWeaponLinkDummy = null;
    private GameObject LeftHandWeaponLinkDummy = null;

    /// <summary>
    /// Agent of the weapon currently loaded in each hand; null means the hand is empty, and
    /// activate, deactivate, unload and the melee enable/disable calls then skip that hand.
    /// </summary>
    private AttackAgent RightHandWeapon = null;
    private AttackAgent LeftHandWeapon = null;

    /// <summary>
    /// Set on load to the weapon's direct child named mShootPositionAgentObjectName and cleared on
    /// unload; GetSkillShootPosition prefers the right one.
    /// </summary>
    private Transform RightHandWeaponShootPosition = null;
    private Transform LeftHandWeaponhootPosition = null;

    /// <summary>
    /// Stays int.MinValue until an int overload of LoadAndActive is called; the string overloads
    /// and unloading leave it unchanged, so it holds the last ID requested.
    /// </summary>
    private int mRightHandWeaponID = int.MinValue;
    private int mLeftHandWeaponID = int.MinValue;

    /// <summary>
    /// True from Actived...HandWeapon until Deactived...HandWeapon; HiddenWeapon reads these to
    /// choose which hands to hide.
    /// </summary>
    protected bool mRightHandWeaponActived = false;
    protected bool mLeftHandWeaponActived = false;

    /// <summary>
    /// Set only by HiddenWeapon for hands that were active, and cleared by ShowWeapon once it has
    /// re-activated them.
    /// </summary>
    private bool mRightHandWeaponHidden = false;
    private bool mLeftHandWeaponHidden = false;
    #endregion

    public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID, Vector3 _Position,
        float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, 
        Boolean _bindAI, LocalEntityControlMode _entityControlMode, 
        LocalEntityCommandSyncMode _entityCommandSyncMode, bool _isPreLoad = false)
    {
        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp,
            _bindAI, _entityControlMode, _entityCommandSyncMode, _isPreLoad);

        // Reset after the base binding so a reused controller starts with no hand counted as
        // active or hidden.
        mRightHandWeaponActived = false;
        mLeftHandWeaponActived = false;
        mRightHandWeaponHidden = false;
        mLeftHandWeaponHidden = false;
    }

    public override void UnbindCharacter()
    {
        //unload weapon
        UnloadRightHandWeapon();
        // Both hands are handed back to CharacterWeaponManager before the base unbinding runs.
        UnloadLeftHandWeapon();

        base.UnbindCharacter();
    }

    public override void InitObject(string _characterPrefabName, iManagedObjectInterface cloneRef)
    {
        base.InitObject(_characterPrefabName, cloneRef);

        GetHandWeaponDummyObject(mCharacterRootGameObjectRef);
    }

    public override void Destory()
    {
        //unload weapon
        UnloadRightHandWeapon();
        UnloadLeftHandWeapon();

        base.Destory();
    }

    public override UnityEngine.GameObject GetRightHandWeaponLinkDummy() { return RightHandWeaponLinkDummy; }

    public override UnityEngine.GameObject GetLeftHandWeaponLinkDummy() { return LeftHandWeaponLinkDummy; }

#region HAND_WEAPON
    /// <summary>
    /// The right hand weapon I.
    /// </summary>
    public int RightHandWeaponID { get { return mRightHandWeaponID; } }

    /// <summary>
    /// The left hand weapon I.
    /// </summary>
    public int LeftHandWeaponID { get { return mLeftHandWeaponID; } }

    /// <summary>
    /// Loads the and active right hand weapon.
    /// </summary>
    /// <param name="weaponID">Weapon I.</param>
    public override void LoadAndActiveRightHandWeapon(int weaponID)
    {
        mRightHandWeaponID = weaponID;
        // Records the ID, then resolves it to a name and goes through the string overload.
        LoadAndActiveRightHandWeapon(CharacterWeaponManager.Instance.WeaponName(weaponID));
    }

    /// <summary>
    /// Loads the and active left hand weapon.
    /// </summary>
    /// <param name="weaponID">Weapon I.</param>
    public override void LoadAndActiveLeftHandWeapon(int weaponID)
    {
        mLeftHandWeaponID = weaponID;
        LoadAndActiveLeftHandWeapon(CharacterWeaponManager.Instance.WeaponName(weaponID));
    }

    /// <summary>
    /// Loads the and active right hand weapon.
    /// </summary>
    /// <param name="weaponName">Weapon name.</param>
    public override void LoadAndActiveRightHandWeapon(string weaponName)
    {
        //1: get weapon by weapon name
        GameObject newWeapon = CharacterWeaponManager.Instance.GetObject(weaponName);

        //2: load weapon
        LoadRightHandWeapon(newWeapon);

        // Runs even when LoadRightHandWeapon returned early, in which case it activates whatever
        // weapon was already in the hand, or does nothing if the hand is empty.
        ActivedRightHandWeapon();
    }

    /// <summary>
    /// Loads the and active left hand weapon.
    /// </summary>
    /// <param name="weaponName">Weapon name.</param>
    public override void LoadAndActiveLeftHandWeapon(string weaponName)
    {
        //1: get weapon by weapon name
        GameObject newWeapon = CharacterWeaponManager.Instance.GetObject(weaponName);

        //2: load weapon
        LoadLeftHandWeapon(newWeapon);

        ActivedLeftHandWeapon();
    }

    protected void LoadRightHandWeapon(GameObject _weaponObject)
    {
        // A null weapon or a missing dummy leaves the current weapon in place.
        if (null == _weaponObject) { return; }

        if (null == RightHandWeaponLinkDummy) { return; }

        //unload
        UnloadRightHandWeapon();

        //set position/rotation
        _weaponObject.transform.position = RightHandWeaponLinkDummy.transform.position;
        // The weapon takes the dummy's world pose before parenting; Unity's parent setter keeps
        // world pose, so the weapon ends up with zero local offset and rotation under the dummy.
        _weaponObject.transform.rotation = RightHandWeaponLinkDummy.transform.rotation;

        //set parent
        _weaponObject.transform.parent = RightHandWeaponLinkDummy.transform;

        //record weapon attack agent
        RightHandWeapon = _weaponObject.GetComponent<AttackAgent>();
        if (null == RightHandWeapon)
        {
            // Weapons without an AttackAgent get one added, so RightHandWeapon is non-null for the
            // steps below.
            RightHandWeapon = _weaponObject.AddComponent<AttackAgent>();
        }

        // Trigger mode, owner, IDs and skill module are set only when the agent has a
        // BindCollider; an agent without one keeps its previous values.
        if (null != RightHandWeapon.BindCollider)
        {
            RightHandWeapon.BindCollider.isTrigger = true;
            RightHandWeapon.Owner = this as iCharacterControllerBaseInterface;
            RightHandWeapon.mAttackAgentInnerID = _mRightHandWeaponID;
            // Pre-increments the shared static counter: if it stands at 5, this agent gets 6 and
            // the counter becomes 6, so every load consumes a new ID, even reloading the same
            // weapon.
            RightHandWeapon.mStaticCharacterAttackAgentUniqueID = ++iCharacterControllerBaseInterface.mUniqueAttackAgentID;
            RightHandWeapon.mSkillExecModuleAgentRef = SkillExecModule;
        }

        //set weapon camp
        if (null != RightHandWeapon)
        {
            // Tag and layer are set from BattleCamp as it is at load time.
            SetWeaponCamp(RightHandWeapon.gameObject);
        }


        //find dummy
        if (_weaponObject.transform.childCount > 0)
        {
            // Only direct children are searched and the first name match wins; since
            // UnloadRightHandWeapon cleared the field, no match leaves it null and
            // GetSkillShootPosition falls back.
            for (int i = 0; i < _weaponObject.transform.childCount; ++i)
            {
                Transform curChild = _weaponObject.transform.GetChild(i);
                if (curChild.gameObject.name == iCharacterControllerBaseInterface.mShootPositionAgentObjectName)
                {
                    RightHandWeaponShootPosition = curChild;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same steps as LoadRightHandWeapon, using the left dummy, inner ID 1 and the left
    /// shoot-position field.
    /// </summary>
    protected void LoadLeftHandWeapon(GameObject _weaponObject)
    {
        if (null == _weaponObject) { return; }

        if (null == LeftHandWeaponLinkDummy) { return; }

        //unload
        UnloadLeftHandWeapon();

        //set position/rotation
        _weaponObject.transform.position = LeftHandWeaponLinkDummy.transform.position;
        _weaponObject.transform.rotation = LeftHandWeaponLinkDummy.transform.rotation;

        //set parent
        _weaponObject.transform.parent = LeftHandWeaponLinkDummy.transform;

        //record weapon attack agent
        LeftHandWeapon = _weaponObject.GetComponent<AttackAgent>();
        if (null == LeftHandWeapon)
        {
            LeftHandWeapon = _weaponObject.AddComponent<AttackAgent>();
        }

        if (null != LeftHandWeapon.BindCollider)
        {
            LeftHandWeapon.BindCollider.isTrigger = true;
            LeftHandWeapon.Owner = this as iCharacterControllerBaseInterface;
            LeftHandWeapon.mAttackAgentInnerID = _mLeftHandWeaponID;
            LeftHandWeapon.mStaticCharacterAttackAgentUniqueID = ++iCharacterControllerBaseInterface.mUniqueAttackAgentID;
            LeftHandWeapon.mSkillExecModuleAgentRef = SkillExecModule;
        }

        //set weapon camp
        if (null != LeftHandWeapon)
        {
            SetWeaponCamp(LeftHandWeapon.gameObject);
        }

        //find dummy
        if (_weaponObject.transform.childCount > 0)
        {
            for (int i = 0; i < _weaponObject.transform.childCount; ++i)
            {
                Transform curChild = _weaponObject.transform.GetChild(i);
                if (curChild.gameObject.name == iCharacterControllerBaseInterface.mShootPositionAgentObjectName)
                {
                    LeftHandWeaponhootPosition = curChild;
                    break;
                }
            }
        }
    }
#endregion
#region HAND_WEAPON
    /// <summary>
    /// Unloads the right hand weapon.
    /// </summary>
    public override void UnloadRightHandWeapon()
    {
        if (null != RightHandWeapon)
        {
            if (RightHandWeapon.gameObject.activeSelf)
            {
                RightHandWeapon.gameObject.SetActive(false);
            }

            // Detached before Discard so the returned object no longer follows the hand dummy; the
            // Actived flag and weapon ID are not touched here.
            RightHandWeapon.gameObject.transform.parent = null;
            CharacterWeaponManager.Instance.Discard(RightHandWeapon.gameObject);

            RightHandWeaponShootPosition = null;
            RightHandWeapon = null;
        }
    }

    /// <summary>
    /// Unloads the left hand weapon.
    /// </summary>
    public override void UnloadLeftHandWeapon()
    {
        if (null != LeftHandWeapon)
        {
            if (LeftHandWeapon.gameObject.activeSelf)
            {
                LeftHandWeapon.gameObject.SetActive(false);
            }

            LeftHandWeapon.gameObject.transform.parent = null;
            CharacterWeaponManager.Instance.Discard(LeftHandWeapon.gameObject);

            LeftHandWeaponhootPosition = null;
            LeftHandWeapon = null;
        }
    }

    /// <summary>
    /// Acts only on hands whose weapon object is active, that is loaded and activated and not
    /// hidden, binding the skill context and then switching agent and collider on so hits register.
    /// </summary>
    public override void EnableMeleeWeaponAttackObject(int _skillUniqueID, ulong _specialID, bool _enableHitSpcialID)
    {
        if (null != RightHandWeapon && RightHandWeapon.gameObject.activeSelf)
        {
            //relevance with skill system
            RightHandWeapon.mBundingGlobalSkillControllerContextUniqueID = _skillUniqueID;

            //register to managed attack object
            RightHandWeapon.mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.Instance.AttackObjectGlobalUniqueID;

            //set hit special id
            if (_enableHitSpcialID && _specialID > 0)
            {
                RightHandWeapon.SetHitSpecialID(_specialID);
            }

            //enable
            if (false == RightHandWeapon.enabled)
            {
                RightHandWeapon.enabled = true;
            }

            //enable Collider
            if (null != RightHandWeapon.BindCollider && false == RightHandWeapon.BindCollider.enabled)
            {
                RightHandWeapon.BindCollider.enabled = true;
            }
        }

        if (null != LeftHandWeapon && LeftHandWeapon.gameObject.activeSelf)
        {
            //relevance with skill system
            LeftHandWeapon.mBundingGlobalSkillControllerContextUniqueID = _skillUniqueID;

            //register to managed attack object
            LeftHandWeapon.mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.Instance.AttackObjectGlobalUniqueID;

            //set hit special id
            if (_enableHitSpcialID && _specialID > 0)
            {
                LeftHandWeapon.SetHitSpecialID(_specialID);
            }

            //enable
            if (false == LeftHandWeapon.enabled)
            {
                LeftHandWeapon.enabled = true;
            }

            //enable Collider
            if (null != LeftHandWeapon.BindCollider && false == LeftHandWeapon.BindCollider.enabled)
            {
                LeftHandWeapon.BindCollider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Reverses EnableMeleeWeaponAttackObject with the same activeSelf gate; hidden or deactivated
    /// weapons are skipped because Deactived already switched their agent and collider off.
    /// </summary>
    public override void DisableMeleeWeaponAttackObject()
    {
        if (null != RightHandWeapon && RightHandWeapon.gameObject.activeSelf)
        {
            RightHandWeapon.mBundingGlobalSkillControllerContextUniqueID = int.MinValue;

            RightHandWeapon.mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;

            //disable
            if (RightHandWeapon.enabled)
            {
                RightHandWeapon.enabled = false;
            }

            //disable Collider
            if (null != RightHandWeapon.BindCollider && RightHandWeapon.BindCollider.enabled)
            {
                RightHandWeapon.BindCollider.enabled = false;
            }
        }

        if (null != LeftHandWeapon && LeftHandWeapon.gameObject.activeSelf)
        {
            LeftHandWeapon.mBundingGlobalSkillControllerContextUniqueID = int.MinValue;

            LeftHandWeapon.mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;

            //disable
            if (LeftHandWeapon.enabled)
            {
                LeftHandWeapon.enabled = false;
            }

            //disable Collider
            if (null != LeftHandWeapon.BindCollider && LeftHandWeapon.BindCollider.enabled)
            {
                LeftHandWeapon.BindCollider.enabled = false;
            }
        }
    }
#endregion

#region ATTACK_OBJECT
    /// <summary>
    /// Gets the skill shoot position.
    /// </summary>
    /// <returns>The skill shoot position.</returns>
    public override Transform GetSkillShootPosition(int _weaponIndex = 0)
    {
        // Priority is right shoot position, then left, then the character root; with only the left
        // weapon having one, the left is returned. _weaponIndex is not read.
        Transform shootPos = null;

        if (null != RightHandWeaponShootPosition)
        {
            shootPos = RightHandWeaponShootPosition;
        }

        if (null != LeftHandWeaponhootPosition && null == shootPos)
        {
            shootPos = LeftHandWeaponhootPosition;
        }

        if (null == shootPos)
        {
            // Falls back to the root transform when neither weapon has a shoot-position child.
            shootPos = mCharacterRootGameObjectRef.transform;
        }

        return shootPos;
    }
#endregion

    /// <summary>
    /// Shows the weapon but leaves agent and collider disabled, so hit detection only starts with
    /// EnableMeleeWeaponAttackObject.
    /// </summary>
    public override void ActivedRightHandWeapon()
    {
        // With an empty hand the Actived flag stays as it was.
        if (null == RightHandWeapon) { return; }

        if (!RightHandWeapon.gameObject.activeSelf)
        {
            RightHandWeapon.gameObject.SetActive(true);
        }

        if (null != RightHandWeapon.BindCollider && RightHandWeapon.BindCollider.enabled)
        {
            RightHandWeapon.BindCollider.enabled = false;
        }

        if (RightHandWeapon.enabled)
        {
            RightHandWeapon.enabled = false;
        }

        mRightHandWeaponActived = true;
    }

    public override void ActivedLeftHandWeapon()
    {
        if (null == LeftHandWeapon) { return; }

        if (!LeftHandWeapon.gameObject.activeSelf)
        {
            LeftHandWeapon.gameObject.SetActive(true);
        }

        if (null != LeftHandWeapon.BindCollider && LeftHandWeapon.BindCollider.enabled)
        {
            LeftHandWeapon.BindCollider.enabled = false;
        }

        if (LeftHandWeapon.enabled)
        {
            LeftHandWeapon.enabled = false;
        }

        mLeftHandWeaponActived = true;
    }

    /// <summary>
    /// Hides the weapon object and switches agent and collider off, then clears the Actived flag
    /// that HiddenWeapon reads.
    /// </summary>
    public override void DeactivedRightHandWeapon()
    {
        if (null == RightHandWeapon) { return; }

        if (RightHandWeapon.gameObject.activeSelf)
        {
            RightHandWeapon.gameObject.SetActive(false);
        }

        if (null != RightHandWeapon.BindCollider && RightHandWeapon.BindCollider.enabled)
        {
            RightHandWeapon.BindCollider.enabled = false;
        }

        if (RightHandWeapon.enabled)
        {
            RightHandWeapon.enabled = false;
        }

        mRightHandWeaponActived = false;
    }

    public override void DeactivedLeftHandWeapon()
    {
        if (null == LeftHandWeapon) { return; }

        if (LeftHandWeapon.gameObject.activeSelf)
        {
            LeftHandWeapon.gameObject.SetActive(false);
        }

        if (null != LeftHandWeapon.BindCollider && LeftHandWeapon.BindCollider.enabled)
        {
            LeftHandWeapon.BindCollider.enabled = false;
        }

        if (LeftHandWeapon.enabled)
        {
            LeftHandWeapon.enabled = false;
        }

        mLeftHandWeaponActived = false;
    }

    /// <summary>
    /// The passed node is not read; the dummies come from ConfigDataDescRef, and stay null if it is
    /// null.
    /// </summary>
    private void GetHandWeaponDummyObject(GameObject _node)
    {
        if (null != ConfigDataDescRef)
        {
            RightHandWeaponLinkDummy = ConfigDataDescRef.Hand_R;
            LeftHandWeaponLinkDummy = ConfigDataDescRef.Hand_L;
        }
    }

    #region INHERIT_FROM_ENTITY 
    /// <summary>
    /// 对角色的总控制器击活本角色表现控制器，角色控制器基类会做一些基础工作
    /// </summary>
    public override void ProcessActived()
    {
        base.ProcessActived();

        // Runs after the base activation and re-activates only the hands HiddenWeapon marked.
        ShowWeapon();
    }

    /// <summary>
    /// 对角色的总控制器反击活本角色表现控制器，角色控制器基类会做一些基础工作
    /// </summary>
    public override void ProcessDeactived()
    {
        base.ProcessDeactived();

        // Hides only hands that are active at this moment, marking them for ShowWeapon.
        HiddenWeapon();
    }
    #endregion

    #region CLIENT_APPLICATION_LOGIC_PROCESS
    /// <summary>
    /// 对应hiden命令，本方法实现表现的隐藏
    /// </summary>
    public override void ProcessHidden()
    {
        base.ProcessHidden();

        // Hide and deactivation share HiddenWeapon, so either path is undone by ShowWeapon.
        HiddenWeapon();
    }

    /// <summary>
    /// 对应show命令，本方法实现表现的显示
    /// </summary>
    public override void ProcessShow()
    {
        base.ProcessShow();

        ShowWeapon();
    }

    /// <summary>
    /// Only weapons currently activated are marked hidden, so ShowWeapon later restores just those
    /// hands. The hidden flags are cleared by ShowWeapon once it has restored those hands.
    /// </summary>
    protected void HiddenWeapon()
    {
        if (mRightHandWeaponActived)
        {
            DeactivedRightHandWeapon();
            // DeactivedRightHandWeapon clears the Actived flag, so a second HiddenWeapon call
            // before ShowWeapon skips this hand while its Hidden flag stays true.
            mRightHandWeaponHidden = true;
        }

        if (mLeftHandWeaponActived)
        {
            DeactivedLeftHandWeapon();
            mLeftHandWeaponHidden = true;
        }
    }

    protected void ShowWeapon()
    {
        if (mRightHandWeaponHidden)
        {
            // If the weapon was unloaded in between, this returns without effect, and the Hidden
            // flag is still cleared.
            ActivedRightHandWeapon();
            mRightHandWeaponHidden = false;
        }

        if (mLeftHandWeaponHidden)
        {
            ActivedLeftHandWeapon();
            mLeftHandWeaponHidden = false;
        }
    }
    #endregion

    private void SetWeaponCamp(GameObject _weapon)
    {
        // Tag and layer follow the controller's BattleCamp through the shared base helper.
        iCharacterControllerBaseInterface._SetCharacterAttackObjectTagAndLayer(BattleCamp, _weapon);
    }

    /// <summary>
    /// Fixed resource type and category for the player controller.
    /// </summary>
    public override ResType ResType { get { return ResType.T_Player; } }
    public override CharacterConfigDefine.CharacterCategory Cate { get { return CharacterConfigDefine.CharacterCategory.CATE_PLAYER; } }
}
