/// <summary>
/// Receive node wrapping one unsigned 8-bit ViReceiveDataUInt8 child. Every lifecycle call forwards
/// to Value, and an implicit conversion copies it into a new UInt8Property.
/// </summary>
public class ReceiveDataUInt8Property : ViReceiveDataNode
{
    public ReceiveDataUInt8Property()
    {
    }

    public ViReceiveDataUInt8 Value = new ViReceiveDataUInt8();

    public static readonly int SIZE = 1;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        Value.Start(channel, IS, entity);
        // Parent is assigned only after the child's Start returns.
        Value.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        Value.Start(channelMask, IS, entity);
        Value.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        Value.End(entity);

        // The child ends first, then the base node.
        base.End(entity);
    }

    public override void Clear()
    {
        Value.Clear();

        base.Clear();
    }

    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        Value.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    public static implicit operator UInt8Property(ReceiveDataUInt8Property data)
    {
        var p = new UInt8Property();
        // The byte value is copied at conversion time and is not linked to the node afterwards.
        p.Value = (byte)data.Value;
        return p;
    }

}
