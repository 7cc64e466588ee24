/*
 * Holds one expedition node: a member ID, a player name, a box flag, a box event and an HP
 * percentage, as five receive-data children, two of them strings. Start passes the shared stream
 * to each child in the listed order and then sets this node as its Parent; End, Clear and
 * RegisterTo keep that order. The implicit conversion copies the values into an
 * ExpeditionNodeProperty.
 */
using System;

//!!!此文件由工具自动生成，请勿进行编辑!!!

public class ReceiveDataExpeditionNodeProperty : ViReceiveDataNode
{
    /// <summary>
    /// 探险员ID
    /// </summary>
    public ViReceiveDataInt32 ExpeditionID = new ViReceiveDataInt32();

	/// <summary>
	/// 探险员名
	/// </summary>
	public ViReceiveDataString PlayerName = new ViReceiveDataString();

	/// <summary>
	/// 标志位  0=没有宝箱 1=放过宝箱 2=宝箱刚生成
	/// </summary>
	public ViReceiveDataInt8 Flag = new ViReceiveDataInt8();

	/// <summary>
	/// 如果有打开的宝箱，记录里面是什么事件
	/// </summary>
	public ViReceiveDataInt16 BoxEvent = new ViReceiveDataInt16();

	/// <summary>
	/// 血量百分比
	/// </summary>
	public ViReceiveDataString HPPercent = new ViReceiveDataString();


    /// <summary>
    /// Five, one per field; the two string fields count once each.
    /// </summary>
    public static readonly int SIZE = 5;

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {       
        ExpeditionID.Start(channel, IS, entity);
        ExpeditionID.Parent = this;
        // The name arrives as a string child and is handled by every method exactly like the
        // numeric fields.
        PlayerName.Start(channel, IS, entity);
        PlayerName.Parent = this;
        Flag.Start(channel, IS, entity);
        Flag.Parent = this;
        BoxEvent.Start(channel, IS, entity);
        BoxEvent.Parent = this;
        // The HP percentage is a string, not a number, so code that needs a numeric value has to
        // parse it after conversion.
        HPPercent.Start(channel, IS, entity);
        HPPercent.Parent = this;
    }

    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        ExpeditionID.Start(channelMask, IS, entity);
        ExpeditionID.Parent = this;
        PlayerName.Start(channelMask, IS, entity);
        PlayerName.Parent = this;
        Flag.Start(channelMask, IS, entity);
        Flag.Parent = this;
        BoxEvent.Start(channelMask, IS, entity);
        BoxEvent.Parent = this;
        HPPercent.Start(channelMask, IS, entity);
        HPPercent.Parent = this;
    }

    public override void End(ViEntity entity)
    {
        ExpeditionID.End(entity);
        PlayerName.End(entity);
        Flag.End(entity);
        BoxEvent.End(entity);
        HPPercent.End(entity);

        base.End(entity);
    }

    public override void Clear()
    {
        ExpeditionID.Clear();
        PlayerName.Clear();
        Flag.Clear();
        BoxEvent.Clear();
        HPPercent.Clear();
        base.Clear();
    }

    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        ExpeditionID.RegisterTo(channelMask, property);
        PlayerName.RegisterTo(channelMask, property);
        Flag.RegisterTo(channelMask, property);
        BoxEvent.RegisterTo(channelMask, property);
        HPPercent.RegisterTo(channelMask, property);
    }

    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }

    /// <summary>
    /// Both string fields are cast to String and the numbers to Int32, SByte and Int16, giving a
    /// new ExpeditionNodeProperty each time.
    /// </summary>
    public static implicit operator ExpeditionNodeProperty(ReceiveDataExpeditionNodeProperty data)
    {
        return new ExpeditionNodeProperty()
        {
            ExpeditionID = (Int32)data.ExpeditionID,
			PlayerName = (String)data.PlayerName,
			Flag = (SByte)data.Flag,
			BoxEvent = (Int16)data.BoxEvent,
			HPPercent = (String)data.HPPercent,
        };
    }
}
