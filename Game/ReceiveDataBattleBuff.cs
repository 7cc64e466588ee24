/*
 * Receives two small integer values, an 8-bit BuffType and a 16-bit Percent, as child receive
 * nodes on a ViIStream and turns them into a plain BattleBuff. Start attaches the children in
 * declaration order, End and Clear tear them down before the base class, and RegisterTo hands them
 * to a receive property.
 */
using System;

public class ReceiveDataBattleBuff : ViReceiveDataNode
{
	public ViReceiveDataInt8 BuffType = new ViReceiveDataInt8();
	public ViReceiveDataInt16 Percent = new ViReceiveDataInt16();
	/// <summary>
	/// Equals the number of scalar child fields, here 2.
	/// </summary>
	public static readonly int SIZE = 
		2;
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		BuffType.Start(channel,IS, entity);
		// Parent is set only after the child's Start returns, so on a first start the child's
		// Start cannot rely on it.
		BuffType.Parent = this;
		Percent.Start(channel,IS, entity);
		Percent.Parent = this;
	}
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		BuffType.Start(channelMask, IS, entity);
		BuffType.Parent = this;
		Percent.Start(channelMask, IS, entity);
		Percent.Parent = this;
	}
	public override void End(ViEntity entity)
	{
		BuffType.End(entity);
		Percent.End(entity);
		base.End(entity);
	}
	public override void Clear()
	{
		BuffType.Clear();
		Percent.Clear();
		base.Clear();
	}
	
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		BuffType.RegisterTo(channelMask, property);		
		Percent.RegisterTo(channelMask, property);		
	}
	
	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	/// <summary>
	/// Builds a new BattleBuff on each call from the children's current values.
	/// </summary>
	public static implicit operator BattleBuff(ReceiveDataBattleBuff data)
	{
		return new BattleBuff()
		{
			BuffType = (System.SByte)data.BuffType,
			 
			Percent = (System.Int16)data.Percent,
			 
		};
	}
	
}
