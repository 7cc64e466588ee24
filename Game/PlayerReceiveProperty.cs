/*
 * Holds one player's data as a fixed set of receive-data members, each built with a numeric index,
 * and routes each incoming update to the member with that index. OnPropertyUpdate takes an index
 * byte and a stream and calls that member's Receive, unless a Lua handler is set in
 * lua_OnPropertyUpdate; in that case the whole update goes to Lua and the switch is skipped.
 * StartProperty, EndProperty and Clear run no C# logic of their own and only call their static Lua
 * hooks when those are set. The hooks are static, so one assignment from Lua applies to every
 * instance. ConvertChannel is a separate static helper that maps three flags to a channel number.
 */
using System;

/// <summary>
/// Member indices here must agree with the case labels in OnPropertyUpdate and with the Lua names
/// registered in PlayerReceivePropertyWrap, so adding or renumbering a member means changing all
/// three places.
/// </summary>
public class PlayerReceiveProperty : ViReceiveDataEntityProperty
{
    /// <summary>
    /// Both values are the maximum of their types, 4294967295 and 65535. They are static readonly
    /// rather than const, and the Lua binding publishes them as the class fields SIZE and
    /// INDEX_PROPERTY_COUNT when the type is registered.
    /// </summary>
    public static readonly uint SIZE = uint.MaxValue;
    public static readonly ushort INDEX_PROPERTY_COUNT = ushort.MaxValue;

    /// <summary>
    /// These are mutable statics. ConvertChannel reads ClientChannel as its starting value, but its
    /// server and offline results are the literals 0 and 2, so only a change to ClientChannel
    /// alters what it returns.
    /// </summary>
    static ushort ServerChannel = 0;
    static ushort ClientChannel = 1;
    /// <summary>
    /// Picks a channel by precedence: it starts at ClientChannel (1), IsServer replaces that with
    /// 0, and IsOffline, tested last, replaces whatever came before with 2. Traces: (false, false,
    /// false) gives 1; (false, true, false) gives 1; (true, false, false) gives 0; (true, false,
    /// true) gives 2, because the offline test runs after the server test and overwrites its 0.
    /// </summary>
    public static ushort ConvertChannel(bool IsServer, bool IsClient, bool IsOffline)
    {
        ushort result = ClientChannel;

        if (IsServer)
            result = 0;
        // This test comes after the server test, so offline wins whenever both flags are true.
        if (IsOffline)
            result = 2;

        return result;
    }

    /// <summary>
    /// Both name strings get their size argument from ViReceiveDataPropertyTable.CHAR_NAME_SIZE,
    /// while PlayerDesc at index 10 uses RECEIVE_DATA_STRING_SIZE. The numbers live in that table,
    /// not in this class.
    /// </summary>
    public ViReceiveDataString AccountName = new ViReceiveDataString(0, ViReceiveDataPropertyTable.CHAR_NAME_SIZE);
    public ViReceiveDataString PlayerName = new ViReceiveDataString(1, ViReceiveDataPropertyTable.CHAR_NAME_SIZE);
    /// <summary>
    /// Scalar members pair a fixed-width ViReceiveData type with the index the switch tests for.
    /// The declared type decides how that index's payload is read, because the switch only picks
    /// the member and leaves parsing to it.
    /// </summary>
    public ViReceiveDataInt16 Level = new ViReceiveDataInt16(2);
    public ViReceiveDataInt16 VIPLevel = new ViReceiveDataInt16(3);
    public ViReceiveDataUInt8 Faction = new ViReceiveDataUInt8(4);
    public ViReceiveDataUInt8 Occupation = new ViReceiveDataUInt8(5);
    /// <summary>
    /// No member is built with index 6 and the switch has no case 6. An update carrying 6 therefore
    /// matches nothing and returns without reading the stream, as does any index above 97.
    /// </summary>
    public ViReceiveDataInt32 Avartar = new ViReceiveDataInt32(7);
    public ViReceiveDataInt32 Wing = new ViReceiveDataInt32(8);
    /// <summary>
    /// CreateTime is the only unsigned 64-bit scalar. The other 64-bit scalars, HotCardDataNextTime
    /// and EightDayVersionTime, are signed ViReceiveDataInt64.
    /// </summary>
    public ViReceiveDataUInt64 CreateTime = new ViReceiveDataUInt64(9);
    public ViReceiveDataString PlayerDesc = new ViReceiveDataString(10, ViReceiveDataPropertyTable.RECEIVE_DATA_STRING_SIZE);
    public ViReceiveDataInt32 GuideID = new ViReceiveDataInt32(11);
    public ViReceiveDataInt8 HasZhenPoint = new ViReceiveDataInt8(12);
    public ViReceiveDataInt8 EquipBlessLevel = new ViReceiveDataInt8(13);
    /// <summary>
    /// In keyed collections the first two type arguments pair a stream type with its C# key type
    /// (ViStreamInt32 with int here), and the last two pair a receive wrapper with its value type.
    /// The switch calls them with the two-argument Receive, unlike the scalars.
    /// </summary>
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataItemProperty, ItemProperty> ItemList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataItemProperty, ItemProperty>(14);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataHeroProperty, HeroProperty> HeroPropertyList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataHeroProperty, HeroProperty>(15);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataSpaceServantProperty, SpaceServantProperty> SpaceServantPropertyList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataSpaceServantProperty, SpaceServantProperty>(16);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataChapterProperty, ChapterProperty> ChapterList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataChapterProperty, ChapterProperty>(17);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataMissionProperty, MissionProperty> MissionList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataMissionProperty, MissionProperty>(18);
    public ViReceiveDataUInt32 NowMissionID = new ViReceiveDataUInt32(19);
    /// <summary>
    /// MailList is keyed by long, and ResValueList and ControlList by ushort. In every declaration
    /// here the ViStream type and the key type match in width and sign (Int64 with long, UInt16
    /// with ushort).
    /// </summary>
    public ViReceiveDataDictionary<ViStreamInt64, long, ReceiveDataMailProperty, MailProperty> MailList = new ViReceiveDataDictionary<ViStreamInt64, long, ReceiveDataMailProperty, MailProperty>(20);
    public ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataInt64Property, Int64Property> ResValueList = new ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataInt64Property, Int64Property>(21);
    public ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataControlProperty, ControlProperty> ControlList = new ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataControlProperty, ControlProperty>(22);
    public ViReceiveDataDictionary<ViStreamUInt32, uint, ReceiveDataTrialProperty, TrialProperty> TrialPropertyList = new ViReceiveDataDictionary<ViStreamUInt32, uint, ReceiveDataTrialProperty, TrialProperty>(23);
    /// <summary>
    /// Single composite members such as ArenaInfo have Receive types of their own, and like the
    /// dictionaries they are called with the two-argument Receive.
    /// </summary>
    public ReceiveDataArenaProperty ArenaInfo = new ReceiveDataArenaProperty(24);
    public ViReceiveDataInt32 ArenaRankRewardInfo = new ViReceiveDataInt32(25);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataShopItemProperty, ShopItemProperty> ShopItemList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataShopItemProperty, ShopItemProperty>(26);
    public ViReceiveDataDictionary<ViStreamInt16, short, ReceiveDataTreasureProperty, TreasureProperty> TreasureList = new ViReceiveDataDictionary<ViStreamInt16, short, ReceiveDataTreasureProperty, TreasureProperty>(27);
    public ViReceiveDataUInt8 TreasureSysStatus = new ViReceiveDataUInt8(28);
    /// <summary>
    /// Arrays (BoxList here, DigRecordList at 30 and FestivalReceivedList at 39) are called with
    /// the three-argument Receive and 0, the same form the scalars use.
    /// </summary>
    public ViReceiveDataArray<ReceiveDataInt32Property, Int32Property> BoxList = new ViReceiveDataArray<ReceiveDataInt32Property, Int32Property>(29);
    public ViReceiveDataArray<ReceiveDataTreasureDigRecord, TreasureDigRecord> DigRecordList = new ViReceiveDataArray<ReceiveDataTreasureDigRecord, TreasureDigRecord>(30);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEquipProperty, EquipProperty> EquipPropertyList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEquipProperty, EquipProperty>(31);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEquipAchieveProperty, EquipAchieveProperty> EquipAchieveList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEquipAchieveProperty, EquipAchieveProperty>(32);
    /// <summary>
    /// The four collections at 33 to 36 share one key and value type, so only their indices tell
    /// their updates apart. Swapping two indices would swap which collection an update fills
    /// without any type error.
    /// </summary>
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty> FriendList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty>(33);
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty> FriendBlackList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty>(34);
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty> FriendApplyList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty>(35);
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty> FriendAppliedList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty>(36);
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendSelfProperty, FriendSelfProperty> FriendSelfPropertyList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendSelfProperty, FriendSelfProperty>(37);
    public ReceiveDataFestivalDataProperty FestivalInfo = new ReceiveDataFestivalDataProperty(38);
    public ViReceiveDataArray<ReceiveDataFestivalReceiveProperty, FestivalReceiveProperty> FestivalReceivedList = new ViReceiveDataArray<ReceiveDataFestivalReceiveProperty, FestivalReceiveProperty>(39);
    /// <summary>
    /// DailyTaskPropertyList and MainTaskPropertyList also share one type and differ only by index,
    /// 40 and 41.
    /// </summary>
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalDailyMainTaskProperty, FestivalDailyMainTaskProperty> DailyTaskPropertyList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalDailyMainTaskProperty, FestivalDailyMainTaskProperty>(40);
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalDailyMainTaskProperty, FestivalDailyMainTaskProperty> MainTaskPropertyList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalDailyMainTaskProperty, FestivalDailyMainTaskProperty>(41);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataFestivalSelfStateProperty, FestivalSelfStateProperty> FestivalSelfStateList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataFestivalSelfStateProperty, FestivalSelfStateProperty>(42);
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalShareStateProperty, FestivalShareStateProperty> SharePropertyList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalShareStateProperty, FestivalShareStateProperty>(43);
    public ReceiveDataTowerProperty TowerInfo = new ReceiveDataTowerProperty(44);
    public ViReceiveDataInt32 BankLevel = new ViReceiveDataInt32(45);
    public ViReceiveDataInt32 BankCurrentLevelExp = new ViReceiveDataInt32(46);
    /// <summary>
    /// Int sets such as this one and FinishTask at 58 use the three-argument Receive with 0, like
    /// the arrays.
    /// </summary>
    public ViReceiveDataSet<ViStreamInt32, int> OpenFunctionReward = new ViReceiveDataSet<ViStreamInt32, int>(47);
    public ViReceiveDataInt32 ServerRedPoint = new ViReceiveDataInt32(48);
    public ViReceiveDataInt32 GlobalLevelFlag = new ViReceiveDataInt32(49);
    public ViReceiveDataInt32 GlobalLevelReward = new ViReceiveDataInt32(50);
    public ReceiveDataDominateProperty DominateCommonProperty = new ReceiveDataDominateProperty(51);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataDominateEquipSoltInfo, DominateEquipSoltInfo> DominateEquipSoltInfoList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataDominateEquipSoltInfo, DominateEquipSoltInfo>(52);
    public ViReceiveDataInt32 HeroBlessLevel = new ViReceiveDataInt32(53);
    public ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataDominateLingQiProperty, DominateLingQiProperty> DominateLingQiList = new ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataDominateLingQiProperty, DominateLingQiProperty>(54);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataDominateBeastProperty, DominateBeastProperty> DominateBeastList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataDominateBeastProperty, DominateBeastProperty>(55);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataDominateStoneProperty, DominateStoneProperty> DominateStoneList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataDominateStoneProperty, DominateStoneProperty>(56);
    /// <summary>
    /// TaskList, EightDaySellItemNumList and TrumpAvatarList share the int-keyed Int32Property
    /// dictionary type, so index 57, 72 or 95 alone decides which one a payload lands in.
    /// </summary>
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property> TaskList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property>(57);
    public ViReceiveDataSet<ViStreamInt32, int> FinishTask = new ViReceiveDataSet<ViStreamInt32, int>(58);
    public ViReceiveDataInt16 ExpeditionLevel = new ViReceiveDataInt16(59);
    public ViReceiveDataInt16 ExpeditionFinishCount = new ViReceiveDataInt16(60);
    public ViReceiveDataInt16 ExpeditionRewardLevel = new ViReceiveDataInt16(61);
    public ViReceiveDataInt16 ExpeditionJumpSlot = new ViReceiveDataInt16(62);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt8Property, Int8Property> ExpeditionHeroHP = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt8Property, Int8Property>(63);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataHunterProperty, HunterProperty> HunterList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataHunterProperty, HunterProperty>(64);
    public ViReceiveDataUInt8 HunterBoxReward = new ViReceiveDataUInt8(65);
    public ViReceiveDataDictionary<ViStreamUInt32, uint, ReceiveDataGlobalTrialProperty, GlobalTrialProperty> GlobalTrialPropertyList = new ViReceiveDataDictionary<ViStreamUInt32, uint, ReceiveDataGlobalTrialProperty, GlobalTrialProperty>(66);
    public ViReceiveDataInt32 HotCardDataRound = new ViReceiveDataInt32(67);
    public ViReceiveDataInt64 HotCardDataNextTime = new ViReceiveDataInt64(68);
    public ViReceiveDataInt32 SkyBlessLevel = new ViReceiveDataInt32(69);
    public ViReceiveDataInt32 CreateDays = new ViReceiveDataInt32(70);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty> EightDayList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>(71);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property> EightDaySellItemNumList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property>(72);
    public ViReceiveDataInt64 EightDayVersionTime = new ViReceiveDataInt64(73);
    public ViReceiveDataInt8 FirstRechargeFlag = new ViReceiveDataInt8(74);
    public ViReceiveDataInt32 RechargeFlag = new ViReceiveDataInt32(75);
    public ViReceiveDataInt32 VipFreeRewardFlag = new ViReceiveDataInt32(76);
    public ViReceiveDataInt32 VipSellRewardFlag = new ViReceiveDataInt32(77);
    /// <summary>
    /// EightDayList, FoundationTaskList, FoundationRewardList and ElementTaskList (71, 78, 79, 91)
    /// all reuse the EightDay types and differ only by index.
    /// </summary>
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty> FoundationTaskList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>(78);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty> FoundationRewardList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>(79);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataOperateActivityBase, OperateActivityBase> OperateActivityList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataOperateActivityBase, OperateActivityBase>(80);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataCommonActivityProperty, CommonActivityProperty> CommonActivityInfo = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataCommonActivityProperty, CommonActivityProperty>(81);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInscriptionItemProperty, InscriptionItemProperty> InscriptionItemList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInscriptionItemProperty, InscriptionItemProperty>(82);
    public ViReceiveDataInt32 ZhuZaiZhengBaRewardFlag = new ViReceiveDataInt32(83);
    /// <summary>
    /// This is the first collection keyed by sbyte through ViStreamInt8, which limits keys to -128
    /// to 127. DoubleRewardList, RewardFlagList, BadgeList and ActivityRankValue use the same key
    /// type.
    /// </summary>
    public ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataRebuyProperty, RebuyProperty> RebuyList = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataRebuyProperty, RebuyProperty>(84);
    public ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt8Property, Int8Property> DoubleRewardList = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt8Property, Int8Property>(85);
    public ReceiveDataMobilePhoneBindProperty MobilePhoneBindInfo = new ReceiveDataMobilePhoneBindProperty(86);
    public ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt32Property, Int32Property> RewardFlagList = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt32Property, Int32Property>(87);
    public ViReceiveDataInt32 PacketFlag = new ViReceiveDataInt32(88);
    public ViReceiveDataInt8 BadgeActiveID = new ViReceiveDataInt8(89);
    public ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataBadgeProperty, BadgeProperty> BadgeList = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataBadgeProperty, BadgeProperty>(90);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty> ElementTaskList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>(91);
    public ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt32Property, Int32Property> ActivityRankValue = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt32Property, Int32Property>(92);
    public ViReceiveDataInt32 TrumpTemplateID = new ViReceiveDataInt32(93);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataTrumpItemProperty, TrumpItemProperty> TrumpItemList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataTrumpItemProperty, TrumpItemProperty>(94);
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property> TrumpAvatarList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property>(95);
    /// <summary>
    /// This reuses the FestivalSelfState types of FestivalSelfStateList but with a ulong key in
    /// place of int, so the two collections are not interchangeable.
    /// </summary>
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalSelfStateProperty, FestivalSelfStateProperty> CeMaYangBianPropertyList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalSelfStateProperty, FestivalSelfStateProperty>(96);
    /// <summary>
    /// This is the highest index, 97. The members run from 0 to 97 without 6, which is 97 members,
    /// matching the 97 getters and 97 setters the Lua binding registers.
    /// </summary>
    public ReceiveDataJiuGongGeProperty JiuGongGeProperty = new ReceiveDataJiuGongGeProperty(97);


	/// <summary>
	/// Static hook slots, filled from Lua through the binding's class setters. A set hook is shared
	/// by every instance; while a hook is null, OnPropertyUpdate runs its own switch and the other
	/// three methods do nothing.
	/// </summary>
	public static Action<PlayerReceiveProperty> lua_Register;
	public static Action<PlayerReceiveProperty, ushort, ViIStream, ViEntity> lua_StartProperty;
	public static Action<ViEntity> lua_EndProperty;
	public static Action lua_Clear;
	/// <summary>
	/// When this is set it replaces OnPropertyUpdate's switch entirely. It receives 0 as its ushort
	/// argument, followed by the raw index byte, the stream and the entity.
	/// </summary>
	public static Action<ushort, byte, ViIStream, ViEntity> lua_OnPropertyUpdate;

    /// <summary>
    /// Applies one member's update. With no Lua handler, the switch calls Receive on the member
    /// whose constructor index equals INDEX, and that call reads the payload from stream. Example:
    /// INDEX 21 goes to ResValueList. The field is read at call time, so a member replaced from Lua
    /// receives later updates, and a member set to null throws NullReferenceException when its
    /// index arrives.
    /// </summary>
    public void OnPropertyUpdate(byte INDEX, ViIStream stream, ViEntity entity)
    {
		// This test comes before the switch. With a handler installed, this method updates no C#
		// member for any index, because the return below skips the switch.
		if (null != lua_OnPropertyUpdate)
		{
			// The first argument from this call is the constant 0.
			lua_OnPropertyUpdate((ushort)0, INDEX, stream, entity);
			return;
		}
        switch (INDEX)
        {
            case 0:
                // Scalars and strings pass 0 as the third Receive argument.
                AccountName.Receive(stream, entity, 0);
                break;
            case 1:
                // Unlike every other case, the third argument comes from PlayerName's DataBinding,
                // which must be a ReceiveDataEntityNameProperty. The as-cast yields null for any
                // other type, and reading NameType on null then throws NullReferenceException.
                PlayerName.Receive(stream, entity, (PlayerName.DataBinding as ReceiveDataEntityNameProperty).NameType.IntValue);
                break;
            case 2:
                Level.Receive(stream, entity, 0);
                break;
            case 3:
                VIPLevel.Receive(stream, entity, 0);
                break;
            case 4:
                Faction.Receive(stream, entity, 0);
                break;
            case 5:
                Occupation.Receive(stream, entity, 0);
                break;
            case 7:
                Avartar.Receive(stream, entity, 0);
                break;
            case 8:
                Wing.Receive(stream, entity, 0);
                break;
            case 9:
                CreateTime.Receive(stream, entity, 0);
                break;
            case 10:
                PlayerDesc.Receive(stream, entity, 0);
                break;
            case 11:
                GuideID.Receive(stream, entity, 0);
                break;
            case 12:
                HasZhenPoint.Receive(stream, entity, 0);
                break;
            case 13:
                EquipBlessLevel.Receive(stream, entity, 0);
                break;
            case 14:
                // Dictionaries use the two-argument Receive; neither the index nor a third value
                // is passed.
                ItemList.Receive(stream, entity);
                break;
            case 15:
                HeroPropertyList.Receive(stream, entity);
                break;
            case 16:
                SpaceServantPropertyList.Receive(stream, entity);
                break;
            case 17:
                ChapterList.Receive(stream, entity);
                break;
            case 18:
                MissionList.Receive(stream, entity);
                break;
            case 19:
                NowMissionID.Receive(stream, entity, 0);
                break;
            case 20:
                MailList.Receive(stream, entity);
                break;
            case 21:
                ResValueList.Receive(stream, entity);
                break;
            case 22:
                ControlList.Receive(stream, entity);
                break;
            case 23:
                TrialPropertyList.Receive(stream, entity);
                break;
            case 24:
                // ArenaInfo is a composite, so like the dictionaries it takes only the stream and
                // the entity.
                ArenaInfo.Receive(stream, entity);
                break;
            case 25:
                ArenaRankRewardInfo.Receive(stream, entity, 0);
                break;
            case 26:
                ShopItemList.Receive(stream, entity);
                break;
            case 27:
                TreasureList.Receive(stream, entity);
                break;
            case 28:
                TreasureSysStatus.Receive(stream, entity, 0);
                break;
            case 29:
                // Arrays use the three-argument form with 0, like the scalars.
                BoxList.Receive(stream, entity, 0);
                break;
            case 30:
                DigRecordList.Receive(stream, entity, 0);
                break;
            case 31:
                EquipPropertyList.Receive(stream, entity);
                break;
            case 32:
                EquipAchieveList.Receive(stream, entity);
                break;
            case 33:
                FriendList.Receive(stream, entity);
                break;
            case 34:
                FriendBlackList.Receive(stream, entity);
                break;
            case 35:
                FriendApplyList.Receive(stream, entity);
                break;
            case 36:
                FriendAppliedList.Receive(stream, entity);
                break;
            case 37:
                FriendSelfPropertyList.Receive(stream, entity);
                break;
            case 38:
                FestivalInfo.Receive(stream, entity);
                break;
            case 39:
                FestivalReceivedList.Receive(stream, entity, 0);
                break;
            case 40:
                DailyTaskPropertyList.Receive(stream, entity);
                break;
            case 41:
                MainTaskPropertyList.Receive(stream, entity);
                break;
            case 42:
                FestivalSelfStateList.Receive(stream, entity);
                break;
            case 43:
                SharePropertyList.Receive(stream, entity);
                break;
            case 44:
                TowerInfo.Receive(stream, entity);
                break;
            case 45:
                BankLevel.Receive(stream, entity, 0);
                break;
            case 46:
                BankCurrentLevelExp.Receive(stream, entity, 0);
                break;
            case 47:
                // Sets also use the three-argument form with 0.
                OpenFunctionReward.Receive(stream, entity, 0);
                break;
            case 48:
                ServerRedPoint.Receive(stream, entity, 0);
                break;
            case 49:
                GlobalLevelFlag.Receive(stream, entity, 0);
                break;
            case 50:
                GlobalLevelReward.Receive(stream, entity, 0);
                break;
            case 51:
                DominateCommonProperty.Receive(stream, entity);
                break;
            case 52:
                DominateEquipSoltInfoList.Receive(stream, entity);
                break;
            case 53:
                HeroBlessLevel.Receive(stream, entity, 0);
                break;
            case 54:
                DominateLingQiList.Receive(stream, entity);
                break;
            case 55:
                DominateBeastList.Receive(stream, entity);
                break;
            case 56:
                DominateStoneList.Receive(stream, entity);
                break;
            case 57:
                TaskList.Receive(stream, entity);
                break;
            case 58:
                // FinishTask is a set and takes the third argument 0, while TaskList just above is
                // a dictionary and takes only two.
                FinishTask.Receive(stream, entity, 0);
                break;
            case 59:
                ExpeditionLevel.Receive(stream, entity, 0);
                break;
            case 60:
                ExpeditionFinishCount.Receive(stream, entity, 0);
                break;
            case 61:
                ExpeditionRewardLevel.Receive(stream, entity, 0);
                break;
            case 62:
                ExpeditionJumpSlot.Receive(stream, entity, 0);
                break;
            case 63:
                ExpeditionHeroHP.Receive(stream, entity);
                break;
            case 64:
                HunterList.Receive(stream, entity);
                break;
            case 65:
                HunterBoxReward.Receive(stream, entity, 0);
                break;
            case 66:
                GlobalTrialPropertyList.Receive(stream, entity);
                break;
            case 67:
                HotCardDataRound.Receive(stream, entity, 0);
                break;
            case 68:
                HotCardDataNextTime.Receive(stream, entity, 0);
                break;
            case 69:
                SkyBlessLevel.Receive(stream, entity, 0);
                break;
            case 70:
                CreateDays.Receive(stream, entity, 0);
                break;
            case 71:
                EightDayList.Receive(stream, entity);
                break;
            case 72:
                EightDaySellItemNumList.Receive(stream, entity);
                break;
            case 73:
                EightDayVersionTime.Receive(stream, entity, 0);
                break;
            case 74:
                FirstRechargeFlag.Receive(stream, entity, 0);
                break;
            case 75:
                RechargeFlag.Receive(stream, entity, 0);
                break;
            case 76:
                VipFreeRewardFlag.Receive(stream, entity, 0);
                break;
            case 77:
                VipSellRewardFlag.Receive(stream, entity, 0);
                break;
            case 78:
                FoundationTaskList.Receive(stream, entity);
                break;
            case 79:
                FoundationRewardList.Receive(stream, entity);
                break;
            case 80:
                OperateActivityList.Receive(stream, entity);
                break;
            case 81:
                CommonActivityInfo.Receive(stream, entity);
                break;
            case 82:
                InscriptionItemList.Receive(stream, entity);
                break;
            case 83:
                ZhuZaiZhengBaRewardFlag.Receive(stream, entity, 0);
                break;
            case 84:
                RebuyList.Receive(stream, entity);
                break;
            case 85:
                DoubleRewardList.Receive(stream, entity);
                break;
            case 86:
                MobilePhoneBindInfo.Receive(stream, entity);
                break;
            case 87:
                RewardFlagList.Receive(stream, entity);
                break;
            case 88:
                PacketFlag.Receive(stream, entity, 0);
                break;
            case 89:
                BadgeActiveID.Receive(stream, entity, 0);
                break;
            case 90:
                BadgeList.Receive(stream, entity);
                break;
            case 91:
                ElementTaskList.Receive(stream, entity);
                break;
            case 92:
                ActivityRankValue.Receive(stream, entity);
                break;
            case 93:
                TrumpTemplateID.Receive(stream, entity, 0);
                break;
            case 94:
                TrumpItemList.Receive(stream, entity);
                break;
            case 95:
                TrumpAvatarList.Receive(stream, entity);
                break;
            case 96:
                CeMaYangBianPropertyList.Receive(stream, entity);
                break;
            // This is the highest case. INDEX values from 98 to 255 fall past the switch with no
            // effect and leave the stream unread.
            case 97:
                JiuGongGeProperty.Receive(stream, entity);
                break;
        }
    }
	
	/// <summary>
	/// Has no C# logic beyond the hook. With lua_StartProperty unset the call does nothing; when
	/// set, Lua gets this instance, the ushort index, the stream and the entity.
	/// </summary>
	public void StartProperty(ushort INDEX, ViIStream iStream, ViEntity entity)
    {
		if (null != lua_StartProperty)
		{
			lua_StartProperty(this, INDEX, iStream, entity);
		}
    }
	
	/// <summary>
	/// Passes only the entity to lua_EndProperty and does nothing while that hook is unset.
	/// </summary>
	public void EndProperty(ViEntity entity)
    {
		if (null != lua_EndProperty)
		{
			lua_EndProperty(entity);
		}
    }
	
	/// <summary>
	/// This method resets no member itself. It only calls lua_Clear when that hook is set, so
	/// member contents stay as they are unless Lua clears them.
	/// </summary>
	public void Clear()
    {
		if (null != lua_Clear)
		{
			lua_Clear();
		}
    }
}
