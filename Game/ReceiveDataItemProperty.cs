/// <summary>
/// Receive node holding two 32-bit children, Template and StackCount. Start, End, Clear and
/// RegisterTo forward to both in declaration order, and an implicit conversion copies both into a
/// new ItemProperty.
/// </summary>
public class ReceiveDataItemProperty : ViReceiveDataNode
{
    public ReceiveDataItemProperty()
    {
    }

    public ViReceiveDataInt32 Template = new ViReceiveDataInt32();

    public ViReceiveDataInt32 StackCount = new ViReceiveDataInt32();

    /// <summary>
    /// SIZE equals the number of child fields, two here.
    /// </summary>
    public static readonly int SIZE = 2;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        Template.Start(channel, IS, entity);
        // Each Parent is assigned after that child's Start returns, and Template finishes before
        // StackCount starts.
        Template.Parent = this;
        StackCount.Start(channel, IS, entity);
        StackCount.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        Template.Start(channelMask, IS, entity);
        Template.Parent = this;
        StackCount.Start(channelMask, IS, entity);
        StackCount.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        Template.End(entity);
        StackCount.End(entity);

        // Both children end before the base node.
        base.End(entity);
    }

    public override void Clear()
    {
        Template.Clear();
        StackCount.Clear();

        base.Clear();
    }

    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        Template.RegisterTo(channelMask, property);
        StackCount.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        // This node is passed as the registration target, so its own children register into it
        // under the MAX_UINT16 mask.
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    public static implicit operator ItemProperty(ReceiveDataItemProperty data)
    {
        var p = new ItemProperty();
        // Both values are copied at conversion time; the ItemProperty is not linked back to the
        // node.
        p.Template = (int)data.Template;
        p.StackCount = (int)data.StackCount;
        return p;
    }

}
