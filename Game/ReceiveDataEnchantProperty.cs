/*
 * Holds an 8-bit Level and a 16-bit Exp as child receive nodes fed from a ViIStream and converts
 * them into an EnchantProperty. Both teardown methods handle the children before calling the base
 * class.
 */
using System;

public class ReceiveDataEnchantProperty : ViReceiveDataNode
{
	public ViReceiveDataInt8 Level = new ViReceiveDataInt8();
	public ViReceiveDataInt16 Exp = new ViReceiveDataInt16();
	public static readonly int SIZE = 
		2;
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// Both Start overloads walk the children in the same order, Level then Exp, handing each
		// the one shared stream IS.
		Level.Start(channel,IS, entity);
		Level.Parent = this;
		Exp.Start(channel,IS, entity);
		Exp.Parent = this;
	}
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		Level.Start(channelMask, IS, entity);
		Level.Parent = this;
		Exp.Start(channelMask, IS, entity);
		Exp.Parent = this;
	}
	public override void End(ViEntity entity)
	{
		Level.End(entity);
		Exp.End(entity);
		base.End(entity);
	}
	public override void Clear()
	{
		Level.Clear();
		Exp.Clear();
		base.Clear();
	}
	
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		Level.RegisterTo(channelMask, property);		
		Exp.RegisterTo(channelMask, property);		
	}
	
	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	public static implicit operator EnchantProperty(ReceiveDataEnchantProperty data)
	{
		return new EnchantProperty()
		{
			Level = (System.SByte)data.Level,
			 
			Exp = (System.Int16)data.Exp,
			 
		};
	}
	
}
