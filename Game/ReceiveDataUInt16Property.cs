/// <summary>
/// Receive node wrapping one unsigned 16-bit ViReceiveDataUInt16 child. Lifecycle calls forward to
/// Value, and an implicit conversion copies it into a new UInt16Property.
/// </summary>
public class ReceiveDataUInt16Property : ViReceiveDataNode
{
    public ReceiveDataUInt16Property()
    {
    }

    public ViReceiveDataUInt16 Value = new ViReceiveDataUInt16();

    public static readonly int SIZE = 1;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        Value.Start(channel, IS, entity);
        // Parent is set once the child's Start has returned.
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

        // The child ends first, then base.End.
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

    public static implicit operator UInt16Property(ReceiveDataUInt16Property data)
    {
        var p = new UInt16Property();
        // A snapshot copy: the result does not follow later updates to the node.
        p.Value = (ushort)data.Value;
        return p;
    }

}
