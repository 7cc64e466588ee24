/// <summary>
/// Receive node wrapping one unsigned 64-bit ViReceiveDataUInt64 child. Lifecycle calls forward to
/// Value, and an implicit conversion copies it into a new UInt64Property.
/// </summary>
public class ReceiveDataUInt64Property : ViReceiveDataNode
{
    public ReceiveDataUInt64Property()
    {
    }

    public ViReceiveDataUInt64 Value = new ViReceiveDataUInt64();

    public static readonly int SIZE = 1;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        Value.Start(channel, IS, entity);
        // Parent is set after the child's Start returns.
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

        // The child ends before base.End runs.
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

    public static implicit operator UInt64Property(ReceiveDataUInt64Property data)
    {
        var p = new UInt64Property();
        // The conversion copies the current value; later node updates do not reach the result.
        p.Value = (ulong)data.Value;
        return p;
    }

}
