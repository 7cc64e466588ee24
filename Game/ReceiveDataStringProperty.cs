/// <summary>
/// Receive node wrapping one ViReceiveDataString child. All lifecycle calls forward to Value, and
/// an implicit conversion copies it into a new StringProperty.
/// </summary>
public class ReceiveDataStringProperty : ViReceiveDataNode
{
    public ReceiveDataStringProperty()
    {
    }

    public ViReceiveDataString Value = new ViReceiveDataString();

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

        // The child ends before the base node.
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

    public static implicit operator StringProperty(ReceiveDataStringProperty data)
    {
        var p = new StringProperty();
        // The string current at conversion time is stored; later updates to the node do not change
        // the result.
        p.Value = (string)data.Value;
        return p;
    }

}
