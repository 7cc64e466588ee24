/// <summary>
/// Holds the received fields of one record as ViReceiveData members and runs their lifecycle as a
/// group. The constructor reserves property slots, registers every member with this object under a
/// channel bit mask, and then reserves index slots. StartProperty, EndProperty and Clear each call
/// the base first and then walk the members in the constructor's registration order.
/// OnPropertyUpdate reads a 16-bit value from the stream and passes it to the inherited OnUpdate.
/// Each member gets the same stream and entity in turn, so member order matters wherever the stream
/// is read.
/// </summary>
public class GameRecordReceiveProperty : ViReceiveProperty
{
    /// <summary>
    /// This field has no initializer and is not assigned in this class, so it keeps the default 0
    /// and the constructor reserves zero index slots.
    /// </summary>
    public static readonly int INDEX_PROPERTY_COUNT;
    private ViReceiveDataString GameRecordName = new ViReceiveDataString();
    private ViReceiveDataUInt64 DataVersion = new ViReceiveDataUInt64();
    private ViReceiveDataInt32 MaxOnlinePlayer = new ViReceiveDataInt32();
    private ViReceiveDataUInt64 MaxEmailID = new ViReceiveDataUInt64();
    private ViReceiveDataInt64 OpenServerTime = new ViReceiveDataInt64();
    /// <summary>
    /// Each dictionary's type arguments pair a stream type with its key type (here ViStreamInt32
    /// with int) and a receive wrapper with the value type it fills (ReceiveDataMailProperty with
    /// MailProperty).
    /// </summary>
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataMailProperty,MailProperty> AllMailReocrd = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataMailProperty,MailProperty>();
    /// <summary>
    /// This member is public and is the only one registered with channel bit 2 as well as bit 0.
    /// </summary>
    public ViReceiveDataDictionary<ViStreamUInt32,uint,ReceiveDataGlobalTrialProperty,GlobalTrialProperty> GlobalTrialPropertyList = new ViReceiveDataDictionary<ViStreamUInt32,uint,ReceiveDataGlobalTrialProperty,GlobalTrialProperty>();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataArenaLogProperty,ArenaLogProperty> ArenaLogList = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataArenaLogProperty,ArenaLogProperty>();
    /// <summary>
    /// This is a nested receive property, not a scalar or dictionary. It is registered and started
    /// exactly like the other members, with mask 3.
    /// </summary>
    public ReceiveDataActiveShopProperty ActiveCard = new ReceiveDataActiveShopProperty();
    public ReceiveDataHotCardProperty HotCard = new ReceiveDataHotCardProperty();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataTreasureBoxProperty,TreasureBoxProperty> TreasureBoxList = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataTreasureBoxProperty,TreasureBoxProperty>();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataFriendBoxProperty,FriendBoxProperty> FriendBoxList = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataFriendBoxProperty,FriendBoxProperty>();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataFriendDoubleFriendProperty,FriendDoubleFriendProperty> FriendDoubleDataList = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataFriendDoubleFriendProperty,FriendDoubleFriendProperty>();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataFriendDoubleProperty,FriendDoubleProperty> FriendApplyList = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataFriendDoubleProperty,FriendDoubleProperty>();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataFriendDoubleProperty,FriendDoubleProperty> FriendBlackList = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataFriendDoubleProperty,FriendDoubleProperty>();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataFriendDoubleProperty,FriendDoubleProperty> FriendSendEnergyList = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataFriendDoubleProperty,FriendDoubleProperty>();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataGlobalExpeditionProperty,GlobalExpeditionProperty> GlobalExpeditionList = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataGlobalExpeditionProperty,GlobalExpeditionProperty>();
    /// <summary>
    /// The keys are sbyte, so this dictionary can hold at most 256 distinct keys (-128 to 127).
    /// </summary>
    private ViReceiveDataDictionary<ViStreamInt8,sbyte,ReceiveDataInt32Property,Int32Property> EightDaySellItemNum = new ViReceiveDataDictionary<ViStreamInt8,sbyte,ReceiveDataInt32Property,Int32Property>();
    private ViReceiveDataInt32 FoundationTotalNum = new ViReceiveDataInt32();
    private ViReceiveDataInt64 ZhuZaiOwner = new ViReceiveDataInt64();
    private ViReceiveDataInt32 ZhuZaiAvatar = new ViReceiveDataInt32();
    private ViReceiveDataString ZhuZaiName = new ViReceiveDataString();
    private ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataInt64Property,Int64Property> OperateActivityResetTime = new ViReceiveDataDictionary<ViStreamInt32,int,ReceiveDataInt64Property,Int64Property>();
    /// <summary>
    /// The order here is required: slots are reserved before any member registers, and index slots
    /// are reserved only after all 23 members are registered.
    /// </summary>
    public GameRecordReceiveProperty()
    {
        // SIZE is declared further down, but static initializers run before any instance
        // constructor, so it already reads 28 here.
        this.ReservePropertySize(GameRecordReceiveProperty.SIZE);
        // A mask of 1 sets bit 0 only. Every member in this class includes bit 0, and most of them
        // use nothing else.
        this.GameRecordName.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.DataVersion.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.MaxOnlinePlayer.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.MaxEmailID.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.OpenServerTime.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.AllMailReocrd.RegisterTo((ushort)1, (ViReceiveProperty)this);
        // (1 << 0) | (1 << 2) = 1 | 4 = 5, which sets channel bits 0 and 2.
        this.GlobalTrialPropertyList.RegisterTo((ushort)((1 << 0) | (1 << 2)), (ViReceiveProperty)this);
        this.ArenaLogList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        // (1 << 0) | (1 << 1) = 1 | 2 = 3, which sets channel bits 0 and 1. HotCard uses the same
        // mask.
        this.ActiveCard.RegisterTo((ushort)((1 << 0) | (1 << 1)), (ViReceiveProperty)this);
        this.HotCard.RegisterTo((ushort)((1 << 0) | (1 << 1)), (ViReceiveProperty)this);
        this.TreasureBoxList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.FriendBoxList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.FriendDoubleDataList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.FriendApplyList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.FriendBlackList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.FriendSendEnergyList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.GlobalExpeditionList.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.EightDaySellItemNum.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.FoundationTotalNum.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.ZhuZaiOwner.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.ZhuZaiAvatar.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.ZhuZaiName.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.OperateActivityResetTime.RegisterTo((ushort)1, (ViReceiveProperty)this);
        this.ReserveIdxPropertySize(GameRecordReceiveProperty.INDEX_PROPERTY_COUNT);
    }
    public static readonly int SIZE = 28;

    /// <summary>
    /// Reads the leading ushort first, so the stream is positioned just past it when OnUpdate
    /// continues reading. The channel byte is passed on unchanged.
    /// </summary>
    public override void OnPropertyUpdate(byte channel, ViIStream IS, ViEntity entity)
    {
        ushort _val;
        IS.Read(out _val);
        this.OnUpdate(_val, channel, IS, entity);
    }

    /// <summary>
    /// The base runs first, then each member gets the same mask, stream and entity in registration
    /// order. The members share IS, so keep this order in step with the constructor when adding or
    /// moving a member.
    /// </summary>
    public override void StartProperty(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        base.StartProperty(channelMask, IS, entity);
        this.GameRecordName.Start(channelMask, IS, entity);
        this.DataVersion.Start(channelMask, IS, entity);
        this.MaxOnlinePlayer.Start(channelMask, IS, entity);
        this.MaxEmailID.Start(channelMask, IS, entity);
        this.OpenServerTime.Start(channelMask, IS, entity);
        this.AllMailReocrd.Start(channelMask, IS, entity);
        this.GlobalTrialPropertyList.Start(channelMask, IS, entity);
        this.ArenaLogList.Start(channelMask, IS, entity);
        this.ActiveCard.Start(channelMask, IS, entity);
        this.HotCard.Start(channelMask, IS, entity);
        this.TreasureBoxList.Start(channelMask, IS, entity);
        this.FriendBoxList.Start(channelMask, IS, entity);
        this.FriendDoubleDataList.Start(channelMask, IS, entity);
        this.FriendApplyList.Start(channelMask, IS, entity);
        this.FriendBlackList.Start(channelMask, IS, entity);
        this.FriendSendEnergyList.Start(channelMask, IS, entity);
        this.GlobalExpeditionList.Start(channelMask, IS, entity);
        this.EightDaySellItemNum.Start(channelMask, IS, entity);
        this.FoundationTotalNum.Start(channelMask, IS, entity);
        this.ZhuZaiOwner.Start(channelMask, IS, entity);
        this.ZhuZaiAvatar.Start(channelMask, IS, entity);
        this.ZhuZaiName.Start(channelMask, IS, entity);
        this.OperateActivityResetTime.Start(channelMask, IS, entity);
    }

    /// <summary>
    /// Mirrors StartProperty: the base runs first, then each member's End in the same order.
    /// </summary>
    public override void EndProperty(ViEntity entity)
    {
        base.EndProperty(entity);
        this.GameRecordName.End(entity);
        this.DataVersion.End(entity);
        this.MaxOnlinePlayer.End(entity);
        this.MaxEmailID.End(entity);
        this.OpenServerTime.End(entity);
        this.AllMailReocrd.End(entity);
        this.GlobalTrialPropertyList.End(entity);
        this.ArenaLogList.End(entity);
        this.ActiveCard.End(entity);
        this.HotCard.End(entity);
        this.TreasureBoxList.End(entity);
        this.FriendBoxList.End(entity);
        this.FriendDoubleDataList.End(entity);
        this.FriendApplyList.End(entity);
        this.FriendBlackList.End(entity);
        this.FriendSendEnergyList.End(entity);
        this.GlobalExpeditionList.End(entity);
        this.EightDaySellItemNum.End(entity);
        this.FoundationTotalNum.End(entity);
        this.ZhuZaiOwner.End(entity);
        this.ZhuZaiAvatar.End(entity);
        this.ZhuZaiName.End(entity);
        this.OperateActivityResetTime.End(entity);
    }

    /// <summary>
    /// The base is cleared first, then all 23 members. A new member must be added here and also in
    /// the constructor, StartProperty and EndProperty.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        this.GameRecordName.Clear();
        this.DataVersion.Clear();
        this.MaxOnlinePlayer.Clear();
        this.MaxEmailID.Clear();
        this.OpenServerTime.Clear();
        this.AllMailReocrd.Clear();
        this.GlobalTrialPropertyList.Clear();
        this.ArenaLogList.Clear();
        this.ActiveCard.Clear();
        this.HotCard.Clear();
        this.TreasureBoxList.Clear();
        this.FriendBoxList.Clear();
        this.FriendDoubleDataList.Clear();
        this.FriendApplyList.Clear();
        this.FriendBlackList.Clear();
        this.FriendSendEnergyList.Clear();
        this.GlobalExpeditionList.Clear();
        this.EightDaySellItemNum.Clear();
        this.FoundationTotalNum.Clear();
        this.ZhuZaiOwner.Clear();
        this.ZhuZaiAvatar.Clear();
        this.ZhuZaiName.Clear();
        this.OperateActivityResetTime.Clear();
    }

}
