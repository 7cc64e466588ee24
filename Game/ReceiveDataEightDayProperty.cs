/*
 * Receives the eight-day login record as two child fields, Progress and RewardState. They are
 * started together from one stream, ended and cleared before the base node, and registered into a
 * property. SIZE equals the two leaf fields held here. The implicit operator builds an
 * EightDayProperty from the current child values.
 */
using UnityEngine;


/// <summary>
/// 八日奖励属性。
/// </summary>
public class ReceiveDataEightDayProperty : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 2;
    /// <summary>
    /// 八日登陆档位,八日所登陆天数，0-8
    /// </summary>
	public ViReceiveDataInt32 Progress = new ViReceiveDataInt32();
    /// <summary>
    /// 每日领取状态，领取的是每一天的奖励
    /// </summary>
	public ViReceiveDataInt8 RewardState = new ViReceiveDataInt8();

	/// <summary>
	/// Parent is assigned only after each child's Start returns, so on the first call a child
	/// cannot reach this node through Parent while it is starting.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		Progress.Start(channel, IS, entity);
		Progress.Parent = this;
		RewardState.Start(channel, IS, entity);
		RewardState.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		Progress.Start(channelMask, IS, entity);
		Progress.Parent = this;
		RewardState.Start(channelMask, IS, entity);
		RewardState.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		Progress.End(entity);
		RewardState.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		Progress.Clear();
		RewardState.Clear();

		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		Progress.RegisterTo(channelMask, property);
		RewardState.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	public static implicit operator EightDayProperty (ReceiveDataEightDayProperty data)
	{
		return new EightDayProperty
		{
			Progress = data.Progress,
			RewardState = data.RewardState,
		};
	}
}
