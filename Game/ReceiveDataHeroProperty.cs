/*
 * Receives a hero record from a ViIStream as twelve children and converts the whole tree into a
 * HeroProperty. The children are nine plain integers, two fixed lists (SpellList and EnchantList)
 * and a nested ReceiveDataHeroWingProperty. Start passes the stream and entity to each child in
 * declaration order and parents it to this node, so the nested wing node runs its own Start over
 * its three fields at its place in that sequence. End, Clear and RegisterTo recurse through the
 * same children.
 */
using System;

public class ReceiveDataHeroProperty : ViReceiveDataNode
{
	public ViReceiveDataInt64 ID = new ViReceiveDataInt64();
	public ViReceiveDataInt32 TemplateId = new ViReceiveDataInt32();
	public ViReceiveDataInt32 Exp = new ViReceiveDataInt32();
	public ViReceiveDataInt16 Level = new ViReceiveDataInt16();
	public ViReceiveDataInt8 Rank = new ViReceiveDataInt8();
	public ViReceiveDataInt8 Star = new ViReceiveDataInt8();
	public ReceiveDataSpellPropertyFixedList SpellList = new ReceiveDataSpellPropertyFixedList();
	public ViReceiveDataInt8 RankSlotFlag = new ViReceiveDataInt8();
	public ViReceiveDataInt8 FateFlag = new ViReceiveDataInt8();
	public ReceiveDataEnchantFixedList EnchantList = new ReceiveDataEnchantFixedList();
	public ReceiveDataHeroWingProperty Wing = new ReceiveDataHeroWingProperty();
	public ViReceiveDataInt32 BasePower = new ViReceiveDataInt32();
	/// <summary>
	/// 28 exceeds the child count of 12. The nine plain integers plus Wing's SIZE of 3 make 12, and
	/// SpellList and EnchantList would account for the other 16 if SIZE counts leaf values, as the
	/// flat nodes suggest.
	/// </summary>
	public static readonly int SIZE = 
		28;
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		ID.Start(channel,IS, entity);
		ID.Parent = this;
		TemplateId.Start(channel,IS, entity);
		TemplateId.Parent = this;
		Exp.Start(channel,IS, entity);
		Exp.Parent = this;
		Level.Start(channel,IS, entity);
		Level.Parent = this;
		Rank.Start(channel,IS, entity);
		Rank.Parent = this;
		Star.Start(channel,IS, entity);
		Star.Parent = this;
		// List and nested nodes are started with the same call as scalars, each at its own place:
		// SpellList after Star, then EnchantList and Wing after FateFlag.
		SpellList.Start(channel,IS, entity);
		SpellList.Parent = this;
		RankSlotFlag.Start(channel,IS, entity);
		RankSlotFlag.Parent = this;
		FateFlag.Start(channel,IS, entity);
		FateFlag.Parent = this;
		EnchantList.Start(channel,IS, entity);
		EnchantList.Parent = this;
		// Wing's Start starts WingLevel, WingStar and MountWing in turn and parents them to Wing,
		// which is then parented here.
		Wing.Start(channel,IS, entity);
		Wing.Parent = this;
		BasePower.Start(channel,IS, entity);
		BasePower.Parent = this;
	}
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		ID.Start(channelMask, IS, entity);
		ID.Parent = this;
		TemplateId.Start(channelMask, IS, entity);
		TemplateId.Parent = this;
		Exp.Start(channelMask, IS, entity);
		Exp.Parent = this;
		Level.Start(channelMask, IS, entity);
		Level.Parent = this;
		Rank.Start(channelMask, IS, entity);
		Rank.Parent = this;
		Star.Start(channelMask, IS, entity);
		Star.Parent = this;
		SpellList.Start(channelMask, IS, entity);
		SpellList.Parent = this;
		RankSlotFlag.Start(channelMask, IS, entity);
		RankSlotFlag.Parent = this;
		FateFlag.Start(channelMask, IS, entity);
		FateFlag.Parent = this;
		EnchantList.Start(channelMask, IS, entity);
		EnchantList.Parent = this;
		Wing.Start(channelMask, IS, entity);
		Wing.Parent = this;
		BasePower.Start(channelMask, IS, entity);
		BasePower.Parent = this;
	}
	public override void End(ViEntity entity)
	{
		ID.End(entity);
		TemplateId.End(entity);
		Exp.End(entity);
		Level.End(entity);
		Rank.End(entity);
		Star.End(entity);
		SpellList.End(entity);
		RankSlotFlag.End(entity);
		FateFlag.End(entity);
		EnchantList.End(entity);
		Wing.End(entity);
		BasePower.End(entity);
		base.End(entity);
	}
	public override void Clear()
	{
		ID.Clear();
		TemplateId.Clear();
		Exp.Clear();
		Level.Clear();
		Rank.Clear();
		Star.Clear();
		SpellList.Clear();
		RankSlotFlag.Clear();
		FateFlag.Clear();
		EnchantList.Clear();
		// Clearing Wing recurses into its three children before its own base Clear.
		Wing.Clear();
		BasePower.Clear();
		base.Clear();
	}
	
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		ID.RegisterTo(channelMask, property);		
		TemplateId.RegisterTo(channelMask, property);		
		Exp.RegisterTo(channelMask, property);		
		Level.RegisterTo(channelMask, property);		
		Rank.RegisterTo(channelMask, property);		
		Star.RegisterTo(channelMask, property);		
		SpellList.RegisterTo(channelMask, property);		
		RankSlotFlag.RegisterTo(channelMask, property);		
		FateFlag.RegisterTo(channelMask, property);		
		EnchantList.RegisterTo(channelMask, property);		
		Wing.RegisterTo(channelMask, property);		
		BasePower.RegisterTo(channelMask, property);		
	}
	
	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	public static implicit operator HeroProperty(ReceiveDataHeroProperty data)
	{
		// Wing is converted by the implicit operator in ReceiveDataHeroWingProperty, which gives a
		// new HeroWingProperty each time. The list casts rely on conversions defined on the list
		// node types.
		return new HeroProperty()
		{
			ID = (System.Int64)data.ID,
			 
			TemplateId = (System.Int32)data.TemplateId,
			 
			Exp = (System.Int32)data.Exp,
			 
			Level = (System.Int16)data.Level,
			 
			Rank = (System.SByte)data.Rank,
			 
			Star = (System.SByte)data.Star,
			 
			SpellList = (SpellPropertyFixedList)data.SpellList,
			 
			RankSlotFlag = (System.SByte)data.RankSlotFlag,
			 
			FateFlag = (System.SByte)data.FateFlag,
			 
			EnchantList = (EnchantFixedList)data.EnchantList,
			 
			Wing = (HeroWingProperty)data.Wing,
			 
			BasePower = (System.Int32)data.BasePower,
			 
		};
	}
	
}
