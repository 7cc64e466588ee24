/// <summary>
/// The synced form of ServantList: four fixed servant slots (0 when empty), read and registered in
/// index order, like the other fixed lists of receive data (ReceiveDataHeroDetailList).
/// </summary>
public class ReceiveDataServantList : ViReceiveDataNode
{
    public ViReceiveDataInt32 Element0 = new ViReceiveDataInt32();
    public ViReceiveDataInt32 Element1 = new ViReceiveDataInt32();
    public ViReceiveDataInt32 Element2 = new ViReceiveDataInt32();
    public ViReceiveDataInt32 Element3 = new ViReceiveDataInt32();

    public static readonly int SIZE = 4;
    /// <summary>
    /// The fixed number of slots, not the number of servants filled in.
    /// </summary>
    public static readonly int Count = 4;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        Element0.Start(channel, IS, entity);
        Element0.Parent = this;
        Element1.Start(channel, IS, entity);
        Element1.Parent = this;
        Element2.Start(channel, IS, entity);
        Element2.Parent = this;
        Element3.Start(channel, IS, entity);
        Element3.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        Element0.Start(channelMask, IS, entity);
        Element0.Parent = this;
        Element1.Start(channelMask, IS, entity);
        Element1.Parent = this;
        Element2.Start(channelMask, IS, entity);
        Element2.Parent = this;
        Element3.Start(channelMask, IS, entity);
        Element3.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        Element0.End(entity);
        Element1.End(entity);
        Element2.End(entity);
        Element3.End(entity);
        base.End(entity);
    }

    public override void Clear()
    {
        Element0.Clear();
        Element1.Clear();
        Element2.Clear();
        Element3.Clear();
        base.Clear();
    }

    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        Element0.RegisterTo(channelMask, property);
        Element1.RegisterTo(channelMask, property);
        Element2.RegisterTo(channelMask, property);
        Element3.RegisterTo(channelMask, property);
    }

    public ViReceiveDataInt32 this[int index]
    {
        get
        {
            switch (index)
            {
                case 0: return Element0;
                case 1: return Element1;
                case 2: return Element2;
                case 3: return Element3;
                default: return Element0;
            }
        }
    }

    public static implicit operator ServantList(ReceiveDataServantList data)
    {
        return new ServantList()
        {
            Element0 = data.Element0,
            Element1 = data.Element1,
            Element2 = data.Element2,
            Element3 = data.Element3,
        };
    }
}
