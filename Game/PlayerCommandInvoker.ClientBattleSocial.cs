/*
 * Decodes a list of string parameters into typed arguments and passes them to the Player method
 * named in each handler. Every handler takes the same path: it wraps paramList in its own
 * ViStringIStream, reads each argument in a fixed order with a serializer, and returns false as
 * soon as any read reports failure. After the last read it requires RemainLength to be zero, so
 * leftover data also rejects the message. Only when every check passes does it call the Player
 * method and return true, so no Player method ever receives a partly decoded message. Handlers
 * share no state between calls.
 */
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
	/// <summary>
	/// Reads a BattleSpaceProperty, then a list of strings. Because the out variable is a
	/// List&lt;string&gt;, the compiler picks the list overload of StringSerializer.Read here;
	/// Client_66 reads a single string.
	/// </summary>
	public static bool Client_32_OnEnterGVESpace(Player entity, List<string> paramList)
	{
		// A fresh stream per call means a failed or half-read message cannot shift the read
		// position of the next one; Init has to run before any Read so the stream has the
		// parameters to consume.
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		BattleSpaceProperty property;
		// Gives property a starting value, but Read takes it as an out parameter and must assign
		// it on every return path, so this value is always overwritten.
		property = default(BattleSpaceProperty);
		// On false, decoding stops here and OnEnterGVESpace is not called. Later fields are not
		// tried because they sit after this one in the stream.
		if (!BattleSpacePropertySerializer.Read(ms, out property))
		{
			return false;
		}
		List<string> name = null;
		if (!StringSerializer.Read(ms, out name))
		{
			return false;
		}
		// Data left after the last expected field means the message has more arguments than this
		// handler reads, so it is rejected instead of being dispatched with only the fields that
		// parsed.
		if (ms.RemainLength != 0)
		{
			return false;
		}
		// Reached only after every read succeeded and the stream is empty, so both arguments hold
		// decoded values.
		entity.OnEnterGVESpace(property, name);
		return true;
	}
	/// <summary>
	/// Starts with the same BattleSpaceProperty as Client_32 but expects a TowerSpaceInfo second.
	/// The two handlers differ only from the second read on, so the read order must match what was
	/// written.
	/// </summary>
	public static bool Client_33_OnEnterTowerSpace(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		BattleSpaceProperty property;
		property = default(BattleSpaceProperty);
		if (!BattleSpacePropertySerializer.Read(ms, out property))
		{
			return false;
		}
		TowerSpaceInfo info;
		info = default(TowerSpaceInfo);
		if (!TowerSpaceInfoSerializer.Read(ms, out info))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnEnterTowerSpace(property, info);
		return true;
	}
	/// <summary>
	/// Three fields in order: BattleSpaceProperty, a list of HeroHP, then an Int32 second count,
	/// which can hold -2147483648 to 2147483647.
	/// </summary>
	public static bool Client_34_OnEnterExpeditionSpace(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		BattleSpaceProperty property;
		property = default(BattleSpaceProperty);
		if (!BattleSpacePropertySerializer.Read(ms, out property))
		{
			return false;
		}
		List<HeroHP> list = null;
		if (!HeroHPSerializer.Read(ms, out list))
		{
			return false;
		}
		int remainSec = 0;
		if (!Int32Serializer.Read(ms, out remainSec))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnEnterExpeditionSpace(property, list, remainSec);
		return true;
	}
	/// <summary>
	/// Reads a uint, then a list of RewardProperty, then a single RewardProperty through the same
	/// serializer class. The compiler chooses the list or single overload from each out variable's
	/// type, so the list is expected before the single reward in the stream.
	/// </summary>
	public static bool Client_35_OnSweepMission(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		uint star = 0u;
		if (!UInt32Serializer.Read(ms, out star))
		{
			return false;
		}
		List<RewardProperty> list = null;
		if (!RewardPropertySerializer.Read(ms, out list))
		{
			return false;
		}
		RewardProperty reward;
		reward = default(RewardProperty);
		if (!RewardPropertySerializer.Read(ms, out reward))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnSweepMission(star, list, reward);
		return true;
	}
	/// <summary>
	/// A single FinishSpaceResult and nothing else; any trailing data fails the RemainLength check.
	/// </summary>
	public static bool Client_36_OnClearSpace(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		FinishSpaceResult finishSpaceResult;
		finishSpaceResult = default(FinishSpaceResult);
		if (!FinishSpaceResultSerializer.Read(ms, out finishSpaceResult))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnClearSpace(finishSpaceResult);
		return true;
	}
	/// <summary>
	/// The local entity_id is a uint read from the stream and is separate from the entity
	/// parameter; only the uint is passed to OnCheckBattle.
	/// </summary>
	public static bool Client_37_OnCheckBattle(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		uint entity_id = 0u;
		if (!UInt32Serializer.Read(ms, out entity_id))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnCheckBattle(entity_id);
		return true;
	}
	/// <summary>
	/// The list overload of SyncPosInfoSerializer.Read yields the whole list in one call; if it
	/// returns false, OnSyncPos is not called at all, even with part of the list decoded.
	/// </summary>
	public static bool Client_38_OnSyncPos(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<SyncPosInfo> list = null;
		if (!SyncPosInfoSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnSyncPos(list);
		return true;
	}
	/// <summary>
	/// load_progress is an sbyte, so it can carry only -128 to 127.
	/// </summary>
	public static bool Client_39_OnAllLoadFinish(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		sbyte load_progress = 0;
		if (!Int8Serializer.Read(ms, out load_progress))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnAllLoadFinish(load_progress);
		return true;
	}
	/// <summary>
	/// Same single-list pattern as Client_38, with FireSkillStruct items.
	/// </summary>
	public static bool Client_40_OnFireSkill(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<FireSkillStruct> list = null;
		if (!FireSkillStructSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnFireSkill(list);
		return true;
	}
	/// <summary>
	/// Single-list pattern with SummonObjectInfo items.
	/// </summary>
	public static bool Client_41_OnSummonObject(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<SummonObjectInfo> list = null;
		if (!SummonObjectInfoSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnSummonObject(list);
		return true;
	}
	/// <summary>
	/// Single-list pattern with SyncHPInfo items.
	/// </summary>
	public static bool Client_42_OnSyncHP(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<SyncHPInfo> list = null;
		if (!SyncHPInfoSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnSyncHP(list);
		return true;
	}
	/// <summary>
	/// Two Int64 fields of the same type. If the stream holds only one value and the second Read
	/// returns false, OnChangeBattleHero never runs. If the two values were written in the other
	/// order, both reads would still succeed and the heroes would be swapped without error.
	/// </summary>
	public static bool Client_43_OnChangeBattleHero(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		long hero_id = 0L;
		if (!Int64Serializer.Read(ms, out hero_id))
		{
			return false;
		}
		long replacement_hero_id = 0L;
		if (!Int64Serializer.Read(ms, out replacement_hero_id))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnChangeBattleHero(hero_id, replacement_hero_id);
		return true;
	}
	/// <summary>
	/// Four fields in this order: Int64, Int64, Int8, Int32. For example, if the stream holds the
	/// two Int64 values and the Int8 but not the Int32, the fourth read fails and OnSetOtherFlag is
	/// not called.
	/// </summary>
	public static bool Client_44_OnSetOtherFlag(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		long server_id = 0L;
		if (!Int64Serializer.Read(ms, out server_id))
		{
			return false;
		}
		long guid = 0L;
		if (!Int64Serializer.Read(ms, out guid))
		{
			return false;
		}
		sbyte sp_guard = 0;
		if (!Int8Serializer.Read(ms, out sp_guard))
		{
			return false;
		}
		int lv = 0;
		if (!Int32Serializer.Read(ms, out lv))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnSetOtherFlag(server_id, guid, sp_guard, lv);
		return true;
	}
	/// <summary>
	/// battle_id comes before guid; both are Int64, so only their order tells them apart.
	/// </summary>
	public static bool Client_45_OnWatchPlayer(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		long battle_id = 0L;
		if (!Int64Serializer.Read(ms, out battle_id))
		{
			return false;
		}
		long guid = 0L;
		if (!Int64Serializer.Read(ms, out guid))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnWatchPlayer(battle_id, guid);
		return true;
	}
	/// <summary>
	/// An Int64 guid, then an sbyte type limited to -128 to 127.
	/// </summary>
	public static bool Client_46_OnChangeBattlePlayerState(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		long guid = 0L;
		if (!Int64Serializer.Read(ms, out guid))
		{
			return false;
		}
		sbyte type = 0;
		if (!Int8Serializer.Read(ms, out type))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnChangeBattlePlayerState(guid, type);
		return true;
	}
	/// <summary>
	/// A single BuffResult is the whole message.
	/// </summary>
	public static bool Client_47_OnChangeBuff(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		BuffResult result;
		result = default(BuffResult);
		if (!BuffResultSerializer.Read(ms, out result))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnChangeBuff(result);
		return true;
	}
	/// <summary>
	/// level is a uint, so it is never negative and can reach 4294967295.
	/// </summary>
	public static bool Client_48_OnLevelUp(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		uint level = 0u;
		if (!UInt32Serializer.Read(ms, out level))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnLevelUp(level);
		return true;
	}
	/// <summary>
	/// The list overload of ChatPropertySerializer.Read decodes the chat entries; the handler
	/// passes the list through as decoded.
	/// </summary>
	public static bool Client_49_OnChat(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<ChatProperty> chatList = null;
		if (!ChatPropertySerializer.Read(ms, out chatList))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnChat(chatList);
		return true;
	}
	/// <summary>
	/// The local is named property but holds a List&lt;ActivityProperty&gt; read with the list
	/// overload.
	/// </summary>
	public static bool Client_50_OnActivityInfo(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<ActivityProperty> property = null;
		if (!ActivityPropertySerializer.Read(ms, out property))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnActivityInfo(property);
		return true;
	}
	/// <summary>
	/// Takes no arguments, so the only check is that nothing remains after Init; any extra
	/// parameter rejects the call.
	/// </summary>
	public static bool Client_51_OnTrialRewardRes(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnTrialRewardRes();
		return true;
	}
	/// <summary>
	/// A single sbyte position, range -128 to 127.
	/// </summary>
	public static bool Client_52_OnHotDrawCard(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		sbyte position = 0;
		if (!Int8Serializer.Read(ms, out position))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnHotDrawCard(position);
		return true;
	}
	/// <summary>
	/// No arguments, as in Client_51; OnBuyActiveShop runs only when the stream is empty.
	/// </summary>
	public static bool Client_53_OnBuyActiveShop(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnBuyActiveShop();
		return true;
	}
	/// <summary>
	/// Reads Int16, Int32, Int32, then a RewardProperty. actype is a short (-32768 to 32767). id
	/// and rank share a type, so their order is fixed only by this read sequence.
	/// </summary>
	public static bool Client_54_OnRewardResult(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		short actype = 0;
		if (!Int16Serializer.Read(ms, out actype))
		{
			return false;
		}
		int id = 0;
		if (!Int32Serializer.Read(ms, out id))
		{
			return false;
		}
		int rank = 0;
		if (!Int32Serializer.Read(ms, out rank))
		{
			return false;
		}
		RewardProperty reward;
		reward = default(RewardProperty);
		if (!RewardPropertySerializer.Read(ms, out reward))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnRewardResult(actype, id, rank, reward);
		return true;
	}
	/// <summary>
	/// A single AckPvpTargetProperty for self comes first, then a list of the same type for
	/// targets; the out variable types select the single and list overloads in that order.
	/// </summary>
	public static bool Client_55_OnSelectPvpTargets(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		AckPvpTargetProperty self;
		self = default(AckPvpTargetProperty);
		if (!AckPvpTargetPropertySerializer.Read(ms, out self))
		{
			return false;
		}
		List<AckPvpTargetProperty> targets = null;
		if (!AckPvpTargetPropertySerializer.Read(ms, out targets))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnSelectPvpTargets(self, targets);
		return true;
	}
	/// <summary>
	/// Single-list pattern with GlobalPVPReportProperty entries.
	/// </summary>
	public static bool Client_56_OnArenaLog(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<GlobalPVPReportProperty> record = null;
		if (!GlobalPVPReportPropertySerializer.Read(ms, out record))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnArenaLog(record);
		return true;
	}
	/// <summary>
	/// A single ArenaFinishSpaceResult, read like Client_36 but with its own serializer.
	/// </summary>
	public static bool Client_57_OnArenaClearSpace(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		ArenaFinishSpaceResult result;
		result = default(ArenaFinishSpaceResult);
		if (!ArenaFinishSpaceResultSerializer.Read(ms, out result))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnArenaClearSpace(result);
		return true;
	}
	/// <summary>
	/// UInt32Serializer.Read with a List&lt;uint&gt; out variable reads a list of uint rather than
	/// one value.
	/// </summary>
	public static bool Client_58_OnActivateBlood(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<uint> activate_ids = null;
		if (!UInt32Serializer.Read(ms, out activate_ids))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnActivateBlood(activate_ids);
		return true;
	}
	/// <summary>
	/// Single-list pattern with DamageInfo entries.
	/// </summary>
	public static bool Client_59_OnSpaceDamageList(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<DamageInfo> list = null;
		if (!DamageInfoSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnSpaceDamageList(list);
		return true;
	}
	/// <summary>
	/// A single sbyte idx.
	/// </summary>
	public static bool Client_60_OnDigReward(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		sbyte idx = 0;
		if (!Int8Serializer.Read(ms, out idx))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnDigReward(idx);
		return true;
	}
	/// <summary>
	/// An Int32 space_id, then an Int16 bout; the narrower type comes second.
	/// </summary>
	public static bool Client_61_OnDigSpace(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		int space_id = 0;
		if (!Int32Serializer.Read(ms, out space_id))
		{
			return false;
		}
		short bout = 0;
		if (!Int16Serializer.Read(ms, out bout))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnDigSpace(space_id, bout);
		return true;
	}
	/// <summary>
	/// A single PlayerBasePorperty for the opponent.
	/// </summary>
	public static bool Client_62_OnDigPVP(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		PlayerBasePorperty opponent;
		opponent = default(PlayerBasePorperty);
		if (!PlayerBasePorpertySerializer.Read(ms, out opponent))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnDigPVP(opponent);
		return true;
	}
	/// <summary>
	/// An Int32 space_id, then total as an sbyte, which caps it at 127.
	/// </summary>
	public static bool Client_63_OnDigFriendBox(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		int space_id = 0;
		if (!Int32Serializer.Read(ms, out space_id))
		{
			return false;
		}
		sbyte total = 0;
		if (!Int8Serializer.Read(ms, out total))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnDigFriendBox(space_id, total);
		return true;
	}
	/// <summary>
	/// A single Int32 space_id.
	/// </summary>
	public static bool Client_64_OnOpenTreasureBox(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		int space_id = 0;
		if (!Int32Serializer.Read(ms, out space_id))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnOpenTreasureBox(space_id);
		return true;
	}
	/// <summary>
	/// Single-list pattern with TreasureFriendBoxInfo entries.
	/// </summary>
	public static bool Client_65_OnTreasureGetFriendBoxList(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<TreasureFriendBoxInfo> list = null;
		if (!TreasureFriendBoxInfoSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnTreasureGetFriendBoxList(list);
		return true;
	}
	/// <summary>
	/// Reads one string; the out variable is string, not List&lt;string&gt;, so the single overload
	/// is used.
	/// </summary>
	public static bool Client_66_OnInviteDuel(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		string name = null;
		if (!StringSerializer.Read(ms, out name))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnInviteDuel(name);
		return true;
	}
	/// <summary>
	/// A single PlayerBasePorperty, decoded the same way as in Client_62.
	/// </summary>
	public static bool Client_67_OnStartDuelReady(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		PlayerBasePorperty player;
		player = default(PlayerBasePorperty);
		if (!PlayerBasePorpertySerializer.Read(ms, out player))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnStartDuelReady(player);
		return true;
	}
	/// <summary>
	/// A single sbyte state.
	/// </summary>
	public static bool Client_68_OnDuelState(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		sbyte state = 0;
		if (!Int8Serializer.Read(ms, out state))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnDuelState(state);
		return true;
	}
	/// <summary>
	/// Winner is read before loser. Both are Int64, so if they were written in the other order,
	/// neither read would fail and the roles would be reversed.
	/// </summary>
	public static bool Client_69_OnDuelResult(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		long winner_guid = 0L;
		if (!Int64Serializer.Read(ms, out winner_guid))
		{
			return false;
		}
		long loser_guid = 0L;
		if (!Int64Serializer.Read(ms, out loser_guid))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnDuelResult(winner_guid, loser_guid);
		return true;
	}
	/// <summary>
	/// Single-list pattern with BattleAttr entries.
	/// </summary>
	public static bool Client_70_OnHeroAttribute(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<BattleAttr> attrs = null;
		if (!BattleAttrSerializer.Read(ms, out attrs))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnHeroAttribute(attrs);
		return true;
	}
	/// <summary>
	/// A single FriendBaseProperty; Client_72 reads a list of the same type through the other
	/// overload.
	/// </summary>
	public static bool Client_71_OnAddFriendApplyReply(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		FriendBaseProperty property;
		property = default(FriendBaseProperty);
		if (!FriendBasePropertySerializer.Read(ms, out property))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnAddFriendApplyReply(property);
		return true;
	}
	/// <summary>
	/// The list overload of FriendBasePropertySerializer.Read.
	/// </summary>
	public static bool Client_72_OnFriendListReply(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<FriendBaseProperty> list = null;
		if (!FriendBasePropertySerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnFriendListReply(list);
		return true;
	}
	/// <summary>
	/// No arguments; dispatch depends only on the stream being empty.
	/// </summary>
	public static bool Client_73_OnRefreshFriendInfoReply(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnRefreshFriendInfoReply();
		return true;
	}
	/// <summary>
	/// An sbyte type, then a ulong player_id read with UInt64Serializer, so the id cannot be
	/// negative.
	/// </summary>
	public static bool Client_74_OnNoticeFriendPlayerID(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		sbyte type = 0;
		if (!Int8Serializer.Read(ms, out type))
		{
			return false;
		}
		ulong player_id = 0uL;
		if (!UInt64Serializer.Read(ms, out player_id))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnNoticeFriendPlayerID(type, player_id);
		return true;
	}
	/// <summary>
	/// Single-list pattern with NoticeInfo entries.
	/// </summary>
	public static bool Client_75_OnGlobalNotice(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<NoticeInfo> list = null;
		if (!NoticeInfoSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnGlobalNotice(list);
		return true;
	}
	/// <summary>
	/// Although the local is called list, PlayerRankList is read as one value with the single
	/// overload, not as a List.
	/// </summary>
	public static bool Client_76_OnPlayerRankInfo(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		PlayerRankList list;
		list = default(PlayerRankList);
		if (!PlayerRankListSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnPlayerRankInfo(list);
		return true;
	}
	/// <summary>
	/// Same as Client_76 with HeroRankList.
	/// </summary>
	public static bool Client_77_OnHeroRankInfo(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		HeroRankList list;
		list = default(HeroRankList);
		if (!HeroRankListSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnHeroRankInfo(list);
		return true;
	}
	/// <summary>
	/// Same single-value pattern with PlayerBeastRankList.
	/// </summary>
	public static bool Client_78_OnPlayerBeastRankInfo(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		PlayerBeastRankList list;
		list = default(PlayerBeastRankList);
		if (!PlayerBeastRankListSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnPlayerBeastRankInfo(list);
		return true;
	}
	/// <summary>
	/// Same single-value pattern with GlobalPlayerRankList.
	/// </summary>
	public static bool Client_79_OnGlobalPlayerRank(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		GlobalPlayerRankList list;
		list = default(GlobalPlayerRankList);
		if (!GlobalPlayerRankListSerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnGlobalPlayerRank(list);
		return true;
	}
	/// <summary>
	/// Reads a byte reward_type (0 to 255), then last_day and now_day as uint. The two uint fields
	/// are distinguished only by order.
	/// </summary>
	public static bool Client_80_OnFestivalReward(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		byte reward_type = 0;
		if (!UInt8Serializer.Read(ms, out reward_type))
		{
			return false;
		}
		uint last_day = 0u;
		if (!UInt32Serializer.Read(ms, out last_day))
		{
			return false;
		}
		uint now_day = 0u;
		if (!UInt32Serializer.Read(ms, out now_day))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnFestivalReward(reward_type, last_day, now_day);
		return true;
	}
	/// <summary>
	/// No arguments; OnAccountDiable runs only when nothing is left after Init.
	/// </summary>
	public static bool Client_81_OnAccountDiable(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnAccountDiable();
		return true;
	}
	/// <summary>
	/// An Int32 space_id, then a list of Int32 selected by the List&lt;int&gt; out variable.
	/// </summary>
	public static bool Client_82_OnTowerSweep(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		int space_id = 0;
		if (!Int32Serializer.Read(ms, out space_id))
		{
			return false;
		}
		List<int> gain_ids = null;
		if (!Int32Serializer.Read(ms, out gain_ids))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnTowerSweep(space_id, gain_ids);
		return true;
	}
	/// <summary>
	/// Five fields in order: Int16, Int32, sbyte, a list of sbyte, then Int32. The list sits
	/// between two fixed fields, so max_space_id is read only after the whole heroDieFlag list has
	/// been consumed.
	/// </summary>
	public static bool Client_83_OnFinishTowerSpace(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		short boutCount = 0;
		if (!Int16Serializer.Read(ms, out boutCount))
		{
			return false;
		}
		int gainId = 0;
		if (!Int32Serializer.Read(ms, out gainId))
		{
			return false;
		}
		sbyte winFlag = 0;
		if (!Int8Serializer.Read(ms, out winFlag))
		{
			return false;
		}
		List<sbyte> heroDieFlag = null;
		if (!Int8Serializer.Read(ms, out heroDieFlag))
		{
			return false;
		}
		int max_space_id = 0;
		if (!Int32Serializer.Read(ms, out max_space_id))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnFinishTowerSpace(boutCount, gainId, winFlag, heroDieFlag, max_space_id);
		return true;
	}
	/// <summary>
	/// A single sbyte type.
	/// </summary>
	public static bool Client_84_OnTowerDie(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		sbyte type = 0;
		if (!Int8Serializer.Read(ms, out type))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnTowerDie(type);
		return true;
	}
	/// <summary>
	/// Reads Int32, Int16, sbyte, then a list of Int32, in the order they are passed to
	/// OnTowerFinal.
	/// </summary>
	public static bool Client_85_OnTowerFinal(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		int max_sapce_id = 0;
		if (!Int32Serializer.Read(ms, out max_sapce_id))
		{
			return false;
		}
		short now_tours = 0;
		if (!Int16Serializer.Read(ms, out now_tours))
		{
			return false;
		}
		sbyte win_flag = 0;
		if (!Int8Serializer.Read(ms, out win_flag))
		{
			return false;
		}
		List<int> ids = null;
		if (!Int32Serializer.Read(ms, out ids))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnTowerFinal(max_sapce_id, now_tours, win_flag, ids);
		return true;
	}
	/// <summary>
	/// Single-list pattern with BankRewardInfoProperty entries.
	/// </summary>
	public static bool Client_86_OnBankExchange(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		List<BankRewardInfoProperty> list = null;
		if (!BankRewardInfoPropertySerializer.Read(ms, out list))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnBankExchange(list);
		return true;
	}
	/// <summary>
	/// A single GlobalLevelProperty.
	/// </summary>
	public static bool Client_87_OnGetGlobalLevelInfo(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		GlobalLevelProperty property;
		property = default(GlobalLevelProperty);
		if (!GlobalLevelPropertySerializer.Read(ms, out property))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnGetGlobalLevelInfo(property);
		return true;
	}
	/// <summary>
	/// Uses iStream instead of ms for the same role; the decoding path is unchanged.
	/// </summary>
	public static bool Client_88_OnDominateStrength(Player entity, List<string> paramList)
	{
		ViStringIStream iStream = new ViStringIStream();
		iStream.Init(paramList);
		sbyte lingqi_id = 0;
		if (!Int8Serializer.Read(iStream, out lingqi_id))
		{
			return false;
		}
		if (iStream.RemainLength != 0)
		{
			return false;
		}
		entity.OnDominateStrength(lingqi_id);
		return true;
	}
	/// <summary>
	/// A single sbyte idx.
	/// </summary>
	public static bool Client_89_OnDominateStarup(Player entity, List<string> paramList)
	{
		ViStringIStream iStream = new ViStringIStream();
		iStream.Init(paramList);
		sbyte idx = 0;
		if (!Int8Serializer.Read(iStream, out idx))
		{
			return false;
		}
		if (iStream.RemainLength != 0)
		{
			return false;
		}
		entity.OnDominateStarup(idx);
		return true;
	}
	/// <summary>
	/// Two sbyte fields, lingqi_id then idx. Because they share a type, a swapped order would
	/// decode without error.
	/// </summary>
	public static bool Client_90_OnDominateActive(Player entity, List<string> paramList)
	{
		ViStringIStream iStream = new ViStringIStream();
		iStream.Init(paramList);
		sbyte lingqi_id = 0;
		if (!Int8Serializer.Read(iStream, out lingqi_id))
		{
			return false;
		}
		sbyte idx = 0;
		if (!Int8Serializer.Read(iStream, out idx))
		{
			return false;
		}
		if (iStream.RemainLength != 0)
		{
			return false;
		}
		entity.OnDominateActive(lingqi_id, idx);
		return true;
	}
	/// <summary>
	/// Reads a list of DominateLingQiLevelUpProperty; Client_92 reads a single value of the same
	/// type.
	/// </summary>
	public static bool Client_91_OnDominateLingQiAddExp(Player entity, List<string> paramList)
	{
		ViStringIStream iStream = new ViStringIStream();
		iStream.Init(paramList);
		List<DominateLingQiLevelUpProperty> up = null;
		if (!DominateLingQiLevelUpPropertySerializer.Read(iStream, out up))
		{
			return false;
		}
		if (iStream.RemainLength != 0)
		{
			return false;
		}
		entity.OnDominateLingQiAddExp(up);
		return true;
	}
	/// <summary>
	/// The single overload of DominateLingQiLevelUpPropertySerializer.Read, chosen by the non-list
	/// out variable.
	/// </summary>
	public static bool Client_92_OnDominateBeastAddExp(Player entity, List<string> paramList)
	{
		ViStringIStream iStream = new ViStringIStream();
		iStream.Init(paramList);
		DominateLingQiLevelUpProperty beastLevelUp;
		beastLevelUp = default(DominateLingQiLevelUpProperty);
		if (!DominateLingQiLevelUpPropertySerializer.Read(iStream, out beastLevelUp))
		{
			return false;
		}
		if (iStream.RemainLength != 0)
		{
			return false;
		}
		entity.OnDominateBeastAddExp(beastLevelUp);
		return true;
	}
	/// <summary>
	/// A single ExpeditionDetail.
	/// </summary>
	public static bool Client_93_OnExpeditionInfo(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		ExpeditionDetail result;
		result = default(ExpeditionDetail);
		if (!ExpeditionDetailSerializer.Read(ms, out result))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnExpeditionInfo(result);
		return true;
	}
	/// <summary>
	/// hero_index then open_index, both sbyte; only their order separates them.
	/// </summary>
	public static bool Client_94_OnChangeExpedition(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		sbyte hero_index = 0;
		if (!Int8Serializer.Read(ms, out hero_index))
		{
			return false;
		}
		sbyte open_index = 0;
		if (!Int8Serializer.Read(ms, out open_index))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnChangeExpedition(hero_index, open_index);
		return true;
	}
	/// <summary>
	/// An sbyte slot_index, then a list of sbyte HP values, so each list entry is limited to -128
	/// to 127.
	/// </summary>
	public static bool Client_95_OnExpeditionSlotHP(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		sbyte slot_index = 0;
		if (!Int8Serializer.Read(ms, out slot_index))
		{
			return false;
		}
		List<sbyte> heroHPList = null;
		if (!Int8Serializer.Read(ms, out heroHPList))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnExpeditionSlotHP(slot_index, heroHPList);
		return true;
	}
	/// <summary>
	/// A single ExpeditionFinishSpaceResult, then the same empty-stream check before
	/// OnExpeditionClearSpace.
	/// </summary>
	public static bool Client_96_OnExpeditionClearSpace(Player entity, List<string> paramList)
	{
		ViStringIStream ms = new ViStringIStream();
		ms.Init(paramList);
		ExpeditionFinishSpaceResult result;
		result = default(ExpeditionFinishSpaceResult);
		if (!ExpeditionFinishSpaceResultSerializer.Read(ms, out result))
		{
			return false;
		}
		if (ms.RemainLength != 0)
		{
			return false;
		}
		entity.OnExpeditionClearSpace(result);
		return true;
	}
}
