/*
 * Holds one equipment slot's values as seven typed receive-data children and forwards every
 * lifecycle call to them. Both Start overloads hand the same stream and entity to each child in
 * declaration order, then make this node that child's Parent. End, Clear and RegisterTo walk the
 * same list in the same order, so a field that is added or moved must be changed in every method
 * alike. The implicit conversion copies the current values into a plain DominateEquipSoltInfo.
 */
using System;

//!!!此文件由工具自动生成，请勿进行编辑!!!

public class ReceiveDataDominateEquipSoltInfo : ViReceiveDataNode
{
    /// <summary>
    /// 装备类型
    /// </summary>
    public ViReceiveDataInt8 Type = new ViReceiveDataInt8();

	/// <summary>
	/// 强化等级
	/// </summary>
	public ViReceiveDataInt32 StrengthLevel = new ViReceiveDataInt32();

	/// <summary>
	/// 升星等级
	/// </summary>
	public ViReceiveDataInt32 StarLevel = new ViReceiveDataInt32();

	/// <summary>
	/// 进阶等级
	/// </summary>
	public ViReceiveDataInt32 RankLevel = new ViReceiveDataInt32();

	/// <summary>
	/// 强化突破点数
	/// </summary>
	public ViReceiveDataInt8 StrengthBreak = new ViReceiveDataInt8();

	/// <summary>
	/// 进阶经验
	/// </summary>
	public ViReceiveDataInt32 RankUpExp = new ViReceiveDataInt32();

	/// <summary>
	/// 装备槽状态  0：锁定 1：解锁
	/// </summary>
	public ViReceiveDataInt8 State = new ViReceiveDataInt8();


    /// <summary>
    /// Seven, one per value field declared above; nothing in this class reads it.
    /// </summary>
    public static readonly int SIZE = 7;

    /// <summary>
    /// Parent is set only after the child's Start returns, so during that call the child's Parent
    /// is not yet this node on a first start.
    /// </summary>
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {       
        Type.Start(channel, IS, entity);
        Type.Parent = this;
        StrengthLevel.Start(channel, IS, entity);
        StrengthLevel.Parent = this;
        StarLevel.Start(channel, IS, entity);
        StarLevel.Parent = this;
        RankLevel.Start(channel, IS, entity);
        RankLevel.Parent = this;
        StrengthBreak.Start(channel, IS, entity);
        StrengthBreak.Parent = this;
        RankUpExp.Start(channel, IS, entity);
        RankUpExp.Parent = this;
        State.Start(channel, IS, entity);
        State.Parent = this;
    }

    /// <summary>
    /// Same sequence as the byte overload; a channel mask is passed in place of a single channel.
    /// </summary>
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        Type.Start(channelMask, IS, entity);
        Type.Parent = this;
        StrengthLevel.Start(channelMask, IS, entity);
        StrengthLevel.Parent = this;
        StarLevel.Start(channelMask, IS, entity);
        StarLevel.Parent = this;
        RankLevel.Start(channelMask, IS, entity);
        RankLevel.Parent = this;
        StrengthBreak.Start(channelMask, IS, entity);
        StrengthBreak.Parent = this;
        RankUpExp.Start(channelMask, IS, entity);
        RankUpExp.Parent = this;
        State.Start(channelMask, IS, entity);
        State.Parent = this;
    }

    /// <summary>
    /// Every field is ended before base.End, so the base step runs last.
    /// </summary>
    public override void End(ViEntity entity)
    {
        Type.End(entity);
        StrengthLevel.End(entity);
        StarLevel.End(entity);
        RankLevel.End(entity);
        StrengthBreak.End(entity);
        RankUpExp.End(entity);
        State.End(entity);

        base.End(entity);
    }

    public override void Clear()
    {
        Type.Clear();
        StrengthLevel.Clear();
        StarLevel.Clear();
        RankLevel.Clear();
        StrengthBreak.Clear();
        RankUpExp.Clear();
        State.Clear();
        base.Clear();
    }

    /// <summary>
    /// Unlike End and Clear, this does not call the base method; it only forwards the mask and
    /// property to each field.
    /// </summary>
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        Type.RegisterTo(channelMask, property);
        StrengthLevel.RegisterTo(channelMask, property);
        StarLevel.RegisterTo(channelMask, property);
        RankLevel.RegisterTo(channelMask, property);
        StrengthBreak.RegisterTo(channelMask, property);
        RankUpExp.RegisterTo(channelMask, property);
        State.RegisterTo(channelMask, property);
    }

    /// <summary>
    /// Registers every field with this node itself, using the largest ushort as the mask, so all 16
    /// channel bits are set.
    /// </summary>
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    /// <summary>
    /// Builds a new DominateEquipSoltInfo on each conversion, reading each field through its cast;
    /// Int8 fields become SByte, so a value such as -1 keeps its sign.
    /// </summary>
    public static implicit operator DominateEquipSoltInfo(ReceiveDataDominateEquipSoltInfo data)
    {
        return new DominateEquipSoltInfo()
        {
            Type = (SByte)data.Type,
			StrengthLevel = (Int32)data.StrengthLevel,
			StarLevel = (Int32)data.StarLevel,
			RankLevel = (Int32)data.RankLevel,
			StrengthBreak = (SByte)data.StrengthBreak,
			RankUpExp = (Int32)data.RankUpExp,
			State = (SByte)data.State,
        };
    }
}
