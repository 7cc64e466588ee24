/// <summary>
/// Receive node wrapping one ViReceiveDataFloat child. Every lifecycle call forwards to Value, and
/// an implicit conversion copies it into a new FloatProperty.
/// </summary>
public class ReceiveDataFloatProperty : ViReceiveDataNode
{
    public ReceiveDataFloatProperty()
    {
    }

    public ViReceiveDataFloat Value = new ViReceiveDataFloat();

    public static readonly int SIZE = 1;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        Value.Start(channel, IS, entity);
        // Parent is assigned after the child's Start returns, not before.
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

    public static implicit operator FloatProperty(ReceiveDataFloatProperty data)
    {
        var p = new FloatProperty();
        // The cast takes the current value; the returned FloatProperty does not follow later
        // updates.
        p.Value = (float)data.Value;
        return p;
    }

}
