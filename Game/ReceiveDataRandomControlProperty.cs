/*
 * Holds a single Int16 count as one receive-data child and forwards Start, End, Clear and
 * RegisterTo to it, setting this node as its Parent after Start. The implicit conversion gives a
 * plain RandomControlProperty.
 */
using System;

//!!!此文件由工具自动生成，请勿进行编辑!!!

public class ReceiveDataRandomControlProperty : ViReceiveDataNode
{
    /// <summary>
    /// 玩家的随机数
    /// </summary>
    public ViReceiveDataInt16 Count = new ViReceiveDataInt16();


    /// <summary>
    /// One, for the single field.
    /// </summary>
    public static readonly int SIZE = 1;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {       
        Count.Start(channel, IS, entity);
        Count.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        Count.Start(channelMask, IS, entity);
        Count.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        Count.End(entity);

        base.End(entity);
    }

    public override void Clear()
    {
        Count.Clear();
        base.Clear();
    }

    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        Count.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    /// <summary>
    /// Count is cast to Int16, the same width as the receive field.
    /// </summary>
    public static implicit operator RandomControlProperty(ReceiveDataRandomControlProperty data)
    {
        return new RandomControlProperty()
        {
            Count = (Int16)data.Count,
        };
    }
}
