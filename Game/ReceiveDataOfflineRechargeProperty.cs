/*
 * Receives an offline recharge record as four children: a 64-bit unsigned player ID and three
 * 32-bit fields for recharge ID, amount and type. Both Start overloads start them from one stream
 * in that order and parent them here. End and Clear handle the children first, then call the base.
 * StartByArray registers all four into this node, and the implicit operator produces an
 * OfflineRechargeProperty.
 */
using UnityEngine;


/// <summary>
/// 离线充值。
/// </summary>
public class ReceiveDataOfflineRechargeProperty : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 4;
    /// <summary>
    /// 玩家ID
    /// </summary>
	public ViReceiveDataUInt64 PlayerID = new ViReceiveDataUInt64();
    /// <summary>
    /// 充值被ID
    /// </summary>
	public ViReceiveDataInt32 RechargeID = new ViReceiveDataInt32();
    /// <summary>
    /// 充值RMB
    /// </summary>
	public ViReceiveDataInt32 RechargeRMB = new ViReceiveDataInt32();
    /// <summary>
    /// 充值类型
    /// </summary>
	public ViReceiveDataInt32 Type = new ViReceiveDataInt32();

	/// <summary>
	/// PlayerID is the only unsigned 64-bit child; it is started first, ahead of the three Int32
	/// fields, and the ushort overload and RegisterTo keep that order.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		PlayerID.Start(channel, IS, entity);
		PlayerID.Parent = this;
		RechargeID.Start(channel, IS, entity);
		RechargeID.Parent = this;
		RechargeRMB.Start(channel, IS, entity);
		RechargeRMB.Parent = this;
		Type.Start(channel, IS, entity);
		Type.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		PlayerID.Start(channelMask, IS, entity);
		PlayerID.Parent = this;
		RechargeID.Start(channelMask, IS, entity);
		RechargeID.Parent = this;
		RechargeRMB.Start(channelMask, IS, entity);
		RechargeRMB.Parent = this;
		Type.Start(channelMask, IS, entity);
		Type.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		PlayerID.End(entity);
		RechargeID.End(entity);
		RechargeRMB.End(entity);
		Type.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		PlayerID.Clear();
		RechargeID.Clear();
		RechargeRMB.Clear();
		Type.Clear();

		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		PlayerID.RegisterTo(channelMask, property);
		RechargeID.RegisterTo(channelMask, property);
		RechargeRMB.RegisterTo(channelMask, property);
		Type.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Assigns each member from its child; a null data throws NullReferenceException at the
	/// PlayerID read.
	/// </summary>
	public static implicit operator OfflineRechargeProperty (ReceiveDataOfflineRechargeProperty data)
	{
		return new OfflineRechargeProperty
		{
			PlayerID = data.PlayerID,
			RechargeID = data.RechargeID,
			RechargeRMB = data.RechargeRMB,
			Type = data.Type,
		};
	}
}
