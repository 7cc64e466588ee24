-- Net.PlayerCellClientExecer: the cell server's calls to the player that C# hands to Lua, by the
-- function index of PlayerCellClientMethod. Each reads its arguments in order with the game's
-- serializers (a value by ReadX, a struct by its serializer's Read, a list of values by ReadListX,
-- a list of structs by ReadList) and calls the Player method of the same name.
PlayerCellClientExecer = {}

-- A list argument of protocol structs: the count (an int), then each struct by its serializer's
-- Read, gathered in a C# List<T> (T named in full: a type of the game's assembly) for the Player method.
local function ReadList(serializer, typeName, IS)
    local listType = CS.System.Type.GetType('System.Collections.Generic.List`1[[' .. typeName .. ', Assembly-CSharp]]')
    local list = CS.System.Activator.CreateInstance(listType)
    local count = CS.Int32Serializer.ReadInt32(IS)
    -- As the serializers' own list readers: a count past the stream's end reads as none.
    if count > IS.RemainLength then
        count = 0
    end
    for i = 1, count do
        list:Add(serializer.Read(IS))
    end
    return list
end

local handlers = {
    -- OnExitSpace(UInt32)
    [1] = function(player, IS) player:OnExitSpace(CS.UInt32Serializer.ReadUInt32(IS)) end,
    -- OnEnterMainSpace(MainSpaceProperty)
    [2] = function(player, IS) player:OnEnterMainSpace(CS.MainSpacePropertySerializer.Read(IS)) end,
    -- OnCreateNPC(NPCProperty)
    [3] = function(player, IS) player:OnCreateNPC(CS.NPCPropertySerializer.Read(IS)) end,
    -- OnDelNPC(Int32)
    [4] = function(player, IS) player:OnDelNPC(CS.Int32Serializer.ReadInt32(IS)) end,
    -- OnCreatePlayerInSpace(List<PlayerSpaceProperty>)
    [5] = function(player, IS) player:OnCreatePlayerInSpace(ReadList(CS.PlayerSpacePropertySerializer, 'TLProtocol.Data.PlayerSpaceProperty', IS)) end,
    -- OnDeletePlayerInSpace(List<UInt64>)
    [6] = function(player, IS) player:OnDeletePlayerInSpace(CS.UInt64Serializer.ReadListUInt64(IS)) end,
    -- OnShowOtherDetail(Int16, OtherDetailProperty)
    [7] = function(player, IS)
        local SystemType = CS.Int16Serializer.ReadInt16(IS)
        local Detail = CS.OtherDetailPropertySerializer.Read(IS)
        player:OnShowOtherDetail(SystemType, Detail)
    end,
    -- OnSetAction(UInt64, Int16, Int64)
    [8] = function(player, IS)
        local PlayerID = CS.UInt64Serializer.ReadUInt64(IS)
        local Action = CS.Int16Serializer.ReadInt16(IS)
        local Target = CS.Int64Serializer.ReadInt64(IS)
        player:OnSetAction(PlayerID, Action, Target)
    end,
    -- OnPlayMovment(Int64, SByte)
    [9] = function(player, IS)
        local PlayerID = CS.Int64Serializer.ReadInt64(IS)
        local Type = CS.Int8Serializer.ReadInt8(IS)
        player:OnPlayMovment(PlayerID, Type)
    end,
    -- OnEnterBattleSpace(BattleSpaceProperty)
    [30] = function(player, IS) player:OnEnterBattleSpace(CS.BattleSpacePropertySerializer.Read(IS)) end,
    -- OnEnterMultiBattleSpace(BattleSpaceProperty, List<OtherDetailProperty>)
    [31] = function(player, IS)
        local kProperty = CS.BattleSpacePropertySerializer.Read(IS)
        local PlayerList = ReadList(CS.OtherDetailPropertySerializer, 'TLProtocol.Data.OtherDetailProperty', IS)
        player:OnEnterMultiBattleSpace(kProperty, PlayerList)
    end,
    -- OnEnterGVESpace(BattleSpaceProperty, List<string>)
    [32] = function(player, IS)
        local kProperty = CS.BattleSpacePropertySerializer.Read(IS)
        local NameList = CS.StringSerializer.ReadListViString(IS)
        player:OnEnterGVESpace(kProperty, NameList)
    end,
    -- OnEnterTowerSpace(BattleSpaceProperty, TowerSpaceInfo)
    [33] = function(player, IS)
        local kProperty = CS.BattleSpacePropertySerializer.Read(IS)
        local TowerInfo = CS.TowerSpaceInfoSerializer.Read(IS)
        player:OnEnterTowerSpace(kProperty, TowerInfo)
    end,
    -- OnEnterExpeditionSpace(BattleSpaceProperty, List<HeroHP>, int)
    [34] = function(player, IS)
        local kProperty = CS.BattleSpacePropertySerializer.Read(IS)
        local HPList = ReadList(CS.HeroHPSerializer, 'TLProtocol.Data.HeroHP', IS)
        local StartEnergy = CS.Int32Serializer.ReadInt32(IS)
        player:OnEnterExpeditionSpace(kProperty, HPList, StartEnergy)
    end,
    -- OnSweepMission(UInt32, List<RewardProperty>, RewardProperty)
    [35] = function(player, IS)
        local SpaceID = CS.UInt32Serializer.ReadUInt32(IS)
        local ClearSpaceResultList = ReadList(CS.RewardPropertySerializer, 'TLProtocol.Data.RewardProperty', IS)
        local AppendReward = CS.RewardPropertySerializer.Read(IS)
        player:OnSweepMission(SpaceID, ClearSpaceResultList, AppendReward)
    end,
    -- OnClearSpace(FinishSpaceResult)
    [36] = function(player, IS) player:OnClearSpace(CS.FinishSpaceResultSerializer.Read(IS)) end,
    -- OnCheckBattle(UInt32)
    [37] = function(player, IS) player:OnCheckBattle(CS.UInt32Serializer.ReadUInt32(IS)) end,
    -- OnSyncPos(List<SyncPosInfo>)
    [38] = function(player, IS) player:OnSyncPos(ReadList(CS.SyncPosInfoSerializer, 'TLProtocol.Data.SyncPosInfo', IS)) end,
    -- OnAllLoadFinish(SByte)
    [39] = function(player, IS) player:OnAllLoadFinish(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnFireSkill(List<FireSkillStruct>)
    [40] = function(player, IS) player:OnFireSkill(ReadList(CS.FireSkillStructSerializer, 'TLProtocol.Data.FireSkillStruct', IS)) end,
    -- OnSummonObject(List<SummonObjectInfo>)
    [41] = function(player, IS) player:OnSummonObject(ReadList(CS.SummonObjectInfoSerializer, 'TLProtocol.Data.SummonObjectInfo', IS)) end,
    -- OnSyncHP(List<SyncHPInfo>)
    [42] = function(player, IS) player:OnSyncHP(ReadList(CS.SyncHPInfoSerializer, 'TLProtocol.Data.SyncHPInfo', IS)) end,
    -- OnChangeBattleHero(Int64, Int64)
    [43] = function(player, IS)
        local PlayerID = CS.Int64Serializer.ReadInt64(IS)
        local HeroID = CS.Int64Serializer.ReadInt64(IS)
        player:OnChangeBattleHero(PlayerID, HeroID)
    end,
    -- OnSetOtherFlag(Int64, Int64, SByte, Int32)
    [44] = function(player, IS)
        local PlayerID = CS.Int64Serializer.ReadInt64(IS)
        local TargetID = CS.Int64Serializer.ReadInt64(IS)
        local Flag = CS.Int8Serializer.ReadInt8(IS)
        local Value = CS.Int32Serializer.ReadInt32(IS)
        player:OnSetOtherFlag(PlayerID, TargetID, Flag, Value)
    end,
    -- OnWatchPlayer(Int64, Int64)
    [45] = function(player, IS)
        local PlayerID = CS.Int64Serializer.ReadInt64(IS)
        local TargetID = CS.Int64Serializer.ReadInt64(IS)
        player:OnWatchPlayer(PlayerID, TargetID)
    end,
    -- OnChangeBattlePlayerState(Int64, SByte)
    [46] = function(player, IS)
        local PlayerID = CS.Int64Serializer.ReadInt64(IS)
        local State = CS.Int8Serializer.ReadInt8(IS)
        player:OnChangeBattlePlayerState(PlayerID, State)
    end,
    -- OnChangeBuff(BuffResult)
    [47] = function(player, IS) player:OnChangeBuff(CS.BuffResultSerializer.Read(IS)) end,
    -- OnLevelUp(UInt32)
    [48] = function(player, IS) player:OnLevelUp(CS.UInt32Serializer.ReadUInt32(IS)) end,
    -- OnChat(List<ChatProperty>)
    [49] = function(player, IS) player:OnChat(ReadList(CS.ChatPropertySerializer, 'ChatProperty', IS)) end,
    -- OnActivityInfo(List<ActivityProperty>)
    [50] = function(player, IS) player:OnActivityInfo(ReadList(CS.ActivityPropertySerializer, 'TLProtocol.Data.ActivityProperty', IS)) end,
    -- OnTrialRewardRes()
    [51] = function(player, IS) player:OnTrialRewardRes() end,
    -- OnHotDrawCard(SByte)
    [52] = function(player, IS) player:OnHotDrawCard(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnBuyActiveShop()
    [53] = function(player, IS) player:OnBuyActiveShop() end,
    -- OnRewardResult(Int16, Int32, Int32, RewardProperty)
    [54] = function(player, IS)
        local Type = CS.Int16Serializer.ReadInt16(IS)
        local Param = CS.Int32Serializer.ReadInt32(IS)
        local Param2 = CS.Int32Serializer.ReadInt32(IS)
        local result = CS.RewardPropertySerializer.Read(IS)
        player:OnRewardResult(Type, Param, Param2, result)
    end,
    -- OnSelectPvpTargets(AckPvpTargetProperty, List<AckPvpTargetProperty>)
    [55] = function(player, IS)
        local TopTargetProperty = CS.AckPvpTargetPropertySerializer.Read(IS)
        local PvpTargetList = ReadList(CS.AckPvpTargetPropertySerializer, 'TLProtocol.Data.AckPvpTargetProperty', IS)
        player:OnSelectPvpTargets(TopTargetProperty, PvpTargetList)
    end,
    -- OnArenaLog(List<GlobalPVPReportProperty>)
    [56] = function(player, IS) player:OnArenaLog(ReadList(CS.GlobalPVPReportPropertySerializer, 'TLProtocol.Data.GlobalPVPReportProperty', IS)) end,
    -- OnArenaClearSpace(ArenaFinishSpaceResult)
    [57] = function(player, IS) player:OnArenaClearSpace(CS.ArenaFinishSpaceResultSerializer.Read(IS)) end,
    -- OnActivateBlood(List<UInt32>)
    [58] = function(player, IS) player:OnActivateBlood(CS.UInt32Serializer.ReadListUInt32(IS)) end,
    -- OnSpaceDamageList(List<DamageInfo>)
    [59] = function(player, IS) player:OnSpaceDamageList(ReadList(CS.DamageInfoSerializer, 'TLProtocol.Data.DamageInfo', IS)) end,
    -- OnDigReward(SByte)
    [60] = function(player, IS) player:OnDigReward(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnDigSpace(Int32, short)
    [61] = function(player, IS)
        local SpaceID = CS.Int32Serializer.ReadInt32(IS)
        local Level = CS.Int16Serializer.ReadInt16(IS)
        player:OnDigSpace(SpaceID, Level)
    end,
    -- OnDigPVP(PlayerBasePorperty)
    [62] = function(player, IS) player:OnDigPVP(CS.PlayerBasePorpertySerializer.Read(IS)) end,
    -- OnDigFriendBox(Int32, SByte)
    [63] = function(player, IS)
        local BoxID = CS.Int32Serializer.ReadInt32(IS)
        local Rank = CS.Int8Serializer.ReadInt8(IS)
        player:OnDigFriendBox(BoxID, Rank)
    end,
    -- OnOpenTreasureBox(Int32)
    [64] = function(player, IS) player:OnOpenTreasureBox(CS.Int32Serializer.ReadInt32(IS)) end,
    -- OnTreasureGetFriendBoxList(List<TreasureFriendBoxInfo>)
    [65] = function(player, IS) player:OnTreasureGetFriendBoxList(ReadList(CS.TreasureFriendBoxInfoSerializer, 'TLProtocol.Data.TreasureFriendBoxInfo', IS)) end,
    -- OnInviteDuel(string)
    [66] = function(player, IS) player:OnInviteDuel(CS.StringSerializer.ReadViString(IS)) end,
    -- OnStartDuelReady(PlayerBasePorperty)
    [67] = function(player, IS) player:OnStartDuelReady(CS.PlayerBasePorpertySerializer.Read(IS)) end,
    -- OnDuelState(SByte)
    [68] = function(player, IS) player:OnDuelState(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnDuelResult(Int64, Int64)
    [69] = function(player, IS)
        local Winner = CS.Int64Serializer.ReadInt64(IS)
        local Loser = CS.Int64Serializer.ReadInt64(IS)
        player:OnDuelResult(Winner, Loser)
    end,
    -- OnHeroAttribute(List<BattleAttr>)
    [70] = function(player, IS) player:OnHeroAttribute(ReadList(CS.BattleAttrSerializer, 'TLProtocol.Data.BattleAttr', IS)) end,
    -- OnAddFriendApplyReply(FriendBaseProperty)
    [71] = function(player, IS) player:OnAddFriendApplyReply(CS.FriendBasePropertySerializer.Read(IS)) end,
    -- OnFriendListReply(List<FriendBaseProperty>)
    [72] = function(player, IS) player:OnFriendListReply(ReadList(CS.FriendBasePropertySerializer, 'TLProtocol.Data.FriendBaseProperty', IS)) end,
    -- OnRefreshFriendInfoReply()
    [73] = function(player, IS) player:OnRefreshFriendInfoReply() end,
    -- OnNoticeFriendPlayerID(SByte, UInt64)
    [74] = function(player, IS)
        local Type = CS.Int8Serializer.ReadInt8(IS)
        local PlayerID = CS.UInt64Serializer.ReadUInt64(IS)
        player:OnNoticeFriendPlayerID(Type, PlayerID)
    end,
    -- OnGlobalNotice(List<NoticeInfo>)
    [75] = function(player, IS) player:OnGlobalNotice(ReadList(CS.NoticeInfoSerializer, 'NoticeInfo', IS)) end,
    -- OnPlayerRankInfo(PlayerRankList)
    [76] = function(player, IS) player:OnPlayerRankInfo(CS.PlayerRankListSerializer.Read(IS)) end,
    -- OnHeroRankInfo(HeroRankList)
    [77] = function(player, IS) player:OnHeroRankInfo(CS.HeroRankListSerializer.Read(IS)) end,
    -- OnPlayerBeastRankInfo(PlayerBeastRankList)
    [78] = function(player, IS) player:OnPlayerBeastRankInfo(CS.PlayerBeastRankListSerializer.Read(IS)) end,
    -- OnGlobalPlayerRank(GlobalPlayerRankList)
    [79] = function(player, IS) player:OnGlobalPlayerRank(CS.GlobalPlayerRankListSerializer.Read(IS)) end,
    -- OnFestivalReward(byte, UInt32, UInt32)
    [80] = function(player, IS)
        local Type = CS.UInt8Serializer.ReadUInt8(IS)
        local TargetID = CS.UInt32Serializer.ReadUInt32(IS)
        local Step = CS.UInt32Serializer.ReadUInt32(IS)
        player:OnFestivalReward(Type, TargetID, Step)
    end,
    -- OnAccountDiable()
    [81] = function(player, IS) player:OnAccountDiable() end,
    -- OnTowerSweep(Int32, List<Int32>)
    [82] = function(player, IS)
        local CurFloor = CS.Int32Serializer.ReadInt32(IS)
        local RewardFloor = CS.Int32Serializer.ReadListInt32(IS)
        player:OnTowerSweep(CurFloor, RewardFloor)
    end,
    -- OnFinishTowerSpace(Int16, Int32, SByte, List<SByte>, Int32)
    [83] = function(player, IS)
        local Floor = CS.Int16Serializer.ReadInt16(IS)
        local Score = CS.Int32Serializer.ReadInt32(IS)
        local IsLimit = CS.Int8Serializer.ReadInt8(IS)
        local ChooseBuffType = CS.Int8Serializer.ReadListInt8(IS)
        local CurStar = CS.Int32Serializer.ReadInt32(IS)
        player:OnFinishTowerSpace(Floor, Score, IsLimit, ChooseBuffType, CurStar)
    end,
    -- OnTowerDie(SByte)
    [84] = function(player, IS) player:OnTowerDie(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnTowerFinal(Int32, Int16, SByte, List<Int32>)
    [85] = function(player, IS)
        local AllScore = CS.Int32Serializer.ReadInt32(IS)
        local Floor = CS.Int16Serializer.ReadInt16(IS)
        local isTop = CS.Int8Serializer.ReadInt8(IS)
        local RewardFloor = CS.Int32Serializer.ReadListInt32(IS)
        player:OnTowerFinal(AllScore, Floor, isTop, RewardFloor)
    end,
    -- OnBankExchange(List<BankRewardInfoProperty>)
    [86] = function(player, IS) player:OnBankExchange(ReadList(CS.BankRewardInfoPropertySerializer, 'BankRewardInfoProperty', IS)) end,
    -- OnGetGlobalLevelInfo(GlobalLevelProperty)
    [87] = function(player, IS) player:OnGetGlobalLevelInfo(CS.GlobalLevelPropertySerializer.Read(IS)) end,
    -- OnDominateStrength(SByte)
    [88] = function(player, IS) player:OnDominateStrength(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnDominateStarup(SByte)
    [89] = function(player, IS) player:OnDominateStarup(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnDominateActive(SByte, SByte)
    [90] = function(player, IS)
        local iType = CS.Int8Serializer.ReadInt8(IS)
        local iFlag = CS.Int8Serializer.ReadInt8(IS)
        player:OnDominateActive(iType, iFlag)
    end,
    -- OnDominateLingQiAddExp(List<DominateLingQiLevelUpProperty>)
    [91] = function(player, IS) player:OnDominateLingQiAddExp(ReadList(CS.DominateLingQiLevelUpPropertySerializer, 'DominateLingQiLevelUpProperty', IS)) end,
    -- OnDominateBeastAddExp(DominateLingQiLevelUpProperty)
    [92] = function(player, IS) player:OnDominateBeastAddExp(CS.DominateLingQiLevelUpPropertySerializer.Read(IS)) end,
    -- OnExpeditionInfo(ExpeditionDetail)
    [93] = function(player, IS) player:OnExpeditionInfo(CS.ExpeditionDetailSerializer.Read(IS)) end,
    -- OnChangeExpedition(SByte, SByte)
    [94] = function(player, IS)
        local Slot = CS.Int8Serializer.ReadInt8(IS)
        local Flag = CS.Int8Serializer.ReadInt8(IS)
        player:OnChangeExpedition(Slot, Flag)
    end,
    -- OnExpeditionSlotHP(SByte, List<SByte>)
    [95] = function(player, IS)
        local Slot = CS.Int8Serializer.ReadInt8(IS)
        local HPList = CS.Int8Serializer.ReadListInt8(IS)
        player:OnExpeditionSlotHP(Slot, HPList)
    end,
    -- OnExpeditionClearSpace(ExpeditionFinishSpaceResult)
    [96] = function(player, IS) player:OnExpeditionClearSpace(CS.ExpeditionFinishSpaceResultSerializer.Read(IS)) end,
    -- OnRoomIP(String, UInt16, Int32)
    [200] = function(player, IS)
        local IP = CS.StringSerializer.ReadViString(IS)
        local Port = CS.UInt16Serializer.ReadUInt16(IS)
        local Token = CS.Int32Serializer.ReadInt32(IS)
        player:OnRoomIP(IP, Port, Token)
    end,
    -- OnGetFriendState(List<MemberStateInfo>)
    [201] = function(player, IS) player:OnGetFriendState(ReadList(CS.MemberStateInfoSerializer, 'MemberStateInfo', IS)) end,
    -- OnGroupDetail(GroupDetailInfo)
    [202] = function(player, IS) player:OnGroupDetail(CS.GroupDetailInfoSerializer.Read(IS)) end,
    -- OnInviteGroup(SByte, Int64, String)
    [203] = function(player, IS)
        local Type = CS.Int8Serializer.ReadInt8(IS)
        local PlayerID = CS.Int64Serializer.ReadInt64(IS)
        local Name = CS.StringSerializer.ReadViString(IS)
        player:OnInviteGroup(Type, PlayerID, Name)
    end,
    -- OnWaitMatchRoom(Int32, SByte)
    [204] = function(player, IS)
        local Second = CS.Int32Serializer.ReadInt32(IS)
        local Flag = CS.Int8Serializer.ReadInt8(IS)
        player:OnWaitMatchRoom(Second, Flag)
    end,
    -- OnRoomDetail(RoomDetailInfo)
    [205] = function(player, IS) player:OnRoomDetail(CS.RoomDetailInfoSerializer.Read(IS)) end,
    -- OnRoomMemberChange(SByte, RoomMemberClient)
    [206] = function(player, IS)
        local Slot = CS.Int8Serializer.ReadInt8(IS)
        local Info = CS.RoomMemberClientSerializer.Read(IS)
        player:OnRoomMemberChange(Slot, Info)
    end,
    -- OnRoomError(SByte, Int32)
    [207] = function(player, IS)
        local Error = CS.Int8Serializer.ReadInt8(IS)
        local iParam = CS.Int32Serializer.ReadInt32(IS)
        player:OnRoomError(Error, iParam)
    end,
    -- OnRollDetail(RollDetail)
    [208] = function(player, IS) player:OnRollDetail(CS.RollDetailSerializer.Read(IS)) end,
    -- OnSkyMonsterNotice(GlobalPlayerBriefProperty)
    [209] = function(player, IS) player:OnSkyMonsterNotice(CS.GlobalPlayerBriefPropertySerializer.Read(IS)) end,
    -- OnQuitGroup(SByte)
    [210] = function(player, IS) player:OnQuitGroup(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnFesttivalEightDay(EightDayInfoPropertyList)
    [211] = function(player, IS) player:OnFesttivalEightDay(CS.EightDayInfoPropertyListSerializer.Read(IS)) end,
    -- OnFesttivalEightDayChange()
    [212] = function(player, IS) player:OnFesttivalEightDayChange() end,
    -- OnFoundationData(int)
    [213] = function(player, IS) player:OnFoundationData(CS.Int32Serializer.ReadInt32(IS)) end,
    -- OnCommonActivityInfo(CommonActivityDetail)
    [214] = function(player, IS) player:OnCommonActivityInfo(CS.CommonActivityDetailSerializer.Read(IS)) end,
    -- OnOperateActivityChange(int)
    [215] = function(player, IS) player:OnOperateActivityChange(CS.Int32Serializer.ReadInt32(IS)) end,
    -- OnZhuZaiZhengBaDetail(ZhuZaiZhengBaDailyInfo)
    [216] = function(player, IS) player:OnZhuZaiZhengBaDetail(CS.ZhuZaiZhengBaDailyInfoSerializer.Read(IS)) end,
    -- OnPlayerRequestChargeList(string, string, sbyte)
    [217] = function(player, IS)
        local callbackUrl = CS.StringSerializer.ReadViString(IS)
        local appOrderID = CS.StringSerializer.ReadViString(IS)
        local iEnable = CS.Int8Serializer.ReadInt8(IS)
        player:OnPlayerRequestChargeList(callbackUrl, appOrderID, iEnable)
    end,
    -- OnInscriptionResonse(SByte, Int32, SByte)
    [218] = function(player, IS)
        local iType = CS.Int8Serializer.ReadInt8(IS)
        local InscriptionID = CS.Int32Serializer.ReadInt32(IS)
        local iSuccess = CS.Int8Serializer.ReadInt8(IS)
        player:OnInscriptionResonse(iType, InscriptionID, iSuccess)
    end,
    -- OnZhuZaiZhengBaRank(SByte, List<PlayerRank>)
    [219] = function(player, IS)
        local Type = CS.Int8Serializer.ReadInt8(IS)
        local kList = ReadList(CS.PlayerRankSerializer, 'TLProtocol.Data.PlayerRank', IS)
        player:OnZhuZaiZhengBaRank(Type, kList)
    end,
    -- OnServerOpenTime(long)
    [220] = function(player, IS) player:OnServerOpenTime(CS.Int64Serializer.ReadInt64(IS)) end,
    -- OnResSyncGTData(sbyte)
    [221] = function(player, IS) player:OnResSyncGTData(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnDoubleRewardDetail(DoubleRewardDetail)
    [222] = function(player, IS) player:OnDoubleRewardDetail(CS.DoubleRewardDetailSerializer.Read(IS)) end,
    -- OnLuckyWheelDetail(LuckyWheelDetail)
    [223] = function(player, IS) player:OnLuckyWheelDetail(CS.LuckyWheelDetailSerializer.Read(IS)) end,
    -- OnGetZhuZaiZhengHonourAvatar(ZhuZaiZhengHonourAvatarInfo)
    [224] = function(player, IS) player:OnGetZhuZaiZhengHonourAvatar(CS.ZhuZaiZhengHonourAvatarInfoSerializer.Read(IS)) end,
    -- OnSevenBattleDetail(SevenBattleDetail)
    [225] = function(player, IS) player:OnSevenBattleDetail(CS.SevenBattleDetailSerializer.Read(IS)) end,
    -- OnUpdateSevenBattleGroup(sbyte, SevenBattleGroup)
    [226] = function(player, IS)
        local iGroupID = CS.Int8Serializer.ReadInt8(IS)
        local Info = CS.SevenBattleGroupSerializer.Read(IS)
        player:OnUpdateSevenBattleGroup(iGroupID, Info)
    end,
    -- OnSevenBattleSelfRank(sbyte, Int32, Int32)
    [227] = function(player, IS)
        local iType = CS.Int8Serializer.ReadInt8(IS)
        local iRank = CS.Int32Serializer.ReadInt32(IS)
        local iValue = CS.Int32Serializer.ReadInt32(IS)
        player:OnSevenBattleSelfRank(iType, iRank, iValue)
    end,
    -- OnSevenBattleRankInfo(Int64, List<SevenBattleRankDetail>)
    [228] = function(player, IS)
        local iTarget = CS.Int64Serializer.ReadInt64(IS)
        local kList = ReadList(CS.SevenBattleRankDetailSerializer, 'SevenBattleRankDetail', IS)
        player:OnSevenBattleRankInfo(iTarget, kList)
    end,
    -- OnSevenBattleTopicChange(sbyte)
    [229] = function(player, IS) player:OnSevenBattleTopicChange(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnRecharge(string, sbyte)
    [230] = function(player, IS)
        local OrderID = CS.StringSerializer.ReadViString(IS)
        local Status = CS.Int8Serializer.ReadInt8(IS)
        player:OnRecharge(OrderID, Status)
    end,
    -- OnElementBattleDetail(ElementBattleDetail)
    [231] = function(player, IS) player:OnElementBattleDetail(CS.ElementBattleDetailSerializer.Read(IS)) end,
    -- OnElementClearSpace(ElementSpaceResult)
    [232] = function(player, IS) player:OnElementClearSpace(CS.ElementSpaceResultSerializer.Read(IS)) end,
    -- OnFestivalDropDetail(FestivalDropDetail)
    [233] = function(player, IS) player:OnFestivalDropDetail(CS.FestivalDropDetailSerializer.Read(IS)) end,
    -- OnRequestChargeSign(string)
    [234] = function(player, IS) player:OnRequestChargeSign(CS.StringSerializer.ReadViString(IS)) end,
    -- OnTeamList(List<TeamBaseInfo>)
    [300] = function(player, IS) player:OnTeamList(ReadList(CS.TeamBaseInfoSerializer, 'TLProtocol.Data.TeamBaseInfo', IS)) end,
    -- OnTeamDetail(TeamDetailInfo)
    [301] = function(player, IS) player:OnTeamDetail(CS.TeamDetailInfoSerializer.Read(IS)) end,
    -- OnTeamResult(Int32)
    [302] = function(player, IS) player:OnTeamResult(CS.Int32Serializer.ReadInt32(IS)) end,
    -- OnTeamInvite(Int64, string, SByte, TeamTypeStruct)
    [303] = function(player, IS)
        local iInviterID = CS.Int64Serializer.ReadInt64(IS)
        local Name = CS.StringSerializer.ReadViString(IS)
        local Area = CS.Int8Serializer.ReadInt8(IS)
        local Info = CS.TeamTypeStructSerializer.Read(IS)
        player:OnTeamInvite(iInviterID, Name, Area, Info)
    end,
    -- OnPlayerStateList(SByte, List<PlayerStateInfo>)
    [304] = function(player, IS)
        local Type = CS.Int8Serializer.ReadInt8(IS)
        local StateList = ReadList(CS.PlayerStateInfoSerializer, 'PlayerStateInfo', IS)
        player:OnPlayerStateList(Type, StateList)
    end,
    -- OnBattleRecordHistory(BattleHistoryInfo)
    [305] = function(player, IS) player:OnBattleRecordHistory(CS.BattleHistoryInfoSerializer.Read(IS)) end,
    -- OnJiuGongGeRecords(List<JiuGongGeRecord>)
    [306] = function(player, IS) player:OnJiuGongGeRecords(ReadList(CS.JiuGongGeRecordSerializer, 'JiuGongGeRecord', IS)) end,
    -- OnJuGongGeDetail(JuGongGeDetail)
    [307] = function(player, IS) player:OnJuGongGeDetail(CS.JuGongGeDetailSerializer.Read(IS)) end,
    -- OnCrossCostDetail(CrossCostDetail, CrossCostSelfInfo)
    [308] = function(player, IS)
        local Info = CS.CrossCostDetailSerializer.Read(IS)
        local SelfInfo = CS.CrossCostSelfInfoSerializer.Read(IS)
        player:OnCrossCostDetail(Info, SelfInfo)
    end,
    -- OnCrossCostSelfInfo(CrossCostSelfInfo)
    [309] = function(player, IS) player:OnCrossCostSelfInfo(CS.CrossCostSelfInfoSerializer.Read(IS)) end,
    -- OnShowRedPackage(PlayerBasePorperty, Int32, Int32)
    [310] = function(player, IS)
        local kBase = CS.PlayerBasePorpertySerializer.Read(IS)
        local Index = CS.Int32Serializer.ReadInt32(IS)
        local PackageID = CS.Int32Serializer.ReadInt32(IS)
        player:OnShowRedPackage(kBase, Index, PackageID)
    end,
    -- OnGainRedPackage(Int32)
    [311] = function(player, IS) player:OnGainRedPackage(CS.Int32Serializer.ReadInt32(IS)) end,
    -- OnOpenSystem(List<Int32>)
    [312] = function(player, IS) player:OnOpenSystem(CS.Int32Serializer.ReadListInt32(IS)) end,
}

function PlayerCellClientExecer.OnMessage(player, funcIdx, IS)
    local handler = handlers[funcIdx]
    if handler == nil then
        print('PlayerCellClientExecer: no Lua handler for function ' .. tostring(funcIdx))
        return
    end
    handler(player, IS)
end
