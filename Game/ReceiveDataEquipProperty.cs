/*
 * Holds five 32-bit integer children received from a ViIStream and turns them into an
 * EquipProperty. Start walks the children in declaration order, gives each the shared stream and
 * entity, then makes this node its Parent. End and Clear visit the same five children before
 * deferring to the base class, RegisterTo only forwards to the children, and the conversion is a
 * straight cast per field.
 */
using System;

public class ReceiveDataEquipProperty : ViReceiveDataNode
{
	public ViReceiveDataInt32 ID = new ViReceiveDataInt32();
	public ViReceiveDataInt32 TemplateId = new ViReceiveDataInt32();
	public ViReceiveDataInt32 QualityValue = new ViReceiveDataInt32();
	public ViReceiveDataInt32 NormalLevel = new ViReceiveDataInt32();
	public ViReceiveDataInt32 StengthLevel = new ViReceiveDataInt32();
	/// <summary>
	/// Five, one per scalar child field, as in the other receive nodes here.
	/// </summary>
	public static readonly int SIZE = 
		5;
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		ID.Start(channel,IS, entity);
		ID.Parent = this;
		TemplateId.Start(channel,IS, entity);
		TemplateId.Parent = this;
		QualityValue.Start(channel,IS, entity);
		QualityValue.Parent = this;
		NormalLevel.Start(channel,IS, entity);
		NormalLevel.Parent = this;
		StengthLevel.Start(channel,IS, entity);
		StengthLevel.Parent = this;
	}
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		ID.Start(channelMask, IS, entity);
		ID.Parent = this;
		TemplateId.Start(channelMask, IS, entity);
		TemplateId.Parent = this;
		QualityValue.Start(channelMask, IS, entity);
		QualityValue.Parent = this;
		NormalLevel.Start(channelMask, IS, entity);
		NormalLevel.Parent = this;
		StengthLevel.Start(channelMask, IS, entity);
		StengthLevel.Parent = this;
	}
	public override void End(ViEntity entity)
	{
		ID.End(entity);
		TemplateId.End(entity);
		QualityValue.End(entity);
		NormalLevel.End(entity);
		StengthLevel.End(entity);
		base.End(entity);
	}
	public override void Clear()
	{
		ID.Clear();
		TemplateId.Clear();
		QualityValue.Clear();
		NormalLevel.Clear();
		StengthLevel.Clear();
		base.Clear();
	}
	
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Registers the children but not the node itself; the base class's RegisterTo is not
		// called here.
		ID.RegisterTo(channelMask, property);		
		TemplateId.RegisterTo(channelMask, property);		
		QualityValue.RegisterTo(channelMask, property);		
		NormalLevel.RegisterTo(channelMask, property);		
		StengthLevel.RegisterTo(channelMask, property);		
	}
	
	public override void StartByArray()
	{
		// Passes the node itself as the property, so the five children register against this node
		// with the mask ViConstValueDefine.MAX_UINT16.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	public static implicit operator EquipProperty(ReceiveDataEquipProperty data)
	{
		return new EquipProperty()
		{
			ID = (System.Int32)data.ID,
			 
			TemplateId = (System.Int32)data.TemplateId,
			 
			QualityValue = (System.Int32)data.QualityValue,
			 
			NormalLevel = (System.Int32)data.NormalLevel,
			 
			StengthLevel = (System.Int32)data.StengthLevel,
			 
		};
	}
	
}
