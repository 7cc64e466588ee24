/*
 * Receives the full inscription item: seven scalar children (IDs, strength count, put-on type and
 * slot, display type) followed by four nested ReceiveDataInscriptionAttr nodes. Both Start
 * overloads pass the same stream to all eleven children in declaration order and make this node
 * their Parent, so each Attr node in turn starts its own four fields. End, Clear and RegisterTo
 * recurse the same way, and the implicit operator assembles an InscriptionItemProperty. SIZE
 * counts leaf fields, not direct children.
 */
using UnityEngine;


/// <summary>
/// 铭文道具总属性协议。
/// </summary>
public class ReceiveDataInscriptionItemProperty : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 23;
    /// <summary>
    /// 铭文id
    /// </summary>
	public ViReceiveDataInt32 InscriptionID = new ViReceiveDataInt32();
    /// <summary>
    /// 强化次数
    /// </summary>
	public ViReceiveDataInt8 StrengthNum = new ViReceiveDataInt8();
    /// <summary>
    /// 强化id
    /// </summary>
	public ViReceiveDataInt32 StrengthID = new ViReceiveDataInt32();
    /// <summary>
    /// 模版id
    /// </summary>
	public ViReceiveDataInt32 TemplateID = new ViReceiveDataInt32();
    /// <summary>
    /// 佩戴位置类型
    /// </summary>
	public ViReceiveDataInt8 PutOnType = new ViReceiveDataInt8();
    /// <summary>
    /// 佩戴位置具体是几
    /// </summary>
	public ViReceiveDataInt8 PutOnSlot = new ViReceiveDataInt8();
    /// <summary>
    /// 显示格式类型
    /// </summary>
	public ViReceiveDataInt8 StaticConstType = new ViReceiveDataInt8();
    /// <summary>
    /// 铭文1属性
    /// </summary>
	public ReceiveDataInscriptionAttr Attr1 = new ReceiveDataInscriptionAttr();
    /// <summary>
    /// 铭文2属性
    /// </summary>
	public ReceiveDataInscriptionAttr Attr2 = new ReceiveDataInscriptionAttr();
    /// <summary>
    /// 铭文3属性
    /// </summary>
	public ReceiveDataInscriptionAttr Attr3 = new ReceiveDataInscriptionAttr();
    /// <summary>
    /// 铭文4属性
    /// </summary>
	public ReceiveDataInscriptionAttr Attr4 = new ReceiveDataInscriptionAttr();

	/// <summary>
	/// Worked count: seven scalar fields plus four Attr nodes with ReceiveDataInscriptionAttr.SIZE
	/// of 4 each gives 7 + 16 = 23, the SIZE above. Attr1 to Attr4 start after StaticConstType, and
	/// each Attr node's four fields are started before the next Attr begins.
	/// </summary>
	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		InscriptionID.Start(channel, IS, entity);
		InscriptionID.Parent = this;
		StrengthNum.Start(channel, IS, entity);
		StrengthNum.Parent = this;
		StrengthID.Start(channel, IS, entity);
		StrengthID.Parent = this;
		TemplateID.Start(channel, IS, entity);
		TemplateID.Parent = this;
		PutOnType.Start(channel, IS, entity);
		PutOnType.Parent = this;
		PutOnSlot.Start(channel, IS, entity);
		PutOnSlot.Parent = this;
		StaticConstType.Start(channel, IS, entity);
		StaticConstType.Parent = this;
		// Each Attr Start call runs that node's own four child Starts; the Parent assignment then
		// links the Attr node, not its inner fields, to this item.
		Attr1.Start(channel, IS, entity);
		Attr1.Parent = this;
		Attr2.Start(channel, IS, entity);
		Attr2.Parent = this;
		Attr3.Start(channel, IS, entity);
		Attr3.Parent = this;
		Attr4.Start(channel, IS, entity);
		Attr4.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		InscriptionID.Start(channelMask, IS, entity);
		InscriptionID.Parent = this;
		StrengthNum.Start(channelMask, IS, entity);
		StrengthNum.Parent = this;
		StrengthID.Start(channelMask, IS, entity);
		StrengthID.Parent = this;
		TemplateID.Start(channelMask, IS, entity);
		TemplateID.Parent = this;
		PutOnType.Start(channelMask, IS, entity);
		PutOnType.Parent = this;
		PutOnSlot.Start(channelMask, IS, entity);
		PutOnSlot.Parent = this;
		StaticConstType.Start(channelMask, IS, entity);
		StaticConstType.Parent = this;
		Attr1.Start(channelMask, IS, entity);
		Attr1.Parent = this;
		Attr2.Start(channelMask, IS, entity);
		Attr2.Parent = this;
		Attr3.Start(channelMask, IS, entity);
		Attr3.Parent = this;
		Attr4.Start(channelMask, IS, entity);
		Attr4.Parent = this;
	}

	/// <summary>
	/// Ending an Attr node ends its four fields and its base before the next Attr is touched; this
	/// node's base.End runs last of all.
	/// </summary>
	public override void End(ViEntity entity)
	{
		InscriptionID.End(entity);
		StrengthNum.End(entity);
		StrengthID.End(entity);
		TemplateID.End(entity);
		PutOnType.End(entity);
		PutOnSlot.End(entity);
		StaticConstType.End(entity);
		Attr1.End(entity);
		Attr2.End(entity);
		Attr3.End(entity);
		Attr4.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		InscriptionID.Clear();
		StrengthNum.Clear();
		StrengthID.Clear();
		TemplateID.Clear();
		PutOnType.Clear();
		PutOnSlot.Clear();
		StaticConstType.Clear();
		Attr1.Clear();
		Attr2.Clear();
		Attr3.Clear();
		Attr4.Clear();

		base.Clear();
	}

	/// <summary>
	/// Registration recurses: each Attr node forwards the mask and property to its four fields, so
	/// the property receives registrations from the seven scalars and the sixteen Attr fields.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		InscriptionID.RegisterTo(channelMask, property);
		StrengthNum.RegisterTo(channelMask, property);
		StrengthID.RegisterTo(channelMask, property);
		TemplateID.RegisterTo(channelMask, property);
		PutOnType.RegisterTo(channelMask, property);
		PutOnSlot.RegisterTo(channelMask, property);
		StaticConstType.RegisterTo(channelMask, property);
		Attr1.RegisterTo(channelMask, property);
		Attr2.RegisterTo(channelMask, property);
		Attr3.RegisterTo(channelMask, property);
		Attr4.RegisterTo(channelMask, property);
	}

	/// <summary>
	/// Passes this node as the property, so the nested Attr fields register into this item and not
	/// into their own Attr node.
	/// </summary>
	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Scalar and Attr members are assigned the same way; a null data throws NullReferenceException
	/// before any member is set.
	/// </summary>
	public static implicit operator InscriptionItemProperty (ReceiveDataInscriptionItemProperty data)
	{
		return new InscriptionItemProperty
		{
			InscriptionID = data.InscriptionID,
			StrengthNum = data.StrengthNum,
			StrengthID = data.StrengthID,
			TemplateID = data.TemplateID,
			PutOnType = data.PutOnType,
			PutOnSlot = data.PutOnSlot,
			StaticConstType = data.StaticConstType,
			Attr1 = data.Attr1,
			Attr2 = data.Attr2,
			Attr3 = data.Attr3,
			Attr4 = data.Attr4,
		};
	}
}
