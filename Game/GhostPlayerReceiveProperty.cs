/// <summary>
/// Holds the received fields of a player record as ViReceiveData members and runs their lifecycle
/// as a group. It follows the same pattern as the record holder above. The constructor reserves
/// slots, registers each member with a channel mask, and then reserves index slots. StartProperty,
/// EndProperty and Clear call the base and then each member in registration order. OnPropertyUpdate
/// reads a ushort and passes it to the inherited OnUpdate.
/// </summary>
public class GhostPlayerReceiveProperty : ViReceiveProperty
{
    /// <summary>
    /// With no initializer and no assignment in this class, this stays 0, so ReserveIdxPropertySize
    /// reserves nothing.
    /// </summary>
    public static readonly int INDEX_PROPERTY_COUNT;
    private ViReceiveDataString GhostPlayerName = new ViReceiveDataString();
    private ViReceiveDataInt64 PlayerID = new ViReceiveDataInt64();
    private ViReceiveDataInt16 Level = new ViReceiveDataInt16();
    private ViReceiveDataInt32 ShowID = new ViReceiveDataInt32();
    private ViReceiveDataInt32 Power = new ViReceiveDataInt32();
    private ViReceiveDataInt64 OfflineTime = new ViReceiveDataInt64();
    private ViReceiveDataInt8 VipLv = new ViReceiveDataInt8();
    private ViReceiveDataInt32 GuildID = new ViReceiveDataInt32();
    /// <summary>
    /// The keys are sbyte read through ViStreamInt8, which limits this dictionary to 256 distinct
    /// keys.
    /// </summary>
    private ViReceiveDataDictionary<ViStreamInt8,sbyte,ReceiveDataGhostRankInfo,GhostRankInfo> RankList = new ViReceiveDataDictionary<ViStreamInt8,sbyte,ReceiveDataGhostRankInfo,GhostRankInfo>();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataDBHeroRank,DBHeroRank> HeroRankList = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataDBHeroRank,DBHeroRank>();
    /// <summary>
    /// This is a nested receive property, registered and started like the scalar members.
    /// </summary>
    private ReceiveDataArenaProperty ArenaInfo = new ReceiveDataArenaProperty();
    private ViReceiveDataString DominateAttrList = new ViReceiveDataString();
    private ViReceiveDataInt8 EquipedBadget = new ViReceiveDataInt8();
    /// <summary>
    /// This is the only array member in this class. It takes a receive wrapper and a value type but
    /// no key types, unlike the dictionaries.
    /// </summary>
    private ViReceiveDataArray<ReceiveDataOfflineRechargeProperty,OfflineRechargeProperty> OfflineRechargeList = new ViReceiveDataArray<ReceiveDataOfflineRechargeProperty,OfflineRechargeProperty>();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataInt64Property,Int64Property> OperateActivityVersion = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataInt64Property,Int64Property>();
    private ViReceiveDataString GTClientID = new ViReceiveDataString();
    private ViReceiveDataInt8 IsPushClosed = new ViReceiveDataInt8();
    /// <summary>
    /// This is the only public member and the only one registered with mask 3 instead of 1.
    /// </summary>
    public ViReceiveDataUInt64 CreateTime = new ViReceiveDataUInt64();
    private ViReceiveDataInt8 DisableLogin = new ViReceiveDataInt8();
    private ViReceiveDataInt64 DisableChatTime = new ViReceiveDataInt64();
    /// <summary>
    /// This dictionary is keyed by long read through ViStreamInt64, so it takes the widest keys in
    /// this class.
    /// </summary>
    private ViReceiveDataDictionary<ViStreamInt64,long,ReceiveDataRechargeOrderInfo,RechargeOrderInfo> RechargeOrderList = new ViReceiveDataDictionary<ViStreamInt64,long,ReceiveDataRechargeOrderInfo,RechargeOrderInfo>();
    /// <summary>
    /// Slots are reserved before registration and index slots after it. All 21 members register
    /// against this instance.
    /// </summary>
    public GhostPlayerReceiveProperty()
    {
        this.ReservePropertySize(GhostPlayerReceiveProperty.SIZE);
        // A mask of 1 sets channel bit 0 only. Every member here includes bit 0.
        this.GhostPlayerName.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.PlayerID.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.Level.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.ShowID.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.Power.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.OfflineTime.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.VipLv.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.GuildID.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.RankList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.HeroRankList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.ArenaInfo.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.DominateAttrList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.EquipedBadget.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.OfflineRechargeList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.OperateActivityVersion.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.GTClientID.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.IsPushClosed.RegisterTo((ushort)1, (ViReceiveProperty)this);
        // (1 << 0) | (1 << 1) = 3, which sets channel bits 0 and 1.
        this.CreateTime.RegisterTo((ushort)((1 << 0) | (1 << 1)), (ViReceiveProperty)this);
        this.DisableLogin.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.DisableChatTime.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.RechargeOrderList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.ReserveIdxPropertySize(GhostPlayerReceiveProperty.INDEX_PROPERTY_COUNT);
    }
    /// <summary>
    /// Static initializers run before the constructor, so ReservePropertySize already sees 23 even
    /// though this declaration comes after it.
    /// </summary>
    public static readonly int SIZE = 23;

    /// <summary>
    /// The leading ushort is consumed here, before OnUpdate reads the rest of the stream. The
    /// channel byte is forwarded unchanged.
    /// </summary>
    public override void OnPropertyUpdate(byte channel, ViIStream IS, ViEntity entity)
    {
        ushort _val;
        IS.Read(out _val);
        this.OnUpdate(_val, channel, IS, entity);
    }

    /// <summary>
    /// The base starts first, then each member in constructor order, all sharing the same stream.
    /// Keep this order matching the registrations when you change members.
    /// </summary>
    public override void StartProperty(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        base.StartProperty(channelMask, IS, entity);
        this.GhostPlayerName.Start(channelMask, IS, entity);
        this.PlayerID.Start(channelMask, IS, entity);
        this.Level.Start(channelMask, IS, entity);
        this.ShowID.Start(channelMask, IS, entity);
        this.Power.Start(channelMask, IS, entity);
        this.OfflineTime.Start(channelMask, IS, entity);
        this.VipLv.Start(channelMask, IS, entity);
        this.GuildID.Start(channelMask, IS, entity);
        this.RankList.Start(channelMask, IS, entity);
        this.HeroRankList.Start(channelMask, IS, entity);
        this.ArenaInfo.Start(channelMask, IS, entity);
        this.DominateAttrList.Start(channelMask, IS, entity);
        this.EquipedBadget.Start(channelMask, IS, entity);
        this.OfflineRechargeList.Start(channelMask, IS, entity);
        this.OperateActivityVersion.Start(channelMask, IS, entity);
        this.GTClientID.Start(channelMask, IS, entity);
        this.IsPushClosed.Start(channelMask, IS, entity);
        this.CreateTime.Start(channelMask, IS, entity);
        this.DisableLogin.Start(channelMask, IS, entity);
        this.DisableChatTime.Start(channelMask, IS, entity);
        this.RechargeOrderList.Start(channelMask, IS, entity);
    }

    /// <summary>
    /// The base ends first, then each member in the same order as StartProperty.
    /// </summary>
    public override void EndProperty(ViEntity entity)
    {
        base.EndProperty(entity);
        this.GhostPlayerName.End(entity);
        this.PlayerID.End(entity);
        this.Level.End(entity);
        this.ShowID.End(entity);
        this.Power.End(entity);
        this.OfflineTime.End(entity);
        this.VipLv.End(entity);
        this.GuildID.End(entity);
        this.RankList.End(entity);
        this.HeroRankList.End(entity);
        this.ArenaInfo.End(entity);
        this.DominateAttrList.End(entity);
        this.EquipedBadget.End(entity);
        this.OfflineRechargeList.End(entity);
        this.OperateActivityVersion.End(entity);
        this.GTClientID.End(entity);
        this.IsPushClosed.End(entity);
        this.CreateTime.End(entity);
        this.DisableLogin.End(entity);
        this.DisableChatTime.End(entity);
        this.RechargeOrderList.End(entity);
    }

    /// <summary>
    /// The base is cleared first, then all 21 members. Any added member needs a line here as well
    /// as in the constructor, StartProperty and EndProperty.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        this.GhostPlayerName.Clear();
        this.PlayerID.Clear();
        this.Level.Clear();
        this.ShowID.Clear();
        this.Power.Clear();
        this.OfflineTime.Clear();
        this.VipLv.Clear();
        this.GuildID.Clear();
        this.RankList.Clear();
        this.HeroRankList.Clear();
        this.ArenaInfo.Clear();
        this.DominateAttrList.Clear();
        this.EquipedBadget.Clear();
        this.OfflineRechargeList.Clear();
        this.OperateActivityVersion.Clear();
        this.GTClientID.Clear();
        this.IsPushClosed.Clear();
        this.CreateTime.Clear();
        this.DisableLogin.Clear();
        this.DisableChatTime.Clear();
        this.RechargeOrderList.Clear();
    }

}
