/*
 * Carries one LingQi level-up record (type, level and experience) as three receive-data children.
 * The Start overloads give each child the shared stream in order and then set this node as its
 * Parent, End and Clear finish with the base call, and the implicit conversion produces a plain
 * DominateLingQiLevelUpProperty.
 */
using System;

//!!!此文件由工具自动生成，请勿进行编辑!!!

public class ReceiveDataDominateLingQiLevelUpProperty : ViReceiveDataNode
{
    /// <summary>
    /// 增加的灵气类型
    /// </summary>
    public ViReceiveDataInt8 Type = new ViReceiveDataInt8();

	/// <summary>
	/// 增加的灵气等级
	/// </summary>
	public ViReceiveDataInt16 Level = new ViReceiveDataInt16();

	/// <summary>
	/// 增加的灵气经验
	/// </summary>
	public ViReceiveDataInt32 Exp = new ViReceiveDataInt32();


    /// <summary>
    /// Three, one per field.
    /// </summary>
    public static readonly int SIZE = 3;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {       
        Type.Start(channel, IS, entity);
        Type.Parent = this;
        Level.Start(channel, IS, entity);
        Level.Parent = this;
        Exp.Start(channel, IS, entity);
        Exp.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        Type.Start(channelMask, IS, entity);
        Type.Parent = this;
        Level.Start(channelMask, IS, entity);
        Level.Parent = this;
        Exp.Start(channelMask, IS, entity);
        Exp.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        Type.End(entity);
        Level.End(entity);
        Exp.End(entity);

        base.End(entity);
    }

    public override void Clear()
    {
        Type.Clear();
        Level.Clear();
        Exp.Clear();
        base.Clear();
    }

    /// <summary>
    /// Forwards to the three children only; there is no base call here.
    /// </summary>
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        Type.RegisterTo(channelMask, property);
        Level.RegisterTo(channelMask, property);
        Exp.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    /// <summary>
    /// Type narrows to SByte and Level to Int16, matching the widths of the receive fields, so the
    /// plain object holds the same values.
    /// </summary>
    public static implicit operator DominateLingQiLevelUpProperty(ReceiveDataDominateLingQiLevelUpProperty data)
    {
        return new DominateLingQiLevelUpProperty()
        {
            Type = (SByte)data.Type,
			Level = (Int16)data.Level,
			Exp = (Int32)data.Exp,
        };
    }
}
