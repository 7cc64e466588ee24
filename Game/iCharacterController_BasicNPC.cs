/*
 * Weapon handling for NPC characters: each weapon, keyed by the key string of its config entries,
 * owns a list of AttackAgents, shoot-position Transforms and XWeaponTrails, all built from
 * ConfigDataDescRef.WeaponDescs. InitObject builds the three dictionaries, stamps ownership and
 * IDs on every agent and picks the first key containing "Default" as the default weapon.
 * BindToCharacter then makes that default weapon the active one and switches every agent and trail
 * off. Later calls such as ChangeWeapon and RestoreDefaultWeapon swap the Actived* arrays, and the
 * melee, trail and shoot-position methods work only on those arrays.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class iCharacterController_BasicNPC : iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface
{
	/// <summary>
	/// key is weapon code name
	/// </summary>
	public Dictionary<string, List<AttackAgent>> mStaticAttackAgentDict;
	/// <summary>
	/// Key is the weapon code name, as in the other two dictionaries; GetAllWeaponObject adds every
	/// key to all three together, so a key found in one is present in the others, though its list
	/// may be null.
	/// </summary>
	public Dictionary<string, List<Transform>> mWeaponShootPositionDict;
	/// <summary>
	/// key is weapon code name
	/// </summary>
	public Dictionary<string, List<Xft.XWeaponTrail>> mWeaponTrailDict;
	
	/// <summary>
	/// Matched with string.Contains rather than equality, so any key such as "SwordDefault"
	/// qualifies.
	/// </summary>
	public static readonly string mDefaultWeaponNameFlag = "Default";
	/// <summary>
	/// if is nullorEmpty, defalut one;
	/// </summary>
	private string ActivedWeaponName = string.Empty;
	/// <summary>
	/// if is nullorEmpty, defalut one;
	/// </summary>
	private string DefaultWeaponName = string.Empty;
	
	/// <summary>
	/// The active weapon's lists as arrays; null when the weapon has no entries of that kind, which
	/// every reader below checks for.
	/// </summary>
	private AttackAgent[] ActivedWeaponAttackAgents;
	private Transform[] ActivedWeaponShootPositions;
	private Xft.XWeaponTrail[] ActivedWeaponTrails;
	
	/// <summary>
	/// Set by GetDefaultWeapon and handed by reference, not copied, to the Actived* fields whenever
	/// the default weapon is restored.
	/// </summary>
	private AttackAgent[] DefaultWeaponAttackAgents;
	private Transform[] DefaultWeaponShootPositions;
	private Xft.XWeaponTrail[] DefaultWeaponTrails;
	
	public override string ActivedWeapon 
	{
		get
		{
			return ActivedWeaponName;
		}
	}
	
	/// <summary>
	/// The order matters: InitStaticAttackAgent and GetDefaultWeapon both read the dictionaries
	/// that GetAllWeaponObject builds.
	/// </summary>
	public override void InitObject(string _characterPrefabName, iManagedObjectInterface cloneRef)
	{
		base.InitObject(_characterPrefabName, cloneRef);
		GetAllWeaponObject(Root);
		
		InitStaticAttackAgent();
		GetDefaultWeapon();
	}
	
	public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _bindAI, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode, bool _isPreLoad = false)
	{
		base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, _bindAI, _entityControlMode, _entityCommandSyncMode, _isPreLoad);
		// AssembleDefaultWeapon runs first so the active arrays exist; InitWeapon then disables
		// the components and colliders of all agents of all weapons, not only the active one.
		AssembleDefaultWeapon();
		InitWeapon();
	}
	
	public void ActivedCurrentWeapon()
	{
		// Passes the active agents and trails to the base helpers; the same pair of calls is used
		// by SwitchOnWeapon and after every weapon swap.
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.ShutDownWeapons(ActivedWeaponAttackAgents);
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(ActivedWeaponTrails);
	}
	
	/// <summary>
	/// Unlike the melee methods, this reaches every weapon in the dictionaries, so agents of
	/// weapons that are not active are covered too; it leaves colliders and GameObject activity
	/// untouched.
	/// </summary>
	public void DeactivedWeapon()
	{
		if(mStaticAttackAgentDict != null && mStaticAttackAgentDict.Count > 0)
		{
			foreach(KeyValuePair<string, List<AttackAgent>> each in mStaticAttackAgentDict)
			{
				if(each.Value != null)
				{
					List<AttackAgent> attackAgents = each.Value;
					if(attackAgents.Count > 0)
					{
						for(int i = 0; i < attackAgents.Count; i++)
						{
							if(attackAgents[i].enabled)
							{
								attackAgents[i].enabled = false;
							}
						}
					}
				}
			}
		}
		
		if(mWeaponTrailDict != null && mWeaponTrailDict.Count > 0)
		{
			foreach(KeyValuePair<string, List<Xft.XWeaponTrail>> each in mWeaponTrailDict)
			{
				iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(each.Value);
			}
		}
	}
	
	/// <summary>
	/// Switches off all weapons' agents and trails in the same way as DeactivedWeapon before the
	/// base unbinds.
	/// </summary>
	public override void UnbindCharacter()
	{
		if(mStaticAttackAgentDict != null && mStaticAttackAgentDict.Count > 0)
		{
			foreach(KeyValuePair<string, List<AttackAgent>> each in mStaticAttackAgentDict)
			{
				if(each.Value != null)
				{
					List<AttackAgent> attackAgents = each.Value;
					if(attackAgents.Count > 0)
					{
						for(int i = 0; i < attackAgents.Count; i++)
						{
							if(attackAgents[i].enabled)
							{
								attackAgents[i].enabled = false;
							}
						}
					}
				}
			}
		}
		
		if(mWeaponTrailDict != null && mWeaponTrailDict.Count > 0)
		{
			foreach(KeyValuePair<string, List<Xft.XWeaponTrail>> each in mWeaponTrailDict)
			{
				iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(each.Value);
			}
		}
		
		base.UnbindCharacter();
	}
	
	/// <summary>
	/// Clears the lists and drops them; after this ChangeWeapon returns at its null check and
	/// GetSkillShootPosition falls back to Root.transform.
	/// </summary>
	public override void Destory()
	{
		ActivedWeaponName = string.Empty;
		ActivedWeaponAttackAgents = null;
		ActivedWeaponShootPositions = null;
		ActivedWeaponTrails = null;
		
		DefaultWeaponName = string.Empty;
		DefaultWeaponAttackAgents = null;
		DefaultWeaponShootPositions = null;
		DefaultWeaponTrails = null;
		
		if(mStaticAttackAgentDict != null)
		{
			if(mStaticAttackAgentDict.Count > 0)
			{
				mStaticAttackAgentDict.Clear();
			}
			mStaticAttackAgentDict = null;
		}
		
		if(mWeaponShootPositionDict != null)
		{
			if(mWeaponShootPositionDict.Count > 0)
			{
				mWeaponShootPositionDict.Clear();
			}
			mWeaponShootPositionDict = null;
		}
		
		if(mWeaponTrailDict != null)
		{
			if(mWeaponTrailDict.Count > 0)
			{
				mWeaponTrailDict.Clear();
			}
			mWeaponTrailDict = null;
		}
		
		base.Destory();
	}
	
	public override void StartWeaponTrail()
	{
		if(ActivedWeaponTrails == null)
		{
			return;
		}
		
		if(ActivedWeaponTrails.Length == 0)
		{
			return;
		}
		
		// Each trail is enabled before StartTrail is called; StopWeaponTrail reverses both steps.
		for(int i = 0; i < ActivedWeaponTrails.Length; i++)
		{
			ActivedWeaponTrails[i].enabled = true;
			ActivedWeaponTrails[i].StartTrail();
		}
	}
	
	public override void StopWeaponTrail()
	{
		if(ActivedWeaponTrails == null)
		{
			return;
		}
		
		if(ActivedWeaponTrails.Length == 0)
		{
			return;
		}
		
		for(int i = 0; i < ActivedWeaponTrails.Length; i++)
		{
			ActivedWeaponTrails[i].enabled = false;
			ActivedWeaponTrails[i].StopTrail();
		}
	}
	
	/// <summary>
	/// Ties each active agent to a skill context by stamping the skill ID and the manager's current
	/// attack-object ID, then enables the agent and its collider; the special hit ID is set only
	/// when the flag is true and the ID is nonzero.
	/// </summary>
	public override void EnableMeleeWeaponAttackObject(int _skillUniqueID, ulong _specialID, bool _enableHitSpcialID)
	{
		if(ActivedWeaponAttackAgents != null)
		{
			for(int i = 0; i < ActivedWeaponAttackAgents.Length; i++)
			{
				ActivedWeaponAttackAgents[i].mBundingGlobalSkillControllerContextUniqueID = _skillUniqueID;
				ActivedWeaponAttackAgents[i].mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.Instance.AttackObjectGlobalUniqueID;
				
				if(!ActivedWeaponAttackAgents[i].enabled)
				{
					ActivedWeaponAttackAgents[i].enabled = true;
				}
				
				if(!ActivedWeaponAttackAgents[i].BindCollider.enabled)
				{
					ActivedWeaponAttackAgents[i].BindCollider.enabled = true;
				}
				
				if(_enableHitSpcialID && _specialID != 0)
				{
					ActivedWeaponAttackAgents[i].SetHitSpecialID(_specialID);
				}
			}
		}
	}
	
	public override void DisableMeleeWeaponAttackObject()
	{
		if(ActivedWeaponAttackAgents != null)
		{
			for(int i = 0; i < ActivedWeaponAttackAgents.Length; i++)
			{
				// Resets to the same sentinels as SwitchOffWeapon: int.MinValue and the manager's
				// error ID.
				ActivedWeaponAttackAgents[i].mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
				ActivedWeaponAttackAgents[i].mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;
				
				if(ActivedWeaponAttackAgents[i].enabled)
				{
					ActivedWeaponAttackAgents[i].enabled = false;
				}
				
				if(ActivedWeaponAttackAgents[i].BindCollider.enabled)
				{
					ActivedWeaponAttackAgents[i].BindCollider.enabled = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Falls back to the root when there are no shoot positions. An out-of-range index is clamped
	/// instead of throwing: with 2 positions, index 5 gives position 1 and index -3 gives position
	/// 0.
	/// </summary>
	public override Transform GetSkillShootPosition(int _weaponIndex = 0)
	{
		if(ActivedWeaponShootPositions == null)
		{
			return Root.transform;
		}

		if(ActivedWeaponShootPositions.Length > 0)
		{
			_weaponIndex = Mathf.Clamp(_weaponIndex, 0, ActivedWeaponShootPositions.Length - 1);
			return ActivedWeaponShootPositions[_weaponIndex];
		}
		else
		{
			return Root.transform;
		}
	}
	
	/// <summary>
	/// Ignores names that are already active or that are not keys; a key with null lists still
	/// switches, leaving the matching active arrays null.
	/// </summary>
	public override void ChangeWeapon(string _weaponName)
	{
		if(ActivedWeaponName == _weaponName)
		{
			return;
		}
		
		if(mStaticAttackAgentDict == null)
		{
			return;
		}
		
		if(!mStaticAttackAgentDict.ContainsKey(_weaponName))
		{
			return;
		}
		
		// Deactivates the old weapon's agent GameObjects, not just their components, before the
		// arrays are replaced.
		if(ActivedWeaponAttackAgents != null && ActivedWeaponAttackAgents.Length > 0)
		{
			for(int i = 0; i < ActivedWeaponAttackAgents.Length; i++)
			{
				if(ActivedWeaponAttackAgents[i].gameObject.activeSelf)
				{
					ActivedWeaponAttackAgents[i].gameObject.SetActive(false);
				}
			}
		}
		
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(ActivedWeaponTrails);
		
		ActivedWeaponName = _weaponName;
		
		ActivedWeaponAttackAgents = null;
		ActivedWeaponShootPositions = null;
		ActivedWeaponTrails = null;
		
		if(mStaticAttackAgentDict != null && mStaticAttackAgentDict.ContainsKey(_weaponName) && mStaticAttackAgentDict[_weaponName] != null)
		{
			// ToArray takes a snapshot, so later changes to the dictionary lists do not reach the
			// active arrays.
			ActivedWeaponAttackAgents = mStaticAttackAgentDict[_weaponName].ToArray();
		}
		
		if(mWeaponShootPositionDict != null && mWeaponShootPositionDict.ContainsKey(_weaponName) && mWeaponShootPositionDict[_weaponName] != null)
		{
			ActivedWeaponShootPositions = mWeaponShootPositionDict[_weaponName].ToArray();
		}
		
		if(mWeaponTrailDict != null && mWeaponTrailDict.ContainsKey(_weaponName) && mWeaponTrailDict[_weaponName] != null)
		{
			ActivedWeaponTrails = mWeaponTrailDict[_weaponName].ToArray();
		}
		
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.ShutDownWeapons(ActivedWeaponAttackAgents);
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(ActivedWeaponTrails);
	}
	
	/// <summary>
	/// When the default is already active, this only reruns the shutdown helpers; otherwise it
	/// hides the current agents and takes over the default arrays themselves.
	/// </summary>
	public override void RestoreDefaultWeapon()
	{
		if(ActivedWeaponName == DefaultWeaponName)
		{
			iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.ShutDownWeapons(ActivedWeaponAttackAgents);
			iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(ActivedWeaponTrails);
			return;
		}
		
		if(ActivedWeaponAttackAgents != null && ActivedWeaponAttackAgents.Length > 0)
		{
			for(int i = 0; i < ActivedWeaponAttackAgents.Length; i++)
			{
				if(ActivedWeaponAttackAgents[i].gameObject.activeSelf)
				{
					ActivedWeaponAttackAgents[i].gameObject.SetActive(false);
				}
			}
		}
		
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(ActivedWeaponTrails);
		
		ActivedWeaponName = DefaultWeaponName;
		
		ActivedWeaponAttackAgents = DefaultWeaponAttackAgents;
		ActivedWeaponShootPositions = DefaultWeaponShootPositions;
		ActivedWeaponTrails = DefaultWeaponTrails;
		
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.ShutDownWeapons(ActivedWeaponAttackAgents);
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(ActivedWeaponTrails);
	}
	
	public override void SwitchOnWeapon()
	{
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.ShutDownWeapons(ActivedWeaponAttackAgents);
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(ActivedWeaponTrails);
	}
	
	/// <summary>
	/// Hides the active agents' GameObjects and resets their skill IDs, so a later
	/// EnableMeleeWeaponAttackObject must stamp fresh IDs.
	/// </summary>
	public override void SwitchOffWeapon()
	{
		if(ActivedWeaponAttackAgents != null)
		{
			for(int i = 0; i < ActivedWeaponAttackAgents.Length; i++)
			{
				if(ActivedWeaponAttackAgents[i].gameObject.activeSelf)
				{
					ActivedWeaponAttackAgents[i].gameObject.SetActive(false);
				}
				ActivedWeaponAttackAgents[i].mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
				ActivedWeaponAttackAgents[i].mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;
			}
		}
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(ActivedWeaponTrails);
	}
	
	/// <summary>
	/// Re-tags every weapon's agents for the new BattleCamp, not only the active weapon's.
	/// </summary>
	public override void SetCharacterCamp()
	{
		base.SetCharacterCamp();
		
		if(mStaticAttackAgentDict != null && mStaticAttackAgentDict.Count > 0)
		{
			foreach(KeyValuePair<string, List<AttackAgent>> each in mStaticAttackAgentDict)
			{
				if(each.Value != null)
				{
					List<AttackAgent> attackAgents = each.Value;
					if(attackAgents.Count > 0)
					{
						for(int i = 0; i < attackAgents.Count; i++)
						{
							iCharacterControllerBaseInterface._SetCharacterAttackObjectTagAndLayer(BattleCamp, attackAgents[i].gameObject);
						}
					}
				}
			}
		}
	}
	
	private void InitWeapon()
	{
		if(mStaticAttackAgentDict != null && mStaticAttackAgentDict.Count > 0)
		{
			foreach(KeyValuePair<string, List<AttackAgent>> each in mStaticAttackAgentDict)
			{
				if(each.Value != null)
				{
					List<AttackAgent> attackAgents = each.Value;
					if(attackAgents.Count > 0)
					{
						for(int i = 0; i < attackAgents.Count; i++)
						{
							if(attackAgents[i].enabled)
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
		
		if(mWeaponTrailDict != null && mWeaponTrailDict.Count > 0)
		{
			foreach(KeyValuePair<string, List<Xft.XWeaponTrail>> each in mWeaponTrailDict)
			{
				iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(each.Value);
			}
		}
	}
	
	/// <summary>
	/// Inner IDs count from 1 within each weapon's list, while the static ID draws on the inherited
	/// mUniqueAttackAgentID counter: if it holds 10, the first agent gets 11 and the counter is
	/// left at 11.
	/// </summary>
	private void InitStaticAttackAgent()
	{
		if(mStaticAttackAgentDict != null && mStaticAttackAgentDict.Count > 0)
		{
			foreach(KeyValuePair<string, List<AttackAgent>> each in mStaticAttackAgentDict)
			{
				if(each.Value != null)
				{
					List<AttackAgent> attackAgents = each.Value;
					if(attackAgents.Count > 0)
					{
						for(int i = 0; i < attackAgents.Count; i++)
						{
							AttackAgent attackAgent = attackAgents[i];
							attackAgent.Owner = this;
							attackAgent.mAttackAgentInnerID = i + 1;
							attackAgent.mStaticCharacterAttackAgentUniqueID = mUniqueAttackAgentID += 1;
							attackAgent.mSkillExecModuleAgentRef = SkillExecModule;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Takes the first key containing the flag in Dictionary enumeration order, which Dictionary
	/// does not define, so two keys with the flag make the choice unreliable. With no match the
	/// name stays empty and the arrays stay null.
	/// </summary>
	private void GetDefaultWeapon()
	{
		DefaultWeaponName = string.Empty;
		DefaultWeaponAttackAgents = null;
		DefaultWeaponShootPositions = null;
		DefaultWeaponTrails = null;
		
		if(mStaticAttackAgentDict != null && mStaticAttackAgentDict.Count > 0)
		{
			foreach(KeyValuePair<string, List<AttackAgent>> each in mStaticAttackAgentDict)
			{
				if(each.Key.Contains(mDefaultWeaponNameFlag))
				{
					DefaultWeaponName = each.Key;
					
					if(mStaticAttackAgentDict[each.Key] != null && mStaticAttackAgentDict[each.Key].Count > 0)
					{
						DefaultWeaponAttackAgents = mStaticAttackAgentDict[each.Key].ToArray();
					}
					
					// Indexes without ContainsKey, relying on GetAllWeaponObject having added
					// every key to all three dictionaries.
					if(mWeaponShootPositionDict[each.Key] != null && mWeaponShootPositionDict[each.Key].Count > 0)
					{
						DefaultWeaponShootPositions = mWeaponShootPositionDict[each.Key].ToArray();
					}
					
					if(mWeaponTrailDict[each.Key] != null && mWeaponTrailDict[each.Key].Count > 0)
					{
						DefaultWeaponTrails = mWeaponTrailDict[each.Key].ToArray();
					}
					
					break;
				}
			}
		}
		return;
	}
	
	/// <summary>
	/// Copies the default selection into the active fields, shares the same array instances, and
	/// runs the shutdown helpers on them.
	/// </summary>
	private void AssembleDefaultWeapon()
	{
		ActivedWeaponName = DefaultWeaponName;
		
		ActivedWeaponAttackAgents = DefaultWeaponAttackAgents;
		ActivedWeaponShootPositions = DefaultWeaponShootPositions;
		ActivedWeaponTrails = DefaultWeaponTrails;

		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.ShutDownWeapons(ActivedWeaponAttackAgents);
		iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.StopWeaponTrails(ActivedWeaponTrails);
	}
	
	/// <summary>
	/// Each WeaponDesc contributes whatever parts it has to its key's lists, so several descs with
	/// one key merge: ("Sword", agent A, no position, trail T) and ("Sword", agent B, position P,
	/// no trail) give agents [A, B], positions [P] and trails [T]. The dictionaries are created
	/// only when descs exist; otherwise they stay null.
	/// </summary>
	private void GetAllWeaponObject(GameObject _node)
	{
		// AttackAgent
		if(ConfigDataDescRef != null && ConfigDataDescRef.WeaponDescs != null && ConfigDataDescRef.WeaponDescs.Length > 0)
		{
			if(mStaticAttackAgentDict == null)
			{
				mStaticAttackAgentDict = new Dictionary<string, List<AttackAgent>>();
			}
			if(mWeaponShootPositionDict == null)
			{
				mWeaponShootPositionDict = new Dictionary<string, List<Transform>>();
			}
			if(mWeaponTrailDict == null)
			{
				mWeaponTrailDict = new Dictionary<string, List<Xft.XWeaponTrail>>();
			}
			
			for(int i = 0; i < ConfigDataDescRef.WeaponDescs.Length; i++)
			{
				// Registers the key in all three dictionaries even when this desc has none of the
				// parts, so lookups by key elsewhere do not throw.
				if(!mStaticAttackAgentDict.ContainsKey(ConfigDataDescRef.WeaponDescs[i].key))
				{
					mStaticAttackAgentDict.Add(ConfigDataDescRef.WeaponDescs[i].key, null);
				}
				
				if(!mWeaponShootPositionDict.ContainsKey(ConfigDataDescRef.WeaponDescs[i].key))
				{
					mWeaponShootPositionDict.Add(ConfigDataDescRef.WeaponDescs[i].key, null);
				}
				
				if(!mWeaponTrailDict.ContainsKey(ConfigDataDescRef.WeaponDescs[i].key))
				{
					mWeaponTrailDict.Add(ConfigDataDescRef.WeaponDescs[i].key, null);
				}
				
				if(ConfigDataDescRef.WeaponDescs[i].AttackAgentObject != null)
				{
					if(mStaticAttackAgentDict[ConfigDataDescRef.WeaponDescs[i].key] == null)
					{
						mStaticAttackAgentDict[ConfigDataDescRef.WeaponDescs[i].key] = new List<AttackAgent>();
					}
					
					mStaticAttackAgentDict[ConfigDataDescRef.WeaponDescs[i].key].Add(ConfigDataDescRef.WeaponDescs[i].AttackAgentObject);
				}
				
				if(ConfigDataDescRef.WeaponDescs[i].ShootPositionObject != null)
				{
					if(mWeaponShootPositionDict[ConfigDataDescRef.WeaponDescs[i].key] == null)
					{
						mWeaponShootPositionDict[ConfigDataDescRef.WeaponDescs[i].key] = new List<Transform>();
					}
					
					mWeaponShootPositionDict[ConfigDataDescRef.WeaponDescs[i].key].Add(ConfigDataDescRef.WeaponDescs[i].ShootPositionObject);
				}
				
				if(ConfigDataDescRef.WeaponDescs[i].WeaponTrail != null)
				{
					if(mWeaponTrailDict[ConfigDataDescRef.WeaponDescs[i].key] == null)
					{
						mWeaponTrailDict[ConfigDataDescRef.WeaponDescs[i].key] = new List<Xft.XWeaponTrail>();
					}
					
					mWeaponTrailDict[ConfigDataDescRef.WeaponDescs[i].key].Add(ConfigDataDescRef.WeaponDescs[i].WeaponTrail);
				}
			}
		}
	}
	
	#region iCharacterState interface

	/// <summary>
	/// Hiding switches the weapon off before the base hides the character; ProcessShow reverses
	/// this in the same order.
	/// </summary>
	public override void ProcessHidden()
	{
		SwitchOffWeapon();
		base.ProcessHidden();
	}
	
	public override void ProcessShow()
	{
		SwitchOnWeapon();
		base.ProcessShow();
	}

	public override ResType ResType
	{
		get
		{
			return global::ResType.T_NPC;
		}
	}

	/// <summary>
	/// Death and deactivation both disable all weapons' agents and stop their trails before the
	/// base handling runs.
	/// </summary>
	public override void ProcessDead()
	{
		DeactivedWeapon();
		
		base.ProcessDead();
	}

	public override void ProcessDeactived()
	{
		DeactivedWeapon();
		
		base.ProcessDeactived();
	}

	#endregion

	/// <summary>
	/// Always true for NPCs.
	/// </summary>
	public override bool DamagedTarget 
	{
		get
		{
			return true;
		}
	}
}
