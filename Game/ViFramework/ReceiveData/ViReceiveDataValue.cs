/// <summary>
/// A synced single value: read at Start when its channel mask meets the start's, replaced on
/// update, with the old value handed to the listeners.
/// </summary>
public abstract class ViReceiveDataValue<T> : ViReceiveDataNode
{
	/// <summary>
	/// Protected so that subclasses can reset it; ViReceiveDataString does this in Clear.
	/// </summary>
	protected T _value;

	protected ViReceiveDataValue() { }
	protected ViReceiveDataValue(ushort index) : base(index) { }

	public T Value { get { return _value; } set { _value = value; } }

	protected abstract void _Read(ViIStream IS, out T value);

	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		// When _Has is false nothing is read and the stream does not advance, so fields must be
		// started in the order they were written.
		if (_Has(channel))
			_Read(IS, out _value);
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		// This is the same rule as the single-channel Start, tested against a whole mask.
		if (_Has(channelMask))
			_Read(IS, out _value);
	}

	public override bool OnUpdate(byte channel, ViIStream IS, ViEntity entity)
	{
		// The update reads without checking channel. The old value is kept so _OnUpdated receives
		// what was replaced, and true is always returned.
		T oldValue = _value;
		_Read(IS, out _value);
		_OnUpdated(oldValue);
		return true;
	}

	public override void Clear()
	{
		// The value goes back to default(T) before the base class clears its own state.
		_value = default(T);
		base.Clear();
	}

	public override bool Equals(object other)
	{
		ViReceiveDataValue<T> data = other as ViReceiveDataValue<T>;
		// This compares against another node's value or a raw value. A ViReceiveDataInt32 holding
		// 5 equals a boxed int 5, through the static object.Equals.
		return data != null ? Equals(_value, data._value) : Equals(_value, other);
	}

	/// <summary>
	/// The null check covers reference types such as string.
	/// </summary>
	public override int GetHashCode() { return _value == null ? 0 : _value.GetHashCode(); }

	/// <summary>
	/// A null value prints as an empty string.
	/// </summary>
	public override string ToString() { return _value == null ? string.Empty : _value.ToString(); }
}

public class ViReceiveDataInt8 : ViReceiveDataValue<sbyte>
{
	public ViReceiveDataInt8() { }
	public ViReceiveDataInt8(ushort index) : base(index) { }
	protected override void _Read(ViIStream IS, out sbyte value) { IS.Read(out value); }
	/// <summary>
	/// Implicit conversions let a field be used as its plain type, but converting a null field
	/// throws because Value is read.
	/// </summary>
	public static implicit operator sbyte(ViReceiveDataInt8 data) { return data.Value; }
}

public class ViReceiveDataUInt8 : ViReceiveDataValue<byte>
{
	public ViReceiveDataUInt8() { }
	public ViReceiveDataUInt8(ushort index) : base(index) { }
	protected override void _Read(ViIStream IS, out byte value) { IS.Read(out value); }
	public static implicit operator byte(ViReceiveDataUInt8 data) { return data.Value; }
}

public class ViReceiveDataInt16 : ViReceiveDataValue<short>
{
	public ViReceiveDataInt16() { }
	public ViReceiveDataInt16(ushort index) : base(index) { }
	protected override void _Read(ViIStream IS, out short value) { IS.Read(out value); }
	public static implicit operator short(ViReceiveDataInt16 data) { return data.Value; }
}

public class ViReceiveDataUInt16 : ViReceiveDataValue<ushort>
{
	public ViReceiveDataUInt16() { }
	public ViReceiveDataUInt16(ushort index) : base(index) { }
	protected override void _Read(ViIStream IS, out ushort value) { IS.Read(out value); }
	public static implicit operator ushort(ViReceiveDataUInt16 data) { return data.Value; }
}

public class ViReceiveDataInt32 : ViReceiveDataValue<int>
{
	public ViReceiveDataInt32() { }
	public ViReceiveDataInt32(ushort index) : base(index) { }
	protected override void _Read(ViIStream IS, out int value) { IS.Read(out value); }
	/// <summary>
	/// IntValue returns the same value as Value.
	/// </summary>
	public int IntValue { get { return _value; } }
	public static implicit operator int(ViReceiveDataInt32 data) { return data.Value; }
}

public class ViReceiveDataUInt32 : ViReceiveDataValue<uint>
{
	public ViReceiveDataUInt32() { }
	public ViReceiveDataUInt32(ushort index) : base(index) { }
	protected override void _Read(ViIStream IS, out uint value) { IS.Read(out value); }
	public static implicit operator uint(ViReceiveDataUInt32 data) { return data.Value; }
	/// <summary>
	/// The cast to int is unchecked by default, so values above int.MaxValue wrap. For example,
	/// 4294967295 becomes -1.
	/// </summary>
	public static explicit operator int(ViReceiveDataUInt32 data) { return (int)data.Value; }
}

public class ViReceiveDataInt64 : ViReceiveDataValue<long>
{
	public ViReceiveDataInt64() { }
	public ViReceiveDataInt64(ushort index) : base(index) { }
	protected override void _Read(ViIStream IS, out long value) { IS.Read(out value); }
	public static implicit operator long(ViReceiveDataInt64 data) { return data.Value; }
}

public class ViReceiveDataUInt64 : ViReceiveDataValue<ulong>
{
	public ViReceiveDataUInt64() { }
	public ViReceiveDataUInt64(ushort index) : base(index) { }
	protected override void _Read(ViIStream IS, out ulong value) { IS.Read(out value); }
	public static implicit operator ulong(ViReceiveDataUInt64 data) { return data.Value; }
}

public class ViReceiveDataFloat : ViReceiveDataValue<float>
{
	public ViReceiveDataFloat() { }
	public ViReceiveDataFloat(ushort index) : base(index) { }
	protected override void _Read(ViIStream IS, out float value) { IS.Read(out value); }
	public static implicit operator float(ViReceiveDataFloat data) { return data.Value; }
}

public class ViReceiveDataDouble : ViReceiveDataValue<double>
{
	public ViReceiveDataDouble() { }
	public ViReceiveDataDouble(ushort index) : base(index) { }
	protected override void _Read(ViIStream IS, out double value) { IS.Read(out value); }
	public static implicit operator double(ViReceiveDataDouble data) { return data.Value; }
}

public class ViReceiveDataString : ViReceiveDataValue<string>
{
	/// <summary>
	/// The string starts as empty rather than null.
	/// </summary>
	public ViReceiveDataString() { _value = string.Empty; }
	//size: the longest string the field holds (ViReceiveDataPropertyTable)
	public ViReceiveDataString(ushort index, int size) : base(index) { _value = string.Empty; }
	protected override void _Read(ViIStream IS, out string value) { IS.Read(out value); }
	/// <summary>
	/// base.Clear sets the value to null, so the empty string has to be assigned afterwards.
	/// </summary>
	public override void Clear() { base.Clear(); _value = string.Empty; }
	public static implicit operator string(ViReceiveDataString data) { return data.Value; }
}

public class ViReceiveDataVector3 : ViReceiveDataValue<ViVector3>
{
	public ViReceiveDataVector3() { }
	public ViReceiveDataVector3(ushort index) : base(index) { }
	/// <summary>
	/// The value is zeroed first so it is fully assigned. x, y and z are then read in that order.
	/// </summary>
	protected override void _Read(ViIStream IS, out ViVector3 value) { value = new ViVector3(); IS.Read(out value.x); IS.Read(out value.y); IS.Read(out value.z); }
	public static implicit operator ViVector3(ViReceiveDataVector3 data) { return data.Value; }
}
