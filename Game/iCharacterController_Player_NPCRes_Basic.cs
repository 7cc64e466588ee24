/*
 * Manages the attack agents, shoot points and weapon trails of each weapon this character has, as
 * listed in its weapon config. InitObject groups the config entries by key into three
 * dictionaries, stamps owner and IDs on each agent, and caches the first key holding the default
 * flag as the default weapon. BindToCharacter makes that default active and disables every agent
 * and collider. The active-weapon arrays are the shared state the skill calls read: ChangeWeapon
 * and RestoreDefaultWeapon swap them, the melee enable and disable calls arm or reset agents, and
 * GetSkillShootPosition picks a shoot point.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class iCharacterController_Player_NPCRes_Basic : iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface
{
    /// <summary>
    /// 静态攻击代理
    /// </summary>
    public Dictionary<string, List<AttackAgent>> mStaticAttackAgentDict = null;
    /// <summary>
    /// 武器攻击射击点
    /// </summary>
    public Dictionary<string, List<Transform>> mWeaponShootPositionDict = null;
    /// <summary>
    /// 武器尾迹
    /// </summary>
    public Dictionary<string, List<Xft.XWeaponTrail>> mWeaponTrailDict = null;
    
    /// <summary>
    /// Substring that GetDefaultWeapon looks for in weapon keys; any key containing it, such as
    /// "Sword_Default", can become the default weapon, and the match is case-sensitive.
    /// </summary>
    public static readonly string mDefaultWeaponNameFlag = "Default";


    /// <summary>
    /// Key of the weapon in use; it starts empty and is set from the default weapon on bind, by
    /// ChangeWeapon or by RestoreDefaultWeapon.
    /// </summary>
    private string ActivedWeaponName = string.Empty;
    /// <summary>
    /// Active-weapon arrays read by the melee, trail and shoot-point calls. Each stays null when
    /// the weapon key has no entries of that kind, so the readers in this class check for null
    /// first.
    /// </summary>
    private AttackAgent[] ActivedWeaponAttackAgents = null;
    private Transform[] ActivedWeaponShootPositions = null;
    private Xft.XWeaponTrail[] ActivedWeaponTrails = null;

    /// <summary>
    /// Cached once by GetDefaultWeapon during InitObject. AssembleDefaultWeapon and
    /// RestoreDefaultWeapon assign these same array references to the active fields rather than
    /// copying them.
    /// </summary>
    private string DefaultWeaponName = string.Empty;
    private AttackAgent[] DefaultWeaponAttackAgents = null;
    private Transform[] DefaultWeaponShootPositions = null;
    private Xft.XWeaponTrail[] DefaultWeaponTrails = null;
    public override string ActivedWeapon
    {
        get
        {
            return this.ActivedWeaponName;
        }
    }

    #region Override

    public override void InitObject(string _characterPrefabName, iManagedObjectInterface cloneRef)
    {
        base.InitObject(_characterPrefabName, cloneRef);
        // Order matters: the dictionaries must be filled before the agents in them are stamped,
        // and before the default weapon is looked up in them.
        this.GetAllWeaponObject(this.Root);
        this.InitStaticAttackAgent();
        this.GetDefaultWeapon();
    }

    public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID,
                    Vector3 _Position, float scale, float eulerAngleY,
                    int BornSkill, LocalEntityCamp _camp, bool _bindAI,
                    LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode,
                    bool _isPreLoad = false)
    {
        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, _bindAI, _entityControlMode, _entityCommandSyncMode, _isPreLoad);
        
        // The default weapon is made active first, then InitWeapon disables the agent component
        // and collider of every weapon, so a freshly bound character starts with no live hit boxes
        // and no running trails.
        this.AssembleDefaultWeapon();
        this.InitWeapon();
    }

    
    // 激活最新武器
    public void ActivedCurrentWeapon()
    {
        // Passes the active agents and trails to ShutDownWeapons and StopWeaponTrails, the same
        // two steps SwitchOnWeapon takes.
        ShutDownWeapons(this.ActivedWeaponAttackAgents);

        StopWeaponTrails(this.ActivedWeaponTrails);
    }

    // 隐藏武器
    public void DeactivedWeapon()
    {
        // Turns off the AttackAgent component of every agent of every weapon, not only the active
        // one, and stops all trail lists; colliders and GameObjects are left as they are.
        if (this.mStaticAttackAgentDict != null &&
            this.mStaticAttackAgentDict.Count > 0)
        {
            foreach (var pair in this.mStaticAttackAgentDict)
            {
                if (pair.Value != null)
                {
                    List<AttackAgent> attackAgents = pair.Value;
                    if (attackAgents.Count > 0)
                    {
                        for (int i = 0; i < attackAgents.Count; i++)
                        {
                            if (attackAgents[i].enabled)
                            {
                                attackAgents[i].enabled = false;
                            }
                        }
                    }
                }
            }
        }

        if (this.mWeaponTrailDict != null &&
            this.mWeaponTrailDict.Count > 0)
        {
            foreach (var pair in this.mWeaponTrailDict)
            {
                StopWeaponTrails(pair.Value);
            }
        }
    }

    public override void UnbindCharacter()
    {
        // Same sweep as DeactivedWeapon, done before base.UnbindCharacter so that no agent of any
        // weapon stays enabled once unbound.
        if (this.mStaticAttackAgentDict != null &&
            this.mStaticAttackAgentDict.Count > 0)
        {
            foreach (var pair in this.mStaticAttackAgentDict)
            {
                if (pair.Value != null)
                {
                    List<AttackAgent> attackAgents = pair.Value;
                    if (attackAgents.Count > 0)
                    {
                        for (int i = 0; i < attackAgents.Count; i++)
                        {
                            if (attackAgents[i].enabled)
                            {
                                attackAgents[i].enabled = false;
                            }
                        }
                    }
                }
            }
        }

        if (this.mWeaponTrailDict != null &&
            this.mWeaponTrailDict.Count > 0)
        {
            foreach (var pair in this.mWeaponTrailDict)
            {
                StopWeaponTrails(pair.Value);
            }
        }

        base.UnbindCharacter();
    }

    public override void Destory()
    {
        // Cached arrays are dropped, then the three dictionaries are emptied and nulled before
        // base.Destory. A later InitObject would rebuild them, because GetAllWeaponObject creates
        // each dictionary when it is null.
        this.ActivedWeaponName = string.Empty;
        this.ActivedWeaponAttackAgents = null;
        this.ActivedWeaponShootPositions = null;
        this.ActivedWeaponTrails = null;

        this.DefaultWeaponName = string.Empty;
        this.DefaultWeaponAttackAgents = null;
        this.DefaultWeaponShootPositions = null;
        this.DefaultWeaponTrails = null;

        if (this.mStaticAttackAgentDict != null)
        {
            if (this.mStaticAttackAgentDict.Count > 0)
            {
                this.mStaticAttackAgentDict.Clear();
            }

            this.mStaticAttackAgentDict = null;
        }

        if (this.mWeaponShootPositionDict != null)
        {
            if (this.mWeaponShootPositionDict.Count > 0)
            {
                this.mWeaponShootPositionDict.Clear();
            }

            this.mWeaponShootPositionDict = null;
        }

        if (this.mWeaponTrailDict != null)
        {
            if (this.mWeaponTrailDict.Count > 0)
            {
                this.mWeaponTrailDict.Clear();
            }

            this.mWeaponTrailDict = null;
        }

        base.Destory();
    }

    public override void StartWeaponTrail()
    {
        // Null and empty arrays both return early; otherwise each trail component is enabled
        // before StartTrail is called on it.
        if (this.ActivedWeaponTrails == null)
        {
            return;
        }
        else
        {
            if (this.ActivedWeaponTrails.Length == 0)
            {
                return;
            }
        }

        for (int i = 0; i < this.ActivedWeaponTrails.Length; i++)
        {
            this.ActivedWeaponTrails[i].enabled = true;
            this.ActivedWeaponTrails[i].StartTrail();
        }
    }

    public override void StopWeaponTrail()
    {
        // Reverse of StartWeaponTrail: each active trail is disabled and then told to StopTrail.
        if (this.ActivedWeaponTrails == null)
        {
            return;
        }
        else
        {
            if (this.ActivedWeaponTrails.Length == 0)
            {
                return;
            }
        }

        for (int i = 0; i < this.ActivedWeaponTrails.Length; i++)
        {
            this.ActivedWeaponTrails[i].enabled = false;
            this.ActivedWeaponTrails[i].StopTrail();
        }
    }


    public override void EnableMeleeWeaponAttackObject(int _skillUniqueID, ulong _specialID, bool _enableHitSpcialID)
    {
        // Arms the active weapon's agents: each records the skill context ID and the current
        // global attack object ID, then its component and BindCollider are switched on. The hit
        // special ID is set only when the flag is true and the ID is non-zero, so a call with 0
        // leaves any earlier value in place. Agent GameObjects are not activated here.
        if (this.ActivedWeaponAttackAgents != null)
        {
            for (int i = 0; i < this.ActivedWeaponAttackAgents.Length; i++)
            {
                this.ActivedWeaponAttackAgents[i].mBundingGlobalSkillControllerContextUniqueID = _skillUniqueID;
                this.ActivedWeaponAttackAgents[i].mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.Instance.AttackObjectGlobalUniqueID;

                if (this.ActivedWeaponAttackAgents[i].enabled == false)
                {
                    this.ActivedWeaponAttackAgents[i].enabled = true;
                }

                if (this.ActivedWeaponAttackAgents[i].BindCollider.enabled == false)
                {
                    this.ActivedWeaponAttackAgents[i].BindCollider.enabled = true;
                }

                if (_enableHitSpcialID && _specialID != 0)
                {
                    this.ActivedWeaponAttackAgents[i].SetHitSpecialID(_specialID);
                }
            }
        }
    }

    public override void DisableMeleeWeaponAttackObject()
    {
        if (this.ActivedWeaponAttackAgents != null)
        {
            for (int i = 0; i < this.ActivedWeaponAttackAgents.Length; i++)
            {
                // Both IDs go back to their sentinels, int.MinValue and
                // ErrorAttackObjectGlobalUniqueID, before the component and collider are turned
                // off.
                this.ActivedWeaponAttackAgents[i].mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
                this.ActivedWeaponAttackAgents[i].mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;

                if (this.ActivedWeaponAttackAgents[i].enabled)
                {
                    this.ActivedWeaponAttackAgents[i].enabled = false;
                }

                if (this.ActivedWeaponAttackAgents[i].BindCollider.enabled)
                {
                    this.ActivedWeaponAttackAgents[i].BindCollider.enabled = false;
                }
            }
        }
    }

    public override Transform GetSkillShootPosition(int _weaponIndex = 0)
    {
        // Falls back to the Root transform when the active weapon has no shoot points.
        if (this.ActivedWeaponShootPositions == null)
        {
            return Root.transform;
        }
        else
        {
            if (this.ActivedWeaponShootPositions.Length > 0)
            {
                // Out-of-range indices are clamped instead of throwing: with 3 shoot points, index
                // 5 gives element 2 and index -1 gives element 0.
                _weaponIndex = Mathf.Clamp(_weaponIndex, 0, this.ActivedWeaponShootPositions.Length - 1);
                return this.ActivedWeaponShootPositions[_weaponIndex];
            }
        }

        return Root.transform;
    }


    public override void ChangeWeapon(string _weaponName)
    {
        // Nothing happens if the name is already active, the agent dictionary is missing or the
        // key is not in it, so an unknown name keeps the current weapon.
        if (this.ActivedWeaponName == _weaponName)
        {
            return;
        }

        if (this.mStaticAttackAgentDict == null)
        {
            return;
        }

        if (!this.mStaticAttackAgentDict.ContainsKey(_weaponName))
        {
            return;
        }

        // The old weapon is hidden by deactivating its agents' GameObjects, and its trails are
        // stopped before the active fields are replaced.
        if (this.ActivedWeaponAttackAgents != null && this.ActivedWeaponAttackAgents.Length > 0)
        {
            for (int i = 0; i < this.ActivedWeaponAttackAgents.Length; i++)
            {
                if (this.ActivedWeaponAttackAgents[i].gameObject.activeSelf)
                {
                    this.ActivedWeaponAttackAgents[i].gameObject.SetActive(false);
                }
            }
        }

        StopWeaponTrails(this.ActivedWeaponTrails);

        this.ActivedWeaponName = _weaponName;
        // Reset to null so any kind the new key has no list for stays null; the ToArray calls
        // below give fresh arrays detached from the dictionary lists.
        this.ActivedWeaponAttackAgents = null;
        this.ActivedWeaponShootPositions = null;
        this.ActivedWeaponTrails = null;

        if (this.mStaticAttackAgentDict != null &&
            this.mStaticAttackAgentDict.ContainsKey(_weaponName) &&
            this.mStaticAttackAgentDict[_weaponName] != null)
        {
            this.ActivedWeaponAttackAgents = this.mStaticAttackAgentDict[_weaponName].ToArray();
        }

        if (this.mWeaponShootPositionDict != null &&
            this.mWeaponShootPositionDict.ContainsKey(_weaponName) &&
            this.mWeaponShootPositionDict[_weaponName] != null)
        {
            this.ActivedWeaponShootPositions = this.mWeaponShootPositionDict[_weaponName].ToArray();
        }

        if (this.mWeaponTrailDict != null &&
            this.mWeaponTrailDict.ContainsKey(_weaponName) &&
            this.mWeaponTrailDict[_weaponName] != null)
        {
            this.ActivedWeaponTrails = this.mWeaponTrailDict[_weaponName].ToArray();
        }

        // The new weapon's agents and trails then go through ShutDownWeapons and StopWeaponTrails,
        // as in AssembleDefaultWeapon.
        ShutDownWeapons(this.ActivedWeaponAttackAgents);

        StopWeaponTrails(this.ActivedWeaponTrails);
    }

    public override void RestoreDefaultWeapon()
    {
        // If the default is already active, only the shutdown and trail-stop steps run and the
        // arrays are not swapped.
        if (this.ActivedWeaponName == this.DefaultWeaponName)
        {
            ShutDownWeapons(this.ActivedWeaponAttackAgents);

            StopWeaponTrails(this.ActivedWeaponTrails);

            return;
        }

        // Otherwise the current weapon is hidden as in ChangeWeapon, and the cached default arrays
        // are assigned back by reference.
        if (this.ActivedWeaponAttackAgents != null && this.ActivedWeaponAttackAgents.Length > 0)
        {
            for (int i = 0; i < this.ActivedWeaponAttackAgents.Length; i++)
            {
                if (this.ActivedWeaponAttackAgents[i].gameObject.activeSelf)
                {
                    this.ActivedWeaponAttackAgents[i].gameObject.SetActive(false);
                }
            }
        }

        StopWeaponTrails(this.ActivedWeaponTrails);

        this.ActivedWeaponName = this.DefaultWeaponName;
        this.ActivedWeaponAttackAgents = this.DefaultWeaponAttackAgents;
        this.ActivedWeaponShootPositions = this.DefaultWeaponShootPositions;
        this.ActivedWeaponTrails = this.DefaultWeaponTrails;

        ShutDownWeapons(this.ActivedWeaponAttackAgents);

        StopWeaponTrails(this.ActivedWeaponTrails);
    }

    /// <summary>
    /// Protected wrappers for subclasses that forward to SwitchOffWeapon and SwitchOnWeapon.
    /// </summary>
    protected void HiddenWeapon()
    {
        this.SwitchOffWeapon();
    }

    protected void ShowWeapon()
    {
        this.SwitchOnWeapon();
    }

    public override void SwitchOnWeapon()
    {
        ShutDownWeapons(this.ActivedWeaponAttackAgents);

        StopWeaponTrails(this.ActivedWeaponTrails);
    }

    public override void SwitchOffWeapon()
    {
        // Deactivates each active agent's GameObject and resets its skill and attack object IDs to
        // the same sentinels DisableMeleeWeaponAttackObject uses; BindCollider and component state
        // are left untouched.
        if (this.ActivedWeaponAttackAgents != null && this.ActivedWeaponAttackAgents.Length > 0)
        {
            for (int i = 0; i < this.ActivedWeaponAttackAgents.Length; i++)
            {
                if (this.ActivedWeaponAttackAgents[i].gameObject.activeSelf)
                {
                    this.ActivedWeaponAttackAgents[i].gameObject.SetActive(false);
                }

                this.ActivedWeaponAttackAgents[i].mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
                this.ActivedWeaponAttackAgents[i].mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;
            }
        }

        StopWeaponTrails(this.ActivedWeaponTrails);
    }

    // 设置阵营
    public override void SetCharacterCamp()
    {
        // After the base updates the camp, every agent of every weapon, not just the active one,
        // gets its tag and layer from BattleCamp, so a later weapon swap needs no retagging.
        base.SetCharacterCamp();

        if (this.mStaticAttackAgentDict != null &&
            this.mStaticAttackAgentDict.Count > 0)
        {
            foreach (var pair in this.mStaticAttackAgentDict)
            {
                if (pair.Value != null)
                {
                    List<AttackAgent> attackAgents = pair.Value;
                    if (attackAgents.Count > 0)
                    {
                        for (int i = 0; i < attackAgents.Count; i++)
                        {
                            _SetCharacterAttackObjectTagAndLayer(BattleCamp, attackAgents[i].gameObject);
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region Weapon
    // 加载完武器
    private void InitWeapon()
    {
        // Runs on bind after AssembleDefaultWeapon. It disables both the AttackAgent component and
        // its BindCollider for every weapon and stops every trail list;
        // EnableMeleeWeaponAttackObject is what turns them back on for the active weapon.
        if (this.mStaticAttackAgentDict != null &&
            this.mStaticAttackAgentDict.Count > 0)
        {
            foreach (var pair in this.mStaticAttackAgentDict)
            {
                if (pair.Value != null)
                {
                    List<AttackAgent> attackAgents = pair.Value;
                    if (attackAgents.Count > 0)
                    {
                        for (int i = 0; i < attackAgents.Count; i++)
                        {
                            if (attackAgents[i].enabled)
                            {
                                attackAgents[i].enabled = false;
                            }

                            if(attackAgents[i].BindCollider.enabled)
                            {
                                attackAgents[i].BindCollider.enabled = false;
                            }
                        }
                    }
                }
            }
        }

        if (this.mWeaponTrailDict != null &&
            this.mWeaponTrailDict.Count > 0)
        {
            foreach (var pair in this.mWeaponTrailDict)
            {
                StopWeaponTrails(pair.Value);
            }
        }
    }

    // 静态攻击物体
    private void InitStaticAttackAgent()
    {
        // Stamps each agent with this owner, its 1-based position in its weapon's list, a value
        // from the shared static counter and this controller's SkillExecModule.
        if (this.mStaticAttackAgentDict != null &&
            this.mStaticAttackAgentDict.Count > 0)
        {
            foreach (var pair in this.mStaticAttackAgentDict)
            {
                if (pair.Value != null)
                {
                    List<AttackAgent> attackAgents = pair.Value;
                    if (attackAgents.Count > 0)
                    {
                        for (int j = 0; j < attackAgents.Count; j++)
                        {
                            attackAgents[j].Owner = this;
                            // The inner ID restarts at 1 for each weapon key, so agents of
                            // different weapons can share an inner ID.
                            attackAgents[j].mAttackAgentInnerID = j + 1;
                            // Increments the static counter shared by all controllers and stores
                            // the new value: if the counter is 10, this agent gets 11 and the
                            // counter becomes 11, so each stamped agent gets a distinct value.
                            attackAgents[j].mStaticCharacterAttackAgentUniqueID =
                                iCharacterControllerBaseInterface.mUniqueAttackAgentID =
                                iCharacterControllerBaseInterface.mUniqueAttackAgentID + 1;
                            attackAgents[j].mSkillExecModuleAgentRef = this.SkillExecModule;
                        }
                    }
                }
            }
        }
    }

    // 默认武器
    private void GetDefaultWeapon()
    {
        // Clears the cached default first, so with no matching key the name stays empty and the
        // arrays null. The first key met while enumerating the agent dictionary that contains
        // mDefaultWeaponNameFlag wins and ends the loop. The other two dictionaries are indexed
        // directly because GetAllWeaponObject adds every key to all three. A null or empty list
        // leaves its array null.
        this.DefaultWeaponName = string.Empty;
        this.DefaultWeaponAttackAgents = null;
        this.DefaultWeaponShootPositions = null;
        this.DefaultWeaponTrails = null;

        if (this.mStaticAttackAgentDict != null &&
            this.mStaticAttackAgentDict.Count > 0)
        {
            foreach (var pair in this.mStaticAttackAgentDict)
            {
                if (pair.Key.Contains(iCharacterController_Player_NPCRes_Basic.mDefaultWeaponNameFlag))
                {
                    this.DefaultWeaponName = pair.Key;

                    if (this.mStaticAttackAgentDict[pair.Key] != null
                        && this.mStaticAttackAgentDict[pair.Key].Count > 0)
                    {
                        this.DefaultWeaponAttackAgents = this.mStaticAttackAgentDict[pair.Key].ToArray();
                    }

                    if (this.mWeaponShootPositionDict[pair.Key] != null
                        && this.mWeaponShootPositionDict[pair.Key].Count > 0)
                    {
                        this.DefaultWeaponShootPositions = this.mWeaponShootPositionDict[pair.Key].ToArray();
                    }

                    if (this.mWeaponTrailDict[pair.Key] != null
                        && this.mWeaponTrailDict[pair.Key].Count > 0)
                    {
                        this.DefaultWeaponTrails = this.mWeaponTrailDict[pair.Key].ToArray();
                    }
                    break;
                }
            }
        }
    }

    // 当前武器
    private void AssembleDefaultWeapon()
    {
        // Makes the cached default the active weapon by reference and runs it through
        // ShutDownWeapons and StopWeaponTrails; called from BindToCharacter before InitWeapon.
        this.ActivedWeaponName = this.DefaultWeaponName;
        this.ActivedWeaponAttackAgents = this.DefaultWeaponAttackAgents;
        this.ActivedWeaponShootPositions = this.DefaultWeaponShootPositions;
        this.ActivedWeaponTrails = this.DefaultWeaponTrails;

        ShutDownWeapons(this.ActivedWeaponAttackAgents);

        StopWeaponTrails(this.ActivedWeaponTrails);
    }

    // weapon 节点
    private void GetAllWeaponObject(GameObject _node)
    {
        // The dictionaries are built only when ConfigDataDescRef has at least one weapon
        // description; otherwise they stay null, and the methods here check for null before use.
        if (this.ConfigDataDescRef != null &&
            this.ConfigDataDescRef.WeaponDescs != null && this.ConfigDataDescRef.WeaponDescs.Length > 0)
        {
            if (this.mStaticAttackAgentDict == null)
            {
                this.mStaticAttackAgentDict = new Dictionary<string, List<AttackAgent>>();
            }

            if (this.mWeaponShootPositionDict == null)
            {
                this.mWeaponShootPositionDict = new Dictionary<string, List<Transform>>();
            }

            if (this.mWeaponTrailDict == null)
            {
                this.mWeaponTrailDict = new Dictionary<string, List<Xft.XWeaponTrail>>();
            }
            
            for (int i = 0; i < this.ConfigDataDescRef.WeaponDescs.Length; i++)
            {
                // Every description's key goes into all three dictionaries with a null
                // placeholder, keeping their key sets equal even when a description lacks one of
                // the objects.
                if (!this.mStaticAttackAgentDict.ContainsKey(this.ConfigDataDescRef.WeaponDescs[i].key))
                {
                    this.mStaticAttackAgentDict.Add(this.ConfigDataDescRef.WeaponDescs[i].key, null);
                }

                if (!this.mWeaponShootPositionDict.ContainsKey(this.ConfigDataDescRef.WeaponDescs[i].key))
                {
                    this.mWeaponShootPositionDict.Add(this.ConfigDataDescRef.WeaponDescs[i].key, null);
                }

                if (!this.mWeaponTrailDict.ContainsKey(this.ConfigDataDescRef.WeaponDescs[i].key))
                {
                    this.mWeaponTrailDict.Add(this.ConfigDataDescRef.WeaponDescs[i].key, null);
                }
                
                // A list is created on the first non-null object for a key, and descriptions
                // sharing a key append to it: two entries with the same key, each with an
                // AttackAgentObject, give that weapon two agents.
                if (this.ConfigDataDescRef.WeaponDescs[i].AttackAgentObject != null)
                {
                    // 武器攻击agent
                    if (this.mStaticAttackAgentDict[this.ConfigDataDescRef.WeaponDescs[i].key] == null)
                    {
                        this.mStaticAttackAgentDict[this.ConfigDataDescRef.WeaponDescs[i].key] = new List<AttackAgent>();
                    }
                    this.mStaticAttackAgentDict[this.ConfigDataDescRef.WeaponDescs[i].key]
                        .Add(this.ConfigDataDescRef.WeaponDescs[i].AttackAgentObject);
                }
                
                if (this.ConfigDataDescRef.WeaponDescs[i].ShootPositionObject != null)
                {
                    // 武器射击点
                    if (this.mWeaponShootPositionDict[this.ConfigDataDescRef.WeaponDescs[i].key] == null)
                    {
                        this.mWeaponShootPositionDict[this.ConfigDataDescRef.WeaponDescs[i].key] = new List<Transform>();
                    }
                    this.mWeaponShootPositionDict[this.ConfigDataDescRef.WeaponDescs[i].key]
                        .Add(this.ConfigDataDescRef.WeaponDescs[i].ShootPositionObject);
                }

                if (this.ConfigDataDescRef.WeaponDescs[i].WeaponTrail != null)
                {
                    // 武器尾迹
                    if (this.mWeaponTrailDict[this.ConfigDataDescRef.WeaponDescs[i].key] == null)
                    {
                        this.mWeaponTrailDict[this.ConfigDataDescRef.WeaponDescs[i].key] = new List<Xft.XWeaponTrail>();
                    }
                    this.mWeaponTrailDict[this.ConfigDataDescRef.WeaponDescs[i].key]
                        .Add(this.ConfigDataDescRef.WeaponDescs[i].WeaponTrail);
                }
            }
        }
    }
    #endregion
    #region ProcessHidden && ProcessShow

    public override void ProcessHidden()
    {
        // Weapons are switched off before the base hides the character.
        this.SwitchOffWeapon();

        base.ProcessHidden();
    }

    public override void ProcessShow()
    {
        // Weapons are switched on before the base shows the character.
        this.SwitchOnWeapon();

        base.ProcessShow();
    }

    #endregion

    #region Interface

    /// <summary>
    /// Both hand weapon IDs are fixed at int.MinValue in this class.
    /// </summary>
    public int RightHandWeaponID
    {
        get
        {
            return int.MinValue;
        }
    }

    public int LeftHandWeaponID
    {
        get
        {
            return int.MinValue;
        }
    }

    /// <summary>
    /// ResType reports T_NPC while Cate reports CATE_PLAYER.
    /// </summary>
    public override ResType ResType
    {
        get
        {
            return global::ResType.T_NPC;
        }
    }

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_PLAYER;
        }
    }

    #endregion
}
