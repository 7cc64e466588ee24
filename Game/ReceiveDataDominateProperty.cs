/*
 * Holds the dominate record: activation levels, mount values, a nested beast-fight node, power
 * values and three inscription slots, twelve children in all. Both Start overloads hand the shared
 * stream to each child in declaration order, with BeastFightList started in the middle of the
 * sequence like any scalar, and set this node as each child's Parent afterwards. End, Clear and
 * RegisterTo repeat the same order; End and Clear call the base last. The implicit conversion
 * turns the nested node through its own conversion and copies the scalars.
 */
using System;

//!!!此文件由工具自动生成，请勿进行编辑!!!

public class ReceiveDataDominateProperty : ViReceiveDataNode
{
	/// <summary>
	/// The only class in this group with constructors written out; the parameterless one leaves the
	/// base at its default.
	/// </summary>
	public ReceiveDataDominateProperty() { }
	/// <summary>
	/// Passes the index straight to the base constructor; this class does nothing further with it.
	/// </summary>
	public ReceiveDataDominateProperty(ushort index) : base(index) { }
    /// <summary>
    /// 强化激活等级
    /// </summary>
    public ViReceiveDataInt8 StrengthActiveLevel = new ViReceiveDataInt8();

	/// <summary>
	/// 升星激活等级
	/// </summary>
	public ViReceiveDataInt8 StarActiveLevel = new ViReceiveDataInt8();

	/// <summary>
	/// 进阶激活等级
	/// </summary>
	public ViReceiveDataInt8 UpgradeActiveLevel = new ViReceiveDataInt8();

	/// <summary>
	/// 靠山
	/// </summary>
	public ViReceiveDataInt32 BeastMount = new ViReceiveDataInt32();

	/// <summary>
	/// 上一次兽血战争靠山
	/// </summary>
	public ViReceiveDataInt32 LastBeastMount = new ViReceiveDataInt32();

	/// <summary>
	/// 兽血战争靠山信息
	/// </summary>
	public ReceiveDataDominateBeastFightInfo BeastFightList = new ReceiveDataDominateBeastFightInfo();

	/// <summary>
	/// 御魂的附加的最大灵力
	/// </summary>
	public ViReceiveDataInt32 StoneMaxPower = new ViReceiveDataInt32();

	/// <summary>
	/// 铭文激活等级
	/// </summary>
	public ViReceiveDataInt8 InscriptionActiveLevel = new ViReceiveDataInt8();

	/// <summary>
	/// 铭文的等级
	/// </summary>
	public ViReceiveDataInt8 InscriptionLeftSlot = new ViReceiveDataInt8();

	/// <summary>
	/// 铭文的等级
	/// </summary>
	public ViReceiveDataInt8 InscriptionMidSlot = new ViReceiveDataInt8();

	/// <summary>
	/// 铭文的等级
	/// </summary>
	public ViReceiveDataInt8 InscriptionRightSlot = new ViReceiveDataInt8();

	/// <summary>
	/// 铭文的附加的最大战力
	/// </summary>
	public ViReceiveDataInt32 InscriptionMaxPower = new ViReceiveDataInt32();


    /// <summary>
    /// Fourteen, while twelve fields are declared; in GlobalExpeditionProperty the constant adds a
    /// nested node's own size (3 + 112 = 115), and counted that way the eleven scalars here would
    /// leave 3 for BeastFightList.
    /// </summary>
    public static readonly int SIZE = 14;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {       
        StrengthActiveLevel.Start(channel, IS, entity);
        StrengthActiveLevel.Parent = this;
        StarActiveLevel.Start(channel, IS, entity);
        StarActiveLevel.Parent = this;
        UpgradeActiveLevel.Start(channel, IS, entity);
        UpgradeActiveLevel.Parent = this;
        BeastMount.Start(channel, IS, entity);
        BeastMount.Parent = this;
        LastBeastMount.Start(channel, IS, entity);
        LastBeastMount.Parent = this;
        // The nested node is started between LastBeastMount and StoneMaxPower here and in the mask
        // overload, so it receives the stream at that point in the sequence.
        BeastFightList.Start(channel, IS, entity);
        BeastFightList.Parent = this;
        StoneMaxPower.Start(channel, IS, entity);
        StoneMaxPower.Parent = this;
        InscriptionActiveLevel.Start(channel, IS, entity);
        InscriptionActiveLevel.Parent = this;
        InscriptionLeftSlot.Start(channel, IS, entity);
        InscriptionLeftSlot.Parent = this;
        InscriptionMidSlot.Start(channel, IS, entity);
        InscriptionMidSlot.Parent = this;
        InscriptionRightSlot.Start(channel, IS, entity);
        InscriptionRightSlot.Parent = this;
        InscriptionMaxPower.Start(channel, IS, entity);
        InscriptionMaxPower.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        StrengthActiveLevel.Start(channelMask, IS, entity);
        StrengthActiveLevel.Parent = this;
        StarActiveLevel.Start(channelMask, IS, entity);
        StarActiveLevel.Parent = this;
        UpgradeActiveLevel.Start(channelMask, IS, entity);
        UpgradeActiveLevel.Parent = this;
        BeastMount.Start(channelMask, IS, entity);
        BeastMount.Parent = this;
        LastBeastMount.Start(channelMask, IS, entity);
        LastBeastMount.Parent = this;
        // Same position for the nested node as in the byte overload.
        BeastFightList.Start(channelMask, IS, entity);
        BeastFightList.Parent = this;
        StoneMaxPower.Start(channelMask, IS, entity);
        StoneMaxPower.Parent = this;
        InscriptionActiveLevel.Start(channelMask, IS, entity);
        InscriptionActiveLevel.Parent = this;
        InscriptionLeftSlot.Start(channelMask, IS, entity);
        InscriptionLeftSlot.Parent = this;
        InscriptionMidSlot.Start(channelMask, IS, entity);
        InscriptionMidSlot.Parent = this;
        InscriptionRightSlot.Start(channelMask, IS, entity);
        InscriptionRightSlot.Parent = this;
        InscriptionMaxPower.Start(channelMask, IS, entity);
        InscriptionMaxPower.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        StrengthActiveLevel.End(entity);
        StarActiveLevel.End(entity);
        UpgradeActiveLevel.End(entity);
        BeastMount.End(entity);
        LastBeastMount.End(entity);
        // The nested node is ended in its declared place, before StoneMaxPower and the inscription
        // fields.
        BeastFightList.End(entity);
        StoneMaxPower.End(entity);
        InscriptionActiveLevel.End(entity);
        InscriptionLeftSlot.End(entity);
        InscriptionMidSlot.End(entity);
        InscriptionRightSlot.End(entity);
        InscriptionMaxPower.End(entity);

        base.End(entity);
    }

    public override void Clear()
    {
        StrengthActiveLevel.Clear();
        StarActiveLevel.Clear();
        UpgradeActiveLevel.Clear();
        BeastMount.Clear();
        LastBeastMount.Clear();
        // Cleared in the same position as in End, before base.Clear runs.
        BeastFightList.Clear();
        StoneMaxPower.Clear();
        InscriptionActiveLevel.Clear();
        InscriptionLeftSlot.Clear();
        InscriptionMidSlot.Clear();
        InscriptionRightSlot.Clear();
        InscriptionMaxPower.Clear();
        base.Clear();
    }

    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        StrengthActiveLevel.RegisterTo(channelMask, property);
        StarActiveLevel.RegisterTo(channelMask, property);
        UpgradeActiveLevel.RegisterTo(channelMask, property);
        BeastMount.RegisterTo(channelMask, property);
        LastBeastMount.RegisterTo(channelMask, property);
        // The nested node is registered with the same mask and property as the scalar fields.
        BeastFightList.RegisterTo(channelMask, property);
        StoneMaxPower.RegisterTo(channelMask, property);
        InscriptionActiveLevel.RegisterTo(channelMask, property);
        InscriptionLeftSlot.RegisterTo(channelMask, property);
        InscriptionMidSlot.RegisterTo(channelMask, property);
        InscriptionRightSlot.RegisterTo(channelMask, property);
        InscriptionMaxPower.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        // Registers all twelve children, the nested one included, with this node and the largest
        // ushort mask.
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    /// <summary>
    /// BeastFightList goes through its own implicit conversion to DominateBeastFightInfo, so the
    /// result holds a converted value rather than the receive node itself; the other fields are
    /// cast to SByte or Int32.
    /// </summary>
    public static implicit operator DominateProperty(ReceiveDataDominateProperty data)
    {
        return new DominateProperty()
        {
            StrengthActiveLevel = (SByte)data.StrengthActiveLevel,
			StarActiveLevel = (SByte)data.StarActiveLevel,
			UpgradeActiveLevel = (SByte)data.UpgradeActiveLevel,
			BeastMount = (Int32)data.BeastMount,
			LastBeastMount = (Int32)data.LastBeastMount,
			BeastFightList = (DominateBeastFightInfo)data.BeastFightList,
			StoneMaxPower = (Int32)data.StoneMaxPower,
			InscriptionActiveLevel = (SByte)data.InscriptionActiveLevel,
			InscriptionLeftSlot = (SByte)data.InscriptionLeftSlot,
			InscriptionMidSlot = (SByte)data.InscriptionMidSlot,
			InscriptionRightSlot = (SByte)data.InscriptionRightSlot,
			InscriptionMaxPower = (Int32)data.InscriptionMaxPower,
        };
    }
}
