/// <summary>
/// Eleven receiver nodes, each derived from ViReceiveDataNode, hold one typed child receiver per
/// field and forward every lifecycle call to those children in declaration order. Start (by channel
/// or by channel mask) walks the children with the same stream and entity and links each one back
/// through Parent. End and Clear repeat the walk and then call the base. RegisterTo hands each
/// child the same mask and property, and StartByArray does that with the node itself as the
/// property. An implicit operator copies the children's values into a new plain object of the
/// matching type.
/// </summary>
public class ReceiveDataChipProperty : ViReceiveDataNode
{
    /// <summary>
    /// Each field initializer creates its own child receiver, so every node owns all eight children
    /// from construction onward. The order of these fields is the order every method below visits
    /// them.
    /// </summary>
    public ViReceiveDataUInt32 ChipTemplateID = new ViReceiveDataUInt32();
    public ViReceiveDataUInt32 ChipCount = new ViReceiveDataUInt32();
    public ViReceiveDataUInt64 PlayerID = new ViReceiveDataUInt64();
    public ViReceiveDataUInt32 ShowTemplateID = new ViReceiveDataUInt32();
    /// <summary>
    /// PlayerName is the only text child here. The conversion at the bottom turns it into a string
    /// and turns the other seven into unsigned numeric values.
    /// </summary>
    public ViReceiveDataString PlayerName = new ViReceiveDataString();
    public ViReceiveDataUInt16 PlayerLevel = new ViReceiveDataUInt16();
    public ViReceiveDataUInt32 FightPower = new ViReceiveDataUInt32();
    public ViReceiveDataUInt64 FreezeTime = new ViReceiveDataUInt64();
    /// <summary>
    /// The body is empty because the field initializers have already created every child before it
    /// runs.
    /// </summary>
    public ReceiveDataChipProperty()
    {
    }
    /// <summary>
    /// SIZE equals the number of child receivers declared above, here eight. Adding or removing a
    /// field means changing this count and every per-child list below together.
    /// </summary>
    public static readonly int SIZE = 8;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            ChipTemplateID.Start(channel, IS, entity);
        // Parent is assigned only after this child's Start returns, so whatever runs inside that
        // Start runs before this assignment on the current pass.
        ChipTemplateID.Parent = this;
        ChipCount.Start(channel, IS, entity);
        ChipCount.Parent = this;
        PlayerID.Start(channel, IS, entity);
        PlayerID.Parent = this;
        ShowTemplateID.Start(channel, IS, entity);
        ShowTemplateID.Parent = this;
        PlayerName.Start(channel, IS, entity);
        PlayerName.Parent = this;
        PlayerLevel.Start(channel, IS, entity);
        PlayerLevel.Parent = this;
        FightPower.Start(channel, IS, entity);
        FightPower.Parent = this;
        FreezeTime.Start(channel, IS, entity);
        FreezeTime.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            ChipTemplateID.Start(channelMask, IS, entity);
        ChipTemplateID.Parent = this;
        ChipCount.Start(channelMask, IS, entity);
        ChipCount.Parent = this;
        PlayerID.Start(channelMask, IS, entity);
        PlayerID.Parent = this;
        ShowTemplateID.Start(channelMask, IS, entity);
        ShowTemplateID.Parent = this;
        PlayerName.Start(channelMask, IS, entity);
        PlayerName.Parent = this;
        PlayerLevel.Start(channelMask, IS, entity);
        PlayerLevel.Parent = this;
        FightPower.Start(channelMask, IS, entity);
        FightPower.Parent = this;
        FreezeTime.Start(channelMask, IS, entity);
        FreezeTime.Parent = this;
    }
    public override void End(ViEntity entity)
    {            ChipTemplateID.End(entity);
        ChipCount.End(entity);
        PlayerID.End(entity);
        ShowTemplateID.End(entity);
        PlayerName.End(entity);
        PlayerLevel.End(entity);
        FightPower.End(entity);
        FreezeTime.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            ChipTemplateID.Clear();
        ChipCount.Clear();
        PlayerID.Clear();
        ShowTemplateID.Clear();
        PlayerName.Clear();
        PlayerLevel.Clear();
        FightPower.Clear();
        FreezeTime.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            ChipTemplateID.RegisterTo(channelMask, property);
        ChipCount.RegisterTo(channelMask, property);
        PlayerID.RegisterTo(channelMask, property);
        ShowTemplateID.RegisterTo(channelMask, property);
        PlayerName.RegisterTo(channelMask, property);
        PlayerLevel.RegisterTo(channelMask, property);
        FightPower.RegisterTo(channelMask, property);
        FreezeTime.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        // All children are registered against this node itself, cast to ViReceiveProperty. The
        // mask is the constant ViConstValueDefine.MAX_UINT16 rather than a caller-chosen value.
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// This lets a receiver be used wherever a ChipProperty is expected, for example "ChipProperty
    /// p = node;". Each conversion builds a new ChipProperty from what the children's casts return
    /// at that moment.
    /// </summary>
    public static implicit operator ChipProperty(ReceiveDataChipProperty data)
    {
        var value = new ChipProperty();
        // Each explicit cast goes through the child receiver's own conversion. The target types
        // (uint, ulong, ushort, string) correspond one for one to the receiver types declared
        // above.
        value.ChipTemplateID = (uint)data.ChipTemplateID;
        value.ChipCount = (uint)data.ChipCount;
        value.PlayerID = (ulong)data.PlayerID;
        value.ShowTemplateID = (uint)data.ShowTemplateID;
        value.PlayerName = (string)data.PlayerName;
        value.PlayerLevel = (ushort)data.PlayerLevel;
        value.FightPower = (uint)data.FightPower;
        // If data is null, the first member access above throws a NullReferenceException.
        // Otherwise the filled object is returned.
        value.FreezeTime = (ulong)data.FreezeTime;		return value;
    }
}
/// <summary>
/// Receiver for a four-field record: an 8-bit unsigned type, two 64-bit unsigned values and one
/// text field. It uses the same child-forwarding pattern as the node above.
/// </summary>
public class ReceiveDataConsumeItems : ViReceiveDataNode
{
    /// <summary>
    /// ItemType is an 8-bit unsigned receiver and becomes a byte when converted, so its value lies
    /// in 0 to 255.
    /// </summary>
    public ViReceiveDataUInt8 ItemType = new ViReceiveDataUInt8();
    public ViReceiveDataUInt64 ItemID = new ViReceiveDataUInt64();
    public ViReceiveDataUInt64 ItemCount = new ViReceiveDataUInt64();
    public ViReceiveDataString AppendInfo = new ViReceiveDataString();
    public ReceiveDataConsumeItems()
    {
    }
    /// <summary>
    /// There are four children (ItemType, ItemID, ItemCount, AppendInfo), so SIZE is 4.
    /// </summary>
    public static readonly int SIZE = 4;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            ItemType.Start(channel, IS, entity);
        ItemType.Parent = this;
        ItemID.Start(channel, IS, entity);
        ItemID.Parent = this;
        ItemCount.Start(channel, IS, entity);
        ItemCount.Parent = this;
        AppendInfo.Start(channel, IS, entity);
        AppendInfo.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            ItemType.Start(channelMask, IS, entity);
        ItemType.Parent = this;
        ItemID.Start(channelMask, IS, entity);
        ItemID.Parent = this;
        ItemCount.Start(channelMask, IS, entity);
        ItemCount.Parent = this;
        AppendInfo.Start(channelMask, IS, entity);
        AppendInfo.Parent = this;
    }
    public override void End(ViEntity entity)
    {            ItemType.End(entity);
        ItemID.End(entity);
        ItemCount.End(entity);
        AppendInfo.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            ItemType.Clear();
        ItemID.Clear();
        ItemCount.Clear();
        AppendInfo.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            ItemType.RegisterTo(channelMask, property);
        ItemID.RegisterTo(channelMask, property);
        ItemCount.RegisterTo(channelMask, property);
        AppendInfo.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// ItemType is cast to byte and both 64-bit counts to ulong, matching the receiver widths so no
    /// value is narrowed at this step.
    /// </summary>
    public static implicit operator ConsumeItems(ReceiveDataConsumeItems data)
    {
        var value = new ConsumeItems();
        value.ItemType = (byte)data.ItemType;
        value.ItemID = (ulong)data.ItemID;
        value.ItemCount = (ulong)data.ItemCount;
        value.AppendInfo = (string)data.AppendInfo;		return value;
    }
}
/// <summary>
/// Nine-child receiver with mixed signedness: MailIndex is signed 64-bit, MailID signed 8-bit,
/// ActionType signed 16-bit and ActionParam signed 32-bit. DeliverID, ReadState and SendTime are
/// unsigned, and Context and RewardStr are text.
/// </summary>
public class ReceiveDataMailProperty : ViReceiveDataNode
{
    public ViReceiveDataInt64 MailIndex = new ViReceiveDataInt64();
    /// <summary>
    /// MailID is a signed 8-bit receiver and is converted to sbyte, so its value lies in -128 to
    /// 127.
    /// </summary>
    public ViReceiveDataInt8 MailID = new ViReceiveDataInt8();
    public ViReceiveDataUInt64 DeliverID = new ViReceiveDataUInt64();
    public ViReceiveDataUInt8 ReadState = new ViReceiveDataUInt8();
    public ViReceiveDataUInt64 SendTime = new ViReceiveDataUInt64();
    public ViReceiveDataString Context = new ViReceiveDataString();
    public ViReceiveDataInt16 ActionType = new ViReceiveDataInt16();
    public ViReceiveDataInt32 ActionParam = new ViReceiveDataInt32();
    public ViReceiveDataString RewardStr = new ViReceiveDataString();
    public ReceiveDataMailProperty()
    {
    }
    /// <summary>
    /// Nine children are declared above, so SIZE is 9.
    /// </summary>
    public static readonly int SIZE = 9;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            MailIndex.Start(channel, IS, entity);
        MailIndex.Parent = this;
        MailID.Start(channel, IS, entity);
        MailID.Parent = this;
        DeliverID.Start(channel, IS, entity);
        DeliverID.Parent = this;
        ReadState.Start(channel, IS, entity);
        ReadState.Parent = this;
        SendTime.Start(channel, IS, entity);
        SendTime.Parent = this;
        Context.Start(channel, IS, entity);
        Context.Parent = this;
        ActionType.Start(channel, IS, entity);
        ActionType.Parent = this;
        ActionParam.Start(channel, IS, entity);
        ActionParam.Parent = this;
        RewardStr.Start(channel, IS, entity);
        RewardStr.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            MailIndex.Start(channelMask, IS, entity);
        MailIndex.Parent = this;
        MailID.Start(channelMask, IS, entity);
        MailID.Parent = this;
        DeliverID.Start(channelMask, IS, entity);
        DeliverID.Parent = this;
        ReadState.Start(channelMask, IS, entity);
        ReadState.Parent = this;
        SendTime.Start(channelMask, IS, entity);
        SendTime.Parent = this;
        Context.Start(channelMask, IS, entity);
        Context.Parent = this;
        ActionType.Start(channelMask, IS, entity);
        ActionType.Parent = this;
        ActionParam.Start(channelMask, IS, entity);
        ActionParam.Parent = this;
        RewardStr.Start(channelMask, IS, entity);
        RewardStr.Parent = this;
    }
    public override void End(ViEntity entity)
    {            MailIndex.End(entity);
        MailID.End(entity);
        DeliverID.End(entity);
        ReadState.End(entity);
        SendTime.End(entity);
        Context.End(entity);
        ActionType.End(entity);
        ActionParam.End(entity);
        RewardStr.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            MailIndex.Clear();
        MailID.Clear();
        DeliverID.Clear();
        ReadState.Clear();
        SendTime.Clear();
        Context.Clear();
        ActionType.Clear();
        ActionParam.Clear();
        RewardStr.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            MailIndex.RegisterTo(channelMask, property);
        MailID.RegisterTo(channelMask, property);
        DeliverID.RegisterTo(channelMask, property);
        ReadState.RegisterTo(channelMask, property);
        SendTime.RegisterTo(channelMask, property);
        Context.RegisterTo(channelMask, property);
        ActionType.RegisterTo(channelMask, property);
        ActionParam.RegisterTo(channelMask, property);
        RewardStr.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// Each cast keeps the child's signedness: MailIndex becomes long, MailID sbyte, ActionType
    /// short and ActionParam int. Changing a receiver's type means changing its cast here to match.
    /// </summary>
    public static implicit operator MailProperty(ReceiveDataMailProperty data)
    {
        var value = new MailProperty();
        value.MailIndex = (long)data.MailIndex;
        value.MailID = (sbyte)data.MailID;
        value.DeliverID = (ulong)data.DeliverID;
        value.ReadState = (byte)data.ReadState;
        value.SendTime = (ulong)data.SendTime;
        value.Context = (string)data.Context;
        value.ActionType = (short)data.ActionType;
        value.ActionParam = (int)data.ActionParam;
        value.RewardStr = (string)data.RewardStr;		return value;
    }
}
/// <summary>
/// Eight-child receiver in which seven children are unsigned 32-bit and AllIndexID is text.
/// </summary>
public class ReceiveDataTrialProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 Type = new ViReceiveDataUInt32();
    public ViReceiveDataUInt32 DayDamageSum = new ViReceiveDataUInt32();
    public ViReceiveDataUInt32 LastGainMarkID = new ViReceiveDataUInt32();
    public ViReceiveDataUInt32 TrialCount = new ViReceiveDataUInt32();
    public ViReceiveDataUInt32 ResetTime = new ViReceiveDataUInt32();
    public ViReceiveDataString AllIndexID = new ViReceiveDataString();
    public ViReceiveDataUInt32 CurrentParam = new ViReceiveDataUInt32();
    public ViReceiveDataUInt32 TopParam = new ViReceiveDataUInt32();
    public ReceiveDataTrialProperty()
    {
    }
    /// <summary>
    /// The eight children are Type, DayDamageSum, LastGainMarkID, TrialCount, ResetTime,
    /// AllIndexID, CurrentParam and TopParam.
    /// </summary>
    public static readonly int SIZE = 8;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            Type.Start(channel, IS, entity);
        Type.Parent = this;
        DayDamageSum.Start(channel, IS, entity);
        DayDamageSum.Parent = this;
        LastGainMarkID.Start(channel, IS, entity);
        LastGainMarkID.Parent = this;
        TrialCount.Start(channel, IS, entity);
        TrialCount.Parent = this;
        ResetTime.Start(channel, IS, entity);
        ResetTime.Parent = this;
        AllIndexID.Start(channel, IS, entity);
        AllIndexID.Parent = this;
        CurrentParam.Start(channel, IS, entity);
        CurrentParam.Parent = this;
        TopParam.Start(channel, IS, entity);
        TopParam.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            Type.Start(channelMask, IS, entity);
        Type.Parent = this;
        DayDamageSum.Start(channelMask, IS, entity);
        DayDamageSum.Parent = this;
        LastGainMarkID.Start(channelMask, IS, entity);
        LastGainMarkID.Parent = this;
        TrialCount.Start(channelMask, IS, entity);
        TrialCount.Parent = this;
        ResetTime.Start(channelMask, IS, entity);
        ResetTime.Parent = this;
        AllIndexID.Start(channelMask, IS, entity);
        AllIndexID.Parent = this;
        CurrentParam.Start(channelMask, IS, entity);
        CurrentParam.Parent = this;
        TopParam.Start(channelMask, IS, entity);
        TopParam.Parent = this;
    }
    public override void End(ViEntity entity)
    {            Type.End(entity);
        DayDamageSum.End(entity);
        LastGainMarkID.End(entity);
        TrialCount.End(entity);
        ResetTime.End(entity);
        AllIndexID.End(entity);
        CurrentParam.End(entity);
        TopParam.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            Type.Clear();
        DayDamageSum.Clear();
        LastGainMarkID.Clear();
        TrialCount.Clear();
        ResetTime.Clear();
        AllIndexID.Clear();
        CurrentParam.Clear();
        TopParam.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            Type.RegisterTo(channelMask, property);
        DayDamageSum.RegisterTo(channelMask, property);
        LastGainMarkID.RegisterTo(channelMask, property);
        TrialCount.RegisterTo(channelMask, property);
        ResetTime.RegisterTo(channelMask, property);
        AllIndexID.RegisterTo(channelMask, property);
        CurrentParam.RegisterTo(channelMask, property);
        TopParam.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// Every numeric child becomes uint and AllIndexID becomes string, so the result carries
    /// exactly the eight values read above.
    /// </summary>
    public static implicit operator TrialProperty(ReceiveDataTrialProperty data)
    {
        var value = new TrialProperty();
        value.Type = (uint)data.Type;
        value.DayDamageSum = (uint)data.DayDamageSum;
        value.LastGainMarkID = (uint)data.LastGainMarkID;
        value.TrialCount = (uint)data.TrialCount;
        value.ResetTime = (uint)data.ResetTime;
        value.AllIndexID = (string)data.AllIndexID;
        value.CurrentParam = (uint)data.CurrentParam;
        value.TopParam = (uint)data.TopParam;		return value;
    }
}
/// <summary>
/// Smallest record in this group besides the two-child rank node: three unsigned 32-bit children.
/// It follows the same forward-then-base order.
/// </summary>
public class ReceiveDataGlobalTrialProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 Type = new ViReceiveDataUInt32();
    public ViReceiveDataUInt32 TrialID = new ViReceiveDataUInt32();
    public ViReceiveDataUInt32 CreateTime = new ViReceiveDataUInt32();
    public ReceiveDataGlobalTrialProperty()
    {
    }
    /// <summary>
    /// There are three children (Type, TrialID, CreateTime), so SIZE is 3.
    /// </summary>
    public static readonly int SIZE = 3;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            Type.Start(channel, IS, entity);
        Type.Parent = this;
        TrialID.Start(channel, IS, entity);
        TrialID.Parent = this;
        CreateTime.Start(channel, IS, entity);
        CreateTime.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            Type.Start(channelMask, IS, entity);
        Type.Parent = this;
        TrialID.Start(channelMask, IS, entity);
        TrialID.Parent = this;
        CreateTime.Start(channelMask, IS, entity);
        CreateTime.Parent = this;
    }
    public override void End(ViEntity entity)
    {            Type.End(entity);
        TrialID.End(entity);
        CreateTime.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            Type.Clear();
        TrialID.Clear();
        CreateTime.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            Type.RegisterTo(channelMask, property);
        TrialID.RegisterTo(channelMask, property);
        CreateTime.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// Each of the three values is copied as uint into a new GlobalTrialProperty per conversion.
    /// </summary>
    public static implicit operator GlobalTrialProperty(ReceiveDataGlobalTrialProperty data)
    {
        var value = new GlobalTrialProperty();
        value.Type = (uint)data.Type;
        value.TrialID = (uint)data.TrialID;
        value.CreateTime = (uint)data.CreateTime;		return value;
    }
}
/// <summary>
/// Five children of mixed width: two unsigned 16-bit counters, an unsigned 32-bit Flag, a signed
/// 64-bit Time and a signed 8-bit WeekDay.
/// </summary>
public class ReceiveDataControlProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt16 UseCount = new ViReceiveDataUInt16();
    public ViReceiveDataUInt16 BuyCount = new ViReceiveDataUInt16();
    public ViReceiveDataUInt32 Flag = new ViReceiveDataUInt32();
    public ViReceiveDataInt64 Time = new ViReceiveDataInt64();
    public ViReceiveDataInt8 WeekDay = new ViReceiveDataInt8();
    public ReceiveDataControlProperty()
    {
    }
    /// <summary>
    /// There are five children, so SIZE is 5.
    /// </summary>
    public static readonly int SIZE = 5;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            UseCount.Start(channel, IS, entity);
        UseCount.Parent = this;
        BuyCount.Start(channel, IS, entity);
        BuyCount.Parent = this;
        Flag.Start(channel, IS, entity);
        Flag.Parent = this;
        Time.Start(channel, IS, entity);
        Time.Parent = this;
        WeekDay.Start(channel, IS, entity);
        WeekDay.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            UseCount.Start(channelMask, IS, entity);
        UseCount.Parent = this;
        BuyCount.Start(channelMask, IS, entity);
        BuyCount.Parent = this;
        Flag.Start(channelMask, IS, entity);
        Flag.Parent = this;
        Time.Start(channelMask, IS, entity);
        Time.Parent = this;
        WeekDay.Start(channelMask, IS, entity);
        WeekDay.Parent = this;
    }
    public override void End(ViEntity entity)
    {            UseCount.End(entity);
        BuyCount.End(entity);
        Flag.End(entity);
        Time.End(entity);
        WeekDay.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            UseCount.Clear();
        BuyCount.Clear();
        Flag.Clear();
        Time.Clear();
        WeekDay.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            UseCount.RegisterTo(channelMask, property);
        BuyCount.RegisterTo(channelMask, property);
        Flag.RegisterTo(channelMask, property);
        Time.RegisterTo(channelMask, property);
        WeekDay.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// UseCount and BuyCount become ushort (0 to 65535), Time becomes long and WeekDay becomes
    /// sbyte (-128 to 127).
    /// </summary>
    public static implicit operator ControlProperty(ReceiveDataControlProperty data)
    {
        var value = new ControlProperty();
        value.UseCount = (ushort)data.UseCount;
        value.BuyCount = (ushort)data.BuyCount;
        value.Flag = (uint)data.Flag;
        value.Time = (long)data.Time;
        value.WeekDay = (sbyte)data.WeekDay;		return value;
    }
}
/// <summary>
/// Three-child receiver: an unsigned 8-bit Type, an unsigned 32-bit ID and a signed 32-bit Value.
/// </summary>
public class ReceiveDataLootProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt8 Type = new ViReceiveDataUInt8();
    public ViReceiveDataUInt32 ID = new ViReceiveDataUInt32();
    public ViReceiveDataInt32 Value = new ViReceiveDataInt32();
    public ReceiveDataLootProperty()
    {
    }
    /// <summary>
    /// There are three children, so SIZE is 3.
    /// </summary>
    public static readonly int SIZE = 3;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            Type.Start(channel, IS, entity);
        Type.Parent = this;
        ID.Start(channel, IS, entity);
        ID.Parent = this;
        Value.Start(channel, IS, entity);
        Value.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            Type.Start(channelMask, IS, entity);
        Type.Parent = this;
        ID.Start(channelMask, IS, entity);
        ID.Parent = this;
        Value.Start(channelMask, IS, entity);
        Value.Parent = this;
    }
    public override void End(ViEntity entity)
    {            Type.End(entity);
        ID.End(entity);
        Value.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            Type.Clear();
        ID.Clear();
        Value.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            Type.RegisterTo(channelMask, property);
        ID.RegisterTo(channelMask, property);
        Value.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// Value is converted to int, so it can be negative, unlike Type and ID.
    /// </summary>
    public static implicit operator LootProperty(ReceiveDataLootProperty data)
    {
        var value = new LootProperty();
        value.Type = (byte)data.Type;
        value.ID = (uint)data.ID;
        value.Value = (int)data.Value;		return value;
    }
}
/// <summary>
/// This is the only receiver here with a constructor that takes an index. Both constructors chain
/// to the base, so the field initializers run either way and the children always exist.
/// </summary>
public class ReceiveDataArenaProperty : ViReceiveDataNode
{
    /// <summary>
    /// The index is passed straight to the base constructor and nothing else is set here.
    /// </summary>
    public ReceiveDataArenaProperty(ushort index) : base(index) { }
    public ViReceiveDataInt32 Rank = new ViReceiveDataInt32();
    public ViReceiveDataInt32 TopRank = new ViReceiveDataInt32();
    /// <summary>
    /// WinCount is a signed 8-bit receiver and is converted to sbyte, so it holds -128 to 127.
    /// </summary>
    public ViReceiveDataInt8 WinCount = new ViReceiveDataInt8();
    public ReceiveDataArenaProperty()
    {
    }
    /// <summary>
    /// There are three children (Rank, TopRank, WinCount), so SIZE is 3.
    /// </summary>
    public static readonly int SIZE = 3;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            Rank.Start(channel, IS, entity);
        Rank.Parent = this;
        TopRank.Start(channel, IS, entity);
        TopRank.Parent = this;
        WinCount.Start(channel, IS, entity);
        WinCount.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            Rank.Start(channelMask, IS, entity);
        Rank.Parent = this;
        TopRank.Start(channelMask, IS, entity);
        TopRank.Parent = this;
        WinCount.Start(channelMask, IS, entity);
        WinCount.Parent = this;
    }
    public override void End(ViEntity entity)
    {            Rank.End(entity);
        TopRank.End(entity);
        WinCount.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            Rank.Clear();
        TopRank.Clear();
        WinCount.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            Rank.RegisterTo(channelMask, property);
        TopRank.RegisterTo(channelMask, property);
        WinCount.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// Rank and TopRank are copied as int and WinCount as sbyte into a new ArenaProperty.
    /// </summary>
    public static implicit operator ArenaProperty(ReceiveDataArenaProperty data)
    {
        var value = new ArenaProperty();
        value.Rank = (int)data.Rank;
        value.TopRank = (int)data.TopRank;
        value.WinCount = (sbyte)data.WinCount;		return value;
    }
}
/// <summary>
/// Seven-child receiver: a signed 64-bit Time, a signed 8-bit Result, two signed 64-bit IDs with
/// their 32-bit ranks, and DefName as the only text field.
/// </summary>
public class ReceiveDataArenaLogProperty : ViReceiveDataNode
{
    public ViReceiveDataInt64 Time = new ViReceiveDataInt64();
    public ViReceiveDataInt8 Result = new ViReceiveDataInt8();
    public ViReceiveDataInt64 AtkID = new ViReceiveDataInt64();
    public ViReceiveDataInt32 AtkRank = new ViReceiveDataInt32();
    public ViReceiveDataInt64 DefID = new ViReceiveDataInt64();
    public ViReceiveDataString DefName = new ViReceiveDataString();
    public ViReceiveDataInt32 DefRank = new ViReceiveDataInt32();
    public ReceiveDataArenaLogProperty()
    {
    }
    /// <summary>
    /// There are seven children, so SIZE is 7.
    /// </summary>
    public static readonly int SIZE = 7;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            Time.Start(channel, IS, entity);
        Time.Parent = this;
        Result.Start(channel, IS, entity);
        Result.Parent = this;
        AtkID.Start(channel, IS, entity);
        AtkID.Parent = this;
        AtkRank.Start(channel, IS, entity);
        AtkRank.Parent = this;
        DefID.Start(channel, IS, entity);
        DefID.Parent = this;
        DefName.Start(channel, IS, entity);
        DefName.Parent = this;
        DefRank.Start(channel, IS, entity);
        DefRank.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            Time.Start(channelMask, IS, entity);
        Time.Parent = this;
        Result.Start(channelMask, IS, entity);
        Result.Parent = this;
        AtkID.Start(channelMask, IS, entity);
        AtkID.Parent = this;
        AtkRank.Start(channelMask, IS, entity);
        AtkRank.Parent = this;
        DefID.Start(channelMask, IS, entity);
        DefID.Parent = this;
        DefName.Start(channelMask, IS, entity);
        DefName.Parent = this;
        DefRank.Start(channelMask, IS, entity);
        DefRank.Parent = this;
    }
    public override void End(ViEntity entity)
    {            Time.End(entity);
        Result.End(entity);
        AtkID.End(entity);
        AtkRank.End(entity);
        DefID.End(entity);
        DefName.End(entity);
        DefRank.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            Time.Clear();
        Result.Clear();
        AtkID.Clear();
        AtkRank.Clear();
        DefID.Clear();
        DefName.Clear();
        DefRank.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            Time.RegisterTo(channelMask, property);
        Result.RegisterTo(channelMask, property);
        AtkID.RegisterTo(channelMask, property);
        AtkRank.RegisterTo(channelMask, property);
        DefID.RegisterTo(channelMask, property);
        DefName.RegisterTo(channelMask, property);
        DefRank.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// AtkID and DefID are read as signed long here, unlike the unsigned 64-bit player IDs in the
    /// other records.
    /// </summary>
    public static implicit operator ArenaLogProperty(ReceiveDataArenaLogProperty data)
    {
        var value = new ArenaLogProperty();
        value.Time = (long)data.Time;
        value.Result = (sbyte)data.Result;
        value.AtkID = (long)data.AtkID;
        value.AtkRank = (int)data.AtkRank;
        value.DefID = (long)data.DefID;
        value.DefName = (string)data.DefName;
        value.DefRank = (int)data.DefRank;		return value;
    }
}
/// <summary>
/// Two-child receiver pairing an unsigned 64-bit PlayerID with an unsigned 32-bit PvpRank.
/// </summary>
public class ReceiveDataGlobalPVPRankProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt64 PlayerID = new ViReceiveDataUInt64();
    public ViReceiveDataUInt32 PvpRank = new ViReceiveDataUInt32();
    public ReceiveDataGlobalPVPRankProperty()
    {
    }
    /// <summary>
    /// There are two children, so SIZE is 2.
    /// </summary>
    public static readonly int SIZE = 2;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            PlayerID.Start(channel, IS, entity);
        PlayerID.Parent = this;
        PvpRank.Start(channel, IS, entity);
        PvpRank.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            PlayerID.Start(channelMask, IS, entity);
        PlayerID.Parent = this;
        PvpRank.Start(channelMask, IS, entity);
        PvpRank.Parent = this;
    }
    public override void End(ViEntity entity)
    {            PlayerID.End(entity);
        PvpRank.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            PlayerID.Clear();
        PvpRank.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            PlayerID.RegisterTo(channelMask, property);
        PvpRank.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// PlayerID becomes ulong and PvpRank becomes uint in a new GlobalPVPRankProperty.
    /// </summary>
    public static implicit operator GlobalPVPRankProperty(ReceiveDataGlobalPVPRankProperty data)
    {
        var value = new GlobalPVPRankProperty();
        value.PlayerID = (ulong)data.PlayerID;
        value.PvpRank = (uint)data.PvpRank;		return value;
    }
}
/// <summary>
/// Four-child receiver in which ShopType, Slot and IsSold are signed 8-bit and ItemIndex is signed
/// 32-bit.
/// </summary>
public class ReceiveDataShopItemProperty : ViReceiveDataNode
{
    public ViReceiveDataInt8 ShopType = new ViReceiveDataInt8();
    public ViReceiveDataInt8 Slot = new ViReceiveDataInt8();
    public ViReceiveDataInt32 ItemIndex = new ViReceiveDataInt32();
    public ViReceiveDataInt8 IsSold = new ViReceiveDataInt8();
    public ReceiveDataShopItemProperty()
    {
    }
    /// <summary>
    /// There are four children, so SIZE is 4.
    /// </summary>
    public static readonly int SIZE = 4;
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {            ShopType.Start(channel, IS, entity);
        ShopType.Parent = this;
        Slot.Start(channel, IS, entity);
        Slot.Parent = this;
        ItemIndex.Start(channel, IS, entity);
        ItemIndex.Parent = this;
        IsSold.Start(channel, IS, entity);
        IsSold.Parent = this;
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {            ShopType.Start(channelMask, IS, entity);
        ShopType.Parent = this;
        Slot.Start(channelMask, IS, entity);
        Slot.Parent = this;
        ItemIndex.Start(channelMask, IS, entity);
        ItemIndex.Parent = this;
        IsSold.Start(channelMask, IS, entity);
        IsSold.Parent = this;
    }
    public override void End(ViEntity entity)
    {            ShopType.End(entity);
        Slot.End(entity);
        ItemIndex.End(entity);
        IsSold.End(entity);
        base.End(entity);
    }
    public override void Clear()
    {            ShopType.Clear();
        Slot.Clear();
        ItemIndex.Clear();
        IsSold.Clear();
        base.Clear();
    }
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {            ShopType.RegisterTo(channelMask, property);
        Slot.RegisterTo(channelMask, property);
        ItemIndex.RegisterTo(channelMask, property);
        IsSold.RegisterTo(channelMask, property);
    }
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, (ViReceiveProperty)this);
    }
    /// <summary>
    /// IsSold is carried as sbyte, not bool, so any value in -128 to 127 passes through unchanged.
    /// </summary>
    public static implicit operator ShopItemProperty(ReceiveDataShopItemProperty data)
    {
        var value = new ShopItemProperty();
        value.ShopType = (sbyte)data.ShopType;
        value.Slot = (sbyte)data.Slot;
        value.ItemIndex = (int)data.ItemIndex;
        value.IsSold = (sbyte)data.IsSold;		return value;
    }
}
