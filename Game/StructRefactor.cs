/*
 * Declares plain data structs made of public fields, nested inside one another to form larger
 * records. Most carry two static readonly ids, TUPLE_TYPE for a single value and TUPLE_LIST_TYPE
 * for a list of them. In every pair here the list id is the element id plus one, and no two
 * structs share an id. Five fixed-length groups have no ids: DominateBeastFightInfo,
 * HeroDetailList, GlobalHeroList, TrumpRandomProperty and JiuGongGeReward. Each is embedded by
 * value in one or two other structs and exposes its ElementN fields through a get-only indexer.
 */
using System;


#region ChatProperty

/// <summary>
/// Content and GuildName are strings, so they are null in default(ChatProperty), not empty; code
/// that reads them has to allow for null.
/// </summary>
public struct ChatProperty
{
    public Int64 SendTime;
    public SByte Channel;
    public Int64 TargetID;
    public GlobalPlayerBriefProperty Sender;
    public String Content;
    public String GuildName;

    /// <summary>
    /// These ids are static readonly rather than const, so they cannot be used as case labels in a
    /// switch and must be compared with == instead. Every id pair in this file is declared the same
    /// way, including the uint pair on GlobalFormation.
    /// </summary>
    public static readonly UInt32 TUPLE_TYPE     = 20336;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20337;
}

#endregion
#region NoticeInfo

public struct NoticeInfo
{
    public Int32 NoticeID;
    public String Content;

    public static readonly UInt32 TUPLE_TYPE     = 20338;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20339;
}

#endregion
#region FestivalDataProperty

/// <summary>
/// Field widths range from SByte to Int64. In an unchecked context, arithmetic on the narrow fields
/// wraps when cast back. For example, an SByte at 127 plus one becomes -128, and an Int16 at 32767
/// plus one becomes -32768.
/// </summary>
public struct FestivalDataProperty
{
    /// <summary>
    /// Unsigned, so in unchecked code a LoginDay of 0 minus 1 stored back becomes 4294967295 rather
    /// than -1.
    /// </summary>
    public UInt32 LoginDay;
    public SByte SecondDayRewardState;
    public Int64 EightDayEndTime;
    public Int32 ChestProgress;
    public Int16 ChestReweardRecord;
    public SByte DayDataRecrod;
    public Int16 DaySellItem;
    public SByte FoundationRecord;

    public static readonly UInt32 TUPLE_TYPE     = 20340;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20341;
}

#endregion
#region FestivalReceiveProperty

public struct FestivalReceiveProperty
{
    public UInt32 TargetID;
    public UInt32 Step;

    public static readonly UInt32 TUPLE_TYPE     = 20342;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20343;
}

#endregion
#region FestivalSelfStateProperty

public struct FestivalSelfStateProperty
{
    public UInt32 TargetID;
    public SByte State;
    public Int32 Progress;

    public static readonly UInt32 TUPLE_TYPE     = 20344;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20345;
}

#endregion
#region FestivalDailyMainTaskProperty

public struct FestivalDailyMainTaskProperty
{
    public UInt32 TargetID;
    public UInt32 AchieveValue;
    public UInt32 Step;
    public Byte ReceiveState;

    public static readonly UInt32 TUPLE_TYPE     = 20346;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20347;
}

#endregion
#region FestivalShareStateProperty

/// <summary>
/// Has the same four fields, in the same order and with the same types, as
/// FestivalDailyMainTaskProperty, but it is a distinct type with its own ids. Moving a value from
/// one to the other means copying each field by hand.
/// </summary>
public struct FestivalShareStateProperty
{
    public UInt32 TargetID;
    public UInt32 AchieveValue;
    public UInt32 Step;
    public Byte ReceiveState;

    public static readonly UInt32 TUPLE_TYPE     = 20348;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20349;
}

#endregion
#region TowerProperty

/// <summary>
/// All ten fields are independent plain values with no range checks of their own. Nothing in the
/// struct ties CurScore to MaxScore, or TodayFloor and YesterdayFloor to MaxFloor.
/// </summary>
public struct TowerProperty
{
    public SByte RandomBuffID;
    public SByte BeginBuffFlag;
    public Int32 MaxScore;
    public Int32 CurScore;
    public Int32 MaxFloor;
    public Int32 CurGold;
    public Int32 CurDiamond;
    public Int32 CurCoin;
    public Int32 TodayFloor;
    public Int32 YesterdayFloor;

    public static readonly UInt32 TUPLE_TYPE     = 20350;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20351;
}

#endregion
#region TowerSpaceInfo

/// <summary>
/// HeroHPList and BuffPercent are reference-typed lists, so both are null in
/// default(TowerSpaceInfo). Copying the struct copies only the list references, so two copies add
/// to and read from the same two lists.
/// </summary>
public struct TowerSpaceInfo
{
    public Int16 Floor;
    public Int32 StartEnergy;
    public System.Collections.Generic.List<HeroHP> HeroHPList;
    public System.Collections.Generic.List<Int16> BuffPercent;

    public static readonly UInt32 TUPLE_TYPE     = 20352;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20353;
}

#endregion
#region BankRewardInfoProperty

public struct BankRewardInfoProperty
{
    public Int32 ConsumeDiamond;
    public Int32 GainCoin;
    public Int32 CritRate;
    public Int32 GainExp;

    public static readonly UInt32 TUPLE_TYPE     = 20358;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20359;
}

#endregion
#region GiftCardInfo

public struct GiftCardInfo
{
    public Int32 RewardID;
    public Int64 PlayerID;

    public static readonly UInt32 TUPLE_TYPE     = 20360;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20361;
}

#endregion
#region GlobalLevelProperty

/// <summary>
/// TopName is null until a list is assigned, while ShowNumber and FinishFlag default to 0.
/// </summary>
public struct GlobalLevelProperty
{
    public Int32 ShowNumber;
    public Int32 FinishFlag;
    public System.Collections.Generic.List<String> TopName;

    public static readonly UInt32 TUPLE_TYPE     = 20362;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20363;
}

#endregion
#region DominateBeastFightInfo

/// <summary>
/// Three UInt16 slots kept as separate fields rather than an array, so copying the struct copies
/// all three values and no heap allocation is involved. It has no ids of its own.
/// </summary>
public struct DominateBeastFightInfo
{
    public UInt16 Element0;
    public UInt16 Element1;
    public UInt16 Element2;

    /// <summary>
    /// Get-only: 0, 1 and 2 map to Element0, Element1 and Element2. Any other index, for example 3
    /// or -1, falls through to Element0 without an exception, so reading a bad index looks the same
    /// as reading slot 0. Slots are written through the fields.
    /// </summary>
    public UInt16 this[Int32 index]
    {
        get
        {
            switch (index)
            {
                case 0:
                    return Element0;

                case 1:
                    return Element1;

                case 2:
                    return Element2;

                default:
                    return Element0;
            }
        }
    }
}

/// <summary>
/// Unlike the three-slot group it embeds, this struct has its own id pair.
/// </summary>
public struct DominateProperty
{
    public SByte StrengthActiveLevel;
    public SByte StarActiveLevel;
    public SByte UpgradeActiveLevel;
    public Int32 BeastMount;
    public Int32 LastBeastMount;
    /// <summary>
    /// Held inline, so assigning a DominateProperty copies all three slots. Changing BeastFightList
    /// on a copy leaves the original untouched.
    /// </summary>
    public DominateBeastFightInfo BeastFightList;
    public Int32 StoneMaxPower;
    public SByte InscriptionActiveLevel;
    public SByte InscriptionLeftSlot;
    public SByte InscriptionMidSlot;
    public SByte InscriptionRightSlot;
    public Int32 InscriptionMaxPower;

    public static readonly UInt32 TUPLE_TYPE     = 20368;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20369;
}
#endregion
#region DominateEquipSoltInfo

public struct DominateEquipSoltInfo
{
    public SByte Type;
    public Int32 StrengthLevel;
    public Int32 StarLevel;
    public Int32 RankLevel;
    public SByte StrengthBreak;
    public Int32 RankUpExp;
    public SByte State;

    public static readonly UInt32 TUPLE_TYPE     = 20370;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20371;
}

#endregion
#region DominateLingQiProperty

public struct DominateLingQiProperty
{
    public Int32 TemplateID;
    public SByte Active;
    public Int16 UnlockState;
    public Int32 Level;
    public Int32 Exp;

    public static readonly UInt32 TUPLE_TYPE     = 20372;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20373;
}

#endregion
#region GlobalRankInfo

public struct GlobalRankInfo
{
    public Int32 Value;
    public Int64 ChangeTime;

    public static readonly UInt32 TUPLE_TYPE     = 20374;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20375;
}

#endregion
#region GhostRankInfo

/// <summary>
/// Has exactly the same fields as GlobalRankInfo; only the id pair and the type name tell the two
/// apart.
/// </summary>
public struct GhostRankInfo
{
    public Int32 Value;
    public Int64 ChangeTime;

    public static readonly UInt32 TUPLE_TYPE     = 20376;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20377;
}

#endregion
#region RandomControlProperty

/// <summary>
/// A single Int16, so Count ranges from -32768 to 32767.
/// </summary>
public struct RandomControlProperty
{
    public Int16 Count;

    public static readonly UInt32 TUPLE_TYPE     = 20378;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20379;
}

#endregion
#region DominateLingQiLevelUpProperty

public struct DominateLingQiLevelUpProperty
{
    public SByte Type;
    public Int16 Level;
    public Int32 Exp;

    public static readonly UInt32 TUPLE_TYPE     = 20380;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20381;
}

#endregion
#region ExpeditionNodeProperty

/// <summary>
/// HPPercent is a String, not a number, so any arithmetic on it needs parsing first. PlayerName and
/// HPPercent are both null in a default value.
/// </summary>
public struct ExpeditionNodeProperty
{
    public Int32 ExpeditionID;
    public String PlayerName;
    public SByte Flag;
    public Int16 BoxEvent;
    public String HPPercent;

    public static readonly UInt32 TUPLE_TYPE     = 20382;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20383;
}
#endregion
#region ExpeditionNodeClient

/// <summary>
/// HPList is null in default(ExpeditionNodeClient), and a copy of the struct shares the same list
/// with the original.
/// </summary>
public struct ExpeditionNodeClient
{
    public PlayerBasePorperty Info;
    public SByte Flag;
    public System.Collections.Generic.List<SByte> HPList;

    public static readonly UInt32 TUPLE_TYPE     = 20384;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20385;
}

#endregion
#region ExpeditionDetail

/// <summary>
/// The only field is a list of ExpeditionNodeClient structs, which themselves hold lists. A node
/// copied out of NodeList is a separate value, but it still shares its HPList with the node stored
/// in the list.
/// </summary>
public struct ExpeditionDetail
{
    /// <summary>
    /// List&lt;T&gt;'s indexer returns a copy of a struct element, so NodeList[i].Flag = x does not
    /// compile. To update a node, read the element, change the local copy and store it back at
    /// index i.
    /// </summary>
    public System.Collections.Generic.List<ExpeditionNodeClient> NodeList;

    public static readonly UInt32 TUPLE_TYPE     = 20388;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20389;
}
#endregion
#region HeroDetailList

/// <summary>
/// Four HeroProperty slots behind a get-only indexer. Indexes 0 to 3 select Element0 to Element3,
/// and any other index, such as 4, returns Element0.
/// </summary>
public struct HeroDetailList
{
    public HeroProperty Element0;
    public HeroProperty Element1;
    public HeroProperty Element2;
    public HeroProperty Element3;

    public HeroProperty this[Int32 index]
    {
        get
        {
            switch (index)
            {
                case 0:
                    return Element0;

                case 1:
                    return Element1;

                case 2:
                    return Element2;

                case 3:
                    return Element3;

                default:
                    return Element0;
            }
        }
    }
}

/// <summary>
/// HeroList is embedded by value, so every GlobalExpeditionProperty always carries four
/// HeroProperty slots, and copying it copies all four.
/// </summary>
public struct GlobalExpeditionProperty
{
    public Int64 PlayerID;
    public Int32 Power;
    public String DominateAttrStr;
    public HeroDetailList HeroList;

    public static readonly UInt32 TUPLE_TYPE     = 20394;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20395;
}
#endregion
#region ExpeditionFinishSpaceResult

public struct ExpeditionFinishSpaceResult
{
    public SByte IsWin;
    public System.Collections.Generic.List<SByte> SelfHeroHP;

    public static readonly UInt32 TUPLE_TYPE     = 20396;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20397;
}

#endregion
#region ElementSpaceResult

public struct ElementSpaceResult
{
    public Int32 Score;
    public Int32 MaxScore;
    public Int32 Gold;

    public static readonly UInt32 TUPLE_TYPE     = 20400;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20401;
}

#endregion
#region DominateStoneProperty

public struct DominateStoneProperty
{
    public Int32 ID;
    public Int32 Type;
    public Int16 Level;
    public Int32 Exp;
    public SByte PutOnType;
    public SByte PutOnID;
    public SByte Slot;
    public Int32 Count;

    public static readonly UInt32 TUPLE_TYPE     = 20402;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20403;
}

#endregion
#region DominateStonePutOnInfo

public struct DominateStonePutOnInfo
{
    public SByte Slot;
    public Int32 ID;

    public static readonly UInt32 TUPLE_TYPE     = 20404;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20405;
}

#endregion
#region GVEMemberInfo

public struct GVEMemberInfo
{
    public PlayerBasePorperty PlayerInfo;
    public BattleHeroInfo BattleInfo;
    public Int32 Token;

    public static readonly UInt32 TUPLE_TYPE     = 20406;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20407;
}

#endregion
#region MemberStateInfo

public struct MemberStateInfo
{
    public Int64 PlayerID;
    public SByte State;

    public static readonly UInt32 TUPLE_TYPE     = 20408;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20409;
}

#endregion
#region PlayerStateInfo

public struct PlayerStateInfo
{
    public PlayerBasePorperty Info;
    public SByte State;

    public static readonly UInt32 TUPLE_TYPE     = 20410;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20411;
}
#endregion
#region GroupDetailInfo

/// <summary>
/// PlayerList is null in default(GroupDetailInfo), so a null check is needed before iterating it.
/// </summary>
public struct GroupDetailInfo
{
    public SByte GroupType;
    public System.Collections.Generic.List<PlayerBasePorperty> PlayerList;

    public static readonly UInt32 TUPLE_TYPE     = 20412;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20413;
}

#endregion
#region RoomMemberClient

public struct RoomMemberClient
{
    public Int64 PlayerID;
    public Int32 ServerID;
    public String ServerName;
    public String PlayerName;
    public SByte State;
    public HeroProperty HeroInfo;

    public static readonly UInt32 TUPLE_TYPE     = 20416;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20417;
}

#endregion
#region RoomDetailInfo

/// <summary>
/// List is a list of RoomMemberClient structs. Updating one member means reading the element,
/// changing it and writing it back at its index.
/// </summary>
public struct RoomDetailInfo
{
    public SByte GroupType;
    public Int32 BossID;
    public System.Collections.Generic.List<RoomMemberClient> List;

    public static readonly UInt32 TUPLE_TYPE     = 20418;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20419;
}

#endregion
#region RollPlayer

public struct RollPlayer
{
    public Int64 PlayerID;
    public Int16 RollPoint;
    public SByte Result;

    public static readonly UInt32 TUPLE_TYPE     = 20422;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20423;
}

#endregion
#region EightDayDetailBaseProperty

/// <summary>
/// Mixes numbers, five strings and RewardList. All five strings and the list are null in a default
/// value, and copies of the struct share RewardList.
/// </summary>
public struct EightDayDetailBaseProperty
{
    public SByte PageType;
    public SByte Day;
    public Int32 ID;
    public String Type;
    public Int32 UITextID;
    public System.Collections.Generic.List<ConsumeItems> RewardList;
    public Int16 Number;
    public Int32 Param1;
    public Int32 Param2;
    public String Uitext1;
    public String Uitext2;
    public String Progress;
    public String ClientType;

    public static readonly UInt32 TUPLE_TYPE     = 20424;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20425;
}
#endregion
#region EightDayPageDetailProperty

public struct EightDayPageDetailProperty
{
    public SByte PageType;
    public String PageName;
    public String Task;

    public static readonly UInt32 TUPLE_TYPE     = 20428;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20429;
}

#endregion
#region EightDayChestDataInfoProperty

public struct EightDayChestDataInfoProperty
{
    public SByte Idx;
    public Int16 ChestPro;
    public Int32 ChestReweard;

    public static readonly UInt32 TUPLE_TYPE     = 20430;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20431;
}
#endregion
#region EightDaySellProperty

/// <summary>
/// SellList is the only reference field here. The four Int16 counts and prices top out at 32767.
/// </summary>
public struct EightDaySellProperty
{
    public Int16 ShowNum;
    public Int16 MinNum;
    public Int16 ShowPrice;
    public Int16 Price;
    public System.Collections.Generic.List<ConsumeItems> SellList;

    public static readonly UInt32 TUPLE_TYPE     = 20432;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20433;
}

#endregion
#region EightDayInfoProperty

/// <summary>
/// SellItems is embedded by value, but its SellList is a reference. Copying an EightDayInfoProperty
/// therefore duplicates the counts and prices, while both copies share one SellList and the two
/// outer lists.
/// </summary>
public struct EightDayInfoProperty
{
    public SByte Day;
    public EightDaySellProperty SellItems;
    public System.Collections.Generic.List<EightDayPageDetailProperty> PageDetailList;
    public System.Collections.Generic.List<EightDayDetailBaseProperty> DayTaskDetailList;

    public static readonly UInt32 TUPLE_TYPE     = 20436;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20437;
}
#endregion
#region EightDayInfoPropertyList

public struct EightDayInfoPropertyList
{
    /// <summary>
    /// Both fields are lists of structs, so elements are updated by read, modify and write back, as
    /// described at ExpeditionDetail.NodeList.
    /// </summary>
    public System.Collections.Generic.List<EightDayInfoProperty> EightDayDataList;
    public System.Collections.Generic.List<EightDayChestDataInfoProperty> ChestList;

    public static readonly UInt32 TUPLE_TYPE     = 20442;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20443;
}

#endregion
#region EightDayProperty

public struct EightDayProperty
{
    public Int32 Progress;
    public SByte RewardState;

    public static readonly UInt32 TUPLE_TYPE     = 20448;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20449;
}

#endregion
/// <summary>
/// Holds a single String under its own id pair; STStream is null in a default value.
/// </summary>
public struct StructStream
{
    public String STStream;
    public static readonly UInt32 TUPLE_TYPE     = 20450;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20451;
}

#region OperateActivityBase

public struct OperateActivityBase
{
    public Int32 Index;
    public Int16 Type;
    public String Name;
    public Int16 Weight;
    public Int64 StartTime;
    public Int64 FinishTime;
    public SByte RedPoint;

    public static readonly UInt32 TUPLE_TYPE     = 20452;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20453;
}

#endregion
#region CommonActivityInfo

/// <summary>
/// Consume and Reward have the same type, RewardProperty, so only the field name tells which side a
/// value belongs to.
/// </summary>
public struct CommonActivityInfo
{
    public Int32 TaskID;
    public Int32 Param;
    public Int32 MaxNum;
    public RewardProperty Consume;
    public RewardProperty Reward;

    public static readonly UInt32 TUPLE_TYPE     = 20454;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20455;
}

#endregion
#region CommonActivityDetail

/// <summary>
/// List holds CommonActivityInfo entries and is null in a default value. Icon and Title are
/// strings, also null by default.
/// </summary>
public struct CommonActivityDetail
{
    public Int32 Index;
    public Int16 Type;
    public Int16 ConditionType;
    public Int16 ConditionParam;
    public String Icon;
    public String Title;
    public System.Collections.Generic.List<CommonActivityInfo> List;

    public static readonly UInt32 TUPLE_TYPE     = 20456;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20457;
}

#endregion
#region CommonActivityProperty

public struct CommonActivityProperty
{
    public Int32 TaskID;
    public Int32 Progress;
    public SByte Flag;

    public static readonly UInt32 TUPLE_TYPE     = 20460;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20461;
}

#endregion
#region NextDoubleReward

public struct NextDoubleReward
{
    public Int64 BeginTime;
    public Int64 EndTimeTime;
    public Int16 SystemType;
    public SByte MultiNum;

    public static readonly UInt32 TUPLE_TYPE     = 20462;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20463;
}

#endregion
#region DoubleRewardDetail

/// <summary>
/// NextList is a list of NextDoubleReward. SystemType and MultiNum here have the same widths as the
/// fields of the same names in that struct.
/// </summary>
public struct DoubleRewardDetail
{
    public Int32 Index;
    public String Icon;
    public String Title;
    public Int16 SystemType;
    public SByte MultiNum;
    public System.Collections.Generic.List<NextDoubleReward> NextList;

    public static readonly UInt32 TUPLE_TYPE     = 20464;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20465;
}

#endregion
#region FestivalDropDetail

/// <summary>
/// SystemTypeList stores Int16 values, the same width as SystemType in DoubleRewardDetail and
/// NextDoubleReward.
/// </summary>
public struct FestivalDropDetail
{
    public Int32 Index;
    public String Icon;
    public String Note;
    public String Describe;
    public RewardProperty Rewards;
    public System.Collections.Generic.List<Int16> SystemTypeList;

    public static readonly UInt32 TUPLE_TYPE     = 20468;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20469;
}

#endregion
#region ZhengBaRankReward

public struct ZhengBaRankReward
{
    public Int16 Rank;
    public RewardProperty Reward;
    public Int32 Score;

    public static readonly UInt32 TUPLE_TYPE     = 20472;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20473;
}

#endregion
#region ConditionInfo

/// <summary>
/// Pairs an Int16 Condition with an Int32 Target. It is embedded by value in ZhuZaiZhengBaDailyInfo
/// and CrossCostDetail.
/// </summary>
public struct ConditionInfo
{
    public Int16 Condition;
    public Int32 Target;

    public static readonly UInt32 TUPLE_TYPE     = 20474;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20475;
}

#endregion
#region ZhuZaiZhengBaDailyInfo

/// <summary>
/// TodayCondition and TomorrowCondition are independent inline copies of ConditionInfo. The three
/// lists are references, null by default and shared between copies.
/// </summary>
public struct ZhuZaiZhengBaDailyInfo
{
    public String TargetName;
    public ConditionInfo TodayCondition;
    public ConditionInfo TomorrowCondition;
    public System.Collections.Generic.List<CommonActivityInfo> TaskList;
    public System.Collections.Generic.List<ZhengBaRankReward> RankReward;
    public System.Collections.Generic.List<RewardProperty> RoundReward;
    public Int32 SunShineScore;

    public static readonly UInt32 TUPLE_TYPE     = 20476;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20477;
}

#endregion
#region LuckyWheelDetail

/// <summary>
/// NormalRankList, EliteRankList and ScoreRewardList all hold ZhengBaRankReward, so the field
/// chosen is the only thing that separates them.
/// </summary>
public struct LuckyWheelDetail
{
    public SByte OnceScore;
    public ConsumeItems CostItem;
    public SByte CostValue;
    public Int32 EliteMinScore;
    public RewardProperty LuckyWheelList;
    public System.Collections.Generic.List<ZhengBaRankReward> NormalRankList;
    public System.Collections.Generic.List<ZhengBaRankReward> EliteRankList;
    public System.Collections.Generic.List<ZhengBaRankReward> ScoreRewardList;

    public static readonly UInt32 TUPLE_TYPE     = 20484;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20485;
}

#endregion
#region InscriptionAttr

public struct InscriptionAttr
{
    public SByte Color;
    public SByte Type;
    public Int32 Value;
    public Int32 StaticConstID;

    public static readonly UInt32 TUPLE_TYPE     = 20492;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20493;
}

#endregion
#region InscriptionItemProperty

/// <summary>
/// Attr1 to Attr4 are four separate InscriptionAttr fields with no indexer, so code that walks them
/// must name each field in turn. Because InscriptionAttr holds only value fields, a copy of this
/// struct is fully independent.
/// </summary>
public struct InscriptionItemProperty
{
    public Int32 InscriptionID;
    public SByte StrengthNum;
    public Int32 StrengthID;
    public Int32 TemplateID;
    public SByte PutOnType;
    public SByte PutOnSlot;
    public SByte StaticConstType;
    public InscriptionAttr Attr1;
    public InscriptionAttr Attr2;
    public InscriptionAttr Attr3;
    public InscriptionAttr Attr4;

    public static readonly UInt32 TUPLE_TYPE     = 20494;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20495;
}

#endregion
#region OfflineRechargeProperty

/// <summary>
/// PlayerID is UInt64 here, while GiftCardInfo, MemberStateInfo and RollPlayer use Int64. Moving an
/// id between them needs an explicit cast.
/// </summary>
public struct OfflineRechargeProperty
{
    public UInt64 PlayerID;
    public Int32 RechargeID;
    public Int32 RechargeRMB;
    public Int32 Type;

    public static readonly UInt32 TUPLE_TYPE     = 20496;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20497;
}

#endregion
#region RebuyProperty

public struct RebuyProperty
{
    public Int32 Cost;
    public ConsumeItems Info;

    public static readonly UInt32 TUPLE_TYPE     = 20498;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20499;
}

#endregion
#region RollDetail

/// <summary>
/// Info is a struct made only of value fields, so a copy of RollDetail gets an independent copy of
/// it. List, by contrast, is a reference shared between copies.
/// </summary>
public struct RollDetail
{
    public InscriptionItemProperty Info;
    public RebuyProperty RebuyInfo;
    public SByte State;
    public System.Collections.Generic.List<RollPlayer> List;
    public SByte CriticalRatio;

    public static readonly UInt32 TUPLE_TYPE     = 20500;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20501;
}

#endregion
#region RoomBattleResult

/// <summary>
/// Index is UInt64, unlike the signed Int64 player ids used elsewhere in this file.
/// </summary>
public struct RoomBattleResult
{
    public UInt64 Index;
    public Int32 TemplateID;
    public Int32 CommonAttackNum;
    public Int32 SkillNum;
    public Int32 AoyiNum;
    public Int32 ForceMoveNum;
    public Int32 ForceMoveDistance;

    public static readonly UInt32 TUPLE_TYPE     = 20504;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20505;
}
#endregion
#region InscriptionUnlockInfo

public struct InscriptionUnlockInfo
{
    public SByte Type;
    public SByte Slot;

    public static readonly UInt32 TUPLE_TYPE     = 20506;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20507;
}

#endregion
/// <summary>
/// The two strings are null in default(VoiceInfo). VoiceControlType is a Byte, so it ranges from 0
/// to 255.
/// </summary>
public struct VoiceInfo
{
    public UInt64 VoiceMasterID;
    public UInt64 VoiceMasterManual;
    public Byte VoiceControlType;
    public UInt64 VoiceControlPara;
    public Int32 VoiceLength;
    public String StreamVoiceFileID;
    public String StreamVoiceDataUrl;
    public static readonly UInt32 TUPLE_TYPE = 20508;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20509;

}
#region HunterProperty

public struct HunterProperty
{
    public Int32 HunterID;
    public SByte UseCount;
    public SByte Star;

    public static readonly UInt32 TUPLE_TYPE     = 20510;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20511;
}

#endregion
#region ZhuZaiZhengHonourAvatarInfo

public struct ZhuZaiZhengHonourAvatarInfo
{
    public Int32 ShowID;
    public Int32 PlayerLevel;
    public String PlayerName;
    public Int32 Power;
    public Int32 ShowReward;

    public static readonly UInt32 TUPLE_TYPE     = 20512;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20513;
}

#endregion
#region MobilePhoneBindProperty

public struct MobilePhoneBindProperty
{
    public String FirstName;
    public String PhoneNumber;
    public SByte RewardState; 

    public static readonly UInt32 TUPLE_TYPE     = 20514;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20515;
}

#endregion
#region GlobalPlayerInfo

/// <summary>
/// Embeds a PlayerBasePorperty and adds a ServerName. This struct is in turn embedded in
/// SevenBattleDetail and GlobalPlayerRank, and listed in BattleHistoryInfo.
/// </summary>
public struct GlobalPlayerInfo
{
    public PlayerBasePorperty Info;
    public String ServerName;
    public static readonly UInt32 TUPLE_TYPE = 20516;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20517;
}
#endregion
#region SevenBattleGroup

/// <summary>
/// HeroList and SelfChoose are both List&lt;Int32&gt;. Both are null in a default value and shared
/// between copies of the struct.
/// </summary>
public struct SevenBattleGroup
{
    public System.Collections.Generic.List<Int32> HeroList;
    public Int32 FightPower;
    public SByte Result;
    public Int32 Score;
    public System.Collections.Generic.List<Int32> SelfChoose;

    public static readonly UInt32 TUPLE_TYPE     = 20518;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20519;
}

#endregion
#region SevenBattleDetail

public struct SevenBattleDetail
{
    public GlobalPlayerInfo PlayerInfo;
    public System.Collections.Generic.List<SevenBattleGroup> GroupList;
    public SByte UseBeast;
    public SByte Topic;
    public Int64 BeginTime;
    public Int64 EndTime;
    public SByte RankType;
    public Int32 SelfRank;
    public Int32 SelfRankValue;

    public static readonly UInt32 TUPLE_TYPE     = 20524;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20525;
}

#endregion
#region SevenBattleBase

/// <summary>
/// ChooseList is a single String, not a collection, so it must be parsed before its parts can be
/// used.
/// </summary>
public struct SevenBattleBase
{
    public SByte Result;
    public Int32 Score;
    public String ChooseList;

    public static readonly UInt32 TUPLE_TYPE     = 20528;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20529;
}


#endregion
#region SevenBattleInfo

public struct SevenBattleInfo
{
    public Int64 BeginTime;
    public Int64 EndTime;
    public SByte Topic;
    public String ChoosedTopic;

    public static readonly UInt32 TUPLE_TYPE     = 20530;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20531;
}

#endregion
#region GlobalSaveHero

/// <summary>
/// SkillList and AttrList are plain strings, so any per-item structure inside them exists only in
/// the code that builds and parses them.
/// </summary>
public struct GlobalSaveHero
{
    public Int32 TemplateID;
    public Int16 Level;
    public SByte Star;
    public String SkillList;
    public String AttrList;
    public static readonly UInt32 TUPLE_TYPE = 20532;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20533;
}
#endregion
#region GlobalHeroList

/// <summary>
/// Four GlobalSaveHero slots. GlobalSaveHero is a struct, so the indexer hands back a copy:
/// HeroList[1].Level = 5 does not compile, and changing a copied value does not write it back.
/// Assign Element1 instead.
/// </summary>
public struct GlobalHeroList
{
    public GlobalSaveHero Element0;
    public GlobalSaveHero Element1;
    public GlobalSaveHero Element2;
    public GlobalSaveHero Element3;

    /// <summary>
    /// Indexes 0 to 3 choose the matching slot; anything else, such as 4 or -1, returns Element0.
    /// </summary>
    public GlobalSaveHero this[Int32 index]
    {
        get
        {
            switch (index)
            {
                case 0:
                    return Element0;

                case 1:
                    return Element1;

                case 2:
                    return Element2;

                case 3:
                    return Element3;

                default:
                    return Element0;
            }
        }
    }
}
#endregion
#region GlobalFormation

public struct GlobalFormation
{
    public Int32 Level;
    public String BeastInfo;
    public GlobalHeroList HeroList;
    /// <summary>
    /// uint is the C# alias of UInt32, so these ids have the same type as every other pair.
    /// </summary>
    public static readonly uint TUPLE_TYPE = 20536;
    public static readonly uint TUPLE_LIST_TYPE = 20537;
}
#endregion
#region SevenBattleRankDetail

public struct SevenBattleRankDetail
{
    public Int32 FightPower;
    public System.Collections.Generic.List<Int32> HeroList;

    public static readonly UInt32 TUPLE_TYPE     = 20538;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20539;
}

#endregion
#region GlobalPlayerRank

public struct GlobalPlayerRank
{
    public GlobalPlayerInfo Info;
    public Int32 Value;
    public String Append;
    public static readonly UInt32 TUPLE_TYPE = 20542;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20543;
}
#endregion
#region GlobalPlayerRankList

/// <summary>
/// AllRank, Begin and SelfRank are Int16 and cannot hold more than 32767, while SelfValue and each
/// entry's Value are Int32.
/// </summary>
public struct GlobalPlayerRankList
{
    public SByte RankType;
    public Int16 AllRank;
    public Int16 Begin;
    public System.Collections.Generic.List<GlobalPlayerRank> List;
    public Int16 SelfRank;
    public Int32 SelfValue;

    public static readonly UInt32 TUPLE_TYPE     = 20544;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20545;
}

#endregion
#region BadgeProperty

public struct BadgeProperty
{
    public SByte State;
    public Int32 Progress;

    public static readonly UInt32 TUPLE_TYPE     = 20548;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20549;
}

#endregion
#region ElementBattleDetail

/// <summary>
/// Holds four separate lists, three of ZhengBaRankReward and one of RewardProperty; each is null
/// until assigned.
/// </summary>
public struct ElementBattleDetail
{
    public SByte Element;
    public SByte LimitNumber;
    public Int32 SystemNote;
    public System.Collections.Generic.List<ZhengBaRankReward> RankRewardList;
    public System.Collections.Generic.List<ZhengBaRankReward> HighRewardList;
    public System.Collections.Generic.List<RewardProperty> RoundReward;
    public System.Collections.Generic.List<ZhengBaRankReward> ScoreReweardList;
    public SByte NextElement;
    public SByte NextNumber;

    public static readonly UInt32 TUPLE_TYPE     = 20550;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20551;
}

#endregion

#region RechargeOrderInfo

/// <summary>
/// AppOrderID is a string and null in a default value. State and Sucess are separate SByte flags.
/// </summary>
public struct RechargeOrderInfo
{
    public String AppOrderID;
    public Int32 RechargeID;
    public Int32 RechargeRMB;
    public SByte State;
    public SByte Sucess;

    public static readonly UInt32 TUPLE_TYPE = 20560;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20561;
}
#endregion

#region TrumpRandomPropertyInfo

public struct TrumpRandomPropertyInfo
{
    public Int16 PropertyID;
    public Int32 PropertyValue;

    public static readonly UInt32 TUPLE_TYPE = 20562;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20563;
}
#endregion

#region TrumpRandomProperty

/// <summary>
/// Four TrumpRandomPropertyInfo slots. The indexer returns a copy of the struct, so changing a
/// field read through TrumpProperty[2] only takes effect once the value is written back to
/// Element2.
/// </summary>
public struct TrumpRandomProperty
{
    public TrumpRandomPropertyInfo Element0;
    public TrumpRandomPropertyInfo Element1;
    public TrumpRandomPropertyInfo Element2;
    public TrumpRandomPropertyInfo Element3;

    /// <summary>
    /// Indexes 0 to 3 select their slot; any other index returns Element0 without an error.
    /// </summary>
    public TrumpRandomPropertyInfo this[Int32 index]
    {
        get
        {
            switch (index)
            {
                case 0:
                    return Element0;

                case 1:
                    return Element1;

                case 2:
                    return Element2;

                case 3:
                    return Element3;

                default:
                    return Element0;
            }
        }
    }
}
#endregion
#region TrumpItemProperty

/// <summary>
/// HideSkill is a fifth TrumpRandomPropertyInfo kept outside TrumpProperty, so the four-slot
/// indexer never reaches it.
/// </summary>
public struct TrumpItemProperty
{
    public Int32 TrumpID;
    public Int32 TemplateID;
    public SByte Level;
    public SByte PutOnSlot;
    public TrumpRandomProperty TrumpProperty;
    public SByte SuitID;
    public TrumpRandomPropertyInfo HideSkill;

    public static readonly UInt32 TUPLE_TYPE = 20566;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20567;
}

#endregion
#region JiuGongGeRewardInfo

/// <summary>
/// ItemID and ItemCount are UInt64, while Weight and State are Byte values from 0 to 255.
/// </summary>
public struct JiuGongGeRewardInfo
{
    public Byte ItemType;
    public UInt64 ItemID;
    public UInt64 ItemCount;
    public Byte Weight;
    public Byte State;

    public static readonly UInt32 TUPLE_TYPE = 20568;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20569;
}
#endregion
#region JiuGongGeReward

/// <summary>
/// Nine JiuGongGeRewardInfo slots, Element0 to Element8. Every copy of this struct moves all nine,
/// and each slot carries two UInt64 fields.
/// </summary>
public struct JiuGongGeReward
{
    public JiuGongGeRewardInfo Element0;
    public JiuGongGeRewardInfo Element1;
    public JiuGongGeRewardInfo Element2;
    public JiuGongGeRewardInfo Element3;
    public JiuGongGeRewardInfo Element4;
    public JiuGongGeRewardInfo Element5;
    public JiuGongGeRewardInfo Element6;
    public JiuGongGeRewardInfo Element7;
    public JiuGongGeRewardInfo Element8;

    /// <summary>
    /// Indexes 0 to 8 pick their slot. An index of 9, -1 or any other value returns Element0, so a
    /// loop that runs past 8 reads slot 0 a second time instead of failing.
    /// </summary>
    public JiuGongGeRewardInfo this[Int32 index]
    {
        get
        {
            switch (index)
            {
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

                case 8:
                    return Element8;

                default:
                    return Element0;
            }
        }
    }
}
#endregion
#region JiuGonggeConsumeReward

public struct JiuGonggeConsumeReward
{
    public SByte ID;
    public Int32 Consume;
    public RewardProperty Reward;

    public static readonly UInt32 TUPLE_TYPE = 20572;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20573;
}
#endregion
#region JuGongGeDetail

/// <summary>
/// BoxRewards is the nine-slot group embedded by value, while ConsumeRewards is a list reference
/// shared between copies.
/// </summary>
public struct JuGongGeDetail
{
    public Int32 Index;
    public String Icon;
    public String Note;
    public String Describe;
    public JiuGongGeReward BoxRewards;
    public System.Collections.Generic.List<JiuGonggeConsumeReward> ConsumeRewards;
    public Int32 ResetCost;
    public Int32 ResetTime;

    public static readonly UInt32 TUPLE_TYPE = 20574;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20575;
}

#endregion
#region JiuGongGeProperty

/// <summary>
/// Embeds its own copy of the nine-slot group, so it stays independent of any JuGongGeDetail its
/// values were copied from.
/// </summary>
public struct JiuGongGeProperty
{
    public JiuGongGeReward BoxRewards;
    public SByte MultiNum;

    public static readonly UInt32 TUPLE_TYPE = 20578;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20579;
}

#endregion
#region JiuGongGeRecord

/// <summary>
/// Pairs a player name string with one JiuGongGeRewardInfo copied in by value.
/// </summary>
public struct JiuGongGeRecord
{
    public String RewardPlayerName;
    public JiuGongGeRewardInfo Info;

    public static readonly UInt32 TUPLE_TYPE = 20580;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20581;
}
#endregion
#region BattleHistoryInfo

/// <summary>
/// PlayerList is a list of GlobalPlayerInfo. Value is Int64 here, unlike the Int32 Value of
/// GlobalPlayerRank.
/// </summary>
public struct BattleHistoryInfo
{
    public TeamTypeStruct TeamType;
    public SByte HistoryType;
    public Int64 Value;
    public System.Collections.Generic.List<GlobalPlayerInfo> PlayerList;

    public static readonly UInt32 TUPLE_TYPE     = 20582;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20583;
}

#endregion
#region BattleHistoryProperty

public struct BattleHistoryProperty
{
    public Int64 Value;
    public String Info;

    public static readonly UInt32 TUPLE_TYPE     = 20586;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20587;
}
#endregion
#region CrossCostStepInfo

public struct CrossCostStepInfo
{
    public SByte Index;
    public Int32 LeftCount;

    public static readonly UInt32 TUPLE_TYPE     = 20588;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20589;
}

#endregion
#region CrossCostSelfInfo

/// <summary>
/// StepList and TopShowList are lists of structs, so an element is updated by reading it, changing
/// it and storing it back.
/// </summary>
public struct CrossCostSelfInfo
{
    public Int32 Score;
    public Int32 SelfRank;
    public System.Collections.Generic.List<CrossCostStepInfo> StepList;
    public Int32 RewardFlag;
    public System.Collections.Generic.List<GlobalPlayerRank> TopShowList;

    public static readonly UInt32 TUPLE_TYPE     = 20590;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20591;
}
#endregion
#region CrossCostExchange

public struct CrossCostExchange
{
    public SByte Index;
    public Int32 MaxNum;
    public Int32 MinScore;
    public Int32 Cost;
    public RewardProperty Reward;

    public static readonly UInt32 TUPLE_TYPE     = 20596;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20597;
}

#endregion
#region CrossCostDetail

/// <summary>
/// Condition is an inline ConditionInfo, while ExchangeList and RankList are null until assigned.
/// </summary>
public struct CrossCostDetail
{
    public Int64 RewardTime;
    public Int32 ScoreRate;
    public Int32 RankScore;
    public ConditionInfo Condition;
    public System.Collections.Generic.List<CrossCostExchange> ExchangeList;
    public System.Collections.Generic.List<ZhengBaRankReward> RankList;

    public static readonly UInt32 TUPLE_TYPE     = 20598;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20599;
}

#endregion
#region CrossActivityInfo

/// <summary>
/// Info is a String and null in a default value; Version and Value are Int32.
/// </summary>
public struct CrossActivityInfo
{
    public Int32 Version;
    public Int32 Value;
    public String Info;
    public static readonly UInt32 TUPLE_TYPE = 20604;
    public static readonly UInt32 TUPLE_LIST_TYPE = 20605;
}

#endregion
