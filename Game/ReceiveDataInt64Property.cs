/// <summary>
/// Receive node wrapping one 64-bit ViReceiveDataInt64 child. Lifecycle calls forward to Value, and
/// an implicit conversion copies it into a new Int64Property.
/// </summary>
public class ReceiveDataInt64Property : ViReceiveDataNode
{
    public ReceiveDataInt64Property()
    {
    }

    public ViReceiveDataInt64 Value = new ViReceiveDataInt64();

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

        // The child ends before the base node does.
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

    public static implicit operator Int64Property(ReceiveDataInt64Property data)
    {
        var p = new Int64Property();
        // The conversion copies the current value; later updates to the node are not reflected.
        p.Value = (long)data.Value;
        return p;
    }

}
