/*
 * Holds one character's template settings and the static rules that turn raw table integers into
 * enums and classify a character by its MonsterType. The converters that take table integers each
 * fall back to a fixed default on unknown input, and CharacterCategoryTran and GetAIType then
 * derive a category and an AI kind from the resulting MonsterType. The static skill-distance
 * factors start at 1.0 and are shared by all instances. Any caller may change them, the lookup
 * methods read them back, and ResetSkillDistanceFactor restores them. The faction and camp helpers
 * convert between Faction and LocalEntityCamp and pick the opposing side.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public partial class CharacterConfigDefine
{
    #region Class define

    /// <summary>
    /// Values 1 to 8 come from implicit numbering after Unknown = 0, so Normal is 1 and Hero is 8.
    /// MonsterTypeTran matches table integers 1 to 8 by literal, so inserting a member before Hero
    /// shifts these enum values away from those literals. The explicit values from 20 up are
    /// matched there through casts of the members, except Dummy, which is matched by the literal
    /// 20.
    /// </summary>
    public enum MonsterType
    {
        MonsterType_Unknown = 0,
        MonsterType_Normal,
        MonsterType_Elite,
        MonsterType_Boss,
        MonsterType_MainCityNPC,
        MonsterType_GuardNPC,
        MonsterType_Summon,
        MonsterType_Resource,
        MonsterType_Hero,
        MonsterType_Neutral,    // 9: chosen here, no file gives this table number; MonsterTypeTran does not map it
        MonsterType_Dummy = 20,
        MonsterType_BattleBeast = 30,
        MonsterType_BuffMonster = 150,
        MonsterType_HeroGuardian = 200,
        MonsterType_BattleEntityTranAvatar = 10000,
    };

    /// <summary>
    /// Every value is explicit, so reordering members keeps their numbers. CharacterCategoryTran
    /// never returns CATE_PLAYER, categories 3 and 4, CATE_GUARD_NPC, CATE_REMOTEPLAYER_NPC,
    /// CATE_HERO_NPC or CATE_BATTLEDUMMY.
    /// </summary>
    public enum CharacterCategory
    {
        CATE_FUNCTION_NPC = 0,
        CATE_RESOURCE_NPC = 1,
        CATE_PLAYER = 2,
        CATE_STATIC_NODAMAGED_ATTACKABLE_ENEMY_NPC = 3,
        CATE_STATIC_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC = 4,
        CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC = 5,
        CATE_GUARD_NPC = 6,
        CATE_REMOTEPLAYER_NPC = 7,
        CATE_HERO_NPC = 8,
        CATE_SUMMON_NPC = 9,
        CATE_BATTLEDUMMY = 10,
        CATE_BATTLEBEAST = 11,
        CATE_BUFFMONSTER = 12, 
        CATE_HEROGUARDIAN = 13,
        CATA_UNKOWN = 14,
    };

    public enum CharacterTableType
    {
        TABLE_HERO = 0,
        TABLE_MONSTER,
    };

    #endregion

    public const float DefaultMoveFinishedDistance = 0.05f;

    /// <summary>
    /// Being static readonly, the field cannot be reassigned after type initialization. Vector3 is
    /// a value type, so a caller that stores and changes it changes only its own copy.
    /// </summary>
    public static readonly Vector3 FriendSYBYPosition = new Vector3(10000, -100000, 10000);
    /// <summary>
    /// The seventeen skill-distance factors from here down are mutable statics shared by every
    /// instance. They all start at 1.0, the same value the lookup methods return for enum values
    /// they do not list.
    /// </summary>
    public static float SkillDistanceFactor_CareerMelee = 1.0f;
    public static float SkillDistanceFactor_CareerRemote = 1.0f;
    public static float SkillDictanceFactor_ElementType_WIND = 1.0f;
    public static float SkillDictanceFactor_ElementType_WATER = 1.0f;
    public static float SkillDictanceFactor_ElementType_EARTH = 1.0f;
    public static float SkillDictanceFactor_ElementType_FIRE = 1.0f;
    public static float SkillDictanceFactor_ElementType_NULL = 1.0f;
    public static float SkillDictanceFactor_AttackType_PHYSIC = 1.0f;
    public static float SkillDictanceFactor_AttackType_MAGIC = 1.0f;
    public static float SkillDictanceFactor_DefType_ALL = 1.0f;
    public static float SkillDictanceFactor_DefType_DEFENSE = 1.0f;
    public static float SkillDictanceFactor_DefType_ATTACK = 1.0f;
    public static float SkillDictanceFactor_DefType_ASSIST = 1.0f;
    public static float SkillDictanceFactor_HeroPos1 = 1.0f;
    public static float SkillDictanceFactor_HeroPos2 = 1.0f;
    public static float SkillDictanceFactor_HeroPos3 = 1.0f;
    public static float SkillDictanceFactor_HeroPos4 = 1.0f;


    /// <summary>
    /// Unlike the readonly values below, these rotation and hit-sync settings are plain public
    /// statics, so a change made anywhere applies to all characters at once.
    /// </summary>
    public static float EntityMoveRotationSpeed_LocalMaster = 20f;
    public static float EntityMoveRotationSpeed_RemoteSlave = 720f;
    public static bool EnableRemoteSlaveSyncPositionInHitAction = false;
    public static float EnableRemoteSlaveSyncPositionSpeedFactorInHitAction = 1f;

    /// <summary>
    /// These are fixed once the type is initialized, and several instance fields below take their
    /// starting values from them.
    /// </summary>
    public static readonly float SkillDistanceFactorMinLimit = 0.1f;
    public static readonly float SkillDistanceFactorMaxLimit = 99f;
    public static readonly float LookMinDistanceLimit = 1.0f;
    public static readonly float FreeManualMoveMaxRotationSpeed = 30;
    public static readonly float ManualMoveAICoolDownTimeManualMode = 0;
    public static readonly float ManualMoveAICoolDownTimeAutoMode = 0f;
    public static readonly string LevelUpEffectName = "Effect_Player_LevelUp";
    public static readonly float LevelUpEffectTimeLenght = 3;
    public static readonly float ReturnBackSpeedFactor = 1.2f;
    /// <summary>
    /// This is the four-letter text "null", not a null reference, so a check against it needs
    /// string comparison, and a null string does not equal it.
    /// </summary>
    public static readonly string EmptyResName = "null";
    public static readonly float DeadEffectDefaultTimeLenght = 3f;
    public static readonly string mCharacterDebutEffectName = "FX_Appearance";
    public static readonly string mCharacterDebutEffectName_Tail = "FX_Appearance_Trails";
    public static readonly float DefaultHitDownIdleTimeLenght = 0.3f;
    public static readonly float DeadBodyDownSpeedDefault=0.3f;
    public static readonly float DeadBodyDownDistanceDefault=1.5f;
    public static readonly float DefaultMoveSpeed=1f;
    public static readonly float DefaultCharacterRadius=1f;
    public static readonly float MinHitEffectScaleLimit = 0.1f;
   

    /// <summary>
    /// Only the template ID and prefab name come from the caller. Every other field keeps its
    /// initializer value, which C# applies before this body runs. The bind-action fields are set to
    /// 0 and null, so HasBindMonsterAction starts false.
    /// </summary>
    public CharacterConfigDefine(uint characterTemplateID, string CharacterPrefabName)
    {
        mCharacterTemplateID = characterTemplateID;
        mCharacterPrefabName = CharacterPrefabName;
        BindMonsterActionID = 0;
        BindMonsterAction = null;
    }

    /// <summary>
    /// Defaults to MonsterType_Unknown (0) until assigned. Every Is* type check,
    /// EnablePhysicsPushed, IsNormalNPC and IsBindSkillNPC read it, so a fresh instance answers
    /// false to all of them.
    /// </summary>
    public MonsterType ChararcterType;
    public ElementTypeEnum mElementType;
    public HeroStruct.AttackTypeEnum mAttackType;
    public HeroStruct.DefinitionTypeEnum mDefinitionType;
    /// <summary>
    /// The default is CATE_FUNCTION_NPC, value 0, not CATA_UNKOWN, so an unassigned category reads
    /// as a function NPC.
    /// </summary>
    public CharacterCategory mCharacterCategory;
    public uint mCharacterTemplateID;
    public string mCharacterPrefabName;
    public string EntityName = string.Empty;
    public string EntityNote = string.Empty;
    public float DeathDisappearDelayTime;

    public bool IsPlayer = false;
    public bool PlayTurnAction = false;

    public string mCharacterDeadEffectName_Standard = string.Empty;
    /// <summary>
    /// Starts at DeadEffectDefaultTimeLenght, 3, because the static readonly is initialized before
    /// any instance exists. The heavy-hit and revive durations start the same way.
    /// </summary>
    public float mCharacterDeadEffectTimeLenght_Standard = DeadEffectDefaultTimeLenght;
    public string mCharacterDeadSoundName_Standard = string.Empty;

    public string mCharacterDeadEffectName_HeavyHit = string.Empty;
    public float mCharacterDeadEffectTimeLenght_HeavyHit = DeadEffectDefaultTimeLenght;
    public string mCharacterDeadSoundName_HeavyHit = string.Empty;

    public float DeadDelayTime = 0;

    public bool mAntiPush = true;
    public bool mAntiHeavyHitDownEvent = false;
    public bool HeavyHitIsValid = true;
    public bool mAntiIdleHit = false;
    public float EntityRotateSpeed = 30.0f;
    public float HitDownIdleTimeLenght = DefaultHitDownIdleTimeLenght;
    public bool EnableDeadBodyDownEffect = true;
    public float mDeadBodyDownSpeed = DeadBodyDownSpeedDefault;
    public float mDeadBodyDownDistance = DeadBodyDownDistanceDefault;
    public int BindMonsterActionID;
    public MonsterAction BindMonsterAction;
    public float mCharacterBaseMoveSpeed = 5f;
    public bool mEntityCanMove = true;

    public string HitedEffectName = string.Empty;
    public float HitedEffectTiemLenght = 2.0f;
    public bool mEnableHitLookAtAction = true;
    public bool mEnableHitColorEffect = true;

    public float mCharacterRadius = DefaultCharacterRadius;
    public float mCharacterIdlePoseCrossShowPreTime = 0.4f;
    public float JewelryWingSize = 1f;

    public int AutoReviveCount;
    /// <summary>
    /// Jagged table of skill chains. GetSkillChain reads only the first top-level entry, where each
    /// inner array is one chain whose element 0 is its start skill. HasNormalSkill looks only at
    /// the outer length.
    /// </summary>
    public int[][][] BindSkills;
    public int[] PassiveSkills;
    /// <summary>
    /// IsMeleeCareer returns this and IsRemoteCareer returns its negation, so exactly one of the
    /// two is true. CareerTypeSkillDistanceFactor takes the same bool.
    /// </summary>
    public bool mIsMeleeCareer = true;

    public string ReviveEffectName = string.Empty;
    public float ReviveEffectTimeLenght = DeadEffectDefaultTimeLenght;
    public string ReviveSoundName = string.Empty;
    /// <summary>
    /// ErrorSkillTemplateID marks "no skill". HasDeadSkill, HasBornSkill and HasSprintSkill become
    /// true only once a different ID is assigned.
    /// </summary>
    public int DeadSkill = SkillControllerContextManager.ErrorSkillTemplateID;
    public int BornSkill = SkillControllerContextManager.ErrorSkillTemplateID;
    public int SprintSkill = SkillControllerContextManager.ErrorSkillTemplateID;

    public AIConfigDataDefine AIConfig;

    public float HitEffectScale = 1f;

    /// <summary>
    /// Starts equal to DefaultCharacterRadius, 1, the same starting value as mCharacterRadius.
    /// </summary>
    public float CameraDistance = DefaultCharacterRadius;
    public bool m_bIsRun = true;
    public float CharacterScale = 1f;

    /// <summary>
    /// The seven listed types get NPCAI_NORMAL, the same set IsBindSkillNPC accepts. Dummy,
    /// MainCityNPC, Resource, Neutral, BattleBeast, BuffMonster, HeroGuardian and Unknown fall
    /// through to NPCAI_NOAI.
    /// </summary>
    public static AIAlgorithmDefine.AIType GetAIType(MonsterType _type)
    {
        switch (_type)
        {
            case MonsterType.MonsterType_Normal:
            case MonsterType.MonsterType_Elite:
            case MonsterType.MonsterType_Boss:
            case MonsterType.MonsterType_GuardNPC:
            case MonsterType.MonsterType_Summon:
            case MonsterType.MonsterType_Hero:
            case MonsterType.MonsterType_BattleEntityTranAvatar:
                return AIAlgorithmDefine.AIType.NPCAI_NORMAL;
            default: break;
        }
        return AIAlgorithmDefine.AIType.NPCAI_NOAI;
    }

    /// <summary>
    /// Example: 3 gives MonsterType_Boss and 150 gives MonsterType_BuffMonster. Zero, negative and
    /// unlisted numbers give MonsterType_Unknown rather than an error, and GetAIType and
    /// CharacterCategoryTran treat that result as no AI and unknown category.
    /// </summary>
    public static MonsterType MonsterTypeTran(int _typeIndex)
    {
        switch (_typeIndex)
        {
            case 1: return MonsterType.MonsterType_Normal;
            case 2: return MonsterType.MonsterType_Elite;
            case 3: return MonsterType.MonsterType_Boss;
            case 4: return MonsterType.MonsterType_MainCityNPC;
            case 5: return MonsterType.MonsterType_GuardNPC;
            case 6: return MonsterType.MonsterType_Summon;
            case 7: return MonsterType.MonsterType_Resource;
            case 8: return MonsterType.MonsterType_Hero;
            case 20: return MonsterType.MonsterType_Dummy;
            // These cases are written as casts, so changing a member's explicit value also changes
            // the table number accepted for it.
            case (int)MonsterType.MonsterType_BattleBeast: return MonsterType.MonsterType_BattleBeast;
            case (int)MonsterType.MonsterType_BuffMonster: return MonsterType.MonsterType_BuffMonster;
            case (int)MonsterType.MonsterType_BattleEntityTranAvatar: return MonsterType.MonsterType_BattleEntityTranAvatar;
            case (int)MonsterType.MonsterType_HeroGuardian: return MonsterType.MonsterType_HeroGuardian;
            default: break;
        }
        return MonsterType.MonsterType_Unknown;
    }

    public ElementTypeEnum ElementType
    {
        get
        {
            return mElementType;
        }
    }

    /// <summary>
    /// The mapping is 0 NULL, 1 EARTH, 2 WATER, 3 FIRE, 4 WIND; the cases are listed out of numeric
    /// order, which has no effect in a switch. Any other value, such as 5 or -1, also gives
    /// ELEMENT_TYPE_NULL, so an out-of-range entry cannot be told apart from 0.
    /// </summary>
    public static ElementTypeEnum ElementTypeTran(int _typeIndex)
    {
        switch (_typeIndex)
        {
            case 1: return ElementTypeEnum.ELEMENT_TYPE_EARTH;
            case 2: return ElementTypeEnum.ELEMENT_TYPE_WATER;
            case 4: return ElementTypeEnum.ELEMENT_TYPE_WIND;
            case 3: return ElementTypeEnum.ELEMENT_TYPE_FIRE;
            case 0: return ElementTypeEnum.ELEMENT_TYPE_NULL;
        }
        return ElementTypeEnum.ELEMENT_TYPE_NULL;
    }


    /// <summary>
    /// 0, 1 and 2 map to S, M and L, and anything else falls back to the middle size M rather than
    /// the smallest. The result is an enum, separate from the float JewelryWingSize field.
    /// </summary>
    public static JewelryWingSizeIndicator TranJewelryWingSize(int _sizeIndex)
    {
        switch (_sizeIndex)
        {
            case 0: return JewelryWingSizeIndicator.Size_S;
            case 1: return JewelryWingSizeIndicator.Size_M;
            case 2: return JewelryWingSizeIndicator.Size_L;
            default: break;
        }
        return JewelryWingSizeIndicator.Size_M;
    }

    public HeroStruct.AttackTypeEnum AttackType
    {
        get
        {
            return mAttackType;
        }
    }

    /// <summary>
    /// 0 is physical and 1 is magic; every other value, including 2, falls back to physical.
    /// </summary>
    public static HeroStruct.AttackTypeEnum AttackTypeTran(int _typeIndex)
    {
        switch (_typeIndex)
        {
            case 0: return HeroStruct.AttackTypeEnum.ATTACK_TYPE_PHYSIC;
            case 1: return HeroStruct.AttackTypeEnum.ATTACK_TYPE_MAGIC;
        }
        return HeroStruct.AttackTypeEnum.ATTACK_TYPE_PHYSIC;
    }

    public HeroStruct.DefinitionTypeEnum DefinitionType
    {
        get
        {
            return mDefinitionType;
        }
    }

    /// <summary>
    /// The mapping is 0 All, 1 DEFENSE, 2 ATTACK, 3 ASSASSIN, 4 EXPORT, 5 ASSIST, and anything
    /// unknown gives All. ASSASSIN and EXPORT have no factor of their own in
    /// DefinitionTypeSkillDistanceFactor, which returns 1.0 for them.
    /// </summary>
    public static HeroStruct.DefinitionTypeEnum DefinitionTypeTran(int _typeIndex)
    {
        switch (_typeIndex)
        {
            case 0: return HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_All;
            case 5: return HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSIST;
            case 2: return HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ATTACK;
            case 1: return HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE;
            case 3: return HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSASSIN;
            case 4: return HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_EXPORT;
        }
        return HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_All;
    }

    /// <summary>
    /// Seven types, including GuardNPC and Dummy, share the movable damageable enemy category;
    /// Summon is not among them and gets CATE_SUMMON_NPC. Neutral and Unknown reach CATA_UNKOWN.
    /// Traced from a table value: 5 becomes GuardNPC through MonsterTypeTran, then
    /// CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC here.
    /// </summary>
    public static CharacterCategory CharacterCategoryTran(MonsterType _type)
    {
        switch (_type)
        {
            case MonsterType.MonsterType_Normal:
            case MonsterType.MonsterType_Elite:
            case MonsterType.MonsterType_Boss:
            case MonsterType.MonsterType_GuardNPC:
            case MonsterType.MonsterType_Hero:
            case MonsterType.MonsterType_Dummy:
            case MonsterType.MonsterType_BattleEntityTranAvatar:
                return CharacterCategory.CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC;

            case MonsterType.MonsterType_Summon:
                return CharacterCategory.CATE_SUMMON_NPC;
            case MonsterType.MonsterType_MainCityNPC:
                return CharacterCategory.CATE_FUNCTION_NPC;
            case MonsterType.MonsterType_Resource:
                return CharacterCategory.CATE_RESOURCE_NPC;
            case MonsterType.MonsterType_BattleBeast:
                return CharacterCategory.CATE_BATTLEBEAST;
            case MonsterType.MonsterType_BuffMonster:
                return CharacterCategory.CATE_BUFFMONSTER;
            case MonsterType.MonsterType_HeroGuardian:
                return CharacterCategory.CATE_HEROGUARDIAN;
            default:
                break;
        }
        return CharacterCategory.CATA_UNKOWN;
    }

    public float DeadBodyDownSpeed
    {
        get
        {
            return mDeadBodyDownSpeed;
        }
    }

    public float DeadBodyDownDistance
    {
        get
        {
            return mDeadBodyDownDistance;
        }
    }

    public bool HasBindMonsterAction
    {
        get
        {
            // Casting to object compares the reference itself, so any == operator that
            // MonsterAction defines is bypassed.
            return (object)BindMonsterAction != null;
        }
    }

    public bool IsMeleeCareer
    {
        get
        {
            return mIsMeleeCareer;
        }
    }

    public bool IsRemoteCareer
    {
        get
        {
            return !mIsMeleeCareer;
        }
    }

    public bool HasDeadSkill
    {
        get
        {
            return (DeadSkill != SkillControllerContextManager.ErrorSkillTemplateID);
        }
    }
    public bool HasBornSkill
    {
        get
        {
            return (BornSkill != SkillControllerContextManager.ErrorSkillTemplateID);
        }
    }
    public bool HasSprintSkill
    {
        get
        {
            return (SprintSkill != SkillControllerContextManager.ErrorSkillTemplateID);
        }
    }

    public bool IsHeroGuardian
    {
        get
        {
            return ChararcterType == MonsterType.MonsterType_HeroGuardian;
        }
    }
    public bool IsBuffMonster
    {
        get
        {
            return ChararcterType == MonsterType.MonsterType_BuffMonster;
        }
    }
    public bool IsBattleEntityTranAvatar
    {
        get
        {
            return ChararcterType == MonsterType.MonsterType_BattleEntityTranAvatar;
        }
    }
    public bool IsHero
    {
        get
        {
            return ChararcterType == MonsterType.MonsterType_Hero;
        }
    }

    public bool IsBoss
    {
        get
        {
            return ChararcterType == MonsterType.MonsterType_Boss;
        }
    }
    public bool IsCityNPC
    {
        get
        {
            return ChararcterType == MonsterType.MonsterType_MainCityNPC;
        }
    }

    public bool IsSummon
    {
        get
        {
            return ChararcterType == MonsterType.MonsterType_Summon;
        }
    }

    public bool IsBattleBeast
    {
        get
        {
            return ChararcterType == MonsterType.MonsterType_BattleBeast;
        }
    }

    /// <summary>
    /// Only Normal, Elite, Hero and BattleEntityTranAvatar can be pushed. Boss, Summon and GuardNPC
    /// get AI from GetAIType but are not pushable.
    /// </summary>
    public bool EnablePhysicsPushed
    {
        get
        {
            switch (ChararcterType)
            {
                case MonsterType.MonsterType_Normal:
                case MonsterType.MonsterType_Elite:
                case MonsterType.MonsterType_Hero:
                case MonsterType.MonsterType_BattleEntityTranAvatar:
                    return true;
                default: break;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns the largest of 5, MonsterAction.MAX_SKILL and HeroSkillSlotMaxCount, so the result
    /// is never below 5; if MAX_SKILL were 4 and the hero limit 6, it would return 6. A new array
    /// is built on every read.
    /// </summary>
    public static int MaxSkillSlot
    {
        get
        {
            return (Mathf.Max(new int[] { 5,
                                (int)MonsterAction.MAX_SKILL,
                                5,
                                ConstValue.HeroSkillSlotMaxCount.Value}));
        }
    }

    /// <summary>
    /// Scans only BindSkills[0] and takes the first inner array whose element 0 equals startSkill,
    /// so later chains with the same start are never reached. The whole chain, start included, is
    /// appended to skillList without clearing it first. Example: with BindSkills[0] =
    /// {{101,102},{201,202,203}} and startSkill 201, it adds 201, 202, 203 and returns true; with
    /// 300 it adds nothing and returns false.
    /// </summary>
    public bool GetSkillChain(UInt64 id, int startSkill, ref List<uint> skillList)
    {
        if (BindSkills == null) return false;
        if (BindSkills.Length == 0) return false;
        if (BindSkills[0] == null) return false;
        if (BindSkills[0].Length == 0) return false;

        for (int i = 0; i < BindSkills[0].Length; ++i)
        {
            // Null or empty chains are skipped rather than ending the search, so one such row does
            // not hide later matches.
            if (BindSkills[0][i] == null) continue;
            if (BindSkills[0][i].Length == 0) continue;
            if (BindSkills[0][i][0] != startSkill) continue;

            for (int j = 0; j < BindSkills[0][i].Length; ++j)
            {
                skillList.Add((uint)BindSkills[0][i][j]);
            }
            return true;
        }
        return false;
    }


    /// <summary>
    /// A null BindSkills counts as having normal skills, while an allocated empty array counts as
    /// none. Only the outer length is checked, so an outer array holding one empty entry still
    /// returns true.
    /// </summary>
    public bool HasNormalSkill
    {
        get
        {
            if (BindSkills == null) return true;
            return BindSkills.Length > 0;
        }
    }

    public bool IsHeroTable
    {
        get
        {
            return mCharacterTableType == CharacterTableType.TABLE_HERO;
        }
    }

    /// <summary>
    /// TABLE_HERO is 0, the default for this field, so IsHeroTable is true until
    /// mCharacterTableType is assigned.
    /// </summary>
    public CharacterTableType mCharacterTableType;

    #region for monster ai action

    /// <summary>
    /// This is the same set as IsBindSkillNPC minus GuardNPC, which counts as bind-skill but not as
    /// normal.
    /// </summary>
    public bool IsNormalNPC
    {
        get
        {
            return ChararcterType == MonsterType.MonsterType_Hero ||
                ChararcterType == MonsterType.MonsterType_Normal ||
                ChararcterType == MonsterType.MonsterType_Elite ||
                ChararcterType == MonsterType.MonsterType_Boss ||
                ChararcterType == MonsterType.MonsterType_BattleEntityTranAvatar ||
                ChararcterType == MonsterType.MonsterType_Summon;
        }
    }

    public bool IsBindSkillNPC
    {
        get
        {
            return ChararcterType == MonsterType.MonsterType_Hero
                || ChararcterType == MonsterType.MonsterType_Normal
                || ChararcterType == MonsterType.MonsterType_Elite
                || ChararcterType == MonsterType.MonsterType_Boss
                || ChararcterType == MonsterType.MonsterType_GuardNPC
                || ChararcterType == MonsterType.MonsterType_BattleEntityTranAvatar
                || ChararcterType == MonsterType.MonsterType_Summon;
        }
    }
    #endregion

    /// <summary>
    /// Sets each of the seventeen factors back to 1.0. A factor added to the statics above must
    /// also be added here, or it keeps its last value across resets.
    /// </summary>
    public static void ResetSkillDistanceFactor()
    {
        SkillDistanceFactor_CareerMelee = 1.0f;
        SkillDistanceFactor_CareerRemote = 1.0f;

        SkillDictanceFactor_ElementType_WIND = 1.0f;
        SkillDictanceFactor_ElementType_WATER = 1.0f;
        SkillDictanceFactor_ElementType_EARTH = 1.0f;
        SkillDictanceFactor_ElementType_FIRE = 1.0f;
        SkillDictanceFactor_ElementType_NULL = 1.0f;

        SkillDictanceFactor_AttackType_PHYSIC = 1.0f;
        SkillDictanceFactor_AttackType_MAGIC = 1.0f;

        SkillDictanceFactor_DefType_ALL = 1.0f;
        SkillDictanceFactor_DefType_DEFENSE = 1.0f;
        SkillDictanceFactor_DefType_ATTACK = 1.0f;
        SkillDictanceFactor_DefType_ASSIST = 1.0f;

        SkillDictanceFactor_HeroPos1 = 1.0f;
        SkillDictanceFactor_HeroPos2 = 1.0f;
        SkillDictanceFactor_HeroPos3 = 1.0f;
        SkillDictanceFactor_HeroPos4 = 1.0f;
    }


    /// <summary>
    /// Any HeroPosEnum value other than POS1 to POS4 gets 1.0.
    /// </summary>
    public static float HeroPosSkillDistanceFactor(HeroPosEnum _type)
    {
        switch (_type)
        {
            case HeroPosEnum.POS1: return SkillDictanceFactor_HeroPos1;
            case HeroPosEnum.POS2: return SkillDictanceFactor_HeroPos2;
            case HeroPosEnum.POS3: return SkillDictanceFactor_HeroPos3;
            case HeroPosEnum.POS4: return SkillDictanceFactor_HeroPos4;
            default: break;
        }
        return 1.0f;
    }

    public static float DefinitionTypeSkillDistanceFactor(HeroStruct.DefinitionTypeEnum _type)
    {
        switch (_type)
        {
            case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_All: return SkillDictanceFactor_DefType_ALL;
            case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE: return SkillDictanceFactor_DefType_DEFENSE;
            case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ATTACK: return SkillDictanceFactor_DefType_ATTACK;
            case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSIST: return SkillDictanceFactor_DefType_ASSIST;
            default: break;
        }
        return 1.0f;
    }

    public static float AttackTypeSkillDistanceFactor(HeroStruct.AttackTypeEnum _type)
    {
        switch (_type)
        {
            case HeroStruct.AttackTypeEnum.ATTACK_TYPE_MAGIC: return SkillDictanceFactor_AttackType_MAGIC;
            case HeroStruct.AttackTypeEnum.ATTACK_TYPE_PHYSIC: return SkillDictanceFactor_AttackType_PHYSIC;
            default: break;
        }
        return 1.0f;
    }

    /// <summary>
    /// Each of the five elements that ElementTypeTran can produce has its own factor here; the 1.0
    /// fallback covers only other enum values.
    /// </summary>
    public static float ElementTypeSkillDistanceFactor(ElementTypeEnum _type)
    {
        switch (_type)
        {
            case ElementTypeEnum.ELEMENT_TYPE_EARTH: return SkillDictanceFactor_ElementType_EARTH;
            case ElementTypeEnum.ELEMENT_TYPE_FIRE: return SkillDictanceFactor_ElementType_FIRE;
            case ElementTypeEnum.ELEMENT_TYPE_WIND: return SkillDictanceFactor_ElementType_WIND;
            case ElementTypeEnum.ELEMENT_TYPE_WATER: return SkillDictanceFactor_ElementType_WATER;
            case ElementTypeEnum.ELEMENT_TYPE_NULL: return SkillDictanceFactor_ElementType_NULL;
            default: break;
        }
        return 1.0f;
    }

    /// <summary>
    /// Takes the career bool directly, so passing IsMeleeCareer selects the melee or the remote
    /// factor.
    /// </summary>
    public static float CareerTypeSkillDistanceFactor(bool _isMelee)
    {
        return _isMelee ? SkillDistanceFactor_CareerMelee : SkillDistanceFactor_CareerRemote;
    }

    /// <summary>
    /// Only the hero and enemy camps count as battle sides; player and neutral do not. This matches
    /// the Faction overload and GetHostile, which has opposites for just these two.
    /// </summary>
    public static bool IsBattleEntity(LocalEntityCamp _camp)
    {
        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalHero:
            case LocalEntityCamp.Camp_LocalEnemy:
                return true;
            default: return false;
        }
    }


    #region faction and camp

    /// <summary>
    /// Swaps hero and enemy. LocalPlayer, LocalNeutral and any other faction get Faction.Unkown,
    /// which TranFaction then turns into Camp_LocalNeutral, not an unknown camp.
    /// </summary>
    public static Faction GetHostile(Faction _eFaction)
    {
        switch (_eFaction)
        {
            case Faction.LocalEnemy: return Faction.LocalHero;
            case Faction.LocalHero: return Faction.LocalEnemy;
            default: break;
        }

        return Faction.Unkown;
    }

    /// <summary>
    /// Camp form of the same swap. Non-battle camps return Camp_Unkown, for which
    /// GenerateShareDataKey gives its fallback key.
    /// </summary>
    public static LocalEntityCamp GetHostile(LocalEntityCamp _camp)
    {
        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalHero:
                return LocalEntityCamp.Camp_LocalEnemy;
            case LocalEntityCamp.Camp_LocalEnemy:
                return LocalEntityCamp.Camp_LocalHero;
            default:
                break;
        }

        return LocalEntityCamp.Camp_Unkown;
    }



    public static bool IsBattleEntity(Faction _indicator)
    {
        switch (_indicator)
        {
            case Faction.LocalHero:
            case Faction.LocalEnemy:
                return true;
            default: break;
        }
        return false;
    }

    /// <summary>
    /// faction tran camp
    /// </summary>
    public static LocalEntityCamp TranFaction(Faction _indicator)
    {
        // Unlisted factions, including Faction.Unkown, become Camp_LocalNeutral, so this never
        // yields an unknown camp. For the four listed values, TranCamp reverses the mapping
        // exactly.
        switch (_indicator)
        {
            case Faction.LocalEnemy:
                return LocalEntityCamp.Camp_LocalEnemy;
            case Faction.LocalHero:
                return LocalEntityCamp.Camp_LocalHero;
            case Faction.LocalPlayer:
                return LocalEntityCamp.Camp_LocalPlayer;
            case Faction.LocalNeutral:
                return LocalEntityCamp.Camp_LocalNeutral;
        }
        return LocalEntityCamp.Camp_LocalNeutral;
    }

    /// <summary>
    /// camp tran faction
    /// </summary>
    public static Faction TranCamp(LocalEntityCamp _camp)
    {
        // Starts as LocalNeutral so that Camp_Unkown and other unlisted camps come out neutral
        // instead of unknown.
        Faction _eFaction = Faction.LocalNeutral;
        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalPlayer:
                _eFaction = Faction.LocalPlayer;
                break;
            case LocalEntityCamp.Camp_LocalNeutral:
                _eFaction = Faction.LocalNeutral;
                break;
            case LocalEntityCamp.Camp_LocalHero:
                _eFaction = Faction.LocalHero;
                break;
            case LocalEntityCamp.Camp_LocalEnemy:
                _eFaction = Faction.LocalEnemy;
                break;
            default: break;
        }
        return _eFaction;
    }

    #endregion

    /// <summary>
    /// Each of the four known camps gets its own fixed key, and all other camps share one fallback
    /// key, so data stored for different unlisted camps lands under the same key.
    /// </summary>
    public static string GenerateShareDataKey(LocalEntityCamp _camp)
    {
        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalEnemy:
                return "_LocalEnemyCamp_";
            case LocalEntityCamp.Camp_LocalHero:
                return "_LocalHeroCamp_";
            case LocalEntityCamp.Camp_LocalPlayer:
                return "_LocalPlayerCamp_";
            case LocalEntityCamp.Camp_LocalNeutral:
                return "_LocalNeutralCamp_";
            default: break;
        }

        return "_LocalUnkownCamp_";
    }

}
