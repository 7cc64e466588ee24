/*
 * Mirrors one common-activity record as three child receive-data fields (TaskID, Progress, Flag)
 * under a ViReceiveDataNode. Start passes the same stream and entity to each child in declaration
 * order and sets this node as the child's Parent. End and Clear go through the children in that
 * order before the base class runs. RegisterTo and StartByArray attach the children to a property,
 * and the implicit operator turns the live node into a CommonActivityProperty.
 */
using UnityEngine;


/// <summary>
/// 通用活动服务器数据结构。
/// </summary>
public class ReceiveDataCommonActivityProperty : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 3;
    /// <summary>
    /// 当前处于第几个小活动
    /// </summary>
	public ViReceiveDataInt32 TaskID = new ViReceiveDataInt32();
    /// <summary>
    /// 达成
    /// </summary>
	public ViReceiveDataInt32 Progress = new ViReceiveDataInt32();
    /// <summary>
    /// 标识如果是零可以点击，不为零不能点击，只有一种状态
    /// </summary>
	public ViReceiveDataInt8 Flag = new ViReceiveDataInt8();

	/// <summary>
	/// The channel and channel-mask overloads do the same work for each child; keep their field
	/// order the same as RegisterTo's.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		TaskID.Start(channel, IS, entity);
		TaskID.Parent = this;
		Progress.Start(channel, IS, entity);
		Progress.Parent = this;
		Flag.Start(channel, IS, entity);
		Flag.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		TaskID.Start(channelMask, IS, entity);
		TaskID.Parent = this;
		Progress.Start(channelMask, IS, entity);
		Progress.Parent = this;
		Flag.Start(channelMask, IS, entity);
		Flag.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		TaskID.End(entity);
		Progress.End(entity);
		Flag.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		TaskID.Clear();
		Progress.Clear();
		Flag.Clear();

		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		TaskID.RegisterTo(channelMask, property);
		Progress.RegisterTo(channelMask, property);
		Flag.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	public static implicit operator CommonActivityProperty (ReceiveDataCommonActivityProperty data)
	{
		return new CommonActivityProperty
		{
			TaskID = data.TaskID,
			Progress = data.Progress,
			Flag = data.Flag,
		};
	}
}
