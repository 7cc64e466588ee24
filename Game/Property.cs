/*
 * Holds incoming records field by field: each class is a ViReceiveDataNode that owns one
 * ViReceiveData field per record member and drives all of them through one shared lifecycle. The
 * two Start overloads hand every field the channel or channel mask, the stream and the entity in
 * declaration order, and then make this node the field's Parent. End and Clear walk the fields in
 * that same order and finish with the base call. RegisterTo forwards a mask and a target property
 * to each field, StartByArray registers the fields to the node itself, and an implicit operator
 * copies the fields into the plain type of the same name. SIZE equals the field count of each
 * class, so adding or removing a field means updating SIZE and every method of that class
 * together.
 */
using System;

using ViEntityD = System.UInt32;
using ViComponentIDD = System.UInt32;
using ViComponentIndexD = System.UInt16;
using ViPropertyIDD = System.UInt16;
using ViSPacketIDD = System.UInt32;

/// <summary>
/// 活动商店
/// </summary>
public class ReceiveDataActiveShopProperty : ViReceiveDataNode
{
	/// <summary>
	///战利品Id
	/// </summary>
	public ViReceiveDataInt32 RewardID = new ViReceiveDataInt32();
	/// <summary>
	///初始金币
	/// </summary>
	public ViReceiveDataInt32 Gold = new ViReceiveDataInt32();
	/// <summary>
	///结束时间
	/// </summary>
	public ViReceiveDataInt64 EndTime = new ViReceiveDataInt64();
	/// <summary>
	///标题
	/// </summary>
	public ViReceiveDataString Title = new ViReceiveDataString();
	/// <summary>
	///购买次数
	/// </summary>
	public ViReceiveDataInt8 BuyCount = new ViReceiveDataInt8();
	
	// 属性数量
	public static readonly int SIZE = 5;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// All five fields are started in declaration order with the same IS, so whatever each
		// field takes from the stream is taken in this sequence; this order is kept the same in
		// the ushort overload, End, Clear, RegisterTo and the conversion, and SIZE = 5 counts
		// these fields.
		RewardID.Start(channel, IS, entity);
		// Parent is assigned only after the field's Start returns, so the field is not yet linked
		// to this node while its own Start runs.
		RewardID.Parent = this;
		Gold.Start(channel, IS, entity);
		Gold.Parent = this;
		EndTime.Start(channel, IS, entity);
		EndTime.Parent = this;
		Title.Start(channel, IS, entity);
		Title.Parent = this;
		BuyCount.Start(channel, IS, entity);
		BuyCount.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Repeats the same steps with a mask instead of a single channel. The overload is chosen
		// by argument type: a constant such as 3 binds to the byte overload, because byte converts
		// implicitly to ushort and is the better match, so a mask must be passed as a ushort value
		// to reach this one.
		RewardID.Start(channelMask, IS, entity);
		RewardID.Parent = this;
		Gold.Start(channelMask, IS, entity);
		Gold.Parent = this;
		EndTime.Start(channelMask, IS, entity);
		EndTime.Parent = this;
		Title.Start(channelMask, IS, entity);
		Title.Parent = this;
		BuyCount.Start(channelMask, IS, entity);
		BuyCount.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		// Fields end in the order they started, RewardID first and BuyCount last.
		RewardID.End(entity);
		Gold.End(entity);
		EndTime.End(entity);
		Title.End(entity);
		BuyCount.End(entity);
		// base.End comes after every field has ended, so the base step runs with all five fields
		// already ended.
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// Each field's Clear is called on the existing field objects; no field is replaced, so
		// references held elsewhere to RewardID and the others still point at this node's fields.
		RewardID.Clear();
		Gold.Clear();
		EndTime.Clear();
		Title.Clear();
		BuyCount.Clear();
		// base.Clear runs last, after the five field resets.
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Each field registers with the same mask and property; unlike End and Clear, this
		// override makes no base call.
		RewardID.RegisterTo(channelMask, property);
		Gold.RegisterTo(channelMask, property);
		EndTime.RegisterTo(channelMask, property);
		Title.RegisterTo(channelMask, property);
		BuyCount.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Uses this node as the target property, so the fields register to their own parent. If
		// MAX_UINT16 is the ushort maximum, 65535, every one of the 16 mask bits is set.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator ActiveShopProperty(ReceiveDataActiveShopProperty data)
	{
		// Each conversion builds a new ActiveShopProperty by assigning every receive field to the
		// member of the same name, which compiles only where each ViReceiveData type converts
		// implicitly to that member's type; a null data throws NullReferenceException at the first
		// field read.
		return new ActiveShopProperty()
		{
			RewardID = data.RewardID,
			Gold = data.Gold,
			EndTime = data.EndTime,
			Title = data.Title,
			BuyCount = data.BuyCount,
		};
	}
}


/// <summary>
/// 热卡机
/// </summary>
public class ReceiveDataHotCardProperty : ViReceiveDataNode
{
	/// <summary>
	///轮数
	/// </summary>
	public ViReceiveDataInt32 RoundID = new ViReceiveDataInt32();
	/// <summary>
	///下一次刷新时间
	/// </summary>
	public ViReceiveDataInt64 NextTime = new ViReceiveDataInt64();
	
	// 属性数量
	public static readonly int SIZE = 2;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// Only two fields, RoundID then NextTime, matching SIZE = 2; the 32-bit field is started
		// before the 64-bit one.
		RoundID.Start(channel, IS, entity);
		RoundID.Parent = this;
		NextTime.Start(channel, IS, entity);
		NextTime.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Mask form of the same two steps; as in the byte form, Parent is set after each Start.
		RoundID.Start(channelMask, IS, entity);
		RoundID.Parent = this;
		NextTime.Start(channelMask, IS, entity);
		NextTime.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		RoundID.End(entity);
		NextTime.End(entity);
		// base.End is deferred until both fields have ended.
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		RoundID.Clear();
		NextTime.Clear();
		// Both fields are reset before base.Clear, in the same order End uses.
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Forwards channelMask unchanged to both fields; this method applies no filtering of its
		// own.
		RoundID.RegisterTo(channelMask, property);
		NextTime.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Registers RoundID and NextTime to this node with the full mask.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator HotCardProperty(ReceiveDataHotCardProperty data)
	{
		// A fresh HotCardProperty is built on every conversion, so two conversions of the same
		// data give two distinct objects.
		return new HotCardProperty()
		{
			RoundID = data.RoundID,
			NextTime = data.NextTime,
		};
	}
}


/// <summary>
/// TreasureProperty
/// </summary>
public class ReceiveDataTreasureProperty : ViReceiveDataNode
{
	/// <summary>
	///TreasureID
	/// </summary>
	public ViReceiveDataInt16 TreasureID = new ViReceiveDataInt16();
	/// <summary>
	///TemplateID
	/// </summary>
	public ViReceiveDataInt16 TemplateID = new ViReceiveDataInt16();
	/// <summary>
	///Rank
	/// </summary>
	public ViReceiveDataInt8 Rank = new ViReceiveDataInt8();
	/// <summary>
	///TriggerID
	/// </summary>
	public ViReceiveDataInt32 TriggerID = new ViReceiveDataInt32();
	
	// 属性数量
	public static readonly int SIZE = 4;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// Four fields start in order: the two ViReceiveDataInt16 ids, the ViReceiveDataInt8 Rank,
		// then the ViReceiveDataInt32 TriggerID; SIZE = 4 counts exactly these.
		TreasureID.Start(channel, IS, entity);
		TreasureID.Parent = this;
		TemplateID.Start(channel, IS, entity);
		TemplateID.Parent = this;
		Rank.Start(channel, IS, entity);
		Rank.Parent = this;
		TriggerID.Start(channel, IS, entity);
		TriggerID.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Same four fields in the same order, driven by the mask rather than a single channel.
		TreasureID.Start(channelMask, IS, entity);
		TreasureID.Parent = this;
		TemplateID.Start(channelMask, IS, entity);
		TemplateID.Parent = this;
		Rank.Start(channelMask, IS, entity);
		Rank.Parent = this;
		TriggerID.Start(channelMask, IS, entity);
		TriggerID.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		// End follows the Start order, TreasureID through TriggerID, before the base call.
		TreasureID.End(entity);
		TemplateID.End(entity);
		Rank.End(entity);
		TriggerID.End(entity);
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// Clear reaches each of the four fields that Start touches, then the base.
		TreasureID.Clear();
		TemplateID.Clear();
		Rank.Clear();
		TriggerID.Clear();
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Registration covers the same four fields; a field added to Start but not here would
		// never be registered.
		TreasureID.RegisterTo(channelMask, property);
		TemplateID.RegisterTo(channelMask, property);
		Rank.RegisterTo(channelMask, property);
		TriggerID.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Registers to this node with the full mask, as the other classes here do.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator TreasureProperty(ReceiveDataTreasureProperty data)
	{
		// Maps each of the four receive fields to the TreasureProperty member of the same name.
		return new TreasureProperty()
		{
			TreasureID = data.TreasureID,
			TemplateID = data.TemplateID,
			Rank = data.Rank,
			TriggerID = data.TriggerID,
		};
	}
}


/// <summary>
/// TreasureBoxProperty
/// </summary>
public class ReceiveDataTreasureBoxProperty : ViReceiveDataNode
{
	/// <summary>
	///NPCIndex
	/// </summary>
	public ViReceiveDataInt32 NPCIndex = new ViReceiveDataInt32();
	/// <summary>
	///TriggerID
	/// </summary>
	public ViReceiveDataInt32 TriggerID = new ViReceiveDataInt32();
	/// <summary>
	///LevelID
	/// </summary>
	public ViReceiveDataInt8 LevelID = new ViReceiveDataInt8();
	/// <summary>
	///玩家列表
	/// </summary>
	public ViReceiveDataString PlayerList = new ViReceiveDataString();
	
	// 属性数量
	public static readonly int SIZE = 4;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// NPCIndex, TriggerID and LevelID come before the string PlayerList, which is started
		// last; SIZE = 4 counts these.
		NPCIndex.Start(channel, IS, entity);
		NPCIndex.Parent = this;
		TriggerID.Start(channel, IS, entity);
		TriggerID.Parent = this;
		LevelID.Start(channel, IS, entity);
		LevelID.Parent = this;
		PlayerList.Start(channel, IS, entity);
		PlayerList.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Mask variant with the same four fields in the same order.
		NPCIndex.Start(channelMask, IS, entity);
		NPCIndex.Parent = this;
		TriggerID.Start(channelMask, IS, entity);
		TriggerID.Parent = this;
		LevelID.Start(channelMask, IS, entity);
		LevelID.Parent = this;
		PlayerList.Start(channelMask, IS, entity);
		PlayerList.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		NPCIndex.End(entity);
		TriggerID.End(entity);
		LevelID.End(entity);
		PlayerList.End(entity);
		// The base call follows PlayerList.End, the last of the four.
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// Same field order as End, then base.Clear.
		NPCIndex.Clear();
		TriggerID.Clear();
		LevelID.Clear();
		PlayerList.Clear();
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// All four fields register with the caller's mask and property.
		NPCIndex.RegisterTo(channelMask, property);
		TriggerID.RegisterTo(channelMask, property);
		LevelID.RegisterTo(channelMask, property);
		PlayerList.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Registers the four fields to this node with MAX_UINT16.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator TreasureBoxProperty(ReceiveDataTreasureBoxProperty data)
	{
		// PlayerList goes through the same member assignment as the numeric fields, relying on
		// ViReceiveDataString converting to the target member's type.
		return new TreasureBoxProperty()
		{
			NPCIndex = data.NPCIndex,
			TriggerID = data.TriggerID,
			LevelID = data.LevelID,
			PlayerList = data.PlayerList,
		};
	}
}


/// <summary>
/// 好友宝箱
/// </summary>
public class ReceiveDataFriendBoxProperty : ViReceiveDataNode
{
	/// <summary>
	///BoxIndex
	/// </summary>
	public ViReceiveDataInt32 BoxIndex = new ViReceiveDataInt32();
	/// <summary>
	///OwnerID
	/// </summary>
	public ViReceiveDataInt64 OwnerID = new ViReceiveDataInt64();
	/// <summary>
	///Rank
	/// </summary>
	public ViReceiveDataInt8 Rank = new ViReceiveDataInt8();
	/// <summary>
	///FinishTime
	/// </summary>
	public ViReceiveDataInt64 FinishTime = new ViReceiveDataInt64();
	/// <summary>
	///玩家列表
	/// </summary>
	public ViReceiveDataString PlayerList = new ViReceiveDataString();
	
	// 属性数量
	public static readonly int SIZE = 5;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// Five fields: BoxIndex, the 64-bit OwnerID, Rank, the 64-bit FinishTime and the string
		// PlayerList, in that order; SIZE = 5.
		BoxIndex.Start(channel, IS, entity);
		BoxIndex.Parent = this;
		OwnerID.Start(channel, IS, entity);
		OwnerID.Parent = this;
		Rank.Start(channel, IS, entity);
		Rank.Parent = this;
		FinishTime.Start(channel, IS, entity);
		FinishTime.Parent = this;
		PlayerList.Start(channel, IS, entity);
		PlayerList.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Mask-driven counterpart; each field is started before it is given this node as Parent.
		BoxIndex.Start(channelMask, IS, entity);
		BoxIndex.Parent = this;
		OwnerID.Start(channelMask, IS, entity);
		OwnerID.Parent = this;
		Rank.Start(channelMask, IS, entity);
		Rank.Parent = this;
		FinishTime.Start(channelMask, IS, entity);
		FinishTime.Parent = this;
		PlayerList.Start(channelMask, IS, entity);
		PlayerList.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		// Teardown walks BoxIndex through PlayerList, then the base.
		BoxIndex.End(entity);
		OwnerID.End(entity);
		Rank.End(entity);
		FinishTime.End(entity);
		PlayerList.End(entity);
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// All five fields are cleared before base.Clear.
		BoxIndex.Clear();
		OwnerID.Clear();
		Rank.Clear();
		FinishTime.Clear();
		PlayerList.Clear();
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Forwards the mask and property to each of the five fields, with no base call.
		BoxIndex.RegisterTo(channelMask, property);
		OwnerID.RegisterTo(channelMask, property);
		Rank.RegisterTo(channelMask, property);
		FinishTime.RegisterTo(channelMask, property);
		PlayerList.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Same self-registration with the full mask.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator FriendBoxProperty(ReceiveDataFriendBoxProperty data)
	{
		// Builds a new FriendBoxProperty from the five fields; a null data fails with
		// NullReferenceException when BoxIndex is read.
		return new FriendBoxProperty()
		{
			BoxIndex = data.BoxIndex,
			OwnerID = data.OwnerID,
			Rank = data.Rank,
			FinishTime = data.FinishTime,
			PlayerList = data.PlayerList,
		};
	}
}


/// <summary>
/// 妖将
/// </summary>
public class ReceiveDataTreasureEliteInfo : ViReceiveDataNode
{
	/// <summary>
	///NPCIndex
	/// </summary>
	public ViReceiveDataInt32 NPCIndex = new ViReceiveDataInt32();
	/// <summary>
	///MonsterID
	/// </summary>
	public ViReceiveDataInt32 MonsterID = new ViReceiveDataInt32();
	/// <summary>
	///Level
	/// </summary>
	public ViReceiveDataInt16 Level = new ViReceiveDataInt16();
	/// <summary>
	///OwnerID
	/// </summary>
	public ViReceiveDataInt64 OwnerID = new ViReceiveDataInt64();
	/// <summary>
	///FinishTime
	/// </summary>
	public ViReceiveDataInt64 FinishTime = new ViReceiveDataInt64();
	/// <summary>
	///WinCount
	/// </summary>
	public ViReceiveDataInt32 WinCount = new ViReceiveDataInt32();
	/// <summary>
	///TriggerID
	/// </summary>
	public ViReceiveDataInt32 TriggerID = new ViReceiveDataInt32();
	
	// 属性数量
	public static readonly int SIZE = 7;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// SIZE = 7 matches the seven fields started here, NPCIndex through TriggerID; Level is the
		// only ViReceiveDataInt16 among them, OwnerID and FinishTime are 64-bit, the rest 32-bit.
		NPCIndex.Start(channel, IS, entity);
		NPCIndex.Parent = this;
		MonsterID.Start(channel, IS, entity);
		MonsterID.Parent = this;
		Level.Start(channel, IS, entity);
		Level.Parent = this;
		OwnerID.Start(channel, IS, entity);
		OwnerID.Parent = this;
		FinishTime.Start(channel, IS, entity);
		FinishTime.Parent = this;
		WinCount.Start(channel, IS, entity);
		WinCount.Parent = this;
		TriggerID.Start(channel, IS, entity);
		TriggerID.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Mask variant of the seven-field sequence, in the same order.
		NPCIndex.Start(channelMask, IS, entity);
		NPCIndex.Parent = this;
		MonsterID.Start(channelMask, IS, entity);
		MonsterID.Parent = this;
		Level.Start(channelMask, IS, entity);
		Level.Parent = this;
		OwnerID.Start(channelMask, IS, entity);
		OwnerID.Parent = this;
		FinishTime.Start(channelMask, IS, entity);
		FinishTime.Parent = this;
		WinCount.Start(channelMask, IS, entity);
		WinCount.Parent = this;
		TriggerID.Start(channelMask, IS, entity);
		TriggerID.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		// Each of the seven fields ends in Start order; base.End is the last step.
		NPCIndex.End(entity);
		MonsterID.End(entity);
		Level.End(entity);
		OwnerID.End(entity);
		FinishTime.End(entity);
		WinCount.End(entity);
		TriggerID.End(entity);
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// Seven field resets, then base.Clear.
		NPCIndex.Clear();
		MonsterID.Clear();
		Level.Clear();
		OwnerID.Clear();
		FinishTime.Clear();
		WinCount.Clear();
		TriggerID.Clear();
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Registration visits the seven fields in the same order as Start.
		NPCIndex.RegisterTo(channelMask, property);
		MonsterID.RegisterTo(channelMask, property);
		Level.RegisterTo(channelMask, property);
		OwnerID.RegisterTo(channelMask, property);
		FinishTime.RegisterTo(channelMask, property);
		WinCount.RegisterTo(channelMask, property);
		TriggerID.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// All-channel registration onto this node.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator TreasureEliteInfo(ReceiveDataTreasureEliteInfo data)
	{
		// One assignment per field; any TreasureEliteInfo member not listed in this initializer
		// keeps whatever its constructor gives it, so all seven must stay listed.
		return new TreasureEliteInfo()
		{
			NPCIndex = data.NPCIndex,
			MonsterID = data.MonsterID,
			Level = data.Level,
			OwnerID = data.OwnerID,
			FinishTime = data.FinishTime,
			WinCount = data.WinCount,
			TriggerID = data.TriggerID,
		};
	}
}


/// <summary>
/// 挖矿日志
/// </summary>
public class ReceiveDataTreasureDigRecord : ViReceiveDataNode
{
	/// <summary>
	///Event
	/// </summary>
	public ViReceiveDataInt8 Event = new ViReceiveDataInt8();
	/// <summary>
	///RowID
	/// </summary>
	public ViReceiveDataInt32 RowID = new ViReceiveDataInt32();
	/// <summary>
	///DigTime
	/// </summary>
	public ViReceiveDataInt64 DigTime = new ViReceiveDataInt64();
	/// <summary>
	///TriggerID
	/// </summary>
	public ViReceiveDataInt32 TriggerID = new ViReceiveDataInt32();
	/// <summary>
	///Param
	/// </summary>
	public ViReceiveDataString Param = new ViReceiveDataString();
	
	// 属性数量
	public static readonly int SIZE = 5;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// Event, a ViReceiveDataInt8, starts first, then RowID, DigTime, TriggerID and the string
		// Param; SIZE = 5 counts them.
		Event.Start(channel, IS, entity);
		Event.Parent = this;
		RowID.Start(channel, IS, entity);
		RowID.Parent = this;
		DigTime.Start(channel, IS, entity);
		DigTime.Parent = this;
		TriggerID.Start(channel, IS, entity);
		TriggerID.Parent = this;
		Param.Start(channel, IS, entity);
		Param.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Same five fields under a mask.
		Event.Start(channelMask, IS, entity);
		Event.Parent = this;
		RowID.Start(channelMask, IS, entity);
		RowID.Parent = this;
		DigTime.Start(channelMask, IS, entity);
		DigTime.Parent = this;
		TriggerID.Start(channelMask, IS, entity);
		TriggerID.Parent = this;
		Param.Start(channelMask, IS, entity);
		Param.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		// Ends fields in Start order, then the base.
		Event.End(entity);
		RowID.End(entity);
		DigTime.End(entity);
		TriggerID.End(entity);
		Param.End(entity);
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// Resets Event through Param, then base.Clear.
		Event.Clear();
		RowID.Clear();
		DigTime.Clear();
		TriggerID.Clear();
		Param.Clear();
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Passes the mask and property unchanged to each field.
		Event.RegisterTo(channelMask, property);
		RowID.RegisterTo(channelMask, property);
		DigTime.RegisterTo(channelMask, property);
		TriggerID.RegisterTo(channelMask, property);
		Param.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Self-registration with the full ushort mask.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator TreasureDigRecord(ReceiveDataTreasureDigRecord data)
	{
		// Builds a TreasureDigRecord from the five fields; Param is assigned the same way as the
		// numeric ones.
		return new TreasureDigRecord()
		{
			Event = data.Event,
			RowID = data.RowID,
			DigTime = data.DigTime,
			TriggerID = data.TriggerID,
			Param = data.Param,
		};
	}
}


/// <summary>
/// DominateBeast
/// </summary>
public class ReceiveDataDominateBeastProperty : ViReceiveDataNode
{
	/// <summary>
	///ID
	/// </summary>
	public ViReceiveDataInt32 ID = new ViReceiveDataInt32();
	/// <summary>
	///TemplateID
	/// </summary>
	public ViReceiveDataInt32 TemplateID = new ViReceiveDataInt32();
	/// <summary>
	///Level
	/// </summary>
	public ViReceiveDataInt16 Level = new ViReceiveDataInt16();
	/// <summary>
	///Exp
	/// </summary>
	public ViReceiveDataInt32 Exp = new ViReceiveDataInt32();
	/// <summary>
	///StarLevel
	/// </summary>
	public ViReceiveDataInt16 StarLevel = new ViReceiveDataInt16();
	
	// 属性数量
	public static readonly int SIZE = 5;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// ID, TemplateID, Level, Exp and StarLevel start in that order; Level and StarLevel are
		// the ViReceiveDataInt16 fields, the other three Int32, and SIZE = 5.
		ID.Start(channel, IS, entity);
		ID.Parent = this;
		TemplateID.Start(channel, IS, entity);
		TemplateID.Parent = this;
		Level.Start(channel, IS, entity);
		Level.Parent = this;
		Exp.Start(channel, IS, entity);
		Exp.Parent = this;
		StarLevel.Start(channel, IS, entity);
		StarLevel.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// The mask overload mirrors the byte one field for field.
		ID.Start(channelMask, IS, entity);
		ID.Parent = this;
		TemplateID.Start(channelMask, IS, entity);
		TemplateID.Parent = this;
		Level.Start(channelMask, IS, entity);
		Level.Parent = this;
		Exp.Start(channelMask, IS, entity);
		Exp.Parent = this;
		StarLevel.Start(channelMask, IS, entity);
		StarLevel.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		// End order matches Start, with the base last.
		ID.End(entity);
		TemplateID.End(entity);
		Level.End(entity);
		Exp.End(entity);
		StarLevel.End(entity);
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// Resets all five fields before the base.
		ID.Clear();
		TemplateID.Clear();
		Level.Clear();
		Exp.Clear();
		StarLevel.Clear();
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Each of the five fields registers; this method skips none of them for any mask.
		ID.RegisterTo(channelMask, property);
		TemplateID.RegisterTo(channelMask, property);
		Level.RegisterTo(channelMask, property);
		Exp.RegisterTo(channelMask, property);
		StarLevel.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Registers the five fields to this node with MAX_UINT16.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator DominateBeastProperty(ReceiveDataDominateBeastProperty data)
	{
		// A new DominateBeastProperty is built on each conversion, member for member.
		return new DominateBeastProperty()
		{
			ID = data.ID,
			TemplateID = data.TemplateID,
			Level = data.Level,
			Exp = data.Exp,
			StarLevel = data.StarLevel,
		};
	}
}


/// <summary>
/// 从DB加载的排名信息
/// </summary>
public class ReceiveDataDBHeroRank : ViReceiveDataNode
{
	/// <summary>
	///HeroID
	/// </summary>
	public ViReceiveDataInt32 HeroID = new ViReceiveDataInt32();
	/// <summary>
	///Power
	/// </summary>
	public ViReceiveDataInt32 Power = new ViReceiveDataInt32();
	/// <summary>
	///UpdateTime
	/// </summary>
	public ViReceiveDataInt64 UpdateTime = new ViReceiveDataInt64();
	
	// 属性数量
	public static readonly int SIZE = 3;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// Three fields, HeroID, Power and the 64-bit UpdateTime, matching SIZE = 3.
		HeroID.Start(channel, IS, entity);
		HeroID.Parent = this;
		Power.Start(channel, IS, entity);
		Power.Parent = this;
		UpdateTime.Start(channel, IS, entity);
		UpdateTime.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Mask form; Parent again follows each Start.
		HeroID.Start(channelMask, IS, entity);
		HeroID.Parent = this;
		Power.Start(channelMask, IS, entity);
		Power.Parent = this;
		UpdateTime.Start(channelMask, IS, entity);
		UpdateTime.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		// HeroID, Power and UpdateTime end in order, then the base.
		HeroID.End(entity);
		Power.End(entity);
		UpdateTime.End(entity);
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// Three resets, then base.Clear.
		HeroID.Clear();
		Power.Clear();
		UpdateTime.Clear();
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Three registrations with the caller's mask and property.
		HeroID.RegisterTo(channelMask, property);
		Power.RegisterTo(channelMask, property);
		UpdateTime.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Full-mask self-registration.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator DBHeroRank(ReceiveDataDBHeroRank data)
	{
		// Copies the three fields into a new DBHeroRank.
		return new DBHeroRank()
		{
			HeroID = data.HeroID,
			Power = data.Power,
			UpdateTime = data.UpdateTime,
		};
	}
}


/// <summary>
/// 装备成就
/// </summary>
public class ReceiveDataEquipAchieveProperty : ViReceiveDataNode
{
	/// <summary>
	///ID
	/// </summary>
	public ViReceiveDataInt32 ID = new ViReceiveDataInt32();
	/// <summary>
	///条件完成数量
	/// </summary>
	public ViReceiveDataInt32 Flag = new ViReceiveDataInt32();
	/// <summary>
	///是否领取
	/// </summary>
	public ViReceiveDataInt8 IsDone = new ViReceiveDataInt8();
	
	// 属性数量
	public static readonly int SIZE = 3;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// ID, Flag and the ViReceiveDataInt8 IsDone start in that order; SIZE = 3.
		ID.Start(channel, IS, entity);
		ID.Parent = this;
		Flag.Start(channel, IS, entity);
		Flag.Parent = this;
		IsDone.Start(channel, IS, entity);
		IsDone.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Mask overload with the same three steps.
		ID.Start(channelMask, IS, entity);
		ID.Parent = this;
		Flag.Start(channelMask, IS, entity);
		Flag.Parent = this;
		IsDone.Start(channelMask, IS, entity);
		IsDone.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		// End covers the three fields before base.End.
		ID.End(entity);
		Flag.End(entity);
		IsDone.End(entity);
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// Same three fields reset, base last.
		ID.Clear();
		Flag.Clear();
		IsDone.Clear();
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Registers ID, Flag and IsDone to the given property.
		ID.RegisterTo(channelMask, property);
		Flag.RegisterTo(channelMask, property);
		IsDone.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Same all-channel registration to this node.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator EquipAchieveProperty(ReceiveDataEquipAchieveProperty data)
	{
		// Builds an EquipAchieveProperty; IsDone is carried over through its conversion with no
		// check of its value here.
		return new EquipAchieveProperty()
		{
			ID = data.ID,
			Flag = data.Flag,
			IsDone = data.IsDone,
		};
	}
}


/// <summary>
/// 灵阵信息
/// </summary>
public class ReceiveDataLingZhenProperty : ViReceiveDataNode
{
	/// <summary>
	///唯一ID
	/// </summary>
	public ViReceiveDataInt32 ID = new ViReceiveDataInt32();
	/// <summary>
	///灵阵类型
	/// </summary>
	public ViReceiveDataInt8 Type = new ViReceiveDataInt8();
	/// <summary>
	///开始时间
	/// </summary>
	public ViReceiveDataInt64 BeginTime = new ViReceiveDataInt64();
	/// <summary>
	///结束时间
	/// </summary>
	public ViReceiveDataInt64 FinishTime = new ViReceiveDataInt64();
	/// <summary>
	///占领点列表
	/// </summary>
	public ViReceiveDataString PointList = new ViReceiveDataString();
	/// <summary>
	///所处空间
	/// </summary>
	public ViReceiveDataInt32 SpaceID = new ViReceiveDataInt32();
	/// <summary>
	///目前坐标
	/// </summary>
	public ViReceiveDataVector3 Pos = new ViReceiveDataVector3();
	
	// 属性数量
	public static readonly int SIZE = 7;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// Seven fields of five kinds, started in this order: Int32 ID, Int8 Type, Int64 BeginTime
		// and FinishTime, the string PointList, Int32 SpaceID and the ViReceiveDataVector3 Pos;
		// SIZE = 7.
		ID.Start(channel, IS, entity);
		ID.Parent = this;
		Type.Start(channel, IS, entity);
		Type.Parent = this;
		BeginTime.Start(channel, IS, entity);
		BeginTime.Parent = this;
		FinishTime.Start(channel, IS, entity);
		FinishTime.Parent = this;
		PointList.Start(channel, IS, entity);
		PointList.Parent = this;
		SpaceID.Start(channel, IS, entity);
		SpaceID.Parent = this;
		// Pos is the only vector field among these classes, and it starts last.
		Pos.Start(channel, IS, entity);
		Pos.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Same seven fields under a mask.
		ID.Start(channelMask, IS, entity);
		ID.Parent = this;
		Type.Start(channelMask, IS, entity);
		Type.Parent = this;
		BeginTime.Start(channelMask, IS, entity);
		BeginTime.Parent = this;
		FinishTime.Start(channelMask, IS, entity);
		FinishTime.Parent = this;
		PointList.Start(channelMask, IS, entity);
		PointList.Parent = this;
		SpaceID.Start(channelMask, IS, entity);
		SpaceID.Parent = this;
		Pos.Start(channelMask, IS, entity);
		Pos.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		// End runs in Start order with Pos last, then the base.
		ID.End(entity);
		Type.End(entity);
		BeginTime.End(entity);
		FinishTime.End(entity);
		PointList.End(entity);
		SpaceID.End(entity);
		Pos.End(entity);
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// Clears all seven, including PointList and Pos, then the base.
		ID.Clear();
		Type.Clear();
		BeginTime.Clear();
		FinishTime.Clear();
		PointList.Clear();
		SpaceID.Clear();
		Pos.Clear();
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Registers the seven fields with the given mask and property.
		ID.RegisterTo(channelMask, property);
		Type.RegisterTo(channelMask, property);
		BeginTime.RegisterTo(channelMask, property);
		FinishTime.RegisterTo(channelMask, property);
		PointList.RegisterTo(channelMask, property);
		SpaceID.RegisterTo(channelMask, property);
		Pos.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Full-mask self-registration.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator LingZhenProperty(ReceiveDataLingZhenProperty data)
	{
		// Conversion into LingZhenProperty, with Pos assigned through the conversion of the
		// Vector3 receive field.
		return new LingZhenProperty()
		{
			ID = data.ID,
			Type = data.Type,
			BeginTime = data.BeginTime,
			FinishTime = data.FinishTime,
			PointList = data.PointList,
			SpaceID = data.SpaceID,
			Pos = data.Pos,
		};
	}
}


/// <summary>
/// 灵阵日志
/// </summary>
public class ReceiveDataLingZhenLogInfo : ViReceiveDataNode
{
	/// <summary>
	///ZhenIndex
	/// </summary>
	public ViReceiveDataInt32 ZhenIndex = new ViReceiveDataInt32();
	/// <summary>
	///Time
	/// </summary>
	public ViReceiveDataInt64 Time = new ViReceiveDataInt64();
	/// <summary>
	///ZhenType
	/// </summary>
	public ViReceiveDataInt8 ZhenType = new ViReceiveDataInt8();
	/// <summary>
	///LogEvent
	/// </summary>
	public ViReceiveDataInt8 LogEvent = new ViReceiveDataInt8();
	/// <summary>
	///PlayerID
	/// </summary>
	public ViReceiveDataInt64 PlayerID = new ViReceiveDataInt64();
	/// <summary>
	///TargetID
	/// </summary>
	public ViReceiveDataInt64 TargetID = new ViReceiveDataInt64();
	/// <summary>
	///Result
	/// </summary>
	public ViReceiveDataInt8 Result = new ViReceiveDataInt8();
	
	// 属性数量
	public static readonly int SIZE = 7;
	
	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// ZhenIndex, Time, ZhenType, LogEvent, PlayerID, TargetID and Result start in this order;
		// that is seven fields, three ViReceiveDataInt8 and three ViReceiveDataInt64 plus the
		// Int32 ZhenIndex, and SIZE = 7.
		ZhenIndex.Start(channel, IS, entity);
		ZhenIndex.Parent = this;
		Time.Start(channel, IS, entity);
		Time.Parent = this;
		ZhenType.Start(channel, IS, entity);
		ZhenType.Parent = this;
		LogEvent.Start(channel, IS, entity);
		LogEvent.Parent = this;
		PlayerID.Start(channel, IS, entity);
		PlayerID.Parent = this;
		TargetID.Start(channel, IS, entity);
		TargetID.Parent = this;
		Result.Start(channel, IS, entity);
		Result.Parent = this;
	}

	/// <summary>
	/// 开始接收
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// Mask version of the same seven starts, each followed by its Parent link.
		ZhenIndex.Start(channelMask, IS, entity);
		ZhenIndex.Parent = this;
		Time.Start(channelMask, IS, entity);
		Time.Parent = this;
		ZhenType.Start(channelMask, IS, entity);
		ZhenType.Parent = this;
		LogEvent.Start(channelMask, IS, entity);
		LogEvent.Parent = this;
		PlayerID.Start(channelMask, IS, entity);
		PlayerID.Parent = this;
		TargetID.Start(channelMask, IS, entity);
		TargetID.Parent = this;
		Result.Start(channelMask, IS, entity);
		Result.Parent = this;
	}

	/// <summary>
	/// 结束接收
	/// </summary>
	public override void End(ViEntity entity)
	{
		// Fields end in Start order; base.End closes the sequence.
		ZhenIndex.End(entity);
		Time.End(entity);
		ZhenType.End(entity);
		LogEvent.End(entity);
		PlayerID.End(entity);
		TargetID.End(entity);
		Result.End(entity);
		base.End(entity);
	}
	
	/// <summary>
	/// 清空所有字段
	/// </summary>
	public override void Clear()
	{
		// Resets all seven, then the base.
		ZhenIndex.Clear();
		Time.Clear();
		ZhenType.Clear();
		LogEvent.Clear();
		PlayerID.Clear();
		TargetID.Clear();
		Result.Clear();
		base.Clear();
	}
	
	/// <summary>
	/// 将各字段注册到属性
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		// Registers the seven fields with the mask and property.
		ZhenIndex.RegisterTo(channelMask, property);
		Time.RegisterTo(channelMask, property);
		ZhenType.RegisterTo(channelMask, property);
		LogEvent.RegisterTo(channelMask, property);
		PlayerID.RegisterTo(channelMask, property);
		TargetID.RegisterTo(channelMask, property);
		Result.RegisterTo(channelMask, property);
	}
	
	/// <summary>
	/// 以全部通道注册到自身
	/// </summary>
	public override void StartByArray()
	{
		// Self-registration with the full mask.
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}
	
    /// <summary>
    /// 转换成对应的数据类型
    /// </summary>
	public static implicit operator LingZhenLogInfo(ReceiveDataLingZhenLogInfo data)
	{
		// A new LingZhenLogInfo is built per conversion; a member left out of this initializer
		// would keep its constructor default.
		return new LingZhenLogInfo()
		{
			ZhenIndex = data.ZhenIndex,
			Time = data.Time,
			ZhenType = data.ZhenType,
			LogEvent = data.LogEvent,
			PlayerID = data.PlayerID,
			TargetID = data.TargetID,
			Result = data.Result,
		};
	}
}
