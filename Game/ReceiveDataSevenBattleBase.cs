/*
 * Receives one battle record as three children: a one-byte result, a 32-bit score and a string of
 * choices. The children are started from one stream in that order and parented here, then ended
 * and cleared before the base. RegisterTo or StartByArray registers them into a property, and the
 * implicit operator turns the node into a SevenBattleBase.
 */
using UnityEngine;


/// <summary>
/// 乱斗之夜基础信息
/// </summary>
public class ReceiveDataSevenBattleBase : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 3;
    /// <summary>
    /// 参与结果，0-1
    /// </summary>
	public ViReceiveDataInt8 Result = new ViReceiveDataInt8();
    /// <summary>
    /// 积分
    /// </summary>
	public ViReceiveDataInt32 Score = new ViReceiveDataInt32();
    /// <summary>
    /// 选项string
    /// </summary>
	public ViReceiveDataString ChooseList = new ViReceiveDataString();

	/// <summary>
	/// SIZE 3 equals these three Starts; the ushort overload and RegisterTo keep Result, Score,
	/// ChooseList in this order.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		Result.Start(channel, IS, entity);
		Result.Parent = this;
		Score.Start(channel, IS, entity);
		Score.Parent = this;
		ChooseList.Start(channel, IS, entity);
		ChooseList.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		Result.Start(channelMask, IS, entity);
		Result.Parent = this;
		Score.Start(channelMask, IS, entity);
		Score.Parent = this;
		ChooseList.Start(channelMask, IS, entity);
		ChooseList.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		Result.End(entity);
		Score.End(entity);
		ChooseList.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		Result.Clear();
		Score.Clear();
		ChooseList.Clear();

		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		Result.RegisterTo(channelMask, property);
		Score.RegisterTo(channelMask, property);
		ChooseList.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// A null data throws NullReferenceException on the first field read.
	/// </summary>
	public static implicit operator SevenBattleBase (ReceiveDataSevenBattleBase data)
	{
		return new SevenBattleBase
		{
			Result = data.Result,
			Score = data.Score,
			ChooseList = data.ChooseList,
		};
	}
}
