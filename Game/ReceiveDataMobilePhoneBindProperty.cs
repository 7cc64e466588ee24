/*
 * Receives the mobile-phone binding record: two string children and a one-byte reward state. They
 * are started from one stream in that order and parented here, ended and cleared before the base,
 * and converted to a MobilePhoneBindProperty. It is the only node in this set with explicit
 * constructors.
 */
using UnityEngine;


/// <summary>
/// 手机绑定属性。
/// </summary>
public class ReceiveDataMobilePhoneBindProperty : ViReceiveDataNode
{
	/// <summary>
	/// The parameterless constructor relies on the base's parameterless constructor; the second
	/// forwards a ushort index to the base constructor.
	/// </summary>
	public ReceiveDataMobilePhoneBindProperty() { }
	public ReceiveDataMobilePhoneBindProperty(ushort index) : base(index) { }
	/// <summary>
	/// 数据占用的值
	/// </summary>
	public static readonly int SIZE = 3;
	/// <summary>
	/// Name and number arrive as strings; SIZE counts each as one, giving 2 + 1 = 3 together with
	/// RewardState.
	/// </summary>
	public ViReceiveDataString FirstName = new ViReceiveDataString();
	public ViReceiveDataString PhoneNumber = new ViReceiveDataString();
    /// <summary>
    /// 是否领取，为1已领取。领取了就不能再领取。0为未领取。
    /// </summary>
	public ViReceiveDataInt8 RewardState = new ViReceiveDataInt8();

	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		FirstName.Start(channel, IS, entity);
		FirstName.Parent = this;
		PhoneNumber.Start(channel, IS, entity);
		PhoneNumber.Parent = this;
		RewardState.Start(channel, IS, entity);
		RewardState.Parent = this;
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		FirstName.Start(channelMask, IS, entity);
		FirstName.Parent = this;
		PhoneNumber.Start(channelMask, IS, entity);
		PhoneNumber.Parent = this;
		RewardState.Start(channelMask, IS, entity);
		RewardState.Parent = this;
	}

	public override void End(ViEntity entity)
	{
		FirstName.End(entity);
		PhoneNumber.End(entity);
		RewardState.End(entity);

		base.End(entity);
	}

	public override void Clear()
	{
		FirstName.Clear();
		PhoneNumber.Clear();
		RewardState.Clear();

		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		FirstName.RegisterTo(channelMask, property);
		PhoneNumber.RegisterTo(channelMask, property);
		RewardState.RegisterTo(channelMask, property);
	}

	public override void StartByArray()
	{
		RegisterTo(ViConstValueDefine.MAX_UINT16, this);
	}

	/// <summary>
	/// Reads the three children without a null check, so a null data throws NullReferenceException.
	/// </summary>
	public static implicit operator MobilePhoneBindProperty (ReceiveDataMobilePhoneBindProperty data)
	{
		return new MobilePhoneBindProperty
		{
			FirstName = data.FirstName,
			PhoneNumber = data.PhoneNumber,
			RewardState = data.RewardState,
		};
	}
}
