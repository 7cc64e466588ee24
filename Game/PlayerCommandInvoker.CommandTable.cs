public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    /// <summary>
    /// Start fills the Player command table in one pass: it hands Exec to
    /// ViEntityCommandInvoker.Register and then binds each text key to a handler method through
    /// AddFunc. These entries are added only when this method runs, so Start has to be called
    /// before any of these keys can reach its handler through this table. The method takes no input
    /// and returns nothing. Its whole effect is the registrations it makes, and the AddFunc lines
    /// below add keys in the order they are written.
    /// </summary>
    public static void Start()
    {
        // Exec is passed as a method group, so Register receives it and it is not invoked here.
        // This call sits ahead of every AddFunc line, so Register has already run by the time the
        // first key is added. New entries should go after it so that this order holds.
        ViEntityCommandInvoker.Register(Exec);

        // Keys starting with a dot are bound from here down to .SetPlayerToX, each to a handler
        // named Cell_<number>_<name>. What gets registered is the key text, not the method name:
        // ".SyncPos" reaches Cell_0_SyncPos because of this pairing. Renaming a handler keeps its
        // key, while editing the string changes which text reaches it. In this first run the
        // numbers in the handler names go from 0 to 27 without a gap.
        AddFunc(".SyncPos", Cell_0_SyncPos);
        AddFunc(".GotoSpace", Cell_1_GotoSpace);
        AddFunc(".SpaceLoadFinish", Cell_2_SpaceLoadFinish);
        AddFunc(".TransSpace", Cell_3_TransSpace);
        AddFunc(".SetAvatar", Cell_4_SetAvatar);
        // ".PlayMovment" is the key exactly as registered, and "/OnPlayMovment" further down
        // carries the same spelling. Anything that looks these keys up has to use this text, so a
        // spelling change here must be matched wherever the string is sent.
        AddFunc(".PlayMovment", Cell_5_PlayMovment);
        AddFunc(".ShowOtherDetail", Cell_6_ShowOtherDetail);
        AddFunc(".ShowHeroDetail", Cell_7_ShowHeroDetail);
        AddFunc(".SaveDefenceForm", Cell_8_SaveDefenceForm);
        AddFunc(".StartBattleSpace", Cell_9_StartBattleSpace);
        AddFunc(".SweepBattleSpace", Cell_10_SweepBattleSpace);
        AddFunc(".FinishBattle", Cell_11_FinishBattle);
        // ".FireSkill", ".SummonObject" and ".BattleHitList" share their names with "#FireSkill",
        // "#SummonObject" and "#BattleHitList" near the end. Those are separate keys bound to the
        // Room_3, Room_4 and Room_5 handlers, so a change to the key or handler on one side does
        // not carry over to the other.
        AddFunc(".FireSkill", Cell_12_FireSkill);
        AddFunc(".SummonObject", Cell_13_SummonObject);
        AddFunc(".BattleHitList", Cell_14_BattleHitList);
        AddFunc(".ChangeBattleHero", Cell_15_ChangeBattleHero);
        AddFunc(".SetOtherFlag", Cell_16_SetOtherFlag);
        AddFunc(".WatchPlayer", Cell_17_WatchPlayer);
        AddFunc(".UseItem", Cell_18_UseItem);
        AddFunc(".UseItemList", Cell_19_UseItemList);
        AddFunc(".SaleItem", Cell_20_SaleItem);
        AddFunc(".BuyItem", Cell_21_BuyItem);
        AddFunc(".DrawCard", Cell_22_DrawCard);
        AddFunc(".HotDrawCard", Cell_23_HotDrawCard);
        AddFunc(".ChangeShowPlayerNum", Cell_24_ChangeShowPlayerNum);
        AddFunc(".SetSelfDesc", Cell_25_SetSelfDesc);
        AddFunc(".BuyTili", Cell_26_BuyTili);
        AddFunc(".GainTili", Cell_27_GainTili);
        // The handler numbers jump here from 27 to 50. The number lives only in the method name
        // and is never passed to AddFunc, so the jump only means that no Cell_ handler numbered 28
        // to 49 is bound in this table. From 50 the run continues to 65 without a gap.
        AddFunc(".CombineServant", Cell_50_CombineServant);
        AddFunc(".QualityUpServant", Cell_51_QualityUpServant);
        AddFunc(".LevelUpServantStar", Cell_52_LevelUpServantStar);
        AddFunc(".LevelUpHero", Cell_53_LevelUpHero);
        AddFunc(".ActiveHeroRankSlot", Cell_54_ActiveHeroRankSlot);
        AddFunc(".HeroSpellLevelUp", Cell_55_HeroSpellLevelUp);
        AddFunc(".HeroSpellLevelUpMax", Cell_56_HeroSpellLevelUpMax);
        AddFunc(".BuySpellPoint", Cell_57_BuySpellPoint);
        AddFunc(".ActiveHeroFate", Cell_58_ActiveHeroFate);
        AddFunc(".ExchangeHeroChip", Cell_59_ExchangeHeroChip);
        AddFunc(".OpenHeroEnchant", Cell_60_OpenHeroEnchant);
        AddFunc(".AddHeroEnchantExp", Cell_61_AddHeroEnchantExp);
        AddFunc(".HeroEnchantLevelUp", Cell_62_HeroEnchantLevelUp);
        AddFunc(".HeroStarUpWing", Cell_63_HeroStarUpWing);
        AddFunc(".HeroLevelUpWing", Cell_64_HeroLevelUpWing);
        AddFunc(".HeroMountWing", Cell_65_HeroMountWing);
        // A third run starts at 80 and goes on unbroken to 105, ending with .PlayerLevelNodeUP.
        // The next bound number after it is 260, where the .Friend keys begin.
        AddFunc(".DealMail", Cell_80_DealMail);
        AddFunc(".GainTrialDamageReward", Cell_81_GainTrialDamageReward);
        AddFunc(".FinishMovie", Cell_82_FinishMovie);
        AddFunc(".FinishLookTask", Cell_83_FinishLookTask);
        AddFunc(".BuyEliteCount", Cell_84_BuyEliteCount);
        AddFunc(".GainChapterReward", Cell_85_GainChapterReward);
        AddFunc(".SelectPvpTargets", Cell_86_SelectPvpTargets);
        AddFunc(".BuyPvpCount", Cell_87_BuyPvpCount);
        AddFunc(".ArenaReward", Cell_88_ArenaReward);
        AddFunc(".InviteDuel", Cell_89_InviteDuel);
        AddFunc(".AgreeDuel", Cell_90_AgreeDuel);
        AddFunc(".DuelReady", Cell_91_DuelReady);
        AddFunc(".CancelDuel", Cell_92_CancelDuel);
        AddFunc(".RefreshShop", Cell_93_RefreshShop);
        AddFunc(".BuyShopItem", Cell_94_BuyShopItem);
        AddFunc(".BuyActiveShop", Cell_95_BuyActiveShop);
        AddFunc(".Get7DaysLoginReward", Cell_96_Get7DaysLoginReward);
        AddFunc(".ActiveBlood", Cell_97_ActiveBlood);
        AddFunc(".DigTreasure", Cell_98_DigTreasure);
        AddFunc(".OpenTreasureBox", Cell_99_OpenTreasureBox);
        AddFunc(".GainLastTreasureReward", Cell_100_GainLastTreasureReward);
        AddFunc(".TreasureGetFriendBoxList", Cell_101_TreasureGetFriendBoxList);
        AddFunc(".TreasureGetFriendBoxReward", Cell_102_TreasureGetFriendBoxReward);
        AddFunc(".ClearTreasureCD", Cell_103_ClearTreasureCD);
        AddFunc(".UpdatePlayerName", Cell_104_UpdatePlayerName);
        AddFunc(".PlayerLevelNodeUP", Cell_105_PlayerLevelNodeUP);
        AddFunc(".FriendAddFriendApply", Cell_260_FriendAddFriendApply);
        AddFunc(".FriendDelFriend", Cell_261_FriendDelFriend);
        AddFunc(".FriendApply", Cell_262_FriendApply);
        AddFunc(".FriendProcessApply", Cell_263_FriendProcessApply);
        AddFunc(".FriendEnergy", Cell_264_FriendEnergy);
        AddFunc(".FriendBlackList", Cell_265_FriendBlackList);
        AddFunc(".FriendFriendList", Cell_266_FriendFriendList);
        AddFunc(".FriendRefreshFriendInfo", Cell_267_FriendRefreshFriendInfo);
        AddFunc(".FestivalGetReward", Cell_280_FestivalGetReward);
        AddFunc(".FestivalGetDailyMainTaskReward", Cell_281_FestivalGetDailyMainTaskReward);
        AddFunc(".FestivalGetTimeReward", Cell_282_FestivalGetTimeReward);
        AddFunc(".FestivalSelfGetReward", Cell_283_FestivalSelfGetReward);
        AddFunc(".FestivalGetSecondDayReward", Cell_284_FestivalGetSecondDayReward);
        AddFunc(".FestivalActiveReward", Cell_285_FestivalActiveReward);
        AddFunc(".BankExchange", Cell_286_BankExchange);
        AddFunc(".GainOpenFunctionReward", Cell_287_GainOpenFunctionReward);
        AddFunc(".CheckGiftCard", Cell_288_CheckGiftCard);
        AddFunc(".ReqChat", Cell_289_ReqChat);
        // From 300 the numbers skip 302, then continue 303 to 307 for the .Tower keys. After 307
        // the next number bound is 310, and the skipped numbers have no entry here.
        AddFunc(".ReqRankInfo", Cell_300_ReqRankInfo);
        AddFunc(".ReqNearSelfRank", Cell_301_ReqNearSelfRank);
        AddFunc(".BuyTowerBuff", Cell_303_BuyTowerBuff);
        AddFunc(".StartTower", Cell_304_StartTower);
        AddFunc(".TowerRelive", Cell_305_TowerRelive);
        AddFunc(".TowerNextFloor", Cell_306_TowerNextFloor);
        AddFunc(".FinishTower", Cell_307_FinishTower);
        AddFunc(".GetGlobalLevelInfo", Cell_310_GetGlobalLevelInfo);
        AddFunc(".GainGlobalLevelReward", Cell_311_GainGlobalLevelReward);
        // The four .FesttivalEightDay keys are registered with a double t, as are
        // "/OnFesttivalEightDay" and "/OnFesttivalEightDayChange" further down.
        // ".FestivalGetReward" and its neighbours use a single t. Each key is this literal text,
        // so the two spellings are not interchangeable.
        AddFunc(".FesttivalEightDay", Cell_312_FesttivalEightDay);
        AddFunc(".FesttivalEightDayReward", Cell_313_FesttivalEightDayReward);
        AddFunc(".FesttivalEightDayChestReward", Cell_314_FesttivalEightDayChestReward);
        AddFunc(".FesttivalEightDayShop", Cell_315_FesttivalEightDayShop);
        AddFunc(".DominateEquipStrength", Cell_320_DominateEquipStrength);
        AddFunc(".DominateEquipStrengthBreak", Cell_321_DominateEquipStrengthBreak);
        AddFunc(".DominateEquipStar", Cell_322_DominateEquipStar);
        AddFunc(".DominateEquipUpgrade", Cell_323_DominateEquipUpgrade);
        AddFunc(".DominateActive", Cell_324_DominateActive);
        AddFunc(".DominateEquipUnlock", Cell_325_DominateEquipUnlock);
        AddFunc(".GodBlesslevelUp", Cell_326_GodBlesslevelUp);
        AddFunc(".DominateLingQiActive", Cell_330_DominateLingQiActive);
        AddFunc(".DominateLingQiLevelUp", Cell_331_DominateLingQiLevelUp);
        AddFunc(".DominateBeastLevelUp", Cell_332_DominateBeastLevelUp);
        AddFunc(".DominateBeastStarUp", Cell_333_DominateBeastStarUp);
        AddFunc(".DominateBeastMount", Cell_334_DominateBeastMount);
        AddFunc(".DominateBeastFight", Cell_335_DominateBeastFight);
        AddFunc(".DominateStonePutOnEquip", Cell_336_DominateStonePutOnEquip);
        AddFunc(".DominateStonePutOnBeast", Cell_337_DominateStonePutOnBeast);
        AddFunc(".DominateStonePutOff", Cell_338_DominateStonePutOff);
        AddFunc(".DominateStoneLevelUp", Cell_339_DominateStoneLevelUp);
        AddFunc(".DominateStoneBuy", Cell_340_DominateStoneBuy);
        AddFunc(".SkyBlesslevelUp", Cell_341_SkyBlesslevelUp);
        // The .Inscription keys run 350 to 356. .InscriptionDecompose and .InscriptionDecomposeAll
        // are registered as two entries with two handlers, as are .TrumpDecompose and
        // .TrumpDecomposeAll later. Editing one therefore leaves the other as it was.
        AddFunc(".InscriptionPutOn", Cell_350_InscriptionPutOn);
        AddFunc(".InscriptionPutOff", Cell_351_InscriptionPutOff);
        AddFunc(".InscriptionStrength", Cell_352_InscriptionStrength);
        AddFunc(".InscriptionDecompose", Cell_353_InscriptionDecompose);
        AddFunc(".InscriptionDecomposeAll", Cell_354_InscriptionDecomposeAll);
        AddFunc(".InscriptionActive", Cell_355_InscriptionActive);
        AddFunc(".InscriptionSlotActive", Cell_356_InscriptionSlotActive);
        AddFunc(".ReqExpeditionInfo", Cell_400_ReqExpeditionInfo);
        AddFunc(".ReqExpeditionReward", Cell_401_ReqExpeditionReward);
        AddFunc(".ResetExpedition", Cell_402_ResetExpedition);
        AddFunc(".JumpExpedition", Cell_403_JumpExpedition);
        AddFunc(".ExpeditionLevelUp", Cell_404_ExpeditionLevelUp);
        AddFunc(".GainExpditionLevelReward", Cell_405_GainExpditionLevelReward);
        AddFunc(".HunterSweep", Cell_410_HunterSweep);
        AddFunc(".HunterBoxReward", Cell_411_HunterBoxReward);
        AddFunc(".GetFriendState", Cell_420_GetFriendState);
        // The 420 to 434 run holds the .StartGVEMatch, .InviteGroup, .ChangeRoomState and
        // .ReadyRoll style keys. Keys with related names, such as "/OnInviteGroup" (Client_203)
        // and "/OnQuitGroup" (Client_210), are bound separately in the 200 range of the slash
        // group.
        AddFunc(".StartGVEMatch", Cell_421_StartGVEMatch);
        AddFunc(".InviteGroup", Cell_422_InviteGroup);
        AddFunc(".AgreeGroup", Cell_423_AgreeGroup);
        AddFunc(".StartGroupMatch", Cell_424_StartGroupMatch);
        AddFunc(".ChangeRoomState", Cell_425_ChangeRoomState);
        AddFunc(".ChangeRoomHero", Cell_426_ChangeRoomHero);
        AddFunc(".CancelMatchRoom", Cell_427_CancelMatchRoom);
        AddFunc(".ReadyRoll", Cell_428_ReadyRoll);
        AddFunc(".StartRoll", Cell_429_StartRoll);
        AddFunc(".BuyRoll", Cell_430_BuyRoll);
        AddFunc(".BuySkyMonsterCount", Cell_431_BuySkyMonsterCount);
        AddFunc(".GainSkyMonsterReward", Cell_432_GainSkyMonsterReward);
        AddFunc(".SkyMonsterNotice", Cell_433_SkyMonsterNotice);
        AddFunc(".QuitGroup", Cell_434_QuitGroup);
        AddFunc(".GetTeamList", Cell_440_GetTeamList);
        AddFunc(".CreateTeam", Cell_441_CreateTeam);
        AddFunc(".FastJoinTeam", Cell_442_FastJoinTeam);
        AddFunc(".JoinTeam", Cell_443_JoinTeam);
        AddFunc(".TeamInvite", Cell_444_TeamInvite);
        AddFunc(".AgreeTeam", Cell_445_AgreeTeam);
        AddFunc(".ChangeLeader", Cell_446_ChangeLeader);
        AddFunc(".KickMember", Cell_447_KickMember);
        AddFunc(".LeaveTeam", Cell_448_LeaveTeam);
        AddFunc(".ChooseTeamHero", Cell_449_ChooseTeamHero);
        AddFunc(".StartTeamBattle", Cell_450_StartTeamBattle);
        AddFunc(".AgreeTeamBattle", Cell_451_AgreeTeamBattle);
        AddFunc(".BuySystemCount", Cell_452_BuySystemCount);
        AddFunc(".GetFriendTeamState", Cell_453_GetFriendTeamState);
        AddFunc(".GetNearTeamState", Cell_454_GetNearTeamState);
        AddFunc(".GetTeamList", Cell_455_GetTeamList);
        AddFunc(".GetBattleRecordHistory", Cell_456_GetBattleRecordHistory);
        AddFunc(".ReqSevenBattleDetail", Cell_460_ReqSevenBattleDetail);
        AddFunc(".SevenBattleMatch", Cell_461_SevenBattleMatch);
        AddFunc(".SevenBattleSelfRank", Cell_462_SevenBattleSelfRank);
        AddFunc(".SevenBattleScoreReward", Cell_463_SevenBattleScoreReward);
        AddFunc(".SevenBattleRankInfo", Cell_464_SevenBattleRankInfo);
        // From .GetFoundation at 500 the numbers run unbroken to 522. They then resume at 600 with
        // .GTAddSyncData and continue without a gap to 618.
        AddFunc(".GetFoundation", Cell_500_GetFoundation);
        AddFunc(".FoundationBuy", Cell_501_FoundationBuy);
        AddFunc(".FoundationReward", Cell_502_FoundationReward);
        AddFunc(".GainFirstRecharge", Cell_503_GainFirstRecharge);
        AddFunc(".GainMonthlyRecharge", Cell_504_GainMonthlyRecharge);
        AddFunc(".GainVipReward", Cell_505_GainVipReward);
        AddFunc(".GetOperateActivityInfo", Cell_506_GetOperateActivityInfo);
        AddFunc(".GainOperateActivityReward", Cell_507_GainOperateActivityReward);
        AddFunc(".PlayerRequestChargeList", Cell_508_PlayerRequestChargeList);
        AddFunc(".ZhuZaiZhengBaRank", Cell_509_ZhuZaiZhengBaRank);
        AddFunc(".TurnLuckyWheel", Cell_510_TurnLuckyWheel);
        AddFunc(".ZhuZaiZhengHonourAvatar", Cell_511_ZhuZaiZhengHonourAvatar);
        AddFunc(".GetZhuZaiZhengHonourAvatar", Cell_512_GetZhuZaiZhengHonourAvatar);
        AddFunc(".GainShareReward", Cell_513_GainShareReward);
        AddFunc(".GainMobilePhonBindReward", Cell_514_GainMobilePhonBindReward);
        AddFunc(".RefreshElementTask", Cell_515_RefreshElementTask);
        AddFunc(".AcceptElementTask", Cell_516_AcceptElementTask);
        AddFunc(".GainElementTask", Cell_517_GainElementTask);
        AddFunc(".GetElementRank", Cell_518_GetElementRank);
        AddFunc(".BuyElementBattleCount", Cell_519_BuyElementBattleCount);
        AddFunc(".GainElementScoreReward", Cell_520_GainElementScoreReward);
        AddFunc(".OperateActivitySelfInfo", Cell_521_OperateActivitySelfInfo);
        AddFunc(".GainRedPackage", Cell_522_GainRedPackage);
        AddFunc(".GTAddSyncData", Cell_600_GTAddSyncData);
        AddFunc(".GTCloseSyncData", Cell_601_GTCloseSyncData);
        AddFunc(".SetClientPoint", Cell_602_SetClientPoint);
        AddFunc(".GetAccTimeReward", Cell_603_GetAccTimeReward);
        AddFunc(".BadgeActive", Cell_604_BadgeActive);
        AddFunc(".BadgeChange", Cell_605_BadgeChange);
        AddFunc(".GainDownloadReward", Cell_606_GainDownloadReward);
        AddFunc(".RequestChargeSign", Cell_607_RequestChargeSign);
        AddFunc(".RechargeOrderState", Cell_608_RechargeOrderState);
        AddFunc(".TrumpAvatarChange", Cell_609_TrumpAvatarChange);
        AddFunc(".TrumpChange", Cell_610_TrumpChange);
        AddFunc(".TrumpLevelUp", Cell_611_TrumpLevelUp);
        AddFunc(".TrumpDecompose", Cell_612_TrumpDecompose);
        AddFunc(".TrumpDecomposeAll", Cell_613_TrumpDecomposeAll);
        AddFunc(".CeMaYangBianGainReward", Cell_614_CeMaYangBianGainReward);
        AddFunc(".JiuGongGeRecords", Cell_615_JiuGongGeRecords);
        AddFunc(".JiuGongGeBoxReward", Cell_616_JiuGongGeBoxReward);
        AddFunc(".JiuGongGeConsumeReward", Cell_617_JiuGongGeConsumeReward);
        AddFunc(".JiuGongGeResetBoxReward", Cell_618_JiuGongGeResetBoxReward);
        // The last dot-prefixed run is numbered 1000 to 1039 with no gap, from .SetRank to
        // .SetPlayerToX. These keys go through the same AddFunc call as the rest, so nothing in
        // this table sets them apart from the lower-numbered ones.
        AddFunc(".SetRank", Cell_1000_SetRank);
        AddFunc(".AddItem", Cell_1001_AddItem);
        AddFunc(".AddItem", Cell_1002_AddItem);
        AddFunc(".SetTeamLevel", Cell_1003_SetTeamLevel);
        AddFunc(".ModTeamLevel", Cell_1004_ModTeamLevel);
        AddFunc(".AddServant", Cell_1005_AddServant);
        AddFunc(".ModServantExp", Cell_1006_ModServantExp);
        AddFunc(".ModServantLevel", Cell_1007_ModServantLevel);
        AddFunc(".TestTreasure", Cell_1008_TestTreasure);
        AddFunc(".ModResValue", Cell_1009_ModResValue);
        AddFunc(".ResetAll", Cell_1010_ResetAll);
        AddFunc(".SetTask", Cell_1011_SetTask);
        AddFunc(".Test", Cell_1012_Test);
        AddFunc(".HeroAttribute", Cell_1013_HeroAttribute);
        AddFunc(".SetVip", Cell_1014_SetVip);
        AddFunc(".ClearPackage", Cell_1015_ClearPackage);
        AddFunc(".LenendaryHero", Cell_1016_LenendaryHero);
        AddFunc(".ReloadData", Cell_1017_ReloadData);
        AddFunc(".SkipGuide", Cell_1018_SkipGuide);
        AddFunc(".AddTreasure", Cell_1019_AddTreasure);
        AddFunc(".IAmGod", Cell_1020_IAmGod);
        AddFunc(".BuildTestAccount", Cell_1021_BuildTestAccount);
        AddFunc(".SetAllHeroLevel", Cell_1022_SetAllHeroLevel);
        AddFunc(".SetAllHeroBreakLevel", Cell_1023_SetAllHeroBreakLevel);
        AddFunc(".DominateAddStone", Cell_1024_DominateAddStone);
        AddFunc(".OpenAllMission", Cell_1025_OpenAllMission);
        AddFunc(".OpenMission", Cell_1026_OpenMission);
        AddFunc(".TestPlayer", Cell_1027_TestPlayer);
        AddFunc(".TestSendArenaMail", Cell_1028_TestSendArenaMail);
        AddFunc(".ChangeRegistTime", Cell_1029_ChangeRegistTime);
        AddFunc(".Recharge", Cell_1030_Recharge);
        AddFunc(".FoundationBuyNum", Cell_1031_FoundationBuyNum);
        AddFunc(".DominateAddIns", Cell_1032_DominateAddIns);
        AddFunc(".SkyMonsterHero", Cell_1033_SkyMonsterHero);
        AddFunc(".GetServerOpenTime", Cell_1034_GetServerOpenTime);
        AddFunc(".SetServerOpenTime", Cell_1035_SetServerOpenTime);
        AddFunc(".TestGTPush", Cell_1036_TestGTPush);
        AddFunc(".SetMaxPlayer", Cell_1037_SetMaxPlayer);
        AddFunc(".AddTrump", Cell_1038_AddTrump);
        AddFunc(".SetPlayerToX", Cell_1039_SetPlayerToX);
        // Keys starting with a slash begin here and run to "/OnOpenSystem", each bound to a
        // handler named Client_<number>_<key without the slash>, for example "/OnExitSpace" to
        // Client_1_OnExitSpace. Several share a base name with a dot key, such as
        // ".ShowOtherDetail" and "/OnShowOtherDetail", or ".SyncPos" and "/OnSyncPos". The shared
        // name creates no link in this table, and each is its own entry. The numbers in this run
        // go 1 to 9, then 30 to 96, 200 to 234 and 300 to 312.
        AddFunc("/OnExitSpace", Client_1_OnExitSpace);
        AddFunc("/OnEnterMainSpace", Client_2_OnEnterMainSpace);
        AddFunc("/OnCreateNPC", Client_3_OnCreateNPC);
        AddFunc("/OnDelNPC", Client_4_OnDelNPC);
        AddFunc("/OnCreatePlayerInSpace", Client_5_OnCreatePlayerInSpace);
        AddFunc("/OnDeletePlayerInSpace", Client_6_OnDeletePlayerInSpace);
        AddFunc("/OnShowOtherDetail", Client_7_OnShowOtherDetail);
        AddFunc("/OnSetAction", Client_8_OnSetAction);
        AddFunc("/OnPlayMovment", Client_9_OnPlayMovment);
        // Five "/OnEnter...Space" keys follow, numbered 30 to 34: one each for Battle,
        // MultiBattle, GVE, Tower and Expedition. Each is its own entry, so another such key would
        // need its own handler and its own line here.
        AddFunc("/OnEnterBattleSpace", Client_30_OnEnterBattleSpace);
        AddFunc("/OnEnterMultiBattleSpace", Client_31_OnEnterMultiBattleSpace);
        AddFunc("/OnEnterGVESpace", Client_32_OnEnterGVESpace);
        AddFunc("/OnEnterTowerSpace", Client_33_OnEnterTowerSpace);
        AddFunc("/OnEnterExpeditionSpace", Client_34_OnEnterExpeditionSpace);
        AddFunc("/OnSweepMission", Client_35_OnSweepMission);
        AddFunc("/OnClearSpace", Client_36_OnClearSpace);
        AddFunc("/OnCheckBattle", Client_37_OnCheckBattle);
        AddFunc("/OnSyncPos", Client_38_OnSyncPos);
        AddFunc("/OnAllLoadFinish", Client_39_OnAllLoadFinish);
        AddFunc("/OnFireSkill", Client_40_OnFireSkill);
        AddFunc("/OnSummonObject", Client_41_OnSummonObject);
        AddFunc("/OnSyncHP", Client_42_OnSyncHP);
        AddFunc("/OnChangeBattleHero", Client_43_OnChangeBattleHero);
        AddFunc("/OnSetOtherFlag", Client_44_OnSetOtherFlag);
        AddFunc("/OnWatchPlayer", Client_45_OnWatchPlayer);
        AddFunc("/OnChangeBattlePlayerState", Client_46_OnChangeBattlePlayerState);
        AddFunc("/OnChangeBuff", Client_47_OnChangeBuff);
        AddFunc("/OnLevelUp", Client_48_OnLevelUp);
        AddFunc("/OnChat", Client_49_OnChat);
        AddFunc("/OnActivityInfo", Client_50_OnActivityInfo);
        AddFunc("/OnTrialRewardRes", Client_51_OnTrialRewardRes);
        AddFunc("/OnHotDrawCard", Client_52_OnHotDrawCard);
        AddFunc("/OnBuyActiveShop", Client_53_OnBuyActiveShop);
        AddFunc("/OnRewardResult", Client_54_OnRewardResult);
        AddFunc("/OnSelectPvpTargets", Client_55_OnSelectPvpTargets);
        AddFunc("/OnArenaLog", Client_56_OnArenaLog);
        AddFunc("/OnArenaClearSpace", Client_57_OnArenaClearSpace);
        AddFunc("/OnActivateBlood", Client_58_OnActivateBlood);
        AddFunc("/OnSpaceDamageList", Client_59_OnSpaceDamageList);
        AddFunc("/OnDigReward", Client_60_OnDigReward);
        AddFunc("/OnDigSpace", Client_61_OnDigSpace);
        AddFunc("/OnDigPVP", Client_62_OnDigPVP);
        AddFunc("/OnDigFriendBox", Client_63_OnDigFriendBox);
        AddFunc("/OnOpenTreasureBox", Client_64_OnOpenTreasureBox);
        AddFunc("/OnTreasureGetFriendBoxList", Client_65_OnTreasureGetFriendBoxList);
        AddFunc("/OnInviteDuel", Client_66_OnInviteDuel);
        AddFunc("/OnStartDuelReady", Client_67_OnStartDuelReady);
        AddFunc("/OnDuelState", Client_68_OnDuelState);
        AddFunc("/OnDuelResult", Client_69_OnDuelResult);
        AddFunc("/OnHeroAttribute", Client_70_OnHeroAttribute);
        AddFunc("/OnAddFriendApplyReply", Client_71_OnAddFriendApplyReply);
        AddFunc("/OnFriendListReply", Client_72_OnFriendListReply);
        AddFunc("/OnRefreshFriendInfoReply", Client_73_OnRefreshFriendInfoReply);
        AddFunc("/OnNoticeFriendPlayerID", Client_74_OnNoticeFriendPlayerID);
        AddFunc("/OnGlobalNotice", Client_75_OnGlobalNotice);
        AddFunc("/OnPlayerRankInfo", Client_76_OnPlayerRankInfo);
        AddFunc("/OnHeroRankInfo", Client_77_OnHeroRankInfo);
        AddFunc("/OnPlayerBeastRankInfo", Client_78_OnPlayerBeastRankInfo);
        AddFunc("/OnGlobalPlayerRank", Client_79_OnGlobalPlayerRank);
        AddFunc("/OnFestivalReward", Client_80_OnFestivalReward);
        // "/OnAccountDiable" is the registered key as written, and the handler
        // Client_81_OnAccountDiable carries the same text after its number. A lookup has to use
        // this spelling.
        AddFunc("/OnAccountDiable", Client_81_OnAccountDiable);
        AddFunc("/OnTowerSweep", Client_82_OnTowerSweep);
        AddFunc("/OnFinishTowerSpace", Client_83_OnFinishTowerSpace);
        AddFunc("/OnTowerDie", Client_84_OnTowerDie);
        AddFunc("/OnTowerFinal", Client_85_OnTowerFinal);
        AddFunc("/OnBankExchange", Client_86_OnBankExchange);
        AddFunc("/OnGetGlobalLevelInfo", Client_87_OnGetGlobalLevelInfo);
        AddFunc("/OnDominateStrength", Client_88_OnDominateStrength);
        AddFunc("/OnDominateStarup", Client_89_OnDominateStarup);
        AddFunc("/OnDominateActive", Client_90_OnDominateActive);
        AddFunc("/OnDominateLingQiAddExp", Client_91_OnDominateLingQiAddExp);
        AddFunc("/OnDominateBeastAddExp", Client_92_OnDominateBeastAddExp);
        AddFunc("/OnExpeditionInfo", Client_93_OnExpeditionInfo);
        AddFunc("/OnChangeExpedition", Client_94_OnChangeExpedition);
        AddFunc("/OnExpeditionSlotHP", Client_95_OnExpeditionSlotHP);
        AddFunc("/OnExpeditionClearSpace", Client_96_OnExpeditionClearSpace);
        // Numbers jump from 96 to 200 here. "/OnRoomIP" opens the run that ends at
        // "/OnRequestChargeSign" (Client_234), with every number in between bound.
        AddFunc("/OnRoomIP", Client_200_OnRoomIP);
        AddFunc("/OnGetFriendState", Client_201_OnGetFriendState);
        AddFunc("/OnGroupDetail", Client_202_OnGroupDetail);
        AddFunc("/OnInviteGroup", Client_203_OnInviteGroup);
        AddFunc("/OnWaitMatchRoom", Client_204_OnWaitMatchRoom);
        AddFunc("/OnRoomDetail", Client_205_OnRoomDetail);
        AddFunc("/OnRoomMemberChange", Client_206_OnRoomMemberChange);
        AddFunc("/OnRoomError", Client_207_OnRoomError);
        AddFunc("/OnRollDetail", Client_208_OnRollDetail);
        AddFunc("/OnSkyMonsterNotice", Client_209_OnSkyMonsterNotice);
        AddFunc("/OnQuitGroup", Client_210_OnQuitGroup);
        AddFunc("/OnFesttivalEightDay", Client_211_OnFesttivalEightDay);
        AddFunc("/OnFesttivalEightDayChange", Client_212_OnFesttivalEightDayChange);
        AddFunc("/OnFoundationData", Client_213_OnFoundationData);
        AddFunc("/OnCommonActivityInfo", Client_214_OnCommonActivityInfo);
        AddFunc("/OnOperateActivityChange", Client_215_OnOperateActivityChange);
        AddFunc("/OnZhuZaiZhengBaDetail", Client_216_OnZhuZaiZhengBaDetail);
        AddFunc("/OnPlayerRequestChargeList", Client_217_OnPlayerRequestChargeList);
        // "/OnInscriptionResonse" is registered with this spelling, and
        // Client_218_OnInscriptionResonse matches it after the number. The key is this literal
        // text.
        AddFunc("/OnInscriptionResonse", Client_218_OnInscriptionResonse);
        AddFunc("/OnZhuZaiZhengBaRank", Client_219_OnZhuZaiZhengBaRank);
        AddFunc("/OnServerOpenTime", Client_220_OnServerOpenTime);
        AddFunc("/OnResSyncGTData", Client_221_OnResSyncGTData);
        AddFunc("/OnDoubleRewardDetail", Client_222_OnDoubleRewardDetail);
        AddFunc("/OnLuckyWheelDetail", Client_223_OnLuckyWheelDetail);
        AddFunc("/OnGetZhuZaiZhengHonourAvatar", Client_224_OnGetZhuZaiZhengHonourAvatar);
        AddFunc("/OnSevenBattleDetail", Client_225_OnSevenBattleDetail);
        AddFunc("/OnUpdateSevenBattleGroup", Client_226_OnUpdateSevenBattleGroup);
        AddFunc("/OnSevenBattleSelfRank", Client_227_OnSevenBattleSelfRank);
        AddFunc("/OnSevenBattleRankInfo", Client_228_OnSevenBattleRankInfo);
        AddFunc("/OnSevenBattleTopicChange", Client_229_OnSevenBattleTopicChange);
        AddFunc("/OnRecharge", Client_230_OnRecharge);
        AddFunc("/OnElementBattleDetail", Client_231_OnElementBattleDetail);
        AddFunc("/OnElementClearSpace", Client_232_OnElementClearSpace);
        AddFunc("/OnFestivalDropDetail", Client_233_OnFestivalDropDetail);
        AddFunc("/OnRequestChargeSign", Client_234_OnRequestChargeSign);
        // The 300 run covers "/OnTeamList", "/OnTeamDetail", "/OnTeamResult" and "/OnTeamInvite".
        // It ends with "/OnOpenSystem" at 312, the last slash entry before the "#" keys begin.
        AddFunc("/OnTeamList", Client_300_OnTeamList);
        AddFunc("/OnTeamDetail", Client_301_OnTeamDetail);
        AddFunc("/OnTeamResult", Client_302_OnTeamResult);
        AddFunc("/OnTeamInvite", Client_303_OnTeamInvite);
        AddFunc("/OnPlayerStateList", Client_304_OnPlayerStateList);
        AddFunc("/OnBattleRecordHistory", Client_305_OnBattleRecordHistory);
        AddFunc("/OnJiuGongGeRecords", Client_306_OnJiuGongGeRecords);
        // "/OnJuGongGeDetail" is spelled with "Ju", while "/OnJiuGongGeRecords" just above and the
        // .JiuGongGe keys use "Jiu". Each key is the literal text registered, so the two spellings
        // are different keys.
        AddFunc("/OnJuGongGeDetail", Client_307_OnJuGongGeDetail);
        AddFunc("/OnCrossCostDetail", Client_308_OnCrossCostDetail);
        AddFunc("/OnCrossCostSelfInfo", Client_309_OnCrossCostSelfInfo);
        AddFunc("/OnShowRedPackage", Client_310_OnShowRedPackage);
        AddFunc("/OnGainRedPackage", Client_311_OnGainRedPackage);
        AddFunc("/OnOpenSystem", Client_312_OnOpenSystem);
        // Keys starting with "#" begin here. The first thirteen, "#Ping" to "#SendVoice", go to
        // the Room_0 to Room_12 handlers. Several reuse a dot key's name, such as "#SyncPos"
        // beside ".SyncPos", "#SpaceLoadFinish" beside ".SpaceLoadFinish" and "#ReqChat" beside
        // ".ReqChat". Each pair is still two separate keys with two handlers, so the prefix
        // decides which handler a given name reaches.
        AddFunc("#Ping", Room_0_Ping);
        AddFunc("#SyncPos", Room_1_SyncPos);
        AddFunc("#SpaceLoadFinish", Room_2_SpaceLoadFinish);
        AddFunc("#FireSkill", Room_3_FireSkill);
        AddFunc("#SummonObject", Room_4_SummonObject);
        AddFunc("#BattleHitList", Room_5_BattleHitList);
        AddFunc("#GroupBattleFlag", Room_6_GroupBattleFlag);
        AddFunc("#ReqChat", Room_7_ReqChat);
        AddFunc("#AoyiPoint", Room_8_AoyiPoint);
        AddFunc("#ReleaseSkillControl", Room_9_ReleaseSkillControl);
        AddFunc("#SetObjectPos", Room_10_SetObjectPos);
        AddFunc("#RoomBattleResultList", Room_11_RoomBattleResultList);
        AddFunc("#SendVoice", Room_12_SendVoice);
        // The "#On..." keys from here to the end are bound to a second set of Client_ handlers
        // numbered 0 to 15. These numbers overlap the slash group's, so Client_1_OnEnterGVESpace
        // here and Client_1_OnExitSpace above are different methods, told apart only by the text
        // after the number. "#OnEnterGVESpace" and "/OnEnterGVESpace" are likewise two keys, bound
        // to the Client_1 and Client_32 handlers, so a change to one does not reach the other.
        AddFunc("#OnRoomPing", Client_0_OnRoomPing);
        AddFunc("#OnEnterGVESpace", Client_1_OnEnterGVESpace);
        AddFunc("#OnChangeBuff", Client_2_OnChangeBuff);
        // "#OnSyncPos", "#OnFireSkill", "#OnSummonObject" and "#OnSyncHP" each have a
        // slash-prefixed twin, bound to the Client_38, Client_40, Client_41 and Client_42
        // handlers. Changing the behaviour of one leaves its twin as it was.
        AddFunc("#OnSyncPos", Client_3_OnSyncPos);
        AddFunc("#OnAllLoadFinish", Client_4_OnAllLoadFinish);
        AddFunc("#OnFireSkill", Client_5_OnFireSkill);
        AddFunc("#OnSummonObject", Client_6_OnSummonObject);
        AddFunc("#OnSyncHP", Client_7_OnSyncHP);
        AddFunc("#OnClearSpace", Client_8_OnClearSpace);
        AddFunc("#OnGroupBattleFlag", Client_9_OnGroupBattleFlag);
        AddFunc("#OnChat", Client_10_OnChat);
        AddFunc("#OnAoyiPoint", Client_11_OnAoyiPoint);
        AddFunc("#OnChangeBattlePlayerState", Client_12_OnChangeBattlePlayerState);
        AddFunc("#OnSelfControlObject", Client_13_OnSelfControlObject);
        AddFunc("#OnRoomError", Client_14_OnRoomError);
        // This is the last registration. A handler in the class that has no AddFunc line in Start
        // cannot be reached through any key in this table, so a new handler needs both the method
        // and a line here.
        AddFunc("#OnSendVoice", Client_15_OnSendVoice);
    }
}
