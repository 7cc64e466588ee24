/*
 * Client-side receive nodes for friend, festival, tower, gift-card and beast-fight records. Each
 * class derives from ViReceiveDataNode, holds one ViReceiveData child per field, and forwards
 * every lifecycle call (both Start overloads, End, Clear, RegisterTo) to those children in
 * declaration order. Each Start call also makes the node the child's Parent, which ties the
 * children into a tree under this node. StartByArray registers the node's children against the
 * node itself. A static implicit conversion copies the received values into a new instance of the
 * matching plain data type, so callers can read a snapshot without touching the receive tree.
 */
using System;

/// <summary>
/// Receive node for a record of two unsigned 64-bit player identifiers; its lifecycle methods
/// forward to PlayerID and then TargetPlayerID.
/// </summary>
public class ReceiveDataFriendDoubleProperty : ViReceiveDataNode
{
	/// <summary>
	/// SIZE equals the number of child fields declared below (two); nothing in this file reads it.
	/// </summary>
	public static readonly int SIZE = 2;
	public ViReceiveDataUInt64 PlayerID = new ViReceiveDataUInt64();
	public ViReceiveDataUInt64 TargetPlayerID = new ViReceiveDataUInt64();

	/// <summary>
	/// Every child gets the same IS in field order, so any read a child makes from the stream
	/// follows the reads of the children before it. Reordering these calls, or a field added out of
	/// place, changes what each child receives. Keep this order the same in the mask overload, End,
	/// Clear, RegisterTo and the conversion operator.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.PlayerID.Start(channel, IS, entity);
		// Parent is assigned only after the child's Start returns, so during that child's first
		// Start its Parent is not yet this node.
		this.PlayerID.Parent = this;
		this.TargetPlayerID.Start(channel, IS, entity);
		this.TargetPlayerID.Parent = this;
	}

	/// <summary>
	/// Same sequence as the single-channel overload, but it passes a ushort mask instead of one
	/// byte channel; children pick the matching overload by argument type.
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.PlayerID.Start(channelMask, IS, entity);
		this.PlayerID.Parent = this;
		this.TargetPlayerID.Start(channelMask, IS, entity);
		this.TargetPlayerID.Parent = this;
	}

	/// <summary>
	/// Children are ended before base.End runs, so base cleanup sees children that have already
	/// finished their own End.
	/// </summary>
	public override void End(ViEntity entity)
	{
		this.PlayerID.End(entity);
		this.TargetPlayerID.End(entity);
		base.End(entity);
	}

	/// <summary>
	/// Clears each child before the base node, mirroring End; a new field must be cleared here too
	/// or it keeps its old value after Clear.
	/// </summary>
	public override void Clear()
	{
		this.PlayerID.Clear();
		this.TargetPlayerID.Clear();
		base.Clear();
	}

	/// <summary>
	/// Hands the same mask and property to each child and does not call the base implementation, so
	/// only the children register, not this node as a separate entry.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.PlayerID.RegisterTo(channelMask, property);
		this.TargetPlayerID.RegisterTo(channelMask, property);
	}

	/// <summary>
	/// Passes this node as the ViReceiveProperty target with ViConstValueDefine.MAX_UINT16 as the
	/// mask, so every child registers against its own parent node through RegisterTo above.
	/// </summary>
	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Builds a fresh FriendDoubleProperty on every conversion. Each ulong is copied by value, so
	/// the result does not follow later updates to the receive fields. A null data throws
	/// NullReferenceException on the first field access.
	/// </summary>
	public static implicit operator FriendDoubleProperty(ReceiveDataFriendDoubleProperty data)
	{
		return new FriendDoubleProperty
		{
			PlayerID = (ulong)data.PlayerID,
			TargetPlayerID = (ulong)data.TargetPlayerID
		};
	}
}

/// <summary>
/// Receive node for two unsigned 64-bit player identifiers plus a signed 64-bit AddFriendTime,
/// converted into FriendDoubleFriendProperty.
/// </summary>
public class ReceiveDataFriendDoubleFriendProperty : ViReceiveDataNode
{
	/// <summary>
	/// Three, matching the three children PlayerID, TargetPlayerID and AddFriendTime.
	/// </summary>
	public static readonly int SIZE = 3;
	public ViReceiveDataUInt64 PlayerID = new ViReceiveDataUInt64();
	public ViReceiveDataUInt64 TargetPlayerID = new ViReceiveDataUInt64();
	/// <summary>
	/// Signed Int64 child; the conversion below casts it to long, unlike the two ulong identifiers
	/// above it.
	/// </summary>
	public ViReceiveDataInt64 AddFriendTime = new ViReceiveDataInt64();

	/// <summary>
	/// Starts PlayerID, TargetPlayerID, then AddFriendTime on the shared stream, setting each
	/// child's Parent after its Start.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.PlayerID.Start(channel, IS, entity);
		this.PlayerID.Parent = this;
		this.TargetPlayerID.Start(channel, IS, entity);
		this.TargetPlayerID.Parent = this;
		this.AddFriendTime.Start(channel, IS, entity);
		this.AddFriendTime.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.PlayerID.Start(channelMask, IS, entity);
		this.PlayerID.Parent = this;
		this.TargetPlayerID.Start(channelMask, IS, entity);
		this.TargetPlayerID.Parent = this;
		this.AddFriendTime.Start(channelMask, IS, entity);
		this.AddFriendTime.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		this.PlayerID.End(entity);
		this.TargetPlayerID.End(entity);
		this.AddFriendTime.End(entity);
		base.End(entity);
	}

	public override void Clear()
	{
		this.PlayerID.Clear();
		this.TargetPlayerID.Clear();
		this.AddFriendTime.Clear();
		base.Clear();
	}

	/// <summary>
	/// Registers the three children in the same order as Start; this node does not register itself.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.PlayerID.RegisterTo(channelMask, property);
		this.TargetPlayerID.RegisterTo(channelMask, property);
		this.AddFriendTime.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Copies the three values into a new FriendDoubleFriendProperty; two are cast to ulong and
	/// AddFriendTime to long. Null data throws on dereference.
	/// </summary>
	public static implicit operator FriendDoubleFriendProperty(ReceiveDataFriendDoubleFriendProperty data)
	{
		return new FriendDoubleFriendProperty
		{
			PlayerID = (ulong)data.PlayerID,
			TargetPlayerID = (ulong)data.TargetPlayerID,
			AddFriendTime = (long)data.AddFriendTime
		};
	}
}

/// <summary>
/// Receive node for one player identifier and two signed 8-bit values, converted into
/// FriendSelfProperty.
/// </summary>
public class ReceiveDataFriendSelfProperty : ViReceiveDataNode
{
	public static readonly int SIZE = 3;
	public ViReceiveDataUInt64 PlayerID = new ViReceiveDataUInt64();
	/// <summary>
	/// ViReceiveDataInt8 children are read out as sbyte, so the values they carry fit in -128 to
	/// 127.
	/// </summary>
	public ViReceiveDataInt8 SelfGetEnergy = new ViReceiveDataInt8();
	public ViReceiveDataInt8 SelfSendEnergy = new ViReceiveDataInt8();

	/// <summary>
	/// Forwards Start to PlayerID, SelfGetEnergy, SelfSendEnergy in that order, each child then
	/// pointing to this node as Parent.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.PlayerID.Start(channel, IS, entity);
		this.PlayerID.Parent = this;
		this.SelfGetEnergy.Start(channel, IS, entity);
		this.SelfGetEnergy.Parent = this;
		this.SelfSendEnergy.Start(channel, IS, entity);
		this.SelfSendEnergy.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.PlayerID.Start(channelMask, IS, entity);
		this.PlayerID.Parent = this;
		this.SelfGetEnergy.Start(channelMask, IS, entity);
		this.SelfGetEnergy.Parent = this;
		this.SelfSendEnergy.Start(channelMask, IS, entity);
		this.SelfSendEnergy.Parent = this;
	}

	/// <summary>
	/// Ends all three children before the base node ends.
	/// </summary>
	public override void End(ViEntity entity)
	{
		this.PlayerID.End(entity);
		this.SelfGetEnergy.End(entity);
		this.SelfSendEnergy.End(entity);
		base.End(entity);
	}

	public override void Clear()
	{
		this.PlayerID.Clear();
		this.SelfGetEnergy.Clear();
		this.SelfSendEnergy.Clear();
		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.PlayerID.RegisterTo(channelMask, property);
		this.SelfGetEnergy.RegisterTo(channelMask, property);
		this.SelfSendEnergy.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// The casts to sbyte for the two energy fields keep the 8-bit signed width of the receive
	/// children; PlayerID stays ulong.
	/// </summary>
	public static implicit operator FriendSelfProperty(ReceiveDataFriendSelfProperty data)
	{
		return new FriendSelfProperty
		{
			PlayerID = (ulong)data.PlayerID,
			SelfGetEnergy = (sbyte)data.SelfGetEnergy,
			SelfSendEnergy = (sbyte)data.SelfSendEnergy
		};
	}
}

/// <summary>
/// Receive node that nests a whole ReceiveDataGlobalPlayerBriefProperty node as its first child,
/// followed by five leaf children; every lifecycle call reaches into the nested node as well.
/// </summary>
public class ReceiveDataFriendBaseProperty : ViReceiveDataNode
{
	/// <summary>
	/// Unlike the flat classes, SIZE here is 13 while the class declares six fields, one of which,
	/// Info, is itself a node.
	/// </summary>
	public static readonly int SIZE = 13;
	/// <summary>
	/// Nested node child; its own Start, End, Clear and RegisterTo run its children, so calls on
	/// this node walk two levels.
	/// </summary>
	public ReceiveDataGlobalPlayerBriefProperty Info = new ReceiveDataGlobalPlayerBriefProperty();
	public ViReceiveDataInt32 GuildID = new ViReceiveDataInt32();
	/// <summary>
	/// String child; the conversion yields a string reference rather than a numeric copy.
	/// </summary>
	public ViReceiveDataString GuildName = new ViReceiveDataString();
	public ViReceiveDataInt32 Index = new ViReceiveDataInt32();
	public ViReceiveDataInt64 AddFriendTime = new ViReceiveDataInt64();
	public ViReceiveDataInt8 OtherSendEnergy = new ViReceiveDataInt8();

	/// <summary>
	/// Info is started first, so its children come before GuildID, GuildName, Index, AddFriendTime
	/// and OtherSendEnergy in the shared stream.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.Info.Start(channel, IS, entity);
		this.Info.Parent = this;
		this.GuildID.Start(channel, IS, entity);
		this.GuildID.Parent = this;
		this.GuildName.Start(channel, IS, entity);
		this.GuildName.Parent = this;
		this.Index.Start(channel, IS, entity);
		this.Index.Parent = this;
		this.AddFriendTime.Start(channel, IS, entity);
		this.AddFriendTime.Parent = this;
		this.OtherSendEnergy.Start(channel, IS, entity);
		this.OtherSendEnergy.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.Info.Start(channelMask, IS, entity);
		this.Info.Parent = this;
		this.GuildID.Start(channelMask, IS, entity);
		this.GuildID.Parent = this;
		this.GuildName.Start(channelMask, IS, entity);
		this.GuildName.Parent = this;
		this.Index.Start(channelMask, IS, entity);
		this.Index.Parent = this;
		this.AddFriendTime.Start(channelMask, IS, entity);
		this.AddFriendTime.Parent = this;
		this.OtherSendEnergy.Start(channelMask, IS, entity);
		this.OtherSendEnergy.Parent = this;
	}

	/// <summary>
	/// Ends the nested Info node, and through it its children, before the five leaves and then the
	/// base.
	/// </summary>
	public override void End(ViEntity entity)
	{
		this.Info.End(entity);
		this.GuildID.End(entity);
		this.GuildName.End(entity);
		this.Index.End(entity);
		this.AddFriendTime.End(entity);
		this.OtherSendEnergy.End(entity);
		base.End(entity);
	}

	/// <summary>
	/// Clear walks the same six children as End, Info included, and then clears the base.
	/// </summary>
	public override void Clear()
	{
		this.Info.Clear();
		this.GuildID.Clear();
		this.GuildName.Clear();
		this.Index.Clear();
		this.AddFriendTime.Clear();
		this.OtherSendEnergy.Clear();
		base.Clear();
	}

	/// <summary>
	/// Info's RegisterTo forwards the same mask and property into the nested node's children, so
	/// they register alongside this node's five leaves.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.Info.RegisterTo(channelMask, property);
		this.GuildID.RegisterTo(channelMask, property);
		this.GuildName.RegisterTo(channelMask, property);
		this.Index.RegisterTo(channelMask, property);
		this.AddFriendTime.RegisterTo(channelMask, property);
		this.OtherSendEnergy.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Info is turned into a GlobalPlayerBriefProperty through that node's own conversion; the
	/// remaining fields are cast to int, string, long and sbyte. A null data throws before any
	/// field is copied.
	/// </summary>
	public static implicit operator FriendBaseProperty(ReceiveDataFriendBaseProperty data)
	{
		return new FriendBaseProperty
		{
			Info = (GlobalPlayerBriefProperty)data.Info,
			GuildID = (int)data.GuildID,
			GuildName = (string)data.GuildName,
			Index = (int)data.Index,
			AddFriendTime = (long)data.AddFriendTime,
			OtherSendEnergy = (sbyte)data.OtherSendEnergy
		};
	}
}

/// <summary>
/// Receive node for eight festival counters and flags of mixed widths, converted into
/// FestivalDataProperty; it is one of two classes in this file that can be built with an index.
/// </summary>
public class ReceiveDataFestivalDataProperty : ViReceiveDataNode
{
	public ReceiveDataFestivalDataProperty() { }
	/// <summary>
	/// Forwards the ushort index to the ViReceiveDataNode constructor; the parameterless
	/// constructor leaves that to the base default.
	/// </summary>
	public ReceiveDataFestivalDataProperty(ushort index) : base(index) { }
	/// <summary>
	/// Eight, one per child field below.
	/// </summary>
	public static readonly int SIZE = 8;
	public ViReceiveDataUInt32 LoginDay = new ViReceiveDataUInt32();
	public ViReceiveDataInt8 SecondDayRewardState = new ViReceiveDataInt8();
	public ViReceiveDataInt64 EightDayEndTime = new ViReceiveDataInt64();
	public ViReceiveDataInt32 ChestProgress = new ViReceiveDataInt32();
	public ViReceiveDataInt16 ChestReweardRecord = new ViReceiveDataInt16();
	public ViReceiveDataInt8 DayDataRecrod = new ViReceiveDataInt8();
	public ViReceiveDataInt16 DaySellItem = new ViReceiveDataInt16();
	public ViReceiveDataInt8 FoundationRecord = new ViReceiveDataInt8();

	/// <summary>
	/// Starts all eight children in field order, from LoginDay through FoundationRecord, on one
	/// stream; each becomes a child of this node right after its Start.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.LoginDay.Start(channel, IS, entity);
		this.LoginDay.Parent = this;
		this.SecondDayRewardState.Start(channel, IS, entity);
		this.SecondDayRewardState.Parent = this;
		this.EightDayEndTime.Start(channel, IS, entity);
		this.EightDayEndTime.Parent = this;
		this.ChestProgress.Start(channel, IS, entity);
		this.ChestProgress.Parent = this;
		this.ChestReweardRecord.Start(channel, IS, entity);
		this.ChestReweardRecord.Parent = this;
		this.DayDataRecrod.Start(channel, IS, entity);
		this.DayDataRecrod.Parent = this;
		this.DaySellItem.Start(channel, IS, entity);
		this.DaySellItem.Parent = this;
		this.FoundationRecord.Start(channel, IS, entity);
		this.FoundationRecord.Parent = this;
	}

	/// <summary>
	/// Mirrors the byte-channel overload field for field using the ushort mask.
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.LoginDay.Start(channelMask, IS, entity);
		this.LoginDay.Parent = this;
		this.SecondDayRewardState.Start(channelMask, IS, entity);
		this.SecondDayRewardState.Parent = this;
		this.EightDayEndTime.Start(channelMask, IS, entity);
		this.EightDayEndTime.Parent = this;
		this.ChestProgress.Start(channelMask, IS, entity);
		this.ChestProgress.Parent = this;
		this.ChestReweardRecord.Start(channelMask, IS, entity);
		this.ChestReweardRecord.Parent = this;
		this.DayDataRecrod.Start(channelMask, IS, entity);
		this.DayDataRecrod.Parent = this;
		this.DaySellItem.Start(channelMask, IS, entity);
		this.DaySellItem.Parent = this;
		this.FoundationRecord.Start(channelMask, IS, entity);
		this.FoundationRecord.Parent = this;
	}

	/// <summary>
	/// Ends the eight children in declaration order, then the base.
	/// </summary>
	public override void End(ViEntity entity)
	{
		this.LoginDay.End(entity);
		this.SecondDayRewardState.End(entity);
		this.EightDayEndTime.End(entity);
		this.ChestProgress.End(entity);
		this.ChestReweardRecord.End(entity);
		this.DayDataRecrod.End(entity);
		this.DaySellItem.End(entity);
		this.FoundationRecord.End(entity);
		base.End(entity);
	}

	/// <summary>
	/// Resets the eight children, then the base node; a ninth field must be added here as well as
	/// in both Start overloads.
	/// </summary>
	public override void Clear()
	{
		this.LoginDay.Clear();
		this.SecondDayRewardState.Clear();
		this.EightDayEndTime.Clear();
		this.ChestProgress.Clear();
		this.ChestReweardRecord.Clear();
		this.DayDataRecrod.Clear();
		this.DaySellItem.Clear();
		this.FoundationRecord.Clear();
		base.Clear();
	}

	/// <summary>
	/// Registers each of the eight children with the given mask and property; the node itself is
	/// not registered here.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.LoginDay.RegisterTo(channelMask, property);
		this.SecondDayRewardState.RegisterTo(channelMask, property);
		this.EightDayEndTime.RegisterTo(channelMask, property);
		this.ChestProgress.RegisterTo(channelMask, property);
		this.ChestReweardRecord.RegisterTo(channelMask, property);
		this.DayDataRecrod.RegisterTo(channelMask, property);
		this.DaySellItem.RegisterTo(channelMask, property);
		this.FoundationRecord.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Copies the eight values into a new FestivalDataProperty with casts that match each child's
	/// width: uint, sbyte, long, int, short, sbyte, short, sbyte.
	/// </summary>
	public static implicit operator FestivalDataProperty(ReceiveDataFestivalDataProperty data)
	{
		return new FestivalDataProperty
		{
			LoginDay = (uint)data.LoginDay,
			SecondDayRewardState = (sbyte)data.SecondDayRewardState,
			EightDayEndTime = (long)data.EightDayEndTime,
			ChestProgress = (int)data.ChestProgress,
			ChestReweardRecord = (short)data.ChestReweardRecord,
			DayDataRecrod = (sbyte)data.DayDataRecrod,
			DaySellItem = (short)data.DaySellItem,
			FoundationRecord = (sbyte)data.FoundationRecord
		};
	}
}

/// <summary>
/// Receive node for two unsigned 32-bit values, TargetID and Step, converted into
/// FestivalReceiveProperty.
/// </summary>
public class ReceiveDataFestivalReceiveProperty : ViReceiveDataNode
{
	public static readonly int SIZE = 2;
	public ViReceiveDataUInt32 TargetID = new ViReceiveDataUInt32();
	public ViReceiveDataUInt32 Step = new ViReceiveDataUInt32();

	/// <summary>
	/// TargetID is started before Step; both share the stream and get this node as Parent.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.TargetID.Start(channel, IS, entity);
		this.TargetID.Parent = this;
		this.Step.Start(channel, IS, entity);
		this.Step.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.TargetID.Start(channelMask, IS, entity);
		this.TargetID.Parent = this;
		this.Step.Start(channelMask, IS, entity);
		this.Step.Parent = this;
	}

	/// <summary>
	/// Ends TargetID and Step, then the base node.
	/// </summary>
	public override void End(ViEntity entity)
	{
		this.TargetID.End(entity);
		this.Step.End(entity);
		base.End(entity);
	}

	public override void Clear()
	{
		this.TargetID.Clear();
		this.Step.Clear();
		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.TargetID.RegisterTo(channelMask, property);
		this.Step.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Both values are cast to uint and copied into a new FestivalReceiveProperty; null data
	/// throws.
	/// </summary>
	public static implicit operator FestivalReceiveProperty(ReceiveDataFestivalReceiveProperty data)
	{
		return new FestivalReceiveProperty
		{
			TargetID = (uint)data.TargetID,
			Step = (uint)data.Step
		};
	}
}

/// <summary>
/// Receive node pairing an unsigned TargetID with a signed 8-bit State and a signed 32-bit
/// Progress, converted into FestivalSelfStateProperty.
/// </summary>
public class ReceiveDataFestivalSelfStateProperty : ViReceiveDataNode
{
	public static readonly int SIZE = 3;
	public ViReceiveDataUInt32 TargetID = new ViReceiveDataUInt32();
	public ViReceiveDataInt8 State = new ViReceiveDataInt8();
	public ViReceiveDataInt32 Progress = new ViReceiveDataInt32();

	/// <summary>
	/// Starts TargetID, State, Progress in that order and links each to this node.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.TargetID.Start(channel, IS, entity);
		this.TargetID.Parent = this;
		this.State.Start(channel, IS, entity);
		this.State.Parent = this;
		this.Progress.Start(channel, IS, entity);
		this.Progress.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.TargetID.Start(channelMask, IS, entity);
		this.TargetID.Parent = this;
		this.State.Start(channelMask, IS, entity);
		this.State.Parent = this;
		this.Progress.Start(channelMask, IS, entity);
		this.Progress.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		this.TargetID.End(entity);
		this.State.End(entity);
		this.Progress.End(entity);
		base.End(entity);
	}

	/// <summary>
	/// Resets the three children before the base node.
	/// </summary>
	public override void Clear()
	{
		this.TargetID.Clear();
		this.State.Clear();
		this.Progress.Clear();
		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.TargetID.RegisterTo(channelMask, property);
		this.State.RegisterTo(channelMask, property);
		this.Progress.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Copies TargetID as uint, State as sbyte and Progress as int into a new object.
	/// </summary>
	public static implicit operator FestivalSelfStateProperty(ReceiveDataFestivalSelfStateProperty data)
	{
		return new FestivalSelfStateProperty
		{
			TargetID = (uint)data.TargetID,
			State = (sbyte)data.State,
			Progress = (int)data.Progress
		};
	}
}

/// <summary>
/// Receive node with three unsigned 32-bit values and an unsigned 8-bit ReceiveState; its layout
/// matches ReceiveDataFestivalShareStateProperty field for field, but it converts to a different
/// target type.
/// </summary>
public class ReceiveDataFestivalDailyMainTaskProperty : ViReceiveDataNode
{
	public static readonly int SIZE = 4;
	public ViReceiveDataUInt32 TargetID = new ViReceiveDataUInt32();
	public ViReceiveDataUInt32 AchieveValue = new ViReceiveDataUInt32();
	public ViReceiveDataUInt32 Step = new ViReceiveDataUInt32();
	/// <summary>
	/// Unsigned 8-bit child read out as byte, so its values range from 0 to 255, unlike the signed
	/// Int8 children in other classes.
	/// </summary>
	public ViReceiveDataUInt8 ReceiveState = new ViReceiveDataUInt8();

	/// <summary>
	/// Starts the four children in field order on one stream, each then pointing back to this node.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.TargetID.Start(channel, IS, entity);
		this.TargetID.Parent = this;
		this.AchieveValue.Start(channel, IS, entity);
		this.AchieveValue.Parent = this;
		this.Step.Start(channel, IS, entity);
		this.Step.Parent = this;
		this.ReceiveState.Start(channel, IS, entity);
		this.ReceiveState.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.TargetID.Start(channelMask, IS, entity);
		this.TargetID.Parent = this;
		this.AchieveValue.Start(channelMask, IS, entity);
		this.AchieveValue.Parent = this;
		this.Step.Start(channelMask, IS, entity);
		this.Step.Parent = this;
		this.ReceiveState.Start(channelMask, IS, entity);
		this.ReceiveState.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		this.TargetID.End(entity);
		this.AchieveValue.End(entity);
		this.Step.End(entity);
		this.ReceiveState.End(entity);
		base.End(entity);
	}

	public override void Clear()
	{
		this.TargetID.Clear();
		this.AchieveValue.Clear();
		this.Step.Clear();
		this.ReceiveState.Clear();
		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.TargetID.RegisterTo(channelMask, property);
		this.AchieveValue.RegisterTo(channelMask, property);
		this.Step.RegisterTo(channelMask, property);
		this.ReceiveState.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Copies three uint values and the byte ReceiveState into a new FestivalDailyMainTaskProperty.
	/// </summary>
	public static implicit operator FestivalDailyMainTaskProperty(ReceiveDataFestivalDailyMainTaskProperty data)
	{
		return new FestivalDailyMainTaskProperty
		{
			TargetID = (uint)data.TargetID,
			AchieveValue = (uint)data.AchieveValue,
			Step = (uint)data.Step,
			ReceiveState = (byte)data.ReceiveState
		};
	}
}

/// <summary>
/// Same four-field layout as the daily main task node, converted into FestivalShareStateProperty.
/// </summary>
public class ReceiveDataFestivalShareStateProperty : ViReceiveDataNode
{
	public static readonly int SIZE = 4;
	public ViReceiveDataUInt32 TargetID = new ViReceiveDataUInt32();
	public ViReceiveDataUInt32 AchieveValue = new ViReceiveDataUInt32();
	public ViReceiveDataUInt32 Step = new ViReceiveDataUInt32();
	public ViReceiveDataUInt8 ReceiveState = new ViReceiveDataUInt8();

	/// <summary>
	/// Starts TargetID, AchieveValue, Step and ReceiveState in order; keep it matched with the
	/// converted field list.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.TargetID.Start(channel, IS, entity);
		this.TargetID.Parent = this;
		this.AchieveValue.Start(channel, IS, entity);
		this.AchieveValue.Parent = this;
		this.Step.Start(channel, IS, entity);
		this.Step.Parent = this;
		this.ReceiveState.Start(channel, IS, entity);
		this.ReceiveState.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.TargetID.Start(channelMask, IS, entity);
		this.TargetID.Parent = this;
		this.AchieveValue.Start(channelMask, IS, entity);
		this.AchieveValue.Parent = this;
		this.Step.Start(channelMask, IS, entity);
		this.Step.Parent = this;
		this.ReceiveState.Start(channelMask, IS, entity);
		this.ReceiveState.Parent = this;
	}

	/// <summary>
	/// Ends the four children, then the base.
	/// </summary>
	public override void End(ViEntity entity)
	{
		this.TargetID.End(entity);
		this.AchieveValue.End(entity);
		this.Step.End(entity);
		this.ReceiveState.End(entity);
		base.End(entity);
	}

	public override void Clear()
	{
		this.TargetID.Clear();
		this.AchieveValue.Clear();
		this.Step.Clear();
		this.ReceiveState.Clear();
		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.TargetID.RegisterTo(channelMask, property);
		this.AchieveValue.RegisterTo(channelMask, property);
		this.Step.RegisterTo(channelMask, property);
		this.ReceiveState.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Copies the four values into a new FestivalShareStateProperty; null data throws on the first
	/// access.
	/// </summary>
	public static implicit operator FestivalShareStateProperty(ReceiveDataFestivalShareStateProperty data)
	{
		return new FestivalShareStateProperty
		{
			TargetID = (uint)data.TargetID,
			AchieveValue = (uint)data.AchieveValue,
			Step = (uint)data.Step,
			ReceiveState = (byte)data.ReceiveState
		};
	}
}

/// <summary>
/// Receive node for ten tower values: two signed 8-bit children followed by eight signed 32-bit
/// ones, converted into TowerProperty.
/// </summary>
public class ReceiveDataTowerProperty : ViReceiveDataNode
{
	public ReceiveDataTowerProperty() { }
	/// <summary>
	/// Passes the index through to the base constructor, as the festival data node does.
	/// </summary>
	public ReceiveDataTowerProperty(ushort index) : base(index) { }
	/// <summary>
	/// Ten, one for each child field.
	/// </summary>
	public static readonly int SIZE = 10;
	public ViReceiveDataInt8 RandomBuffID = new ViReceiveDataInt8();
	public ViReceiveDataInt8 BeginBuffFlag = new ViReceiveDataInt8();
	public ViReceiveDataInt32 MaxScore = new ViReceiveDataInt32();
	public ViReceiveDataInt32 CurScore = new ViReceiveDataInt32();
	public ViReceiveDataInt32 MaxFloor = new ViReceiveDataInt32();
	public ViReceiveDataInt32 CurGold = new ViReceiveDataInt32();
	public ViReceiveDataInt32 CurDiamond = new ViReceiveDataInt32();
	public ViReceiveDataInt32 CurCoin = new ViReceiveDataInt32();
	public ViReceiveDataInt32 TodayFloor = new ViReceiveDataInt32();
	public ViReceiveDataInt32 YesterdayFloor = new ViReceiveDataInt32();

	/// <summary>
	/// Starts all ten children in field order, RandomBuffID first and YesterdayFloor last, each
	/// linked to this node after its Start.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.RandomBuffID.Start(channel, IS, entity);
		this.RandomBuffID.Parent = this;
		this.BeginBuffFlag.Start(channel, IS, entity);
		this.BeginBuffFlag.Parent = this;
		this.MaxScore.Start(channel, IS, entity);
		this.MaxScore.Parent = this;
		this.CurScore.Start(channel, IS, entity);
		this.CurScore.Parent = this;
		this.MaxFloor.Start(channel, IS, entity);
		this.MaxFloor.Parent = this;
		this.CurGold.Start(channel, IS, entity);
		this.CurGold.Parent = this;
		this.CurDiamond.Start(channel, IS, entity);
		this.CurDiamond.Parent = this;
		this.CurCoin.Start(channel, IS, entity);
		this.CurCoin.Parent = this;
		this.TodayFloor.Start(channel, IS, entity);
		this.TodayFloor.Parent = this;
		this.YesterdayFloor.Start(channel, IS, entity);
		this.YesterdayFloor.Parent = this;
	}

	/// <summary>
	/// Mask overload with the identical ten-step order.
	/// </summary>
	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.RandomBuffID.Start(channelMask, IS, entity);
		this.RandomBuffID.Parent = this;
		this.BeginBuffFlag.Start(channelMask, IS, entity);
		this.BeginBuffFlag.Parent = this;
		this.MaxScore.Start(channelMask, IS, entity);
		this.MaxScore.Parent = this;
		this.CurScore.Start(channelMask, IS, entity);
		this.CurScore.Parent = this;
		this.MaxFloor.Start(channelMask, IS, entity);
		this.MaxFloor.Parent = this;
		this.CurGold.Start(channelMask, IS, entity);
		this.CurGold.Parent = this;
		this.CurDiamond.Start(channelMask, IS, entity);
		this.CurDiamond.Parent = this;
		this.CurCoin.Start(channelMask, IS, entity);
		this.CurCoin.Parent = this;
		this.TodayFloor.Start(channelMask, IS, entity);
		this.TodayFloor.Parent = this;
		this.YesterdayFloor.Start(channelMask, IS, entity);
		this.YesterdayFloor.Parent = this;
	}

	/// <summary>
	/// Ends the ten children before the base node.
	/// </summary>
	public override void End(ViEntity entity)
	{
		this.RandomBuffID.End(entity);
		this.BeginBuffFlag.End(entity);
		this.MaxScore.End(entity);
		this.CurScore.End(entity);
		this.MaxFloor.End(entity);
		this.CurGold.End(entity);
		this.CurDiamond.End(entity);
		this.CurCoin.End(entity);
		this.TodayFloor.End(entity);
		this.YesterdayFloor.End(entity);
		base.End(entity);
	}

	/// <summary>
	/// Clears the ten children, then the base.
	/// </summary>
	public override void Clear()
	{
		this.RandomBuffID.Clear();
		this.BeginBuffFlag.Clear();
		this.MaxScore.Clear();
		this.CurScore.Clear();
		this.MaxFloor.Clear();
		this.CurGold.Clear();
		this.CurDiamond.Clear();
		this.CurCoin.Clear();
		this.TodayFloor.Clear();
		this.YesterdayFloor.Clear();
		base.Clear();
	}

	/// <summary>
	/// Registers all ten children with the same mask and property.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.RandomBuffID.RegisterTo(channelMask, property);
		this.BeginBuffFlag.RegisterTo(channelMask, property);
		this.MaxScore.RegisterTo(channelMask, property);
		this.CurScore.RegisterTo(channelMask, property);
		this.MaxFloor.RegisterTo(channelMask, property);
		this.CurGold.RegisterTo(channelMask, property);
		this.CurDiamond.RegisterTo(channelMask, property);
		this.CurCoin.RegisterTo(channelMask, property);
		this.TodayFloor.RegisterTo(channelMask, property);
		this.YesterdayFloor.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// The two 8-bit fields are cast to sbyte and the other eight to int when the new TowerProperty
	/// is filled.
	/// </summary>
	public static implicit operator TowerProperty(ReceiveDataTowerProperty data)
	{
		return new TowerProperty
		{
			RandomBuffID = (sbyte)data.RandomBuffID,
			BeginBuffFlag = (sbyte)data.BeginBuffFlag,
			MaxScore = (int)data.MaxScore,
			CurScore = (int)data.CurScore,
			MaxFloor = (int)data.MaxFloor,
			CurGold = (int)data.CurGold,
			CurDiamond = (int)data.CurDiamond,
			CurCoin = (int)data.CurCoin,
			TodayFloor = (int)data.TodayFloor,
			YesterdayFloor = (int)data.YesterdayFloor
		};
	}
}

/// <summary>
/// Receive node for a signed 32-bit RewardID and a signed 64-bit PlayerID, converted into
/// GiftCardInfo.
/// </summary>
public class ReceiveDataGiftCardInfo : ViReceiveDataNode
{
	public static readonly int SIZE = 2;
	public ViReceiveDataInt32 RewardID = new ViReceiveDataInt32();
	/// <summary>
	/// Signed Int64 here, converted to long, whereas the friend nodes above carry PlayerID as
	/// unsigned UInt64.
	/// </summary>
	public ViReceiveDataInt64 PlayerID = new ViReceiveDataInt64();

	/// <summary>
	/// RewardID is started before PlayerID on the shared stream.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.RewardID.Start(channel, IS, entity);
		this.RewardID.Parent = this;
		this.PlayerID.Start(channel, IS, entity);
		this.PlayerID.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.RewardID.Start(channelMask, IS, entity);
		this.RewardID.Parent = this;
		this.PlayerID.Start(channelMask, IS, entity);
		this.PlayerID.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		this.RewardID.End(entity);
		this.PlayerID.End(entity);
		base.End(entity);
	}

	public override void Clear()
	{
		this.RewardID.Clear();
		this.PlayerID.Clear();
		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.RewardID.RegisterTo(channelMask, property);
		this.PlayerID.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Copies RewardID as int and PlayerID as long into a new GiftCardInfo; null data throws.
	/// </summary>
	public static implicit operator GiftCardInfo(ReceiveDataGiftCardInfo data)
	{
		return new GiftCardInfo
		{
			RewardID = (int)data.RewardID,
			PlayerID = (long)data.PlayerID
		};
	}
}

/// <summary>
/// Fixed three-slot array node of unsigned 16-bit elements, exposed through an indexer and
/// converted into DominateBeastFightInfo.
/// </summary>
public class ReceiveDataDominateBeastFightInfo : ViReceiveDataNode
{
	public static readonly int SIZE = 3;
	/// <summary>
	/// Number of slots reachable through the indexer; here it happens to equal SIZE.
	/// </summary>
	public static readonly int Count = 3;
	public ViReceiveDataUInt16 Element0 = new ViReceiveDataUInt16();
	public ViReceiveDataUInt16 Element1 = new ViReceiveDataUInt16();
	public ViReceiveDataUInt16 Element2 = new ViReceiveDataUInt16();

	/// <summary>
	/// Starts Element0, Element1, Element2 in order, each linked to this node after its Start.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		this.Element0.Start(channel, IS, entity);
		this.Element0.Parent = this;
		this.Element1.Start(channel, IS, entity);
		this.Element1.Parent = this;
		this.Element2.Start(channel, IS, entity);
		this.Element2.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		this.Element0.Start(channelMask, IS, entity);
		this.Element0.Parent = this;
		this.Element1.Start(channelMask, IS, entity);
		this.Element1.Parent = this;
		this.Element2.Start(channelMask, IS, entity);
		this.Element2.Parent = this;
	}

	/// <summary>
	/// Ends the three elements, then the base.
	/// </summary>
	public override void End(ViEntity entity)
	{
		this.Element0.End(entity);
		this.Element1.End(entity);
		this.Element2.End(entity);
		base.End(entity);
	}

	public override void Clear()
	{
		this.Element0.Clear();
		this.Element1.Clear();
		this.Element2.Clear();
		base.Clear();
	}

	/// <summary>
	/// Registers each element with the same mask and property.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		this.Element0.RegisterTo(channelMask, property);
		this.Element1.RegisterTo(channelMask, property);
		this.Element2.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		this.RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Maps an integer position to a child node; the caller gets the receive node itself, not its
	/// ushort value.
	/// </summary>
	public ViReceiveDataUInt16 this[int index]
	{
		get
		{
			switch (index)
			{
			case 0:
				return this.Element0;
			case 1:
				return this.Element1;
			case 2:
				return this.Element2;
			// Any index other than 0, 1 or 2 falls back to Element0 instead of throwing; for
			// example this[3] and this[-1] both return Element0.
			default:
				return this.Element0;
			}
		}
	}

	/// <summary>
	/// Copies the three elements as ushort values into a new DominateBeastFightInfo, slot for slot.
	/// </summary>
	public static implicit operator DominateBeastFightInfo(ReceiveDataDominateBeastFightInfo data)
	{
		return new DominateBeastFightInfo
		{
			Element0 = (ushort)data.Element0,
			Element1 = (ushort)data.Element1,
			Element2 = (ushort)data.Element2
		};
	}
}
