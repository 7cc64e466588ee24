/*
 * Receives a player's name, IDs, level, power and five keyed collections from a stream into
 * fifteen private receive fields. The constructor reserves fifteen slots and registers every field
 * with this object. StartProperty, EndProperty and Clear call the base version first and then walk
 * the fields in registration order. OnPropertyUpdate reads a 16-bit value from the stream before
 * each update and forwards it, with the byte channel, to the inherited OnUpdate.
 */
using SyncServerShare;

[GenReceiveProperty]
public class CenterPlayerReceiveProperty : ViReceiveProperty
{
	/// <summary>
	/// Matches the fifteen fields and the ReservePropertySize argument; when adding a field, keep
	/// all three equal.
	/// </summary>
	public static readonly int SIZE = 15;
	/// <summary>
	/// Never assigned, so it is 0 when the constructor passes it to ReserveIdxPropertySize.
	/// </summary>
	public static readonly int INDEX_PROPERTY_COUNT;

	private ViReceiveDataString CenterPlayerName = new ViReceiveDataString();	//名字
	/// <summary>
	/// PlayerID is a signed 64-bit value here, while the account property receives its PlayerID as
	/// unsigned.
	/// </summary>
	private ViReceiveDataInt64 PlayerID = new ViReceiveDataInt64();	//玩家ID
	private ViReceiveDataInt64 ServerID = new ViReceiveDataInt64();	//serverid gateserverid
	private ViReceiveDataInt16 Level = new ViReceiveDataInt16();	//等级
	private ViReceiveDataInt32 Power = new ViReceiveDataInt32();	//战斗力
	private ViReceiveDataInt8 VipLv = new ViReceiveDataInt8();	//VIP等级
	private ViReceiveDataInt8 EquipedBadget = new ViReceiveDataInt8();	//装备的徽章
	private ViReceiveDataInt32 ShowID = new ViReceiveDataInt32();	//显示ID
	private ViReceiveDataInt64 SevenBattleTarget = new ViReceiveDataInt64();	//七星目标ID
	private ViReceiveDataInt8 SevenBattleUseBeast = new ViReceiveDataInt8();	//七星使用珍兽ID
	/// <summary>
	/// In each dictionary the type arguments pair a stream key type with its C# key type, then the
	/// receive wrapper with the value type. RankList and SevenBattleInfo use sbyte keys;
	/// FormationList, BattleHistroyList and CrossActivityList use int keys.
	/// </summary>
	private ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataGlobalRankInfo, GlobalRankInfo> RankList = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataGlobalRankInfo, GlobalRankInfo>();	//玩家排行榜的数据
	private ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataSevenBattleBase, SevenBattleBase> SevenBattleInfo = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataSevenBattleBase, SevenBattleBase>();	//七星信息
	private ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataGlobalFormation, GlobalFormation> FormationList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataGlobalFormation, GlobalFormation>();	//玩家布阵信息
	private ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataBattleHistoryProperty, BattleHistoryProperty> BattleHistroyList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataBattleHistoryProperty, BattleHistoryProperty>();
	private ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataCrossActivityInfo, CrossActivityInfo> CrossActivityList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataCrossActivityInfo, CrossActivityInfo>();	//玩家活动信息

	public CenterPlayerReceiveProperty()
	{
		ReservePropertySize(15);

		// Every field registers with 1 here, unlike the account property, where three fields use 2
		// or 3.
		CenterPlayerName.RegisterTo(1, this);	//名字
		PlayerID.RegisterTo(1, this);	//玩家ID
		ServerID.RegisterTo(1, this);	//serverid gateserverid
		Level.RegisterTo(1, this);	//等级
		Power.RegisterTo(1, this);	//战斗力
		VipLv.RegisterTo(1, this);	//VIP等级
		EquipedBadget.RegisterTo(1, this);	//装备的徽章
		ShowID.RegisterTo(1, this);	//显示ID
		SevenBattleTarget.RegisterTo(1, this);	//七星目标ID
		SevenBattleUseBeast.RegisterTo(1, this);	//七星使用珍兽ID
		RankList.RegisterTo(1, this);	//玩家排行榜的数据
		SevenBattleInfo.RegisterTo(1, this);	//七星信息
		FormationList.RegisterTo(1, this);	//玩家布阵信息
		BattleHistroyList.RegisterTo(1, this);
		CrossActivityList.RegisterTo(1, this);	//玩家活动信息

		ReserveIdxPropertySize(INDEX_PROPERTY_COUNT);
	}// end func

	public override void OnPropertyUpdate(byte channel, ViIStream IS, ViEntity entity)
	{
		ushort Channel;
		// The 16-bit value is consumed before OnUpdate sees the stream, so it has to come ahead of
		// the field data.
		IS.Read(out Channel);
		OnUpdate(Channel, channel, IS, entity);
	}// end func

	public override void StartProperty(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Base start runs before any field reads from IS; the field calls follow registration
		// order, as in EndProperty and Clear.
		base.StartProperty(channelMask, IS, entity);
	
		CenterPlayerName.Start(channelMask, IS, entity);
		PlayerID.Start(channelMask, IS, entity);
		ServerID.Start(channelMask, IS, entity);
		Level.Start(channelMask, IS, entity);
		Power.Start(channelMask, IS, entity);
		VipLv.Start(channelMask, IS, entity);
		EquipedBadget.Start(channelMask, IS, entity);
		ShowID.Start(channelMask, IS, entity);
		SevenBattleTarget.Start(channelMask, IS, entity);
		SevenBattleUseBeast.Start(channelMask, IS, entity);
		RankList.Start(channelMask, IS, entity);
		SevenBattleInfo.Start(channelMask, IS, entity);
		FormationList.Start(channelMask, IS, entity);
		BattleHistroyList.Start(channelMask, IS, entity);
		CrossActivityList.Start(channelMask, IS, entity);
	}// end func

	public override void EndProperty(ViEntity entity)
	{
		base.EndProperty(entity);

		CenterPlayerName.End(entity);
		PlayerID.End(entity);
		ServerID.End(entity);
		Level.End(entity);
		Power.End(entity);
		VipLv.End(entity);
		EquipedBadget.End(entity);
		ShowID.End(entity);
		SevenBattleTarget.End(entity);
		SevenBattleUseBeast.End(entity);
		RankList.End(entity);
		SevenBattleInfo.End(entity);
		FormationList.End(entity);
		BattleHistroyList.End(entity);
		CrossActivityList.End(entity);
	}// end func

	public override void Clear()
	{
		base.Clear();

		CenterPlayerName.Clear();
		PlayerID.Clear();
		ServerID.Clear();
		Level.Clear();
		Power.Clear();
		VipLv.Clear();
		EquipedBadget.Clear();
		ShowID.Clear();
		SevenBattleTarget.Clear();
		SevenBattleUseBeast.Clear();
		RankList.Clear();
		SevenBattleInfo.Clear();
		FormationList.Clear();
		BattleHistroyList.Clear();
		CrossActivityList.Clear();
	}// end func
}// end class
