/*
 * Holds one player's expedition data: a 64-bit player ID, a power value, an attribute string and a
 * four-slot hero list. Start passes the shared stream to the three scalars and then to HeroList,
 * which is a node of four hero entries, and sets this node as each child's Parent. End, Clear and
 * RegisterTo follow the same order. The implicit conversion converts HeroList through its own
 * operator into a HeroDetailList.
 */
using System;

//!!!此文件由工具自动生成，请勿进行编辑!!!

public class ReceiveDataGlobalExpeditionProperty : ViReceiveDataNode
{
    /// <summary>
    /// 玩家id
    /// </summary>
    public ViReceiveDataInt64 PlayerID = new ViReceiveDataInt64();

	/// <summary>
	/// 专业战斗力
	/// </summary>
	public ViReceiveDataInt32 Power = new ViReceiveDataInt32();

	/// <summary>
	/// 领主属性
	/// </summary>
	public ViReceiveDataString DominateAttrStr = new ViReceiveDataString();

	/// <summary>
	/// 武将属性
	/// </summary>
	public ReceiveDataHeroDetailList HeroList = new ReceiveDataHeroDetailList();


    /// <summary>
    /// 115 is the three scalar fields plus ReceiveDataHeroDetailList.SIZE: 3 + 112 = 115.
    /// </summary>
    public static readonly int SIZE = 115;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {       
        PlayerID.Start(channel, IS, entity);
        PlayerID.Parent = this;
        Power.Start(channel, IS, entity);
        Power.Parent = this;
        DominateAttrStr.Start(channel, IS, entity);
        DominateAttrStr.Parent = this;
        // HeroList is started last, after the attribute string, and passes the call on to its four
        // elements in turn.
        HeroList.Start(channel, IS, entity);
        HeroList.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        PlayerID.Start(channelMask, IS, entity);
        PlayerID.Parent = this;
        Power.Start(channelMask, IS, entity);
        Power.Parent = this;
        DominateAttrStr.Start(channelMask, IS, entity);
        DominateAttrStr.Parent = this;
        HeroList.Start(channelMask, IS, entity);
        HeroList.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        PlayerID.End(entity);
        Power.End(entity);
        DominateAttrStr.End(entity);
        HeroList.End(entity);

        base.End(entity);
    }

    public override void Clear()
    {
        PlayerID.Clear();
        Power.Clear();
        DominateAttrStr.Clear();
        HeroList.Clear();
        base.Clear();
    }

    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        PlayerID.RegisterTo(channelMask, property);
        Power.RegisterTo(channelMask, property);
        DominateAttrStr.RegisterTo(channelMask, property);
        HeroList.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    /// <summary>
    /// HeroList becomes a HeroDetailList through that class's conversion, which converts each of
    /// its four elements.
    /// </summary>
    public static implicit operator GlobalExpeditionProperty(ReceiveDataGlobalExpeditionProperty data)
    {
        return new GlobalExpeditionProperty()
        {
            PlayerID = (Int64)data.PlayerID,
			Power = (Int32)data.Power,
			DominateAttrStr = (String)data.DominateAttrStr,
			HeroList = (HeroDetailList)data.HeroList,
        };
    }
}
