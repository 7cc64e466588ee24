/*
 * Receives a player summary made of eight children from a ViIStream and converts it into a
 * GlobalPlayerBriefProperty. The children are an unsigned 64-bit PlayerID, a string Name, three
 * unsigned 32-bit counters, a signed 64-bit OffLineTime and two single-byte fields. One child is a
 * string node, but Start still treats every child the same way: it gets the same stream and entity
 * in declaration order and is then parented to this node. End, Clear and RegisterTo visit the same
 * eight children in that order.
 */
using System;

public class ReceiveDataGlobalPlayerBriefProperty : ViReceiveDataNode
{
	public ViReceiveDataUInt64 PlayerID = new ViReceiveDataUInt64();
	public ViReceiveDataString Name = new ViReceiveDataString();
	public ViReceiveDataUInt32 Power = new ViReceiveDataUInt32();
	public ViReceiveDataUInt32 Level = new ViReceiveDataUInt32();
	public ViReceiveDataUInt32 ServantTemplateID = new ViReceiveDataUInt32();
	public ViReceiveDataInt64 OffLineTime = new ViReceiveDataInt64();
	public ViReceiveDataUInt8 VIP = new ViReceiveDataUInt8();
	public ViReceiveDataInt8 EquipedBadget = new ViReceiveDataInt8();
	/// <summary>
	/// Eight, the count of child fields; the string child Name counts as one entry, like each
	/// number.
	/// </summary>
	public static readonly int SIZE = 
		8;
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		PlayerID.Start(channel,IS, entity);
		PlayerID.Parent = this;
		// Name is the only non-numeric child, and both Start overloads start it third, between
		// PlayerID and Power.
		Name.Start(channel,IS, entity);
		Name.Parent = this;
		Power.Start(channel,IS, entity);
		Power.Parent = this;
		Level.Start(channel,IS, entity);
		Level.Parent = this;
		ServantTemplateID.Start(channel,IS, entity);
		ServantTemplateID.Parent = this;
		OffLineTime.Start(channel,IS, entity);
		OffLineTime.Parent = this;
		VIP.Start(channel,IS, entity);
		VIP.Parent = this;
		EquipedBadget.Start(channel,IS, entity);
		EquipedBadget.Parent = this;
	}
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		PlayerID.Start(channelMask, IS, entity);
		PlayerID.Parent = this;
		Name.Start(channelMask, IS, entity);
		Name.Parent = this;
		Power.Start(channelMask, IS, entity);
		Power.Parent = this;
		Level.Start(channelMask, IS, entity);
		Level.Parent = this;
		ServantTemplateID.Start(channelMask, IS, entity);
		ServantTemplateID.Parent = this;
		OffLineTime.Start(channelMask, IS, entity);
		OffLineTime.Parent = this;
		VIP.Start(channelMask, IS, entity);
		VIP.Parent = this;
		EquipedBadget.Start(channelMask, IS, entity);
		EquipedBadget.Parent = this;
	}
	public override void End(ViEntity entity)
	{
		PlayerID.End(entity);
		Name.End(entity);
		Power.End(entity);
		Level.End(entity);
		ServantTemplateID.End(entity);
		OffLineTime.End(entity);
		VIP.End(entity);
		EquipedBadget.End(entity);
		// base.End runs only after every child has ended.
		base.End(entity);
	}
	public override void Clear()
	{
		PlayerID.Clear();
		Name.Clear();
		Power.Clear();
		Level.Clear();
		ServantTemplateID.Clear();
		OffLineTime.Clear();
		VIP.Clear();
		EquipedBadget.Clear();
		base.Clear();
	}
	
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		PlayerID.RegisterTo(channelMask, property);		
		Name.RegisterTo(channelMask, property);		
		Power.RegisterTo(channelMask, property);		
		Level.RegisterTo(channelMask, property);		
		ServantTemplateID.RegisterTo(channelMask, property);		
		OffLineTime.RegisterTo(channelMask, property);		
		VIP.RegisterTo(channelMask, property);		
		EquipedBadget.RegisterTo(channelMask, property);		
	}
	
	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	/// <summary>
	/// Each cast reads one child into the matching field of a new object. VIP comes out unsigned (0
	/// to 255) and EquipedBadget signed (-128 to 127), following their UInt8 and Int8 child types.
	/// </summary>
	public static implicit operator GlobalPlayerBriefProperty(ReceiveDataGlobalPlayerBriefProperty data)
	{
		return new GlobalPlayerBriefProperty()
		{
			PlayerID = (System.UInt64)data.PlayerID,
			 
			Name = (System.String)data.Name,
			 
			Power = (System.UInt32)data.Power,
			 
			Level = (System.UInt32)data.Level,
			 
			ServantTemplateID = (System.UInt32)data.ServantTemplateID,
			 
			OffLineTime = (System.Int64)data.OffLineTime,
			 
			VIP = (System.Byte)data.VIP,
			 
			EquipedBadget = (System.SByte)data.EquipedBadget,
			 
		};
	}
	
}
