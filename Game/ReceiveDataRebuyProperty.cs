/*
 * Receives a shop entry as a 32-bit Cost child and a nested ReceiveDataConsumeItems node, Info.
 * Both are started from one stream in that order and parented here, ended and cleared before the
 * base, registered into a property and converted to a RebuyProperty.
 */
using UnityEngine;


/// <summary>
/// 当前商店对象。
/// </summary>
public class ReceiveDataRebuyProperty : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 5;
    /// <summary>
    /// 价格
    /// </summary>
	public ViReceiveDataInt32 Cost = new ViReceiveDataInt32();
    /// <summary>
    /// 购买的东西，id和它自己的权重
    /// </summary>
	public ReceiveDataConsumeItems Info = new ReceiveDataConsumeItems();

	/// <summary>
	/// Info is a composite node, so its own Start runs inside this one; SIZE 5 counts Cost as one
	/// field, and the remaining four come from Info.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		Cost.Start(channel, IS, entity);
		Cost.Parent = this;
		Info.Start(channel, IS, entity);
		Info.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		Cost.Start(channelMask, IS, entity);
		Cost.Parent = this;
		Info.Start(channelMask, IS, entity);
		Info.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		Cost.End(entity);
		Info.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		Cost.Clear();
		Info.Clear();

		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		Cost.RegisterTo(channelMask, property);
		Info.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	public static implicit operator RebuyProperty (ReceiveDataRebuyProperty data)
	{
		return new RebuyProperty
		{
			Cost = data.Cost,
			Info = data.Info,
		};
	}
}
