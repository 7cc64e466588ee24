/*
 * Receives the battle-event timing as two 64-bit times, a one-byte topic index and a string for
 * the chosen item. Both Start overloads pass one stream to the four children in that order and set
 * this node as their Parent. End and Clear finish the children before the base, and StartByArray
 * registers them into this node. The implicit operator builds a SevenBattleInfo.
 */
using UnityEngine;


/// <summary>
/// 乱斗之夜时间
/// </summary>
public class ReceiveDataSevenBattleInfo : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 4;
    /// <summary>
    /// 开始时间
    /// </summary>
	public ViReceiveDataInt64 BeginTime = new ViReceiveDataInt64();
    /// <summary>
    /// 结束时间
    /// </summary>
	public ViReceiveDataInt64 EndTime = new ViReceiveDataInt64();
    /// <summary>
    /// 展示的第几个topic
    /// </summary>
	public ViReceiveDataInt8 Topic = new ViReceiveDataInt8();
    /// <summary>
    /// 选中项
    /// </summary>
	public ViReceiveDataString ChoosedTopic = new ViReceiveDataString();

	/// <summary>
	/// BeginTime and EndTime are started first and ChoosedTopic last; SIZE 4 counts each child
	/// once.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		BeginTime.Start(channel, IS, entity);
		BeginTime.Parent = this;
		EndTime.Start(channel, IS, entity);
		EndTime.Parent = this;
		Topic.Start(channel, IS, entity);
		Topic.Parent = this;
		ChoosedTopic.Start(channel, IS, entity);
		ChoosedTopic.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		BeginTime.Start(channelMask, IS, entity);
		BeginTime.Parent = this;
		EndTime.Start(channelMask, IS, entity);
		EndTime.Parent = this;
		Topic.Start(channelMask, IS, entity);
		Topic.Parent = this;
		ChoosedTopic.Start(channelMask, IS, entity);
		ChoosedTopic.Parent = this;
	}

	/// <summary>
	/// base.End is called only after all four children have ended.
	/// </summary>
	public override void End(ViEntity entity)
	{
		BeginTime.End(entity);
		EndTime.End(entity);
		Topic.End(entity);
		ChoosedTopic.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		BeginTime.Clear();
		EndTime.Clear();
		Topic.Clear();
		ChoosedTopic.Clear();

		base.Clear();
	}

	/// <summary>
	/// Unlike End and Clear, there is no base call; the mask and property go straight to the four
	/// children.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		BeginTime.RegisterTo(channelMask, property);
		EndTime.RegisterTo(channelMask, property);
		Topic.RegisterTo(channelMask, property);
		ChoosedTopic.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	public static implicit operator SevenBattleInfo (ReceiveDataSevenBattleInfo data)
	{
		return new SevenBattleInfo
		{
			BeginTime = data.BeginTime,
			EndTime = data.EndTime,
			Topic = data.Topic,
			ChoosedTopic = data.ChoosedTopic,
		};
	}
}
