//!!!此文件由工具自动生成，请勿进行编辑!!!

public class ReceiveDataHeroDetailList : ViReceiveDataNode
{
    /// <summary>
    /// Four fixed slots rather than a collection; every method below names each slot explicitly, so
    /// adding one means changing all of them and Count.
    /// </summary>
    public ReceiveDataHeroProperty Element0 = new ReceiveDataHeroProperty();
public ReceiveDataHeroProperty Element1 = new ReceiveDataHeroProperty();
public ReceiveDataHeroProperty Element2 = new ReceiveDataHeroProperty();
public ReceiveDataHeroProperty Element3 = new ReceiveDataHeroProperty();


    /// <summary>
    /// 112 is four elements of 28 each; ReceiveDataGlobalExpeditionProperty adds this value to its
    /// own three fields to get 115.
    /// </summary>
    public static readonly int SIZE = 112;
    /// <summary>
    /// Four, matching Element0 to Element3 and the cases of the indexer.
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

    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    /// <summary>
    /// Indices 0 to 3 return the matching element; any other value, such as 4 or -1, falls to
    /// default and returns Element0 with no exception.
    /// </summary>
    public ReceiveDataHeroProperty this[int index]
    {
        get
        {
            switch(index)
            {
                case 0: return Element0;
case 1: return Element1;
case 2: return Element2;
case 3: return Element3;
                default: return Element0;
            }
        }
    }

    /// <summary>
    /// Each element goes through ReceiveDataHeroProperty's conversion to HeroProperty, so the new
    /// list holds four converted values.
    /// </summary>
    public static implicit operator HeroDetailList(ReceiveDataHeroDetailList data)
    {
        return new HeroDetailList()
        {
            Element0 = (HeroProperty)data.Element0,
Element1 = (HeroProperty)data.Element1,
Element2 = (HeroProperty)data.Element2,
Element3 = (HeroProperty)data.Element3,
        };
    }
}
