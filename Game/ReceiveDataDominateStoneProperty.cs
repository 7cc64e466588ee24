/*
 * Holds one Stone entry: ID, type, level, experience, where it is put on, its slot and a count, as
 * eight receive-data children. Start passes the shared stream to each in the listed order and
 * links it to this node; End, Clear and RegisterTo follow the same order. The implicit conversion
 * copies all eight values into a DominateStoneProperty.
 */
using System;

//!!!此文件由工具自动生成，请勿进行编辑!!!

public class ReceiveDataDominateStoneProperty : ViReceiveDataNode
{
    /// <summary>
    /// 御魂的ID
    /// </summary>
    public ViReceiveDataInt32 ID = new ViReceiveDataInt32();

	/// <summary>
	/// 御魂的类型
	/// </summary>
	public ViReceiveDataInt32 Type = new ViReceiveDataInt32();

	/// <summary>
	/// 御魂的等级
	/// </summary>
	public ViReceiveDataInt16 Level = new ViReceiveDataInt16();

	/// <summary>
	/// 御魂的经验
	/// </summary>
	public ViReceiveDataInt32 Exp = new ViReceiveDataInt32();

	/// <summary>
	/// 领主是否装备标志(-1表示未装备)
	/// </summary>
	public ViReceiveDataInt8 PutOnType = new ViReceiveDataInt8();

	/// <summary>
	/// 上阵武将标志
	/// </summary>
	public ViReceiveDataInt8 PutOnID = new ViReceiveDataInt8();

	/// <summary>
	/// 槽位位置
	/// </summary>
	public ViReceiveDataInt8 Slot = new ViReceiveDataInt8();

	/// <summary>
	/// 御魂的数量
	/// </summary>
	public ViReceiveDataInt32 Count = new ViReceiveDataInt32();


    /// <summary>
    /// Eight, one per field declared above.
    /// </summary>
    public static readonly int SIZE = 8;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {       
        ID.Start(channel, IS, entity);
        ID.Parent = this;
        Type.Start(channel, IS, entity);
        Type.Parent = this;
        Level.Start(channel, IS, entity);
        Level.Parent = this;
        Exp.Start(channel, IS, entity);
        Exp.Parent = this;
        // PutOnType is a signed Int8, so the -1 marker in its comment fits; it is converted to
        // SByte below and stays -1.
        PutOnType.Start(channel, IS, entity);
        PutOnType.Parent = this;
        PutOnID.Start(channel, IS, entity);
        PutOnID.Parent = this;
        Slot.Start(channel, IS, entity);
        Slot.Parent = this;
        Count.Start(channel, IS, entity);
        Count.Parent = this;
    }

    /// <summary>
    /// Same order as the byte overload, with a mask in place of a channel.
    /// </summary>
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        ID.Start(channelMask, IS, entity);
        ID.Parent = this;
        Type.Start(channelMask, IS, entity);
        Type.Parent = this;
        Level.Start(channelMask, IS, entity);
        Level.Parent = this;
        Exp.Start(channelMask, IS, entity);
        Exp.Parent = this;
        PutOnType.Start(channelMask, IS, entity);
        PutOnType.Parent = this;
        PutOnID.Start(channelMask, IS, entity);
        PutOnID.Parent = this;
        Slot.Start(channelMask, IS, entity);
        Slot.Parent = this;
        Count.Start(channelMask, IS, entity);
        Count.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        ID.End(entity);
        Type.End(entity);
        Level.End(entity);
        Exp.End(entity);
        PutOnType.End(entity);
        PutOnID.End(entity);
        Slot.End(entity);
        Count.End(entity);

        base.End(entity);
    }

    public override void Clear()
    {
        ID.Clear();
        Type.Clear();
        Level.Clear();
        Exp.Clear();
        PutOnType.Clear();
        PutOnID.Clear();
        Slot.Clear();
        Count.Clear();
        base.Clear();
    }

    /// <summary>
    /// Forwards the mask and property to all eight fields; no base call.
    /// </summary>
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        ID.RegisterTo(channelMask, property);
        Type.RegisterTo(channelMask, property);
        Level.RegisterTo(channelMask, property);
        Exp.RegisterTo(channelMask, property);
        PutOnType.RegisterTo(channelMask, property);
        PutOnID.RegisterTo(channelMask, property);
        Slot.RegisterTo(channelMask, property);
        Count.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    /// <summary>
    /// Each conversion creates a new DominateStoneProperty; Level narrows to Int16, and PutOnType,
    /// PutOnID and Slot to SByte, so an unequipped stone arrives with PutOnType -1.
    /// </summary>
    public static implicit operator DominateStoneProperty(ReceiveDataDominateStoneProperty data)
    {
        return new DominateStoneProperty()
        {
            ID = (Int32)data.ID,
			Type = (Int32)data.Type,
			Level = (Int16)data.Level,
			Exp = (Int32)data.Exp,
			PutOnType = (SByte)data.PutOnType,
			PutOnID = (SByte)data.PutOnID,
			Slot = (SByte)data.Slot,
			Count = (Int32)data.Count,
        };
    }
}
