/// <summary>
/// Receive node with a single 32-bit ViReceiveDataInt32 child. All lifecycle calls forward to
/// Value, and an implicit conversion copies it into a new Int32Property.
/// </summary>
public class ReceiveDataInt32Property : ViReceiveDataNode
{
    public ReceiveDataInt32Property()
    {
    }

    public ViReceiveDataInt32 Value = new ViReceiveDataInt32();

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

    public static implicit operator Int32Property(ReceiveDataInt32Property data)
    {
        var p = new Int32Property();
        // The result is a snapshot of the current value and is not linked to the node.
        p.Value = (int)data.Value;
        return p;
    }

}
