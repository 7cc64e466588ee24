/*
 * A struct that holds one game entity's identity, level, faction, control settings, summon link
 * and hero data as public fields. It has no behavior of its own.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// As a value type it is copied on assignment. The List&lt;int&gt; fields are references, however,
/// so copies share the same lists.
/// </summary>
public struct GameEntityInfo
{
	public ulong _ID;

	public uint _TemplateID;

	public string _Name;

	public int _Level;

	public int _TuPoLevel;

	public bool _Dead;

	public GameEntityeType _eType;

	public Faction _eFaction;

	public ElementTypeEnum _ElementType;

	public bool _IsValid;

	public bool _IsActived;

	public bool _AvailableTargetToEnemyCamp;

	public bool _AvailableTargetToOwnerCamp;

	public string _WingMainName;

	public LocalEntityControlMode _EntityControlType;

	public LocalEntityCommandSyncMode _EntityCommandSyncMode;

	public HeroPosEnum _HeroEntityPos;

	public int _HeroEntityTribe;

	public ulong _SummonMasterID;

	public bool _IsSummon;

	public float _SummonTime;

	public uint _SummonTemplateID;

	public bool _SummonDestoryedByMaster;

	public LocalEntityControlMode _SummonMasterEntityType;

	public HeroProperty _HeroProperty;

	/// <summary>
	/// This list is null in a default instance until one is assigned, and the same holds for
	/// _GuardianPassiveSkillAppendValues.
	/// </summary>
	public List<int> _HeroPassiveSkills;

	public List<int> _GuardianPassiveSkillAppendValues;

	public bool _IsBattleBeast;

	public int _BattleBeastStartLevel;

	public bool _SelfControlHero;

	public int _KillScore;

	public bool _IsBuffMonster;

	public ulong _OwnBattleGuardianEntityID;

	public bool _IsBattleGuardianEntity;
}
