/*
 * Wraps a single string child, STStream, which holds a serialized structure. Start starts it with
 * the given channel or mask and sets this node as its Parent, End and Clear handle it before the
 * base, and StartByArray registers it into this node. SIZE is 1 for the one field.
 */
using UnityEngine;


/// <summary>
/// 可存结构到数据流
/// </summary>
public class ReceiveDataStructStream : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 1;
    /// <summary>
    /// 结构序列化之后的字符串
    /// </summary>
	public ViReceiveDataString STStream = new ViReceiveDataString();

	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		STStream.Start(channel, IS, entity);
		STStream.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		STStream.Start(channelMask, IS, entity);
		STStream.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		STStream.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		STStream.Clear();

		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		STStream.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	public static implicit operator StructStream (ReceiveDataStructStream data)
	{
		return new StructStream
		{
			STStream = data.STStream,
		};
	}
}
