/*
 * Receives one inscription attribute as four children: color and type bytes, a 32-bit value and a
 * static-const ID. The node is started from one stream in that order, ended and cleared children
 * first, registered into a property and converted to an InscriptionAttr.
 * ReceiveDataInscriptionItemProperty embeds four of these nodes, so each one counts four toward
 * that parent's SIZE.
 */
using UnityEngine;


/// <summary>
/// 铭文属性更新。
/// </summary>
public class ReceiveDataInscriptionAttr : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 4;
    /// <summary>
    /// 属性颜色
    /// </summary>
	public ViReceiveDataInt8 Color = new ViReceiveDataInt8();
    /// <summary>
    /// 属性类型
    /// </summary>
	public ViReceiveDataInt8 Type = new ViReceiveDataInt8();
    /// <summary>
    /// 属性值
    /// </summary>
	public ViReceiveDataInt32 Value = new ViReceiveDataInt32();
    /// <summary>
    /// 静态值id
    /// </summary>
	public ViReceiveDataInt32 StaticConstID = new ViReceiveDataInt32();

	/// <summary>
	/// Color is started first and StaticConstID last; the ushort overload below uses the same
	/// order, and RegisterTo repeats it.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		Color.Start(channel, IS, entity);
		Color.Parent = this;
		Type.Start(channel, IS, entity);
		Type.Parent = this;
		Value.Start(channel, IS, entity);
		Value.Parent = this;
		StaticConstID.Start(channel, IS, entity);
		StaticConstID.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		Color.Start(channelMask, IS, entity);
		Color.Parent = this;
		Type.Start(channelMask, IS, entity);
		Type.Parent = this;
		Value.Start(channelMask, IS, entity);
		Value.Parent = this;
		StaticConstID.Start(channelMask, IS, entity);
		StaticConstID.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		Color.End(entity);
		Type.End(entity);
		Value.End(entity);
		StaticConstID.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		Color.Clear();
		Type.Clear();
		Value.Clear();
		StaticConstID.Clear();

		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		Color.RegisterTo(channelMask, property);
		Type.RegisterTo(channelMask, property);
		Value.RegisterTo(channelMask, property);
		StaticConstID.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Each member is assigned from the matching child field; a null data throws
	/// NullReferenceException on the first read.
	/// </summary>
	public static implicit operator InscriptionAttr (ReceiveDataInscriptionAttr data)
	{
		return new InscriptionAttr
		{
			Color = data.Color,
			Type = data.Type,
			Value = data.Value,
			StaticConstID = data.StaticConstID,
		};
	}
}
