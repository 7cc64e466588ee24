/*
 * Receives an account's synced properties from a stream into sixteen typed receive fields. The
 * constructor reserves sixteen slots and registers every field with a small number and this
 * object. StartProperty, EndProperty and Clear each call the base version first, then visit the
 * fields in that same registration order. OnPropertyUpdate reads a 16-bit value off the stream
 * ahead of each update and hands it, with the byte channel, to the inherited OnUpdate. Only
 * GMLevel, AccumulateLoginRewardList and ReconnectToken are public; the rest are private.
 */
using SyncServerShare;

[GenReceiveProperty]
public class AccountReceiveProperty : ViReceiveProperty
{
	/// <summary>
	/// Equals the number of fields registered in the constructor and the count passed to
	/// ReservePropertySize; when adding a field, change all three together.
	/// </summary>
	public static readonly int SIZE = 16;
	/// <summary>
	/// Has no initializer, so as a static readonly int it holds 0 when the constructor passes it to
	/// ReserveIdxPropertySize.
	/// </summary>
	public static readonly int INDEX_PROPERTY_COUNT;

	private ViReceiveDataString AccountName = new ViReceiveDataString();
	private ViReceiveDataUInt64 DataVersion = new ViReceiveDataUInt64();
	private ViReceiveDataString PassWord = new ViReceiveDataString();
	private ViReceiveDataUInt64 PlayerID = new ViReceiveDataUInt64();
	private ViReceiveDataString PlayerName = new ViReceiveDataString();
	private ViReceiveDataString IP = new ViReceiveDataString();
	public ViReceiveDataUInt8 GMLevel = new ViReceiveDataUInt8();	//GM等级
	private ViReceiveDataInt64 LastOnlineTime1970 = new ViReceiveDataInt64();	//最后上线时间
	private ViReceiveDataInt64 LastOfflineTime1970 = new ViReceiveDataInt64();	//最后下线时间
	public ViReceiveDataArray<ReceiveDataUInt32Property, UInt32Property> AccumulateLoginRewardList = new ViReceiveDataArray<ReceiveDataUInt32Property, UInt32Property>();	//玩家登录累计奖励
	private ViReceiveDataString DeviceID = new ViReceiveDataString();	//设备唯一标识
	private ViReceiveDataUInt8 ThirdChannel = new ViReceiveDataUInt8();	//第三方渠道
	private ViReceiveDataUInt64 CreateTime = new ViReceiveDataUInt64();	//创建时间总是要来的
	private ViReceiveDataInt32 AccumulateOnlineDuration = new ViReceiveDataInt32();	//累计在线时长
	private ViReceiveDataInt32 LastOnlineDuration = new ViReceiveDataInt32();	//最近一次上线时长
	public ViReceiveDataString ReconnectToken = new ViReceiveDataString();	//重连验证标识符

	public AccountReceiveProperty()
	{
		ReservePropertySize(16);

		AccountName.RegisterTo(1, this);	//账户名字
		DataVersion.RegisterTo(1, this);	//玩家存档数据版本号
		PassWord.RegisterTo(1, this);	//帐号登陆PassWord
		PlayerID.RegisterTo(1, this);	//玩家ID
		PlayerName.RegisterTo(1, this);	//玩家名字
		IP.RegisterTo(1, this);	//账户创建时的ip，只在登录时发，或者GM查询时发		
		// GMLevel and AccumulateLoginRewardList register with 3 and ReconnectToken with 2, while
		// every other field uses 1.
		GMLevel.RegisterTo(3, this);	//GM等级
		LastOnlineTime1970.RegisterTo(1, this);	//最后上线时间
		LastOfflineTime1970.RegisterTo(1, this);	//最后下线时间
		AccumulateLoginRewardList.RegisterTo(3, this);	//玩家登录累计奖励
		DeviceID.RegisterTo(1, this);	//设备唯一标识
		ThirdChannel.RegisterTo(1, this);	//第三方渠道
		CreateTime.RegisterTo(1, this);	//创建时间总是要来的
		AccumulateOnlineDuration.RegisterTo(1, this);	//累计在线时长
		LastOnlineDuration.RegisterTo(1, this);	//最近一次上线时长
		ReconnectToken.RegisterTo(2, this);	//重连验证标识符

		ReserveIdxPropertySize(INDEX_PROPERTY_COUNT);
	}// end func

	public override void OnPropertyUpdate(byte channel, ViIStream IS, ViEntity entity)
	{
		ushort Channel;
		// The 16-bit value is taken from the stream first, before anything OnUpdate reads for the
		// fields.
		IS.Read(out Channel);
		OnUpdate(Channel, channel, IS, entity);
	}// end func

	public override void StartProperty(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Base state starts before any field reads from IS; the fields then follow the
		// constructor's registration order, which End and Clear repeat.
		base.StartProperty(channelMask, IS, entity);

		AccountName.Start(channelMask, IS, entity);
		DataVersion.Start(channelMask, IS, entity);
		PassWord.Start(channelMask, IS, entity);
		PlayerID.Start(channelMask, IS, entity);
		PlayerName.Start(channelMask, IS, entity);
		IP.Start(channelMask, IS, entity);
		GMLevel.Start(channelMask, IS, entity);
		LastOnlineTime1970.Start(channelMask, IS, entity);
		LastOfflineTime1970.Start(channelMask, IS, entity);
		AccumulateLoginRewardList.Start(channelMask, IS, entity);
		DeviceID.Start(channelMask, IS, entity);
		ThirdChannel.Start(channelMask, IS, entity);
		CreateTime.Start(channelMask, IS, entity);
		AccumulateOnlineDuration.Start(channelMask, IS, entity);
		LastOnlineDuration.Start(channelMask, IS, entity);
		ReconnectToken.Start(channelMask, IS, entity);
	}// end func

	public override void EndProperty(ViEntity entity)
	{
		base.EndProperty(entity);

		AccountName.End(entity);
		DataVersion.End(entity);
		PassWord.End(entity);
		PlayerID.End(entity);
		PlayerName.End(entity);
		IP.End(entity);
		GMLevel.End(entity);
		LastOnlineTime1970.End(entity);
		LastOfflineTime1970.End(entity);
		AccumulateLoginRewardList.End(entity);
		DeviceID.End(entity);
		ThirdChannel.End(entity);
		CreateTime.End(entity);
		AccumulateOnlineDuration.End(entity);
		LastOnlineDuration.End(entity);
		ReconnectToken.End(entity);
	}// end func

	public override void Clear()
	{
		// Resets the base first, then each of the sixteen fields.
		base.Clear();

		AccountName.Clear();
		DataVersion.Clear();
		PassWord.Clear();
		PlayerID.Clear();
		PlayerName.Clear();
		IP.Clear();
		GMLevel.Clear();
		LastOnlineTime1970.Clear();
		LastOfflineTime1970.Clear();
		AccumulateLoginRewardList.Clear();
		DeviceID.Clear();
		ThirdChannel.Clear();
		CreateTime.Clear();
		AccumulateOnlineDuration.Clear();
		LastOnlineDuration.Clear();
		ReconnectToken.Clear();
	}// end func
}// end class
