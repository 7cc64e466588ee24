/*
 * Holds one rank value and the time it changed, as two receive-data children. Start hands the
 * shared stream to Value and then ChangeTime, setting this node as each one's Parent; End and
 * Clear run the same two before the base. The implicit conversion yields a plain GhostRankInfo.
 */
using System;

//!!!此文件由工具自动生成，请勿进行编辑!!!

public class ReceiveDataGhostRankInfo : ViReceiveDataNode
{
    /// <summary>
    /// 排名
    /// </summary>
    public ViReceiveDataInt32 Value = new ViReceiveDataInt32();

	/// <summary>
	/// 时间
	/// </summary>
	public ViReceiveDataInt64 ChangeTime = new ViReceiveDataInt64();


    /// <summary>
    /// Two, one per field.
    /// </summary>
    public static readonly int SIZE = 2;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {       
        Value.Start(channel, IS, entity);
        Value.Parent = this;
        ChangeTime.Start(channel, IS, entity);
        ChangeTime.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        Value.Start(channelMask, IS, entity);
        Value.Parent = this;
        ChangeTime.Start(channelMask, IS, entity);
        ChangeTime.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        Value.End(entity);
        ChangeTime.End(entity);

        base.End(entity);
    }

    public override void Clear()
    {
        Value.Clear();
        ChangeTime.Clear();
        base.Clear();
    }

    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        Value.RegisterTo(channelMask, property);
        ChangeTime.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    /// <summary>
    /// ChangeTime is carried as Int64 and copied at that width; Value is an Int32.
    /// </summary>
    public static implicit operator GhostRankInfo(ReceiveDataGhostRankInfo data)
    {
        return new GhostRankInfo()
        {
            Value = (Int32)data.Value,
			ChangeTime = (Int64)data.ChangeTime,
        };
    }
}
