/*
 * Receives one hunter record as three children: an ID plus two one-byte fields for use count and
 * star. Start passes one stream to the children in order and sets this node as their Parent. End
 * and Clear finish the children before the base, and the implicit operator yields a
 * HunterProperty.
 */
using UnityEngine;


/// <summary>
/// 幻灵。
/// </summary>
public class ReceiveDataHunterProperty : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 3;
    /// <summary>
    /// 幻灵ID
    /// </summary>
	public ViReceiveDataInt32 HunterID = new ViReceiveDataInt32();
    /// <summary>
    /// 幻灵使用次数
    /// </summary>
	public ViReceiveDataInt8 UseCount = new ViReceiveDataInt8();
    /// <summary>
    /// 幻灵星级
    /// </summary>
	public ViReceiveDataInt8 Star = new ViReceiveDataInt8();

	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		HunterID.Start(channel, IS, entity);
		HunterID.Parent = this;
		UseCount.Start(channel, IS, entity);
		UseCount.Parent = this;
		Star.Start(channel, IS, entity);
		Star.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		HunterID.Start(channelMask, IS, entity);
		HunterID.Parent = this;
		UseCount.Start(channelMask, IS, entity);
		UseCount.Parent = this;
		Star.Start(channelMask, IS, entity);
		Star.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		HunterID.End(entity);
		UseCount.End(entity);
		Star.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		HunterID.Clear();
		UseCount.Clear();
		Star.Clear();

		base.Clear();
	}

	/// <summary>
	/// Field order here matches Start; a field added to one method has to be added to Start, End,
	/// Clear, RegisterTo, SIZE and the operator alike.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		HunterID.RegisterTo(channelMask, property);
		UseCount.RegisterTo(channelMask, property);
		Star.RegisterTo(channelMask, property);
	}

	/// <summary>
	/// Registers all three children into this node itself, using the MAX_UINT16 constant as the
	/// channel mask instead of a mask supplied by the caller.
	/// </summary>
	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	public static implicit operator HunterProperty (ReceiveDataHunterProperty data)
	{
		return new HunterProperty
		{
			HunterID = data.HunterID,
			UseCount = data.UseCount,
			Star = data.Star,
		};
	}
}
