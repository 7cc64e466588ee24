/// <summary>
/// Receive node with three 8-bit children, Star, Count and BuyCount. Start, End, Clear and
/// RegisterTo forward to them in that same order, and an implicit conversion copies all three into
/// a new MissionProperty.
/// </summary>
public class ReceiveDataMissionProperty : ViReceiveDataNode
{
    public ReceiveDataMissionProperty()
    {
    }

    public ViReceiveDataInt8 Star = new ViReceiveDataInt8();

    public ViReceiveDataInt8 Count = new ViReceiveDataInt8();

    public ViReceiveDataInt8 BuyCount = new ViReceiveDataInt8();

    /// <summary>
    /// SIZE equals the number of child fields, three here.
    /// </summary>
    public static readonly int SIZE = 3;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        Star.Start(channel, IS, entity);
        // Each child's Parent is set only after its own Start returns, before the next child
        // starts.
        Star.Parent = this;
        Count.Start(channel, IS, entity);
        Count.Parent = this;
        BuyCount.Start(channel, IS, entity);
        BuyCount.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        Star.Start(channelMask, IS, entity);
        Star.Parent = this;
        Count.Start(channelMask, IS, entity);
        Count.Parent = this;
        BuyCount.Start(channelMask, IS, entity);
        BuyCount.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        Star.End(entity);
        Count.End(entity);
        BuyCount.End(entity);

        // All three children end before the base node.
        base.End(entity);
    }

    public override void Clear()
    {
        Star.Clear();
        Count.Clear();
        BuyCount.Clear();

        base.Clear();
    }

    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        Star.RegisterTo(channelMask, property);
        Count.RegisterTo(channelMask, property);
        BuyCount.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        // The node registers its children into itself, passing this as the ViReceiveProperty with
        // the MAX_UINT16 mask.
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    public static implicit operator MissionProperty(ReceiveDataMissionProperty data)
    {
        var p = new MissionProperty();
        // Each field is copied at conversion time, so the returned MissionProperty does not change
        // when the node updates later.
        p.Star = (sbyte)data.Star;
        p.Count = (sbyte)data.Count;
        p.BuyCount = (sbyte)data.BuyCount;
        return p;
    }

}
