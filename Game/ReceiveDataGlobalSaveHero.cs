/*
 * Holds a saved hero as five receive-data children: template ID, level, star, and two string
 * fields for skills and attributes. Both Start overloads pass the same stream to the children in
 * declaration order and set this node as their Parent. End and Clear release the children before
 * the base class, and StartByArray registers them into this node. SIZE is 5, one per leaf field.
 */
using UnityEngine;


/// <summary>
/// 全球保存的英雄数据
/// </summary>
public class ReceiveDataGlobalSaveHero : ViReceiveDataNode
{
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 5;
    /// <summary>
    /// 英雄ID
    /// </summary>
	public ViReceiveDataInt32 TemplateID = new ViReceiveDataInt32();
    /// <summary>
    /// 英雄等级
    /// </summary>
	public ViReceiveDataInt16 Level = new ViReceiveDataInt16();
    /// <summary>
    /// 英雄星级
    /// </summary>
	public ViReceiveDataInt8 Star = new ViReceiveDataInt8();
    /// <summary>
    /// 技能列表
    /// </summary>
	public ViReceiveDataString SkillList = new ViReceiveDataString();
    /// <summary>
    /// 技能属性
    /// </summary>
	public ViReceiveDataString AttrList = new ViReceiveDataString();

	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		TemplateID.Start(channel, IS, entity);
		TemplateID.Parent = this;
		Level.Start(channel, IS, entity);
		Level.Parent = this;
		Star.Start(channel, IS, entity);
		Star.Parent = this;
		SkillList.Start(channel, IS, entity);
		SkillList.Parent = this;
		AttrList.Start(channel, IS, entity);
		AttrList.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		TemplateID.Start(channelMask, IS, entity);
		TemplateID.Parent = this;
		Level.Start(channelMask, IS, entity);
		Level.Parent = this;
		Star.Start(channelMask, IS, entity);
		Star.Parent = this;
		SkillList.Start(channelMask, IS, entity);
		SkillList.Parent = this;
		AttrList.Start(channelMask, IS, entity);
		AttrList.Parent = this;
	}

	/// <summary>
	/// Children end before base.End, so the base runs only after every child has ended; Clear
	/// follows the same child-then-base order.
	/// </summary>
	public override void End(ViEntity entity)
	{
		TemplateID.End(entity);
		Level.End(entity);
		Star.End(entity);
		SkillList.End(entity);
		AttrList.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		TemplateID.Clear();
		Level.Clear();
		Star.Clear();
		SkillList.Clear();
		AttrList.Clear();

		base.Clear();
	}

	/// <summary>
	/// Unlike End and Clear, RegisterTo does not call the base implementation; it only forwards the
	/// mask and property to each of the five children.
	/// </summary>
	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		TemplateID.RegisterTo(channelMask, property);
		Level.RegisterTo(channelMask, property);
		Star.RegisterTo(channelMask, property);
		SkillList.RegisterTo(channelMask, property);
		AttrList.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Reads every field of data without a null check, so converting a null reference throws
	/// NullReferenceException.
	/// </summary>
	public static implicit operator GlobalSaveHero (ReceiveDataGlobalSaveHero data)
	{
		return new GlobalSaveHero
		{
			TemplateID = data.TemplateID,
			Level = data.Level,
			Star = data.Star,
			SkillList = data.SkillList,
			AttrList = data.AttrList,
		};
	}
}
