/*
 * Holds one LingQi entry (template ID, active flag, unlock progress, level and experience) as five
 * receive-data children. Each Start overload passes the shared stream to the children in the
 * listed order and then links each to this node as Parent. End and Clear walk the same five fields
 * before calling the base, and the implicit conversion snapshots the values into a
 * DominateLingQiProperty.
 */
using System;

//!!!此文件由工具自动生成，请勿进行编辑!!!

public class ReceiveDataDominateLingQiProperty : ViReceiveDataNode
{
    /// <summary>
    /// 灵气的ID
    /// </summary>
    public ViReceiveDataInt32 TemplateID = new ViReceiveDataInt32();

	/// <summary>
	/// 灵气激活
	/// </summary>
	public ViReceiveDataInt8 Active = new ViReceiveDataInt8();

	/// <summary>
	/// 解锁进度
	/// </summary>
	public ViReceiveDataInt16 UnlockState = new ViReceiveDataInt16();

	/// <summary>
	/// 灵气等级
	/// </summary>
	public ViReceiveDataInt32 Level = new ViReceiveDataInt32();

	/// <summary>
	/// 灵气经验
	/// </summary>
	public ViReceiveDataInt32 Exp = new ViReceiveDataInt32();


    /// <summary>
    /// Five, one per field declared above.
    /// </summary>
    public static readonly int SIZE = 5;

    /// <summary>
    /// The order TemplateID, Active, UnlockState, Level, Exp is the same in every method of this
    /// class and must stay so.
    /// </summary>
    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {       
        TemplateID.Start(channel, IS, entity);
        TemplateID.Parent = this;
        Active.Start(channel, IS, entity);
        Active.Parent = this;
        UnlockState.Start(channel, IS, entity);
        UnlockState.Parent = this;
        Level.Start(channel, IS, entity);
        Level.Parent = this;
        Exp.Start(channel, IS, entity);
        Exp.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        TemplateID.Start(channelMask, IS, entity);
        TemplateID.Parent = this;
        Active.Start(channelMask, IS, entity);
        Active.Parent = this;
        UnlockState.Start(channelMask, IS, entity);
        UnlockState.Parent = this;
        Level.Start(channelMask, IS, entity);
        Level.Parent = this;
        Exp.Start(channelMask, IS, entity);
        Exp.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        TemplateID.End(entity);
        Active.End(entity);
        UnlockState.End(entity);
        Level.End(entity);
        Exp.End(entity);

        base.End(entity);
    }

    public override void Clear()
    {
        TemplateID.Clear();
        Active.Clear();
        UnlockState.Clear();
        Level.Clear();
        Exp.Clear();
        base.Clear();
    }

    /// <summary>
    /// Registers only the five children with the given mask and property; the base method is not
    /// called.
    /// </summary>
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        TemplateID.RegisterTo(channelMask, property);
        Active.RegisterTo(channelMask, property);
        UnlockState.RegisterTo(channelMask, property);
        Level.RegisterTo(channelMask, property);
        Exp.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    /// <summary>
    /// Active is read as SByte and UnlockState as Int16, so the plain object keeps the narrow
    /// widths of the receive fields rather than widening them.
    /// </summary>
    public static implicit operator DominateLingQiProperty(ReceiveDataDominateLingQiProperty data)
    {
        return new DominateLingQiProperty()
        {
            TemplateID = (Int32)data.TemplateID,
			Active = (SByte)data.Active,
			UnlockState = (Int16)data.UnlockState,
			Level = (Int32)data.Level,
			Exp = (Int32)data.Exp,
        };
    }
}
