/// <summary>
/// Receive node wrapping one 16-bit ViReceiveDataInt16 child. Start, End, Clear and RegisterTo
/// forward to Value, and an implicit conversion copies it into a new Int16Property.
/// </summary>
public class ReceiveDataInt16Property : ViReceiveDataNode
{
    public ReceiveDataInt16Property()
    {
    }

    public ViReceiveDataInt16 Value = new ViReceiveDataInt16();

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

    public static implicit operator Int16Property(ReceiveDataInt16Property data)
    {
        var p = new Int16Property();
        // The value is copied at conversion time, so later changes to the node do not affect the
        // result.
        p.Value = (short)data.Value;
        return p;
    }

}
