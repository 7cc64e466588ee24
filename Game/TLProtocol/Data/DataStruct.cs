/*
 * Declares plain value types that group game data for heroes, battles, players, mail, rankings,
 * teams, treasure and friends as public fields, with no logic except four read-only indexers. Most
 * of the structs carry a pair of static readonly ids, TUPLE_TYPE and TUPLE_LIST_TYPE. In every
 * pair the list id is the tuple id plus one, and the tuple ids are even and rise through the file.
 * The four fixed-slot structs carry no such ids. Larger structs nest smaller ones by value or hold
 * List<T> fields of them, so one outer value can carry a whole battle or ranking page. No type
 * declares a constructor, so each starts from its default: numbers are zero and every String and
 * List field is null.
 */
using System;

namespace TLProtocol.Data
{
    /// <summary>
    /// Eight UInt16 slots are held inline rather than in an array, so the struct needs no heap
    /// allocation and copying a HeroProperty copies all eight values. Slots are written through the
    /// Element fields, because the indexer below has only a getter.
    /// </summary>
    public struct SpellPropertyFixedList
    {
        public UInt16 Element0;
        public UInt16 Element1;
        public UInt16 Element2;
        public UInt16 Element3;
        public UInt16 Element4;
        public UInt16 Element5;
        public UInt16 Element6;
        public UInt16 Element7;

        /// <summary>
        /// Maps index 0..7 to the matching Element field through the switch. Any other index, such
        /// as 8 or -1, falls out of the switch and returns Element0 without throwing, so a caller
        /// that must reject bad indices has to check the range itself.
        /// </summary>
        public ushort this[int index] {
            get {
                switch (index) {
                case 0:
                    return Element0;
                case 1:
                    return Element1;
                case 2:
                    return Element2;
                case 3:
                    return Element3;
                case 4:
                    return Element4;
                case 5:
                    return Element5;
                case 6:
                    return Element6;
                case 7:
                    return Element7;
                }
                return Element0;
            }
        }
    }
    /// <summary>
    /// Level is an SByte (-128..127) and Exp is an Int16 (-32768..32767). Storing 40000 in Exp
    /// needs an explicit cast, and in an unchecked context it wraps to -25536.
    /// </summary>
    public struct EnchantProperty
    {
        public SByte Level;
        public Int16 Exp;

        /// <summary>
        /// Because the ids are static, they are not stored in each instance. Because they are
        /// readonly rather than const, they are read at run time and cannot appear as case labels
        /// in a switch. Here the pair is 20064 and 20065, following the rule that the list id is
        /// one above the tuple id.
        /// </summary>
        public static readonly uint TUPLE_TYPE = 20064;
        public static readonly uint TUPLE_LIST_TYPE = 20065;
    }
    /// <summary>
    /// Four EnchantProperty slots are held inline, and each slot is itself a struct, so all four
    /// Level and Exp pairs are part of this one value.
    /// </summary>
    public struct EnchantFixedList
    {
        public EnchantProperty Element0;
        public EnchantProperty Element1;
        public EnchantProperty Element2;
        public EnchantProperty Element3;

        /// <summary>
        /// Returns a copy of the chosen slot, because EnchantProperty is a struct. An expression
        /// like list[1].Level = 5 is rejected by the compiler, so a slot is changed by assigning
        /// Element1 directly. An index outside 0..3 returns Element0.
        /// </summary>
        public EnchantProperty this[int index] {
            get {
                switch (index) {
                case 0:
                    return Element0;
                case 1:
                    return Element1;
                case 2:
                    return Element2;
                case 3:
                    return Element3;
                }
                return Element0;
            }
        }
    }
    /// <summary>
    /// Six Int32Property slots follow the same fixed-slot pattern as the other lists here. This
    /// struct has no TUPLE_TYPE ids of its own.
    /// </summary>
    public struct EquipIDPropertyList
    {
        public Int32Property Element0;
        public Int32Property Element1;
        public Int32Property Element2;
        public Int32Property Element3;
        public Int32Property Element4;
        public Int32Property Element5;

        /// <summary>
        /// An index of 6 or more, or any negative index, leaves the switch and returns Element0.
        /// </summary>
        public Int32Property this[int index] {
            get {
                switch (index) {
                case 0:
                    return Element0;
                case 1:
                    return Element1;
                case 2:
                    return Element2;
                case 3:
                    return Element3;
                case 4:
                    return Element4;
                case 5:
                    return Element5;
                }
                return Element0;
            }
        }
    }
    /// <summary>
    /// Three signed bytes, each limited to -128..127. HeroProperty embeds this whole struct,
    /// whereas HeroBaseProperty and PlayerSpaceProperty keep only a single SByte named Wing.
    /// </summary>
    public struct HeroWingProperty
    {
        public SByte WingLevel;
        public SByte WingStar;
        public SByte MountWing;

        public static readonly uint TUPLE_TYPE = 20070;
        public static readonly uint TUPLE_LIST_TYPE = 20071;
    }
    /// <summary>
    /// Embeds SpellPropertyFixedList, EnchantFixedList and HeroWingProperty by value and has no
    /// reference-type fields. A default HeroProperty therefore has no null members, and an
    /// assignment copies all eight spell slots and four enchant pairs.
    /// </summary>
    public struct HeroProperty
    {
        public Int64 ID;
        public Int32 TemplateId;
        public Int32 Exp;
        public Int16 Level;
        public SByte Rank;
        public SByte Star;
        /// <summary>
        /// A write such as hero.SpellList.Element3 = x works on a local variable or an array
        /// element. It does not compile on an item read from a List&lt;HeroProperty&gt;, because
        /// the list indexer returns a copy, so the whole HeroProperty must be written back there.
        /// </summary>
        public SpellPropertyFixedList SpellList;
        public SByte RankSlotFlag;
        public SByte FateFlag;
        public EnchantFixedList EnchantList;
        public HeroWingProperty Wing;
        public Int32 BasePower;

        public static readonly uint TUPLE_TYPE = 20072;
        public static readonly uint TUPLE_LIST_TYPE = 20073;
    }
    /// <summary>
    /// HeroList is a reference field, so default(BattleForm) has a null HeroList. Copying a
    /// BattleForm shares one list between both copies, and an Add through either copy shows in the
    /// other.
    /// </summary>
    public struct BattleForm
    {
        public System.Collections.Generic.List<Int32> HeroList;
        public Int32 BeastID;

        public static readonly uint TUPLE_TYPE = 20074;
        public static readonly uint TUPLE_LIST_TYPE = 20075;
    }
    /// <summary>
    /// Holds TemplateId, Level, Star and Rank like HeroProperty, but with no spell, enchant or exp
    /// data. Wing is a single SByte here rather than a HeroWingProperty.
    /// </summary>
    public struct HeroBaseProperty
    {
        public Int32 TemplateId;
        public Int16 Level;
        public SByte Star;
        public SByte Rank;
        public SByte Wing;

        public static readonly uint TUPLE_TYPE = 20078;
        public static readonly uint TUPLE_LIST_TYPE = 20079;
    }
    /// <summary>
    /// PlayerID is a UInt64 here but an Int64 in PlayerBasePorperty, so moving an id between the
    /// two needs an explicit cast. VIP is an unsigned Byte (0..255), while EquipedBadget is signed.
    /// </summary>
    public struct GlobalPlayerBriefProperty
    {
        public UInt64 PlayerID;
        public String Name;
        public UInt32 Power;
        public UInt32 Level;
        public UInt32 ServantTemplateID;
        public Int64 OffLineTime;
        public Byte VIP;
        public SByte EquipedBadget;

        public static readonly uint TUPLE_TYPE = 20080;
        public static readonly uint TUPLE_LIST_TYPE = 20081;
    }
    /// <summary>
    /// Embedded by value in AckPvpTargetProperty, TeamMemberInfo, PlayerRank, PlayerBeastRank,
    /// HeroRank, ZhenPointDetail and LingZhenLogProperty, which embeds it twice. Its HeroList
    /// reference travels with every copy, so those outer values can share one list.
    /// </summary>
    public struct PlayerBasePorperty
    {
        public Int64 PlayerID;
        public Int32 ShowID;
        public String PlayerName;
        public Int32 Level;
        public Int16 VipLv;
        public Int32 FightPower;
        public String GuildName;
        public Int64 OffLineTime;
        public SByte EquipUpgradeLevel;
        public SByte EquipedBadget;
        /// <summary>
        /// Null until assigned. Each element is a full HeroBaseProperty value, not a reference to
        /// one.
        /// </summary>
        public System.Collections.Generic.List<HeroBaseProperty> HeroList;

        public static readonly uint TUPLE_TYPE = 20082;
        public static readonly uint TUPLE_LIST_TYPE = 20083;
    }
    public struct EquipProperty
    {
        public Int32 ID;
        public Int32 TemplateId;
        public Int32 QualityValue;
        public Int32 NormalLevel;
        public Int32 StengthLevel;

        public static readonly uint TUPLE_TYPE = 20086;
        public static readonly uint TUPLE_LIST_TYPE = 20087;
    }
    public struct BattleMonster
    {
        public UInt64 Index;
        public Int32 TemplateID;

        public static readonly uint TUPLE_TYPE = 20088;
        public static readonly uint TUPLE_LIST_TYPE = 20089;
    }
    /// <summary>
    /// Percent is an Int16, so it holds -32768..32767. BattleHeroInfo.BuffPercent uses the same
    /// width in its List&lt;Int16&gt;.
    /// </summary>
    public struct BattleBuff
    {
        public SByte BuffType;
        public Int16 Percent;

        public static readonly uint TUPLE_TYPE = 20090;
        public static readonly uint TUPLE_LIST_TYPE = 20091;
    }
    /// <summary>
    /// A Type and Value pair that serves as the element of both BattleAttrList.List and
    /// HeroAttrInfo.List.
    /// </summary>
    public struct BattleAttr
    {
        public SByte Type;
        public Int32 Value;

        public static readonly uint TUPLE_TYPE = 20092;
        public static readonly uint TUPLE_LIST_TYPE = 20093;
    }
    public struct BattleBeast
    {
        public UInt64 Index;
        public Int32 BeastID;
        public SByte Star;

        public static readonly uint TUPLE_TYPE = 20094;
        public static readonly uint TUPLE_LIST_TYPE = 20095;
    }
    /// <summary>
    /// Wraps a single list so that BattleHeroInfo.HeroAttr can hold a list of lists. A default
    /// BattleAttrList still has a null List.
    /// </summary>
    public struct BattleAttrList
    {
        public System.Collections.Generic.List<BattleAttr> List;

        public static readonly uint TUPLE_TYPE = 20096;
        public static readonly uint TUPLE_LIST_TYPE = 20097;
    }
    public struct TrumpSkill
    {
        public Int32 Index;
        public Int32 Value;

        public static readonly uint TUPLE_TYPE = 20100;
        public static readonly uint TUPLE_LIST_TYPE = 20101;
    }
    /// <summary>
    /// Nothing in the struct ties the counts of HeroList, HeroAttr, BuffPercent, BeastSkill and
    /// TrumpSkillList to one another. Each of these lists is null until assigned, so a reader that
    /// pairs items by position has to check every count.
    /// </summary>
    public struct BattleHeroInfo
    {
        public System.Collections.Generic.List<HeroProperty> HeroList;
        public System.Collections.Generic.List<BattleAttrList> HeroAttr;
        public System.Collections.Generic.List<Int16> BuffPercent;
        /// <summary>
        /// The BattleAttrList wrapper is held by value, but its inner List is still a reference and
        /// is null in a default BattleHeroInfo.
        /// </summary>
        public BattleAttrList DominateAttr;
        public System.Collections.Generic.List<BattleBeast> BeastSkill;
        public Int32 PlayerLevel;
        public Int32 TrumpTemplateID;
        public UInt64 TrumpIndex;
        public System.Collections.Generic.List<TrumpSkill> TrumpSkillList;

        public static readonly uint TUPLE_TYPE = 20102;
        public static readonly uint TUPLE_LIST_TYPE = 20103;
    }
    /// <summary>
    /// Nests BattleHeroInfo by value. Copying a group copies its number fields, but every list
    /// inside HeroInfo, as well as MonsterList, stays shared with the original.
    /// </summary>
    public struct BattleGroupStruct
    {
        public SByte GroupID;
        public UInt64 BattleHeroID;
        public SByte Tribe;
        public Int64 PlayerID;
        public BattleHeroInfo HeroInfo;
        public System.Collections.Generic.List<BattleMonster> MonsterList;

        public static readonly uint TUPLE_TYPE = 20114;
        public static readonly uint TUPLE_LIST_TYPE = 20115;
    }
    /// <summary>
    /// The outermost level of the battle nesting. HeroGroupList holds BattleGroupStruct values,
    /// each of those holds a BattleHeroInfo, and that in turn holds HeroProperty values with their
    /// fixed spell and enchant slots.
    /// </summary>
    public struct BattleSpaceProperty
    {
        public Int32 TransKey;
        public Int32 SpaceID;
        public Int16 BattleType;
        public Int32 Param;
        public Int64 BossHP;
        public Int16 MonsterLevel;
        public System.Collections.Generic.List<BattleGroupStruct> HeroGroupList;

        public static readonly uint TUPLE_TYPE = 20118;
        public static readonly uint TUPLE_LIST_TYPE = 20119;
    }
    /// <summary>
    /// Str, like the other String fields in this file, starts as null rather than as an empty
    /// string.
    /// </summary>
    public struct NPCProperty
    {
        public Int32 NPCIndex;
        public Int16 NPCType;
        public Int32 TriggerID;
        public UInt64 OwnerID;
        public String Str;
        public Int32 MapID;
        public ViVector3 Pos;

        public static readonly uint TUPLE_TYPE = 20122;
        public static readonly uint TUPLE_LIST_TYPE = 20123;
    }
    /// <summary>
    /// NPCList holds whole NPCProperty values, so changing an item requires reading it, editing the
    /// copy and storing it back at the same index.
    /// </summary>
    public struct MainSpaceProperty
    {
        public Int32 SpaceID;
        public ViVector3 EnterPos;
        public System.Collections.Generic.List<NPCProperty> NPCList;

        public static readonly uint TUPLE_TYPE = 20124;
        public static readonly uint TUPLE_LIST_TYPE = 20125;
    }
    /// <summary>
    /// Four Int32 slots, unlike the UInt16 slots of SpellPropertyFixedList. The indexer's int
    /// return type is the same type as Int32.
    /// </summary>
    public struct ServantList
    {
        public Int32 Element0;
        public Int32 Element1;
        public Int32 Element2;
        public Int32 Element3;

        /// <summary>
        /// Index 0..3 selects a slot. Index 4, -1 or any other value returns Element0.
        /// </summary>
        public int this[int index] {
            get {
                switch (index) {
                case 0:
                    return Element0;
                case 1:
                    return Element1;
                case 2:
                    return Element2;
                case 3:
                    return Element3;
                }
                return Element0;
            }
        }
    }
    /// <summary>
    /// TemplateId is unsigned while BeastID is signed, so comparing the two needs a cast.
    /// </summary>
    public struct SpaceServantProperty
    {
        public UInt32 TemplateId;
        public ServantList Servants;
        public Int32 BeastID;

        public static readonly uint TUPLE_TYPE = 20130;
        public static readonly uint TUPLE_LIST_TYPE = 20131;
    }
    /// <summary>
    /// EndTime is an Int64, Duration a UInt32 and CycleTime an Int32. In arithmetic, EndTime +
    /// Duration is computed as a long, so the sum cannot wrap at 32 bits.
    /// </summary>
    public struct BuffProperty
    {
        public Int32 ID;
        public UInt32 Template;
        public Int64 EndTime;
        public UInt32 Duration;
        public Int32 CycleTime;
        public UInt16 PropertyIndex;
        public Int32 Value;
        public Int32 AbsorbDamageMax;
        public Int32 AbsorbDamage;
        public UInt32 SpellTemplateID;
        public UInt32 SpellEntityID;
        public Byte EndType;

        public static readonly uint TUPLE_TYPE = 20132;
        public static readonly uint TUPLE_LIST_TYPE = 20133;
    }
    /// <summary>
    /// ChipCount is a UInt32 while PlayerLevel is only a UInt16, which caps it at 65535. FreezeTime
    /// is unsigned.
    /// </summary>
    public struct ChipProperty
    {
        public UInt32 ChipTemplateID;
        public UInt32 ChipCount;
        public UInt64 PlayerID;
        public UInt32 ShowTemplateID;
        public String PlayerName;
        public UInt16 PlayerLevel;
        public UInt32 FightPower;
        public UInt64 FreezeTime;

        public static readonly uint TUPLE_TYPE = 20134;
        public static readonly uint TUPLE_LIST_TYPE = 20135;
    }
    /// <summary>
    /// ItemCount is a UInt64, so subtracting a larger count from a smaller one wraps in an
    /// unchecked context. For example, 3 - 5 becomes 18446744073709551614. AppendInfo is null
    /// unless set.
    /// </summary>
    public struct ConsumeItems
    {
        public Byte ItemType;
        public UInt64 ItemID;
        public UInt64 ItemCount;
        public String AppendInfo;

        public static readonly uint TUPLE_TYPE = 20136;
        public static readonly uint TUPLE_LIST_TYPE = 20137;
    }
    /// <summary>
    /// A single-list wrapper. FinishSpaceResult embeds it by value, but the RewardList reference
    /// inside is still shared between copies.
    /// </summary>
    public struct RewardProperty
    {
        public System.Collections.Generic.List<ConsumeItems> RewardList;

        public static readonly uint TUPLE_TYPE = 20138;
        public static readonly uint TUPLE_LIST_TYPE = 20139;
    }
    /// <summary>
    /// MailIndex is an Int64 and MailID an SByte. The two strings, Context and RewardStr, are both
    /// null in a default value.
    /// </summary>
    public struct MailProperty
    {
        public Int64 MailIndex;
        public SByte MailID;
        public UInt64 DeliverID;
        public Byte ReadState;
        public UInt64 SendTime;
        public String Context;
        public Int16 ActionType;
        public Int32 ActionParam;
        public String RewardStr;

        public static readonly uint TUPLE_TYPE = 20142;
        public static readonly uint TUPLE_LIST_TYPE = 20143;
    }
    /// <summary>
    /// Pos is a ViVector3 held by value. Mount is an Int32, while MountStar, Wing and the other
    /// level-like fields are SBytes.
    /// </summary>
    public struct PlayerSpaceProperty
    {
        public UInt64 PlayerID;
        public String PlayerName;
        public UInt32 PlayerLevel;
        public ViVector3 Pos;
        public UInt32 TemplateID;
        public SByte ActionType;
        public Int64 ActionTarget;
        public Int32 Mount;
        public SByte MountStar;
        public SByte Wing;
        public SByte EquipUpgradeLevel;
        public SByte EquipedBadget;
        public Int32 TrumpTemplateID;

        public static readonly uint TUPLE_TYPE = 20144;
        public static readonly uint TUPLE_LIST_TYPE = 20145;
    }
    /// <summary>
    /// Damage, Hurt and Cure are UInt32 counters. Summing many records in a uint wraps past
    /// 4294967295 in an unchecked context.
    /// </summary>
    public struct HeroBattleRecord
    {
        public UInt64 HeroIndex;
        public UInt32 Damage;
        public UInt32 Hurt;
        public UInt32 Cure;

        public static readonly uint TUPLE_TYPE = 20146;
        public static readonly uint TUPLE_LIST_TYPE = 20147;
    }
    /// <summary>
    /// Embedded by value in ArenaFinishSpaceResult as SpaceResult. Rewards and HeroBattleResult
    /// carry list references, and copies share them.
    /// </summary>
    public struct FinishSpaceResult
    {
        public UInt32 SpaceID;
        public Int16 SpaceType;
        public SByte Star;
        public RewardProperty Rewards;
        public System.Collections.Generic.List<HeroBattleRecord> HeroBattleResult;

        public static readonly uint TUPLE_TYPE = 20148;
        public static readonly uint TUPLE_LIST_TYPE = 20149;
    }
    /// <summary>
    /// Holds both old and new ranks for the player and the target. HistoryNewRankReward is one
    /// ConsumeItems value, not a list.
    /// </summary>
    public struct ArenaFinishSpaceResult
    {
        public FinishSpaceResult SpaceResult;
        public UInt32 MyOldRank;
        public UInt32 MyNewRank;
        public UInt32 TargetOldRank;
        public UInt32 TargetNewRank;
        public ConsumeItems HistoryNewRankReward;

        public static readonly uint TUPLE_TYPE = 20152;
        public static readonly uint TUPLE_LIST_TYPE = 20153;
    }
    /// <summary>
    /// All fields are UInt32 except AllIndexID, which is a String and null by default.
    /// </summary>
    public struct TrialProperty
    {
        public UInt32 Type;
        public UInt32 DayDamageSum;
        public UInt32 LastGainMarkID;
        public UInt32 TrialCount;
        public UInt32 ResetTime;
        public String AllIndexID;
        public UInt32 CurrentParam;
        public UInt32 TopParam;

        public static readonly uint TUPLE_TYPE = 20154;
        public static readonly uint TUPLE_LIST_TYPE = 20155;
    }
    public struct GlobalTrialProperty
    {
        public UInt32 Type;
        public UInt32 TrialID;
        public UInt32 CreateTime;

        public static readonly uint TUPLE_TYPE = 20156;
        public static readonly uint TUPLE_LIST_TYPE = 20157;
    }
    /// <summary>
    /// UseCount and BuyCount are UInt16, so they stop at 65535. WeekDay is an SByte.
    /// </summary>
    public struct ControlProperty
    {
        public UInt16 UseCount;
        public UInt16 BuyCount;
        public UInt32 Flag;
        public Int64 Time;
        public SByte WeekDay;

        public static readonly uint TUPLE_TYPE = 20158;
        public static readonly uint TUPLE_LIST_TYPE = 20159;
    }
    /// <summary>
    /// Type is an unsigned Byte, ID a UInt32 and Value a signed Int32.
    /// </summary>
    public struct LootProperty
    {
        public Byte Type;
        public UInt32 ID;
        public Int32 Value;

        public static readonly uint TUPLE_TYPE = 20160;
        public static readonly uint TUPLE_LIST_TYPE = 20161;
    }
    /// <summary>
    /// EffectFlag is an SByte, so a bit test widens it to int with sign extension. For a value of
    /// -128, (EffectFlag &amp; 0x80) gives 0x80.
    /// </summary>
    public struct BattleHitProperty
    {
        public UInt32 ID;
        public Byte Type;
        public UInt64 SrcID;
        public UInt64 TarID;
        public UInt32 SkillID;
        public Int16 SkillLevel;
        public UInt16 Flag;
        public Int32 Value;
        public Int32 AllDamage;
        public Int32 AbsorbVal;
        public SByte EffectFlag;

        public static readonly uint TUPLE_TYPE = 20162;
        public static readonly uint TUPLE_LIST_TYPE = 20163;
    }
    /// <summary>
    /// DeltaHP and LeftHP are signed Int32 values, and BattleFlag is a UInt16.
    /// </summary>
    public struct SyncHPInfo
    {
        public UInt32 ID;
        public UInt16 BattleFlag;
        public Int64 DeltaTime;
        public UInt64 ExporterID;
        public UInt64 TargetID;
        public Int32 DeltaHP;
        public Int32 LeftHP;
        public Int32 AbsorbVal;

        public static readonly uint TUPLE_TYPE = 20164;
        public static readonly uint TUPLE_LIST_TYPE = 20165;
    }
    /// <summary>
    /// HeroIndex is an Int64 here but a UInt64 in HeroBattleRecord and several other battle
    /// structs, so matching them needs a cast.
    /// </summary>
    public struct HeroHP
    {
        public Int64 HeroIndex;
        public Int32 LeftHP;

        public static readonly uint TUPLE_TYPE = 20166;
        public static readonly uint TUPLE_LIST_TYPE = 20167;
    }
    /// <summary>
    /// Holds two ViVector3 values, Pos and NowPos, side by side with a signed Speed.
    /// </summary>
    public struct SyncPosInfo
    {
        public Int64 DeltaTime;
        public UInt64 TargetID;
        public ViVector3 Pos;
        public ViVector3 NowPos;
        public Int32 Speed;

        public static readonly uint TUPLE_TYPE = 20168;
        public static readonly uint TUPLE_LIST_TYPE = 20169;
    }
    public struct AoyiRecord
    {
        public Int16 Second;
        public Int32 HeroTemplate;

        public static readonly uint TUPLE_TYPE = 20170;
        public static readonly uint TUPLE_LIST_TYPE = 20171;
    }
    /// <summary>
    /// List is the only reference field here and is null by default. NONE is stored like any other
    /// Int64 field.
    /// </summary>
    public struct HeroAttrInfo
    {
        public Int64 NONE;
        public System.Collections.Generic.List<BattleAttr> List;

        public static readonly uint TUPLE_TYPE = 20172;
        public static readonly uint TUPLE_LIST_TYPE = 20173;
    }
    /// <summary>
    /// IsWin is an SByte, not a bool. Five of the fields are lists (ReliveHeroID, HeroHPList,
    /// KillNPCID, AoyiList and HeroAttrList), and each is null in a default value.
    /// </summary>
    public struct CheckBattleResult
    {
        public SByte IsWin;
        public SByte Star;
        public Int16 CostTime;
        public Int64 AllHeroDamage;
        public System.Collections.Generic.List<Int64Property> ReliveHeroID;
        public System.Collections.Generic.List<HeroHP> HeroHPList;
        public System.Collections.Generic.List<Int64Property> KillNPCID;
        public Int32 ProtectNpcHp;
        public Int32 LeftEnergy;
        public System.Collections.Generic.List<AoyiRecord> AoyiList;
        public Int32 SelfLastMonsterSkill;
        public Int32 TargetLastMonsterSkill;
        public System.Collections.Generic.List<HeroAttrInfo> HeroAttrList;

        public static readonly uint TUPLE_TYPE = 20176;
        public static readonly uint TUPLE_LIST_TYPE = 20177;
    }
    /// <summary>
    /// The four open-ended lists SpellParam, SyncData_Int, SyncData_String and SyncData_Vector3 are
    /// each null by default. SyncData_String can also hold null entries.
    /// </summary>
    public struct FireSkillStruct
    {
        public Int32 ID;
        public UInt64 SourceID;
        public Int32 SkillID;
        public UInt64 TargetID;
        public ViVector3 SourcePos;
        public ViVector3 TargetPos;
        public ViVector3 GroundPos;
        public Int64 DeltaTime;
        public SByte IsControlMode;
        public Int32 Direction;
        public System.Collections.Generic.List<SByte> SpellParam;
        public System.Collections.Generic.List<Int32> SyncData_Int;
        public System.Collections.Generic.List<String> SyncData_String;
        public System.Collections.Generic.List<ViVector3> SyncData_Vector3;

        public static readonly uint TUPLE_TYPE = 20188;
        public static readonly uint TUPLE_LIST_TYPE = 20189;
    }
    /// <summary>
    /// Direct is the only Single field in the file. The other stats are Int32, apart from the two
    /// UInt64 ids.
    /// </summary>
    public struct SummonObjectInfo
    {
        public UInt64 Index;
        public Int32 MonsterID;
        public UInt64 BelongID;
        public ViVector3 Position;
        public Single Direct;
        public Int32 LifeTime;
        public Int32 Level;
        public Int32 MaxHP;
        public Int32 PhyAttack;
        public Int32 MagAttack;
        public Int32 PhyDefence;
        public Int32 MagDefence;
        public Int32 PhyDefenceDec;
        public Int32 MagDefenceDec;
        public Int32 Hit;
        public Int32 Dodge;
        public Int32 CritVal;
        public Int32 CritDefence;

        public static readonly uint TUPLE_TYPE = 20198;
        public static readonly uint TUPLE_LIST_TYPE = 20199;
    }
    /// <summary>
    /// BuffLevel is an Int16, while the source and template ids are Int32 and the times and
    /// SrcIndex are Int64.
    /// </summary>
    public struct BuffInfo
    {
        public Int64 SrcIndex;
        public Int32 SrcBuff;
        public Int32 BuffIndex;
        public Int32 BuffTemplate;
        public Int16 BuffLevel;
        public Int64 FinishTime;

        public static readonly uint TUPLE_TYPE = 20200;
        public static readonly uint TUPLE_LIST_TYPE = 20201;
    }
    /// <summary>
    /// DelList holds bare Int32 values, while UpdateList holds whole BuffInfo values. Both are null
    /// until assigned.
    /// </summary>
    public struct BuffResult
    {
        public UInt64 ObjectIndex;
        public System.Collections.Generic.List<Int32> DelList;
        public System.Collections.Generic.List<BuffInfo> UpdateList;

        public static readonly uint TUPLE_TYPE = 20202;
        public static readonly uint TUPLE_LIST_TYPE = 20203;
    }
    /// <summary>
    /// WinCount is an SByte, so it tops out at 127, while Rank and TopRank are Int32.
    /// </summary>
    public struct ArenaProperty
    {
        public Int32 Rank;
        public Int32 TopRank;
        public SByte WinCount;

        public static readonly uint TUPLE_TYPE = 20208;
        public static readonly uint TUPLE_LIST_TYPE = 20209;
    }
    /// <summary>
    /// AtkID and DefID are Int64, and only the defender has a Name field here.
    /// </summary>
    public struct ArenaLogProperty
    {
        public Int64 Time;
        public SByte Result;
        public Int64 AtkID;
        public Int32 AtkRank;
        public Int64 DefID;
        public String DefName;
        public Int32 DefRank;

        public static readonly uint TUPLE_TYPE = 20210;
        public static readonly uint TUPLE_LIST_TYPE = 20211;
    }
    /// <summary>
    /// Every field is unsigned. Name is the only reference field.
    /// </summary>
    public struct GlobalPVPReportProperty
    {
        public UInt32 PKResult;
        public UInt32 PKWay;
        public UInt32 OldRank;
        public UInt32 NewRank;
        public UInt64 Time;
        public String Name;

        public static readonly uint TUPLE_TYPE = 20212;
        public static readonly uint TUPLE_LIST_TYPE = 20213;
    }
    public struct GlobalPVPRankProperty
    {
        public UInt64 PlayerID;
        public UInt32 PvpRank;

        public static readonly uint TUPLE_TYPE = 20214;
        public static readonly uint TUPLE_LIST_TYPE = 20215;
    }
    /// <summary>
    /// Wraps a full PlayerBasePorperty by value with the PVP rank and power. PvpRank is unsigned
    /// while PvpPower is signed.
    /// </summary>
    public struct AckPvpTargetProperty
    {
        public PlayerBasePorperty Info;
        public UInt32 PvpRank;
        public Int32 PvpPower;

        public static readonly uint TUPLE_TYPE = 20216;
        public static readonly uint TUPLE_LIST_TYPE = 20217;
    }
    /// <summary>
    /// IsSold is an SByte, not a bool. Slot and ShopType are also SBytes.
    /// </summary>
    public struct ShopItemProperty
    {
        public SByte ShopType;
        public SByte Slot;
        public Int32 ItemIndex;
        public SByte IsSold;

        public static readonly uint TUPLE_TYPE = 20218;
        public static readonly uint TUPLE_LIST_TYPE = 20219;
    }
    public struct ActiveShopProperty
    {
        public Int32 RewardID;
        public Int32 Gold;
        public Int64 EndTime;
        public String Title;
        public SByte BuyCount;

        public static readonly uint TUPLE_TYPE = 20220;
        public static readonly uint TUPLE_LIST_TYPE = 20221;
    }
    public struct HotCardProperty
    {
        public Int32 RoundID;
        public Int64 NextTime;

        public static readonly uint TUPLE_TYPE = 20222;
        public static readonly uint TUPLE_LIST_TYPE = 20223;
    }
    /// <summary>
    /// TreasureID is an Int16 here but an Int32 in SpaceTreasureStruct. A value above 32767 read
    /// from the wider field needs a cast and wraps in an unchecked context.
    /// </summary>
    public struct TreasureProperty
    {
        public Int16 TreasureID;
        public Int16 TemplateID;
        public SByte Rank;
        public Int32 TriggerID;

        public static readonly uint TUPLE_TYPE = 20224;
        public static readonly uint TUPLE_LIST_TYPE = 20225;
    }
    /// <summary>
    /// PlayerList is a single String, not a List, and is null by default.
    /// </summary>
    public struct TreasureBoxProperty
    {
        public Int32 NPCIndex;
        public Int32 TriggerID;
        public SByte LevelID;
        public String PlayerList;

        public static readonly uint TUPLE_TYPE = 20226;
        public static readonly uint TUPLE_LIST_TYPE = 20227;
    }
    /// <summary>
    /// Shares the String PlayerList shape with TreasureBoxProperty, but adds an owner, a rank and a
    /// finish time.
    /// </summary>
    public struct FriendBoxProperty
    {
        public Int32 BoxIndex;
        public Int64 OwnerID;
        public SByte Rank;
        public Int64 FinishTime;
        public String PlayerList;

        public static readonly uint TUPLE_TYPE = 20228;
        public static readonly uint TUPLE_LIST_TYPE = 20229;
    }
    /// <summary>
    /// PlayerCount is an Int32, and SelfGain is an SByte rather than a bool.
    /// </summary>
    public struct TreasureFriendBoxInfo
    {
        public Int32 BoxIndex;
        public String OwnerName;
        public SByte Rank;
        public Int64 FinishTime;
        public Int32 PlayerCount;
        public SByte SelfGain;

        public static readonly uint TUPLE_TYPE = 20230;
        public static readonly uint TUPLE_LIST_TYPE = 20231;
    }
    /// <summary>
    /// Shares most fields with TreasureEliteProperty below. That struct names its id Index instead
    /// of NPCIndex and adds OwnerName and RewardVal.
    /// </summary>
    public struct TreasureEliteInfo
    {
        public Int32 NPCIndex;
        public Int32 MonsterID;
        public Int16 Level;
        public Int64 OwnerID;
        public Int64 FinishTime;
        public Int32 WinCount;
        public Int32 TriggerID;

        public static readonly uint TUPLE_TYPE = 20232;
        public static readonly uint TUPLE_LIST_TYPE = 20233;
    }
    public struct TreasureEliteProperty
    {
        public Int32 Index;
        public Int32 MonsterID;
        public Int16 Level;
        public Int64 OwnerID;
        public String OwnerName;
        public Int64 FinishTime;
        public Int32 WinCount;
        public Int32 RewardVal;
        public Int32 TriggerID;

        public static readonly uint TUPLE_TYPE = 20234;
        public static readonly uint TUPLE_LIST_TYPE = 20235;
    }
    public struct SpaceTreasureStruct
    {
        public Int32 TreasureID;
        public Int64 FinishTime;

        public static readonly uint TUPLE_TYPE = 20236;
        public static readonly uint TUPLE_LIST_TYPE = 20237;
    }
    /// <summary>
    /// HeroList holds HeroBaseProperty values and is null by default. OtherDetailProperty carries a
    /// list of these formations.
    /// </summary>
    public struct BaseFormation
    {
        public Int32 Type;
        public Int32 FightPower;
        public System.Collections.Generic.List<HeroBaseProperty> HeroList;

        public static readonly uint TUPLE_TYPE = 20238;
        public static readonly uint TUPLE_LIST_TYPE = 20239;
    }
    /// <summary>
    /// Embeds a full BattleHeroInfo by value, so its lists are shared by copies. FormationList and
    /// RankList are further references that start as null.
    /// </summary>
    public struct OtherDetailProperty
    {
        public Int64 PlayerID;
        public String Name;
        public Int32 Level;
        public Int16 VipLevel;
        public String GuildName;
        public String PlayerDesc;
        public Int32 Avartar;
        public SByte EquipUpgradeLevel;
        public SByte EquipedBadget;
        public BattleHeroInfo HeroInfo;
        public System.Collections.Generic.List<BaseFormation> FormationList;
        public System.Collections.Generic.List<Int32> RankList;

        public static readonly uint TUPLE_TYPE = 20242;
        public static readonly uint TUPLE_LIST_TYPE = 20243;
    }
    /// <summary>
    /// Type, SubType and Hard are SBytes. This struct is nested in ChooseTeamStruct and held
    /// directly in JoinTeamStruct.
    /// </summary>
    public struct TeamTypeStruct
    {
        public SByte Type;
        public SByte SubType;
        public SByte Hard;

        public static readonly uint TUPLE_TYPE = 20248;
        public static readonly uint TUPLE_LIST_TYPE = 20249;
    }
    /// <summary>
    /// MinLevel and MaxLevel are Int16. Nothing in the struct keeps MinLevel at or below MaxLevel.
    /// </summary>
    public struct ChooseTeamStruct
    {
        public TeamTypeStruct TeamType;
        public Int16 MinLevel;
        public Int16 MaxLevel;

        public static readonly uint TUPLE_TYPE = 20250;
        public static readonly uint TUPLE_LIST_TYPE = 20251;
    }
    /// <summary>
    /// ChooseInfo nests TeamTypeStruct by value, two levels deep. HeroList and Name are references.
    /// </summary>
    public struct TeamBaseInfo
    {
        public Int32 Index;
        public String Name;
        public ChooseTeamStruct ChooseInfo;
        public System.Collections.Generic.List<HeroBaseProperty> HeroList;
        public SByte HasLock;

        public static readonly uint TUPLE_TYPE = 20252;
        public static readonly uint TUPLE_LIST_TYPE = 20253;
    }
    /// <summary>
    /// Holds a whole PlayerBasePorperty plus one HeroBaseProperty. Count is an SByte.
    /// </summary>
    public struct TeamMemberInfo
    {
        public PlayerBasePorperty Info;
        public SByte Status;
        public HeroBaseProperty Hero;
        public String ServerName;
        public SByte Count;

        public static readonly uint TUPLE_TYPE = 20256;
        public static readonly uint TUPLE_LIST_TYPE = 20257;
    }
    /// <summary>
    /// MemberList holds TeamMemberInfo values, each embedding a PlayerBasePorperty, so one
    /// TeamDetailInfo can reference many nested HeroList lists.
    /// </summary>
    public struct TeamDetailInfo
    {
        public SByte State;
        public Int32 Index;
        public ChooseTeamStruct ChooseInfo;
        public System.Collections.Generic.List<TeamMemberInfo> MemberList;
        public SByte HasLock;

        public static readonly uint TUPLE_TYPE = 20258;
        public static readonly uint TUPLE_LIST_TYPE = 20259;
    }
    /// <summary>
    /// PassWord is a String and is null by default. IsAgree is an SByte.
    /// </summary>
    public struct JoinTeamStruct
    {
        public Int32 Index;
        public TeamTypeStruct TeamType;
        public String PassWord;
        public SByte IsAgree;

        public static readonly uint TUPLE_TYPE = 20262;
        public static readonly uint TUPLE_LIST_TYPE = 20263;
    }
    /// <summary>
    /// Param is a free String, and Event is an SByte.
    /// </summary>
    public struct TreasureDigRecord
    {
        public SByte Event;
        public Int32 RowID;
        public Int64 DigTime;
        public Int32 TriggerID;
        public String Param;

        public static readonly uint TUPLE_TYPE = 20264;
        public static readonly uint TUPLE_LIST_TYPE = 20265;
    }
    public struct ActivityProperty
    {
        public Int16 ActivityID;
        public SByte State;
        public Int64 FinishTime;

        public static readonly uint TUPLE_TYPE = 20266;
        public static readonly uint TUPLE_LIST_TYPE = 20267;
    }
    /// <summary>
    /// Damage is an Int32, so it holds at most 2147483647.
    /// </summary>
    public struct DamageInfo
    {
        public Int64 PlayerID;
        public Int32 Damage;

        public static readonly uint TUPLE_TYPE = 20268;
        public static readonly uint TUPLE_LIST_TYPE = 20269;
    }
    /// <summary>
    /// Level and StarLevel are Int16, while Exp is an Int32.
    /// </summary>
    public struct DominateBeastProperty
    {
        public Int32 ID;
        public Int32 TemplateID;
        public Int16 Level;
        public Int32 Exp;
        public Int16 StarLevel;

        public static readonly uint TUPLE_TYPE = 20270;
        public static readonly uint TUPLE_LIST_TYPE = 20271;
    }
    /// <summary>
    /// Pairs a full PlayerBasePorperty with one Int32 Value.
    /// </summary>
    public struct PlayerRank
    {
        public PlayerBasePorperty Info;
        public Int32 Value;

        public static readonly uint TUPLE_TYPE = 20272;
        public static readonly uint TUPLE_LIST_TYPE = 20273;
    }
    /// <summary>
    /// AllRank, Begin and SelfRank are Int16, so each stops at 32767. SelfValue is an Int32
    /// matching PlayerRank.Value.
    /// </summary>
    public struct PlayerRankList
    {
        public SByte RankType;
        public Int16 AllRank;
        public Int16 Begin;
        public System.Collections.Generic.List<PlayerRank> List;
        public Int16 SelfRank;
        public Int32 SelfValue;

        public static readonly uint TUPLE_TYPE = 20274;
        public static readonly uint TUPLE_LIST_TYPE = 20275;
    }
    /// <summary>
    /// Adds a BeastList to the PlayerRank shape, so each entry carries two list references:
    /// BeastList and Info.HeroList.
    /// </summary>
    public struct PlayerBeastRank
    {
        public PlayerBasePorperty Info;
        public Int32 Value;
        public System.Collections.Generic.List<DominateBeastProperty> BeastList;

        public static readonly uint TUPLE_TYPE = 20278;
        public static readonly uint TUPLE_LIST_TYPE = 20279;
    }
    /// <summary>
    /// Has the same layout as PlayerRankList, but its List holds PlayerBeastRank values.
    /// </summary>
    public struct PlayerBeastRankList
    {
        public SByte RankType;
        public Int16 AllRank;
        public Int16 Begin;
        public System.Collections.Generic.List<PlayerBeastRank> List;
        public Int16 SelfRank;
        public Int32 SelfValue;

        public static readonly uint TUPLE_TYPE = 20282;
        public static readonly uint TUPLE_LIST_TYPE = 20283;
    }
    public struct DBHeroRank
    {
        public Int32 HeroID;
        public Int32 Power;
        public Int64 UpdateTime;

        public static readonly uint TUPLE_TYPE = 20286;
        public static readonly uint TUPLE_LIST_TYPE = 20287;
    }
    /// <summary>
    /// Holds both a PlayerBasePorperty and a HeroBaseProperty by value, with a separate Int32
    /// Power.
    /// </summary>
    public struct HeroRank
    {
        public PlayerBasePorperty PlayerInfo;
        public HeroBaseProperty Info;
        public Int32 Power;

        public static readonly uint TUPLE_TYPE = 20288;
        public static readonly uint TUPLE_LIST_TYPE = 20289;
    }
    /// <summary>
    /// Unlike the two other rank lists, it has no SelfValue field.
    /// </summary>
    public struct HeroRankList
    {
        public SByte RankType;
        public Int16 AllRank;
        public Int16 Begin;
        public System.Collections.Generic.List<HeroRank> List;
        public Int16 SelfRank;

        public static readonly uint TUPLE_TYPE = 20290;
        public static readonly uint TUPLE_LIST_TYPE = 20291;
    }
    public struct EquipAchieveProperty
    {
        public Int32 ID;
        public Int32 Flag;
        public SByte IsDone;

        public static readonly uint TUPLE_TYPE = 20294;
        public static readonly uint TUPLE_LIST_TYPE = 20295;
    }
    public struct EquipLevelUpProperty
    {
        public Int32 ID;
        public Int16 ChangeLevel;

        public static readonly uint TUPLE_TYPE = 20296;
        public static readonly uint TUPLE_LIST_TYPE = 20297;
    }
    public struct ZhenPointProperty
    {
        public SByte Type;
        public Int64 OwnerID;
        public Int64 GuardID;

        public static readonly uint TUPLE_TYPE = 20298;
        public static readonly uint TUPLE_LIST_TYPE = 20299;
    }
    /// <summary>
    /// PointList is a String here, whereas LingZhenDetail has a PointList of type
    /// List&lt;ZhenPointDetail&gt;.
    /// </summary>
    public struct LingZhenProperty
    {
        public Int32 ID;
        public SByte Type;
        public Int64 BeginTime;
        public Int64 FinishTime;
        public String PointList;
        public Int32 SpaceID;
        public ViVector3 Pos;

        public static readonly uint TUPLE_TYPE = 20300;
        public static readonly uint TUPLE_LIST_TYPE = 20301;
    }
    /// <summary>
    /// PointNum is an Int16 count, and DefenceBeginTime is a second Int64 time beside BeginTime.
    /// </summary>
    public struct LingZhenBase
    {
        public Int32 ID;
        public SByte Type;
        public Int64 BeginTime;
        public Int16 PointNum;
        public Int64 DefenceBeginTime;
        public Int32 SpaceID;
        public ViVector3 Pos;

        public static readonly uint TUPLE_TYPE = 20302;
        public static readonly uint TUPLE_LIST_TYPE = 20303;
    }
    /// <summary>
    /// Slot is an SByte, and PlayerInfo embeds a whole PlayerBasePorperty.
    /// </summary>
    public struct ZhenPointDetail
    {
        public SByte Slot;
        public PlayerBasePorperty PlayerInfo;
        public Int64 BeginTime;
        public String GuardName;

        public static readonly uint TUPLE_TYPE = 20304;
        public static readonly uint TUPLE_LIST_TYPE = 20305;
    }
    public struct LingZhenDetail
    {
        public Int32 ID;
        public SByte Type;
        public Int64 BeginTime;
        public System.Collections.Generic.List<ZhenPointDetail> PointList;

        public static readonly uint TUPLE_TYPE = 20306;
        public static readonly uint TUPLE_LIST_TYPE = 20307;
    }
    /// <summary>
    /// Holds the same event fields as LingZhenLogInfo, but with two full PlayerBasePorperty values
    /// where that struct has Int64 ids.
    /// </summary>
    public struct LingZhenLogProperty
    {
        public Int64 Time;
        public SByte ZhenType;
        public SByte LogEvent;
        public PlayerBasePorperty PlayerInfo;
        public PlayerBasePorperty TargetInfo;
        public SByte Result;

        public static readonly uint TUPLE_TYPE = 20310;
        public static readonly uint TUPLE_LIST_TYPE = 20311;
    }
    /// <summary>
    /// Uses PlayerID and TargetID as Int64 ids instead of embedded player data, and adds ZhenIndex.
    /// </summary>
    public struct LingZhenLogInfo
    {
        public Int32 ZhenIndex;
        public Int64 Time;
        public SByte ZhenType;
        public SByte LogEvent;
        public Int64 PlayerID;
        public Int64 TargetID;
        public SByte Result;

        public static readonly uint TUPLE_TYPE = 20312;
        public static readonly uint TUPLE_LIST_TYPE = 20313;
    }
    /// <summary>
    /// PlayerID and CompleteTime are UInt64. The other numbers are UInt32.
    /// </summary>
    public struct HeroFallBriefProperty
    {
        public UInt64 PlayerID;
        public String Name;
        public UInt32 Power;
        public UInt32 Level;
        public UInt32 ServantTemplateID;
        public UInt64 CompleteTime;

        public static readonly uint TUPLE_TYPE = 20314;
        public static readonly uint TUPLE_LIST_TYPE = 20315;
    }
    public struct HeroFallHeroProperty
    {
        public System.Collections.Generic.List<HeroFallBriefProperty> ChallengedRankList;

        public static readonly uint TUPLE_TYPE = 20316;
        public static readonly uint TUPLE_LIST_TYPE = 20317;
    }
    /// <summary>
    /// HeroIDList and HeroPosList are two separate lists of UInt32Property, each null until
    /// assigned.
    /// </summary>
    public struct HeroFallMapDataPropety
    {
        public UInt32 MapID;
        public System.Collections.Generic.List<UInt32Property> HeroIDList;
        public System.Collections.Generic.List<UInt32Property> HeroPosList;

        public static readonly uint TUPLE_TYPE = 20320;
        public static readonly uint TUPLE_LIST_TYPE = 20321;
    }
    public struct FriendDoubleProperty
    {
        public UInt64 PlayerID;
        public UInt64 TargetPlayerID;

        public static readonly uint TUPLE_TYPE = 20326;
        public static readonly uint TUPLE_LIST_TYPE = 20327;
    }
    /// <summary>
    /// Adds AddFriendTime to the FriendDoubleProperty pair. The time is signed, while both ids are
    /// UInt64.
    /// </summary>
    public struct FriendDoubleFriendProperty
    {
        public UInt64 PlayerID;
        public UInt64 TargetPlayerID;
        public Int64 AddFriendTime;

        public static readonly uint TUPLE_TYPE = 20328;
        public static readonly uint TUPLE_LIST_TYPE = 20329;
    }
    public struct FriendSelfProperty
    {
        public UInt64 PlayerID;
        public SByte SelfGetEnergy;
        public SByte SelfSendEnergy;

        public static readonly uint TUPLE_TYPE = 20330;
        public static readonly uint TUPLE_LIST_TYPE = 20331;
    }
    /// <summary>
    /// Info embeds a GlobalPlayerBriefProperty by value, so the id is a UInt64 there, while GuildID
    /// is an Int32.
    /// </summary>
    public struct FriendBaseProperty
    {
        public GlobalPlayerBriefProperty Info;
        public Int32 GuildID;
        public String GuildName;
        public Int32 Index;
        public Int64 AddFriendTime;
        public SByte OtherSendEnergy;

        public static readonly uint TUPLE_TYPE = 20332;
        public static readonly uint TUPLE_LIST_TYPE = 20333;
    }
    /// <summary>
    /// TargetPlayerID is an Int64 here, unlike the UInt64 ids in the other friend structs.
    /// ProcessType is a Byte.
    /// </summary>
    public struct FriendProcessProperty
    {
        public Int64 TargetPlayerID;
        public Byte ProcessType;

        public static readonly uint TUPLE_TYPE = 20334;
        public static readonly uint TUPLE_LIST_TYPE = 20335;
    }
}
