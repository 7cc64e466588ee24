/// <summary>
/// Receive-side node holding two child fields, an unsigned 32-bit TemplateID and an 8-bit
/// GainReward. Start, End, Clear and RegisterTo each forward to both children in declaration order.
/// An implicit conversion copies their current values into a new ChapterProperty.
/// </summary>
public class ReceiveDataChapterProperty : ViReceiveDataNode
{
    public ReceiveDataChapterProperty()
    {
    }

    public ViReceiveDataUInt32 TemplateID = new ViReceiveDataUInt32();

    public ViReceiveDataInt8 GainReward = new ViReceiveDataInt8();

    /// <summary>
    /// SIZE equals the number of child fields, two here.
    /// </summary>
    public static readonly int SIZE = 2;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        TemplateID.Start(channel, IS, entity);
        // Parent is set only after the child's Start returns, so on the first Start the child does
        // not yet have this node as Parent during that call.
        TemplateID.Parent = this;
        GainReward.Start(channel, IS, entity);
        GainReward.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        TemplateID.Start(channelMask, IS, entity);
        TemplateID.Parent = this;
        GainReward.Start(channelMask, IS, entity);
        GainReward.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        TemplateID.End(entity);
        GainReward.End(entity);

        // Children are ended before the base node.
        base.End(entity);
    }

    public override void Clear()
    {
        TemplateID.Clear();
        GainReward.Clear();

        base.Clear();
    }

    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        TemplateID.RegisterTo(channelMask, property);
        GainReward.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        // This node itself is passed as the ViReceiveProperty target with the MAX_UINT16 mask, so
        // the children register into it.
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    public static implicit operator ChapterProperty(ReceiveDataChapterProperty data)
    {
        // Values are copied at conversion time, so later updates to the node do not reach the
        // returned object.
        var p = new ChapterProperty();
        p.TemplateID = (uint)data.TemplateID;
        p.GainReward = (sbyte)data.GainReward;
        return p;
    }

}
