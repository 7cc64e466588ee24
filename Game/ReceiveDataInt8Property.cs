/// <summary>
/// Receive node wrapping one 8-bit ViReceiveDataInt8 child. Lifecycle calls forward to Value, and
/// an implicit conversion copies it into a new Int8Property.
/// </summary>
public class ReceiveDataInt8Property : ViReceiveDataNode
{
    public ReceiveDataInt8Property()
    {
    }

    public ViReceiveDataInt8 Value = new ViReceiveDataInt8();

    public static readonly int SIZE = 1;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        Value.Start(channel, IS, entity);
        // Parent is set after the child's Start has returned.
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

        // The child is ended before base.End.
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

    public static implicit operator Int8Property(ReceiveDataInt8Property data)
    {
        var p = new Int8Property();
        // The sbyte cast snapshots the current value into a new object that does not track later
        // changes.
        p.Value = (sbyte)data.Value;
        return p;
    }

}
