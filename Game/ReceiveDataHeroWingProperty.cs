/*
 * Receives three signed 8-bit wing values from a ViIStream and converts them into a
 * HeroWingProperty. It serves as the Wing child of ReceiveDataHeroProperty, whose Start, End,
 * Clear and RegisterTo calls reach these three children through this node.
 */
using System;

public class ReceiveDataHeroWingProperty : ViReceiveDataNode
{
	public ViReceiveDataInt8 WingLevel = new ViReceiveDataInt8();
	public ViReceiveDataInt8 WingStar = new ViReceiveDataInt8();
	public ViReceiveDataInt8 MountWing = new ViReceiveDataInt8();
	/// <summary>
	/// Three, one per child field.
	/// </summary>
	public static readonly int SIZE = 
		3;
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// WingLevel, WingStar and MountWing are started in that fixed order in both overloads, and
		// each is then parented to this node.
		WingLevel.Start(channel,IS, entity);
		WingLevel.Parent = this;
		WingStar.Start(channel,IS, entity);
		WingStar.Parent = this;
		MountWing.Start(channel,IS, entity);
		MountWing.Parent = this;
	}
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		WingLevel.Start(channelMask, IS, entity);
		WingLevel.Parent = this;
		WingStar.Start(channelMask, IS, entity);
		WingStar.Parent = this;
		MountWing.Start(channelMask, IS, entity);
		MountWing.Parent = this;
	}
	public override void End(ViEntity entity)
	{
		WingLevel.End(entity);
		WingStar.End(entity);
		MountWing.End(entity);
		base.End(entity);
	}
	public override void Clear()
	{
		WingLevel.Clear();
		WingStar.Clear();
		MountWing.Clear();
		base.Clear();
	}
	
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		WingLevel.RegisterTo(channelMask, property);		
		WingStar.RegisterTo(channelMask, property);		
		MountWing.RegisterTo(channelMask, property);		
	}
	
	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	/// <summary>
	/// Each field is a signed byte, so every value lies between -128 and 127.
	/// </summary>
	public static implicit operator HeroWingProperty(ReceiveDataHeroWingProperty data)
	{
		return new HeroWingProperty()
		{
			WingLevel = (System.SByte)data.WingLevel,
			 
			WingStar = (System.SByte)data.WingStar,
			 
			MountWing = (System.SByte)data.MountWing,
			 
		};
	}
	
}
