/*
 * Receives the base info of an operations event as seven children: index, type, name, weight, a
 * start/finish pair of 64-bit times and a red-point byte. Start passes one stream and entity
 * through them in that order and sets each Parent to this node. End and Clear run the children and
 * then the base. RegisterTo forwards the mask and property to each child, and StartByArray uses it
 * to register into this node. The implicit operator converts the node into an OperateActivityBase.
 */
using UnityEngine;


/// <summary>
/// 运营活动基础信息
/// </summary>
public class ReceiveDataOperateActivityBase : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 7;
    /// <summary>
    /// 活动标识
    /// </summary>
	public ViReceiveDataInt32 Index = new ViReceiveDataInt32();
    /// <summary>
    /// 活动类型
    /// </summary>
	public ViReceiveDataInt16 Type = new ViReceiveDataInt16();
    /// <summary>
    /// 活动名称
    /// </summary>
	public ViReceiveDataString Name = new ViReceiveDataString();
    /// <summary>
    /// 活动权重
    /// </summary>
	public ViReceiveDataInt16 Weight = new ViReceiveDataInt16();
    /// <summary>
    /// 活动开始时间
    /// </summary>
	public ViReceiveDataInt64 StartTime = new ViReceiveDataInt64();
    /// <summary>
    /// 活动结束时间
    /// </summary>
	public ViReceiveDataInt64 FinishTime = new ViReceiveDataInt64();
    /// <summary>
    /// 活动小红点
    /// </summary>
	public ViReceiveDataInt8 RedPoint = new ViReceiveDataInt8();

	/// <summary>
	/// The seven Starts match SIZE 7, one per leaf; Name is the only string and sits between the
	/// two Int16 fields Type and Weight.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		Index.Start(channel, IS, entity);
		Index.Parent = this;
		Type.Start(channel, IS, entity);
		Type.Parent = this;
		Name.Start(channel, IS, entity);
		Name.Parent = this;
		Weight.Start(channel, IS, entity);
		Weight.Parent = this;
		StartTime.Start(channel, IS, entity);
		StartTime.Parent = this;
		FinishTime.Start(channel, IS, entity);
		FinishTime.Parent = this;
		RedPoint.Start(channel, IS, entity);
		RedPoint.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		Index.Start(channelMask, IS, entity);
		Index.Parent = this;
		Type.Start(channelMask, IS, entity);
		Type.Parent = this;
		Name.Start(channelMask, IS, entity);
		Name.Parent = this;
		Weight.Start(channelMask, IS, entity);
		Weight.Parent = this;
		StartTime.Start(channelMask, IS, entity);
		StartTime.Parent = this;
		FinishTime.Start(channelMask, IS, entity);
		FinishTime.Parent = this;
		RedPoint.Start(channelMask, IS, entity);
		RedPoint.Parent = this;
	}

	/// <summary>
	/// Children end in declaration order, RedPoint last, and base.End follows once all seven have
	/// ended.
	/// </summary>
	public override void End(ViEntity entity)
	{
		Index.End(entity);
		Type.End(entity);
		Name.End(entity);
		Weight.End(entity);
		StartTime.End(entity);
		FinishTime.End(entity);
		RedPoint.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		Index.Clear();
		Type.Clear();
		Name.Clear();
		Weight.Clear();
		StartTime.Clear();
		FinishTime.Clear();
		RedPoint.Clear();

		base.Clear();
	}

	/// <summary>
	/// No base call here; only the seven children register, each with the same mask and property.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		Index.RegisterTo(channelMask, property);
		Type.RegisterTo(channelMask, property);
		Name.RegisterTo(channelMask, property);
		Weight.RegisterTo(channelMask, property);
		StartTime.RegisterTo(channelMask, property);
		FinishTime.RegisterTo(channelMask, property);
		RedPoint.RegisterTo(channelMask, property);
	}

	/// <summary>
	/// Uses MAX_UINT16 as the mask and this node as the property.
	/// </summary>
	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	public static implicit operator OperateActivityBase (ReceiveDataOperateActivityBase data)
	{
		return new OperateActivityBase
		{
			Index = data.Index,
			Type = data.Type,
			Name = data.Name,
			Weight = data.Weight,
			StartTime = data.StartTime,
			FinishTime = data.FinishTime,
			RedPoint = data.RedPoint,
		};
	}
}
