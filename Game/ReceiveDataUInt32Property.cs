/// <summary>
/// Receive node holding one unsigned 32-bit ViReceiveDataUInt32 child. Each lifecycle call forwards
/// to Value, and an implicit conversion copies it into a new UInt32Property.
/// </summary>
public class ReceiveDataUInt32Property : ViReceiveDataNode
{
    public ReceiveDataUInt32Property()
    {
    }

    public ViReceiveDataUInt32 Value = new ViReceiveDataUInt32();

    public static readonly int SIZE = 1;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        Value.Start(channel, IS, entity);
        // Parent is assigned after the child's Start returns.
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

        // The child is ended before the base node.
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

    public static implicit operator UInt32Property(ReceiveDataUInt32Property data)
    {
        var p = new UInt32Property();
        // The current value is copied, so the UInt32Property is independent of later updates.
        p.Value = (uint)data.Value;
        return p;
    }

}
