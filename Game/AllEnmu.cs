/// <summary>
/// Declares the integer-backed enums that the rest of the game code shares. They cover the
/// remote-call numbers for client-to-cell traffic and for client-to-room traffic in both
/// directions, character property and bonus indexes, quest, rank, shop and resource codes, skill
/// stage and spell type tables, and platform identifiers. No logic lives here. The numbers matter
/// because they are compared, stored or sent as plain integers, so renumbering a member changes
/// what every kept or transmitted number means. Several enums give one value more than one name,
/// pair a type enum with a bit-mask enum, or end in a MAX, TOTAL or count member that bounds an
/// array.
/// </summary>
public enum AutoAiLogic
{
	/// <summary>
	/// AutoAiLogic_None is 0, so default(AutoAiLogic) and any zero-filled field read as
	/// AutoAiLogic_None.
	/// </summary>
	AutoAiLogic_None = 0,
	AutoAiLogic_DelayCast = 1,
	AutoAiLogic_FarAway = 2,
};

/// <summary>
/// There is no member at 0, so default(BattleUpdateObjectType) is an unnamed value.
/// BattleUpdateObjectType_All is its own value 4 and not an OR of the others, since 1 | 2 | 3 gives
/// 3, which is PoseLock.
/// </summary>
public enum BattleUpdateObjectType
{
	BattleUpdateObjectType_Missile = 1,
	BattleUpdateObjectType_NoMissile = 2,
	BattleUpdateObjectType_PoseLock = 3,
	BattleUpdateObjectType_All = 4,
};

/// <summary>
/// Success is 0, so a zero-initialized BossBattleErrorCode reads as Success, and every failure
/// needs an explicit nonzero code from 1 to 8.
/// </summary>
public enum BossBattleErrorCode
{
	Success = 0,
	HasInBattle = 1,
	NotFoundUnoin = 2,
	NotZhuZaiZhengBaTime = 3,
	NotleaguerNoveltySysOpen = 4,
	NotEnoughJinBi = 5,
	NotEnoughDaQianBi = 6,
	NotReachZhuZaiZhengBaTime = 7,
	BossDeadleaguerNoveltyRevive = 8,
};

/// <summary>
/// The only member is 100, so default(LacagyCoude) is 0, which is unnamed, and Enum.IsDefined
/// returns false for it.
/// </summary>
public enum LacagyCoude
{
	LACAGY_100 = 100,
};

/// <summary>
/// OBJ_ACTOR_NONE is 0 and is the value a new field holds before any state is assigned.
/// </summary>
public enum ObjActorState : int
{
	OBJ_ACTOR_NONE = 0,
	OBJ_ACTOR_MOVE = 1,
	OBJ_ACTOR_STANDBY = 2,
	OBJ_ACTOR_BORN = 3,
	OBJ_ACTOR_DESTROY = 4,
};

/// <summary>
/// Types start at 1, so a zero ObjType matches no member.
/// </summary>
public enum ObjType : int
{
	OBJTYPE_PRIMARY = 1,
	OBJTYPE_MISSILE = 2,
	OBJTYPE_BUFF = 3,
	OBJTYPE_RAGE = 4,
	OBJTYPE_WATER = 5,
	OBJTYPE_SUMMON = 6,
	OBJTYPE_TRIGGER = 7,
	OBJTYPE_ATMOSPHERE = 8,
	OBJTYPE_BATTLE_BLACKBGK = 9,
	OBJTYPE_GROUP_BUFF = 10,
	OBJTYPE_NEARATTACK = 11,
	OBJTYPE_TELPORT = 12,
	OBJTYPE_WINDLINE = 13,
	OBJTYPE_CAMCTRL = 14,
	OBJTYPE_LIGHTNING = 15,
	OBJTYPE_RAGELLIGHTHURT = 16,
	OBJTYPE_UNREAL_BULLET = 17,
	OBJTYPE_BORN = 18,
	OBJTYPE_CAMDIR = 19,
	OBJTYPE_CAMCYCLE = 20,
	OBJTYPE_MANUALBATTLEEFF = 21,
	/// <summary>
	/// OBJTYPE_MAX is one past the last real type, OBJTYPE_MANUALBATTLEEFF = 21. An array sized by
	/// it has 22 slots, and index 0 belongs to no named type.
	/// </summary>
	OBJTYPE_MAX = 22,
};

/// <summary>
/// No values are written, so QUIET is 0, ALWAYS 1 and INTERVAL 2. QUIET is the default.
/// </summary>
public enum ObjectMotionType
{
    MOTION_TYPE_QUIET,
    MOTION_TYPE_ALWAYS,
    MOTION_TYPE_INTERVAL
}

/// <summary>
/// Both INF and SUP share the value 0 with METHOD_0_SyncPos, so a switch cannot use them as
/// separate case labels and Enum.GetName may return any of the three names for 0.
/// </summary>
public enum PlayerClientCellMethod : int
{
	INF = 0,
	/// <summary>
	/// Each METHOD_N name repeats its numeric value; when adding an entry keep the number in the
	/// name equal to the assigned value so the two never disagree.
	/// </summary>
	METHOD_0_SyncPos = 0,
	METHOD_1_GotoSpace = 1,
	METHOD_2_SpaceLoadFinish = 2,
	METHOD_3_TransSpace = 3,
	METHOD_4_SetAvatar = 4,
	METHOD_5_PlayMovment = 5,
	METHOD_6_ShowOtherDetail = 6,
	METHOD_7_ShowHeroDetail = 7,
	METHOD_8_SaveDefenceForm = 8,
	METHOD_9_StartBattleSpace = 9,
	METHOD_10_SweepBattleSpace = 10,
	METHOD_11_FinishBattle = 11,
	METHOD_12_FireSkill = 12,
	METHOD_13_SummonObject = 13,
	METHOD_14_BattleHitList = 14,
	METHOD_15_ChangeBattleHero = 15,
	METHOD_16_SetOtherFlag = 16,
	METHOD_17_WatchPlayer = 17,
	METHOD_18_UseItem = 18,
	METHOD_19_UseItemList = 19,
	METHOD_20_SaleItem = 20,
	METHOD_21_BuyItem = 21,
	METHOD_22_DrawCard = 22,
	METHOD_23_HotDrawCard = 23,
	METHOD_24_ChangeShowPlayerNum = 24,
	METHOD_25_SetSelfDesc = 25,
	METHOD_26_BuyTili = 26,
	METHOD_27_GainTili = 27,
	/// <summary>
	/// Values jump from 27 to 50 and further gaps follow; numbers are identifiers on the wire, not
	/// indexes, so no array should be sized from this enum.
	/// </summary>
	METHOD_50_CombineServant = 50,
	METHOD_51_QualityUpServant = 51,
	METHOD_52_LevelUpServantStar = 52,
	METHOD_53_LevelUpHero = 53,
	METHOD_54_ActiveHeroRankSlot = 54,
	METHOD_55_HeroSpellLevelUp = 55,
	METHOD_56_HeroSpellLevelUpMax = 56,
	METHOD_57_BuySpellPoint = 57,
	METHOD_58_ActiveHeroFate = 58,
	METHOD_59_ExchangeHeroChip = 59,
	METHOD_60_OpenHeroEnchant = 60,
	METHOD_61_AddHeroEnchantExp = 61,
	METHOD_62_HeroEnchantLevelUp = 62,
	METHOD_63_HeroStarUpWing = 63,
	METHOD_64_HeroLevelUpWing = 64,
	METHOD_65_HeroMountWing = 65,
	/// <summary>
	/// The numbering jumps again here: 66 to 79 are unassigned, and casting one of them gives an
	/// unnamed PlayerClientCellMethod.
	/// </summary>
	METHOD_80_DealMail = 80,
	METHOD_81_GainTrialDamageReward = 81,
	METHOD_82_FinishMovie = 82,
	METHOD_83_FinishLookTask = 83,
	METHOD_84_BuyEliteCount = 84,
	METHOD_85_GainChapterReward = 85,
	METHOD_86_SelectPvpTargets = 86,
	METHOD_87_BuyPvpCount = 87,
	METHOD_88_ArenaReward = 88,
	METHOD_89_InviteDuel = 89,
	METHOD_90_AgreeDuel = 90,
	METHOD_91_DuelReady = 91,
	METHOD_92_CancelDuel = 92,
	METHOD_93_RefreshShop = 93,
	METHOD_94_BuyShopItem = 94,
	METHOD_95_BuyActiveShop = 95,
	METHOD_96_Get7DaysLoginReward = 96,
	METHOD_97_ActiveBlood = 97,
	METHOD_98_DigTreasure = 98,
	METHOD_99_OpenTreasureBox = 99,
	METHOD_100_GainLastTreasureReward = 100,
	METHOD_101_TreasureGetFriendBoxList = 101,
	METHOD_102_TreasureGetFriendBoxReward = 102,
	METHOD_103_ClearTreasureCD = 103,
	METHOD_104_UpdatePlayerName = 104,
	METHOD_105_PlayerLevelNodeUP = 105,
	/// <summary>
	/// After METHOD_105_PlayerLevelNodeUP the numbering jumps to 260, leaving 106 to 259 without a
	/// member.
	/// </summary>
	METHOD_260_FriendAddFriendApply = 260,
	METHOD_261_FriendDelFriend = 261,
	METHOD_262_FriendApply = 262,
	METHOD_263_FriendProcessApply = 263,
	METHOD_264_FriendEnergy = 264,
	METHOD_265_FriendBlackList = 265,
	METHOD_266_FriendFriendList = 266,
	METHOD_267_FriendRefreshFriendInfo = 267,
	METHOD_280_FestivalGetReward = 280,
	METHOD_281_FestivalGetDailyMainTaskReward = 281,
	METHOD_282_FestivalGetTimeReward = 282,
	METHOD_283_FestivalSelfGetReward = 283,
	METHOD_284_FestivalGetSecondDayReward = 284,
	METHOD_285_FestivalActiveReward = 285,
	METHOD_286_BankExchange = 286,
	METHOD_287_GainOpenFunctionReward = 287,
	METHOD_288_CheckGiftCard = 288,
	METHOD_289_ReqChat = 289,
	METHOD_300_ReqRankInfo = 300,
	METHOD_301_ReqNearSelfRank = 301,
	/// <summary>
	/// No member holds 302, so the run from 300 to 307 has a hole between ReqNearSelfRank and
	/// BuyTowerBuff.
	/// </summary>
	METHOD_303_BuyTowerBuff = 303,
	METHOD_304_StartTower = 304,
	METHOD_305_TowerRelive = 305,
	METHOD_306_TowerNextFloor = 306,
	METHOD_307_FinishTower = 307,
	METHOD_310_GetGlobalLevelInfo = 310,
	METHOD_311_GainGlobalLevelReward = 311,
	METHOD_312_FesttivalEightDay = 312,
	METHOD_313_FesttivalEightDayReward = 313,
	METHOD_314_FesttivalEightDayChestReward = 314,
	METHOD_315_FesttivalEightDayShop = 315,
	METHOD_320_DominateEquipStrength = 320,
	METHOD_321_DominateEquipStrengthBreak = 321,
	METHOD_322_DominateEquipStar = 322,
	METHOD_323_DominateEquipUpgrade = 323,
	METHOD_324_DominateActive = 324,
	METHOD_325_DominateEquipUnlock = 325,
	METHOD_326_GodBlesslevelUp = 326,
	METHOD_330_DominateLingQiActive = 330,
	METHOD_331_DominateLingQiLevelUp = 331,
	METHOD_332_DominateBeastLevelUp = 332,
	METHOD_333_DominateBeastStarUp = 333,
	METHOD_334_DominateBeastMount = 334,
	METHOD_335_DominateBeastFight = 335,
	METHOD_336_DominateStonePutOnEquip = 336,
	METHOD_337_DominateStonePutOnBeast = 337,
	METHOD_338_DominateStonePutOff = 338,
	METHOD_339_DominateStoneLevelUp = 339,
	METHOD_340_DominateStoneBuy = 340,
	METHOD_341_SkyBlesslevelUp = 341,
	METHOD_350_InscriptionPutOn = 350,
	METHOD_351_InscriptionPutOff = 351,
	METHOD_352_InscriptionStrength = 352,
	METHOD_353_InscriptionDecompose = 353,
	METHOD_354_InscriptionDecomposeAll = 354,
	METHOD_355_InscriptionActive = 355,
	METHOD_356_InscriptionSlotActive = 356,
	METHOD_400_ReqExpeditionInfo = 400,
	METHOD_401_ReqExpeditionReward = 401,
	METHOD_402_ResetExpedition = 402,
	METHOD_403_JumpExpedition = 403,
	METHOD_404_ExpeditionLevelUp = 404,
	METHOD_405_GainExpditionLevelReward = 405,
	METHOD_410_HunterSweep = 410,
	METHOD_411_HunterBoxReward = 411,
	METHOD_420_GetFriendState = 420,
	METHOD_421_StartGVEMatch = 421,
	METHOD_422_InviteGroup = 422,
	METHOD_423_AgreeGroup = 423,
	METHOD_424_StartGroupMatch = 424,
	METHOD_425_ChangeRoomState = 425,
	METHOD_426_ChangeRoomHero = 426,
	METHOD_427_CancelMatchRoom = 427,
	METHOD_428_ReadyRoll = 428,
	METHOD_429_StartRoll = 429,
	METHOD_430_BuyRoll = 430,
	METHOD_431_BuySkyMonsterCount = 431,
	METHOD_432_GainSkyMonsterReward = 432,
	METHOD_433_SkyMonsterNotice = 433,
	METHOD_434_QuitGroup = 434,
	METHOD_440_GetTeamList = 440,
	METHOD_441_CreateTeam = 441,
	METHOD_442_FastJoinTeam = 442,
	METHOD_443_JoinTeam = 443,
	METHOD_444_TeamInvite = 444,
	METHOD_445_AgreeTeam = 445,
	METHOD_446_ChangeLeader = 446,
	METHOD_447_KickMember = 447,
	METHOD_448_LeaveTeam = 448,
	METHOD_449_ChooseTeamHero = 449,
	METHOD_450_StartTeamBattle = 450,
	METHOD_451_AgreeTeamBattle = 451,
	METHOD_452_BuySystemCount = 452,
	METHOD_453_GetFriendTeamState = 453,
	METHOD_454_GetNearTeamState = 454,
	/// <summary>
	/// METHOD_440_GetTeamList and METHOD_455_GetTeamList share a name suffix but have different
	/// values, so only the number tells them apart.
	/// </summary>
	METHOD_455_GetTeamList = 455,
	METHOD_456_GetBattleRecordHistory = 456,
	METHOD_460_ReqSevenBattleDetail = 460,
	METHOD_461_SevenBattleMatch = 461,
	METHOD_462_SevenBattleSelfRank = 462,
	METHOD_463_SevenBattleScoreReward = 463,
	METHOD_464_SevenBattleRankInfo = 464,
	METHOD_500_GetFoundation = 500,
	METHOD_501_FoundationBuy = 501,
	METHOD_502_FoundationReward = 502,
	METHOD_503_GainFirstRecharge = 503,
	METHOD_504_GainMonthlyRecharge = 504,
	METHOD_505_GainVipReward = 505,
	METHOD_506_GetOperateActivityInfo = 506,
	METHOD_507_GainOperateActivityReward = 507,
	METHOD_508_PlayerRequestChargeList = 508,
	METHOD_509_ZhuZaiZhengBaRank = 509,
	METHOD_510_TurnLuckyWheel = 510,
	METHOD_511_ZhuZaiZhengHonourAvatar = 511,
	METHOD_512_GetZhuZaiZhengHonourAvatar = 512,
	METHOD_513_GainShareReward = 513,
	METHOD_514_GainMobilePhonBindReward = 514,
	METHOD_515_RefreshElementTask = 515,
	METHOD_516_AcceptElementTask = 516,
	METHOD_517_GainElementTask = 517,
	METHOD_518_GetElementRank = 518,
	METHOD_519_BuyElementBattleCount = 519,
	METHOD_520_GainElementScoreReward = 520,
	METHOD_521_OperateActivitySelfInfo = 521,
	METHOD_522_GainRedPackage = 522,
	METHOD_600_GTAddSyncData = 600,
	METHOD_601_GTCloseSyncData = 601,
	METHOD_602_SetClientPoint = 602,
	METHOD_603_GetAccTimeReward = 603,
	METHOD_604_BadgeActive = 604,
	METHOD_605_BadgeChange = 605,
	METHOD_606_GainDownloadReward = 606,
	METHOD_607_RequestChargeSign = 607,
	METHOD_608_RechargeOrderState = 608,
	METHOD_609_TrumpAvatarChange = 609,
	METHOD_610_TrumpChange = 610,
	METHOD_611_TrumpLevelUp = 611,
	METHOD_612_TrumpDecompose = 612,
	METHOD_613_TrumpDecomposeAll = 613,
	METHOD_614_CeMaYangBianGainReward = 614,
	METHOD_615_JiuGongGeRecords = 615,
	METHOD_616_JiuGongGeBoxReward = 616,
	METHOD_617_JiuGongGeConsumeReward = 617,
	METHOD_618_JiuGongGeResetBoxReward = 618,
	/// <summary>
	/// Entries from 1000 upward form a separate block of calls that set or modify player state
	/// directly.
	/// </summary>
	METHOD_1000_SetRank = 1000,
	METHOD_1001_AddItem = 1001,
	/// <summary>
	/// METHOD_1001_AddItem and METHOD_1002_AddItem share a member name suffix but are distinct
	/// values, so they are told apart only by number.
	/// </summary>
	METHOD_1002_AddItem = 1002,
	METHOD_1003_SetTeamLevel = 1003,
	METHOD_1004_ModTeamLevel = 1004,
	METHOD_1005_AddServant = 1005,
	METHOD_1006_ModServantExp = 1006,
	METHOD_1007_ModServantLevel = 1007,
	METHOD_1008_TestTreasure = 1008,
	METHOD_1009_ModResValue = 1009,
	METHOD_1010_ResetAll = 1010,
	METHOD_1011_SetTask = 1011,
	METHOD_1012_Test = 1012,
	METHOD_1013_HeroAttribute = 1013,
	METHOD_1014_SetVip = 1014,
	METHOD_1015_ClearPackage = 1015,
	METHOD_1016_LenendaryHero = 1016,
	METHOD_1017_ReloadData = 1017,
	METHOD_1018_SkipGuide = 1018,
	METHOD_1019_AddTreasure = 1019,
	METHOD_1020_IAmGod = 1020,
	METHOD_1021_BuildTestAccount = 1021,
	METHOD_1022_SetAllHeroLevel = 1022,
	METHOD_1023_SetAllHeroBreakLevel = 1023,
	METHOD_1024_DominateAddStone = 1024,
	METHOD_1025_OpenAllMission = 1025,
	METHOD_1026_OpenMission = 1026,
	METHOD_1027_TestPlayer = 1027,
	METHOD_1028_TestSendArenaMail = 1028,
	METHOD_1029_ChangeRegistTime = 1029,
	METHOD_1030_Recharge = 1030,
	METHOD_1031_FoundationBuyNum = 1031,
	METHOD_1032_DominateAddIns = 1032,
	METHOD_1033_SkyMonsterHero = 1033,
	METHOD_1034_GetServerOpenTime = 1034,
	METHOD_1035_SetServerOpenTime = 1035,
	METHOD_1036_TestGTPush = 1036,
	METHOD_1037_SetMaxPlayer = 1037,
	METHOD_1038_AddTrump = 1038,
	METHOD_1039_SetPlayerToX = 1039,
	/// <summary>
	/// SUP is given 0 explicitly. Without that it would take 1040, the value after
	/// METHOD_1039_SetPlayerToX. As it stands, SUP marks neither end of the range, and the largest
	/// value in the enum is 1039.
	/// </summary>
	SUP = 0,
};

/// <summary>
/// INF and SUP again alias METHOD_0_Ping at 0; this enum numbers the client-to-room calls
/// independently of PlayerClientCellMethod.
/// </summary>
public enum PlayerClientRoomMethod : int
{
	INF = 0,
	METHOD_0_Ping = 0,
	/// <summary>
	/// SyncPos is 1 here but 0 in PlayerClientCellMethod, while SpaceLoadFinish is 2 in both. A
	/// number has to be read against the enum of the channel it arrived on.
	/// </summary>
	METHOD_1_SyncPos = 1,
	METHOD_2_SpaceLoadFinish = 2,
	METHOD_3_FireSkill = 3,
	METHOD_4_SummonObject = 4,
	METHOD_5_BattleHitList = 5,
	METHOD_6_GroupBattleFlag = 6,
	METHOD_7_ReqChat = 7,
	METHOD_8_AoyiPoint = 8,
	METHOD_9_ReleaseSkillControl = 9,
	METHOD_10_SetObjectPos = 10,
	METHOD_11_RoomBattleResultList = 11,
	METHOD_12_SendVoice = 12,
	/// <summary>
	/// Apart from the aliases at 0, the values run 0 to 12 without gaps, which gives thirteen
	/// distinct calls.
	/// </summary>
	SUP = 0,
};

public enum PlayerListType : int
{
	Type_Around = 0,
	Type_Recommend = 1,
	Type_Invite = 2,
};

/// <summary>
/// Room-to-client callbacks are numbered separately from PlayerClientRoomMethod, so the same number
/// means different things in each direction.
/// </summary>
public enum PlayerRoomClientMethod : int
{
	INF = 0,
	METHOD_0_OnRoomPing = 0,
	METHOD_1_OnEnterGVESpace = 1,
	METHOD_2_OnChangeBuff = 2,
	METHOD_3_OnSyncPos = 3,
	METHOD_4_OnAllLoadFinish = 4,
	METHOD_5_OnFireSkill = 5,
	METHOD_6_OnSummonObject = 6,
	METHOD_7_OnSyncHP = 7,
	METHOD_8_OnClearSpace = 8,
	METHOD_9_OnGroupBattleFlag = 9,
	METHOD_10_OnChat = 10,
	METHOD_11_OnAoyiPoint = 11,
	METHOD_12_OnChangeBattlePlayerState = 12,
	METHOD_13_OnSelfControlObject = 13,
	METHOD_14_OnRoomError = 14,
	METHOD_15_OnSendVoice = 15,
	/// <summary>
	/// The distinct values run 0 to 15 without gaps, sixteen callbacks in all, with INF and SUP
	/// adding only extra names for 0.
	/// </summary>
	SUP = 0,
};

/// <summary>
/// Type_None is 0. The odd values are the Add entries and the even nonzero values are the Minus
/// entries, pairing 1 with 2 and 3 with 4.
/// </summary>
public enum PressBtnType : int
{
	Type_None = 0,
	Type_AddOne = 1,
	Type_MinusOne = 2,
	Type_AddTen = 3,
	Type_MinusTen = 4,
};

/// <summary>
/// These start at 100 so they cannot collide with PropertyIndex values, which stop at 63.
/// </summary>
public enum PropertyAddIndex : int
{
	HPMax_ADD = 100,
	PhyAttack_ADD = 101,
	MagicAttack_ADD = 102,
	PhyDefence_ADD = 103,
	MagicDefence_ADD = 104,
};

/// <summary>
/// The three classes run 0 to 2, and BasicAttr is the default.
/// </summary>
public enum PropertyClass : int
{
	BasicAttr = 0,
	AttackAttr = 1,
	DeffenceAttr = 2,
};

/// <summary>
/// PROPERTY_INDEX_MAX is one past the last real property (FightPower = 62), so it can size an array
/// indexed by property with slot 0 left for PROPERTY_INDEX_NULL.
/// </summary>
public enum PropertyIndex : int
{
	PROPERTY_INDEX_NULL = 0,
	MaxHP = 1,
	MaxHPScale = 2,
	PhyAttack = 3,
	MagAttack = 4,
	PhyDefence = 5,
	PhyDefenceScale = 6,
	PhyDefenceDec = 7,
	PhyDefenceDecScale = 8,
	MagDefence = 9,
	MagDefenceScale = 10,
	MagDefenceDec = 11,
	MagDefenceDecScale = 12,
	Hit = 13,
	HitRate = 14,
	Dodge = 15,
	DodgeRate = 16,
	CritVal = 17,
	CritRate = 18,
	CritDefence = 19,
	CritDefenceRate = 20,
	CommAttackAdd = 21,
	SkillAdd = 22,
	PhyAttackAdd = 23,
	MagAttackAdd = 24,
	CritHurtAdd = 25,
	RealHurt = 26,
	HurtAdd = 27,
	CureAdd = 28,
	CuredAdd = 29,
	CommAttackDec = 30,
	SkillDec = 31,
	PhyAttackDec = 32,
	MagAttackDec = 33,
	CritHurtDec = 34,
	RealHurtDec = 35,
	HurtDec = 36,
	/// <summary>
	/// The four element scales, 37 to 40, and the four defence scales, 41 to 44, list Earth, Wind,
	/// Water and Fire in the same order. Each defence index is its attack index plus 4, so
	/// WaterScale 39 gives WaterDefenceScale 43.
	/// </summary>
	EarthScale = 37,
	WindScale = 38,
	WaterScale = 39,
	FireScale = 40,
	EarthDefenceScale = 41,
	WindDefenceScale = 42,
	WaterDefenceScale = 43,
	FireDefenceScale = 44,
	BreakDefence = 45,
	Break = 46,
	MoveSpeed = 47,
	MoveSpeedScale = 48,
	AttackSpeed = 49,
	AttackSpeedScale = 50,
	AttackDistance = 51,
	HPResume = 52,
	CDDec = 53,
	BloodRate = 54,
	ReturnHurtRate = 55,
	DebuffTimeDecRate = 56,
	/// <summary>
	/// The five Telent entries, 57 to 61, follow the order MaxHP, PhyAttack, MagAttack, PhyDefence,
	/// MagDefence used earlier in the enum.
	/// </summary>
	MaxHPTelent = 57,
	PhyAtkTelent = 58,
	MagAtkTelent = 59,
	PhyDefTelent = 60,
	MagDefTelent = 61,
	FightPower = 62,
	/// <summary>
	/// A new property goes before PROPERTY_INDEX_MAX, and PROPERTY_INDEX_MAX rises by one so it
	/// stays one past the last. PropertyAddIndex begins at 100, which leaves room up to 99.
	/// </summary>
	PROPERTY_INDEX_MAX = 63,
};

/// <summary>
/// TOTAL is 4, one past KILL_NPC. It counts NONE along with the three real content types.
/// </summary>
public enum QuestContentType : int
{
	NONE = 0,
	SMALL_SPACE = 1,
	TALK = 2,
	KILL_NPC = 3,
	TOTAL = 4,
};

/// <summary>
/// Values are single bits, so a quest can carry several flags at once, for example AUTO_COMMIT |
/// QUEST_COMMIT = 5.
/// </summary>
public enum QuestMask : int
{
	AUTO_COMMIT = 1,
	QUEST_ACCEPT = 2,
	QUEST_COMMIT = 4,
	/// <summary>
	/// RESERVE1 and RESERVE2 take the next two bits, 8 and 16, so a new flag would take 32 to stay
	/// combinable.
	/// </summary>
	RESERVE1 = 8,
	RESERVE2 = 16,
};

/// <summary>
/// UN_COMPLETED is 0, so a zero-initialized QuestState reads as UN_COMPLETED.
/// </summary>
public enum QuestState : int
{
	UN_COMPLETED = 0,
	COMPLETED = 1,
	COMMITED = 2,
};

/// <summary>
/// Values start at 1, so a zero QuitType matches no member.
/// </summary>
public enum QuitType : int
{
	QUIT_SELF = 1,
	QUIT_KICK = 2,
	QUIT_OTHER = 3,
};

/// <summary>
/// Values run 0 to 19 without gaps and with no count member, so a table indexed by this enum needs
/// 20 entries. The WAITEXEC variants sit together at 8 to 12.
/// </summary>
public enum ROLECONTROLSTATE : int
{
	IDLE = 0,
	KNOCK = 1,
	MOVE = 2,
	SKILL = 3,
	BUFF = 4,
	ACTION = 5,
	FREEMANUALMOVE = 6,
	HEAVYKNOCK = 7,
	WAITEXECKNOCK = 8,
	WAITEXECSKILL = 9,
	WAITEXECBUFF = 10,
	WAITEXECHEAVYKNOCK = 11,
	WAITEXECACTION = 12,
	IDLEKNOCK = 13,
	WAITBUFFRELEASE = 14,
	WAITSKILLRELEASE = 15,
	KNOCKSTANDPOSE = 16,
	MANUALMOVE = 17,
	SKILLAIMTARGET = 18,
	NOEXEC = 19,
};

/// <summary>
/// Values 1 to 5 with none at 0, so a default RankTextType is unnamed.
/// </summary>
public enum RankTextType : int
{
	Type_TelvarelLiang = 1,
	Type_ZhuoYue = 2,
	Type_WanMei = 3,
	Type_ChuanShuo = 4,
	Type_YongHeng = 5,
};

/// <summary>
/// Values are not contiguous (6 is skipped, then 51, 101 and up), so iterate with Enum.GetValues
/// rather than a numeric range.
/// </summary>
public enum RankType : int
{
	RANK_LEVEL = 1,
	RANK_POWER = 2,
	RANK_ARENA = 3,
	RANK_STRONG = 4,
	RANK_BEAST = 5,
	RANK_HERO = 7,
	RANK_LADDER = 8,
	RANK_SEVEN_BATTLE_TIAN = 51,
	RANK_SEVEN_BATTLE_DI = 52,
	RANK_ZHENGBA_DAILY = 101,
	RANK_ZHENGBA_ROUND = 102,
	RANK_LUCKYWHEEL = 103,
	RANK_ELEMENT_DAILY = 104,
	RANK_ELEMENT_KILLNUM = 105,
	RANK_ELEMENT_ROUND = 106,
	/// <summary>
	/// RANK_CROSSSERVERCOST = 107 is the last of the 101 series and directly precedes RANK_NONE at
	/// 108.
	/// </summary>
	RANK_CROSSSERVERCOST = 107,
	/// <summary>
	/// RANK_NONE sits at the end with value 108 instead of 0, so a default-initialized RankType is
	/// 0 and matches no named member.
	/// </summary>
	RANK_NONE = 108,
};

/// <summary>
/// Values run 0 to 53 without gaps. T_UnkownType is last at 53, so the 53 named types before it
/// occupy 0 to 52.
/// </summary>
public enum ResType : int
{
	T_ConfigData = 0,
	T_NPC = 1,
	T_Player = 2,
	T_DynamicScenePrefab = 3,
	T_SkillEffect = 4,
	T_EventSoundAgent = 5,
	T_PlayerWeapon = 6,
	T_DynamicUIPrefab = 7,
	T_UIDynamicTexture = 8,
	T_Skill_AttackObject = 9,
	T_Skill_LogicObject = 10,
	T_Movie = 11,
	T_DropItem = 12,
	T_UIWnd = 13,
	T_Trigger = 14,
	T_Music = 15,
	T_EffectSound = 16,
	T_UISound = 17,
	T_SceneSound = 18,
	T_CharacterBasic = 19,
	T_EventSoundSource = 20,
	T_ObjectEffectSoundSource = 21,
	T_MusicSource = 22,
	T_NPCResources = 23,
	T_PlayerResources = 24,
	T_SceneResources = 25,
	T_UICommonRes = 26,
	T_ShaderLib = 27,
	T_Inner_CharacterContorller = 28,
	T_Inner_SkillPrimaryController = 29,
	T_Inner_SkillAttackObject = 30,
	T_Inner_BuffController = 31,
	T_Inner_AIController = 32,
	T_Inner_SkillShowController = 33,
	T_Inner_MovieController = 34,
	T_Inner_LevelMainLogicController = 35,
	T_Inner_AIMainDispatcher = 36,
	T_Scene = 37,
	T_VIB = 38,
	T_ShowModel = 39,
	T_SkinTex = 40,
	T_JewelryItem = 41,
	T_RoleMainController = 42,
	T_MovieModel = 43,
	T_MountModel = 44,
	T_RiderModel = 45,
	T_CityEntity = 46,
	T_UIShowModel = 47,
	T_UIAtlasTex = 48,
	T_LuaEncryCode = 49,
	T_UIEffect = 50,
	T_BattleEntity = 51,
	T_HeroCityGuardian = 52,
	T_UnkownType = 53,
};

/// <summary>
/// Values 1 to 21 are plain counters, 100 and up are typed grants, and 200 and up are derived or
/// converted rewards; RES_VALUE_UNKNOWN closes the list.
/// </summary>
public enum ResValueType : int
{
	RES_VALUE_JINBI = 1,
	RES_VALUE_YUANBAO = 2,
	RES_VALUE_TILI = 3,
	RES_VALUE_TEAM_EXP = 4,
	RES_VALUE_SPELLPOINT = 5,
	/// <summary>
	/// Values 6 to 8 have no member, between RES_VALUE_SPELLPOINT (5) and RES_VALUE_DAQIANBI (9).
	/// </summary>
	RES_VALUE_DAQIANBI = 9,
	RES_VALUE_ENERGY = 10,
	RES_VALUE_BIND_YUANBAO = 11,
	RES_VALUE_LOCK_YUANBAO = 12,
	RES_VALUE_TOWER_COIN = 13,
	RES_VALUE_HERO_BLESS = 14,
	RES_VALUE_EXPEDITION = 15,
	RES_VALUE_EXPEDITION_COIN = 16,
	RES_VALUE_DOMINATE_BLESS = 17,
	RES_VALUE_VIP_EXP = 18,
	RES_VALUE_ALL_RECHARGE = 19,
	RES_VALUE_ZHUZAIZHENGBA = 20,
	RES_VALUE_SOULSTONE = 21,
	RES_VALUE_VIRTUAL = 100,
	RES_VALUE_ITEM = 101,
	RES_VALUE_HERO = 102,
	RES_VALUE_HERO_EXP = 103,
	RES_VALUE_WHEEL_COUNT = 104,
	RES_VALUE_BEAST = 105,
	RES_VALUE_EQUIP = 106,
	RES_VALUE_TREASURE = 107,
	RES_VALUE_DOMINATE_STONE = 108,
	RES_VALUE_MASTER_EQUIP = 109,
	RES_VALUE_MASTER_PLATE = 110,
	RES_VALUE_ARENA_SCORE = 111,
	RES_VALUE_ELEMENT_COUNT = 112,
	RES_VALUE_ELEMENT_SCORE = 113,
	RES_VALUE_REWARD_ID = 200,
	RES_VALUE_EXP_TO_ITEM = 201,
	RES_VALUE_HERO_TO_ITEM = 202,
	RES_VALUE_TRUMP = 203,
	RES_VALUE_JIUGONGGE = 204,
	RES_VALUE_UNKNOWN = 205,
};

/// <summary>
/// The numeric order matches the name order LOW, MIDDLE, HEIGHT, so comparing the integers ranks
/// the priorities.
/// </summary>
public enum ResourceRequestPriority : int
{
	LOW = 0,
	MIDDLE = 1,
	HEIGHT = 2,
};

public enum ResourceType : int
{
	/// <summary>
	/// The two members are 0 and 1, and RESOURCE_WEAPON is the default.
	/// </summary>
	RESOURCE_WEAPON = 0,
	RESOURCE_LOOT = 1,
};

public enum RoleBoardCompoentType : int
{
	/// <summary>
	/// Values run 0 to 11 without gaps, and COMP_None is the default.
	/// </summary>
	COMP_None = 0,
	COMP_Info = 1,
	COMP_Package = 2,
	COMP_SKILL = 3,
	COMP_ItemDetail = 4,
	COMP_MateBaseInfo = 5,
	/// <summary>
	/// CoMP_MateLevelUP has different casing from its neighbours; code that looks up members by
	/// name must use it as written.
	/// </summary>
	CoMP_MateLevelUP = 6,
	COMP_UPGrade = 7,
	COMP_EquipStrength = 8,
	COMP_Fate = 9,
	COMP_TuPo = 10,
	COMP_Artifact = 11,
};

/// <summary>
/// Normal is 0 and is the default head function.
/// </summary>
public enum RoleHeadFunType : int
{
	Normal = 0,
	WaBao = 1,
	JueDou = 2,
	GuanZhan = 3,
};

/// <summary>
/// Values run 0 to 7 without gaps, and Type_Mission is the default.
/// </summary>
public enum SaoDangType : int
{
	Type_Mission = 0,
	Type_Hunter = 1,
	Type_DaLuoJinChi = 2,
	Type_LeiYu = 3,
	Type_LingShouGu = 4,
	Type_BaiRongDian = 5,
	Type_Arena = 6,
	Type_Element = 7,
};

/// <summary>
/// eEnterGame is 0, so a default SdkSubmitType reads as eEnterGame.
/// </summary>
public enum SdkSubmitType : int
{
	eEnterGame = 0,
	eCreateRole = 1,
	eRoleLevelChange = 2,
};

public enum SdkType : int
{
	/// <summary>
	/// _NO_SDK_ is 0, so a zero-initialized SdkType means no platform entry.
	/// </summary>
	_NO_SDK_ = 0,
	_MI_SDK_ = 1,
	_UC_SDK_ = 2,
	_YYB_SDK_ = 3,
	_OPPO_SDK_ = 4,
	_BUSINESS_ = 5,
	_360_SDK_ = 6,
	_HUAWEI_SDK_ = 7,
	_BAIDU_SDK_ = 8,
	_VIVO_SDK_ = 9,
	_JINLI_SDK_ = 10,
	_LENOVO_SDK_ = 11,
	_COOLPAD_SDK_ = 12,
	_MEIZU_SDK_ = 13,
	_LINYOU_SDK_ = 14,
	_OFFICIAL_ = 15,
	_SAMSUNG_SDK_ = 16,
	_LETV_SDK_ = 17,
	_YOUCHAO_SDK_ = 18,
	_XIAO7_SDK_ = 19,
	_PYW_SDK_ = 20,
	_TT_SDK_ = 21,
	_GUOPAN_SDK_ = 22,
	/// <summary>
	/// Values 23 to 25 carry the _ANDROID_ prefix. Every entry from 26 to 45 carries the _IOS_
	/// prefix, and no entry below 26 does.
	/// </summary>
	_ANDROID_SDK_QUICK_ = 23,
	_ANDROID_TAIWAN_ = 24,
	_ANDROID_HONGKONG_ = 25,
	_IOS_RENYOU_ = 26,
	_IOS_APPSTORE_ = 27,
	/// <summary>
	/// _IOS_APPSTORE_A to _IOS_APPSTORE_F, values 28 to 33, lack the trailing underscore of
	/// _IOS_APPSTORE_, so code that matches names has to use them exactly as written.
	/// </summary>
	_IOS_APPSTORE_A = 28,
	_IOS_APPSTORE_B = 29,
	_IOS_APPSTORE_C = 30,
	_IOS_APPSTORE_D = 31,
	_IOS_APPSTORE_E = 32,
	_IOS_APPSTORE_F = 33,
	_IOS_SDK_QUICK_ = 34,
	_IOS_SDK_I4_ = 35,
	_IOS_SDK_XY_ = 36,
	_IOS_SDK_PP = 37,
	_IOS_BUSINESS_ = 38,
	_IOS_RENYOU_PRISON_BREAK_ = 39,
	_IOS_YINHU_ = 40,
	_IOS_YOUCHAO_ = 41,
	_IOS_YOUCHAO_II_ = 42,
	_IOS_YXZX_ = 43,
	_IOS_TAIWAN_ = 44,
	_IOS_HONGKONG_ = 45,
};

/// <summary>
/// NONE is 0 and is the state before any other is set.
/// </summary>
public enum ServantState : int
{
	NONE = 0,
	FOLLOW = 1,
	DEAD = 2,
	WAIT = 3,
	STANDBY = 4,
};

public enum ServerRedPoint : int
{
	/// <summary>
	/// The three red-point types run 0 to 2 without gaps.
	/// </summary>
	TYPE_GLOBAL_LEVEL = 0,
	TYPE_FRIEND_BOX = 1,
	TYPE_EIGHT_DAY = 2,
};

public enum SetionType : int
{
	selfType = 0,
	SystemType = 1,
};

/// <summary>
/// Value 6 has no member: Type_SoulStone is 7, directly after Type_ExpeditionCoin at 5.
/// </summary>
public enum ShopType : int
{
	Type_None = 0,
	Type_JinBi = 1,
	Type_YuanBao = 2,
	Type_DaQian = 3,
	Type_TowerCoin = 4,
	Type_ExpeditionCoin = 5,
	Type_SoulStone = 7,
};

/// <summary>
/// Slot names are 1-based but their values are 0-based, so Slot1 maps to index 0 and SLOTMAX = 15
/// is the slot count.
/// </summary>
public enum SkillAuxParameterSlot : int
{
	Slot1 = 0,
	Slot2 = 1,
	Slot3 = 2,
	Slot4 = 3,
	Slot5 = 4,
	Slot6 = 5,
	Slot7 = 6,
	Slot8 = 7,
	Slot9 = 8,
	Slot10 = 9,
	Slot11 = 10,
	Slot12 = 11,
	Slot13 = 12,
	Slot14 = 13,
	Slot15 = 14,
	SLOTMAX = 15,
};

/// <summary>
/// Six indicators run 0 to 5, so a per-FSM table needs six slots.
/// </summary>
public enum SkillFsmIndicator : int
{
	MainController = 0,
	HitEventHandler = 1,
	ActionController = 2,
	SkillEffectHandler = 3,
	SkillAttributeHandler = 4,
	CharacterPositionController = 5,
};

/// <summary>
/// STAGE_Ready is -1 so the first real stage, STAGE_SelfSection, lands on index 0; STAGE_MAX = 11
/// is the stage count and STAGE_ERROR lies past it.
/// </summary>
public enum SkillStage : int
{
	STAGE_Ready = -1,
	STAGE_SelfSection = 0,
	STAGE_MonsterAction0 = 1,
	STAGE_MonsterAction1 = 2,
	STAGE_MonsterAction2 = 3,
	STAGE_MonsterAction3 = 4,
	STAGE_MonsterAction4 = 5,
	STAGE_MonsterAction5 = 6,
	STAGE_MonsterAction6 = 7,
	STAGE_MonsterAction7 = 8,
	STAGE_MonsterAction8 = 9,
	STAGE_MonsterAction9 = 10,
	STAGE_MAX = 11,
	/// <summary>
	/// STAGE_ERROR = 12 sits past STAGE_MAX, so an array of STAGE_MAX (11) entries has no slot for
	/// it or for STAGE_Ready (-1). Both values have to be excluded before indexing.
	/// </summary>
	STAGE_ERROR = 12,
	// Chosen here: the stage count that SkillSelectHandler sizes its per-stage arrays with, as STAGE_MAX.
	STAGE_ENUM_COUNT = 11,
};

/// <summary>
/// TOTAL is 2, the count of the two real events before it.
/// </summary>
public enum SpaceEntityEvent : int
{
	SPACE_UPDATE = 0,
	LEAVE_SPACE = 1,
	TOTAL = 2,
};

/// <summary>
/// Values start at 1, so a zero SpellAction matches no member.
/// </summary>
public enum SpellAction : int
{
	ENTER_ATTACK = 1,
	EXIT_ATTACK = 2,
};

/// <summary>
/// HIT is 0 and is the default check time.
/// </summary>
public enum SpellCheckAddBuffTime : int
{
	HIT = 0,
	CAST = 1,
};

/// <summary>
/// TYPE_NULL is 0 and is the default effect type.
/// </summary>
public enum SpellEffectType : int
{
	TYPE_NULL = 0,
	TYPE_GO_HOME = 1,
	TYPE_DEAD = 2,
	TYPE_RAND_POS = 3,
};

/// <summary>
/// SpellTypeMask holds the same members as bit flags; for each member, mask value = 1 &lt;&lt;
/// SpellType value, for example COMMON 3 becomes 8.
/// </summary>
public enum SpellType : int
{
	PASSIVE = 0,
	ACTIVE = 1,
	PROBABILITY = 2,
	COMMON = 3,
	BORN = 4,
	// 英雄技能表(HeroSkillData)的SlotType/SkillType: 1 主动, 2 被动, 3 觉醒主动 (AttributeControler.InitHeroSkill)
	Active = 1,
	/// <summary>
	/// Active equals ACTIVE at 1, but Passive equals PROBABILITY at 2 and AwakeActive equals COMMON
	/// at 3. A switch cannot list both names of a pair, and Enum.GetName for 2 may return either
	/// name.
	/// </summary>
	Passive = 2,
	AwakeActive = 3,
};

/// <summary>
/// Combine with |, for example ACTIVE | COMMON = 10, and test a spell with (mask &amp; (1 &lt;&lt;
/// (int)type)) != 0.
/// </summary>
public enum SpellTypeMask : int
{
	PASSIVE = 1,
	ACTIVE = 2,
	PROBABILITY = 4,
	COMMON = 8,
	BORN = 16,
};

/// <summary>
/// Bit n matches SpellViewEffectType value n, so TYPE_REMOTE is 4 there and 16 here; the misspelled
/// TYP_DIS_PUSH pairs with TYPE_DIS_PUSH.
/// </summary>
public enum SpellViewEffectMask : int
{
	TYPE_PUSH = 1,
	TYP_DIS_PUSH = 2,
	TYPE_PLAYER_AUTO_FOCUS = 4,
	TYPE_NPC_AUTO_FOCUS = 8,
	TYPE_REMOTE = 16,
	TYPE_COMMON_SPELL = 32,
};

public enum SpellViewEffectType : int
{
	/// <summary>
	/// Values run 0 to 5. Each value is the bit position of the same-named SpellViewEffectMask
	/// entry, so TYPE_COMMON_SPELL 5 becomes 32 there.
	/// </summary>
	TYPE_PUSH = 0,
	TYPE_DIS_PUSH = 1,
	TYPE_PLAYER_AUTO_FOCUS = 2,
	TYPE_NPC_AUTO_FOCUS = 3,
	TYPE_REMOTE = 4,
	TYPE_COMMON_SPELL = 5,
};

public enum StonePageType : int
{
	/// <summary>
	/// UnKnown is 0, so a zero StonePageType reads as UnKnown.
	/// </summary>
	UnKnown = 0,
	Equip = 1,
	AnimalUp = 2,
};

public enum StrKeyValueType : int
{
	/// <summary>
	/// The eight value kinds run 0 to 7 without gaps, and INT32 is the default.
	/// </summary>
	INT32 = 0,
	INT64 = 1,
	FLOAT = 2,
	BOOL = 3,
	VECTOR2 = 4,
	VECTOR3 = 5,
	COLOR = 6,
	STRING = 7,
};

public enum TargetMovingState
{
	/// <summary>
	/// TMS_AlwaysMove is 0 and is the default moving state.
	/// </summary>
	TMS_AlwaysMove = 0,
	TMS_StopMove = 1,
	TMS_WhenHit = 2,
	TMS_InDistance = 3,
};

public enum UnrealBulletCameramode
{
	/// <summary>
	/// UBC_CameraFollowTarget is 0 and is the default camera mode.
	/// </summary>
	UBC_CameraFollowTarget = 0,
	UBC_Circle = 1,
};

/// <summary>
/// Members after TYPE_MAP_ELEMENT are numbered implicitly, so inserting one in the middle shifts
/// every value after it.
/// </summary>
public enum WorldObjectType
{
    TYPE_MAP_ELEMENT = 0,
    TYPE_DRAW_PLAYER ,
    TYPE_DRAW_PLAYER_AUTO,
    TYPE_BALL,
    TYPE_WALL ,
    TYPE_LIGHT,
    TYPE_TRIGGER,
    TYPE_DRUMMER,
    TYPE_NPC,
    /// <summary>
    /// TYPE_MONSTER is implicitly 9, counting up one from TYPE_MAP_ELEMENT at 0.
    /// </summary>
    TYPE_MONSTER,
    TYPE_TELEPORT_DOOR ,
    TYPE_EGG,
    TYPE_DROP_ITEM,
    TYPE_PET,
    TYPE_FLAG,
    TYPE_TRIGGER_KILL,
    /// <summary>
    /// TYPE_CYCLE_CAMERA is implicitly 16, the last of the seventeen values 0 to 16, and the enum
    /// has no count member.
    /// </summary>
    TYPE_CYCLE_CAMERA
};
