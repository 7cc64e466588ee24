/*
 * Receives an unsigned TemplateId, a ReceiveDataServantList and a signed BeastID from a ViIStream
 * and converts them into a SpaceServantProperty. It starts, ends, clears and registers the three
 * children in that order.
 */
using System;

public class ReceiveDataSpaceServantProperty : ViReceiveDataNode
{
	public ViReceiveDataUInt32 TemplateId = new ViReceiveDataUInt32();
	public ReceiveDataServantList Servants = new ReceiveDataServantList();
	public ViReceiveDataInt32 BeastID = new ViReceiveDataInt32();
	/// <summary>
	/// Six despite only three child fields. The two integers give 2, so the other 4 would come from
	/// Servants if SIZE counts leaf values.
	/// </summary>
	public static readonly int SIZE = 
		6;
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		TemplateId.Start(channel,IS, entity);
		TemplateId.Parent = this;
		// Servants is a list node started in the middle of the sequence, so BeastID starts only
		// after the list's own Start returns.
		Servants.Start(channel,IS, entity);
		Servants.Parent = this;
		BeastID.Start(channel,IS, entity);
		BeastID.Parent = this;
	}
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		TemplateId.Start(channelMask, IS, entity);
		TemplateId.Parent = this;
		Servants.Start(channelMask, IS, entity);
		Servants.Parent = this;
		BeastID.Start(channelMask, IS, entity);
		BeastID.Parent = this;
	}
	public override void End(ViEntity entity)
	{
		TemplateId.End(entity);
		Servants.End(entity);
		BeastID.End(entity);
		base.End(entity);
	}
	public override void Clear()
	{
		TemplateId.Clear();
		Servants.Clear();
		BeastID.Clear();
		base.Clear();
	}
	
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		TemplateId.RegisterTo(channelMask, property);		
		Servants.RegisterTo(channelMask, property);		
		BeastID.RegisterTo(channelMask, property);		
	}
	
	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	/// <summary>
	/// Servants is cast to ServantList by a conversion defined on the list node type, while the two
	/// integers are plain casts.
	/// </summary>
	public static implicit operator SpaceServantProperty(ReceiveDataSpaceServantProperty data)
	{
		return new SpaceServantProperty()
		{
			TemplateId = (System.UInt32)data.TemplateId,
			 
			Servants = (ServantList)data.Servants,
			 
			BeastID = (System.Int32)data.BeastID,
			 
		};
	}
	
}
