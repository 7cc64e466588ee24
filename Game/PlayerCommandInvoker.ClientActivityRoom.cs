/*
 * Turns command parameters that arrive as lists of strings into typed calls for a Player. Every
 * method wraps the list in a ViStringIStream and reads fields in a fixed order with the matching
 * serializers. It returns false as soon as a read fails or anything is left unread. Client_
 * methods then pass the values to the Player's matching On... handler. Room_ methods instead reset
 * entity.RPC's send stream and write a header: a fixed ushort, the command number and the entity
 * ID. They then write the same values back out in binary and send them through the cell connection
 * from GameApplication.
 */
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
	/// <summary>
	/// Expects exactly three fields in this order: a string, an unsigned 16-bit number and a signed
	/// 32-bit number. Each read takes from the front of the stream, so swapping two reads would
	/// misread every field after them.
	/// </summary>
	public static bool Client_200_OnRoomIP(Player entity, List<string> paramList)
	{
		// OnRoomIP
		ViStringIStream _paramListStream = new ViStringIStream();
		// Init hands the whole list to the stream. From here on, the order of the Read calls below
		// decides which entry becomes which parameter.
		_paramListStream.Init(paramList);

		// ip
		string ip_1 = null;
		// If a read fails, the method returns at once. The handler is never called, so a Player
		// never sees half-parsed values.
		if (!StringSerializer.Read(_paramListStream, out ip_1))
			return false;

		// port
		ushort port_2 = 0;
		// A value that does not fit UInt16Serializer's format fails here. The method does not
		// clamp or wrap it to 0..65535.
		if (!UInt16Serializer.Read(_paramListStream, out port_2))
			return false;

		// serverID
		int serverID_3 = 0;
		if (!Int32Serializer.Read(_paramListStream, out serverID_3))
			return false;

		// This check rejects extra input even after every read succeeded. With four entries where
		// three are expected, the method returns false here instead of ignoring the last one.
		if (_paramListStream.RemainLength != 0)
			return false;

		// The handler runs only after all fields have parsed and nothing is left over.
		entity.OnRoomIP(ip_1, port_2, serverID_3);

		return true;
	}

	/// <summary>
	/// Reads a single list-valued field. The list overload of MemberStateInfoSerializer.Read is
	/// chosen because the out variable is typed List&lt;MemberStateInfo&gt;.
	/// </summary>
	public static bool Client_201_OnGetFriendState(Player entity, List<string> paramList)
	{
		// OnGetFriendState
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// stateInfo
		List<MemberStateInfo> stateInfo_1 = null;
		// stateInfo_1 starts as null and gets its value only through the out parameter of this
		// call.
		if (!MemberStateInfoSerializer.Read(_paramListStream, out stateInfo_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnGetFriendState(stateInfo_1);

		return true;
	}

	/// <summary>
	/// Reads one GroupDetailInfo, which makes up the whole parameter list.
	/// </summary>
	public static bool Client_202_OnGroupDetail(Player entity, List<string> paramList)
	{
		// OnGroupDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// groupInfo
		GroupDetailInfo groupInfo_1 = new GroupDetailInfo();
		// An out argument must be assigned by Read before it returns. The instance created on the
		// line above therefore only satisfies the declaration and is not what gets filled in.
		if (!GroupDetailInfoSerializer.Read(_paramListStream, out groupInfo_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnGroupDetail(groupInfo_1);

		return true;
	}

	/// <summary>
	/// Layout is a signed 8-bit value, then a 64-bit id, then a string. All three go to
	/// OnInviteGroup together.
	/// </summary>
	public static bool Client_203_OnInviteGroup(Player entity, List<string> paramList)
	{
		// OnInviteGroup
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// result
		sbyte result_1 = 0;
		// Int8Serializer reads into an sbyte, so this value is limited to -128..127.
		if (!Int8Serializer.Read(_paramListStream, out result_1))
			return false;

		// id
		long id_2 = 0;
		if (!Int64Serializer.Read(_paramListStream, out id_2))
			return false;

		// name
		string name_3 = null;
		if (!StringSerializer.Read(_paramListStream, out name_3))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnInviteGroup(result_1, id_2, name_3);

		return true;
	}

	/// <summary>
	/// Reads a signed 32-bit value followed by a signed 8-bit one. A list with these two in reverse
	/// order fails or misparses, because there are no field tags.
	/// </summary>
	public static bool Client_204_OnWaitMatchRoom(Player entity, List<string> paramList)
	{
		// OnWaitMatchRoom
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// CDTime
		int CDTime_1 = 0;
		if (!Int32Serializer.Read(_paramListStream, out CDTime_1))
			return false;

		// CDType
		sbyte CDType_2 = 0;
		if (!Int8Serializer.Read(_paramListStream, out CDType_2))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnWaitMatchRoom(CDTime_1, CDType_2);

		return true;
	}

	/// <summary>
	/// Reads one RoomDetailInfo and passes it on unchanged.
	/// </summary>
	public static bool Client_205_OnRoomDetail(Player entity, List<string> paramList)
	{
		// OnRoomDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// roomInfo
		RoomDetailInfo roomInfo_1 = new RoomDetailInfo();
		if (!RoomDetailInfoSerializer.Read(_paramListStream, out roomInfo_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnRoomDetail(roomInfo_1);

		return true;
	}

	/// <summary>
	/// Reads an 8-bit change code and then a RoomMemberClient. Both must be present, and nothing
	/// may follow them.
	/// </summary>
	public static bool Client_206_OnRoomMemberChange(Player entity, List<string> paramList)
	{
		// OnRoomMemberChange
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// membersChange
		sbyte membersChange_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out membersChange_1))
			return false;

		// memberInfo
		RoomMemberClient memberInfo_2 = new RoomMemberClient();
		if (!RoomMemberClientSerializer.Read(_paramListStream, out memberInfo_2))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnRoomMemberChange(membersChange_1, memberInfo_2);

		return true;
	}

	/// <summary>
	/// Reads an 8-bit code followed by a 32-bit value for OnRoomError.
	/// </summary>
	public static bool Client_207_OnRoomError(Player entity, List<string> paramList)
	{
		// OnRoomError
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// code
		sbyte code_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out code_1))
			return false;

		// ret
		int ret_2 = 0;
		if (!Int32Serializer.Read(_paramListStream, out ret_2))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnRoomError(code_1, ret_2);

		return true;
	}

	/// <summary>
	/// Reads one RollDetail through its own serializer.
	/// </summary>
	public static bool Client_208_OnRollDetail(Player entity, List<string> paramList)
	{
		// OnRollDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// rollInfo
		RollDetail rollInfo_1 = new RollDetail();
		if (!RollDetailSerializer.Read(_paramListStream, out rollInfo_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnRollDetail(rollInfo_1);

		return true;
	}

	/// <summary>
	/// Reads one GlobalPlayerBriefProperty. This is the whole payload.
	/// </summary>
	public static bool Client_209_OnSkyMonsterNotice(Player entity, List<string> paramList)
	{
		// OnSkyMonsterNotice
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// property
		GlobalPlayerBriefProperty property_1 = new GlobalPlayerBriefProperty();
		if (!GlobalPlayerBriefPropertySerializer.Read(_paramListStream, out property_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnSkyMonsterNotice(property_1);

		return true;
	}

	/// <summary>
	/// Reads a single 8-bit result.
	/// </summary>
	public static bool Client_210_OnQuitGroup(Player entity, List<string> paramList)
	{
		// OnQuitGroup
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// result
		sbyte result_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out result_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnQuitGroup(result_1);

		return true;
	}

	/// <summary>
	/// Reads one EightDayInfoPropertyList as a single value, through its own serializer rather than
	/// a List&lt;T&gt; overload.
	/// </summary>
	public static bool Client_211_OnFesttivalEightDay(Player entity, List<string> paramList)
	{
		// OnFesttivalEightDay
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// property
		EightDayInfoPropertyList property_1 = new EightDayInfoPropertyList();
		if (!EightDayInfoPropertyListSerializer.Read(_paramListStream, out property_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnFesttivalEightDay(property_1);

		return true;
	}

	/// <summary>
	/// Takes no fields at all. Its only check is the leftover test below.
	/// </summary>
	public static bool Client_212_OnFesttivalEightDayChange(Player entity, List<string> paramList)
	{
		// OnFesttivalEightDayChange
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// No reads happen before this check. Any content in the stream therefore makes the method
		// return false without calling the handler.
		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnFesttivalEightDayChange();

		return true;
	}

	/// <summary>
	/// Reads one signed 32-bit value for OnFoundationData.
	/// </summary>
	public static bool Client_213_OnFoundationData(Player entity, List<string> paramList)
	{
		// OnFoundationData
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// timeDuring
		int timeDuring_1 = 0;
		if (!Int32Serializer.Read(_paramListStream, out timeDuring_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnFoundationData(timeDuring_1);

		return true;
	}

	/// <summary>
	/// Reads one CommonActivityDetail.
	/// </summary>
	public static bool Client_214_OnCommonActivityInfo(Player entity, List<string> paramList)
	{
		// OnCommonActivityInfo
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		CommonActivityDetail info_1 = new CommonActivityDetail();
		if (!CommonActivityDetailSerializer.Read(_paramListStream, out info_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnCommonActivityInfo(info_1);

		return true;
	}

	/// <summary>
	/// Reads one signed 32-bit type value.
	/// </summary>
	public static bool Client_215_OnOperateActivityChange(Player entity, List<string> paramList)
	{
		// OnOperateActivityChange
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// type
		int type_1 = 0;
		if (!Int32Serializer.Read(_paramListStream, out type_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnOperateActivityChange(type_1);

		return true;
	}

	/// <summary>
	/// Reads one ZhuZaiZhengBaDailyInfo.
	/// </summary>
	public static bool Client_216_OnZhuZaiZhengBaDetail(Player entity, List<string> paramList)
	{
		// OnZhuZaiZhengBaDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// activityInfo
		ZhuZaiZhengBaDailyInfo activityInfo_1 = new ZhuZaiZhengBaDailyInfo();
		if (!ZhuZaiZhengBaDailyInfoSerializer.Read(_paramListStream, out activityInfo_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnZhuZaiZhengBaDetail(activityInfo_1);

		return true;
	}

	/// <summary>
	/// Reads two strings and then an 8-bit value. The two strings are told apart only by their
	/// position.
	/// </summary>
	public static bool Client_217_OnPlayerRequestChargeList(Player entity, List<string> paramList)
	{
		// OnPlayerRequestChargeList
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// url
		string url_1 = null;
		if (!StringSerializer.Read(_paramListStream, out url_1))
			return false;

		// aid
		string aid_2 = null;
		if (!StringSerializer.Read(_paramListStream, out aid_2))
			return false;

		// type
		sbyte type_3 = 0;
		if (!Int8Serializer.Read(_paramListStream, out type_3))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnPlayerRequestChargeList(url_1, aid_2, type_3);

		return true;
	}

	/// <summary>
	/// Reads, in order, an 8-bit value, a 32-bit value and another 8-bit value. Mixing up the two
	/// 8-bit reads would still parse but would swap their meanings.
	/// </summary>
	public static bool Client_218_OnInscriptionResonse(Player entity, List<string> paramList)
	{
		// OnInscriptionResonse
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// type
		sbyte type_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out type_1))
			return false;

		// result
		int result_2 = 0;
		if (!Int32Serializer.Read(_paramListStream, out result_2))
			return false;

		// level
		sbyte level_3 = 0;
		if (!Int8Serializer.Read(_paramListStream, out level_3))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnInscriptionResonse(type_1, result_2, level_3);

		return true;
	}

	/// <summary>
	/// Reads an 8-bit type and then a list of PlayerRank. The list comes last, and nothing may
	/// follow it.
	/// </summary>
	public static bool Client_219_OnZhuZaiZhengBaRank(Player entity, List<string> paramList)
	{
		// OnZhuZaiZhengBaRank
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// type
		sbyte type_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out type_1))
			return false;

		// list
		List<PlayerRank> list_2 = null;
		if (!PlayerRankSerializer.Read(_paramListStream, out list_2))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnZhuZaiZhengBaRank(type_1, list_2);

		return true;
	}

	/// <summary>
	/// Reads one signed 64-bit value and passes it on unchanged.
	/// </summary>
	public static bool Client_220_OnServerOpenTime(Player entity, List<string> paramList)
	{
		// OnServerOpenTime
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// ts
		long ts_1 = 0;
		if (!Int64Serializer.Read(_paramListStream, out ts_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnServerOpenTime(ts_1);

		return true;
	}

	/// <summary>
	/// Reads a single 8-bit type.
	/// </summary>
	public static bool Client_221_OnResSyncGTData(Player entity, List<string> paramList)
	{
		// OnResSyncGTData
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// type
		sbyte type_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out type_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnResSyncGTData(type_1);

		return true;
	}

	/// <summary>
	/// Reads one DoubleRewardDetail.
	/// </summary>
	public static bool Client_222_OnDoubleRewardDetail(Player entity, List<string> paramList)
	{
		// OnDoubleRewardDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		DoubleRewardDetail info_1 = new DoubleRewardDetail();
		if (!DoubleRewardDetailSerializer.Read(_paramListStream, out info_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnDoubleRewardDetail(info_1);

		return true;
	}

	/// <summary>
	/// Reads one LuckyWheelDetail.
	/// </summary>
	public static bool Client_223_OnLuckyWheelDetail(Player entity, List<string> paramList)
	{
		// OnLuckyWheelDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		LuckyWheelDetail info_1 = new LuckyWheelDetail();
		if (!LuckyWheelDetailSerializer.Read(_paramListStream, out info_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnLuckyWheelDetail(info_1);

		return true;
	}

	/// <summary>
	/// Reads one ZhuZaiZhengHonourAvatarInfo.
	/// </summary>
	public static bool Client_224_OnGetZhuZaiZhengHonourAvatar(Player entity, List<string> paramList)
	{
		// OnGetZhuZaiZhengHonourAvatar
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		ZhuZaiZhengHonourAvatarInfo info_1 = new ZhuZaiZhengHonourAvatarInfo();
		if (!ZhuZaiZhengHonourAvatarInfoSerializer.Read(_paramListStream, out info_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnGetZhuZaiZhengHonourAvatar(info_1);

		return true;
	}

	/// <summary>
	/// Reads one SevenBattleDetail.
	/// </summary>
	public static bool Client_225_OnSevenBattleDetail(Player entity, List<string> paramList)
	{
		// OnSevenBattleDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// message
		SevenBattleDetail message_1 = new SevenBattleDetail();
		if (!SevenBattleDetailSerializer.Read(_paramListStream, out message_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnSevenBattleDetail(message_1);

		return true;
	}

	/// <summary>
	/// Reads an 8-bit type and then a SevenBattleGroup.
	/// </summary>
	public static bool Client_226_OnUpdateSevenBattleGroup(Player entity, List<string> paramList)
	{
		// OnUpdateSevenBattleGroup
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// type
		sbyte type_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out type_1))
			return false;

		// updateDetail
		SevenBattleGroup updateDetail_2 = new SevenBattleGroup();
		if (!SevenBattleGroupSerializer.Read(_paramListStream, out updateDetail_2))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnUpdateSevenBattleGroup(type_1, updateDetail_2);

		return true;
	}

	/// <summary>
	/// Reads an 8-bit type and then two signed 32-bit values. The two ints are told apart only by
	/// their order.
	/// </summary>
	public static bool Client_227_OnSevenBattleSelfRank(Player entity, List<string> paramList)
	{
		// OnSevenBattleSelfRank
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// type
		sbyte type_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out type_1))
			return false;

		// ranking
		int ranking_2 = 0;
		if (!Int32Serializer.Read(_paramListStream, out ranking_2))
			return false;

		// value
		int value_3 = 0;
		if (!Int32Serializer.Read(_paramListStream, out value_3))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnSevenBattleSelfRank(type_1, ranking_2, value_3);

		return true;
	}

	/// <summary>
	/// Reads a 64-bit value and then a list of SevenBattleRankDetail.
	/// </summary>
	public static bool Client_228_OnSevenBattleRankInfo(Player entity, List<string> paramList)
	{
		// OnSevenBattleRankInfo
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// topicId
		long topicId_1 = 0;
		if (!Int64Serializer.Read(_paramListStream, out topicId_1))
			return false;

		// list
		List<SevenBattleRankDetail> list_2 = null;
		if (!SevenBattleRankDetailSerializer.Read(_paramListStream, out list_2))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnSevenBattleRankInfo(topicId_1, list_2);

		return true;
	}

	/// <summary>
	/// Reads a single 8-bit value and passes it on as an sbyte, not converted to bool.
	/// </summary>
	public static bool Client_229_OnSevenBattleTopicChange(Player entity, List<string> paramList)
	{
		// OnSevenBattleTopicChange
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// showYestoday
		sbyte showYestoday_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out showYestoday_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnSevenBattleTopicChange(showYestoday_1);

		return true;
	}

	/// <summary>
	/// Reads a string followed by an 8-bit flag.
	/// </summary>
	public static bool Client_230_OnRecharge(Player entity, List<string> paramList)
	{
		// OnRecharge
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// message
		string message_1 = null;
		if (!StringSerializer.Read(_paramListStream, out message_1))
			return false;

		// flag
		sbyte flag_2 = 0;
		if (!Int8Serializer.Read(_paramListStream, out flag_2))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnRecharge(message_1, flag_2);

		return true;
	}

	/// <summary>
	/// Reads one ElementBattleDetail.
	/// </summary>
	public static bool Client_231_OnElementBattleDetail(Player entity, List<string> paramList)
	{
		// OnElementBattleDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// battleInfo
		ElementBattleDetail battleInfo_1 = new ElementBattleDetail();
		if (!ElementBattleDetailSerializer.Read(_paramListStream, out battleInfo_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnElementBattleDetail(battleInfo_1);

		return true;
	}

	/// <summary>
	/// Reads one ElementSpaceResult.
	/// </summary>
	public static bool Client_232_OnElementClearSpace(Player entity, List<string> paramList)
	{
		// OnElementClearSpace
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// message
		ElementSpaceResult message_1 = new ElementSpaceResult();
		if (!ElementSpaceResultSerializer.Read(_paramListStream, out message_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnElementClearSpace(message_1);

		return true;
	}

	/// <summary>
	/// Reads one FestivalDropDetail.
	/// </summary>
	public static bool Client_233_OnFestivalDropDetail(Player entity, List<string> paramList)
	{
		// OnFestivalDropDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// message
		FestivalDropDetail message_1 = new FestivalDropDetail();
		if (!FestivalDropDetailSerializer.Read(_paramListStream, out message_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnFestivalDropDetail(message_1);

		return true;
	}

	/// <summary>
	/// Reads one string and passes it on as is.
	/// </summary>
	public static bool Client_234_OnRequestChargeSign(Player entity, List<string> paramList)
	{
		// OnRequestChargeSign
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// chargeSign
		string chargeSign_1 = null;
		if (!StringSerializer.Read(_paramListStream, out chargeSign_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnRequestChargeSign(chargeSign_1);

		return true;
	}

	/// <summary>
	/// Reads one list of TeamBaseInfo.
	/// </summary>
	public static bool Client_300_OnTeamList(Player entity, List<string> paramList)
	{
		// OnTeamList
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// list
		List<TeamBaseInfo> list_1 = null;
		if (!TeamBaseInfoSerializer.Read(_paramListStream, out list_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnTeamList(list_1);

		return true;
	}

	/// <summary>
	/// Reads one TeamDetailInfo.
	/// </summary>
	public static bool Client_301_OnTeamDetail(Player entity, List<string> paramList)
	{
		// OnTeamDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		TeamDetailInfo info_1 = new TeamDetailInfo();
		if (!TeamDetailInfoSerializer.Read(_paramListStream, out info_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnTeamDetail(info_1);

		return true;
	}

	/// <summary>
	/// Reads one signed 32-bit result.
	/// </summary>
	public static bool Client_302_OnTeamResult(Player entity, List<string> paramList)
	{
		// OnTeamResult
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// ret
		int ret_1 = 0;
		if (!Int32Serializer.Read(_paramListStream, out ret_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnTeamResult(ret_1);

		return true;
	}

	/// <summary>
	/// This handler has the longest layout here: a 64-bit id, a string, an 8-bit value and a
	/// TeamTypeStruct. A failure at any of the four stops the call.
	/// </summary>
	public static bool Client_303_OnTeamInvite(Player entity, List<string> paramList)
	{
		// OnTeamInvite
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// id
		long id_1 = 0;
		if (!Int64Serializer.Read(_paramListStream, out id_1))
			return false;

		// name
		string name_2 = null;
		if (!StringSerializer.Read(_paramListStream, out name_2))
			return false;

		// roomType
		sbyte roomType_3 = 0;
		if (!Int8Serializer.Read(_paramListStream, out roomType_3))
			return false;

		// subType
		TeamTypeStruct subType_4 = new TeamTypeStruct();
		// The struct is read last. Earlier fields that parsed are dropped if this read fails.
		if (!TeamTypeStructSerializer.Read(_paramListStream, out subType_4))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnTeamInvite(id_1, name_2, roomType_3, subType_4);

		return true;
	}

	/// <summary>
	/// Reads an 8-bit operation type and then a list of PlayerStateInfo.
	/// </summary>
	public static bool Client_304_OnPlayerStateList(Player entity, List<string> paramList)
	{
		// OnPlayerStateList
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// operateType
		sbyte operateType_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out operateType_1))
			return false;

		// stateList
		List<PlayerStateInfo> stateList_2 = null;
		if (!PlayerStateInfoSerializer.Read(_paramListStream, out stateList_2))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnPlayerStateList(operateType_1, stateList_2);

		return true;
	}

	/// <summary>
	/// Reads one BattleHistoryInfo.
	/// </summary>
	public static bool Client_305_OnBattleRecordHistory(Player entity, List<string> paramList)
	{
		// OnBattleRecordHistory
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		BattleHistoryInfo info_1 = new BattleHistoryInfo();
		if (!BattleHistoryInfoSerializer.Read(_paramListStream, out info_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnBattleRecordHistory(info_1);

		return true;
	}

	/// <summary>
	/// Reads one list of JiuGongGeRecord.
	/// </summary>
	public static bool Client_306_OnJiuGongGeRecords(Player entity, List<string> paramList)
	{
		// OnJiuGongGeRecords
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		List<JiuGongGeRecord> info_1 = null;
		if (!JiuGongGeRecordSerializer.Read(_paramListStream, out info_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnJiuGongGeRecords(info_1);

		return true;
	}

	/// <summary>
	/// Reads one JuGongGeDetail.
	/// </summary>
	public static bool Client_307_OnJuGongGeDetail(Player entity, List<string> paramList)
	{
		// OnJuGongGeDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		JuGongGeDetail info_1 = new JuGongGeDetail();
		if (!JuGongGeDetailSerializer.Read(_paramListStream, out info_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnJuGongGeDetail(info_1);

		return true;
	}

	/// <summary>
	/// Reads two structs in a row: a CrossCostDetail and then a CrossCostSelfInfo.
	/// </summary>
	public static bool Client_308_OnCrossCostDetail(Player entity, List<string> paramList)
	{
		// OnCrossCostDetail
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		CrossCostDetail info_1 = new CrossCostDetail();
		if (!CrossCostDetailSerializer.Read(_paramListStream, out info_1))
			return false;

		// selfInfo
		CrossCostSelfInfo selfInfo_2 = new CrossCostSelfInfo();
		// The same serializer is used alone by Client_309, so the second struct here has the same
		// layout as that method's only field.
		if (!CrossCostSelfInfoSerializer.Read(_paramListStream, out selfInfo_2))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnCrossCostDetail(info_1, selfInfo_2);

		return true;
	}

	/// <summary>
	/// Reads one CrossCostSelfInfo.
	/// </summary>
	public static bool Client_309_OnCrossCostSelfInfo(Player entity, List<string> paramList)
	{
		// OnCrossCostSelfInfo
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// selfInfo
		CrossCostSelfInfo selfInfo_1 = new CrossCostSelfInfo();
		if (!CrossCostSelfInfoSerializer.Read(_paramListStream, out selfInfo_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnCrossCostSelfInfo(selfInfo_1);

		return true;
	}

	/// <summary>
	/// Reads one PlayerBasePorperty followed by two signed 32-bit values.
	/// </summary>
	public static bool Client_310_OnShowRedPackage(Player entity, List<string> paramList)
	{
		// OnShowRedPackage
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		PlayerBasePorperty info_1 = new PlayerBasePorperty();
		if (!PlayerBasePorpertySerializer.Read(_paramListStream, out info_1))
			return false;

		// gcoub
		int gcoub_2 = 0;
		if (!Int32Serializer.Read(_paramListStream, out gcoub_2))
			return false;

		// bind
		int bind_3 = 0;
		if (!Int32Serializer.Read(_paramListStream, out bind_3))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnShowRedPackage(info_1, gcoub_2, bind_3);

		return true;
	}

	/// <summary>
	/// Reads one signed 32-bit value for OnGainRedPackage.
	/// </summary>
	public static bool Client_311_OnGainRedPackage(Player entity, List<string> paramList)
	{
		// OnGainRedPackage
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// id
		int id_1 = 0;
		if (!Int32Serializer.Read(_paramListStream, out id_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnGainRedPackage(id_1);

		return true;
	}

	/// <summary>
	/// Reads a list of ints. It uses the same Int32Serializer as the scalar reads, but the
	/// List&lt;int&gt; out type selects the list overload.
	/// </summary>
	public static bool Client_312_OnOpenSystem(Player entity, List<string> paramList)
	{
		// OnOpenSystem
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// systemList
		List<int> systemList_1 = null;
		if (!Int32Serializer.Read(_paramListStream, out systemList_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		entity.OnOpenSystem(systemList_1);

		return true;
	}

	/// <summary>
	/// Parses a 64-bit value and sends it on as command 0 instead of calling a handler. It returns
	/// false before anything is written if parsing fails.
	/// </summary>
	public static bool Room_0_Ping(Player entity, List<string> paramList)
	{
		// Ping
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// clientTimeStamp
		long clientTimeStamp_1 = 0;
		if (!Int64Serializer.Read(_paramListStream, out clientTimeStamp_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		// Logging happens only when LogLevel equals Normal exactly. At any other level the string
		// concatenation is skipped entirely.
		if (ViDebuger.LogLevel == ViLogLevel.Normal)
			ViDebuger.Note("GM >> Ping(" + entity + ", " + clientTimeStamp_1 + ")");

		//--------------------------------------------------------------------------
		entity.RPC.ResetSendStream();

		// The header comes first: this fixed ushort, then the command number, then the entity ID.
		// ResetSendStream just above means that nothing from an earlier message is left in front
		// of it.
		entity.RPC.OS.Append((ushort)60035);
		// The command number matches the number in the method name. It identifies which Room
		// command the payload after the header belongs to.
		ushort commandType = 0;
		entity.RPC.OS.Append(commandType);
		// The entity ID goes into every Room message, after the command number and before the
		// payload.
		entity.RPC.OS.Append(entity.ID);

		// The payload is written with the same serializer type that parsed it. The value read from
		// the string list therefore goes out with Int64Serializer's binary Append.
		Int64Serializer.Append(entity.RPC.OS, clientTimeStamp_1);

		// The connection is looked up on the GameApplication singleton each time, after the
		// payload has been fully appended.
		GameConnect gameConn = GameApplication.Instance.CellConn;
		// Returning true below means parsing and appending finished. The method does not look at
		// whether the send succeeded.
		gameConn.SendMessage(NetMessageType.GameMessage);

		return true;
	}

	/// <summary>
	/// Command 1 carries an unsigned 64-bit id, an unsigned 32-bit time and a ViVector3. They are
	/// parsed and then written out again in that order.
	/// </summary>
	public static bool Room_1_SyncPos(Player entity, List<string> paramList)
	{
		// SyncPos
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// ID
		ulong ID_1 = 0;
		if (!UInt64Serializer.Read(_paramListStream, out ID_1))
			return false;

		// Time
		uint Time_2 = 0;
		if (!UInt32Serializer.Read(_paramListStream, out Time_2))
			return false;

		// Position
		ViVector3 Position_3 = new ViVector3();
		// The vector is read with its own serializer. Its pre-created instance is replaced through
		// the out parameter, as with the other struct reads.
		if (!ViVector3Serializer.Read(_paramListStream, out Position_3))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		// The vector is joined into the log line using its ToString.
		if (ViDebuger.LogLevel == ViLogLevel.Normal)
			ViDebuger.Note("GM >> SyncPos(" + entity + ", " + ID_1 + ", " + Time_2 + ", " + Position_3 + ")");

		//--------------------------------------------------------------------------
		entity.RPC.ResetSendStream();

		entity.RPC.OS.Append((ushort)60035);
		ushort commandType = 1;
		entity.RPC.OS.Append(commandType);
		entity.RPC.OS.Append(entity.ID);

		// The three Append calls use the same order as the three reads. Changing one without the
		// other would shift the fields the receiver sees.
		UInt64Serializer.Append(entity.RPC.OS, ID_1);
		UInt32Serializer.Append(entity.RPC.OS, Time_2);
		ViVector3Serializer.Append(entity.RPC.OS, Position_3);

		GameConnect gameConn = GameApplication.Instance.CellConn;
		gameConn.SendMessage(NetMessageType.GameMessage);

		return true;
	}

	/// <summary>
	/// Command 2 has no payload. When the parameter list is empty, the message is just the header.
	/// </summary>
	public static bool Room_2_SpaceLoadFinish(Player entity, List<string> paramList)
	{
		// SpaceLoadFinish
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// Any input at all makes this command fail, because nothing is read before the check.
		if (_paramListStream.RemainLength != 0)
			return false;

		if (ViDebuger.LogLevel == ViLogLevel.Normal)
			ViDebuger.Note("GM >> SpaceLoadFinish(" + entity + ")");

		//--------------------------------------------------------------------------
		entity.RPC.ResetSendStream();

		// The message is header only: the fixed ushort, command 2 and the entity ID.
		entity.RPC.OS.Append((ushort)60035);
		ushort commandType = 2;
		entity.RPC.OS.Append(commandType);
		entity.RPC.OS.Append(entity.ID);

		GameConnect gameConn = GameApplication.Instance.CellConn;
		gameConn.SendMessage(NetMessageType.GameMessage);

		return true;
	}

	/// <summary>
	/// Command 3 parses one FireSkillStruct and writes it back out unchanged after the header.
	/// </summary>
	public static bool Room_3_FireSkill(Player entity, List<string> paramList)
	{
		// FireSkill
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// fireInfo
		FireSkillStruct fireInfo_1 = new FireSkillStruct();
		if (!FireSkillStructSerializer.Read(_paramListStream, out fireInfo_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		if (ViDebuger.LogLevel == ViLogLevel.Normal)
			ViDebuger.Note("GM >> FireSkill(" + entity + ", " + fireInfo_1 + ")");

		//--------------------------------------------------------------------------
		entity.RPC.ResetSendStream();

		entity.RPC.OS.Append((ushort)60035);
		ushort commandType = 3;
		entity.RPC.OS.Append(commandType);
		entity.RPC.OS.Append(entity.ID);

		// The struct's own serializer writes its binary form.
		FireSkillStructSerializer.Append(entity.RPC.OS, fireInfo_1);

		GameConnect gameConn = GameApplication.Instance.CellConn;
		gameConn.SendMessage(NetMessageType.GameMessage);

		return true;
	}

	/// <summary>
	/// Command 4 carries one SummonObjectInfo. It follows the same flow of parse, check leftovers,
	/// log, header, append and send.
	/// </summary>
	public static bool Room_4_SummonObject(Player entity, List<string> paramList)
	{
		// SummonObject
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// info
		SummonObjectInfo info_1 = new SummonObjectInfo();
		if (!SummonObjectInfoSerializer.Read(_paramListStream, out info_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		if (ViDebuger.LogLevel == ViLogLevel.Normal)
			ViDebuger.Note("GM >> SummonObject(" + entity + ", " + info_1 + ")");

		//--------------------------------------------------------------------------
		entity.RPC.ResetSendStream();

		entity.RPC.OS.Append((ushort)60035);
		ushort commandType = 4;
		entity.RPC.OS.Append(commandType);
		entity.RPC.OS.Append(entity.ID);

		SummonObjectInfoSerializer.Append(entity.RPC.OS, info_1);

		GameConnect gameConn = GameApplication.Instance.CellConn;
		gameConn.SendMessage(NetMessageType.GameMessage);

		return true;
	}

	/// <summary>
	/// Command 5 carries a list of BattleHitProperty.
	/// </summary>
	public static bool Room_5_BattleHitList(Player entity, List<string> paramList)
	{
		// BattleHitList
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// hitList
		List<BattleHitProperty> hitList_1 = null;
		if (!BattleHitPropertySerializer.Read(_paramListStream, out hitList_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		// Joining a List<T> into a string gives its type name, not its items, so the log line does
		// not show the individual hits.
		if (ViDebuger.LogLevel == ViLogLevel.Normal)
			ViDebuger.Note("GM >> BattleHitList(" + entity + ", " + hitList_1 + ")");

		//--------------------------------------------------------------------------
		entity.RPC.ResetSendStream();

		entity.RPC.OS.Append((ushort)60035);
		ushort commandType = 5;
		entity.RPC.OS.Append(commandType);
		entity.RPC.OS.Append(entity.ID);

		// The list overload of Append writes the whole parsed list as the payload.
		BattleHitPropertySerializer.Append(entity.RPC.OS, hitList_1);

		GameConnect gameConn = GameApplication.Instance.CellConn;
		gameConn.SendMessage(NetMessageType.GameMessage);

		return true;
	}

	/// <summary>
	/// Command 6 carries a single 8-bit value. It is sent as an sbyte exactly as it was parsed.
	/// </summary>
	public static bool Room_6_GroupBattleFlag(Player entity, List<string> paramList)
	{
		// GroupBattleFlag
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// bSelf
		sbyte bSelf_1 = 0;
		if (!Int8Serializer.Read(_paramListStream, out bSelf_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		if (ViDebuger.LogLevel == ViLogLevel.Normal)
			ViDebuger.Note("GM >> GroupBattleFlag(" + entity + ", " + bSelf_1 + ")");

		//--------------------------------------------------------------------------
		entity.RPC.ResetSendStream();

		entity.RPC.OS.Append((ushort)60035);
		ushort commandType = 6;
		entity.RPC.OS.Append(commandType);
		entity.RPC.OS.Append(entity.ID);

		Int8Serializer.Append(entity.RPC.OS, bSelf_1);

		GameConnect gameConn = GameApplication.Instance.CellConn;
		gameConn.SendMessage(NetMessageType.GameMessage);

		return true;
	}

	/// <summary>
	/// Command 7 carries one string, which is parsed and then written back with StringSerializer.
	/// </summary>
	public static bool Room_7_ReqChat(Player entity, List<string> paramList)
	{
		// ReqChat
		ViStringIStream _paramListStream = new ViStringIStream();
		_paramListStream.Init(paramList);

		// text
		string text_1 = null;
		if (!StringSerializer.Read(_paramListStream, out text_1))
			return false;

		if (_paramListStream.RemainLength != 0)
			return false;

		// The chat text is put into the log line as is, without escaping.
		if (ViDebuger.LogLevel == ViLogLevel.Normal)
			ViDebuger.Note("GM >> ReqChat(" + entity + ", " + text_1 + ")");

		//--------------------------------------------------------------------------
		entity.RPC.ResetSendStream();

		entity.RPC.OS.Append((ushort)60035);
		ushort commandType = 7;
		entity.RPC.OS.Append(commandType);
		entity.RPC.OS.Append(entity.ID);

		// The string is the only payload field after the header.
		StringSerializer.Append(entity.RPC.OS, text_1);

		GameConnect gameConn = GameApplication.Instance.CellConn;
		gameConn.SendMessage(NetMessageType.GameMessage);

		// This is the same success result as the other Room commands. It is true once the message
		// has been handed to SendMessage.
		return true;
	}

}
